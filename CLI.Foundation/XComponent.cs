/*
 * A component built from an XCommon: the base constructor runs first, then a null x is reported,
 * and Castes starts as an empty XCastes.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [System.SerializableAttribute()]
    public sealed class XComponent : XComponentBase
    {
        public XComponent(XCommon x)
            : base(x)
        {
            if (null == x)
            {
                LogMessages.ReportNullArgumentAndThrowException("x");
            }
            Castes = new XCastes();
        }

    }

}
