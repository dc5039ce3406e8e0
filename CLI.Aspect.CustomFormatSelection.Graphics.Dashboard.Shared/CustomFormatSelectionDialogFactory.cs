/*
 * Builds the format selection dialogs by loading their implementation types from another assembly
 * at run time and creating instances through reflection. Each method caches its own Type in a
 * static field, so the lookup runs once per dialog kind and later calls only instantiate. The main
 * dialog is passed the caller's arguments through Initialize before it is returned; the warning
 * dialog is returned as created.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public class CustomFormatSelectionDialogFactory
    {
        private static System.Type manifestation = null;
        private static System.Type manifestation2 = null;

        public static ICustomFormatSelectionDialog NewICustomFormatSelectionDialog(CustomFormatSelectionDialogArgs args)
        {
            // A null cache means no type yet, so a failed lookup is retried on the next call
            // instead of being remembered.
            if (manifestation == null)
            {
                manifestation = DomainLoader.LoadAssembly("CLI.Aspect.CustomFormatSelection.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.CustomFormatSelectionDialogImpl", false) as System.Type;
            }            
            
            if (manifestation != null)
            {
                // Activator.CreateInstance uses the type's parameterless constructor.
                ICustomFormatSelectionDialog ICustomFormatSelectionDialog = (System.Activator.CreateInstance(manifestation)) as ICustomFormatSelectionDialog;

                ICustomFormatSelectionDialog.Initialize(args);

                return ICustomFormatSelectionDialog;
            }
            else
                return null;
        }

        public static ICustomFormatSelectionWarningDialog NewICustomFormatSelectionWarningDialog()
        {
            if (manifestation2 == null)
            {
                manifestation2 = DomainLoader.LoadAssembly("CLI.Aspect.CustomFormatSelection.Graphics.Dashboard", "VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.CustomFormatSelectionWarningDialogImpl", false) as System.Type;
            }

            if (manifestation2 != null)
            {
                return (System.Activator.CreateInstance(manifestation2)) as ICustomFormatSelectionWarningDialog;
            }
            else
                return null;
        }
        /// <summary>
        /// The class is used only through its static methods.
        /// </summary>
        private CustomFormatSelectionDialogFactory()
        {
        }
    }
}
