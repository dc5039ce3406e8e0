/*
 * Describes one caste through public fields set by callers: its location, its aspects, a reference
 * to the loaded caste and a load-failure flag. The constructor starts with an empty location, no
 * reference and no failure, and leaves Aspects null.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public class XCasteBase : XCommon
    {
        public XLocation Location;
        public XAspectsBase Aspects;
        public HCaste RefCaste;
        public bool LoadFail;
		 
 		public XCasteBase(XCommon x) : base(x)
		{
            if (x == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("x");
            }

			Location = new XLocation();
            LoadFail = false;
            RefCaste = null;
		}
	}
}
