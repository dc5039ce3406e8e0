/*
 * Bridges the image-quality feature (contrast, saturation, luma flicker removal, composite and
 * S-Video sharpness filters, dot crawl) between a TV device model and the TV info structures
 * handed to and from the driver layer. Parse copies hardware ranges, defaults, steps and
 * adjustability from a TVInfoStruct or TV2InfoStruct into the shared SettingsControllerArgs, and
 * either publishes the hardware's current values or loads them into each property's Requested.
 * Reset and Factory only edit Requested. Apply and ApplyTempSettings write values back into the
 * structure through private helpers whose choice between Current and Requested depends on the
 * inherited applyMode, which Preview and ApplyTempSettings set. Every helper also mirrors the
 * written value into the property's Client field.
 */
using System;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Runtime
{
    /// <summary>
    /// Each public operation handles the same six properties in the same order, and both
    /// info-structure shapes have matching overloads, so a new property must be added to every
    /// method and both overloads to stay consistent.
    /// </summary>
    public class ImageQualitySettingsController : DeviceTVSettingsController
    {
        /// <summary>
        /// No state of its own is created here; the only mutable state this class touches
        /// afterwards is the inherited applyMode plus the objects passed into each call.
        /// </summary>
        public ImageQualitySettingsController(SettingsControllerArgs _settingsControllerArgs)
            : base(_settingsControllerArgs)
        {
        }

        /// <summary>
        /// Describes the feature to the settings framework as one FeatureSetting carrying one
        /// read-only property, with no editable properties listed.
        /// </summary>
        public override FeatureSetting[] Make(SDeviceTV sDeviceTV)
        {
            // Exactly one feature entry is returned, so callers indexing [0] always find it.
            FeatureSetting[] featureSettings = new FeatureSetting[1];
            featureSettings[0] = new FeatureSetting();

            PropertySetting[] readOnlyProperty = new PropertySetting[1];
            // The read-only property is named by appending "_NA" to the feature's instance name,
            // so an instance name of "IQ" yields "IQ_NA" while the feature itself stays "IQ".
            readOnlyProperty[0].ReadOnly.PropertyName = sDeviceTV.ImageQuality.InstanceName + "_NA";
            featureSettings[0].Name = sDeviceTV.ImageQuality.InstanceName;
            featureSettings[0].PropertyList = readOnlyProperty;

            return featureSettings;
        }

        /// <summary>
        /// Reads the driver's TVInfoStruct into the settings args and, depending on
        /// bChangeRequested, into the device model. The TV2InfoStruct overload below follows the
        /// same logic field for field.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV, TVInfoStruct TVInfo, bool bChangeRequested)
        {
            try
            {
                // Read out the HW capability for this feature
                if (TVInfo.MultimediaPassThru.CurrentValue == false)
                {
                    // Min, max and default values are refreshed only while MultimediaPassThru is
                    // off; when pass-through is on, the previously stored range and default args
                    // stay as they were and only step, adjustability and current values are
                    // updated below.
                    SettingsControllerArgs.ContrastMaxValue.SetValue(TVInfo.Contrast.MaxValue);
                    SettingsControllerArgs.ContrastMinValue.SetValue(TVInfo.Contrast.MinValue);
                    SettingsControllerArgs.Contrast_Default.SetValue(TVInfo.Contrast.DefaultValue);
                    SettingsControllerArgs.SaturationImageQuality_MaxValue.SetValue(TVInfo.Saturation.MaxValue);
                    SettingsControllerArgs.SaturationImageQuality_MinValue.SetValue(TVInfo.Saturation.MinValue);
                    SettingsControllerArgs.SaturationImageQuality_Default.SetValue(TVInfo.Saturation.DefaultValue);
                    SettingsControllerArgs.FlickerRemovalMaxValue.SetValue(TVInfo.LumaFlickerRemoval.MaxValue);
                    SettingsControllerArgs.FlickerRemovalMinValue.SetValue(TVInfo.LumaFlickerRemoval.MinValue);
                    SettingsControllerArgs.FlickerRemoval_Default.SetValue(TVInfo.LumaFlickerRemoval.DefaultValue);
                    // The two sharpness filters and dot crawl publish a default but no min or max,
                    // unlike contrast, saturation and flicker removal.
                    SettingsControllerArgs.CompositeSharp_Default.SetValue(TVInfo.FilterControlComp.DefaultValue);
                    SettingsControllerArgs.VideoSharp_Default.SetValue(TVInfo.FilterControlSVideo.DefaultValue);
                    SettingsControllerArgs.DotCrawl_Default.SetValue(TVInfo.DotCrawl.DefaultValue);
                }

                // Also, feature configurability  & steps could have changed between display type changes too
                // Therefore force a re-read always
                SettingsControllerArgs.ContrastStep.SetValue(TVInfo.Contrast.Step);
                // Step and Adjustable are written on every call regardless of pass-through, so the
                // args always reflect the latest structure even when ranges were skipped above.
                // Only the first three properties have a step.
                SettingsControllerArgs.ContrastAdjustable.SetValue(TVInfo.Contrast.Adjustable);
                SettingsControllerArgs.SaturationImageQuality_Step.SetValue(TVInfo.Saturation.Step);
                SettingsControllerArgs.SaturationImageQuality_Adjustable.SetValue(TVInfo.Saturation.Adjustable);
                SettingsControllerArgs.FlickerRemovalStep.SetValue(TVInfo.LumaFlickerRemoval.Step);
                SettingsControllerArgs.FlickerRemovalAdjustable.SetValue(TVInfo.LumaFlickerRemoval.Adjustable);
                SettingsControllerArgs.CompositeSharpAdjustable.SetValue(TVInfo.FilterControlComp.Adjustable);
                SettingsControllerArgs.VideoSharpAdjustable.SetValue(TVInfo.FilterControlSVideo.Adjustable);
                SettingsControllerArgs.DotCrawlAdjustable.SetValue(TVInfo.DotCrawl.Adjustable);

                // When a change was requested, the hardware's current values become the model's
                // Requested values, ready for a later Apply; the args' _Current entries are not
                // touched on this path.
                if (bChangeRequested)
                {
                    sDeviceTV.ImageQuality.Contrast.Requested = TVInfo.Contrast.CurrentValue;
                    sDeviceTV.ImageQuality.Saturation.Requested = TVInfo.Saturation.CurrentValue;
                    sDeviceTV.ImageQuality.FlickerRemoval.Requested = TVInfo.LumaFlickerRemoval.CurrentValue;
                    sDeviceTV.ImageQuality.CompositeSharp.Requested = TVInfo.FilterControlComp.CurrentValue;
                    sDeviceTV.ImageQuality.VideoSharp.Requested = TVInfo.FilterControlSVideo.CurrentValue;
                    sDeviceTV.ImageQuality.DotCrawl.Requested = TVInfo.DotCrawl.CurrentValue;
                }
                else
                {
                    // Without a pending change request, the hardware's current values are only
                    // published to the args, and the device model is left unchanged.
                    SettingsControllerArgs.Contrast_Current.SetValue(TVInfo.Contrast.CurrentValue);
                    SettingsControllerArgs.SaturationImageQuality_Current.SetValue(TVInfo.Saturation.CurrentValue);
                    SettingsControllerArgs.FlickerRemoval_Current.SetValue(TVInfo.LumaFlickerRemoval.CurrentValue);
                    SettingsControllerArgs.CompositeSharp_Current.SetValue(TVInfo.FilterControlComp.CurrentValue);
                    SettingsControllerArgs.VideoSharp_Current.SetValue(TVInfo.FilterControlSVideo.CurrentValue);
                    SettingsControllerArgs.DotCrawl_Current.SetValue(TVInfo.DotCrawl.CurrentValue);
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and swallowed, so args written before the failing line
                // keep their new values while later ones keep their old ones; callers get no
                // signal of the failure.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// TV2InfoStruct counterpart of the Parse above, with identical branching: pass-through
        /// gates ranges and defaults, step and adjustability always refresh, and bChangeRequested
        /// chooses between loading Requested and publishing _Current.
        /// </summary>
        public override void Parse(SDeviceTV sDeviceTV, TV2InfoStruct tvInfo, bool bChangeRequested)
        {
            try
            {
                // Read out the HW capability for this feature
                if (tvInfo.MultimediaPassThru.CurrentValue == false)
                {
                    // Skipped while pass-through is on, leaving earlier ranges and defaults in the
                    // args.
                    SettingsControllerArgs.ContrastMaxValue.SetValue(tvInfo.Contrast.MaxValue);
                    SettingsControllerArgs.ContrastMinValue.SetValue(tvInfo.Contrast.MinValue);
                    SettingsControllerArgs.Contrast_Default.SetValue(tvInfo.Contrast.DefaultValue);
                    SettingsControllerArgs.SaturationImageQuality_MaxValue.SetValue(tvInfo.Saturation.MaxValue);
                    SettingsControllerArgs.SaturationImageQuality_MinValue.SetValue(tvInfo.Saturation.MinValue);
                    SettingsControllerArgs.SaturationImageQuality_Default.SetValue(tvInfo.Saturation.DefaultValue);
                    SettingsControllerArgs.FlickerRemovalMaxValue.SetValue(tvInfo.LumaFlickerRemoval.MaxValue);
                    SettingsControllerArgs.FlickerRemovalMinValue.SetValue(tvInfo.LumaFlickerRemoval.MinValue);
                    SettingsControllerArgs.FlickerRemoval_Default.SetValue(tvInfo.LumaFlickerRemoval.DefaultValue);
                    SettingsControllerArgs.CompositeSharp_Default.SetValue(tvInfo.FilterControlComp.DefaultValue);
                    SettingsControllerArgs.VideoSharp_Default.SetValue(tvInfo.FilterControlSVideo.DefaultValue);
                    SettingsControllerArgs.DotCrawl_Default.SetValue(tvInfo.DotCrawl.DefaultValue);
                }

                // Also, feature configurability  & steps could have changed between display type changes too
                // Therefore force a re-read always
                SettingsControllerArgs.ContrastStep.SetValue(tvInfo.Contrast.Step);
                // Refreshed on every call, as in the TVInfoStruct overload.
                SettingsControllerArgs.ContrastAdjustable.SetValue(tvInfo.Contrast.Adjustable);
                SettingsControllerArgs.SaturationImageQuality_Step.SetValue(tvInfo.Saturation.Step);
                SettingsControllerArgs.SaturationImageQuality_Adjustable.SetValue(tvInfo.Saturation.Adjustable);
                SettingsControllerArgs.FlickerRemovalStep.SetValue(tvInfo.LumaFlickerRemoval.Step);
                SettingsControllerArgs.FlickerRemovalAdjustable.SetValue(tvInfo.LumaFlickerRemoval.Adjustable);
                SettingsControllerArgs.CompositeSharpAdjustable.SetValue(tvInfo.FilterControlComp.Adjustable);
                SettingsControllerArgs.VideoSharpAdjustable.SetValue(tvInfo.FilterControlSVideo.Adjustable);
                SettingsControllerArgs.DotCrawlAdjustable.SetValue(tvInfo.DotCrawl.Adjustable);

                // Same split as above: a requested change copies hardware values into Requested,
                // otherwise they go to the _Current args.
                if (bChangeRequested)
                {
                    sDeviceTV.ImageQuality.Contrast.Requested = tvInfo.Contrast.CurrentValue;
                    sDeviceTV.ImageQuality.Saturation.Requested = tvInfo.Saturation.CurrentValue;
                    sDeviceTV.ImageQuality.FlickerRemoval.Requested = tvInfo.LumaFlickerRemoval.CurrentValue;
                    sDeviceTV.ImageQuality.CompositeSharp.Requested = tvInfo.FilterControlComp.CurrentValue;
                    sDeviceTV.ImageQuality.VideoSharp.Requested = tvInfo.FilterControlSVideo.CurrentValue;
                    sDeviceTV.ImageQuality.DotCrawl.Requested = tvInfo.DotCrawl.CurrentValue;
                }
                else
                {
                    // Reached only when bChangeRequested is false.
                    SettingsControllerArgs.Contrast_Current.SetValue(tvInfo.Contrast.CurrentValue);
                    SettingsControllerArgs.SaturationImageQuality_Current.SetValue(tvInfo.Saturation.CurrentValue);
                    SettingsControllerArgs.FlickerRemoval_Current.SetValue(tvInfo.LumaFlickerRemoval.CurrentValue);
                    SettingsControllerArgs.CompositeSharp_Current.SetValue(tvInfo.FilterControlComp.CurrentValue);
                    SettingsControllerArgs.VideoSharp_Current.SetValue(tvInfo.FilterControlSVideo.CurrentValue);
                    SettingsControllerArgs.DotCrawl_Current.SetValue(tvInfo.DotCrawl.CurrentValue);
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed; partial updates to the args remain.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Writes all six properties into the TVInfoStruct and returns true if any property had
        /// Current different from Requested. Properties that differ go through their helper, which
        /// picks Current or Requested per applyMode and updates Client; properties that match get
        /// Current copied in directly, so every field of the structure is written either way.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo)
        {
            bool result = false;
            try
            {
                // For example, Contrast Current 50 and Requested 60 with applyMode ApplyCurrent:
                // the helper writes 50 into TVInfo.Contrast.CurrentValue, sets Client to 50, and
                // result becomes true. Under ApplyTemporary it would write 60 instead.
                if (sDeviceTV.ImageQuality.Contrast.Current != sDeviceTV.ImageQuality.Contrast.Requested)
                {
                    // The structure field is passed by ref, so the helper writes straight into the
                    // caller's TVInfo rather than into a copy.
                    ApplyContrast(sDeviceTV, ref TVInfo.Contrast.CurrentValue);
                    result = true;
                }
                else
                {
                    // The unchanged branch still writes the field, so stale values in the incoming
                    // structure are overwritten with Current; Client is not updated on this path.
                    TVInfo.Contrast.CurrentValue = sDeviceTV.ImageQuality.Contrast.Current;
                }

                if (sDeviceTV.ImageQuality.Saturation.Current != sDeviceTV.ImageQuality.Saturation.Requested)
                {
                    ApplySaturation(sDeviceTV, ref TVInfo.Saturation.CurrentValue);
                    result = true;
                }
                else
                {
                    TVInfo.Saturation.CurrentValue = sDeviceTV.ImageQuality.Saturation.Current;
                }

                if (sDeviceTV.ImageQuality.FlickerRemoval.Current != sDeviceTV.ImageQuality.FlickerRemoval.Requested)
                {
                    ApplyFlickerRemoval(sDeviceTV, ref TVInfo.LumaFlickerRemoval.CurrentValue);
                    result = true;
                }
                else
                {
                    TVInfo.LumaFlickerRemoval.CurrentValue = sDeviceTV.ImageQuality.FlickerRemoval.Current;
                }

                if (sDeviceTV.ImageQuality.CompositeSharp.Current != sDeviceTV.ImageQuality.CompositeSharp.Requested)
                {
                    ApplyCompositeSharp(sDeviceTV, ref TVInfo.FilterControlComp.CurrentValue);
                    result = true;
                }
                else
                {
                    TVInfo.FilterControlComp.CurrentValue = sDeviceTV.ImageQuality.CompositeSharp.Current;
                }

                // VideoSharp in the model maps to the S-Video filter control field in the
                // structure.
                if (sDeviceTV.ImageQuality.VideoSharp.Current != sDeviceTV.ImageQuality.VideoSharp.Requested)
                {
                    ApplySVideoSharp(sDeviceTV, ref TVInfo.FilterControlSVideo.CurrentValue);
                    result = true;
                }
                else
                {
                    TVInfo.FilterControlSVideo.CurrentValue = sDeviceTV.ImageQuality.VideoSharp.Current;
                }

                if (sDeviceTV.ImageQuality.DotCrawl.Current != sDeviceTV.ImageQuality.DotCrawl.Requested)
                {
                    ApplyDotCrawl(sDeviceTV, ref TVInfo.DotCrawl.CurrentValue);
                    result = true;
                }
                else
                {
                    TVInfo.DotCrawl.CurrentValue = sDeviceTV.ImageQuality.DotCrawl.Current;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // An exception partway through leaves earlier fields written and returns whatever
            // result had reached, since the catch does not reset it.
            return result;
        }

        /// <summary>
        /// TV2InfoStruct variant of Apply. Unlike the TVInfoStruct version, properties whose
        /// Current equals Requested are left untouched in the structure, and each property that is
        /// written gets its Adjustable flag set to true.
        /// </summary>
        public override bool Apply(SDeviceTV sDeviceTV, ref TV2InfoStruct tvInfo)
        {
            bool result = false;
            try
            {
                if (sDeviceTV.ImageQuality.Contrast.Current != sDeviceTV.ImageQuality.Contrast.Requested)
                {
                    // result is set before the helper runs; the helpers catch their own
                    // exceptions, so a failure inside one still counts as a change here.
                    result = true;
                    ApplyContrast(sDeviceTV, ref tvInfo.Contrast.CurrentValue);
                    // Adjustable is raised only on fields this call wrote, so the caller can tell
                    // written fields from untouched ones by this flag.
                    tvInfo.Contrast.Adjustable = true;
                }

                if (sDeviceTV.ImageQuality.Saturation.Current != sDeviceTV.ImageQuality.Saturation.Requested)
                {
                    result = true;
                    ApplySaturation(sDeviceTV, ref tvInfo.Saturation.CurrentValue);
                    tvInfo.Saturation.Adjustable = true;
                }

                if (sDeviceTV.ImageQuality.FlickerRemoval.Current != sDeviceTV.ImageQuality.FlickerRemoval.Requested)
                {
                    result = true;
                    ApplyFlickerRemoval(sDeviceTV, ref tvInfo.LumaFlickerRemoval.CurrentValue);
                    tvInfo.LumaFlickerRemoval.Adjustable = true;
                }

                if (sDeviceTV.ImageQuality.CompositeSharp.Current != sDeviceTV.ImageQuality.CompositeSharp.Requested)
                {
                    result = true;
                    ApplyCompositeSharp(sDeviceTV, ref tvInfo.FilterControlComp.CurrentValue);
                    tvInfo.FilterControlComp.Adjustable = true;
                }

                if (sDeviceTV.ImageQuality.VideoSharp.Current != sDeviceTV.ImageQuality.VideoSharp.Requested)
                {
                    result = true;
                    ApplySVideoSharp(sDeviceTV, ref tvInfo.FilterControlSVideo.CurrentValue);
                    tvInfo.FilterControlSVideo.Adjustable = true;
                }

                if (sDeviceTV.ImageQuality.DotCrawl.Current != sDeviceTV.ImageQuality.DotCrawl.Requested)
                {
                    result = true;
                    ApplyDotCrawl(sDeviceTV, ref tvInfo.DotCrawl.CurrentValue);
                    tvInfo.DotCrawl.Adjustable = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // True when at least one of the six properties had Current different from Requested.
            return result;
        }

        /// <summary>
        /// Pushes the Requested values of all six properties into the TVInfoStruct unconditionally,
        /// for a temporary preview.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV, ref TVInfoStruct TVInfo)
        {
            try
            {
                // The mode is set before the helpers run because they read it to pick Requested.
                // It is not restored afterwards, so later Apply calls also write Requested values
                // until applyMode is set again, for instance through Preview.
                applyMode = ApplyMode.ApplyTemporary;
                // No comparison here: every field is overwritten with Requested and every Client
                // is synced, even when nothing changed.
                ApplyContrast(sDeviceTV, ref TVInfo.Contrast.CurrentValue);
                ApplySaturation(sDeviceTV, ref TVInfo.Saturation.CurrentValue);
                ApplyFlickerRemoval(sDeviceTV, ref TVInfo.LumaFlickerRemoval.CurrentValue);
                ApplyCompositeSharp(sDeviceTV, ref TVInfo.FilterControlComp.CurrentValue);
                ApplySVideoSharp(sDeviceTV, ref TVInfo.FilterControlSVideo.CurrentValue);
                ApplyDotCrawl(sDeviceTV, ref TVInfo.DotCrawl.CurrentValue);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// TV2InfoStruct variant of ApplyTempSettings: only properties whose Requested differs from
        /// Client are written, which skips values already pushed by an earlier temporary apply.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV sDeviceTV, ref TV2InfoStruct tvInfo)
        {
            try
            {
                // Same lasting switch to ApplyTemporary as in the other overload.
                applyMode = ApplyMode.ApplyTemporary;
                // Compares Requested with Client, not with Current, so for example Requested 60
                // and Client 60 is skipped even if Current is 50; after the helper runs, Client
                // equals Requested and a repeat call writes nothing.
                if (!sDeviceTV.ImageQuality.Contrast.Requested.Equals(sDeviceTV.ImageQuality.Contrast.Client))
                {
                    ApplyContrast(sDeviceTV, ref tvInfo.Contrast.CurrentValue);
                    tvInfo.Contrast.Adjustable = true;
                }

                if (!sDeviceTV.ImageQuality.Saturation.Requested.Equals(sDeviceTV.ImageQuality.Saturation.Client))
                {
                    ApplySaturation(sDeviceTV, ref tvInfo.Saturation.CurrentValue);
                    tvInfo.Saturation.Adjustable = true;
                }

                if (!sDeviceTV.ImageQuality.FlickerRemoval.Requested.Equals(sDeviceTV.ImageQuality.FlickerRemoval.Client))
                {
                    ApplyFlickerRemoval(sDeviceTV, ref tvInfo.LumaFlickerRemoval.CurrentValue);
                    tvInfo.LumaFlickerRemoval.Adjustable = true;
                }

                if (!sDeviceTV.ImageQuality.CompositeSharp.Requested.Equals(sDeviceTV.ImageQuality.CompositeSharp.Client))
                {
                    ApplyCompositeSharp(sDeviceTV, ref tvInfo.FilterControlComp.CurrentValue);
                    tvInfo.FilterControlComp.Adjustable = true;
                }

                if (!sDeviceTV.ImageQuality.VideoSharp.Requested.Equals(sDeviceTV.ImageQuality.VideoSharp.Client))
                {
                    ApplySVideoSharp(sDeviceTV, ref tvInfo.FilterControlSVideo.CurrentValue);
                    tvInfo.FilterControlSVideo.Adjustable = true;
                }

                if (!sDeviceTV.ImageQuality.DotCrawl.Requested.Equals(sDeviceTV.ImageQuality.DotCrawl.Client))
                {
                    // The helper still syncs DotCrawl's Client to Requested here.
                    ApplyDotCrawl(sDeviceTV, ref tvInfo.DotCrawl.CurrentValue);
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Cancels pending changes by copying each property's Current back into Requested, and
        /// returns true if any property had a pending difference. Nothing is written to the
        /// hardware structures.
        /// </summary>
        public override bool Reset(SDeviceTV s)
        {
            bool result = false;

            // For example, Requested 60 and Current 50 sets Requested to 50 and returns true; when
            // all six already match, the method returns false and changes nothing.
            if (s.ImageQuality.Contrast.Requested != s.ImageQuality.Contrast.Current)
            {
                s.ImageQuality.Contrast.Requested = s.ImageQuality.Contrast.Current;
                result = true;
            }

            if (s.ImageQuality.Saturation.Requested != s.ImageQuality.Saturation.Current)
            {
                s.ImageQuality.Saturation.Requested = s.ImageQuality.Saturation.Current;
                result = true;
            }

            if (s.ImageQuality.FlickerRemoval.Requested != s.ImageQuality.FlickerRemoval.Current)
            {
                s.ImageQuality.FlickerRemoval.Requested = s.ImageQuality.FlickerRemoval.Current;
                result = true;
            }

            if (s.ImageQuality.CompositeSharp.Requested != s.ImageQuality.CompositeSharp.Current)
            {
                s.ImageQuality.CompositeSharp.Requested = s.ImageQuality.CompositeSharp.Current;
                result = true;
            }

            if (s.ImageQuality.VideoSharp.Requested != s.ImageQuality.VideoSharp.Current)
            {
                s.ImageQuality.VideoSharp.Requested = s.ImageQuality.VideoSharp.Current;
                result = true;
            }

            if (s.ImageQuality.DotCrawl.Requested != s.ImageQuality.DotCrawl.Current)
            {
                s.ImageQuality.DotCrawl.Requested = s.ImageQuality.DotCrawl.Current;
                result = true;
            }

            // A true result tells the caller that Requested values changed and that a later Apply
            // would now find nothing pending for them.
            return result;
        }

        /// <summary>
        /// Requests the factory defaults, but only when the feature is not marked inaccessible.
        /// Returns false without touching anything when Accessible is Privilege.Nobody.
        /// </summary>
        public override bool Factory(SDeviceTV s)
        {
            // Stays false when access is Privilege.Nobody or when every property's Current already
            // equals its Default.
            bool result = false;

            if (s.ImageQuality.Usability.Accessible != Privilege.Nobody)
            {
                // The test is against Current, not Requested: a pending Requested that differs
                // from Default is left in place when Current already equals Default, while a
                // Current of 40 with Default 50 sets Requested to 50.
                if (s.ImageQuality.Contrast.Current != s.ImageQuality.Contrast.Default)
                {
                    // The cast converts Default to the int type Requested holds; Current is
                    // compared with Default directly before the cast.
                    s.ImageQuality.Contrast.Requested = (int) s.ImageQuality.Contrast.Default;
                    result = true;
                }

                if (s.ImageQuality.Saturation.Current != s.ImageQuality.Saturation.Default)
                {
                    s.ImageQuality.Saturation.Requested = (int) s.ImageQuality.Saturation.Default;
                    result = true;
                }

                if (s.ImageQuality.FlickerRemoval.Current != s.ImageQuality.FlickerRemoval.Default)
                {
                    s.ImageQuality.FlickerRemoval.Requested =
                        (int) s.ImageQuality.FlickerRemoval.Default;
                    result = true;
                }

                if (s.ImageQuality.CompositeSharp.Current != s.ImageQuality.CompositeSharp.Default)
                {
                    s.ImageQuality.CompositeSharp.Requested =
                        (int) s.ImageQuality.CompositeSharp.Default;
                    result = true;
                }

                if (s.ImageQuality.VideoSharp.Current != s.ImageQuality.VideoSharp.Default)
                {
                    s.ImageQuality.VideoSharp.Requested = (int) s.ImageQuality.VideoSharp.Default;
                    result = true;
                }

                if (s.ImageQuality.DotCrawl.Current != s.ImageQuality.DotCrawl.Default)
                {
                    s.ImageQuality.DotCrawl.Requested = (int) s.ImageQuality.DotCrawl.Default;
                    result = true;
                }
            }

            // True means at least one Requested now holds a default value and needs an Apply to
            // take effect.
            return result;
        }

        /// <summary>
        /// Only records the mode; the next Apply or ApplyTempSettings call is what uses it to pick
        /// Current or Requested.
        /// </summary>
        public override void Preview(ApplyMode currApplyMode)
        {
            applyMode = currApplyMode;
        }

        /// <summary>
        /// Shared pattern of the six private helpers: pick the value to write from the model
        /// according to applyMode, store it in the referenced structure field, then mirror it into
        /// Client.
        /// </summary>
        private void ApplyContrast(SDeviceTV s, ref int val)
        {
            try
            {
                // Under ApplyCurrent the committed Current value is written; under ApplyTemporary
                // the pending Requested value is. In any other mode val keeps whatever the
                // structure already held.
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.Contrast.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.Contrast.Requested;
                }

                // Client always ends equal to val, so after the call it matches the structure
                // field, whichever of the three paths set val.
                if (val != s.ImageQuality.Contrast.Client)
                {
                    s.ImageQuality.Contrast.Client = val;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged here and not rethrown, so callers such as Apply never see
                // a helper failure.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Same Current-or-Requested choice and Client sync as ApplyContrast, for saturation.
        /// </summary>
        private void ApplySaturation(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.Saturation.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.Saturation.Requested;
                }

                if (val != s.ImageQuality.Saturation.Client)
                {
                    s.ImageQuality.Saturation.Client = val;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Same pattern as ApplyContrast, for flicker removal; the model's FlickerRemoval maps to
        /// LumaFlickerRemoval in the structures.
        /// </summary>
        private void ApplyFlickerRemoval(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.FlickerRemoval.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.FlickerRemoval.Requested;
                }

                if (val != s.ImageQuality.FlickerRemoval.Client)
                {
                    s.ImageQuality.FlickerRemoval.Client = val;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Same pattern as ApplyContrast, for the composite sharpness filter; CompositeSharp maps
        /// to FilterControlComp in the structures.
        /// </summary>
        private void ApplyCompositeSharp(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.CompositeSharp.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.CompositeSharp.Requested;
                }

                if (val != s.ImageQuality.CompositeSharp.Client)
                {
                    s.ImageQuality.CompositeSharp.Client = val;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Same pattern as ApplyContrast, for the S-Video sharpness filter; VideoSharp maps to
        /// FilterControlSVideo in the structures.
        /// </summary>
        private void ApplySVideoSharp(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.VideoSharp.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.VideoSharp.Requested;
                }

                if (val != s.ImageQuality.VideoSharp.Client)
                {
                    s.ImageQuality.VideoSharp.Client = val;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Same pattern as ApplyContrast, for dot crawl.
        /// </summary>
        private void ApplyDotCrawl(SDeviceTV s, ref int val)
        {
            try
            {
                if (ApplyMode.ApplyCurrent == applyMode)
                {
                    val = s.ImageQuality.DotCrawl.Current;
                } // For temporary activate, we need to set the requested value
                else if (ApplyMode.ApplyTemporary == applyMode)
                {
                    val = s.ImageQuality.DotCrawl.Requested;
                }

                if (val != s.ImageQuality.DotCrawl.Client)
                {
                    s.ImageQuality.DotCrawl.Client = val;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }
    }
}
