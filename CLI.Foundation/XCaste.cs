/*
 * A caste built from an XCommon, with an empty XAspects list to start.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [System.SerializableAttribute()]
    public sealed class XCaste : XCasteBase
    {
        /// <summary>
        /// base(x) runs before this null check, so the base constructor receives x even when it is
        /// null.
        /// </summary>
        public XCaste(XCommon x)
            : base(x)
        {
            if (null == x)
            {
                LogMessages.ReportNullArgumentAndThrowException("x");
            }
            Aspects = new XAspects();
        }

        /// <summary>
        /// The loaded caste of a shell of the older generation, and the aspects it is created with.
        /// </summary>
        [NonSerialized]
        public CastesI refCaste;

        /// <summary>
        /// Returns null when Aspects holds something other than an XAspects.
        /// </summary>
        public XAspects aspects
        {
            get { return Aspects as XAspects; }
        }
    }

}
