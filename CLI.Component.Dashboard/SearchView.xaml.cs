/*
 * Drives the dashboard search box and its results popup from keyboard, focus, selection and mouse
 * events. The handlers work in two modes, chosen by whether SearchControl is collapsed. When it is
 * visible, the popup serves SearchTextBox. When it is collapsed, an expand-mode text box captured
 * on Loaded is used, and the popup closes when that box loses focus or stops being focusable.
 * StaysOpen is set only by an icon click in expand mode, and those same focus handlers reset it.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Input;
using System.ComponentModel;
using System.Resources;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

#region Class NameSpace
namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Provides Search interface for the DashboardView
    /// </summary>
    public partial class DBSearchView : UserControl
    {
        #region DBSearchView
        public DBSearchView()
        {
            // Required to initialize variables
            InitializeComponent();
        }
        #endregion
        private void  SearchTextBox_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            switch (e.Key)
            {
                case Key.Return:
                    // Allow Enter even if there is currently no SearchString, then just don't open the Popup
                    if (!SearchTextBox.Text.Equals(string.Empty)) SearchResultsPopup.IsOpen = true;
                    break;
                case Key.Tab:
                    // Highlight the first item if they've tabbed and there's anything in the list
                    if (SearchResultsPopup.IsOpen && 0 < ListItemsControl.Items.Count)
                    {
                        e.Handled = true;
                        ListItemsControl.Focus();
                        ListItemsControl.MoveFocus(new System.Windows.Input.TraversalRequest(System.Windows.Input.FocusNavigationDirection.Next));
                    }
                    break;
            }
        }
        
        private void SearchResultsPopup_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // If they've escaped back to the SearchBar, then close things out
            if (System.Windows.Input.Key.Escape == e.Key)
            {
                // Escape closes the popup whatever the text holds.
                SearchResultsPopup.IsOpen = false;
            }
        }
         /// <summary>
        /// Used to close the popup when the height is fixed and the scrollbar is visible
        /// </summary>
         private void SearchTextBox_SelectionChanged(object sender, RoutedEventArgs e)
         {
            // Non-empty text always opens the popup. Empty text closes it only when SearchControl
            // is collapsed, and opens it otherwise.
            if (!SearchTextBox.Text.Equals(string.Empty))
            {
                SearchResultsPopup.IsOpen = true;
            }
            else if (this.SearchControl.Visibility == System.Windows.Visibility.Collapsed)
            {
                SearchResultsPopup.IsOpen = false;
            }
            else
            {
                SearchResultsPopup.IsOpen = true;
            }
         }
        
        #region KeyDown

        private void SearchTextBoxExpandMode_GotFocus(object sender, RoutedEventArgs e)
        {
            // Offsets for expand mode; a click on the icon in visible mode sets -5 and -25
            // instead.
            SearchResultsPopup.HorizontalOffset = 0;
            SearchResultsPopup.VerticalOffset = -6;
            if (!SearchTextBox.Text.Equals(string.Empty))
            {
                this.SearchTextBox.Text = this.SearchTextBox.Text;
                SearchResultsPopup.IsOpen = true;
            }
            else
            {
                SearchResultsPopup.IsOpen = false;
            }
        }


         private void SearchTextBoxExpandMode_LostFocus(object sender, RoutedEventArgs e)
         {
             // Dropping StaysOpen lets the popup close on an outside click again after an icon
             // click set it.
             if (SearchResultsPopup.StaysOpen)
                    SearchResultsPopup.StaysOpen = false;
             if (this.SearchControl.Visibility == System.Windows.Visibility.Collapsed)
             {
                 SearchResultsPopup.IsOpen = false;
             }
         }

         private void SearchTextBoxExpandMode_FocusableChanged(object sender, DependencyPropertyChangedEventArgs e)
         {
             // Treated like a lost focus, after which Focusable is set back to true. That raises
             // this event again, but with Focusable true, so the body runs only once.
             if (sender is System.Windows.Controls.TextBox && (sender as System.Windows.Controls.TextBox).Focusable == false)
             {
                 if(SearchResultsPopup.StaysOpen)
                     SearchResultsPopup.StaysOpen = false;

                 if (this.SearchControl.Visibility == System.Windows.Visibility.Collapsed)
                 {
                     SearchResultsPopup.IsOpen = false;
                 }

                 (sender as System.Windows.Controls.TextBox).Focusable = true;
             }
         }

        //Set focus to SearchTextbox when Icon(Magnifier) is clicked
        private void Icon_PreviewMouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (SearchControl.Visibility != System.Windows.Visibility.Collapsed)
            {
                SearchResultsPopup.HorizontalOffset = -5;
                SearchResultsPopup.VerticalOffset = -25;
                SearchResultsPopup.IsOpen = true;
                SearchTextBox.Focus();
            }
            else
            {
                // searchTextBoxControl is assigned only in the Loaded handler. The GotFocus
                // handler is called directly to apply its offsets, then the popup is forced open
                // and kept open.
                searchTextBoxControl.Focus();
                SearchTextBoxExpandMode_GotFocus(searchTextBoxControl, new RoutedEventArgs());
                this.searchTextBoxControl.Text = this.searchTextBoxControl.Text;
                SearchResultsPopup.IsOpen = true;
                SearchResultsPopup.StaysOpen = true;
            }
            // Marking the event handled stops this mouse down from routing on to other handlers.
            e.Handled = true;
        }
         /// <summary>
         /// Expand-mode text box; null until its Loaded event fires.
         /// </summary>
         TextBox searchTextBoxControl;
         private void SearchTextBoxExpandMode_Loaded(object sender, RoutedEventArgs e)
         {
             searchTextBoxControl = sender as TextBox;
         }
 #endregion

    }
}
#endregion
