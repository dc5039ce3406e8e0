/*
 * Declares the property classes for layout cropping modes.
 * SLSLayoutCroppingModeEnumWriteable_Property wraps one SLSILayoutCroppingModeEnum in the
 * Foundation Writeable base, and SLSLayoutCroppingModeEnumListImmutable_Property wraps a list of
 * them in the Immutable base. Their constructors add no logic and pass a name and Tracking
 * objects, a cousin or an old instance straight to the base. The base returns the Secured current
 * holder and, for the writeable class, the default holder through out parameters.
 */
using VELVIVEX.CLI.Foundation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SLSLayoutCroppingModeEnumWriteable_Property : Writeable<SLSILayoutCroppingModeEnum, Value_SLSILayoutCroppingModeEnum>
    {
        /// <summary>
        /// Receives both a hasChanges and a hasUpdated Tracking object, while the list class below
        /// takes only hasUpdated.
        /// </summary>
        internal SLSLayoutCroppingModeEnumWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<SLSILayoutCroppingModeEnum, Value_SLSILayoutCroppingModeEnum> currentValue, out Secured<SLSILayoutCroppingModeEnum, Value_SLSILayoutCroppingModeEnum> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal SLSLayoutCroppingModeEnumWriteable_Property(SLSLayoutCroppingModeEnumWriteable_Property cousin, out Secured<SLSILayoutCroppingModeEnum, Value_SLSILayoutCroppingModeEnum> currentValue, out Secured<SLSILayoutCroppingModeEnum, Value_SLSILayoutCroppingModeEnum> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal SLSLayoutCroppingModeEnumWriteable_Property(SLSLayoutCroppingModeEnumWriteable_Property old)
            : base(old)
        { }

        /// <summary>
        /// Defers to Value_SLSILayoutCroppingModeEnum.TryValidate, so changing which cropping modes
        /// are allowed means changing that value type, not this class.
        /// </summary>
        protected override bool Validate(SLSILayoutCroppingModeEnum value)
        {
            return Value_SLSILayoutCroppingModeEnum.TryValidate(value);
        }
    } // class Property

    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SLSLayoutCroppingModeEnumListImmutable_Property : Immutable<List<SLSILayoutCroppingModeEnum>, Value_SLSILayoutCroppingModeEnumList>
    {
        internal SLSLayoutCroppingModeEnumListImmutable_Property(string name, Tracking hasUpdated, out Secured<List<SLSILayoutCroppingModeEnum>, Value_SLSILayoutCroppingModeEnumList> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal SLSLayoutCroppingModeEnumListImmutable_Property(SLSLayoutCroppingModeEnumListImmutable_Property cousin, out Secured<List<SLSILayoutCroppingModeEnum>, Value_SLSILayoutCroppingModeEnumList> currentValue)
            : base(cousin, out currentValue)
        { }

        internal SLSLayoutCroppingModeEnumListImmutable_Property(SLSLayoutCroppingModeEnumListImmutable_Property old)
            : base(old)
        { }
    } // class Property
}
