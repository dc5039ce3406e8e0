using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{


	/// <summary>
	/// Screen Adjustment form object which is used to
	/// display and update all screen parameters on ACE IHV aspect implemented based on
	/// the video decoder card.
	/// </summary>
	internal sealed partial class ScreenAdjustmentForm : UserControl,  IScreenAdjustmentControl, IDBPageForm
    {

        #region Event Handlers

		/// <summary>
		/// Event Handler for the button scrolling size vertical increment 2.
		/// </summary>
		/// <remarks>This method doesn't return a value</remarks>
		/// <param name="sender"> send object s/b the button object 'buttonScrSizeVerStretch2'.</param>
		/// <param name="e">Contains the event data.</param>
		private void buttonScrSizeVerStretch2_Click(object sender, System.EventArgs e)
		{
			// Every handler refuses to run once the form is disposed, because it writes through
			// the shared device state.
			if (this.disposed)
			{
				throw new ObjectDisposedException(ScreenAdjustmentForm.FORM_NAME);
			}

			// All reads and writes go through this one device object, and Put sends its whole
			// current state.
			SDeviceTV sdt = this.sDeviceTV;

			//-----
			// Calculate the next Screen Size and Screen Position and sync with the hardware

			// Backup original values first 
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;
			// The position is backed up as well because this handler may move the start position
			// together with the size.
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

			// Defines limits
			ScreenSize currSS = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;
			ScreenPosition2 currSP = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client;
			ScreenSize currTimingSS = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;

			// Applied to both vertical size and vertical position at the same time
			if (((currTimingSS.VerCurrent + sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client.VerCurrent + 2) <= currSS.VerMax))
			{
				// Change vertical size and keep internal scaling ratio at the same time
				currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
				currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 2;

				// Move vertical start position up if possible in order to make screen appear balanced
				if (0 < sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent)
				{
					currSP.HorCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
					// The start moves up by half the growth so the picture stays centred. The
					// guard keeps the position from going below zero, so at position 0 only the
					// size grows.
					currSP.VerCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent - 1;
				}
			}
			else
			{
				ScreenSize tmp = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;
				int verCur = tmp.VerCurrent;
				// A 2-line step would pass VerMax, so a 1-line step is tried instead. Size 477 at
				// position 1 with VerMax 480 gives 479, which fits.
				if (verCur + sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client.VerCurrent + 1 <= currSS.VerMax)
				{
					currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
					currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 1;
					if (0 < sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent)
					{
						currSP.HorCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
						currSP.VerCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent - 1;
					}
				}
				else
				{
					// No room is left below, so the full 2-line growth is only possible by moving
					// the start up by the same 2 lines. This needs a position of at least 2.
					if (0 <= (sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client.VerCurrent - 2))
					{
						currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
						currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 2;
						currSP.HorCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
						currSP.VerCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent - 2;
					}
					else if (0 <= (sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client.VerCurrent - 1))
					{
						currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
						currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent + 1;
						currSP.HorCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent;
						currSP.VerCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent - 1;
					}
				}
			}

			// Assign changes
			sdt.ScreenAdjustment.ScreenSizeCtrl.Requested = currSS;
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested = currSP;

			// Update scaling register in hardware
			sdt.IAspect.Put(sdt);

			// Read back and sync
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested;
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Details Update
			this.CheckAndUpdateScreenBoundary();
        }


		/// <summary>
		/// Event Handler for the button scrolling size horizontal decrement 1.
		/// </summary>
		/// <remarks>This method doesn't return a value</remarks>
		/// <param name="sender">send object s/b the button object 'buttonScrSizeHorShrink1'.</param>
		/// <param name="e">Contains the event data.</param>
		private void buttonScrSizeHorShrink1_Click(object sender, System.EventArgs e)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(ScreenAdjustmentForm.FORM_NAME);
			}

			SDeviceTV sdt = this.sDeviceTV;

			//-----
			// Calculate the next Screen Size and Screen Position and sync with the hardware

			// Backup original values first 
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Apply size change only
			ScreenSize currSS = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;
			// Only the width changes here and the position is left as it is.
			currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent - 2;
			currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
			sdt.ScreenAdjustment.ScreenSizeCtrl.Requested = currSS;

			// Update scaling register in hardware
			sdt.IAspect.Put(sdt);

			// Read back and sync
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Details Update
			this.CheckAndUpdateScreenBoundary();
        }


		/// <summary>
		/// Event Handler for the button scrolling size horizontal decrement 2.
		/// </summary>
		/// <remarks>This method doesn't return a value</remarks>
		/// <param name="sender"> send object s/b the button object 'buttonScrSizeHorShrink2'.</param>
		/// <param name="e">Contains the event data.</param>
		private void buttonScrSizeHorShrink2_Click(object sender, System.EventArgs e)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(ScreenAdjustmentForm.FORM_NAME);
			}

			SDeviceTV sdt = this.sDeviceTV;

			//-----
			// Calculate the next Screen Size and Screen Position and sync with the hardware

			// Backup original values first 
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Size change only
			ScreenSize currSS = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;
			currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent - 2;
			currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent;
			sdt.ScreenAdjustment.ScreenSizeCtrl.Requested = currSS;

			// Assign changes
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;
			// The position backup is taken here, after the size was set, so both Client values
			// match Requested before the position is stepped.
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

			// Position change only - move right 1 pixel to keep image with balanced left and right borders
			ScreenPosition2 currSP = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client;
			// The shift is half of the 2-pixel width reduction, which keeps the left and right
			// borders equal.
			currSP.HorCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.HorCurrent + 1;
			currSP.VerCurrent = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested.VerCurrent;
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested = currSP;

			// Assign changes
			sdt.ScreenAdjustment.ScreenPosition2Ctrl.Client = sdt.ScreenAdjustment.ScreenPosition2Ctrl.Requested;

			// Update scaling register in hardware
			sdt.IAspect.Put(sdt);

			// Details Update
			this.CheckAndUpdateScreenBoundary();
        }


		/// <summary>
		/// Event Handler for the button scrolling size vertical decrement 1.
		/// </summary>
		/// <remarks>This method doesn't return a value</remarks>
		/// <param name="sender"> send object s/b the button object 'buttonScrSizeVerShrink1'.</param>
		/// <param name="e">Contains the event data.</param>
		private void buttonScrSizeVerShrink1_Click(object sender, System.EventArgs e)
		{
			if (this.disposed)
			{
				throw new ObjectDisposedException(ScreenAdjustmentForm.FORM_NAME);
			}

			SDeviceTV sdt = this.sDeviceTV;

			//-----
			// Calculate the next Screen Size and Screen Position and sync with the hardware

			// Backup original values first 
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Apply vertical size change only
			ScreenSize currSS = sdt.ScreenAdjustment.ScreenSizeCtrl.Client;
			currSS.HorCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.HorCurrent;
			// Only the height changes and the vertical position is kept, so the picture shrinks
			// from the bottom edge.
			currSS.VerCurrent = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested.VerCurrent - 2;
			sdt.ScreenAdjustment.ScreenSizeCtrl.Requested = currSS;

			// Update scaling register in hardware
			sdt.IAspect.Put(sdt);

			// Read back and sync
			sdt.ScreenAdjustment.ScreenSizeCtrl.Client = sdt.ScreenAdjustment.ScreenSizeCtrl.Requested;

			// Details Update
			this.CheckAndUpdateScreenBoundary();
        }
        #endregion
    }

}
