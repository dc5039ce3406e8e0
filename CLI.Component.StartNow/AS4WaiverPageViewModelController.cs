/*
 * Controller for the waiver page. Its accept command asks the owning main controller to reload
 * content, which replaces the main view model's page content with a freshly built settings page.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;


namespace VELVIVEX.CLI.Component.StartNow
{
    class AS4WaiverPageViewModelController : BaseViewModelController<AS4WaiverPageViewModel>, IStartNowPageController
    {
        #region Members
        AS4MainViewModelController AS4MainViewModelController_;

        /// <summary>
        /// Never changed in this class, so the waiver page always reports itself as supported.
        /// </summary>
        bool IsSupported_ = true;
        #endregion

        public AS4WaiverPageViewModelController(AS4MainViewModelController parent)
            : base(new AS4WaiverPageViewModel(), "AS4PageViewModelController", null)
        {
            AS4MainViewModelController_ = parent;
            this.ViewModel.AcceptWaiver_Command = new RelayCommand(new System.Action<object>(AcceptWaiver_Command_Execute));
        }

        public string PageDescription
        {
            get { return ""; }
        }

        public bool IsSupported
        {
            get { return IsSupported_; }
        }
        public void AcceptWaiver_Command_Execute(object param)
        {
            // Starts the main controller's threaded content load, which builds a new settings page
            // controller and returns before the page is swapped.
            AS4MainViewModelController_.UpdateContent();
        }

        /// <summary>
        /// The waiver holds no setting.
        /// </summary>
        public void SetDefaults()
        {
        }
    }
}
