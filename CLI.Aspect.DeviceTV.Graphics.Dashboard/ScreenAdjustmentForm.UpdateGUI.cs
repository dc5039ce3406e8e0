/*
 * Event handlers and refresh routines for the TV screen-adjustment dashboard. The input handlers
 * (the vertical-shrink button, the check boxes and the track bar) edit the Requested values on the
 * shared sDeviceTV snapshot and send the whole snapshot back with IAspect.Put. The Update methods
 * go the other way: they read Requested values and capability flags and apply them to the
 * controls' state, ranges and labels. trackBarOverscan serves both the overscan path and the
 * underscan-scaling path, and each path sets its own range and right-to-left layout. Several
 * methods log exceptions through User_LOG_Messages and do not rethrow them.
 */
#region Using directives


using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

using User_LOG_Messages = VELVIVEX.LOG.Foundation.LogMessages;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
	/// <summary>
	/// Dashboard which provides GUI for Screen Adjust to:
	///   o manipulate configuration through Aspect
	/// </summary>
	internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm
	{
        #region private/internal Methods...
		
        /// <summary>
        /// Shrinks the requested vertical size by 2 and moves the vertical position down by 1 in
        /// one step. For example, a size of 100 and a position of 10 become 98 and 11. Both values
        /// are sent together through a single Put.
        /// </summary>
        private void buttonScrSizeVerShrink2_Click(object sender, System.EventArgs e)
        {
            // Any click that arrives after disposal throws instead of touching the device
            // snapshot.
            if (disposed) throw new System.ObjectDisposedException(FORM_NAME);

            SDeviceTV sDevice = sDeviceTV;

            // Shrink the vertical size...
            sDevice.ScreenAdjustment.ScreenSizeCtrl.Client = sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested;
            // Client is first synced to Requested, so this working value starts from the current
            // request. The edited value is then assigned back to Requested explicitly and mirrored
            // into Client.
            ScreenSize screenSize = sDevice.ScreenAdjustment.ScreenSizeCtrl.Client;
            screenSize.HorCurrent = sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
            // The horizontal size is copied unchanged, and only the vertical size drops by 2. No
            // clamp against VerMin is applied here.
            screenSize.VerCurrent = sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent - 2;
            sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested = screenSize;
            sDevice.ScreenAdjustment.ScreenSizeCtrl.Client = sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested;

            // ... and move the vertical position to keep the screen centered.
            sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 screenPosition = sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            screenPosition.HorCurrent = sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
            // The position rises by half the size reduction. With the size dropping by 2, this
            // shifts the screen by 1.
            screenPosition.VerCurrent = sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent + 1;
            sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested = screenPosition;
            sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            // The Put comes after both the size and the position edits, so the aspect receives
            // them as one update.
            sDevice.IAspect.Put(sDevice);
            // This runs after the Put, so it works with the values that were just sent.
            CheckAndUpdateScreenBoundary();
        }
		
        /// <summary>
        /// Maps a check-box type to its Requested flag and pushes the snapshot. A type without a
        /// matching case changes nothing, but the Put still runs.
        /// </summary>
        private void CheckBoxClicked(CheckBoxType checkBoxType, bool bChecked)
        {
            SDeviceTV sDevice = sDeviceTV;
            try
            {
                switch (checkBoxType)
                {
                    case CheckBoxType.VideoMode:
                        if (bChecked)
                            sDevice.ScreenAdjustment.VideoMode.Requested = true;
                        else
                            sDevice.ScreenAdjustment.VideoMode.Requested = false;
                        break;
                    case CheckBoxType.AutomaticSettings:
                        if (bChecked)
                            sDevice.AutomaticSettings.Control.Requested = true;
                        else
                            sDevice.AutomaticSettings.Control.Requested = false;
                        break;
                }

                // Any exception from the assignments or from Put is logged here and not passed to
                // the caller.
                sDevice.IAspect.Put(sDevice);
            }
            catch (System.Exception exception)
            {
                User_LOG_Messages.Exception(exception);
            }
        }

        /// <summary>
        /// Stores the track-bar position directly as UnderscanCurrent, with no offset by
        /// UnderscanMin. This matches UpdateUnderscanScaling, which sets the track-bar Value
        /// straight from UnderscanCurrent.
        /// </summary>
        private void SetTrackbarValue(int iValue)
        {
            SDeviceTV sDevice = sDeviceTV;
            try
            {
                var us = sDevice.UnderscanScaling.UnderscanScaling.Requested;
                us.UnderscanCurrent = iValue;
                // The value is written to both Requested and Client before the Put.
                sDevice.UnderscanScaling.UnderscanScaling.Requested = us;
                sDevice.UnderscanScaling.UnderscanScaling.Client = us;

                sDevice.IAspect.Put(sDevice);
            }
            catch (System.Exception exception)
            {
                User_LOG_Messages.Exception(exception);
            }
        }

        /// <summary>
        /// Hands the fixed object-size limits, together with the requested position, size and size
        /// bounds, to uiScrAdj2 so it can lay out its adjustment object.
        /// </summary>
        private void UpdateScreenAdjustmentsControl()
        {
            SDeviceTV sDevice = sDeviceTV;
            uiScrAdj2.UpdateScreenAdjustmentsControl2(SCRADJOBJECTWIDTHMIN, SCRADJOBJECTWIDTHMAX,
                                                     SCRADJOBJECTHEIGHTMIN, SCRADJOBJECTHEIGHTMAX,
                                                     sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent,
                                                     sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMin,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorMax,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMin,
                                                     sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerMax);
        }

        private void UpdateFormGUI()
        {
            SDeviceTV sDevice = sDeviceTV;
            // The position and size checks run only when the display state is Enabled. In any
            // other state, those controls keep their current state.
            if (sDevice.DeviceInfo.DisplayState == DevicePropertyState.Enabled)
            {
                ScreenPosition2ControlsCheck();
                ScreeSize2ControlsCheck();
            }
        }

        private void UpdateVideoMode()
        {
            SDeviceTV sDevice = sDeviceTV;
            // If video mode is supported but not adjustable, neither branch runs, and the group
            // box keeps its previous Enabled state.
            if (sDevice.VideoModeSupported.Supported && sDevice.ScreenAdjustment.VideoMode.Adjustable)
            {
                groupBoxVideoMode.Enabled = true;
            }
            else if (sDevice.VideoModeSupported.Supported == false)
            {
                groupBoxVideoMode.Enabled = false;
                groupBoxScreenPosition.Enabled = true;
            }

            //Update Check Box
            if (sDevice.ScreenAdjustment.VideoMode.Requested == true)
            {
                checkBoxVideoMode.Checked = true;
                // The check-box state is applied last, so an enabled video-mode request turns the
                // screen-position group off, even if the branch above had just enabled it.
                groupBoxScreenPosition.Enabled = false;
            }
            else
            {
                //Default or false.
                checkBoxVideoMode.Checked = false;
                groupBoxScreenPosition.Enabled = true;
            }

        }

        private void UpdateAutomaticSettings()
        {
            SDeviceTV sDevice = sDeviceTV;
            // When the setting is hidden, both controls are only made invisible. Their Enabled and
            // Checked values are left as they were.
            if (sDevice.AutomaticSettings.VisibleToPRIRETIA)
            {
                if (sDevice.AutomaticSettings.Active)
                {
                    checkBoxAutomaticSettings.Enabled = true;
                    checkBoxAutomaticSettings.Visible = true;
                    lblAutomaticSettings.Visible = true;
                    lblAutomaticSettings.Enabled = true;
                }
                else
                {
                    // When the setting is inactive, the check box and label stay visible but
                    // disabled.
                    checkBoxAutomaticSettings.Enabled = false;
                    checkBoxAutomaticSettings.Visible = true;
                    lblAutomaticSettings.Enabled = false;
                    lblAutomaticSettings.Visible = true;
                }

                // The check mark follows Control.Requested in both the active and the inactive
                // case.
                if (sDevice.AutomaticSettings.Control.Requested == true)
                {
                    checkBoxAutomaticSettings.Checked = true;
                }
                else
                {
                    checkBoxAutomaticSettings.Checked = false;
                }
            }
            else
            {
                checkBoxAutomaticSettings.Visible = false;
                lblAutomaticSettings.Visible = false;
            }
        }

        private void UpdateOverscan()
        {
            SDeviceTV sDevice = sDeviceTV;
            try
            {
                // Resets the layout that UpdateUnderscanScaling can switch to right-to-left,
                // because the two paths share this track bar.
                trackBarOverscan.RightToLeft = RightToLeft.No;
                trackBarOverscan.RightToLeftLayout = false;

                // The range is set only while the bar is disabled, so later calls on an enabled
                // bar keep the earlier range.
                if (!trackBarOverscan.Enabled)
                {
                    if (sDevice.ScreenAdjustment.Overscan.Requested.OverscanSupported)
                    {
                        trackBarOverscan.Enabled = true;
                        // The range is shifted to start at 0. For example, OverscanMin -10 and
                        // OverscanMax 10 give a range of 0..20, and OverscanCurrent 5 then gives a
                        // Value of 15.
                        trackBarOverscan.SetRange(0, (sDevice.ScreenAdjustment.Overscan.Requested.OverscanMax -
                                                      sDevice.ScreenAdjustment.Overscan.Requested.OverscanMin));
                    }
                    else
                    {
                        trackBarOverscan.Enabled = false;
                        // Unsupported overscan leaves a disabled bar with a minimal 0..1 range.
                        trackBarOverscan.SetRange(0, 1);
                    }
                }

                // Value is set from OverscanCurrent minus OverscanMin, matching the range. TrackBar
                // throws ArgumentOutOfRangeException when the value lies outside the range, and
                // that exception is logged here instead of propagating.
                trackBarOverscan.Value = sDevice.ScreenAdjustment.Overscan.Requested.OverscanCurrent -
                                         sDevice.ScreenAdjustment.Overscan.Requested.OverscanMin;
            }
            catch (System.Exception exception)
            {
                User_LOG_Messages.Exception(exception);
            }
        }

        private void UpdateUnderscanScaling()
        {
            SDeviceTV sDevice = sDeviceTV;
            // This method also drives trackBarOverscan, and it sets the layout, range and tooltip
            // according to the underscan limits.
            if (sDevice.UnderscanScaling.VisibleToPRIRETIA)
            {
                if (sDevice.UnderscanScaling.Active)
                {
                    trackBarOverscan.Visible = true;
                    trackBarOverscan.Enabled = true;
                    // For example, UnderscanMin 0 and UnderscanMax 15 give a range of 0..15. The
                    // Value is then UnderscanCurrent as it stands.
                    int barRange = (sDevice.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax -
                                    sDevice.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin);
                    trackBarOverscan.SetRange(0, barRange);
                    trackBarOverscan.Value = sDevice.UnderscanScaling.UnderscanScaling.Requested.UnderscanCurrent;
                    StringHolder SH = DB_DeviceTV.stringHolder;
                    // Without a string holder, the layout, labels and tooltip are left unchanged,
                    // but the group-box checks below still run.
                    if (SH != null)
                    {
                        if (barRange > 1)
                        {
                            // A range above 1 switches the bar to right-to-left and labels its
                            // ends with percentages. For example, limits of 0 and 15 give the
                            // texts "15%" for the underscan label and "0%" for the overscan label.
                            trackBarOverscan.RightToLeft = RightToLeft.Yes;
                            trackBarOverscan.RightToLeftLayout = true;
                            lblUnderscanScale.Visible = true;
                            lblOverscanScale.Visible = true;
                            lblUnderscanScale.Text = (sDevice.UnderscanScaling.UnderscanScaling.Requested.UnderscanMax.ToString() + '%');
                            lblOverscanScale.Text = (sDevice.UnderscanScaling.UnderscanScaling.Requested.UnderscanMin.ToString() + '%');
                            DBUI.IDBForm.AddToolTip(this.trackBarOverscan, SH.GetUnderscanScalingToolTip());
                        }
                        else
                        {
                            // A range of 0 or 1 is treated as a plain overscan toggle: the layout
                            // is left-to-right, the percent labels are hidden and the overscan
                            // tooltip is used.
                            trackBarOverscan.RightToLeft = RightToLeft.No;
                            trackBarOverscan.RightToLeftLayout = false;
                            lblUnderscanScale.Visible = false;
                            lblOverscanScale.Visible = false;
                            DBUI.IDBForm.AddToolTip(this.trackBarOverscan, SH.GetOverscanToolTip());
                        }
                    }

                    // The group-box logic below runs only when all four size and position
                    // supported flags are set.
                    if (sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported)
                    {
                        if (sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported)
                        {
                            if (sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorSupported)
                            {
                                if (sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerSupported)
                                {
                                    if (trackBarOverscan.Enabled)
                                    {
                                        // Both halves require the bar to be at its maximum.
                                        // Together they match any range of at least 1 (for
                                        // example, Value 15 on 0..15), and a range of 0 falls
                                        // through to the branches below.
                                        if (((barRange > 1) && (trackBarOverscan.Maximum == trackBarOverscan.Value)) ||
                                            (barRange == 1) && (trackBarOverscan.Maximum == trackBarOverscan.Value))
                                        {
                                            groupBoxInterUI.Enabled = false;
                                            // At maximum scaling, manual position adjustment is
                                            // turned off, both for the group and for the buttons.
                                            ScrPositionButtonsEnable(false);
                                        }
                                        else if (!sDevice.AutomaticSettings.Control.Current)
                                        {
                                            // The manual controls are re-enabled only when
                                            // automatic settings are not currently in control.
                                            // ScreenPosition2ControlsCheck then rechecks the
                                            // individual position controls.
                                            groupBoxInterUI.Enabled = true;
                                            ScreenPosition2ControlsCheck();
                                        }
                                        else
                                        {
                                            groupBoxInterUI.Enabled = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When scaling is visible but inactive, the bar and its labels are shown but
                    // disabled, and the range shrinks to 0..1.
                    trackBarOverscan.Visible = true;
                    trackBarOverscan.Enabled = false;
                    lblOverscan.Visible = true;
                    lblUnderscan.Visible = true;
                    lblOverscan.Enabled = false;
                    lblUnderscan.Enabled = false;
                    lblUnderscanScale.Visible = false;
                    lblOverscanScale.Visible = false;
                    trackBarOverscan.SetRange(0, 1);
                }
            }

            else
            {
                // When scaling is hidden, the bar and all of its labels are hidden. Enabled and
                // range are left untouched.
                trackBarOverscan.Visible = false;
                lblUnderscanScale.Visible = false;
                lblOverscanScale.Visible = false;
                lblOverscan.Visible = false;
                lblUnderscan.Visible = false;
            }
        }

        private void UpdateScreenControlPosAndSizeWithTValues()
        {
            SDeviceTV sDevice = sDeviceTV;
            // Copies the requested position and size into the adjustment object. The Invalidate
            // call then makes uiScrAdj2 repaint with these values.
            uiScrAdj2.disAdjustObj.SetIndexCurPos(sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent,
                                                  sDevice.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent);
            uiScrAdj2.disAdjustObj.SetIndexCurSize(sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent,
                                                   sDevice.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent);
            uiScrAdj2.Invalidate();
        }
        #endregion


	}
}
