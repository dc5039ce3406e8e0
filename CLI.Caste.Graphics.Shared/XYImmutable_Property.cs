/*
 * Declares XYImmutable_Property, which places an XY value, described by Value_XY, in the
 * Foundation Immutable base. Its three internal constructors build from a name and hasUpdated
 * tracker, from a cousin, or from an old instance, and add no logic of their own.
 */
using VELVIVEX.CLI.Foundation;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public sealed class XYImmutable_Property : Immutable<XY, Value_XY>
    {
        internal XYImmutable_Property(string name, Tracking hasUpdated, out Secured<XY, Value_XY> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal XYImmutable_Property(XYImmutable_Property cousin, out Secured<XY, Value_XY> currentValue)
            : base(cousin, out currentValue)
        { }

        internal XYImmutable_Property(XYImmutable_Property old)
            : base(old)
        { }
    } // class Property
} // namespace
