/*
 * Declares callback signatures for announcing a new SComponent, or with no argument.
 */
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Foundation
{
    public delegate void NotifyComponent(SComponent newSComponent);
    public delegate void NotifyComponentVoid();
}
