using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    public enum AdapterRule
    {
        /// <summary>
        /// Zero is None, so a default-initialised AdapterRule means no role.
        /// </summary>
        None = 0,

        Render,
        Display,
        RenderAndDisplay,

        // The runtime's names for the display-library roles.
        NONE = None,
        PRIMARY = Display,
        SECONDARY = Render,
        MIXED = RenderAndDisplay,
    }

    public enum XGPPlatform
    {
        None = 0,
        LassoBox,
        DockingStationAA,
        DockingStationAI,
        // The Displays Manager 2 page's name: a platform whose only graphics is the external one; no runtime reports it.
        OnlyXGP
    }

    public enum XDMode
    {
        /// <summary>
        /// MultipleAdapter is zero and is therefore the default XDMode.
        /// </summary>
        MultipleAdapter = 0,
        CrossDisplay,

        // The runtime's names for the display-library states.
        NONE = MultipleAdapter,
        ENABLED = CrossDisplay
    }
}
