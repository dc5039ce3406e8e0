using System; 

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard 
{
    // Event arguments for the settings sliders.
    internal class AdjustmentEventArgs : System.EventArgs
    {
        /// <summary>
        /// Identifies which slider moved, so a single handler can serve every slider; the enum
        /// values are defined elsewhere in the dashboard.
        /// </summary>
        public AdjustmentType Type;
        /// <summary>
        /// The raw slider position, passed through without any range check in this class.
        /// </summary>
        public int Value;
    }

    // 'Combobox Selected Index Changed' Event Arguments
    internal class ComboBoxEventArgs : System.EventArgs
    {
        public ComboBoxType Type;
        /// <summary>
        /// Selected position in the list; Windows Forms reports -1 when nothing is selected.
        /// </summary>
        public int Index;
    }

    // 'Radio Button Clicked' Event Arguments
    internal class RadioButtonEventArgs : System.EventArgs
    {
        /// <summary>
        /// Carries no checked state, only which button was clicked.
        /// </summary>
        public RadioButtonType Type;
    }

    // 'Check Button Clicked' Event Arguments
    internal class CheckBoxEventArgs : System.EventArgs
    {
        public CheckBoxType Type;
        /// <summary>
        /// The checkbox state after the click.
        /// </summary>
        public bool Checked;
    }

    /// Event raised when a slider has been moved by the user
    internal delegate void AdjustmentChangedEventHandler(object sender, AdjustmentEventArgs eventArgs);

    /// Event raised when the user selects an item from a combo box
    internal delegate void ComboBoxSelectedIndexChangedEventHandler(object sender, ComboBoxEventArgs eventArgs);

    /// Event raised when the user clicks on a radio button
    internal delegate void RadioButtonClickedEventHandler(object sender, RadioButtonEventArgs eventArgs);

    /// Event raised when the user clicks on a checkbox
    internal delegate void CheckBoxClickedEventHandler(object sender, CheckBoxEventArgs eventArgs);

    /// Event raised when the user clicks OK to confirm changes, and all settings 
    /// currently set in the dialog are to be returned to the properties dialog
    internal delegate void AdjustmentSetEventHandler(object sender, AdjustmentEventArgs eventArgs);

    /// Event raised when the user moves a trackbar
    internal delegate void TrackbarChangedEventHandler(object sender, string nameIn, int valueIn); 
} 
