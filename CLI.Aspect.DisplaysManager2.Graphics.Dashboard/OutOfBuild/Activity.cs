/*
 * Base for dashboard activities. It stores the context and UI references passed to the
 * constructor, declares the Start, Abort and GetMenu contract, and notifies completion through
 * OnFinished. Subclasses call SendOnFinished when they end. Helpers choose the default canvas
 * instruction text and show dismissable educational messages, whose dismissed state is persisted
 * in settings under the Dashboard section, keyed by the message id's enum name. Two platform flags
 * come from the context: the PXAI flag at construction, and the MGPUSLS flag only when
 * InitializeMGPUSLSSupport is called.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using VELVIVEX.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.OSPlugin.Dashboard.Shared;

using Cursors = System.Windows.Forms.Cursors;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
   using VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared;
    internal abstract class Activity : IDisplayManagerMenuProvider, IMenuProvider
    {
        #region Constants & Enumerations

        /// <summary>
        /// Public name strings for activity actions; nothing in this class reads them.
        /// </summary>
        public static readonly String DISABLE_SURFACE_NAME = "Disable Surface";
        public static readonly String PRIMARY_SURFACE_NAME = "Switch Primary";
        public static readonly String ROTATE_SURFACE_NAME_0 = "Rotate Surface 0";
        public static readonly String ROTATE_SURFACE_NAME_90 = "Rotate Surface 90";
        public static readonly String ROTATE_SURFACE_NAME_180 = "Rotate Surface 180";
        public static readonly String ROTATE_SURFACE_NAME_270 = "Rotate Surface 270";
        public static readonly String SWAP_SURFACE_WITH_SETTINGS_NAME = "Swap Surface With Settings";
        public static readonly String SWAP_SURFACE_DISPLAYS_ORDER = "Swap Surface Displays Order";
        public static readonly String IDENTIFY_ALL_DESKTOPS = "IdentifyAll All Desktops";
        public static readonly String IDENTIFY_DESKTOP = "IdentifyAll Desktop";
        public static readonly String CONFIGURE_SURFACE_NAME = "Configure Surface";
        public static readonly String DISABLE_DISPLAY_NAME = "Disable Display";
        public static readonly String UNCLONE_DISPLAY_NAME = "Unclone Display";
        public static readonly String IDENTIFY_DISPLAY_NAME = "IdentifyAll Display";
        public static readonly String CONFIGURE_DISPLAY_NAME = "Configure Display";
        public static readonly String CLONE_DISPLAY_NAME = "Clone Display";
        public static readonly String EXTEND_DISPLAY_NAME = "Extend Display";
        public static readonly String REPLACE_DISPLAY_NAME = "Replace Display";
        public static readonly String SET_PREFERED_DISPLAY_NAME = "Set Prefered Display";
        public static readonly String MANNER_CHANGE_CLONED_TO_EXTENDED = "Manner Change Cloned To Extended";
        public static readonly String MANNER_CHANGE_TO_CLONED = "Manner Change To Cloned";
        public static readonly String CREATE_DISPLAY_GROUP_SURFACE_NAME = "Create Display Group";
        public static readonly String ARRANGE_DISPLAY_GROUP_SURFACE_NAME = "Arrange Display Group";
        public static readonly String DISABLE_DISPLAY_GROUP_SURFACE_NAME = "Disable Display Group";
        public static readonly String ENABLE_DISPLAY_GROUP_SURFACE_NAME = "Enable Display Group";
        public static readonly String CONFIGURE_BEZEL_COMPENSATION = "Configure Bezel Compensation";

        /// <summary>
        /// The settings section under which dismissed educational messages are recorded.
        /// </summary>
        private static readonly String DashboardName = "Dashboard";

        #endregion

        #region Constructors & Finalizers

        public Activity(DMContext.IDisplayManagerCCAAContext dmCCAAContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
        {
            this.DmCCAAContext_ = dmCCAAContext;
            this.DmUIContext_ = dmUIContext;
            this.ContentPanel_ = contentPanel;
            this.PaletteInstructionArea_ = paletteInstructionArea;
            this.CanvasInstructionArea_ = canvasInstructionArea;
            this.DisplaysPalette_ = displaysPalette;
            this.StringHolder_ = stringHolder;
            // The message object is created once per activity with the UI culture, so dmUIContext
            // must not be null.
            this.EducationalMessge_ = new EducationalDismissableMessage(this.StringHolder_, this.DmUIContext_.GetUICulture());
            // Only the PXAI flag is read here; MGPUSLSSupported_ stays false until
            // InitializeMGPUSLSSupport runs.
            InitializePXAIStatus();
        }

        #endregion

        #region Public Methods

        public abstract void Start();
        public abstract void Abort();
        public abstract ToolStripDropDown GetMenu(Object o);
        #endregion

        #region Protected & Private Methods

        /// <summary>
        /// Does nothing when no listener is attached. Each listener receives its own
        /// ActivityFinishedEventArgs instance.
        /// </summary>
        public void SendOnFinished()
        {
            if (OnFinished_ != null)
            {
                // It's good practice to notify subscribers one by one
                foreach (EventHandler<ActivityFinishedEventArgs> listener in OnFinished_.GetInvocationList())
                {
                    // Don't allow exceptions from one listener to affect so other
                    // and don't allow listeners to notify other listeners
                    try
                    {
                        listener(this, new ActivityFinishedEventArgs());
                    }
                    catch (Exception e)
                    {
                        LogMessages.Exception(e);
                    }
                }
            }
        }

        protected void CIAShowDefaultText()
        {
            // The alternate text is used only when the canvas is a SurfacesArranger holding more
            // than one control. For example, two surfaces give lblCIADefaultText2, while one
            // surface or another canvas type gives the default text.
            if (ContentPanel_.Canvas is SurfacesArranger && ((SurfacesArranger)ContentPanel_.Canvas).Controls.Count > 1)
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIADefaultText2.Text);
            }
            else
            {
                CanvasInstructionArea_.ShowDefaultText();
            }
        }

        #endregion

        #region Properties

        protected DMContext.IDisplayManagerCCAAContext DmCCAAContext_;
        protected IDisplayManagerUIContext DmUIContext_;

        protected ContentPanel ContentPanel_;
        protected PaletteInstructionArea PaletteInstructionArea_;
        protected CanvasInstructionArea CanvasInstructionArea_;
        protected DisplaysPalette DisplaysPalette_;
        protected StringHolder1 StringHolder_;
        protected EducationalDismissableMessage EducationalMessge_;


        /// <summary>
        /// Defaults to false and is set only by InitializeMGPUSLSSupport.
        /// </summary>
        private bool MGPUSLSSupported_;
        public bool MGPUSLSSupported
        {
            get
            {
                return MGPUSLSSupported_;
            }
        }
        private bool isPXAIPlatform_;
        public bool isPXAIPlatform
        {
            get { return isPXAIPlatform_; }
        }
        /// <summary>
        /// Defaults to true; subclasses may override it.
        /// </summary>
        public virtual bool RequiresCanvasEnterModal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The backing event that SendOnFinished walks. The public OnFinished only forwards add and
        /// remove to it.
        /// </summary>
        protected event EventHandler<ActivityFinishedEventArgs> OnFinished_;

        public event EventHandler<ActivityFinishedEventArgs> OnFinished
        {
            add
            {
                OnFinished_ += value;
            }

            remove
            {
                OnFinished_ -= value;
            }
        }

        #endregion

        /// <summary>
        /// True only while ShowEducationalDismissableMessage is inside its Show call, which is what
        /// HideEducationalDismissableMessageIfDisplayed checks.
        /// </summary>
        protected bool EducationalMessgeDisplayed_ = false;

        #region Extended Desktop Public Stuff

        public bool IsEducationalMessageDismissed(EducationalDismissableMessage.EducationalMessageId messageId)
        {
            // The settings key is the enum member's name, so renaming a member changes which
            // stored flag is read.
            String iniKeyName = Enum.GetName(typeof(EducationalDismissableMessage.EducationalMessageId), messageId);
            Boolean dismissed = Settings.ReadDismissable(new[] { DashboardName }, iniKeyName);
            return dismissed;
        }

        /// <summary>
        /// Returns true when the message was already dismissed, in which case it is not shown, or
        /// when the user dismisses it now. After showing, the user's choice is written back to
        /// settings.
        /// </summary>
        public  bool ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId messageId)
        {
            String iniKeyName = Enum.GetName(typeof(EducationalDismissableMessage.EducationalMessageId), messageId);
            Boolean dismissed = Settings.ReadDismissable(new[] { DashboardName }, iniKeyName);
            if (!dismissed)
            {
                // The flag brackets the Show call so Abort can close the message while it is open.
                EducationalMessgeDisplayed_ = true;
                EducationalMessge_.Show(messageId);
                EducationalMessgeDisplayed_ = false;
                dismissed = EducationalMessge_.MessageDismissed;

                Settings.WriteDismissable(new[] { DashboardName }, iniKeyName, dismissed);
            }
            return dismissed;
        }

        public void HideEducationalDismissableMessageIfDisplayed()
        {
            // Closes the message only while a Show call is in progress; otherwise it does nothing.
            if (EducationalMessgeDisplayed_)
            {
                EducationalMessge_.Close();
            }
        }

        // Initialize MGPUSLS Support flag for the current DisplayManager
        public void InitializeMGPUSLSSupport()
        {
            // With a null context the flag keeps its previous value.
            if (DmCCAAContext_ != null)
            {
                MGPUSLSSupported_ = DmCCAAContext_.IsMGPUSLSSupported();
            }
        }
        public void InitializePXAIStatus()
        {
            // With a null context the PXAI flag stays false.
            if(DmCCAAContext_ != null)
            {
                isPXAIPlatform_ = DmCCAAContext_.IsPXAIPlatform();
            }
        }

        #endregion
    }
}
