/*
 * A WPF user control that pairs an inner slider, ucSlider, with a left and a right button. The
 * buttons are bound to commands that move the slider's value by one. After every move, value
 * change and construction, ArrangeUI disables whichever button would push the value past the end
 * it points toward. The public properties give integer views over range properties that store
 * doubles, and IsDirectionReversed swaps which button raises the value.
 */
using System.Windows.Controls.Primitives;
namespace VELVIVEX.CLI.Component.StartNow
{
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.LOG.Foundation;
    using System.ComponentModel;
    using System.Windows.Controls;
    using System.Windows.Input;
    /// <summary>
    /// Interaction logic for CustomSlider.xaml
    /// </summary>
    public partial class CustomSlider : UserControl, INotifyPropertyChanged
    {
        #region Class Members

        /// <summary>
        /// Button caption text; an empty string is the default until a binding or setter supplies
        /// one.
        /// </summary>
        public static System.Windows.DependencyProperty LeftButtonTextProperty = System.Windows.DependencyProperty.Register("LeftButtonText", typeof(string), typeof(CustomSlider),
                                                            new System.Windows.UIPropertyMetadata(""));
        public static System.Windows.DependencyProperty RightButtonTextProperty = System.Windows.DependencyProperty.Register("RightButtonText", typeof(string), typeof(CustomSlider),
                                                            new System.Windows.UIPropertyMetadata(""));

        /// <summary>
        /// AddOwner reuses the RangeBase property and its metadata, so Minimum, Maximum and Value
        /// are stored as double even though the CLR wrappers below expose int.
        /// </summary>
        public static readonly System.Windows.DependencyProperty MinimumProperty = System.Windows.Controls.Primitives.RangeBase.MinimumProperty.AddOwner(typeof(CustomSlider));
        public static readonly System.Windows.DependencyProperty MaximumProperty = System.Windows.Controls.Primitives.RangeBase.MaximumProperty.AddOwner(typeof(CustomSlider));
        /// <summary>
        /// Unlike the other range properties, Step is registered as int with a default of 1, so its
        /// getter casts directly without going through double.
        /// </summary>
        public static readonly System.Windows.DependencyProperty StepProperty = System.Windows.DependencyProperty.Register("Step", typeof(int), typeof(CustomSlider),
                                                            new System.Windows.UIPropertyMetadata(1));
        public static readonly System.Windows.DependencyProperty ValueProperty = System.Windows.Controls.Primitives.RangeBase.ValueProperty.AddOwner(typeof(CustomSlider));
        public static readonly System.Windows.DependencyProperty IsDirectionReversedProperty = System.Windows.Controls.Slider.IsDirectionReversedProperty.AddOwner(typeof(CustomSlider));
        #endregion

        #region Properties
        public string LeftButtonText
        {
            get
            {
                return (string)(this.GetValue(LeftButtonTextProperty));
            }
            set
            {
                this.SetValue(LeftButtonTextProperty, value);
            }
        }
        public string RightButtonText
        {
            get
            {
                return (string)(this.GetValue(RightButtonTextProperty));
            }
            set
            {
                this.SetValue(RightButtonTextProperty, value);
            }
        }
        public int Minimum
        {
            get
            {
                // The double-to-int cast truncates toward zero, so a stored 2.7 reads back as 2.
                return ((int)(double)this.GetValue(MinimumProperty));
            }
            set
            {

                // The value is converted to double before storing because the shared property's
                // type is double, and SetValue rejects a boxed int with an ArgumentException.
                this.SetValue(MinimumProperty, (double)value);
            }
        }
        public int Maximum
        {
            get
            {
                return ((int)(double)this.GetValue(MaximumProperty));
            }
            set
            {
                this.SetValue(MaximumProperty, (double)value);
            }
        }
        public int Step
        {
            get
            {
                return ((int)(this.GetValue(StepProperty)));
            }
            set
            {
                this.SetValue(StepProperty, value);
            }
        }
        public int Value
        {
            get
            {
                return ((int)(double)(this.GetValue(ValueProperty)));
            }
            set
            {
                this.SetValue(ValueProperty, (double)value);
            }
        }
        public bool IsDirectionReversed
        {
            get
            {
                return ((bool)(this.GetValue(IsDirectionReversedProperty)));
            }
            set
            {
                this.SetValue(IsDirectionReversedProperty, value);
            }
        }

