using VELVIVEX.CLI.Component.Client.Shared;
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
  public sealed partial class DevicePropertyImageScalingForm : UserControl, IDBPageForm
  {
    private const string FORM_NAME = "DevicePropertyImageScalingForm";

    #region private readonly objects
    private readonly NotifyCCAA DeviceNotifyAspectValueChanges;
    #endregion private readonly objects

    #region private objects
    private IDBAspect iDBAspect;
    private SCCAA sCCAA;
    private DeviceInfo _DeviceInfo;
    private ImageScale_Feature _ImageScale;
    private GPUScalingEnabled_Feature _GPUScaling;
    private StringHolder _StringHolder;
    private bool NullDriver;
    private bool isPopulating;
    private bool hideAspectRatio_;
    private int[] ImageScaleRadioButtonPositions = new int[3];
    #endregion private objects

    /// <remarks>
    /// This is the only place _StringHolder should be used.
    /// </remarks>
    private StringHolder StringHolder
    {
      get
      {
        if (_StringHolder == null)
        {
          _StringHolder = new StringHolder();
        }
        if (_StringHolder == null)
        {
          LogMessages.ReportNullObjectAndThrowException("stringHolder");
        }
        return _StringHolder;
      }
      // Setting null disposes the current holder; setting any other value replaces it without
      // disposing the previous one.
      set { if (value == null && _StringHolder != null) { _StringHolder.Dispose(); } _StringHolder = value; }
    }

    /// <summary>
    /// Gets or sets whether the preserve aspect ratio option is hidden.
    /// </summary>
    public bool HideAspectRatio
    {
      get { return hideAspectRatio_; }
      set { hideAspectRatio_ = value; }
    }

    #region Initialization
    private bool showing;
    private bool disposed;

    public DevicePropertyImageScalingForm()
    {
      InitializeComponent();
      ResourceManager.ApplyResources(this);

      showing = false;
      disposed = false;
      DeviceNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
      // Records the designer positions of the three radio buttons, top to bottom, so PopulateUI
      // can move the lower two up and back again.
      ImageScaleRadioButtonPositions[0] = rbPreserveAspectRatio.Top;
      ImageScaleRadioButtonPositions[1] = rbFullPanelSize.Top;
      ImageScaleRadioButtonPositions[2] = rbUseCenterTiming.Top;
      Hide();
    }
    #endregion

    /// <summary>Called when the right mouse button is pressed on the DBTree.</summary>
    /// <param name="pageToShow">The pageToShow.</param>
    public void Show(IDBTreePage pageToShow)
    {
      if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
      if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

      CreateStringHolder();
      iDBAspect = pageToShow.IDBAspect;
      // The cached features must be loaded before NullDriver is read from sCCAA and before
      // PopulateUI uses them.
      UpdateCashedValues();
      NullDriver = sCCAA.NullDriver;

      // The control is made visible before PopulateUI; the focus handling there only takes effect
      // when the active control is one of the image scaling radio buttons.
      Show();
      PopulateUI();
      // Subscribes last so that no value-change notification arrives before the cached values and
      // the UI are in place.
      DBAspectConnect(iDBAspect);
    }// SHOW

    /// <summary>
    /// Shows the specified page to show.
    /// </summary>
    /// <param name="pageToShow">The page to show.</param>
    /// <param name="pageToHide">The page to hide.</param>
    public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
    {
      Show(pageToShow);
    }// Show

    /// <summary>Called when the right mouse button is pressed on the DBTree.</summary>
    /// <param name="pageToHide">The aspect being hidden.</param>
    public void Hide(IDBTreePage pageToHide)
    {
      if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
      if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
      Reset();
    }// HIDE

    /// <summary>
    /// Called when the right mouse button is pressed on the DBTree.
    /// </summary>
    /// <param name="pageToHide">The pag.</param>
    /// <param name="pageToShow">To show.</param>
    public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
    {
      Hide(pageToHide);
    }// Hide

    /// <summary>
    /// Called to applies default settings to the visible aspect.
    /// </summary>
    public void SetDefaults()
    {
      if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
      // Applies only while connected and after the cached features are loaded; otherwise the call
      // does nothing.
      if (showing && _ImageScale != null && _DeviceInfo != null)
      {
        ImageScale_Feature imageScale = _ImageScale;
        Usability usability = imageScale.Usability;
        // Features the user cannot access keep their values; the rest go back to their defaults,
        // and all of it is written in one Put.
        if (usability.Accessible != Privilege.Nobody)
        {
          _ImageScale.Control.Requested = _ImageScale.Control.Default;
        }

        GPUScalingEnabled_Feature gpuScalingEnabled = _GPUScaling;
        if (gpuScalingEnabled.Usability.Accessible != Privilege.Nobody)
        {
          _GPUScaling.Control.Requested = _GPUScaling.Control.Default;
        }

        sCCAA.ICCAA.Put(sCCAA);
      }
    }// SET DEFAULTS

    /// <summary>
    /// Returns false as the default SettingsNotebook should not be visible when this Form is shown
    /// </summary>
    /// <returns>Returns false.</returns>
    public bool ShowDefault() { return false; }


    #region Methods


    private void PopulateUI()
    {
      if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
      try
      {
        // Set before any control is touched: assigning Checked below raises CheckedChanged on the
        // GPU scaling box, and without this flag repopulating the page would write the displayed
        // value back to the device.
        isPopulating = true;
        if (!NullDriver)
        {
          if (_DeviceInfo.DisplayState == DevicePropertyState.Enabled)
          {
            // enable the image scaling
            groupBoxImageScaling.Enabled = _ImageScale.Active || _GPUScaling.Active;
            cbEnableGPUScaling.Visible = _GPUScaling.VisibleToPRIRETIA;
            cbEnableGPUScaling.Enabled = _GPUScaling.Active;

            // Get current scaling parameter values.
            bool value = _ImageScale.Control.Requested.ImageScaleEnabled;

            // Set the state of the radio buttons based on the feature's availability.
            rbPreserveAspectRatio.Enabled = value;
            rbFullPanelSize.Enabled = value;
            rbUseCenterTiming.Enabled = value;
            pbImageScale.Enabled = value;

            // display the current configuration
            rbPreserveAspectRatio.Checked = false;
            rbUseCenterTiming.Checked = false;
            rbFullPanelSize.Checked = false;

            RadioButton buttonToCheck = null;

            // This is done this way so the tool tip retains its size and location.
            rbPreserveAspectRatio.Enabled = rbPreserveAspectRatio.Enabled && !HideAspectRatio;
            rbPreserveAspectRatio.Visible = rbPreserveAspectRatio.Visible && !HideAspectRatio;
            if (rbPreserveAspectRatio.Visible == false)
            {
              // With the first option hidden, the remaining two shift up one slot and down 10
              // pixels; for example, if the designer tops were 20, 45 and 70, they become 30 and
              // 55.
              rbFullPanelSize.Top = ImageScaleRadioButtonPositions[0] + 10;
              rbUseCenterTiming.Top = ImageScaleRadioButtonPositions[1] + 10;
            }
            else
            {
              rbFullPanelSize.Top = ImageScaleRadioButtonPositions[1];
              rbUseCenterTiming.Top = ImageScaleRadioButtonPositions[2];
            }

            ImageScale writeable = _ImageScale.Control.Requested;
            switch (writeable.CurrentImageScale)
            {
              case IMAGESCALING.ScaleMaintainAspectRatio:
                // When the current mode is aspect ratio but that option is hidden, no button is
                // checked and the preview image is left unchanged.
                if (rbPreserveAspectRatio.Visible)
                {
                  buttonToCheck = rbPreserveAspectRatio;
                  pbImageScale.Image = bmpImagePreserveAspect;
                }
                break;

              case IMAGESCALING.UseCenterTiming:
                buttonToCheck = rbUseCenterTiming;
                pbImageScale.Image = bmpImageUseCenterTransparent;
                break;

              case IMAGESCALING.ScaleFullPanelSize:
                buttonToCheck = rbFullPanelSize;
                pbImageScale.Image = bmpImageFullScreenTransparent;
                break;
            }

            // Take ownership/focus of the Forms' radioButton if the
            //      forms Form is visible.
            if ((ActiveControl is RadioButton) && (ActiveControl.Parent == groupBoxImageScaling))
            {
              // Focus follows the checked option only if focus is already inside the scaling
              // group, so the page does not take focus from other controls.
              if (buttonToCheck != null && buttonToCheck.CanSelect)
              {
                buttonToCheck.Select();
              }
            }

            if (buttonToCheck != null) { buttonToCheck.Checked = true; }
            cbEnableGPUScaling.Checked = _GPUScaling.Control.Requested;

            ShowDisconnectedGroupBox(false);
          }
          else
          {
            cbEnableGPUScaling.Enabled = false;
            rbFullPanelSize.Enabled = false;
            rbUseCenterTiming.Enabled = false;
            rbPreserveAspectRatio.Enabled = false;

            ShowDisconnectedGroupBox(true);
          }
        }
        else
        {
          groupBoxImageScaling.Visible = true;
          ShowDisconnectedGroupBox(false);
        }
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
      // Cleared after the try/catch rather than in a finally; since every exception is caught and
      // logged, the flag is still reset when population fails part way.
      isPopulating = false;
    }// POPULATE UI

    private void UpdateCashedValues()
    {
      sCCAA = iDBAspect.SAspect;
      _ImageScale = (iDBAspect.SAspect as ISImageScale).GetImageScale;
      _GPUScaling = (iDBAspect.SAspect as ISGPUScalingEnabled).GetGPUScalingEnabled;
      _DeviceInfo = (iDBAspect.SAspect as ISImageScale).GetDeviceInfo;
    }// UPDATE CASHED VALUES


    private void UpdateCashedValues(SCCAA sCCAA_)
    {
      sCCAA = sCCAA_;
      _ImageScale = (sCCAA_ as ISImageScale).GetImageScale;
      _GPUScaling = (sCCAA_ as ISGPUScalingEnabled).GetGPUScalingEnabled;
      _DeviceInfo = (sCCAA_ as ISImageScale).GetDeviceInfo;
    }// UPDATE CASHED VALUES


    private void ShowDisconnectedGroupBox(bool bShow)
    {
      try
      {
        if (NullDriver == false)
        {
          if (bShow == false)
          {
            gpBoxDisconnected.Visible = false;
          }
          else
          {
            // The notice is moved to the top-left corner and brought in front, so it covers the
            // scaling group.
            gpBoxDisconnected.Location = new Point(0, 0);
            gpBoxDisconnected.BringToFront();
            gpBoxDisconnected.Visible = true;
          }
        }
        else
        {
          gpBoxDisconnected.Visible = false;
        }
      }
      catch (Exception ex)
      {
        LogMessages.Exception(ex);
      }
    }

    private void Reset()
    {
      Hide();
      _ImageScale = null;
      _GPUScaling = null;
      _DeviceInfo = null;
      sCCAA = null;
      IDBAspect holdAspect = iDBAspect;
      iDBAspect = null;
      // The aspect is held in a local because iDBAspect is cleared first; unsubscribing uses the
      // held reference, and only if a connect took place, since DBAspectDisconnect throws when
      // nothing is connected.
      if (showing) { DBAspectDisconnect(holdAspect); }
    }// RESET


    private void DBAspectConnect(IDBAspect myIDBAspect)
    {
      if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }

      // Subscription is one-to-one with showing; a second connect without a Reset in between
      // throws instead of adding the handler twice.
      if (showing == false)
      {
        showing = true;
        myIDBAspect.ValueChanges += DeviceNotifyAspectValueChanges;
      }
      else
      {
        LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
      }
    }


    private void DBAspectDisconnect(IDBAspect myIDBAspect)
    {
      if (myIDBAspect == null) { LogMessages.ReportNullArgumentAndThrowException("myIDBAspect"); }
      if (showing)
      {
        showing = false;
        myIDBAspect.ValueChanges -= DeviceNotifyAspectValueChanges;
      }
      else
      {
        LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
      }
    }// ASPECT DISCONNECT

    // Update the form when specific aspects of the monitor change.
    private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
    {
      SAspect newSAspect = newSCCAA as SAspect;

      if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
      if (newSAspect == null) { LogMessages.ReportNullArgumentAndThrowException("newSAspect"); }

      if (showing)
      {
        try
        {
          // Stale or repeated notifications are dropped; only a newer aspect replaces the cached
          // features and redraws the page.
          if (newSCCAA.IsNewerThan(sCCAA))
          {
            UpdateCashedValues(newSCCAA);
            if (iDBAspect != null)
            {
              // Keeps the page's aspect in step with the notification, so a later Show on the same
              // page reads the newer values.
              iDBAspect.SAspect = newSCCAA as SAspect;
            }
            PopulateUI();
          }
        }
        catch (Exception ex)
        {
          LogMessages.Exception(ex);
        }
      }
    }//AspectValueChanges

    private void CreateStringHolder()
    {
      // Reading the property creates the string holder on first use; the bitmaps and tooltip texts
      // come from its controls.
      StringHolder hold_stringHolder = StringHolder;
      if (hold_stringHolder != null)
      {
        bmpImagePreserveAspect = hold_stringHolder.pbPreserveAspect.BackgroundImage as Bitmap;
        bmpImageFullScreenTransparent = hold_stringHolder.pbFullSize.BackgroundImage as Bitmap;
        bmpImageUseCenterTransparent = hold_stringHolder.pbCenterTiming.BackgroundImage as Bitmap;

        // Yellow pixels in the preview images become transparent so the page background shows
        // through.
        if (bmpImagePreserveAspect != null) { bmpImagePreserveAspect.MakeTransparent(Color.Yellow); }
        if (bmpImageFullScreenTransparent != null) { bmpImageFullScreenTransparent.MakeTransparent(Color.Yellow); }
        if (bmpImageUseCenterTransparent != null) { bmpImageUseCenterTransparent.MakeTransparent(Color.Yellow); }

        DBUI.IDBForm.AddToolTip(rbPreserveAspectRatio, hold_stringHolder.lblScaleImageAspectRatioToolTip.Text);
        DBUI.IDBForm.AddToolTip(rbFullPanelSize, hold_stringHolder.lblScaleImgTooltip.Text);
        DBUI.IDBForm.AddToolTip(rbUseCenterTiming, hold_stringHolder.lblUseCenteredTimingsTooltip.Text);
        DBUI.IDBForm.AddToolTip(cbEnableGPUScaling, hold_stringHolder.lblGPUScalingToolTip.Text);

      }
    }// CREATE STRING HOLDER

    #region user interface event handlers


    private void cbEnableGPUScaling_CheckedChanged(object sender, EventArgs e)
    {
      // The controls event handler is only used to update the data structure it
      // represents.  A sCCAA.ICCAA.Put is called to force the change to be written to the hardware
      // and the control's client value is set to the control's requested value.  This tells the
      // system that the change has been applied.
      if (!isPopulating && _GPUScaling != null)
      {
        _GPUScaling.Control.Requested = (sender as CheckBox).Checked;
        sCCAA.ICCAA.Put(sCCAA);
        _GPUScaling.Control.Client = _GPUScaling.Control.Requested;
      }
    }

    private void RadioButton_Click(object sender, EventArgs e)
    {
      // The controls event handler is only used to update the data structure it
      // represents.  A sCCAA.ICCAA.Put is called to force the change to be written to the hardware
      // and the control's client value is set to the control's requested value.  This tells the
      // system that the change has been applied.
      if (_ImageScale != null)
      {
        ImageScale writeable = _ImageScale.Control.Requested;

        switch ((sender as RadioButton).Name)
        {
          case "rbPreserveAspectRatio": writeable.CurrentImageScale = IMAGESCALING.ScaleMaintainAspectRatio; break;
          case "rbFullPanelSize": writeable.CurrentImageScale = IMAGESCALING.ScaleFullPanelSize; break;
          case "rbUseCenterTiming": writeable.CurrentImageScale = IMAGESCALING.UseCenterTiming; break;

        }

        // Only a changed request is written to the device; the client value is set afterwards in
        // every case, so clicking the already-checked button still marks the current request as
        // applied without a Put.
        if (_ImageScale.Control.Requested != writeable)
        {
          _ImageScale.Control.Requested = writeable;
          sCCAA.ICCAA.Put(sCCAA);
        }
        _ImageScale.Control.Client = _ImageScale.Control.Requested;
      }
    }// RADIO BUTTON CLICK
    #endregion user interface event handlers

    #endregion methods
  }
}
