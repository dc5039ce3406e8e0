/*
 * Lets the user pick a display surface by hosting a Windows Forms surface arranger inside a WPF
 * control, and forwards that choice to the dashboard. Setting DmContext removes the event
 * handlers, rebuilds the arranger for the new context, then adds the handlers back. Changes in the
 * context's values refresh the arranger, re-attach a tooltip to each primary surface and clear the
 * selection. A selection made in the arranger flows back into SelectedSurface and is passed on
 * through SurfaceSelectionChangedHandler. Loading the control adds the handlers and refreshes the
 * arranger, and unloading removes the handlers.
 */
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.Localization.Foundation.Private;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DWindows = System.Windows;
using S = System;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
	public partial class DB_ViewSetPrimaryActivity : UserControl
	{
		#region Fields

		/// <summary>
		/// Holds the context the current arranger was built with, so the handlers can later be
		/// removed from the same object they were added to.
		/// </summary>
		private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
		private SurfacesArranger Arranger_;
		private System.Windows.Forms.ToolTip ErrorTooltip_;
		/// <summary>
		/// Guards Subscribe and Unsubscribe so that repeated calls, such as a Loaded event after a
		/// DmContext change, never add or remove a handler twice.
		/// </summary>
		private bool EventsSubscribed_ = false;

		public static readonly DependencyProperty SelectedSurfaceProperty = DependencyProperty.Register("SelectedSurface", typeof(VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface), typeof(DB_ViewSetPrimaryActivity), new PropertyMetadata(null, new PropertyChangedCallback(OnSelectedSurfaceChangedStatic)));
		public VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface SelectedSurface { get { return (VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface)GetValue(SelectedSurfaceProperty); } set { SetValue(SelectedSurfaceProperty, value); } }
		private static void OnSelectedSurfaceChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DB_ViewSetPrimaryActivity c = d as DB_ViewSetPrimaryActivity;
			VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface NewSec = e.NewValue as VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface;
			// Skipping the update when the arranger already shows the new value stops a loop,
			// because a selection made in the arranger writes back into this property.
			if ((c != null) && (c.Arranger_ != null) && (c.Arranger_.SelectedSurface != NewSec))
			{
				c.Arranger_.SelectedSurface = NewSec;
			}
		}

		public static readonly DependencyProperty SurfaceSelectionChangedHandlerProperty = DependencyProperty.Register("SurfaceSelectionChangedHandler", typeof(S.EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceSelectionChangedEventArgs>), typeof(DB_ViewSetPrimaryActivity), new PropertyMetadata(null, null));
		public S.EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceSelectionChangedEventArgs> SurfaceSelectionChangedHandler					{ get { return (S.EventHandler<VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceSelectionChangedEventArgs>)GetValue(SurfaceSelectionChangedHandlerProperty); } set { SetValue(SurfaceSelectionChangedHandlerProperty, value); } }

		public static readonly DependencyProperty DmContextProperty = DependencyProperty.Register("DmContext", typeof(IDisplayManagerCCAAContext), typeof(DB_ViewSetPrimaryActivity), new PropertyMetadata(null, new PropertyChangedCallback(OnDmContextChangedStatic)));
		public IDisplayManagerCCAAContext DmContext { get { return (IDisplayManagerCCAAContext)GetValue(DmContextProperty); } set { SetValue(DmContextProperty, value); } }
		private static void OnDmContextChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			DB_ViewSetPrimaryActivity c = d as DB_ViewSetPrimaryActivity;
			if (c != null)
			{
				// The handlers must come off before the field is replaced, or they would stay
				// attached to the old context and the old arranger.
				c.UnsubscribeEvents();
				c.IDisplayManagerCCAAContext_ = e.NewValue as IDisplayManagerCCAAContext;
				// Builds a new arranger for the new context. The previous arranger is no longer
				// shown once the host content is replaced.
				c.CreateWinformsControls();
				c.SubscribeEvents();
			}
		}

		#endregion

		#region CTOR

		public DB_ViewSetPrimaryActivity()
		{
			InitializeComponent();
			// The first arranger is built with a null context, and no handlers are added until
			// Loaded or a DmContext change.
			CreateWinformsControls();
		}
		#endregion

		#region Graphical stuff

		/// <summary>
		/// Create the windows forms content for the component.
		/// </summary>
		private void CreateWinformsControls()
		{
			//
			// The arranger part
			//
			StringHolder1 d = new StringHolder1();
			Arranger_ = new SurfacesArranger(this.IDisplayManagerCCAAContext_, new DMUIContext(), d);

			// The surfaces can't be moved here. RefreshArranger sets this again after each content
			// refresh.
			Arranger_.SurfaceRepositioningAllowed = false;

			Arranger_.UseCurrentValue = true;
			Arranger_.BackColor = System.Drawing.Color.Transparent;

			Arranger_.HorizontalMargins = 0;
			Arranger_.VerticalMargins = 0;

			Arranger_.DisplayHoveredStyle = true;
			Arranger_.DisplayFocusStyle = true;

			Arranger_.SurfaceSelectedStyle = SurfaceBase.SelectedVisualStyles.Clone;
			Arranger_.MoveSelectionWithFocus = false;
			Arranger_.SupportResizing = true;

			//
			// The tooltip
			//
			this.ErrorTooltip_ = new System.Windows.Forms.ToolTip();
			this.ErrorTooltip_.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
			// The title is set once. Each primary surface is given its text when the arranger is
			// refreshed.
			this.ErrorTooltip_.ToolTipTitle = VELVIVEX.Localization.Foundation.Private.DisplaysManager.CannotSelectDesktopTooltipTitle;

			DoubleBufferedPanel DoubleBufferedArranger = new DoubleBufferedPanel();
			DoubleBufferedArranger.AutoScroll = true;
			DoubleBufferedArranger.AutoSize = false;

			// Must be this order, to have the resize not flickering
			DoubleBufferedArranger.Controls.Add(Arranger_);
			
			NoFlickerWindowsFormsHost DraggableArranger = new NoFlickerWindowsFormsHost();
			DraggableArranger.Child = DoubleBufferedArranger;

			// WinformsHostWrapper is declared in the XAML. Replacing its content is what swaps the
			// visible arranger.
			WinformsHostWrapper.WindowsFormsHostContent = DraggableArranger;
		}
		#endregion

		#region Events

		private void SubscribeEvents()
		{
			if (!EventsSubscribed_)
			{
				if (IDisplayManagerCCAAContext_ != null)
				{
					IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges += IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
				}
				if (Arranger_ != null)
				{
					Arranger_.OnSurfaceSelectionChanged += Arranger__OnSurfaceSelectionChanged;
				}
				EventsSubscribed_ = true;
			}
		}

		private void UnsubscribeEvents()
		{
			if (EventsSubscribed_)
			{
				if (IDisplayManagerCCAAContext_ != null)
				{
					IDisplayManagerCCAAContext_.OnGraphicsCasteValueChanges -= IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges;
				}
				if (Arranger_ != null)
				{
					Arranger_.OnSurfaceSelectionChanged -= Arranger__OnSurfaceSelectionChanged;
				}
				EventsSubscribed_ = false;
			}
		}

		private void RefreshArranger()
		{
			try
			{
				// Runs the refresh on the arranger's own thread. When called from another thread,
				// BeginInvoke queues it without waiting for it to finish.
				System.Windows.Forms.MethodInvoker ArrangerInvoker = delegate()
				{
					Arranger_.RefreshContent();
					Arranger_.SurfaceRepositioningAllowed = false;
				};

				if (this.Arranger_.InvokeRequired)
				{
					this.Arranger_.BeginInvoke(ArrangerInvoker);
				}
				else
				{
					ArrangerInvoker();
				}

				// Clears the old tooltip links so that only surfaces that are primary now keep the
				// error text.
				this.ErrorTooltip_.RemoveAll();

				// Every child control is cast to Surface. Any exception in this block, including a
				// failed cast, is swallowed by the catch below.
				foreach (VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.Surface GraphicsSurface in this.Arranger_.Controls)
				{
					if (GraphicsSurface.Primary)
					{
						ErrorTooltip_.SetToolTip(GraphicsSurface, VELVIVEX.Localization.Foundation.Private.DisplaysManager.SetPrimaryErrorCurrentPrimary);
					}
				}
			}
			catch
			{
				// ignore exceptions
			}
		}

		private void IDisplayManagerCCAAContext__OnGraphicsCasteValueChanges(object sender, EventArgs e)
		{
			RefreshArranger();
			// Clearing the selection also clears it in the arranger, through the SelectedSurface
			// change callback.
			SelectedSurface = null;
		}

		private void Arranger__OnSurfaceSelectionChanged(object sender, VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.SurfaceSelectionChangedEventArgs e)
		{
			// Display tooltip if trying to change primary target
			if ((e.NewSelection != null) && e.NewSelection.Primary)
			{
				// Shows the error text beside the chosen surface for 5000 ms. The selection itself
				// still goes through below.
				ErrorTooltip_.Show(VELVIVEX.Localization.Foundation.Private.DisplaysManager.SetPrimaryErrorCurrentPrimary, e.NewSelection, 5000);
			}

			// Checking first avoids a redundant set. The change callback also compares values, so
			// no loop forms.
			if (SelectedSurface != e.NewSelection)
			{
				SelectedSurface = e.NewSelection;
			}

			// Passes on the arranger's own sender and event arguments unchanged.
			this.SurfaceSelectionChangedHandler(sender, e);		// transmit the event so that it reach the dashboard
		}
		#endregion

		#region Loaded - Events

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			this.SubscribeEvents();
			RefreshArranger();
			// Starts each load with no surface selected, after the arranger has been refreshed.
			SelectedSurface = null;
		}

		private void UserControl_Unloaded(object sender, RoutedEventArgs e)
		{
			// Handlers come off on unload and are put back on the next load.
			this.UnsubscribeEvents();
		}

		#endregion
	}
}
