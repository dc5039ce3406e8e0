/*
 * Shows label/value rows from a collection of RowViewModel items and copies rows to the clipboard
 * as tab-separated text. Dependency properties hold the row brushes, the first column's font
 * weight and the row collection. A mouse press on a TextBox inside a row is raised again as
 * MouseDown on the enclosing ListViewItem, so the row also sees clicks that land on its text. The
 * copy handlers then read each row's ItemSelected flag to decide which lines go to the clipboard.
 * RowViewModel holds one row's label, value, selection flag and automation id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// Interaction logic for ListViewTable.xaml
    /// </summary>
    public partial class ListViewTable : UserControl
    {
        #region Dependency Properties

        /// <summary>
        /// text highlight brush
        /// </summary>
        public static readonly DependencyProperty TextSelectionBrushProperty = DependencyProperty.Register("TextSelectionBrush", typeof(Brush), typeof(ListViewTable), new FrameworkPropertyMetadata(Brushes.Blue));
        /// <summary>
        /// text highlight brush
        /// </summary>
        public Brush TextSelectionBrush
        {
            // Returns Brushes.Blue until a value is set, from the registered metadata default.
            get { return (Brush)GetValue(TextSelectionBrushProperty); }
            set { SetValue(TextSelectionBrushProperty, value); }
        }     
        
        /// <summary>
        /// row background brush
        /// </summary>
        public static readonly DependencyProperty RowBackgroundProperty = DependencyProperty.Register("RowBackground", typeof(Brush), typeof(ListViewTable), new FrameworkPropertyMetadata(Brushes.White));
        /// <summary>
        /// row background brush
        /// </summary>
        public Brush RowBackground
        {
            get { return (Brush)GetValue(RowBackgroundProperty); }
            set { SetValue(RowBackgroundProperty, value); }
        }

        /// <summary>
        /// selected row background brush
        /// </summary>
        public static readonly DependencyProperty RowSelectionBackgroundProperty = DependencyProperty.Register("RowSelectionBackground", typeof(Brush), typeof(ListViewTable), new FrameworkPropertyMetadata(Brushes.LightBlue));
        /// <summary>
        /// selected row background brush
        /// </summary>
        public Brush RowSelectionBackground
        {
            get { return (Brush)GetValue(RowSelectionBackgroundProperty); }
            set { SetValue(RowSelectionBackgroundProperty, value); }
        }

        /// <summary>
        /// selected row border brush
        /// </summary>
        public static readonly DependencyProperty RowSelectionBorderBrushProperty = DependencyProperty.Register("RowSelectionBorderBrush", typeof(Brush), typeof(ListViewTable), new FrameworkPropertyMetadata(Brushes.LightBlue));
        /// <summary>
        /// selected row border brush
        /// </summary>
        public Brush RowSelectionBorderBrush
        {
            get { return (Brush)GetValue(RowSelectionBorderBrushProperty); }
            set { SetValue(RowSelectionBorderBrushProperty, value); }
        }
                            
        /// <summary>
        /// rows shown in the table
        /// </summary>
        public static readonly DependencyProperty ItemsSourceCollectionProperty = DependencyProperty.Register("ItemsSourceCollection", typeof(IEnumerable<RowViewModel>), typeof(ListViewTable), new FrameworkPropertyMetadata());

        /// <summary>
        /// rows shown in the table
        /// </summary>
        public IEnumerable<RowViewModel> ItemsSourceCollection
        {
            // Returns null until a collection is assigned, because the metadata registers no
            // default value; both copy handlers enumerate this value directly.
            get { return (IEnumerable<RowViewModel>)GetValue(ItemsSourceCollectionProperty); }
            set 
            {
                // SetValue is the only step here; bindings and styles set the dependency property
                // directly without calling this setter, so logic added here would not run for
                // bound values.
                SetValue(ItemsSourceCollectionProperty, value);                
            }
        }

        /// <summary>
        /// font weight of the first column
        /// </summary>
        public static readonly DependencyProperty Column0FontWeightProperty = DependencyProperty.Register("Column0FontWeight", typeof(FontWeight), typeof(ListViewTable), new PropertyMetadata(FontWeights.Bold));

        /// <summary>
        /// font weight of the first column
        /// </summary>
        public FontWeight Column0FontWeight
        {
            // Defaults to FontWeights.Bold from the registered metadata.
            get { return (FontWeight)GetValue(Column0FontWeightProperty); }
            set { SetValue(Column0FontWeightProperty, value); }
        }
        #endregion

        public ListViewTable()
        {
            // Loads the markup that belongs to this partial class; named elements and
            // markup-attached handlers are not available before this call.
            InitializeComponent();            
        }

        /// <summary>
        /// Finds the ListViewItem that contains the pressed TextBox and raises a copy of the press
        /// on it as MouseDown. The original event is not marked handled, so the TextBox still
        /// receives the press as well.
        /// </summary>
        void TextBox_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {  
            // expand click area
            ListViewItem item = null;
            System.Windows.DependencyObject elem = sender as TextBox;
            // The loop header does all the work: each step moves to the visual parent, stopping at
            // the first ListViewItem ancestor or after 1000 steps.
            for (int iRecrsiveLimiter = 0; !(elem is ListViewItem) && iRecrsiveLimiter < 1000; elem = System.Windows.Media.VisualTreeHelper.GetParent(elem), iRecrsiveLimiter++)
            {
                // **** DO NOT REMOVE EMPTY LOOP ****
            }
            // If the 1000-step cap was reached first, elem is not a ListViewItem, the cast yields
            // null and nothing is raised.
            item = elem as ListViewItem;
										    
            if (item != null)
            {                    
                // The new arguments copy the mouse device, timestamp, button and stylus, so the
                // row sees the same press as the TextBox.
                MouseButtonEventArgs e2 = new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, e.ChangedButton, e.StylusDevice);
                // RaiseEvent needs the routed event set on the arguments; MouseDown bubbles, so
                // handlers above the row also see it.
                e2.RoutedEvent = MouseDownEvent;
                // Source stays the TextBox, so row handlers can tell which element was actually
                // clicked.
                e2.Source = sender;
                item.RaiseEvent(e2);                
            }
        }

        /// <summary>
        /// Copies only the rows whose ItemSelected flag is set.
        /// </summary>
        private void CopyRow_Click(object sender, RoutedEventArgs e)
        {            
            // copy row to clipboard
            CopyToClipboard(true, ItemsSourceCollection);
        }

        private void CopyAll_Click(object sender, RoutedEventArgs e)
        {         
            // copy table to clipboard
            CopyToClipboard(false, ItemsSourceCollection);
        }

        /// <summary>
        /// Builds one line per chosen row as label, tab, value, newline. Example: rows ("Name","A")
        /// selected and ("Size","3") not give "Name\tA" plus a newline when selectedOnly_ is true,
        /// and both lines in collection order when it is false.
        /// </summary>
        private void CopyToClipboard(bool selectedOnly_, IEnumerable<RowViewModel> infoCollection)
        {
            // save the specified contents to the clipboard
            string clipboardText = "";
            if (selectedOnly_)
            {
                foreach (RowViewModel row in infoCollection)
                {
                    if (row.ItemSelected)
                    {
                        clipboardText += row.ItemLabel;
                        clipboardText += "\t";
                        clipboardText += row.ItemValue;
                        clipboardText += Environment.NewLine;
                    }
                }
            }
            else
            {
                foreach (RowViewModel row in infoCollection)
                {
                    clipboardText += row.ItemLabel;
                    clipboardText += "\t";
                    clipboardText += row.ItemValue;
                    clipboardText += Environment.NewLine;
                }
            }

            // When no row qualifies, nothing is written, so the clipboard keeps whatever it held
            // before.
            if (clipboardText.Length > 0)
            {
                try
                {
                    // Clipboard access can throw when another process holds the clipboard open;
                    // the failure is logged and not rethrown, so the menu action simply has no
                    // effect.
                    Clipboard.SetData(DataFormats.Text, clipboardText);
                }
                catch (System.Exception e)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(e, "Copy to Clipboard failed");
                }
            }            
        }
    }

    /// <summary>
    /// One table row. Each setter stores the value and then raises a change notification with the
    /// public property name, even when the new value equals the old one.
    /// </summary>
    public class RowViewModel : VELVIVEX.CLI.Component.Client.Shared.Private.BaseViewModel
    {        
        private string ItemLabel_ = null;
        public string ItemLabel
        {
            get { return ItemLabel_; }
            set { ItemLabel_ = value; OnPropertyChanged("ItemLabel"); }
        }

        private string ItemValue_ = null;
        public string ItemValue
        {
            get { return ItemValue_; }
            set { ItemValue_ = value; OnPropertyChanged("ItemValue"); }
        }

        /// <summary>
        /// The copy handlers read this flag to choose rows for "copy row".
        /// </summary>
        private bool ItemSelected_ = false;
        public bool ItemSelected
        {
            get { return ItemSelected_; }
            set { ItemSelected_ = value; OnPropertyChanged("ItemSelected"); }
        }

        private string AutomationID_ = null;
        public string AutomationId
        {
            get { return AutomationID_; }
            set { AutomationID_ = value; OnPropertyChanged("AutomationId"); }
        }

        public RowViewModel() : base("RowViewModel")
        {            
        }

        public override void Destroy()
        {
        } 
    }
}
