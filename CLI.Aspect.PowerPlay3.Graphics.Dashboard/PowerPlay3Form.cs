/*
 * Shows and edits power-play settings for three power sources (plugged in, high battery, low
 * battery) inside a dashboard page. Show(node) takes the aspect from the node's root, makes the
 * control visible and subscribes to the aspect's ValueChanges event. Each notification reaches
 * AspectValueChangesOrUpdated, then Populate, which keeps the snapshot in SPowerPlay3_ only when
 * it is newer. Populate then sets the track bars and calls ShowModeText and
 * EnablePowerPlayControls to fill labels and set enabled and visible states. User edits write
 * Requested fields of that same snapshot and send it back with IAspect.Put. Hide(node) and Dispose
 * go through Reset, which unsubscribes and drops the snapshot.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Dashboard
{
  /// <summary>Dashboard</summary>
  internal sealed class PowerPlay3Form : UserControl
  {
    #region DECLARATIONS

    /// <summary>
    /// Top of the low-battery threshold range, used as vsbLevel.Maximum; the scroll bar runs
    /// inverted, so a scroll value v means a threshold of 99 - v (scroll 0 is 99 percent, scroll 99
    /// is 0 percent).
    /// </summary>
    private const int MAX_PERCENTAGE = 99;

    /// <summary>
    /// When HighBattery.BatteryLevel.Current equals this, the status area shows the not-connected
    /// text instead of a number and hides the percent label.
    /// </summary>
    private const int NO_SYSTEM_BATTERY = -1;

    /// <summary>
    /// Object name passed to every ObjectDisposedException thrown once Disposed_ is set.
    /// </summary>
    private const string FORM_NAME = "DB_PowerPlay3Form";

    /// <summary>Displayed Flags</summary>
    private bool Showing_ = false;

    /// <summary>Disposed flag</summary>		
    private bool Disposed_ = false;

    /// <summary>IDBAspect that created this form</summary>
    private IDBAspect IDBAspect_ = null;

    //Client value change event handler
    private readonly NotifyCCAA PowerPlayNotifyAspectValueChanges_ = null;

    //to stored the Power3LevelFrame Settings
    private SPowerPlay3 SPowerPlay3_ = null;

    /// <summary>
    /// Localized text of lblHighBattery captured in the constructor, so EnablePowerPlayControls can
    /// restore it after swapping in the running-battery text.
    /// </summary>
    private string HighBatteryText_;

    /// <summary>
    /// Preferred-setting text of whichever source ShowModeText found active;
    /// EnablePowerPlayControls shows it only while power play is enabled.
    /// </summary>
    private string ActivePreferredSettingText_;

    private bool Initialize_ = true;

    /// <summary>
    /// The four state-name tables are filled by BuildStrings and are indexed by a state index
    /// 0..n-1, where n is a source's NumOfStatesEnabled; index 0 is the battery-life end and n-1
    /// the performance end.
    /// </summary>
    private string[] TwoPowerStatesText_;

    private string[] ThreePowerStatesText_;

    private string[] FourPowerStatesText_;

    private string[] FivePowerStatesText_;

    /// <summary>
    /// Supplies every localized text used here: state names, tooltips, status texts and the
    /// disabled and running-battery texts. The constructor rejects null.
    /// </summary>
    private StringHolder StringHolder_;

    #endregion

    /// <summary>If the form has refreshed already</summary>
    internal bool Refreshed = false;

    internal System.Windows.Forms.PictureBox pbLowBattery;

    internal System.Windows.Forms.PictureBox pbHighBattery;

    internal System.Windows.Forms.PictureBox pbPluggedIn;

    /// <summary>
    /// Shows one of the other three pictures; ShowModeText copies the Image of pbPluggedIn,
    /// pbHighBattery or pbLowBattery into it according to the active source.
    /// </summary>
    internal System.Windows.Forms.PictureBox pbPowerSource;

    private System.Windows.Forms.ToolTip ppToolTip;

    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.TrackBar tbLowBattery;

    private System.Windows.Forms.TrackBar tbHighBattery;

    private System.Windows.Forms.Label lblLowBatterySetting;

    private System.Windows.Forms.Label lblHighBatterySetting;

    private System.Windows.Forms.Label lblPluggedInSetting;

    private System.Windows.Forms.Label lblLowBattery;

    private System.Windows.Forms.Label lblHighBattery;

    private System.Windows.Forms.Label lblPluggedIn;

    private System.Windows.Forms.Label lblPreferedSetting;

    private System.Windows.Forms.GroupBox gbPowerPlayStatus;

    private System.Windows.Forms.Label lblActiveSettingValue;

    private System.Windows.Forms.Label lblPreferredSettingValue;

    private System.Windows.Forms.Label lblActiveSetting;

    private System.Windows.Forms.Label lblPreferredSetting;

    private System.Windows.Forms.Label lblBatteyLevelValue;

    private System.Windows.Forms.Label lblBatteryLevel;

    private System.Windows.Forms.Label lblPowerSourceValue;

    private System.Windows.Forms.Label lblPowerSource;

    private System.Windows.Forms.GroupBox gbPowerPlaySettings;

    private System.Windows.Forms.CheckBox cbAllowColorDepthReduction;

    private System.Windows.Forms.CheckBox cbEnablePowerPlay;

    /// <summary>
    /// Inverted mirror of the low-battery threshold; its Maximum is MAX_PERCENTAGE and its Scroll
    /// handler writes 99 minus the new position.
    /// </summary>
    private System.Windows.Forms.VScrollBar vsbLevel;

    private System.Windows.Forms.Label lblPercentageSymbol;

    private System.Windows.Forms.Label lblPowerSourceSelection;

    private System.Windows.Forms.Label lblDescription;

    private System.Windows.Forms.Label lblStatusSeperator;

    private System.Windows.Forms.Label lblSettingSeperator;

    private System.Windows.Forms.CheckBox cbAllowRefreshRateReduction;

    /// <summary>
    /// Text form of the low-battery threshold; every text change is filtered to digits, parsed and
    /// sent to the aspect.
    /// </summary>
    private System.Windows.Forms.TextBox tbBatteryLevelPercentage;

    private System.Windows.Forms.TrackBar tbPluggedIn;

    private System.Windows.Forms.Label lblLowBatteryThresholdDescription;

    private System.Windows.Forms.Label lblstrPercentageSymbol;

    private System.Windows.Forms.CheckBox cbEnableVariBright;

    #region CONSTRUCTOR
    /// <summary>Constructor</summary>
    public PowerPlay3Form(StringHolder stringHolder)
    {
      // A null holder is reported through the logging helper and throws, so the form never runs
      // with StringHolder_ unset.
      if (stringHolder == null)
        LogMessages.ReportNullArgumentAndThrowException("stringHolder");

      StringHolder_ = stringHolder;

      // Read once here for tooltip setup; the dock style below reads DBUI.IDBForm again.
      IDBForm myIDBForm = DBUI.IDBForm;

      Showing_ = false;
      // One delegate instance is kept in a readonly field so DBAspectConnect and
      // DBAspectDisconnect add and remove the same handler.
      this.PowerPlayNotifyAspectValueChanges_ = new NotifyCCAA(this.AspectValueChangesOrUpdated);
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      // Applied to this control after InitializeComponent has created and named the child
      // controls.
      ResourceManager.ApplyResources(this);

      // Must follow both InitializeComponent and the StringHolder_ assignment, because it reads
      // the picture images and the tooltip texts.
      this.SetupToolTip(myIDBForm);
      // Fills the state-name tables before any notification can reach ShowModeText, which indexes
      // into them.
      this.BuildStrings();

      // Captured after resources are applied, so HighBatteryText_ holds the localized label text
      // rather than a designer default.
      this.HighBatteryText_ = this.lblHighBattery.Text;

      //Dock to tree node
      this.Dock = DBUI.IDBForm.AspectUIDockStyle;
      // Stays hidden until Show(node) is called for its tree node.
      this.Hide();
    }

    #endregion
    #region PUBLIC METHODS
    /// <summary>Add component to aspect </summary>
    /// <param name="myIDBAspect">Parent Dashboard aspect of this form</param>
    private void DBAspectConnect(IDBAspect myIDBAspect)
    {
      // A null aspect is reported and throws; Show catches and logs it.
      if (myIDBAspect == null)
        LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

      // Showing_ prevents a second subscription; a repeated connect is reported as an error and
      // throws instead of adding the handler twice.
      if (!this.Showing_)
      {
        this.Showing_ = true;
        myIDBAspect.ValueChanges += this.PowerPlayNotifyAspectValueChanges_;
      }
      else
        LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
    }

    /// <summary>Remove component from aspect </summary>
    /// <param name="myIDBAspect">Parent Dashboard aspect of this form</param>
    private void DBAspectDisconnect(IDBAspect myIDBAspect)
    {
      if (myIDBAspect == null)
        LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

      // Unsubscribes only when currently connected; otherwise an error is reported and thrown.
      if (this.Showing_)
      {
        this.Showing_ = false;
        myIDBAspect.ValueChanges -= this.PowerPlayNotifyAspectValueChanges_;
      }
      else
        LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
    }

    /// <summary> Handles a change in the ValueChanges property of IDBAspect through either Refresh or Aspect</summary>
    /// <param name="newSCCAA"> The new value of the ValueChanges property </param>
    private void AspectValueChangesOrUpdated(INamed sender, SCCAA newSCCAA)
    {
      // The `as` cast yields null for any SCCAA that is not an SAspect, and that is then reported
      // as a null argument.
      SAspect newAspect = newSCCAA as SAspect;

      if (this.Disposed_)
        throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

      if (newAspect == null)
        LogMessages.ReportNullArgumentAndThrowException("newSAspect");
      // Notifications that arrive while not showing are ignored, so a late event after Reset does
      // not touch the controls.
      if (this.Showing_)
        this.Populate(newAspect);
    }

    /// <summary> Reset the form and associated aspect manager </summary>
    private void Reset()
    {
      // Hide the form
      this.Hide();

      /// custom code
      SPowerPlay3_ = null;

      /// custom code
      IDBAspect myIDBAspect = IDBAspect_;
      // The field is cleared before disconnecting, using the local copy, so the form holds no
      // aspect reference even if the disconnect throws.
      IDBAspect_ = null;
      // Disconnects only if connected, so Reset on a form that was never shown, such as during
      // Dispose, does not hit the error in DBAspectDisconnect.
      if (this.Showing_)
        this.DBAspectDisconnect(myIDBAspect);
    }

    /// <summary>Custom populate method</summary>
    /// <param name="newSAspect">New aspect values for this form</param>
    private void Populate(SAspect newSAspect)
    {
      if (this.Disposed_)
        throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

      if (newSAspect == null)
        LogMessages.ReportNullArgumentAndThrowException("newSAspect");

      // Any aspect type other than SPowerPlay3 becomes null here and is reported and thrown below.
      SPowerPlay3 newSPowerPlay3Aspect = newSAspect as SPowerPlay3;

      /// Make sure what we got is what we expected
      if (newSPowerPlay3Aspect == null)
        LogMessages.ReportNullObjectAndThrowException("newSPowerPlay3Aspect");

      if (newSPowerPlay3Aspect == null)
      {
        LogMessages.LogError("Invalid SPowerPlay3Aspect");
        return;
      }

      // A snapshot replaces the stored one only when IsNewerThan says so; otherwise the display is
      // left as it is. After Reset the comparison is against null.
      if ((newSPowerPlay3Aspect.IsNewerThan(SPowerPlay3_)))
      {
        SPowerPlay3_ = newSPowerPlay3Aspect;

        // Any exception from the track bars is logged, which also skips ShowModeText for this
        // snapshot, although the snapshot is already stored.
        try
        {
          if (SPowerPlay3_.PluggedIn.Enabled.Requested)
          {
            // Track bar positions are state indexes, so n enabled states give the range 0..n-1;
            // for example n = 3 gives 0..2. The range is set before Value because TrackBar throws
            // ArgumentOutOfRangeException for a value outside it. A disabled source keeps its
            // previous range and position.
            tbPluggedIn.SetRange(0, SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested - 1);
            tbPluggedIn.Value = SPowerPlay3_.PluggedIn.PreferredSetting.Requested;
          }
          if (SPowerPlay3_.HighBattery.Enabled.Requested)
          {
            tbHighBattery.SetRange(0, SPowerPlay3_.HighBattery.NumOfStatesEnabled.Requested - 1);
            tbHighBattery.Value = SPowerPlay3_.HighBattery.PreferredSetting.Requested;
          }
          if (SPowerPlay3_.LowBattery.Enabled.Requested)
          {
            tbLowBattery.SetRange(0, SPowerPlay3_.LowBattery.NumOfStatesEnabled.Requested - 1);
            tbLowBattery.Value = SPowerPlay3_.LowBattery.PreferredSetting.Requested;
          }

          // Display Yourself
          this.ShowModeText();
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }
    #endregion PUBLIC METHODS
    #region INTERNAL METHODS
    /// <summary> Method called when a page is shown.</summary>
    /// <param name="nodeToShow">The tree node to show</param> 
    internal void Show(IDBTreeNodeLeaf nodeToShow)
    {
      // Exceptions from the checks, from Show() or from connecting are logged and not passed to
      // the caller.
      try
      {
        if (this.Disposed_)
          throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

        if (nodeToShow == null)
          LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

        // The aspect comes from the root of the node being shown; the node itself is used for
        // nothing else.
        this.IDBAspect_ = nodeToShow.Root.IDBAspect;

        this.Show();

        // Nothing is fetched here; the controls are filled only when the aspect next raises
        // ValueChanges.
        this.DBAspectConnect(this.IDBAspect_);
      }
      catch (Exception myException)
      {
        LogMessages.Exception(myException);
      }
    }

    /// <summary> Method called when a page is hidden.</summary> 
    /// <param name="nodeToShow"> The tree node being hidden </param> 
    internal void Hide(IDBTreeNodeLeaf nodeToShow)
    {
      try
      {
        if (this.Disposed_)
          throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

        // The node is only checked for null; Reset acts on the aspect stored by Show.
        if (nodeToShow == null)
          LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

        // Reset the form
        this.Reset();
      }
      catch (Exception myException)
      {
        LogMessages.Exception(myException);
      }
    }

    /// <summary> SetDefaults </summary>		
    internal void SetDefaults()
    {
      if (this.Disposed_)
        throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

      try
      {
        // Acts only while connected and holding a snapshot; the form does not redraw here, and new
        // values reach it only through a later notification.
        if (this.Showing_ && SPowerPlay3_ != null)
        {
          // The aspect is taken from the stored snapshot; one that is not an IPowerPlay3Aspect is
          // skipped without logging.
          IPowerPlay3Aspect myPowerPlay3Aspect = SPowerPlay3_.IAspect as IPowerPlay3Aspect;
          if (myPowerPlay3Aspect != null)
          {
            // Set defaults 
            myPowerPlay3Aspect.SetDefaults();
          }
        }
      }
      catch (Exception myException)
      { LogMessages.Exception(myException); }
    }

    /// <summary>
    /// Called from the constructor. The casts assume the designer images are Bitmaps; any other
    /// image type throws, and the exception is logged, which also skips all tooltips below.
    /// </summary>
    internal void SetupToolTip(IDBForm iDBForm)
    {
      try
      {
        // Set the resource file on transparient color for the pictures
        ((System.Drawing.Bitmap)(this.pbPluggedIn.Image)).MakeTransparent(System.Drawing.Color.Yellow);
        ((System.Drawing.Bitmap)(this.pbHighBattery.Image)).MakeTransparent(System.Drawing.Color.Yellow);
        ((System.Drawing.Bitmap)(this.pbLowBattery.Image)).MakeTransparent(System.Drawing.Color.Yellow);

        // Without a dashboard form the pictures are still made transparent but no tooltips are
        // added.
        if (iDBForm != null)
        {
          iDBForm.AddToolTip(this.tbPluggedIn, this.StringHolder_.lblstrTTtbPluggedIn.Text);
          iDBForm.AddToolTip(this.tbHighBattery, this.StringHolder_.lblstrTTtbHighBattery.Text);
          iDBForm.AddToolTip(this.tbLowBattery, this.StringHolder_.lblstrTTtbLowBattery.Text);
          iDBForm.AddToolTip(this.tbBatteryLevelPercentage, this.StringHolder_.lblstrTTtbBatteryLevelPercentage.Text);
          iDBForm.AddToolTip(this.vsbLevel, this.StringHolder_.lblstrTTvsbLevel.Text);
          iDBForm.AddToolTip(this.cbEnablePowerPlay, this.StringHolder_.lblstrTTcbEnablePowerPlay.Text);
          iDBForm.AddToolTip(this.cbAllowColorDepthReduction, this.StringHolder_.lblstrTTcbAllowColorDepthReduction.Text);
          iDBForm.AddToolTip(this.cbAllowRefreshRateReduction, this.StringHolder_.lblstrTTcbAllowRefreshRateReduction.Text);
          iDBForm.AddToolTip(this.cbEnableVariBright, this.StringHolder_.lblstrTTcbEnableVariBright.Text);
        }
      }
      catch (Exception ex)
      { LogMessages.Exception(ex); }
    }
    #endregion INTERNAL METHODS

    /// <summary>Updates the texts in the aspect layer based on the resource object</summary>			
    private bool BuildStrings()
    {
      // Returns false and logs if any text cannot be read; the constructor does not check the
      // result.
      try
      {
        //2 Level
        this.TwoPowerStatesText_ = new string[2];
        // Two states: battery-life text, then performance text.
        this.TwoPowerStatesText_[0] = this.StringHolder_.lblstrOptimalBatteryLife.Text;
        this.TwoPowerStatesText_[1] = this.StringHolder_.lblstrOptimalPerformance.Text;

        //3 levels
        this.ThreePowerStatesText_ = new string[3];
        // Three states put the balanced text between the two ends.
        this.ThreePowerStatesText_[0] = this.StringHolder_.lblstrOptimalBatteryLife.Text;
        this.ThreePowerStatesText_[1] = this.StringHolder_.lblstrBalanced.Text;
        this.ThreePowerStatesText_[2] = this.StringHolder_.lblstrOptimalPerformance.Text;

        //4 levels
        this.FourPowerStatesText_ = new string[4];
        // Four states use high-battery-life and high-performance texts in the middle, with no
        // balanced entry.
        this.FourPowerStatesText_[0] = this.StringHolder_.lblstrOptimalBatteryLife.Text;
        this.FourPowerStatesText_[1] = this.StringHolder_.lblstrHighBatteryLife.Text;
        this.FourPowerStatesText_[2] = this.StringHolder_.lblstrHighPerformance.Text;
        this.FourPowerStatesText_[3] = this.StringHolder_.lblstrOptimalPerformance.Text;

        //5 levels
        this.FivePowerStatesText_ = new string[5];
        // Five states: battery life, high battery life, balanced, high performance, performance.
        this.FivePowerStatesText_[0] = this.StringHolder_.lblstrOptimalBatteryLife.Text;
        this.FivePowerStatesText_[1] = this.StringHolder_.lblstrHighBatteryLife.Text;
        this.FivePowerStatesText_[2] = this.StringHolder_.lblstrBalanced.Text;
        this.FivePowerStatesText_[3] = this.StringHolder_.lblstrHighPerformance.Text;
        this.FivePowerStatesText_[4] = this.StringHolder_.lblstrOptimalPerformance.Text;
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
        return false;
      }

      return true;
    }

    /// <summary> Show the power play names, settings etc</summary>
    private bool ShowModeText()
    {
      // Any exception, such as an index outside a table, is logged and the method returns false,
      // leaving the controls after that point untouched; Populate ignores the result.
      try
      {
        //-------------//
        // Power Play
        //-------------//
        this.cbEnablePowerPlay.Visible = SPowerPlay3_.PowerPlayEnabled.VisibleToPRIRETIA;
        // Setting Checked in code does not raise Click, and the check boxes only handle Click, so
        // filling them here sends nothing back to the aspect.
        this.cbEnablePowerPlay.Checked = SPowerPlay3_.PowerPlayEnabled.enabled.Requested;

        // Options is read by position: 0 is color depth reduction, 1 is refresh rate reduction and
        // 2 is VariBright, the same mapping cb_Click uses. Fewer than three entries throws.
        this.cbAllowColorDepthReduction.Visible = SPowerPlay3_.Options[0].VisibleToPRIRETIA;
        this.cbAllowColorDepthReduction.Checked = SPowerPlay3_.Options[0].OptionEnabled.Requested;

        this.cbAllowRefreshRateReduction.Visible = SPowerPlay3_.Options[1].VisibleToPRIRETIA;
        this.cbAllowRefreshRateReduction.Checked = SPowerPlay3_.Options[1].OptionEnabled.Requested;

        this.cbEnableVariBright.Visible = SPowerPlay3_.Options[2].VisibleToPRIRETIA;
        this.cbEnableVariBright.Checked = SPowerPlay3_.Options[2].OptionEnabled.Requested;

        // Threshold 20 gives text "20" and scroll position 79. Setting Text raises TextChanged
        // when the text differs, so that handler parses it and Puts the snapshot. A threshold
        // outside 0..99 makes the scroll assignment throw.
        int battLevel = SPowerPlay3_.LowBattery.BatteryLevelThreshold.Requested;
        this.tbBatteryLevelPercentage.Text = (battLevel).ToString();
        this.vsbLevel.Value = 99 - battLevel;

        //----------------------//
        //Power Play Settings
        //----------------------//
        string ActiveSettingText = "";

        // These hold the active-setting text for each source and stay empty when a source is
        // disabled or no branch matches, which blanks the status line for that source.
        string stringHighBatteryText = "";

        string stringLowBatteryText = "";

        // The preferred label uses the Requested index and the active text uses the Current index,
        // both looked up in the table for this source's Requested state count.
        if (SPowerPlay3_.PluggedIn.Enabled.Requested)
        {
          switch (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested)
          {
            case 2:
              this.lblPluggedInSetting.Text = this.TwoPowerStatesText_[SPowerPlay3_.PluggedIn.PreferredSetting.Requested];
              ActiveSettingText = this.TwoPowerStatesText_[SPowerPlay3_.PluggedIn.ActiveSetting.Current];
              break;
            case 3:
              this.lblPluggedInSetting.Text = this.ThreePowerStatesText_[SPowerPlay3_.PluggedIn.PreferredSetting.Requested];
              ActiveSettingText = this.ThreePowerStatesText_[SPowerPlay3_.PluggedIn.ActiveSetting.Current];
              break;
            case 4:
              this.lblPluggedInSetting.Text = this.FourPowerStatesText_[SPowerPlay3_.PluggedIn.PreferredSetting.Requested];
              ActiveSettingText = this.FourPowerStatesText_[SPowerPlay3_.PluggedIn.ActiveSetting.Current];
              break;
            case 5:
              this.lblPluggedInSetting.Text = this.FivePowerStatesText_[SPowerPlay3_.PluggedIn.PreferredSetting.Requested];
              ActiveSettingText = this.FivePowerStatesText_[SPowerPlay3_.PluggedIn.ActiveSetting.Current];
              break;
            // State counts outside 2..5 are logged and both texts blanked.
            default:
              {
                LogMessages.LogError("No valid number of power state for Plugged In is found!");

                this.lblPluggedInSetting.Text = "";

                ActiveSettingText = "";
              }
              break;
          }
        }

        // True when plugged-in has more states (Current counts) than high battery. The
        // high-battery indexes are then named from the table for the plugged-in count. For
        // example, plugged-in 5 and high battery 3 with preferred index 1 give
        // FivePowerStatesText_[1], high battery life, not balanced.
        bool showHighBatterySetting = (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Current > SPowerPlay3_.HighBattery.NumOfStatesEnabled.Current);
        if (SPowerPlay3_.HighBattery.Enabled.Requested)
        {
          switch (SPowerPlay3_.HighBattery.NumOfStatesEnabled.Requested)
          {
            case 2:
              if (!showHighBatterySetting)
              {
                this.lblHighBatterySetting.Text = this.TwoPowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                stringHighBatteryText = this.TwoPowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
              }
              else // showHigh So need to calculate...
              {
                // Selected by the plugged-in Requested count; if none of these three matches, the
                // label keeps its previous text and the active text stays empty.
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 3)
                {
                  this.lblHighBatterySetting.Text = this.ThreePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.ThreePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 4)
                {
                  this.lblHighBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblHighBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

              }
              break;

            case 3:
              if (!showHighBatterySetting)
              {
                this.lblHighBatterySetting.Text = this.ThreePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                stringHighBatteryText = this.ThreePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
              }
              else // showHigh So need to calculate...
              {
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 4)
                {
                  this.lblHighBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblHighBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

              }
              break;

            case 4:
              if (!showHighBatterySetting)
              {
                this.lblHighBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                stringHighBatteryText = this.FourPowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
              }
              else // showHigh So need to calculate...
              {
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblHighBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
                  stringHighBatteryText = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
                }

              }
              break;

            // Five states always use the five-state table, because no source can offer a larger
            // scale.
            case 5:
              this.lblHighBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.PreferredSetting.Requested];
              stringHighBatteryText = this.FivePowerStatesText_[SPowerPlay3_.HighBattery.ActiveSetting.Current];
              break;

            default:
              {
                LogMessages.LogError("No valid number of power state for High Battery is found!");

                this.lblHighBatterySetting.Text = "";

                stringHighBatteryText = "";
              }
              break;
          }
        }

        // Same rule as for high battery, but both counts here are the Requested values. The
        // branches below pick the table in the same way.
        bool showLowBatterySetting = SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested > SPowerPlay3_.LowBattery.NumOfStatesEnabled.Requested;
        if (SPowerPlay3_.LowBattery.Enabled.Requested)
        {
          switch (SPowerPlay3_.LowBattery.NumOfStatesEnabled.Requested)
          {
            case 2:
              if (!showLowBatterySetting)
              {
                this.lblLowBatterySetting.Text = this.TwoPowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                stringLowBatteryText = this.TwoPowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
              }
              else // showLow So need to calculate...
              {
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 3)
                {
                  this.lblLowBatterySetting.Text = this.ThreePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.ThreePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 4)
                {
                  this.lblLowBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblLowBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

              }
              break;

            case 3:
              if (!showLowBatterySetting)
              {
                this.lblLowBatterySetting.Text = this.ThreePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                stringLowBatteryText = this.ThreePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
              }
              else // showLow So need to calculate...
              {
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 4)
                {
                  this.lblLowBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblLowBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

              }
              break;

            case 4:
              if (!showLowBatterySetting)
              {
                this.lblLowBatterySetting.Text = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                stringLowBatteryText = this.FourPowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
              }
              else // showLow So need to calculate...
              {
                if (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested == 5)
                {
                  this.lblLowBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
                  stringLowBatteryText = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
                }

              }
              break;

            case 5:
              this.lblLowBatterySetting.Text = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.PreferredSetting.Requested];
              stringLowBatteryText = this.FivePowerStatesText_[SPowerPlay3_.LowBattery.ActiveSetting.Current];
              break;

            default:
              {
                LogMessages.LogError("No valid number of power state for Low Battery is found!");

                this.lblLowBatterySetting.Text = "";

                stringLowBatteryText = "";
              }
              break;
          }
        }

        //---------//
        //Status
        //---------//
        if (SPowerPlay3_.PluggedIn.ActivePowerSource.Current)
        {
          // Sources are tested in the order plugged in, high battery, low battery, and the first
          // with ActivePowerSource.Current wins. If none is active, the status labels keep their
          // previous text.
          this.lblPowerSourceValue.Text = this.StringHolder_.lblstrPluggedIn.Text;
          this.pbPowerSource.Image = this.pbPluggedIn.Image;

          this.lblBatteryLevel.Enabled = true;

          this.lblActiveSettingValue.Text = ActiveSettingText;

          // Copied from the label set just above, so it must follow the plugged-in switch.
          this.ActivePreferredSettingText_ = this.lblPluggedInSetting.Text;
        }
        else if (SPowerPlay3_.HighBattery.ActivePowerSource.Current)
        {
          this.lblBatteryLevel.Enabled = true;

          this.lblPowerSourceValue.Text = this.StringHolder_.lblstrHighBattery.Text;
          this.pbPowerSource.Image = this.pbHighBattery.Image;

          this.lblActiveSettingValue.Text = stringHighBatteryText;

          this.ActivePreferredSettingText_ = this.lblHighBatterySetting.Text;
        }
        else if (SPowerPlay3_.LowBattery.ActivePowerSource.Current)
        {
          this.lblBatteryLevel.Enabled = true;

          this.lblPowerSourceValue.Text = this.StringHolder_.lblstrLowBattery.Text;
          this.pbPowerSource.Image = this.pbLowBattery.Image;

          this.lblActiveSettingValue.Text = stringLowBatteryText;

          this.ActivePreferredSettingText_ = this.lblLowBatterySetting.Text;
        }
        // Only the high-battery record's level is read for the status line, whichever source is
        // active.
        if (NO_SYSTEM_BATTERY == SPowerPlay3_.HighBattery.BatteryLevel.Current)
        {
          this.lblBatteyLevelValue.Text = this.StringHolder_.lblstrNotConnected.Text;
          this.lblstrPercentageSymbol.Visible = false;
          this.lblBatteyLevelValue.RightToLeft = System.Windows.Forms.RightToLeft.No;

        }
        else
        {
          // RightToLeft and the percent label are switched together with the kind of value shown.
          // EnablePowerPlayControls runs after this so enabled states follow the snapshot just
          // shown.
          this.lblBatteyLevelValue.Text = SPowerPlay3_.HighBattery.BatteryLevel.Current.ToString();
          this.lblBatteyLevelValue.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
          this.lblstrPercentageSymbol.Visible = true;
        }

        // Re-Enable or disable the controls according to the settings read from the CCC
        this.EnablePowerPlayControls();
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
        return false;
      }

      return true;
    }

    /// <summary>
    /// Not wired to any control in InitializeComponent.
    /// </summary>
    private void cbEnable_CheckedChanged(object sender, EventArgs e)
    {
      if (this.Initialize_)
      {
        return;
      }
    }

    private void vsbLevel_Scroll(object sender, System.Windows.Forms.ScrollEventArgs e)
    {

      try
      {
        // The cast assumes a ScrollBar sender; anything else throws and is logged.
        System.Windows.Forms.ScrollBar scrollBarEventSender = (System.Windows.Forms.ScrollBar)sender;
        int LevelValue = 0;
        // In case any event generated from tbPreferredDisplay.Value will not be invoke !
        if (scrollBarEventSender.Value != e.NewValue)
        {
          // Inverts the position: NewValue 79 gives a threshold of 20. The text box is not updated
          // here; it changes on the next Populate.
          LevelValue = MAX_PERCENTAGE - e.NewValue;
          SPowerPlay3_.LowBattery.BatteryLevelThreshold.Requested = LevelValue;

          /// Put the interface
          SPowerPlay3_.IAspect.Put(SPowerPlay3_);
        }
      }
      catch (Exception ex)
      { LogMessages.Exception(ex); }
    }

    private void tbPowerSource_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Reuses the scroll handler so a key press on a track bar also stores the bar's Value and
      // Puts the snapshot.
      this.tbPowerSource_Scroll(sender, EventArgs.Empty);
    }

    /// <summary>
    /// Called when the trackbar is scrolled.
    /// </summary>
    /// <param name="sender"> trackbar </param>
    /// <param name="e"> Change in bar position </param>
    private void tbPowerSource_Scroll(object sender, System.EventArgs e)
    {
      try
      {
        if (this.Disposed_)
          throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

        // A sender that is not a TrackBar throws InvalidCastException, which is logged.
        System.Windows.Forms.TrackBar thisBar = (System.Windows.Forms.TrackBar)sender;

        // Dispatches on the Name set in InitializeComponent, so renaming a track bar silently
        // stops its updates while the Put below still runs.
        switch (thisBar.Name)
        {
          case "tbPluggedIn":
            // The label is named from the table for this source's own state count, unlike
            // ShowModeText, which may use the plugged-in scale. Counts outside 2..5 leave the
            // label but still store the index.
            switch (SPowerPlay3_.PluggedIn.NumOfStatesEnabled.Requested)
            {
              case 2:
                this.lblPluggedInSetting.Text = this.TwoPowerStatesText_[thisBar.Value];
                break;
              case 3:
                this.lblPluggedInSetting.Text = this.ThreePowerStatesText_[thisBar.Value];
                break;
              case 4:
                this.lblPluggedInSetting.Text = this.FourPowerStatesText_[thisBar.Value];
                break;
              case 5:
                this.lblPluggedInSetting.Text = this.FivePowerStatesText_[thisBar.Value];
                break;
            }
            // The bar position is stored as the Requested preferred index.
            SPowerPlay3_.PluggedIn.PreferredSetting.Requested = thisBar.Value;
            break;

          case "tbHighBattery":
            // Same as for plugged in, using the high-battery count.
            switch (SPowerPlay3_.HighBattery.NumOfStatesEnabled.Requested)
            {
              case 2:
                this.lblHighBatterySetting.Text = this.TwoPowerStatesText_[thisBar.Value];
                break;
              case 3:
                this.lblHighBatterySetting.Text = this.ThreePowerStatesText_[thisBar.Value];
                break;
              case 4:
                this.lblHighBatterySetting.Text = this.FourPowerStatesText_[thisBar.Value];
                break;
              case 5:
                this.lblHighBatterySetting.Text = this.FivePowerStatesText_[thisBar.Value];
                break;
            }
            SPowerPlay3_.HighBattery.PreferredSetting.Requested = thisBar.Value;
            break;

          case "tbLowBattery":
            // Same as for plugged in, using the low-battery count.
            switch (SPowerPlay3_.LowBattery.NumOfStatesEnabled.Requested)
            {
              case 2:
                this.lblLowBatterySetting.Text = this.TwoPowerStatesText_[thisBar.Value];
                break;
              case 3:
                this.lblLowBatterySetting.Text = this.ThreePowerStatesText_[thisBar.Value];
                break;
              case 4:
                this.lblLowBatterySetting.Text = this.FourPowerStatesText_[thisBar.Value];
                break;
              case 5:
                this.lblLowBatterySetting.Text = this.FivePowerStatesText_[thisBar.Value];
                break;
            }
            SPowerPlay3_.LowBattery.PreferredSetting.Requested = thisBar.Value;
            break;
        }

        /// Put the interface
        SPowerPlay3_.IAspect.Put(SPowerPlay3_);
      }
      catch (Exception ex)
      { LogMessages.Exception(ex); }
    }

    /// <summary>
    /// Called when one of the checkboxes is clicked.
    /// </summary>
    /// <param name="sender"> The checkbox </param>
    /// <param name="e"> The Click event args </param>
    private void cb_Click(object sender, System.EventArgs e)
    {
      try
      {
        if (this.Disposed_)
          throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

        // Dispatches on the check box Name, so the names in InitializeComponent must stay as
        // written here.
        System.Windows.Forms.CheckBox temp = (System.Windows.Forms.CheckBox)sender;

        switch (temp.Name)
        {
          case "cbEnablePowerPlay":
            {
              // Turning power play off also clears each visible dependent option in both the check
              // box and the snapshot; hidden options keep their stored values.
              SPowerPlay3_.PowerPlayEnabled.enabled.Requested = temp.Checked;
              if (!temp.Checked)
              {
                if (cbAllowColorDepthReduction.Visible)
                {
                  cbAllowColorDepthReduction.Checked = false;
                  SPowerPlay3_.Options[0].OptionEnabled.Requested = false;
                }

                if (cbEnableVariBright.Visible)
                {
                  cbEnableVariBright.Checked = false;
                  SPowerPlay3_.Options[2].OptionEnabled.Requested = false;
                }

                if (cbAllowRefreshRateReduction.Visible)
                {
                  cbAllowRefreshRateReduction.Checked = false;
                  SPowerPlay3_.Options[1].OptionEnabled.Requested = false;
                }
              }

              // Re-evaluated after the change because it reads PowerPlayEnabled.enabled.Requested
              // just written.
              this.EnablePowerPlayControls();
            }
            break;
          case "cbAllowColorDepthReduction":
            {
              // Each option check box writes its own Options slot; the one Put below then sends
              // all changes together.
              SPowerPlay3_.Options[0].OptionEnabled.Requested = temp.Checked;
            }
            break;
          case "cbAllowRefreshRateReduction":
            {
              SPowerPlay3_.Options[1].OptionEnabled.Requested = temp.Checked;
            }
            break;
          case "cbEnableVariBright":
            {
              SPowerPlay3_.Options[2].OptionEnabled.Requested = temp.Checked;
            }
            break;
        }

        /// Put the interface
        SPowerPlay3_.IAspect.Put(SPowerPlay3_);
      }
      catch (Exception ex)
      { LogMessages.Exception(ex); }
    }

    /// <summary> Enable/ Disable the controls according to the status cbEnablePowerPlay </summary>
    private void EnablePowerPlayControls()
    {
      try
      {
        // Without a snapshot, for example before the first notification or after Reset, controls
        // keep their current state.
        if (SPowerPlay3_ != null)
        {
          // Reads the Requested flag, so the controls follow a user click at once, before the
          // aspect reports back.
          bool enableControls = SPowerPlay3_.PowerPlayEnabled.enabled.Requested;

          // Power Play Settings Group
          // Enable/Disable all controls inside group box
          {
            tbPluggedIn.Enabled = enableControls;
            tbHighBattery.Enabled = enableControls;
            tbLowBattery.Enabled = enableControls;
            tbBatteryLevelPercentage.Enabled = enableControls;
            lblLowBatteryThresholdDescription.Enabled = enableControls;
            vsbLevel.Enabled = enableControls;
            lblPercentageSymbol.Enabled = enableControls;

            tbBatteryLevelPercentage.Enabled = enableControls;
            lblLowBatteryThresholdDescription.Enabled = enableControls;
            vsbLevel.Enabled = enableControls;
            lblPercentageSymbol.Enabled = enableControls;
          }

          //Disable unsuported Power states
          bool visibleToPRIRETIA = SPowerPlay3_.PluggedIn.VisibleToPRIRETIA;
          // Each source's track bar, setting label, picture and name label are shown or hidden by
          // that source's VisibleToPRIRETIA.
          tbPluggedIn.Visible = visibleToPRIRETIA;
          lblPluggedInSetting.Visible = visibleToPRIRETIA;
          pbPluggedIn.Visible = visibleToPRIRETIA;
          lblPluggedIn.Visible = visibleToPRIRETIA;

          visibleToPRIRETIA = SPowerPlay3_.HighBattery.VisibleToPRIRETIA;
          tbHighBattery.Visible = visibleToPRIRETIA;
          lblHighBatterySetting.Visible = visibleToPRIRETIA;
          pbHighBattery.Visible = visibleToPRIRETIA;
          lblHighBattery.Visible = visibleToPRIRETIA;

          visibleToPRIRETIA = SPowerPlay3_.LowBattery.VisibleToPRIRETIA;
          tbLowBattery.Visible = visibleToPRIRETIA;
          lblLowBatterySetting.Visible = visibleToPRIRETIA;
          lblLowBattery.Visible = visibleToPRIRETIA;
          pbLowBattery.Visible = visibleToPRIRETIA;

          // Power Play Settings
          lblLowBatteryThresholdDescription.Visible = visibleToPRIRETIA;
          // visibleToPRIRETIA still holds the low-battery value here, so the threshold controls
          // appear only when the low-battery row does.
          tbBatteryLevelPercentage.Visible = visibleToPRIRETIA;
          lblPercentageSymbol.Visible = visibleToPRIRETIA;
          vsbLevel.Visible = visibleToPRIRETIA;

          //if only Low Battery is visible, Change the label of High Battery
          if (SPowerPlay3_.HighBattery.VisibleToPRIRETIA)
          {
            // When high battery is visible but low battery is not, the label shows the
            // running-battery text; HighBatteryText_ puts the original back when low battery
            // reappears. With high battery hidden the label is left alone.
            lblHighBattery.Text = SPowerPlay3_.LowBattery.VisibleToPRIRETIA ? HighBatteryText_ : StringHolder_.lblstrRunningBattery.Text;
          }
          // Power Play Status Settings
          this.lblPreferredSettingValue.Text = enableControls ? this.ActivePreferredSettingText_ : StringHolder_.lblstrDisabled.Text;
          // The option check boxes are disabled together with power play, and the
          // preferred-setting status shows the disabled text in that case.
          this.cbAllowColorDepthReduction.Enabled = enableControls;
          this.cbAllowRefreshRateReduction.Enabled = enableControls;
          this.cbEnableVariBright.Enabled = enableControls;
        }
      }
      catch (Exception ex)
      { LogMessages.Exception(ex); }
    }

    private void tbBatteryLevelPercentage_TextChanged(object sender, System.EventArgs e)
    {
      // This check runs outside the try, so after disposal the exception leaves the event handler
      // instead of being logged.
      if (this.Disposed_)
        throw new ObjectDisposedException(PowerPlay3Form.FORM_NAME);

      System.Windows.Forms.TextBox tbSender = (System.Windows.Forms.TextBox)sender;

      try
      {
        // Removes only the first non-digit found. Assigning Text raises TextChanged again, which
        // handles the rest: "2a5" becomes "25", and the nested call parses 25 and Puts it. The
        // return keeps this outer call from parsing the old text.
        for (int i = 0; i < tbSender.Text.Length; i++)
        {
          if (!char.IsDigit(tbSender.Text, i) || char.IsWhiteSpace(tbSender.Text, i))
          {
            tbSender.Text = tbSender.Text.Remove(i, 1);
            return;
          }
        }

        // An empty box makes int.Parse throw, and the exception is logged, so the threshold stays
        // unchanged. A value above int range also throws. A value above MAX_PERCENTAGE is put as
        // MAX_PERCENTAGE, so the scroll bar that mirrors the threshold stays within its range.
        SPowerPlay3_.LowBattery.BatteryLevelThreshold.Requested = Math.Min(int.Parse(tbSender.Text), MAX_PERCENTAGE);

        /// Put the interface
        SPowerPlay3_.IAspect.Put(SPowerPlay3_);
      }
      catch (Exception ex)
      {
        // Parse and Put failures are logged, and the text box keeps whatever text caused them.
        LogMessages.Exception(ex);
      }
    }

    /// <summary>Clean up any resources being used.</summary>
    protected override void Dispose(bool disposing)
    {
      // Make sure not to try to delete already disposed/deleted components
      if (!this.Disposed_)
      {
        // Set disposed flag
        this.Disposed_ = true;

        // Disposed_ is set before cleanup, so a second Dispose does nothing and the other methods
        // throw ObjectDisposedException from now on.
        try
        {
          if (disposing)
          {
            // Hides the control, drops the snapshot and unsubscribes from the aspect's
            // ValueChanges, so no later notification reaches this control.
            this.Reset();

            if (components != null)
            {
              components.Dispose();
              components = null;
            }
          }
        }
        finally
        {
          // Runs in finally, so the base control is disposed even if Reset or the container
          // disposal throws.
          base.Dispose(disposing);
        }
      }
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PowerPlay3Form));
      gbPowerPlayStatus = new System.Windows.Forms.GroupBox();
      lblstrPercentageSymbol = new System.Windows.Forms.Label();
      lblStatusSeperator = new System.Windows.Forms.Label();
      pbPowerSource = new System.Windows.Forms.PictureBox();
      lblActiveSettingValue = new System.Windows.Forms.Label();
      lblPreferredSettingValue = new System.Windows.Forms.Label();
      lblActiveSetting = new System.Windows.Forms.Label();
      lblPreferredSetting = new System.Windows.Forms.Label();
      lblBatteyLevelValue = new System.Windows.Forms.Label();
      lblBatteryLevel = new System.Windows.Forms.Label();
      lblPowerSourceValue = new System.Windows.Forms.Label();
      lblPowerSource = new System.Windows.Forms.Label();
      gbPowerPlaySettings = new System.Windows.Forms.GroupBox();
      cbEnableVariBright = new System.Windows.Forms.CheckBox();
      cbAllowRefreshRateReduction = new System.Windows.Forms.CheckBox();
      lblSettingSeperator = new System.Windows.Forms.Label();
      cbAllowColorDepthReduction = new System.Windows.Forms.CheckBox();
      cbEnablePowerPlay = new System.Windows.Forms.CheckBox();
      vsbLevel = new System.Windows.Forms.VScrollBar();
      lblPercentageSymbol = new System.Windows.Forms.Label();
      tbBatteryLevelPercentage = new System.Windows.Forms.TextBox();
      lblLowBatteryThresholdDescription = new System.Windows.Forms.Label();
      tbLowBattery = new System.Windows.Forms.TrackBar();
      tbHighBattery = new System.Windows.Forms.TrackBar();
      tbPluggedIn = new System.Windows.Forms.TrackBar();
      lblLowBatterySetting = new System.Windows.Forms.Label();
      lblHighBatterySetting = new System.Windows.Forms.Label();
      lblPluggedInSetting = new System.Windows.Forms.Label();
      lblLowBattery = new System.Windows.Forms.Label();
      lblHighBattery = new System.Windows.Forms.Label();
      lblPluggedIn = new System.Windows.Forms.Label();
      pbLowBattery = new System.Windows.Forms.PictureBox();
      pbHighBattery = new System.Windows.Forms.PictureBox();
      pbPluggedIn = new System.Windows.Forms.PictureBox();
      lblPreferedSetting = new System.Windows.Forms.Label();
      lblPowerSourceSelection = new System.Windows.Forms.Label();
      lblDescription = new System.Windows.Forms.Label();
      ppToolTip = new System.Windows.Forms.ToolTip(this.components);
      gbPowerPlayStatus.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(pbPowerSource)).BeginInit();
      gbPowerPlaySettings.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(tbLowBattery)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(tbHighBattery)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(tbPluggedIn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pbLowBattery)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pbHighBattery)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(pbPluggedIn)).BeginInit();
      SuspendLayout();
      // 
      // gbPowerPlayStatus
      // 
      gbPowerPlayStatus.Controls.Add(lblstrPercentageSymbol);
      gbPowerPlayStatus.Controls.Add(lblStatusSeperator);
      gbPowerPlayStatus.Controls.Add(pbPowerSource);
      gbPowerPlayStatus.Controls.Add(lblActiveSettingValue);
      gbPowerPlayStatus.Controls.Add(lblPreferredSettingValue);
      gbPowerPlayStatus.Controls.Add(lblActiveSetting);
      gbPowerPlayStatus.Controls.Add(lblPreferredSetting);
      gbPowerPlayStatus.Controls.Add(lblBatteyLevelValue);
      gbPowerPlayStatus.Controls.Add(lblBatteryLevel);
      gbPowerPlayStatus.Controls.Add(lblPowerSourceValue);
      gbPowerPlayStatus.Controls.Add(lblPowerSource);
      gbPowerPlayStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(gbPowerPlayStatus, "gbPowerPlayStatus");
      gbPowerPlayStatus.Name = "gbPowerPlayStatus";
      gbPowerPlayStatus.TabStop = false;
      // 
      // lblstrPercentageSymbol
      // 
      lblstrPercentageSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblstrPercentageSymbol, "lblstrPercentageSymbol");
      lblstrPercentageSymbol.Name = "lblstrPercentageSymbol";
      // 
      // lblStatusSeperator
      // 
      lblStatusSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(lblStatusSeperator, "lblStatusSeperator");
      lblStatusSeperator.Name = "lblStatusSeperator";
      // 
      // pbPowerSource
      // 
      resources.ApplyResources(pbPowerSource, "pbPowerSource");
      pbPowerSource.Name = "pbPowerSource";
      pbPowerSource.TabStop = false;
      // 
      // lblActiveSettingValue
      // 
      lblActiveSettingValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblActiveSettingValue, "lblActiveSettingValue");
      lblActiveSettingValue.Name = "lblActiveSettingValue";
      // 
      // lblPreferredSettingValue
      // 
      lblPreferredSettingValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPreferredSettingValue, "lblPreferredSettingValue");
      lblPreferredSettingValue.Name = "lblPreferredSettingValue";
      // 
      // lblActiveSetting
      // 
      lblActiveSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblActiveSetting, "lblActiveSetting");
      lblActiveSetting.Name = "lblActiveSetting";
      // 
      // lblPreferredSetting
      // 
      lblPreferredSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPreferredSetting, "lblPreferredSetting");
      lblPreferredSetting.Name = "lblPreferredSetting";
      // 
      // lblBatteyLevelValue
      // 
      lblBatteyLevelValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblBatteyLevelValue, "lblBatteyLevelValue");
      lblBatteyLevelValue.Name = "lblBatteyLevelValue";
      // 
      // lblBatteryLevel
      // 
      lblBatteryLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblBatteryLevel, "lblBatteryLevel");
      lblBatteryLevel.Name = "lblBatteryLevel";
      // 
      // lblPowerSourceValue
      // 
      lblPowerSourceValue.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPowerSourceValue, "lblPowerSourceValue");
      lblPowerSourceValue.Name = "lblPowerSourceValue";
      // 
      // lblPowerSource
      // 
      lblPowerSource.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPowerSource, "lblPowerSource");
      lblPowerSource.Name = "lblPowerSource";
      // 
      // gbPowerPlaySettings
      // 
      gbPowerPlaySettings.Controls.Add(cbEnableVariBright);
      gbPowerPlaySettings.Controls.Add(cbAllowRefreshRateReduction);
      gbPowerPlaySettings.Controls.Add(lblSettingSeperator);
      gbPowerPlaySettings.Controls.Add(cbAllowColorDepthReduction);
      gbPowerPlaySettings.Controls.Add(cbEnablePowerPlay);
      gbPowerPlaySettings.Controls.Add(vsbLevel);
      gbPowerPlaySettings.Controls.Add(lblPercentageSymbol);
      gbPowerPlaySettings.Controls.Add(tbBatteryLevelPercentage);
      gbPowerPlaySettings.Controls.Add(lblLowBatteryThresholdDescription);
      gbPowerPlaySettings.Controls.Add(tbLowBattery);
      gbPowerPlaySettings.Controls.Add(tbHighBattery);
      gbPowerPlaySettings.Controls.Add(tbPluggedIn);
      gbPowerPlaySettings.Controls.Add(lblLowBatterySetting);
      gbPowerPlaySettings.Controls.Add(lblHighBatterySetting);
      gbPowerPlaySettings.Controls.Add(lblPluggedInSetting);
      gbPowerPlaySettings.Controls.Add(lblLowBattery);
      gbPowerPlaySettings.Controls.Add(lblHighBattery);
      gbPowerPlaySettings.Controls.Add(lblPluggedIn);
      gbPowerPlaySettings.Controls.Add(pbLowBattery);
      gbPowerPlaySettings.Controls.Add(pbHighBattery);
      gbPowerPlaySettings.Controls.Add(pbPluggedIn);
      gbPowerPlaySettings.Controls.Add(lblPreferedSetting);
      gbPowerPlaySettings.Controls.Add(lblPowerSourceSelection);
      gbPowerPlaySettings.Controls.Add(lblDescription);
      gbPowerPlaySettings.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(gbPowerPlaySettings, "gbPowerPlaySettings");
      gbPowerPlaySettings.Name = "gbPowerPlaySettings";
      gbPowerPlaySettings.TabStop = false;
      // 
      // cbEnableVariBright
      // 
      resources.ApplyResources(cbEnableVariBright, "cbEnableVariBright");
      cbEnableVariBright.Name = "cbEnableVariBright";
      cbEnableVariBright.Click += new System.EventHandler(cb_Click);
      // 
      // cbAllowRefreshRateReduction
      // 
      resources.ApplyResources(cbAllowRefreshRateReduction, "cbAllowRefreshRateReduction");
      cbAllowRefreshRateReduction.Name = "cbAllowRefreshRateReduction";
      cbAllowRefreshRateReduction.Click += new System.EventHandler(cb_Click);
      // 
      // lblSettingSeperator
      // 
      lblSettingSeperator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      resources.ApplyResources(lblSettingSeperator, "lblSettingSeperator");
      lblSettingSeperator.Name = "lblSettingSeperator";
      // 
      // cbAllowColorDepthReduction
      // 
      resources.ApplyResources(cbAllowColorDepthReduction, "cbAllowColorDepthReduction");
      cbAllowColorDepthReduction.Name = "cbAllowColorDepthReduction";
      cbAllowColorDepthReduction.Click += new System.EventHandler(cb_Click);
      // 
      // cbEnablePowerPlay
      // 
      resources.ApplyResources(cbEnablePowerPlay, "cbEnablePowerPlay");
      cbEnablePowerPlay.Name = "cbEnablePowerPlay";
      cbEnablePowerPlay.Click += new System.EventHandler(cb_Click);
      // 
      // vsbLevel
      // 
      resources.ApplyResources(vsbLevel, "vsbLevel");
      vsbLevel.LargeChange = 1;
      vsbLevel.Maximum = MAX_PERCENTAGE;
      vsbLevel.Name = "vsbLevel";
      vsbLevel.Scroll += new System.Windows.Forms.ScrollEventHandler(vsbLevel_Scroll);
      // 
      // lblPercentageSymbol
      // 
      lblPercentageSymbol.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPercentageSymbol, "lblPercentageSymbol");
      lblPercentageSymbol.Name = "lblPercentageSymbol";
      // 
      // tbBatteryLevelPercentage
      // 
      resources.ApplyResources(tbBatteryLevelPercentage, "tbBatteryLevelPercentage");
      tbBatteryLevelPercentage.Name = "tbBatteryLevelPercentage";
      tbBatteryLevelPercentage.TextChanged += new System.EventHandler(tbBatteryLevelPercentage_TextChanged);
      // 
      // lblLowBatteryThresholdDescription
      // 
      lblLowBatteryThresholdDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblLowBatteryThresholdDescription, "lblLowBatteryThresholdDescription");
      lblLowBatteryThresholdDescription.Name = "lblLowBatteryThresholdDescription";
      // 
      // tbLowBattery
      // 
      resources.ApplyResources(tbLowBattery, "tbLowBattery");
      tbLowBattery.LargeChange = 1;
      tbLowBattery.Name = "tbLowBattery";
      tbLowBattery.Scroll += new System.EventHandler(this.tbPowerSource_Scroll);
      tbLowBattery.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPowerSource_KeyPress);
      // 
      // tbHighBattery
      // 
      resources.ApplyResources(tbHighBattery, "tbHighBattery");
      tbHighBattery.LargeChange = 1;
      tbHighBattery.Name = "tbHighBattery";
      tbHighBattery.Scroll += new System.EventHandler(this.tbPowerSource_Scroll);
      tbHighBattery.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPowerSource_KeyPress);
      // 
      // tbPluggedIn
      // 
      resources.ApplyResources(tbPluggedIn, "tbPluggedIn");
      tbPluggedIn.LargeChange = 1;
      tbPluggedIn.Name = "tbPluggedIn";
      tbPluggedIn.Scroll += new System.EventHandler(this.tbPowerSource_Scroll);
      tbPluggedIn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbPowerSource_KeyPress);
      // 
      // lblLowBatterySetting
      // 
      lblLowBatterySetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      lblLowBatterySetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblLowBatterySetting, "lblLowBatterySetting");
      lblLowBatterySetting.Name = "lblLowBatterySetting";
      // 
      // lblHighBatterySetting
      // 
      lblHighBatterySetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      lblHighBatterySetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblHighBatterySetting, "lblHighBatterySetting");
      lblHighBatterySetting.Name = "lblHighBatterySetting";
      // 
      // lblPluggedInSetting
      // 
      lblPluggedInSetting.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      lblPluggedInSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPluggedInSetting, "lblPluggedInSetting");
      lblPluggedInSetting.Name = "lblPluggedInSetting";
      // 
      // lblLowBattery
      // 
      lblLowBattery.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblLowBattery, "lblLowBattery");
      lblLowBattery.Name = "lblLowBattery";
      // 
      // lblHighBattery
      // 
      lblHighBattery.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblHighBattery, "lblHighBattery");
      lblHighBattery.Name = "lblHighBattery";
      // 
      // lblPluggedIn
      // 
      lblPluggedIn.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPluggedIn, "lblPluggedIn");
      lblPluggedIn.Name = "lblPluggedIn";
      // 
      // pbLowBattery
      // 
      resources.ApplyResources(pbLowBattery, "pbLowBattery");
      pbLowBattery.Name = "pbLowBattery";
      pbLowBattery.TabStop = false;
      // 
      // pbHighBattery
      // 
      resources.ApplyResources(pbHighBattery, "pbHighBattery");
      pbHighBattery.Name = "pbHighBattery";
      pbHighBattery.TabStop = false;
      // 
      // pbPluggedIn
      // 
      resources.ApplyResources(pbPluggedIn, "pbPluggedIn");
      pbPluggedIn.Name = "pbPluggedIn";
      pbPluggedIn.TabStop = false;
      // 
      // lblPreferedSetting
      // 
      lblPreferedSetting.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPreferedSetting, "lblPreferedSetting");
      lblPreferedSetting.Name = "lblPreferedSetting";
      // 
      // lblPowerSourceSelection
      // 
      lblPowerSourceSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblPowerSourceSelection, "lblPowerSourceSelection");
      lblPowerSourceSelection.Name = "lblPowerSourceSelection";
      // 
      // lblDescription
      // 
      lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
      resources.ApplyResources(lblDescription, "lblDescription");
      lblDescription.Name = "lblDescription";
      // 
      // PowerPlay3Form
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      Controls.Add(gbPowerPlaySettings);
      Controls.Add(gbPowerPlayStatus);
      Name = "PowerPlay3Form";
      gbPowerPlayStatus.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(pbPowerSource)).EndInit();
      gbPowerPlaySettings.ResumeLayout(false);
      gbPowerPlaySettings.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(tbLowBattery)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(tbHighBattery)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(tbPluggedIn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pbLowBattery)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pbHighBattery)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(pbPluggedIn)).EndInit();
      ResumeLayout(false);
    }
    #endregion
  }
}
