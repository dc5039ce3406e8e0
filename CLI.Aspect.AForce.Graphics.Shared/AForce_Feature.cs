/*
 * Wraps one AForce_Control as a Feature and exposes it both by field and as the single entry of
 * the Writeables list. Each constructor mirrors a Control constructor (fresh, cousin-based or
 * copy) and passes the out handles on to the caller.
 */
namespace VELVIVEX.CLI.Aspect.AForce.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;

    [System.Serializable]
    public sealed class AForce_Feature : Feature
    {
        // Writeables
        public readonly AForce_Control Control;

        internal AForce_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The control shares the feature's change trackers and is named after it, so a feature
            // named aForce gets a control named aForce_Control.
            this.Control = new AForce_Control(hasChanges, hasUpdated, out currentValue, out defaultValue, MyName + "_Control");
            // WRITEABLES
            this.Writeables = new IWriteable[1];
            this.Writeables[0] = this.Control;
        }

        internal AForce_Feature(AForce_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
            : base(cousin, out usability)
        {
            // The cousin's own control seeds the new one, and its value handles return through the
            // out parameters.
            this.Control = new AForce_Control(cousin.Control, out currentValue, out defaultValue);
            // WRITEABLES
            this.Writeables = new IWriteable[1];
            this.Writeables[0] = this.Control;
        }

        internal AForce_Feature(AForce_Feature old)
            : base(old)
        {
            this.Control = new AForce_Control(old.Control);
            // WRITEABLES
            this.Writeables = new IWriteable[1];
            this.Writeables[0] = this.Control;
        }

    } // endclass AForce_Feature
}
