/*
 * Keeps components in insertion order. Subclasses decide when to add or remove them, while Count,
 * Get and Find are public. Unlike the aspect and caste lists, Find here ignores case.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public abstract class XComponentsBase
    {
        protected readonly List<XComponentBase> Components_ = new List<XComponentBase>();
        
        protected int Add(XComponentBase xComponent)
        {
            if (xComponent == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xComponent");
            }

            Components_.Add(xComponent);
            // IndexOf finds the first occurrence, so a component added twice reports its earlier
            // position.
            return (Components_.IndexOf(xComponent));
        }
        
        protected void Del(XComponentBase xComponent)
        {
            if (xComponent == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xComponent");
            }

            // Remove drops only the first occurrence and does nothing if the component is absent.
            Components_.Remove(xComponent);
        }
        
        public int Count
        {
            get { return (Components_.Count); }
        }
        
        public XComponentBase Get(int i)
        {
            // An index past the end gives null, but a negative index throws from the list indexer.
            if (Components_.Count > i) { return (Components_[i]); }
            return null;
        }

        public XComponentBase Find(string componentName)
        {
            if (componentName == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("componentName");
            }

            string name = componentName;
            for (int i = 0; i < Components_.Count; i++)
            {
                XComponentBase xComponent = Components_[i];
                // The comparison uses the invariant culture and ignores case, so "Fuel" finds a
                // component named "FUEL". The first such match in list order is returned.
                if ((xComponent != null) && String.Equals(xComponent.Name,
                                                          name,
                                                          StringComparison.InvariantCultureIgnoreCase))
                {
                    return (xComponent);
                }
            }
            return null;
        }
    }
}
