/*
 * Exposes one bindable string, DesktopIndex, for a desktop image. Its setter stores the value and
 * calls OnPropertyChanged even when the value is unchanged. The constructor only forwards the name
 * to the base class.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using System;
using System.Windows;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsDesktopImageViewModel : DBSelectorViewModel
    {
        private String DesktopIndex_;
        public String DesktopIndex
        {
            get { return DesktopIndex_; }
            set
            {
                DesktopIndex_ = value;
                OnPropertyChanged("DesktopIndex");
            }
        }
        public DB_GraphicsDesktopImageViewModel(String name) : base(name) { }
    }
}
