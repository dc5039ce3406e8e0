/*
 * Shows one of nine numbered warning messages to the user in a modal message box, chosen by a
 * numeric command-line argument, unless that message was dismissed before. Requests arrive from
 * the constructor and from Show as argument arrays and are queued in a hashtable keyed by their
 * lower-cased concatenation. DerivedRun first requires a registry switch and a Runtime connection,
 * then drains the queue one request at a time and passes each to Run, which picks the index and
 * calls ShowErecordMsg. PleaseExit sets a flag under a lock and closes any open dialog, so the
 * drain loop stops after the current message.
 */
using System;
using System.Linq;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using System.Text;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Markup;
using Microsoft.Win32;

//-------------------------------------------------------------------
namespace VELVIVEX.CLI.Component.Erecord
{
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.CCCMessageBox;

    using VELVIVEX.Localization.Foundation;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    using Erecord_StringResources = global::VELVIVEX.Localization.Foundation.Private.Erecord;

    //===================================================================
    public sealed class Erecord : ClientNonUIComponent, IObserveComponentExiting
    {
        /// <summary>
        /// Passed to the base constructor as the component name and also used as the settings key
        /// path in ShowErecordMsg.
        /// </summary>
        public const string MyName = "Erecord"; // our name CANNOT have spaces!
        /// <summary>
        /// Static, so every instance hands the same lock object to the base class.
        /// </summary>
        public static Object Locker = new Object();
        /// <summary>
        /// Guards PleaseExitWasCalled and currentDlg, so that PleaseExit and DerivedRun's Runtime
        /// registration do not interleave.
        /// </summary>
        private Object PleaseExitWasCalledObject = new Object();

        private string[] ErecordLocation = new string[] { "Erecord" };
        private const string ERECORD_LOWER_NAME = "erecord";
        private const string RUNTIME_NAME = "Runtime";
        private const string PRIRETIA_WEB_ADDRESS = "www.gpu-vendor.example";
        private const string DIRECTX_WEB_ADDRESS = "www.microsoft.com/directx";

        /// <summary>
        /// Set by ConnectToRuntime and cleared by Cleanup; while it is null, DerivedRun does not
        /// register for exit notices.
        /// </summary>
        private IComponent IRuntime = null;              // interface to Runtime

        /// <summary>
        /// The delegate DerivedRun adds to Runtime's ComponentExiting event;
        /// NotifyeeComponentExiting removes the same instance, and DerivedRun invokes it once the
        /// queue is drained.
        /// </summary>
        private NotifyComponentVoid NotifyComponentExiting;
        private ComponentExiting MyComponentExiting;

        private bool PleaseExitWasCalled = false;

        /// <summary>
        /// Nine rows, one per message index 1..9 (row = index - 1). Column 0 is the dismiss-setting
        /// name, column 1 the message text, and column 2 the link text, which is empty,
        /// DisplayProps or one of the two web address constants.
        /// </summary>
        private string[,] ErecordTable;

        // cache the Argument queue
        Hashtable requestQueue = new Hashtable();
        /// <summary>
        /// Window of the message box currently shown, kept so that PleaseExit can close it and end
        /// the modal ShowDialog call.
        /// </summary>
        private Window currentDlg = null;

        //--------------------------------------------------
        public Erecord(string[] args, AutoResetEvent cccContext)
            : base(MyName, args, Locker, cccContext)
        {
            // Initialize runs before the first request is queued; if it fails, ErecordTable stays
            // null and any later ShowErecordMsg call throws into its own catch and is logged.
            IRuntime = null;

            if (!Initialize())
            {
                LogMessages.LogError("Unable to initialize Erecord!");
            }
            // The startup arguments become the first queued request and are processed once
            // DerivedRun starts.
            AddRequest(args);
        }

        //===================================================================
        // Cleanup()
        public override void Cleanup()
        {
            IRuntime = null;
            ErecordTable = null;
            // Clearing the exit flag means that AddRequest accepts new requests again after
            // cleanup.
            PleaseExitWasCalled = false;

        }// public sealed override void Cleanup()

