namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using System;
    using Foundation;

    /// <summary>
    /// Concrete type class Property using custom Value object type
    /// </summary>
    [Serializable]
    public sealed class AudioChannelMappingConfigApplyType_Property : Writeable<AudioChannelMappingConfigApplyType, Value_AudioChannelMappingConfigApplyType>
    {
        /// <summary>
        /// Used as the fixed property name passed to the base constructor.
        /// </summary>
        public static readonly String MyName = "AudioChannelMappingConfigApplyType_Property";

        /// <summary>
        /// Create property with default name passing tracking objecst and value objects used for validation if need.
        /// Also pass out secured copy of default and current value objects for use in writeable operations.
        /// </summary>
        /// <param name="hasChanges">The has changes.</param>
        /// <param name="hasUpdated">The has updated.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="defaultValue">The default value.</param>
        public AudioChannelMappingConfigApplyType_Property(Tracking hasChanges, Tracking hasUpdated, out Secured<AudioChannelMappingConfigApplyType, Value_AudioChannelMappingConfigApplyType> currentValue, out Secured<AudioChannelMappingConfigApplyType, Value_AudioChannelMappingConfigApplyType> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Create clone of writable property using parent secured copy of default and current value objects passing new copies of tracking objects
        /// </summary>
        /// <param name="cousin">The <see cref="AudioChannelMappingConfigApplyType_Property" /> instance containing the event data.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="defaultValue">The default value.</param>
        public AudioChannelMappingConfigApplyType_Property(AudioChannelMappingConfigApplyType_Property cousin, out Secured<AudioChannelMappingConfigApplyType, Value_AudioChannelMappingConfigApplyType> currentValue, out Secured<AudioChannelMappingConfigApplyType, Value_AudioChannelMappingConfigApplyType> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        /// <summary>
        /// Clone property instance with existing tracking and secured default/current value objects. Typically used when code needs to give
        /// get friend without allowning set operations.
        /// </summary>
        /// <param name="old">Old.</param>
        public AudioChannelMappingConfigApplyType_Property(AudioChannelMappingConfigApplyType_Property old)
            : base(old)
        { }

        /// <summary>
        /// Validates the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns>Boolean</returns>
        protected override Boolean Validate(AudioChannelMappingConfigApplyType value)
        { return Value_AudioChannelMappingConfigApplyType.TryValidate(value); }
    }
}
