using System;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Data;
using System.Globalization;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DBDisplayPalette.xaml
    /// </summary>
    public partial class DBDisplayPalette : UserControl
    {
        #region Constructors
        public DBDisplayPalette()
        {
            // The XAML starts with the radio template and the wrap panel, which matches the true
            // defaults of UseRadioButton and WrapItems, so nothing has to be applied here.
            InitializeComponent();
        }

        #endregion
        #region Events And EventMethods


        /// <summary>
        /// Display selection changed routed event
        /// </summary>
        public static RoutedEvent DisplaySelectionChangedEvent =
            EventManager.RegisterRoutedEvent("DisplaySelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DBDisplayPalette));

        /// <summary>
        /// Listen DisplaySelectionChanged event raised when user changes the selected displays
        /// </summary>
        public event RoutedEventHandler DisplaySelectionChanged
        {
            // Adding and removing both go through the routed event system, so handlers on
            // ancestors also receive the bubbled event.
            add { AddHandler(DisplaySelectionChangedEvent, value); }
            remove { base.RemoveHandler(DisplaySelectionChangedEvent, value); }
        }


        /// <summary>
        /// This method will be called when a DisplayPaletteItem toggle button is 
        /// checked in the Display Palette user control. Whenever a DispalyPaletteItem 
        /// is raised.
        /// </summary>
        /// <param name="sender">The toggle button of the DisplayPaletteItem</param>
        /// <param name="e">Routed event Args</param>
        private void DisplayPaletteItem_Checked(object sender, RoutedEventArgs e)
        {
            //
            // It is necessary to raise an event when a particular DisplayPaletteItem is checked / raised. This would
            // be required for any kind of verification / view model update which would need to be done 
            // after the user selects a display on the user control.
            //
            ContentControl display  = sender as ContentControl;
            // Single selection is enforced by hand only when neither multi-selection nor radio
            // buttons are on; radio buttons already get exclusivity from their shared GroupName.
            if(display != null && false == this.MultiSelection && false == this.UseRadioButton)
            {
                foreach(DBDisplayPaletteItemViewModel item in this.DisplayPaletteItems)
                {
                    // Setting the other items false fires their Unchecked handlers, so a single
                    // click can raise DisplaySelectionChanged more than once.
                    if(item != (display.Content as DBDisplayPaletteItemViewModel)) // unselect others and select current one
                    {
                        item.DisplayIsSelected = false;
                    }
                }
            }

            // A fresh args object is raised from the palette itself, so listeners see the palette
            // as the source and not the inner button.
            RoutedEventArgs newRoutedEventArgs = new RoutedEventArgs();
            newRoutedEventArgs.RoutedEvent = DisplaySelectionChangedEvent;
            RaiseEvent(newRoutedEventArgs);
        }

        /// <summary>
        /// This method will be called when a DisplayPaletteItem toggle button is 
        /// unchecked in the Display Palette user control. Whenever a DispalyPaletteItem 
        /// is raised.
        /// </summary>
        /// <param name="sender">The toggle button of the DisplayPaletteItem</param>
        /// <param name="e">Routed event Args</param>
        private void DisplayPaletteItem_Unchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking also counts as a selection change, so multi-selection and toggle
            // listeners hear about deselection too.
            RoutedEventArgs newRoutedEventArgs = new RoutedEventArgs();
            newRoutedEventArgs.RoutedEvent = DisplaySelectionChangedEvent;
            RaiseEvent(newRoutedEventArgs);
        }

        /// <summary>
        /// The inner display button is only bound one way to the outer button's IsChecked; marking
        /// its event handled keeps it from bubbling up as a second selection change.
        /// </summary>
        private void DummyToggleButton_Checked(object sender, RoutedEventArgs e)
        {
            //
            // We cannot allow events from within the ToggleButton to leak out
            // so just swallow it. By default, we know an event from in the 
            // control will bubble out.
            //
            e.Handled = true;
        }

        private void DummyToggleButton_Unchecked(object sender, RoutedEventArgs e)
        {
            //
            // We cannot allow events from within the ToggleButton to leak out
            // so just swallow it. By default, we know an event from in the 
            // control will bubble out.
            //
            e.Handled = true;
        }

        #endregion
        #region DependecyProperties
        /// <summary>
        /// The data object which holds all the information required
        /// to display a display palette item, together with tool tips etc.
        /// </summary>
        public ObservableCollection<DBDisplayPaletteItemViewModel> DisplayPaletteItems
        {
            get { return (ObservableCollection<DBDisplayPaletteItemViewModel>)GetValue(DisplayPaletteItemsProperty); }
            set { SetValue(DisplayPaletteItemsProperty, value); }
        }

        /// <summary>
        /// The default is null, so the palette shows no items until a collection is assigned.
        /// </summary>
        public static readonly DependencyProperty DisplayPaletteItemsProperty =
            DependencyProperty.Register("DisplayPaletteItems",
                typeof(ObservableCollection<DBDisplayPaletteItemViewModel>),
                typeof(DBDisplayPalette),
                new PropertyMetadata(null, OnDisplayPaletteItemsChangedStatic));




        /// <summary>
        /// Dependency property change event
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Event Arguments</param>
        private static void OnDisplayPaletteItemsChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //
            // Set Automation IDs along the way
            //  As a best practice, we should protect against null value in e.NewValue
            //
            DBDisplayPalette displayPalette = d as DBDisplayPalette;
            if (null != displayPalette)
            {
                // A null or wrongly typed value becomes null here, which empties ItemsSource and
                // skips the id loop.
                ObservableCollection<DBDisplayPaletteItemViewModel> observableCollection = e.NewValue as ObservableCollection<DBDisplayPaletteItemViewModel>;

                displayPalette.DisplayPaletteItemControl.ItemsSource = observableCollection;

                if (null != observableCollection)
                {
                    // Ids are taken from the palette's own automation id when the collection is
                    // set; items added later, or a prefix changed later, do not get updated ids.
                    // With a prefix of Main, the third item becomes Main_Display2.
                    string automationIdPrefix = AutomationProperties.GetAutomationId(displayPalette);
                    for (int i = 0; i < observableCollection.Count; i++)
                    {
                        DBDisplayPaletteItemViewModel item = observableCollection[i];
                        item.DisplayAutomationId = automationIdPrefix + "_Display" + i.ToString();
                    }
                }
            }
        }


        /// <summary>
        /// This returns the value of the MultiSelection depndency property
        /// </summary>
        public bool MultiSelection
        {
            get { return (bool)GetValue(MultiSelectionProperty); }
            set { SetValue(MultiSelectionProperty, value); }
        }

        /// <summary>
        /// The default is false; this value is only read in the Checked handler, so a change takes
        /// effect on the next click.
        /// </summary>
        public static readonly DependencyProperty MultiSelectionProperty =
            DependencyProperty.Register("MultiSelection",
                typeof(bool),
                typeof(DBDisplayPalette),
                new PropertyMetadata(false, OnMultiSelectionChangedStatic));

        /// <summary>
        /// Method which can be called when the MultiSelection Dependency Property change 
        /// event is raised
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Event Arguments</param>
        private static void OnMultiSelectionChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // there is nothing specific to be done but this is a place holder, in the event it is needed.
        }



        /// <summary>
        /// This returns the value of the UseRadioButton depndency property
        /// </summary>
        public bool UseRadioButton
        {
            get { return (bool)GetValue(UseRadioButtonProperty); }
            set { SetValue(UseRadioButtonProperty, value); }
        }

        /// <summary>
        /// The default is true, which matches the radio template that the XAML sets up initially.
        /// </summary>
        public static readonly DependencyProperty UseRadioButtonProperty =
            DependencyProperty.Register("UseRadioButton",
                typeof(bool),
                typeof(DBDisplayPalette),
                new PropertyMetadata(true, OnUseRadioButtonChangedStatic));

        /// <summary>
        /// Method which can be called when the UseRadioButton Dependency Property change 
        /// event is raised
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Event Arguments</param>
        private static void OnUseRadioButtonChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //
            // Need to set the toggle button to the correct style in this dependency property change handler
            //  As a best practice, we should protect against null value in e.NewValue
            //
            DBDisplayPalette displayPalette = d as DBDisplayPalette;
            if (null != displayPalette && null != e.NewValue)
            {
                // The group name is cleared on the old radio containers before the template is
                // swapped, so stale buttons do not stay grouped with newly generated ones.
                if ((bool)e.OldValue)
                {
                    foreach (object item in displayPalette.DisplayPaletteItemControl.Items)
                    {
                        // This returns null for items whose container has not been generated yet,
                        // and those items are skipped.
                        DependencyObject dependencyObject = displayPalette.DisplayPaletteItemControl.ItemContainerGenerator.ContainerFromItem(item);

                        //
                        // Loop through the tree until we find out RadioButton object
                        //
                        while (null != dependencyObject && false == dependencyObject is RadioButton)
                        {
                            // This follows only the first visual child at each level and stops
                            // when it reaches a RadioButton or runs out of children.
                            dependencyObject = VisualTreeHelper.GetChildrenCount(dependencyObject) > 0 ? VisualTreeHelper.GetChild(dependencyObject, 0) : null;
                        }

                        // clear the groupname which is set in the item template
                        RadioButton radioButton = dependencyObject as RadioButton;
                        if (null != radioButton)
                        {
                            radioButton.GroupName = "";

                        }
                    }
                }
                if ((bool)e.NewValue)
                {
                    // Replacing ItemTemplate regenerates every item container; the selection
                    // itself survives because IsChecked is bound to DisplayIsSelected.
                    displayPalette.DisplayPaletteItemControl.ItemTemplate = displayPalette.FindResource("RadioButtonItemTemplate") as DataTemplate;
                }
                else
                {
                    displayPalette.DisplayPaletteItemControl.ItemTemplate = displayPalette.FindResource("ToggleButtonItemTemplate") as DataTemplate;
                }
            }

        }



        /// <summary>
        /// This returns the value of the WrapItems depndency property
        /// </summary>
        public bool WrapItems
        {
            get { return (bool)GetValue(WrapItemsProperty); }
            set { SetValue(WrapItemsProperty, value); }
        }

        /// <summary>
        /// The default is true, which matches the wrap panel that the XAML sets up initially.
        /// </summary>
        public static readonly DependencyProperty WrapItemsProperty =
            DependencyProperty.Register("WrapItems",
                typeof(bool),
                typeof(DBDisplayPalette),
                new PropertyMetadata(true, OnWrapItemsChangedStatic));

        /// <summary>
        /// Method which can be called when the WrapItems Dependency Property change 
        /// event is raised
        /// </summary>
        /// <param name="d">Dependency Object</param>
        /// <param name="e">Dependency Property Change Event Arguments</param>
        private static void OnWrapItemsChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            //
            // Need to set the items control to the correct items panel in this dependency property change handler
            //  As a best practice, we should protect against null value in e.NewValue
            //
            DBDisplayPalette displayPalette = d as DBDisplayPalette;
            if (null != displayPalette && null != e.NewValue)
            {
                if ((bool)e.NewValue)
                {
                    displayPalette.DisplayPaletteItemControl.ItemsPanel = displayPalette.FindResource("ItemsPanelWrap") as ItemsPanelTemplate;
                }
                else
                {
                    displayPalette.DisplayPaletteItemControl.ItemsPanel = displayPalette.FindResource("ItemsPanelStack") as ItemsPanelTemplate;
                }

            }
        }
        #endregion
        #region uiEvents
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion
    }

    #region Converters
    /// <summary>
    /// Value converter used in the template which is used to show the picture of a display in the palette.
    /// </summary>
    class BooleanToOpacityConverter : IMultiValueConverter
    {
        #region Methods

        /// <summary>
        /// Implementation of Convert method defined in IMultiValueConverter interface.
        /// </summary>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every item is fully opaque unless it is not required and is blurred.
            double opacityValue = 1.0f;

            // Any other number of values falls back to full opacity; the casts assume both values
            // are bool.
            if (2 == values.Length)
            {
                bool isDisplayedBoundAsRequired = (bool)values[0];
                bool isDisplayedBoundAsBlurred = (bool)values[1];

                if (false == isDisplayedBoundAsRequired)
                {
                    if (true == isDisplayedBoundAsBlurred)
                    {
                        opacityValue = 0.3;
                    }
                }
            }

            return opacityValue;
        }


        /// <summary>
        /// This is not supported and just a placeholder as MultiBinding can only work 
        /// with IMultiValueConverter if they are one way bindings.
        /// </summary>
        /// <param name="value">This is not used</param>
        /// <param name="targetType">This is not used</param>
        /// <param name="parameter">This is not used</param>
        /// <param name="culture">This is not used</param>
        /// <returns>throws a NotSupportedException</returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion Methods
    }

    /// <summary>
    /// Value converter to convert string value to Visibility value. String value Null or empty string is converted to Collapsed Visibility. 
    /// Other String values are converted to Visible.
    /// </summary>
    [ValueConversion(typeof(string), typeof(Visibility))]
    class StringToVisibilityConverter : IValueConverter
    {
        #region IValueConverter Members
        /// <summary>
        /// Convert method for string to visibility converter. String value Null or empty string is converted to Collapsed Visibility. 
        /// Other String values are converted to Visible.  
        /// </summary>
        /// <param name="value">Value from the binding source property.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">Default parameter.</param>
        /// <param name="culture">Culture of the binding.</param>
        /// <returns>Returns a Visibility value.</returns>
        object IValueConverter.Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This cast throws if the bound value is not a string. Whitespace-only text is treated
            // the same as empty, so it collapses.
            string newValue = (string)value;

            if ((null != newValue) && (string.Empty != (newValue.Trim())))
            {
                return Visibility.Visible;
            }
            else
            {
                return Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <param name="value">Default parameter</param>
        /// <param name="targetType">Default parameter</param>
        /// <param name="parameter">Default parameter</param>
        /// <param name="culture">Default parameter</param>
        /// <returns>Not supported</returns>
        object IValueConverter.ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
    #endregion
}
