/*
 * Provides the shared base for dashboard activities, where each activity is one user command on
 * displays or surfaces, run by Start and, if it waits for more input, cancelled by Abort. The
 * constructor hands in the display-manager contexts and UI areas (content panel, instruction
 * areas, palette, string holder), and derived classes read and change these same objects. A
 * derived activity calls SendOnFinished when its work ends. SendOnFinished calls each OnFinished
 * subscriber separately, so one handler that throws does not stop the rest. The base also shows
 * educational messages and stores their dismissal through Settings under the dashboard key.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Abstract: derived classes supply Start, Abort and GetMenu, and the base gives no behaviour
    /// for them.
    /// </summary>
    internal abstract class Activity : IDisplayManagerMenuProvider, IMenuProvider
    {
        #region MemberData

        /// <summary>
        /// These references come from the constructor and are shared with derived classes; nothing
        /// in this class replaces them after construction.
        /// </summary>
        protected IDisplayManagerCCAAContext DmCCAAContext_;
        protected IDisplayManagerUIContext DmUIContext_;
        protected ContentPanel ContentPanel_;
        protected PaletteInstructionArea PaletteInstructionArea_;
        protected CanvasInstructionArea CanvasInstructionArea_;
        protected DisplaysPalette DisplaysPalette_;
        protected StringHolder1 StringHolder_;
        protected EducationalDismissableMessage EducationalMessge_;
        /// <summary>
        /// True only while EducationalMessge_.Show runs inside ShowEducationalDismissableMessage,
        /// so HideEducationalDismissableMessageIfDisplayed knows whether Close has anything to act
        /// on.
        /// </summary>
        protected bool EducationalMessgeDisplayed_;

        /// <summary>
        /// Public names of dashboard commands; nothing in this class reads them.
        /// </summary>
        public static readonly string DISABLE_SURFACE_NAME = "Disable Surface";
        public static readonly string PRIMARY_SURFACE_NAME = "Switch Primary";
        public static readonly string ROTATE_SURFACE_NAME_0 = "Rotate Surface 0";
        public static readonly string ROTATE_SURFACE_NAME_90 = "Rotate Surface 90";
        public static readonly string ROTATE_SURFACE_NAME_180 = "Rotate Surface 180";
        public static readonly string ROTATE_SURFACE_NAME_270 = "Rotate Surface 270";
        public static readonly string SWAP_SURFACE_WITH_SETTINGS_NAME = "Swap Surface With Settings";
        public static readonly string SWAP_SURFACE_DISPLAYS_ORDER = "Swap Surface Displays Order";
        public static readonly string IDENTIFY_ALL_DESKTOPS = "IdentifyAll All Desktops";
        public static readonly string IDENTIFY_DESKTOP = "IdentifyAll Desktop";
        public static readonly string CONFIGURE_SURFACE_NAME = "Configure Surface";
        public static readonly string DISABLE_DISPLAY_NAME = "Disable Display";
        public static readonly string UNCLONE_DISPLAY_NAME = "Unclone Display";
        public static readonly string IDENTIFY_DISPLAY_NAME = "IdentifyAll Display";
        public static readonly string CONFIGURE_DISPLAY_NAME = "Configure Display";
        public static readonly string CLONE_DISPLAY_NAME = "Clone Display";
        public static readonly string EXTEND_DISPLAY_NAME = "Extend Display";
        public static readonly string REPLACE_DISPLAY_NAME = "Replace Display";
        public static readonly string SET_PREFERED_DISPLAY_NAME = "Set Prefered Display";
        public static readonly string MANNER_CHANGE_CLONED_TO_EXTENDED = "Manner Change Cloned To Extended";
        public static readonly string MANNER_CHANGE_TO_CLONED = "Manner Change To Cloned";
        public static readonly string CREATE_DISPLAY_GROUP_SURFACE_NAME = "Create Display Group";
        public static readonly string ARRANGE_DISPLAY_GROUP_SURFACE_NAME = "Arrange Display Group";
        public static readonly string DISABLE_DISPLAY_GROUP_SURFACE_NAME = "Disable Display Group";
        public static readonly string ENABLE_DISPLAY_GROUP_SURFACE_NAME="Enable Display Group";
        public static readonly string CONFIGURE_BEZEL_COMPENSATION = "Configure Bezel Compensation";

        /// <summary>
        /// Settings section key under which the dismissal flags of educational messages are read
        /// and written.
        /// </summary>
        private static readonly string DashboardName = "Dashboard";
        /// <summary>
        /// Set only by InitializeMGPUSLSSupport; stays false until that method is called with a
        /// non-null context.
        /// </summary>
        private bool MGPUSLSSupported_;
        private bool isPXAIPlatform_;

        #endregion

        #region Events

        #region OnFinished

        /// <summary>
        /// Backing delegate for the public OnFinished event; the explicit add and remove below
        /// forward to it, so SendOnFinished can walk its invocation list.
        /// </summary>
        protected event EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ActivityFinishedEventArgs> OnFinished_;
        public event EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ActivityFinishedEventArgs> OnFinished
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

        #endregion

        #region Constructor

        /// <summary>
        /// Stores the shared objects as given and builds the educational message with the UI
        /// culture, so dmUIContext is dereferenced here and must not be null.
        /// </summary>
        public Activity(IDisplayManagerCCAAContext dmCCAAContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, 
            PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
        {
            DmCCAAContext_ = dmCCAAContext;
            DmUIContext_ = dmUIContext;
            ContentPanel_ = contentPanel;
            PaletteInstructionArea_ = paletteInstructionArea;
            CanvasInstructionArea_ = canvasInstructionArea;
            DisplaysPalette_ = displaysPalette;
            StringHolder_ = stringHolder;
            EducationalMessge_ = new EducationalDismissableMessage(StringHolder_, DmUIContext_.GetUICulture());

        }

        #endregion
        #region "ActivityFinished" event method "sendThe event" implementation
        
        /// <summary>
        /// Virtual flag that returns true unless a derived activity overrides it.
        /// </summary>
        public virtual bool RequiresCanvasEnterModal
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// sent from method "Start" of any inherited class from class "Activity", when "method start" has finished executing
        /// </summary>
        public void SendOnFinished()
        {
            // With no handler attached, nothing happens.
            if (OnFinished_ != null)
            {
                // Each handler gets its own call with a fresh args object; an exception from one
                // is logged and the loop goes on, so later subscribers still run.
                foreach (EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ActivityFinishedEventArgs> method in OnFinished_.GetInvocationList())
                {
                    try
                    {
                        method(this, new VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.ActivityFinishedEventArgs());
                    }
                    catch (Exception exc)
                    {
                        LogMessages.Exception(exc);
                    }
                }
            }
        }
        #endregion


        #region "Event Eduactional Dismissable Message"event method & "sendThe event" implementation 
        /// <summary>
        /// Uses the enum member's name as the setting name under the dashboard key and returns the
        /// stored flag; nothing is shown.
        /// </summary>
        public bool IsEducationalMessageDismissed(EducationalDismissableMessage.EducationalMessageId messageId)
        {
            string tempMessageId = Enum.GetName(typeof(EducationalDismissableMessage.EducationalMessageId), messageId);
            return Settings.ReadDismissable(new string[] { DashboardName }, tempMessageId);
        }

        /// <summary>
        /// Returns true when the message was dismissed earlier or is dismissed now. Example: on the
        /// first call with no stored flag the message is shown, and if the user dismisses it, true
        /// is written and returned, so every later call returns true without showing it; otherwise
        /// false is written and the message shows again next time.
        /// </summary>
        public bool ShowEducationalDismissableMessage(EducationalDismissableMessage.EducationalMessageId messageId)
        {
            string tempMessageId = Enum.GetName(typeof(EducationalDismissableMessage.EducationalMessageId), messageId);
            bool dismissed = Settings.ReadDismissable(new string[] { DashboardName }, tempMessageId);
            if(!dismissed)
            {               
                // The flag brackets the Show call so the hide method only closes the message while
                // Show is in progress.
                EducationalMessgeDisplayed_ = true;
                EducationalMessge_.Show(messageId);
                EducationalMessgeDisplayed_ = false;
                // The user's choice is read after Show returns and is written back whether it is
                // true or false.
                dismissed = EducationalMessge_.MessageDismissed;
                Settings.WriteDismissable(new string[] { DashboardName }, tempMessageId, dismissed);
            }
            return dismissed;
        }

        public void HideEducationalDismissableMessageIfDisplayed()
        {
            // Does nothing unless Show is currently in progress.
            if(EducationalMessgeDisplayed_)
            {
                EducationalMessge_.Close();
            }
        }

        #endregion

        #region InitializeMGPUSLSSupport API

        /// <summary>
        /// Sets "MGPUSLSSupported_" property by querying "DisplayManagerCCAAContext.IsMGPUSLSSupported()" API on NON-NULL "DmCCAAContext_" 
        /// member object.
        /// </summary>
        public void InitializeMGPUSLSSupport()
        {
            // With no context, MGPUSLSSupported_ keeps its previous value, which is false at
            // first.
            if (null != DmCCAAContext_)
            {
                MGPUSLSSupported_ = DmCCAAContext_.IsMGPUSLSSupported();
            }
        }

        #endregion

        /// <summary>
        /// There is a several requirements regarding what is visualized in canvas, when user is in a middle 
        /// of multi step process or not in a middle of such process.
        /// </summary>
        protected void CIAShowDefaultText()
        {
            SurfacesArranger surfaceArranger = ContentPanel_.Canvas as SurfacesArranger;
            // When the canvas is a SurfacesArranger with more than one control, the second default
            // text is shown. One or zero controls, or a canvas of another type, fall back to the
            // area's own default text. Example: two surfaces on the arranger show
            // lblCIADefaultText2.
            if(surfaceArranger != null && surfaceArranger.Controls.Count > 1)
            {
                CanvasInstructionArea_.ShowText(StringHolder_.lblCIADefaultText2.Text);
            }
            else
            {
                CanvasInstructionArea_.ShowDefaultText();
            }
        }

        #region abstract methods to be overriten in the derived classes

        /// <summary>
        /// Derived activities call SendOnFinished from Start unless they wait for a further user
        /// step; Abort ends such a wait.
        /// </summary>
        public abstract void Start();
        public abstract void Abort();

        #endregion

        #region Properties

        /// <summary>
        /// Reflects the result of the last InitializeMGPUSLSSupport call that had a context.
        /// </summary>
        public bool MGPUSLSSupported
        {
            get
            {
                return MGPUSLSSupported_;
            }
        }

        public bool isPXAIPlatform
        {
            get
            {
                return isPXAIPlatform_;
            }
        }
        #endregion


        #region Implementation of "VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.IMenuProvider"
        /// <summary>
        /// to override at all derived classes
        /// </summary>
        public abstract ToolStripDropDown GetMenu(object o);
        #endregion
    }

}
