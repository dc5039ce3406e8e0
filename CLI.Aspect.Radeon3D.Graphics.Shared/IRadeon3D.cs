/*
 * Declares a graphics aspect contract that adds setting a named integer key.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    public interface IRadeon3D : Caste.Graphics.Shared.IGraphicsAspect
    {
        void SetCCCPKey(string keyName, int keyValue);
    }
}
