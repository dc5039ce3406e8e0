/*
 * Bundles what a DFP2 dashboard control needs: the aspect, the panel it draws into, a string
 * holder and registry prefixes. The constructor sets only the prefixes and leaves the other three
 * null, so AreFieldsNull reports whether everything has been filled in.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;



namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    internal struct DB_DeviceDFP2ControlArgs
    {
        internal IDBAspect iDBAspect;
        internal Panel drawArea;
        internal StringHolder stringHolder;
		internal readonly string[] RegistryPrefixes;
		
        internal DB_DeviceDFP2ControlArgs(string[] _RegistryPrefixes)
        {
            stringHolder = null;
            drawArea = null;
            iDBAspect = null;
			this.RegistryPrefixes = _RegistryPrefixes;
        }

        internal bool AreFieldsNull()
        {
			return null == iDBAspect || null == drawArea || null == stringHolder || null == RegistryPrefixes;
        }
    }
}
