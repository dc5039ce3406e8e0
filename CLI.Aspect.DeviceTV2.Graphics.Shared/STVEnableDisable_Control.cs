/*
 * Boolean setting control built on SPropertySetting_bool that adds one public Adjustable flag
 * beside the inherited value handling. Each constructor forwards to the matching base constructor,
 * then sets Adjustable.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    [Serializable]
    public sealed class STVEnableDisable_Control : SPropertySetting_bool
    {
        #region Variables

        /// <summary>
        /// Plain value field: it starts false on a fresh control and is copied, not shared, by the
        /// cousin and copy constructors. Changing it later on one instance leaves the other
        /// unchanged.
        /// </summary>
        public bool Adjustable;

        #endregion Variables

        #region Constructors/destructors

        internal STVEnableDisable_Control(out _bool_ current_, out _bool_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_) :
            base(out current_, out default_, hasChanges_, hasUpdated_, name_)
        {
            this.Adjustable = false;
        }

        internal STVEnableDisable_Control(out _bool_ current_, out _bool_ default_, STVEnableDisable_Control cousin_) :
            base(out current_, out default_, cousin_)
        {
            this.Adjustable = cousin_.Adjustable;
        }

        internal STVEnableDisable_Control(STVEnableDisable_Control old_) :
            base(old_)
        {
            this.Adjustable = old_.Adjustable;
        }

        #endregion Constructors/destructors
    }
}
