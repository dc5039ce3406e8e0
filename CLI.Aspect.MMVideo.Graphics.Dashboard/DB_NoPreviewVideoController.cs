/*
 * Shows and hides a dashboard page whose content is a Windows Forms form of the NoPreviewForm
 * type, hosted through a DBPageWinformHostViewModel that the base controller is given at
 * construction. DoShow asks the video aspect to load its driver app, builds or rebuilds one form
 * shared by every controller of this type, attaches it to this controller's view model and shows
 * the page. DoHide asks for the driver app to be unloaded and hides the page. Destroy_Client tears
 * down one controller, while Cleanup_Client releases the shared form.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Dashboard
{
    using System.Collections.Generic;
    using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.LOG.Foundation;

    public class DB_NoPreviewVideoController : DB_GraphicsAspectVMController
    {
        #region Instance Data Declarations

        DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        /// <summary>
        /// Shared by every instance of this controller. It is built with the aspect and view model
        /// of the controller that shows, and rebuilt when another controller shows.
        /// </summary>
        static NoPreviewForm npForm;

        /// <summary>
        /// The view model that npForm was built with.
        /// </summary>
        static DBPageWinformHostViewModel npFormViewModel;

        IDBAspect iDBAspect;

        IMMVideo iMMVideo;
        #endregion
        #region Constructor/Destructor

        /// <summary>
        /// Caste Construction
        /// </summary>
        /// <param name="iDBAspect"></param>
        internal DB_NoPreviewVideoController(string name, IDBAspect iDBAspect)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"), new List<string>() { DB_Controller_Selector_Dictionary }, name, null)
        {
            this.iDBAspect = iDBAspect;

            // The "as" cast leaves iMMVideo null when the aspect is not an IMMVideo, and DoShow
            // and DoHide then skip the driver app request.
            iMMVideo = iDBAspect.SAspect.IAspect as IMMVideo;
            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }
        #endregion

        #region ViewController Public Methods

        /// <summary>
        /// Perform the actual show of our views
        /// </summary>
        /// <param name="pageToShow"></param>
        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            if (this.iMMVideo != null)
                iMMVideo.RequestLoadMMDrvApp(true);

            // The form is rebuilt when none exists or it was built for another view model: if
            // controller A shows and then B shows, A's form is disposed and a new one is built for
            // B, and A showing again rebuilds it once more.
            if (npForm == null || npFormViewModel != DBPageWinformHostViewModel_)
            {
                if (npForm != null)
                    npForm.Dispose();
                npForm = new NoPreviewForm(iDBAspect, DBPageWinformHostViewModel_);
                npFormViewModel = DBPageWinformHostViewModel_;
            }

            // Set on every show, since the shared form may have been rebuilt for another
            // controller's view model.
            DBPageWinformHostViewModel_.IDBPageForm = npForm;
            DBPageWinformHostViewModel_.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            // The unload request is sent before the null check, so it goes out even when
            // pageToHide is null.
            if (this.iMMVideo != null)
                iMMVideo.RequestLoadMMDrvApp(false);

            if (pageToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            if (DBPageWinformHostViewModel_ != null)
                DBPageWinformHostViewModel_.Hide(pageToHide);
        }
        #endregion

        #region Destruction

        /// <summary>
        /// Only this instance's references and view model are released; the shared static form
        /// stays until Cleanup_Client runs.
        /// </summary>
        internal void Destroy_Client()
        {
            this.iDBAspect = null;
            this.iMMVideo = null;

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                DBPageWinformHostViewModel_ = null;
            }
        }

        /// <summary>
        /// Clearing both statics makes the next DoShow build a fresh form.
        /// </summary>
        internal static void Cleanup_Client()
        {
            if (npForm != null)
                npForm.Dispose();

            npForm = null;
            npFormViewModel = null;
        }
        #endregion

        #region 4.4.5_MR1 Embedded File Reference Change [4]

        /// <summary>
        /// Being static, this is set before any instance exists, so the constructor's base call can
        /// put it in its list.
        /// </summary>
        static readonly string DB_Controller_Selector_Dictionary =
            "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        #endregion
    }
}
