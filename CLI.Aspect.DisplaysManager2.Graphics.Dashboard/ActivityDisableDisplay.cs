#region CLASS DESCRIPTION
/*  Class name: ActivityDisableDisplay
 * 
 * Description: Handles disabling display action from context menu of Display-tile
 * 
 * History:
 * 10.Nov.2009 - Created class.
*/
#endregion

#region USING NAMESPACES

using System;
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
    /// Disables the display selected in the palette unless it belongs to the primary adapter.
    /// </summary>
    internal class ActivityDisableDisplay : Activity
    {
        #region CONSTRUCTORS

        public ActivityDisableDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext,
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
                Display display = DisplaysPalette_.SelectedItem;

                if (display != null)
                {
                    // Get adapter of display to test if primary
                    SGraphicsAdapter sa = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);

                    // Cannot disable primary adapter-display
                    if (sa != null && DmCCAAContext_.IsAdapterPrimary(sa))
                    {
                        // The whole adapter being primary blocks the action, not just the one
                        // display.
                        WarnCantDisablePrimary();
                    }
                    else if (sa != null)
                    {
                        // This only records the change; one of the apply calls below makes it take
                        // effect.
                        DmCCAAContext_.DisableDisplay(display.DisplayInfo);

                        // Windows 7's revert behavior is to last modified Display. This behaviour motivates
                        // the use of AutoApplyNoRevert API at the place of normal AutoApply API
                        if (Utilities.OSVersion >= Utilities.OSType.W7)
                        {
                            // On Windows 7 and later, only a wireless display skips the revert
                            // prompt; all other displays use the normal apply.
                            if(display.DisplayInfo.DisplayShowType != DisplayType.WD)
                                DmCCAAContext_.AutoApply();
                            else
	                            DmCCAAContext_.AutoApplyNoRevert();
                        }
                        else
                        {
                            // for OS which we don't have RollBackEx dll to get the Revert working
                            // (if needed) AND we dont't want to use AutoApplyNoRevert()

                            DmCCAAContext_.AutoApply();
                        }
                    }
                }
                else
                {
                    LogMessages.LogError("No display selected");
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

            // Called whether or not the disable succeeded.
            SendOnFinished();
        }

        /// <summary>
        /// Abort
        /// </summary>
        public override void Abort()
        {
        }

        #region UI

        private void WarnCantDisablePrimary()
        {
            MessageBox.Show
                (ContentPanel_,
                StringHolder_.lblCantDisablePrimaryDisplay.Text,
                StringHolder_.lblDisableDesktopCaption.Text,
                MessageBoxButtons.OK,
                MessageBoxIcon.Asterisk);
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
