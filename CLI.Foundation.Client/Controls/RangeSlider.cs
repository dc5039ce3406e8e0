/*
 * A WPF control holding a selected range of long values together with Minimum and Maximum bounds.
 * SelectionStart and SelectionEnd bind two-way by default. A change to either end raises the
 * bubbling RangeSelectionChanged routed event from the slider, so an ancestor can handle it
 * without holding a reference to the slider.
 */
using System.Windows;
using System.Windows.Controls;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// The slider inside RangeSliderControl: a range SelectionStart..SelectionEnd between Minimum and
    /// Maximum. A change of either end raises RangeSelectionChanged with the new range.
    /// </summary>
    public class RangeSlider : Control
    {
        /// <summary>
        /// Registered without metadata, so both bounds default to 0 and raise no event when they
        /// change.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(long), typeof(RangeSlider));
        public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(long), typeof(RangeSlider));
        /// <summary>
        /// Both ends share SelectionChanged, so a caller that sets both raises the event twice,
        /// once after each assignment.
        /// </summary>
        public static readonly DependencyProperty SelectionStartProperty = DependencyProperty.Register("SelectionStart", typeof(long), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0L, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectionChanged));
        public static readonly DependencyProperty SelectionEndProperty = DependencyProperty.Register("SelectionEnd", typeof(long), typeof(RangeSlider),
            new FrameworkPropertyMetadata(0L, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SelectionChanged));

        /// <summary>
        /// Bubble routing lets a containing element catch the event by calling AddHandler with
        /// RangeSelectionChangedEvent.
        /// </summary>
        public static readonly RoutedEvent RangeSelectionChangedEvent = EventManager.RegisterRoutedEvent("RangeSelectionChanged",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(RangeSlider));

        public long Minimum { get { return (long)GetValue(MinimumProperty); } set { SetValue(MinimumProperty, value); } }
        public long Maximum { get { return (long)GetValue(MaximumProperty); } set { SetValue(MaximumProperty, value); } }
        public long SelectionStart { get { return (long)GetValue(SelectionStartProperty); } set { SetValue(SelectionStartProperty, value); } }
        public long SelectionEnd { get { return (long)GetValue(SelectionEndProperty); } set { SetValue(SelectionEndProperty, value); } }

        public event RoutedEventHandler RangeSelectionChanged
        {
            // Handlers are kept by the routed-event system, so handlers added through this event
            // and handlers added directly with RangeSelectionChangedEvent run together.
            add { AddHandler(RangeSelectionChangedEvent, value); }
            remove { RemoveHandler(RangeSelectionChangedEvent, value); }
        }

        private static void SelectionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            RangeSlider slider = (RangeSlider)d;
            // The args are built from the slider after the property has changed, so they see the
            // new value.
            RangeSelectionChangedEventArgs args = new RangeSelectionChangedEventArgs(slider);
            // RaiseEvent throws if the args carry no RoutedEvent, so this must be set first.
            args.RoutedEvent = RangeSelectionChangedEvent;
            slider.RaiseEvent(args);
        }
    }
}
