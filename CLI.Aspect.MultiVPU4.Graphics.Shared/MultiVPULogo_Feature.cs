/*
 * Exposes one writable boolean control as a named feature and offers three ways to build it: from
 * tracking objects, from a serialization cousin, or as a duplicate of an existing instance. Each
 * constructor first builds Control and then sets Writeables to an array with Control as its single
 * entry. The first two constructors return the usability, current-value and default-value holders
 * to the caller through out parameters.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared
{
    /// <summary>
    /// Provides the public messages for interacting with the
    /// 'MultiVPU Logo' aspect for Graphics requirements
    /// </summary>
    [Serializable]
    public sealed class MultiVPULogo_Feature : Feature
    {
        /// <summary>Feature name</summary>
        static public readonly string MyName = "DisplayCrossfireLogo";

        /// <summary>How to interface with the aspect's control</summary>
        public readonly BooleanWriteableProperty Control;

        #region Construct

        /// <summary>Creation</summary>
        internal MultiVPULogo_Feature
        (
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
        : base(MyName, hasChanges, hasUpdated, out usability)
        {
            Control = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);
            // Control must be assigned before this line, because the array keeps the reference
            // Control holds at this point.
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>For Serialization</summary>
        internal MultiVPULogo_Feature
        (
            MultiVPULogo_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> currentValue,
            out Secured<bool, Value_bool> defaultValue
        )
        : base(cousin, out usability)
        {
            // The out holders pass straight through, so the caller receives the new property's
            // current and default holders.
            Control = new BooleanWriteableProperty(cousin.Control, out currentValue, out defaultValue);
            Writeables = new IWriteable[] { Control };
        }

        /// <summary>Duplication</summary>
        internal MultiVPULogo_Feature(MultiVPULogo_Feature old)
        : base(old)
        {
            // Unlike the other two constructors, duplication returns no out holders to the caller.
            Control = new BooleanWriteableProperty(old.Control);
            Writeables = new IWriteable[] { Control };
        }

        #endregion
    }
}
