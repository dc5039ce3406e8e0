/*
 * Hosts a list of wireless display view models and turns every check, uncheck or click on an item
 * into one bubbling DisplaySelectionChanged routed event raised by the palette. The list arrives
 * through the WirelessDisplayPaletteItems dependency property. Its change callback copies each new
 * collection into the ItemsSource of the named items control declared in the XAML.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DB_WirelessDisplayPalette.xaml
    /// </summary>
    public partial class DB_WirelessDisplayPalette : UserControl
    {
        #region Member Attributes

        /// <summary>
        /// Because the event bubbles, ancestors can handle it with AddHandler without holding a
        /// reference to the palette.
        /// </summary>
        public static RoutedEvent DisplaySelectionChangedEvent = EventManager.RegisterRoutedEvent("DisplaySelectionChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(DB_WirelessDisplayPalette));

        public static readonly DependencyProperty WirelessDisplayPaletteItemsProperty = DependencyProperty.Register("WirelessDisplayPaletteItems", typeof(ObservableCollection<DB_WDInfoPageViewModel>), typeof(DB_WirelessDisplayPalette), new PropertyMetadata(null, new PropertyChangedCallback(OnWirelessDisplayPaletteItemsChangedStatic)));

        #endregion

        #region Member Custom Events

        public event RoutedEventHandler DisplaySelectionChanged
        {
            add
            {
                this.AddHandler(DisplaySelectionChangedEvent, value);
            }
            remove
            {
                this.RemoveHandler(DisplaySelectionChangedEvent, value);
            }
        }

        #endregion

        public DB_WirelessDisplayPalette()
        {
            InitializeComponent();
        }

        /// <summary>
        /// All three item handlers raise the same event and carry no data about the item. Listeners
        /// must read the selection from the view models themselves.
        /// </summary>
        private void WirelessDisplayPaletteItem_Checked(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = DB_WirelessDisplayPalette.DisplaySelectionChangedEvent;
            // RaiseEvent makes the palette the event Source, not the item that changed.
            this.RaiseEvent(newEventArgs);
        }

        private void WirelessDisplayPaletteItem_Unchecked(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = DB_WirelessDisplayPalette.DisplaySelectionChangedEvent;
            this.RaiseEvent(newEventArgs);
        }

        private void WirelessDisplayPaletteItem_Click(object sender, RoutedEventArgs e)
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs();
            newEventArgs.RoutedEvent = DB_WirelessDisplayPalette.DisplaySelectionChangedEvent;
            this.RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Setting this, in code or through a binding, triggers
        /// OnWirelessDisplayPaletteItemsChangedStatic.
        /// </summary>
        public ObservableCollection<DB_WDInfoPageViewModel> WirelessDisplayPaletteItems
        {
            get
            {
                return (ObservableCollection<DB_WDInfoPageViewModel>)GetValue(WirelessDisplayPaletteItemsProperty);
            }
            set
            {
                this.SetValue(WirelessDisplayPaletteItemsProperty, value);
            }
        }

        // Static wrapper to the instance method
        private static void OnWirelessDisplayPaletteItemsChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The static callback receives the owner as a DependencyObject, so it casts back to
            // reach the instance's named items control.
            DB_WirelessDisplayPalette source = d as DB_WirelessDisplayPalette;
            if (source != null)
            {
                ObservableCollection<DB_WDInfoPageViewModel> collection = e.NewValue as ObservableCollection<DB_WDInfoPageViewModel>;
                // Setting null clears the displayed items. Otherwise the control follows the
                // collection's own add and remove notifications through ItemsSource.
                source.WirelessDisplayPaletteItemControl.ItemsSource = collection;
            }
        }
    }
}
