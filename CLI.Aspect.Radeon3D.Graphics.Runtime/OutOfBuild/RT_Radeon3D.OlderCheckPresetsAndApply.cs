/*
 * Decides whether a graphics adapter gets RT_Radeon3D aspects and builds them, and supplies hotkey
 * actions and the apply step. Check validates the adapter and its caste, looks up the
 * driver-settings interfaces unless the null-driver path is taken, then decides whether the aspect
 * may be shown. When PowerXpress link info shows the adapter is the integrated GPU, two aspects
 * are built, one for each GPU, and an ACE setting on the discrete GPU may be reset; otherwise one
 * aspect uses the adapter's own address. Each aspect is built, checked for feature count, made,
 * refreshed unless in CI mode, prenotified and added to adapter.AspectList.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

using D = VELVIVEX.DEM.Graphics.InterfaceLocator;
using VELVIVEX.AEM.Actions.CCAA.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        #region HAspect

        /// <summary>
        /// Method <c>Check</c> defines how to decide whether to construct or not.
        /// </summary>
        /// <returns>CREATE when at least one aspect was added to the adapter, otherwise NONE.</returns>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Stays NONE on every early return; becomes CREATE as soon as any aspect has been
            // added to the adapter.
            CheckType result = CheckType.NONE;

            // These stay null on the null-driver path and are passed to each constructor as they
            // stand, so such aspects receive nulls.
            IDEMDriverSettings_0601 iDEM_DS = null;
            IDEMDriverSettings_1010 iDEM_DS1010 = null;
            IDEMDriverSettings_1011 iDEM_DS1011 = null;
            IDEMMultiVPUSettings_0601 iDEM_MVPU = null;
            IDEMQuadVPUSettings_0709 iDEM_QVPU = null;

            // The outer catch logs any exception, including the feature-count one thrown in the
            // loop, and returns the result reached so far; aspects added before the throw stay in
            // AspectList.
            try
            {
                if (null == adapter)
                {

                    LogMessages.LogError("Adapter is null");

                    return result;
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (null == iGraphicsAdapter)
                {
                    return result;
                }

                if (null == adapter.Caste)
                {
                    LogMessages.LogError("Caste is null");

                    return result;
                }

                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;

                if (null == iGraphicsCaste)
                {
                    return result;
                }

                // When true, the interface lookups are skipped and the aspect is always allowed to
                // display.
                bool checkForNullDriver = CheckForNullDriver(adapter, SRadeon3D.AspectName);

                if (false == checkForNullDriver)
                {
                    // The 1011 interface is only used together with 1010 for the ACE reset, so its
                    // absence is not an error.
                    iDEM_DS1011 = D.GetIDEMI(typeof(IDEMDriverSettings_1011).ToString()) as IDEMDriverSettings_1011;

                    iDEM_DS1010 = D.GetIDEMI(typeof(IDEMDriverSettings_1010).ToString()) as IDEMDriverSettings_1010;

                    // The 0601 interface is only a fallback; if neither 1010 nor 0601 is found,
                    // Check returns NONE. When 1010 exists, iDEM_DS stays null.
                    if (null == iDEM_DS1010)
                    {
                        iDEM_DS = D.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;

                        if (null == iDEM_DS)
                        {
                            LogMessages.LogError("_iDEM_ds equals NULL");

                            return result;
                        }
                    }
                    

                    // Missing multi-VPU or quad-VPU interfaces are only logged; construction
                    // continues with nulls.
                    iDEM_MVPU = D.GetIDEMI(typeof(IDEMMultiVPUSettings_0601).ToString()) as IDEMMultiVPUSettings_0601;

                    if (null == iDEM_MVPU)
                    {
                        LogMessages.LogError("_iDem_MVPU equals NULL");
                    }

                    iDEM_QVPU = D.GetIDEMI(typeof(IDEMQuadVPUSettings_0709).ToString()) as IDEMQuadVPUSettings_0709;

                    if (null == iDEM_QVPU)
                    {
                        LogMessages.LogError("_iDem_QVPU equals NULL");
                    }
                }

                // Any of three cases allows display: the null-driver path, a non-empty aspect
                // filter, or the adapter reporting the aspect both available and found.
                bool canDisplay = false;
                if (checkForNullDriver) canDisplay = true;
                else if (false == aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase)) canDisplay = true;
                else if (iGraphicsAdapter.Available(SRadeon3D.AspectName) && iGraphicsAdapter.Find(SRadeon3D.AspectName)) canDisplay = true;

                if (canDisplay)
                {
                    BDF gPU_iGPU_BDF = new BDF();
                    BDF gPU_dGPU_BDF = new BDF();

                    bool retVal;
                    bool blHasPXInfo = false;
                    PowerXpressLinkMethods bits = 0;

                    // Fills the link bits and both GPU addresses; retVal ends up true only if the
                    // call succeeded and PX info exists.
                    retVal = iGraphicsCaste.GetPxLinkInfo(ref bits,
                                                            ref gPU_iGPU_BDF,
                                                            ref gPU_dGPU_BDF,
                                                            ref blHasPXInfo);
                    retVal = (retVal && blHasPXInfo);

                    // Parallel lists: entry i gives the name and the bus address for the ith
                    // aspect built below.
                    var AfName = new List<string>();
                    var BDFList = new List<BDF>();

                    if (retVal)
                    {
                        // Only bus numbers are compared. If SAdapter is not an SGraphicsAdapter,
                        // the cast yields null and reading BDF throws into the outer catch.
                        if (gPU_iGPU_BDF.BusNo == ((adapter.SAdapter as SGraphicsAdapter).BDF.BusNo))
                        {
                            AfName.Add(string.Empty);
                            BDFList.Add(gPU_iGPU_BDF);

                            AfName.Add(SRadeon3D.DGPUFName);
                            BDFList.Add(gPU_dGPU_BDF);
#pragma warning disable
                            // The ACE check runs only when both the 1010 and 1011 interfaces were
                            // found.
                            if ((!object.ReferenceEquals(iDEM_DS1011, null) && (!object.ReferenceEquals(iDEM_DS1010, null))))
                            {
                                try
                                {
                                    // Address of the discrete GPU, used for the per-device Get,
                                    // RestoreACEDefaults and Set calls.
                                    BDFDataStruct BDFData = new BDFDataStruct();
                                    BDFData.BusNo = gPU_dGPU_BDF.BusNo;
                                    BDFData.FunctionNo = gPU_dGPU_BDF.FunctionNo;
                                    BDFData.DriverNo = gPU_dGPU_BDF.DeviceNo;

                                    string ACE_Value = string.Empty;

                                    int retValue = iDEM_DS1010.Get(adapter.SAdapter.Index, BDFData, ACE_Name, ref ACE_Value);

                                    // Example: Get returns 0 with "0" leads to a reset and a write
                                    // of "1"; Get returns 0 with "1" does nothing; any nonzero
                                    // return also resets. The results of the reset and Set are not
                                    // checked.
                                    if ((0 != retValue) || ((retValue == 0) && (false == ACE_Value.Equals("1"))))
                                    {
                                        retValue = iDEM_DS1011.RestoreACEDefaults(adapter.SAdapter.Index, BDFData);

                                        ACE_Value = "1";

                                        //Set 
                                        retValue = iDEM_DS1010.Set(adapter.SAdapter.Index, BDFData, ACE_Name, ACE_Value);
                                    }
                                }
                                catch
                                { 
                                    //Swallow
                                }
                            }
#pragma warning restore
                        }
                        else
                        {
                            // PX info exists but this adapter is not the integrated GPU, so only
                            // one aspect is built at its own address.
                            AfName.Add(string.Empty);
                            BDFList.Add((adapter.SAdapter as SGraphicsAdapter).BDF);
                        }
                    }
                    else
                    {
                        // No PX info: one aspect with an empty name at the adapter's own address.
                        AfName.Add(string.Empty);
                        BDFList.Add((adapter.SAdapter as SGraphicsAdapter).BDF);
                    }

                    // Example: an integrated adapter with PX info runs twice, index 0 with an
                    // empty name and the iGPU address, index 1 with DGPUFName and the dGPU
                    // address.
                    for (int Index = 0; Index < BDFList.Count; Index++)
                    {
                        bool isCIMode;

                        var hAspect = new RT_Radeon3D(adapter, iGraphicsAdapter, iGraphicsCaste, iDEM_DS, iDEM_DS1010, iDEM_MVPU, iDEM_QVPU, checkForNullDriver, AfName[Index], BDFList[Index], blHasPXInfo, out isCIMode);
                        var features = hAspect.sRadeon3D.Features.Length;
                        // A mismatch throws, ending the loop before this aspect is added.
                        if (TotalFeatures != features) LogMessages.ReportErrorAndThrowException("Expecting " + TotalFeatures + " features, but got " + features + " instead");

                        hAspect.Make();

                        hAspect.SetAvailability();

                        // In CI mode the refresh and the clearing of the dirty flags are both
                        // skipped.
                        if (false == isCIMode)
                        {
                            hAspect.DoRefresh();
                            // The flags are cleared after the refresh, so the state just loaded
                            // starts out unmarked.
                            hAspect.HasChanges.Dirty = false;
                            hAspect.HasUpdated.Dirty = false;
                        }

                        hAspect.DoPreNotify();

                        // Result becomes CREATE only after the aspect is in the list.
                        adapter.AspectList.Add(hAspect);

                        result = CheckType.CREATE;
                    }
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }

            return result;
        }

        #endregion //HAspect

        #region HRuntime

        /// <summary>
        /// Method <c>Cleanup</c> describes how to clean up when unloading.
        /// </summary>
        public static void Cleanup()
        {
        }

        #endregion //HRuntime


        /// <summary>
        /// Each hotkey action fetches the current state, sets the requested main mode, runs
        /// Main3DPostProcessing on it, stores it back and applies through IRTComponent; the three
        /// actions differ only in the mode.
        /// </summary>
        [HotKeyAction("Restore optimal quality setting")]
        public void Action_RestoreOptQuality(object source, EventArgs eventArgs)
        {
            var sRadeon3D = this.Get() as SRadeon3D;
            sRadeon3D.Main.Control.Requested = MainControlMode.OptQuality;
            Main3DPostProcessing(ref sRadeon3D);
            this.Put(sRadeon3D);
            IRTComponent.Apply();
        }

        [HotKeyAction("Restore balanced setting")]
        public void Action_RestoreBalanced(object source, EventArgs eventArgs)
        {
            var sRadeon3D = this.Get() as SRadeon3D;
            sRadeon3D.Main.Control.Requested = MainControlMode.Balanced;
            Main3DPostProcessing(ref sRadeon3D);
            this.Put(sRadeon3D);
            IRTComponent.Apply();
        }

        [HotKeyAction("Restore optimal performance setting")]
        public void Action_RestoreOptPerformance(object source, EventArgs eventArgs)
        {
            var sRadeon3D = this.Get() as SRadeon3D;
            sRadeon3D.Main.Control.Requested = MainControlMode.OptPerformance;
            Main3DPostProcessing(ref sRadeon3D);
            this.Put(sRadeon3D);
            IRTComponent.Apply();
        }

        /// <summary>
        /// An unapplied CrossFireX power control sets the reboot flag before ApplySettings runs;
        /// afterwards a set reboot flag, whether new or left from earlier, keeps HasChanges dirty.
        /// </summary>
        protected override void DoApply()
        {
            if (sRadeon3D.CrossFireXPowerSettings.Control.UnApplied())
            {
                RebootRequire.SetValue(true);
            }

            ApplySettings();

            if (RebootRequire.Value.Value)
            {
                HasChanges.Dirty = true;
            }
        }
    }
}
