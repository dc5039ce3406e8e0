using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// A page drawn with Windows Forms (DBControlPageController): the panel its aspect draws in.
    /// </summary>
    public sealed class DBControlPageViewModel : BaseViewModel
    {
        private readonly Panel Panel_;

        internal DBControlPageViewModel(string name, Panel panel)
            : base(name)
        {
            Panel_ = panel;
        }

        public Panel Panel
        {
            get { return Panel_; }
        }

        public override void Destroy()
        {
        }
    }
}
