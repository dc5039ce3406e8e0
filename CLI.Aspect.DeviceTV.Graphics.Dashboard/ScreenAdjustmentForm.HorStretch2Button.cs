/** @file Aspect/DeviceTV/Graphics/Dashboard.Component/ScreenAdjustmentForm.cs
 *  @brief Screen adjustment control implementation file.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard {
    /** @brief The screen adjustment control form in the dashboard.
     */
    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm {
        #region buttonScrSizeHorStretch2_Click()
        /// <summary>
        /// Event handling method for horizontal size and horizontal position stretching both by 2 to expand 
        /// image in both directions
        /// Since both parameters are limited within value range, if size has limit is hit, No position increase.
        /// If position hit limit, no size stretching.
        /// </summary>
        /// <param name="sender">The control that triggers this event</param>
        /// <param name="e">Event arguments.</param>
        private void buttonScrSizeHorStretch2_Click(object sender, EventArgs e) {
            // Stops the click from touching device state once the form has been disposed; the
            // exception names the form through FORM_NAME.
            if (this.disposed) {
                throw new ObjectDisposedException(ScreenAdjustmentForm.FORM_NAME);
            }

            // This local alias is the one device-state object that every read and write below goes
            // through, and it is also the object handed to Put.
            SDeviceTV sDeviceTV = this.sDeviceTV;

            // Update up to the current value
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
            // Position is synced the same way as size, so the limit tests below compare Client
            // values that match the latest requested pair.
            sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

            // sizeToPut and posToPut start from the synced Client values, so if none of the
            // branches below matches, the same size and position are requested again unchanged.
            ScreenSize sizeToPut = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;
            ScreenPosition2 posToPut = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client;
            ScreenSize sizeCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;

            // First choice is used when horizontal size plus position leaves room for 2 more under
            // HorMax: size grows by 2, and position moves back by 1 only if it is above 0.
            // Example: HorMax 100, size 90, position 5 gives 97 <= 100, so size becomes 92 and
            // position 4.
            if (sizeCurrent.HorCurrent + sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent + 2 <= sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.HorMax) {
                sizeToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 2;
                // Vertical values are carried over from Requested in every branch, so only the
                // horizontal axis moves.
                sizeToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;

                if (0 < sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent) {
                    posToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent - 1;
                    posToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
                }
            } else if (sizeCurrent.HorCurrent + sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent + 1 <= sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.HorMax) {
                // Reached when only 1 unit is left below HorMax. Example: HorMax 100, size 95,
                // position 4 gives 101, then 100, so size becomes 96 and, since position is above
                // 0, position becomes 3.
                sizeToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 1;
                sizeToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
                
                if (0 < sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent) {

                    posToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent - 1;
                    posToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
                }
            } else if (0 <= sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent - 2) {
                // No room is left under HorMax, so the growth comes from the position instead:
                // with position at least 2, size grows by 2 and position drops by 2. Example: size
                // 97, position 4 becomes size 99, position 2.
                sizeToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 2;
                sizeToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;

                posToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent - 2;
                posToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
            } else if (0 <= sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client.HorCurrent - 1) {
                // Reached when position is 1: size grows by 1 and position goes to 0. With
                // position 0 and no room under HorMax, no branch matches and nothing changes.
                sizeToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent + 1;
                sizeToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;

                posToPut.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent - 1;
                posToPut.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
            }

            // The chosen pair is written back as the request before Put sends the whole device
            // state.
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested = sizeToPut;
            sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested = posToPut;

            // Put it
            sDeviceTV.IAspect.Put(sDeviceTV);

            // Updating original value is neccesary, because value may not be put properly
            sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Client = sDeviceTV.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
            // Client is reloaded from Requested after Put, so the next click starts from the
            // values just requested.
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;

            // The boundary check runs only after both Client values have been refreshed.
            CheckAndUpdateScreenBoundary();

        }
        #endregion

    }
}
