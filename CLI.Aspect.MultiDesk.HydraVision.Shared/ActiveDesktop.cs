using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared
{
    /// <summary>
    /// It contains all of the state required data/objects of the Writeable.
    /// </summary>
    [Serializable]
    public sealed class ActiveDesktop_Control : Writeable<int, Value_int>
    {
        /// <summary>
        /// Identifies this Writeable to its base class. The Feature that owns it is named
        /// "ActiveDesktop".
        /// </summary>
        public static readonly string MyName = "ActiveDesktop_Control";

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="currentValue">The current value object will be constructed during Writeable construction and returned.</param>
        /// <param name="defaultValue">The default value object will be constructed during Writeable construction and returned.</param>
        internal ActiveDesktop_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal ActiveDesktop_Control( ActiveDesktop_Control old) : base( old)
        {
            
        }

        /// <summary>
        /// It allows a query into if a value it wants to apply is good in this object.
        /// </summary>
        /// <param name="value">The value desired for validation</param>
        /// <returns>Returns true if the value is determined good.</returns>
        protected override bool Validate(int value)
        {            
            // Value_int is the only check. Nothing here limits the index to MaxDeskCount or to any
            // numbering base.
            return Value_int.TryValidate(value);
        }
    }

    /// <summary>
    /// It contains all of the feature objects used by the Aspect.
    /// </summary>
    [Serializable]
    public sealed class ActiveDesktop_Feature : Feature
    {
        /// <summary>
        /// Name of the Feature.
        /// </summary>
        public static readonly string MyName = "ActiveDesktop";

        /// <summary>
        /// ActiveDesktop_Control object instance for the Feature 
        /// </summary>
        public readonly ActiveDesktop_Control Control;

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// </summary>
        /// <param name="hasChanges">It is used to determine what objects have changes to be applied.</param>
        /// <param name="hasUpdated">It is used to determine what objects have been updated.</param>
        /// <param name="usability">The usability of this feature.</param>
        /// <param name="currentValue">The current value of this feature.</param>
        /// <param name="defaultValue">The default value of this feature.</param>
        internal ActiveDesktop_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(MyName, hasChanges, hasUpdated, out usability)
        {
            
            // Shares the aspect's Tracking objects, so switching desktops is recorded with all the
            // other changes.
            Control = new ActiveDesktop_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // The control must be listed here, or the base Feature will not see it.
            Writeables = new IWriteable[] { Control};
        }

        /// <summary>
        /// Constructor can only be called in this assembly/namespace
        /// Used during CloneClass function to duplicate objects with all of their settings based on the CloneClassTo function
        /// </summary>
        /// <param name="old">old is the object to be duplicated.</param>
        internal ActiveDesktop_Feature(ActiveDesktop_Feature old) : base(old)
        {           
            // The clone gets a separate control copied from old instead of sharing the source's
            // instance.
            Control = new ActiveDesktop_Control( old.Control);
            // The array is rebuilt so it refers to the clone's control.
            Writeables = new IWriteable[] { Control};
        }
    }
}
