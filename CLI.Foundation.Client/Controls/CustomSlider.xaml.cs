/*
 * A UserControl that exposes slider-style settings as integer and collection dependency
 * properties, so they can take part in bindings and styles. The code-behind only loads its XAML
 * and declares these properties with their defaults; it adds no change callbacks or validation.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Controls.Primitives;


namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    public partial class CustomSlider : UserControl
    {
        public CustomSlider()
        {
            InitializeComponent();
        }

        #region Dependency Properties

        public int Minimum
        {
            get { return (int)GetValue(MinimumProperty); }
            set { SetValue(MinimumProperty, value); }
        }

        /// <summary>
        /// Defaults to 0, the same as Maximum, so a slider with neither value set has a zero-width
        /// range.
        /// </summary>
        public static readonly DependencyProperty MinimumProperty =
        DependencyProperty.Register("Minimum", typeof(int), typeof(CustomSlider), new UIPropertyMetadata(0));

        public int Maximum
        {
            get { return (int)GetValue(MaximumProperty); }
            set { SetValue(MaximumProperty, value); }
        }

        public static readonly DependencyProperty MaximumProperty =
        DependencyProperty.Register("Maximum", typeof(int), typeof(CustomSlider), new UIPropertyMetadata(0));

        public int TickFrequency
        {
            get { return (int)GetValue(TickFrequencyProperty); }
            set { SetValue(TickFrequencyProperty, value); }
        }

        /// <summary>
        /// Defaults to 1 step between ticks.
        /// </summary>
        public static readonly DependencyProperty TickFrequencyProperty =
        DependencyProperty.Register("TickFrequency", typeof(int), typeof(CustomSlider), new UIPropertyMetadata(1));

        public TickPlacement TickPlacement
        {
            get { return (TickPlacement)GetValue(TickPlacementProperty); }
            set { SetValue(TickPlacementProperty, value); }
        }

        /// <summary>
        /// Defaults to None.
        /// </summary>
        public static readonly DependencyProperty TickPlacementProperty =
        DependencyProperty.Register("TickPlacement", typeof(TickPlacement), typeof(CustomSlider), new UIPropertyMetadata(TickPlacement.None));

        public DoubleCollection Ticks
        {
            get { return (DoubleCollection)GetValue(TicksProperty); }
            set { SetValue(TicksProperty, value); }
        }

        /// <summary>
        /// The default DoubleCollection is created once in the metadata, so every CustomSlider that
        /// does not set its own Ticks shares that one instance.
        /// </summary>
        public static readonly DependencyProperty TicksProperty =
        DependencyProperty.Register("Ticks", typeof(DoubleCollection), typeof(CustomSlider), new UIPropertyMetadata(new DoubleCollection()));

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// Typed as int, unlike Slider's double, so bindings to it convert to and from whole
        /// numbers.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
        DependencyProperty.Register("Value", typeof(int), typeof(CustomSlider), new UIPropertyMetadata(0));

        public bool IsSnapToTickEnabled
        {
            get { return (bool)GetValue(IsSnapToTickEnabledProperty); }
            set { SetValue(IsSnapToTickEnabledProperty, value); }
        }

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsSnapToTickEnabledProperty = 
        DependencyProperty.Register("IsSnapToTickEnabled", typeof(bool), typeof(CustomSlider), new UIPropertyMetadata(false));

        #endregion
    }
}
