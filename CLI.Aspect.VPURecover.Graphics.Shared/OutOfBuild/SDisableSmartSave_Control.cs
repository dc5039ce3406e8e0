/*
 * Setting control for the DisableSmartSave feature that adds no state of its own: each of its
 * three constructors hands its arguments straight to SPropertySetting_ED, whether the control is
 * built fresh, from a cousin control or as a copy of an old one.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using VELVIVEX.CLI.Foundation;
using LOG.Foundation;

namespace       VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class                         SDisableSmartSave_Control : SPropertySetting_ED
    {
        internal                                SDisableSmartSave_Control(out _ED_ current_, out _ED_ default_, out _ED_ latest_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
            : base(out current_, out default_, out latest_, hasChanges_, hasUpdated_, name_)
        {
        }

        /// <summary>
        /// The current, default and latest out values are assigned by the base constructor.
        /// </summary>
        internal                                SDisableSmartSave_Control(out _ED_ current_, out _ED_ default_, out _ED_ latest_, SDisableSmartSave_Control cousin_)
            : base(out current_, out default_, out latest_, cousin_)
        {
        }

        internal                                SDisableSmartSave_Control(SDisableSmartSave_Control old_)
            : base(old_)
        {
        }
    }
}
