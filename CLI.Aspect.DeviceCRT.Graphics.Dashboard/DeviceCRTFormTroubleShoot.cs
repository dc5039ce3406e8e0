/*
 * Backs a dashboard page that lets the user force HDTV modes (720p60, 1080i30, 720p50, 1080i25,
 * 1080p60) for a CRT device through a checked list. Show stores the tree node's aspect, rebuilds
 * the list items from the shared string holder, ticks them from the Requested troubleshoot state
 * and subscribes to the aspect's value changes. Ticking an item flips the matching force flag in
 * Requested and Puts the whole state back to the aspect. AspectValueChanges redraws the page when
 * a newer state arrives. Hide, and Dispose in the designer half, call Reset, which clears the
 * state and unsubscribes, so Show and Hide must alternate.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
   internal sealed partial class DeviceCRTFormTroubleShoot : System.Windows.Forms.UserControl, IDBPageForm
   {
      /// <summary>
      /// Used both as the control's Name and as the object name in every ObjectDisposedException
      /// this page throws.
      /// </summary>
      private const string FORM_NAME = "DeviceCRTFormTroubleShoot";

      /// <summary>
      /// Mode tokens placed into the list item text; the switch statements below match the same
      /// literals, so a token changed here must also change there.
      /// </summary>
      private static readonly string S_720P60 = "720p60";
      private static readonly string S_720P50 = "720p50";
      private static readonly string S_1080I30 = "1080i30";
      private static readonly string S_1080I25 = "1080i25";
      private static readonly string S_1080P60 = "1080p60";
      /// <summary>
      /// Separator between the parts of an item; GetHDTVModeString relies on it to find the mode
      /// token.
      /// </summary>
      private static readonly string OneSpace_ = " ";

      /// <summary>
      /// The same delegate instance is added in DBAspectConnect and removed in DBAspectDisconnect.
      /// </summary>
      private readonly NotifyCCAA crtNotifyAspectValueChanges;
      /// <summary>
      /// Current device state shown by the page; Reset sets it to null and Show reads it again from
      /// the aspect.
      /// </summary>
      private SDeviceCRT sDeviceCRT;
      private DB_DeviceCRTControlArgs args;
      /// <summary>
      /// True only between DBAspectConnect and DBAspectDisconnect; it also gates AspectValueChanges
      /// so updates are ignored while hidden.
      /// </summary>
      private bool showing;
      /// <summary>
      /// Set by Dispose in the designer half; public entry points throw ObjectDisposedException
      /// once it is true.
      /// </summary>
      private bool disposed;
      /// <summary>
      /// Chooses which branch PopulateUI takes; computed on each Show and false when there is no
      /// state.
      /// </summary>
      private bool nullDriver;

      private DBPageWinformHostViewModel myViewModel_;

      /// <summary>
      /// Throws ArgumentNullException when the arguments or any of their fields are null; the view
      /// model is taken as given and replaced on each Show.
      /// </summary>
      internal DeviceCRTFormTroubleShoot (DB_DeviceCRTControlArgs _args, DBPageWinformHostViewModel _viewModel)
      {
         if (_args == null || _args.AreFieldsNull())
         {
            LogMessages.LogError("Null Parameters: ");
            throw new System.ArgumentNullException("Null Parameters: ");
         }

         InitializeComponent();

         // Runs after InitializeComponent so it acts on the controls already created.
         ResourceManager.ApplyResources(this);

         args = _args;
         myViewModel_ = _viewModel;
         crtNotifyAspectValueChanges = AspectValueChanges;

         if (args.iDBAspect != null)
         {
            // Only an SDeviceCRT is kept; any other aspect type leaves the state null until Show
            // looks again.
            sDeviceCRT = args.iDBAspect.SAspect as SDeviceCRT;
         }

         showing = false;
         disposed = false;
         // The page starts hidden and stays so until Show is called with a node.
         this.Hide();
      }

      #region IDBPageForm Members 
      /// <summary>
      /// Order matters: the aspect and view model are taken from the node first, the state is
      /// loaded if Reset cleared it, the list is rebuilt and ticked, and only then is the page
      /// subscribed. Calling Show twice without a Hide between them makes DBAspectConnect throw.
      /// </summary>
      public void Show (IDBTreePage nodeToShow)
      {
         if (disposed)
         {
            throw new System.ObjectDisposedException(FORM_NAME);
         }

         if (nodeToShow == null)
         {
            LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
         }

         args.iDBAspect = nodeToShow.IDBAspect;
         // Requires the node's controller to be a DB_GraphicsAspectVMController; a new view model
         // is created on every Show.
         myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();

         base.Show();

         if (sDeviceCRT == null)
         {

            sDeviceCRT = args.iDBAspect.SAspect as SDeviceCRT;
         }
         // A missing state counts as not a null driver.
         nullDriver = (sDeviceCRT != null) && sDeviceCRT.NullDriver;
         if (sDeviceCRT != null)
         {
            // CreateStringHolder must run before PopulateUI, since PopulateUI ticks only items
            // already in the list.
            CreateStringHolder();
            PopulateUI(sDeviceCRT);
         }

         DBAspectConnect(args.iDBAspect);
      }

      /// <summary>
      /// The node being hidden is not used; only the node to show matters.
      /// </summary>
      public void Show (IDBTreePage nodeToShow, IDBTreePage nodeToHide)
      {
         Show(nodeToShow);
      }

      /// <summary>
      /// Throws when the page is disposed or the node is null, then delegates all teardown to
      /// Reset.
      /// </summary>
      public void Hide (IDBTreePage nodeToHide)
      {
         if (disposed)
         {
            throw new System.ObjectDisposedException(FORM_NAME);
         }

         if (nodeToHide == null)
         {
            LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
         }

         Reset();
      }

      /// <summary>
      /// The node to show is not used; only the node being hidden matters.
      /// </summary>
      public void Hide (IDBTreePage nodeToHide, IDBTreePage nodeToShow)
      {
         Hide(nodeToHide);
      }

      /// <summary>
      /// Copies Default into Requested only when the troubleshoot control is accessible to someone,
      /// yet Puts the state back in every case. Failures are logged and not rethrown.
      /// </summary>
      public void SetDefaults ()
      {
         if (disposed)
         {
            throw new System.ObjectDisposedException(FORM_NAME);
         }

         try
         {
            if (sDeviceCRT != null)
            {
               if (sDeviceCRT.TroubleShootControls.Usability.Accessible != Privilege.Nobody)
               {
                  sDeviceCRT.TroubleShootControls.Control.Requested = sDeviceCRT.TroubleShootControls.Control.Default;
               }

               sDeviceCRT.IAspect.Put(sDeviceCRT);
            }
         }
         catch (System.Exception e)
         {
            string messageString = "no defaults for you!";
            LogMessages.Exception(e, messageString);
         }
      }

      /// <summary>
      /// Always reports that this page supports defaults.
      /// </summary>
      public bool ShowDefault ()
      {
         return true;
      }


      #endregion

      /// <summary>
      /// Handles value changes from the subscribed aspect and acts only while showing. A non-CRT
      /// payload is logged, and a state that is not newer than the current one is ignored, so stale
      /// or repeated notifications do not redraw the page.
      /// </summary>
      public void AspectValueChanges (INamed sender, SCCAA newSCCAA)
      {
         SAspect newSAspect = newSCCAA as SAspect;
         if (showing)
         {
            if (disposed)
            {
               throw new System.ObjectDisposedException(FORM_NAME);
            }

            try
            {
               SDeviceCRT crt = newSAspect as SDeviceCRT;

               // Make sure the API sent something we can use
               if (crt == null)
               {
                  LogMessages.LogError("Invalid SDeviceCRT");
               }
               else if (crt.IsNewerThan(sDeviceCRT))
               {
                  sDeviceCRT = crt;
                  // Keeps the aspect stored in the arguments in step with the page's own copy.
                  args.iDBAspect.SAspect = sDeviceCRT;
                  PopulateUI(sDeviceCRT);
               }
            }
            catch (System.Exception e)
            {
               string messageString = "Failed to update device CRT attributes page with the new aspect value changes";
               LogMessages.Exception(e, messageString);
            }
         }
      }

      /// <summary>
      /// Sets the check state of each list item from the Requested force flags. With a real driver
      /// the list is filled only when the display is enabled and not rotated: a rotated display
      /// disables the whole page and a disabled display disables only the list. With a null driver
      /// the list is always filled and the Default button state is refreshed.
      /// </summary>
      private void PopulateUI (SDeviceCRT s)
      {
         if (disposed)
         {
            throw new System.ObjectDisposedException(FORM_NAME);
         }

         try
         {
            // The flags are read from the argument, while the display state in the next branch is
            // read from the field.
            TroubleShoot tstr = s.TroubleShootControls.Control.Requested;

            if (!nullDriver)
            {
               if (sDeviceCRT.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
               {
                  if (!IsThisDeviceCRTRotated(s))
                  {
                     Enabled = true;
                     // enable force check box
                     checkedListBox_HDTVModes.Enabled = true;
                     // The handler is detached while check states are set from code, because each
                     // ItemCheck would otherwise write to and Put the aspect; it is attached again
                     // after the loop.
                     checkedListBox_HDTVModes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);

                     for (int i = 0;
                           (i < checkedListBox_HDTVModes.Items.Count);
                           i++)
                     {

                        string itemName = checkedListBox_HDTVModes.Items[i].ToString();
                        // Each item's mode token is recovered from its display text, so the loop
                        // works whatever subset and order of items CreateStringHolder added.
                        string str = GetHDTVModeString(itemName);
                        switch (str)
                        {
                           case "720p60":
                              if (tstr.Force720p60TroubleShoot == true)
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                              }
                              else
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                              }
                              break;
                           case "1080i30":
                              if (tstr.Force1080i30TroubleShoot == true)
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                              }
                              else
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                              }
                              break;
                           case "720p50":
                              if (tstr.Force720p50TroubleShoot == true)
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                              }
                              else
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                              }
                              break;
                           case "1080i25":
                              if (tstr.Force1080i25TroubleShoot == true)
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                              }
                              else
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                              }
                              break;
                           case "1080p60":
                              if (tstr.Force1080p60TroubleShoot == true)
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                              }
                              else
                              {
                                 checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                              }
                              break;
                           // Text that matches none of the known modes leaves that item unchanged.
                           default:
                              break;
                        }
                     }
                     checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);
                  }
                  else
                  {
                     this.Enabled = false;
                  }
               }
               else
               {
                  // disable force box
                  checkedListBox_HDTVModes.Enabled = false;
               }
            }
            else
            {
               // Without a driver the display state and rotation checks are skipped.
               Enabled = true;
               // enable force check box
               checkedListBox_HDTVModes.ItemCheck -= new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);
               for (int i = 0;
                           (i < checkedListBox_HDTVModes.Items.Count);
                           i++)
               {

                  string itemName = checkedListBox_HDTVModes.Items[i].ToString();
                  string str = GetHDTVModeString(itemName);
                  switch (str)
                  {
                     case "720p60":
                        if (tstr.Force720p60TroubleShoot == true)
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;
                     case "1080i30":
                        if (tstr.Force1080i30TroubleShoot == true)
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;
                     case "720p50":
                        if (tstr.Force720p50TroubleShoot == true)
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;
                     case "1080i25":
                        if (tstr.Force1080i25TroubleShoot == true)
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;
                     case "1080p60":
                        if (tstr.Force1080p60TroubleShoot == true)
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Checked);
                        }
                        else
                        {
                           checkedListBox_HDTVModes.SetItemCheckState(i, CheckState.Unchecked);
                        }
                        break;
                     default:
                        break;
                  }
               }
               checkedListBox_HDTVModes.ItemCheck += new ItemCheckEventHandler(checkedListBoxHDTVModes_ItemCheck);


               // Enables the view model's Default button when the state differs from its defaults;
               // the return value is not used.
               this.AtDefault();
            }
         }
         catch (Exception e)
         {
            string messageString = "PopulateUI failed to well ... populate";
            LogMessages.Exception(e, messageString);
         }
      }

      /// <summary>
      /// Subscribes to the aspect's value changes only once; a second call while showing reports an
      /// error and throws. A null aspect is reported and thrown as well.
      /// </summary>
      private void DBAspectConnect (IDBAspect myIDBAspect)
      {
         if (myIDBAspect == null)
         {
            LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
         }

         if (showing == false)
         {
            showing = true;
            myIDBAspect.ValueChanges += crtNotifyAspectValueChanges;
            return;
         }
         LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
      }

      /// <summary>
      /// Mirror of DBAspectConnect: unsubscribes once and reports and throws if the page is not
      /// showing.
      /// </summary>
      private void DBAspectDisconnect (IDBAspect myIDBAspect)
      {
         if (myIDBAspect == null)
         {
            LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
         }

         if (showing == true)
         {
            showing = false;
            myIDBAspect.ValueChanges -= crtNotifyAspectValueChanges;
            return;
         }
         LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
      }

      /// <summary>
      /// Shared teardown for Hide and Dispose. The showing check keeps DBAspectDisconnect from
      /// throwing when the page was never connected.
      /// </summary>
      private void Reset ()
      {
         this.Hide();
         myViewModel_ = null;
         sDeviceCRT = null;
         IDBAspect iDBAspect = args.iDBAspect;
         if (showing)
         {
            DBAspectDisconnect(iDBAspect);
         }
      }

      private bool IsThisDeviceCRTRotated (SDeviceCRT s)
      {
         bool isRotated = false;

         if (s == null)
         {
            LogMessages.ReportNullArgumentAndThrowException("s");
         }

         try
         {
            // The adapter is looked up through the graphics caste by the device's actual adapter
            // index, and its current mode gives the orientation.
            IGraphicsCaste caste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            if (caste != null)
            {
               var sgAdapter = caste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) as SGraphicsAdapter;

               if (sgAdapter != null)
               {
                  ModeInfo myMode = sgAdapter.DisplaysManagerInfo.Mode.Control.Current;

                  // Any orientation other than Angle.Landscape counts as rotated. If the caste or
                  // adapter is missing, or an exception is caught, this returns false and the page
                  // is treated as not rotated.
                  isRotated = (Angle.Landscape != myMode.Orientation);
               }
               else
               {
                  LogMessages.ReportNullObject("sga");
               }
            }
            else
            {
               LogMessages.ReportNullObject("igc");
            }
         }
         catch (System.Exception e)
         {
            // The message includes the display index so the log shows which CRT failed.
            var msg = "Unabled to determine if the CRT" + s.DeviceInfo.DisplayIndex + "  is rotated!";
            LogMessages.Exception(e, msg);
         }

         return isRotated;
      }

      private void groupBoxTroubleshooting_Enter (object sender, EventArgs e)
      {

      }

      /// <summary>
      /// WinForms raises ItemCheck before the item's state changes, so GetItemCheckState still
      /// returns the old state and its inverse is the new value. For example, clicking an unticked
      /// 720p60 item reads Unchecked and sets Force720p60TroubleShoot to true. Each click Puts the
      /// whole state to the aspect, and errors are logged.
      /// </summary>
      private void checkedListBoxHDTVModes_ItemCheck (object sender, ItemCheckEventArgs e)
      {
         try
         {
            if (sDeviceCRT != null)
            {
               // Client takes the Requested value as it was before this click.
               sDeviceCRT.TroubleShootControls.Control.Client = sDeviceCRT.TroubleShootControls.Control.Requested;

               TroubleShoot troubleShootSD = sDeviceCRT.TroubleShootControls.Control.Requested;
               // The index in the event arguments selects the clicked item; its text gives the
               // mode in the same way PopulateUI finds it.
               string itemName = checkedListBox_HDTVModes.Items[e.Index].ToString();
               string str = GetHDTVModeString(itemName);
               switch (str)
               {
                  case "720p60":
                     troubleShootSD.Force720p60TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                     break;
                  case "1080i30":
                     troubleShootSD.Force1080i30TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                     break;
                  case "720p50":
                     troubleShootSD.Force720p50TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                     break;
                  case "1080i25":
                     troubleShootSD.Force1080i25TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                     break;
                  case "1080p60":
                     troubleShootSD.Force1080p60TroubleShoot = (checkedListBox_HDTVModes.GetItemCheckState(e.Index) != CheckState.Checked) ? true : false;
                     break;
                  default:
                     break;
               }
               // The updated flags are stored in Requested before the whole state is sent back
               // through the aspect.
               sDeviceCRT.TroubleShootControls.Control.Requested = troubleShootSD;
               sDeviceCRT.IAspect.Put(sDeviceCRT);
            }
         }
         catch (System.Exception ex)
         {
            LogMessages.Exception(ex);
         }

      }

      /// <summary>
      /// Returns the text between the first and second spaces. For an item "A 720p60 B C", index is
      /// 1, indexLast is 8 and Substring(2, 6) gives "720p60". The label put before the mode must
      /// therefore contain no space once trimmed.
      /// </summary>
      private string GetHDTVModeString (string name)
      {
         int index = name.IndexOf(" ", 0);
         int indexLast = name.IndexOf(" ", index + 1);
         return name.Substring(index + 1, indexLast - index - 1);
      }

      /// <summary>
      /// Returns true when there is no state or no one can access the control, so in those cases
      /// the Default button is disabled. Otherwise the result is the control's own AtDefault, and
      /// the button is enabled exactly when the state differs from its defaults.
      /// </summary>
      private bool AtDefault ()
      {
         bool areDefault = true;

         if (sDeviceCRT != null)
         {
            if (sDeviceCRT.TroubleShootControls.Usability.Accessible != Privilege.Nobody)
            {
               areDefault = sDeviceCRT.TroubleShootControls.Control.AtDefault();
            }
         }

         if (myViewModel_ != null)
         {
            myViewModel_.Default_Button_IsEnabled = !areDefault;
         }

         return areDefault;
      }

      private void CreateStringHolder()
      {
         // The list is cleared and rebuilt on every Show that has a state. CheckOnClick makes a
         // single click toggle an item.
         checkedListBox_HDTVModes.CheckOnClick = true;                
         checkedListBox_HDTVModes.Items.Clear();

         // Without a string holder no tooltip is set and the list stays empty after Clear, so
         // PopulateUI then has nothing to tick.
         StringHolder stringHolder = DB_DeviceCRT.stringHolder;
         if(stringHolder != null)
         {
            DBUI.IDBForm.AddToolTip(checkedListBox_HDTVModes, stringHolder.tt_HDTVModes.Text);            

            // Only modes whose Enabled flag is set in Requested get an item, so the list can hold
            // any subset of the five, in this fixed order.
            if (sDeviceCRT.TroubleShootControls.Control.Requested.Force720p60TroubleShootEnabled == true)
            {
               // Item text is the trimmed add label, the mode token, the trimmed display manager
               // label and the video standard label, joined by single spaces. The token must stay
               // second for GetHDTVModeString.
               checkedListBox_HDTVModes.Items.Add(stringHolder.lblAdd.Text.Trim() + OneSpace_ + S_720P60 + OneSpace_ + stringHolder.lblInDispManager.Text.Trim() + OneSpace_ + stringHolder.lblNTSC.Text.Trim());
            }

            if (sDeviceCRT.TroubleShootControls.Control.Requested.Force1080i30TroubleShootEnabled == true)
            {
               checkedListBox_HDTVModes.Items.Add(stringHolder.lblAdd.Text.Trim() + OneSpace_ + S_1080I30 + OneSpace_ + stringHolder.lblInDispManager.Text.Trim() + OneSpace_ + stringHolder.lblNTSC.Text.Trim());
            }

            if (sDeviceCRT.TroubleShootControls.Control.Requested.Force720p50TroubleShootEnabled == true)
            {
               // The two 50/25 modes carry the PAL label; the other three carry the NTSC label.
               checkedListBox_HDTVModes.Items.Add(stringHolder.lblAdd.Text.Trim() + OneSpace_ + S_720P50 + OneSpace_ + stringHolder.lblInDispManager.Text.Trim() + OneSpace_ + stringHolder.lblPAL.Text.Trim());
            }

            if (sDeviceCRT.TroubleShootControls.Control.Requested.Force1080i25TroubleShootEnabled == true)
            {
               checkedListBox_HDTVModes.Items.Add(stringHolder.lblAdd.Text.Trim() + OneSpace_ + S_1080I25 + OneSpace_ + stringHolder.lblInDispManager.Text.Trim() + OneSpace_ + stringHolder.lblPAL.Text.Trim());
            }

            if (sDeviceCRT.TroubleShootControls.Control.Requested.Force1080p60TroubleShootEnabled == true)
            {
               checkedListBox_HDTVModes.Items.Add(stringHolder.lblAdd.Text.Trim() + OneSpace_ + S_1080P60 + OneSpace_ + stringHolder.lblInDispManager.Text.Trim() + OneSpace_ + stringHolder.lblNTSC.Text.Trim());
            }
         }
      }
   }
}
