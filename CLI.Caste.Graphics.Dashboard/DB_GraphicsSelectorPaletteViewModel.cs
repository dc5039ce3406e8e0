/*
 * Holds two content objects for a palette selector and one command for binding. Each setter stores
 * the value and then calls the inherited OnPropertyChanged with the property's name. The
 * constructor passes the name to the base class and builds the Identify command once around
 * OnIdentify.
 */
using System.Windows.Input;

using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsSelectorPaletteViewModel : DBSelectorViewModel 
    {
        private object SelectorPaletteContent_ = null;
        private object DisplaySelectorPaletteContent_ = null;
        private ICommand Identify_;

        public object SelectorPaletteContent
        {
            get
            {
                return SelectorPaletteContent_;
            }
            set
            {
                SelectorPaletteContent_ = value;
                // The name is passed as a literal string, so it must be changed too if the
                // property is renamed.
                OnPropertyChanged("SelectorPaletteContent");
            }
        }

        public object DisplaySelectorPaletteContent
        {
            get
            {
                return DisplaySelectorPaletteContent_;
            }
            set
            {
                DisplaySelectorPaletteContent_ = value;
                OnPropertyChanged("DisplaySelectorPaletteContent");
            }
        }

        /// <summary>
        /// This property is read-only. It returns the one command instance created in the
        /// constructor.
        /// </summary>
        public ICommand Identify
        {
            get
            {
                return Identify_;
            }
        }
        
        public DB_GraphicsSelectorPaletteViewModel(string name) : base (name)
        {
            Identify_ = new RelayCommand(OnIdentify);
        }

        private void OnIdentify(object param)
        {
        }
    }
}
