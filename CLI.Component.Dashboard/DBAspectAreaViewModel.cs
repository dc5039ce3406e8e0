/*
 * Backs a dashboard panel that hosts an aspect view model and arbitrary panel content, exposing
 * bindable title, description, favourite state and Apply, Discard and Help commands. Each setter
 * stores its value and raises a property-changed notification with the property's name. IsFavorite
 * also pushes the new value to the controller and refreshes the pin tooltip. The commands forward
 * to the DBAspectAreaVMController held in ViewModelController. Whether aspect info is shown is
 * read once from settings in the constructor.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Dashboard {
#pragma warning disable 1591
	/// <summary>
	/// This object is equivalent as a Container used by Dual Column object.
	/// This is the container of the end user Aspect Ratio control.
	/// </summary>
    public sealed class DBAspectAreaViewModel : BaseViewModel {
		#region "Data Members"
		#region "Static"
		/// <summary>
		/// Settings section and key that the constructor reads to decide AspectInfo_Visibility.
		/// </summary>
		private static readonly string Dashboard_Name = "Dashboard";
		private static readonly string ShowAspectInfo_Name = "ShowAspectInfo";
		#endregion "Static"
		private DBPreAspectViewModel DBPreAspectViewModel_;
		private string Title_ = "";
		private string Description_;
		private Visibility FavoriteVisibility_;
		private bool _isFavorite = false;
		private Uri _imageUri = null;
		private readonly ICommand Apply_Command_;
		private bool Apply_IsEnabled_;
		private readonly ICommand Discard_Command_;
		private bool Discard_IsEnabled_;
		private ICommand Help_Command_;
		private object PanelContent_;
		#endregion "Data Members"

		#region "Properties"
		
		public string Title {
			get { return Title_; }
			set {
				Title_ = value;
				OnPropertyChanged("Title");
			}
		}

		public string Description {
			get { return Description_; }
			set {
				Description_ = value;
				OnPropertyChanged("Description");
			}
		}

		public Visibility FavoriteVisibility {
			get { return FavoriteVisibility_; }
			set {
				FavoriteVisibility_ = value;
				OnPropertyChanged("FavoriteVisibility");
			}
		}

		public bool IsFavorite {
			get { return _isFavorite; }
			set {
				_isFavorite = value;
				OnPropertyChanged("IsFavorite");
				// The controller is cast with as, so a controller of another type is skipped and
				// only the local flag and notifications change.
				IDBAspectAreaVMController aspectAreaVMController = ViewModelController as IDBAspectAreaVMController;
				if (aspectAreaVMController != null) {
					aspectAreaVMController.isFavorite = value;
				}
				// Any assigned value only raises the notification, and the getter recomputes from
				// _isFavorite, so this must run after the field is updated.
				BookmarkToggleButton_ToolTip = string.Empty;
			}
		}

		public string BookmarkToggleButton_ToolTip {
			get {
				// Pin text by default; for example, once IsFavorite is true, bindings re-read this
				// and get the unpin text.
				string returnValue = Localization.Foundation.Private.Dashboard.PinPageToolTip;
				if (_isFavorite) {
					returnValue = Localization.Foundation.Private.Dashboard.UnpinPageToolTip;
				}
				return returnValue;
			}
			// The value is ignored; the setter exists only to raise the change notification.
			set {
				OnPropertyChanged("BookmarkToggleButton_ToolTip");
			}
		}

		public Uri ImageUri { get { return _imageUri; } }

		public ICommand Apply_Command { get { return Apply_Command_; } }
		public bool Apply_IsEnabled {
			get { return Apply_IsEnabled_; }
			set { Apply_IsEnabled_ = value; OnPropertyChanged("Apply_IsEnabled"); }
		}
		public ICommand Discard_Command { get { return Discard_Command_; } }
		public bool Discard_IsEnabled {
			get { return Discard_IsEnabled_; }
			set { Discard_IsEnabled_ = value; OnPropertyChanged("Discard_IsEnabled"); }
		}
		public object PanelContent {
			get { return PanelContent_; }
			set { PanelContent_ = value; OnPropertyChanged("PanelContent"); }
		}

		/// <summary>
		/// This ViewModel is the base interface for working with Aspect Ratios.
		/// </summary>
		public DBPreAspectViewModel DBPreAspectViewModel {
			get { return DBPreAspectViewModel_; }
			set { DBPreAspectViewModel_ = value; OnPropertyChanged("DBPreAspectViewModel"); }
		}

		public ICommand Help_Command { get { return Help_Command_; } }
		public Visibility AspectInfo_Visibility { get { return AspectInfo_Visibility_; } }
		/// <summary>
		/// Readonly and Collapsed by default, so only the constructor can make the info visible and
		/// later setting changes have no effect.
		/// </summary>
		private readonly Visibility AspectInfo_Visibility_ = Visibility.Collapsed;
		#endregion "Properties"

		/// <summary>
		/// The constructor will initialize all the commands and other objects in the View.
		/// </summary>
		/// <param name="name">The same as <see cref="Name"/>.</param>
		public DBAspectAreaViewModel(string name) : base(name) {
			Apply_Command_ = new RelayCommand(Apply_Command_Execute);
			Discard_Command_ = new RelayCommand(Discard_Command_Execute);
			Help_Command_ = new RelayCommand(Help_Command_Execute);
			// The setting is looked up under the Dashboard section with the ShowAspectInfo key;
			// only when LOG.Foundation.Services.TRUE accepts the value does the info become
			// Visible.
			if (LOG.Foundation.Services.TRUE(LOG.Foundation.Private.Settings.ReadSetting(new string[] { Dashboard_Name }, ShowAspectInfo_Name))) {
				AspectInfo_Visibility_ = Visibility.Visible;
			}
		}

		/// <summary>
		/// Destroy releases nothing.
		/// </summary>
		public override void Destroy() { }

		#region ICommand events
		/// <summary>
		/// The three command handlers require ViewModelController to be a DBAspectAreaVMController
		/// when invoked, since the cast result is used directly.
		/// </summary>
		private void Apply_Command_Execute(object param) {
			(ViewModelController as DBAspectAreaVMController).Apply();
		}

		private void Discard_Command_Execute(object param) {
			(ViewModelController as DBAspectAreaVMController).Cancel();
		}

		private void Help_Command_Execute(object param) {
			(ViewModelController as DBAspectAreaVMController).RequestHelp();
		}
		#endregion ICommand events
	}
#pragma warning restore 1591
}
