/*
 * Provides a toggle button that opens its ContextMenu below itself and shows as checked only while
 * that menu is open.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Dashboard
{
    public class DropDownButton: ToggleButton
    {
        #region Static Constructor (Dependency Properties)

        public static readonly DependencyProperty DropDownProperty = DependencyProperty.Register("DropDown", typeof(ContextMenu), typeof(DropDownButton), new UIPropertyMetadata(null));
        public ContextMenu DropDown
        {
            get { return (ContextMenu)GetValue(DropDownProperty); }
            set { SetValue(DropDownProperty, value); }
        }

        #endregion

        public DropDownButton()
        {
            // IsChecked mirrors DropDown.IsOpen, so closing the menu in any way unchecks the
            // button.
            Binding IsCheckedBinding = new Binding("DropDown.IsOpen");
            IsCheckedBinding.Source = this;
            this.SetBinding(ToggleButton.IsCheckedProperty, IsCheckedBinding);
        }

        /// <summary>
        /// Replaces the toggle behaviour without calling base.OnClick, so a click neither flips
        /// IsChecked directly nor raises Click or runs Command. With no DropDown set, a click does
        /// nothing.
        /// </summary>
        protected override void OnClick()
        {
            if (DropDown != null)
            {
                // Anchors the menu to this button each time it opens.
                DropDown.PlacementTarget = this;
                DropDown.Placement = PlacementMode.Bottom;
                DropDown.IsOpen = true;
            }
        }
    }
}
