/*
 * A feature wrapping exactly one ForceCVDetection_Control. Each constructor lets the Feature base
 * set up usability first, since C# runs the base constructor before the body. It then builds the
 * control the same way (fresh, from a cousin, or from an old instance) and makes it the sole entry
 * of Writeables. The fresh route gives the feature and its control the same hasChanges and
 * hasUpdated trackers.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared 
{

    [ Serializable ]
    public sealed partial class ForceCVDetection_Feature
        : Feature
    {

        static ForceCVDetection_Feature()
        {
            MyName = "ForceCVDetection";
        }


        /// <summary>
        /// Usability comes out of the base call, while the control's current and default holders
        /// come out of the control's constructor.
        /// </summary>
        internal ForceCVDetection_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The same tracker objects go to the base and the control, so the control's changes
            // are recorded on the trackers the feature was given.
            Control = new ForceCVDetection_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

            // A one-element array: the control is the feature's only writeable.
            Writeables = new IWriteable[] {
                    Control
                };

        }


        internal ForceCVDetection_Feature(ForceCVDetection_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // The control is built from the cousin's own control, so cousin must not be null.
            Control = new ForceCVDetection_Control(cousin.Control, out currentValue, out defaultValue);

            Writeables = new IWriteable[] {
                    Control
                };

        }

        internal ForceCVDetection_Feature(ForceCVDetection_Feature old)
            : base(old)
        {
            // Builds the new control from the old feature's control, keeping the pairing between
            // the two.
            Control = new ForceCVDetection_Control(old.Control);

            Writeables = new IWriteable[] {
                    Control
                };

        }



    }

}
