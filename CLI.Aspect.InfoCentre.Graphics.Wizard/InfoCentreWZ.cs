/*
 * Registers the Information Centre as a wizard aspect of a graphics adapter and builds its one
 * quick task and one step, which shows a WZ_InfoCentreForm. Check adds the aspect to the adapter's
 * list. Initialize_Client then loads menu text and icon from a shared StringHolder and exposes the
 * task. While the step is shown, the task's handler for caste updates refreshes the form. The form
 * and its visibility flag are static on the step, so every task shares one form. Cleanup_WZ
 * disposes the shared StringHolder and the form, and later use rebuilds both.
 */
using System;
using System.Windows.Forms;

using WIZARDControl = VELVIVEX.CLI.Component.Wizard.Shared.Private;

using RMgr = VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    public sealed class WZ_InfoCentre : WZAspect
    {
        private WZ_InfoCentreTaskQ_Information TaskQ1;
        /// <summary>
        /// Read only by the one-argument Initialize_Client overload below.
        /// </summary>
        int DestroyIndex = -1;
        bool Destroyed = false;
        HAdapter CurAdapter;

        /// <summary>
        /// Shared by all instances and created on first read of StringHolder; the setter disposes
        /// the holder it replaces.
        /// </summary>
        private static StringHolder StringHolder_ = null;

        private static StringHolder StringHolder
        {
            get
            {
                if (null == StringHolder_)
                    StringHolder_ = new StringHolder();
                if (null == StringHolder_)
                    LogMessages.ReportNullObjectAndThrowException("StringHolder_");

                return StringHolder_;
            }
            set
            {
                if (null != StringHolder_)
                    StringHolder_.Dispose();

                StringHolder_ = value;
            }
        }

        private void Initialize_Client(int destroyIndex)
        {
            destroyIndex = DestroyIndex;

            Initialize_Client();
        }

        /// <summary>
        /// The aspect is added only when the adapter's SAdapter is an SGraphicsAdapter whose
        /// UsabilityInfoCentre.VisibleToPRIRETIA is true and the adapter has an AspectList;
        /// otherwise nothing is registered.
        /// </summary>
        public static void Check(VELVIVEX.CLI.Foundation.HAdapter adapter)
        {
            if (null == adapter)
               LogMessages.ReportNullArgumentAndThrowException("adapter");

            SGraphicsAdapter sga = adapter.SAdapter as SGraphicsAdapter;
            if (null == sga)
               LogMessages.ReportNullObjectAndThrowException("sga");

            // Check for whether the Information Centre should be visible to the end user or not.
            if (sga.UsabilityInfoCentre.VisibleToPRIRETIA == true)
            {
                if (null != adapter.AspectList)
                {
                    WZ_InfoCentre wzInfoCentre;
                    wzInfoCentre = new WZ_InfoCentre(adapter);
                    wzInfoCentre.SAspect = null;
                    adapter.AspectList.Add(wzInfoCentre);
                }

            }
        }

        public sealed override void Destroy()
        {
            SAspect = null;
        }

        public static void Cleanup()
        {
        }

        internal WZ_InfoCentre(HAdapter adapter)
            : base(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.InfoCentre_Name, adapter, VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste.CasteName)
        {
            if (null == adapter)
               LogMessages.ReportNullArgumentAndThrowException("adapter");

            CurAdapter = adapter;
        }

        /// <summary>
        /// Can run more than once: the first panel given is kept, and TaskQ1 is created only on the
        /// first call and reused after that. QuickTasks_ is filled before base.Initialize_Client
        /// runs.
        /// </summary>
        public sealed override void Initialize_Client(System.Windows.Forms.Panel plugInPanel)
        {
            if (null == plugInPanel)
               LogMessages.ReportNullArgumentAndThrowException("plugInPanel");

            Destroyed = false;

            // PlugInPanel_ is assigned only while PlugInPanel is still null, so a later call with
            // a different panel keeps the first one.
            if (null == PlugInPanel)
            {
                PlugInPanel_ = plugInPanel;

            }
            MenuText_ = StringHolder.lblInformationCentreTitleMenu.Text;
            MenuIcon_ = StringHolder.pbMenuIcon.Image;
            if (null == TaskQ1)
                TaskQ1 = new WZ_InfoCentreTaskQ_Information(this, StringHolder);
            DoExposeMe();

            base.Initialize_Client();
        }

        /// <summary>
        /// Replaces the quick tasks with the shared empty array, which hides the task from the menu
        /// until DoExposeMe runs again.
        /// </summary>
        internal void DoNotExposeMe()
        {
            QuickTasks_ = WZAspect.zeroTasks;
        }

        internal void DoExposeMe()
        {
            QuickTasks_ = new VELVIVEX.CLI.Component.Wizard.Shared.Private.Task[]
            {
               TaskQ1
            };
        }

        /// <summary>
        /// Assigning null goes through the setter, which disposes the shared holder; the next read
        /// of StringHolder creates a fresh one.
        /// </summary>
        public static void Cleanup_WZ()
        {
            StringHolder = null;

            WZ_InfoCentreTaskQ_Information.Cleanup_WZ();
        }

    }

    /// <summary>
    /// Prepare this wizard
    /// </summary>
    internal abstract class InformationTask : WIZARDControl.Task
    {
        /// <summary>
        /// The same delegate instance is added in PrepareTask and removed in DiscontinueTask.
        /// </summary>
        readonly NotifyGraphicsCaste NotifyGraphicsCasteValueUpdated;

        /// <summary>
        /// Pairs PrepareTask with DiscontinueTask: connecting twice in a row, or disconnecting
        /// without a connect, throws.
        /// </summary>
        bool connected = false;
        IWZGraphicsCaste IWZGraphicsCaste;

        internal InformationTask(IWZAspect iWZAspect, StringHolder stringHolder, string myName)
        : base(myName)
        {
            if (iWZAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");

            if (stringHolder == null)
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect;

            // Cast with 'as', so this is null if the adapter's caste is not an IWZGraphicsCaste.
            IWZGraphicsCaste = (IWZAspect_.Adapter.Caste) as IWZGraphicsCaste;

            NotifyGraphicsCasteValueUpdated = new NotifyGraphicsCaste(GraphicsCasteValueUpdated);
        }

        /// <summary>
        /// Forwards a caste update to the shared form, but only while the step is showing (not
        /// hidden) and the form exists.
        /// </summary>
        void GraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (WZ_Step_ChooseInformation.IsDestroyed == false && null != WZ_Step_ChooseInformation.form)
            {
                WZ_Step_ChooseInformation.form.Populate(IWZAspect_, true, newSCaste, newSAdapters);
            }
        }

        public sealed override void PrepareTask()
        {
            if (connected == false)
            {
                connected = true;
                IWZGraphicsCaste.GraphicsCasteValueUpdated += NotifyGraphicsCasteValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        public sealed override void DiscontinueTask()
        {
            if (connected == true)
            {
                connected = false;
                IWZGraphicsCaste.GraphicsCasteValueUpdated -= NotifyGraphicsCasteValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        internal void Destroy_Client()
        {
        }
    }

    /// <summary>
    /// Prepare this wizard task.
    /// </summary>
    internal sealed class WZ_InfoCentreTaskQ_Information : InformationTask
    {
        internal static readonly string MyName = "Information";

        private readonly WZ_Step_ChooseInformation StepOne;

        internal WZ_InfoCentreTaskQ_Information(IWZAspect iWZAspect, StringHolder stringholder)
        : base(iWZAspect, stringholder, MyName)
        {
            // The sub-menu label is used as both the title and the single line of description.
            Title_ = stringholder.lblInformationCentreTitleSubMenu.Text;
            Description_ = new string[] { stringholder.lblInformationCentreTitleSubMenu.Text };

            StepOne = new WZ_Step_ChooseInformation(stringholder);
            // Passing null for both neighbours makes this the task's only step, with no back or
            // forward step.
            StepOne.Initialize(null, null);
            FirstStep_ = StepOne;
        }

        /// <summary>
        /// Cleanup any persistent memory.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_ChooseInformation.Cleanup();
        }
    }

    /// <summary>
    /// This is the first step in the Information Centre wizard.
    /// It lets the user choose the information to display.
    /// </summary>
    internal sealed class WZ_Step_ChooseInformation : WIZARDControl.Step
    {
        StringHolder s;

        /// <summary>
        /// Static, like form: false after Initialize or ShowStep, true after HideStep.
        /// InformationTask checks it before forwarding updates.
        /// </summary>
        internal static bool IsDestroyed = false;

        /// <summary>
        /// One form for all instances. It is created on the first ShowStep and disposed only by
        /// Cleanup.
        /// </summary>
        internal static WZ_InfoCentreForm form;

        internal WZ_Step_ChooseInformation(StringHolder stringHolder)
        : base("ChooseInformation")
        {
            s = stringHolder;
        }

        internal void Initialize(WIZARDControl.Step backStep, WIZARDControl.Step foreStep)
        {
            Title_ = s.lblstrInfoCentreStep1Bold.Text;
            Description_ = new string[]{s.lblstrInfoCentreStep1Desc.Text};
            Banner_ = s.pbStepBanner.Image;
            InitializeSteps(backStep, foreStep);

            IsDestroyed = false;
        }

        /// <summary>
        /// Update this step of the wizard
        /// </summary>
        public override void UpdateStep()
        {
            base.UpdateStep();
        }

        /// <summary>
        /// Called just before this step is made visible to the user
        /// </summary>
        /// <param name="iTask">The IWZTask that exposes this step</param>
        public override void ShowStep(VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask)
        {
            // Any exception is logged and not rethrown, so a failed show leaves the wizard
            // running.
            try
            {
                // The form is added to the aspect's plug-in panel only when it is created; later
                // shows just repopulate it.
                if (form == null)
                {
                    form = new WZ_InfoCentreForm(s);
                    Panel panel = iTask.IWZAspect.PlugInPanel;
                    panel.Controls.Add(form);
                }
                form.Populate(iTask.IWZAspect, true);

                IsDestroyed = false;
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }


        /// <summary>
        /// Called just after the user has left this step.
        /// </summary>
        /// <param name="iTask">The calling task</param>
        public override void HideStep(VELVIVEX.CLI.Component.Wizard.Shared.ITask iTask, bool movingForward)
        {
            // Changes are applied only when leaving forward; leaving backward skips Apply. In both
            // cases the form is hidden and updates stop.
            if (movingForward)
            {
                WIZARDControl.WZUI.Runtime.Apply();
            }
            if (null != form)
            {
                form.Destroy();
            }
            IsDestroyed = true;
        }

        /// <summary>
        /// Sets form to null after disposing it, so the next ShowStep builds a new form.
        /// </summary>
        internal static void Cleanup()
        {
            if (null != form)
            {
                form.Dispose();
                form = null;
            }
        }

    }
}
