using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    /// <summary>
    /// What the TV's controllers do alike with a value of the driver's TV data.
    /// </summary>
    public abstract partial class DeviceTV2SettingsController
    {
        /// <summary>
        /// The feature in the driver's settings, with no property of its own (read-only "_NA").
        /// </summary>
        protected static FeatureSetting[] NotApplicable(string featureName)
        {
            FeatureSetting[] features = new FeatureSetting[1];
            features[0].Name = featureName;
            features[0].PropertyList = new PropertySetting[1];
            features[0].PropertyList[0].ReadOnly.PropertyName = featureName + "_NA";
            return features;
        }

        /// <summary>
        /// A requested value the setting has not applied becomes current and goes into the TV data, flagged.
        /// </summary>
        protected static bool Commit(SPropertySetting_int setting, _int_ current, ref AdjustmentDataStruct data)
        {
            if (setting.Current == setting.Requested)
            {
                return false;
            }
            current.W = setting.Requested;
            data.CurrentValue = setting.Requested;
            data.Adjustable = true;
            return true;
        }

        /// <summary>
        /// The requested value while previewing, else the current one, into the TV data, flagged.
        /// </summary>
        protected void Show(SPropertySetting_int setting, ref AdjustmentDataStruct data)
        {
            data.CurrentValue = ApplyMode.ApplyTemporary == applyMode ? setting.Requested : setting.Current;
            data.Adjustable = true;
        }

        protected static bool Request(SPropertySetting_int setting, int value)
        {
            if (setting.Requested == value)
            {
                return false;
            }
            setting.Requested = value;
            return true;
        }
    }
}
