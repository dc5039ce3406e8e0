/*
 * Unclones the display selected in the palette. The adapter currently driving that display is
 * looked up and passed to the context as the target, and then the change is applied. The apply
 * call follows the same rule as the replace activity: AutoApplyNoRevert for a WD display on Vista
 * or later, and AutoApply otherwise. Exceptions are logged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityUncloneDisplay : Activity
    {
        #region constructors

        public ActivityUncloneDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
                                                      PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
                                                      DisplaysPalette displaysPalette, StringHolder1 stringHolder)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
        }

        #endregion constructors

        #region overrides

        public override void Start()
        {
            try
            {
                Display display = DisplaysPalette_.SelectedItem;
                // The source adapter is reused unchanged as the target, so the display is uncloned
                // onto the adapter it is already enabled on.
                SGraphicsAdapter sourceAdapter = DmCCAAContext_.GetAdapterForEnabledDisplay(display.DisplayInfo);
                SGraphicsAdapter targetAdapter = sourceAdapter;

                DmCCAAContext_.Unclone(display.DisplayInfo, targetAdapter);

                // For example, a WD display on Vista or later uses AutoApplyNoRevert. A non-WD
                // display, or any display on an older system, uses AutoApply.
                if (Utilities.OSVersion >= OS.Vista)
                    if (display.DisplayInfo.DisplayShowType != DisplayType.WD)
                        DmCCAAContext_.AutoApply();
                    else
                        DmCCAAContext_.AutoApplyNoRevert();
                else
                    DmCCAAContext_.AutoApply();

                SendOnFinished();
            }
            catch(Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        public override void Abort()
        {
        }

        #endregion overrides

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            ToolStripDropDown tsddMenu = new ToolStripDropDown();
            return tsddMenu;
        }

        #endregion Unused
    }
}
