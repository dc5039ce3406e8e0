/*
 * Two dashboard activities each disable one output: ActivityDisableDisplay acts on the display
 * selected in the displays palette, and ActivityDisableSurface acts on the surface selected in the
 * canvas arranger. Both show a message box instead of disabling when the target is primary.
 * Otherwise they ask DmCCAAContext_ to disable it and apply the change, using a no-revert variant
 * on Vista or later when a display of type WD is involved. Each Start catches and logs any
 * exception and then calls SendOnFinished, so the caller is signalled after success, refusal or
 * failure alike. Abort does nothing and GetMenu supplies no menu for either activity.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// This activity deals with disabling a selected display on the display palette.
    /// </summary>
    internal class ActivityDisableDisplay : Activity
    {
        /// <summary>
        /// Sets the instance members values.
        /// </summary>
        /// <param name="dmContext"> An instance of DisplayManager </param>
        /// <param name="dmUIContext"> An interface to IDisplayManagerUIContext </param>
        /// <param name="contentPanel"> The presentation panel to handle events from it  </param>
        /// <param name="paletteInstructionArea"> An instance of PaletteInstructionArea </param>
        /// <param name="canvasInstructionArea"> An instance of CanvasInstructionArea </param>
        /// <param name="displaysPalette"> An instance of DisplaysPalette instructionArea </param>
        /// <param name="stringHolder"> An instance of StringHolder </param>
        public ActivityDisableDisplay(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            :
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }
        /// <summary>
        /// Runs the whole activity synchronously: read the palette selection, check the adapter,
        /// disable and apply, then report completion.
        /// </summary>
        public override void Start()
        {
            try
            {

                // The selection is read once, so a change in the palette during this call does not
                // affect which display is disabled.
                Display SelectedItem_ = DisplaysPalette_.SelectedItem;
                if (SelectedItem_ != null)
                {
                    // When no adapter comes back, neither branch below runs, so the activity
                    // finishes without a warning, a change or a log entry.
                    VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter SGraphicsAdapter_ = DmCCAAContext_.GetAdapterForEnabledDisplay(SelectedItem_.DisplayInfo);
                    if ((SGraphicsAdapter_ != null) && DmCCAAContext_.IsAdapterPrimary(SGraphicsAdapter_))
                    {
                        // Only warn if someone tries to disable the primary
                        WarnCantDisablePrimary();
                    }
                    else if (SGraphicsAdapter_ != null)
                    {
                        // The disable is only requested here; the AutoApply or AutoApplyNoRevert
                        // call below applies it, so both steps must stay in this order.
                        DmCCAAContext_.DisableDisplay(SelectedItem_.DisplayInfo);

                        // Before Vista every display takes the plain AutoApply path; from Vista
                        // on, the display type picks the apply method.
                        if (Utilities.OSVersion >= Utilities.OSVersion_.OSVersion_WinVISTA)
                        {
                            // A display of type DisplayType.WD is applied with AutoApplyNoRevert,
                            // while every other type uses AutoApply.
                            if (SelectedItem_.DisplayInfo.DisplayShowType == VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType.WD)
                            {
                                DmCCAAContext_.AutoApplyNoRevert();
                            }
                            else
                            {                                
                                DmCCAAContext_.AutoApply();
                            }
                        }
                        else
                        {
                            DmCCAAContext_.AutoApply();
                        }
                    }
                }
                else
                {
                    // Reached when the palette has no selection; nothing is changed and only an
                    // error entry is written.
                    LogMessages.LogError("No display selected");
                }
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // Placed outside the try so it runs after success, refusal or a caught exception.
            SendOnFinished();
        }
        
        public override void Abort()
        {
        }

		private void WarnCantDisablePrimary()
        {
            // The message box is owned by ContentPanel_ and uses lblCantDisablePrimaryDisplay,
            // while the surface activity uses lblCantDisablePrimary.
            MessageBox.Show(ContentPanel_, StringHolder_.lblCantDisablePrimaryDisplay.Text, StringHolder_.lblDisableDesktopCaption.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

    }

    /// <summary>
    /// This activity deals with disabling a selected surface on the canvas.
    /// </summary>
    internal class ActivityDisableSurface : Activity
    {
        /// <summary>
        /// Sets the instance members values.
        /// </summary>
        /// <param name="dmContext"> An instance of DisplayManager </param>
        /// <param name="dmUIContext"> An interface to IDisplayManagerUIContext </param>
        /// <param name="contentPanel"> The presentation panel to handle events from it  </param>
        /// <param name="paletteInstructionArea"> An instance of PaletteInstructionArea </param>
        /// <param name="canvasInstructionArea"> An instance of CanvasInstructionArea </param>
        /// <param name="displaysPalette"> An instance of DisplaysPalette instructionArea </param>
        /// <param name="stringHolder"> An instance of StringHolder </param>
        public ActivityDisableSurface(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            :
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }
        
        /// <summary>
        /// Works on the canvas selection instead of the palette, and checks the surface's own
        /// Primary flag instead of asking the context about the adapter.
        /// </summary>
        public override void Start()
        {
            try
            {
                // If the canvas is not a SurfacesArranger the cast yields null, the dereference
                // throws, and the catch below logs the exception.
                Surface SelectedItem = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface;
                if (SelectedItem != null)
                {
                    if (SelectedItem.Primary)
                    {
                        WarnCantDisablePrimary();
                    } 
                    else
                    {
                        
                        // On Vista or later the surface's adapter is checked for a requested
                        // WD-type display to choose between the two disable calls; earlier
                        // versions always use DisableSurface.
                        if (Utilities.OSVersion >= Utilities.OSVersion_.OSVersion_WinVISTA)
                        {
                            bool isWDPresent = false;
                            isWDPresent = AnyWirelessDisplay(SelectedItem.Adapter);
                            if (!isWDPresent)
                            {
                                DmCCAAContext_.DisableSurface(SelectedItem.Adapter);
                            }
                            else
                            {
                                // Chosen when AnyWirelessDisplay finds a WD-type display in the
                                // adapter's requested display list.
                                DmCCAAContext_.DisableSurfaceNoRevert(SelectedItem.Adapter);
                            }
                        }
                        
                        else
                        {
                            DmCCAAContext_.DisableSurface(SelectedItem.Adapter);
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("No selected surface");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            SendOnFinished();
        }

		/// <summary>
		/// Works in two passes: it takes the DisplayIndex of the first available display of type
		/// WD, then scans the requested mapping's DisplayIDList for that index. For example,
		/// available displays with indices 0 (not WD) and 3 (WD) give 3; a requested list holding 0
		/// and 3 returns true, while one holding 0 and 1 returns false. Only the first WD display
		/// found is matched, and any exception is swallowed, so failure returns false.
		/// </summary>
		private bool AnyWirelessDisplay(VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sa)
        {
            bool isWirelessDisplayFound = false;
            try
            {
                // -1 marks "no WD display found", which skips the second pass.
                int WDpresentNum = -1;
                IList<VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo> availDisplayList = sa.DisplaysManagerInfo.GetAvailableDisplays();
                foreach (VELVIVEX.CLI.Caste.Graphics.Shared.DisplayInfo displayInfo in availDisplayList)
                {
                    if (displayInfo.DisplayShowType == VELVIVEX.CLI.Caste.Graphics.Shared.DisplayType.WD)
                    {
                        WDpresentNum = displayInfo.DisplayIndex;
                        break;
                    }
                }

                if (WDpresentNum != -1)
                {
                    for (int numDispConnected = 0; numDispConnected < sa.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; numDispConnected++)
                    {
                        if (sa.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[numDispConnected].DisplayIndex == WDpresentNum)
                        {
                            isWirelessDisplayFound = true;
                            break;
                        }
                    }

                }

            }
            catch
            {
            }
            return isWirelessDisplayFound;

        }
        
        public override void Abort()
        {
        }

		private void WarnCantDisablePrimary()
        {
            MessageBox.Show(ContentPanel_, StringHolder_.lblCantDisablePrimary.Text, StringHolder_.lblDisableDesktopCaption.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

    }
}
