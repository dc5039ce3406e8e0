using System.Threading;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// Base of the client components that have no window of their own: a run is the derived class's one pass.
    /// </summary>
    public abstract class ClientNonUIComponent : BaseComponent
    {
        protected ClientNonUIComponent(string name_, string[] args_, object lockCCAA_, AutoResetEvent cccContext_)
            : base(name_, args_, lockCCAA_, cccContext_)
        {
        }

        /// <summary>
        /// The component's work; true when it should be run again.
        /// </summary>
        protected abstract bool DerivedRun();

        public override bool Run()
        {
            return DerivedRun();
        }

        /// <summary>
        /// There is no window to hide.
        /// </summary>
        public override void Hide()
        {
        }
    }
}
