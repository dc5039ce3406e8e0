/*
 * Drives the MultiVPU4 page from the graphics dashboard's controller hierarchy by delegating to
 * one page view-model controller held in a static field. The first single-page DoShow creates that
 * controller from the page's location and aspect. Later shows and hides go to it, and Create asks
 * it for the page view model, so Create needs a prior DoShow. Cleanup destroys the shared
 * controller and clears the field, after which the next DoShow builds a new one. The two-page Show
 * and Hide overloads check their first page and hand it to the base class.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Dashboard
{
    public class DB_MultiVPU4ViewModelController : DB_GraphicsAspectVMController
    {
        #region Definitions

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";
        private static readonly string DB_MultiVPU4_Page_Dictionary =      "pack://application:,,,/CLI.Aspect.MultiVPU4.Graphics.Dashboard;component/Dictionaries/DB_MultiVPU4PageDictionary.xaml";

        /// <summary>
        /// Static, so every instance of this class shares one page controller. It outlives any
        /// single instance and is released only by Cleanup.
        /// </summary>
        private static DB_MultiVPU4PageViewModelController DB_MultiVPU4PageViewModelController_ = null;

        internal DB_MultiVPU4ViewModelController(string name)
            : base(name)
        {
        }

        #endregion Definitions

        #region Destroy

        /// <summary>
        /// Does no per-instance work; the shared page controller is released through the static
        /// Cleanup instead.
        /// </summary>
        protected override void DoDestroy() { }

        #endregion Destroy

        #region Cleanup

        /// <summary>
        /// Safe to call when nothing was created. Clearing the field after Destroy lets the next
        /// DoShow build a fresh controller.
        /// </summary>
        internal static void Cleanup()
        {
            if (null != DB_MultiVPU4PageViewModelController_)
            {
                DB_MultiVPU4PageViewModelController_.Destroy();
                DB_MultiVPU4PageViewModelController_ = null;
            }
        }

        #endregion Cleanup

        #region ShowSelector

        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        #endregion ShowSelector

        #region HideSelector

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The arguments are passed to the base in the same order as the parameters, as
            // pageToShow then pageToHide.
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

        #endregion HideSelector


        #region Show

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (ReferenceEquals(pageToShow, null))
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            if (null == DB_MultiVPU4PageViewModelController_)
            {
                // The as cast yields null when the page does not implement IDBTreeLocation, and
                // that null is passed to the new controller.
                IDBTreeLocation pageLocation = pageToShow as IDBTreeLocation;
                // Only the first call's instance name, location and aspect are used; later pages
                // reuse this same controller.
                DB_MultiVPU4PageViewModelController_ = new DB_MultiVPU4PageViewModelController(InstanceName, pageLocation, pageToShow.IDBAspect);
            }

            DB_MultiVPU4PageViewModelController_.Show(pageToShow);
        }

        protected override void DoShow(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (ReferenceEquals(pageToShow, null))
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            base.Show(pageToShow);
        }

        #endregion Show


        #region Hide

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (ReferenceEquals(pageToHide, null))
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hiding before any show, or after Cleanup, does nothing.
            if (null != DB_MultiVPU4PageViewModelController_)
            {
                DB_MultiVPU4PageViewModelController_.Hide(pageToHide);
            }
        }

        protected override void DoHide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (ReferenceEquals(pageToHide, null))
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            base.Hide(pageToHide);
        }

        #endregion Hide

        #region Create

        public override DBPageViewModel Create()
        {
            // Needs the page controller created by DoShow. With the field null, before the first
            // DoShow or after Cleanup, this call throws NullReferenceException.
            return DB_MultiVPU4PageViewModelController_.Create();
        }

        #endregion Create
    }
}
