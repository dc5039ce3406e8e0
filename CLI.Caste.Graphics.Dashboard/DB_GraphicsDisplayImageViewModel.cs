/*
 * Exposes one bindable integer, DisplayType, for a display image. Its setter stores the value and
 * always calls OnPropertyChanged, and no range is enforced on the integer. The constructor only
 * forwards the name to the base class.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using System;
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsDisplayImageViewModel : DBSelectorViewModel
    {
        private int DisplayType_;
        public int DisplayType
        {
            get { return DisplayType_; }
            set
            {
                DisplayType_ = value;
                OnPropertyChanged("DisplayType");
            }
        }
        public DB_GraphicsDisplayImageViewModel(String name) : base(name) { }
    }
}
