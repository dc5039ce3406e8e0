/*
 * Groups a true white level control and its enable switch into one Feature named TrueWhite. Each
 * constructor builds both controls and then lists them, level first, in the Writeables array held
 * by the Feature base. The first constructor creates them from shared change and update trackers
 * and returns every value holder through out parameters. The cousin constructor builds each
 * control from the matching control of another feature, and the copy constructor copies each
 * control with its own copy constructor.
 */
using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Secured tuple defining a Feature item implemented by internal Writeable class
    /// </summary>
    [Serializable]
    public sealed class SMMTrueWhiteFeature : Foundation.Feature
    {
        #region Constructors

        public SMMTrueWhiteFeature(out Foundation.Secured<int, Foundation.Value_int> trueWhiteCurrent, out Foundation.Secured<int, Foundation.Value_int> trueWhiteDefault, out Foundation.Secured<bool, Foundation.Value_bool> enableTrueWhiteCurrent, out Foundation.Secured<bool, Foundation.Value_bool> enableTrueWhiteDefault, out Foundation.Secured<int, Foundation.Value_int> trueWhiteMinValue, out Foundation.Secured<int, Foundation.Value_int> trueWhiteMaxValue, out Foundation.Secured<int, Foundation.Value_int> trueWhiteStep, out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability, Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated)
           : base(SMMTrueWhiteFeature.FeatureName, hasChanges, hasUpdated, out usability)
        {

            // Both controls share the feature's hasChanges and hasUpdated trackers and take their
            // names from the constants below; these two calls assign every remaining out
            // parameter.
            this.trueWhiteCtrl = new STrueWhite_Control(out trueWhiteCurrent, out trueWhiteDefault, out trueWhiteMinValue, out trueWhiteMaxValue, out trueWhiteStep, hasChanges, hasUpdated, SMMTrueWhiteFeature.TrueWhite_TrueWhiteControl);
            this.enableTrueWhiteCtrl = new SEnableTrueWhite_Control(out enableTrueWhiteCurrent, out enableTrueWhiteDefault, hasChanges, hasUpdated, SMMTrueWhiteFeature.TrueWhite_EnableTrueWhiteControl);

            // Built only after both controls exist; creating the array earlier would store null
            // entries.
            this.Writeables = new Foundation.IWriteable[]{
                this.trueWhiteCtrl,
                this.enableTrueWhiteCtrl
            };
        }

        public SMMTrueWhiteFeature(out Foundation.Secured<int, Foundation.Value_int> trueWhiteCurrent, out Foundation.Secured<int, Foundation.Value_int> trueWhiteDefault, out Foundation.Secured<bool, Foundation.Value_bool> enableTrueWhiteCurrent, out Foundation.Secured<bool, Foundation.Value_bool> enableTrueWhiteDefault, out Foundation.Secured<int, Foundation.Value_int> trueWhiteMinValue, out Foundation.Secured<int, Foundation.Value_int> trueWhiteMaxValue, out Foundation.Secured<int, Foundation.Value_int> trueWhiteStep, out Foundation.Secured<Foundation.Usability, Foundation.Value_Usability> usability, SMMTrueWhiteFeature cousin)
           : base(cousin, out usability)
        {
            // Each control is built from the matching control of cousin, so cousin must already be
            // fully constructed.
            this.trueWhiteCtrl = new STrueWhite_Control(out trueWhiteCurrent, out trueWhiteDefault, out trueWhiteMinValue, out trueWhiteMaxValue, out trueWhiteStep, cousin.trueWhiteCtrl);
            this.enableTrueWhiteCtrl = new SEnableTrueWhite_Control(out enableTrueWhiteCurrent, out enableTrueWhiteDefault, cousin.enableTrueWhiteCtrl);

            this.Writeables = new Foundation.IWriteable[]{
                this.trueWhiteCtrl,
                this.enableTrueWhiteCtrl
            };
        }

        public SMMTrueWhiteFeature(SMMTrueWhiteFeature old)
            : base(old)
        {
            // The copy needs no out parameters; each control copies itself from old's control.
            this.trueWhiteCtrl = new STrueWhite_Control(old.trueWhiteCtrl);
            this.enableTrueWhiteCtrl = new SEnableTrueWhite_Control(old.enableTrueWhiteCtrl);

            this.Writeables = new Foundation.IWriteable[]{
                this.trueWhiteCtrl,
                this.enableTrueWhiteCtrl
            };
        }
        #endregion Constructors

        #region Constants
        /// <summary>
        /// Control names are the feature name, an underscore and the control's own name, as in
        /// TrueWhite_EnableTrueWhite.
        /// </summary>
        private const string FeatureName = "TrueWhite";
        private const string TrueWhite_TrueWhiteControl = "TrueWhite_TrueWhite";
        private const string TrueWhite_EnableTrueWhiteControl = "TrueWhite_EnableTrueWhite";
        #endregion Constants

        /// <summary>
        /// Set once in every constructor; the same instances are the ones listed in Writeables.
        /// </summary>
        public readonly STrueWhite_Control trueWhiteCtrl;
        public readonly SEnableTrueWhite_Control enableTrueWhiteCtrl;
    }
}
