/*
 * Routes dashboard page show and hide requests to one page view-model controller held in a static
 * field, so every instance of this class shares it. DoShow builds that controller on first use,
 * then forwards the page to it. DoHide and Create forward only once it exists. Cleanup destroys
 * it, so the next DoShow builds a new one.
 */
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard {
    public class DB_PowerPlayDPPEViewModelController : DB_GraphicsAspectVMController {
        private static readonly string DB_PowerPlayDPPE_Page_Dictionary =
            "pack://application:,,,/CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard;component/Dictionaries/DB_PowerPlayDPPEPageDictionary.xaml";

        private static readonly string DB_PowerPlayDPPEGraphicsDictionary =
            "pack://application:,,,/CLI.Aspect.PowerPlayDPPE.Graphics.Dashboard;component/Dictionaries/DB_PowerPlayDPPEGraphicsDictionary.xaml";

        private static readonly string DB_PowerPlayDPPE_Selector_Dictionary =
            "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// Stays null until the first DoShow and again after Cleanup.
        /// </summary>
        private static DB_PowerPlayDPPEPageViewModelController DB_PowerPlayDPPEPageViewModelController = null;

        protected override void DoDestroy() {
        }

        internal static void Cleanup() {
            // Calling Cleanup when no controller exists does nothing.
            if (null != DB_PowerPlayDPPEPageViewModelController) {
                DB_PowerPlayDPPEPageViewModelController.Destroy();

                DB_PowerPlayDPPEPageViewModelController = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow) {
            if (null == pageToShow) {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // Only the first page shown fixes the instance name, tree location and aspect. Later
            // pages reuse that controller even if they come from another aspect.
            if (null == DB_PowerPlayDPPEPageViewModelController) {
                IDBTreeLocation DB_TreeLocation = pageToShow;

                DB_PowerPlayDPPEPageViewModelController = new DB_PowerPlayDPPEPageViewModelController(InstanceName, DB_TreeLocation, pageToShow.IDBAspect);
            }

            DB_PowerPlayDPPEPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide) {
            if (null == pageToHide) {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            }

            // Hiding before any page has been shown is ignored.
            if (null != DB_PowerPlayDPPEPageViewModelController) {
                DB_PowerPlayDPPEPageViewModelController.Hide(pageToHide);
            }
        }

        public override DBPageViewModel Create() {            
            // Returns null until DoShow has created the controller.
            return null == DB_PowerPlayDPPEPageViewModelController ? null : DB_PowerPlayDPPEPageViewModelController.Create();
        }
    }
}
