/*
 * Wraps the aspect list with Add and Del members that report a null argument before Aspects_ is
 * touched.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Strong types collection class that holds list of XAspects.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class XAspects : XAspectsBase
    {
        //Add new implementation
        public new int Add(XAspect xAspect)
        {
            // Add and Del are declared new, so they hide the base members; a call made through an
            // XAspectsBase reference skips this check.
            if (null == xAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("xAspect");
            }
            Aspects_.Add(xAspect);
            // The index returned is whatever IndexOf reports after the add, not a value derived
            // from the count.
            return Aspects_.IndexOf(xAspect);
        }

        //Delete new implementation
        public new void Del(XAspect xAspect)
        {
            if (null == xAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("xAspect");
            }
            Aspects_.Remove(xAspect);
        }
    }
}
