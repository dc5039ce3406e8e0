/*
 * Wraps a single BlackAndWhite_Control in a feature named "BlackAndWhite". Each constructor first
 * lets the base Feature set up usability (fresh, from a cousin, or copied from old). It then
 * builds the matching control from the same source and makes it the one entry of Writeables, so
 * code walking Writeables reaches exactly this control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class BlackAndWhite_Feature : Feature
    {
        public static readonly string MyName = "BlackAndWhite";

        public readonly BlackAndWhite_Control Control;
        #region Constructors
        internal BlackAndWhite_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
                    out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // Passing the feature's own trackers means the feature and its control share the same
            // Tracking objects.
            Control = new BlackAndWhite_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        internal BlackAndWhite_Feature(BlackAndWhite_Feature cousin, out Secured<Usability, Value_Usability> usability,
                                     out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out usability)
        {
            Control = new BlackAndWhite_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }
        internal BlackAndWhite_Feature(BlackAndWhite_Feature old)
            : base(old)
        {
            Control = new BlackAndWhite_Control(old.Control);
            Writeables = new IWriteable[] { Control };
        }
        #endregion
    }
}
