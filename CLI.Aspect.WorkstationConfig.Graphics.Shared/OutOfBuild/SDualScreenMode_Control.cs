/*
 * Defines the dual-screen-mode feature as an SFeature whose only property is a Disable/Enable
 * control built on SPropertySetting_DE. Each SDualScreenMode constructor builds its Control
 * through the matching SPropertySetting_DE constructor and then sets _SProperties to a one-element
 * array holding it. The constructors with out parameters return the Control's _C and _D value
 * objects to the caller. The cousin form shares those objects and _T with the cousin's Control,
 * while the copy form gives the new feature its own copies.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public sealed class SDualScreenMode_Control : SPropertySetting_DE
    {
        internal SDualScreenMode_Control(
            out DisableEnableValue C_,
            out DisableEnableValue D_,
            _boolean_ hasChanges_,
            _boolean_ hasUpdated_,
            String name_
            )
            : base(out C_, out D_, hasChanges_, hasUpdated_, name_)
        { }
        internal SDualScreenMode_Control(out DisableEnableValue C_, out DisableEnableValue D_, SDualScreenMode_Control cousin_)
            : base(out C_, out D_, cousin_)
        { }
        internal SDualScreenMode_Control(SDualScreenMode_Control old_)
            : base(old_)
        { }
    }
    [Serializable]
    public sealed class SDualScreenMode : SFeature
    {
        /// <summary>
        /// Passed both to the base feature and to the control as its name.
        /// </summary>
        const String FeatureName = "Dual Screen Mode";
        public SDualScreenMode_Control Control;
        public SDualScreenMode(
            out DisableEnableValue C,
            out DisableEnableValue D,
            out _bool_ available,
            out _bool_ supported,
            _boolean_ hasChanges,
            _boolean_ hasUpdated)
            : base(FeatureName, out available, out supported, hasChanges, hasUpdated)
        {
            Control = new SDualScreenMode_Control(out C, out D, hasChanges, hasUpdated, FeatureName);
            _SProperties = new SProperty[]
            {
                Control,
            };
        }
        public SDualScreenMode(out DisableEnableValue C, out DisableEnableValue D, out _bool_ available, out _bool_ supported, SDualScreenMode cousin)
            : base(out available, out supported, cousin)
        {
            Control = new SDualScreenMode_Control(out C, out D, cousin.Control);
            _SProperties = new SProperty[]
            {
                Control,
            };
        }
        public SDualScreenMode(SDualScreenMode old)
            : base(old)
        {
            Control = new SDualScreenMode_Control(old.Control);
            _SProperties = new SProperty[]
            {
                Control,
            };
        }
    }
}
