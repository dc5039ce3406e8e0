// Stand-in for the outside driver-settings foundation VELVIVEX.DEM.Foundation, which no part of the tree
// declares. DEM.OS (044) loads the driver-settings library ATIDEMOS.DLL as an IDEM and asks it for its
// interfaces by name; every interface handed out is an IDEMI.
using System;

namespace VELVIVEX.DEM.Foundation
{
    /// <summary>An interface a driver-settings library hands out.</summary>
    public interface IDEMI
    {
    }

    /// <summary>A driver-settings library.</summary>
    public interface IDEM
    {
        /// <summary>The interface whose full type name is interfaceName; null when the library has none.</summary>
        IDEMI GetIDEMI(string interfaceName);
    }

    /// <summary>Base of the classes that load a driver-settings library once and can drop it again.</summary>
    public abstract class DEMFoundationBase
    {
        /// <summary>Drops the loaded library, so the next use loads it again.</summary>
        protected abstract void UnloadMe();
    }

    /// <summary>A failure of the driver-settings library that the caller may recover from.</summary>
    public class RecoverableDEMException : ApplicationException
    {
        public RecoverableDEMException(string message) : base(message)
        {
        }
    }
}
