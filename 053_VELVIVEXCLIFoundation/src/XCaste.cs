using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [System.SerializableAttribute()]
    public sealed class XCaste : XCasteBase
    {
        public XCaste(XCommon x)
            : base(x)
        {
            if (null == x)
            {
                LogMessages.ReportNullArgumentAndThrowException("x");
            }
            Aspects = new XAspects();
        }
    }

}
