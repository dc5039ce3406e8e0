/*
 * Takes the display selected in the palette out of cloning, using the adapter the context reports
 * for that enabled display, and applies the change. On Vista or later a WD-type display is applied
 * with AutoApplyNoRevert and any other type with AutoApply; older systems use AutoApply.
 * Exceptions are logged inside Start. GetMenu returns an empty drop-down and Abort does nothing.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityUncloneDisplay : Activity
    {
        #region Constructor

        public ActivityUncloneDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
            PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion

        #region Methods

        public override void Start()
        {
            try
            {
                Display selectedDisplay = DisplaysPalette_.SelectedItem;
                // The selection is not checked for null here; any exception from this lookup or
                // the later calls is caught and logged below.
                SGraphicsAdapter enabledAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(selectedDisplay.DisplayInfo);
                DmCCAAContext_.Unclone(selectedDisplay.DisplayInfo, enabledAdapter);
                if(Utilities.OSVersion >= Utilities.OSType.OS_TYPE_VISTA)
                {
                    // Example: a WD display on Vista or later is applied with AutoApplyNoRevert.
                    if(selectedDisplay.DisplayInfo.DisplayShowType != DisplayType.WD)
                        DmCCAAContext_.AutoApply();
                    else
                        DmCCAAContext_.AutoApplyNoRevert();
                }
                else
                    DmCCAAContext_.AutoApply();
            
                // Reached only after the unclone and apply steps succeed; a caught exception skips
                // it.
                SendOnFinished(); 
            }
            catch (Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        public override void Abort()
        {
            
        }

        #endregion

        public override ToolStripDropDown GetMenu(object o)
        {
            return new ToolStripDropDown();
        }
    }
}
