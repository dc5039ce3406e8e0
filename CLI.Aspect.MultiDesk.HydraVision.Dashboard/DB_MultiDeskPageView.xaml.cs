namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Dashboard
{
   using System.Windows;
   using System.Windows.Controls;
   using System.Windows.Data;
   using System.Windows.Input;
   using VELVIVEX.CLI.Foundation.Client.Controls;

   /// <summary>
   /// Interaction logic for DB_MultiDeskPageView.xaml
   /// </summary>
   public partial class DB_MultiDeskPageView : UserControl
   {
      #region Framework

      public DB_MultiDeskPageView()
      {
         InitializeComponent();
      }

      private void DB_MultiDeskPageView_Loaded(object sender, RoutedEventArgs e)
      {
         // set default selecte item on each combobox
         this.DesktopNameComboBox.SelectedIndex = 0;
         this.MoveToComboBox.SelectedIndex = 0;
         this.ClearToComboBox.SelectedIndex = 0;

         // if the XAML statement to bind a TextChanged to a command isn't working, 
         // do it via C# code...
         TextBox editableTextBox = (TextBox)DesktopNameComboBox.Template.FindName("PART_EditableTextBox", DesktopNameComboBox);

         // The template may lack a part with this name, so the binding is only added when it is
         // found.
         if (editableTextBox != null)
         {
            // The path has no explicit source, so it resolves against the text box's inherited
            // DataContext.
            Binding binding_2 = new Binding("DesktopNameComboBoxTextChangedCommand");
            BindingOperations.SetBinding(editableTextBox, TextBoxBehaviour.TextChangedCommand, binding_2);
         }
      }

      /// <summary>
      /// A click that reaches the list itself, outside any item, clears the selection.
      /// </summary>
      private void AppListBox_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         this.AppListBox.SelectedItem = null;
      }

      private void AppListBoxItem_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
      {
         // Marking item clicks handled stops them bubbling up to the list handler, which would
         // otherwise clear the selection just made.
         e.Handled = true;
      }
      #endregion Framework
   }
}
