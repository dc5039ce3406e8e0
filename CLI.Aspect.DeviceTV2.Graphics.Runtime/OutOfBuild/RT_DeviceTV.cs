/*
 * Runtime aspect for one TV display of a graphics adapter, with one instance per TV-type display,
 * created by Check. Each instance delegates its three features to the image quality, format and
 * screen adjustment controllers, always calling them in that order. Refresh reads current values
 * from DEM and lets each controller Parse them into the shared SDeviceTV. Apply, Factory, Cancel
 * and Preview gather one TV2InfoStruct from all controllers and send it with
 * SetTV2DisplayDataAndInfo, except when nullDriver is set. Public entry points take
 * LockValueChanges before calling their private versions. Instances for the same display on cousin
 * adapters start from each other's settings and notify each other of changes.
 */
using System;
using System.Collections;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{

    public class RT_DeviceTV : RTAspects, IObserveAdapterUpdatedChanges
    {
        private const int SUCCESS = 0;
        /// <summary>
        /// Sizes both the controllers array and the feature list built in Make. Check rejects an
        /// instance whose sAspect.SFeatures length differs from this value.
        /// </summary>
        private const int NUM_FEATURES = 3; /* ImageQuality,TVFormat,ScreenAdjustment */
        /// <summary>
        /// displayType value that Check treats as a TV display.
        /// </summary>
        private const uint DISPLAY_TYPE_TV = 1;

        /*  Caching */
        private readonly string RegistryPrefixes;
        static Object aspectLock = new object();

        /* For make FeatureSetting array */
        private bool adapterUpdateInit = false;

        private IGraphicsAdapter iGraphicsAdapter = null;
        private IGraphicsCaste iGraphicsCaste = null;

        /* DEM */
        private IDEM iDEM = null;
        private IDEMDriverSettings iDEMDriverSettings = null;
        private IDEMDeviceTV2Settings iDEMDeviceTVSettings = null;



        /* Apply data to kmd */
        private bool firstReset = true;

        /* DEM call related vars */
        private SDeviceTVInitArgs deviceTVInitArgs = null;
        /// <summary>
        /// Filled once in the constructor in a fixed order. Every operation iterates in that order,
        /// so each controller adds its part to the same TVInfo in turn.
        /// </summary>
        private IDeviceTVSettingsController[] controllers;
        private ApplyMode applyMode;
        /// <summary>
        /// One-element AspectSetting array allocated in Initialize and filled by Make with the
        /// aspect name and feature list. It is then passed to iDEMDriverSettings.Get in Refresh to
        /// load current values.
        /// </summary>
        private AspectSetting[] aL = null;

        /// <summary>
        /// Keeps the handler added to the adapter's UpdatedChanges event in Parse.
        /// adapterUpdateInit makes sure it is added only once.
        /// </summary>
        private NotifyAdapterUpdatedChanges myNotifyAdapterUpdatedChanges = null;

        /// <summary>
        /// The aspect name is "DeviceTV" plus the display index, so display 3 gives "DeviceTV3".
        /// Cousin adapters look this aspect up by that same name through GetSAspect.
        /// </summary>
        public RT_DeviceTV(AdaptersI adapter, IGraphicsAdapter _iGraphicsAdapter, IGraphicsCaste _iGraphicsCaste, IDEM _iDEM, IDEMDriverSettings _iDEMDriverSettings, IDEMDeviceTV2Settings _iDEMDeviceTVSettings, bool _nullDriver, SDeviceInfo deviceInfo) 
            : base("DeviceTV" + deviceInfo.DisplayIndex.ToString(), adapter)
        {
            try
            {
                nullDriver = _nullDriver;
                iGraphicsAdapter = _iGraphicsAdapter;
                iGraphicsCaste = _iGraphicsCaste;
                iDEM = _iDEM;
                iDEMDriverSettings = _iDEMDriverSettings;
                iDEMDeviceTVSettings = _iDEMDeviceTVSettings;
                RegistryPrefixes = "Runtime\\Graphics\\DeviceTV";
                applyMode = ApplyMode.ApplyCurrent;

                firstReset = true;
                adapterUpdateInit = false;

                // Must run before the controller arguments are built, because it sets
                // deviceTVInitArgs, which all controllers receive. A failure is only logged and
                // construction continues.
                if (!Initialize(deviceInfo))
                {
                    Services.LogError("Device TV Runtime failed to initialize!");
                }

                // All three controllers share this one argument object, so they see the same DEM
                // interfaces and init args.
                SettingsControllerArgs settingsControllerArgs = new SettingsControllerArgs(RegistryPrefixes);
                settingsControllerArgs.iDEM = iDEM;
                settingsControllerArgs.iDEMDeviceTVSettings = iDEMDeviceTVSettings;
                settingsControllerArgs.iDEMDriverSettings = iDEMDriverSettings;
                settingsControllerArgs.iGraphicsAdapter = iGraphicsAdapter;
                settingsControllerArgs.iGraphicsCaste = iGraphicsCaste;
                settingsControllerArgs.DeviceTVInitArgs = deviceTVInitArgs;

                controllers = new IDeviceTVSettingsController[NUM_FEATURES];
                controllers[0] = new ImageQualitySettingsController(settingsControllerArgs);
                controllers[1] = new FormatSettingsController(settingsControllerArgs);
                controllers[2] = new ScreenAdjustmentSettingsController(settingsControllerArgs);

            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Each missing dependency logs an error and returns without creating any aspect. The caste
        /// must be a graphics caste, and, unless nullDriver is set, all three DEM interfaces must
        /// resolve.
        /// </summary>
        public static void Check(AdaptersI adapter)
        {
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            IDEM iDEM = null;
            IDEMDriverSettings iDEMDriversSettings = null;
            IDEMDeviceTV2Settings iDEMDeviceTVSettings = null;

            if (Services.Debugging)
            {
                Services.LogDebug("DeviceTV Check called!");
            }

            try
            {

                if (null == adapter)
                {
                    Services.LogError("Adapter is null");
                    return;
                }

                iGraphicsAdapter = adapter as IGraphicsAdapter;

                if (null == adapter.caste)
                {
                    Services.LogError("adapter.caste is null, unable to obtain a reference to a caste object");
                    return;
                }

                iGraphicsCaste = adapter.caste as IGraphicsCaste;

                if (null == iGraphicsCaste)
                {
                    Services.LogError("Type-casting adapter.caste to IGraphicsCaste failed, adapter.caste is not Graphics Caste");
                    return;
                }

                // When nullDriver is true, the DEM lookups are skipped and the three DEM
                // references stay null. Every DEM call later in this class is guarded by the same
                // flag.
                bool nullDriver = CheckForNullDriver(adapter, "DeviceTV");

                if (!nullDriver)
                {
                    iDEM = iGraphicsCaste.GetIDEM();
                    if (null == iDEM)
                    {
                        Services.LogError("Unable to obtain a reference to an IDEM object");
                        return;
                    }

                    // GetIDEMI is keyed by the interface's full type name string.
                    iDEMDriversSettings = iDEM.GetIDEMI(typeof(IDEMDriverSettings).ToString()) as IDEMDriverSettings;
                    if (null == iDEMDriversSettings)
                    {
                        Services.LogError("Unable to obtain a reference to an IDEMDriverSettings after a call to GetIDEMI");
                        return;
                    }

                    iDEMDeviceTVSettings = iDEM.GetIDEMI(typeof(IDEMDeviceTV2Settings).ToString()) as IDEMDeviceTV2Settings;
                    if (iDEMDeviceTVSettings == null)
                    {
                        Services.LogError("Unable to obtain a reference to an IDEMDeviceTVSettings after a call to GetIDEMI");
                        return;
                    }
                }

                // nullDriver bypasses both Available and Find. If Available is true but Find is
                // false, nothing is created and nothing is logged; the else branch logs only when
                // Available is false.
                if (iGraphicsAdapter.Available("DeviceTV") || nullDriver)
                {
                    if (iGraphicsAdapter.Find("DeviceTV") || nullDriver)
                    {
                        if (null != adapter.aspectList)
                        {
                            /* Figure out how many DeviceTV's to create */
                            SGraphicsAdapter sGraphicsAdapter = adapter.sAdapter as SGraphicsAdapter;
                            // One RT_DeviceTV is created per display of TV type. For example, TV
                            // displays at indexes 1 and 4 yield aspects "DeviceTV1" and
                            // "DeviceTV4".
                            foreach (DISPLAYINFO displayInfo in sGraphicsAdapter.displaysManagerInfo.availableDisplays)
                            {
                                if (displayInfo.displayType == DISPLAY_TYPE_TV)
                                {
                                    /* For the display index create a SDeviceTV */
                                    SDeviceInfo deviceInfo = new SDeviceInfo();
                                    deviceInfo.DisplayIndex = displayInfo.displayIndex;
                                    deviceInfo.DisplayState = DevicePropertyState.EligibleToUse;


                                    RT_DeviceTV rt_DeviceTV = new RT_DeviceTV(adapter, iGraphicsAdapter, iGraphicsCaste, iDEM, iDEMDriversSettings, iDEMDeviceTVSettings, nullDriver, deviceInfo);
                                    // Returning here leaves all of Check, so any TV displays after
                                    // this one get no aspect either.
                                    if (NUM_FEATURES != rt_DeviceTV.sAspect.SFeatures.Length)
                                    {
                                        Services.LogError("Expecting " + NUM_FEATURES + " features, but got " + rt_DeviceTV.sAspect.SFeatures.Length + " instead");
                                        return;
                                    }

                                    // Make must fill aL before Refresh hands it to Get. Refresh
                                    // then loads values, and Cancel resets the controllers, pushes
                                    // the result to DEM and, when something changed, notifies
                                    // cousins.
                                    rt_DeviceTV.Make();
                                    adapter.aspectList.Add(rt_DeviceTV);
                                    rt_DeviceTV.Refresh();
                                    rt_DeviceTV.Cancel();
                                }
                            }
                        }
                    }
                }
                else
                {
                    Services.LogError("Unable to Initialize the Device TV Runtime");
                }

            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        public static void Cleanup() { aspectLock = null; }

        /// <summary>
        /// Cancel, Factory and Apply all follow one pattern: take LockValueChanges, delegate to the
        /// private version, and log any exception. Factory and Apply therefore return false when an
        /// exception escapes.
        /// </summary>
        public override void Cancel()
        {
            try
            {
                lock (LockValueChanges)
                {
                    privateCancel();
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        public override bool Factory()
        {
            bool status = false;

            try
            {
                lock (LockValueChanges)
                {
                    status = privateFactory();
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            return status;
        }

        public override bool Apply()
        {
            bool apply = false;

            try
            {
                lock (LockValueChanges)
                {
                    apply = privateApply();
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            return apply;
        }

        /// <summary>
        /// With a real driver, Parse runs only after Get returns SUCCESS; otherwise the old values
        /// stay. With nullDriver, Parse runs directly: it skips DEM reads but still updates device
        /// state and hooks the adapter event.
        /// </summary>
        public override bool Refresh()
        {
            int StatusCode;

            lock (LockValueChanges)
            {
                if (!nullDriver)
                {
                    /* Load the current values from DEM */
                    StatusCode = iDEMDriverSettings.Get(adapter.sAdapter.index, aL);
                    if (StatusCode != SUCCESS)
                    {
                        Services.LogError("iDEMDriversSettings.Get failed with status " + StatusCode);
                    }
                    else
                    {
                        /* Parse the current values from DEM and update the sAspect vars */
                        Parse();
                    }
                }
                else
                {
                    /* Parse the current values from DEM and update the sAspect vars */
                    Parse();
                }

            }
            return false;
        }

        /// <summary>
        /// Calls the base version directly rather than this class's override. The override notifies
        /// cousins, so calling it here would bounce notifications back and forth between cousins
        /// without end.
        /// </summary>
        internal void NotifiedByACousin()
        {
            base.ChangeAndNotifyValueChanges();
        }

        /// <summary>
        /// Updates itself first, then reaches the same-named aspect on each cousin adapter. Cousin
        /// indexes outside adapterList are skipped: for example, cousins [0, 5] with three adapters
        /// only reach index 0. Each cousin's exception is logged on its own, so one failing cousin
        /// does not stop the rest.
        /// </summary>
        protected override void ChangeAndNotifyValueChanges()
        {
            /* Update Self */
            base.ChangeAndNotifyValueChanges();

            /* Notify Cousins */
            System.Collections.ArrayList graphicsCousins = iGraphicsAdapter.GetCousins();
            // If sAspect is not an SDeviceTV this is null; reading DeviceInfo then throws inside
            // the per-cousin try, and that exception is logged for each cousin.
            SDeviceTV sBase = CheckDeviceTV("ChangeAndNotifyValueChanges");

            RT_DeviceTV otherAspect;
            SAspect aspect;

            if (null != graphicsCousins)
            {
                ArrayList adapterList = adapter.caste.adapterList;
                int pCount = graphicsCousins.Count;
                int aCount = adapterList.Count;

                for (int i = 0; i < pCount; i++)
                {
                    try
                    {
                        int cousinIndex = (int)graphicsCousins[i];
                        if (0 <= cousinIndex && aCount > cousinIndex)
                        {
                            BAdapters cousin = adapterList[cousinIndex] as BAdapters;
                            aspect = cousin.sAdapter.iAdapter.GetSAspect("DeviceTV" + sBase.DeviceInfo.DisplayIndex);
                            if (null != aspect)
                            {
                                otherAspect = aspect.iAspect as RT_DeviceTV;
                                otherAspect.NotifiedByACousin();
                            }
                        }
                    }
                    catch (Exception exc)
                    {
                        Services.Exception(exc);
                    }
                }
            }
        } 

        public override bool Preview
        {
            get
            {
                // True only while applyMode is ApplyTemporary.
                return (ApplyMode.ApplyTemporary == applyMode ? true : false);
            }
            set
            {

                try
                {
                    // Every controller learns the new mode before any temporary values are built.
                    // Setting false only switches the mode and sends nothing.
                    applyMode = (value) ? ApplyMode.ApplyTemporary : ApplyMode.ApplyCurrent;

                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        controller.Preview(applyMode);
                    }


                    int status;

                    /* If its on apply temporary settings instantly */
                    if (ApplyMode.ApplyTemporary == applyMode)
                    {
                        SDeviceTV sDeviceTV = CheckDeviceTV("Preview");

                        if (null != sDeviceTV)
                        {
                            //If the adapter is alredy in VideoMode, no need to do preview.
                            if (sDeviceTV.ScreenAdjustment.VideoMode.C && !sDeviceTV.ScreenAdjustment.VideoMode.T)
                            {
                                Apply();
                                return;
                            }
                            /* Build all the parts of the structure for applying temporary values */
                            TV2InfoStruct TVInfo = new TV2InfoStruct();
                            foreach (IDeviceTVSettingsController controller in controllers)
                            {
                                controller.ApplyTempSettings(sDeviceTV, adapter, ref TVInfo);
                                    
                            }

                            /* Send this information to DEM */
                            if (!nullDriver)
                            {
                                status = -1;
                                status = iDEMDeviceTVSettings.SetTV2DisplayDataAndInfo(sDeviceTV.DeviceInfo.ActualAdapterIndex, sDeviceTV.DeviceInfo.DisplayIndex, TVInfo);
                                if (status != SUCCESS)
                                {
                                    Services.LogError("Unable to apply TV Data");
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    Services.Exception(e);
                }

            }
        }

        /// <summary>
        /// Drops references to the DEM interfaces, adapter objects, aL and init args; exceptions
        /// are logged.
        /// </summary>
        public override void Destroy()
        {
            try
            {
                aL = null;
                iDEM = null;
                iGraphicsAdapter = null;
                iGraphicsCaste = null;
                iDEMDriverSettings = null;
                deviceTVInitArgs = null;
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Runs when the adapter reports an update. It first recomputes display state so that the
        /// reload targets the current adapter index, then reloads, resets and notifies cousins. C#
        /// locks are re-entrant, so the nested locks in Refresh and Cancel succeed on the same
        /// thread.
        /// </summary>
        public void NotifyeeAdapterUpdatedChanges(SAdapter newSAdapter)
        {
            lock (LockValueChanges) // Lock for thread safe
            {
                UpdateDeviceState();

                this.Refresh();
                this.Cancel();
                this.ChangeAndNotifyValueChanges();
            }
        }

        /// <summary>
        /// If a cousin adapter already has "DeviceTV&lt;n&gt;", this instance copies that cousin's
        /// SDeviceTV and reuses the same init args object, so both start from identical settings.
        /// Otherwise fresh init args and settings are created. aL is allocated either way. The
        /// method returns false only when an exception escapes the outer try.
        /// </summary>
        private bool Initialize(SDeviceInfo deviceInfo)
        {
            bool status = true;

            try
            {
                lock (LockValueChanges)
                {
                    /* Share the settings of a cousin adapter if one already has this TV */
                    ArrayList graphicsCousins = iGraphicsAdapter.GetCousins();
                    bool foundCousin = false;

                    if (null != graphicsCousins)
                    {
                        ArrayList adapterList = adapter.caste.adapterList;
                        int pCount = graphicsCousins.Count;
                        int aCount = adapterList.Count;

                        for (int i = 0; i < pCount; i++)
                        {
                            try
                            {
                                int cousinIndex = (int)graphicsCousins[i];
                                if (0 <= cousinIndex && aCount > cousinIndex)
                                {
                                    BAdapters cousin = adapterList[cousinIndex] as BAdapters;
                                    SAspect aspect = cousin.sAdapter.iAdapter.GetSAspect("DeviceTV" + deviceInfo.DisplayIndex.ToString());
                                    if (null != aspect)
                                    {
                                        sAspect = new SDeviceTV(this, aspect as SDeviceTV);
                                        // The same object reference is taken, not a copy, so both
                                        // aspects pass one init args object to their controllers.
                                        deviceTVInitArgs = (aspect.iAspect as RT_DeviceTV).deviceTVInitArgs;
                                        foundCousin = true;
                                        break;
                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                Services.Exception(exc);
                            }
                        }
                    }

                    if (!foundCousin)
                    {
                        deviceTVInitArgs = new SDeviceTVInitArgs(this);
                        sAspect = new SDeviceTV(this, deviceTVInitArgs, deviceInfo);
                    }

                    aL = new AspectSetting[1];
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
                status = false;
            }

            return status;
        }

        /// <summary>
        /// Concatenates each controller's features, in controller order, into NUM_FEATURES slots;
        /// any beyond that are dropped. For example, if the controllers return 1, 1 and 1 features,
        /// they fill slots 0, 1 and 2. If they return 1, 0 and 1, slot 2 stays empty and the check
        /// below throws with "stopped at 2"; that exception is then caught and logged here.
        /// </summary>
        private void Make()
        {
            try
            {
                SDeviceTV sDeviceTV = CheckDeviceTV("Make");
                if (null == sDeviceTV)
                {
                    Services.LogError("sAspect is not an SDeviceTV or null");
                }
                else
                {
                    aL[0].name = "DeviceTV";
                    FeatureSetting[] featureList = new FeatureSetting[NUM_FEATURES];
                    aL[0].featureList = featureList;

                    /* Collect the features of every controller */
                    int featureCount = 0;
                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        FeatureSetting[] features = controller.Make(sDeviceTV);
                        for (int i = 0; i < features.Length; i++)
                        {
                            if (featureCount < NUM_FEATURES)
                            {
                                featureList[featureCount] = features[i];
                                featureCount++;
                            }
                        }
                    }

                    for (int j = 0; j < NUM_FEATURES; j++)
                    {
                        if (null == featureList[j].propertyList)
                        {
                            string error = "Error: not processing all " + NUM_FEATURES + " features - stopped at " + j;
                            Services.LogError(error);
                            throw new Exception(error);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// Reset always pushes the reset values to DEM (unless nullDriver), but cousins are
        /// notified only when some controller reported a change.
        /// </summary>
        private void privateCancel()
        {
            if (Reset())
            {
                ChangeAndNotifyValueChanges();
            }
        }

        /// <summary>
        /// First discards pending edits through privateCancel, then lets each controller apply its
        /// factory values. Apply runs only if at least one controller reported a change, and the
        /// result says whether that happened.
        /// </summary>
        private bool privateFactory()
        {
            if (Services.Debugging)
            {
                Services.LogDebug("RT_DeviceTV privateFactory Called");
            }

            bool status = false;

            try
            {
                privateCancel();

                SDeviceTV sDeviceTV = CheckDeviceTV("privateApply");
                if (null != sDeviceTV)
                {
                    TV2InfoStruct TVInfo = new TV2InfoStruct();
                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        // Any controller reporting a change decides to apply; every controller
                        // still runs so each adds its part to TVInfo.
                        if (controller.Factory(sDeviceTV, adapter, ref TVInfo))
                        {
                            status = true;
                        }
                    }

                    if (status)
                    {
                        if (Services.Debugging)
                        {
                            Services.LogDebug("Going to Apply to set Factory settings");
                        }
                        privateApply();
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            return status;
        }

        /// <summary>
        /// Every controller runs even after one reports a change, so each adds its part to TVInfo.
        /// If none changed, nothing is sent or refreshed. Otherwise the data is sent (unless
        /// nullDriver), then Refresh reads the values back and Cancel re-syncs and notifies
        /// cousins.
        /// </summary>
        private bool privateApply()
        {
            bool apply = false;

            try
            {
                TV2InfoStruct TVInfo = new TV2InfoStruct();
                SDeviceTV sDeviceTV = CheckDeviceTV("privateApply");
                if (null != sDeviceTV)
                {
                    int status = -1;
                    bool changed = false;

                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        // changed is overwritten on each pass; apply keeps the result of "any
                        // controller changed".
                        changed = controller.Apply(sDeviceTV, adapter, ref TVInfo);
                        if (changed)
                        {
                            apply = true;
                        }
                    }

                    if (apply)
                    {
                        /* Send this information to DEM */
                        if (!nullDriver)
                        {
                            status = iDEMDeviceTVSettings.SetTV2DisplayDataAndInfo(sDeviceTV.DeviceInfo.ActualAdapterIndex, sDeviceTV.DeviceInfo.DisplayIndex, TVInfo);
                            if (status != SUCCESS)
                            {
                                Services.LogError("Unable to apply TV Data");
                            }
                        }

                        Refresh();
                        Cancel();
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            return apply;
        }

        /// <summary>
        /// Each controller resets its values and then adds them as temporary settings to TVInfo.
        /// Unlike privateApply, the struct is sent even when nothing changed. The return value
        /// tells whether any controller changed, which decides notification in privateCancel.
        /// </summary>
        private bool Reset()
        {
            int status = -1;
            bool reset = false;

            try
            {
                TV2InfoStruct TVInfo = new TV2InfoStruct();
                SDeviceTV sDeviceTV = CheckDeviceTV("Reset");
                if (null != sDeviceTV)
                {
                    bool changed = false;

                    foreach (IDeviceTVSettingsController controller in controllers)
                    {
                        changed = controller.Reset(sDeviceTV);
                        if (changed)
                        {
                            reset = true;
                        }
                        controller.ApplyTempSettings(sDeviceTV, adapter, ref TVInfo);
                    }

                    /* Send this information to DEM */
                    if (!nullDriver)
                    {
                        status = iDEMDeviceTVSettings.SetTV2DisplayDataAndInfo(sDeviceTV.DeviceInfo.ActualAdapterIndex, sDeviceTV.DeviceInfo.DisplayIndex, TVInfo);
                        if (status != SUCCESS)
                        {
                            Services.LogError("Unable to apply TV Data");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }

            if (firstReset)
            {
                firstReset = false;
            }

            return reset;
        }

        /// <summary>
        /// Returns sAspect as an SDeviceTV, or null. In that case it logs whether sAspect was
        /// missing or of another type, naming the caller given in mName.
        /// </summary>
        private SDeviceTV CheckDeviceTV(string mName)
        {
            if (null != sAspect)
            {
                SDeviceTV sDeviceTV = sAspect as SDeviceTV;
                if (null != sDeviceTV)
                {
                    return sDeviceTV;
                }
                Services.LogError("sAspect is not an SDeviceTV in " + mName);
            }
            else
            {
                Services.LogError("sAspect is null in " + mName);
            }

            return null;
        }

        /// <summary>
        /// UpdateDeviceState runs first, so the adapter and display indexes used for the DEM read
        /// are current. Controllers parse only when the read returns SUCCESS; on failure their
        /// previous values remain.
        /// </summary>
        private void Parse()
        {
            try
            {
                SDeviceTV sDeviceTV = CheckDeviceTV("Parse");
                if (null != sDeviceTV)
                {
                    UpdateDeviceState();

                    if (!nullDriver)
                    {
                        TV2InfoStruct TVInfo = new TV2InfoStruct();
                        int status = iDEMDeviceTVSettings.GetTV2DisplayDataAndInfo(sDeviceTV.DeviceInfo.ActualAdapterIndex, sDeviceTV.DeviceInfo.DisplayIndex, ref TVInfo);
                        if (status == SUCCESS)
                        {
                            foreach (IDeviceTVSettingsController controller in controllers)
                            {
                                controller.Parse(sDeviceTV, adapter, TVInfo);
                            }
                        }
                        else
                        {
                            Services.LogError("Error while loading TV Info Data from DEM!!!");
                        }
                    }

                    /* Hook up for adapter updated changes once */
                    if (!adapterUpdateInit)
                    {
                        // Because of the adapterUpdateInit guard, the first Parse (reached through
                        // Check's initial Refresh) adds the handler, and later refreshes add no
                        // second one.
                        myNotifyAdapterUpdatedChanges = new NotifyAdapterUpdatedChanges(new AdapterUpdatedChanges(this).NotifyAdapterUpdatedChanges);
                        ((IAdapter)iGraphicsAdapter).UpdatedChanges += myNotifyAdapterUpdatedChanges;
                        adapterUpdateInit = true;
                    }
                }
            }
            catch (Exception e)
            {
                Services.Exception(e);
            }
        }

        /// <summary>
        /// First resets the state to EligibleToUse with both indexes at -1, then takes the first
        /// available display whose index matches. The state becomes InUse only when displayStatus
        /// is true and adapterIndex is not -1. For example, a matching display with status true,
        /// adapterIndex 1 and controllerIndex 0 gives InUse, 1, 0. With no match, both indexes stay
        /// -1, and that is what the DEM calls receive.
        /// </summary>
        private void UpdateDeviceState()
        {
            SGraphicsAdapter sGraphicsAdapter = iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            SDeviceTV sDeviceTV = CheckDeviceTV("UpdateDeviceState");

            sDeviceTV.DeviceInfo.DisplayState = DevicePropertyState.EligibleToUse;
            sDeviceTV.DeviceInfo.ControllerIndex = -1;
            sDeviceTV.DeviceInfo.ActualAdapterIndex = -1;

            foreach (DISPLAYINFO displayInfo in sGraphicsAdapter.displaysManagerInfo.availableDisplays)
            {
                if (displayInfo.displayIndex == sDeviceTV.DeviceInfo.DisplayIndex)
                {
                    if (displayInfo.displayStatus && displayInfo.adapterIndex != -1)
                    {
                        sDeviceTV.DeviceInfo.DisplayState = DevicePropertyState.InUse;
                    }
                    sDeviceTV.DeviceInfo.ActualAdapterIndex = displayInfo.adapterIndex;
                    sDeviceTV.DeviceInfo.ControllerIndex = displayInfo.controllerIndex;
                    return;
                }
            }
        }
    }

}
