/*
 * Holds the bindable state of the LanviNex page: the AllowWebContent and ShowPageOnStartup flags
 * with their visibilities, the three commands, the address to display and the browser area margin.
 * Each setter stores its value and then raises OnPropertyChanged with the property's own name.
 * DB_LanviNexPageViewModelController creates this object, assigns its commands and keeps its
 * values in step with the LanviNex aspect.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows;
using System.Windows.Input;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard
{
   public class DB_LanviNexPageViewModel : DBPageViewModel
   {
      /// <summary>
      /// Remains false until the controller copies the aspect's Requested value into it.
      /// </summary>
      private bool AllowWebContent_ = false;
      private bool ShowPageOnStartup_ = false;
      /// <summary>
      /// The controller replaces this with either a web address carrying a query string or the path
      /// of a local welcome file.
      /// </summary>
      private string WebURL_ = "about:blank";
      private Visibility AllowWebContentVisibility_ = Visibility.Visible;
      private Visibility ShowPageOnStartupVisibility_ = Visibility.Visible;
      /// <summary>
      /// 43 units at the top; the controller changes the bottom to 30 for Presentation users and to
      /// 0 for others.
      /// </summary>
      private Thickness BrowserAreaMargin_ = new Thickness(0, 43, 0, 0);
      /// <summary>
      /// These stay null until the controller's constructor assigns RelayCommands.
      /// </summary>
      private ICommand Refresh_Command_ = null;
      private ICommand AllowWebContent_Command_ = null;
      private ICommand ShowPageOnStartup_Command_ = null;

      public bool AllowWebContent
      {
         get
         {
            return AllowWebContent_;
         }

         set
         {
            AllowWebContent_ = value;
            // The string must match the property name exactly, or bound views will not update.
            OnPropertyChanged("AllowWebContent");
         }
      }

      public Visibility AllowWebContentVisibility
      {
         get
         {
            return AllowWebContentVisibility_;
         }

         set
         {
            AllowWebContentVisibility_ = value;
            OnPropertyChanged("AllowWebContentVisibility");
         }
      }

      public ICommand AllowWebContent_Command
      {
         get
         {
            return AllowWebContent_Command_;
         }

         set
         {
            AllowWebContent_Command_ = value;
            OnPropertyChanged("AllowWebContent_Command");
         }
      }

      public bool ShowPageOnStartup
      {
         get
         {
            return ShowPageOnStartup_;
         }

         set
         {
            ShowPageOnStartup_ = value;
            OnPropertyChanged("ShowPageOnStartup");
         }
      }

      public Visibility ShowPageOnStartupVisibility
      {
         get
         {
            return ShowPageOnStartupVisibility_;
         }

         set
         {
            ShowPageOnStartupVisibility_ = value;
            OnPropertyChanged("ShowPageOnStartupVisibility");
         }
      }

      public ICommand ShowPageOnStartup_Command
      {
         get
         {
            return ShowPageOnStartup_Command_;
         }

         set
         {
            ShowPageOnStartup_Command_ = value;
            OnPropertyChanged("ShowPageOnStartup_Command");
         }
      }

      public string WebURL
      {
         get
         {
            return WebURL_;
         }

         set
         {
            WebURL_ = value;
            OnPropertyChanged("WebURL");
         }
      }

      /// <summary>
      /// An auto-property that, unlike the other properties, raises no change notification.
      /// </summary>
      public object WebBrowserDocument { get; set; }

      public ICommand Refresh_Command
      {
         get
         {
            return Refresh_Command_;
         }

         set
         {
            Refresh_Command_ = value;
            OnPropertyChanged("Refresh_Command");
         }
      }

      public Thickness BrowserAreaMargin
      {
         get
         {
            return BrowserAreaMargin_;
         }

         set
         {
            BrowserAreaMargin_ = value;
            OnPropertyChanged("BrowserAreaMargin");
         }
      }

      /// <summary>
      /// Internal: only the page controller's constructor creates this object, passing it on to its
      /// base.
      /// </summary>
      internal DB_LanviNexPageViewModel(String name)
          :
          base(name)
      {
      }

      /// <summary>
      /// Holds nothing that needs releasing.
      /// </summary>
      public sealed override void Destroy()
      {
      }
   }
}