        private ICommand LeftButtonClick_Command_;
        /// <summary>
        /// Raising PropertyChanged lets XAML bindings pick up the command after the constructor
        /// assigns it.
        /// </summary>
        public ICommand LeftButtonClick_Command
        {
            get
            {
                return this.LeftButtonClick_Command_;
            }
            set
            {
                this.LeftButtonClick_Command_ = value;
                OnPropertyChanged("LeftButtonClick_Command");
            }
        }
        /// <summary>
        /// Normally lowers the slider by one; when reversed, the left button raises it instead. For
        /// example, with IsDirectionReversed true and a value of 4, a click gives 5.
        /// </summary>
        private void LeftButtonClick_Command_Execute(object param)
        {
            if (this.IsDirectionReversed)
                this.ucSlider.Value += 1;               
            else
                this.ucSlider.Value -= 1;
            // Button states are refreshed right away so that the button for the end just reached
            // becomes disabled.
            ArrangeUI();
        }

        private ICommand RightButtonClick_Command_;
        public ICommand RightButtonClick_Command
        {
            get
            {
                return this.RightButtonClick_Command_;
            }
            set
            {
                this.RightButtonClick_Command_ = value;
                OnPropertyChanged("RightButtonClick_Command");
            }
        }
        private void RightButtonClick_Command_Execute(object param)
        {
            if (this.IsDirectionReversed)
                this.ucSlider.Value -= 1;
            else
                this.ucSlider.Value += 1;
            ArrangeUI();
        }


        private ICommand Slider_ValueChanged_Command_;
        public ICommand Slider_ValueChanged_Command
        {
            get
            {
                return this.Slider_ValueChanged_Command_;
            }
            set
            {
                this.Slider_ValueChanged_Command_ = value;
                OnPropertyChanged("Slider_ValueChanged_Command");
            }
        }
        /// <summary>
        /// Lets a bound value-change trigger re-check the button states by calling ArrangeUI.
        /// </summary>
        private void Slider_ValueChanged_Command_Execute(object param)
        {           
            ArrangeUI();
        }
        #endregion

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied to a local so that a subscriber removed between the null check and
        /// the call cannot cause a NullReferenceException.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                var e = new PropertyChangedEventArgs(propertyName);
                handler(this, e);
            }
        }

        /// <summary>
        /// Under Conditional("DEBUG"), calls to this method are dropped from non-DEBUG builds. It
        /// looks up the name with TypeDescriptor and, if no property matches, logs an error and
        /// throws.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        [System.Diagnostics.DebuggerStepThrough]
#pragma warning disable 1591
        void VerifyPropertyName(string propertyName)
#pragma warning restore 1591
        {
            // Verify that the property name matches a real,
            // public, instance property on this object.
            if (TypeDescriptor.GetProperties(this)[propertyName] == null)
            {
                string msg = "Invalid property name in ViewModel Property Changed: " + propertyName;

                LogMessages.ReportErrorAndThrowException(msg);
            }
        }

        public CustomSlider()
        {
            // InitializeComponent must run first so that ucSlider, LeftButton and RightButton
            // exist before the commands and ArrangeUI use them.
            this.InitializeComponent();
            this.LeftButtonClick_Command = new RelayCommand(this.LeftButtonClick_Command_Execute);
            this.RightButtonClick_Command = new RelayCommand(this.RightButtonClick_Command_Execute);
            this.Slider_ValueChanged_Command = new RelayCommand(this.Slider_ValueChanged_Command_Execute);
            // Sets the initial enabled state for whatever starting value the XAML gives the
            // slider.
            ArrangeUI();
        }

        /// <summary>
        /// Re-evaluates the button states whenever a double-valued change reaches this handler.
        /// </summary>
        private void ucSlider_ValueChanged(object sender, System.Windows.RoutedPropertyChangedEventArgs<double> e)
        {
            ArrangeUI();
        }

        private void ArrangeUI()
        {
            // An exact double equality decides each end. With Minimum 0, Maximum 10 and Value 0,
            // left is false and right is true; a value of 0.5 would leave both enabled.
            bool LeftButtonIsEnabled = (ucSlider.Value == ucSlider.Minimum) ? false : true;
            bool RightButtonIsEnabled = (ucSlider.Value == ucSlider.Maximum) ? false : true;
            // When reversed, the left button raises the value, so it must follow the maximum check
            // and the right button the minimum check. At Value 10 of 0 to 10, the left button is
            // disabled.
            if (IsDirectionReversed)
            {
                LeftButton.IsEnabled = RightButtonIsEnabled;
                RightButton.IsEnabled = LeftButtonIsEnabled;
            }
            else
            {
                LeftButton.IsEnabled = LeftButtonIsEnabled;
                RightButton.IsEnabled = RightButtonIsEnabled;
            }
        }

       
    }

}
