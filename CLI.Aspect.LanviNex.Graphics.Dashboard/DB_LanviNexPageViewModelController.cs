/*
 * Runs the LanviNex page. It picks a web address, probes it on a background thread, and shows
 * either that address or a local welcome file. DoShow reads the persisted unlock flag, sets the
 * browser margin and starts a refresh. DoAspectValueChanges copies the aspect's AllowWebContent
 * and ShowPageOnStartup values into the view model and, while WebContentURL is still blank,
 * chooses the address from a branding setting or the product type. The command handlers write
 * changed values back to the aspect with Put. WebContentURL, WebContentUnlocked and UpdatedURL are
 * shared by the caller's thread and the refresh threads.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Dashboard
{
   internal sealed class DB_LanviNexPageViewModelController : DBPageViewModelController
   {
      /// <summary>
      /// DoAspectValueChanges chooses among these product addresses; Blank_URL means that no
      /// address has been chosen yet.
      /// </summary>
      internal static readonly string DefaultWebURL = "http://support.vendor.example/us/ccc/Pages/index.aspx";
      internal static readonly string WorkstationWebURL = "http://sites.vendor.example/us/ccc/Pages/workstation-redirect.aspx";
      internal static readonly string VisionWebURL = "http://sites.vendor.example/us/ccc/Pages/vision-redirect.aspx";
      internal static readonly string Blank_URL = "about:blank";

      /// <summary>
      /// Milliseconds assigned to HttpWebRequest.Timeout, so the probe waits at most 10 seconds.
      /// </summary>
      private static readonly int URL_Navigation_Timeout = 10000;
      private static readonly string WebRequestReferer = "http://www.vendor.example";
      /// <summary>
      /// Key under LanviNex_Prefix: DoShow reads it, and RefreshWebContent writes true after its
      /// first run.
      /// </summary>
      private static readonly string UnlockWebContent_Key = "UnlockWebContent";
      private static readonly string[] LanviNex_Prefix = new string[] { "Graphics", "LanviNex" };
      private static readonly string URL_Key = "URL";
      /// <summary>
      /// The constructor sets this to Blank_URL, and it is reassigned only while it is still blank,
      /// so an address is chosen at most once per controller.
      /// </summary>
      private String WebContentURL = String.Empty;

      internal readonly DB_LanviNexPageViewModel DB_LanviNexPageViewModel;

      /// <summary>
      /// Null when no aspect is set or the aspect is not an SLanviNex; every caller checks for
      /// this.
      /// </summary>
      private SLanviNex SLanviNex
      {
         get
         {
            return (SAspect != null) ? SAspect as SLanviNex : null;
         }
      }

      /// <summary>
      /// The web address is probed only when this flag and the aspect's AllowWebContent are both
      /// true.
      /// </summary>
      private bool WebContentUnlocked = false;

      private readonly string Welcome_Generic_Name = "welcome_generic.html";

      /// <summary>
      /// RefreshWebContent sets this and DoHide clears it, so the first aspect change after each
      /// show triggers a refresh.
      /// </summary>
      private bool UpdatedURL = false;

      private bool UseBrandingURL = false;

      internal DB_LanviNexPageViewModelController(String name)
          :
          base(new DB_LanviNexPageViewModel(@"DB_LanviNexPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
      {
         // Gets back the view model created in the base-constructor call, typed so its page
         // properties can be used.
         DB_LanviNexPageViewModel = base.ViewModel as DB_LanviNexPageViewModel;
         this.DB_LanviNexPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute); ;
         this.DB_LanviNexPageViewModel.Refresh_Command = new RelayCommand(Refresh_Command_Execute);
         this.DB_LanviNexPageViewModel.AllowWebContent_Command = new RelayCommand(AllowWebContent_Command_Execute);
         this.DB_LanviNexPageViewModel.ShowPageOnStartup_Command = new RelayCommand(ShowPageOnStartup_Command_Execute);

         WebContentURL = Blank_URL;
      }

      protected sealed override void DoDestroy()
      {
         this.DB_LanviNexPageViewModel.Destroy();
         base.DoDestroy();
      }

      protected sealed override void DoShow(IDBTreePage pageToShow)
      {
         // Read from settings on every show, so the flag persisted by an earlier refresh takes
         // effect here.
         WebContentUnlocked = LOG.Foundation.Services.TRUE(Settings.ReadSetting(LanviNex_Prefix, UnlockWebContent_Key));
         if (UserType.Presentation == pageToShow.Root.UserType)
         {
            DB_LanviNexPageViewModel.BrowserAreaMargin = new Thickness(0, 43, 0, 30);
         }
         else
         {
            DB_LanviNexPageViewModel.BrowserAreaMargin = new Thickness(0, 43, 0, 0);
         }

         base.DoShow(pageToShow);
         // Runs after base.DoShow and starts a background refresh; it does not wait for that
         // refresh to finish.
         Refresh_Command_Execute(null);
      }

      protected sealed override void DoHide(IDBTreePage pageToHide)
      {
         base.DoHide(pageToHide);
         UpdatedURL = false;
      }

      /// <summary>
      /// Returns true when there is no aspect, or when both settings are at their defaults.
      /// </summary>
      protected sealed override bool AtDefault()
      {
         bool atDefault = true;
         if (SLanviNex != null)
         {
            if (!SLanviNex.AllowWebContent.AllowWebContent.AtDefault() ||
                 !SLanviNex.ShowPageOnStartup.ShowPageOnStartup.AtDefault())
            {
               atDefault = false;
            }
         }

         return atDefault;
      }

      protected sealed override bool ShowDefault()
      {
         return true;
      }

      /// <summary>
      /// Resets only the values that differ from their defaults and calls Put once if any changed;
      /// the page is refreshed either way.
      /// </summary>
      public void Default_Command_Execute(object param)
      {
         bool changed = false;
         if (SLanviNex != null)
         {
            if (!SLanviNex.AllowWebContent.AllowWebContent.AtDefault())
            {
               SLanviNex.AllowWebContent.AllowWebContent.Requested = SLanviNex.AllowWebContent.AllowWebContent.Default;
               changed = true;
            }

            if (!SLanviNex.ShowPageOnStartup.ShowPageOnStartup.AtDefault())
            {
               SLanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested = SLanviNex.ShowPageOnStartup.ShowPageOnStartup.Default;
               changed = true;
            }
         }

         if (changed)
         {
            Put(SLanviNex);
         }

         Refresh_Command_Execute(null);
      }

      protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
      {
         SLanviNex sLanviNex = newSCCAA as SLanviNex;
         if (sLanviNex != null)
         {
            bool refreshWebURL = false;
            // The comparison must run before the assignment below overwrites the view model, or a
            // change would never be seen.
            if (sLanviNex.AllowWebContent.AllowWebContent.Requested != DB_LanviNexPageViewModel.AllowWebContent)
            {
               refreshWebURL = true;
            }
            DB_LanviNexPageViewModel.AllowWebContent = sLanviNex.AllowWebContent.AllowWebContent.Requested;
            DB_LanviNexPageViewModel.AllowWebContentVisibility = (sLanviNex.AllowWebContent.Usability.VisibleToPRIRETIA) ? Visibility.Visible : Visibility.Collapsed;

            DB_LanviNexPageViewModel.ShowPageOnStartup = sLanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested;
            // The startup option appears only to Presentation users, and only when its usability
            // is visible.
            DB_LanviNexPageViewModel.ShowPageOnStartupVisibility = ((UserType.Presentation == DBUI.IDBForm.UserType) && sLanviNex.ShowPageOnStartup.Usability.VisibleToPRIRETIA) ? Visibility.Visible : Visibility.Collapsed;

            // Skipped once an address has been chosen, so later aspect changes do not choose
            // again.
            if (Blank_URL == WebContentURL)
            {
               UseBrandingURL = false;

               // Check if the branding settings have a URL override
               string url = Settings.ReadSetting(LanviNex_Prefix, URL_Key);

               // If URL key exists, is not empty and is a valid absolute URI, we use that value.
               Uri brandingUri;
               // A relative value such as "pages/home" fails the absolute-URI check, so the
               // product type decides instead.
               if ((!String.IsNullOrEmpty(url)) && (Uri.TryCreate(url, UriKind.Absolute, out brandingUri) == true))
               {
                   WebContentURL = url;
                   UseBrandingURL = true;
               }

               // Else, go with the builds we use by default based on product type.
               // if no URL override is specified
               if (!UseBrandingURL)
               {
                  // Foundation and FX share the workstation address and Vision has its own; any
                  // other type, including the Desktop fallback from GetProductType, gets
                  // DefaultWebURL.
                  switch (GetProductType())
                  {
                     case CCCProductType.Foundation:
                     case CCCProductType.FX:
                        WebContentURL = WorkstationWebURL;
                        break;
                     case CCCProductType.Vision:
                        WebContentURL = VisionWebURL;
                        break;
                     default:
                        WebContentURL = DefaultWebURL;
                        break;
                  }
               }
            }

            // Refreshes on the first aspect change since the page was shown, or whenever
            // AllowWebContent flipped.
            if (!UpdatedURL || refreshWebURL)
            {
               Refresh_Command_Execute(null);
            }
         }
      }

      private void Refresh_Command_Execute(object param)
      {
         // The probe runs on a new thread; it is given the caller's UI culture so that
         // ConstructWebURL and ShowDefaultPage use the same language.
         Thread webThread = new Thread(this.RefreshWebContent);
         webThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
         webThread.Start();
      }

      private void RefreshWebContent()
      {
         if ((SLanviNex != null) && (DB_LanviNexPageViewModel != null))
         {
            // Set before the probe, so a failed fetch still counts as updated.
            UpdatedURL = true;

            if (SLanviNex.AllowWebContent.AllowWebContent.Requested && WebContentUnlocked)
            {
               WebResponse response = null;

               try
               {
                  // Any failure while building the request, waiting up to the timeout or reading
                  // the response is logged, and the local page is shown instead.
                  Uri uri = new Uri(WebContentURL);

                  HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
                  request.Credentials = CredentialCache.DefaultNetworkCredentials;
                  request.Referer = WebRequestReferer;
                  request.Timeout = URL_Navigation_Timeout;

                  // The response only shows that the address can be reached; its body is never
                  // read, and finally closes it.
                  response = request.GetResponse();

                  DB_LanviNexPageViewModel.WebURL = ConstructWebURL();
               }
               catch (Exception e)
               {
                  LogMessages.LogError(e.Message);
                  ShowDefaultPage();
               }
               finally
               {
                  if (response != null)
                  {
                     response.Close();
                  }
               }
            }
            else
            {
               ShowDefaultPage();
            }

            // The first refresh on a machine without the setting shows the local page, then
            // persists the unlock; later refreshes can go to the web.
            if (!WebContentUnlocked)
            {
               Settings.WriteSetting(LanviNex_Prefix, UnlockWebContent_Key, true.ToString());
               WebContentUnlocked = true;
            }
         }
      }

      /// <summary>
      /// Appends lang and cache to the chosen address; for an address A, UI culture fr-FR and a
      /// current second of 42 this gives "A?lang=fr&amp;cache=42", where cache ranges from 0 to 59.
      /// </summary>
      private string ConstructWebURL()
      {
         string webContentURL = WebContentURL;
         if (Blank_URL != WebContentURL)
         {
             string culture = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
           
             webContentURL = String.Format("{0}?lang={1}&cache={2}", WebContentURL, culture, DateTime.Now.Second);
         }
         return webContentURL;
      }

        /// <summary>
        /// Searches for the welcome file in order. For en-US: Branding\Welcome\en-US, then
        /// Core-Static\Welcome\en-US. For another culture such as de-DE: Branding\Welcome\de-DE,
        /// Branding\Welcome\en-US, Core-Static\Welcome\de-DE, then Core-Static\Welcome\en-US. If
        /// every check fails, WebURL is left unchanged.
        /// </summary>
        private void ShowDefaultPage()
        {
            string currentCulture = Thread.CurrentThread.CurrentUICulture.Name;

            string root = AppDomain.CurrentDomain.BaseDirectory.ToString();

            // Parent folder of the application folder.
            string clientPath = System.IO.Directory.GetParent(root).Parent.FullName;

            // Uses the full culture name, such as "de-DE", as the folder name.
            string path = clientPath + "\\Branding\\Welcome\\" + currentCulture;

            string file = Welcome_Generic_Name;

            bool valid = true;

            if (!CheckPathExists(ref path, file))
            {
                // Branding data was not provided for the current culture, let's
                // look further for a suitable option.
                if (currentCulture.Equals("en-US", StringComparison.InvariantCultureIgnoreCase))
                {
                    file = Welcome_Generic_Name;

                    path = clientPath + "\\Core-Static\\Welcome\\" + currentCulture;

                    if (!CheckPathExists(ref path, file))
                    {
                        if (file.Equals(Welcome_Generic_Name, StringComparison.InvariantCultureIgnoreCase))
                        {
                            // We have tried all possible options. Just quit at this point.
                            valid = false;
                        }
                        else
                        {
                            file = Welcome_Generic_Name;

                            if (!CheckPathExists(ref path, file))
                            {
                                // We have tried all possible options. Just quit at this point.
                                valid = false;
                            }
                        }
                    }
                }
                else
                {
                    path = clientPath + "\\Branding\\Welcome\\en-US";

                    if (!CheckPathExists(ref path, file))
                    {
                        file = Welcome_Generic_Name;

                        path = clientPath + "\\Core-Static\\Welcome\\" + currentCulture;

                        if (!CheckPathExists(ref path, file))
                        {
                            path = clientPath + "\\Core-Static\\Welcome\\en-US";

                            if (!CheckPathExists(ref path, file))
                            {
                                if (file.Equals(Welcome_Generic_Name, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    // We have tried all possible options. Just quit at this point.
                                    valid = false;
                                }
                                else
                                {
                                    file = Welcome_Generic_Name;

                                    if (!CheckPathExists(ref path, file))
                                    {
                                        // We have tried all possible options. Just quit at this point.
                                        valid = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (valid)
            {
                // CheckPathExists has appended a trailing backslash to path through ref, so this
                // concatenation gives a complete file path.
                DB_LanviNexPageViewModel.WebURL = path + file;
            }
        }


      /// <summary>
      /// Adds a trailing backslash to the caller's path through ref, then returns true if any file
      /// in that directory has a name ending with file; a missing or empty directory returns false.
      /// </summary>
      private bool CheckPathExists(ref string path, string file)
      {
         bool valid = false;
         if (!path.EndsWith(@"\"))
         {
            path += @"\";
         }

         if (Directory.Exists(path))
         {
            string[] files = Directory.GetFiles(path, "*.*");
            if (files.Length > 0)
            {
               for (int count = 0; count < files.Length; count++)
               {
                  // This is a suffix match on the full path, so a name such as
                  // "old_welcome_generic.html" also matches.
                  if (files[count].EndsWith(file))
                  {
                     valid = true;
                     break;
                  }
               }
            }
         }

         return valid;
      }

      private void AllowWebContent_Command_Execute(object param)
      {
         // Writes and calls Put only if the view model differs from the aspect; the refresh below
         // runs in every case.
         if ((SLanviNex != null) &&
              (DB_LanviNexPageViewModel.AllowWebContent != SLanviNex.AllowWebContent.AllowWebContent.Requested))
         {
            SLanviNex.AllowWebContent.AllowWebContent.Requested = DB_LanviNexPageViewModel.AllowWebContent;
            Put(SLanviNex);
         }

         Refresh_Command_Execute(null); ;
      }

      private void ShowPageOnStartup_Command_Execute(object param)
      {
         // Unlike AllowWebContent, this option does not change what the page shows, so no refresh
         // follows.
         if ((SLanviNex != null) &&
              (DB_LanviNexPageViewModel.ShowPageOnStartup != SLanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested))
         {
            SLanviNex.ShowPageOnStartup.ShowPageOnStartup.Requested = DB_LanviNexPageViewModel.ShowPageOnStartup;
            Put(SLanviNex);
         }
      }

      /// <summary>
      /// If the "GraphicsProductType" entry is missing or is not a CCCProductType name (Enum.Parse
      /// is case-sensitive here), the error is logged and Desktop is returned.
      /// </summary>
      private CCCProductType GetProductType()
      {
         CCCProductType productType = CCCProductType.Desktop; // Assume Desktop product type if unable to fetch the product type
         try
         {
            String productTypeStr = DBUI.Runtime.Get().ConfigurationType.ConfigurationTypeList["GraphicsProductType"];
            productType = (CCCProductType)Enum.Parse(typeof(CCCProductType), productTypeStr);
         }
         catch (Exception ex)
         {
            LogMessages.Exception(ex, "Cannot get product type.");
         }
         return productType;
      }
   }
}