        protected sealed override bool DerivedRun()
        {
            
            // With popups disabled in the registry, no request is processed and the method returns
            // at once.
            if (!CheckErecordSupportPopups())
            {
                return false;
            }

            try
            {
                // Without a Runtime connection the queue is left unprocessed.
                if (!ConnectToRuntime())
                {
                    return true;
                }

                lock (PleaseExitWasCalledObject)
                {
                    // Registration happens only if PleaseExit has not already run; taking the same
                    // lock as PleaseExit prevents registering after an exit request.
                    if (     PleaseExitWasCalled == false
                          && IRuntime != null)
                    {
                        // request Runtime send us ComponentExiting notices
                        MyComponentExiting = new ComponentExiting(this);
                        NotifyComponentExiting = new NotifyComponentVoid(MyComponentExiting.NotifyComponentExiting);
                        IRuntime.ComponentExiting += NotifyComponentExiting;

                        // get Runtime's language Code
                        string rtLC = IRuntime.Language.Code;

                        // update this thread's culture
                        if (Thread.CurrentThread.CurrentUICulture.Name != rtLC)
                        {
                            // Switches this thread's UI culture to Runtime's language code, so
                            // culture-sensitive work later on this thread follows it.
                            Thread.CurrentThread.CurrentUICulture = new CultureInfo(rtLC, false);
                        }
                    }
                }//} lock (PleaseExitWasCalledObject)

                string requestKey = null;
                string[] request = null;

                // while NOT PleaseExitWasCalled
                while (PleaseExitWasCalled == false)
                {
                    requestKey = null;
                    request = null;

                    // Only the search for a pending entry runs under the lock; the entry is cloned
                    // so Run can work on it after the lock is released while AddRequest keeps
                    // adding entries.
                    lock (requestQueue)
                    {
                        foreach (string key in requestQueue.Keys)
                        {
                            string[] args = (string[])requestQueue[key];

                            // Processed entries keep their key but hold null, so this test skips
                            // them. Hashtable order is unspecified, so pending requests may run in
                            // any order.
                            if (args != null && args.Length > 0)
                            {
                                requestKey = key;
                                request = (string[])args.Clone();
                                break;
                            }
                        }
                    }//}lock (requestQueue)


                    if (requestKey != null && request != null)
                    {

                        // Run may block in a modal dialog, which is why it is called outside the
                        // lock.
                        Run(request);

                        lock (requestQueue)
                        {
                            // Marks the entry as done instead of removing it, because changing the
                            // hashtable while another pass enumerates it would break that
                            // enumeration.
                            requestQueue[requestKey] = null;
                        }//}lock (requestQueue)
                    }
                    else
                    {
                        // No pending entry is left, so the loop ends even if PleaseExit was never
                        // called.
                        break;
                    }

                }// while (PleaseExitWasCalled == false)

                if (NotifyComponentExiting != null)
                {
                    // Triggers the same exit notification that Runtime would send, once all queued
                    // requests have been handled.
                    NotifyComponentExiting();
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }

            return false;
        }//protected sealed override bool DerivedRun()

        private void Run(string[] commandLines_)
        {
            //No retry logic for this, just log error and exit
            try
            {
                for (int i = 0; i < commandLines_.Length; i++)
                {
                    // Arguments are compared in lower case, so "-eRecord" and "-ERECORD" both
                    // match ERECORD_LOWER_NAME.
                    string argument = commandLines_[i].ToLower(CultureInfo.InvariantCulture);
                    // Only one leading dash is removed: "-3" becomes "3", while "--3" becomes
                    // "-3", which parses to -3 and is out of range.
                    if (argument.StartsWith("-"))
                    {
                        // distinguish from -erecord and -1..-9
                        argument = argument.Substring(1);
                    }

                    // The component's own name is skipped; the first argument that is anything
                    // else decides the request. For example, ["-erecord", "-4"] shows message 4
                    // (row 3).
                    if (argument != ERECORD_LOWER_NAME)
                    {
                        try
                        {
                            // Non-numeric text such as "abc" throws here and is logged as an
                            // invalid argument.
                            int index = Int32.Parse(argument);

                            if (index >= 1 && index <= 9)
                            {
                                ShowErecordMsg(index);
                            }
                            else
                            {
                                LogMessages.LogError("Argument is outside of range!");
                            }
                            // Handling stops after the first argument that is not the component
                            // name, whether it was valid or not, so later arguments are ignored.
                            break;
                        }
                        catch (Exception e)
                        {
                            LogMessages.Exception(e, "Invalid argument!");
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }//private void Run(String[] commandLines_)

        //===================================================================
        // PleaseExit()
        /// <summary>
        /// function is called (by the UI) so that we can detect
        /// when the instance of the Program is asked to Exit.
        /// </summary>
        public sealed override void PleaseExit()
        {
            // Uses the same lock as DerivedRun's registration so that the flag and the dialog
            // close are seen together.
            lock (PleaseExitWasCalledObject)
            {
                // set PleaseExitWasCalled = true so that the 
                // DerivedRun() can test and decide how to Exit.
                PleaseExitWasCalled = true;

                if (currentDlg != null)
                {
                    // Closing the window makes the blocking ShowDialog in ShowErecordMsg return,
                    // so DerivedRun can reach its loop test and stop.
                    currentDlg.Close();
                }
            }

        }// PleaseExit()

        public sealed override void Show(string[] args)
        {
            
            // Only queues the arguments; the queue is drained by DerivedRun.
            AddRequest(args);        
        }

        //===================================================================
        public sealed override void ShowMinimize()
        {
        }// ShowMinimize()								


        //===================================================================
        // ShowNormal()
        public sealed override void ShowNormal()
        {
        }// ShowNormal()

        // NotifyeeComponentExiting()
        public void NotifyeeComponentExiting()
        {
            // Removes the delegate that DerivedRun added, then drops the cached state through
            // Cleanup.
            if (IRuntime != null)
            {
                // unregister with Runtime for Component exiting notices
                IRuntime.ComponentExiting -= NotifyComponentExiting;
            }

            //-----------------
            Cleanup();

        }// NotifyeeComponentExiting()

        //===================================================================
        // ConnectToRuntime()
        /// <summary>
        /// function will connect to a server and ask for the Runtime component.
        /// </summary>
        public bool ConnectToRuntime()
        {
            bool ret_Val = false;
            try
            {
                // The result is null both when nothing is returned and when the object is not an
                // IComponent.
                IRuntime = LOG.Foundation.Communications.ConnectToObject(RUNTIME_NAME) as IComponent;
                if ((ret_Val = (null != IRuntime)) == false)
                {
                    string message = "Can't connect to Runtime";
                    LogMessages.LogError(message);
                    // Throwing here sends the failure through the same catch that logs any
                    // exception from the connection attempt.
                    throw new System.Exception(message);
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }

            if (ret_Val == false)
            {
                // Logged in addition to the error above whenever the connection fails, whether it
                // failed by exception or by a null result.
                LogMessages.LogError("PRIRETIA ACE Runtime not found!");
            }

            return ret_Val;
        }//public bool ConnectToRuntime()

        //=================================================================================
        /// <summary>
        /// Used to check whether the eRecord popups are enabled.
        /// </summary>
        private bool CheckErecordSupportPopups()
        {
            // Stays false unless the key exists and the value's text is exactly "1"; a missing key
            // gives false.
            bool ret = false;
            string subKeyName = @"System\CurrentControlSet\Services\AtieRecord";
            string subKeyValueName = "eRecordEnablePopups";
            RegistryKey subKey = null;

            try
            {
                subKey = Registry.LocalMachine.OpenSubKey(subKeyName);
                if (subKey != null)
                {
                    // Any exception while reading the value is caught below, logged, and leaves
                    // the result false.
                    if (subKey.GetValue(subKeyValueName).ToString() == "1")
                    {
                        ret = true;
                    }
                }

            }
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }
            finally
            {
                if (subKey != null)
                {
                    // The key handle is closed in finally, so it is released on success and on
                    // exception alike.
                    subKey.Close();
                }
            }

            return ret;
        }//private bool CheckErecordSupportPopups()


        //-------------------------------------------------
        private bool Initialize()
        {
            bool ret = false;
            try
            {
                // Read once and shared by rows 2 and 4; ShowErecordMsg treats any link that is not
                // one of the two web address constants as a request to open display properties.
                string DisplayProps = Erecord_StringResources.DisplayProps;


                // The array size is fixed at 9 rows to match the 1..9 range that Run accepts.
                ErecordTable = new string[9, 3]
                { 

                    {   //Current Display Message
                        "HideErecordMessage_1",
                        Erecord_StringResources.Message_1,
                        ""
                    },
                    {   //Change Resolution Link
                        "HideErecordMessage_2",
                        Erecord_StringResources.Message_2,
                        DisplayProps
                    },
                    {
                        //Visit LANLETRA Web Address
                        "HideErecordMessage_3",
                        Erecord_StringResources.Message_3,
                        PRIRETIA_WEB_ADDRESS
                    },
                    {
                        //Enable Flip Queuing Message
                        "HideErecordMessage_4",
                        Erecord_StringResources.Message_4,
                        DisplayProps
                    },
                    {
                        //Visit LANLETRA Web Address
                        "HideErecordMessage_5",
                        Erecord_StringResources.Message_5,
                        PRIRETIA_WEB_ADDRESS
                    },    
                    {
                        //Visit LANLETRA Web Address
                        "HideErecordMessage_6",
                        Erecord_StringResources.Message_6,
                        PRIRETIA_WEB_ADDRESS
                    }, 
                    {
                        //Visit LANLETRA Web Address
                        "HideErecordMessage_7",
                        Erecord_StringResources.Message_7,
                        PRIRETIA_WEB_ADDRESS
                    }, 
                    {
                        //Visit LANLETRA Web Address
                        "HideErecordMessage_8",
                        Erecord_StringResources.Message_8,
                        PRIRETIA_WEB_ADDRESS
                    },
                    {
                        //Visit DirectX Web Address
                        "HideErecordMessage_9",
                        Erecord_StringResources.Message_9,
                        DIRECTX_WEB_ADDRESS
                    },
                };  
          
                ret = true;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }

            // Returns false only when building the table threw, for example while reading a
            // resource string.
            return ret;
        }//private bool Initialize() 


        //=================================================================================
        /// <summary>
        /// Used to present the Erecord message to the user.
        /// </summary>
        /// <param name="index_"></param>
        private bool ShowErecordMsg(int index_)
        {
            // Returns true both when the message was shown and when it was skipped as dismissed;
            // false only on an exception.
            bool ret = false;
            // Settings path under which each message's dismissed flag is stored, with the row's
            // column 0 as the value name.
            string[] messageKeyId = { MyName };
            try
            {
               

                // A message already marked dismissed is skipped silently. For index 5 the lookup
                // uses row 4, whose setting name is "HideErecordMessage_5".
                if (Settings.ReadDismissable(messageKeyId, ErecordTable[(index_-1), 0]) == false)
                {
                    string Link = ErecordTable[(index_-1), 2];
                    bool isWebLink = false;
                    // Chooses the link action now so the click handler only needs this flag: a
                    // browser for the two web addresses, display properties for anything else.
                    if (Link == PRIRETIA_WEB_ADDRESS || Link == DIRECTX_WEB_ADDRESS)
                    {
                        isWebLink = true;
                    }

                    CCCMessageBox eRecordMsg = new CCCMessageBox("",
                                                                                        Erecord_StringResources.Erecord_Title,
                                                                                        CCCMessageBox.IMAGEID.WARNING);
                    // The newline places the link, if any, below the message text.
                    eRecordMsg.DefaultDialogContent.DialogCaptionCustomText.Add(new Run(ErecordTable[(index_ - 1), 1] + "\n"));

                    // Row 1 has an empty link, so its message is shown without a hyperlink.
                    if (Link != null && Link != string.Empty)
                    {
                        Hyperlink LinkHandler = new Hyperlink(new Run(Link));
                        LinkHandler.Click += delegate(object sender, RoutedEventArgs e)
                       {
                           try
                           {
                               if (isWebLink)
                               {
                                   // Link is captured by the closure, so each dialog's hyperlink
                                   // opens the value from its own row.
                                   Utilities.Browse(Link);
                               }
                               else if (LaunchDisplayProperties() == false)
                               {
                                   LogMessages.LogError("Cannot launch Display Properties!");
                               }
                               return;
                           }
                           catch (Exception exp)
                           {
                               LogMessages.Exception(exp);
                           }
                       };

                        eRecordMsg.DefaultDialogContent.DialogCaptionCustomText.Add(LinkHandler);
                    }
                    eRecordMsg.MaxHeight = 400;
                    eRecordMsg.MaxWidth = 800;
                    eRecordMsg.AddButton((long)CCCMessageBox.BUTTONID.BUTTON_OK);
                    // The alternate button opens the event viewer from the system directory; if
                    // that fails, an error box is shown over this dialog.
                    eRecordMsg.AddCustomButton((long)CCCMessageBox.BUTTONID.BUTTON_ALTERNATE, Erecord_StringResources.Alt_SystemMessage,
                                        delegate()
                                        {

                                            try
                                            {
                                                string tempStr = System.Environment.SystemDirectory.ToString() + "\\eventvwr.exe";
                                                System.Diagnostics.Process p = System.Diagnostics.Process.Start(tempStr);
                                            }
                                            catch (Exception e)
                                            {
                                                LogMessages.Exception(e);
                                                CCCMessageBox eerr = new CCCMessageBox(Erecord_StringResources.EvntViewerErrText,
                                                                                Erecord_StringResources.EvntViewerErrTitle,
                                                                                CCCMessageBox.IMAGEID.ERROR,
                                                                                new long[] { (long)CCCMessageBox.BUTTONID.BUTTON_OK });
                                                eerr.ShowDialog(eRecordMsg.Window);

                                            }
                                            // we don't want to close unless dismissable

                                            return false;
                                        });
                    eRecordMsg.SetDefaultButton((long)CCCMessageBox.BUTTONID.BUTTON_ALTERNATE);
                    // Reset before showing, so the check below sees true only if the dialog set
                    // the flag while it was open.
                    eRecordMsg.isDismissable = false;

                    // Exposed to PleaseExit, which can close this window from another thread.
                    this.currentDlg = eRecordMsg.Window;

                    // Blocks until the dialog closes, whether from a user action or from
                    // PleaseExit.
                    eRecordMsg.ShowDialog(null);
                    if (eRecordMsg.isDismissable)
                    {
                        // Stores the dismissed flag so later requests for this index are skipped
                        // by the ReadDismissable check above.
                        Settings.WriteDismissable(messageKeyId, ErecordTable[(index_ - 1), 0], true);
                    }
                }
                

                ret = true;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return ret;
        }//private bool ShowErecordMsg(int index_)

        //=================================================================================
         /// <summary>
        /// Used to Launch Display Properties.
        /// </summary>
        private bool LaunchDisplayProperties()
        {
            bool ret = false;
            
            try
            {
                // Major 5, minor 0 selects the first command line; every other version uses the
                // second one.
                if (Environment.OSVersion.Version.Major.ToString() == "5"
                        && Environment.OSVersion.Version.Minor.ToString() == "0")
                {
                    // In WINDOWS 2000
                    if (Kernel32.WinExec("rundll32 shell32.dll,Control_RunDLL desk.cpl,display,3", 5) > 31)
                    {
                                      
                           ret = true;
                    }    
                }			
                else if (Kernel32.WinExec("rundll32 shell32.dll,Control_RunDLL desk.cpl,@0,4", 5) > 31)
                {
                       ret = true;
                }
                
            }
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }

            return ret;
        }


        //===================================================================
        // AddRequest()
        bool AddRequest(string[] args_)
        {
            
            // After PleaseExit no new requests are accepted until Cleanup clears the flag.
            if (PleaseExitWasCalled == true)
            {
                return false;
            }
           
            // The key joins lower-cased arguments with no separator, so ["-eRecord", "-2"] and
            // ["-ERECORD-2"] both give "-erecord-2" and count as the same request.
            StringBuilder requestKey = new StringBuilder();

            foreach (string arg in args_)
            {
                requestKey.Append(arg.ToLower(CultureInfo.InvariantCulture));
            }

            lock (requestQueue)
            {
                // A request whose key is already present, pending or already processed, is not
                // added again.
                if (requestQueue.ContainsKey(requestKey.ToString()) == false)
                {
                    requestQueue.Add(requestKey.ToString(), args_);
                }
            }//}lock (requestQueue)
            return true;
        }//bool AddRequest(string[] args_ )

    }// public sealed class Erecord 

} // namespace VELVIVEX.CLI.Component.Erecord

/// <summary>
/// Declared in the global namespace; LaunchDisplayProperties calls WinExec through it.
/// </summary>
public sealed class Kernel32
{
    /// <summary>
    /// SetLastError lets the Win32 error code be read after a failed WinExec call.
    /// </summary>
    [DllImport("kernel32.dll", SetLastError = true)]
    internal static extern int WinExec(string lpCmdLine, int nCmdShow);
}
