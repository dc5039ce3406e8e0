using s = System.String;
using o = System.Object;
using i = System.Int32;
using b = System.Boolean;
using System;
using TIO = System.IO.TextWriter;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Component is the DLL that is being used
    /// </summary>
    public interface IClient : IMBRO
    {
        void Show(string[] args);
    }
    /// <summary>
    /// Zero is NotRestorable, so an unset ApplyType means the change cannot be restored.
    /// </summary>
    public enum ApplyType : int { NotRestorable, Restorable, Force, Revert = Restorable, NoRevert = NotRestorable, Real = Restorable }
    /// <summary>
    /// Values are stored as ints, so inserting a member in the middle shifts the numbers of those
    /// after it.
    /// </summary>
    public enum CCCProductType : int { FireStream, FirePro3D, FirePro2D, RadeonPremium, Vision, RadeonIntegrated, LANLETRA, Foundation, FX, Desktop = LANLETRA } // (the last three: the LanviNex page's names)
    public delegate void NotifyCCAA(INamed sender, SCCAA newSCCAA);
}
