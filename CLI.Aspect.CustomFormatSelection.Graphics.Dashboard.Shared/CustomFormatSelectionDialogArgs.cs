/*
 * Carries the settings a format selection dialog receives through Initialize: minimum size, the
 * current mode and its type, a validator and registry prefixes.
 */
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public sealed class CustomFormatSelectionDialogArgs
    {
        public uint MinWidth;
        public uint MinHeight;
        public ModeType CurrentModeType;
        public ModeInfo CurrentMode;
        public ICustomFormatValidator iCustomFormatValidator;
        public readonly string[] RegistryPrefixes;

        /// <summary>
        /// The single string becomes element 0 of a one-item array; readonly fixes the array
        /// reference, but its element can still be replaced.
        /// </summary>
        public CustomFormatSelectionDialogArgs(string _RegistryPrefixes)
        {
            this.RegistryPrefixes = new string[1];
            this.RegistryPrefixes[0] = _RegistryPrefixes;
        }
    }
}
