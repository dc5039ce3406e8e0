/*
 * Wraps the content viewing step as a wizard task. The constructor takes the title and description
 * from the StringHolder, builds and initializes the step, and sets it as FirstStep_. It also keeps
 * the aspect's current SAspect as a baseline. PrepareTask subscribes to the aspect's ValueChanges
 * and DiscontinueTask unsubscribes, and the two must alternate, starting with PrepareTask. While
 * subscribed, a newer aspect value makes the first step show again.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
{
    internal sealed class WZ_DeviceTV2TaskQ_ContentViewing
        : Task
    {
        // Client identification.
        internal const string myName = "ContentViewing QuickTask";

        // Client steps.
        private readonly WZ_Step_ContentViewing step1;

        // Notification method.
        private readonly NotifyCCAA deviceTV2NotifyAspectValueChanges;

        // Connect/disconnect flag.
        private bool connected;

        // Client state.
        private SAspect oldSAspect;

        private void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_)
        {
            SAspect newSAspect = newSCCAA_ as SAspect;

            // Values not newer than the last one seen are ignored, so repeated notifications do
            // not redraw the step.
            if (newSAspect.IsNewerThan(oldSAspect))
            {
                oldSAspect = newSAspect;

                if (this.FirstStep_ != null)
                {
                    this.FirstStep_.ShowStep(this);
                }
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="iWZAspect_">the parent WZAspect</param>
        /// <param name="s_">strings</param>
        internal WZ_DeviceTV2TaskQ_ContentViewing(IWZAspect iWZAspect_, StringHolder s_)
            : base(myName)
        {
            if (iWZAspect_ == null)
            {
                Services.ReportNullArgumentAndThrowException("IWZAspect");
            }
            IWZAspect_ = iWZAspect_;

            if (s_ == null)
            {
                Services.ReportNullArgumentAndThrowException("stringHolder");
            }

            this.Title_ = s_.lblStrContentViewingTaskTitle.Text;
            this.Description_ = new string[] { s_.lblStrContentViewingTaskDescription.Text };

            this.step1 = new WZ_Step_ContentViewing(s_);

            step1.Initialize(null, null);

            this.FirstStep_ = step1;

            this.deviceTV2NotifyAspectValueChanges = new NotifyCCAA(AspectValueChangesHandler);

            // This is the baseline that AspectValueChangesHandler compares with the first incoming
            // value.
            this.oldSAspect = this.IWZAspect.SAspect;
        }

        internal void Destroy_WZ()
        {
        }

        internal static void Cleanup_WZ()
        {
            WZ_Step_ContentViewing.Cleanup();
        }

        public sealed override void PrepareTask()
        {
            // A second PrepareTask without a DiscontinueTask in between reports an error instead
            // of adding the handler twice.
            if (connected == false)
            {
                connected = true;

                this.IWZAspect.ValueChanges += this.deviceTV2NotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        public sealed override void DiscontinueTask()
        {
            // Removing the handler only while connected keeps the subscribe and unsubscribe calls
            // paired.
            if (connected == true)
            {
                connected = false;

                this.IWZAspect.ValueChanges -= this.deviceTV2NotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }
    }
}
