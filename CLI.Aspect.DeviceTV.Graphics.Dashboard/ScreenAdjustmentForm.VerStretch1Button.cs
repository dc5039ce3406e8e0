/*
 * Handles the vertical stretch button on the screen adjustment panel by growing the requested
 * screen size vertically by one or two steps, lowering the vertical screen position when size plus
 * position would otherwise pass the vertical maximum. Each control's Client value is first synced
 * from Requested. The new size and position are then worked out, stored back in Requested and sent
 * together through the aspect's Put. Finally Requested is copied into Client again and the
 * boundary check runs.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Component.Dashboard.Shared;

    // Screen Position Control Panel

    /// <summary>
    /// Screen Adjustment Form Control Panel implementation.
    /// </summary>
    internal sealed partial class ScreenAdjustmentForm : UserControl, IScreenAdjustmentControl, IDBPageForm
    {
        #region Body

        #region Event

        /// <summary>
        /// The cases are tried in order: a two-step stretch that fits beside the current position,
        /// then a one-step stretch that fits, then a two-step stretch offset by lowering the
        /// position by two, then a one-step stretch offset by lowering it by one. If none applies,
        /// size and position are written back unchanged.
        /// </summary>
        private void buttonScrSizeVerStretch1_Click(object sender, EventArgs e) 
        {
            // The check comes first, so a click after disposal throws before any device state is
            // read or changed.
            if (this.disposed) 
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The device state held here is the one sent through Put at the end.
            SDeviceTV sDeviceTV = this.sDeviceTV;

            // Screen Size
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;

            // Screen Position 1
            sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            // The working values start from Client, which the lines above just filled from
            // Requested, so every branch builds on the last requested size and position.
            ScreenSize screenSize = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;
            ScreenPosition1 screenPosition1 = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
            ScreenSize screenSize2 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;
            // With VerMax 100, a size of 96 and a position of 2 sum with the stretch to 100, so
            // this branch raises the size to 98 and leaves the position alone.
            if ((screenSize2.VerCurrent + sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client.VerCurrent + 2) <= sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax) 
            {
                // Vertical Stretch = 2
                screenSize.HorCurrent = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
                ScreenSize screenSize3 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                // This clamps the size to VerMax instead of adding two steps that would pass it.
                if ((screenSize3.VerCurrent + 2) > sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax) 
                {
                    ScreenSize screenSize4 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;
                    screenSize.VerCurrent = screenSize4.VerMax;
                }
                else 
                {
                    ScreenSize screenSize5 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSize.VerCurrent = screenSize5.VerCurrent + 2;
                }
            }
            else if ((screenSize.VerCurrent + sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client.VerCurrent + 1) <= sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax) 
            {
                // Vertical Stretch = 1
                ScreenSize screenSize6 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                screenSize.HorCurrent = screenSize6.HorCurrent;
                ScreenSize screenSize7 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                // The one-step case is reached when two steps don't fit but one does. For example,
                // with VerMax 100, size 97 and position 2, the two-step sum is 101 and the
                // one-step sum is 100.
                screenSize.VerCurrent = screenSize7.VerCurrent + 1;
                // The position drops only while it is above zero, so it never goes below zero
                // here; the example above ends with size 98 and position 1.
                if (0 < sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent) 
                {
                    // Vertical Position = 1
                    ScreenPosition1 screenPosition2 = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                    screenPosition1.HorCurrent = screenPosition2.HorCurrent;
                    ScreenPosition1 screenPosition3 = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                    screenPosition1.VerCurrent = screenPosition3.VerCurrent - 1;
                }
            }
            else if (0 <= (sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client.VerCurrent - 2)) 
            {
                // This case is reached when no stretch fits beside the position but the position
                // is at least 2. For example, with VerMax 100, size 98 and position 2, the result
                // is size 100 and position 0, and the sum stays at 100.
                ScreenSize screenSize8 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                screenSize.HorCurrent = screenSize8.HorCurrent;
                ScreenSize screenSize9 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                // When two steps would pass VerMax, the size is clamped to VerMax and the position
                // keeps its requested value.
                if ((screenSize9.VerCurrent + 2) > sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client.VerMax) 
                {
                    ScreenSize screenSize10 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client;
                    screenSize.VerCurrent = screenSize10.VerMax;
                }
                else 
                {
                    // Vertical Stretch = 2
                    ScreenSize screenSize11 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                    screenSize.VerCurrent = screenSize11.VerCurrent + 2;
                    // The position drops by the same two steps the size grew, so size plus
                    // position is unchanged.
                    screenPosition1.VerCurrent = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested.VerCurrent - 2;
                }
            }
            else if (0 <= (sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client.VerCurrent - 1)) 
            {
                // This is the last case, where the position is at least 1 but under 2: the size
                // grows by one and the position drops by one, keeping their sum.
                ScreenSize screenSize12 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                screenSize.HorCurrent = screenSize12.HorCurrent;
                ScreenSize screenSize13 = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;
                screenSize.VerCurrent = screenSize13.VerCurrent + 1;
                ScreenPosition1 screenPosition4 = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                screenPosition1.HorCurrent = screenPosition4.HorCurrent;
                ScreenPosition1 screenPosition5 = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;
                screenPosition1.VerCurrent = screenPosition5.VerCurrent - 1;
            }
            //#############################################################################
            // Screen Size
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested = screenSize;
            // Screen Position 1
            sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested = screenPosition1;

            //#############################################################################
            // I/O
            sDeviceTV.IAspect.Put(sDeviceTV);

            //#############################################################################
            // System Parameters Update
            // Screen Size
            sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Client = sDeviceTV.ScreenAdjustment.ScreenSizeCtrl.Requested;

            // Screen Position 1
            sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Client = sDeviceTV.ScreenAdjustment.ScreenPosition1Ctrl.Requested;

            // By this point the new values have gone to the device through Put and Client mirrors
            // Requested again, so the boundary check runs on the updated size and position.
            this.CheckAndUpdateScreenBoundary();
        } // buttonScrSizeVerStretch1_Click ()
        #endregion

        #endregion
    } // class
} // namespace
