/*
 * Holds one custom display mode as a base size, a chosen size and a refresh rate; an instance
 * starts zeroed or as a copy of another's five fields.
 */
namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public sealed class CustomModeInfo
    {
        public uint BaseModeWidth;
        public uint BaseModeHeight;
        public uint ModeWidth;
        public uint ModeHeight;
        public uint RefreshRate;

        public CustomModeInfo()
        {
            this.BaseModeHeight = this.BaseModeWidth = this.ModeHeight = this.ModeWidth = this.RefreshRate = 0;
        }

        public CustomModeInfo(CustomModeInfo mode)
        {
            Clone(mode);
        }

        /// <summary>
        /// Overwrites all five fields in place from mode, which therefore must not be null.
        /// </summary>
        public void Clone(CustomModeInfo mode)
        {
            this.BaseModeHeight = mode.BaseModeHeight;
            this.BaseModeWidth = mode.BaseModeWidth;
            this.ModeHeight = mode.ModeHeight;
            this.ModeWidth = mode.ModeWidth;
            this.RefreshRate = mode.RefreshRate;
        }
    }
}
