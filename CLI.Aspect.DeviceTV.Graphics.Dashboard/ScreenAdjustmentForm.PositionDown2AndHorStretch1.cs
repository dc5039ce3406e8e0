//  ScreenAdjustmentForm.cs:  Standard Dashboard Screen Adjustment Control Implementation
//

using System;
using System.Drawing;
using System.Windows.Forms;
// CLI
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm
    {
        //////////////////////////////////////////////////////////////////
        /// ScrSizePos Controls Event Handlers
        //////////////////////////////////////////////////////////////////

        //////////////////////////////////////////////////////////////////
        /// ScreenPosition2 Controls -- StandardUI
        //////////////////////////////////////////////////////////////////
        private void buttonScrPosDown2_Click(object sender, EventArgs e)
        {
            // Each handler refuses to run once the control has been disposed, so a click that
            // arrives after teardown raises ObjectDisposedException instead of reaching the
            // device.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            SDeviceTV sDeviceTV_T = sDeviceTV;
            // Loads the last requested position into Client, so that the new request starts from
            // what was last sent and not from an older Client value.
            sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            ScreenPosition2 screenPos2Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            ScreenPosition2 screenPos2Requested = sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            screenPos2Client.HorCurrent = screenPos2Requested.HorCurrent;
            // Moves the position down by one step on the vertical axis. The horizontal value is
            // copied unchanged, so only the vertical coordinate moves.
            screenPos2Client.VerCurrent = sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent + 1;

            // The edited value goes back into Requested, because Put sends the device object as a
            // whole and reads the request from it.
            sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Requested = screenPos2Client;

            sDeviceTV_T.IAspect.Put(sDeviceTV_T);

            // After Put, Client is loaded again from Requested, because the values that were
            // applied may differ from the ones that were asked for.
            sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            CheckAndUpdateScreenBoundary();
        }
        //////////////////////////////////////////////////////////////////
        /// ScreenSize Controls
        //////////////////////////////////////////////////////////////////
        private void buttonScrSizeHorStretch1_Click(object sender, EventArgs e)
        {
            // Widens the picture by up to two steps. When there is not enough room on the right,
            // it moves Position1 left so that the picture can still grow.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            SDeviceTV sDeviceTV_T = sDeviceTV;

            // fetch Current values
            sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
            // Both size and Position1 are loaded, because the right edge is worked out as size
            // plus horizontal position and each branch below reads both.
            sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            // update Requested
            ScreenSize screenSizeClient = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client;
            // Starts from the requested Position1. The branches that shift the picture left change
            // its HorCurrent, and the others write it back unchanged.
            ScreenPosition1 screenPos1Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            ScreenSize screenSizeRqst = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client;
            // The right edge after growing by two must stay within HorMax. Example with HorMax
            // 100: size 90 and position 8 give 100, so this branch is taken, the width becomes 92
            // and the position stays at 8.
            if ((screenSizeClient.HorCurrent + sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client.HorCurrent + 2) <= screenSizeRqst.HorMax)
            {
                ScreenSize screenSizeRequestedCur = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                // If width plus two would go past HorMax, the width is set to HorMax.
                if ((screenSizeRequestedCur.HorCurrent + 2) > screenSizeRqst.HorMax)
                {
                    ScreenSize screenSizeHorMax = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client;
                    screenSizeRqst.HorCurrent = screenSizeHorMax.HorMax;
                }
                else
                {
                    ScreenSize screenSizeRequested = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSizeRqst.HorCurrent = screenSizeRequested.HorCurrent + 2;
                }
                ScreenSize screenSizeRequested1 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                screenSizeRqst.VerCurrent = screenSizeRequested1.VerCurrent;
            }
            else
            {
                ScreenSize screenSizeRqst1 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client;
                // Here only one step of room is left on the right. Example with HorMax 100: size
                // 90 and position 9 give 101 for two steps and 100 for one, so the width becomes
                // 91. Because the position is 9, which is above zero, the code below also moves it
                // to 8.
                if ((screenSizeRqst1.HorCurrent + sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client.HorCurrent + 1) <= screenSizeRqst.HorMax)
                {
                    ScreenSize screenSizeRequested = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSizeRqst.HorCurrent = screenSizeRequested.HorCurrent + 1;
                    ScreenSize screenSizeRequested1 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSizeRqst.VerCurrent = screenSizeRequested1.VerCurrent;

                    // Moves the picture one step left whenever the position is above zero, even
                    // though the growth of one step already fit on the right.
                    if (0 < sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client.HorCurrent)
                    {
                        ScreenPosition1 screenPosition1Requested = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                        screenPos1Client.HorCurrent = screenPosition1Requested.HorCurrent - 1;
                        ScreenPosition1 screenPosition1Requested1 = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                        screenPos1Client.VerCurrent = screenPosition1Requested1.VerCurrent;
                    }
                }
                else if (0 <= (sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client.HorCurrent - 2))
                {
                    // Example with HorMax 100: size 90 and position 10 give 102 and 101, so both
                    // checks above fail. The width becomes 92 and the position becomes 8, which
                    // keeps the right edge at 100.
                    ScreenSize screenSizeRequested = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    // If there is no room on the right but the position is at least 2, the width
                    // still grows by 2 (capped at HorMax). The position moves two steps left, so
                    // the right edge stays put.
                    if ((screenSizeRequested.HorCurrent + 2) > screenSizeRqst.HorMax)
                    {
                        ScreenSize screenSizeClient1 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client;
                        screenSizeRqst.HorCurrent = screenSizeClient1.HorMax;
                    }
                    else
                    {
                        ScreenSize screenSizeRequested1 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                        screenSizeRqst.HorCurrent = screenSizeRequested1.HorCurrent + 2;
                    }
                    ScreenSize screenSizeRequested2 = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSizeRqst.VerCurrent = screenSizeRequested2.VerCurrent;

                    ScreenPosition1 screenPosition1Requested = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                    screenPos1Client.HorCurrent = screenPosition1Requested.HorCurrent - 2;
                    screenPos1Client.VerCurrent = screenPosition1Requested.VerCurrent;
                }
                else if (0 <= (sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client.HorCurrent - 1))
                {
                    // With only one step of room on the left, the width grows by one and the
                    // position moves one step left. Example: size 99 at position 1 becomes size
                    // 100 at position 0. If the position is already 0 and the right edge is at
                    // HorMax, no branch runs and the current values are submitted again unchanged.
                    ScreenSize screenSizeRequested = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSizeRqst.HorCurrent = screenSizeRequested.HorCurrent + 1;
                    screenSizeRqst.VerCurrent = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;

                    ScreenPosition1 screenPosition1Requested = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                    screenPos1Client.HorCurrent = screenPosition1Requested.HorCurrent - 1;
                    screenPos1Client.VerCurrent = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent;
                }
            }
            // Both the size and the position are written to Requested before the single Put, so
            // the device gets the width and the shift left as one request.
            sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested = screenSizeRqst;
            sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested = screenPos1Client;

            // submit the request
            sDeviceTV_T.IAspect.Put(sDeviceTV_T);

            // refetch updated Current (Client) values as the values may have changed from attempted values
            sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenSizeCtrl.Requested;
            sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTV_T.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            // The boundary check runs only after Client has been refreshed, so that it sees the
            // values that came back from Put.
            CheckAndUpdateScreenBoundary();
        }
    }
}
