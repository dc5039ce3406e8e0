/*
 * Bundles two immutable properties into one feature: the possible SLS map combinations (a list of
 * PossibleSLSMapInfoComb) and the possible grid patterns (a list of PossibleGridInfo). Each of the
 * three internal constructors builds both properties and registers them in Immutables in the same
 * order. Each also sets ProfileControlling_ to ProfileControllingOptions.SLSMapping. The first two
 * constructors hand back Secured handles through out parameters: one for the feature's usability
 * and one for each property's current value. The third only copies an existing feature and hands
 * back no handles.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Represents the possible mappings details for internal use.
    /// </summary>
    [Serializable]
    public class AllPossibleSLSMaps_Feature : Feature
    {
        /// <summary>
        /// Represents possible Patterns that are allowed for particular group of diplays that are combined
        /// </summary>
        public readonly PossibleSLSMapsData_Property PossibleMappingDataSLSMaps;

        /// <summary>
        /// Represents possible grid pattern which should be used to for every Outer group intially decided to combine in SLS
        /// </summary>
        public readonly PossibleGridsPatternData_Property PossibleGridPattern;

        /// <summary>
        /// Creates a fresh feature named by MyName, sharing one Tracking instance with both
        /// properties. It returns the secured usability handle and the two secured value handles
        /// through its out parameters.
        /// </summary>
        internal AllPossibleSLSMaps_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData>
            currentValuePossibleSLSMaps, out Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> currentValuePossibleGridsPattern)
            : base(MyName, hasUpdated, out usability)
        {
            this.PossibleMappingDataSLSMaps = new PossibleSLSMapsData_Property("PossibleMappingDataSLSMaps_Property", hasUpdated, out currentValuePossibleSLSMaps);
            this.PossibleGridPattern = new PossibleGridsPatternData_Property("PossibleGridsPattern_Property", hasUpdated, out currentValuePossibleGridsPattern);

            // Immutables lists the map data first and the grid pattern second, and all three
            // constructors keep this order.
            this.Immutables = new IImmutable[] { this.PossibleMappingDataSLSMaps, this.PossibleGridPattern };
            this.ProfileControlling_ = ProfileControllingOptions.SLSMapping;
        }

        /// <summary>
        /// Builds the feature and both properties from a cousin instance through the matching base
        /// and property constructors. Like the first constructor, it returns fresh secured handles
        /// through its out parameters.
        /// </summary>
        internal AllPossibleSLSMaps_Feature(AllPossibleSLSMaps_Feature cousin, out Secured<Usability, Value_Usability> usability
            , out Secured<List<PossibleSLSMapInfoComb>, Value_PossibleSLSMapsData> currentValuePossibleMappingDataSLSMaps, out Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> currentValuePossibleGridsPattern)
            : base(cousin, out usability)
        {
            this.PossibleMappingDataSLSMaps = new PossibleSLSMapsData_Property(cousin.PossibleMappingDataSLSMaps, out currentValuePossibleMappingDataSLSMaps);
            this.PossibleGridPattern = new PossibleGridsPatternData_Property(cousin.PossibleGridPattern, out currentValuePossibleGridsPattern);

            this.Immutables = new IImmutable[] { this.PossibleMappingDataSLSMaps, this.PossibleGridPattern };
            this.ProfileControlling_ = ProfileControllingOptions.SLSMapping;
        }

        /// <summary>
        /// Copies an existing feature and its two properties through their copy constructors;
        /// unlike the other two constructors, it exposes no secured handles.
        /// </summary>
        internal AllPossibleSLSMaps_Feature(AllPossibleSLSMaps_Feature old)
            : base(old)
        {
            this.PossibleMappingDataSLSMaps = new PossibleSLSMapsData_Property(old.PossibleMappingDataSLSMaps);
            this.PossibleGridPattern = new PossibleGridsPatternData_Property(old.PossibleGridPattern);

            this.Immutables = new IImmutable[] { this.PossibleMappingDataSLSMaps, this.PossibleGridPattern };
            this.ProfileControlling_ = ProfileControllingOptions.SLSMapping;
        }

        /// <summary>
        /// Passed to the base by the first constructor as the feature's name; being static, it is
        /// set before any instance constructor runs.
        /// </summary>
        public static readonly string MyName = "AllPossibleSLSMaps";
    }    
}
