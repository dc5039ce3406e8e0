/*
 * Hosts a Windows Forms panel that shows and edits a device's LCD settings held in an SDeviceLCD
 * aspect value: scaling mode, GPU downscaling flag, the FreeSync flag and the reported maximum
 * resolution and refresh rate. The host calls Show(page) to bind the page's aspect, load strings
 * and bitmaps, fill the controls and subscribe to the aspect's ValueChanges event. Hide(page) and
 * Dispose both go through Reset, which hides the control, drops the cached value and unsubscribes.
 * Notifications replace the cached value only when it is newer, and then repaint through
 * PopulateUI. The isPopulating flag stops the control event handlers from sending that repaint
 * back, while user edits change Requested values on the cached object and send them with
 * IAspect.Put.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

using LOG_GIT = VELVIVEX.LOG.Foundation.LogMessages;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Dashboard
{
    /// <summary>
    /// DeviceLCDAttributes Dashboard form
    /// </summary>
    internal sealed class DeviceLCDAttributes : UserControl, IDBPageForm
    {
        #region Constants

        /// <summary>
        /// Used both as the object name in every ObjectDisposedException and as the control's Name
        /// in InitializeComponent, so changing it affects both.
        /// </summary>
        const string FORM_NAME = "DeviceLCDAttributes";
        const string Dashboard_Name = "Dashboard";

        #endregion

        #region Internal methods used by the base class

        /// <summary>
        /// Rejects args_ whose fields are null before building any controls, logging and then
        /// throwing ArgumentNullException. Resources are applied only after InitializeComponent,
        /// because the controls do not exist before it runs.
        /// </summary>
        internal DeviceLCDAttributes(DB_DeviceLCDControlArgs args_, DBPageWinformHostViewModel viewModel)
        {
            // validation
            if (args_.AreFieldsNull())
            {
                LOG_GIT.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }

            // Required for Windows Form Designer support
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            this.myViewModel_ = viewModel;
            // The handler delegate is created once, so DBAspectConnect and DBAspectDisconnect add
            // and remove the same field value.
            LCDNotifyAspectValueChanges = AspectValueChanges;

            args = args_;

            // showing doubles as the "subscribed to ValueChanges" flag; disposed gates Show, Hide,
            // SetDefaults and PopulateUI.
            showing = false;
            disposed = false;

            // The aspect may be absent at construction; then sDeviceLCD and iGraphicsCaste stay
            // null until Show reads them from the page.
            if (args.iDBAspect != null)
            {
                // The as casts give null for other runtime types instead of throwing, and Show
                // retries the SDeviceLCD cast when the cache is still null.
                sDeviceLCD = args.iDBAspect.SAspect as SDeviceLCD;
                iGraphicsCaste = args.iDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;
            }

            // The control starts hidden; it becomes visible only through Show(IDBTreePage).
            Hide();
        }

        #endregion

        #region IDBF Members

        /// <summary>
        /// Implements the IDBForm interface
        /// </summary>
        /// <param name="pageToShow">IDBTreePage</param>
        public void Show(IDBTreePage pageToShow)
        {
            // After Dispose the page cannot be shown again.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // validate
            if (pageToShow == null)
            {
                LOG_GIT.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The page's aspect replaces the one from the constructor, so later PopulateUI data,
            // ValueChanges write-backs and the unsubscribe in Reset all use this aspect.
            args.iDBAspect = pageToShow.IDBAspect;

            // The page's controller is expected to be a DB_GraphicsAspectVMController whose Create
            // result is a DBPageWinformHostViewModel. A new view model is made on each Show.
            myViewModel_ = (DBPageWinformHostViewModel)(pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();

            iGraphicsCaste = pageToShow.IDBAspect.Adapter.Caste.SCaste.ICaste as IGraphicsCaste;

            // Runs before PopulateUI, which needs strNotSupportedText_ and the three scaling
            // bitmaps it loads.
            CreateStringHolder();

            Show();

            // On the first Show a value cached by the constructor is kept. After Reset the cache
            // is null, so it is re-read from the page's aspect.
            if (sDeviceLCD == null)
            {
                sDeviceLCD = args.iDBAspect.SAspect as SDeviceLCD;
            }

            // Recomputed on every Show; with no SDeviceLCD it is false, but PopulateUI is then
            // skipped anyway.
            nullDriver = sDeviceLCD != null && sDeviceLCD.NullDriver;

            if (sDeviceLCD != null)
            {
                // UI initialization based on the LCD state
                PopulateUI(sDeviceLCD);
            }

            // Subscribing comes last, so notifications start only after the initial fill. Calling
            // Show twice without a Hide in between makes DBAspectConnect report an error.
            DBAspectConnect(args.iDBAspect);
        }

        /// <summary>
        /// Implements the overloaded Show from IDBForm interface.
        /// </summary>
        /// <param name="pageToShow">IDBTreePage</param>
        /// <param name="pageToHide">IDBTreePage</param>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // pageToHide is ignored; this behaves exactly like Show(pageToShow).
            Show(pageToShow);
        }

        /// <summary>
        /// Implements the Hide function for the IDBF
        /// </summary>
        /// <param name="pageToHide">IDBTreePage</param>
        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // validate
            if (pageToHide == null)
            {
                LOG_GIT.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Reset hides the control, clears the cached state and unsubscribes only if currently
            // subscribed.
            Reset();
        }

        /// <summary>
        /// Implements the Hide function for the IDBF
        /// </summary>
        /// <param name="pageToHide">IDBTreePage</param>
        /// <param name="pageToShow">IDBTreePage</param>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            // pageToShow is ignored; this behaves exactly like Hide(pageToHide).
            Hide(pageToHide);
        }

        /// <summary>
        /// Implements the SetDefaults function for the IDBF
        /// </summary>
        public void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // With no cached value nothing is reset and nothing is sent.
                if (sDeviceLCD != null)
                {
                    // Each of the three members is reset to its Default only when its Accessible
                    // privilege is not Privilege.Nobody. Members with Nobody keep their current
                    // Requested value.
                    if (sDeviceLCD.LCDInfoText.Usability.Accessible != Privilege.Nobody)
                    {
                        sDeviceLCD.LCDInfoText.Control.Requested = sDeviceLCD.LCDInfoText.Control.Default;
                    }

                    if (sDeviceLCD.LCDImageScaleControls.Usability.Accessible != Privilege.Nobody)
                    {
                        sDeviceLCD.LCDImageScaleControls.Control.Requested = sDeviceLCD.LCDImageScaleControls.Control.Default;
                    }

                    if (sDeviceLCD.FreeSync.Usability.Accessible != Privilege.Nobody)
                    {
                        sDeviceLCD.FreeSync.Control.Requested = sDeviceLCD.FreeSync.Control.Default;
                    }

                    // A single Put sends all three members together. The controls are not
                    // repainted here; they change only if a newer value comes back through
                    // AspectValueChanges.
                    sDeviceLCD.IAspect.Put(sDeviceLCD);
                }
            }
            catch (Exception e)
            {
                // Any failure is logged and swallowed, so the caller sees no exception.
                const string strMsg = "no defaults for you!";
                LOG_GIT.Exception(e, strMsg);
            }
        }

        /// <summary>
        /// Part of the IDBPageForm interface implementation.
        /// </summary>
        /// <returns>always false</returns>
        public Boolean ShowDefault()
        {
            // Returns false unconditionally, without touching any state.
            return false;
        }

        #endregion IDBPageForm Interface Implementation

        #region Aspect Accessor

        /// <summary>
        /// Connect to the aspect for value changes
        /// </summary>
        /// <param name="myIDBAspect_">IDBAspect</param>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            // validate
            if (myIDBAspect_ == null)
            {
                LOG_GIT.ReportNullArgumentAndThrowException("myIDBAspect_");
            }

            // Guards against double subscription; a second connect without a disconnect is
            // reported as an error instead of adding the handler twice.
            if (!showing)
            {
                showing = true;

                // now hook up the Hook for Aspect Value
                myIDBAspect_.ValueChanges += LCDNotifyAspectValueChanges;
            }
            else
            {
                LOG_GIT.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnect from the aspect
        /// </summary>
        /// <param name="myIDBAspect_">IDBAspect</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            // validate
            if (myIDBAspect_ == null)
            {
                LOG_GIT.ReportNullArgumentAndThrowException("myIDBAspect_");
            }

            // Mirrors DBAspectConnect: the handler is removed only when subscribed, and showing is
            // cleared before removal.
            if (showing)
            {
                showing = false;

                // now unhook the Hook for Aspect Value
                myIDBAspect_.ValueChanges -= LCDNotifyAspectValueChanges;
            }
            else
            {
                LOG_GIT.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Hides the page and disconnects from the aspect
        /// </summary>
        void Reset()
        {
            // Hides the control, then nulls the view model and the cached SDeviceLCD, so the next
            // Show re-reads them from the page.
            Hide();

            myViewModel_ = null;
            sDeviceLCD = null;

            var myIDBAspectTemp_ = args.iDBAspect;

            // The showing check lets Reset run more than once, for example Hide followed by
            // Dispose, without reaching the "disconnect more than once" error.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspectTemp_);
            }
        }

        /// <summary>
        /// Shows or Hides the disconnected group box
        /// </summary>
        /// <param name="bShow_">true to show</param>
        void ShowDisconnectedGroupBox(bool bShow_)
        {
            try
            {
                // Hiding only clears Visible; the box's location and z-order are left as they are.
                if (!bShow_)
                {
                    gpBoxDisconnected.Visible = false;
                }
                else
                {
                    // Display the disconnected group box across the entire client.
                    gpBoxDisconnected.Location = new Point(0, 0);
                    // Bringing the box to the front puts it above the other group boxes, so it
                    // covers them from the top-left corner.
                    gpBoxDisconnected.BringToFront();
                    gpBoxDisconnected.Visible = true;
                }
            }
            catch (Exception e)
            {
                // Layout failures are logged and not rethrown to PopulateUI.
                LOG_GIT.Exception(e);
            }
        }

        #endregion Private Methods

        /// <summary>
        /// Aspect Notification
        /// </summary>
        /// <param name="sender">NamedCCAA</param>
        /// <param name="newSCCAA_">SCCAA</param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
        {
            // The incoming value is cast twice, to SAspect and then to SDeviceLCD; an unrelated
            // type ends as null and is only logged.
            SAspect sAspect = newSCCAA_ as SAspect;

            // Notifications that arrive while not subscribed, such as after Reset, are ignored
            // without any check.
            if (showing)
            {
                if (disposed)
                {
                    throw new ObjectDisposedException(FORM_NAME);
                }

                try
                {
                    // cast to the correct type
                    SDeviceLCD receiveLcdSettings = sAspect as SDeviceLCD;

                    // A value of the wrong type is logged and ignored, and the cached value is
                    // unchanged.
                    if (receiveLcdSettings == null)
                    {
                        LOG_GIT.LogError("Invalid SDeviceLCD");
                    }
                    else
                    {
                        // is it newer than our current value
                        if (receiveLcdSettings.IsNewerThan(sDeviceLCD))
                        {
                            // update current value
                            sDeviceLCD = receiveLcdSettings;
                            // The newer value is also stored back on the aspect, so
                            // args.iDBAspect.SAspect matches what the page shows.
                            args.iDBAspect.SAspect = sDeviceLCD;

                            // populate the UI with the new values
                            PopulateUI(sDeviceLCD);
                        }
                    }
                }
                catch (Exception e_)
                {
                    // Failures are logged here, so no exception propagates back to the
                    // ValueChanges source.
                    const string strMsg = "Failed to update device LCD attributes page with the new aspect value changes";

                    LOG_GIT.Exception(e_, strMsg);
                }
            }
        }

        /// <summary>
        /// This method populates the device lcd attributes panel with the LCD info
        /// </summary>
        /// <param name="s">SDeviceLCD</param>
        void PopulateUI(SDeviceLCD s)
        {
            // Called from Show and from AspectValueChanges; both pass the current cached value.
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try
            {
                // While this is true, the CheckedChanged handlers ignore the programmatic Checked
                // changes made below, so repainting never sends a Put.
                isPopulating = true;

                SDeviceLCD deviceLcdSettings = s;

                // A null value leaves every control as it was.
                if (deviceLcdSettings != null)
                {
                    // only populate if the physical flat panel is attached
                    if ((nullDriver == false) && (deviceLcdSettings.DeviceInfo.DisplayState == DevicePropertyState.Enabled))
                    {

                        // Group visibility follows VisibleToPRIRETIA, and its Enabled state
                        // follows Active.
                        groupBoxImageScaling.Visible = deviceLcdSettings.LCDImageScaleControls.VisibleToPRIRETIA;

                        if (deviceLcdSettings.LCDImageScaleControls.Active == false)
                        {
                            groupBoxImageScaling.Enabled = false;
                        }
                        else
                        {
                            groupBoxImageScaling.Enabled = true;
                        }

                        // GPU Scaling
                        cbEnableGPUDownScaling.Checked = deviceLcdSettings.LCDImageScaleControls.Control.Requested.GPUDownScalingEnabled;

                        // Reset
                        rbPreserveAspectRatio.Checked = false;
                        // All three radios are cleared and re-enabled first, because the
                        // not-attached branch disables them on an earlier call.
                        rbUseCenterTiming.Checked = false;
                        rbFullPanelSize.Checked = false;
                        rbFullPanelSize.Enabled = true;
                        rbUseCenterTiming.Enabled = true;
                        rbPreserveAspectRatio.Enabled = true;

                        // Radio Buttons
                        RadioButton rb = null;

                        // Maps the requested mode to a radio and preview image:
                        // ASPECT_RATIO_SCALING to rbPreserveAspectRatio, GPU_SCALING to
                        // rbUseCenterTiming and IMAGE_EXPANSION to rbFullPanelSize.
                        LCDImageScale lcdImgScale = deviceLcdSettings.LCDImageScaleControls.Control.Requested;
                        switch (lcdImgScale.CurrentImageScale)
                        {
                            case IMAGESCALE.ASPECT_RATIO_SCALING:
                                rb = rbPreserveAspectRatio;
                                pbImageScale.Image = bmpImagePreserveAspect;
                                break;

                            case IMAGESCALE.GPU_SCALING:
                                rb = rbUseCenterTiming;
                                pbImageScale.Image = bmpImageUseCenterTransparent;
                                break;

                            case IMAGESCALE.IMAGE_EXPANSION:
                                rb = rbFullPanelSize;
                                pbImageScale.Image = bmpImageFullScreenTransparent;
                                break;

                            default:
                                break;
                        }

                        // CRIMSON_BUGFIX #978 keep focus on scaling mode group
                        if ((ActiveControl is RadioButton) &&
                            (ActiveControl.Parent == groupBoxImageScaling) &&
                            (rb.CanSelect))
                        {
                            rb.Select();
                        }

                        // And set Checked to do the proper behavior of disabling the rest 
                        rb.Checked = true;

                        // Extended Info
                        labelMaxResolution.Text = deviceLcdSettings.LCDInfoText.Control.Requested.MaxReportedResolution;
                        // Shows the reported refresh rate, a space, then the text of lblstrHz.
                        labelMaxRR.Text = deviceLcdSettings.LCDInfoText.Control.Requested.MaxReportedRefreshRate + " " + lblstrHz.Text;

                        // FreeSync and GPU Downscaling (Shared group box)
                        groupBoxFreeSync.Visible = deviceLcdSettings.FreeSync.VisibleToPRIRETIA;
                        // The group and the check box share the same visibility; the check state
                        // comes from the Requested value.
                        cbFreeSync.Visible = deviceLcdSettings.FreeSync.VisibleToPRIRETIA;
                        cbFreeSync.Checked = deviceLcdSettings.FreeSync.Control.Requested;

                        // Don't show disconnected text
                        ShowDisconnectedGroupBox(false);


                        // When downscaling is unsupported, panel1 is hidden, panel2 moves up to
                        // panel1's top and the group height becomes panel2.Height + 21. Otherwise
                        // panel2 sits below panel1 and the height is their sum + 21. Example:
                        // panel1 at y 20 with height 40 and panel2 with height 100 gives panel2 y
                        // 20 and height 121, or y 60 and height 161. Afterward groupBoxFreeSync is
                        // placed 6 pixels below the scaling group's bottom edge.
                        if (deviceLcdSettings.LCDImageScaleControls.Control.Requested.GPUDownScalingSupported == false)
                        {
                            panel1.Visible = false;
                            panel2.Location = new Point(panel2.Location.X, panel1.Location.Y);
                            groupBoxImageScaling.Height = panel2.Height + 21;

                            // CRIMSON_BUGFIX #905 disable GPU Downscaling
                            pictureBoxIcon.Visible = false;
                            labelModeInfoText.Visible = false;
                        }
                        else
                        {
                            panel1.Visible = true;
                            panel2.Location = new Point(panel2.Location.X, panel1.Location.Y + panel1.Height);
                            groupBoxImageScaling.Height = panel2.Height + panel1.Height + 21;

                            // CRIMSON_BUGFIX #905 disable GPU Downscaling
                            pictureBoxIcon.Visible = true;
                            labelModeInfoText.Visible = true;
                        }

                        // CRIMSON_BUGFIX #930
                        groupBoxFreeSync.Location = new Point(
                            groupBoxFreeSync.Location.X,
                            groupBoxImageScaling.Height + groupBoxImageScaling.Location.Y + 6);
                    }

                    // Flat Panel is NOT attached
                    else
                    {
                        // Runs when nullDriver is set or the display state is not Enabled. The
                        // radios are disabled, both info labels get the not-supported text and the
                        // disconnected box covers the rest, while the group boxes' own visibility
                        // is left unchanged.
                        rbFullPanelSize.Enabled = false;
                        rbUseCenterTiming.Enabled = false;
                        rbPreserveAspectRatio.Enabled = false;

                        // clear out the extended info
                        labelMaxResolution.Text = strNotSupportedText_;
                        labelMaxRR.Text = strNotSupportedText_;

                        // show the not supported
                        ShowDisconnectedGroupBox(true);
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed, so the page stays as far as it got.
                const string strMsg = "PopulateUI failed to well .. populate";
                LOG_GIT.Exception(e, strMsg);
            }

            // Cleared after the try/catch, so a caught exception cannot leave the handlers muted.
            isPopulating = false;
        }

        #region Event Handlers

        /// <summary>
        /// Handles UI changes from the scaling mode radio buttons
        /// </summary>
        /// <param name="sender">the radio button</param>
        /// <param name="e">event arguments</param>
        private void rbScalingMode_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores changes made by PopulateUI and changes that arrive when no value is cached,
            // for example after Reset.
            if ((isPopulating == false) && (sDeviceLCD != null))
            {
                LCDImageScale imgScale = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                // Tags come from InitializeComponent: "0" rbFullPanelSize gives IMAGE_EXPANSION,
                // "1" rbUseCenterTiming gives GPU_SCALING and "2" rbPreserveAspectRatio gives
                // ASPECT_RATIO_SCALING. Convert.ToInt32 turns the string "2" into 2, and any other
                // value leaves the mode unchanged but still sends it.
                switch (Convert.ToInt32((sender as Control).Tag))
                {
                    case 0:
                        imgScale.CurrentImageScale = IMAGESCALE.IMAGE_EXPANSION;
                        break;
                    case 1:
                        imgScale.CurrentImageScale = IMAGESCALE.GPU_SCALING;
                        break;
                    case 2:
                        imgScale.CurrentImageScale = IMAGESCALE.ASPECT_RATIO_SCALING;
                        break;
                }

                // Assigning the edited LCDImageScale back makes the change land on the cached
                // object whether it is a value or a reference type.
                sDeviceLCD.LCDImageScaleControls.Control.Requested = imgScale;
                sDeviceLCD.IAspect.Put(sDeviceLCD);
                // Client is copied from Requested only after Put returns.
                sDeviceLCD.LCDImageScaleControls.Control.Client = sDeviceLCD.LCDImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Handles UI changes from the gpu scaling check box
        /// </summary>
        /// <param name="sender">the check box</param>
        /// <param name="e">event arguments</param>
        private void cbEnableGPUScaling_CheckedChanged(object sender, EventArgs e)
        {
            if ((isPopulating == false) && (sDeviceLCD != null))
            {
                LCDImageScale imgScale = sDeviceLCD.LCDImageScaleControls.Control.Requested;
                // Only cbEnableGPUDownScaling changes the flag; any other sender still sends the
                // unchanged value.
                if (sender as CheckBox == cbEnableGPUDownScaling)
                {
                    imgScale.GPUDownScalingEnabled = cbEnableGPUDownScaling.Checked;
                }

                sDeviceLCD.LCDImageScaleControls.Control.Requested = imgScale;
                sDeviceLCD.IAspect.Put(sDeviceLCD);

                sDeviceLCD.LCDImageScaleControls.Control.Client = sDeviceLCD.LCDImageScaleControls.Control.Requested;
            }
        }

        /// <summary>
        /// Sends the check box state as the Requested FreeSync value on every user change. Unlike
        /// the scaling handlers, it copies nothing to Client.
        /// </summary>
        private void cbFreeSync_CheckedChanged(object sender, EventArgs e)
        {
            if ((isPopulating == false) && (sDeviceLCD != null))
            {
                sDeviceLCD.FreeSync.Control.Requested = cbFreeSync.Checked;
                sDeviceLCD.IAspect.Put(sDeviceLCD);
            }
        }

        #endregion

        #region Core Dispose Pattern

        /// <summary>
        /// Clean up resources.
        /// </summary>
        /// <param name="disposing_">true when called from Dispose</param>
        protected sealed override void Dispose(bool disposing_)
        {
            // The flag is set first, so a second Dispose call does nothing at all.
            if (!disposed)
            {
                disposed = true;
                try
                {
                    if (disposing_)
                    {
                        // Release other stuff....
                        Reset();

                        // components stays null unless designer code assigns it; the check covers
                        // both cases.
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Cleanup errors are logged, so base.Dispose below still runs.
                    LOG_GIT.Exception(e);
                }
                base.Dispose(disposing_);
            }
        }

        #endregion

        private void CreateStringHolder()
        {
            // When the shared holder is null, the default "Not Supported" text remains and the
            // bitmaps stay null, so the preview image is cleared when a mode is painted.
            var myStringHolder = DB_DeviceLCD.stringHolder;

            if (myStringHolder != null)
            {
                strNotSupportedText_ = myStringHolder.lblNotSupported.Text;
                bmpImagePreserveAspect = myStringHolder.pbPreserveAspect.BackgroundImage as Bitmap;
                bmpImageFullScreenTransparent = myStringHolder.pbFullSize.BackgroundImage as Bitmap;
                bmpImageUseCenterTransparent = myStringHolder.pbCenterTiming.BackgroundImage as Bitmap;

                // MakeTransparent turns yellow pixels transparent on the bitmap objects taken from
                // the holder's BackgroundImage; this is repeated on every Show.
                if (bmpImagePreserveAspect != null) { bmpImagePreserveAspect.MakeTransparent(Color.Yellow); }
                if (bmpImageFullScreenTransparent != null) { bmpImageFullScreenTransparent.MakeTransparent(Color.Yellow); }
                if (bmpImageUseCenterTransparent != null) { bmpImageUseCenterTransparent.MakeTransparent(Color.Yellow); }

                // Scaling Mode Tooltips
                DBUI.IDBForm.AddToolTip(rbPreserveAspectRatio, myStringHolder.lblScaleImageAspectRatio.Text);
                // Tooltips are attached on each Show, with texts read from the holder's labels.
                DBUI.IDBForm.AddToolTip(rbFullPanelSize, myStringHolder.lblScaleImageFullPanel.Text);
                DBUI.IDBForm.AddToolTip(rbUseCenterTiming, myStringHolder.lblUseCenteredTimings.Text);

                // GPU Downscaling Tooltip
                DBUI.IDBForm.AddToolTip(cbEnableGPUDownScaling, myStringHolder.lblGPUDownScalingToolTip.Text);

                // FreeSync Tooltip
                DBUI.IDBForm.AddToolTip(cbFreeSync, VELVIVEX.Localization.Foundation.Private.DeviceProperty.FreeSyncTT);
            }
        }

        #region Windows Form Designer generated code 

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceLCDAttributes));
            this.groupBoxPanelInfo = new System.Windows.Forms.GroupBox();
            this.lblstrHz = new System.Windows.Forms.Label();
            this.labelMaxRR = new System.Windows.Forms.Label();
            this.labelMaxResolution = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRR = new System.Windows.Forms.Label();
            this.labelStaticTextMaxRes = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxImageScaling = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cbEnableGPUDownScaling = new System.Windows.Forms.CheckBox();
            this.labelPreferredMode = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.labelModeInfoText = new System.Windows.Forms.Label();
            this.rbPreserveAspectRatio = new System.Windows.Forms.RadioButton();
            this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
            this.rbFullPanelSize = new System.Windows.Forms.RadioButton();
            this.pbImageScale = new System.Windows.Forms.PictureBox();
            this.rbUseCenterTiming = new System.Windows.Forms.RadioButton();
            this.groupBoxFreeSync = new System.Windows.Forms.GroupBox();
            this.cbFreeSync = new System.Windows.Forms.CheckBox();
            this.groupBoxPanelInfo.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.groupBoxImageScaling.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).BeginInit();
            this.groupBoxFreeSync.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxPanelInfo
            // 
            this.groupBoxPanelInfo.Controls.Add(this.lblstrHz);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelMaxResolution);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRR);
            this.groupBoxPanelInfo.Controls.Add(this.labelStaticTextMaxRes);
            resources.ApplyResources(this.groupBoxPanelInfo, "groupBoxPanelInfo");
            this.groupBoxPanelInfo.Name = "groupBoxPanelInfo";
            this.groupBoxPanelInfo.TabStop = false;
            // 
            // lblstrHz
            // 
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
            this.lblstrHz.Name = "lblstrHz";
            // 
            // labelMaxRR
            // 
            resources.ApplyResources(this.labelMaxRR, "labelMaxRR");
            this.labelMaxRR.Name = "labelMaxRR";
            // 
            // labelMaxResolution
            // 
            resources.ApplyResources(this.labelMaxResolution, "labelMaxResolution");
            this.labelMaxResolution.Name = "labelMaxResolution";
            // 
            // labelStaticTextMaxRR
            // 
            resources.ApplyResources(this.labelStaticTextMaxRR, "labelStaticTextMaxRR");
            this.labelStaticTextMaxRR.Name = "labelStaticTextMaxRR";
            // 
            // labelStaticTextMaxRes
            // 
            resources.ApplyResources(this.labelStaticTextMaxRes, "labelStaticTextMaxRes");
            this.labelStaticTextMaxRes.Name = "labelStaticTextMaxRes";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // groupBoxImageScaling
            // 
            this.groupBoxImageScaling.Controls.Add(this.panel1);
            this.groupBoxImageScaling.Controls.Add(this.panel2);
            resources.ApplyResources(this.groupBoxImageScaling, "groupBoxImageScaling");
            this.groupBoxImageScaling.Name = "groupBoxImageScaling";
            this.groupBoxImageScaling.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbEnableGPUDownScaling);
            this.panel1.Controls.Add(this.labelPreferredMode);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // cbEnableGPUDownScaling
            // 
            resources.ApplyResources(this.cbEnableGPUDownScaling, "cbEnableGPUDownScaling");
            this.cbEnableGPUDownScaling.Name = "cbEnableGPUDownScaling";
            this.cbEnableGPUDownScaling.UseVisualStyleBackColor = true;
            this.cbEnableGPUDownScaling.CheckedChanged += new System.EventHandler(this.cbEnableGPUScaling_CheckedChanged);
            // 
            // labelPreferredMode
            // 
            resources.ApplyResources(this.labelPreferredMode, "labelPreferredMode");
            this.labelPreferredMode.Name = "labelPreferredMode";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.labelModeInfoText);
            this.panel2.Controls.Add(this.rbPreserveAspectRatio);
            this.panel2.Controls.Add(this.pictureBoxIcon);
            this.panel2.Controls.Add(this.rbFullPanelSize);
            this.panel2.Controls.Add(this.pbImageScale);
            this.panel2.Controls.Add(this.rbUseCenterTiming);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // labelModeInfoText
            // 
            resources.ApplyResources(this.labelModeInfoText, "labelModeInfoText");
            this.labelModeInfoText.Name = "labelModeInfoText";
            // 
            // rbPreserveAspectRatio
            // 
            resources.ApplyResources(this.rbPreserveAspectRatio, "rbPreserveAspectRatio");
            this.rbPreserveAspectRatio.Name = "rbPreserveAspectRatio";
            this.rbPreserveAspectRatio.Tag = "2";
            this.rbPreserveAspectRatio.CheckedChanged += new System.EventHandler(this.rbScalingMode_CheckedChanged);
            // 
            // pictureBoxIcon
            // 
            resources.ApplyResources(this.pictureBoxIcon, "pictureBoxIcon");
            this.pictureBoxIcon.Name = "pictureBoxIcon";
            this.pictureBoxIcon.TabStop = false;
            // 
            // rbFullPanelSize
            // 
            resources.ApplyResources(this.rbFullPanelSize, "rbFullPanelSize");
            this.rbFullPanelSize.Name = "rbFullPanelSize";
            this.rbFullPanelSize.Tag = "0";
            this.rbFullPanelSize.CheckedChanged += new System.EventHandler(this.rbScalingMode_CheckedChanged);
            // 
            // pbImageScale
            // 
            resources.ApplyResources(this.pbImageScale, "pbImageScale");
            this.pbImageScale.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbImageScale.Name = "pbImageScale";
            this.pbImageScale.TabStop = false;
            // 
            // rbUseCenterTiming
            // 
            resources.ApplyResources(this.rbUseCenterTiming, "rbUseCenterTiming");
            this.rbUseCenterTiming.Name = "rbUseCenterTiming";
            this.rbUseCenterTiming.Tag = "1";
            this.rbUseCenterTiming.CheckedChanged += new System.EventHandler(this.rbScalingMode_CheckedChanged);
            // 
            // groupBoxFreeSync
            // 
            this.groupBoxFreeSync.Controls.Add(this.cbFreeSync);
            resources.ApplyResources(this.groupBoxFreeSync, "groupBoxFreeSync");
            this.groupBoxFreeSync.Name = "groupBoxFreeSync";
            this.groupBoxFreeSync.TabStop = false;
            // 
            // cbFreeSync
            // 
            resources.ApplyResources(this.cbFreeSync, "cbFreeSync");
            this.cbFreeSync.Name = "cbFreeSync";
            this.cbFreeSync.CheckedChanged += new System.EventHandler(this.cbFreeSync_CheckedChanged);
            // 
            // DeviceLCDAttributes
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxFreeSync);
            this.Controls.Add(this.groupBoxImageScaling);
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxPanelInfo);
            this.Name = DeviceLCDAttributes.FORM_NAME;
            this.groupBoxPanelInfo.ResumeLayout(false);
            this.groupBoxPanelInfo.PerformLayout();
            this.gpBoxDisconnected.ResumeLayout(false);
            this.groupBoxImageScaling.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbImageScale)).EndInit();
            this.groupBoxFreeSync.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Member Variables

        ///////////////////////////////////////////////////////////////
        // member variables

        private readonly NotifyCCAA LCDNotifyAspectValueChanges;
        /// <summary>
        /// Latest value shown on the page; it is replaced only by newer notifications and cleared
        /// by Reset.
        /// </summary>
        private SDeviceLCD sDeviceLCD;
        /// <summary>
        /// Holds the bound aspect; Show overwrites its iDBAspect with the page's aspect.
        /// </summary>
        private DB_DeviceLCDControlArgs args;
        private IGraphicsCaste iGraphicsCaste;
        private RadioButton rbUseCenterTiming;
        private RadioButton rbFullPanelSize;
        private RadioButton rbPreserveAspectRatio;
        private Bitmap bmpImagePreserveAspect;
        private Bitmap bmpImageFullScreenTransparent;
        private Bitmap bmpImageUseCenterTransparent;
        private CheckBox cbFreeSync;
        private GroupBox groupBoxFreeSync;
        private String[] DeviceLCDLocation = { "Graphics" };

        // member variables for shut down handling
        bool showing;
        /// <summary>
        /// Once true, the public entry points throw ObjectDisposedException.
        /// </summary>
        bool disposed;
        /// <summary>
        /// True when the cached value reports NullDriver; PopulateUI then takes the not-attached
        /// branch.
        /// </summary>
        bool nullDriver;
        /// <summary>
        /// True only during PopulateUI; it mutes the three CheckedChanged handlers.
        /// </summary>
        bool isPopulating;
        /// <summary>
        /// Default text for unsupported panels, replaced from the string holder when available.
        /// </summary>
        string strNotSupportedText_ = "Not Supported";
        /// <summary>
        /// Replaced on each Show and nulled by Reset.
        /// </summary>
        DBPageWinformHostViewModel myViewModel_;
        ///////////////////////////////////////////////////////////////
        // windows forms members

        private GroupBox groupBoxPanelInfo;
        private Label labelMaxRR;
        private Label labelMaxResolution;
        private Label labelStaticTextMaxRR;
        private Label labelStaticTextMaxRes;
        private GroupBox gpBoxDisconnected;
        private Label labelDisconnected;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Its text is appended after the refresh rate value in labelMaxRR.
        /// </summary>
        private Label lblstrHz;
        private GroupBox groupBoxImageScaling;
        private Label labelModeInfoText;
        private PictureBox pictureBoxIcon;
        private Label labelPreferredMode;
        private CheckBox cbEnableGPUDownScaling;
        /// <summary>
        /// panel1 holds the downscaling check box and is hidden when downscaling is unsupported;
        /// panel2 holds the mode radios, preview and info text, and is repositioned below it.
        /// </summary>
        private Panel panel1;
        private Panel panel2;
        private PictureBox pbImageScale;
        #endregion
    }
}
