/*
 * Keeps the AGP speed and five bus switches for one adapter as driver settings, and publishes them
 * with what the adapter's bus supports. Check builds the aspect where Belongs accepts the adapter,
 * and fetches the driver-settings and adapter-info interfaces unless the null driver is in use.
 * The SSmartGart constructor hands back the Secured values this class publishes through. DoRefresh
 * fills them from the bus and the settings, then drops requests not yet applied. DoPut copies a
 * client's requests, and DoApply writes only those that differ, flags a restart and refreshes.
 * Switches must yield the switches in the same order as the slots of the Current and Default
 * arrays.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of SmartGart: the graphics bus settings that the driver takes at the next start, kept as
    /// driver settings under the features' names (AGPSpeed in x, 0 letting SmartGart choose; FastWrite, AGPWrite,
    /// AGPRead, PCIWrite, PCIRead off or on), and the AGP speeds the adapter's bus offers. The SmartGart service
    /// runs where the driver offers SmartGart. A change that is applied asks for a restart.
    /// </summary>
    public sealed class RT_SmartGart : RT_GraphicsAspect
    {
        /// <summary>
        /// Always published as SmartService on every refresh.
        /// </summary>
        private const int ServiceRunning = 3;
        /// <summary>
        /// Static, so every SmartGart aspect passes the same lock object to the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly IDEMDriverSettings_0601 DriverSettings;
        private readonly IDEMATIAdapterInfo_0601 AdapterInfo;
        /// <summary>
        /// Slot i of Current, Default and UsabilityOffOn belongs to the switch that Switches yields
        /// i-th, because DoRefresh walks both with one counter.
        /// </summary>
        private readonly Secured<OffOn, Value_OffOn>[] Current = new Secured<OffOn, Value_OffOn>[5];
        private readonly Secured<OffOn, Value_OffOn>[] Default = new Secured<OffOn, Value_OffOn>[5];
        private readonly Secured<Usability, Value_Usability>[] UsabilityOffOn = new Secured<Usability, Value_Usability>[5];
        private readonly Secured<int, Value_int> AGPSpeed_Current, AGPSpeed_Default, AGPRange, AGPSupport, SmartService;
        private readonly Secured<Usability, Value_Usability> UsabilityAGPSpeed;
        /// <summary>
        /// Only ever set to true in this class, so once a write succeeds it stays set for the life
        /// of the aspect.
        /// </summary>
        private readonly Secured<bool, Value_bool> RebootRequire = new Secured<bool, Value_bool>();
        private readonly SSmartGart S;

        private RT_SmartGart(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver,
            IDEMDriverSettings_0601 driverSettings, IDEMATIAdapterInfo_0601 adapterInfo)
            : base(SSmartGart.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            NullDriver = nullDriver;
            DriverSettings = driverSettings;
            AdapterInfo = adapterInfo;
            // The Secured handles are created and first set under LockCCAA, so no reader sees them
            // half-built.
            lock (LockCCAA)
            {
                // The out arguments fix which array slot holds which switch: slots 0 to 4 must
                // follow the same order that Switches yields.
                S = new SSmartGart(this, out Usability,
                    out Current[0], out Default[0], out UsabilityOffOn[0], out Current[1], out Default[1], out UsabilityOffOn[1],
                    out Current[2], out Default[2], out UsabilityOffOn[2], out Current[3], out Default[3], out UsabilityOffOn[3],
                    out Current[4], out Default[4], out UsabilityOffOn[4],
                    out AGPSpeed_Current, out AGPSpeed_Default, out AGPRange, out AGPSupport, out SmartService, out UsabilityAGPSpeed,
                    out HasChanges, out HasUpdated, ProfileControlling_, nullDriver);
                // Every usability starts as supported, including the aspect's own and the speed's.
                Usability usability = new Usability(true);
                Usability.SetValue(usability);
                UsabilityAGPSpeed.SetValue(usability);
                foreach (Secured<Usability, Value_Usability> u in UsabilityOffOn)
                {
                    u.SetValue(usability);
                }
            }
        }

        /// <summary>The switches in the order of the SSmartGart constructor: fast write, AGP write, AGP read, PCI write, PCI read.</summary>
        private IEnumerable<KeyValuePair<string, Writeable<OffOn, Value_OffOn>>> Switches(SSmartGart s)
        {
            // This is a lazy iterator. DoRefresh, DoApply, DoCancel, DoFactory and DoPut all
            // depend on it yielding these five in this exact order.
            yield return new KeyValuePair<string, Writeable<OffOn, Value_OffOn>>(FastWrite_Feature.MyName, s.FastWrite.Control);
            yield return new KeyValuePair<string, Writeable<OffOn, Value_OffOn>>(AGPWrite_Feature.MyName, s.AGPWrite.Control);
            yield return new KeyValuePair<string, Writeable<OffOn, Value_OffOn>>(AGPRead_Feature.MyName, s.AGPRead.Control);
            yield return new KeyValuePair<string, Writeable<OffOn, Value_OffOn>>(PCIWrite_Feature.MyName, s.PCIWrite.Control);
            yield return new KeyValuePair<string, Writeable<OffOn, Value_OffOn>>(PCIRead_Feature.MyName, s.PCIRead.Control);
        }

        /// <summary>
        /// One SmartGart aspect on an adapter whose driver offers it, or on any adapter that the user setting
        /// NullDriver runs without the driver.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            bool nullDriver;
            // Adapters that Belongs rejects get no aspect and report Unknown.
            if (!Belongs(adapter, SSmartGart.AspectName, out iGraphicsAdapter, out iGraphicsCaste, out nullDriver))
            {
                return CheckType.CheckType_Unknown;
            }
            // On the null driver both interfaces are null. Read and Write test NullDriver before
            // touching them.
            RT_SmartGart aspect = new RT_SmartGart(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601,
                nullDriver ? null : G.GetIDEMI(typeof(IDEMATIAdapterInfo_0601).ToString()) as IDEMATIAdapterInfo_0601);
            return Place(adapter, aspect);
        }

        public static void Cleanup()
        {
        }

        /// <summary>The driver setting of that name, or fallback when the driver has none.</summary>
        private int Read(string name, int fallback)
        {
            int value = fallback;
            // A nonzero return from Get is a failure and gives the fallback, as does the null
            // driver. For example, Get returning 0 with value 2 gives 2, and Get returning 1 gives
            // the fallback.
            return NullDriver || 0 != DriverSettings.Get(Adapter.SAdapter.Index, name, ref value) ? fallback : value;
        }

        #region Overridables

        /// <summary>
        /// The bus's AGP speeds (a mask of 1x, 2x, 4x and 8x) give the range of speeds to choose from: up to 8x
        /// (range 4), 4x (3) or 2x (2); the speed running now is the default.
        /// </summary>
        protected override void DoRefresh()
        {
            PRIRETIAAdapterInfoDataStruct info = new PRIRETIAAdapterInfoDataStruct();
            // A failed read is only logged. info then keeps its freshly constructed fields, as it
            // also does on the null driver.
            if (!NullDriver && 0 != AdapterInfo.GetPRIRETIAAdapterInfo(Adapter.SAdapter.Index, ref info))
            {
                LogMessages.LogError("SmartGart: the adapter's bus could not be read");
            }
            int support = info.SupportedAGPSpeed;
            AGPSupport.SetValue(support);
            // The highest bit tested wins. Support 12 has bit 8, so the range is 4. Support 6 has
            // bit 4, so the range is 3. Support 0 falls through to 2.
            AGPRange.SetValue(0 != (support & 8) ? 4 : 0 != (support & 4) ? 3 : 2);
            SmartService.SetValue(ServiceRunning);
            // SmartGart counts as supported when any speed bit at all is set.
            S.smartGartSupported = new SmartGartSupported(0 != support);
            AGPSpeed_Default.SetValue(info.CurrentAGPSpeed);
            // When the driver has no stored speed, the current setting reads as the speed the bus
            // runs now, which is also the default.
            AGPSpeed_Current.SetValue(Read(AGPSpeed_Feature.MyName, info.CurrentAGPSpeed));
            int index = 0;
            foreach (KeyValuePair<string, Writeable<OffOn, Value_OffOn>> item in Switches(S))
            {
                // Every switch defaults to On, and a switch with no stored setting also reads as
                // On.
                Default[index].SetValue(OffOn.On);
                Current[index++].SetValue((OffOn)Read(item.Key, (int)OffOn.On));
            }
            // Drops any request not yet applied, so requested values match what was just read.
            DoCancel();
        }

        /// <summary>Writes the changed settings; the driver takes them at the next start.</summary>
        protected override void DoApply()
        {
            // Only values whose request differs from current are written, which avoids asking for
            // a restart when nothing changed.
            if (S.AGPSpeed.Control.UnApplied())
            {
                Write(AGPSpeed_Feature.MyName, S.AGPSpeed.Control.Requested);
            }
            foreach (KeyValuePair<string, Writeable<OffOn, Value_OffOn>> item in Switches(S))
            {
                if (item.Value.UnApplied())
                {
                    Write(item.Key, (int)item.Value.Requested);
                }
            }
            // Reading back makes the written values current. A value the driver refused reads back
            // unchanged, and its request is dropped by the DoCancel inside DoRefresh.
            DoRefresh();
        }

        private void Write(string name, int value)
        {
            // Set returns 0 on success. On the null driver nothing is written, but a restart is
            // still flagged.
            if (NullDriver || 0 == DriverSettings.Set(Adapter.SAdapter.Index, name, value))
            {
                RebootRequire.SetValue(true);
            }
            else
            {
                LogMessages.LogError("SmartGart: the driver refused " + name + " " + value);
            }
        }

        protected override void DoCancel()
        {
            if (S.AGPSpeed.Control.UnApplied()) { S.AGPSpeed.Control.Requested = S.AGPSpeed.Control.Current; }
            foreach (KeyValuePair<string, Writeable<OffOn, Value_OffOn>> item in Switches(S))
            {
                if (item.Value.UnApplied()) { item.Value.Requested = item.Value.Current; }
            }
        }

        protected override void DoFactory()
        {
            // Pending requests are cleared first. Then every value is asked to go back to its
            // default: the speed running now, and On for each switch.
            DoCancel();
            S.AGPSpeed.Control.Requested = S.AGPSpeed.Control.Default;
            foreach (KeyValuePair<string, Writeable<OffOn, Value_OffOn>> item in Switches(S))
            {
                item.Value.Requested = item.Value.Default;
            }
            // Applies only when the requests actually differ, so a factory reset on defaults
            // already in place flags no restart.
            if (MadeChanges)
            {
                DoApply();
            }
        }

        protected override void DoPut(SCCAA sCCAA)
        {
            SSmartGart client = sCCAA as SSmartGart;
            if (client == null)
            {
                // A client of another type is reported through LogMessages.
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SSmartGart");
            }
            S.AGPSpeed.Control.Requested = client.AGPSpeed.Control.Requested;
            // Walks the client's switches in step with this aspect's, which relies on Switches
            // yielding the same five in the same order for both.
            IEnumerator<KeyValuePair<string, Writeable<OffOn, Value_OffOn>>> requested = Switches(client).GetEnumerator();
            foreach (KeyValuePair<string, Writeable<OffOn, Value_OffOn>> item in Switches(S))
            {
                requested.MoveNext();
                // Only requests are copied; nothing is written until DoApply.
                item.Value.Requested = requested.Current.Value.Requested;
            }
        }

        protected override bool DoIsRebootRequire()
        {
            // Reports true once any write has succeeded since the aspect was made.
            return RebootRequire.Value.Value;
        }

        protected override SCCAA DoGet()
        {
            return new SSmartGart(S);
        }

        protected override void DoPreNotify()
        {
            // The change is noted first, so the snapshot taken by DoGet carries it.
            S.NoteChange();
            SAspect = DoGet() as SAspect;
        }

        protected override void DoDestroy()
        {
        }

        #endregion
    }
}
