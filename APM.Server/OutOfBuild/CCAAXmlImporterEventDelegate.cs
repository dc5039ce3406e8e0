/*
 * Handler signatures for builder and importer events: a sender and event arguments.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.APM.Server
{
   public delegate void CCAAXmlBuilderEventDelegate(object sender, CCAAXmlBuilderEvent e);
   public delegate void CCAAXmlImporterEventDelegate(object sender, CCAAXmlImporterEvent e);
}
