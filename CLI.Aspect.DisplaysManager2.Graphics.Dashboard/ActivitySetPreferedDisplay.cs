/*
 * Marks the display selected in the palette as preferred and applies it with AutoApplyNoRevert in
 * one step. With no selection it only logs an error, and exceptions are logged too. In every case
 * Start sends OnFinished at the end. GetMenu returns null, and Abort has nothing to cancel.
 */
using System;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivitySetPreferedDisplay : Activity
    {
        public ActivitySetPreferedDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, 
            PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        public override void Start()
        {
            try
            {
                Display selectedDisplay = DisplaysPalette_.SelectedItem;
                if (selectedDisplay != null)
                {
                    DmCCAAContext_.SetPrefered(selectedDisplay.DisplayInfo);
                    // Applied without revert whatever the OS version or display type, unlike the
                    // replace and unclone activities.
                    DmCCAAContext_.AutoApplyNoRevert();
                }
                else
                {
                    LogMessages.LogError("No display selected");
                }
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);            
            }

            SendOnFinished();
        }

        public override void Abort()
        {
            
        }


        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
    }
}
