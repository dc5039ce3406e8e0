/*
 * Adds a video-playback aspect to the graphics adapter's wizard and builds its quick tasks and
 * steps. Check, marked as an initializer, looks up the adapter's "MMVideo" settings aspect and,
 * only when one exists, creates a WZ_MMVideo and adds it to the adapter's aspect list.
 * Initialize_Client builds the adjustments task, plus a display-mode task when the theater feature
 * is visible, and lists them. Each task has a single step. On first show, the step creates a
 * static form and adds it to the plug-in panel; each show fills it and registers preview mode, and
 * each hide undoes this and applies when moving forward. While the adjustments step is shown or
 * hidden, the aspect's timer holds a block on the runtime aspect's video value queries and
 * restarts the countdown on every new request.
 */
using System;
using System.Globalization;
using System.Timers;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Wizard
{
    /// <summary>
    /// Wizard aspect for one adapter's video settings. It owns the two quick tasks, the block timer
    /// with its lock, and the blocker object that the steps register with the runtime aspect.
    /// </summary>
    public class WZ_MMVideo : WZAspect
    {
        /// <summary>
        /// First key of the settings path that GetUserSelection reads.
        /// </summary>
        private static readonly string WIZARD = "Wizard";

        /// <summary>
        /// Block interval in milliseconds, set only when the timer is created.
        /// </summary>
        private const int DEFAULT_TIMER_INTERVAL = 1000;

        #region Private Fields

        /// <summary>
        /// Static, so each new WZ_MMVideo overwrites it and it holds the adapter of the most
        /// recently constructed instance.
        /// </summary>
        static public SGraphicsAdapter curAdapter;

        /// <summary>
        /// Always built by Initialize_Client, and first in the quick task list whenever it is
        /// present.
        /// </summary>
        private WZ_AdjustmentsTask taskQ1;

        /// <summary>
        /// Stays null unless the theater feature was visible at construction; DoExposeMe leaves it
        /// out of the list in that case.
        /// </summary>
        private WZ_VideoDisplayModeTask taskQ2;

        private bool destroyed;

        /// <summary>
        /// Captured once in the constructor, so later changes to the feature's visibility do not
        /// add or remove the display-mode task.
        /// </summary>
        private bool theaterModeVisible;

        /// <summary>
        /// Null until the first InitializeTimer call; RegisterBlockGDQueryVideoValuesEvent and the
        /// Elapsed handler both rely on it existing.
        /// </summary>
        private System.Timers.Timer BlockEventTimer = null;

        /// <summary>
        /// Makes the Enabled test and the register/start pair in
        /// RegisterBlockGDQueryVideoValuesEvent one unit against the stop/unregister pair, which
        /// runs on the timer's thread.
        /// </summary>
        private object BlockEventTimerLock = null;

        private IMMVideo iRTAspect;

        /// <summary>
        /// What the runtime aspect keeps while the steps block its read-backs: a plain object of this aspect's
        /// (the aspect itself would cross to the Runtime with its WPF-typed members, which Mono can't load).
        /// </summary>
        private readonly IMBRO blocker = new Blocker();

        /// <summary>
        /// Has no members; its instance only serves as the token passed to the matching register
        /// and unregister calls.
        /// </summary>
        private sealed class Blocker : MBRO
        {
        }

        /// <summary>
        /// The object the wizard aspect's steps register with the runtime aspect (preview mode, blocked
        /// read-backs): its blocker, or nothing for another aspect.
        /// </summary>
        internal static IMBRO BlockerOf(IWZAspect iWZAspect)
        {
            // The cast yields null for any other implementation, so the steps' PreviewModeRegister
            // returns early for such aspects.
            WZ_MMVideo aspect = iWZAspect as WZ_MMVideo;
            return aspect == null ? null : aspect.blocker;
        }
        /// <summary>
        /// The settings snapshot this aspect was built with, also exposed as SAspect.
        /// </summary>
        private SMMVideo sMMVideo;

        #endregion

        /// <summary>
        /// Stays -1 until Initialize_WZ supplies an index.
        /// </summary>
        private int destroyIndex = -1;


        /// <summary>
        /// Stores the index before the parameterless Initialize_Client runs.
        /// </summary>
        private void Initialize_WZ(int _destroyIndex)
        {
            destroyIndex = _destroyIndex;


            this.Initialize_Client();
        }


        #region Constructor

        /// <summary>
        /// Built only by Check, once a settings aspect of type SMMVideo has been found.
        /// </summary>
        internal WZ_MMVideo(HAdapter adapter, SMMVideo sMMVideo)
            : base("MMVideo", adapter, SGraphicsCaste.CasteName)
        {
            IAdapter iAdapter = adapter.SAdapter.IAdapter;

            curAdapter = adapter.SAdapter as SGraphicsAdapter;

            if (sMMVideo == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sMMVideo");
            }

            this.SAspect = sMMVideo;
            this.sMMVideo = sMMVideo;
            // the runtime aspect the steps block the driver's read-backs with while the user changes values
            this.iRTAspect = ((SAspect)sMMVideo).IAspect as IMMVideo;

            // Fixes for this instance whether Initialize_Client builds the display-mode task.
            this.theaterModeVisible = sMMVideo.theaterFeature.VisibleToPRIRETIA;
        }
        #endregion


        /// <summary>
        /// Adapters with no "MMVideo" aspect get no wizard aspect here. Any exception, including
        /// one from the null reports, is passed to ReportExceptionAndThrowException.
        /// </summary>
        [Initializer(1099)]
        public static void Check(HAdapter adapter)
        {
            if (adapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter");
            }

            try
            {
                WZ_MMVideo iWZ_MMVideo;
                SAdapter sAdapter = adapter.SAdapter;
                if (sAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("sAdapter");
                }
                IAdapter iAdapter = sAdapter.IAdapter;
                if (iAdapter == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("iAdapter");
                }
                // The cast yields null when the aspect is missing or is not an SMMVideo; nothing
                // is added to the list in either case.
                SMMVideo tSMMVideo = iAdapter.GetSAspect("MMVideo") as SMMVideo;
                if (tSMMVideo != null)
                {
                    iWZ_MMVideo = new WZ_MMVideo(adapter, tSMMVideo);
                    adapter.AspectList.Add(iWZ_MMVideo);

                }
            }
            catch (Exception exception)
            {
                LogMessages.ReportExceptionAndThrowException(exception);
            }
        }

        /// <summary>
        /// <para>Creates all of the UI &amp; structures required for this client</para>
        /// </summary>
        /// <param name="plugInPanel">Provided by the IWZAspect that this client will be hosted in</param>

        public override void Initialize_Client(System.Windows.Forms.Panel plugInPanel)
        {
            if (plugInPanel == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("plugInPanel");
            }

            PlugInPanel_ = plugInPanel;

            // The first read of stringHolder creates the shared StringHolder that the tasks and
            // steps below also use.
            this.MenuText_ = WZ_MMVideo.stringHolder.lblstrVideoPlayback.Text;
            this.MenuIcon_ = WZ_MMVideo.stringHolder.pbMenuItem.Image;

            // The tasks must exist before DoExposeMe, which builds the list from whichever of them
            // are non-null.
            this.taskQ1 = new WZ_AdjustmentsTask(this, WZ_MMVideo.stringHolder);

            if (this.theaterModeVisible)
            {
                this.taskQ2 = new WZ_VideoDisplayModeTask(this, WZ_MMVideo.stringHolder);
            }

            // The tasks are offered in the wizard's list (nothing else calls DoExposeMe).
            DoExposeMe();
            Initialize_Client();

        }

        /// <summary>
        /// Lists only the adjustments task, or none when it is missing, so the display-mode task is
        /// hidden.
        /// </summary>
        internal void DoNotExposeMe()
        {
            if (this.taskQ1 != null)
            {
                this.QuickTasks_ = new Task[] { this.taskQ1 };
            }
            else
            {
                this.QuickTasks_ = new Task[0];
            }
        }

        /// <summary>
        /// Lists the non-null tasks in a fixed order: adjustments first, then display mode. For
        /// example, with the theater feature hidden, taskQ2 is null and the list is { taskQ1 }.
        /// </summary>
        internal void DoExposeMe()
        {
            int num = 0;
            if (this.taskQ1 != null)
            {
                num++;
            }
            if (this.taskQ2 != null)
            {
                num++;
            }

            if (num == 0)
            {
                this.QuickTasks_ = new Task[0];
            }
            else if (this.taskQ1 == null)
            {
                this.QuickTasks_ = new Task[] { this.taskQ2 };
            }
            else if (this.taskQ2 == null)
            {
                this.QuickTasks_ = new Task[] { this.taskQ1 };
            }
            else
            {
                this.QuickTasks_ = new Task[] { this.taskQ1, this.taskQ2 };
            }
        }

        /// <summary>
        /// Assigning null through the setter disposes the current holder, so the next read of
        /// stringHolder builds a new one. The static step forms are disposed as well.
        /// </summary>
        public static void Cleanup_WZ()
        {
            WZ_MMVideo.stringHolder = null;
            WZ_AdjustmentsTask.Cleanup_WZ();
            WZ_VideoDisplayModeTask.Cleanup_WZ();
        }

        private static StringHolder _stringHolder;

        /// <summary>
        /// Lazily creates one StringHolder that all instances share.
        /// </summary>
        private static StringHolder stringHolder
        {
            get
            {
                if (WZ_MMVideo._stringHolder == null)
                {
                    WZ_MMVideo._stringHolder = new StringHolder();
                }
                if (WZ_MMVideo._stringHolder == null)
                {
                    LogMessages.ReportNullObjectAndThrowException("_stringHolder");
                }
                return WZ_MMVideo._stringHolder;
            }
            set
            {
                // The holder being replaced is disposed before the new value is stored.
                if (WZ_MMVideo._stringHolder != null)
                {
                    WZ_MMVideo._stringHolder.Dispose();
                }
                WZ_MMVideo._stringHolder = value;
            }
        }

        public override void Destroy()
        {
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// The first call creates the lock object and the timer; later calls (each show of the
        /// adjustments step) keep them, so a block still counting down goes on with the same timer.
        /// The interval is 1000 ms unless the BlockEvent_DurationMS setting overrides it.
        /// </summary>
        internal void InitializeTimer()
        {
            if (BlockEventTimer == null)
            {
                // Everything inside this branch runs once per instance, so Elapsed is subscribed a
                // single time no matter how often the step is shown.
                this.BlockEventTimerLock = new object();

                BlockEventTimer = new System.Timers.Timer();

                BlockEventTimer.Interval = DEFAULT_TIMER_INTERVAL;

                // Have the timer fire repeated events (true is the default)
                BlockEventTimer.AutoReset = true;

                // Hook up the Elapsed event for the timer.
                BlockEventTimer.Elapsed += new ElapsedEventHandler(BlockEventTimer_Elapsed);
            }

            // Runs on every call, so a changed BlockEvent_DurationMS setting takes effect on the
            // next show even though the timer is reused.
            GetUserSelection();
        }

        /// <summary>
        /// InitializeTimer must have run first, because it creates the lock object and the timer.
        /// If a block is already running, the countdown restarts from the full interval and nothing
        /// is registered again; otherwise the blocker is registered once and the timer starts. For
        /// example, with a 1000 ms interval, calls at 0 ms and 600 ms give one registration,
        /// released at about 1600 ms.
        /// </summary>
        internal void RegisterBlockGDQueryVideoValuesEvent()
        {
            lock (BlockEventTimerLock)
            {
                if (BlockEventTimer.Enabled)
                {
                    // Stop followed by Start resets the elapsed time, which extends the block
                    // rather than stacking a second one.
                    BlockEventTimer.Stop();
                    BlockEventTimer.Start();
                }
                else
                {
                    this.iRTAspect.RegisterBlockGDQueryVideoValuesEvent(this.blocker);
                    this.BlockEventTimer.Start();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread. Stopping first sets Enabled to false, so the next register
        /// call registers the blocker again instead of only restarting the timer. AutoReset stays
        /// true, but this stop means each start ends in one Elapsed.
        /// </summary>
        private void BlockEventTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            lock (BlockEventTimerLock)
            {
                this.BlockEventTimer.Stop();
                this.iRTAspect.UnregisterBlockGDQueryVideoValuesEvent(this.blocker);
            }
        }

        /// <summary>
        /// Reads BlockEvent_DurationMS under the path Wizard, caste name, MMVideo. A missing or
        /// unparsable value leaves the interval unchanged. Parsing uses the current culture, so
        /// "2500" gives 2500 ms.
        /// </summary>
        private void GetUserSelection()
        {
            try
            {
                string[] KeyList = new string[] { WIZARD, SGraphicsCaste.CasteName, "MMVideo" };
                string VarValue = null;
                double BlockEvent_DurationMS = 0;

                VarValue = Settings.ReadSetting(KeyList, "BlockEvent_DurationMS");
                if (!string.IsNullOrEmpty(VarValue))
                {
                    if (double.TryParse(VarValue, out BlockEvent_DurationMS))
                    {
                        // Timer.Interval rejects zero and negative values with an exception, which
                        // reaches ReportExceptionAndThrowException below.
                        this.BlockEventTimer.Interval = BlockEvent_DurationMS;
                    }
                }
            }
            catch (Exception exp)
            {
                LogMessages.ReportExceptionAndThrowException(exp);
            }            
        }


    }

    /// <summary>
    /// Base for both quick tasks. Between PrepareTask and DiscontinueTask it listens to the
    /// aspect's value changes and passes each newer snapshot to Refresh. The two calls must
    /// alternate.
    /// </summary>
    abstract class VideoTask : Task
    {
        /// <summary>
        /// Created once in the constructor, so the same delegate instance that is added in
        /// PrepareTask is removed in DiscontinueTask.
        /// </summary>
        private readonly NotifyCCAA NotifyAspectValueChanges;

        private bool connected;

        /// <summary>
        /// Starts as the aspect's snapshot at construction and tracks the last snapshot passed to
        /// Refresh.
        /// </summary>
        private SAspect oldSAspect;

        /// <summary>
        /// A snapshot that IsNewerThan does not report as newer is ignored, so older or repeated
        /// notifications do not refill the form.
        /// </summary>
        private void ValueChangesHandler(INamed sender, SCCAA newSCCAA)
        {
            SAspect tSAspect = newSCCAA as SAspect;

            if(tSAspect.IsNewerThan(oldSAspect))
            {
                this.oldSAspect = tSAspect;
                this.Refresh(tSAspect);
            }
        }

        internal VideoTask(IWZAspect iWZAspect, StringHolder stringHolder, string myName) :  base(myName)
        {
            if (iWZAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }

            IWZAspect_ = iWZAspect;
            NotifyAspectValueChanges = new NotifyCCAA(ValueChangesHandler);

            this.oldSAspect = iWZAspect.SAspect;
        }


        /// <summary>
        /// Each subclass pushes the snapshot into its step's static form.
        /// </summary>
        internal abstract void Refresh(SAspect s);

        /// <summary>
        /// A second PrepareTask without a DiscontinueTask between them is reported as an error, and
        /// the handler is not added twice.
        /// </summary>
        public sealed override void PrepareTask()
        {
            if (!connected)
            {
                connected = true;
                IWZAspect.ValueChanges += NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnecting while not connected is reported the same way.
        /// </summary>
        public sealed override void DiscontinueTask()
        {
            if (connected)
            {
                connected = false;
                IWZAspect_.ValueChanges -= NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }
    }

    /// <summary>
    /// Task holding the single adjustments step.
    /// </summary>
    internal sealed class WZ_AdjustmentsTask : VideoTask
    {
		internal const string taskName = "Video Adjustments";

        private readonly WZ_StepAdjustments step1;

        public WZ_AdjustmentsTask(IWZAspect iWZAspect, StringHolder s)
            : base(iWZAspect, s, taskName)
        {
            Title_ = s.lblAdjustTitle.Text;
            IWZAspect_ = iWZAspect;

            this.step1 = new WZ_StepAdjustments(s);

            // Null back and forward steps make this a one-step task.
            this.step1.Initialize(null, null);
            this.Description_ = new string[] { s.lblstrInfoLine1.Text };

            this.FirstStep_ = this.step1;
        }

        /// <summary>
        /// Goes through the static form that every adjustments step shares.
        /// </summary>
        internal override void Refresh(SAspect s)
        {
            WZ_StepAdjustments.form.Populate(s);
        }

        internal void Destroy_WZ()
        {
            if (null != WZ_StepAdjustments.form)
            {
                WZ_StepAdjustments.form.Destroy();
            }
        }
        /// <summary>
        /// Disposes the shared form and clears it, so the next show builds a new one.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_StepAdjustments.Cleanup();
        }

    }

    /// <summary>
    /// Task holding the single display-mode step; it is created only when the theater feature is
    /// visible.
    /// </summary>
    internal sealed class WZ_VideoDisplayModeTask : VideoTask
    {
		internal const string taskName = "Video Adjustments";

        private readonly WZ_StepVideoMode step1;

        public WZ_VideoDisplayModeTask(IWZAspect iWZAspect, StringHolder s)
            : base(iWZAspect, s, taskName)
        {
            Title_ = s.lblVideoModeTitle.Text;
            IWZAspect_ = iWZAspect;

            this.step1 = new WZ_StepVideoMode(s);

            this.step1.Initialize(null, null);
            this.Description_ = new string[] { s.lblstrInfoLine2.Text };

            this.FirstStep_ = this.step1;
        }

        /// <summary>
        /// Uses the SAspect overload of the shared display-mode form.
        /// </summary>
        internal override void Refresh(SAspect s)
        {
            WZ_StepVideoMode.form.Populate(s);
        }

        internal void Destroy_WZ()
        {
            if (null != WZ_StepVideoMode.form)
            {
                WZ_StepVideoMode.form.Destroy();
            }
        }
        internal static void Cleanup_WZ()
        {
            WZ_StepVideoMode.Cleanup();
        }

    }

    /// <summary>
    /// Step that hosts AdjustmentForm. It holds the read-back block and preview mode while shown
    /// and collects the form's values when hidden.
    /// </summary>
    internal sealed class WZ_StepAdjustments : Step
    {
		internal const string taskName = "Video";
        /// <summary>
        /// Static: created by the first ShowStep and reused by every later show until Cleanup
        /// disposes it. HideStep only calls Destroy on it.
        /// </summary>
        static public AdjustmentForm form;
        private StringHolder s;

        private SMMVideo sMMVideo;

        /// <summary>
        /// Keeps RegisterPreviewMode and UnregisterPreviewMode paired for this step.
        /// </summary>
        private bool PreviewModeRegistered;

        WZ_MMVideo wzMMVideo;

        internal WZ_StepAdjustments(StringHolder stringHolder)
            : base("AdjustVideo")
        {
            this.s = stringHolder;

            PreviewModeRegistered = false;
            sMMVideo = null;
        }

        internal void Initialize(Step backStep, Step foreStep)
        {
            this.Title_ = s.lblAdjustTitle.Text;
            this.Description_ = new string[] { s.lblAdjustSubtitle.Text };
            this.InitializeSteps(backStep, foreStep);
        }

        /// <summary>
        /// Any exception here is logged and not rethrown.
        /// </summary>
        public override void ShowStep(ITask iTask)
        {
            try
            {
                IWZAspect iWZAspect;
                if (form == null)
                {
                    iWZAspect = iTask.IWZAspect;
                    // Built with the aspect of whichever task shows it first; later shows reuse
                    // this form and panel.
                    form = new AdjustmentForm(iWZAspect, s);

                    System.Windows.Forms.Panel panel = iWZAspect.PlugInPanel;
                    panel.Controls.Add(form);
                }

                string InstanceName = iTask.InstanceName;
                if (0 != string.Compare(InstanceName, taskName, false, CultureInfo.InvariantCulture))
                {
                }

                SGraphicsAdapter sAdapter = iTask.IWZAspect.Adapter.SAdapter as SGraphicsAdapter;

                string DispDeviceName = sAdapter.DispDeviceName;

                form.DeviceString = DispDeviceName;

                // The adapter's current MMVideo aspect is fetched on each show, so preview
                // registration targets the runtime aspect in effect now.
                sMMVideo = sAdapter.IAdapter.GetSAspect("MMVideo") as SMMVideo;
                wzMMVideo = iTask.IWZAspect as WZ_MMVideo;
                // The timer is built on the first show before registering; a later show keeps it,
                // so a block still counting down from the last show is restarted, not doubled.
                wzMMVideo.InitializeTimer();

                if (null != wzMMVideo)
                {
                  // The block starts, or restarts, before the form is filled.
                  wzMMVideo.RegisterBlockGDQueryVideoValuesEvent();
                }

                form.Populate(sMMVideo);

                // BlockerOf gives null for aspects that are not WZ_MMVideo, and registration is
                // then skipped.
                this.PreviewModeRegister(true, WZ_MMVideo.BlockerOf(iTask.IWZAspect));

            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        /// <summary>
        /// Restarts the block countdown before unregistering preview mode. This runs while sMMVideo
        /// still holds the aspect fetched in ShowStep, the one that registration went to. After
        /// that, the form's values are collected, applied when moving forward, and the form's
        /// references are dropped.
        /// </summary>
        public override sealed void HideStep(ITask iTask, bool movingForward)
        {
            wzMMVideo = iTask.IWZAspect as WZ_MMVideo;
            if (null != wzMMVideo)
            {
                wzMMVideo.RegisterBlockGDQueryVideoValuesEvent();
            }
            this.PreviewModeRegister(false, WZ_MMVideo.BlockerOf(iTask.IWZAspect));

            if (null != form)
            {
                // GetSaspect saves the adjustment settings and returns a copy marked as a wizard
                // change. This happens before Apply runs.
                sMMVideo = form.GetSaspect;
            }

            if(movingForward)
            {
                WZUI.Runtime.Apply();
            }

            if(null != form)
            {
                form.Destroy();
            }
        }

        static internal void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// Does nothing when there is no aspect, no blocker, or the runtime aspect is not an
        /// IGraphicsAspect. The flag makes repeated calls harmless: two shows in a row give one
        /// RegisterPreviewMode call.
        /// </summary>
        private void PreviewModeRegister(bool RegYes, IMBRO imbrobj)
        {
            if (null == this.sMMVideo || null == imbrobj)
            {
                return;
            }

            IGraphicsAspect iGraphicsAspect = this.sMMVideo.IAspect as IGraphicsAspect;
            if (null == iGraphicsAspect)
            {
                return;
            }

            if (RegYes)
            {
                if (!this.PreviewModeRegistered)
                {
                    iGraphicsAspect.RegisterPreviewMode(imbrobj);
                    this.PreviewModeRegistered = true;
                }
            }
            else
            {
                if (this.PreviewModeRegistered)
                {
                    iGraphicsAspect.UnregisterPreviewMode(imbrobj);
                    this.PreviewModeRegistered = false;
                }
            }
        }

    }

    /// <summary>
    /// Step that hosts VideoDisplayMode. While it is shown, it asks the runtime aspect to load its
    /// helper app.
    /// </summary>
    internal sealed class WZ_StepVideoMode : Step
    {
		internal const string taskName = "Video";
        /// <summary>
        /// Static and shared like the adjustments form: created on the first show and disposed only
        /// by Cleanup.
        /// </summary>
        static public VideoDisplayMode form;
        private StringHolder s;

        private SMMVideo sMMVideo;

        private bool PreviewModeRegistered;

        /// <summary>
        /// Kept from ShowStep so HideStep can undo the load requests on the same object.
        /// </summary>
        IMMVideo iMMVideo;

        internal WZ_StepVideoMode(StringHolder stringHolder)
            : base("AdjustVideo")
        {
            this.s = stringHolder;

            PreviewModeRegistered = false;
            sMMVideo = null;
        }   

        internal void Initialize(Step backStep, Step foreStep)
        {
            this.Title_ = s.lblVideoModeTitle.Text;
            this.Description_ = new string[] { s.lblVideoModeSubtitle.Text };
            this.InitializeSteps(backStep, foreStep);
        }

        public override void ShowStep(ITask iTask)
        {
            try
            {
                IWZAspect iWZAspect;
                if (form == null)
                {
                    iWZAspect = iTask.IWZAspect;
                    form = new VideoDisplayMode(iWZAspect, s);

                    System.Windows.Forms.Panel panel = iWZAspect.PlugInPanel;
                    panel.Controls.Add(form);
                }

                string InstanceName = iTask.InstanceName;
                bool isInjectedProperties = false;
                // An InstanceName of exactly "Video" gives false; any other name marks the
                // properties as injected.
                if (0 != string.Compare(InstanceName, taskName, false, CultureInfo.InvariantCulture))
                {
                    isInjectedProperties = true;
                }

                // Taken from the wizard aspect's own SAspect, unlike the adjustments step, which
                // asks the adapter.
                sMMVideo = ((iTask.IWZAspect as WZAspect).SAspect as SMMVideo);
                iMMVideo = (iTask.IWZAspect as WZAspect).SAspect.IAspect as IMMVideo;
                if (iMMVideo != null)
                {
                    // Paired with the false calls in HideStep.
                    iMMVideo.RequestLoadMMDrvApp(true);
                    iMMVideo.ForceLoadMMDrvApp(true);
                }

                form.Populate(iTask.IWZAspect, isInjectedProperties);

                this.PreviewModeRegister(true, WZ_MMVideo.BlockerOf(iTask.IWZAspect));
            }
            catch (Exception exp)
            {
                LogMessages.Exception(exp);
            }
        }

        /// <summary>
        /// Unlike the adjustments step, this one collects no values from its form before applying.
        /// </summary>
        public override sealed void HideStep(ITask iTask, bool movingForward)
        {
            if (iMMVideo != null)
            {
                iMMVideo.RequestLoadMMDrvApp(false);
                iMMVideo.ForceLoadMMDrvApp(false);

            }
            // Clearing the field means a second hide does not repeat the false calls.
            iMMVideo = null;

            this.PreviewModeRegister(false, WZ_MMVideo.BlockerOf(iTask.IWZAspect));

            if (movingForward)
            {
                WZUI.Runtime.Apply();
            }

            if (null != form)
            {
                form.Destroy();
            }
        }

        static internal void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }

        /// <summary>
        /// Same pairing rules as the adjustments step: this step registers preview mode at most
        /// once and unregisters only after registering.
        /// </summary>
        private void PreviewModeRegister(bool RegYes, IMBRO imbrobj)
        {
            if (null == this.sMMVideo || null == imbrobj)
            {
                return;
            }

            IGraphicsAspect iGraphicsAspect = this.sMMVideo.IAspect as IGraphicsAspect;
            if (null == iGraphicsAspect)
            {
                return;
            }

            if (RegYes)
            {
                if (!this.PreviewModeRegistered)
                {
                    iGraphicsAspect.RegisterPreviewMode(imbrobj);
                    this.PreviewModeRegistered = true;
                }
            }
            else
            {
                if (this.PreviewModeRegistered)
                {
                    iGraphicsAspect.UnregisterPreviewMode(imbrobj);
                    this.PreviewModeRegistered = false;
                }
            }
        }
    }

    internal struct rgbTriple
    {
        public byte rgbtRed;
        public byte rgbtGreen;
        public byte rgbtBlue;
    }
}
