/*
 * Connects the Displays Manager page to the mode picker. It supplies the picker's nine labels, the
 * adapter the page has selected, and the four value lists and current texts built by a
 * ModesGeneration made from the page's localised colour-depth, hertz and orientation words. Lists
 * and Choose share one numbering (0 resolution, 1 colour depth, 2 refresh rate, 3 orientation), so
 * a value picked from list n is turned back into a mode by Choose with setting n.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// What the Displays Manager page hands its SelDisplaySettings: the page's strings, the adapter it has selected
    /// (whose desktop may turn where the adapter allows rotations) and the mode lists of 161's ModesGeneration.
    /// </summary>
    internal sealed class DMGuiModes : SelDisplaySettings.IModes
    {
        private readonly IDisplaysManagerGenericForm iDMGenericForm;
        private readonly Graphics.StringHolder stringHolder;
        private readonly ModesGeneration modesGeneration;

        internal DMGuiModes(IDisplaysManagerGenericForm iDMGenericFormIn, Graphics.StringHolder stringHolderIn)
        {
            iDMGenericForm = iDMGenericFormIn;
            stringHolder = stringHolderIn;
            modesGeneration = new ModesGeneration(stringHolder.lblstrLowColorDepth.Text, stringHolder.lblstrMediumColorDepth.Text,
                stringHolder.lblstrHighColorDepth.Text, stringHolder.lblstrHertz.Text, stringHolder.lblstrLandscape.Text,
                stringHolder.lblstrRotateRight.Text, stringHolder.lblstrInvertedLandscape.Text, stringHolder.lblstrRotateLeft.Text);
        }

        public Label[] Texts
        {
            get
            {
                // Five captions followed by four tooltips, in the same order as in
                // ModeControlModes.
                return new[] { stringHolder.lblstrSelDispOn, stringHolder.lblstrDeskArea, stringHolder.lblstrColQual, stringHolder.lblstrRefreshRate,
                    stringHolder.lblstrOrientation, stringHolder.lblstrDesktopAreaToolTip, stringHolder.lblstrColorQualityToolTip,
                    stringHolder.lblstrRefreshRateToolTip, stringHolder.lblstrRotationToolTip };
            }
        }

        public SGraphicsAdapter Adapter(SGraphicsAdapter pageAdapter)
        {
            // The adapter passed in is ignored and the form's selected adapter is used instead, so
            // the picker follows the page's adapter selection.
            return iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();
        }

        public List<string>[] Lists(ModeInfo mode, ReadOnlyCollection<ModeInfo> modeList, bool portrait, out string[] current)
        {
            // These start at -1 and are filled by FetchCurrentModeList; they then feed the
            // resolution and refresh texts below.
            int resX = -1, resY = -1, refresh = -1;
            List<string>[] lists = new List<string>[4];
            // Rotation is offered only when the selected display allows more than one rotation;
            // for example, a count of 1 gives false.
            modesGeneration.FetchCurrentModeList(mode, modeList, portrait, 1 < iDMGenericForm.GetAllowableRotations(iDMGenericForm.currentSelectiveIndex).Count,
                ref resX, ref resY, ref refresh, out lists[0], out lists[1], out lists[2], out lists[3]);
            // One current text per list, in the same order as lists.
            current = new[] { ModesGeneration.BuildResolutionStrings(mode.XRes, mode.YRes, resX, resY, portrait), modesGeneration.BuildBppStrings(mode.ColourDepth),
                modesGeneration.BuildRefreshRateStrings(mode.RefreshRate, refresh, mode.ModeFlag), modesGeneration.BuildOrientationStrings(mode.Orientation) };
            return lists;
        }

        public ModeInfo Choose(int setting, string chosen, ModeInfo mode, bool portrait)
        {
            // Starts from the mode's own resolution so that the call by reference has values to
            // update.
            int xRes = mode.XRes, yRes = mode.YRes;
            switch (setting)
            {
                case 0:
                    ModesGeneration.ResolutionFromString(chosen, ref xRes, ref yRes, portrait);
                    mode.XRes = xRes;
                    mode.YRes = yRes;
                    break;
                case 1:
                    mode.ColourDepth = modesGeneration.BppfromString(chosen);
                    break;
                case 2:
                    mode.RefreshRate = modesGeneration.RefreshRatefromString(chosen);
                    // A refresh choice sets both the rate and its mode flag from the same text.
                    mode.ModeFlag = modesGeneration.RefreshRateModeFlagfromString(chosen);
                    break;
                // Every setting other than 0, 1 and 2 is treated as orientation.
                default:
                    mode.Orientation = modesGeneration.OrientationfromString(chosen);
                    break;
            }
            return mode;
        }
    }
}
