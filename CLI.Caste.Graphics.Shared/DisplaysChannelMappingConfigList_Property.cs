namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using System.Collections.Generic;
    using Foundation;

    /// <summary>
    /// Concrete type class Property using custom Value object type
    /// </summary>
    [Serializable]
    public sealed class DisplaysChannelMappingConfigList_Property : Writeable<List<ChannelMappingConfig>, Value_DisplaysChannelMappingConfigList>
    {
        /// <summary>
        /// This is the name passed to the base constructor as the property's identity. Changing it
        /// changes how the property is named.
        /// </summary>
        public static readonly String MyName = "DisplaysChannelMappingConfig_Control";

        /// <summary>
        /// Create property with default name passing tracking objecst and value objects used for validation if need.
        /// Also pass out secured copy of default and current value objects for use in writeable operations.
        /// </summary>
        /// <param name="hasChanges">The has changes.</param>
        /// <param name="hasUpdated">The has updated.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="defaultValue">The default value.</param>
        internal DisplaysChannelMappingConfigList_Property(Tracking hasChanges, Tracking hasUpdated, out Secured<List<ChannelMappingConfig>, Value_DisplaysChannelMappingConfigList> currentValue, out Secured<List<ChannelMappingConfig>, Value_DisplaysChannelMappingConfigList> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Create clone of writable property using parent secured copy of default and current value objects passing new copies of tracking objects
        /// </summary>
        /// <param name="cousin">The <see cref="DisplaysChannelMappingConfigList_Property" /> instance containing the event data.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="defaultValue">The default value.</param>
        internal DisplaysChannelMappingConfigList_Property(DisplaysChannelMappingConfigList_Property cousin, out Secured<List<ChannelMappingConfig>, Value_DisplaysChannelMappingConfigList> currentValue, out Secured<List<ChannelMappingConfig>, Value_DisplaysChannelMappingConfigList> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Clone property instance with existing tracking and secured default/current value objects. Typically used when code needs to give
        /// get friend without allowning set operations.
        /// </summary>
        /// <param name="old">Old.</param>
        internal DisplaysChannelMappingConfigList_Property(DisplaysChannelMappingConfigList_Property old)
            : base(old)
        { }

        /// <summary>
        /// Validates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Boolean</returns>
        protected override Boolean Validate(List<ChannelMappingConfig> value)
        { return true ; }
    }
}
