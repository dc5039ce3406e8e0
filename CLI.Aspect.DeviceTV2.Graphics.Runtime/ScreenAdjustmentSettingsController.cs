/*
 * Reads and writes a TV's screen adjustments: size and position, video mode, overscan and the TV's
 * reported limits. Parse fills current and default values from three driver queries and the TV
 * info it is given, and keeps the size-and-position record in a field. Apply and ApplyTempSettings
 * later send that record back with only its four current values replaced, so Parse must run before
 * them. Preview stores the apply mode that ApplyTempSettings reads to choose between showing the
 * requested values and restoring the current ones. Reset and Factory only move requested values
 * and report whether anything is left unapplied.
 */
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// Where the picture sits on the TV and how large it is (the driver's TV size and position), the video mode (its
    /// multimedia pass-through in the TV data), the overscan (the display's underscan percentage) and what the TV
    /// shows at most (its limits).
    /// </summary>
    internal sealed class ScreenAdjustmentSettingsController : DeviceTV2SettingsController
    {
        /// <summary>
        /// Feature id for the underscan percentage, used by both the read in Parse and the write in
        /// SetOverscan so that both address the same setting.
        /// </summary>
        private const int OVERSCAN = (int)ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE;

        /// <summary>
        /// The size and position as the driver last gave them; a set sends it back with the new values.
        /// </summary>
        private TV2InfoSizeAndPosStruct sizeAndPosition;

        public ScreenAdjustmentSettingsController(SettingsControllerArgs settingsControllerArgs_)
            : base(settingsControllerArgs_)
        {
        }

        /// <summary>
        /// The feature never builds settings of its own: it always reports itself not applicable
        /// under its core name.
        /// </summary>
        public override FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_)
        {
            return NotApplicable(sDeviceTV2_.ScreenAdjustment.CoreName);
        }

        public override void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_)
        {
            SettingsControllerArgs a = SettingsControllerArgs;
            SDeviceInfo d = sDeviceTV2_.DeviceInfo;
            // On a failed read nothing is published and the field keeps whatever it held before,
            // which later sets send back as their base record.
            if (SUCCESS == a.iDEMDeviceTV2Settings.GetTV2DisplaySizeAndPosition(d.ActualAdapterIndex, d.DisplayIndex, ref sizeAndPosition))
            {
                // Current and default come from the same record and differ only in which value of
                // each pair Position and Size pick.
                a.ScreenPosition_Current.W = Position(false);
                a.ScreenPosition_Default.W = Position(true);
                a.ScreenSize_Current.W = Size(false);
                a.ScreenSize_Default.W = Size(true);
            }
            TV2DisplayLimitsInfoStruct limits = new TV2DisplayLimitsInfoStruct();
            if (SUCCESS == a.iDEMDeviceTV2Settings.GetTV2DisplayLimitsInfo(d.ActualAdapterIndex, d.DisplayIndex, ref limits))
            {
                // Current and default get the same limits object; for example, a maximum of 1920
                // by 1080 at 60 gives the texts "1920x1080" and "60".
                a.TVInfo_Current.W = a.TVInfo_Default.W = new TVInfo(limits.MaxResolutionX + "x" + limits.MaxResolutionY, limits.MaxRefreshRate.ToString());
            }
            // What the TV shows at most is only told, never asked for: the pages read it as requested.
            if (sDeviceTV2_.ScreenAdjustment.TVInfoCtrl.Requested != sDeviceTV2_.ScreenAdjustment.TVInfoCtrl.Current)
            {
                sDeviceTV2_.ScreenAdjustment.TVInfoCtrl.Requested = sDeviceTV2_.ScreenAdjustment.TVInfoCtrl.Current;
            }
            a.VideoMode_Current.W = tvInfo_.MultimediaPassThru.CurrentValue;
            a.VideoMode_Default.W = tvInfo_.MultimediaPassThru.DefaultValue;
            // One flag decides both whether the video mode can be changed and whether the device
            // reports video mode as supported.
            sDeviceTV2_.ScreenAdjustment.VideoMode.Adjustable = sDeviceTV2_.VideoModeSupported.Supported = tvInfo_.MultimediaPassThru.Adjustable;
            DisplayAdjustDataStruct overscan = new DisplayAdjustDataStruct();
            // Unlike the TV calls above, this query also needs the controller index.
            if (SUCCESS == a.iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(d.ActualAdapterIndex, d.ControllerIndex, d.DisplayIndex, OVERSCAN, ref overscan))
            {
                // Current and default share support and range, and differ only in their last
                // value.
                a.ScreenOverscan_Current.W = new ScreenOverscan(overscan.Support, overscan.MaxValue, overscan.MinValue, overscan.CurrentValue);
                a.ScreenOverscan_Default.W = new ScreenOverscan(overscan.Support, overscan.MaxValue, overscan.MinValue, overscan.DefaultValue);
            }
        }

        /// <summary>
        /// The adjustable flags always come from the record; defaults chooses default or current
        /// values for both the horizontal and the vertical position.
        /// </summary>
        private ScreenPosition Position(bool defaults)
        {
            return new ScreenPosition(sizeAndPosition.ScreenPosHorizontal.Adjustable, sizeAndPosition.ScreenPosVertical.Adjustable,
                defaults ? sizeAndPosition.ScreenPosHorizontal.DefaultValue : sizeAndPosition.ScreenPosHorizontal.CurrentValue,
                defaults ? sizeAndPosition.ScreenPosVertical.DefaultValue : sizeAndPosition.ScreenPosVertical.CurrentValue);
        }

        /// <summary>
        /// Ranges and adjustable flags are the same for both results; only the size values switch
        /// between default and current.
        /// </summary>
        private ScreenSize Size(bool defaults)
        {
            AdjustmentDataStruct h = sizeAndPosition.ScreenSizeHorizontal, v = sizeAndPosition.ScreenSizeVertical;
            return new ScreenSize(h.Adjustable, v.Adjustable, h.MaxValue, h.MinValue, defaults ? h.DefaultValue : h.CurrentValue,
                v.MaxValue, v.MinValue, defaults ? v.DefaultValue : v.CurrentValue);
        }

        /// <summary>
        /// Compares each group's current value with its requested value and applies only the groups
        /// that differ; returns true if any group did.
        /// </summary>
        public override bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            SScreenAdjustment sa = sDeviceTV2_.ScreenAdjustment;
            bool changed = false;
            if (sa.ScreenPositionCtrl.Current != sa.ScreenPositionCtrl.Requested || sa.ScreenSizeCtrl.Current != sa.ScreenSizeCtrl.Requested)
            {
                // Position and size go in one driver call, so a change to either one resends both.
                SetSizeAndPosition(sDeviceTV2_, sa.ScreenPositionCtrl.Requested, sa.ScreenSizeCtrl.Requested);
                changed = true;
            }
            if (sa.VideoMode.Current != sa.VideoMode.Requested)
            {
                // The video mode is not sent to the driver here: it is written into tvInfo_, which
                // the caller gets back by reference, and marked adjustable.
                tvInfo_.MultimediaPassThru.CurrentValue = sa.VideoMode.Requested;
                tvInfo_.MultimediaPassThru.Adjustable = true;
                changed = true;
            }
            if (sa.Overscan.Current != sa.Overscan.Requested)
            {
                SetOverscan(sDeviceTV2_, sa.Overscan.Requested);
                changed = true;
            }
            return changed;
        }

        /// <summary>
        /// Shows the requested (or again the current) size and position, video mode and overscan.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            SScreenAdjustment sa = sDeviceTV2_.ScreenAdjustment;
            // applyMode holds whatever Preview last stored; any mode other than ApplyTemporary
            // restores the current values.
            bool temporary = ApplyMode.ApplyTemporary == applyMode;
            // Unlike Apply, this sends all three groups every time, whether they changed or not.
            SetSizeAndPosition(sDeviceTV2_, temporary ? sa.ScreenPositionCtrl.Requested : sa.ScreenPositionCtrl.Current, temporary ? sa.ScreenSizeCtrl.Requested : sa.ScreenSizeCtrl.Current);
            tvInfo_.MultimediaPassThru.CurrentValue = temporary ? sa.VideoMode.Requested : sa.VideoMode.Current;
            tvInfo_.MultimediaPassThru.Adjustable = true;
            SetOverscan(sDeviceTV2_, temporary ? sa.Overscan.Requested : sa.Overscan.Current);
        }

        private void SetSizeAndPosition(SDeviceTV2 s, ScreenPosition position, ScreenSize size)
        {
            // Starts from the record Parse last read, so flags, ranges and defaults go back as the
            // driver reported them and only the four current values change.
            TV2InfoSizeAndPosStruct info = sizeAndPosition;
            info.ScreenPosHorizontal.CurrentValue = position.HorCurrent;
            info.ScreenPosVertical.CurrentValue = position.VerCurrent;
            info.ScreenSizeHorizontal.CurrentValue = size.HorCurrent;
            info.ScreenSizeVertical.CurrentValue = size.VerCurrent;
            int status = SettingsControllerArgs.iDEMDeviceTV2Settings.SetTV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, info);
            if (SUCCESS != status)
            {
                // A failure is only logged: the caller is not told, and Apply still reports a
                // change.
                LogMessages.LogError("The TV's size and position could not be set: " + status);
            }
        }

        private void SetOverscan(SDeviceTV2 s, ScreenOverscan overscan)
        {
            int status = SettingsControllerArgs.iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex, OVERSCAN, overscan.OverscanCurrent, true);
            if (SUCCESS != status)
            {
                LogMessages.LogError("The TV's overscan could not be set: " + status);
            }
        }

        public override bool Reset(SDeviceTV2 sDeviceTV2_)
        {
            SScreenAdjustment sa = sDeviceTV2_.ScreenAdjustment;
            // UnApplied is read before the requested values are put back, so the result tells
            // whether there was anything to discard.
            bool reset = sa.UnApplied();
            sa.ScreenPositionCtrl.Requested = sa.ScreenPositionCtrl.Current;
            sa.ScreenSizeCtrl.Requested = sa.ScreenSizeCtrl.Current;
            sa.Overscan.Requested = sa.Overscan.Current;
            sa.VideoMode.Requested = sa.VideoMode.Current;
            return reset;
        }

        public override bool Factory(SDeviceTV2 sDeviceTV2_)
        {
            SScreenAdjustment sa = sDeviceTV2_.ScreenAdjustment;
            sa.ScreenPositionCtrl.Requested = sa.ScreenPositionCtrl.Default;
            sa.ScreenSizeCtrl.Requested = sa.ScreenSizeCtrl.Default;
            sa.Overscan.Requested = sa.Overscan.Default;
            sa.VideoMode.Requested = sa.VideoMode.Default;
            // This is checked after the requested values have become the defaults, so true means
            // the defaults differ from what is in effect.
            return sa.UnApplied();
        }

        public override void Preview(ApplyMode currApplyMode_)
        {
            // Only stores the mode; nothing is shown until ApplyTempSettings runs.
            applyMode = currApplyMode_;
        }
    }
}
