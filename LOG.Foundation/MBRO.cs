namespace VELVIVEX.LOG.Foundation
{
    #region Using Directives
    using System;
    #endregion

    /// <summary>
    /// An object that can be reached from another application domain or process.
    /// </summary>
    public interface IMBRO
    {
    }

    /// <summary>
    /// Base of every object handed across application domains and processes; it lives as long as its process.
    /// </summary>
    public abstract class MBRO : MarshalByRefObject, IMBRO
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
