using System.Collections.Generic;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// The applications page's view of the dynamic scheme's application list: one AppDataItem per application, whose
    /// GPU the user toggles.
    /// </summary>
    public class DB_PXAppProfilesPageViewModel : DBPageViewModel
    {
        private List<AppDataItem> Applications_ = new List<AppDataItem>();

        internal DB_PXAppProfilesPageViewModel(string name) : base(name) { }

        public List<AppDataItem> Applications
        {
            get { return Applications_; }
            set
            {
                Applications_ = value;
                OnPropertyChanged("Applications");
            }
        }

        public sealed override void Destroy()
        {
        }
    }
}
