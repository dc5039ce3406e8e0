/*
 * Holds the load details of one aspect: its location, the Type resolved for it, whether loading
 * failed, its helper library locations and a list of generation numbers. Both list setters ignore
 * null, so the lists start non-empty objects and stay non-null. IsHelperAlreadyAdded lets callers
 * skip adding a helper twice.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public sealed class XAspect : XCommon
    {
        public XLocation Location;
        public Type RefType;
        public bool LoadFail;

        public List<XLocation> HelperLibraries
        {
            get { return (HelperLibraries_); }
            set
            {
                // Assigning null is ignored and the earlier list is kept.
                if (value != null) { HelperLibraries_ = value; }
            }
        }

        public List<int> Generations
        {
            get { return (Generations_); }
            set
            {
                if (value != null) { Generations_ = value; }
            }
        }

        List<XLocation> HelperLibraries_ = new List<XLocation>();
        List<int> Generations_ = new List<int>();

        public XAspect(XCommon x) : base(x)
        {
            Location = new XLocation();
            LoadFail = false;
            RefType = null;
        }

        public bool IsHelperAlreadyAdded(XLocation location)
        {
            if (location == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("location");
            }

            for (int i = 0; i < HelperLibraries_.Count; i++)
            {
                XLocation xLocation = HelperLibraries_[i];
                // Two locations count as the same helper when both Ext and File match by Equals.
                // Other XLocation fields are not compared, and null entries are skipped.
                if ((xLocation != null) &&
                    xLocation.Ext.Equals(location.Ext) &&
                    xLocation.File.Equals(location.File))
                {
                    return (true);
                }
            }
            return (false);
        }
    }
}
