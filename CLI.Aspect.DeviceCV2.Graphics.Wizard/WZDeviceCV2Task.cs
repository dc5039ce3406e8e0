/*
 * Wizard tasks for the CV2 device aspect share an abstract base that, between PrepareTask and
 * DiscontinueTask, subscribes two handlers to the aspect's ValueChanges event and its adapter's
 * ValueUpdated event. Each concrete task builds its steps in its constructor, links them to each
 * other and sets the first step. The quick task holds a single content-viewing step. The settings
 * task chains formats, content-viewing and display-settings steps and redraws the current step
 * when newer aspect data or adapter updates arrive. The static Cleanup_WZ methods call each used
 * step type's static Cleanup.
 */
using System.Drawing;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Wizard
{
    /// <summary>
    /// Should be inherited by all of the WZ tasks for this aspect
    /// </summary>
    internal abstract class DeviceCV2Task : Task
    {
        /// <summary>
        /// Delegates are built once in the constructor, so the instances added in PrepareTask are
        /// the same ones removed in DiscontinueTask.
        /// </summary>
        private readonly NotifyCCAA deviceCVNotifyAspectValueChanges;
        private readonly NotifyCCAA deviceCVNotifyAdapterValueUpdated;
        /// <summary>
        /// True between PrepareTask and DiscontinueTask, so the two calls must alternate, starting
        /// with PrepareTask.
        /// </summary>
        private bool connected;

        internal abstract void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_);
        internal abstract void AdapterValueUpdated(INamed sender, SCCAA newSCCAA_);

        internal DeviceCV2Task(IWZAspect iWZAspect_, StringHolder s_, string myName_)
            : base(myName_)
        {
            if (iWZAspect_ == null) Services.ReportNullArgumentAndThrowException("IWZAspect");

            IWZAspect_ = iWZAspect_;

            deviceCVNotifyAspectValueChanges = AspectValueChangesHandler;
            deviceCVNotifyAdapterValueUpdated = AdapterValueUpdated;
        }

        internal void Destroy_WZ()
        {

        }

        public sealed override void PrepareTask()
        {
            // Without this check a second PrepareTask would add the handlers again, and each event
            // would then run them twice.
            if (connected) Services.ReportErrorAndThrowException("Attempted to connect more than once");
            connected = true;
            IWZAspect.ValueChanges += deviceCVNotifyAspectValueChanges;
            ((IWZAdapter)IWZAspect.Adapter).ValueUpdated += deviceCVNotifyAdapterValueUpdated;
        }

        public sealed override void DiscontinueTask()
        {
            // Unsubscribing without a matching PrepareTask is reported as an error instead of
            // being silently ignored.
            if (!connected) Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            connected = false;
            IWZAspect.ValueChanges -= deviceCVNotifyAspectValueChanges;
            ((IWZAdapter)IWZAspect.Adapter).ValueUpdated -= deviceCVNotifyAdapterValueUpdated;
        }
    }

    internal sealed class WZ_DeviceCV2TaskQ_ContentViewing : DeviceCV2Task
    {
        #region Public Const(s)
        /// <summary>
        /// Passed to the base constructor as the task's name.
        /// </summary>
        internal const string myName = "CV ContentViewing Quick Task";
        #endregion


        #region Public Var(s)
        #endregion


        #region Internal Var(s)
        private readonly WZ_Step_ContentViewing step1;
        #endregion


        #region Mandatory Class Methods
        internal override void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_)
        {
            var newSAspect = newSCCAA_ as SAspect;
            // The incoming snapshot replaces the held SAspect only if IsNewerThan reports it
            // newer, so a late older value cannot overwrite newer state.
            if (newSAspect.IsNewerThan(IWZAspect.SAspect))
                IWZAspect.SAspect = newSAspect;
        }

        internal override void AdapterValueUpdated(INamed sender, SCCAA newSCCAA_)
        {

        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal WZ_DeviceCV2TaskQ_ContentViewing(IWZAspect iWZAspect_, StringHolder s_)
            : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null) Services.ReportNullArgumentAndThrowException("IWZAspect");
            if (s_ == null) Services.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect_;

            // The title and the one-entry description both come from labels in the string holder.
            Title_ = s_.lblStrContentViewingTaskTitle.Text;
            Description_ = new[] { s_.lblStrContentViewingTaskDescription.Text };

            step1 = new WZ_Step_ContentViewing(s_);

            // Null previous and next links make this the task's only step.
            step1.Initialize(null, null);

            FirstStep_ = step1;
        }

        /// <summary>
        /// Calls the static Cleanup of the one step type this task creates.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_ContentViewing.Cleanup();
        }
        #endregion
    }

    internal sealed class WZ_DeviceCV2TaskE_CVSettings : DeviceCV2Task
    {
        #region Public Const(s)
        internal const string myName = "CV Settings EasyTask";
        #endregion


        #region Public Var(s)
        #endregion


        #region Internal Var(s)
        internal readonly WZ_Step_Formats step1;
        internal readonly WZ_Step_ContentViewing step2;
        internal readonly WZ_Step_DisplaySettings step3;
        /// <summary>
        /// Both handlers compare this by reference, and while it is null or step2, no notification
        /// redraws anything.
        /// </summary>
        internal Step currentStep;
        #endregion


        #region Mandatory Class Methods
        internal override void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_)
        {
            var newSAspect = newSCCAA_ as SAspect;
            if (newSAspect.IsNewerThan(IWZAspect.SAspect))
            {
                IWZAspect.SAspect = newSAspect;
                // After an aspect change, only the formats and display-settings steps are redrawn,
                // and the content-viewing step is left as shown.
                if (step1 == currentStep || step3 == currentStep)
                currentStep.ShowStep(this);
            }
        }

        internal override void AdapterValueUpdated(INamed sender, SCCAA newSCCAA_)
        {
            // Adapter updates redraw only the display-settings step, and only while it is the
            // current step.
            if (step3 == currentStep)
                currentStep.ShowStep(this);
        }
        /// <summary>
        /// Constructor
        /// </summary>
        internal WZ_DeviceCV2TaskE_CVSettings(IWZAspect iWZAspect_, StringHolder s_)
            : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null) Services.ReportNullArgumentAndThrowException("IWZAspect");
            if (s_ == null) Services.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect_;

            Title_ = "CV Settings";

            step1 = new WZ_Step_Formats(s_);
            step2 = new WZ_Step_ContentViewing(s_);
            step3 = new WZ_Step_DisplaySettings(s_);

            // Each step gets its previous and next neighbour, which gives the chain Formats,
            // ContentViewing, DisplaySettings with null at both ends; step2, for example, goes
            // back to step1 and forward to step3.
            step1.Initialize(null, step2);
            step2.Initialize(step1, step3);
            step3.Initialize(step2, null);

            // The wizard enters the chain here, so navigation starts on the formats step.
            FirstStep_ = step1;
        }
        /// <summary>
        /// Calls the static Cleanup of each of the three step types this task creates.
        /// </summary>
        internal static void Cleanup_WZ()
        {
            WZ_Step_Formats.Cleanup();
            WZ_Step_DisplaySettings.Cleanup();
            WZ_Step_ContentViewing.Cleanup();
        }
        #endregion
    }
}
