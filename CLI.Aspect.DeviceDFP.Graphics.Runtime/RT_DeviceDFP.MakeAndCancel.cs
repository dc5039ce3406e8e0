/*
 * Checks whether a display mode matches one of the base modes configured in the custom-formats
 * controls, builds the aspect's settings tree, and rolls back pending edits when the user cancels.
 * Make attaches a ten-slot feature array to aspectSettings[0] and fills it, either with a
 * placeholder holding one read-only property or with a feature built by a controller from
 * deviceDfp. DoCancel works on the same deviceDfp controls. For every control with an unapplied
 * edit, it copies Current back into Requested. It then resets the controllers and, while
 * previewing, re-applies their temporary settings.
 */
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

using System;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
    internal sealed partial class RT_DeviceDFP : RT_GraphicsAspect, IDeviceDFP
    {
        /// <summary>
        /// Returns true when the mode's XRes, YRes and RefreshRate all equal one of nine
        /// width/height/rate triples read from s.CustomFormatsControls. For example, a mode whose
        /// size equals the 720p width and height constants and whose rate equals
        /// VALID_REFRESH_RATE_720p50 sets is720_50FPS. All nine flags are computed before any is
        /// tested, so their order has no effect on the result.
        /// </summary>
        private bool IsModeAValidBaseMode(SDeviceDFP s, ModeInfo currMode)
        {
            bool is720_60FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_720p60 == currMode.RefreshRate);

            bool is720_50FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_720p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_720p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_720p50 == currMode.RefreshRate);

            // The two 1080i checks share the same width and height constants and differ only in
            // refresh rate, as do the five 1080p checks that follow.
            bool is1080i_30FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080i30 == currMode.RefreshRate);

            bool is1080i_25FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080i == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080i == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080i25 == currMode.RefreshRate);

            bool is1080_60FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080p60 == currMode.RefreshRate);

            bool is1080_24FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080p24 == currMode.RefreshRate);

            bool is1080_30FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080p30 == currMode.RefreshRate);

            bool is1080_25FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080p25 == currMode.RefreshRate);

            bool is1080_50FPS = (s.CustomFormatsControls.VALID_BASE_MODE_WIDTH_1080p == currMode.XRes &&
                                s.CustomFormatsControls.VALID_BASE_MODE_HEIGHT_1080p == currMode.YRes &&
                                s.CustomFormatsControls.VALID_REFRESH_RATE_1080p50 == currMode.RefreshRate);

            // A single matching triple is enough. A mode with a valid base size but an unlisted
            // rate matches no triple and yields false.
            return (is720_60FPS || is720_50FPS || is1080i_30FPS || is1080i_25FPS || is1080_60FPS || is1080_24FPS || is1080_30FPS || is1080_25FPS || is1080_50FPS);
        }

        /// <summary>
        /// Fills slot 0 of aspectSettings with the aspect name and one feature per slot of a fixed
        /// ten-entry array, then verifies that every slot got a property list.
        /// </summary>
        private void Make()
        {
            aspectSettings[0].Name = SDeviceDFP.AspectName;
            FeatureSetting[] fL = new FeatureSetting[10];
            // The array is attached before its entries are written. Arrays are reference types, so
            // the writes below still land in the array that aspectSettings[0] holds.
            aspectSettings[0].FeatureList = fL;

            // Placeholder pattern: the feature gets the control's instance name, and its only
            // property is read-only and named with an "_NA" suffix, so an instance name "X" yields
            // the property "X_NA".
            PropertySetting[] fl0 = new PropertySetting[1];
            fl0[0].ReadOnly.PropertyName = deviceDfp.AlternateDVISettingControls.InstanceName + "_NA";
            fL[0].Name = deviceDfp.AlternateDVISettingControls.InstanceName;
            fL[0].PropertyList = fl0;

            PropertySetting[] fl1 = new PropertySetting[1];
            fl1[0].ReadOnly.PropertyName = deviceDfp.ReduceDVISettingControls.InstanceName + "_NA";
            fL[1].Name = deviceDfp.ReduceDVISettingControls.InstanceName;
            fL[1].PropertyList = fl1;


            PropertySetting[] fl2 = new PropertySetting[1];
            fl2[0].ReadOnly.PropertyName = deviceDfp.CustomFormatsControls.InstanceName + "_NA";
            fL[2].Name = deviceDfp.CustomFormatsControls.InstanceName;
            fL[2].PropertyList = fl2;
            // Slots 3 to 6 come from controllers working on deviceDfp. The scaling controller
            // supplies two of them: underscan scaling in slot 5 and customized settings in slot 6.
            fL[3] = _ColorCorrectionController.Make(deviceDfp);
            fL[4] = _LcdOverdriveController.Make(deviceDfp);
            fL[5] = _DisplayScalingController.MakeUnderscanScaling(deviceDfp);
            fL[6] = _DisplayScalingController.MakeCustomizedSettings(deviceDfp);

            PropertySetting[] fl7 = new PropertySetting[1];
            fl7[0].ReadOnly.PropertyName = deviceDfp.PixelFormat.InstanceName + "_NA";
            fL[7].Name = deviceDfp.PixelFormat.InstanceName;
            fL[7].PropertyList = fl7;

            PropertySetting[] fl8 = new PropertySetting[1];
            fl8[0].ReadOnly.PropertyName = deviceDfp.ITCFlag.InstanceName + "_NA";
            fL[8].Name = deviceDfp.ITCFlag.InstanceName;
            fL[8].PropertyList = fl8;
            // The last slot is index 9, so the array size of 10 must match the number of slots
            // filled above.
            fL[9] = SplitDisplayController.Make(deviceDfp);

            // Scans for the first slot whose PropertyList is still null. For example, if the array
            // grew to 11 entries without a new assignment, index 10 would be reported. The error
            // is logged before the exception is thrown, so Make stops at the first gap.
            for (int i = 0; i < fL.Length; i++)
            {
                if (fL[i].PropertyList == null)
                {
                    String errm = "Coding error: not processing all " + fL.Length + " features - stopped at " + i;
                    LogMessages.LogError(errm);
                    throw new Exception(errm);
                }
            }
        }

        /// <summary>
        /// Only acts when the device's display state is Enabled and NullDriver is false; otherwise
        /// cancel leaves everything untouched. Each control whose Requested value differs from what
        /// was applied, as reported by UnApplied, gets Requested set back to Current. Controls
        /// without pending edits are left as they are.
        /// </summary>
        protected override void DoCancel()
        {
            if (DevicePropertyState.Enabled == deviceDfp.DeviceInfo.DisplayState && NullDriver == false)
            {
                if (deviceDfp.DFPInfoText.Control.UnApplied())
                {
                    deviceDfp.DFPInfoText.Control.Requested = deviceDfp.DFPInfoText.Control.Current;
                }

                if (deviceDfp.DFPImageScaleControls.Control.UnApplied())
                {
                    deviceDfp.DFPImageScaleControls.Control.Requested = deviceDfp.DFPImageScaleControls.Control.Current;
                }

                if (deviceDfp.AlternateDVISettingControls.Control.UnApplied())
                {
                    deviceDfp.AlternateDVISettingControls.Control.Requested = deviceDfp.AlternateDVISettingControls.Control.Current;
                }

                if (deviceDfp.ReduceDVISettingControls.Control.UnApplied())
                {
                    deviceDfp.ReduceDVISettingControls.Control.Requested = deviceDfp.ReduceDVISettingControls.Control.Current;
                }

                if (deviceDfp.TroubleShootControls.Control.UnApplied())
                {
                    deviceDfp.TroubleShootControls.Control.Requested = deviceDfp.TroubleShootControls.Control.Current;
                }

                if (deviceDfp.CustomFormatsControls.Control.UnApplied())
                {
                    deviceDfp.CustomFormatsControls.Control.Requested = deviceDfp.CustomFormatsControls.Control.Current;
                }

                // A controller's Reset result gates re-application: only when Reset returns true
                // and a preview is running are that controller's temporary settings pushed again,
                // so the preview shows the restored values.
                if (_ColorCorrectionController.Reset(deviceDfp) && Previewing && DevicePropertyState.Enabled == deviceDfp.DeviceInfo.DisplayState)
                {
                    _ColorCorrectionController.ApplyTempSettings(deviceDfp);
                }

                if (_LcdOverdriveController.Reset(deviceDfp) && Previewing)
                {
                    _LcdOverdriveController.ApplyTempSettings(deviceDfp);
                }

                if (_DisplayScalingController.Reset(deviceDfp) && Previewing)
                {
                    _DisplayScalingController.ApplyTempSettings(deviceDfp);
                }

                // SubmitCurrentValue runs after the three controller resets and before
                // PixelFormat, ITCFlag, the split-display and custom-resolution resets and
                // AllowOnlyCEModes are reverted.
                if (Previewing)
                {
                    SubmitCurrentValue();
                }

                if (deviceDfp.PixelFormat.Control.UnApplied())
                {
                    deviceDfp.PixelFormat.Control.Requested = deviceDfp.PixelFormat.Control.Current;
                }

                if (deviceDfp.ITCFlag.Control.UnApplied())
                {
                    deviceDfp.ITCFlag.Control.Requested = deviceDfp.ITCFlag.Control.Current;
                }

                // These two controllers are reset unconditionally, and no result from either call
                // is used.
                SplitDisplayController.Reset(deviceDfp);
                CustomResolutionsController.Reset(deviceDfp);

                // AllowOnlyCEModes is reverted last, using the same UnApplied check and copy of
                // Current into Requested as the other controls.
                if (deviceDfp.AllowOnlyCEModes.Control.UnApplied())
                {
                    deviceDfp.AllowOnlyCEModes.Control.Requested = deviceDfp.AllowOnlyCEModes.Control.Current;
                }

            } // if needed
        }
    }
}
