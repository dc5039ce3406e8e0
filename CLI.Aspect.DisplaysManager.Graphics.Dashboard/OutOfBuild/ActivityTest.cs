/*
 * Test activity that builds its own display-manager context and keeps that context's runtime
 * connector fed from a graphics caste. It shows a surfaces arranger and a display palette on a
 * TestViewModel page. The constructor creates the context and the connector and pushes the current
 * caste's adapters; Available and the caste's change event push newer ones later. Create builds
 * the hosted WinForms arranger and the model, and Start fills the model, so the page is populated
 * only when Create has run before Start. End undoes Start's subscriptions, and Destroy resets the
 * connector and drops the controls.
 */
using System;
using VELVIVEX.Foundation.Errors;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation.Client.Controls;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using System.Windows;
using VELVIVEX.CLI.Foundation;
using System.Windows.Media;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	class ActivityTest : IDisplayManagerActivity
	{
		private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
		private IRuntimeConnector IRuntimeConnector_;
		private IGraphicsCaste iGraphicsCaste_;

		private bool ActivityInProgress_ = false;
		private bool HasUnappliedChanges_ = false;

		private StringHolder1 StringHolder_ = null; 
		private SurfacesArranger Arranger_ = null;
		private Foundation.Client.Controls.NoFlickerWindowsFormsHost WinFormsHost_ = null;

		private TestViewModel Model_;

		/// <summary>
		/// The context's constructor hands back the connector through its out parameter, so the two
		/// share state. The connector gets its first update right away.
		/// </summary>
		public ActivityTest(SGraphicsCaste sCaste)
		{
			IDisplayManagerCCAAContext_ = new DisplayManagerCCAANContext(out IRuntimeConnector_);
			UpdateConnector(sCaste);

			// Null when the caste's interface is not an IGraphicsCaste; Start and End then skip
			// the change event.
			iGraphicsCaste_ = sCaste.ICaste as IGraphicsCaste;
		}
		/// <summary>
		/// Collects the SGraphicsAdapter of each adapter in the caste's list, in list order, and
		/// passes the caste, the adapters and the interface to the connector.
		/// </summary>
		private void UpdateConnector(SCaste caste)
		{
			IGraphicsCaste iCaste = caste.ICaste as IGraphicsCaste;

			List<SGraphicsAdapter> sAdapterList = new List<SGraphicsAdapter>();
			// Assumes that the caste's interface object is also an HCaste.
			foreach (HAdapter hAdapter in (iCaste as HCaste).AdapterList)
			{
				sAdapterList.Add(hAdapter.SAdapter as SGraphicsAdapter);
			}

			IRuntimeConnector_.Update(caste, sAdapterList, iCaste);
		}
		#region Private Methods

		private void SubscribeEvents()
		{
			if (Arranger_ != null)
			{
				Arranger_.OnSurfaceSelectionChanged += ArrangerSurfaceSelectionChanged;
			}
		}

		private void UnsubscribeEvents()
		{
			if (Arranger_ != null)
			{
				Arranger_.OnSurfaceSelectionChanged -= ArrangerSurfaceSelectionChanged;
			}
		}

		/// <summary>
		/// Builds the arranger in picker mode, with a white background, no margins and shadow plus
		/// resize-handle selection styling. It wraps the arranger in a double-buffered panel and
		/// hosts the panel in WPF through a WinForms host, which TestViewModel exposes as its
		/// arranger content.
		/// </summary>
		private void CreateControls()
		{
			StringHolder_ = new StringHolder1();
			Arranger_ = new SurfacesArranger(IDisplayManagerCCAAContext_, null, StringHolder_);
			Arranger_.FromDisplayPicker = true;

			Arranger_.BackColor = System.Drawing.Color.White;
			Arranger_.HorizontalMargins = 0f;
			Arranger_.VerticalMargins = 0f;

			Arranger_.SurfaceSelectedStyle = SurfaceBase.SelectedVisualStyles.Shadow | SurfaceBase.SelectedVisualStyles.ResizeHandle;
			Arranger_.MoveSelectionWithFocus = false;
			Arranger_.DisplayHoveredStyle = true;
			Arranger_.DisplayFocusStyle = true;



			var panel1 = new DoubleBufferedPanel() { AutoScroll = false, AutoSize = false };
			panel1.Controls.Add(Arranger_);

			WinFormsHost_ = new Foundation.Client.Controls.NoFlickerWindowsFormsHost() { Child = panel1 };
		}

		private void RefreshArranger()
		{
			try
			{
				// The arranger is a WinForms control. Off its UI thread the refresh is queued with
				// BeginInvoke and runs later; on that thread it runs at once. Either way,
				// repositioning is switched off after each refresh.
				if (Arranger_.InvokeRequired)
				{
					Arranger_.BeginInvoke(new MethodInvoker(() =>
					{
						Arranger_.RefreshContent();
						Arranger_.SurfaceRepositioningAllowed = false;
					}));
				}
				else
				{
					Arranger_.RefreshContent();
					Arranger_.SurfaceRepositioningAllowed = false;
				}

				// Runs at once even when the refresh was queued, so it may run before the refresh
				// itself.
				RefreshArrangerSelection();
			}
			catch (Exception e)
			{
				// Any exception is logged instead of rethrown, including the one raised when the
				// arranger is still null because Create has not run.
				LogMessages.Exception(e);
			}
		}

		private void RefreshArrangerSelection()
		{
		}
		#endregion

		#region IDisplayManagerActivity Interface
		public bool UseCustomButtons => false;
		public bool HasUnappliedChanges => false;
		public bool IsOnChangesRevertedView => false;
		public bool IsOnErrorView => false;
		public bool IsOnResultView => false;

		/// <summary>
		/// Refreshes the connector from the given caste, raises its value-changed notification and
		/// redraws the arranger, but only while the activity is running. Always reports the
		/// activity as available.
		/// </summary>
		public bool Available(SGraphicsCaste sGraphicsCaste)
		{
			//Update
			UpdateConnector(sGraphicsCaste);

			IRuntimeConnector_.SendGraphicsCasteValueChanged();

			if (ActivityInProgress_)
			{

				RefreshArranger();
			}

			return true;
		}
		public void Start()
		{
			if (iGraphicsCaste_ != null)
			{
				iGraphicsCaste_.GraphicsCasteValueChanges += iGraphicsCaste_GraphicsCasteValueChanges;
			}

			ActivityInProgress_ = true;
			HasUnappliedChanges_ = false;

			SubscribeEvents();
			RefreshArranger();

			// Model_ exists only after Create, so a Start that comes first leaves the page
			// unfilled.
			if (Model_ != null)
			{
				Model_.IDisplayManagerContext = IDisplayManagerCCAAContext_;

				var activeAdaters = IDisplayManagerCCAAContext_.GetActiveAdapters();
				// Takes the first two active adapters. Any exception from the indexing is
				// swallowed, so with one adapter Adapter is set and Adapter2 keeps its earlier
				// value.
				try
				{
					Model_.Adapter = activeAdaters[0];
					Model_.Adapter2 = activeAdaters[1];
				}
				catch { }

				var displayPaletteItemVM = new ObservableCollection<DBDisplayPaletteItemViewModel>();

				ReadOnlyCollection<DisplayInfo> readOnlyCollection = IDisplayManagerCCAAContext_.GetAllDisplays();
				foreach (DisplayInfo displayInfo in readOnlyCollection)
				{
					var display = new DBDisplayPaletteItemViewModel(displayInfo, IDisplayManagerCCAAContext_);
					display.DisplayCheckmarkVisibility = Visibility.Visible;

					display.DisplayIsSelectedCommand = new RelayCommand(DisplaySelected);

					displayPaletteItemVM.Add(display);
				}

				// Disables the first palette item and gives the second a tooltip; an exception
				// from a missing item is swallowed.
				try
				{
					displayPaletteItemVM[0].DisplayIsEnabled = false;
					displayPaletteItemVM[1].DisplayExtraTooltip = "Test";
				} catch { }

				
				Model_.DisplayPaletteItems = displayPaletteItemVM;

				
			}

		}

		void DisplaySelected(object param)
		{
			var vm = param as DBDisplayPaletteItemViewModel;

			if (vm != null)
			{
				var test = vm.DisplayIsSelected;
			}
		}

		public void End()
		{
			if (iGraphicsCaste_ != null)
			{
				iGraphicsCaste_.GraphicsCasteValueChanges -= iGraphicsCaste_GraphicsCasteValueChanges;
			}

			if (HasUnappliedChanges_)
			{
				// revert any changes
				IDisplayManagerCCAAContext_.Cancel();
			}

			ActivityInProgress_ = false;
			HasUnappliedChanges_ = false;

			UnsubscribeEvents();
		}

		/// <summary>
		/// Clears the connector's state and drops the arranger references. Create does not rebuild
		/// them while Model_ still exists.
		/// </summary>
		public void Destroy()
		{
			IRuntimeConnector_.Reset();

			StringHolder_ = null;
			Arranger_ = null;
		}

		/// <summary>
		/// Builds the controls and the model once and returns the same model on later calls. The
		/// null palette argument leaves the palette empty until Start fills it.
		/// </summary>
		public DBPageViewModel Create()
		{
			if (Model_ == null)
			{


				CreateControls();

				Model_ = new TestViewModel(WinFormsHost_, IdentifyAll_Command_Execute, null);

				
			}

			return Model_;
		}

		#endregion
		#region Events Handling

		private void ArrangerSurfaceSelectionChanged(object sender, SurfaceSelectionChangedEventArgs e)
		{
		}

		private void IdentifyAll_Command_Execute(object param)
		{
			// Opens an identify window over the active adapters; the window object is not kept.
			new Caste.Graphics.Dashboard.IdentifyWPFWindow(IDisplayManagerCCAAContext_.GetActiveAdapters());
		}

		/// <summary>
		/// The new adapter array is not used here; the adapters are read again from the new caste.
		/// </summary>
		private void iGraphicsCaste_GraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters)
		{
			UpdateConnector(newSCaste);
		}
		#endregion
	}
}
