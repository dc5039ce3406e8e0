/*
 * Declares two property classes over a List<ModeInfo> that share Value_SLSModeList as their value
 * type. SLSModeList_Property derives from the Foundation Immutable base and
 * SLSModeListWriteable_Property from the Writeable base. Their constructors only forward a name
 * and Tracking objects, a cousin or an old instance to the base and return its Secured holders
 * through out parameters.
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
    public sealed class SLSModeList_Property : Immutable<List<ModeInfo>, Value_SLSModeList>
    {
        internal SLSModeList_Property(string name, Tracking hasUpdated, out Secured<List<ModeInfo>, Value_SLSModeList> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal SLSModeList_Property(SLSModeList_Property cousin, out Secured<List<ModeInfo>, Value_SLSModeList> currentValue)
            : base(cousin, out currentValue)
        { }

        internal SLSModeList_Property(SLSModeList_Property old)
            : base(old)
        { }
    } // class Property

    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class SLSModeListWriteable_Property : Writeable<List<ModeInfo>, Value_SLSModeList>
    {
        /// <summary>
        /// Gets separate out holders for the current and the default value, which the immutable
        /// class above does not have.
        /// </summary>
        internal SLSModeListWriteable_Property(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<List<ModeInfo>, Value_SLSModeList> currentValue, out Secured<List<ModeInfo>, Value_SLSModeList> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        { }

        internal SLSModeListWriteable_Property(SLSModeListWriteable_Property cousin, out Secured<List<ModeInfo>, Value_SLSModeList> currentValue, out Secured<List<ModeInfo>, Value_SLSModeList> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        { }

        internal SLSModeListWriteable_Property(SLSModeListWriteable_Property old)
            : base(old)
        { }

        /// <summary>
        /// Returns true without looking at the argument, so every list this override is asked about
        /// passes, an empty or null one included.
        /// </summary>
        protected override bool Validate(List<ModeInfo> value)
        {
            return true;
        }
    } // class Property


} // namespace
