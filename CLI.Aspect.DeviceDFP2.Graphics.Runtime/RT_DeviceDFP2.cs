/*
 * Keeps one flat panel display's settings in step with the driver and lets clients change them.
 * Check creates one instance per flat panel display of an adapter. Its constructor has SDeviceDFP2
 * build every value holder into the shared state S, then subscribes to the adapter's updates.
 * DoRefresh reads the driver into the Current and Default holders and the usabilities, then calls
 * DoCancel so every request falls back to the fresh Current value. DoPut copies a client's
 * requests, DoApply writes the ones that differ and refreshes, and DoFactory requests the defaults
 * and applies them. With a null driver every driver call is skipped, so the values keep their
 * starting contents.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Runtime
{
    /// <summary>
    /// The older flat panel aspect, one per flat panel where the driver offers DeviceDFP2 (the tree holds its
    /// dashboard only): what the panel reports over DDC and how it is attached (audio, HDMI, DisplayPort), its image
    /// scaling (the display library's image expansion: full panel or centred), the alternate DVI mode and reduced DVI
    /// frequency, the forced HDTV modes (through the driver settings the newer flat panel aspect uses) and the colour
    /// correction of the second-generation device aspects. The HDTV custom formats are not offered by it.
    /// </summary>
    public sealed class RT_DeviceDFP2 : RT_GraphicsAspect, IDeviceDFP2
    {
        /// <summary>
        /// The display type Check and nothing else compares each listed display against; only
        /// displays of this type get an aspect.
        /// </summary>
        private const int DFPDisplayType = DisplayType.DFP;
        /// <summary>
        /// The status the driver calls and the image expansion query return on success; Log reports
        /// any other status, and the expansion query counts only this one as a usable answer.
        /// </summary>
        private const int Success = 0;
        /// <summary>
        /// A single lock object shared by every instance of this aspect and handed to the base
        /// class.
        /// </summary>
        private static readonly object Locker = new object();
        /// <summary>The forced HDTV modes in TroubleShoot's order, as the driver names them (less "HDTV ").</summary>
        private static readonly string[] HdtvModes = { "720p60", "720p50", "1080i30", "1080i25", "1080p60", "1080p24", "1080p30", "1080p25", "1080p50" };

        /// <summary>
        /// This and Common2Settings are null when NullDriver is set; every use of them sits behind
        /// a !NullDriver test, directly or through the caller.
        /// </summary>
        private readonly IDEMDeviceDFP2Settings_0601 DFP2Settings;
        private readonly IDEMDeviceCommon2Settings_0601 Common2Settings;
        /// <summary>
        /// The live state all the methods read and write; clients only ever receive copies of it,
        /// made in DoGet and DoPreNotify.
        /// </summary>
        private readonly SDeviceDFP2 S;
        /// <summary>
        /// The per-feature usabilities are rewritten on each refresh by Available, which keeps
        /// their Accessible part.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> AspectUsability, DFPInfoUsability, ImageScaleUsability, AlternateDVIUsability, ReduceDVIUsability, TroubleShootUsability, ColourCorrectionUsability;
        /// <summary>
        /// The panel information is read-only, so each refresh puts the same value in both Current
        /// and Default.
        /// </summary>
        private readonly Secured<DFPInfo, Value_DFPInfo> DFPInfo_Current, DFPInfo_Default;
        private readonly Secured<DFPImageScale, Value_DFPImageScale> ImageScale_Current, ImageScale_Default;
        private readonly Secured<bool, Value_bool> AlternateDVI_Current, AlternateDVI_Default, ReduceDVI_Current, ReduceDVI_Default;
        private readonly Secured<TroubleShoot, Value_TroubleShoot> TroubleShoot_Current, TroubleShoot_Default;
        /// <summary>
        /// Owns the hue, saturation and temperature holders; DoRefresh, DoPut, DoCancel, DoApply
        /// and DoFactory hand their colour work to it.
        /// </summary>
        private readonly DeviceProperty2ColourCorrectionController ColourCorrectionController;
        /// <summary>
        /// Kept in a field so that DoDestroy removes the same delegate instance it added.
        /// </summary>
        private readonly NotifyCCAA AdapterValueUpdated;

        /// <summary>
        /// Each instance is named after the aspect plus "." and its display index, so several
        /// panels on one adapter get distinct names.
        /// </summary>
        private RT_DeviceDFP2(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, bool nullDriver,
            IDEMDeviceDFP2Settings_0601 dfp2Settings, IDEMDeviceCommon2Settings_0601 common2Settings, SDeviceInfo info)
            : base(SDeviceDFP2.AspectName + "." + info.DisplayIndex, adapter, Locker, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            NullDriver = nullDriver;
            DFP2Settings = dfp2Settings;
            Common2Settings = common2Settings;
            // These colour holders live only long enough to be passed on to
            // ColourCorrectionController.
            Secured<int, Value_int> hue, hueDefault, hueMax, hueMin, hueStep, saturation, saturationDefault, saturationMax, saturationMin, saturationStep,
                temperature, temperatureDefault, temperatureMax, temperatureMin, temperatureStep;
            Secured<bool, Value_bool> hueAdjustable, saturationAdjustable, temperatureAdjustable;
            // S and its holders are built while holding LockCCAA, the same lock
            // NotifyeeAdapterValueUpdated takes before refreshing.
            lock (LockCCAA)
            {
                // The two custom format lists and their usability are thrown away through
                // discards, so this aspect never reads or writes custom formats.
                S = new SDeviceDFP2(this, out AspectUsability, out DFPInfo_Current, out DFPInfo_Default, out DFPInfoUsability,
                    out ImageScale_Current, out ImageScale_Default, out ImageScaleUsability,
                    out AlternateDVI_Current, out AlternateDVI_Default, out AlternateDVIUsability,
                    out ReduceDVI_Current, out ReduceDVI_Default, out ReduceDVIUsability,
                    out TroubleShoot_Current, out TroubleShoot_Default, out TroubleShootUsability,
                    out _CustomFormatsList_ _, out _CustomFormatsList_ _, out _Usability_ _,
                    out hue, out hueDefault, out hueMax, out hueMin, out hueStep, out hueAdjustable,
                    out saturation, out saturationDefault, out saturationMax, out saturationMin, out saturationStep, out saturationAdjustable,
                    out temperature, out temperatureDefault, out temperatureMax, out temperatureMin, out temperatureStep, out temperatureAdjustable,
                    out ColourCorrectionUsability, out HasChanges, out HasUpdated, info);
            }
            // A starting usability, when the base class sets one, replaces whatever SDeviceDFP2
            // gave the aspect.
            if (AspectIsStartingWithUsabilityAvailableSet) { AspectUsability.SetValue(new Usability(AspectIsStartingWithUsabilityAvailableTo)); }
            // The controller gets the colour holders SDeviceDFP2 just made, together with the
            // common settings interface, which is null with a null driver.
            ColourCorrectionController = new DeviceProperty2ColourCorrectionController(common2Settings, hue, hueDefault, hueMax, hueMin, hueStep, hueAdjustable,
                saturation, saturationDefault, saturationMax, saturationMin, saturationStep, saturationAdjustable,
                temperature, temperatureDefault, temperatureMax, temperatureMin, temperatureStep, temperatureAdjustable, ColourCorrectionUsability);
            // The subscription comes last, after ColourCorrectionController exists, because a
            // notification runs DoRefresh, and DoRefresh uses that controller.
            AdapterValueUpdated = NotifyeeAdapterValueUpdated;
            IGraphicsAdapter.ValueUpdated += AdapterValueUpdated;
        }

        /// <summary>One aspect for each flat panel of an adapter whose driver offers DeviceDFP2.</summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter;
            IGraphicsCaste iGraphicsCaste;
            bool nullDriver;
            // A missing adapter, or one whose state is not graphics adapter state, gives a null
            // sAdapter and so the Unknown result.
            SGraphicsAdapter sAdapter = adapter == null ? null : adapter.SAdapter as SGraphicsAdapter;
            if (sAdapter == null || !Belongs(adapter, SDeviceDFP2.AspectName, out iGraphicsAdapter, out iGraphicsCaste, out nullDriver))
            {
                return CheckType.CheckType_Unknown;
            }
            CheckType result = CheckType.CheckType_Unknown;
            // Every available display of the flat panel type gets its own aspect, whether it is
            // connected or not.
            foreach (DisplayInfo display in sAdapter.DisplaysManagerInfo.GetAvailableDisplays())
            {
                if (DFPDisplayType == display.DisplayType)
                {
                    // The adapter and controller indexes start at -1 and the state at
                    // Disconnected; UpdateDeviceState fills them in on the first refresh.
                    SDeviceInfo info = new SDeviceInfo { DisplayIndex = display.DisplayIndex, ControllerIndex = -1, ActualAdapterIndex = -1, DisplayState = DeviceProperty2State.Disconnected };
                    // The result is whatever the last Place returned, so with no flat panel
                    // displays it stays Unknown. Both settings interfaces are left null when the
                    // driver is null.
                    result = Place(adapter, new RT_DeviceDFP2(adapter, iGraphicsAdapter, iGraphicsCaste, nullDriver,
                        nullDriver ? null : G.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0601).ToString()) as IDEMDeviceDFP2Settings_0601,
                        nullDriver ? null : G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601, info));
                }
            }
            return result;
        }

        /// <summary>
        /// Holds no static resources, so there is nothing to release.
        /// </summary>
        public static void Cleanup()
        {
        }

        #region IDeviceDFP2

        /// <summary>The older flat panel offers no HDTV custom formats, so none is valid.</summary>
        public bool IsDFPCustomizedModeValid(DisplayCustomizedMode customizedMode)
        {
            return false;
        }

        /// <summary>The older flat panel aspect keeps no underscan, so there is none to turn off or back on.</summary>
        public bool DisableUnderscanIfNeeded(ref bool isDisabled)
        {
            isDisabled = false;
            return false;
        }

        public bool RestoreUnderscan()
        {
            return false;
        }

        #endregion

        protected override SCCAA DoGet()
        {
            return new SDeviceDFP2(S);
        }

        protected override void DoPreNotify()
        {
            S.NoteChange();
            SAspect = new SDeviceDFP2(S);
        }

        /// <summary>
        /// Reads everything into locals first and then writes all the holders, so with a null
        /// driver the holders get the locals' starting values.
        /// </summary>
        protected override void DoRefresh()
        {
            UpdateDeviceState();
            // When UpdateDeviceState does not find the display, adapterIndex stays -1 and is still
            // passed to the driver calls.
            int adapterIndex = S.DeviceInfo.ActualAdapterIndex, displayIndex = S.DeviceInfo.DisplayIndex;
            DFP2DDCStruct ddc = new DFP2DDCStruct();
            bool audio = false, hdmi = false, displayPort = false, expansionOn = false;
            bool alternateAvailable = false, alternate = false, reduceAvailable = false, reduce = false, modeChange = false;
            int expansionSupported = 0, expansion = 0, expansionDefault = 0;
            TroubleShoot forced = new TroubleShoot();
            if (!NullDriver)
            {
                // A failed call is only logged; its ref variable keeps its starting value and the
                // refresh goes on.
                Log(DFP2Settings.GetDFP2DDCInfo(adapterIndex, displayIndex, ref ddc), "GetDFP2DDCInfo");
                Log(DFP2Settings.GetDFP2BaseAudioDeviceSupport(adapterIndex, displayIndex, ref audio), "GetDFP2BaseAudioDeviceSupport");
                Log(DFP2Settings.GetDFP2HDMIConnectType(adapterIndex, displayIndex, ref hdmi), "GetDFP2HDMIConnectType");
                Log(DFP2Settings.GetDFP2DisplayPortSupport(adapterIndex, displayIndex, ref displayPort), "GetDFP2DisplayPortSupport");
                Log(DFP2Settings.GetDFP2DVIAlternateModeInfo(adapterIndex, displayIndex, ref alternateAvailable, ref alternate), "GetDFP2DVIAlternateModeInfo");
                Log(DFP2Settings.GetDFP2DVIReduceBlankingInfo(adapterIndex, displayIndex, ref reduceAvailable, ref reduce, ref modeChange), "GetDFP2DVIReduceBlankingInfo");
                // The expansion query is optional: if the display library lacks it, or it fails,
                // expansionOn is false and image scaling is reported unavailable.
                expansionOn = ADL.ADL.ADL_Display_ImageExpansion_Get != null
                    && Success == ADL.ADL.ADL_Display_ImageExpansion_Get(adapterIndex, displayIndex, ref expansionSupported, ref expansion, ref expansionDefault);
                forced = ForcedModes(ReadForcedModes());
            }
            // DisplayPort wins over HDMI, and DVI is the fallback. With displayPort and hdmi both
            // true the connector is DP. Maximum resolutions 1920 and 1080 give the text
            // "1920x1080".
            DFPInfo info = new DFPInfo(ddc.DisplayName, ddc.MaxResolutionX + "x" + ddc.MaxResolutionY, ddc.MaxRefreshRate.ToString(), audio,
                displayPort ? Connector.DP : hdmi ? Connector.HDMI : Connector.DVI);
            DFPInfo_Current.SetValue(info);
            DFPInfo_Default.SetValue(info);
            // Scaling counts as enabled only when the query worked and expansionSupported is
            // exactly 1. An expansion of 1 maps to STRECHED; any other value maps to
            // NATIVE_SCALING.
            ImageScale_Current.SetValue(new DFPImageScale { ImageScaleEnabled = expansionOn && expansionSupported == 1, CurrentImageScale = expansion == 1 ? IMAGESCALE.STRECHED : IMAGESCALE.NATIVE_SCALING });
            ImageScale_Default.SetValue(new DFPImageScale { ImageScaleEnabled = expansionOn && expansionSupported == 1, CurrentImageScale = expansionDefault == 1 ? IMAGESCALE.STRECHED : IMAGESCALE.NATIVE_SCALING });
            AlternateDVI_Current.SetValue(alternate);
            // The factory value of both DVI settings is off, whatever the driver reports.
            AlternateDVI_Default.SetValue(false);
            ReduceDVI_Current.SetValue(reduce);
            ReduceDVI_Default.SetValue(false);
            TroubleShoot_Current.SetValue(forced);
            // The default keeps the offered modes of the current value, with every Force flag
            // cleared.
            TroubleShoot_Default.SetValue(ForcedModes(new TroubleShoot(forced), false));
            Available(DFPInfoUsability, !NullDriver);
            Available(ImageScaleUsability, expansionOn);
            Available(AlternateDVIUsability, alternateAvailable);
            Available(ReduceDVIUsability, reduceAvailable);
            // Only the Enabled flags of 720p60, 720p50, 1080i30, 1080i25 and 1080p60 make the
            // forced modes available; the other four modes alone do not.
            Available(TroubleShootUsability, forced.Force720p60TroubleShootEnabled || forced.Force720p50TroubleShootEnabled || forced.Force1080i30TroubleShootEnabled
                || forced.Force1080i25TroubleShootEnabled || forced.Force1080p60TroubleShootEnabled);
            ColourCorrectionController.Parse(S);
            // Resets every request to the freshly read Current value, so a refresh discards any
            // request not yet applied.
            DoCancel();
        }

        protected override void DoPut(SCCAA sCCAA)
        {
            // Anything other than SDeviceDFP2 state is ignored. The panel information is never
            // taken from a client because it is read-only.
            SDeviceDFP2 client = sCCAA as SDeviceDFP2;
            if (client == null)
            {
                return;
            }
            Take(S.DFPImageScaleControls.Control, client.DFPImageScaleControls.Control.Requested);
            Take(S.AlternateDVISettingControls.Control, client.AlternateDVISettingControls.Control.Requested);
            Take(S.ReduceDVISettingControls.Control, client.ReduceDVISettingControls.Control.Requested);
            Take(S.TroubleShootControls.Control, client.TroubleShootControls.Control.Requested);
            // Colour requests are sent to the driver at once only while previewing; otherwise they
            // wait for DoApply.
            if (ColourCorrectionController.Put(S, client) && Previewing)
            {
                SubmitRequestedValue();
            }
        }

        protected override void DoCancel()
        {
            // Every request, the read-only information included, goes back to its Current value.
            Take(S.DFPInfoText.Control, S.DFPInfoText.Control.Current);
            Take(S.DFPImageScaleControls.Control, S.DFPImageScaleControls.Control.Current);
            Take(S.AlternateDVISettingControls.Control, S.AlternateDVISettingControls.Control.Current);
            Take(S.ReduceDVISettingControls.Control, S.ReduceDVISettingControls.Control.Current);
            Take(S.TroubleShootControls.Control, S.TroubleShootControls.Control.Current);
            // Temporary colour settings are pushed again only when Reset reports a change.
            if (ColourCorrectionController.Reset(S))
            {
                ColourCorrectionController.ApplyTempSettings(S);
            }
        }

        protected override void DoApply()
        {
            // Each feature is written only when its request differs from Current and the driver is
            // not null, and the writes come before the colour changes.
            int adapterIndex = S.DeviceInfo.ActualAdapterIndex, displayIndex = S.DeviceInfo.DisplayIndex;
            bool changed = false;
            if (!S.DFPImageScaleControls.Control.Current.Equals(S.DFPImageScaleControls.Control.Requested) && !NullDriver && ADL.ADL.ADL_Display_ImageExpansion_Set != null)
            {
                // STRECHED is sent as 1 and any other scale as 0, the same coding DoRefresh reads
                // back.
                Log(ADL.ADL.ADL_Display_ImageExpansion_Set(adapterIndex, displayIndex, S.DFPImageScaleControls.Control.Requested.CurrentImageScale == IMAGESCALE.STRECHED ? 1 : 0), "ADL_Display_ImageExpansion_Set");
                changed = true;
            }
            if (S.AlternateDVISettingControls.Control.Current != S.AlternateDVISettingControls.Control.Requested && !NullDriver)
            {
                Log(DFP2Settings.SetDFP2DVIAlternateModeData(adapterIndex, displayIndex, S.AlternateDVISettingControls.Control.Requested), "SetDFP2DVIAlternateModeData");
                changed = true;
            }
            if (S.ReduceDVISettingControls.Control.Current != S.ReduceDVISettingControls.Control.Requested && !NullDriver)
            {
                Log(DFP2Settings.SetDFP2DVIReduceBlankingData(adapterIndex, displayIndex, S.ReduceDVISettingControls.Control.Requested), "SetDFP2DVIReduceBlankingData");
                changed = true;
            }
            if (S.TroubleShootControls.Control.Current != S.TroubleShootControls.Control.Requested && !NullDriver)
            {
                // The driver's own mode list is read again and written back whole, with only the
                // Enabled flags changed. An entry named "HDTV 720p" with refresh "60" becomes
                // "720p60", which is index 0, so it takes requested[0]. Entries not in HdtvModes
                // get Enabled false.
                bool[] requested = Forced(S.TroubleShootControls.Control.Requested);
                DeviceCommon2HDTVModeInfoStruct[] modes = ReadForcedModes();
                for (int i = 0; i < modes.Length; i++)
                {
                    int mode = Array.IndexOf(HdtvModes, ModeName(modes[i]));
                    modes[i].Enabled = mode >= 0 && requested[mode];
                }
                Log(Common2Settings.SetDeviceHDTVForceModeInfo(adapterIndex, displayIndex, modes), "SetDeviceHDTVForceModeInfo");
                changed = true;
            }
            bool colourChanged = ColourCorrectionController.Apply(S);
            // When not previewing, the colour values are only sent to the driver here.
            if (colourChanged && !Previewing)
            {
                SubmitRequestedValue();
            }
            if (changed || colourChanged)
            {
                // Rereading after any write lets Current show what the driver actually took, and
                // DoRefresh's closing DoCancel brings the requests back in line.
                DoRefresh();
            }
        }

        protected override void DoFactory()
        {
            // Cancelling first starts each request from Current, so Take below changes only the
            // features whose default differs.
            DoCancel();
            Take(S.DFPImageScaleControls.Control, S.DFPImageScaleControls.Control.Default);
            Take(S.AlternateDVISettingControls.Control, S.AlternateDVISettingControls.Control.Default);
            Take(S.ReduceDVISettingControls.Control, S.ReduceDVISettingControls.Control.Default);
            Take(S.TroubleShootControls.Control, S.TroubleShootControls.Control.Default);
            if (ColourCorrectionController.Factory(S) && Previewing)
            {
                SubmitRequestedValue();
            }
            // Applies only when the base class records that the requests now differ.
            if (MadeChanges)
            {
                DoApply();
            }
        }

        protected override void SubmitRequestedValue()
        {
            ColourCorrectionController.ApplyTempSettings(S);
        }

        protected override void SubmitCurrentValue()
        {
            ColourCorrectionController.Apply(S);
        }

        protected override void DoDestroy()
        {
            IGraphicsAdapter.ValueUpdated -= AdapterValueUpdated;
        }

        /// <summary>The adapter read its displays again: the panel may have come, gone or changed its connection.</summary>
        private void NotifyeeAdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            // Runs under the same lock as construction, so a refresh triggered by the adapter does
            // not overlap another state change on this aspect.
            lock (LockCCAA)
            {
                DoRefresh();
                ChangeAndNotify();
            }
        }

        /// <summary>Where the display is now: connected and on which adapter and controller.</summary>
        private void UpdateDeviceState()
        {
            // Starts from a disconnected state with -1 indexes, which stands if the display is no
            // longer listed.
            SDeviceInfo info = new SDeviceInfo { DisplayIndex = S.DeviceInfo.DisplayIndex, ControllerIndex = -1, ActualAdapterIndex = -1, DisplayState = DeviceProperty2State.Disconnected };
            SGraphicsAdapter adapter = IGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
            foreach (DisplayInfo display in adapter.DisplaysManagerInfo.GetAvailableDisplays())
            {
                if (display.DisplayIndex == info.DisplayIndex)
                {
                    // Connected needs both DisplayStatus and a real adapter index; a listed
                    // display with adapter index -1 counts as disconnected.
                    info.DisplayState = display.DisplayStatus && display.AdapterIndex != -1 ? DeviceProperty2State.Connected : DeviceProperty2State.Disconnected;
                    info.ActualAdapterIndex = display.AdapterIndex;
                    info.ControllerIndex = display.ControllerIndex;
                    break;
                }
            }
            // HasUpdated is raised only when the location really changed, not on every refresh.
            if (!S.DeviceInfo.Equals(info))
            {
                S.DeviceInfo.CloneInfo(info);
                HasUpdated.W = true;
            }
        }

        private DeviceCommon2HDTVModeInfoStruct[] ReadForcedModes()
        {
            DeviceCommon2HDTVModeInfoStruct[] modes;
            Log(Common2Settings.GetDeviceHDTVForceModeInfo(S.DeviceInfo.ActualAdapterIndex, S.DeviceInfo.DisplayIndex, out modes), "GetDeviceHDTVForceModeInfo");
            // A null list from the driver becomes an empty array, so the loops that use it do
            // nothing.
            return modes ?? new DeviceCommon2HDTVModeInfoStruct[0];
        }

        /// <summary>"720p60" of the driver's "HDTV 720p" at "60".</summary>
        private static string ModeName(DeviceCommon2HDTVModeInfoStruct mode)
        {
            // Drops the first five characters, "HDTV ", and appends the refresh name. A name
            // shorter than five characters, or a null one, gives an empty string, which never
            // matches an entry of HdtvModes.
            return mode.ForceModeName == null || mode.ForceModeName.Length < 5 ? string.Empty : mode.ForceModeName.Substring(5) + mode.RefreshRateName;
        }

        /// <summary>The HDTV modes the driver offers and those it forces.</summary>
        private static TroubleShoot ForcedModes(DeviceCommon2HDTVModeInfoStruct[] modes)
        {
            // Each array lines up with HdtvModes. Modes the driver does not list stay false, and
            // if a name appears twice the later entry wins.
            bool[] offered = new bool[HdtvModes.Length], forced = new bool[HdtvModes.Length];
            foreach (DeviceCommon2HDTVModeInfoStruct mode in modes)
            {
                int i = Array.IndexOf(HdtvModes, ModeName(mode));
                if (i >= 0)
                {
                    offered[i] = mode.Supported;
                    forced[i] = mode.Enabled;
                }
            }
            return new TroubleShoot(offered[0], offered[1], offered[2], offered[3], offered[4], offered[5], offered[6], offered[7], offered[8],
                forced[0], forced[1], forced[2], forced[3], forced[4], forced[5], forced[6], forced[7], forced[8]);
        }

        /// <summary>The same modes offered, each forced as given.</summary>
        private static TroubleShoot ForcedModes(TroubleShoot t, bool force)
        {
            // Sets all nine Force flags to the given value and returns the changed value.
            t.Force720p60TroubleShoot = t.Force720p50TroubleShoot = t.Force1080i30TroubleShoot = t.Force1080i25TroubleShoot = t.Force1080p60TroubleShoot = force;
            t.Force1080p24TroubleShoot = t.Force1080p30TroubleShoot = t.Force1080p25TroubleShoot = t.Force1080p50TroubleShoot = force;
            return t;
        }

        private static bool[] Forced(TroubleShoot t)
        {
            // The order must match HdtvModes, because DoApply indexes this array by position in
            // that list.
            return new[] { t.Force720p60TroubleShoot, t.Force720p50TroubleShoot, t.Force1080i30TroubleShoot, t.Force1080i25TroubleShoot, t.Force1080p60TroubleShoot,
                t.Force1080p24TroubleShoot, t.Force1080p30TroubleShoot, t.Force1080p25TroubleShoot, t.Force1080p50TroubleShoot };
        }

        private static void Take<T, V>(Writeable<T, V> control, T value) where V : IValue<T>, new()
        {
            // Writes Requested only when the value differs, so an equal value leaves the holder
            // untouched.
            if (!control.Requested.Equals(value))
            {
                control.Requested = value;
            }
        }

        /// <summary>Available and supported as the driver says; who may see it stays as it was.</summary>
        private static void Available(Secured<Usability, Value_Usability> usability, bool available)
        {
            Usability value = new Usability();
            // Keeps the current Accessible part. Available and Supported both follow the driver's
            // single answer.
            value.Accessible = usability.Value.Value.Accessible;
            value.Available = available;
            value.Supported = available;
            usability.SetValue(value);
        }

        private static void Log(int status, string call)
        {
            // Failures are logged and never thrown, so callers go on with their starting values.
            if (Success != status)
            {
                LogMessages.LogError(call + " failed with status " + status);
            }
        }
    }
}
