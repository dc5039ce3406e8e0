namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using Foundation;

    /// <summary>
    /// Concrete type class Property using custom Value object type
    /// </summary>
    [Serializable]
    public sealed class DisplaysAudioConfigList_Property : Immutable<List<DisplayAudioConfig>, Value_DisplaysAudioConfigList>
    {
        /// <summary>
        /// Exposed as a constant and not passed to the base; callers supply the name to the
        /// constructor.
        /// </summary>
        public static readonly String MyName = "DisplaysAudioConfigList_Property";

        /// <summary>
        /// Create property with default name passing tracking objecst and value objects used for validation if need.
        /// Also pass out secured copy of current value objects for use in changing operations.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="hasUpdated">The has updated.</param>
        /// <param name="currentValue">The current value.</param>
        internal DisplaysAudioConfigList_Property(String name, Tracking hasUpdated, out Secured<List<DisplayAudioConfig>, Value_DisplaysAudioConfigList> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        /// <summary>
        /// Create clone of immutable property using parent secured copy of current value objects passing new copies of has tracking objects
        /// </summary>
        /// <param name="cousin">The <see cref="DisplaysAudioConfigList_Property" /> instance containing the event data.</param>
        /// <param name="currentValue">The current value.</param>
        internal DisplaysAudioConfigList_Property(DisplaysAudioConfigList_Property cousin, out Secured<List<DisplayAudioConfig>, Value_DisplaysAudioConfigList> currentValue)
            : base(cousin, out currentValue)
        { }

        /// <summary>
        /// Clone current object instance with existing tracking and secured value objects. Typically used when code needs to give
        /// get friend without allowning set operations.
        /// </summary>
        /// <param name="old">Old.</param>
        internal DisplaysAudioConfigList_Property(DisplaysAudioConfigList_Property old)
            : base(old)
        { }
    }
}
