using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
	public class DB_DisplaysOptionsPageViewModel : DBPageViewModel
	{
		/// <summary>
		/// Each setter raises the change notification even when the value is unchanged, so bound
		/// controls always refresh.
		/// </summary>
		public bool DisplayDetection_IsEnabled
		{
			get { return DisplayDetection_IsEnabled_; }
			set
			{
				DisplayDetection_IsEnabled_ = value;
				OnPropertyChanged("DisplayDetection_IsEnabled");
			}
		}
		private bool DisplayDetection_IsEnabled_;

		public Visibility DisplayDetection_Visibility
		{
			get { return DisplayDetection_Visibility_; }
			set
			{
				DisplayDetection_Visibility_ = value;
				OnPropertyChanged("DisplayDetection_Visibility");
			}
		}
		/// <summary>
		/// The section starts collapsed until the caste reports the option as visible.
		/// </summary>
		private Visibility DisplayDetection_Visibility_ = Visibility.Collapsed;

		/// <summary>
		/// Auto Detect Command
		/// </summary>
		public ICommand AutoDetect_Command
		{
			get { return AutoDetect_Command_; }
			set
			{
				AutoDetect_Command_ = value;
				OnPropertyChanged("AutoDetect_Command");
			}
		}
		private ICommand AutoDetect_Command_;

		/// <summary>
		/// Setting this alone does not clear ManualDetect_IsChecked; callers set both.
		/// </summary>
		public bool AutoDetect_IsChecked
		{
			get { return AutoDetect_IsChecked_; }
			set
			{
				AutoDetect_IsChecked_ = value;
				OnPropertyChanged("AutoDetect_IsChecked");
			}
		}
		private bool AutoDetect_IsChecked_;

		/// <summary>
		/// Manual Detect Command
		/// </summary>
		public ICommand ManualDetect_Command
		{
			get { return ManualDetect_Command_; }
			set
			{
				ManualDetect_Command_ = value;
				OnPropertyChanged("ManualDetect_Command");
			}
		}
		private ICommand ManualDetect_Command_;

		public bool ManualDetect_IsChecked
		{
			get { return ManualDetect_IsChecked_; }
			set
			{
				ManualDetect_IsChecked_ = value;
				OnPropertyChanged("ManualDetect_IsChecked");
			}
		}
		private bool ManualDetect_IsChecked_;

		internal DB_DisplaysOptionsPageViewModel(string name) : base(name)
		{
		}

		/// <summary>
		/// This function should be called to destroy a View Model object once it is done being used and is exists.
		/// This object may not be cleaned up until other object that have a reference to it are also cleaned up,
		/// (such as a converter using this object as a resource).
		/// </summary>
		public sealed override void Destroy()
		{
		}
	}
}
