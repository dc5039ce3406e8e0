/*
 * Marks the display selected in the palette as preferred through the context and applies it with
 * AutoApplyNoRevert. If nothing is selected it logs an error, and any exception is logged. The
 * finish is sent after the try block on every path, so Start completes in one step and Abort has
 * nothing to undo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.Foundation.Client.Namespace;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Activity set prefered display.
    /// </summary>
    internal class ActivitySetPreferedDisplay : Activity
    {
        #region constructors

        public ActivitySetPreferedDisplay(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel,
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
                Display fixedOnDisplay = DisplaysPalette_.SelectedItem;
                if (fixedOnDisplay != null)
                {
                    // The preferred setting is always applied with AutoApplyNoRevert, unlike the
                    // display-type choice made in the replace and unclone activities.
                    DmCCAAContext_.SetPrefered(fixedOnDisplay.DisplayInfo);
                    DmCCAAContext_.AutoApplyNoRevert();
                }
                else
                {
                    LogMessages.LogError("No display selected");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            // This runs after success, a missing selection and a logged exception alike.
            SendOnFinished();
        }

        public override void Abort()
        {
        }

        #endregion overrides

        #region Unused

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        #endregion Unused
    }
}
