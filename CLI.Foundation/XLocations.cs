/*
 * Typed collection of locations whose Add and Del report a null argument before Locations is
 * changed.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// Strong types collection class that holds list of XLocations.
    /// </summary>
    [System.SerializableAttribute()]
    public sealed class XLocations : XLocationsBase
    {
        //Add new implementation
        public new int Add(XLocation xLocation)
        {
            if (null == xLocation)
            {
                LogMessages.ReportNullArgumentAndThrowException("xLocation");
            }
            Locations.Add(xLocation);
            // Returns Count - 1, the last slot after the add; with two entries already present,
            // the new one reports 2.
            return Locations.Count -1;
        }

        //Delete new implementation
        public new void Del(XLocation xLocation)
        {
            if (null == xLocation)
            {
                LogMessages.ReportNullArgumentAndThrowException("xLocation");
            }
            Locations.Remove(xLocation);
        }
   
    }
}
