/*
 * Links one graphics adapter to its AForce and NForce driver settings, holding a current and a
 * requested on/off value for each and reading or writing them as named driver properties through
 * the IDEMDriverSettings_0601 interface. Check decides whether the aspect should appear and builds
 * it, and the constructor either creates a fresh SAForce or attaches to an existing cousin
 * aspect's state. Reads go through DoRefresh, which loads the current values and then calls
 * DoCancel to drop any unapplied requests. Writes go through DoPut, which stores client requests,
 * and then DoApply, which writes them to the driver and raises a one-shot reboot flag that
 * DoIsRebootRequire reads and clears.
 */
namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Runtime {
    using System.Collections.Generic;
    using Foundation;
    using Component.Runtime.Shared.Private;
    using Foundation.Private;
    using Caste.Graphics.Shared;
    using Shared;
    using LOG.Foundation;
    using DEM.Graphics;
    using Caste.Graphics.Runtime.Shared.Private;

    /// <summary>
    /// Server side interface to AForce on the graphics adapter
    /// </summary>
    internal sealed class RT_AForce : RT_GraphicsAspect {
        /// <summary>
        /// Creates a link to the AForce driver settings and prepares it for use
        /// </summary>
        /// <param name="adapter">the adapter HAdapter</param>
        /// <param name="iGA">the IGraphicsAdapter</param>
        /// <param name="iGC">the IGraphicsCaste</param>
        /// <param name="iDEM_ds">the iDEMDriverSettings</param>
        /// <param name="nd">true if the driver is a Null Driver</param>
        /// <param name="cousinAspect">false if this is the primary, and true if it's a cousin</param>
        private RT_AForce(HAdapter adapter, IGraphicsAdapter iGA, IGraphicsCaste iGC, IDEMDriverSettings_0601 iDEM_ds, bool nd, out bool cousinAspect)
            : base(
            SAForce.AspectName,
            adapter,
            new object(),
            SGraphicsCaste.CasteName,
            iGC,
            iGA,
            true,
            false) {
            // If we get here... we've got a device that we need to interface...
            cousinAspect = false;
            iDEMDriverSettings = iDEM_ds;
            NullDriver = nd;
            ProfileControlling_ = ProfileControllingOptions.None;

            // The cousin lookup and the choice between new and shared state are made under
            // LockCCAA, so two aspects built at once for the same link cannot both decide that
            // they are the primary.
            lock (LockCCAA) {
                // If there's a link already... don't create another one
                RT_AForce cousin_link_aforce = GetCousinAspect() as RT_AForce;
                // With no cousin this instance owns the link: it takes its adapter index from the
                // adapter itself and creates its own SAForce, which hands back every Secured value
                // through its out parameters.
                if (cousin_link_aforce == null) {
                    // No cousin aspect!!! create a new link!!!
                    cousinAspect = false;
                    adapterIndex = adapter.SAdapter.Index;
                    s = new SAForce(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, nd, out AForce_C, out AForce_D, out NForce_C, out NForce_D, out usabilityAForce, out usabilityNForce);

                    // init the new value and default to false because reboot will clear it.
                    this.AForce_D.SetValue(false);
                    this.NForce_D.SetValue(false);

                    // init usability
                    Usability val = new Usability(true);
                    val.Supported = IGraphicsAdapter.Supported(s.AForce.InstanceName);
                    val.Accessible = IGraphicsAdapter.Accessible(SAForce.AspectName, s.AForce.InstanceName);
                    usabilityAForce.SetValue(val);

                    val.Supported = IGraphicsAdapter.Supported(s.NForce.InstanceName);
                    val.Accessible = IGraphicsAdapter.Accessible(SAForce.AspectName, s.NForce.InstanceName);
                    usabilityNForce.SetValue(val);

                    val.Supported = IGraphicsAdapter.Supported(SAForce.AspectName);
                    val.Accessible = IGraphicsAdapter.Accessible(SAForce.AspectName);

                    // If neither sub-feature is visible to anyone, the whole aspect is made
                    // inaccessible, even when the aspect name alone reports it as accessible.
                    if (!this.usabilityAForce.Value.Value.VisibleToAnyone && !this.usabilityNForce.Value.Value.VisibleToAnyone) {
                        val.Accessible = Privilege.Nobody;
                    }
                    this.Usability.SetValue(val);
                    // A new primary link starts with no reboot pending, and only a successful
                    // DoApply write sets this flag.
                    RebootRequire.SetValue(false);
                }
                else {
                    cousinAspect = true;
                    // A cousin reuses the primary's adapter index and builds its SAForce on top of
                    // the primary's s, so both read and write the same driver properties.
                    adapterIndex = cousin_link_aforce.adapterIndex;
                    s = new SAForce(this, out Usability, out HasChanges, out HasUpdated, ProfileControlling_, out AForce_C,
                        out AForce_D, out NForce_C, out NForce_D, out usabilityAForce, out usabilityNForce, cousin_link_aforce.s);
                    // The reboot flag object itself is shared with the primary, which is why this
                    // field is not readonly; a write applied through either aspect is seen by
                    // both.
                    RebootRequire = cousin_link_aforce.RebootRequire;
                }
            }
            if (s == null) LogMessages.ReportErrorAndThrowException("Constructor failed to create an SVPURecover instance");
        }
        protected override void DoCancel() {
            // For each sub-feature with a pending request, the request is set back to the last
            // value read from the driver.
            if (s.AForce.Control.UnApplied()) {
                s.AForce.Control.Requested = s.AForce.Control.Current;
            }
            if (s.NForce.Control.UnApplied()) {
                s.NForce.Control.Requested = s.NForce.Control.Current;
            }
        }

        protected override void DoFactory() {
        }
        protected override void DoApply() {
            // With a null driver nothing is written, so requested values stay pending until
            // cancelled or refreshed.
            if (!this.NullDriver) {
                try {
                    // AForce 
                    if (s.AForce.Control.UnApplied()) {
                        // AForce is stored as one of two fixed strings rather than a bool, and
                        // DoRefresh treats only an exact match with AFORCE_ENABLED as on.
                        string value = s.AForce.Control.Requested ? AFORCE_ENABLED : AFORCE_DISABLED;
                        if (WriteRegistryToDriverPath(AFORCE_REGISTRY_NAME, value)) {
                            RebootRequire.SetValue(true);
                        }
                    }
                    // NForce
                    if (s.NForce.Control.UnApplied()) {
                        // NForce is stored as the text of bool.TrueString or bool.FalseString, and
                        // DoRefresh compares it with bool.TrueString.
                        string value = s.NForce.Control.Requested ? bool.TrueString : bool.FalseString;
                        if (WriteRegistryToDriverPath(NFORCE_REGISTRY_NAME, value)) {
                            RebootRequire.SetValue(true);
                        }
                    }
                    // After a successful write, the values are read back from the driver and
                    // marked dirty so clients pick up the change. DoRefresh ends in DoCancel,
                    // which then realigns any request that still differs from the stored value.
                    if (RebootRequire.Value.Value) {
                        this.DoRefresh();
                        this.HasChanges.Dirty = true;
                    }
                }
                catch (System.Exception e) {
                    LogMessages.ReportExceptionAndThrowException(e);
                    DoCancel();
                }
            }
        }
        protected override void DoRefresh() {
            if (s != null) {
                // A null driver always reports both features as off.
                if (this.NullDriver) {
                    AForce_C.SetValue(false);
                    NForce_C.SetValue(false);
                } else {
                    bool bAForce, bNForce;
                    // A failed or skipped read returns an empty string, which matches neither
                    // string, so the feature reads as off. For example, an inactive adapter makes
                    // both bAForce and bNForce false.
                    bAForce = this.ReadRegistryFromDriverPath(AFORCE_REGISTRY_NAME).Equals(AFORCE_ENABLED);
                    bNForce = this.ReadRegistryFromDriverPath(NFORCE_REGISTRY_NAME).Equals(bool.TrueString);
                    AForce_C.SetValue(bAForce);
                    NForce_C.SetValue(bNForce);
                }            
                // DoCancel runs last so that any request not yet applied is overwritten with the
                // value just read.
                DoCancel();
            }
        }

        /// <summary>
        /// Static method to check for a new AForce aspect...
        /// </summary>
        /// <param name="adapter">HAdapter to use in the check</param>
        /// <returns>CheckType.Created if new object created</returns>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList,
                                List<HAspect> hAspectDestroyList) {
            // Any missing or mistyped adapter or caste returns CheckType_Unknown without creating
            // anything.
            CheckType check_type = CheckType.CheckType_Unknown;
            if (adapter == null) return check_type;
            IGraphicsAdapter iGA = adapter as IGraphicsAdapter;
            if (iGA == null) return check_type;

            if (adapter.Caste == null) return check_type;
            IGraphicsCaste iGC = adapter.Caste as IGraphicsCaste;
            if (iGC == null) return check_type;

            bool nd = CheckForNullDriver(adapter, SAForce.AspectName);
            IDEMDriverSettings_0601 iDEM_ds = null;

            // The driver settings interface is only needed, and required, when a real driver is
            // present; with a null driver iDEM_ds stays null, and DoApply, DoRefresh and both
            // registry helpers stop before using it.
            if (!nd) {
                iDEM_ds = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                if (iDEM_ds == null)
                    LogMessages.ReportNullObjectAndThrowException("_iDEMDriverSettings");
            }

            // Figure out if any AForce is supported
            bool AForce_should_appear = false;
            // Three cases make the aspect appear: a null driver, any non-empty aspectFilter, or
            // the adapter reporting the aspect name both available and found.
            if (nd) AForce_should_appear = true;
            else if (!aspectFilter.Equals(string.Empty, System.StringComparison.InvariantCultureIgnoreCase))
                AForce_should_appear = true;   // if filter is set, the only way we got here is this was filtered in
            else if (iGA.Available(SAForce.AspectName) && iGA.Find(SAForce.AspectName)) AForce_should_appear = true;

            if (AForce_should_appear && adapter.AspectList != null) {
                bool cousinAspect;
                RT_AForce link = new RT_AForce(adapter, iGA, iGC, iDEM_ds, nd, out cousinAspect);

                // SAForce must expose exactly nFeatures features; otherwise an error is reported
                // and an exception thrown before the link is added.
                int received = link.s.Features.Length;
                if (nFeatures != received) LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + received + " instead");

                // Only a primary reads the driver here, then clears both dirty flags so that this
                // first load is not reported as a change; a cousin already shares the primary's
                // values.
                if (!cousinAspect) {
                    // fill in its fields...
                    link.DoRefresh();
                    link.HasChanges.Dirty = false;
                    link.HasUpdated.Dirty = false;
                }
                // let clients know this is out there...
                link.DoPreNotify();
                // The link is added to the adapter's list only after DoPreNotify has set up the
                // SAspect snapshot.
                adapter.AspectList.Add(link);

                check_type = CheckType.CheckType_Success;
            }

            return check_type;
        }
        protected override void DoPut(SCCAA clientSAspect) {
            SAForce asClient = clientSAspect as SAForce;
            if (asClient != null) {
                // Only the requested values are taken from the client; the current values always
                // come from the driver through DoRefresh.
                if (s.AForce.Control.Requested != asClient.AForce.Control.Requested) {
                    s.AForce.Control.Requested = asClient.AForce.Control.Requested;
                }
                if (s.NForce.Control.Requested != asClient.NForce.Control.Requested) {
                    s.NForce.Control.Requested = asClient.NForce.Control.Requested;
                }
            } else LogMessages.ReportNullArgumentAndThrowException("SAspect is not SAForce");
        }
        protected override SCCAA DoGet() {
            // Clients receive a separate SAForce built from s, while DoRealGet below hands out s
            // itself.
            return new SAForce(s);
        }
        protected sealed override SCCAA DoRealGet() {
            return s;
        }
        protected override void DoDestroy() {
            iDEMDriverSettings = null;
        }
        /// <summary>
        /// Static cleanup method; nothing to release
        /// </summary>
        public static void Cleanup() {
        }
        protected override void DoPreNotify() {
            s.NoteChange();
            SAspect = DoGet() as SAspect;
        }
        protected override bool DoIsRebootRequire() {
            // Reading the flag also clears it, so after one successful apply the first call
            // returns true and the next returns false.
            bool old = RebootRequire.Value.Value;
            RebootRequire.SetValue(false);
            return old;
        }

        private string ReadRegistryFromDriverPath(string name) {
            // Stays empty unless the adapter is active and PRIRETIA-specific and the driver Get
            // call returns EDMD_NOERROR.
            string value = "";
            SGraphicsAdapter sAdapter = IGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            // Settings are touched only on an active, PRIRETIA-specific adapter; otherwise the
            // read yields an empty string.
            if (sAdapter != null && sAdapter.PRIRETIASpecific && sAdapter.Active) {
                // Builds one aspect setting holding one feature with one read-only property, whose
                // name selects the driver value and whose value field the Get call fills in.
                AspectSetting[] settings = new AspectSetting[1];

                settings[0].FeatureList = new FeatureSetting[1];
                settings[0].FeatureList[0].PropertyList = new PropertySetting[1];
                settings[0].FeatureList[0].PropertyList[0].ReadOnly = new PropertyEntity();
                settings[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = name;
                settings[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue = "";
                // The adapter index from the constructor selects which adapter's driver settings
                // are read; cousins use the primary's index.
                int getResult = iDEMDriverSettings.Get(adapterIndex, settings);
                if (getResult == (int)EDeMDevError.EDMD_NOERROR) {
                    value = settings[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue;
                }
            }
            return value;
        }
        /// <summary>
        /// Returns true only when the adapter qualifies under the same rule as
        /// ReadRegistryFromDriverPath and the driver Set call returns EDMD_NOERROR; a false result
        /// leaves the reboot flag unchanged.
        /// </summary>
        private bool WriteRegistryToDriverPath(string name, string value) {
            bool bSuccess = false;

            SGraphicsAdapter sAdapter = IGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            if (sAdapter != null && sAdapter.PRIRETIASpecific && sAdapter.Active) {
                AspectSetting[] settings = new AspectSetting[1];

                settings[0].FeatureList = new FeatureSetting[1];
                settings[0].FeatureList[0].PropertyList = new PropertySetting[1];
                // A WriteRead property entity is used here, where the read path uses ReadOnly, and
                // it carries the new value to the driver.
                settings[0].FeatureList[0].PropertyList[0].WriteRead = new PropertyEntity();
                settings[0].FeatureList[0].PropertyList[0].WriteRead.PropertyName = name;
                settings[0].FeatureList[0].PropertyList[0].WriteRead.PropertyValue = value;
                int setResult = iDEMDriverSettings.Set(adapterIndex, settings);
                if (setResult == (int)EDeMDevError.EDMD_NOERROR) {
                    bSuccess = true;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Property names used in driver settings calls, plus the two strings stored for AForce's
        /// on and off states.
        /// </summary>
        private static readonly string AFORCE_REGISTRY_NAME = "aForce";
        private static readonly string NFORCE_REGISTRY_NAME = "nForce";
        private static readonly string AFORCE_ENABLED = "42";
        private static readonly string AFORCE_DISABLED = "0";

        // data: private, protected, public
        private readonly Secured<Usability, Value_Usability> usabilityAForce;
        private readonly Secured<Usability, Value_Usability> usabilityNForce;
        /// <summary>
        /// Values ending in _C hold what was last read from the driver, and DoCancel copies them
        /// back into the requests.
        /// </summary>
        private readonly Secured<bool, Value_bool> AForce_C;
        private readonly Secured<bool, Value_bool> AForce_D;
        private readonly Secured<bool, Value_bool> NForce_C;
        private readonly Secured<bool, Value_bool> NForce_D;
        /// <summary>
        /// A primary link starts this at false in its constructor, while a cousin replaces it with
        /// the primary's object.
        /// </summary>
        private Secured<bool, Value_bool> RebootRequire = new Secured<bool, Value_bool>();
        private readonly SAForce s;
        private IDEMDriverSettings_0601 iDEMDriverSettings;
        /// <summary>
        /// Adapter index passed to every driver settings Get and Set call.
        /// </summary>
        private int adapterIndex;
        /// <summary>
        /// Number of features that Check requires SAForce to expose.
        /// </summary>
        private static readonly int nFeatures = 2;
    }
}
