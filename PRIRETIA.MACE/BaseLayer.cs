using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace PRIRETIA.MACE
{
    /// <summary>
    /// Base of the layers over the Runtime: the state of the Runtime's Graphics caste, which a layer replaces as
    /// newer states arrive.
    /// </summary>
    public abstract class BaseLayer
    {
        protected SGraphicsCaste m_SGraphicCaste;

        protected BaseLayer(IComponent runtime)
        {
            m_SGraphicCaste = runtime.GetSCaste("Graphics") as SGraphicsCaste;
        }
    }
}
