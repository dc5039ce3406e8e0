/*
 * Defines the data passed into and out of the custom format dialog. ModeType lists fixed modes,
 * and CustomModeInfo holds a custom width, height and refresh rate next to the size of its base
 * mode. CustomFormatSelectionDialogArgs carries the validator, the current mode, the minimum size
 * and the registry prefixes.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private
{
    public enum ModeType
    {
        m720p60 = 0,
        m720p50,
        m1080i30,
        m1080i25,
        m1080p60,
        m1080p24,
        m1080p30,
        m1080p25,
        m1080p50,

        /// <summary>
        /// Comes after the nine listed modes, so its value is 9 because the values count up from 0.
        /// </summary>
        mNotSupported
    }

    public struct CustomModeInfo
    {
        public int BaseModeWidth;
        public int BaseModeHeight;

        public int ModeWidth;
        public int ModeHeight;
        public int RefreshRate;


        /// <summary>
        /// A struct constructor must assign every field before it calls an instance method, so the
        /// fields are zeroed before Clone copies them.
        /// </summary>
        public CustomModeInfo(CustomModeInfo mode)
        {
            BaseModeHeight = 0;
            BaseModeWidth = 0;
            ModeWidth = 0;
            ModeHeight = 0;
            RefreshRate = 0;

            Clone(mode);
        }

        public void Clone(CustomModeInfo mode)
        {
            BaseModeHeight = mode.BaseModeHeight;
            BaseModeWidth = mode.BaseModeWidth;
            ModeHeight = mode.ModeHeight;
            ModeWidth = mode.ModeWidth;
            RefreshRate = mode.RefreshRate;
        }
    }

    public struct CustomFormatSelectionDialogArgs
    {
        public ICustomFormatValidator iCustomFormatValidator;

        public ModeType CurrentModeType;
        public ModeInfo CurrentMode;

        public int MinWidth;
        public int MinHeight;

        /// <summary>
        /// readonly fixes only the array reference, and its single element can still be replaced.
        /// </summary>
        public readonly string[] RegistryPrefixes;

        /// <summary>
        /// Wraps the one prefix in a one-element array and sets defaults: zero minimum size, a new
        /// ModeInfo, m720p60 and no validator.
        /// </summary>
        public CustomFormatSelectionDialogArgs(string _RegistryPrefixes)
        {
            RegistryPrefixes = new string[1];
            RegistryPrefixes[0] = _RegistryPrefixes;

            MinHeight = 0;
            MinWidth = 0;

            CurrentMode = new ModeInfo() ;

            CurrentModeType = ModeType.m720p60;

            iCustomFormatValidator = null;
        }
    }
}
