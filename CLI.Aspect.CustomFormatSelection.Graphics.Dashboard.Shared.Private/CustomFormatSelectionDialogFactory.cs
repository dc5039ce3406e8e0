/*
 * Builds the custom format selection dialog and its warning dialog from implementation types named
 * by string and resolved through Services.LoadAssembly. Each resolved type is cached in a static
 * field, so later calls skip the lookup. When no type is found, the method returns null.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private
{
    public class CustomFormatSelectionDialogFactory
    {
        /// <summary>
        /// Cached selection dialog type. It stays null after a failed lookup, so the next call
        /// tries again.
        /// </summary>
        static Type manifestation;
        static Type manifestation2;

        /// <summary>
        /// Private, so the class is used only through its static methods.
        /// </summary>
        private CustomFormatSelectionDialogFactory()
        {

        }

        public static ICustomFormatSelectionDialog NewICustomFormatSelectionDialog(CustomFormatSelectionDialogArgs args)
        {
            if (null == manifestation)
            {
                manifestation = Services.LoadAssembly("CLI.Aspect.CustomFormatSelection.Graphics.Dashboard", ".dll", "VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.CustomFormatSelectionDialogImpl", false) as Type;
            }

            if (null != manifestation)
            {
                ICustomFormatSelectionDialog result = Activator.CreateInstance(manifestation) as ICustomFormatSelectionDialog;
                // Initialize runs here with the caller's args, so callers receive a dialog that is
                // already initialized.
                result.Initialize(args);
                return result;
            }

            return null;
        }

        public static ICustomFormatSelectionWarningDialog NewICustomFormatSelectionWarningDialog()
        {
            if (null == manifestation2)
            {
                manifestation2 = Services.LoadAssembly("CLI.Aspect.CustomFormatSelection.Graphics.Dashboard", ".dll", "VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.CustomFormatSelectionWarningDialogImpl", false) as Type;
            }

            if (null != manifestation2)
            {
                // Unlike the selection dialog, the warning dialog takes no arguments and gets no
                // Initialize call.
                return Activator.CreateInstance(manifestation2) as ICustomFormatSelectionWarningDialog;
            }

            return null;
        }
    }
}
