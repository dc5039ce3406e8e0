using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    /// <summary>
    /// The HDTV support page's connection to its aspect's changes and its adapter's updates while it shows, which
    /// the page calls and the tree lacks (written as the attributes page beside it has its own).
    /// </summary>
    internal sealed partial class DeviceDFPTroubleShoot
    {
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (!showing)
            {
                showing = true;
                myIDBAspect.ValueChanges += dfpNotifyAspectValueChanges;
                ((IDBAdapter)myIDBAspect.Adapter).ValueUpdated += dfpNotifyAdapterValueUpdated;
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }
            if (showing)
            {
                showing = false;
                myIDBAspect.ValueChanges -= dfpNotifyAspectValueChanges;
                ((IDBAdapter)myIDBAspect.Adapter).ValueUpdated -= dfpNotifyAdapterValueUpdated;
            }
        }
    }
}
