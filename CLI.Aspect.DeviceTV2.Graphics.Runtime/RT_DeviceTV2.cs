/*
 * Runs one TV output as a live aspect. Check creates one instance for each TV display the adapter
 * lists. Each instance keeps its state in an SDeviceTV2, whose value handles the constructor
 * stores in a per-instance SettingsControllerArgs that four feature controllers share. A refresh
 * reads the driver's TV data once and lets every controller parse it. An apply has each controller
 * write its part into one fresh TV data struct, sends that struct once, then refreshes and cancels
 * so the requested values match what the driver kept. A put takes a client's requested values,
 * which are sent at once as temporary settings while a preview runs. No driver call is made while
 * disconnected or under a null driver.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// Whether the controllers put the current values on the TV or, while a page previews, the requested ones.
    /// </summary>
    public enum ApplyMode
    {
        ApplyCurrent,
        ApplyTemporary
    }

    /// <summary>
    /// One feature of the TV (image quality, format, screen adjustment, colour): what it reads from the driver's
    /// TV data, the part of it that it applies, and its own requested values.
    /// </summary>
    public interface IDeviceTV2SettingsController
    {
        FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_);
        void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_);
        /// <summary>
        /// Apply writes only the controller's own fields into the TV data shared by all controllers
        /// and reports whether any of them changed; ApplyTempSettings writes the same fields
        /// without that result.
        /// </summary>
        bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_);
        void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_);
        bool Reset(SDeviceTV2 sDeviceTV2_);
        bool Factory(SDeviceTV2 sDeviceTV2_);
        void Preview(ApplyMode currApplyMode_);
    }

    /// <summary>
    /// The runtime aspect of one TV output of the second generation, named "DeviceTV2." and the display index: its
    /// state (SDeviceTV2) over the driver's TV data, which its controllers read, put and apply together (one set of
    /// the TV data for all of them), and its colour correction.
    /// </summary>
    public class RT_DeviceTV2 : RT_GraphicsAspect
    {
        /// <summary>
        /// The status that driver calls return on success; any other value is logged with the
        /// status.
        /// </summary>
        private const int SUCCESS = 0;
        /// <summary>
        /// A single lock object shared by every TV aspect and handed to the base.
        /// </summary>
        private static readonly object locker = new object();

        private readonly SDeviceTV2 s;
        private readonly SettingsControllerArgs args;
        private readonly IDeviceTV2SettingsController[] controllers;
        /// <summary>
        /// A single aspect setting whose feature list gathers every controller's Make result;
        /// DoRefresh passes it to the driver's settings query.
        /// </summary>
        private readonly AspectSetting[] aL = new AspectSetting[1];

        /// <summary>
        /// Private, so only Check builds instances. The name combines the aspect name with the
        /// display index, so each TV's aspect has its own name. The state's out parameters land
        /// directly in args, so the controllers built afterwards read and write the same handles
        /// the state exposes.
        /// </summary>
        private RT_DeviceTV2(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, SettingsControllerArgs args_, bool nullDriver, SDeviceInfo deviceInfo)
            : base(SDeviceTV2.AspectName + "." + deviceInfo.DisplayIndex, adapter, locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            NullDriver = nullDriver;
            args = args_;
            s = new SDeviceTV2(this, out Usability,
                out args.Hue_Current, out args.Hue_Default, out args.Hue_MaxValue, out args.Hue_MinValue, out args.Hue_Step, out args.Hue_Adjustable,
                out args.SaturationColorControl_Current, out args.SaturationColorControl_Default, out args.SaturationColorControl_MaxValue, out args.SaturationColorControl_MinValue, out args.SaturationColorControl_Step, out args.SaturationColorControl_Adjustable,
                out args.Temperature_Current, out args.Temperature_Default, out args.Temperature_MaxValue, out args.Temperature_MinValue, out args.Temperature_Step, out args.Temperature_Adjustable,
                out args.UsabilityColorCorrection,
                out args.Contrast_Current, out args.Contrast_Default, out args.ContrastMaxValue, out args.ContrastMinValue, out args.ContrastStep, out args.ContrastAdjustable,
                out args.SaturationImageQuality_Current, out args.SaturationImageQuality_Default, out args.SaturationImageQualityMaxValue, out args.SaturationImageQualityMinValue, out args.SaturationImageQualityStep, out args.SaturationImageQualityAdjustable,
                out args.FlickerRemoval_Current, out args.FlickerRemoval_Default, out args.FlickerRemovalMaxValue, out args.FlickerRemovalMinValue, out args.FlickerRemovalStep, out args.FlickerRemovalAdjustable,
                out args.CompositeSharp_Current, out args.CompositeSharp_Default, out args.CompositeSharpMaxValue, out args.CompositeSharpMinValue, out args.CompositeSharpStep, out args.CompositeSharpAdjustable,
                out args.VideoSharp_Current, out args.VideoSharp_Default, out args.VideoSharpMaxValue, out args.VideoSharpMinValue, out args.VideoSharpStep, out args.VideoSharpAdjustable,
                out args.DotCrawl_Current, out args.DotCrawl_Default, out args.DotCrawlMaxValue, out args.DotCrawlMinValue, out args.DotCrawlStep, out args.DotCrawlAdjustable,
                out args.UsabilityImageQuality,
                out args.CountryFormat_Current, out args.CountryFormat_Default, out args.CountryPageRestrictedValue,
                out args.SelectionFormat_Current, out args.SelectionFormat_Default, out args.SelectionPageRestrictedValue,
                out args.SignalFormat_Current, out args.SignalFormat_Default, out args.SignalPageRestrictedValue,
                out args.SettingMode_Current, out args.SettingMode_Default,
                out args.TVInfoFormat_Current, out args.TVInfoFormat_Default, out args.UsabilityFormat,
                out args.TVInfo_Current, out args.TVInfo_Default, out args.ScreenPosition_Current, out args.ScreenPosition_Default,
                out args.ScreenSize_Current, out args.ScreenSize_Default, out args.VideoMode_Current, out args.VideoMode_Default,
                out args.ScreenOverscan_Current, out args.ScreenOverscan_Default, out args.UsabilityScreenAdjustment,
                out HasChanges, out HasUpdated, nullDriver, deviceInfo);

            // Usability for the whole aspect comes first (a null feature), then each feature's
            // usability by its name.
            Usability.SetValue(FeatureUsability(null));
            args.UsabilityColorCorrection.SetValue(FeatureUsability(Device2ColourCorrection_Feature.MyName));
            args.UsabilityImageQuality.W = FeatureUsability(s.ImageQuality.CoreName);
            args.UsabilityFormat.W = FeatureUsability(s.Format.CoreName);
            args.UsabilityScreenAdjustment.W = FeatureUsability(s.ScreenAdjustment.CoreName);

            // Built only after args holds every handle. This order is also the order in which the
            // controllers parse, apply and reset.
            controllers = new IDeviceTV2SettingsController[]
            {
                new ImageQualitySettingsController(args),
                new FormatSettingsController(args),
                new ScreenAdjustmentSettingsController(args),
                new ColourClaritySettingsController(args)
            };
            List<FeatureSetting> features = new List<FeatureSetting>();
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                features.AddRange(controller.Make(s));
            }
            aL[0].Name = SDeviceTV2.AspectName;
            aL[0].FeatureList = features.ToArray();
        }

        /// <summary>
        /// Whether the driver offers the aspect (or its feature) and who may use it.
        /// </summary>
        private Usability FeatureUsability(string feature)
        {
            Usability usability = new Usability(true);
            usability.Supported = IGraphicsAdapter.Supported(feature ?? SDeviceTV2.AspectName);
            usability.Accessible = feature == null ? IGraphicsAdapter.Accessible(SDeviceTV2.AspectName) : IGraphicsAdapter.Accessible(SDeviceTV2.AspectName, feature);
            return usability;
        }

        /// <summary>
        /// One aspect for each TV among the adapter's displays, when the manifest and the driver offer the aspect (or
        /// the user runs the aspect without the driver).
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Stays Unknown until at least one TV aspect is created. The early returns and the
            // catch return whatever value it holds at that point, so aspects already created for
            // earlier TVs stay in the adapter's list.
            CheckType result = CheckType.CheckType_Unknown;
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                // With a null driver the aspect is made even when the driver does not offer it,
                // and no driver interfaces are fetched.
                bool nullDriver = CheckForNullDriver(adapter, SDeviceTV2.AspectName);
                if (iGraphicsAdapter == null || iGraphicsCaste == null || !(nullDriver || (iGraphicsAdapter.Available(SDeviceTV2.AspectName) && iGraphicsAdapter.Find(SDeviceTV2.AspectName))))
                {
                    return result;
                }
                SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                foreach (DisplayInfo display in sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays())
                {
                    // Only displays of the TV device type get an aspect.
                    if (display.DisplayType != SDeviceTV2.DeviceType)
                    {
                        continue;
                    }
                    // Each TV gets its own args, so controllers of different TVs share no handles.
                    SettingsControllerArgs args = new SettingsControllerArgs("Runtime\\Graphics\\" + SDeviceTV2.AspectName);
                    args.adapter = adapter;
                    args.iGraphicsAdapter = iGraphicsAdapter;
                    args.iGraphicsCaste = iGraphicsCaste;
                    if (!nullDriver)
                    {
                        IDEM iDEM = iGraphicsCaste.GetIDEM();
                        args.iDEMDriverSettings = iDEM.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                        args.iDEMDeviceTV2Settings = iDEM.GetIDEMI(typeof(IDEMDeviceTV2Settings_0601).ToString()) as IDEMDeviceTV2Settings_0601;
                        args.iDEMDeviceCommon2Settings = iDEM.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;
                        args.iDEMDeviceCommon3Settings = iDEM.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString()) as IDEMDeviceCommon3Settings_0601;
                        // All four driver interfaces must be present; if any is missing, creation
                        // stops for this TV and for every later one.
                        if (args.iDEMDriverSettings == null || args.iDEMDeviceTV2Settings == null || args.iDEMDeviceCommon2Settings == null || args.iDEMDeviceCommon3Settings == null)
                        {
                            LogMessages.LogError("The driver settings of the TV are not offered");
                            return result;
                        }
                    }
                    // Only the display index is known here; the first refresh fills in the adapter
                    // index, controller index and state.
                    SDeviceInfo info = new SDeviceInfo();
                    info.DisplayIndex = display.DisplayIndex;
                    RT_DeviceTV2 aspect = new RT_DeviceTV2(adapter, iGraphicsAdapter, iGraphicsCaste, args, nullDriver, info);
                    adapter.AspectList.Add(aspect);
                    // Start-up sequence: read the driver, set requested values to the current
                    // ones, clear both flags so the new aspect reports no changes, then publish
                    // the first snapshot.
                    aspect.DoRefresh();
                    aspect.DoCancel();
                    aspect.HasChanges.Dirty = false;
                    aspect.HasUpdated.Dirty = false;
                    aspect.DoPreNotify();
                    result = CheckType.CheckType_Success;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return result;
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// The TV's display, adapter and controller as the adapter lists them; connected while it shows a desktop.
        /// </summary>
        private void UpdateDeviceState()
        {
            // Starting from disconnected with -1 indexes means a display that has left the list
            // ends disconnected instead of keeping stale values.
            s.DeviceInfo.DisplayState = DeviceProperty2State.Disconnected;
            s.DeviceInfo.ActualAdapterIndex = s.DeviceInfo.ControllerIndex = -1;
            foreach (DisplayInfo display in ((SGraphicsAdapter)Adapter.SAdapter).DisplaysManagerInfo.GetAvailableDisplays())
            {
                if (display.DisplayIndex == s.DeviceInfo.DisplayIndex)
                {
                    s.DeviceInfo.ActualAdapterIndex = display.AdapterIndex;
                    s.DeviceInfo.ControllerIndex = display.ControllerIndex;
                    // Both conditions are needed. For example, a listed display with status true
                    // but AdapterIndex -1 gets ActualAdapterIndex -1 and stays Disconnected.
                    if (display.DisplayStatus && display.AdapterIndex != -1)
                    {
                        s.DeviceInfo.DisplayState = DeviceProperty2State.Connected;
                    }
                }
            }
        }

        private bool Connected
        {
            // False under a null driver, which keeps every driver call from running, since the
            // driver interfaces are never fetched then.
            get { return !NullDriver && DeviceProperty2State.Connected == s.DeviceInfo.DisplayState; }
        }

        protected override void DoRefresh()
        {
            UpdateDeviceState();
            // The settings query must succeed before the TV data is read. If it fails, or the TV
            // is not connected, the values stay as they were but HasUpdated is still raised.
            if (Connected && SUCCESS == args.iDEMDriverSettings.Get(Adapter.SAdapter.Index, aL))
            {
                TV2InfoStruct tvInfo = new TV2InfoStruct();
                int status = args.iDEMDeviceTV2Settings.GetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref tvInfo);
                // On this failure nothing is parsed and HasUpdated is not raised, unlike the other
                // paths.
                if (SUCCESS != status)
                {
                    LogMessages.LogError("The TV data could not be read: " + status);
                    return;
                }
                // Every controller parses the same struct, each reading its own fields.
                foreach (IDeviceTV2SettingsController controller in controllers)
                {
                    controller.Parse(s, tvInfo);
                }
            }
            HasUpdated.Dirty = true;
        }

        protected override void DoCancel()
        {
            // |= lets every controller reset even after an earlier one reports a change.
            bool reset = false;
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                reset |= controller.Reset(s);
            }
            HasChanges.Dirty |= reset;
            // A running preview is undone by sending the current values back to the TV.
            if (Previewing)
            {
                SubmitCurrentValue();
            }
        }

        protected override void DoFactory()
        {
            bool factory = false;
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                factory |= controller.Factory(s);
            }
            // Applies only when some requested value actually moved to its default.
            if (factory)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Each controller applies its changed values and adds its part to one set of the TV data, which the
        /// driver then takes; then the TV is read again.
        /// </summary>
        protected override void DoApply()
        {
            if (!Connected)
            {
                return;
            }
            // Puts every controller in current mode before any of them fills the data.
            Preview(ApplyMode.ApplyCurrent);
            // A fresh struct on each apply; each controller writes its own fields into it.
            TV2InfoStruct tvInfo = new TV2InfoStruct();
            bool changed = false;
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                changed |= controller.Apply(s, ref tvInfo);
            }
            // The driver is called only when some controller reported a change.
            if (changed)
            {
                int status = args.iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tvInfo);
                if (SUCCESS != status)
                {
                    LogMessages.LogError("The TV data could not be set: " + status);
                }
            }
            // The refresh reads back what the driver kept, and the cancel then sets the requested
            // values to match. Even after a refused or failed set, the state therefore matches the
            // TV.
            DoRefresh();
            DoCancel();
        }

        private void Preview(ApplyMode mode)
        {
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                controller.Preview(mode);
            }
        }

        /// <summary>
        /// Takes the values a client requests; while a page previews they reach the TV at once.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            SDeviceTV2 client = sCCAA as SDeviceTV2;
            // A put of another state type, or a put while disconnected, is ignored.
            if (client == null || !Connected)
            {
                return;
            }
            // Take raises HasChanges only on a real difference, so putting back identical values
            // leaves the flag as it was.
            Take(s.ImageQuality.Contrast, client.ImageQuality.Contrast.Requested);
            Take(s.ImageQuality.Saturation, client.ImageQuality.Saturation.Requested);
            Take(s.ImageQuality.FlickerRemoval, client.ImageQuality.FlickerRemoval.Requested);
            Take(s.ImageQuality.CompositeSharp, client.ImageQuality.CompositeSharp.Requested);
            Take(s.ImageQuality.VideoSharp, client.ImageQuality.VideoSharp.Requested);
            Take(s.ImageQuality.DotCrawl, client.ImageQuality.DotCrawl.Requested);
            Take(s.Format.Country, client.Format.Country.Requested);
            Take(s.Format.Selection, client.Format.Selection.Requested);
            Take(s.Format.SignalFormat, client.Format.SignalFormat.Requested);
            if (s.Format.TVSettingMode.Requested != client.Format.TVSettingMode.Requested)
            {
                s.Format.TVSettingMode.Requested = client.Format.TVSettingMode.Requested;
                HasChanges.Dirty = true;
            }
            // Position, size and overscan are compared with Equals, and HasChanges is raised only
            // when they differ.
            if (!s.ScreenAdjustment.ScreenPositionCtrl.Requested.Equals(client.ScreenAdjustment.ScreenPositionCtrl.Requested))
            {
                s.ScreenAdjustment.ScreenPositionCtrl.Requested = client.ScreenAdjustment.ScreenPositionCtrl.Requested;
                HasChanges.Dirty = true;
            }
            if (!s.ScreenAdjustment.ScreenSizeCtrl.Requested.Equals(client.ScreenAdjustment.ScreenSizeCtrl.Requested))
            {
                s.ScreenAdjustment.ScreenSizeCtrl.Requested = client.ScreenAdjustment.ScreenSizeCtrl.Requested;
                HasChanges.Dirty = true;
            }
            if (!s.ScreenAdjustment.Overscan.Requested.Equals(client.ScreenAdjustment.Overscan.Requested))
            {
                s.ScreenAdjustment.Overscan.Requested = client.ScreenAdjustment.Overscan.Requested;
                HasChanges.Dirty = true;
            }
            if (s.ScreenAdjustment.VideoMode.Requested != client.ScreenAdjustment.VideoMode.Requested)
            {
                s.ScreenAdjustment.VideoMode.Requested = client.ScreenAdjustment.VideoMode.Requested;
                HasChanges.Dirty = true;
            }
            // The colour correction requests are copied without a comparison, so they do not raise
            // HasChanges here.
            s.ColourCorrection.HueControl.Requested = client.ColourCorrection.HueControl.Requested;
            s.ColourCorrection.SaturationControl.Requested = client.ColourCorrection.SaturationControl.Requested;
            s.ColourCorrection.TemperatureControl.Requested = client.ColourCorrection.TemperatureControl.Requested;
            // While previewing, the new requests reach the TV at once as temporary settings.
            if (Previewing)
            {
                SubmitRequestedValue();
            }
        }

        private void Take(SPropertySetting_int setting, int requested)
        {
            if (setting.Requested != requested)
            {
                setting.Requested = requested;
                HasChanges.Dirty = true;
            }
        }

        /// <summary>
        /// Whether the TV's own features have requested values not yet applied, beside the base's colour.
        /// </summary>
        public override bool UnApplied()
        {
            return base.UnApplied() || s.ImageQuality.UnApplied() || s.Format.UnApplied() || s.ScreenAdjustment.UnApplied();
        }

        protected override void SubmitRequestedValue()
        {
            SubmitTemporary(ApplyMode.ApplyTemporary);
        }

        protected override void SubmitCurrentValue()
        {
            SubmitTemporary(ApplyMode.ApplyCurrent);
        }

        /// <summary>
        /// Shows the requested (or again the current) values on the TV without applying them.
        /// </summary>
        private void SubmitTemporary(ApplyMode mode)
        {
            // Unlike DoApply, this always sends the data, makes no change check and does not
            // refresh afterwards.
            if (!Connected)
            {
                return;
            }
            Preview(mode);
            TV2InfoStruct tvInfo = new TV2InfoStruct();
            foreach (IDeviceTV2SettingsController controller in controllers)
            {
                controller.ApplyTempSettings(s, ref tvInfo);
            }
            int status = args.iDEMDeviceTV2Settings.SetTV2DisplayDataAndInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, tvInfo);
            if (SUCCESS != status)
            {
                LogMessages.LogError("The TV data could not be shown: " + status);
            }
        }

        protected override SCCAA DoGet()
        {
            // Returns a copy, so a client cannot change the live state.
            return new SDeviceTV2(s);
        }

        protected override void DoPreNotify()
        {
            // SAspect receives a copy made after NoteChange, keeping the published snapshot apart
            // from the live state.
            s.NoteChange();
            SAspect = new SDeviceTV2(s);
        }

        protected override void DoDestroy()
        {
        }
    }
}
