/*
 * Represents one display in the selector, built from a DisplayInfo and a tree page. The
 * constructor derives DisplayType and DisplayTitle from the DisplayInfo. It then packs the
 * DisplayInfo and the tree page into a DisplaySelectedObject and wraps the caller's action in
 * SelectDisplayCommand. DisplaySurfaceIndex starts unset and is filled later, for example by the
 * identify action of DB_GraphicsDSPViewModel.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public sealed class DB_GraphicsDisplayViewModel : DBSelectorViewModel
    {
        #region vars
        private String DisplayTitle_;
        private Visibility DisplayTitleVisibility_;
        private String DisplaySurfaceIndex_;
        private int DisplayType_;
        private Visibility NotLastDisplay_;
        private DisplayInfo DisplayInfo_;
        /// <summary>
        /// Read by DB_GraphicsDSPViewModel, which casts the page's aspect to HAspect to get the
        /// surface index.
        /// </summary>
        private IDBTreePage IDBTreePage_;
        private ICommand SelectDisplayCommand_;
        private DisplaySelectedObject SelectDisplayParam_;

        #endregion

        #region accessors

        public String DisplaySurfaceIndex
        {
            get { return DisplaySurfaceIndex_; }
            set
            {
                DisplaySurfaceIndex_ = value;
                OnPropertyChanged("DisplaySurfaceIndex");
            }
        }

        public Visibility DisplayTitleVisibility
        {
            get { return DisplayTitleVisibility_; }
            set
            {
                DisplayTitleVisibility_ = value;
                OnPropertyChanged("DisplayTitleVisibility");
            }
        }

        public Visibility NotLastDisplay
        {
            get { return NotLastDisplay_; }
            set
            {
                NotLastDisplay_ = value;
                OnPropertyChanged("NotLastDisplay");
            }
        }

        /// <summary>
        /// Setting this after construction raises no notification and does not update
        /// SelectDisplayParam, which keeps the page given to the constructor.
        /// </summary>
        public IDBTreePage IDBTreePage
        {
            get { return IDBTreePage_; }
            set
            {
                IDBTreePage_ = value;
            }
        }
        #endregion
        public int DisplayType
        {
            get { return DisplayType_; }
            set
            {
                DisplayType_ = value;
                OnPropertyChanged("DisplayType");
            }
        }
        public DisplayInfo DisplayInfo
        {
            get { return DisplayInfo_; }
            set
            {
                // Writes the backing fields directly, so neither DisplayType nor DisplayTitle
                // calls OnPropertyChanged here, even though both have notifying setters.
                // SelectDisplayParam also keeps the DisplayInfo given to the constructor.
                DisplayType_= (int)value.DisplayType;
                DisplayInfo_ = value;
                DisplayTitle_ = DisplayInfo_.DisplayName;
            }
        }
        #region commands
        public ICommand SelectDisplayCommand
        {
            get { return SelectDisplayCommand_; }
            set
            {
                SelectDisplayCommand_ = value;
            }
        }

        public DisplaySelectedObject SelectDisplayParam
        {
            get { return SelectDisplayParam_; }
            set
            {
                SelectDisplayParam_ = value;
            }
        }
        #endregion
        public String DisplayTitle
        {
            get { return DisplayTitle_; }
            set
            {
                DisplayTitle_ = value;
                OnPropertyChanged("DisplayTitle");
            }
        }
    

      public DB_GraphicsDisplayViewModel(String name, Action<Object> displaySelectedAction, IDBTreePage iDBTreePage, DisplayInfo displayInfo) : base(name)
      {
          // DisplayInfo and IDBTreePage must be assigned before the parameter object is built,
          // because it copies their backing fields. Reversing the order would leave it holding the
          // fields' default values.
          DisplayInfo = displayInfo;
          IDBTreePage = iDBTreePage;
          SelectDisplayParam_ = new DisplaySelectedObject();
          SelectDisplayParam_.DisplayInfo = DisplayInfo_;
          SelectDisplayParam_.IDBTreePage = IDBTreePage_;
          // SelectDisplayParam is not passed to the command here. It is only stored and exposed
          // through its property.
          SelectDisplayCommand_ = new RelayCommand(displaySelectedAction);
        }
    }
}
