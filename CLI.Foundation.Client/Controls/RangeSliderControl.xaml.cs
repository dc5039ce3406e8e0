using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Interaction logic for RangeSliderControl.xaml
    /// </summary>
    public partial class RangeSliderControl : UserControl
    {
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(long), typeof(RangeSliderControl));
        /// <summary>
        /// The field is named MaxProperty but registers "Maximum", which is the name XAML bindings
        /// use.
        /// </summary>
        public static readonly DependencyProperty MaxProperty = DependencyProperty.Register("Maximum", typeof(long), typeof(RangeSliderControl));
        public static readonly DependencyProperty ShowTooltipProperty = DependencyProperty.Register("ShowTooltip", typeof(bool), typeof(RangeSliderControl));
        public static readonly DependencyProperty SelectionStartTooltipProperty = DependencyProperty.Register("SelectionStartTooltip", typeof(string), typeof(RangeSliderControl));
        public static readonly DependencyProperty SelectionEndTooltipProperty = DependencyProperty.Register("SelectionEndTooltip", typeof(string), typeof(RangeSliderControl));
        public static readonly DependencyProperty AllowDragSelectionProperty = DependencyProperty.Register("AllowDragSelection", typeof(bool), typeof(RangeSliderControl));

        /// <summary>
        /// SelectionStart and SelectionEnd are bound two-way by the inner RangeSlider, so keyboard
        /// and thumb changes both land here.
        /// </summary>
        public static readonly DependencyProperty SelectionStartProperty = DependencyProperty.Register("SelectionStart", typeof(long), typeof(RangeSliderControl));
        public static readonly DependencyProperty SelectionStartCurrentProperty = DependencyProperty.Register("SelectionStartCurrent", typeof(long), typeof(RangeSliderControl));
        public static readonly DependencyProperty SelectionEndProperty = DependencyProperty.Register("SelectionEnd", typeof(long), typeof(RangeSliderControl));
        public static readonly DependencyProperty SelectionEndCurrentProperty = DependencyProperty.Register("SelectionEndCurrent", typeof(long), typeof(RangeSliderControl));
        public static readonly DependencyProperty TicksProperty = DependencyProperty.Register("Ticks", typeof(DoubleCollection), typeof(RangeSliderControl));
        public static readonly DependencyProperty TicksVisibilityProperty = DependencyProperty.Register("TicksVisibility", typeof(Visibility), typeof(RangeSliderControl));

        /// <summary>
        /// Create a new instance of the RangeSliderControl class.
        /// </summary>
        public RangeSliderControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The Minimum property represents the lowest acceptable value for the 
        /// SelectionStart property.
        /// </summary>
        public long Minimum { get { return (long)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }

        /// <summary>
        /// The Maximum property represents the highest acceptable value for the 
        /// SelectionEnd property.
        /// </summary>
        public long Maximum { get { return (long)GetValue(MaxProperty); } set { SetValue(MaxProperty, value); } }

        /// <summary>
        /// Gets or sets the ShowTooltip property. This property determines if 
        /// tooltips should be displayed when moving the range slider thumbs.
        /// </summary>
        public bool ShowTooltip { get { return (bool)GetValue(ShowTooltipProperty); } set { SetValue(ShowTooltipProperty, value); } }

        /// <summary>
        /// On selection change this property can be used in tooltip.
        /// </summary>
        public string SelectionStartTooltip { get { return (string)GetValue(SelectionStartTooltipProperty); } set { SetValue(SelectionStartTooltipProperty, value); } }
        public string SelectionEndTooltip { get { return (string)GetValue(SelectionEndTooltipProperty); } set { SetValue(SelectionEndTooltipProperty, value); } }

        public bool AllowDragSelection { get { return (bool)GetValue(AllowDragSelectionProperty); } set { SetValue(AllowDragSelectionProperty, value); } }

        /// <summary>
        /// The SelectionStart property represents the minimum value of the selected range.
        /// </summary>
        public long SelectionStart
        {
            get
            {
                return (long)GetValue(SelectionStartProperty);
            }
            set
            {
                SetValue(SelectionStartProperty, value);
            }
        }

        /// <summary>
        /// The current value of the SelectionStart property. This is updated during drag 
        /// operations and reset when the drag is finished.
        /// </summary>
        public long SelectionStartCurrent
        {
            get
            {
                return (long)GetValue(SelectionStartCurrentProperty);
            }
            set
            {
                SetValue(SelectionStartCurrentProperty, value);
            }
        }

        /// <summary>
        /// The SelectionEnd property represents the maximum value of the selected range.
        /// </summary>
        public long SelectionEnd
        {
            get
            {
                return (long)GetValue(SelectionEndProperty);
            }
            set
            {
                SetValue(SelectionEndProperty, value);
            }
        }

        /// <summary>
        /// The current value of the SelectionEnd property. This is updated during drag 
        /// operations and reset when the drag is finished.
        /// </summary>
        public long SelectionEndCurrent
        {
            get
            {
                return (long)GetValue(SelectionEndCurrentProperty);
            }
            set
            {
                SetValue(SelectionEndCurrentProperty, value);
            }
        }

        /// <summary>
        /// The collection of double values representing the values 
        /// if the user wants them displayed at regular intervals. 
        /// If this property is set to null, no ticks will be displayed.
        /// </summary>
        public DoubleCollection Ticks
        {
            get
            {
                return (DoubleCollection)GetValue(TicksProperty);
            }
            set
            {
                SetValue(TicksProperty, value);
            }
        }

        /// <summary>
        /// Gets/Sets the ticks visibility on the surface of the slider.
        /// </summary>
        public Visibility TicksVisibility
        {
            get { return (Visibility)GetValue(TicksVisibilityProperty); }
            set { SetValue(TicksVisibilityProperty, value); }
        }

        /// <summary>
        /// Arrow keys move one end of the selection to the neighbouring tick. Plain arrows move
        /// SelectionStart; Ctrl or Shift alone moves SelectionEnd. Keys other than Left and Right
        /// fall through the switch and change nothing.
        /// </summary>
        private void rangeSlider_KeyDown(object sender, KeyEventArgs e)
        {
            // https://msdn.microsoft.com/en-us/library/system.windows.input.modifierkeys.aspx
            bool setSelectionEnd = ModifierKeys.Control == Keyboard.Modifiers || ModifierKeys.Shift == Keyboard.Modifiers;

            // Stepping needs a tick list; without one the keys do nothing.
            if (null == Ticks)
            {
                // no ticks to step between
                return;
            }

            // get current value index
            int index = Ticks.IndexOf(setSelectionEnd ?
                SelectionEnd : SelectionStart);

            // The end being moved must sit exactly on a tick value, because IndexOf compares
            // doubles for equality. A selection set to a value between ticks, say 15 with ticks 10
            // and 20, cannot be stepped by the keyboard.
            if (-1 == index)
            {
                // disabled or not found
                return;
            }

            switch (e.Key)
            {
                case Key.Left:

                    // decrement
                    --index;

                    if (setSelectionEnd)
                    {
                        // The end may not step below SelectionStart, so the range never inverts.
                        // Equality is allowed, which gives an empty range of one tick.
                        if 
                        (
                            0 > index ||
                            SelectionStart > (long)Ticks[index]
                        )
                        {
                            break;
                        }

                        SelectionEnd = (long)Ticks[index];
                    }
                    else
                    {
                        // At the first tick the start stays put instead of wrapping.
                        if (0 > index)
                        {
                            break;
                        }

                        SelectionStart = (long)Ticks[index];
                    }

                    break;

                case Key.Right:
                                
                    // increment
                    ++index;

                    if (setSelectionEnd)
                    {
                        // Moving the end right only checks the upper bound, since it cannot pass
                        // below the start by growing.
                        if (Ticks.Count > index)
                        {
                            SelectionEnd = (long)Ticks[index];
                        }
                    }
                    else
                    {
                        // The start may not step past SelectionEnd; with ticks 0, 10, 20 and a
                        // selection of 10 to 10, Right leaves the start at 10.
                        if
                        (
                            Ticks.Count > index &&
                            SelectionEnd >= (long)Ticks[index]
                        )
                        {
                            SelectionStart = (long)Ticks[index];
                        }
                    }

                    break;
            }
        }
    }

}
