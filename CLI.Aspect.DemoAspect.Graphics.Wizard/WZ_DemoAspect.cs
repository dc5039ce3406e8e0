using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Graphics.Wizard
{
    public sealed class WZ_DemoAspect : WZAspect
    {
        private WZ_DemoAspectTaskE_WelcomeAndSetup taskE1;

        // Construction, initialization, destruction

        #region
        public static void Check(HAdapter adapter)
        {
            if (adapter == null) Services.ReportNullArgumentAndThrowException("adapter");
            adapter.AspectList.Add(new WZ_DemoAspect(adapter));
        }

        public sealed override void Destroy()
        {
        }


        public static void Cleanup()
        {
        }


        internal WZ_DemoAspect(HAdapter adapter)
            : base("Wizard DemoAspect", adapter, SGraphicsCaste.CasteName)
        {
        }


        //Initialization

        public sealed override void Initialize_Client(Panel plugInPanel_)
        {
            if (plugInPanel_ == null) Services.ReportNullArgumentAndThrowException("plugInPanel");
            PlugInPanel_ = plugInPanel_;
            Initialize_Client();
        }


        public sealed override void Initialize_Client()
        {
            // Find the task to bridge into in the other aspect
            ITask everythingTask = null;
            try
            {
                foreach (object item in Adapter.AspectList)
                {
                    var wzAspect = item as IWZAspect;
                    if (wzAspect != null && ((INamed)wzAspect).name == "DemoAspect")
                    {
                        // The other aspect is initialized first, on this panel, so its exported
                        // tasks exist and draw into the same panel.
                        wzAspect.Initialize_Client(PlugInPanel_);
                        foreach (ITask exportedTask in wzAspect.ExportedTasks)
                        {
                            // A match only ends the inner loop; the outer search keeps going over
                            // the remaining aspects.
                            if (((INamed)exportedTask).name == "Everything")
                            {
                                everythingTask = exportedTask;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Services.ReportExceptionAndThrowException(e);
            }

            // Without the target task no menu text or tasks are set, so this aspect offers
            // nothing.
            if (everythingTask != null)
            {
                // Set menu text header along with task text
                MenuText_ = stringHolder.l_DAW_MenuText.Text;

                // Set initial task parameters
                taskE1 = new WZ_DemoAspectTaskE_WelcomeAndSetup(this, stringHolder, everythingTask);
                EasyTasks_ = new Task[] { taskE1 };
            }
        }


        //Destruction

        public sealed override void Destroy_Client()
        {
            if (taskE1 != null)
            {
                taskE1.Destroy_WZ();
                taskE1 = null;
            }

            SetTasksToZeroTasks();
            PlugInPanel_ = null;
            MenuText_ = null;
        }


        public static void Cleanup_WZ()
        {
            stringHolder = null;
            WZ_DemoAspectTaskE_WelcomeAndSetup.Cleanup_WZ();
        }
        #endregion


        //Aspect specific

        private static StringHolder stringHolder
        {
            get
            {
                if (_stringHolder == null) { _stringHolder = new StringHolder(); }
                if (_stringHolder == null) { Services.ReportNullObjectAndThrowException("_stringHolder"); }
                return _stringHolder;
            }
            set
            {
                // Assigning null, as Cleanup_WZ does, disposes the current holder; the next read
                // makes a new one.
                if (_stringHolder != null) { _stringHolder.Dispose(); }
                _stringHolder = value;
            }
        }
        private static StringHolder _stringHolder;
    }


    internal sealed class WZ_DemoAspectTaskE_WelcomeAndSetup : Task
    {
        internal const string myName = "WelcomeAndSetup";
        private readonly WZ_Step_Welcome step1;
        private readonly WZ_Step_Bridge_1 step2;

        internal WZ_DemoAspectTaskE_WelcomeAndSetup(WZ_DemoAspect demoAspect, StringHolder stringHolder, ITask task1)
            : base(myName)
        {
            // Validate constructor's arguments
            if (demoAspect == null) Services.ReportNullArgumentAndThrowException("demoAspect");
            if (stringHolder == null) Services.ReportNullArgumentAndThrowException("stringHolder");

            // Initialize the Task base members
            IWZAspect_ = demoAspect;
            Title_ = stringHolder.l_DAW_MenuText.Text;
            Description_ = new[]{stringHolder.l_DAW_ET_WelcomeAndSetup_Description1.Text,};

            // Create the steps for this Task by using step constructors
            step1 = new WZ_Step_Welcome(stringHolder);
            step2 = new WZ_Step_Bridge_1(stringHolder, task1);

            // Tell steps to initialize themselves now that they all exist - 'f' is the next step and 'b' is the previous
            step1.Initialize(null, step2);
            // A null forward step means the wizard finishes once the bridged task is done.
            step2.Initialize(step1, null);

            // Tell the Task which step begins the story
            FirstStep_ = step1;
        }


        internal static void Cleanup_WZ()
        {
            WZ_Step_Welcome.Cleanup();
        }


        private void ValueChangesHandler(SAspect s)
        {
            if (s.IsNewerThan(oldSAspect))
            {
                oldSAspect = s;
                WZUI.IWZForm.UpdateTask(); // Validate against new setting now
            }
        }

        private SAspect oldSAspect;



        public override sealed void PrepareTask()
        {
            // Rerunning Initialize resets the cursor and the links that HideStep rewired, so each
            // run of the task starts at the welcome step.
            step2.Initialize(step1, null);
        }


        public sealed override void DiscontinueTask()
        {
        }


        internal  void Destroy_WZ()
        { }

    }


    /// <summary>
    /// STEP 1: This step is the start of the story for the task.
    /// </summary>
    internal sealed class WZ_Step_Welcome : Step
    {
        /// <summary>
        /// Static, so one form is shared by all instances; it is made and added to the panel once
        /// and only released by Cleanup.
        /// </summary>
        private static WZ_DemoAspectFormStep1 form;
        private StringHolder s;

        internal WZ_Step_Welcome(StringHolder stringHolder)
            : base("Welcome")
        {
            s = stringHolder;
        }


        internal void Initialize(IStep backStep, IStep foreStep)
        {
            //Initialize the members of the base step
            Title_ = s.l_DAW_S_Welcome_Title.Text;
            Description_ = new[] { string.Empty };
            InitializeSteps(backStep, foreStep);
        }


        public sealed override void ShowStep(ITask iTask)
        {
            if (form == null)
            {
                form = new WZ_DemoAspectFormStep1();
                iTask.IWZAspect.PlugInPanel.Controls.Add(form);
            }
            form.Populate(iTask.IWZAspect);
        }


        public sealed override void HideStep(ITask iTask, Boolean movingForward)
        {
            // The form is only destroyed here, not disposed, so the next ShowStep can populate it
            // again.
            form.Destroy();
        }


        internal static void Cleanup()
        {
            if (form == null) return;
            form.Dispose();
            form = null;
        }
    }


    /// <summary>
    /// STEP 2 Bridge - this step just delegates to another step or task
    /// </summary>
    internal sealed class WZ_Step_Bridge_1 : Step
    {
        private StringHolder s;
        private IStep stepForBridge, myPrevStep, myNextStep, lastStep;
        private readonly ITask bridgeTask;
        internal WZ_Step_Bridge_1(StringHolder stringHolder, ITask task)
            : base("Bridge_1")
        {
            bridgeTask = task;
            s = stringHolder;
        }


        internal void Initialize(IStep backStep, IStep foreStep)
        {
            //Initialize the members of the base step
            Title_ = s.l_DAW_S_Welcome_Title.Text;
            Description_ = new[] { string.Empty };
            // Next is pointed back at the bridge itself, so every forward move lands here again
            // and the inner task's steps are walked one by one through this single outer step.
            InitializeSteps(backStep, this);

            myPrevStep = backStep;
            myNextStep = foreStep;
            // Setting the inner cursor to the outer previous step is a marker: PrepareStep reads
            // equality with PrevStep_ as a fresh entry and jumps to the bridged task's first step.
            stepForBridge = backStep;
        }


        public sealed override void ShowStep(ITask iTask)
        {
            stepForBridge.ShowStep(bridgeTask);

        }

        public sealed override void HideStep(ITask iTask, Boolean movingForward)
        {
            stepForBridge.HideStep(bridgeTask, movingForward);

            // Inner steps are hidden against the bridged task, not iTask, because they belong to
            // that task.
            if (movingForward)
            {
                var temp = stepForBridge.NextStep;
                // Past the inner end: leave the loop and continue in the outer chain, which is
                // null here, so the wizard ends.
                if (temp == null)
                {
                    lastStep = stepForBridge;
                    NextStep_ = myNextStep;   // Get back into the foreward chain
                    stepForBridge = null; // Release the memory
                    return;
                }
                stepForBridge = temp;
                return;
            }

            // Moving backwards, never release the internal step - always move in a loop
            NextStep_ = this;
            var temp1 = stepForBridge.PrevStep;
            // Before the inner first step: hand back to the outer previous step and set the
            // fresh-entry marker for the next return.
            if (temp1 == null)
            {
                PrevStep_ = myPrevStep; // Get back into the backwards chain
                stepForBridge = PrevStep_;
                return;
            }
            stepForBridge = temp1;

        }


        public override void PrepareStep()
        {
            // Fresh entry, either the first visit or after backing out past the inner first step,
            // so the inner task starts over from its beginning.
            if (stepForBridge == PrevStep_)
            {
                // Just been populated after hitting the connection ... start backwards in the story
                stepForBridge = bridgeTask.FirstStep;
                NextStep_ = this;       // Bridge in the front that I can get back up to the view
            }
            else if (stepForBridge == null)
            {
                // Off the end foreword in the story
                stepForBridge = lastStep;
            }
            else
            {
                // Traveling backward on the loop
                if (stepForBridge.NextStep == null) NextStep_ = null;   // Break me out of the loop
                PrevStep_ = this;       // Put me back into the backwards chain
            }

            stepForBridge.PrepareStep();
            Banner_ = stepForBridge.Banner;
            Description_ = stepForBridge.Description;
            Title_ = stepForBridge.Title;
        }


        internal static void Cleanup()
        {
        }
    }
}
