/*
 * Implements three wizard steps that show a settings panel for a device aspect; on leaving the
 * last two, they apply pending runtime changes and let the user keep or revert them. Each step
 * class lazily creates one static form, adds it to the aspect's plug-in panel and repopulates it
 * whenever the step is shown. On hide it calls Destroy on that form, and the static Cleanup
 * disposes it. The keep/revert path in the base class's Run subscribes to runtime component
 * updates, applies the changes temporarily and pumps Windows messages until
 * NotifyeeComponentUpdated has counted enough notifications. When the task's instance name matches
 * the easy task's name, a step records itself as that task's current step so the task's update
 * handlers can show it again.
 */
using System.Windows.Forms;
using System.Globalization;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    /// <summary>
    /// Base for the steps that can run the keep/revert sequence; the three flags below are shared
    /// between Run, which polls them, and NotifyeeComponentUpdated and RunCleanUp, which set them.
    /// </summary>
    internal abstract class DeviceCVStep : Step, IObserveComponentUpdated
    {
        internal StringHolder s;

        /// <summary>
        /// Next step captured at Initialize; Run puts it back after the user keeps changes, and
        /// ShowStep restores it if NextStep_ was changed, for example to this step after a revert.
        /// </summary>
        internal IStep originalNextStep;

        /// <summary>
        /// Read once when the step is constructed; Run uses this reference, while HideStep reads
        /// WZUI.Runtime afresh each time.
        /// </summary>
        private IComponent runtime = WZUI.Runtime;

        /// <summary>
        /// Set in turn by successive component-update notifications; Run waits first on
        /// secondCallDone and then, after a revert, on revertNeeded.
        /// </summary>
        private bool firstCallDone;
        private bool secondCallDone;
        private bool revertNeeded;

        internal DeviceCVStep(StringHolder stringHolder_, string name_)
            : base(name_)
        {
            s = stringHolder_;
        }

        internal void Run()
        {
            NotifyComponent myNotifyComponent = null;

            try
            {
                // Created before subscribing so the same object is handed to the update callback
                // and later shown for the keep/revert choice.
                Revert_DisplaysManager myRevertDisplaysManager = new Revert_DisplaysManager(15);

                myNotifyComponent
                    = new NotifyComponent(
                        new ComponentUpdated(this, myRevertDisplaysManager).NotifyComponentUpdated);

                // Reset on every run so flags left over from an earlier run or from RunCleanUp do
                // not let the wait loops below exit at once.
                firstCallDone = false;
                secondCallDone = false;
                revertNeeded = false;

                // Subscribing before Apply ensures the notifications caused by the temporary apply
                // are counted.
                runtime.ComponentUpdated += myNotifyComponent;
                runtime.Apply(ApplyType.Temporary);
                // Busy loop that keeps the UI message queue pumping until the second notification
                // arrives or RunCleanUp sets the flag.
                while (!secondCallDone)
                {
                    System.Windows.Forms.Application.DoEvents();
                }

                IGraphicsCaste myGraphicsCaste
                    = runtime.GetSCaste(SGraphicsCaste.CasteName).ICaste as IGraphicsCaste;

                // The dialog is shown only when a graphics caste exists and reports that a restore
                // is possible; otherwise revertNeeded stays false and the changes are kept.
                if (myGraphicsCaste != null
                    && myGraphicsCaste.IsRestoreAvailable())  // Ask(if needed) for keep/revert of changes
                {
                    DialogResult dlgResult = myRevertDisplaysManager.ShowDialog();

                    // Only an explicit No reverts; any other dialog result keeps the changes.
                    revertNeeded = (dlgResult == DialogResult.No);

                    myRevertDisplaysManager = null;
                }

                if (revertNeeded)
                {
                    // The caste is restored before the runtime revert; the loop then waits until a
                    // later notification makes NotifyeeComponentUpdated clear revertNeeded, or
                    // until RunCleanUp clears it.
                    myGraphicsCaste.Restore();
                    runtime.Revert();
                    while (revertNeeded)
                    {
                        System.Windows.Forms.Application.DoEvents();
                    }

                    // Pointing NextStep_ at this step keeps the wizard on the same page after a
                    // revert; ShowStep restores originalNextStep the next time it runs.
                    NextStep_ = this;
                }
                else
                {
                    myGraphicsCaste.Keep();
                    runtime.Accept();

                    // Keeping the changes restores the normal forward link captured at Initialize.
                    NextStep_ = originalNextStep;
                }
            }
            // Catch exceptions
            catch (System.Exception myException)
            {
                LogMessages.Exception(myException);
            }
            finally
            {
                // Destroy resources in reverse order of allocation (myNotifyComponent)
                try { runtime.ComponentUpdated -= myNotifyComponent; }
                catch { }

                // Runs whether or not an exception occurred, so the wizard form reflects whatever
                // NextStep_ was set above.
                WZUI.IWZForm.UpdateStep();
            }
        }

        /// <summary>
        /// Sets every flag to its finished state so both wait loops in Run can exit; the
        /// subclasses' HideStep passes it to IWZForm.Run together with Run.
        /// </summary>
        internal void RunCleanUp()
        {
            firstCallDone = true;
            secondCallDone = true;
            revertNeeded = false;
        }

        /// <summary>
        /// Counts notifications in order: the first sets firstCallDone, the second sets
        /// secondCallDone, and a later one clears revertNeeded if it is set. Any further ones
        /// change nothing. For example, two notifications after Apply let Run leave its first loop,
        /// and after a revert one more ends the second loop.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            if (!firstCallDone)
            {
                firstCallDone = true; // caste observer was called
            }
            else if (!secondCallDone)
            {
                secondCallDone = true; // RevertDisplaysManager observer was called
            }
            else if (revertNeeded)
            {
                revertNeeded = false; // RevertDisplaysManager was clicked
            }
        }
    }

    internal sealed class WZ_Step_Formats : DeviceCVStep
    {
        /// <summary>
        /// Static, so one form is shared by every instance of this step class and survives
        /// HideStep; only Cleanup disposes it, after which ShowStep builds a new one.
        /// </summary>
        private static WZ_DeviceCVFormFormats form = null;

        internal WZ_Step_Formats(StringHolder stringHolder_)
            : base(stringHolder_, "CV Formats")
        {
        }

        /// <summary>
        /// Sets the default text and the back and next links, then stores the resulting NextStep_
        /// as originalNextStep for ShowStep and Run to compare against.
        /// </summary>
        internal void Initialize(
            Step backStep_,
            Step foreStep_)
        {
            Title_ = this.s.lblStrFormatsStepTitleNA.Text;
            Description_ = new string[] { this.s.lblStrFormatsStepDescriptionNA.Text };

            InitializeSteps(backStep_, foreStep_);

            originalNextStep = NextStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // Next step changed?
                if (originalNextStep != NextStep_)
                {
                    // Puts back the link saved at Initialize and refreshes the wizard so its
                    // navigation matches.
                    NextStep_ = originalNextStep;

                    WZUI.IWZForm.UpdateStep();
                }

                // Created and added to the plug-in panel only once; later shows reuse the same
                // form.
                if (form == null)
                {
                    form = new WZ_DeviceCVFormFormats(s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                SDeviceCV mySDeviceCV = iTask_.IWZAspect.SAspect as SDeviceCV;

                // DVI_D and HDMI select one title/description pair, and DVI_I and D_SUB select the
                // other; any other connection type keeps the text already set.
                switch (mySDeviceCV.Connection_Type.DongleType)
                {
                    case ConnectType.DVI_D:
                    case ConnectType.HDMI:
                        Title_ = this.s.lblStrFormatsStepTitleNA.Text;
                        Description_ = new string[] { this.s.lblStrFormatsStepDescriptionNA.Text };
                        break;

                    case ConnectType.DVI_I:
                    case ConnectType.D_SUB:
                        Title_ = this.s.lblStrFormatsStepTitleJP.Text;
                        Description_ = new string[] { this.s.lblStrFormatsStepDescriptionJP.Text };
                        break;
                }

                // A case-sensitive, culture-invariant name comparison decides whether this step is
                // running inside the easy settings task.
                bool myIsEasy = 0 == string.Compare(iTask_.InstanceName, WZ_DeviceCVTaskE_CVSettings.myName, false, CultureInfo.InvariantCulture);
                if (myIsEasy)
                {
                    (iTask_ as WZ_DeviceCVTaskE_CVSettings).currentStep = this;
                }

                form.Populate(iTask_.IWZAspect, myIsEasy);
            }
            // Catch exceptions
            catch (System.Exception myException)
            {
                LogMessages.Exception(myException);
            }
        }

        /// <summary>
        /// Moving forward with unapplied runtime changes commits them directly, with no keep/revert
        /// dialog; moving back leaves them pending. The form is only destroyed here, not disposed,
        /// so the static instance is reused.
        /// </summary>
        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // Apply changes?
            if (movingForward_
                && ( // if runtime has been changed by user
                ((ICCAAFP)WZUI.Runtime).UnApplied()))
            {
                // Apply all changes
                WZUI.Runtime.Apply(ApplyType.Commit);
            }

            if (form != null)
            {
                form.Destroy();
            }
        }

        /// <summary>
        /// Disposes the shared form and clears the field so the next ShowStep creates a fresh one;
        /// does nothing if no form exists.
        /// </summary>
        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }
    }

    internal sealed class WZ_Step_DisplaySettings : DeviceCVStep
    {
        /// <summary>
        /// Shared across instances like the other steps' forms and released only by Cleanup.
        /// </summary>
        private static WZ_DeviceCVFormDisplaySettings form = null;

        internal WZ_Step_DisplaySettings(StringHolder stringHolder_)
            : base(stringHolder_, "CV DisplaySettings")
        {
        }

        internal void Initialize(
            Step backStep_,
            Step foreStep_)
        {
            Title_ = this.s.lblStrDisplaySettingsStepTitleDesktop.Text;
            Description_ = new string[] { this.s.lblStrDisplaySettingsStepDescriptionDesktop.Text };

            InitializeSteps(backStep_, foreStep_);

            originalNextStep = NextStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // Next step changed?
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;

                    WZUI.IWZForm.UpdateStep();
                }

                if (form == null)
                {
                    form = new WZ_DeviceCVFormDisplaySettings(s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                bool myIsEasy = 0 == string.Compare(iTask_.InstanceName, WZ_DeviceCVTaskE_CVSettings.myName, false, CultureInfo.InvariantCulture);
                if (myIsEasy)
                {
                    WZ_DeviceCVTaskE_CVSettings myEasyTask = iTask_ as WZ_DeviceCVTaskE_CVSettings;
                    myEasyTask.currentStep = this;

                    // In the easy task this is the last step, so it has no next step;
                    // originalNextStep is updated too, so the check at the top of ShowStep does
                    // not restore an older link.
                    NextStep_ = null;
                    originalNextStep = NextStep_;

                    WZUI.IWZForm.UpdateStep();
                }

                // Populate reports whether the aspect is in video mode, which selects the video or
                // the desktop text pair below.
                bool isVideoMode = false;
                form.Populate(
                    iTask_.IWZAspect,
                    myIsEasy,
                    out isVideoMode);

                if (isVideoMode)
                {
                    Title_ = this.s.lblStrDisplaySettingsStepTitleVideo.Text;
                    Description_ = new string[] { this.s.lblStrDisplaySettingsStepDescriptionVideo.Text };
                }
                else
                {
                    Title_ = this.s.lblStrDisplaySettingsStepTitleDesktop.Text;
                    Description_ = new string[] { this.s.lblStrDisplaySettingsStepDescriptionDesktop.Text };
                }

                // Refreshes the wizard so the title and description just chosen are shown.
                WZUI.IWZForm.UpdateStep();
            }
            // Catch exceptions
            catch (System.Exception myException)
            {
                LogMessages.Exception(myException);
            }
        }

        /// <summary>
        /// Moving forward with unapplied changes hands Run and RunCleanUp to the form's runner, so
        /// the display settings are applied temporarily and the user can keep or revert them.
        /// </summary>
        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // Apply changes?
            if (movingForward_
                && ( // if runtime has been changed by user
                ((ICCAAFP)WZUI.Runtime).UnApplied()))
            {
                WZUI.IWZForm.Run(
                    new WorkerThread(Run),
                    new WorkerThread(RunCleanUp));
            }

            if (form != null)
            {
                form.Destroy();
            }
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }
    }

    internal sealed class WZ_Step_ContentViewing : DeviceCVStep
    {
        private static WZ_DeviceCVFormContentViewing form = null;

        internal WZ_Step_ContentViewing(StringHolder stringHolder_)
            : base(stringHolder_, "CV ContentViewing")
        {
        }

        internal void Initialize(
            Step backStep_,
            Step foreStep_)
        {
            Title_ = this.s.lblStrContentViewingStepTitle.Text;
            Description_ = new string[] { this.s.lblStrContentViewingStepDescription.Text };

            InitializeSteps(backStep_, foreStep_);

            originalNextStep = NextStep_;
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                // Next step changed?
                if (originalNextStep != NextStep_)
                {
                    NextStep_ = originalNextStep;

                    WZUI.IWZForm.UpdateStep();
                }

                if (form == null)
                {
                    form = new WZ_DeviceCVFormContentViewing(s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                bool myIsEasy = 0 == string.Compare(iTask_.InstanceName, WZ_DeviceCVTaskE_CVSettings.myName, false, CultureInfo.InvariantCulture);
                if (myIsEasy)
                {
                    WZ_DeviceCVTaskE_CVSettings myEasyTask = iTask_ as WZ_DeviceCVTaskE_CVSettings;
                    myEasyTask.currentStep = this;

                    // In the easy task the next step is the display settings step; storing it in
                    // originalNextStep keeps the restore check at the top of ShowStep from undoing
                    // this.
                    NextStep_ = myEasyTask.step3;
                    originalNextStep = NextStep_;

                    WZUI.IWZForm.UpdateStep();
                }

                form.Populate(
                    iTask_.IWZAspect,
                    myIsEasy);
            }
            // Catch exceptions
            catch (System.Exception myException)
            {
                LogMessages.Exception(myException);
            }
        }

        /// <summary>
        /// Same keep/revert handling as the display settings step when moving forward with
        /// unapplied changes.
        /// </summary>
        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            // Apply changes?
            if (movingForward_
                && ( // if runtime has been changed by user
                ((ICCAAFP)WZUI.Runtime).UnApplied()))
            {
                WZUI.IWZForm.Run(
                    new WorkerThread(Run),
                    new WorkerThread(RunCleanUp));
            }

            if (form != null)
            {
                form.Destroy();
            }
        }

        /// <summary>
        /// Its static form is shared by both tasks, since each creates its own instance of this
        /// step class.
        /// </summary>
        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                form = null;
            }
        }
    }
}
