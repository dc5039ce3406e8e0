/*
 * Implements a WinForms user control for a digital flat panel display device with two tools: a
 * checklist that turns forced HDTV troubleshooting modes on and off, and a list of standard,
 * custom and optimized formats that the user can add, remove or apply. Show caches the device
 * aspect state, fills the controls through PopulateUI and connects to the aspect. The two notify
 * callbacks refill the controls when values change. User actions change the cached SDeviceDFP2 or
 * the graphics adapter and caste, then write them back with Put or Apply. Hide and Dispose both go
 * through Reset, and every public entry point throws ObjectDisposedException once the control is
 * disposed.
 */
namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard {
  using System;
  using System.Drawing;
  using System.Windows.Forms;
  using Services = VELVIVEX.LOG.Foundation.Services;
  using HAspect = VELVIVEX.CLI.Foundation.HAspect;
  using IDeviceDFP2 = VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.IDeviceDFP2;
  using DeviceDFPHDTVWarningDialog = VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard.DeviceDFPHDTVWarningDialog;

  // This form shows Trouble Shooting capabilities for the device dfp.
  internal sealed partial class DeviceDFPTroubleShoot : System.Windows.Forms.UserControl, IDeviceDFP2Form, VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ICustomFormatValidator {
    /// <summary>
    /// Object name passed to every ObjectDisposedException this control throws.
    /// </summary>
    private const string FORM_NAME = "DeviceDFP2TroubleShoot";

    /// <summary>
    /// Callbacks bound to AspectValueChanges and AdapterValueUpdated in the constructor; being
    /// readonly, the same delegate instances stay in place for the control's whole lifetime.
    /// </summary>
    private readonly VELVIVEX.CLI.Foundation.NotifyCCAA dfpNotifyAspectValueChanges;
    private readonly VELVIVEX.CLI.Foundation.NotifyCCAA dfpNotifyAdapterValueUpdated;
    /// <summary>
    /// Arguments from the dashboard; Show replaces its iDBAspect with the aspect of the node being
    /// shown, and its stringHolder supplies every label text used to build and parse list items.
    /// </summary>
    private DB_DeviceDFP2ControlArgs args;
    /// <summary>
    /// Scratch mode reused by IsCustomFormatValid; each call overwrites all five fields before
    /// validating.
    /// </summary>
    private VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode dcms;
    /// <summary>
    /// Scratch mode that PopulateUI fills from the current display mode to test whether Add should
    /// be enabled.
    /// </summary>
    private VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomModeInfo customModeInfo;
    /// <summary>
    /// Display mode last read from the adapter by PopulateUI; Add and Apply use it as the base mode
    /// and refresh rate.
    /// </summary>
    private VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo currDFPMode;
    /// <summary>
    /// Cached device state that every handler reads and writes; Reset sets it to null, and Show
    /// reloads it from the aspect when it is null.
    /// </summary>
    private VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 sDeviceDFP2;
    /// <summary>
    /// Gate for AspectValueChanges and for the disconnect in Reset; while false, aspect change
    /// notifications are ignored.
    /// </summary>
    private bool showing;
    private bool disposed;

    /// <summary>
    /// Number of standard entries at the start of lbPreCustFormats; an entry at list index i maps
    /// to Requested format index i - numStandardModes. For example, with 3 standard entries, list
    /// index 4 is Requested format 1.
    /// </summary>
    private int numStandardModes;
    /// <summary>
    /// These tokens appear in the checklist and format list texts and are also searched for in
    /// those texts, so changing one changes both the display and the matching.
    /// </summary>
    private static readonly string S_720P60 = "720p60";
    private static readonly string S_720P50 = "720p50";
    private static readonly string S_1080I30 = "1080i30";
    private static readonly string S_1080I25 = "1080i25";
    private static readonly string S_1080P60 = "1080p60";
    /// <summary>
    /// Key of the "do not show again" flag for the HDTV force warning, stored under a path made
    /// from the aspect core name.
    /// </summary>
    private static readonly string DISMISSABLE_KEY = "DeviceDFP2HDTVFormatsWarning";
    /// <summary>
    /// Key of the "do not show again" flag for the custom format warning shown before adding a
    /// format.
    /// </summary>
    private static readonly string FORMAT_DISMISSABLE = "HDTVCustomFormatesWarning";

    private System.Windows.Forms.Label lblForceWarning;
    private System.Windows.Forms.GroupBox groupBoxTroubleshooting;
    private System.Windows.Forms.Label lblTitleWarning;
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.PictureBox pbWarning;
    private System.Windows.Forms.GroupBox groupBoxPreCustomFormats;
    private System.Windows.Forms.Label lblPreCustDes1;
    private System.Windows.Forms.Label lblPreCustDes2;
    private System.Windows.Forms.ListBox lbPreCustFormats;
    private System.Windows.Forms.Button btnAddFormat;
    private System.Windows.Forms.Button btnRemoveFormat;
    private System.Windows.Forms.Button btnApplyFormat;
    private System.Windows.Forms.GroupBox gpBoxDisconnected;
    private System.Windows.Forms.Label labelDisconnected;
    private System.Windows.Forms.CheckedListBox checkedListBox_HDTVModes;

    /// <summary>
    /// Initializes new instance of the <see cref="DeviceDFPTroubleShoot">TroubleShoot user control</see>.
    /// </summary>
    /// <param name="_args">Arguments for control.</param>
    internal DeviceDFPTroubleShoot(DB_DeviceDFP2ControlArgs _args) {
      // Builds the checklist from the Requested troubleshoot flags: one entry for each enabled
      // mode, always in the order 720p60, 720p50, 1080i30, 1080i25, 1080p60.
      InitializeComponent();

      args = _args;

      if (null != _args.iDBAspect) {
        sDeviceDFP2 = args.iDBAspect.SAspect as Shared.SDeviceDFP2;
      }

      // Lets a single click toggle an entry, so each click raises ItemCheck once.
      checkedListBox_HDTVModes.CheckOnClick = true;
      checkedListBox_HDTVModes.Items.Clear();
      // Each entry text is the lblAdd label, then the mode token, then the lblDispManager label;
      // GetHDTVModeString later extracts the token from the text between its first two spaces.
      if (sDeviceDFP2.TroubleShootControls.Control.Requested.Force720p60TroubleShootEnabled) {
        checkedListBox_HDTVModes.Items.Add(args.stringHolder.lblAdd.Text + S_720P60 + args.stringHolder.lblDispManager.Text);
      }
      if (sDeviceDFP2.TroubleShootControls.Control.Requested.Force720p50TroubleShootEnabled) {
        checkedListBox_HDTVModes.Items.Add(args.stringHolder.lblAdd.Text + S_720P50 + args.stringHolder.lblDispManager.Text);
      }
      if (sDeviceDFP2.TroubleShootControls.Control.Requested.Force1080i30TroubleShootEnabled) {
        checkedListBox_HDTVModes.Items.Add(args.stringHolder.lblAdd.Text + S_1080I30 + args.stringHolder.lblDispManager.Text);
      }
      if (sDeviceDFP2.TroubleShootControls.Control.Requested.Force1080i25TroubleShootEnabled) {
        checkedListBox_HDTVModes.Items.Add(args.stringHolder.lblAdd.Text + S_1080I25 + args.stringHolder.lblDispManager.Text);
      }
      if (sDeviceDFP2.TroubleShootControls.Control.Requested.Force1080p60TroubleShootEnabled) {
        checkedListBox_HDTVModes.Items.Add(args.stringHolder.lblAdd.Text + S_1080P60 + args.stringHolder.lblDispManager.Text);
      }

      dcms = new VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode();
      customModeInfo = new VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomModeInfo();

      // Only creates the callbacks here; DBAspectConnect in Show attaches the control to the
      // aspect.
      dfpNotifyAspectValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(AspectValueChanges);
      dfpNotifyAdapterValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(AdapterValueUpdated);

      showing = false;
      disposed = false;
      currDFPMode = new VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo();

      VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(btnAddFormat, args.stringHolder.lblAddButtonTooltip.Text);
      VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(btnApplyFormat, args.stringHolder.lblApplyFormatTooltip.Text);
      VELVIVEX.CLI.Component.Dashboard.Shared.DBUI.IDBForm.AddToolTip(btnRemoveFormat, args.stringHolder.lblRemoveButtonTooltip.Text);

      // The control fills its host and stays hidden until Show is called.
      this.Dock = DockStyle.Fill;
      base.Hide();
    }

    #region IDeviceDFPForm Members

    // Shows the dfp controls.
    public void Show(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeLeaf nodeToShow) {
      // Shows the control for the given tree node. It takes the aspect from the node's root, makes
      // the control visible, loads the device state if none is cached, fills the controls and then
      // connects to the aspect for change notifications.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      if (null == nodeToShow) { Services.ReportNullArgumentAndThrowException("nodeToShow"); }

      // Rebinding here lets the same control serve whichever node is shown; every later aspect
      // access goes through this value.
      args.iDBAspect = nodeToShow.Root.IDBAspect;

      base.Show();

      // A cached state kept from the constructor is reused; after Hide, Reset has cleared it, so
      // the state is read again from the aspect.
      if (null == sDeviceDFP2) {
        sDeviceDFP2 = args.iDBAspect.SAspect as VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2;
      }
        
      if (null != sDeviceDFP2) {
        PopulateUI(sDeviceDFP2);
      }

      // Connects after PopulateUI, so the controls are already filled when the first notification
      // arrives.
      DBAspectConnect(args.iDBAspect);
    }


    // Hides the dfp controls.
    public void Hide(VELVIVEX.CLI.Component.Dashboard.Shared.IDBTreeNodeLeaf nodeToHide) {
      // Hides the control; Reset clears the cached state so the next Show reloads it.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      if (null == nodeToHide) { Services.ReportNullArgumentAndThrowException("nodeToHide"); }

      Reset();
    }


    // Sets controls to their default values.
    public void SetToDefault() {
      // Restores the troubleshoot flags to their defaults and writes the aspect; any failure,
      // including a missing cached state, is only logged.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      try {
        // Only the troubleshoot controls are reset; custom formats are left as they are.
        sDeviceDFP2.TroubleShootControls.Control.Requested = sDeviceDFP2.TroubleShootControls.Control.Default;
        sDeviceDFP2.IAspect.Put(sDeviceDFP2);
      }
      catch (Exception ex) {
        Services.Exception(ex, "no defaults for you!");
      }
    }


    // Disposes the form.
    public void DisposeDFPForm() {
      // base.Dispose calls the Dispose(bool) override below, which sets disposed, so a second call
      // to this method throws.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      base.Dispose();
    }


    /// <summary>
    /// Validator used by the custom format dialog through ICustomFormatValidator and by PopulateUI;
    /// it returns false if the aspect rejects the mode or if any step throws.
    /// </summary>
    public bool IsCustomFormatValid(VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomModeInfo mode) {
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      bool validCustomFormat = false;

      try {
        // The uint fields are cast to int for DisplayCustomizedMode; for example, a CustomModeInfo
        // of 1280 by 720 at 60 gives dcms base and mode sizes of 1280 by 720 and refresh rate 60.
        dcms.baseModeWidth = (int)mode.BaseModeWidth;
        dcms.baseModeHeight = (int)mode.BaseModeHeight;
        dcms.modeWidth = (int)mode.ModeWidth;
        dcms.modeHeight = (int)mode.ModeHeight;
        dcms.RefreshRate = (int)mode.RefreshRate;
        validCustomFormat = (args.iDBAspect.SAspect.IAspect as IDeviceDFP2).IsDFPCustomizedModeValid(dcms);
      }
      catch (Exception ex) {
        VELVIVEX.LOG.Foundation.Services.Exception(ex);
      }

      return validCustomFormat;
    }


    /// <summary>
    ///	Notifies that control values changes occurs so UI can be refreshed.
    /// </summary>
    /// <param name="newSCCAA">New value.</param>
    public void AspectValueChanges(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA) {
      // Aspect change callback; it does nothing unless showing is true, and a value that is not an
      // SDeviceDFP2 is logged and ignored.
      VELVIVEX.CLI.Foundation.SAspect spect = newSCCAA as VELVIVEX.CLI.Foundation.SAspect;

      if (showing) {
        if (disposed) {
          throw new System.ObjectDisposedException(FORM_NAME);
        }

        try {
          VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s = spect as VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2;
          if (null == s) {
            Services.LogError("Invalid SDeviceDFP2");
          }
          else {
            // The controls are refilled only for a newer value, but the new value is cached and
            // stored back in the aspect either way.
            if (s.IsNewerThan(sDeviceDFP2)) {
              PopulateUI(s);
            }

            // Keeps the cache and args.iDBAspect.SAspect pointing at the same object, which later
            // Put calls rely on.
            sDeviceDFP2 = s;
            args.iDBAspect.SAspect = sDeviceDFP2;
          }
        }
        catch (Exception ex) {
          const string message = "Failed to update device DFP attributes page with the new aspect value changes";
          Services.Exception(ex, message);
        }
      }
    }


    /// <summary>
    ///	Notifies that control values changes occurs so UI can be refreshed.
    /// </summary>
    /// <param name="newSCCAA">New value.</param>
    public void AdapterValueUpdated(VELVIVEX.CLI.Foundation.INamed sender, VELVIVEX.CLI.Foundation.SCCAA newSCCAA) {
      // Adapter change callback; it refills the controls from the cached state, because values
      // such as the current display mode are read from the adapter during PopulateUI.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      try {
        if (null != sDeviceDFP2) {
          PopulateUI(sDeviceDFP2);
        }
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }

    #endregion




    /// <summary>
    /// Attempts to populate the device dfp form based on the device information of the given device.
    /// </summary>
    /// <param name="s">Display device object to populates UI with.</param>
    private void PopulateUI(VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s) {
      // Fills every control from the given state. When the display is connected, it sets the
      // checklist from the Requested flags and rebuilds the format list with standard entries
      // first, then Requested formats. It then decides whether Add is allowed. When disconnected,
      // it covers the page with the disconnected box and disables the inputs. Any exception is
      // logged and leaves the controls partly updated.
      if (disposed) {
        throw new System.ObjectDisposedException(FORM_NAME);
      }

      try {
        VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot fso = s.TroubleShootControls.Control.Requested;

        // Apply and Remove start disabled and are enabled again only by a list selection.
        btnApplyFormat.Enabled = false;
        btnRemoveFormat.Enabled = false;

        // Any display state other than Connected takes the disconnected branch.
        if (VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared.DeviceProperty2State.Connected == s.DeviceInfo.DisplayState) {
          ShowDisconnectedGroupBox(false);

          checkedListBox_HDTVModes.Enabled = true;

          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType = 
            VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED;

          // The handler is detached while check states are set in code, so SetItemCheckState does
          // not show the warning dialog or write the aspect again.
          checkedListBox_HDTVModes.ItemCheck -= new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);

          // Have to set this manually for modes currently selected
          for (int cnt = 0; cnt < checkedListBox_HDTVModes.Items.Count; ++cnt) {
            string name = checkedListBox_HDTVModes.Items[cnt].ToString();
            string hdtvmode = GetHDTVModeString(name);
            // Modes are matched by their token text, so an entry whose token matches no case keeps
            // its current check state.
            switch (hdtvmode) {
              case "720p60":
                checkedListBox_HDTVModes.SetItemCheckState(cnt, (fso.Force720p60TroubleShoot) ? CheckState.Checked : CheckState.Unchecked);
                break;
              case "1080i30":
                checkedListBox_HDTVModes.SetItemCheckState(cnt, (fso.Force1080i30TroubleShoot) ? CheckState.Checked : CheckState.Unchecked);
                break;
              case "1080p60":
                checkedListBox_HDTVModes.SetItemCheckState(cnt, (fso.Force1080p60TroubleShoot) ? CheckState.Checked : CheckState.Unchecked);
                break;
              case "720p50":
                checkedListBox_HDTVModes.SetItemCheckState(cnt, (fso.Force720p50TroubleShoot) ? CheckState.Checked : CheckState.Unchecked);
                break;
              case "1080i25":
                checkedListBox_HDTVModes.SetItemCheckState(cnt, (fso.Force1080i25TroubleShoot) ? CheckState.Checked : CheckState.Unchecked);
                break;
              default:
                break;
            }
          }
          
          checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);


          // Three cases: visible and active fills the list; not visible hides the group; visible
          // but inactive shows the group empty and disabled.
          if (s.CustomFormats.VisibleToPRIRETIA && s.CustomFormats.Active) {
            lbPreCustFormats.Enabled = true;
            groupBoxPreCustomFormats.Enabled = true;
            if (!groupBoxPreCustomFormats.Visible) {
              groupBoxPreCustomFormats.Visible = true;
            }

            // Reads the mode currently on the display; if the adapter cannot be reached, a default
            // ModeInfo comes back and GetModeType gives NOT_SUPPORTED.
            currDFPMode = GetCurrentDFPMode(s);
            modeType = GetModeType(s, currDFPMode.XRes, currDFPMode.YRes, currDFPMode.RefreshRate);

            lbPreCustFormats.BeginUpdate();
            lbPreCustFormats.Items.Clear();
            // Sets numStandardModes to the number of entries added here, so the Requested formats
            // that follow line up with it.
            AddStandardModesToTable(s, ref numStandardModes);

            // Requested formats are listed in order; ModeToListString throws for an unsupported
            // base mode, which ends the fill and is logged below.
            for (int i = 0; i < s.CustomFormats.Control.Requested.Count; ++i) {
              VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode mode =
                s.CustomFormats.Control.Requested.GetFormatAt(i);

              lbPreCustFormats.Items.Add(ModeToListString(mode));

            }
            lbPreCustFormats.EndUpdate();

            // Add is allowed only when the current mode is one of the recognised HDTV modes other
            // than 1080p60.
            btnAddFormat.Enabled = (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED != modeType) &&
              (!(VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60 == modeType));
            if (btnAddFormat.Enabled) {
              // Base and target are both set to the current size, so the aspect is asked whether
              // the unchanged current mode can be customised.
              customModeInfo.ModeWidth = customModeInfo.BaseModeWidth = (uint)currDFPMode.XRes;
              customModeInfo.ModeHeight = customModeInfo.BaseModeHeight = (uint)currDFPMode.YRes;
              customModeInfo.RefreshRate = (uint)currDFPMode.RefreshRate;
              btnAddFormat.Enabled = IsCustomFormatValid(customModeInfo);
            }
            // Add is also disabled when the current mode's force flag is enabled and off in
            // Requested but still on in Current.
            if (btnAddFormat.Enabled) {
              bool HDTVTS1 = (
                VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p60 == modeType) &&
              fso.Force720p60TroubleShootEnabled &&
              !fso.Force720p60TroubleShoot &&
              s.TroubleShootControls.Control.Current.Force720p60TroubleShoot
              ;
              bool HDTVTS2 = (
                VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p50 == modeType) &&
              fso.Force720p50TroubleShootEnabled &&
              !fso.Force720p50TroubleShoot &&
              s.TroubleShootControls.Control.Current.Force720p50TroubleShoot
              ;
              bool HDTVTS3 = (
                VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i30 == modeType) &&
              fso.Force1080i30TroubleShootEnabled &&
              !fso.Force1080i30TroubleShoot &&
              s.TroubleShootControls.Control.Current.Force1080i30TroubleShoot
              ;
              bool HDTVTS4 = (
                VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i25 == modeType) &&
              fso.Force1080i25TroubleShootEnabled &&
              !fso.Force1080i25TroubleShoot &&
              s.TroubleShootControls.Control.Current.Force1080i25TroubleShoot
              ;
              bool HDTVTS5 = (
                VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60 == modeType) &&
              fso.Force1080p60TroubleShootEnabled &&
              !fso.Force1080p60TroubleShoot &&
              s.TroubleShootControls.Control.Current.Force1080p60TroubleShoot
              ;
              if (HDTVTS1 || HDTVTS2 || HDTVTS3 || HDTVTS4 || HDTVTS5) {
                btnAddFormat.Enabled = false;
              }
            }

          }
          else if (!s.CustomFormats.VisibleToPRIRETIA) {
            // Custom formats are not offered for this device, so the whole group is removed from
            // view.
            groupBoxPreCustomFormats.Enabled = false;
            groupBoxPreCustomFormats.Visible = false;
          }
          else if (!s.CustomFormats.Active) {
            // Clears the list so no stale entries stay visible while the group is shown disabled.
            lbPreCustFormats.Items.Clear();
            groupBoxPreCustomFormats.Enabled = false;
            groupBoxPreCustomFormats.Visible = true;
          }
        }
        else {
          // The disconnected box covers the page; the inputs are also disabled so they cannot be
          // reached.
          ShowDisconnectedGroupBox(true);

          checkedListBox_HDTVModes.Enabled = false;
          btnAddFormat.Enabled = false;
          btnRemoveFormat.Enabled = false;
          lbPreCustFormats.Enabled = false;
        }
      }
      catch (Exception e) {
        string message = "PopulateUI failed to well .. populate";
        Services.Exception(e, message);
      }

    }


    /// <summary>
    /// Hides the form and disconnects it from the aspect.
    /// </summary>
    private void Reset() {
      // Hides the control and drops the cached state; it disconnects from the aspect only when
      // showing is set.
      base.Hide();

      sDeviceDFP2 = null;

      VELVIVEX.CLI.Component.Dashboard.Shared.IDBAspect iDBAspect = args.iDBAspect;

      if (showing) {
        DBAspectDisconnect(iDBAspect);
      }
    }

    /// <summary>
    /// Shows or hides the box that reports the display as disconnected; errors are logged.
    /// </summary>
    private void ShowDisconnectedGroupBox(bool bShow) {
      try {
        if (bShow == false) {
          gpBoxDisconnected.Visible = false;          
        }
        else {
          // Placed at the origin and brought to the front so it sits over the other group boxes.
          gpBoxDisconnected.Location = new System.Drawing.Point(0, 0);
          gpBoxDisconnected.BringToFront();
          gpBoxDisconnected.Visible = true;          
        }
      }
      catch (Exception e) {
        Services.Exception(e);
      }
    }

    // Adds the supported standard base modes to the table.
    private void AddStandardModesToTable(Shared.SDeviceDFP2 s, ref int numStdModes) {
      // Adds one list entry for each supported custom base format and counts them into
      // numStdModes.
      try {
        // The count is reset first, so if an exception stops the loop it equals the number of
        // entries actually added.
        numStdModes = 0;
        for (int i = 0; i < s.CustomFormats.SupportedCustomBaseFormats.Count; i++) {
          VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode mode = 
            s.CustomFormats.SupportedCustomBaseFormats[i];

          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType = 
            GetModeType(s, mode.baseModeWidth, mode.baseModeHeight, mode.RefreshRate);

          lbPreCustFormats.Items.Add(ModeToListString(mode));
          numStdModes += 1;
        }
      }
      catch (Exception e) {
        Services.Exception(e);
      }
    }


    /// <summary>
    /// Looks up the state of the adapter that drives this display through the caste interface,
    /// using ActualAdapterIndex; it returns null if any step throws.
    /// </summary>
    private VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter 
    GetSGraphicsAdapter(VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s) {
      VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sAdapter = null;
      try {
        VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste iCaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste 
          as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
        sAdapter = iCaste.GetSAdapter(s.DeviceInfo.ActualAdapterIndex) 
          as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
      }
      catch (Exception e) {
        Services.Exception(e);
      }

      return sAdapter;
    }


    /// <summary>
    /// Returns the adapter's current display mode, or a new default ModeInfo when the lookup fails;
    /// a null adapter throws here and is caught.
    /// </summary>
    private VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo GetCurrentDFPMode(Shared.SDeviceDFP2 s) {
      VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo dfpMode = new VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo();
      try {
        dfpMode = GetSGraphicsAdapter(s).DisplaysManagerInfo.Mode.Control.Current;
      }
      catch (Exception e) {
        Services.Exception(e);
      }

      return dfpMode;
    }


    /// <summary>
    /// Runs when the user toggles a forced HDTV mode. Turning one on shows a warning unless it was
    /// dismissed before. The new flag is then written to Requested, saved with Put and copied to
    /// Client.
    /// </summary>
    private void checkedListBoxHDTVModes_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e) {
      try {
        bool proceed = true;

        // If switching to on then show dialog
        if (CheckState.Checked == e.NewValue) {
          // The dismiss flag is stored under a path made only of the aspect core name.
          string[] regPath = new string[1];
          regPath[0] = args.iDBAspect.SAspect.CoreName;

          // ReadDismissable returns true once the user has asked to hide the warning, and the
          // dialog is then skipped.
          if (false == Services.ReadDismissable(regPath, DISMISSABLE_KEY)) {
            DeviceDFPHDTVWarningDialog warningDialog = new DeviceDFPHDTVWarningDialog();
            DialogResult dr = warningDialog.ShowDialog();

            if (DialogResult.Yes == dr) {
              proceed = true;

              // The flag is saved only when the user confirmed and ticked hide, so a No answer
              // never suppresses later warnings.
              if (warningDialog.HideMessage) {
                VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(regPath, DISMISSABLE_KEY, warningDialog.HideMessage);
              }
            } else if (DialogResult.No == dr) {
              // A No answer reverts the check through e.NewValue and skips the write.
              proceed = false;
              e.NewValue = CheckState.Unchecked;
            }
          }
          else {
            proceed = true;
          }
        }

        if (true == proceed) {
          // The Requested flags are copied, changed and assigned back below before Put.
          VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared.TroubleShoot fso = sDeviceDFP2.TroubleShootControls.Control.Requested;

          string name = checkedListBox_HDTVModes.Items[e.Index].ToString();
          string hdtvmode = GetHDTVModeString(name);
          switch (hdtvmode) {
            case "720p60":
              // ItemCheck is raised before the state changes, so the old state is read here and
              // inverted; for example, an unchecked entry being checked reads Unchecked and sets
              // the flag to true.
              fso.Force720p60TroubleShoot = (CheckState.Checked != checkedListBox_HDTVModes.GetItemCheckState(e.Index));
              break;
            case "1080i30":
              fso.Force1080i30TroubleShoot = (CheckState.Checked != checkedListBox_HDTVModes.GetItemCheckState(e.Index));
              break;
            case "1080p60":
              fso.Force1080p60TroubleShoot = (CheckState.Checked != checkedListBox_HDTVModes.GetItemCheckState(e.Index));
              break;
            case "720p50":
              fso.Force720p50TroubleShoot = (CheckState.Checked != checkedListBox_HDTVModes.GetItemCheckState(e.Index));
              break;
            case "1080i25":
              fso.Force1080i25TroubleShoot = (CheckState.Checked != checkedListBox_HDTVModes.GetItemCheckState(e.Index));
              break;
            default:
              break;
          }

          // Write order: Requested is set, the aspect is saved, then Client is set to match
          // Requested.
          sDeviceDFP2.TroubleShootControls.Control.Requested = fso;
          sDeviceDFP2.IAspect.Put(sDeviceDFP2);
          sDeviceDFP2.TroubleShootControls.Control.Client = sDeviceDFP2.TroubleShootControls.Control.Requested;
          
        }
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }

    /// <summary>
    /// Opens the custom format dialog for the current display mode and adds the accepted format.
    /// Underscan is turned off while the dialog is open and restored afterwards, whichever way the
    /// dialog closes.
    /// </summary>
    private void btnAddFormat_Click(object sender, System.EventArgs e) {
      bool doRestoreUnderscan = false;
      try {
        VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s = sDeviceDFP2;

        // At the maximum count only the warning is shown and no dialog opens.
        if (s.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES == s.CustomFormats.Control.Requested.Count) {
          // Show warning that max number of formats are added.
          MessageBox.Show(null, args.stringHolder.lblAddModeWarning.Text, args.stringHolder.lblTroubleShoot.Text, MessageBoxButtons.OK, 
            MessageBoxIcon.Asterisk);
        }
        else {
          // Create the display mode that should be at least suggested for the current display mode.
          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType = 
            GetModeType(s, currDFPMode.XRes, currDFPMode.YRes, currDFPMode.RefreshRate);

          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogArgs CFD_args
            = new VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogArgs(args.RegistryPrefixes[0]);

          // The minimum size offered by the dialog depends on the HDTV family of the current mode:
          // 720p, 1080i or 1080p.
          if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p60 == modeType) {
            CFD_args.MinWidth = (uint)s.CustomFormats.MIN_WIDTH_720p;
            CFD_args.MinHeight = (uint)s.CustomFormats.MIN_HEIGHT_720p;
          } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p50 == modeType) {
            CFD_args.MinWidth = (uint)s.CustomFormats.MIN_WIDTH_720p;
            CFD_args.MinHeight = (uint)s.CustomFormats.MIN_HEIGHT_720p;
          } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i30 == modeType) {
            CFD_args.MinWidth = (uint)s.CustomFormats.MIN_WIDTH_1080i;
            CFD_args.MinHeight = (uint)s.CustomFormats.MIN_HEIGHT_1080i;
          } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i25 == modeType) {
            CFD_args.MinWidth = (uint)s.CustomFormats.MIN_WIDTH_1080i;
            CFD_args.MinHeight = (uint)s.CustomFormats.MIN_HEIGHT_1080i;
          } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60 == modeType) {
            CFD_args.MinWidth = (uint)s.CustomFormats.MIN_WIDTH_1080p;
            CFD_args.MinHeight = (uint)s.CustomFormats.MIN_HEIGHT_1080p;
          } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED == modeType) {
            // Returns before underscan is changed, so nothing needs to be restored.
            VELVIVEX.LOG.Foundation.Services.LogError("Attempting to add a custom mode in a non-supported base mode");
            return;
          }

          CFD_args.CurrentMode = currDFPMode;
          CFD_args.CurrentModeType = modeType;
          // The dialog validates candidate sizes through IsCustomFormatValid on this control.
          CFD_args.iCustomFormatValidator = this;
          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ICustomFormatSelectionDialog dlg = 
            VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogFactory.NewICustomFormatSelectionDialog(CFD_args);

          (args.iDBAspect.SAspect.IAspect as IDeviceDFP2).DisableUnderscanIfNeeded(ref doRestoreUnderscan);

          // Underscan was disabled just above, so both branches below restore it when
          // doRestoreUnderscan was set.
          if (DialogResult.OK == dlg.ShowFormatSelectionDialog()) {
            VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomModeInfo cmi = dlg.GetAcceptedCustomFormat();

            VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode modeToAdd =
              new VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode();

            // Only the size comes from the dialog; the base size and refresh rate stay those of
            // the current display mode.
            modeToAdd.baseModeHeight = currDFPMode.YRes;
            modeToAdd.baseModeWidth = currDFPMode.XRes;
            modeToAdd.modeHeight = (int)cmi.ModeHeight;
            modeToAdd.modeWidth = (int)cmi.ModeWidth;
            modeToAdd.RefreshRate = currDFPMode.RefreshRate;

            // Underscan is restored before the format is saved.
            if (doRestoreUnderscan) {
              (args.iDBAspect.SAspect.IAspect as IDeviceDFP2).RestoreUnderscan();
            }

            // A mode whose list text already appears is not added again, so two formats with the
            // same text cannot both be stored.
            if (!lbPreCustomFormatsContainsMode(modeToAdd)) {
              this.EventProcessAddCustomFormat(modeToAdd);
            }
          }
          else {
            if (doRestoreUnderscan) {
              (args.iDBAspect.SAspect.IAspect as IDeviceDFP2).RestoreUnderscan();
            }
          }
        }
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }

    /// <summary>
    /// Removes the selected Requested format; standard entries, which sit below numStandardModes,
    /// cannot be removed.
    /// </summary>
    private void btnRemoveFormat_Click(object sender, System.EventArgs e) {
      try {
        int index = lbPreCustFormats.SelectedIndex;

        // For example, with 3 standard entries and a selected index of 5, Requested format 2 is
        // removed.
        if (0 <= index && numStandardModes <= index && index < lbPreCustFormats.Items.Count) {
          this.EventProcessRemoveCustomFormat(index - this.numStandardModes);
        }
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }


    /// <summary>
    /// Applies the selected entry as the adapter display mode. Standard entries are rebuilt from
    /// the HDTV constants, while custom and optimized entries use the matching format from Current.
    /// </summary>
    private void btnApplyFormat_Click(object sender, System.EventArgs e) {
      try {
        int index = lbPreCustFormats.SelectedIndex;

        if (0 <= index && index < lbPreCustFormats.Items.Count) {
          VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s = sDeviceDFP2;
          // Begins from the current mode and then overwrites size and refresh rate.
          VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo modeInfo = currDFPMode;
          bool applyModeInfo = false;

          // Apply standard mode ...
          if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblStandard.Text)) {
            // Tokens are tested in order and the first one found in the text wins.
            if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(S_720P60)) {
              modeInfo.XRes = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
              modeInfo.YRes = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
              modeInfo.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p60;
              applyModeInfo = true;
            }
            else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(S_720P50)) {
              modeInfo.XRes = s.CustomFormats.VALID_BASE_MODE_WIDTH_720p;
              modeInfo.YRes = s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p;
              modeInfo.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_720p50;
              applyModeInfo = true;
            }
            else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(S_1080I30)) {
              modeInfo.XRes = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
              modeInfo.YRes = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
              modeInfo.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i30;
              applyModeInfo = true;
            }
            else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(S_1080I25)) {
              modeInfo.XRes = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i;
              modeInfo.YRes = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i;
              modeInfo.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080i25;
              applyModeInfo = true;
            }
            else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(S_1080P60)) {
              modeInfo.XRes = s.CustomFormats.VALID_BASE_MODE_WIDTH_1080p;
              modeInfo.YRes = s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080p;
              modeInfo.RefreshRate = s.CustomFormats.VALID_REFRESH_RATE_1080p60;
              applyModeInfo = true;
            }
            else {
              VELVIVEX.LOG.Foundation.Services.LogError("The mode to apply is standard, but it is not a 720p60 or 720p50 or 1080i30 or 1080i25 or 1080p60 mode!");
            }
          } 
          // Apply custom or optimized mode ...
          else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblCustom.Text) ||
            0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblOptimized.Text)) {
            // Get to which format it corresponds ...
            int formatListIndex = index - this.numStandardModes;
            // Maps the list index to a Requested index and applies the format only if Current also
            // contains it, using Current's copy.
            if (0 <= formatListIndex && formatListIndex < s.CustomFormats.Control.Requested.Count) {
              int currentIndex = 0;
              // ContainsFormat sets currentIndex to the position of the format in Current.
              if (s.CustomFormats.Control.Current.ContainsFormat(s.CustomFormats.Control.Requested.GetFormatAt(formatListIndex), ref currentIndex)) {
                VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode mode =
                  s.CustomFormats.Control.Current.GetFormatAt(currentIndex);
                modeInfo.XRes = mode.modeWidth;
                modeInfo.YRes = mode.modeHeight;
                modeInfo.RefreshRate = mode.RefreshRate;
                applyModeInfo = true;
              }
            }
          }

          // Nothing is applied when no branch recognised the entry.
          if (applyModeInfo) {
            this.EventProcessApplyFormat(modeInfo);
          }
        }
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }
 
    
    /// <summary>
    /// Enables Apply and Remove to suit the selection. Standard entries can only be applied. Custom
    /// and optimized entries can be removed only when there are at least two non-standard entries
    /// sharing the same prefix and the format is not flagged by bit 2.
    /// </summary>
    private void lbPreCustFormats_SelectedIndexChanged(object sender, System.EventArgs e) {
      btnApplyFormat.Enabled = false;
      btnRemoveFormat.Enabled = false;

      int index = lbPreCustFormats.SelectedIndex;
      if (index < 0) {
        return;
      }

      string name = null;
      // Standard entries are recognised by the label text inside the item.
      if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblStandard.Text)) {
        btnApplyFormat.Enabled = true;
        btnRemoveFormat.Enabled = false;
      }
      else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblCustom.Text)) {
        btnApplyFormat.Enabled = true;
        // The name is the text before the type label, which is the base mode token followed by a
        // space.
        name = ((string)lbPreCustFormats.Items[index]).Substring(0, ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblCustom.Text));
      }
      else if (0 <= ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblOptimized.Text)) {
        btnApplyFormat.Enabled = true;
        name = ((string)lbPreCustFormats.Items[index]).Substring(0, ((string)lbPreCustFormats.Items[index]).IndexOf(args.stringHolder.lblOptimized.Text));
      }

      if (null != name) {
        // Disable Remove button if only one of these types (so it can't be removed), otherwise enable Remove button ...
        int count = 0;
        // Counts non-standard entries that contain the same base mode prefix, including the
        // selected one.
        foreach (object lbitem in lbPreCustFormats.Items) {
          string lbname = (string)lbitem;
          if ((lbname.IndexOf(name) >= 0) && (lbname.IndexOf(args.stringHolder.lblStandard.Text) < 0)) {
            count++;
          }
        }
        // Uses the same list index to Requested index mapping as Remove and Apply.
        VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode mode =
          this.sDeviceDFP2.CustomFormats.Control.Requested.GetFormatAt(index - this.numStandardModes);
        // When bit value 2 is set in ModeFlag, Remove keeps the disabled state set at the top.
        if (2u != (mode.ModeFlag & 2u)) {
          btnRemoveFormat.Enabled = (count < 2) ? false : true;
        }
      }

    }

    // Adds the mode to the requested custom formats
    private void EventProcessAddCustomFormat(VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode modeToAdd) {
      // Shows the custom format warning unless it was dismissed before, then adds the mode if
      // there is room, saves the aspect and copies Requested into Client. A format is never added
      // once the maximum count is reached.
      if (null != sDeviceDFP2) {
        string[] regPath = { args.iDBAspect.SAspect.CoreName };
        // The dismiss flag is written only on OK, using the dialog's HideMessage value.
        if (false == Services.ReadDismissable(regPath, FORMAT_DISMISSABLE)) {
          VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ICustomFormatSelectionWarningDialog warningDialog =
            VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.CustomFormatSelectionDialogFactory.NewICustomFormatSelectionWarningDialog();

          if (DialogResult.OK == warningDialog.ShowFormatSelectionWarningDialog()) {
            VELVIVEX.LOG.Foundation.Private.Settings.WriteDismissable(regPath, FORMAT_DISMISSABLE, warningDialog.HideMessage);
          }
        }

        // The count is checked again here, not only in the Add click handler.
        if (sDeviceDFP2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES > sDeviceDFP2.CustomFormats.Control.Requested.Count) {
          // Add mode
          sDeviceDFP2.CustomFormats.Control.Requested.AddFormat(modeToAdd);

          // Save modes ...
          sDeviceDFP2.IAspect.Put(sDeviceDFP2);
          
          // update client
          sDeviceDFP2.CustomFormats.Control.Client.Copy(sDeviceDFP2.CustomFormats.Control.Requested); 

          // Warns as soon as this add fills the last free slot.
          if (sDeviceDFP2.CustomFormats.MAX_ALLOWED_CUSTOMIZED_MODES == sDeviceDFP2.CustomFormats.Control.Requested.Count) {
            // Show warning that max number of formats are added.
            MessageBox.Show(null, args.stringHolder.lblAddModeWarning.Text, args.stringHolder.lblTroubleShoot.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
        }
      }
    }

    /// <summary>
    /// Removes one Requested format by its index, saves the aspect and copies Requested into
    /// Client; out of range indexes are ignored.
    /// </summary>
    private void EventProcessRemoveCustomFormat(int index) {
      if (null != sDeviceDFP2 && 0 <= index && index < sDeviceDFP2.CustomFormats.Control.Requested.Count) {
        // Remove mode ...
        sDeviceDFP2.CustomFormats.Control.Requested.RemoveFormatAt(index);

        // Save modes ...
        sDeviceDFP2.IAspect.Put(sDeviceDFP2);
        sDeviceDFP2.CustomFormats.Control.Client.Copy(sDeviceDFP2.CustomFormats.Control.Requested); 
      }
    }

    /// <summary>
    /// Sets the given mode on the adapter and saves it, allows panning if it was off, asks for a
    /// refresh of each adapter in the caste, then applies the desktop as a restorable change. Any
    /// failure is logged.
    /// </summary>
    private void EventProcessApplyFormat(VELVIVEX.CLI.Caste.Graphics.Shared.ModeInfo modeToApply) {
      try {
        VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sadapter = GetSGraphicsAdapter(sDeviceDFP2);
        VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste scaste = args.iDBAspect.Adapter.Caste.SCaste as 
          VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsCaste;
        VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste icaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as 
          VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;

        // Set DFP modeInfo ...
        sadapter.DisplaysManagerInfo.Mode.Control.Client = modeToApply;
        // Client and Requested both hold the new mode before the adapter is saved.
        sadapter.DisplaysManagerInfo.Mode.Control.Requested = sadapter.DisplaysManagerInfo.Mode.Control.Client;
        sadapter.IAdapter.Put(sadapter);

        // Set the Panning mode if needed ...
        if (VELVIVEX.CLI.Caste.Graphics.Shared.PanningMode.No_Panning == scaste.DisplaysOptionsInfo.PanningMode.Control.Requested) {
          // Panning is switched on only when it was No_Panning, and the caste is saved only in
          // that case.
          scaste.DisplaysOptionsInfo.PanningMode.Control.Requested = VELVIVEX.CLI.Caste.Graphics.Shared.PanningMode.Allow_Panning;
          scaste.ICaste.Put(scaste);
        }

        // Request to refresh other adapters to force mode change if necessary ...
        foreach (VELVIVEX.CLI.Foundation.HAdapter ha in args.iDBAspect.Adapter.Caste.AdapterList) {
          // Each adapter in the caste is queued for refresh, not just this one.
          icaste.RequestRefreshAdapterLater(ha.SAdapter.Index);
        }

        // Apply desktop ...
        scaste.IComponent.Apply(VELVIVEX.CLI.Foundation.ApplyType.Restorable);
      }
      catch (Exception ex) {
        Services.Exception(ex);
      }
    }

    /// <summary>
    /// Checks whether the mode's list text equals an existing entry; the compare is by string only.
    /// </summary>
    private bool lbPreCustomFormatsContainsMode(VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode modeInfo) {
      string modeAsString = ModeToListString(modeInfo);
      bool found = false;
      for (int i = 0; i < this.lbPreCustFormats.Items.Count; ++i) {
        if (((string)this.lbPreCustFormats.Items[i]).Equals(modeAsString)) {
          found = true;
          break;
        }
      }

      return found;
    }

    // Returns a DisplayCustomizedMode as string.
    private string ModeToListString(VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode modeInfo) {
      // Formats a mode as the base token, a space, the type label, then the size and refresh rate.
      // For example, a base that matches the 720p60 constants with a 1200 x 660 target at rate 60
      // gives "720p60 " + custom label + " ( 1200 x 660 @ 60" + Hz label + " )".
      VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s = sDeviceDFP2;

      // Get Current format type (720p60, or 720p50, or 1080i30, or 1080i25, or 1080p60) - Not Supported, otherwise.
      VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType = 
        GetModeType(s, modeInfo.baseModeWidth, modeInfo.baseModeHeight, modeInfo.RefreshRate);
      VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType2 = 
        GetModeType(s, modeInfo.modeWidth, modeInfo.modeHeight, modeInfo.RefreshRate);

      string baseMode = "";
      string mode = "";

      // Throws for a base that is none of the five HDTV modes; callers catch it and log it.
      if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED == modeType) {
        throw new Exception("Invalid base mode!");
      }

      if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p60 == modeType) {
        baseMode = S_720P60;
      } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p50 == modeType) {
        baseMode = S_720P50;
      } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i30 == modeType) {
        baseMode = S_1080I30;
      } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i25 == modeType) {
        baseMode = S_1080I25;
      } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60 == modeType) {
        baseMode = S_1080P60;
      }

      // Determine if new mode is standard, custom or optimized ...

      // if mode is 720p or 1080i or 1080p - set standard/supported
      if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p60 == modeType2 || VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p50 == modeType2 || VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i30 == modeType2 || VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i25 == modeType2 || VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60 == modeType2) {
        // A target equal to any HDTV mode, with its own refresh rate, is labelled standard;
        // otherwise optimized or custom.
        mode = args.stringHolder.lblStandard.Text;
      }
      // if mode is not a standard one - set custom/optimized
      else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED == modeType2 && IsOptimizedMode(s, modeInfo)) {
        mode = args.stringHolder.lblOptimized.Text;
      } else if (VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED == modeType2) {
        mode = args.stringHolder.lblCustom.Text;
      }

      // Both halves are separated by a space, which SelectedIndexChanged relies on when it
      // extracts the name before the type label.
      string customFormatModeToAdd = baseMode + " " + mode;
      string item = customFormatModeToAdd + " ( " + modeInfo.modeWidth.ToString() + " x " +
        modeInfo.modeHeight.ToString() + " @ " + modeInfo.RefreshRate.ToString() + args.stringHolder.lblHz.Text + " )";

      return item;
    }

    // Verifies if the given mode is the same as in the Optimized Mode
    private bool IsOptimizedMode(VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s,
      VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode modeInfo) {
        
      // Returns true when base size, target size and refresh rate all match one of four optimized
      // combinations: 720p at the 60 or 50 rate, or 1080i at the 30 or 25 rate.
      bool is720pOptimized =
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == modeInfo.modeWidth) &&
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == modeInfo.modeHeight) &&
        (s.CustomFormats.VALID_REFRESH_RATE_720p60 == modeInfo.RefreshRate) &&
        (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == modeInfo.baseModeWidth) &&
        (s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == modeInfo.baseModeHeight);
      bool is720pOptimized50 =
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_720p == modeInfo.modeWidth) &&
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_720p == modeInfo.modeHeight) &&
        (s.CustomFormats.VALID_REFRESH_RATE_720p50 == modeInfo.RefreshRate) &&
        (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == modeInfo.baseModeWidth) &&
        (s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == modeInfo.baseModeHeight);

      bool is1080iOptimized =
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == modeInfo.modeWidth) &&
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == modeInfo.modeHeight) &&
        (s.CustomFormats.VALID_REFRESH_RATE_1080i30 == modeInfo.RefreshRate) &&
        (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == modeInfo.baseModeWidth) &&
        (s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == modeInfo.baseModeHeight);

      bool is1080iOptimized25 =
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_WIDTH_1080i == modeInfo.modeWidth) &&
        (s.CustomFormats.VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i == modeInfo.modeHeight) &&
        (s.CustomFormats.VALID_REFRESH_RATE_1080i25 == modeInfo.RefreshRate) &&
        (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == modeInfo.baseModeWidth) &&
        (s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == modeInfo.baseModeHeight);

      return is720pOptimized || is720pOptimized50 || is1080iOptimized || is1080iOptimized25;
    }

    /// <summary>
    /// Classifies a size and refresh rate as one of five HDTV modes by comparing them against the
    /// device constants; the first match wins, and anything else is NOT_SUPPORTED.
    /// </summary>
    private VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType
    GetModeType(VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Shared.SDeviceDFP2 s, int xRes, int YRes, int RefreshRate) {
      VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED;

      if (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == xRes && s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == YRes && s.CustomFormats.VALID_REFRESH_RATE_720p60 == RefreshRate) {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p60;
      } else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_720p == xRes && s.CustomFormats.VALID_BASE_MODE_HEIGHT_720p == YRes && s.CustomFormats.VALID_REFRESH_RATE_720p50 == RefreshRate) {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_720p50;
      } else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == xRes && s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == YRes && s.CustomFormats.VALID_REFRESH_RATE_1080i30 == RefreshRate) {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i30;
      } else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080i == xRes && s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080i == YRes && s.CustomFormats.VALID_REFRESH_RATE_1080i25 == RefreshRate) {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080i25;
      } else if (s.CustomFormats.VALID_BASE_MODE_WIDTH_1080p == xRes && s.CustomFormats.VALID_BASE_MODE_HEIGHT_1080p == YRes && s.CustomFormats.VALID_REFRESH_RATE_1080p60 == RefreshRate) {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_1080p60;
      } else {
        modeType = VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.ModeType.ModeType_NOT_SUPPORTED;
      }

      return modeType;
    }

    #region Component View Controller events

    /// <summary>
    ///	Releases the resources used by the view.
    ///	</summary>
    ///	<param name="disposing">Flag that indicates wether this method is called from 
    ///	our code (true) or from the finalizer (false).</param>
    protected override sealed void Dispose(bool disposing) {
      // Runs at most once because disposed is set first; managed cleanup through Reset happens
      // only when disposing is true.
      if (!disposed) {
        disposed = true;

        try {
          if (disposing) {
            Reset();
            if (null != components) {
              components.Dispose();
              components = null;
            }
          }
        } finally {
          // The base class is always disposed, even if Reset throws.
          base.Dispose(disposing);
        }
      }
    }


    /// <summary>
    /// Returns the text between the first and second spaces; for example, an entry reading "Add
    /// 720p60 to list" gives iStart 3, iEnd 10 and returns "720p60". If there is no second space,
    /// Substring gets a negative length and throws.
    /// </summary>
    private string GetHDTVModeString(string name) {
        int iStart = name.IndexOf(" ", 0);
        // The search starts one character after the first space, so the end is the next space.
        int iEnd = name.IndexOf(" ", iStart + 1);
        return name.Substring(iStart + 1, iEnd - iStart - 1);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Creates the child controls, applies their localized resources and wires their handlers,
    /// including the ItemCheck handler that PopulateUI detaches and reattaches.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPTroubleShoot));
      this.lblForceWarning = new System.Windows.Forms.Label();
      this.groupBoxTroubleshooting = new System.Windows.Forms.GroupBox();
      this.checkedListBox_HDTVModes = new System.Windows.Forms.CheckedListBox();
      this.lblTitleWarning = new System.Windows.Forms.Label();
      this.pbWarning = new System.Windows.Forms.PictureBox();
      this.groupBoxPreCustomFormats = new System.Windows.Forms.GroupBox();
      this.btnApplyFormat = new System.Windows.Forms.Button();
      this.btnRemoveFormat = new System.Windows.Forms.Button();
      this.btnAddFormat = new System.Windows.Forms.Button();
      this.lbPreCustFormats = new System.Windows.Forms.ListBox();
      this.lblPreCustDes2 = new System.Windows.Forms.Label();
      this.lblPreCustDes1 = new System.Windows.Forms.Label();
      this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
      this.labelDisconnected = new System.Windows.Forms.Label();
      this.groupBoxTroubleshooting.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
      this.groupBoxPreCustomFormats.SuspendLayout();
      this.gpBoxDisconnected.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblForceWarning
      // 
      resources.ApplyResources(this.lblForceWarning, "lblForceWarning");
      this.lblForceWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.lblForceWarning.Name = "lblForceWarning";
      // 
      // groupBoxTroubleshooting
      // 
      this.groupBoxTroubleshooting.Controls.Add(this.checkedListBox_HDTVModes);
      this.groupBoxTroubleshooting.Controls.Add(this.lblTitleWarning);
      this.groupBoxTroubleshooting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.groupBoxTroubleshooting, "groupBoxTroubleshooting");
      this.groupBoxTroubleshooting.Name = "groupBoxTroubleshooting";
      this.groupBoxTroubleshooting.TabStop = false;
      // 
      // checkedListBox_HDTVModes
      // 
      this.checkedListBox_HDTVModes.FormattingEnabled = true;
      resources.ApplyResources(this.checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
      this.checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
      this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
      // 
      // lblTitleWarning
      // 
      this.lblTitleWarning.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblTitleWarning, "lblTitleWarning");
      this.lblTitleWarning.Name = "lblTitleWarning";
      // 
      // pbWarning
      // 
      resources.ApplyResources(this.pbWarning, "pbWarning");
      this.pbWarning.Name = "pbWarning";
      this.pbWarning.TabStop = false;
      // 
      // groupBoxPreCustomFormats
      // 
      this.groupBoxPreCustomFormats.Controls.Add(this.btnApplyFormat);
      this.groupBoxPreCustomFormats.Controls.Add(this.btnRemoveFormat);
      this.groupBoxPreCustomFormats.Controls.Add(this.btnAddFormat);
      this.groupBoxPreCustomFormats.Controls.Add(this.lbPreCustFormats);
      this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes2);
      this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes1);
      this.groupBoxPreCustomFormats.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.groupBoxPreCustomFormats, "groupBoxPreCustomFormats");
      this.groupBoxPreCustomFormats.Name = "groupBoxPreCustomFormats";
      this.groupBoxPreCustomFormats.TabStop = false;
      // 
      // btnApplyFormat
      // 
      resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
      this.btnApplyFormat.Name = "btnApplyFormat";
      this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
      // 
      // btnRemoveFormat
      // 
      resources.ApplyResources(this.btnRemoveFormat, "btnRemoveFormat");
      this.btnRemoveFormat.Name = "btnRemoveFormat";
      this.btnRemoveFormat.Click += new System.EventHandler(this.btnRemoveFormat_Click);
      // 
      // btnAddFormat
      // 
      resources.ApplyResources(this.btnAddFormat, "btnAddFormat");
      this.btnAddFormat.Name = "btnAddFormat";
      this.btnAddFormat.Click += new System.EventHandler(this.btnAddFormat_Click);
      // 
      // lbPreCustFormats
      // 
      resources.ApplyResources(this.lbPreCustFormats, "lbPreCustFormats");
      this.lbPreCustFormats.Name = "lbPreCustFormats";
      this.lbPreCustFormats.SelectedIndexChanged += new System.EventHandler(this.lbPreCustFormats_SelectedIndexChanged);
      // 
      // lblPreCustDes2
      // 
      this.lblPreCustDes2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblPreCustDes2, "lblPreCustDes2");
      this.lblPreCustDes2.Name = "lblPreCustDes2";
      // 
      // lblPreCustDes1
      // 
      this.lblPreCustDes1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.lblPreCustDes1, "lblPreCustDes1");
      this.lblPreCustDes1.Name = "lblPreCustDes1";
      // 
      // gpBoxDisconnected
      // 
      this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
      this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
      this.gpBoxDisconnected.Name = "gpBoxDisconnected";
      this.gpBoxDisconnected.TabStop = false;
      // 
      // labelDisconnected
      // 
      this.labelDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
      this.labelDisconnected.Name = "labelDisconnected";
      // 
      // DeviceDFPTroubleShoot
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.Controls.Add(this.gpBoxDisconnected);
      this.Controls.Add(this.groupBoxPreCustomFormats);
      this.Controls.Add(this.lblForceWarning);
      this.Controls.Add(this.groupBoxTroubleshooting);
      this.Controls.Add(this.pbWarning);
      this.Name = "DeviceDFPTroubleShoot";
      this.groupBoxTroubleshooting.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
      this.groupBoxPreCustomFormats.ResumeLayout(false);
      this.gpBoxDisconnected.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
