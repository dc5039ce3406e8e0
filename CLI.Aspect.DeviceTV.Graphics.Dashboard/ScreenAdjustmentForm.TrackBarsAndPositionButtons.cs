/*
 * Handles the events of the screen adjustment control. The check boxes turn groups and buttons on
 * or off and pass their new state to CheckBoxClicked. The overscan track bar decides which size
 * and position controls can be used, and the position buttons move a screen position by one step.
 * Track bar changes reach TrackBarEvent_Changed while the bar is being scrolled and again when the
 * mouse or key is released; the shared scrollTrackbar flag links the two. Position buttons change
 * the Requested position of the shared sDeviceTV snap, send the snap through IAspect.Put, copy
 * Requested into Client and then call CheckAndUpdateScreenBoundary.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    #region Class

    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm
    {
        #region Control Events
        /// <summary>
        /// Checking video mode disables the whole screen position group, and unchecking enables it
        /// again. The group's state is set before CheckBoxClicked is called, so it is already
        /// updated when that shared handler runs.
        /// </summary>
        private void checkBoxVideoMode_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if(checkBoxVideoMode.Checked == true)
                groupBoxScreenPosition.Enabled = false;
            else
                groupBoxScreenPosition.Enabled = true;
            
            CheckBoxClicked(CheckBoxType.VideoMode, checkBoxVideoMode.Checked);
        }

        private void checkBoxAutomaticSettings_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The disposed check sits outside the try, so ObjectDisposedException still reaches
            // the caller. A failure while the buttons are switched, or inside CheckBoxClicked, is
            // only logged, and the click then ends without error.
            try
            {
                // Automatic settings locks only the four screen size shrink and stretch buttons;
                // this handler leaves the position buttons as they are.
                if (checkBoxAutomaticSettings.Checked == true)
                {
                    buttonScrSizeHorShrink.Enabled = false;
                    buttonScrSizeVerShrink.Enabled = false;
                    buttonScrSizeHorStretch.Enabled = false;
                    buttonScrSizeVerStretch.Enabled = false;
                }
                else
                {
                    buttonScrSizeHorShrink.Enabled = true;
                    buttonScrSizeVerShrink.Enabled = true;
                    buttonScrSizeHorStretch.Enabled = true;
                    buttonScrSizeVerStretch.Enabled = true;
                }

                CheckBoxClicked(CheckBoxType.AutomaticSettings, checkBoxAutomaticSettings.Checked);
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// This public entry point acts only when the sender is a TrackBar whose Name is exactly
        /// "trackBarOverscan". Any other sender, or a renamed overscan control, is ignored without
        /// error.
        /// </summary>
        public void TrackBarEvent_Changed(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (sender is TrackBar)
            {
                TrackBar trackBarObj = (TrackBar)sender;

                if (trackBarObj.Name == "trackBarOverscan")
                {
                    // The enabled state of the controls is worked out from the new Value first,
                    // and only then is the value passed on through SetTrackbarValue.
                    Local_Overscan_Changed();
                    SetTrackbarValue(trackBarOverscan.Value);
                }
            }
        }

        /// <summary>
        /// Raised while the bar is moving; it records that a scroll happened and applies the change
        /// at once.
        /// </summary>
        private void trackBarEvent(Object sender, EventArgs e)
        {
            this.scrollTrackbar = true;
            TrackBarEvent_Changed(sender, e);
        }

        /// <summary>
        /// When an arrow, Home or End key is released, the change is applied once more, but only if
        /// a scroll was recorded. Any other key, or a release with no scroll before it, does
        /// nothing. The flag is cleared afterwards, so further key-ups without new scrolling do not
        /// apply the change again.
        /// </summary>
        private void trackBar_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Right ||
                e.KeyCode == Keys.Down || e.KeyCode == Keys.Left ||
                e.KeyCode == Keys.Home || e.KeyCode == Keys.End)
            {
                if (this.scrollTrackbar == true)
                {
                    TrackBarEvent_Changed(sender, e);
                    this.scrollTrackbar = false;
                }
            }
        }

        /// <summary>
        /// Mouse counterpart of the key-up logic: the change is applied once after a drag that
        /// raised a scroll event, and then the flag is reset.
        /// </summary>
        private void trackBarNP_MouseUp(Object sender, MouseEventArgs e)
        {
            if (this.scrollTrackbar == true)
            {
                TrackBarEvent_Changed(sender, e);
                this.scrollTrackbar = false;
            }
        }

        /// <summary>
        /// Decides which screen size and position controls can be used. It looks at the overscan
        /// bar position, at whether automatic settings are on, and at whether the requested screen
        /// size and ScreenPosition2 both support the horizontal and vertical axes.
        /// </summary>
        private void Local_Overscan_Changed()
        {
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;
            // Together the two alternatives mean that Value equals Maximum and Maximum is at least
            // 1. For example, Maximum 3 with Value 3 takes this branch, while Maximum 0 with Value
            // 0, or Maximum 3 with Value 2, goes to the else branch.
            if ((trackBarOverscan.Maximum == 1 && trackBarOverscan.Maximum == trackBarOverscan.Value) ||
                   (trackBarOverscan.Maximum > 1 && trackBarOverscan.Maximum == trackBarOverscan.Value))
            {
                // At maximum overscan the controls are locked only when all four axis flags are
                // supported; otherwise nothing changes. The size buttons are not touched in this
                // branch.
                if (sDeviceTVSnapCurrent.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported &&
                     sDeviceTVSnapCurrent.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported &&
                     sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorSupported &&
                     sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerSupported)
                {
                    groupBoxInterUI.Enabled = false;
                    ScrPositionButtonsEnable(false);
                }
            }
            else
            {
                // Below maximum with automatic settings off, everything is enabled again only when
                // all four axes are supported. With automatic settings on, the controls are
                // disabled whatever the support flags say.
                if (!(sDeviceTVSnapCurrent.AutomaticSettings.Control.Current))
                {
                    if (sDeviceTVSnapCurrent.ScreenAdjustment.ScreenSizeCtrl.Requested.VerSupported &&
                          sDeviceTVSnapCurrent.ScreenAdjustment.ScreenSizeCtrl.Requested.HorSupported &&
                          sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorSupported &&
                          sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerSupported)
                    {
                        groupBoxInterUI.Enabled = true;
                        ScrSizeButtonsEnable(true);
                        ScrPositionButtonsEnable(true);
                        // ScreenPosition2ControlsCheck runs last, so the bulk enabling above does
                        // not overwrite any state it sets.
                        ScreenPosition2ControlsCheck();
                    }
                }
                else
                {
                    groupBoxInterUI.Enabled = false;
                    ScrSizeButtonsEnable(false);
                    ScrPositionButtonsEnable(false);
                    ScreenPosition2ControlsCheck();          
                }
            }
        }

        /// <summary>
        /// Moves ScreenPosition1 up by one step: the vertical value is lowered by 1 (for example,
        /// VerCurrent 10 becomes 9) and the horizontal value stays the same. No range check happens
        /// here before Put; CheckAndUpdateScreenBoundary runs after the send.
        /// </summary>
        private void buttonScrPosUp1_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            // Client was just set to Requested, so this local starts from the requested position
            // before one axis is changed.
            ScreenPosition1 clientScreenPosition1 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client;
            clientScreenPosition1.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorCurrent;

            clientScreenPosition1.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent - 1;

            // Writing the changed local back into Requested makes the new value part of the snap
            // that Put sends.
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested = clientScreenPosition1;

            // The whole snap goes to its aspect through Put once Requested holds the new value.
            // Client is then set to Requested again so that both match after the send.
            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Same steps as the ScreenPosition1 up button, applied to ScreenPosition2: VerCurrent
        /// minus 1, HorCurrent unchanged.
        /// </summary>
        private void buttonScrPosUp2_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 clientScreenPosition2 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            clientScreenPosition2.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;

            clientScreenPosition2.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent - 1;

            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested = clientScreenPosition2;

            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Moves ScreenPosition1 right by raising HorCurrent by 1 (for example, 5 becomes 6) and
        /// keeping VerCurrent.
        /// </summary>
        private void buttonScrPosRight1_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            ScreenPosition1 clientScreenPosition1 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client;

            clientScreenPosition1.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorCurrent + 1;
            clientScreenPosition1.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent;

            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested = clientScreenPosition1;

            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// ScreenPosition2 version of the right button: HorCurrent plus 1, VerCurrent kept, then
        /// the same Put, Client sync and boundary check.
        /// </summary>
        private void buttonScrPosRight2_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 clientScreenPosition2 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client;

            clientScreenPosition2.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent + 1;
            clientScreenPosition2.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;

            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested = clientScreenPosition2;

            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// Moves ScreenPosition1 left by lowering HorCurrent by 1 (for example, 5 becomes 4) and
        /// keeping VerCurrent. The lower bound is not checked before Put.
        /// </summary>
        private void buttonScrPosLeft1_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            ScreenPosition1 clientScreenPosition1 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client;

            clientScreenPosition1.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.HorCurrent - 1;
            clientScreenPosition1.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent;

            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested = clientScreenPosition1;

            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        /// <summary>
        /// ScreenPosition2 version of the left button: HorCurrent minus 1, VerCurrent kept, then
        /// Put, Client sync and boundary check.
        /// </summary>
        private void buttonScrPosLeft2_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // get the snap and the aspect
            SDeviceTV sDeviceTVSnapCurrent = sDeviceTV;

            // adjust the snap
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            ScreenPosition2 clientScreenPosition2 = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client;

            clientScreenPosition2.HorCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent - 1;
            clientScreenPosition2.VerCurrent = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;

            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested = clientScreenPosition2;

            sDeviceTVSnapCurrent.IAspect.Put(sDeviceTVSnapCurrent);
            sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTVSnapCurrent.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            CheckAndUpdateScreenBoundary();
        }

        private void buttonScrPosDown1_Click(Object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            CheckAndUpdateScreenBoundary();
        }
        #endregion
    }
    #endregion
}
