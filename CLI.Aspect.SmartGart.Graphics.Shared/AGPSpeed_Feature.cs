/*
 * Wraps the AGPSpeed control in a Feature named "AGPSpeed" and passes the same trackers to both.
 * That control is listed as the feature's only writeable. Its three constructors mirror the
 * control's: a fresh one that hands out every Secured holder, one built from a cousin and one
 * built from an old feature.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
    [Serializable]
    public sealed class AGPSpeed_Feature : Feature
    {
        public static readonly System.String MyName = "AGPSpeed";

        public AGPSpeed_Control Control;

        /// <summary>
        /// The caller receives the usability holder from the base class. From the control, in
        /// order, it receives the current, default, range, support and PRIRETIASmartService
        /// holders.
        /// </summary>
        public AGPSpeed_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<System.Int32, Value_int> currentValue, out Secured<System.Int32, Value_int> defaultValue, out Secured<System.Int32, Value_int> agpRange, out Secured<System.Int32, Value_int> agpSupport, out Secured<System.Int32, Value_int> priretiaSmartService)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new AGPSpeed_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue, out agpRange, out agpSupport, out priretiaSmartService);

            // Writeables is set only after Control is built, because setting it earlier would put
            // null into the array.
            Writeables = new IWriteable[] { Control };
        }

        public AGPSpeed_Feature(AGPSpeed_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<System.Int32, Value_int> currentValue, out Secured<System.Int32, Value_int> defaultValue, out Secured<System.Int32, Value_int> agpRange, out Secured<System.Int32, Value_int> agpSupport, out Secured<System.Int32, Value_int> priretiaSmartService)
            : base(cousin, out usability)
        {
            Control = new AGPSpeed_Control(cousin.Control, out currentValue, out defaultValue, out agpRange, out agpSupport, out priretiaSmartService);

            Writeables = new IWriteable[] { Control };
        }

        /// <summary>
        /// The copy path hands nothing out; the new control is built from the old feature's
        /// control.
        /// </summary>
        public AGPSpeed_Feature(AGPSpeed_Feature old)
            : base(old)
        {
            Control = new AGPSpeed_Control(old.Control);

            Writeables = new IWriteable[] { Control };
        }
    }
}
