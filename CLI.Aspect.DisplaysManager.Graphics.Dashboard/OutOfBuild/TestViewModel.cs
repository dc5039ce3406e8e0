/*
 * Page view model for the test activity. It exposes the hosted arranger, the display palette
 * items, two adapters and the display-manager context as bindable properties. Each setter stores
 * the value and then raises OnPropertyChanged with the property's own name, so bound views update.
 * The identify action passed to the constructor is wrapped once as a RelayCommand.
 */
using System;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Windows.Input;
using VELVIVEX.CLI.Foundation.Client.Controls;
using System.Collections.ObjectModel;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	public class TestViewModel : DBPageViewModel
	{
		private readonly ICommand IdentifyAll_Command_;
		private NoFlickerWindowsFormsHost winformsHost_;
		private ObservableCollection<DBDisplayPaletteItemViewModel> displayPaletteItemVM_;
		private SGraphicsAdapter Adapter_;
		private SGraphicsAdapter Adapter2_;
		private IDisplayManagerCCAAContext IDisplayManagerContext_;

		/// <summary>
		/// The palette collection may be null; ActivityTest passes null here and assigns
		/// DisplayPaletteItems later, in Start.
		/// </summary>
		internal TestViewModel(NoFlickerWindowsFormsHost winformsHost,
											Action<object> identify_action,
											ObservableCollection<DBDisplayPaletteItemViewModel> displayPaletteItemVM)
			: base("TestViewModel")
		{
			IdentifyAll_Command_ = new RelayCommand(identify_action);

			winformsHost_ = winformsHost;
			displayPaletteItemVM_ = displayPaletteItemVM;
		}

		/// <summary>
		/// Has nothing to release; the host and the collections are created and held by the
		/// activity.
		/// </summary>
		public override void Destroy()
		{
		}

		public object SurfaceArrangerContent
		{
			get
			{
				return winformsHost_;
			}

			set
			{
				// A direct cast, so assigning anything other than a NoFlickerWindowsFormsHost or
				// null throws InvalidCastException.
				winformsHost_ = (NoFlickerWindowsFormsHost)value;
				OnPropertyChanged("SurfaceArrangerContent");
			}
		}

		public ObservableCollection<DBDisplayPaletteItemViewModel> DisplayPaletteItems
		{
			get
			{
				return displayPaletteItemVM_;
			}

			set
			{
				displayPaletteItemVM_ = value;
				OnPropertyChanged("DisplayPaletteItems");
			}
		}

		public SGraphicsAdapter Adapter { 
			get
			{
				return Adapter_;
			}

			set
			{
				Adapter_ = value;
				OnPropertyChanged("Adapter");
			} 
		}

		public SGraphicsAdapter Adapter2
		{
			get
			{
				return Adapter2_;
			}

			set
			{
				Adapter2_ = value;
				OnPropertyChanged("Adapter2");
			}
		}


		public IDisplayManagerCCAAContext IDisplayManagerContext
		{
			get
			{
				return IDisplayManagerContext_;
			}

			set
			{
				IDisplayManagerContext_ = value;
				OnPropertyChanged("IDisplayManagerContext");
			}
		}

	}
}
