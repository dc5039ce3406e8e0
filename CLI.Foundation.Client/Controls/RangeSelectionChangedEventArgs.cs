using System.Windows;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// These arguments are used to transfer the newly selected range between 
    /// Minimum and Maximum of the RangeSlider to RangeChanged event.
    /// </summary>
    public class RangeSelectionChangedEventArgs : RoutedEventArgs
    {
        /// <summary>
        /// Both bounds are long to match the slider's SelectionStart and SelectionEnd.
        /// </summary>
        private long NewMinimum_;
        private long NewMaximum_;

        /// <summary>
        /// The newly selected range minimum.
        /// </summary>
        public long NewMinimum
        {
            get { return NewMinimum_; }
            set { NewMinimum_ = value; }
        }

        /// <summary>
        /// The newly selected range maximum.
        /// </summary>
        public long NewMaximum
        {
            get { return NewMaximum_; }
            set { NewMaximum_ = value; }
        }

        /// <summary>
        /// Create a new instance of RangeSelectionChangedEventArgs.
        /// </summary>
        /// <param name="newMinimum">The newly selected range minimum.</param>
        /// <param name="newMaximum">The newly selected range maximum.</param>
        internal RangeSelectionChangedEventArgs(long newMinimum, long newMaximum)
        {
            // No ordering check is made here; the pair is stored as given, even if newMinimum
            // exceeds newMaximum.
            NewMinimum_ = newMinimum;
            NewMaximum_ = newMaximum;
        }

        /// <summary>
        /// Create a new instance of RangeSelectionChangedEventArgs.
        /// </summary>
        /// <param name="slider">The slider to get the newly selected range from.</param>
        internal RangeSelectionChangedEventArgs(RangeSlider slider) : this(slider.SelectionStart, slider.SelectionEnd) { }
    }
}
