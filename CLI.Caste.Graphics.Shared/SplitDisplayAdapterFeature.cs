/*
 * Groups two properties, the split display type and a sibling adapter list of ints, into a feature
 * named "SplitDisplay". Both properties are built in the same mode as the feature: fresh with
 * tracking, from a cousin's properties with their current values handed back through out
 * parameters, or as copies of an old feature.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [System.Serializable]
    public sealed class SplitDisplayAdapterFeature : Foundation.Feature
    {
        #region Fields
        public readonly SplitDisplayTypeProperty SplitDisplayType;
        public readonly SiblingAdapterListProperty SiblingAdapterList;

        public static readonly string MyName = "SplitDisplay";
        #endregion

        #region Constructor
        /// <summary>
        /// hasChanges goes only to the base feature; both properties get hasUpdated.
        /// </summary>
        public SplitDisplayAdapterFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<SplitDisplayType, Value_SplitDisplayType> currentSplitDisplayType, out Secured<List<int>, Value_SiblingAdapterList> currentSiblingAdapterList)
            :
            base(MyName, hasChanges, hasUpdated, out usability)
        {
            SplitDisplayType = new SplitDisplayTypeProperty(hasUpdated, out currentSplitDisplayType);
            SiblingAdapterList = new SiblingAdapterListProperty(hasUpdated, out currentSiblingAdapterList);
            // Filled after both properties exist, in the order SplitDisplayType then
            // SiblingAdapterList; the other constructors keep that order.
            Immutables = new IImmutable[] { SplitDisplayType, SiblingAdapterList };
        }
        #endregion

        #region constructor
        public SplitDisplayAdapterFeature(SplitDisplayAdapterFeature cousin, out Secured<Usability, Value_Usability> usability,
            out Secured<SplitDisplayType, Value_SplitDisplayType> currentSplitDisplayType, out Secured<List<int>, Value_SiblingAdapterList> currentSiblingAdapterList)
            :
            base(cousin, out usability)
        {
            // Each property is built from the matching property of cousin.
            SplitDisplayType = new SplitDisplayTypeProperty(cousin.SplitDisplayType, out currentSplitDisplayType);
            SiblingAdapterList = new SiblingAdapterListProperty(cousin.SiblingAdapterList, out currentSiblingAdapterList);
            Immutables = new IImmutable[] { SplitDisplayType, SiblingAdapterList };
        }
        #endregion

        #region Constructors
        public SplitDisplayAdapterFeature(SplitDisplayAdapterFeature old)
            :
            base(old)
        {
            SplitDisplayType = new SplitDisplayTypeProperty(old.SplitDisplayType);
            SiblingAdapterList = new SiblingAdapterListProperty(old.SiblingAdapterList);
            Immutables = new IImmutable[] { SplitDisplayType, SiblingAdapterList };
        }
        #endregion

    }
}
