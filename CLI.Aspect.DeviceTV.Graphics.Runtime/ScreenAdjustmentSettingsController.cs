///=====================================================================
/// Description: Data handler for screen position and size of device tv
///=====================================================================

using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    /// <summary>
    /// Keeps a TV's screen settings in step with the DEM graphics layer: position, size, video
    /// mode, overscan, underscan scaling and the automatic (native) scaling flag. It supports two
    /// structure families, TVInfoStruct and TV2InfoStruct. The Parse overloads read device values
    /// and publish Default and Current through SettingsControllerArgs, and mostly seed the Client
    /// copies too. The Apply overloads compare Current with Requested and write one side, chosen by
    /// the applyMode stored by Preview, into the passed struct or straight to DEM.
    /// ApplyTempSettings pushes Requested values without that mode check, Reset copies Current into
    /// Requested, and Factory copies Default into Requested. The TV2 paths share the
    /// TV2InfoSizeAndPosition field, and most methods log exceptions and failed DEM result codes
    /// instead of throwing.
    /// </summary>
    public class ScreenAdjustmentSettingsController : DeviceTVSettingsController
    {
        #region Local member

        /// <summary>
        /// Shared TV2 size and position block. ParseScreenSizeAndPosition(s) fills it from
        /// GetTV2DisplaySizeAndPosition. The TV2 apply paths overwrite only the CurrentValue fields
        /// that changed, then send the whole struct back with SetTV2DisplaySizeAndPosition. Every
        /// other field keeps whatever the last successful read left in it.
        /// </summary>
        DEM.Graphics.TV2InfoSizeAndPosStruct TV2InfoSizeAndPosition;

        #endregion Local member

        #region Interface Methods
        public ScreenAdjustmentSettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
            // Starting with a fresh struct lets the TV2 apply paths send a complete block even if
            // no parse has yet succeeded.
            TV2InfoSizeAndPosition = new DEM.Graphics.TV2InfoSizeAndPosStruct();
        }

        /// <summary>
        /// Returns exactly three FeatureSetting entries, in a fixed order: screen adjustment,
        /// underscan scaling, then automatic settings. Each entry is named by its group's
        /// InstanceName and holds one read-only property whose name is that InstanceName with "_NA"
        /// appended. Example: a group whose InstanceName is "Scr" yields a feature named "Scr" with
        /// a single property named "Scr_NA". Nothing else in sDeviceTV is read.
        /// </summary>
        public override DEM.Graphics.FeatureSetting[] Make(SDeviceTV sDeviceTV)
        {
            // The length 3 matches the three groups filled below, so adding a group means
            // enlarging this array and filling the new slot.
            DEM.Graphics.FeatureSetting[] array = new DEM.Graphics.FeatureSetting[3];

            array[0] = new DEM.Graphics.FeatureSetting();
            DEM.Graphics.PropertySetting[] propertysettings1 = new DEM.Graphics.PropertySetting[1];
            // Each property array has a single element, so index 0 is the only slot that needs a
            // name.
            propertysettings1[0].ReadOnly.PropertyName = sDeviceTV.ScreenAdjustment.InstanceName + "_NA";
            array[0].Name = sDeviceTV.ScreenAdjustment.InstanceName;
            array[0].PropertyList = propertysettings1;

            // Second slot: the underscan scaling group, built the same way as the first.
            array[1] = new DEM.Graphics.FeatureSetting();
            DEM.Graphics.PropertySetting[] propertysettings2 = new DEM.Graphics.PropertySetting[1];
            propertysettings2[0].ReadOnly.PropertyName = sDeviceTV.UnderscanScaling.InstanceName + "_NA";
            array[1].Name = sDeviceTV.UnderscanScaling.InstanceName;
            array[1].PropertyList = propertysettings2;

            // Third slot: the automatic settings group, again with one "_NA" property.
            array[2] = new DEM.Graphics.FeatureSetting();
            DEM.Graphics.PropertySetting[] propertysettings3 = new DEM.Graphics.PropertySetting[1];
            propertysettings3[0].ReadOnly.PropertyName = sDeviceTV.AutomaticSettings.InstanceName + "_NA";
            array[2].Name = sDeviceTV.AutomaticSettings.InstanceName;
            array[2].PropertyList = propertysettings3;

            return array;
        }

        /// <summary>
        /// get the data from dem as current value.
        /// </summary>
        /// <param name="sDeviceTV"></param>
        public override void Parse(SDeviceTV sDeviceTV, DEM.Graphics.TVInfoStruct TVInfo, bool bChangeRequested)
        {
            // The order matters: display limits first, then size and position, then overscan and
            // video mode. The MultimediaPassThru value tested below comes from the passed TVInfo,
            // not from anything read earlier.
            try
            {
                // Runs inside its own try block, so a failed limits read is logged there and the
                // steps below still run.
                ParseTV1Information(sDeviceTV);
                // While pass-through is currently on, position and size are not re-read, so their
                // published Default and Current keep the values from the last parse made with
                // pass-through off.
                if (!TVInfo.MultimediaPassThru.CurrentValue)
                {
                    // Takes its values only from the passed TVInfo; no DEM call is made for size
                    // and position in this overload.
                    ParseScreenSizeAndPosition(sDeviceTV, TVInfo);
                }

                // Runs whether or not pass-through is on, so the overscan and video-mode values
                // are refreshed on every parse.
                ParseTV1VideoModeAndOverscan(sDeviceTV, TVInfo);
            }
            catch (Exception ex)
            {
                // An exception from the size/position or overscan step skips the steps after it;
                // it is only logged and the caller sees nothing.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// TV2 counterpart of the Parse above. Here size and position are read from DEM into the
        /// shared field rather than from tvInfo. bChangeRequested only affects display scaling:
        /// when true, the freshly read underscan value goes into Requested instead of Current and
        /// Client.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV, DEM.Graphics.TV2InfoStruct tvInfo, bool bChangeRequested)
        {
            try
            {
                // Has its own error handling, so a failed limits read does not stop the size,
                // video mode and scaling steps.
                ParseTV2Information(sDeviceTV);
                // Same pass-through rule as the other overload: the TV2 position and size, and the
                // shared field, are left as they were while pass-through is on.
                if (!tvInfo.MultimediaPassThru.CurrentValue)
                {
                    ParseScreenSizeAndPosition(sDeviceTV);
                }

                // Video mode is read from tvInfo; the pass-through value just tested is what gets
                // published here.
                ParseTV2VideoMode(sDeviceTV, tvInfo);
                // Runs last. It reads the automatic flag before the underscan value because that
                // flag decides which underscan parameter is queried.
                ParseTV2DisplayScaling(sDeviceTV, bChangeRequested);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Returns true if any of the three steps reports a change; every write lands in TVInfo by
        /// ref or in TVInfo_Current, never directly in DEM. Position and size are considered only
        /// when the Requested video mode is off and all four Hor/Ver supported flags on the
        /// Requested ScreenPosition1Ctrl and ScreenSizeCtrl are true. Example: with VerSupported
        /// false on the size control, only video mode, overscan and TV info can set the result.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref DEM.Graphics.TVInfoStruct TVInfo)
        {
            bool bResult = false;

            try
            {
                // While pass-through is requested, position and size are not touched; the
                // video-mode and overscan step below still runs.
                if (!sDeviceTV.ScreenAdjustment.VideoMode.Requested)
                {
                    if (sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorSupported == true)
                    {
                        if (sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerSupported == true)
                        {
                            if (sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported == true)
                            {
                                if (sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported == true)
                                {
                                    if (ApplyScreenPositionAndSize(sDeviceTV, ref TVInfo))
                                    {
                                        bResult = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // Runs outside the gate above, so switching pass-through on or off still reaches
                // TVInfo.
                if (ApplyVideoModeAndOverscan(sDeviceTV, ref TVInfo))
                {
                    bResult = true;
                }

                // Publishes the requested TV info when it differs from Current; this step ignores
                // applyMode.
                if (ApplyTVInfo(sDeviceTV))
                {
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                // bResult keeps whatever earlier steps set. For example, if position was applied
                // and the overscan step then throws, the method still returns true.
                LogMessages.Exception(ex);
            }

            return bResult;
        }

        /// <summary>
        /// TV2 counterpart of the Apply above, with the same gate on video mode and supported
        /// flags. Position, size and display scaling are written to DEM inside the helpers; only
        /// the video mode goes into tvInfo, which the caller receives by ref. Returns true if any
        /// step reports a change, even when a DEM write failed and was only logged.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref DEM.Graphics.TV2InfoStruct tvInfo)
        {
            bool bResult = false;

            try
            {
                if (!sDeviceTV.ScreenAdjustment.VideoMode.Requested)
                {
                    if (sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorSupported == true)
                    {
                        if (sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerSupported == true)
                        {
                            if (sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported == true)
                            {
                                if (sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported == true)
                                {
                                    // Plain assignment is enough here because bResult is still
                                    // false at this point.
                                    bResult = ApplyScreenPositionAndSize(sDeviceTV);
                                }
                            }
                        }
                    }
                }

                // Independent of the position gate, so a video-mode change is applied even when
                // position or size is unsupported.
                if (ApplyVideoMode(sDeviceTV, ref tvInfo))
                {
                    bResult = true;
                }

                // Writes the automatic flag and underscan percentage straight to DEM.
                if (ApplyDisplayScaling(sDeviceTV))
                {
                    bResult = true;
                }

                // As in the TV1 path, this publishes TVInfo_Current regardless of applyMode.
                if (ApplyTVInfo(sDeviceTV))
                {
                    bResult = true;
                }
            }
            catch (Exception ex)
            {
                // The steps after the one that threw are skipped, and the value gathered so far is
                // returned.
                LogMessages.Exception(ex);
            }

            return bResult;
        }

        /// <summary>
        /// Copies the Requested position, size, video mode and overscan into TVInfo without
        /// comparing them with Current or Client. It does not consult applyMode and updates no
        /// Client copy, and its only output is the by-ref TVInfo. The caller is responsible for
        /// sending that struct on to the device.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV s, ref DEM.Graphics.TVInfoStruct TVInfo)
        {
            try
            {
                TVInfo.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorCurrent;
                TVInfo.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent;

                TVInfo.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                TVInfo.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;

                // The pass-through value is the Requested video-mode boolean, so a requested true
                // turns pass-through on in TVInfo.
                TVInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Requested;

                TVInfo.Overscan.CurrentValue = s.ScreenAdjustment.Overscan.Requested.OverscanCurrent;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Sends a requested value only when it differs from the Client copy, then sets Client to
        /// that value, so repeated calls with an unchanged request do nothing. Position and size go
        /// to DEM through the shared field, the video mode goes into tvInfo, and underscan is
        /// written to DEM directly.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV s, ref DEM.Graphics.TV2InfoStruct tvInfo)
        {
            bool bChanged = false;
            int result = 0;

            try
            {
                // Position and Size
                ScreenPosition2 sp2 = s.ScreenAdjustment.ScreenPosition2Ctrl.Client;
                // Client holds the last value sent. Example: Client.HorCurrent 10 and
                // Requested.HorCurrent 12 puts 12 in the shared block and in sp2, and sets
                // bChanged. A second call while Requested is still 12 finds no difference and
                // sends nothing.
                if (s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent != s.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent)
                {
                    TV2InfoSizeAndPosition.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
                    sp2.HorCurrent = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
                    bChanged = true;
                }
                if (s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent != s.ScreenAdjustment.ScreenPosition2Ctrl.Client.VerCurrent)
                {
                    TV2InfoSizeAndPosition.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
                    sp2.VerCurrent = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
                    bChanged = true;
                }
                // Writing the local back makes Client record the sent values whether
                // ScreenPosition2 is a struct or a class.
                s.ScreenAdjustment.ScreenPosition2Ctrl.Client = sp2;

                // The size fields follow the same compare-with-Client rule as the position fields
                // above.
                ScreenSize ss = s.ScreenAdjustment.ScreenSizeCtrl.Client;
                if (s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent != s.ScreenAdjustment.ScreenSizeCtrl.Client.HorCurrent)
                {
                    TV2InfoSizeAndPosition.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                    ss.HorCurrent = s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                    bChanged = true;
                }
                if (s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent != s.ScreenAdjustment.ScreenSizeCtrl.Client.VerCurrent)
                {
                    TV2InfoSizeAndPosition.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                    ss.VerCurrent = s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                    bChanged = true;
                }
                // Writing the local back records the sent size in Client, as was done for the
                // position.
                s.ScreenAdjustment.ScreenSizeCtrl.Client = ss;

                // One DEM call carries all four position and size fields. Client has already been
                // updated above, so a failed call is only logged.
                if (bChanged)
                {
                    result = SettingsControllerArgs.iDEMDeviceTV2Settings.SetTV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, TV2InfoSizeAndPosition);
                    if (result != (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                    {
                        LogMessages.LogError("Unable to apply TV2 Position and Size Data ");
                    }
                }


                // Video Mode
                if (s.ScreenAdjustment.VideoMode.Client != s.ScreenAdjustment.VideoMode.Requested)
                {
                    // Only tvInfo is changed here; the caller has to pass the struct on for the
                    // new video mode to take effect.
                    tvInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Requested;
                    // Marks pass-through as adjustable in the outgoing struct, presumably so the
                    // new value is taken (the DEM side is not shown).
                    tvInfo.MultimediaPassThru.Adjustable = true;
                    s.ScreenAdjustment.VideoMode.Client = s.ScreenAdjustment.VideoMode.Requested;
                }

                // Display Scaling
                if (s.UnderscanScaling.UnderscanScaling.Client != s.UnderscanScaling.UnderscanScaling.Requested)
                {
                    // The Current automatic flag, not the Requested one, chooses between the
                    // native and the regular underscan percentage parameter. The result code of
                    // this call is not checked.
                    if (s.AutomaticSettings.Control.Current == true)
                    {
                        SettingsControllerArgs.iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(
                            s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex,
                            (int)VELVIVEX.DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_PERCENTAGE,
                            s.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent, false);
                    }
                    else
                    {
                        SettingsControllerArgs.iDEMDeviceCommon3Settings.SetDisplayAdjustFeatureSettings(
                            s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex,
                            (int)VELVIVEX.DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE,
                            s.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent, false);
                    }
                    // Client is updated whatever the DEM call returned.
                    s.UnderscanScaling.UnderscanScaling.Client = s.UnderscanScaling.UnderscanScaling.Requested;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// reset the requested to current value
        /// </summary>
        /// <param name="sDeviceTV"></param>
        /// <returns></returns>
        public override bool Reset(SDeviceTV s)
        {
            // Returns true if at least one Requested value was replaced by its Current value. The
            // groups handled are TV info, ScreenPosition2Ctrl, the automatic control, underscan
            // scaling, screen size and video mode. Usability is not checked here, unlike in
            // Factory.
            bool bChanged = false;
            if (s.ScreenAdjustment.TVInfoCtrl.Current != s.ScreenAdjustment.TVInfoCtrl.Requested)
            {
                s.ScreenAdjustment.TVInfoCtrl.Requested = s.ScreenAdjustment.TVInfoCtrl.Current;
                bChanged = true;
            }

            if (s.ScreenAdjustment.ScreenPosition2Ctrl.Current != s.ScreenAdjustment.ScreenPosition2Ctrl.Requested)
            {
                s.ScreenAdjustment.ScreenPosition2Ctrl.Requested = s.ScreenAdjustment.ScreenPosition2Ctrl.Current;
                bChanged = true;
            }

            if (s.AutomaticSettings.Control.Current != s.AutomaticSettings.Control.Requested)
            {
                s.AutomaticSettings.Control.Requested = s.AutomaticSettings.Control.Current;
                bChanged = true;
            }

            if (s.UnderscanScaling.UnderscanScaling.Current != s.UnderscanScaling.UnderscanScaling.Requested)
            {
                s.UnderscanScaling.UnderscanScaling.Requested = s.UnderscanScaling.UnderscanScaling.Current;
                bChanged = true;
            }

            if (s.ScreenAdjustment.ScreenSizeCtrl.Current != s.ScreenAdjustment.ScreenSizeCtrl.Requested)
            {
                s.ScreenAdjustment.ScreenSizeCtrl.Requested = s.ScreenAdjustment.ScreenSizeCtrl.Current;
                bChanged = true;
            }

            if (s.ScreenAdjustment.VideoMode.Current != s.ScreenAdjustment.VideoMode.Requested)
            {
                s.ScreenAdjustment.VideoMode.Requested = s.ScreenAdjustment.VideoMode.Current;
                bChanged = true;
            }

            return bChanged;
        }

        /// <summary>
        /// reset the requested to default value
        /// </summary>
        /// <param name="sDeviceTV"></param>
        /// <returns></returns>
        public override bool Factory(SDeviceTV s)
        {
            // Returns true if any Requested value was set to its Default. A Requested value is
            // replaced only when Current differs from Default, and a group whose usability is
            // Privilege.Nobody is left untouched. Example: if the size Current already equals its
            // Default, the size Requested stays as it is.
            bool bChanged = false;
            Usability usability = s.ScreenAdjustment.Usability;
            // TV info is gated by the ScreenAdjustment usability, the same gate used for position,
            // size and video mode below.
            if (usability.Accessible != Privilege.Nobody)
            {
                if (s.ScreenAdjustment.TVInfoCtrl.Current != s.ScreenAdjustment.TVInfoCtrl.Default)
                {
                    s.ScreenAdjustment.TVInfoCtrl.Requested = s.ScreenAdjustment.TVInfoCtrl.Default;
                    bChanged = true;
                }
            }


            // With the automatic control currently off, position, size and underscan are all
            // reset. With it on, only underscan is reset and position and size keep their
            // Requested values.
            if (s.AutomaticSettings.Control.Current == false)
            {
                // Same usability object as above, read again before the position and size checks.
                usability = s.ScreenAdjustment.Usability;
                if (usability.Accessible != Privilege.Nobody)
                {
                    if (s.ScreenAdjustment.ScreenPosition2Ctrl.Current != s.ScreenAdjustment.ScreenPosition2Ctrl.Default)
                    {
                        s.ScreenAdjustment.ScreenPosition2Ctrl.Requested = s.ScreenAdjustment.ScreenPosition2Ctrl.Default;
                        bChanged = true;
                    }


                    if (s.ScreenAdjustment.ScreenSizeCtrl.Current != s.ScreenAdjustment.ScreenSizeCtrl.Default)
                    {
                        s.ScreenAdjustment.ScreenSizeCtrl.Requested = s.ScreenAdjustment.ScreenSizeCtrl.Default;
                        bChanged = true;
                    }
                }

                // Underscan has its own usability object, separate from screen adjustment.
                usability = s.UnderscanScaling.Usability;
                if (usability.Accessible != Privilege.Nobody)
                {
                    if (s.UnderscanScaling.UnderscanScaling.Current != s.UnderscanScaling.UnderscanScaling.Default)
                    {
                        s.UnderscanScaling.UnderscanScaling.Requested = s.UnderscanScaling.UnderscanScaling.Default;
                        bChanged = true;
                    }
                }
            }
            else
            {
                // Automatic control is on: only underscan is reset, under the same usability rule
                // as in the branch above.
                usability = s.UnderscanScaling.Usability;
                if (usability.Accessible != Privilege.Nobody)
                {
                    if (s.UnderscanScaling.UnderscanScaling.Current != s.UnderscanScaling.UnderscanScaling.Default)
                    {
                        s.UnderscanScaling.UnderscanScaling.Requested = s.UnderscanScaling.UnderscanScaling.Default;
                        bChanged = true;
                    }
                }
            }


            // Video mode is reset whatever the automatic control says, but only when screen
            // adjustment is accessible.
            if (s.ScreenAdjustment.Usability.Accessible != Privilege.Nobody)
            {
                if (s.ScreenAdjustment.VideoMode.Current != s.ScreenAdjustment.VideoMode.Default)
                {
                    s.ScreenAdjustment.VideoMode.Requested = s.ScreenAdjustment.VideoMode.Default;
                    bChanged = true;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// Stores the mode that the Apply helpers read. ApplyCurrent writes the Current values
        /// back, restoring the device state, and ApplyTemporary writes the Requested values. In the
        /// position, size, video-mode and overscan helpers, any other mode writes nothing and
        /// reports no change.
        /// </summary>
        public override void Preview(ApplyMode currApplyMode)
        {
            applyMode = currApplyMode;
        }

        #endregion Interface Methods

        #region Private Methods

        /// <summary>
        /// Builds the TV1 position and size Default and Current objects from the passed struct
        /// alone. Both use the same Adjustable flags and limits; Default takes DefaultValue and
        /// Current takes CurrentValue. Each constructor takes the horizontal and vertical
        /// Adjustable flags, then max, min and value for horizontal, then the same for vertical. No
        /// Client copy is updated here.
        /// </summary>
        private void ParseScreenSizeAndPosition(SDeviceTV s, DEM.Graphics.TVInfoStruct TVInfo)
        {
            SettingsControllerArgs.ScreenPosition1_Default.SetValue(new ScreenPosition1(
                TVInfo.ScreenPosHorizontal.Adjustable,
                TVInfo.ScreenPosVertical.Adjustable,
                TVInfo.ScreenPosHorizontal.MaxValue,
                TVInfo.ScreenPosHorizontal.MinValue,
                TVInfo.ScreenPosHorizontal.DefaultValue,
                TVInfo.ScreenPosVertical.MaxValue,
                TVInfo.ScreenPosVertical.MinValue,
                TVInfo.ScreenPosVertical.DefaultValue));

            // Same arguments as the Default above, except that the value positions carry
            // CurrentValue.
            SettingsControllerArgs.ScreenPosition1_Current.SetValue(new ScreenPosition1(
               TVInfo.ScreenPosHorizontal.Adjustable,
                TVInfo.ScreenPosVertical.Adjustable,
                TVInfo.ScreenPosHorizontal.MaxValue,
                TVInfo.ScreenPosHorizontal.MinValue,
                TVInfo.ScreenPosHorizontal.CurrentValue,
                TVInfo.ScreenPosVertical.MaxValue,
                TVInfo.ScreenPosVertical.MinValue,
                TVInfo.ScreenPosVertical.CurrentValue));

            // Size uses the same argument layout as position, taken from the ScreenSize fields.
            SettingsControllerArgs.ScreenSize_Default.SetValue(new ScreenSize(
                TVInfo.ScreenSizeHorizontal.Adjustable,
                TVInfo.ScreenSizeVertical.Adjustable,
                TVInfo.ScreenSizeHorizontal.MaxValue,
                TVInfo.ScreenSizeHorizontal.MinValue,
                TVInfo.ScreenSizeHorizontal.DefaultValue,
                TVInfo.ScreenSizeVertical.MaxValue,
                TVInfo.ScreenSizeVertical.MinValue,
                TVInfo.ScreenSizeVertical.DefaultValue));

            SettingsControllerArgs.ScreenSize_Current.SetValue(new ScreenSize(
               TVInfo.ScreenSizeHorizontal.Adjustable,
                TVInfo.ScreenSizeVertical.Adjustable,
                TVInfo.ScreenSizeHorizontal.MaxValue,
                TVInfo.ScreenSizeHorizontal.MinValue,
                TVInfo.ScreenSizeHorizontal.CurrentValue,
                TVInfo.ScreenSizeVertical.MaxValue,
                TVInfo.ScreenSizeVertical.MinValue,
                TVInfo.ScreenSizeVertical.CurrentValue));
        }

        /// <summary>
        /// Reads the TV2 size and position from DEM into the shared field, then publishes Default
        /// and Current for both. The field is left filled for the apply paths to send back later.
        /// ScreenPosition2 gets only the Adjustable flags and values, no limits, while ScreenSize
        /// also gets max and min. When the read fails, nothing is published and the Client copies
        /// stay as they were.
        /// </summary>
        private void ParseScreenSizeAndPosition(SDeviceTV s)
        {
            int result = (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS;

            try
            {
                result = SettingsControllerArgs.iDEMDeviceTV2Settings.GetTV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref TV2InfoSizeAndPosition);
                if (result == (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                {
                    SettingsControllerArgs.ScreenPosition2_Default.SetValue(new ScreenPosition2(
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.Adjustable, 
                        TV2InfoSizeAndPosition.ScreenPosVertical.Adjustable, 
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.DefaultValue, 
                        TV2InfoSizeAndPosition.ScreenPosVertical.DefaultValue
                    ));

                    SettingsControllerArgs.ScreenPosition2_Current.SetValue(new ScreenPosition2(
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.Adjustable, 
                        TV2InfoSizeAndPosition.ScreenPosVertical.Adjustable,
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.CurrentValue, 
                        TV2InfoSizeAndPosition.ScreenPosVertical.CurrentValue
                    ));
                    // Client is copied from Current right after Current is set, so these two steps
                    // must stay in this order for Client to match the device.
                    s.ScreenAdjustment.ScreenPosition2Ctrl.Client = s.ScreenAdjustment.ScreenPosition2Ctrl.Current;

                    SettingsControllerArgs.ScreenSize_Default.SetValue(new ScreenSize(
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.Adjustable, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.Adjustable, 
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.MaxValue, 
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.MinValue, 
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.DefaultValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.MaxValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.MinValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.DefaultValue
                    ));

                    SettingsControllerArgs.ScreenSize_Current.SetValue(new ScreenSize(
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.Adjustable,
                        TV2InfoSizeAndPosition.ScreenSizeVertical.Adjustable,
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.MaxValue, 
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.MinValue, 
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.CurrentValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.MaxValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.MinValue, 
                        TV2InfoSizeAndPosition.ScreenSizeVertical.CurrentValue
                    ));
                    // As with position, this follows the Current update so that Client equals the
                    // values just read.
                    s.ScreenAdjustment.ScreenSizeCtrl.Client = s.ScreenAdjustment.ScreenSizeCtrl.Current;
                }
                else
                {
                    LogMessages.LogError("Failed to get TV2InfoSizeAndPosition structure from DEM!!!");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Reads the TV1 display limits from DEM and publishes them as TV info. The resolution
        /// becomes "XxY" and the refresh rate its string form. Example: MaxResolutionX 1920,
        /// MaxResolutionY 1080 and MaxRefreshRate 60 give "1920x1080" and "60". This TV1 path does
        /// not check usability or set a Client copy.
        /// </summary>
        private void ParseTV1Information(SDeviceTV s)
        {
            int result = (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS;

            try
            {
                DEM.Graphics.TVDisplayLimitsInfoStruct limits;
                result = SettingsControllerArgs.iDEMDeviceTVSettings.GetTVDisplayLimitsInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, out limits);
                if (result == (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                {
                    SettingsControllerArgs.TVInfo_Default.SetValue(new TVInfo(limits.MaxResolutionX.ToString() + "x" + limits.MaxResolutionY.ToString(), limits.MaxRefreshRate.ToString()));

                    // Current is taken from TVInfoCtrl.Default, so it relies on the Default set
                    // just above already being visible there.
                    SettingsControllerArgs.TVInfo_Current.SetValue(s.ScreenAdjustment.TVInfoCtrl.Default);
                }
                else
                {
                    LogMessages.LogError("Failed to get TVDisplayLimitsInfo from DEM!!!");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// TV2 counterpart of the limits read, publishing the same "XxY" and refresh strings.
        /// Current and Client are set from the Default only when screen adjustment is accessible to
        /// someone. Otherwise they keep their earlier values while Default is still refreshed.
        /// </summary>
        private void ParseTV2Information(SDeviceTV s)
        {
            // Created up front because the DEM call below takes the struct by ref rather than by
            // out.
            DEM.Graphics.TV2DisplayLimitsInfoStruct limits2 = new DEM.Graphics.TV2DisplayLimitsInfoStruct();

            int result = (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS;

            try
            {

                result = SettingsControllerArgs.iDEMDeviceTV2Settings.GetTV2DisplayLimitsInfo(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref limits2);
                if (result == (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                {
                    SettingsControllerArgs.TVInfo_Default.SetValue(new TVInfo(limits2.MaxResolutionX.ToString() + "x" + limits2.MaxResolutionY.ToString(), limits2.MaxRefreshRate.ToString()));
                    if (s.ScreenAdjustment.Usability.Accessible != Privilege.Nobody)
                    {
                        SettingsControllerArgs.TVInfo_Current.SetValue(s.ScreenAdjustment.TVInfoCtrl.Default);
                        s.ScreenAdjustment.TVInfoCtrl.Client = s.ScreenAdjustment.TVInfoCtrl.Default;
                    }
                }
                else
                {
                    LogMessages.LogError("Failed to get TVDisplayLimitsInfo from DEM!!!");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Publishes TV1 overscan and video mode from the passed struct: Default takes DefaultValue
        /// and Current takes CurrentValue, with the same Adjustable flag and limits. The Overscan
        /// and VideoMode Client copies are then set from Current. No DEM call is made here.
        /// </summary>
        private void ParseTV1VideoModeAndOverscan(SDeviceTV s, DEM.Graphics.TVInfoStruct TVInfo)
        {
            SettingsControllerArgs.ScreenOverscan_Default.SetValue(new ScreenOverscan(
                TVInfo.Overscan.Adjustable,
                TVInfo.Overscan.MaxValue,
                TVInfo.Overscan.MinValue,
                TVInfo.Overscan.DefaultValue));

            SettingsControllerArgs.ScreenOverscan_Current.SetValue(new ScreenOverscan(
                TVInfo.Overscan.Adjustable,
                TVInfo.Overscan.MaxValue,
                TVInfo.Overscan.MinValue,
                TVInfo.Overscan.CurrentValue));
            // Must follow the Current update so Client holds the overscan value just published.
            s.ScreenAdjustment.Overscan.Client = s.ScreenAdjustment.Overscan.Current;

            SettingsControllerArgs.VideoMode_Default.SetValue(TVInfo.MultimediaPassThru.DefaultValue);
            SettingsControllerArgs.VideoMode_Current.SetValue(TVInfo.MultimediaPassThru.CurrentValue);
            s.ScreenAdjustment.VideoMode.Client = s.ScreenAdjustment.VideoMode.Current;
            // Whether pass-through can be changed comes straight from the device struct.
            s.ScreenAdjustment.VideoMode.Adjustable = TVInfo.MultimediaPassThru.Adjustable;
           
        }

        /// <summary>
        /// Publishes the TV2 video mode from tvInfo. Here Client is set directly from the struct's
        /// CurrentValue rather than from the published Current, so it does not depend on when that
        /// update becomes visible.
        /// </summary>
        private void ParseTV2VideoMode(SDeviceTV s, DEM.Graphics.TV2InfoStruct tvInfo)
        {
            SettingsControllerArgs.VideoMode_Default.SetValue(tvInfo.MultimediaPassThru.DefaultValue);
            SettingsControllerArgs.VideoMode_Current.SetValue(tvInfo.MultimediaPassThru.CurrentValue);
            s.ScreenAdjustment.VideoMode.Client = tvInfo.MultimediaPassThru.CurrentValue;
            s.ScreenAdjustment.VideoMode.Adjustable = tvInfo.MultimediaPassThru.Adjustable;
        }

        /// <summary>
        /// Reads the automatic (native underscan) flag first, then reuses the same struct to read
        /// either the native or the regular underscan percentage, as that flag selects. It
        /// publishes usability for both features and the underscan Default. When bChangeRequested
        /// is false the device value becomes Current and Client; when true it becomes Requested
        /// instead. The result codes of the DEM reads are not checked.
        /// </summary>
        private void ParseTV2DisplayScaling(SDeviceTV s, bool bChangeRequested)
        {
            DEM.Graphics.DisplayAdjustDataStruct displayAdjustData = new DEM.Graphics.DisplayAdjustDataStruct();

            try
            {
                // The usability value is copied, adjusted below and stored back with SetValue;
                // changing the copy alone would not publish anything.
                Usability usability = SettingsControllerArgs.UsabilityAutomaticSettings.Value.Value;

                SettingsControllerArgs.iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex, (int)(DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_SETTINGS), ref displayAdjustData);
                // Only a value of exactly 1 counts as true. Example: 1 gives true, while 0 or 2
                // give false.
                SettingsControllerArgs.AutomaticSettings_Default.SetValue(displayAdjustData.DefaultValue == 1 ? true : false);
                SettingsControllerArgs.AutomaticSettings_Current.SetValue(displayAdjustData.CurrentValue == 1 ? true : false);
                s.AutomaticSettings.Control.Client = displayAdjustData.CurrentValue == 1 ? true : false;

                usability.Supported = displayAdjustData.Support;
                usability.Available = !displayAdjustData.FeatureTemporyNotFunction;
                SettingsControllerArgs.UsabilityAutomaticSettings.SetValue(usability);

                // Read before the next DEM call because the underscan usability is rebuilt from
                // that call's result.
                usability = SettingsControllerArgs.UsabilityUnderscanScaling.Value.Value;
                // CurrentValue still holds the automatic flag at this point; the call below
                // overwrites displayAdjustData, so everything after it describes the percentage.
                if (displayAdjustData.CurrentValue == 1)
                {
                    SettingsControllerArgs.iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex, (int)(DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_PERCENTAGE), ref displayAdjustData);
                }
                else
                {
                    SettingsControllerArgs.iDEMDeviceCommon3Settings.GetDisplayAdjustFeatureSettings(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.ControllerIndex, s.DeviceInfo.DisplayIndex, (int)(DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE), ref displayAdjustData);
                }

                // The arguments are: available (the inverse of FeatureTemporyNotFunction), max,
                // min, value, then step.
                SettingsControllerArgs.UnderscanScaling_Default.SetValue(new UnderscanScaling(
                    !displayAdjustData.FeatureTemporyNotFunction,
                     displayAdjustData.MaxValue,
                     displayAdjustData.MinValue,
                     displayAdjustData.DefaultValue,
                    displayAdjustData.Step
                ));

                // Without a pending change, the device value is published as Current and copied to
                // Client.
                if (!bChangeRequested)
                {
                    SettingsControllerArgs.UnderscanScaling_Current.SetValue(new UnderscanScaling(
                        !displayAdjustData.FeatureTemporyNotFunction,
                         displayAdjustData.MaxValue,
                         displayAdjustData.MinValue,
                         displayAdjustData.CurrentValue,
                        displayAdjustData.Step
                    ));
                    s.UnderscanScaling.UnderscanScaling.Client = s.UnderscanScaling.UnderscanScaling.Current;
                }
                else
                {
                    // With a change pending, the device value goes only to Requested, leaving
                    // Current and Client as they were.
                    s.UnderscanScaling.UnderscanScaling.Requested = new UnderscanScaling(
                        !displayAdjustData.FeatureTemporyNotFunction,
                         displayAdjustData.MaxValue,
                         displayAdjustData.MinValue,
                         displayAdjustData.CurrentValue,
                        displayAdjustData.Step
                    );
                }
                // Supported and Available now come from the percentage read, not from the
                // automatic-flag read used earlier.
                usability.Supported = displayAdjustData.Support;
                usability.Available = !displayAdjustData.FeatureTemporyNotFunction;
                SettingsControllerArgs.UsabilityUnderscanScaling.SetValue(usability);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Writes TV1 position and size into the by-ref TVInfo only, with no DEM call. Current and
        /// Requested are compared as whole objects with Equals, and when they differ both axes of
        /// that group are written. Example: Current Hor 5 / Ver 5 and Requested Hor 8 / Ver 5:
        /// ApplyTemporary writes 8 and 5, while ApplyCurrent writes 5 and 5 to restore the old
        /// position.
        /// </summary>
        private bool ApplyScreenPositionAndSize(SDeviceTV s, ref DEM.Graphics.TVInfoStruct TVInfo)
        {
            bool bChanged = false;

            ScreenPosition1 sp = s.ScreenAdjustment.ScreenPosition1Ctrl.Current;
            if (!sp.Equals(s.ScreenAdjustment.ScreenPosition1Ctrl.Requested))
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    TVInfo.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Current.HorCurrent;
                    TVInfo.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Current.VerCurrent;
                    bChanged = true;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    TVInfo.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorCurrent;
                    TVInfo.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent;
                    bChanged = true;
                }
            }

            // Size follows the same Equals test and mode choice as position.
            ScreenSize ss = s.ScreenAdjustment.ScreenSizeCtrl.Current;
            if (!ss.Equals(s.ScreenAdjustment.ScreenSizeCtrl.Requested))
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    TVInfo.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Current.HorCurrent;
                    TVInfo.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Current.VerCurrent;
                    bChanged = true;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    TVInfo.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                    TVInfo.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                    bChanged = true;
                }
            }

            return bChanged;
        }

        /// <summary>
        /// TV2 version. It fills the changed values into the shared field, then sends the whole
        /// block to DEM in one call if anything changed. It returns true once a value was staged,
        /// even if the DEM call then fails and is only logged.
        /// </summary>
        private bool ApplyScreenPositionAndSize(SDeviceTV s)
        {
            bool bChanged = false;
            int result = (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS;

            try
            {
                ScreenPosition2 sp = s.ScreenAdjustment.ScreenPosition2Ctrl.Current;
                if (!sp.Equals(s.ScreenAdjustment.ScreenPosition2Ctrl.Requested))
                {
                    if (applyMode == ApplyMode.ApplyCurrent)
                    {
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Current.HorCurrent;
                        TV2InfoSizeAndPosition.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Current.VerCurrent;
                        bChanged = true;
                    }
                    else if (ApplyMode.ApplyTemporary == applyMode)
                    {
                        TV2InfoSizeAndPosition.ScreenPosHorizontal.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
                        TV2InfoSizeAndPosition.ScreenPosVertical.CurrentValue = s.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
                        bChanged = true;
                    }
                }

                // Size values are staged in the same shared block, so they travel in the same DEM
                // call as position.
                ScreenSize ss = s.ScreenAdjustment.ScreenSizeCtrl.Current;
                if (!ss.Equals(s.ScreenAdjustment.ScreenSizeCtrl.Requested))
                {
                    if (applyMode == ApplyMode.ApplyCurrent)
                    {
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Current.HorCurrent;
                        TV2InfoSizeAndPosition.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Current.VerCurrent;
                        bChanged = true;
                    }
                    else if (ApplyMode.ApplyTemporary == applyMode)
                    {
                        TV2InfoSizeAndPosition.ScreenSizeHorizontal.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                        TV2InfoSizeAndPosition.ScreenSizeVertical.CurrentValue = s.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                        bChanged = true;
                    }
                }

                // Nothing is sent when neither group differs or when the mode is neither
                // ApplyCurrent nor ApplyTemporary.
                if (bChanged)
                {
                    result = SettingsControllerArgs.iDEMDeviceTV2Settings.SetTV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, TV2InfoSizeAndPosition);
                    if (result != (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                    {
                        LogMessages.LogError("Unable to apply TV2 Position and Size Data ");
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return bChanged;
        }

        /// <summary>
        /// Writes the TV1 pass-through flag and the overscan value into the by-ref TVInfo, each
        /// when its Current and Requested differ. The side written follows applyMode. No DEM call
        /// is made here.
        /// </summary>
        private bool ApplyVideoModeAndOverscan(SDeviceTV s, ref DEM.Graphics.TVInfoStruct TVInfo)
        {
            bool bChanged = false;

            if (s.ScreenAdjustment.VideoMode.Current != s.ScreenAdjustment.VideoMode.Requested)
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    TVInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Current;
                    bChanged = true;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    TVInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Requested;
                    bChanged = true;
                }
            }

            // Overscan is compared with Equals on the whole object, while the video mode above
            // uses != on its value.
            ScreenOverscan so = s.ScreenAdjustment.Overscan.Current;
            if (!so.Equals(s.ScreenAdjustment.Overscan.Requested))
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    TVInfo.Overscan.CurrentValue = s.ScreenAdjustment.Overscan.Current.OverscanCurrent;
                    TVInfo.Overscan.CurrentValue = s.ScreenAdjustment.Overscan.Current.OverscanCurrent;
                    bChanged = true;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    TVInfo.Overscan.CurrentValue = s.ScreenAdjustment.Overscan.Requested.OverscanCurrent;
                    TVInfo.Overscan.CurrentValue = s.ScreenAdjustment.Overscan.Requested.OverscanCurrent;
                    bChanged = true;
                }
            }
            return bChanged;
        }

        /// <summary>
        /// Writes the TV2 pass-through flag into tvInfo. Adjustable is set to true whenever Current
        /// and Requested differ, even in a mode that writes no value. The return value still
        /// reflects only the two handled modes.
        /// </summary>
        private bool ApplyVideoMode(SDeviceTV s, ref DEM.Graphics.TV2InfoStruct tvInfo)
        {
            bool bChanged = false;

            if (s.ScreenAdjustment.VideoMode.Current != s.ScreenAdjustment.VideoMode.Requested)
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    tvInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Current;
                    bChanged = true;
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    tvInfo.MultimediaPassThru.CurrentValue = s.ScreenAdjustment.VideoMode.Requested;
                    bChanged = true;
                }
                tvInfo.MultimediaPassThru.Adjustable = true;
            }

            return bChanged;
        }

        /// <summary>
        /// Writes the automatic flag and the underscan percentage straight to DEM. Unlike the other
        /// helpers, both ApplyCurrent branches send the Client values, the last ones sent, rather
        /// than Current. Each change sets the result to true regardless of mode or DEM result.
        /// </summary>
        private bool ApplyDisplayScaling(SDeviceTV s)
        {
            int result = (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS;
            bool bChanged = false;

            DEM.Graphics.IDEMDeviceCommon3Settings_0601 dem = SettingsControllerArgs.iDEMDeviceCommon3Settings;
            DEM.Graphics.IDEMDeviceTV2Settings_0601 dem2;
            // The booleans are sent as 1 for true and 0 for false, the same encoding
            // ParseTV2DisplayScaling reads back.
            if (s.AutomaticSettings.Control.Current != s.AutomaticSettings.Control.Requested)
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    result = dem.SetDisplayAdjustFeatureSettings(
                        s.DeviceInfo.ActualAdapterIndex, 
                        s.DeviceInfo.ControllerIndex, 
                        s.DeviceInfo.DisplayIndex, 
                        (int)VELVIVEX.DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_SETTINGS, 
                        s.AutomaticSettings.Control.Client == true ? 1 : 0, 
                        false
                    );
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    result = dem.SetDisplayAdjustFeatureSettings(
                        s.DeviceInfo.ActualAdapterIndex,
                        s.DeviceInfo.ControllerIndex,
                        s.DeviceInfo.DisplayIndex,
                        (int)VELVIVEX.DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_SETTINGS,
                        s.AutomaticSettings.Control.Requested == true ? 1 : 0,
                        false
                    );
                }
                // Marked as changed even if neither mode branch ran or the DEM call failed.
                bChanged = true;

                if (s.AutomaticSettings.Control.Current == true
                    && s.AutomaticSettings.Control.Requested == false)
                {
                    //Native Mode switched from Enable to Disable
                    dem2 = SettingsControllerArgs.iDEMDeviceTV2Settings;
                    // Sends the shared TV2 block as last read or staged, so the device gets the
                    // stored position and size again after leaving native mode.
                    result = dem2.SetTV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, TV2InfoSizeAndPosition);
                    if (result != (int)DEM.Graphics.NAEM_RESULT.NAEM_SUCCESS)
                    {
                        LogMessages.LogError("Unable to apply TV2 Position and Size Data ");
                    }
                }
            }

            // The parameter follows the Current automatic flag. So when the automatic flag and the
            // underscan value change in the same call, the percentage is written under the
            // parameter of the automatic state before the change.
            UnderscanScaling us = s.UnderscanScaling.UnderscanScaling.Current;
            if (!us.Equals(s.UnderscanScaling.UnderscanScaling.Requested))
            {
                if (applyMode == ApplyMode.ApplyCurrent)
                {
                    result = dem.SetDisplayAdjustFeatureSettings(
                        s.DeviceInfo.ActualAdapterIndex, 
                        s.DeviceInfo.ControllerIndex, 
                        s.DeviceInfo.DisplayIndex,
                        s.AutomaticSettings.Control.Current == true ? ((int)DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_PERCENTAGE) : ((int)DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE), 
                        s.UnderscanScaling.UnderscanScaling.Client.UnderscanCurrent,
                        false);
                }
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    result = dem.SetDisplayAdjustFeatureSettings(
                        s.DeviceInfo.ActualAdapterIndex,
                        s.DeviceInfo.ControllerIndex,
                        s.DeviceInfo.DisplayIndex,
                        s.AutomaticSettings.Control.Current == true ? ((int)DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_NATIVE_UNDERSCAN_PERCENTAGE) : ((int)DEM.Graphics.ATOG_COMMON_ADJUST_PARAMETERS.FC_UNDERSCAN_PERCENTAGE),
                        s.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent,
                        false);
                }
                // The DEM result is not checked; any difference counts as a change.
                bChanged = true;
            }
            return bChanged;
        }

        /// <summary>
        /// Publishes the Requested TV info as Current whenever the two differ by Equals. This
        /// ignores applyMode and makes no DEM call. Returns true only when it published something.
        /// </summary>
        private bool ApplyTVInfo(SDeviceTV s)
        {
            bool bChanged = false;

            if (!s.ScreenAdjustment.TVInfoCtrl.Current.Equals(s.ScreenAdjustment.TVInfoCtrl.Requested))
            {
                SettingsControllerArgs.TVInfo_Current.SetValue(s.ScreenAdjustment.TVInfoCtrl.Requested);
                bChanged = true;
            }

            return bChanged;
        }

        #endregion Private Methods
    }
}
