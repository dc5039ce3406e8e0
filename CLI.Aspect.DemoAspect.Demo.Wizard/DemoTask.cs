/*
 * Defines the base for this aspect's wizard tasks, which watch the aspect for value changes while
 * the task is active. PrepareTask subscribes the handler and DiscontinueTask removes it, and the
 * two calls must alternate. The handler keeps the last SAspect it accepted. When a newer one
 * arrives, it asks the wizard form to refresh the task.
 */
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal abstract class DemoTask : Task
    {
        internal DemoTask(IWZAspect iWZAspect, StringHolder stringHolder, string myName) :
        base(myName)
        {
            // Both arguments are checked before any field is set, although stringHolder is not
            // kept by this class.
            if (iWZAspect == null) Services.ReportNullArgumentAndThrowException("iWZAspect");
            if (stringHolder == null) Services.ReportNullArgumentAndThrowException("stringHolder");

            IWZAspect_ = iWZAspect;
            // The delegate is kept in a readonly field, so PrepareTask adds and DiscontinueTask
            // removes the same handler.
            DemoNotifyAspectValueChanges = new NotifyCCAA(ValueChangesHandler);

            // This is the baseline for IsNewerThan, so the first change refreshes the task only if
            // it is newer than the aspect at construction.
            oldSAspect = IWZAspect_.SAspect;
        }

        public override sealed void PrepareTask()
        {
            // Prepare, Discontinue, Prepare succeeds, but Prepare followed by Prepare reaches the
            // error report below.
            if (!connected)
            {
                connected = true;
                IWZAspect_.ValueChanges += DemoNotifyAspectValueChanges;
                return;
            }
            Services.ReportErrorAndThrowException("Attempted to connect more than once");
        }

        public override sealed void DiscontinueTask()
        {
            if (connected)
            {
                connected = false;
                IWZAspect_.ValueChanges -= DemoNotifyAspectValueChanges;
                return;
            }
            Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
        }

        private readonly NotifyCCAA DemoNotifyAspectValueChanges;
        private bool connected = false;
        private SAspect oldSAspect;
        private void ValueChangesHandler(INamed sender, SCCAA newSCCAA)
        {
            SAspect sAspect = newSCCAA as SAspect;
            // Older or equal values are ignored, so repeated notifications of one state cause a
            // single UpdateTask.
            if (sAspect.IsNewerThan(oldSAspect))
            {
                oldSAspect = sAspect;
                WZUI.IWZForm.UpdateTask();
            }
        }

        internal void Destroy_WZ()
        {
        }
    }
}
