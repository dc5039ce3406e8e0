/*
 * Provides three dashboard page controllers, each hosting a WinForms form inside a
 * DBPageWinformHostViewModel that is handed to the base class along with a selector resource
 * dictionary. On a show request each controller creates its form on first use, assigns it to the
 * host's IDBPageForm and then asks the host to show the tree node; hide requests go straight to
 * the host. Destroy_Client disposes the form before destroying the host. The no-preview and
 * preview controllers first save user settings through the controller returned by
 * DB_Radeon3DContoller.GetRadeonController and log any failure. The preview controller also
 * derives a view key from the selected node's leaf name and switches the form's preview panels to
 * match.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    #region DB_NoPreviewController

    /// <summary>
    /// The NoPreviewForm it shows is built from this controller and the host view model, so both
    /// exist before the page is first shown.
    /// </summary>
    public class DB_NoPreviewController : DB_GraphicsAspectVMController
    {
        #region Readonly Private Member

        /// <summary>
        /// Pack URI of the selector dictionary passed to the base constructor; all three
        /// controllers in this file use the same string.
        /// </summary>
        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        /// <summary>
        /// The host created in the base-constructor call, recovered from ViewModel by an as-cast.
        /// It is null if the base exposes a different type, and every use checks for that.
        /// </summary>
        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;
        
        /// <summary>
        /// Created lazily by DoShow and reused for later shows until Destroy_Client disposes it.
        /// </summary>
        private NoPreviewForm noPreviewForm;

        private readonly IDBAspect iDBAspect;

        #endregion

        #region Internal Members

        internal string aspectName;

        internal DB_Radeon3DContoller dbRadeon3DContoller;
        #endregion Internal Members
        #region Internal Methods

        internal DB_NoPreviewController(string name, IDBAspect iDBAspect, string aspectNameInput)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                new List<string> { DB_Controller_Selector_Dictionary }, name)
        {
            this.iDBAspect = iDBAspect;
            // Obtained from the static GetRadeonController call rather than passed in;
            // Destroy_Client uses it to save user settings.
            dbRadeon3DContoller = DB_Radeon3DContoller.GetRadeonController();

            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;

            this.aspectName = aspectNameInput;
        }

        #endregion Internal Methods

        #region Protected Methods

        /// <summary>
        /// The node is checked before anything else because the host's Show call takes it. The form
        /// is assigned to the host before Show so the host has a form to display.
        /// </summary>
        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (noPreviewForm == null)
            {
                noPreviewForm = new NoPreviewForm(this, DBPageWinformHostViewModel_);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = noPreviewForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        /// <summary>
        /// Hiding only forwards to the host; the form stays alive for the next DoShow.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        #endregion Protected Methods

        #region Public Properties

        public IDBAspect InterfaceDBAspect
        {
            get { return iDBAspect; }
        }

        #endregion Public Properties

        #region Client Destroy and Clean up

        /// <summary>
        /// The inner try catches and logs any failure of SaveUserSettings so it does not escape.
        /// The finally block still releases the form and then the host even if logging throws.
        /// Fields are set to null so a second call skips the disposal.
        /// </summary>
        internal void Destroy_Client()
        {
            try
            {
                try
                {
                    dbRadeon3DContoller.SaveUserSettings();
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            finally
            {
                if (noPreviewForm != null)
                {
                    noPreviewForm.Dispose();
                    noPreviewForm = null;
                }

                if (DBPageWinformHostViewModel_ != null)
                {
                    DBPageWinformHostViewModel_.Destroy();
                    DBPageWinformHostViewModel_ = null;
                }
            }
        }

        internal static void Cleanup_Client()
        {
        }

        #endregion Client Destroy and Clean up
    }

    #endregion DB_NoPreviewController


    #region DB_NotAvailableController

    /// <summary>
    /// Shows a NotAvailableForm built from the aspect alone. Unlike the other two controllers it
    /// overrides the two-node Show and Hide variants, and it saves nothing on teardown.
    /// </summary>
    internal class DB_NotAvailableController : DB_GraphicsAspectVMController
    {
        #region Readonly Private Member

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        private NotAvailableForm asForm;

        private readonly IDBAspect iDBAspect;


        #endregion

        #region Internal Methods

        internal DB_NotAvailableController(string name, IDBAspect iDBAspect)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                new List<string> { DB_Controller_Selector_Dictionary }, name)
        {
            this.iDBAspect = iDBAspect;


            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;
        }
        #endregion Internal Methods

        #region Protected Methods

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (asForm == null)
            {
                asForm = new NotAvailableForm(this.iDBAspect);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = asForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }
        }

        /// <summary>
        /// Both nodes are required and are forwarded together to the host, which receives the form
        /// first, as in the single-node overload.
        /// </summary>
        protected override void DoShow(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (asForm == null)
            {
                asForm = new NotAvailableForm(this.iDBAspect);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = asForm;
                DBPageWinformHostViewModel_.Show(nodeToShow, nodeToHide);
            }
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        /// <summary>
        /// Mirrors the two-node DoShow: both nodes are checked, then passed to the host in
        /// hide-first order.
        /// </summary>
        protected override void DoHide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide, nodeToShow);
            }
        }

        #endregion Protected Methods

        #region Client Destroy and Clean up

        /// <summary>
        /// No save step: the try is empty and the finally releases the form before the host,
        /// setting each to null so repeated calls do nothing.
        /// </summary>
        internal void Destroy_Client()
        {
            try
            {
                //no client code

            }
            finally
            {
                if (asForm != null)
                {
                    asForm.Dispose();
                    asForm = null;
                }

                if (DBPageWinformHostViewModel_ != null)
                {
                    DBPageWinformHostViewModel_.Destroy();
                    DBPageWinformHostViewModel_ = null;
                }
            }
        }

        internal static void Cleanup_Client()
        {
        }

        #endregion Client Destroy and Clean up
    }

    #endregion DB_NotAvailableController


    #region PreviewController

    /// <summary>
    /// Shows a PreviewForm whose panels SetView switches according to the selected node, and saves
    /// user settings on teardown like DB_NoPreviewController.
    /// </summary>
    public class DB_PreviewController : DB_GraphicsAspectVMController
    {
        #region Readonly Private Member

        private static readonly string DB_Controller_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Graphics.Dashboard;component/Dictionaries/DB_GraphicsSelectorDictionary.xaml";

        private DBPageWinformHostViewModel DBPageWinformHostViewModel_;

        private PreviewForm previewForm;

        private readonly IDBAspect iDBAspect;
        private readonly DB_Radeon3D dbRadeon3D;
        #endregion

        #region Internal Members

        internal DB_Radeon3DContoller dbRadeon3DContoller;

        internal string AspectName;

        #endregion Internal Members

        #region Private Members
        /// <summary>
        /// The last view key recorded by SetView's change branch; it starts as "ST".
        /// </summary>
        private string currentView = "ST";
        #endregion Private Members

        #region Internal Methods

        /// <summary>
        /// The aspect parameter is stored both as the IDBAspect interface and as its concrete
        /// DB_Radeon3D type.
        /// </summary>
        internal DB_PreviewController(string name, DB_Radeon3D iDBAspect, string aspectNameInput)
            : base(new DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                new List<string> { DB_Controller_Selector_Dictionary }, name)
        {
            this.iDBAspect = iDBAspect;
            AspectName = aspectNameInput;

            DBPageWinformHostViewModel_ = ViewModel as DBPageWinformHostViewModel;

            dbRadeon3DContoller = DB_Radeon3DContoller.GetRadeonController();
            dbRadeon3D = iDBAspect;
        }
        #endregion Internal Methods

        #region Protected Methods

        protected override void DoShow(IDBTreePage nodeToShow)
        {
            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Created once with this controller and the host; SetView below relies on it being
            // non-null.
            if (previewForm == null)
            {
                previewForm = new PreviewForm(this, DBPageWinformHostViewModel_);
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.IDBPageForm = previewForm;
                DBPageWinformHostViewModel_.Show(nodeToShow);
            }

            //show preview page just selected
            string name = nodeToShow.PersistentData.LeafName.Replace(DB_Radeon3D.strLeaf3D_, "");
            // Removing the 3D leaf prefix and the integrated and discrete GPU name parts leaves
            // the view key. For example, a leaf made of DB_Radeon3D.strLeaf3D_ followed by "AA"
            // yields "AA"; a leaf with any other leftover text matches no case in SetView.
            name = name.Replace(SRadeon3D.IGPUFName, "");
            name = name.Replace(SRadeon3D.DGPUFName, "");

            // Passing true clears all nine panel flags before the requested view is switched on,
            // so the previous page's panels do not stay visible. currentView is not updated on
            // this path.
            SetView(name, true);
        }

        protected override void DoHide(IDBTreePage nodeToHide)
        {
            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Hide(nodeToHide);
            }
        }

        #endregion Protected Methods

        #region Client Destroy and Clean up

        internal void Destroy_Client()
        {
            try
            {
                try
                {
                    dbRadeon3DContoller.SaveUserSettings();
                }
                catch (Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            finally
            {
                if (previewForm != null)
                {
                    previewForm.Dispose();
                    previewForm = null;
                }

                if (DBPageWinformHostViewModel_ != null)
                {
                    DBPageWinformHostViewModel_.Destroy();
                    DBPageWinformHostViewModel_ = null;
                }
            }
        }

        internal static void Cleanup_Client()
        {
        }
        #endregion Client Destroy and Clean up



        #region Public Properties

        public IDBAspect InterfaceDBAspect
        {
            get { return iDBAspect; }
        }
        #endregion

        #region the preview window setting


        /// <summary>
        /// Sets which preview panels of the form are visible for a view key. With allInvisible
        /// every panel flag is cleared; otherwise, when newView differs from currentView,
        /// currentView takes the new key and that key's panels are cleared. The second switch then
        /// turns on the panels for newView; for example, "AA" turns on four panels (AA, AAF, TAA,
        /// MLF).
        /// </summary>
        private void SetView(string newView, bool allInvisible)
        {
            if (allInvisible)
            {
                //do initial setup
                previewForm.STVisible = false;
                previewForm.AAVisible = false;
                previewForm.AAFVisible = false;
                previewForm.TAAVisible = false;
                previewForm.AFVisible = false;
                previewForm.MLFVisible = false;
                previewForm.TLVisible = false;
                previewForm.AAAVisible = false;
                previewForm.AAModeVisible = false;
            }
            else if (currentView != newView)
            {
                currentView = newView;
                switch (currentView)
                {
                    case "ST":
                        previewForm.STVisible = false;
                        break;
                    case "AA":
                        previewForm.AAVisible = false;
                        previewForm.AAFVisible = false;
                        previewForm.TAAVisible = false;
                        previewForm.MLFVisible = false;
                        break;
                    case "AF":
                        previewForm.AFVisible = false;
                        break;
                    case "TL":
                        previewForm.TLVisible = false;
                        break;
                    case "AAA":
                        previewForm.AAAVisible = false;
                        break;
                    case "AAMode":
                        previewForm.AAModeVisible = false;
                        break;
                    default:
                        break;
                }

            }

            // Any key but "NP", including unknown ones, brings a hidden form to the front and
            // makes it visible before its panels are set.
            if (newView != "NP" && !previewForm.Visible)
            {
                previewForm.BringToFront();
                previewForm.Visible = true;
            }

            switch (newView)
            {
                case "ST":
                    previewForm.BringToFront();
                    previewForm.STVisible = true;
                    break;
                case "AA":
                    previewForm.BringToFront();
                    previewForm.AAVisible = true;
                    previewForm.AAFVisible = true;
                    previewForm.TAAVisible = true;
                    previewForm.MLFVisible = true;
                    break;
                case "AF":
                    previewForm.BringToFront();
                    previewForm.AFVisible = true;
                    break;
                case "TL":
                    previewForm.BringToFront();
                    previewForm.TLVisible = true;
                    break;
                case "AAA":
                    previewForm.BringToFront();
                    previewForm.AAAVisible = true;
                    break;
                case "AAMode":
                    previewForm.BringToFront();
                    previewForm.AAModeVisible = true;
                    break;
                // "NP" hides the whole form without changing the individual panel flags.
                case "NP":
                    previewForm.Visible = false;
                    break;
                // Unknown keys leave every panel flag as the earlier steps set it.
                default:
                    break;
            }
        }
        #endregion
    }
    #endregion PreviewController
}
