/*
 * Describes one component: its location, its castes and a reference to the loaded component. Only
 * Location gets a value in the constructor.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public class XComponentBase : XCommon
    {
        public XLocation Location;
        public XCastesBase Castes;
        public HComponent RefComponent;
		 
 		public XComponentBase(XCommon x) : base(x)
		{
			Location = new XLocation();
		}
	}
}
