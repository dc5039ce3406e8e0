/*
 * Presents the dialog through Dashboard.Shared's interfaces. Initialize converts the shared
 * arguments to the dialog's own form and wraps the shared validator so that the dialog's checks
 * reach it. The accepted format goes back converted by ToShared. The warning dialog only takes on
 * the shared interface here.
 */
using System.Windows.Forms;
using Shared = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard
{
    /// <summary>
    /// The dialog as the factory of Dashboard.Shared hands it out: the same dialog, its arguments
    /// and result in that assembly's unsigned form.
    /// </summary>
    internal sealed partial class CustomFormatSelectionDialogImpl : Shared.ICustomFormatSelectionDialog
    {
        /// <summary>
        /// The validator of Dashboard.Shared as the dialog asks it.
        /// </summary>
        private sealed class Validator : ICustomFormatValidator
        {
            /// <summary>
            /// The shared validator that every check is forwarded to.
            /// </summary>
            private readonly Shared.ICustomFormatValidator validator;

            internal Validator(Shared.ICustomFormatValidator validator)
            {
                this.validator = validator;
            }

            public bool IsCustomFormatValid(CustomModeInfo mode)
            {
                // Each check converts the mode and returns the shared validator's answer
                // unchanged.
                return validator.IsCustomFormatValid(ToShared(mode));
            }
        }

        /// <summary>
        /// Each int field is cast to uint, which in the default unchecked context wraps, so -1
        /// becomes 4294967295.
        /// </summary>
        private static Shared.CustomModeInfo ToShared(CustomModeInfo mode)
        {
            Shared.CustomModeInfo shared = new Shared.CustomModeInfo();
            shared.BaseModeWidth = (uint)mode.BaseModeWidth;
            shared.BaseModeHeight = (uint)mode.BaseModeHeight;
            shared.ModeWidth = (uint)mode.ModeWidth;
            shared.ModeHeight = (uint)mode.ModeHeight;
            shared.RefreshRate = (uint)mode.RefreshRate;
            return shared;
        }

        void Shared.ICustomFormatSelectionDialog.Initialize(Shared.CustomFormatSelectionDialogArgs args)
        {
            // Only the first registry prefix is used, and an empty array throws
            // IndexOutOfRangeException.
            CustomFormatSelectionDialogArgs privateArgs = new CustomFormatSelectionDialogArgs(args.RegistryPrefixes[0]);
            privateArgs.CurrentMode = args.CurrentMode;
            // The uint to int cast wraps values above int.MaxValue to negatives.
            privateArgs.MinWidth = (int)args.MinWidth;
            privateArgs.MinHeight = (int)args.MinHeight;
            // A null shared validator is wrapped as it is and fails only when the dialog asks it.
            privateArgs.iCustomFormatValidator = new Validator(args.iCustomFormatValidator);
            Initialize(privateArgs);
        }

        Shared.CustomModeInfo Shared.ICustomFormatSelectionDialog.GetAcceptedCustomFormat()
        {
            // The format the dialog accepted is converted with the same field casts.
            return ToShared(GetAcceptedCustomFormat());
        }
    }

    internal sealed partial class CustomFormatSelectionWarningDialogImpl : Shared.ICustomFormatSelectionWarningDialog
    {
    }
}
