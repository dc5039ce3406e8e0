/*
 * Groups five lists of possible display mappings under one named feature, each list held by its
 * own property. The first constructor builds the properties on a shared tracker and gives the
 * runtime a Secured handle for each list and for the feature's usability. The cousin constructor
 * does the same from an existing feature, and the plain copy only copies. Every constructor sets
 * Immutables and the profile option after the five properties exist, because the array reads those
 * fields.
 */
using VELVIVEX.CLI.Foundation;
using System;
namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Serializable lets .NET serialization copy the feature whole, which also requires every
    /// instance field, the five properties included, to be of a serializable type.
    /// </summary>
    [Serializable]
    public class AllPossibleMapping_Feature : Feature
    {
        /// <summary>
        /// Static, so every instance uses the one feature name that the first constructor passes to
        /// the base.
        /// </summary>
        public static readonly string MyName = "AllPossibleMapping";

        /// <summary>
        /// Readonly: each constructor assigns all five once, and an instance never swaps a property
        /// after that.
        /// </summary>
        public readonly PossibleMappingData_Property PossibleMappingDataAddOne;
        public readonly PossibleMappingData_Property PossibleMappingDataMinusOne;
        public readonly PossibleMappingData_Property PossibleMappingDataReplaceOne;
        public readonly PossibleMappingData_Property PossibleMappingDataMinusOneAddOne;
        public readonly PossibleMappingData_Property PossibleMappingDataReMapping;

        internal AllPossibleMapping_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataAddOne,out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataMinusOne,out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataReplaceOne,out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataMinusOneAddOne,out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataReMapping) : base(MyName, hasUpdated, out usability)
        {
            // The base and all five properties receive the same hasUpdated tracker. Each out
            // parameter is assigned by the property's constructor, and C# requires that to happen
            // before this constructor returns.
            PossibleMappingDataAddOne = new PossibleMappingData_Property("PossibleMappingDataAddOne_Property", hasUpdated, out currentValuePossibleMappingDataAddOne);
            PossibleMappingDataMinusOne = new PossibleMappingData_Property("PossibleMappingDataMinusOne_Property", hasUpdated, out currentValuePossibleMappingDataMinusOne);
            PossibleMappingDataReplaceOne = new PossibleMappingData_Property("PossibleMappingDataReplaceOne_Property", hasUpdated, out currentValuePossibleMappingDataReplaceOne);
            // This property is registered under the name "PossibleMappingDataMinusOneAddOne_Property",
            // distinct from the next one.
            PossibleMappingDataMinusOneAddOne = new PossibleMappingData_Property("PossibleMappingDataMinusOneAddOne_Property", hasUpdated, out currentValuePossibleMappingDataMinusOneAddOne);
            PossibleMappingDataReMapping = new PossibleMappingData_Property("PossibleMappingDataReMapping_Property", hasUpdated, out currentValuePossibleMappingDataReMapping);
            

            // This array holds PossibleMappingDataReMapping twice, unlike the two copy
            // constructors, which list each property once.
            Immutables = new IImmutable[] { PossibleMappingDataAddOne, PossibleMappingDataMinusOne, PossibleMappingDataReplaceOne, PossibleMappingDataMinusOneAddOne, PossibleMappingDataReMapping, PossibleMappingDataReMapping };
            // All three constructors set the same option, so a copy keeps the profile behaviour of
            // the feature it came from.
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }

        /// <summary>
        /// Cousin copy: each property is rebuilt from the cousin's, and fresh secured handles are
        /// returned for all five.
        /// </summary>
        internal AllPossibleMapping_Feature(AllPossibleMapping_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataAddOne, out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataMinusOne, out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataReplaceOne, out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataMinusOneAddOne, out Secured<System.Collections.Generic.List<PossibleMappingInfoComb>, Value_PossibleMappingData> currentValuePossibleMappingDataReMapping) : base(cousin, out usability)
        {
            // Pairing is by field name: swapping two cousin fields here would silently move one
            // list's value into another list.
            PossibleMappingDataAddOne = new PossibleMappingData_Property(cousin.PossibleMappingDataAddOne, out currentValuePossibleMappingDataAddOne);
            PossibleMappingDataMinusOne = new PossibleMappingData_Property(cousin.PossibleMappingDataMinusOne, out currentValuePossibleMappingDataMinusOne);
            PossibleMappingDataReplaceOne = new PossibleMappingData_Property(cousin.PossibleMappingDataReplaceOne, out currentValuePossibleMappingDataReplaceOne);
            PossibleMappingDataMinusOneAddOne = new PossibleMappingData_Property(cousin.PossibleMappingDataMinusOneAddOne, out currentValuePossibleMappingDataMinusOneAddOne);
            PossibleMappingDataReMapping = new PossibleMappingData_Property(cousin.PossibleMappingDataReMapping, out currentValuePossibleMappingDataReMapping);

            // Built only after all five assignments; if it were built earlier, the array would
            // hold nulls.
            Immutables = new IImmutable[] { PossibleMappingDataAddOne, PossibleMappingDataMinusOne, PossibleMappingDataReplaceOne, PossibleMappingDataMinusOneAddOne, PossibleMappingDataReMapping };
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }

        /// <summary>
        /// Plain copy with no handles returned; Immutables lists the five properties once each.
        /// </summary>
        internal AllPossibleMapping_Feature(AllPossibleMapping_Feature old) : base(old)
        {
            // Same field pairing as the cousin constructor; only the property constructor that is
            // called differs.
            PossibleMappingDataAddOne = new PossibleMappingData_Property(old.PossibleMappingDataAddOne);
            PossibleMappingDataMinusOne = new PossibleMappingData_Property(old.PossibleMappingDataMinusOne);
            PossibleMappingDataReplaceOne = new PossibleMappingData_Property(old.PossibleMappingDataReplaceOne);
            PossibleMappingDataMinusOneAddOne = new PossibleMappingData_Property(old.PossibleMappingDataMinusOneAddOne);
            PossibleMappingDataReMapping = new PossibleMappingData_Property(old.PossibleMappingDataReMapping);

            // Same order as the cousin constructor's array, so both copies list their properties
            // alike.
            Immutables = new IImmutable[] { PossibleMappingDataAddOne, PossibleMappingDataMinusOne, PossibleMappingDataReplaceOne, PossibleMappingDataMinusOneAddOne, PossibleMappingDataReMapping };
            ProfileControlling_ = ProfileControllingOptions.Minimal;
        }
    }
}
