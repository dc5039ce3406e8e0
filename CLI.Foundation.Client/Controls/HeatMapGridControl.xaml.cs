/*
 * A WPF user control that draws a heat map grid whose rows step through an engine clock range and
 * whose columns step through a power limit range, shows the values under the pointer in a popup,
 * and marks the selected pair with a crosshair on a canvas. The dependency property callbacks are
 * static: they copy each new value into a static field and act on the shared static grid and on
 * thisReference, the most recently loaded instance. The constructor defers InitializeComponent to
 * the dispatcher. DrawHeatMapGrid is queued when the grid loads, when the heat map becomes visible
 * or when the GPU index changes; it builds the row and column definitions through RowsCount and
 * ColumnsCount and then sizes the canvas. Mouse moves queue the value lookup, and a click copies
 * the hovered values into the selected properties, whose callbacks move the crosshair.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Threading;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
	/// <summary>
	///     Interaction logic for HeatMapGridControl.xaml
	/// </summary>
	public partial class HeatMapGridControl : UserControl
	{
		/// <summary>
		/// Scratch width and height of the cell that GetHeatMapValue is checking. It uses
		/// ActualWidth and ActualHeight and falls back to the star value when layout has not run
		/// yet and the actual size is zero.
		/// </summary>
		private double columnWidth;
		/// <summary>
		/// selectedColumnIndex is set by the row loop of GetHeatMapValue and selectedRowIndex by
		/// the column loop. Both start at -1, and the preview text is written only once neither is
		/// -1. They are not reset afterwards, so a pointer outside the grid leaves the last indices
		/// and values in place.
		/// </summary>
		private int selectedColumnIndex = -1;
		private int selectedRowIndex = -1;
		private double rowHeight;
		/// <summary>
		/// Clock and power values of the cell last hovered. A mouse down copies them into the
		/// selected properties, and the parameterless SetCrossHairMargin reads them.
		/// </summary>
		private double engClockValue;
		private double powerClockValue;

		/// <summary>
		/// Set in LoadUIControls and read by every static callback, so with several instances the
		/// callbacks act on the one loaded last. Before any instance loads it is null, and
		/// callbacks that reach it throw and log the error.
		/// </summary>
		private static HeatMapGridControl thisReference = null;

		/// <summary>
		/// Changing RowsCount rebuilds the row definitions of the shared grid; the value 0 leaves
		/// them as they are.
		/// </summary>
		public static readonly DependencyProperty RowsCountProperty =
			DependencyProperty.Register("RowsCount", typeof(int), typeof(HeatMapGridControl),
				new FrameworkPropertyMetadata(
					(RowsCountChanged)));

		/// <summary>
		/// ColumnsCount does the same for the column definitions.
		/// </summary>
		public static readonly DependencyProperty ColumnsCountProperty =
			DependencyProperty.Register("ColumnsCount", typeof(int), typeof(HeatMapGridControl),
				new FrameworkPropertyMetadata(
					(ColumnsCountChanged)));

		/// <summary>
		/// GridWidth and GridHeight size the shared grid. They are also kept in static fields so
		/// that LoadUIControls can apply values set before the template exists.
		/// </summary>
		public static readonly DependencyProperty GridWidthProperty =
			DependencyProperty.Register("GridWidth", typeof(int), typeof(HeatMapGridControl),
				new FrameworkPropertyMetadata(
					(GridWidthChanged)));

		public static readonly DependencyProperty GridHeightProperty =
			DependencyProperty.Register("GridHeight", typeof(int), typeof(HeatMapGridControl),
				new FrameworkPropertyMetadata(
					(GridHeightChanged)));

		/// <summary>
		/// EngineClockMax and EngineClockMin are mirrored into static fields that hit testing,
		/// crosshair placement and the range labels read.
		/// </summary>
		public static readonly DependencyProperty EngineClockMaxProperty =
			DependencyProperty.Register("EngineClockMax", typeof(double),
				typeof(HeatMapGridControl), new PropertyMetadata(EngineClockMaxChanged));

		public static readonly DependencyProperty EngineClockMinProperty =
			DependencyProperty.Register("EngineClockMin", typeof(double),
				typeof(HeatMapGridControl), new PropertyMetadata(EngineClockMinChanged));

		public static readonly DependencyProperty EngineClockStepValueProperty =
			DependencyProperty.Register("EngineClockStepValue", typeof(double),
				typeof(HeatMapGridControl), new PropertyMetadata(EngineClockStepValueChanged));

		/// <summary>
		/// PowerLimitMax and PowerLimitMin are mirrored the same way; powerLimitMax scales the
		/// crosshair's horizontal offset.
		/// </summary>
		public static readonly DependencyProperty PowerLimitMaxProperty =
			DependencyProperty.Register("PowerLimitMax", typeof(int),
				typeof(HeatMapGridControl), new PropertyMetadata(PowerLimitMaxChanged));

		public static readonly DependencyProperty PowerLimitMinProperty =
			DependencyProperty.Register("PowerLimitMin", typeof(int),
				typeof(HeatMapGridControl), new PropertyMetadata(PowerLimitMinChanged));

		public static readonly DependencyProperty PowerLimitStepValueProperty =
			DependencyProperty.Register("PowerLimitStepValue", typeof(int),
				typeof(HeatMapGridControl), new PropertyMetadata(PowerLimitStepValueChanged));

		/// <summary>
		/// When HeatMapVisibility becomes Visible, a redraw is queued.
		/// </summary>
		public static readonly DependencyProperty HeatMapVisibilityProperty =
			DependencyProperty.Register("HeatMapVisibility", typeof(Visibility),
				typeof(HeatMapGridControl), new PropertyMetadata(HeatMapVisibilityChanged));

		/// <summary>
		/// Bubbling event raised through OnValueChanged after either spin value changes.
		/// </summary>
		public static RoutedEvent ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged",
			RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(HeatMapGridControl));

		/// <summary>
		/// Backing field of HeatMapGrid, shared by all instances.
		/// </summary>
		private static Grid heatMap;
		/// <summary>
		/// Parameterless signature used to queue instance methods on the dispatcher.
		/// </summary>
		private delegate void HeatMapGridDelegate();

		private static int gridWidth;
		private static int gridHeight;

		private static double engineClockMax;
		private static double engineClockMin;
		private static double engineClockStepValue;

		/// <summary>
		/// Registered under the name "SpinGPUClockValue". It shares one callback with
		/// PowerlimitValueProperty, and that callback queues the ValueChanged event.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("SpinGPUClockValue",
			typeof(double), typeof(HeatMapGridControl),
			new FrameworkPropertyMetadata(default(double),
				ValuePropertyChangeCallback));

		public static readonly DependencyProperty PowerlimitValueProperty = DependencyProperty.Register(
			"SpinPowerlimitValue", typeof(double), typeof(HeatMapGridControl),
			new FrameworkPropertyMetadata(default(double),
				ValuePropertyChangeCallback));

		/// <summary>
		/// Changing either selected value moves the crosshair of thisReference to the pair of
		/// stored selected values.
		/// </summary>
		public static readonly DependencyProperty SelectedEngClockProperty =
			DependencyProperty.Register("SelectedEngClockValue", typeof(double),
				typeof(HeatMapGridControl), new FrameworkPropertyMetadata(
					default(double), (SelectedEngClockChanged)));

		public static readonly DependencyProperty SelectedPowerClockProperty =
			DependencyProperty.Register("SelectedPowerClockValue", typeof(double),
				typeof(HeatMapGridControl), new FrameworkPropertyMetadata(
					default(double), (SelectedPowerClockChanged)));


		/// <summary>
		/// Static mirrors of the selected values and the power range, so each selected-value
		/// callback can place the crosshair using the other coordinate's last value.
		/// </summary>
		private static double selectedEngClockValue;
		private static int powerLimitMax;
		private static int powerLimitMin;
		private static int powerLimitStepValue;
		private static double selectedPowerClockValue;

		/// <summary>
		/// Defaults to 0; only a change runs SelectedGPUIndexChanged, which clears and rebuilds the
		/// grid.
		/// </summary>
		public static readonly DependencyProperty GPUIndexProperty = DependencyProperty.Register("GPUIndex",
			typeof(int), typeof(HeatMapGridControl),
			new FrameworkPropertyMetadata(0,
				SelectedGPUIndexChanged));

		public static readonly DependencyProperty UnitLabelTextProperty = DependencyProperty.Register("UnitLabelText",
			typeof(string), typeof(HeatMapGridControl), new FrameworkPropertyMetadata(string.Empty));

		private static Visibility heatMapVisibility;
		/// <summary>
		/// Centre of the clock range, recomputed by GetHeatMapValue and SetCrossHairMargin.
		/// GetHeatMapValue shows clock values in MHz when it is positive and as a percentage
		/// otherwise.
		/// </summary>
		private double midpoint;

		public HeatMapGridControl()
		{
			// InitializeComponent runs later, at Loaded priority, so named elements such as
			// heatMapGrid, canvas and popup1 stay null until LoadUIControls has run.
			Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new HeatMapGridDelegate(LoadUIControls));
		}

		private void LoadUIControls()
		{
			InitializeComponent();

			// Publishing this instance lets the static callbacks reach it. The grid then takes the
			// size stored by any GridWidth or GridHeight change made before loading.
			thisReference = this;
			heatMapGrid.Height = gridHeight;
			heatMapGrid.Width = gridWidth;
			// Points the shared grid at the XAML grid, so definitions added by later callbacks
			// land on the visible grid.
			HeatMapGrid = heatMapGrid;
		}

		~HeatMapGridControl()
		{
		}

		/// <summary>
		/// Returns the shared grid and never null. When the field is null, for example after
		/// DrawHeatMapGrid clears it on failure, it creates a detached Grid with the XAML grid's
		/// size. Creating it reads thisReference, so a loaded instance is required.
		/// </summary>
		private static Grid HeatMapGrid
		{
			get
			{
				if (heatMap == null)
				{
				 heatMap = new Grid();
				  heatMap.Width = thisReference.heatMapGrid.Width;
				  heatMap.Height = thisReference.heatMapGrid.Height;
				}
				return heatMap;
			}
			set { heatMap = value; }
		}

		public int RowsCount
		{
			get { return (int)GetValue(RowsCountProperty); }
			set { SetValue(RowsCountProperty, value); }
		}

		public int ColumnsCount
		{
			get { return (int)GetValue(ColumnsCountProperty); }
			set { SetValue(ColumnsCountProperty, value); }
		}

		public static void RowsCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Zero is ignored; callers assign 0 to reset the property before assigning a real
				// count.
				if ((int)e.NewValue != 0)
				{
					int rw = (int)e.NewValue;
					// An even count is rounded up to odd so that a centre row exists for the range
					// midpoint; 40 becomes 41 rows while the property keeps 40.
					if (rw % 2 == 0)
					{
						rw = rw + 1;
					}

					HeatMapGrid.RowDefinitions.Clear();
					int height = rw;
					// Every row gets the same star weight, Height divided by the count, so the
					// rows share the height equally. For example, height 410 with 41 rows gives
					// each row a weight of 10. A negative count clears the rows and adds none.
					for (int i = 0; i < rw; i++)
					{
						HeatMapGrid.RowDefinitions.Add(new RowDefinition
						{ Height = new GridLength(HeatMapGrid.Height/height, GridUnitType.Star) });
					}
				}
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("RowCount Changed: " + ex.Message);
			}
		}

		public static void ColumnsCountChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if ((int)e.NewValue != 0)
				{
					int col = (int)e.NewValue;
					// Any negative count becomes 41 columns. An even count is rounded up to odd so
					// that the centre column maps to a power offset of zero.
					if (col <= 0)
					{
						col = 41;
					}
					else if (col % 2 == 0)
					{
						col = col + 1;
					}

					HeatMapGrid.ColumnDefinitions.Clear();
					int width = col;
					// Each column is weighted by Height divided by the count. The weights are
					// equal, so the columns share the width equally, and on a square grid each
					// weight also equals one column's width.
					for (int i = 0; i < col; i++)
						HeatMapGrid.ColumnDefinitions.Add(new ColumnDefinition
						{ Width = new GridLength(HeatMapGrid.Height/width, GridUnitType.Star) });
				}
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("ColumnCount Changed: " + ex.Message);
			}
		}


		public int GridWidth
		{
			get { return (int)GetValue(GridWidthProperty); }
			set { SetValue(GridWidthProperty, value); }
		}

		public static void GridWidthChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Negative values are ignored. The value is stored before the shared grid is
				// touched, so LoadUIControls still applies it if the grid cannot be reached yet.
				if ((int)e.NewValue < 0)
				{
					return;
				}

				gridWidth = (int)e.NewValue;
				HeatMapGrid.Width = gridWidth;
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("GridWidth Changed: " + ex.Message);
			}
		}

		public int GridHeight
		{
			get { return (int)GetValue(GridHeightProperty); }
			set { SetValue(GridHeightProperty, value); }
		}

		public static void GridHeightChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				if ((int)e.NewValue < 0)
				{
					return;
				}

				gridHeight = (int)e.NewValue;
				HeatMapGrid.Height = gridHeight;
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("GridHeight Changed: " + ex.Message);
			}
		}



		public double EngineClockMax
		{
			get { return (double)GetValue(EngineClockMaxProperty); }
			set { SetValue(EngineClockMaxProperty, value); }
		}

		public static void EngineClockMaxChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				engineClockMax = (double)e.NewValue;
			}
			catch (Exception ex)
			{
				engineClockMax = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		public double EngineClockMin
		{
			get { return (double)GetValue(EngineClockMinProperty); }
			set { SetValue(EngineClockMinProperty, value); }
		}

		public static void EngineClockMinChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				engineClockMin = (double)e.NewValue;
			}
			catch (Exception ex)
			{
				engineClockMin = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}



		public double EngineClockStepValue
		{
			get { return (double)GetValue(EngineClockStepValueProperty); }
			set { SetValue(EngineClockStepValueProperty, value); }
		}

		public static void EngineClockStepValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				engineClockStepValue = (double)e.NewValue;
			}
			catch (Exception ex)
			{
				engineClockStepValue = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		public double SelectedEngClockValue
		{
			get { return (double)GetValue(SelectedEngClockProperty); }
			set { SetValue(SelectedEngClockProperty, value); }
		}

		public static void SelectedEngClockChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// The crosshair uses the new clock value with the last stored power value; with no
				// loaded instance the call throws and the error is logged.
				selectedEngClockValue = (double)e.NewValue;
				thisReference.SetCrossHairMargin(selectedEngClockValue, selectedPowerClockValue);
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		public int PowerLimitMax
		{
			get { return (int)GetValue(PowerLimitMaxProperty); }
			set { SetValue(PowerLimitMaxProperty, value); }
		}

		public static void PowerLimitMaxChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				powerLimitMax = (int)e.NewValue;
			}
			catch (Exception ex)
			{
				powerLimitMax = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		public int PowerLimitMin
		{
			get { return (int)GetValue(PowerLimitMinProperty); }
			set { SetValue(PowerLimitMinProperty, value); }
		}

		public static void PowerLimitMinChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				powerLimitMin = (int)e.NewValue;
			}
			catch (Exception ex)
			{
				powerLimitMin = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}


		public int PowerLimitStepValue
		{
			get { return (int)GetValue(PowerLimitStepValueProperty); }
			set { SetValue(PowerLimitStepValueProperty, value); }
		}

		public static void PowerLimitStepValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				powerLimitStepValue = (int)e.NewValue;
			}
			catch (Exception ex)
			{
				powerLimitStepValue = 0;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}


		public double SelectedPowerClockValue
		{
			get { return (double)GetValue(SelectedPowerClockProperty); }
			set { SetValue(SelectedPowerClockProperty, value); }
		}

		public static void SelectedPowerClockChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				selectedPowerClockValue = (double)e.NewValue;
				thisReference.SetCrossHairMargin(selectedEngClockValue, selectedPowerClockValue);
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Exposed as double but stored as int, so the setter truncates; for example, 1.9 becomes
		/// 1.
		/// </summary>
		public double GPUIndex
		{
			get
			{
				return (int)GetValue(GPUIndexProperty);
			}
			set
			{
				SetValue(GPUIndexProperty, (int)value);
			}
		}

		public string UnitLabelText
		{
			get
			{
				string str = (string)GetValue(UnitLabelTextProperty);
				return "(" + str + ")";
			}
			set
			{
				// The setter stores the text wrapped in a leading space and parentheses, so "MHz"
				// becomes " (MHz)".
				value = " (" + value + ")";
				SetValue(UnitLabelTextProperty, value);
			}
		}

		public static void SelectedGPUIndexChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// The getter never returns null, so this branch runs whenever the grid can be
				// reached.
				if (HeatMapGrid != null)
				{
					HeatMapGrid.ColumnDefinitions.Clear();
					HeatMapGrid.RowDefinitions.Clear();
					// Resetting both counts to 0, which their callbacks ignore, makes the counts
					// that DrawHeatMapGrid assigns next register as changes even when they equal
					// the old ones. That way the definitions cleared above are rebuilt.
					thisReference.RowsCount = 0;
					thisReference.ColumnsCount = 0;
					// The queued redraw finds no definitions and rebuilds them from the current
					// ranges.
					thisReference.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
		 new HeatMapGridDelegate(thisReference.DrawHeatMapGrid));
				}

			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}

		}

		public Visibility HeatMapVisibility
		{
			get { return (Visibility)GetValue(HeatMapVisibilityProperty); }
			set { SetValue(HeatMapVisibilityProperty, value); }
		}

		public static void HeatMapVisibilityChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
		{
			try
			{

				heatMapVisibility = (Visibility)e.NewValue;
				// Only Visible triggers a redraw; Hidden and Collapsed are just stored, and
				// DrawHeatMapGrid does nothing unless the control is visible.
				if (heatMapVisibility == Visibility.Visible)
				{
					thisReference.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
						 new HeatMapGridDelegate(thisReference.DrawHeatMapGrid));
				}
			}
			catch (Exception ex)
			{
				heatMapVisibility = Visibility.Collapsed;
				LOG.Foundation.LogMessages.LogError(ex.Message);
			}
		}

		/// <summary>
		/// Last pointer position relative to canvas, set on mouse move and used for hit testing and
		/// popup placement.
		/// </summary>
		public Point MousePoint { get; set; }

		/// <summary>
		/// Matches the CustomPopupPlacementCallback signature. It offers the pointer position
		/// twice, first with a vertical and then with a horizontal primary axis, and ignores the
		/// sizes and offset passed in.
		/// </summary>
		public CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset)
		{
			CustomPopupPlacement placement1 =
				new CustomPopupPlacement(MousePoint, PopupPrimaryAxis.Vertical);

			CustomPopupPlacement placement2 =
				new CustomPopupPlacement(MousePoint, PopupPrimaryAxis.Horizontal);
			return new CustomPopupPlacement[] { placement1, placement2 };
		}

		private void GetHeatMapValue(object sender, Point position,
	double engStepValue, double poweStepValue)
		{
			Grid hp = HeatMapGrid;

			Point p = position;
			MousePoint = p;
			// Hit testing runs only for points inside the shared grid's size. Outside it, the
			// indices and values of the last hovered cell are kept and the preview is rebuilt from
			// them.
			if (p.X < hp.Width && p.Y < hp.Height && p.X > -1 && p.Y > -1)
			{
				popup1.HorizontalOffset = p.X + 10;
				popup1.VerticalOffset = p.Y + 10;

				// Midpoint of the clock range; for 500 to 1500 it is 1000.
				midpoint = ((engineClockMax - engineClockMin) / 2);
				midpoint = midpoint + engineClockMin;
				if (hp != null)
				{
					double y = p.Y;
					// Subtracts row heights from the pointer's Y until the remainder reaches -1,
					// which selects that row; with rows 10 high, Y 15 gives 5 and then -5, so row
					// 1. Row i maps to the midpoint plus (count/2 - i) steps, using integer
					// division. With 41 rows and step 25, row 1 gives 1000 + 19*25 = 1475, row 0
					// gives the top of the range and row 20 gives the midpoint.
					for (int i = 0; i < hp.RowDefinitions.Count; i++)
					{
						RowDefinition rowDef = hp.RowDefinitions[i];
						rowHeight = rowDef.ActualHeight;
						if (rowHeight == 0)
						{
							rowHeight = rowDef.Height.Value;
						}

						y = y - rowHeight;
						if (y <= -1)
						{
							selectedColumnIndex = i;
							engClockValue = (hp.RowDefinitions.Count / 2 - selectedColumnIndex) * engStepValue;
							engClockValue = midpoint + engClockValue;
							break;
						}
					}

					y = p.X;
					// The same walk runs across the columns on X. Column i maps to (i - count/2)
					// steps with no offset, so with 51 columns and step 1 the leftmost column
					// gives -25 and the centre column gives 0.
					for (int i = 0; i < hp.ColumnDefinitions.Count; i++)
					{
						ColumnDefinition colDef = hp.ColumnDefinitions[i];
						columnWidth = colDef.ActualWidth;
						if (columnWidth == 0)
						{
							columnWidth = colDef.Width.Value;
						}

						y = y - columnWidth;

						if (y <= -1)
						{
							selectedRowIndex = i;
							powerClockValue = (selectedRowIndex - hp.ColumnDefinitions.Count / 2) * poweStepValue;
							break;
						}
					}
				}
			}


			if (selectedColumnIndex != -1 && selectedRowIndex != -1)
			{
				// Each label is cut before its first "(" and followed by ":" and the value with
				// "%"; a label without "(" is shown unchanged.
				string temp = OverDrive5.lbHeatMapPowerLimit;

				if (temp.Contains("("))
				{
					temp = temp.Substring(0, temp.IndexOf("("));
					temp = string.Format("{0}:{1}{2}", temp, powerClockValue, "%");
				}

				string temp1 = OverDrive5.lbHeatMapGPUClock;
				if (temp1.Contains("("))
				{
					temp1 = temp1.Substring(0, temp1.IndexOf("("));
					temp1 = string.Format("{0}:{1}{2}", temp1, engClockValue, "%");

					// A positive midpoint means the clock values are absolute, so the unit becomes
					// MHz.
					if (midpoint > 0)
						temp1 = temp1.Replace("%", "MHz");
				}

				previewText.Text = string.Format("{0}\n{1}", temp,
					temp1);
			}
		}

		private void HeatMapGrid_MouseMove_1(object sender, MouseEventArgs e)
		{
			// The position is read now, but the lookup is queued at Send priority. It runs ahead
			// of normal-priority work and uses whatever MousePoint holds at that moment.
			MousePoint = e.GetPosition(canvas);
			thisReference.Dispatcher.BeginInvoke(DispatcherPriority.Send, new HeatMapGridDelegate(GetHeatMapValue));
		}

		/// <summary>
		/// Adapter matching HeatMapGridDelegate that passes the current step properties.
		/// </summary>
		private void GetHeatMapValue()
		{
			GetHeatMapValue(heatMapGrid, MousePoint, EngineClockStepValue, PowerLimitStepValue);
		}

		private void HeatMapGrid_MouseDown_1(object sender, MouseButtonEventArgs e)
		{
			// Setting the selected properties runs their callbacks, which move the crosshair. The
			// queued call places it again from the hovered values. This also covers a click on the
			// cell that is already selected, where the values do not change and no callback runs.
			SelectedEngClockValue = engClockValue;
			SelectedPowerClockValue = powerClockValue;
			thisReference.Dispatcher.BeginInvoke(DispatcherPriority.Send, new HeatMapGridDelegate(SetCrossHairMargin));
		}

		protected virtual void OnValueChanged()
		{
			RoutedEventArgs eventsArgs = new RoutedEventArgs(HeatMapGridControl.ValueChangedEvent);
			RaiseEvent(eventsArgs);
		}

		private static void ValuePropertyChangeCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// Nothing is raised until an instance has loaded. The event is then raised at
				// Normal priority on thisReference, not necessarily on d.
				if (thisReference != null)
					thisReference.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
						new HeatMapGridDelegate(thisReference.OnValueChanged));
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("In HeatMap Valuechanged: " + ex.Message);
			}
		}

		public double SpinGPUClockValue
		{
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}

		public double SpinPowerlimitValue
		{
			get { return (double)GetValue(PowerlimitValueProperty); }
			set { SetValue(PowerlimitValueProperty, value); }
		}

		public event RoutedEventHandler ValueChanged
		{
			add { AddHandler(ValueChangedEvent, value); }
			remove { RemoveHandler(ValueChangedEvent, value); }
		}

		private void Canvas_MouseLeave(object sender, MouseEventArgs e)
		{
			// Leaving the canvas hides and closes the popup; entering reopens it and keeps it
			// open.
			popup1.Visibility = Visibility.Collapsed;
			popup1.IsOpen = false;
			popup1.StaysOpen = false;
		}

		private void Canvas_MouseEnter(object sender, MouseEventArgs e)
		{
			popup1.Visibility = Visibility.Visible;
			popup1.IsOpen = true;
			popup1.StaysOpen = true;
		}

		private void DrawHeatMapGrid()
		{
			try
			{
				if (HeatMapVisibility == Visibility.Visible)
				{
					/* Here, calculating the height and width of the canvas based on the width and height of the Grid with Rounding.
					 * If we don't follow this rounding, we see wrong cross-hair position while navigating through the heatmap */
					popup1.Visibility = Visibility.Collapsed;
					popup1.StaysOpen = false;
					// When definitions exist, the canvas is made square. Each side is the grid
					// size minus one cell's star weight, rounded, and then both sides take the
					// larger value. A 410 by 410 grid with 41 rows and columns gives 400 on each
					// side.
					if (HeatMapGrid.ColumnDefinitions.Count > 0 && HeatMapGrid.RowDefinitions.Count > 0)
					{
						crossHair.Visibility = Visibility.Visible;
						canvas.Width = Math.Round(HeatMapGrid.Width - HeatMapGrid.ColumnDefinitions[0].Width.Value);
						canvas.Height = Math.Round(HeatMapGrid.Height - HeatMapGrid.RowDefinitions[0].Height.Value);
						if (canvas.Width > canvas.Height)
						{
							canvas.Height = canvas.Width;
						}
						else
						{
							canvas.Width = canvas.Height;
						}


						// If nothing is selected yet, the crosshair is centred; otherwise it is
						// placed from the selected values.
						if (SelectedEngClockValue.Equals(0) && SelectedPowerClockValue.Equals(0))
							crossHair.Margin = new Thickness((canvas.Width / 2) - (crossHair.Width / 2), (canvas.Height / 2) - (crossHair.Height / 2), 0, 0);
						else
							SetCrossHairMargin(SelectedEngClockValue, SelectedPowerClockValue);
					}
					else
					{
						crossHair.Visibility = Visibility.Collapsed;
						// Zeroing both counts first makes the assignments below register as
						// changes, so their callbacks rebuild the definitions.
						RowsCount = 0;
						ColumnsCount = 0;
						// The row count is the range divided by the step, rounded up to odd: 500
						// to 1500 with step 25 gives 40, then 41. Without a positive step, the
						// range itself is the count, so -20 to 20 gives 41.
						if (EngineClockStepValue > 0)
						{
							RowsCount = (int)((EngineClockMax - EngineClockMin) / EngineClockStepValue);
							if (RowsCount % 2 == 0)
							{
								RowsCount = RowsCount + 1;
							}
						}
						else
						{
							RowsCount = (int)(EngineClockMax - EngineClockMin);
							if (RowsCount % 2 == 0)
							{
								RowsCount = RowsCount + 1;
							}
						}

						// Columns cover the power range inclusively, one per integer, so -50 to 50
						// gives 101; PowerLimitStepValue does not enter the count. If the range
						// makes this zero, no columns are built, the recursion below is skipped
						// and the crosshair stays hidden.
						ColumnsCount = PowerLimitMax - PowerLimitMin + 1;
						// The recursive call runs only once the counts just set have filled the
						// definitions.
						if (HeatMapGrid.ColumnDefinitions.Count > 0 && HeatMapGrid.RowDefinitions.Count > 0)
							DrawHeatMapGrid();

					}

					// A range that is not symmetric about zero is laid out for absolute MHz
					// values, with the horizontal axis line at the canvas bottom because its top
					// margin is the canvas side. A symmetric range puts that line through the
					// centre and shows percent labels.
					if ((EngineClockMax + EngineClockMin) != 0)
					{
						horizontalLine.Margin = new Thickness(0, canvas.Width, 0, 0);
						lblPowerLimitPercent.Visibility = Visibility.Hidden;
						lblPowerLimitMhz.Visibility = Visibility.Visible;
						lblGpuClock.Margin = new Thickness(90, -160, 0, 0);
						lblPowerControlMin.Margin = new Thickness(0, 0, 250, -25);
						lblPowerControlMax.Margin = new Thickness(250, 0, 0, -25);
						DockPanel.SetDock(lblPowerControlMax, Dock.Bottom);
						DockPanel.SetDock(lblPowerControlMin, Dock.Bottom);

					}
					else
					{
						horizontalLine.Margin = new Thickness(0, ((canvas.Width / 2)), 0, 0);
						lblPowerLimitMhz.Visibility = Visibility.Hidden;
						lblPowerLimitPercent.Visibility = Visibility.Visible;
						lblGpuClock.Margin = new Thickness(30, -160, 0, 0);
						lblPowerControlMin.Margin = new Thickness(-2, 10, 0, -2);
						lblPowerControlMax.Margin = new Thickness(7, 10, -5, -2);
						DockPanel.SetDock(lblPowerControlMax, Dock.Right);
						DockPanel.SetDock(lblPowerControlMin, Dock.Left);
					}

					// The vertical axis line always passes through the centre; since the canvas is
					// square, its height also serves as the width. The range labels show the
					// stored range ends.
					verticalLine.Margin = new Thickness((canvas.Height / 2), 0, 0, 0);
					lblEngClockMax.Content = engineClockMax;
					lblEngClockMin.Content = engineClockMin;
					lblPowerControlMax.Content = powerLimitMax;
					lblPowerControlMin.Content = powerLimitMin;
				}
			}
			catch (Exception ex)
			{
				LOG.Foundation.LogMessages.LogError("In DrawHeatMap Grid: " + ex.Message);
				// Clearing the shared grid makes the next HeatMapGrid access create a new detached
				// Grid sized like heatMapGrid.
				HeatMapGrid = null;
			}

		}

		private void HeatMapGrid_MouseEnter_1(object sender, MouseEventArgs e)
		{
			popup1.Visibility = Visibility.Visible;
			popup1.IsOpen = true;
			popup1.StaysOpen = true;
		}

		private void HeatMapGrid_MouseLeave_1(object sender, MouseEventArgs e)
		{
			// Leaving the grid closes the popup but, unlike leaving the canvas, keeps its
			// Visibility.
			popup1.IsOpen = false;
			popup1.StaysOpen = false;
		}

		private void SetCrossHairMargin(double engClockValue, double powerClockValue)
		{
			try
			{
				// X moves from the centre by the power value as a fraction of powerLimitMax. Width
				// 400, power 25 and max 50 give 200 + 200*0.5 = 300, and a power of -50 gives 0.
				double canvasCenterX = canvas.Width / 2;
				double canvasCenterY = canvas.Height / 2;
				double PowerLimitvalue = (powerClockValue / powerLimitMax);
				canvasCenterX = canvasCenterX + (canvas.Width - canvasCenterX) * (PowerLimitvalue);
				midpoint = ((engineClockMax + engineClockMin) / 2);
				// With engineClockMax at 0, Y stays at the canvas centre.
				if (engineClockMax != 0)
				{
					PowerLimitvalue = engClockValue / engineClockMax;
					if (midpoint != 0)
					{
						// For a range off zero, Y maps the clock linearly from max at the top to
						// min at the bottom; 500 to 1500 with height 400 and value 1250 gives
						// 400/1000*250 = 100.
						canvasCenterY = (canvas.Height / (engineClockMax - engineClockMin) * (engineClockMax - engClockValue));
					}
					else
					{
						// For a symmetric range, Y moves up from the centre by value/max; max 20
						// with value 10 gives 200 - 200*0.5 = 100.
						canvasCenterY = canvasCenterY - (canvas.Height - canvasCenterY) * (PowerLimitvalue);
					}
				}
				// Subtracting half the crosshair size centres it on the computed point.
				crossHair.Margin = new Thickness(canvasCenterX - (crossHair.Width / 2), canvasCenterY - (crossHair.Height / 2), 0, 0);
			}
			catch (Exception ex)
			{
				// On failure, the crosshair falls back to the canvas centre.
				crossHair.Margin = new Thickness((canvas.Width / 2) - (crossHair.Width / 2), (canvas.Height / 2) - (crossHair.Height / 2), 0, 0);
				LOG.Foundation.LogMessages.LogError("In SetCrossHairMargin :" + ex.Message);
			}
			
		}

		/// <summary>
		/// Adapter for HeatMapGridDelegate that uses the last hovered values.
		/// </summary>
		private void SetCrossHairMargin()
		{
			SetCrossHairMargin(engClockValue, powerClockValue);
		}

		private void heatMapGrid_Loaded_1(object sender, RoutedEventArgs e)
		{
			// The first draw is queued at Normal priority once the XAML grid has loaded.
			heatMapGrid.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new HeatMapGridDelegate(DrawHeatMapGrid));
		}
	}
}
