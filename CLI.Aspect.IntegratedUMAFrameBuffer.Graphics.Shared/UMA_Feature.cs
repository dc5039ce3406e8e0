/*
 * Defines the UMA feature, which wraps exactly one UMA_Control. Its constructors mirror the
 * aspect's fresh, cousin and copy paths, and each one passes the matching control constructor its
 * outputs. Each constructor ends by setting Writeables to a one-element array holding that
 * control.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.IntegratedUMAFrameBuffer.Graphics.Shared
{
    [Serializable]
    public sealed partial class UMA_Feature : Feature
    {
        public static readonly string MyName;
        public readonly UMA_Control Control;
        static UMA_Feature()
        {
            MyName = "UMA";
        }

        internal UMA_Feature(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(name, hasChanges, hasUpdated, out usability)
        {
            // The feature and its control share one name and one pair of trackers; currentValue
            // and defaultValue are filled by the control's constructor.
            Control = new UMA_Control(name, hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Writeables must be set after Control exists, since the array holds that instance.
            Writeables = new IWriteable[1] { Control };
        }

        internal UMA_Feature(UMA_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
            : base(cousin, out usability)
        {
            Control = new UMA_Control(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[1] { Control };
        }

        internal UMA_Feature(UMA_Feature old)
            : base(old)
        {
            Control = new UMA_Control(old.Control);
            Writeables = new IWriteable[1] { Control };
        }
    }
}
