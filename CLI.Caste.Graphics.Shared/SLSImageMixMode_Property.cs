/*
 * Declares two property classes for image mix modes built on the Foundation base classes: a
 * writeable one holding a single SLSImageMixModeTypeEnum and an immutable one holding a list of
 * them. Each has three internal constructors that only forward to the base: one from a name and
 * Tracking objects, one from a cousin property, and one from an old instance. The first two hand
 * the base's Secured holders back through out parameters.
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
    public sealed class SLSImageMixModeTypeEnumWriteable_Property : Writeable<SLSImageMixModeTypeEnum, Value_SLSImageMixModeTypeEnum>
    {
        internal SLSImageMixModeTypeEnumWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<SLSImageMixModeTypeEnum, Value_SLSImageMixModeTypeEnum> currentValue, out Secured<SLSImageMixModeTypeEnum, Value_SLSImageMixModeTypeEnum> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal SLSImageMixModeTypeEnumWriteable_Property(SLSImageMixModeTypeEnumWriteable_Property cousin, out Secured<SLSImageMixModeTypeEnum, Value_SLSImageMixModeTypeEnum> currentValue, out Secured<SLSImageMixModeTypeEnum, Value_SLSImageMixModeTypeEnum> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal SLSImageMixModeTypeEnumWriteable_Property(SLSImageMixModeTypeEnumWriteable_Property old)
            : base(old)
        { }

        /// <summary>
        /// Accepts a value exactly when Value_SLSImageMixModeTypeEnum.TryValidate does, so the rule
        /// for allowed mix modes lives in that value type and is shared with it.
        /// </summary>
        protected override bool Validate(SLSImageMixModeTypeEnum value)
        {
            return Value_SLSImageMixModeTypeEnum.TryValidate(value);
        }
    } // class Property

    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SLSImageMixModeTypeEnumList_Property : Immutable<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList>
    {
        /// <summary>
        /// Unlike the writeable class, it takes no hasChanges tracker and returns only a current
        /// value holder, with no default.
        /// </summary>
        internal SLSImageMixModeTypeEnumList_Property(string name, Tracking hasUpdated, out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal SLSImageMixModeTypeEnumList_Property(SLSImageMixModeTypeEnumList_Property cousin, out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> currentValue)
            : base(cousin, out currentValue)
        { }

        internal SLSImageMixModeTypeEnumList_Property(SLSImageMixModeTypeEnumList_Property old)
            : base(old)
        { }
    } // class Property
} // namespace
