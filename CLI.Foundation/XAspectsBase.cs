/*
 * Keeps aspects in insertion order. Subclasses add and remove them, while any caller may count
 * them, fetch one by index or look one up by exact name.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public class XAspectsBase
    {
        protected int Add(XAspect xAspect)
        {
            if (xAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xAspect");
            }

            Aspects_.Add(xAspect);
            // IndexOf returns the first match, so adding an aspect already in the list returns its
            // earlier position, not the new last slot.
            return (Aspects_.IndexOf(xAspect));
        }

        protected void Del(XAspect xAspect)
        {
            if (xAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xAspect");
            }

            Aspects_.Remove(xAspect);
        }
        
        public int Count
        {
            get { return (Aspects_.Count); }
        }

        public XAspect Get(int i)
        {
            // Only an index past the end gives null. A negative index passes this test, and the
            // list indexer then throws ArgumentOutOfRangeException.
            if (Aspects_.Count > i) { return (Aspects_[i]); }
            return null;
        }

        public XAspect Find(string aspectName)
        {
            if (aspectName == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("aspectName");
            }

            string name = aspectName;
            for (int i = 0; i < Aspects_.Count; i++)
            {
                XAspect xAspect = Aspects_[i];
                // The name match is ordinal and case-sensitive, and the first match in list order
                // wins.
                if ((xAspect != null) && xAspect.Name.Equals(name))
                {
                    return (xAspect);
                }
            }
            return null;
        }

        protected readonly List<XAspect> Aspects_ = new List<XAspect>();
    }
}
