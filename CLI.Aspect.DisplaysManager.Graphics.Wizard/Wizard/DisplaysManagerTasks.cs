/*
 * Builds the display manager's wizard tasks: an abstract base task and three sealed tasks for easy
 * setup, desktop mode selection and display settings. The base constructor reads the graphics
 * caste's adapter list once. It builds one DMInfo per adapter and reads the current mapping mode
 * from the adapter at currentSelectiveIndex. RefreshData does the same work again and also picks a
 * first and a second selected display. Each concrete task creates its steps, passes each step its
 * neighbours through Initialize, and sets FirstStep_ in IsTaskAvailable, or sets it to null when
 * the task cannot run. PrepareTask subscribes to caste change notifications once, and
 * DiscontinueTask must be called to unsubscribe before PrepareTask can be used again.
 */
using System;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Easy setup task. The four core steps are always created, and the three bridge steps are
    /// created only when their wrapped tasks are supplied. The entry step depends on how many
    /// displays are connected and, with a single display, on that display's type.
    /// </summary>
    internal sealed class WZ_DisplaysManagerTaskE_EasySetup : DisplaysManagerTask
    {
        #region Step and Task related constants

        /// <summary>
        /// Passed to the base constructor as this task's name.
        /// </summary>
        internal const string myName = "DisplaysManager Easy Setup";

        #endregion

        #region Step and Task related Instances

        /// <summary>
        /// Detection step that starts the chain whenever the connected display count is not one.
        /// </summary>
        internal readonly WZ_Step_Detection step1;
        
        internal readonly WZ_Step_DesktopModeSelection step2;

        internal readonly WZ_Step_DisplaySettings step3;

        internal readonly WZ_Step_DesktopConfiguration step4;

        /// <summary>
        /// Bridge steps stay null when the matching task argument was null, so every use of step5,
        /// step6 and step7 checks for null first.
        /// </summary>
        internal readonly WZ_Step_Bridge_VideoMode step5;

        internal readonly WZ_Step_Bridge_CVSettings step6;

        internal readonly WZ_Step_Bridge_TVContentViewing step7;

        /// <summary>
        /// Cleared by DiscontinueTask. The change handler re-shows this step only when it is one of
        /// step1 to step4, and re-runs IsTaskAvailable only while it is null.
        /// </summary>
        internal VELVIVEX.CLI.Component.Wizard.Shared.Private.Step CurrentStep;
        /// <summary>
        /// When set, DiscontinueTask discontinues this task and clears it.
        /// </summary>
        internal VELVIVEX.CLI.Component.Wizard.Shared.ITask BridgeTask;

        internal bool bMMVideoSettingRequested;

        internal bool bVideoMode;
        #endregion

        /// <summary>
        /// Ignores any caste that is not newer than the one held. A newer caste is stored and
        /// RefreshData runs on it, which may change the mode and the selected displays.
        /// </summary>
        internal override void GraphicsCasteValueChanges(VELVIVEX.CLI.Foundation.SCaste newSCaste_, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters_)
        {
            // A null caste or a null adapter array is reported through the logging helper with a
            // single argument name for both cases.
            if (newSCaste_ == null || newSAdapters_ == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if(newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;

                RefreshData(sGraphicsCaste);
                
                // While bPopulating is set, the mounted step is not shown again.
                if (!this.bPopulating)
                {
                    // refresh current mounted step if needed
                    if (this.step1 == this.CurrentStep || this.step2 == this.CurrentStep || this.step3 == this.CurrentStep || this.step4 == this.CurrentStep)
                    { 
                        // Only the core steps are re-shown, so a mounted bridge step keeps its
                        // current view.
                        CurrentStep.ShowStep(this);
                    }
                }
            }

            // IsTaskAvailable re-links the steps, so it runs here only while no step is mounted.
            if (this.CurrentStep == null)
            {
                IsTaskAvailable();
            }
        }

        #region constructors
        /// <summary>
        /// The base constructor has already stored the aspect and string holder, computed currMode
        /// and taken a first adapter snapshot. This constructor adds the title, icon, description
        /// and steps.
        /// </summary>
        internal WZ_DisplaysManagerTaskE_EasySetup(VELVIVEX.CLI.Component.Wizard.Shared.IWZAspect iWZAspect_, StringHolder s_, VELVIVEX.CLI.Component.Wizard.Shared.ITask mmVideoModeTask_, VELVIVEX.CLI.Component.Wizard.Shared.ITask cvSettingsTask_, VELVIVEX.CLI.Component.Wizard.Shared.ITask tvContentViewingTask_, VELVIVEX.CLI.Foundation.IAdapter iAdapter_):
            base (iWZAspect_, s_, myName)
        {
             if(iWZAspect_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            
            if(s_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
        
            IWZAspect_ = iWZAspect_;
            // Reads this.stringHolder, which the base constructor assigned from s_.
            this.Title_ = this.stringHolder.lblStrEasyTaskTitle.Text;
            this.MenuIcon_ = this.stringHolder.ilMenuIcon.Images[0];
            
            // currMode comes from the base constructor's snapshot of the selected adapter, so the
            // description reflects the mode at construction time and is not updated later.
            if(VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.VLD_VIRTUALIZED == this.currMode)
            {
                Description_ = new string [] {this.stringHolder.lblStrTaskDescriptionVLD.Text};
            }
            else
            { 
                Description_ = new string [] {this.stringHolder.lblStrTaskDescription.Text};
            }

            // Only the detection step receives the adapter interface.
            this.step1 = new WZ_Step_Detection(s_, this, iAdapter_);
            
            this.step2 = new WZ_Step_DesktopModeSelection(s_, this);
            
            this.step3 = new WZ_Step_DisplaySettings(s_, this);
            
            this.step4 = new WZ_Step_DesktopConfiguration(s_, this);

            // Don't create an instance if the task doesn't exist.
            if (null != mmVideoModeTask_)
            {
                this.step5 = new WZ_Step_Bridge_VideoMode(mmVideoModeTask_, this);
            }

            // Don't create an instance if the task doesn't exist.
            if (null != cvSettingsTask_)
            {
                this.step6 = new WZ_Step_Bridge_CVSettings(cvSettingsTask_, this);
            }
            
            // Don't create an instance if the task doesn't exist.
            if (null != tvContentViewingTask_)
            {
                this.step7 = new WZ_Step_Bridge_TVContentViewing(tvContentViewingTask_, this);
            }
             
            // RefreshData must run before IsTaskAvailable because it picks FirstSelectedDisplay
            // and resets UseFirstSelectedDisplay, and IsTaskAvailable reads both.
            this.RefreshData(this.sGraphicsCaste);
   
            IsTaskAvailable();
        }
        #endregion
    
        /// <summary>
        /// Static cleanup for the four core step classes only; no bridge step class is cleaned
        /// here.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_Detection.Cleanup();
            WZ_Step_DesktopModeSelection.Cleanup(); 
            WZ_Step_DisplaySettings.Cleanup();  
            WZ_Step_DesktopConfiguration.Cleanup();
        }
 
        /// <summary>
        /// Chooses the entry step and links the steps. Example: one connected display of type TV
        /// with step7 present gives the chain step7 then step3, and FirstStep_ is step7. Two
        /// displays give step1, step2, step3, step4 with FirstStep_ step1. A count of zero, which
        /// is also returned on error, takes the multi-display branch.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            if (1 == GetNumberOfConnectedDisplay())
            { // OneDesktop mode at this time.

                // With one display but no display selected by RefreshData, the task gets no entry
                // step.
                if(UseFirstSelectedDisplay)
                {
                    if(VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType.CV == this.FirstSelectedDisplay.DisplayType && null != this.step6)
                    { // CV
                        // The CV bridge step stands alone and has neither a previous nor a next
                        // step.
                        this.step6.Initialize(null, null);
                        this.FirstStep_ = this.step6;
                    }
                    else if (VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType.TV == this.FirstSelectedDisplay.DisplayType && null != this.step7)
                    { // TV
                        // step7 and step3 are linked both ways, so step3 points back to the TV
                        // bridge step rather than to step2.
                        this.step7.Initialize(null, this.step3);
                        this.step3.Initialize(this.step7, null);
                        this.FirstStep_ = this.step7;
                    }
                    else
                    {
                        // Without a matching bridge step, the display settings step runs alone.
                        this.step3.Initialize(null, null);
                        this.FirstStep_ = this.step3;
                    }
                }
                else
                {
                    this.FirstStep_=null;
                }
            }
            else
            { // More than OneDesktop mode at this time.
                // Links the core steps in order: step1, step2, step3, step4.
                this.step1.Initialize(null, this.step2);
                this.step2.Initialize(this.step1, this.step3);
                this.step3.Initialize(this.step2, this.step4);
                this.step4.Initialize(this.step3, null);
                
                // If the Video Mode Bridge Task exist.
                if (null != this.step5)
                { 
                    // The video mode bridge is given step2 as its previous step and step3 as its
                    // next step. step2's own next step stays step3.
                    this.step5.Initialize(this.step2, this.step3);
                }

                // If the CV Settings Bridge Task exist.
                if (null != this.step6)
                { 
                    // The CV bridge returns to detection and has no next step.
                    this.step6.Initialize(this.step1, null);
                }

                // If the TV Content Viewing Bridge Task exist.
                if (null != this.step7)
                { 
                    // The TV bridge sits after detection and leads into display settings.
                    this.step7.Initialize(this.step1, this.step3);
                }
            
                this.FirstStep_ = step1;
            }
        }
    }

    /// <summary>
    /// Single-step task for choosing the desktop mode. It is available unless the mode is
    /// virtualized or not active.
    /// </summary>
    internal sealed class WZ_DisplaysManagerTaskQ_DesktopModeSelection : DisplaysManagerTask
    {
        #region Step and Task related constants

        internal const string myName = "DisplaysManager DesktopMode Selection";

        #endregion

        #region Step and Task related Instances

        readonly WZ_Step_DesktopModeSelection step1;

        #endregion

        /// <summary>
        /// When a newer caste arrives, this handler refreshes the data, re-decides availability,
        /// and shows the entry step only if the task is still available.
        /// </summary>
        internal override void GraphicsCasteValueChanges(VELVIVEX.CLI.Foundation.SCaste newSCaste_, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters_)
        {
            if (newSCaste_ == null || newSAdapters_ == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if(newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
                RefreshData(sGraphicsCaste);
                IsTaskAvailable();
                if (null != this.FirstStep_)
                { 
                    FirstStep_.ShowStep(this);
                }
            }
        }

        #region constructors
        internal WZ_DisplaysManagerTaskQ_DesktopModeSelection(VELVIVEX.CLI.Component.Wizard.Shared.IWZAspect iWZAspect_, StringHolder s_):
            base (iWZAspect_, s_, myName)
        {
             if(iWZAspect_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            
            if(s_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
        
            IWZAspect_ = iWZAspect_;

            this.Title_ = s_.lblStrDesktopModeSelectionTaskTitle.Text;

            this.step1 = new WZ_Step_DesktopModeSelection(s_, this);

            // The only step has no neighbours, so its links are set once here and not changed
            // later.
            this.step1.Initialize(null, null);

            IsTaskAvailable();
        }
        #endregion

        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopModeSelection.Cleanup(); 
        }
 
        /// <summary>
        /// Sets FirstStep_ and a one-line description from currMode. VLD_VIRTUALIZED and NOTACTIVE
        /// make the task unavailable, each with its own text. Any other mode makes it available,
        /// using the Win7 description when Generations.Version is at least 2.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            bool isTaskAvailable = false;
            string description = string.Empty;

            try
            {
                if(VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.VLD_VIRTUALIZED == this.currMode)
                {
                    description = this.stringHolder.lblStrTaskDescriptionVLD.Text;
                }
                else if (this.currMode != VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE)
                {
                    isTaskAvailable = true;
                    
                    description = (VELVIVEX.LOG.Foundation.Generations.Version >= 2) ? this.stringHolder.lblStrDesktopModeSelectionTaskDescriptionWin7.Text : this.stringHolder.lblStrDesktopModeSelectionTaskDescription.Text;
                }
                else
                {
                    description = this.stringHolder.lblStrDesktopModeSelectionTaskUnavailable.Text;
                }
            }
            catch(Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
                description = "";
            }

            if (isTaskAvailable)
            {
                this.FirstStep_ = this.step1;
            }
            else
            {
                this.FirstStep_ = null;
            }
            // Description_ always holds exactly one entry, which may be empty.
            Description_ = new string [] {description};
        }
    }

    /// <summary>
    /// Single-step task for display settings, available only in a fixed set of mapping modes.
    /// </summary>
    internal sealed class WZ_DisplaysManagerTaskQ_DisplaySettings : DisplaysManagerTask
    {
        #region Step and Task related constants

        internal const string myName = "DisplaysManager Displays Settings";

        #endregion

        #region Step and Task related Instances

        readonly WZ_Step_DisplaySettings step1;
        #endregion

        /// <summary>
        /// Unlike the other handlers, this one takes adapters from newSAdapters_ rather than from
        /// the caste. Because RefreshData is not called, the selected-display fields and their
        /// flags stay as they were.
        /// </summary>
        internal override void GraphicsCasteValueChanges(VELVIVEX.CLI.Foundation.SCaste newSCaste_, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters_)
        {
            if (newSCaste_ == null || newSAdapters_ == null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if(newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
                // This handler rebuilds the adapter data inline instead of calling RefreshData, so
                // the selected displays stay as they were. The current mode is read again below.
                sAdapters = newSAdapters_;
                // Builds one DMInfo per adapter from the same requested values that the base
                // constructor and RefreshData use.
                DMinfos = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[sAdapters.Length];
                for(int i=0; i<sAdapters.Length; ++i)
                {
                    VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s = sAdapters[i] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                    DMinfos[i] = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo(s.Index, s.OSAdapterIndex, s.Present, s.DisplaysManagerInfo.Active.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested, s.DisplaysManagerInfo.Mode.Control.Requested, s.DisplaysManagerInfo.Mapping.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested);
                }
                // No NOTACTIVE override is applied here for adapters reporting
                // OnDeviceNotConnected, and SelectedMode is not updated.
                currMode = (sAdapters[this.currentSelectiveIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter).DisplaysManagerInfo.Mapping.Control.Requested.Manner;
                IsTaskAvailable();
                if (null != this.FirstStep)
                { 
                    FirstStep.ShowStep(this);
                }
            }
        }

        #region constructors
        internal WZ_DisplaysManagerTaskQ_DisplaySettings(VELVIVEX.CLI.Component.Wizard.Shared.IWZAspect iWZAspect_, StringHolder s_):
            base (iWZAspect_, s_, myName)
        {
             if(iWZAspect_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            
            if(s_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
        
            IWZAspect_ = iWZAspect_;

            this.Title_ = s_.lblStrDisplaySettingsTaskTitle.Text;

            this.step1 = new WZ_Step_DisplaySettings(s_, this);

            // The single step is linked once with no neighbours.
            this.step1.Initialize(null, null);

            IsTaskAvailable();
        }
        #endregion

        internal static void Cleanup_WZ()
        {
            WZ_Step_DisplaySettings.Cleanup(); 
        }
 
        /// <summary>
        /// The task is available in NOTACTIVE, NORMAL, CLONE and SINGLE modes. VLD_VIRTUALIZED gets
        /// its own unavailable text, and every other mode, including the NOTSUPPORTED default, gets
        /// the generic unavailable text.
        /// </summary>
        internal override void IsTaskAvailable()
        {
            bool isTaskAvailable = false;
            string description = string.Empty;

            try
            {
                if(VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.VLD_VIRTUALIZED == this.currMode)
                {
                    description = this.stringHolder.lblStrTaskDescriptionVLD.Text;
                }
                else if(
                        VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE == this.currMode  ||
                        VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NORMAL     == this.currMode  ||
                        VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.CLONE      == this.currMode  ||
                        VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.SINGLE     == this.currMode 
                       )
                {
                    isTaskAvailable = true;

                    description =  this.stringHolder.lblStrDisplaySettingsTaskDescription.Text;
                }
                else
                {
                    description = this.stringHolder.lblStrDisplaySettingsTaskUnavailable.Text;
                }
            }
            catch(Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
                description = "";
            }

            if (isTaskAvailable)
            {
                this.FirstStep_ = this.step1;
            }
            else
            {
                this.FirstStep_ = null;
            }
            Description_ = new string [] {description};
        }
    }

    /// <summary>
    /// Shared state and behaviour for the display manager tasks: the adapter snapshot, the current
    /// mode, selected displays, event subscription and the connected display count. Subclasses
    /// supply the change handler and the availability rule.
    /// </summary>
    internal abstract class DisplaysManagerTask : VELVIVEX.CLI.Component.Wizard.Shared.Private.Task
    {
        #region Task related constants

        /// <summary>
        /// Settings path under which CheckIntegratedLCD reads the integrated LCD flag.
        /// </summary>
        const string Dashboard_Name = "Dashboard";
        #endregion

        #region Layer access interfaces
        /// <summary>
        /// After RefreshData, the qualifying display with the lowest adapter index, and the lowest
        /// controller index among ties. It is valid only when UseFirstSelectedDisplay is true.
        /// </summary>
        internal VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo _FirstSelectedDisplay;
        internal VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo FirstSelectedDisplay
        {
            get { return _FirstSelectedDisplay; }
            set { _FirstSelectedDisplay = value; }
        }

        /// <summary>
        /// After RefreshData, the qualifying display with the highest adapter and controller index.
        /// It is set only when the mode is not NOTACTIVE.
        /// </summary>
        internal VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo _SecondSelectedDisplay;
        internal VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo SecondSelectedDisplay
        {
            get { return _SecondSelectedDisplay; }
            set { _SecondSelectedDisplay = value; }
        }

        /// <summary>
        /// Reset to false at the start of each RefreshData and set to true when a first display is
        /// chosen.
        /// </summary>
        private bool _UseFirstSelectedDisplay;
        internal bool UseFirstSelectedDisplay
        {
            get { return _UseFirstSelectedDisplay; }
            set { _UseFirstSelectedDisplay = value; }
        }

        /// <summary>
        /// Reset to false by RefreshData and set to true only when a second display is chosen in an
        /// active mode.
        /// </summary>
        private bool _UseSecondSelectedDisplay;
        internal bool UseSecondSelectedDisplay
        {
            get { return _UseSecondSelectedDisplay; }
            set { _UseSecondSelectedDisplay = value; }
        }
        #endregion

        #region Task related Local Vars

        /// <summary>
        /// Requested mapping mode of the selected adapter. It stays NOTSUPPORTED only until the
        /// base constructor reads it.
        /// </summary>
        internal VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism currMode = VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTSUPPORTED;
        /// <summary>
        /// Copied from currMode at the end of the mode step in RefreshData.
        /// </summary>
        internal VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism SelectedMode = VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTSUPPORTED;

        /// <summary>
        /// Stored once so that the same delegate instance is both added in PrepareTask and removed
        /// in DiscontinueTask.
        /// </summary>
        private readonly VELVIVEX.CLI.Caste.Graphics.Shared.NotifyGraphicsCaste dmNotifyGraphicsCasteValueChanges;

        internal abstract void GraphicsCasteValueChanges(VELVIVEX.CLI.Foundation.SCaste newSCaste_, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters_);
        internal abstract void IsTaskAvailable();
        /// <summary>
        /// Pairs PrepareTask with DiscontinueTask. Calling either one twice in a row reports an
        /// error.
        /// </summary>
        private bool connected = false;

        internal readonly StringHolder stringHolder;

        internal VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste sGraphicsCaste;

        internal VELVIVEX.CLI.Foundation.SAdapter []sAdapters;

        /// <summary>
        /// One entry per adapter, rebuilt whenever the adapter array is replaced.
        /// </summary>
        internal VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[] DMinfos;

        /// <summary>
        /// Index of the aspect's adapter, used to index sAdapters. GetNumberOfConnectedDisplay
        /// treats -1 as no adapter.
        /// </summary>
        internal readonly int currentSelectiveIndex;

        /// <summary>
        /// Read once at construction from settings and never refreshed.
        /// </summary>
        internal readonly bool bIntegratedLCD;

        /// <summary>
        /// Read by the easy setup change handler to suppress re-showing the mounted step.
        /// </summary>
        internal bool bPopulating;
        #endregion

        #region constructors
        /// <summary>
        /// Takes an initial snapshot: the caste from the aspect, its adapters, a DMInfo per
        /// adapter, the selected adapter index and its mode. It does not call RefreshData, so
        /// selected displays are not chosen here.
        /// </summary>
        internal DisplaysManagerTask(VELVIVEX.CLI.Component.Wizard.Shared.IWZAspect iWZAspect_, StringHolder s_, string myName_):
            base (myName_)
        {
            if(iWZAspect_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            
            if(s_==null)
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
        
            IWZAspect_ = iWZAspect_;

            this.stringHolder = s_;

            // The aspect must be a WZ_DisplaysManager; any other type makes this cast throw.
            this.sGraphicsCaste = ((WZ_DisplaysManager)iWZAspect_).sGraphicsCaste;
            VELVIVEX.CLI.Foundation.ICaste iGraphicCaste = this.sGraphicsCaste.ICaste;
            this.sAdapters = iGraphicCaste.GetSAdapters();

            this.DMinfos = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[sAdapters.Length];
            for(int i=0; i<sAdapters.Length; ++i)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s = sAdapters[i] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                this.DMinfos[i] = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo(s.Index, s.OSAdapterIndex, s.Present, s.DisplaysManagerInfo.Active.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested, s.DisplaysManagerInfo.Mode.Control.Requested, s.DisplaysManagerInfo.Mapping.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested);
            }

             // Must be set before sAdapters is indexed below.
             this.currentSelectiveIndex = iWZAspect_.Adapter.SAdapter.Index;

            VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s1 = sAdapters[this.currentSelectiveIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;

            VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo dmInfo = s1.DisplaysManagerInfo;
            // The raw requested mode. The disconnected-device override in RefreshData is not
            // applied here.
            this.currMode = dmInfo.Mapping.Control.Requested.Manner;
            
            this.bIntegratedLCD = CheckIntegratedLCD();

            // Bound to the abstract method, so notifications reach each subclass's own override.
            this.dmNotifyGraphicsCasteValueChanges = new VELVIVEX.CLI.Caste.Graphics.Shared.NotifyGraphicsCaste(this.GraphicsCasteValueChanges);
        }
        #endregion

        /// <summary>
        /// First connection: if the runtime holds a newer graphics caste, the data is refreshed and
        /// availability recomputed before subscribing to change notifications.
        /// </summary>
        public sealed override void PrepareTask()
        {
            if(!this.connected)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste newSCaste = ((VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste)VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI.Runtime.GetSCaste(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName));
                if (newSCaste.IsNewerThan(this.sGraphicsCaste))
                {
                    this.sGraphicsCaste = newSCaste;
                    this.RefreshData(this.sGraphicsCaste);
                    
                    this.IsTaskAvailable();
                }
                // Marked as connected before subscribing, so a second call without DiscontinueTask
                // goes to the error branch.
                this.connected = true;

                ((VELVIVEX.CLI.Caste.Graphics.Wizard.Shared.IWZGraphicsCaste)this.IWZAspect.Adapter.Caste).GraphicsCasteValueChanges += dmNotifyGraphicsCasteValueChanges;
            }
            else
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }
 
        /// <summary>
        /// For the easy setup task, this discontinues any bridge task and restores the bridge
        /// steps' links the same way IsTaskAvailable sets them. It then clears CurrentStep. For
        /// every task it unsubscribes from caste changes.
        /// </summary>
        public sealed override void DiscontinueTask()
        {
            WZ_DisplaysManagerTaskE_EasySetup wizardTask = this as WZ_DisplaysManagerTaskE_EasySetup;
            if (null != wizardTask)
            {
                if (null != wizardTask.BridgeTask)
                {
                    wizardTask.BridgeTask.DiscontinueTask();
                    wizardTask.BridgeTask = null;
                }

                // The video mode bridge gets the same neighbours in both display-count cases.
                if (null != wizardTask.step5)
                {
                    wizardTask.step5.Initialize(wizardTask.step2, wizardTask.step3);
                }

                // Uses the current adapter snapshot, so the links match what IsTaskAvailable would
                // build now.
                if (1 == GetNumberOfConnectedDisplay())
                { // One-Desktop mode at this time.
                    if (null != wizardTask.step6)
                    {
                        wizardTask.step6.Initialize(null, null);
                    }
                    if (null != wizardTask.step7)
                    {
                        wizardTask.step7.Initialize(null, wizardTask.step3);
                    }
                }
                else
                { // More than One-Desktop mode at this time.
                    if (null != wizardTask.step6)
                    {
                        wizardTask.step6.Initialize(wizardTask.step1, null);
                    }
                    if (null != wizardTask.step7)
                    {
                        wizardTask.step7.Initialize(wizardTask.step1, wizardTask.step3);
                    }
                }

                wizardTask.CurrentStep = null;
            }

            // Unsubscribing without a prior PrepareTask reports an error instead of removing the
            // handler.
            if (connected)
            {
                connected = false;
                ((VELVIVEX.CLI.Caste.Graphics.Wizard.Shared.IWZGraphicsCaste)this.IWZAspect.Adapter.Caste).GraphicsCasteValueChanges -= dmNotifyGraphicsCasteValueChanges;
            }
            else
            {
                VELVIVEX.LOG.Foundation.LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }
        
        internal void Destroy_Client()
        {
        }

        /// <summary>
        /// Counts connected displays on the selected adapter as the number of mapped-and-off
        /// connected displays minus the mapped-but-unconnected ones. Example: 3 and 1 give 2. A
        /// null first array gives 0, and any exception, including a null second array, is logged
        /// and gives 0.
        /// </summary>
        internal int GetNumberOfConnectedDisplay()
        {
            int uNumberOfConnectedDisplay = 0;
            try
            {
                if (-1 != currentSelectiveIndex)
                {
                    VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s = sAdapters[this.currentSelectiveIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                    VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo dmInfo = s.DisplaysManagerInfo;
                    int [] defaultIndices = dmInfo.GetAllMappedAndOffConnectedDisplays();
                    int [] zeroIndices = dmInfo.GetMappedAndUnconnectedDisplays();
                    if (null != defaultIndices)
                    {
                        uNumberOfConnectedDisplay = defaultIndices.Length - zeroIndices.Length;
                    }
                }
            }
            catch(Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
                uNumberOfConnectedDisplay = 0;
            }

            return uNumberOfConnectedDisplay;
        }

        /// <summary>
        /// Returns true only when the integrated LCD setting under the Dashboard path is judged
        /// true by Services.TRUE. Read errors are logged and give false.
        /// </summary>
        private bool CheckIntegratedLCD()
        {
            bool ret = false;
            try
            {
                string[] strPath;
                strPath = new string[]{Dashboard_Name};
                if (LOG.Foundation.Services.TRUE(LOG.Foundation.Private.Settings.ReadSetting(strPath, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.integratedLCD_Name)))
                {
                    ret = true;
                }
            }
            catch(Exception ex)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(ex);
            }

            return ret;
        }

        #region Task related Methods
        /// <summary>
        /// Fetches the adapter list from the given caste and passes it to the two-argument
        /// overload.
        /// </summary>
        protected void RefreshData(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste newGraphicsCaste)
        {
            VELVIVEX.CLI.Foundation.ICaste iGraphicCaste = newGraphicsCaste.ICaste;
            VELVIVEX.CLI.Foundation.SAdapter[] sAdapters = iGraphicCaste.GetSAdapters();

            RefreshData(newGraphicsCaste, sAdapters);
        }

        /// <summary>
        /// Rebuilds the snapshot in order: reset the selection flags, rebuild DMinfos, read the
        /// selected adapter's mode, force NOTACTIVE if needed, copy the mode to SelectedMode, then
        /// pick the displays. The selection depends on the final mode, so this order matters.
        /// </summary>
        protected void RefreshData(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste newGraphicsCaste, VELVIVEX.CLI.Foundation.SAdapter[] newSAdapters)
        {
            UseFirstSelectedDisplay = false;
            UseSecondSelectedDisplay = false;

            this.sAdapters = newSAdapters;

            this.DMinfos = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[sAdapters.Length];
            for(int i=0; i < sAdapters.Length; ++i)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s = sAdapters[i] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                this.DMinfos[i] = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo(s.Index, s.OSAdapterIndex, s.Present, s.DisplaysManagerInfo.Active.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested, s.DisplaysManagerInfo.Mode.Control.Requested, s.DisplaysManagerInfo.Mapping.Control.Requested, s.DisplaysManagerInfo.Primary.Control.Requested);
            }

            VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s1 = sAdapters[this.currentSelectiveIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;

            VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo dmInfo = s1.DisplaysManagerInfo;
            this.currMode = dmInfo.Mapping.Control.Requested.Manner;

            // Disconnects all displays on all adapters should have it's task unavailable
            bool bDisconnectAll = false;
            // One adapter reporting OnDeviceNotConnected is enough, so the scan stops at the first
            // one.
            for(int i=0; i<sAdapters.Length; ++i)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter s = sAdapters[i] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                if(s.DisplaysManagerInfo.OnDeviceNotConnected)
                {
                    bDisconnectAll = true;
                    break;
                }
            }
            // A mode that is already NOTACTIVE is left unchanged, and any other mode becomes
            // NOTACTIVE when a disconnected device was found.
            currMode = (currMode != VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE && bDisconnectAll == true) ? VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE : currMode;

            this.SelectedMode = this.currMode;

            if(currMode == VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE)
            { 
                    UseSecondSelectedDisplay = false;
            }

            // Only displays listed by the selected adapter's info are considered, although they
            // are compared by their own AdapterIndex.
            System.Collections.ObjectModel.ReadOnlyCollection<VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo> availableDisplay = dmInfo.GetAvailableDisplays();
            for(int i=0; i<availableDisplay.Count; i++)
            {
                VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo display = availableDisplay[i];
                if ((display.DisplayStatus == true) && (display.AdapterIndex != -1 ))
                {
                    // Checking for adapter index of -1 is to avoid unmapped adapters. For example the CIMX boards where there are
                    // two adapters that cannot be mapped.
                    if((display.ControllerIndex == 0) || (display.ControllerIndex == 1))
                    {
                        // If the First is not selected, pick any.
                        // If the first has been selected, keep the one with the lowest adapter and controller index.
                        if (UseFirstSelectedDisplay == false)
                        {
                            FirstSelectedDisplay = display;
                            UseFirstSelectedDisplay = true;
                        }
                        else if (display.AdapterIndex < FirstSelectedDisplay.AdapterIndex || (display.AdapterIndex == FirstSelectedDisplay.AdapterIndex && display.ControllerIndex < FirstSelectedDisplay.ControllerIndex))
                        {
                            FirstSelectedDisplay = display;
                            UseFirstSelectedDisplay = true;
                        }

                        // In NOTACTIVE mode only a first display is chosen, and
                        // UseSecondSelectedDisplay stays false.
                        if (VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.NOTACTIVE != currMode) //More than one desktop
                        {
                            if (UseSecondSelectedDisplay == false)
                            {
                                SecondSelectedDisplay = display;
                                UseSecondSelectedDisplay = true;
                            }
                            else if (display.AdapterIndex > SecondSelectedDisplay.AdapterIndex || (display.AdapterIndex == SecondSelectedDisplay.AdapterIndex && display.ControllerIndex > SecondSelectedDisplay.ControllerIndex))
                            {
                                SecondSelectedDisplay = display;
                                UseSecondSelectedDisplay = true;
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
}
