// The two names RT_ProfileManager takes from the Graphics caste's state classes, which no file declares yet
// (SGraphicsCaste and SGraphicsAdapter belong to CLI.Caste.Graphics.Shared, part 025, which is not built). They
// are internal here only until that assembly exists: then this file goes and the Runtime references it.
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The adapter's own display settings are stored in profiles as a pseudo-aspect of this name.
    /// </summary>
    internal static class SGraphicsCaste
    {
        internal const string DisplaysManager_Name = "DisplaysManager";
    }

    internal static class SGraphicsAdapter
    {
        internal const string DisplaysManager_Name = SGraphicsCaste.DisplaysManager_Name;
    }
}
