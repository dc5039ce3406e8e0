using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared
{
    /// <summary>
    /// It contains all of the state required data/objects of the Writeable.
    /// </summary>
    [Serializable]
    public sealed class State_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Identifies this Writeable to its base class. The Feature that owns it is named "State".
        /// </summary>
        public static readonly string MyName = "State_Control";

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="currentValue">The current value object will be constructed during Writeable construction and returned.</param>
        /// <param name="defaultValue">The default value object will be constructed during Writeable construction and returned.</param>
        internal State_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal State_Control( State_Control old) : base( old)
        {
            
        }

        /// <summary>
        /// It allows a query into if a value it wants to apply is good in this object.
        /// </summary>
        /// <param name="value">The value desired for validation</param>
        /// <returns>Returns true if the value is determined good.</returns>
        protected override bool Validate(int value)
        {            
            // Only the general int check in Value_int applies here. Nothing limits the value to
            // the members of Desktop_States.
            return Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// It contains all of the feature objects used by the Aspect.
    /// </summary>
    [Serializable]
    public sealed class State_Feature : Feature
    {
        /// <summary>
        /// Name of the Feature.
        /// </summary>
        public static readonly string MyName = "State";

        /// <summary>
        /// State_Control object instance for the Feature 
        /// </summary>
        public readonly State_Control Control;

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="usability">The usability of this feature.</param>
        /// <param name="currentValue">The current value of this feature.</param>
        /// <param name="defaultValue">The default value of this feature.</param>
        internal State_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            
            // Shares the aspect's Tracking objects, so a change to the state is flagged in the
            // same place as changes to the other features.
            Control = new State_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Every control must appear in Writeables, or the base Feature will not see it.
            Writeables = new IWriteable[] { Control};
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal State_Feature(State_Feature old) : base(old)
        {           
            // A new control is copied from old, so edits to the clone never reach the source
            // object.
            Control = new State_Control( old.Control);
            // Rebuilt so the array refers to the clone's own control and not to the source's.
            Writeables = new IWriteable[] { Control};
        }
    }
}
