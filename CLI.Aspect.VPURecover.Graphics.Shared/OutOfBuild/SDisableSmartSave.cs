/*
 * Builds a feature that holds one setting control of type SDisableSmartSave_Control, in one of
 * three ways: fresh from a name and change flags, from a cousin instance, or as a copy of an old
 * instance. Every constructor creates Control first and then makes it the sole entry of
 * _SProperties.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;

namespace       VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed partial class                 SDisableSmartSave : SFeature
    {
        static                                  SDisableSmartSave()
        {
            FeatureName = "DisableSmartSave";
        }
        /// <summary>
        /// The three _ED_ out values are filled by the control's constructor, and usability_ is
        /// filled by the base constructor.
        /// </summary>
        internal                                SDisableSmartSave(out _ED_ current_, out _ED_ default_, out _ED_ latest_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(name_, out usability_, hasChanges_, hasUpdated_)
        {
            Control = new SDisableSmartSave_Control(out current_, out default_, out latest_, hasChanges_, hasUpdated_, name_);
            // This comes after Control is assigned, so the array holds the new control rather than
            // null.
            _SProperties = new SProperty[] { Control };
        }

        internal                                SDisableSmartSave(out _ED_ current_, out _ED_ default_, out _ED_ latest_, out _Usability_ usability_, SDisableSmartSave cousin_)
            : base(out usability_, cousin_)
        {
            Control = new SDisableSmartSave_Control(out current_, out default_, out latest_, cousin_.Control);
            _SProperties = new SProperty[] { Control };
        }

        internal                                SDisableSmartSave(SDisableSmartSave old_)
            : base(old_)
        {
            Control = new SDisableSmartSave_Control(old_.Control);
            _SProperties = new SProperty[] { Control };
        }
    }
}
