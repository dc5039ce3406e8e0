/*
 * Defines two wizard tasks for the device aspect: a quick task holding only the content-viewing
 * step, and an easy task that chains the formats, content-viewing and display-settings steps. Both
 * build their steps only when the aspect is active. Their aspect handlers store an incoming aspect
 * only if it is newer. The easy task then shows its recorded current step again so that step
 * repopulates its form. Static Cleanup_WZ methods dispose the step classes' shared forms.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
    internal abstract class DeviceCVTask : Task
    {
        private readonly NotifyCCAA deviceCVNotifyAspectValueChanges;

        private readonly NotifyCCAA deviceCVNotifyAdapterValueUpdated;

        private bool connected;

        internal abstract void AspectValueChangesHandler(SCCAA newSCCAA_);

        internal abstract void AdapterValueUpdated(SCCAA newSCCAA_);

        internal DeviceCVTask(IWZAspect iWZAspect_, StringHolder s_, string myName_)
            : base(myName_)
        {
            if (iWZAspect_ == null) LogMessages.ReportNullArgumentAndThrowException("IWZAspect");
            IWZAspect_ = iWZAspect_;

            // The abstract handlers are wrapped in delegates once at construction, so subclasses
            // supply the behaviour by overriding them.
            deviceCVNotifyAspectValueChanges = new NotifyCCAA(AspectValueChangesHandler);
            deviceCVNotifyAdapterValueUpdated = new NotifyCCAA(AdapterValueUpdated);
        }

        internal void Destroy_WZ()
        {
        }
    }

    internal sealed class WZ_DeviceCVTaskQ_ContentViewing : DeviceCVTask
    {
        internal const string myName = "CV ContentViewing Quick Task";

        private readonly WZ_Step_ContentViewing step1;

        internal override void AspectValueChangesHandler(SCCAA newSCCAA_)
        {
            SAspect myNewSAspect = newSCCAA_ as SAspect;

            // Only an aspect that IsNewerThan reports as newer replaces the stored one, so older
            // or repeated notifications leave the state unchanged.
            if (myNewSAspect.IsNewerThan(IWZAspect.SAspect))
            {
                IWZAspect.SAspect = myNewSAspect;
            }
        }

        internal override void AdapterValueUpdated(SCCAA newSCCAA_)
        {
        }

        internal WZ_DeviceCVTaskQ_ContentViewing(IWZAspect iWZAspect_, StringHolder s_)
        : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null) LogMessages.ReportNullArgumentAndThrowException("IWZAspect");
            if (s_ == null) LogMessages.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect_;

            Title_ = s_.lblStrContentViewingTaskTitle.Text;
            Description_ = new string[] { s_.lblStrContentViewingTaskDescription.Text };

            // Without an active aspect no step is created and FirstStep_ stays unset.
            if (IWZAspect_.SAspect.Active)
            {
                step1 = new WZ_Step_ContentViewing(s_);
                // Null back and next links make this step the task's only page.
                step1.Initialize(null, null);

                FirstStep_ = step1;
            }
        }

        internal static void Cleanup_WZ()
        {
            WZ_Step_ContentViewing.Cleanup();
        }
    }

    internal sealed class WZ_DeviceCVTaskE_CVSettings : DeviceCVTask
    {
        internal const string myName = "CV Settings EasyTask";

        internal readonly WZ_Step_Formats step1;
        internal readonly WZ_Step_ContentViewing step2;
        internal readonly WZ_Step_DisplaySettings step3;

        /// <summary>
        /// Set by each step's ShowStep when running in this task; the handlers below use it to
        /// decide which step to show again.
        /// </summary>
        internal Step currentStep;

        internal override void AspectValueChangesHandler(SCCAA newSCCAA_)
        {
            SAspect myNewSAspect = newSCCAA_ as SAspect;

            if (myNewSAspect.IsNewerThan(IWZAspect.SAspect))
            {
                IWZAspect.SAspect = myNewSAspect;

                // Only the formats and display settings steps are shown again on an aspect change;
                // their ShowStep repopulates the form from the new aspect.
                if (step1 == currentStep
                    || step3 == currentStep)
                {
                    currentStep.ShowStep(this);
                }
            }
        }

        internal override void AdapterValueUpdated(SCCAA newSCCAA_)
        {
            // Adapter updates refresh only the display settings step.
            if (step3 == currentStep)
            {
                currentStep.ShowStep(this);
            }
        }

        internal WZ_DeviceCVTaskE_CVSettings(IWZAspect iWZAspect_, StringHolder s_)
        : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null) LogMessages.ReportNullArgumentAndThrowException("IWZAspect");
            if (s_ == null) LogMessages.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect_;

            Title_ = "CV Settings";

            if (IWZAspect_.SAspect.Active)
            {
                step1 = new WZ_Step_Formats(s_);
                step2 = new WZ_Step_ContentViewing(s_);
                step3 = new WZ_Step_DisplaySettings(s_);

                // Links form the chain step1, step2, step3; when shown in this task, step2 and
                // step3 set their next links again in ShowStep.
                step1.Initialize(null, step2);
                step2.Initialize(step1, step3);
                step3.Initialize(step2, null);

                FirstStep_ = step1;
            }
        }

        /// <summary>
        /// Disposes the shared forms of all three step classes; the content-viewing form is also
        /// the one used by the quick task.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_Formats.Cleanup();
            WZ_Step_DisplaySettings.Cleanup();
            WZ_Step_ContentViewing.Cleanup();
        }
    }
}
