/*
 * Plays the same part as DMGuiModes for the desktop properties page, with three differences. Its
 * strings come from the shared holder of DB_SurfacesManager, the adapter is always the page's own,
 * and rotation is offered when the mode list itself holds a mode of another orientation. Lists and
 * Choose use the same numbering: 0 resolution, 1 colour depth, 2 refresh rate, 3 orientation.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// What the desktop properties page (DB_ModeControl) hands its SelDisplaySettings: the Displays Manager 2 strings
    /// (StringHolder1), the page's own adapter (whose desktop can turn where its mode list holds turned modes) and the
    /// mode lists of 232's ModesGeneration.
    /// </summary>
    internal sealed class ModeControlModes : SelDisplaySettings.IModes
    {
        /// <summary>
        /// Read while the object is being built, before the constructor body runs, so
        /// DB_SurfacesManager.stringHolder1 must already exist or the constructor fails on it.
        /// </summary>
        private readonly StringHolder1 StringHolder_ = DB_SurfacesManager.stringHolder1;
        private readonly ModesGeneration ModesGeneration_;

        public ModeControlModes()
        {
            ModesGeneration_ = new ModesGeneration(StringHolder_.lblstrLowColorDepth.Text, StringHolder_.lblstrMediumColorDepth.Text,
                StringHolder_.lblstrHighColorDepth.Text, StringHolder_.lblstrHertz.Text, StringHolder_.lblstrLandscape.Text,
                StringHolder_.lblstrRotateRight.Text, StringHolder_.lblstrInvertedLandscape.Text, StringHolder_.lblstrRotateLeft.Text);
        }

        public Label[] Texts
        {
            get
            {
                return new[] { StringHolder_.lblstrSelDispOn, StringHolder_.lblstrDeskArea, StringHolder_.lblstrColQual, StringHolder_.lblstrRefreshRate,
                    StringHolder_.lblstrOrientation, StringHolder_.lblstrDesktopAreaToolTip, StringHolder_.lblstrColorQualityToolTip,
                    StringHolder_.lblstrRefreshRateToolTip, StringHolder_.lblstrRotationToolTip };
            }
        }

        public SGraphicsAdapter Adapter(SGraphicsAdapter pageAdapter)
        {
            // Unlike DMGuiModes, this returns the page's own adapter unchanged.
            return pageAdapter;
        }

        public List<string>[] Lists(ModeInfo mode, ReadOnlyCollection<ModeInfo> modeList, bool portrait, out string[] current)
        {
            int resX = -1, resY = -1, refresh = -1;
            List<string>[] lists = new List<string>[4];
            // For example, a list of landscape and rotate-right modes with a landscape current
            // mode gives true, and a list of landscape modes only gives false.
            ModesGeneration_.FetchCurrentModeList(mode, modeList, portrait, modeList.Any(m => m.Orientation != mode.Orientation),
                ref resX, ref resY, ref refresh, out lists[0], out lists[1], out lists[2], out lists[3]);
            current = new[] { ModesGeneration.BuildResolutionStrings(mode.XRes, mode.YRes, resX, resY, portrait), ModesGeneration_.BuildBppStrings(mode.ColourDepth),
                ModesGeneration_.BuildRefreshRateStrings(mode.RefreshRate, mode.ModeFlag, refresh), ModesGeneration_.BuildOrientationStrings(mode.Orientation) };
            return lists;
        }

        public ModeInfo Choose(int setting, string chosen, ModeInfo mode, bool portrait)
        {
            // The mode's own resolution is the base that the parse by reference updates.
            int xRes = mode.XRes, yRes = mode.YRes;
            switch (setting)
            {
                case 0:
                    ModesGeneration.ResolutionFromString(chosen, ref xRes, ref yRes, portrait);
                    mode.XRes = xRes;
                    mode.YRes = yRes;
                    break;
                case 1:
                    mode.ColourDepth = ModesGeneration_.BppfromString(chosen);
                    break;
                case 2:
                    // A refresh choice sets both the rate and its mode flag from the same text.
                    mode.RefreshRate = ModesGeneration_.RefreshRatefromString(chosen);
                    mode.ModeFlag = ModesGeneration_.RefreshRateModeFlagfromString(chosen);
                    break;
                // Any setting other than 0, 1 and 2 changes the orientation.
                default:
                    mode.Orientation = ModesGeneration_.OrientationfromString(chosen);
                    break;
            }
            return mode;
        }
    }
}
