using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// delegate typeof AdapterSelector
    /// </summary>

    internal delegate bool AdapterSelector(SGraphicsAdapter adapter);
}
