using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    /// <summary>
    /// Defines the adapter selector declaration.
    /// </summary>
    public delegate bool AdapterSelector(SGraphicsAdapter adapter);
}
