/*
 * Moves the TV's six image quality settings between the driver's TV data and the aspect's state.
 * Parse copies each driver adjustment record into the value handles the aspect shares through
 * SettingsControllerArgs. Apply and ApplyTempSettings write values back into a TV data struct that
 * the runtime then sends to the driver. Reset and Factory set the requested values back to current
 * or to default. All these methods handle the same six settings in the same order, so adding a
 * setting means changing Parse, Apply, ApplyTempSettings and Settings together.
 */
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// The TV's image quality: contrast, saturation, flicker removal, composite and S-video sharpness and dot crawl,
    /// each one value of the driver's TV data with its range.
    /// </summary>
    internal sealed class ImageQualitySettingsController : DeviceTV2SettingsController
    {
        public ImageQualitySettingsController(SettingsControllerArgs settingsControllerArgs_)
            : base(settingsControllerArgs_)
        {
        }

        /// <summary>
        /// Returns whatever NotApplicable gives for the image quality feature's core name. The
        /// runtime gathers these results into the list it hands to the driver's settings query.
        /// </summary>
        public override FeatureSetting[] Make(SDeviceTV2 sDeviceTV2_)
        {
            return NotApplicable(sDeviceTV2_.ImageQuality.CoreName);
        }

        /// <summary>
        /// The runtime calls this only after the driver returned TV data. Each Read fills one
        /// setting's current value, default, range, step and adjustable flag from its driver
        /// record, so the ranges in the state always follow what the driver reports.
        /// </summary>
        public override void Parse(SDeviceTV2 sDeviceTV2_, TV2InfoStruct tvInfo_)
        {
            SettingsControllerArgs a = SettingsControllerArgs;
            Read(tvInfo_.Contrast, a.Contrast_Current, a.Contrast_Default, a.ContrastMaxValue, a.ContrastMinValue, a.ContrastStep, a.ContrastAdjustable);
            Read(tvInfo_.Saturation, a.SaturationImageQuality_Current, a.SaturationImageQuality_Default, a.SaturationImageQualityMaxValue, a.SaturationImageQualityMinValue, a.SaturationImageQualityStep, a.SaturationImageQualityAdjustable);
            Read(tvInfo_.LumaFlickerRemoval, a.FlickerRemoval_Current, a.FlickerRemoval_Default, a.FlickerRemovalMaxValue, a.FlickerRemovalMinValue, a.FlickerRemovalStep, a.FlickerRemovalAdjustable);
            Read(tvInfo_.FilterControlComp, a.CompositeSharp_Current, a.CompositeSharp_Default, a.CompositeSharpMaxValue, a.CompositeSharpMinValue, a.CompositeSharpStep, a.CompositeSharpAdjustable);
            Read(tvInfo_.FilterControlSVideo, a.VideoSharp_Current, a.VideoSharp_Default, a.VideoSharpMaxValue, a.VideoSharpMinValue, a.VideoSharpStep, a.VideoSharpAdjustable);
            Read(tvInfo_.DotCrawl, a.DotCrawl_Current, a.DotCrawl_Default, a.DotCrawlMaxValue, a.DotCrawlMinValue, a.DotCrawlStep, a.DotCrawlAdjustable);
        }

        /// <summary>
        /// data arrives by value, so the writes go only through the W member of each handle and
        /// nothing flows back into the driver record.
        /// </summary>
        private static void Read(AdjustmentDataStruct data, _int_ current, _int_ defaultValue, _int_ max, _int_ min, _int_ step, _bool_ adjustable)
        {
            current.W = data.CurrentValue;
            defaultValue.W = data.DefaultValue;
            max.W = data.MaxValue;
            min.W = data.MinValue;
            step.W = data.Step;
            adjustable.W = data.Adjustable;
        }

        /// <summary>
        /// |= is used instead of || so every Commit runs even after an earlier one reports a
        /// change. Each Commit writes its own field of the shared TV data, and the result tells the
        /// runtime whether to send that data.
        /// </summary>
        public override bool Apply(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            SImageQuality q = sDeviceTV2_.ImageQuality;
            SettingsControllerArgs a = SettingsControllerArgs;
            bool changed = Commit(q.Contrast, a.Contrast_Current, ref tvInfo_.Contrast);
            changed |= Commit(q.Saturation, a.SaturationImageQuality_Current, ref tvInfo_.Saturation);
            changed |= Commit(q.FlickerRemoval, a.FlickerRemoval_Current, ref tvInfo_.LumaFlickerRemoval);
            changed |= Commit(q.CompositeSharp, a.CompositeSharp_Current, ref tvInfo_.FilterControlComp);
            changed |= Commit(q.VideoSharp, a.VideoSharp_Current, ref tvInfo_.FilterControlSVideo);
            changed |= Commit(q.DotCrawl, a.DotCrawl_Current, ref tvInfo_.DotCrawl);
            return changed;
        }

        /// <summary>
        /// Covers the same six fields as Apply but returns no change result. The runtime always
        /// calls Preview just before this, so applyMode is already set for these calls.
        /// </summary>
        public override void ApplyTempSettings(SDeviceTV2 sDeviceTV2_, ref TV2InfoStruct tvInfo_)
        {
            SImageQuality q = sDeviceTV2_.ImageQuality;
            Show(q.Contrast, ref tvInfo_.Contrast);
            Show(q.Saturation, ref tvInfo_.Saturation);
            Show(q.FlickerRemoval, ref tvInfo_.LumaFlickerRemoval);
            Show(q.CompositeSharp, ref tvInfo_.FilterControlComp);
            Show(q.VideoSharp, ref tvInfo_.FilterControlSVideo);
            Show(q.DotCrawl, ref tvInfo_.DotCrawl);
        }

        /// <summary>
        /// Requests each setting's current value as its new requested value. Returns true if any
        /// Request call reported true; the runtime uses that to raise HasChanges.
        /// </summary>
        public override bool Reset(SDeviceTV2 sDeviceTV2_)
        {
            bool reset = false;
            foreach (STVImageQuality_Control setting in Settings(sDeviceTV2_))
            {
                reset |= Request(setting, setting.Current);
            }
            return reset;
        }

        /// <summary>
        /// Same as Reset but requests each default value, so a true result means at least one
        /// request moved to its factory value.
        /// </summary>
        public override bool Factory(SDeviceTV2 sDeviceTV2_)
        {
            bool factory = false;
            foreach (STVImageQuality_Control setting in Settings(sDeviceTV2_))
            {
                factory |= Request(setting, setting.Default);
            }
            return factory;
        }

        /// <summary>
        /// Builds a new array on each call, in the same order as Parse and Apply.
        /// </summary>
        private static STVImageQuality_Control[] Settings(SDeviceTV2 s)
        {
            SImageQuality q = s.ImageQuality;
            return new[] { q.Contrast, q.Saturation, q.FlickerRemoval, q.CompositeSharp, q.VideoSharp, q.DotCrawl };
        }

        /// <summary>
        /// Only records the mode; nothing is sent to the TV here.
        /// </summary>
        public override void Preview(ApplyMode currApplyMode_)
        {
            applyMode = currApplyMode_;
        }
    }
}
