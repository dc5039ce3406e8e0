/*
 * Holds locations in insertion order, with protected Add and Del and public Count and Get. There
 * is no lookup by name.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public class XLocationsBase
    {
        protected int Add(XLocation xLocation)
        {
            if (xLocation == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xLocation");
            }

            Locations.Add(xLocation);
            // Count - 1 is the slot just filled, so a location added twice still gets its new
            // position, unlike the IndexOf-based Add in the other lists.
            return (Locations.Count - 1);
        }

        protected void Del(XLocation xLocation)
        {
            if (xLocation == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("xLocation");
            }

            Locations.Remove(xLocation);
        }

        public int Count
        {
            get { return (Locations.Count); }
        }
        
        public XLocation Get(int i)
        {
            // An index past the end gives null; a negative index throws from the list indexer.
            if (Locations.Count > i) { return (Locations[i]); }
            return null;
        }

        protected readonly List<XLocation> Locations = new List<XLocation>();
    }
}
