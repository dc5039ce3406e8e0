using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation.Services;

    internal sealed partial class DB_DemoAspectForm
    {
        /// <summary>
        /// Follows the aspect's changes while the page shows; showing is set first, because the aspect tells a
        /// new listener its present state at once and AspectValueChanges only fills a showing page.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (showing)
            {
                LOG.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            showing = true;
            myIDBAspect.ValueChanges += DemoNotifyAspectValueChanges;
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LOG.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (!showing)
            {
                LOG.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
            showing = false;
            myIDBAspect.ValueChanges -= DemoNotifyAspectValueChanges;
        }
    }
}
