#region CLASS DESCRIPTION
/* Class name:  ActivityDisableSurface
 * 
 * Description: Activity allows to disable only non-primary surface in Surface Panel.  
 * 
 * History:
 * 10.Nov.2009 - Created class.
*/
#endregion

#region USING NAMESPACES

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;


#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Disables the selected non-primary surface (its adapter) from the surfaces canvas. It chooses
    /// between the normal and no-revert disable calls by OS version and by whether a wireless
    /// display is in the adapter's requested mapping.
    /// </summary>
    internal class ActivityDisableSurface : Activity
    {
        #region CONSTRUCTORS

        public ActivityDisableSurface(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion

        #region METHODS

        #endregion

        #region OVERRIDES

        /// <summary>
        /// Start
        /// </summary>
        public override void Start()
        {
            try
            {
                // The canvas is cast to SurfacesArranger to read the selection; an exception here
                // or anywhere later in the block is logged by the catch, and completion is still
                // signaled.
                Surface surface = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface;
                if (surface != null)
                {
                    // cannot disable primary
                    if (surface.Primary)
                    {
                        WarnCantDisablePrimary();
                    }
                    else
                    {
                        // Windows 7's revert behavior is to last modified Display. This behaviour motivates
                        // the use of AutoApplyNoRevert API at the place of normal AutoApply API
                        if (Utilities.OSVersion >= Utilities.OSType.W7)
                        {
                            // On W7 or later, the no-revert disable is used only when
                            // AnyWirelessDisplay finds a wireless display in this adapter's
                            // requested mapping.
                            if (!AnyWirelessDisplay(surface.Adapter))
                                DmCCAAContext_.DisableSurface(surface.Adapter);
                            else
                            {
                                DmCCAAContext_.DisableSurfaceNoRevert(surface.Adapter);
                            }
                        }
                        else
                        {
                            // for OS which we don't have RollBackEx dll to get the Revert working
                            // (if needed) AND we dont't want to use AutoApplyNoRevert()

                            DmCCAAContext_.DisableSurface(surface.Adapter);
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

            // Runs after every path: a disable, the primary warning, no selection or a logged
            // exception.
            SendOnFinished();
        }

        /// <summary>
        /// Returns true only when the adapter has an available display of type WD whose index
        /// appears in the requested DisplayIDList. For example, with available displays at index 0
        /// (normal) and 2 (WD), m is 2; a requested list of [0, 2] gives true and [0, 1] gives
        /// false. Only the first WD display found is checked.
        /// </summary>
        private bool AnyWirelessDisplay(SGraphicsAdapter sa)
        {
            bool retVal = false;

            try
            {
                // The value -1 means no wireless display was found, so the mapping scan is skipped
                // and the result stays false.
                int m = -1; //  WD Mapped Index

                List<DisplayInfo> availableDisplays = new List<DisplayInfo>(sa.DisplaysManagerInfo.GetAvailableDisplays());

                foreach (DisplayInfo di in availableDisplays)
                {
                    if (di.DisplayShowType == DisplayType.WD)
                    {
                        m = di.DisplayIndex;
                        break;
                    }
                }

                if (m != -1)
                {
                    int xx = 0;

                    // Scans the requested mapping, stopping at the first entry whose DisplayIndex
                    // equals the wireless display's index.
                    while (xx < sa.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count)
                    {
                        if (sa.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[xx].DisplayIndex == m)
                        {
                            retVal = true; break;
                        }
                        ++xx;
                    }
                }
            }
            catch
            {
            }

            // Any exception while reading adapter data leaves retVal false, so the caller takes
            // the normal DisableSurface path.
            return retVal;
        }

        /// <summary>
        /// Abort
        /// </summary>
        public override void Abort()
        {
        }

        #region UI

        /// <summary>
        /// The message box is owned by ContentPanel_, so it stays modal over the dashboard content.
        /// </summary>
        private void WarnCantDisablePrimary()
        {
            MessageBox.Show
                (ContentPanel_,
                StringHolder_.lblCantDisablePrimary.Text,
                StringHolder_.lblDisableDesktopCaption.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);

        }

        /// <summary>
        /// GetMenu
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        #endregion

        #endregion
    } // end class
} // end namespace
