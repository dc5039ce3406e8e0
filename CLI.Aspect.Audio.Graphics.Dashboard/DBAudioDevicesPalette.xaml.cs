using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Automation;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.Audio.Graphics.Dashboard
{
    /// <summary>
    /// Interaction logic for DBAudioDevicesPalette.xaml
    /// </summary>
    public partial class DBAudioDevicesPalette : UserControl
    {
        public DBAudioDevicesPalette()
        {
            InitializeComponent();
        }


        #region  Dependency Properties

        public static readonly DependencyProperty AudioDevicesPaletteItemsProperty =                
                DependencyProperty.Register("AudioDevicesPaletteItems", typeof(ObservableCollection<DBAudioDeviceItemViewModel>),                                                                           typeof(DBAudioDevicesPalette), new PropertyMetadata(
                                                                                    null, // Default value
                                                                                    OnAudioDeviceItemsChangedStatic));

        /// <summary>
        /// Assigning a new collection rebinds the ItemsControl and renumbers automation ids. Items
        /// added to the same collection later get no id.
        /// </summary>
        public ObservableCollection<DBAudioDeviceItemViewModel> AudioDevicesPaletteItems
        {
            get { return (ObservableCollection<DBAudioDeviceItemViewModel>)GetValue(AudioDevicesPaletteItemsProperty); }
            set { SetValue(AudioDevicesPaletteItemsProperty, value); }
        }

        /// <summary>
        /// In the event the display items collection has changed
        /// update the display control
        /// </summary>
        /// <param name="d">The display items control</param>
        /// <param name="e">Arguments containing the old and new collections</param>
        private static void OnAudioDeviceItemsChangedStatic(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Validate that the dependency object is of the correct type
            DBAudioDevicesPalette currentAudioDevicesPalette = d as DBAudioDevicesPalette;
            if (currentAudioDevicesPalette != null)
            {
                // Check if the new value is the right object type
                ObservableCollection<DBAudioDeviceItemViewModel> newAudioDevicesPaletteItems = e.NewValue as ObservableCollection<DBAudioDeviceItemViewModel>;

                currentAudioDevicesPalette.DisplayPaletteItemControl.ItemsSource = newAudioDevicesPaletteItems;

                // If there is a new collection, give each item an automation id
                if (newAudioDevicesPaletteItems != null)
                {
                    // The palette's own automation id prefixes each tile's id. For example,
                    // "Palette" gives "Palette_AudioDevice0", "Palette_AudioDevice1" and so on, by
                    // collection index.
                    string controlAutomationId = AutomationProperties.GetAutomationId(currentAudioDevicesPalette);
                    for (int i = 0; i < newAudioDevicesPaletteItems.Count; i++)
                    {
                        DBAudioDeviceItemViewModel itemViewModel = newAudioDevicesPaletteItems[i];
                        itemViewModel.DeviceAutomationId = controlAutomationId + "_AudioDevice" + i.ToString();
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Handles the left or right button going down. It flips the checked state and runs the
        /// bound command with the tile's AudioDeviceInfo as the parameter.
        /// </summary>
        private void ToggleButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed || e.RightButton == MouseButtonState.Pressed)
            {
                ToggleButton tb = sender as ToggleButton;

                // IsChecked is a bool?, and negating null stays null.
                tb.IsChecked = !tb.IsChecked;

                // Command comes from the DeviceIsSelectedCommand binding. If the view model never
                // set it, this dereferences null.
                tb.Command.Execute(tb.Content);

            }
        }
    }
}
