using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public sealed class DBUI :
        CUI
    {
        /// <summary>
        /// Static, so the last form set on any instance is the one every caller sees.
        /// </summary>
        private static IDBForm _IDBForm;

        public static IDBForm IDBForm
        { get { return _IDBForm; } }

        public DBUI(
            IComponent runtime_,
            string inName_)
            : base(inName_)
        {
            _Runtime = runtime_;
        }

        public void SetIDBForm(
            IDBForm iDBForm_)
        {
            _IDBForm = iDBForm_;
            // Kept in both fields so the base class sees the same form as the typed accessor.
            _IForm = iDBForm_;
        }

        /// <summary>
        /// The dashboard's WPF window, kept as an object so that this class loads where WPF is missing.
        /// </summary>
        private static object _WPFWindow;

        public static System.Windows.Window WPFWindow
        { get { return (System.Windows.Window)_WPFWindow; } }

        public static bool HasWPFWindow
        { get { return null != _WPFWindow; } }

        public void SetWPFWindow(
            System.Windows.Window wpfWindow_)
        {
            _WPFWindow = wpfWindow_;
        }

        /// <summary>
        /// The resource of that key as the dashboard's window sees it (its own and its merged dictionaries,
        /// then the application's); null when it has none or there is no window yet.
        /// </summary>
        public static object FindResource(
            object resourceKey_)
        {
            return null == _WPFWindow ? null : WPFWindow.TryFindResource(resourceKey_);
        }

        /// <summary>
        /// Takes a page's data template out of the dashboard window's resources, where a page put it.
        /// </summary>
        public static void RemoveDataTemplate(
            System.Windows.DataTemplate dataTemplate_)
        {
            if (null != _WPFWindow && null != dataTemplate_ && null != dataTemplate_.DataTemplateKey)
            {
                WPFWindow.Resources.Remove(dataTemplate_.DataTemplateKey);
            }
        }

        public override void Destroy()
        {
        }
    }
}
