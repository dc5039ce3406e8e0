/*
 * Dashboard controller for the Radeon 3D aspect. It forwards show, hide, navigation and
 * page-creation requests to one DB_Radeon3DPageViewModelController held in a static field. That
 * shared controller is created lazily on the first show, reused by every instance of this class,
 * and torn down only by Cleanup.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard {
     public class DB_Radeon3DViewModelController : DB_GraphicsAspectVMController {
        /// <summary>
        /// Instance teardown does nothing. The shared page controller is released only through
        /// Cleanup.
        /// </summary>
        protected override void DoDestroy() {
        }

        /// <summary>
        /// Cleanup destroys the shared controller and clears the field, so the next DoShow builds a
        /// new one. A second call does nothing.
        /// </summary>
        internal static void Cleanup() {
            if (null != DB_Radeon3DPageViewModelController_) {
                DB_Radeon3DPageViewModelController_.Destroy();
                DB_Radeon3DPageViewModelController_ = null;
            }
        }

        /// <summary>
        /// Both selector invokers add nothing to the base behavior.
        /// </summary>
        protected override void DoShowSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide) {
            base.DoShowSelectorInvoker(pageToShow, pageToHide);
        }

        protected override void DoHideSelectorInvoker(IDBTreePage pageToShow, IDBTreePage pageToHide) {
            base.DoHideSelectorInvoker(pageToShow, pageToHide);
        }

         /// <summary>
         /// A null page is reported through LogMessages first. The page controller is created on
         /// first use with this controller's InstanceName, and later shows reuse it.
         /// </summary>
         protected override void DoShow(IDBTreePage pageToShow)
         {
             if (null == pageToShow)
             {
                 LogMessages.ReportNullArgumentAndThrowException("pageToShow");
             }
             if (null == DB_Radeon3DPageViewModelController_)
             {
                 DB_Radeon3DPageViewModelController_ = new DB_Radeon3DPageViewModelController(InstanceName);
             }
             DB_Radeon3DPageViewModelController_.Show(pageToShow);
         }

         /// <summary>
         /// Hide is forwarded only when a page controller exists. Before any show, a non-null page
         /// is ignored.
         /// </summary>
         protected override void DoHide(IDBTreePage pageToHide)
         {
             if (null == pageToHide)
             {
                 LogMessages.ReportNullArgumentAndThrowException("pageToHide");
             }
             if (null != DB_Radeon3DPageViewModelController_)
             {
                 DB_Radeon3DPageViewModelController_.Hide(pageToHide);
             }
         }

        /// <summary>
        /// Before any page controller exists, navigation is allowed. After that, the page
        /// controller decides.
        /// </summary>
        public override CanNavigateResult CanNavigate {
            get {
                if (null != DB_Radeon3DPageViewModelController_) {
                    return DB_Radeon3DPageViewModelController_.CanNavigate;
                }
                return CanNavigateResult.Yes;
            }
        }

        /// <summary>
        /// Create dereferences the shared page controller without checking it, so a DoShow must
        /// have created it first.
        /// </summary>
        public override DBPageViewModel Create() {
            return DB_Radeon3DPageViewModelController_.Create();
        }

        /// <summary>
        /// These are pack URIs for the page resource dictionary in this assembly and the graphics
        /// selector dictionary in the graphics dashboard assembly.
        /// </summary>
        private static readonly string DB_Radeon3D_Page_Dictionary = "pack://application:,,,/CLI.Aspect.Radeon3D.Graphics.Dashboard;component/Dictionaries/DB_Radeon3DPageDictionary.xaml";
        private static readonly string DB_Radeon3D_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// The field is static, so every instance of this controller shares one page controller.
        /// </summary>
        private static DB_Radeon3DPageViewModelController DB_Radeon3DPageViewModelController_ = null;
    }
}
