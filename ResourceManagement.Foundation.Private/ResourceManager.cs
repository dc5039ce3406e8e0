using System.Windows.Forms;

using VELVIVEX.LOCALIZATION.Foundation.Private;

namespace VELVIVEX.ResourceManagement.Foundation.Private
{
    /// <summary>
    /// The texts of the WinForms windows in the user's language. A window's InitializeComponent sets its built-in
    /// texts from its resources; string holders (controls whose labels only carry texts that other code reads)
    /// and windows then call ApplyResources to replace them with the user's language.
    /// </summary>
    public static class ResourceManager
    {
        public static void ApplyResources(Control control)
        {
            LOCALIZATION.Foundation.Private.Localization.Localize(control);
        }

        /// <summary>
        /// The text of one resource key of control's type, such as "lblstrMHz.Text".
        /// </summary>
        public static string GetLocalizedString(Control control, string key)
        {
            return LOCALIZATION.Foundation.Private.Localization.GetLocalizedString(control, key);
        }

        public static ILocalizedStrings GetLocalizedStrings(Control control)
        {
            return LOCALIZATION.Foundation.Private.Localization.GetLocalizedStrings(control);
        }
    }
}
