using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared
{
    /// <summary>
    /// It contains all of the state required data/objects of the Writeable.
    /// </summary>
    [Serializable]
    public sealed class Name_Control : Writeable<string, Value_string>
    {
        /// <summary>
        /// Identifies this Writeable to its base class. The Feature that owns it is named "Name",
        /// without the _Control suffix.
        /// </summary>
        public static readonly string MyName = "Name_Control";

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="currentValue">The current value object will be constructed during Writeable construction and returned.</param>
        /// <param name="defaultValue">The default value object will be constructed during Writeable construction and returned.</param>
        internal Name_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal Name_Control( Name_Control old) : base( old)
        {
            
        }

        /// <summary>
        /// It allows a query into if a value it wants to apply is good in this object.
        /// </summary>
        /// <param name="value">The value desired for validation</param>
        /// <returns>Returns true if the value is determined good.</returns>
        protected override bool Validate(string value)
        {            
            // Acceptance is left wholly to Value_string, so this control adds no rule of its own
            // on length, emptiness or content.
            return Value_string.TryValidate(value);
        }
    }

    /// <summary>
    /// It contains all of the feature objects used by the Aspect.
    /// </summary>
    [Serializable]
    public sealed class Name_Feature : Feature
    {
        /// <summary>
        /// Name of the Feature.
        /// </summary>
        public static readonly string MyName = "Name";

        /// <summary>
        /// Name_Control object instance for the Feature 
        /// </summary>
        public readonly Name_Control Control;

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="usability">The usability of this feature.</param>
        /// <param name="currentValue">The current value of this feature.</param>
        /// <param name="defaultValue">The default value of this feature.</param>
        internal Name_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            
            // The control gets the same Tracking objects as the feature. A change to the name is
            // then recorded in the tracking of the whole aspect, not in a separate copy.
            Control = new Name_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Writeables must list every control that the feature owns. A control left out of this
            // array is left out of whatever the base Feature does to its Writeables.
            Writeables = new IWriteable[] { Control};
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal Name_Feature(Name_Feature old) : base(old)
        {           
            // The clone gets its own control built from the old one, so the copy and the source do
            // not share a control instance.
            Control = new Name_Control( old.Control);
            // The array is rebuilt so that it points at the new control. Copying it from old would
            // point the clone at the source's control.
            Writeables = new IWriteable[] { Control};
        }
    }
}
