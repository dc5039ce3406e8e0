/*
 * Defines the on/off switch for flesh tone as a bool Writeable whose current and default holders
 * live in the base class. The three constructors build it from a name and shared trackers, from a
 * cousin control, or as a copy of an old one. All of them hand the work to the matching base
 * constructor.
 */
using System;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared
{
    /// <summary>
    /// Secured tuple defining a Enable Flesh Tone Control item implemented by internal Writeable class
    /// </summary>
    [Serializable]
    public sealed class SEnableFleshTone_Control : Foundation.Writeable<bool, Foundation.Value_bool>
    {

        #region Constructors

        /// <summary>
        /// Base creates the current and default holders and returns them through the out
        /// parameters.
        /// </summary>
        public SEnableFleshTone_Control(out Foundation.Secured<bool, Foundation.Value_bool> currentValue, out Foundation.Secured<bool, Foundation.Value_bool> defaultValue, Foundation.Tracking hasChanges, Foundation.Tracking hasUpdated, String nameControl)
           : base(nameControl, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        public SEnableFleshTone_Control(out Foundation.Secured<bool, Foundation.Value_bool> currentValue, out Foundation.Secured<bool, Foundation.Value_bool> defaultValue, SEnableFleshTone_Control cousin)
           : base(cousin, out currentValue, out defaultValue)
        {
        }

        public SEnableFleshTone_Control(SEnableFleshTone_Control old)
            : base(old)
        {
        }
        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Acceptance is left entirely to Value_bool.TryValidate.
        /// </summary>
        protected override bool Validate(bool value) { return Foundation.Value_bool.TryValidate(value); }

        #endregion Overrides
    }
}
