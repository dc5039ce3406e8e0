/*
 * Groups three anti-aliasing settings into one feature: an OAO control, an integer sample count
 * limited to a list the caller supplies, and a QP performance mode. Each setting wraps a property
 * holder passed in by the caller.
 */
using System;
using VELVIVEX.CLI.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // SProperty
    [Serializable]
    public sealed class SAA_Control
        : SPropertySetting_OAO
    {
        // Construction
        public SAA_Control (SProperty_OAO R) : base (R, "AntiAlias") { }
    }

    // SProperty
    [Serializable]
    public sealed class SAA_Samples
        : SPropertySetting_Int
    {
        // Construction
        public SAA_Samples (SProperty_Int R, int[] intSet) : base (R, "AntiAliasSamples")
        {
            // A null list becomes an empty array, so Validate then rejects every sample count.
            if (intSet != null)
                Set = intSet ;
            else
                Set = new int[0] ;
        }

        // Properties
        public int[] Set { get { return _Set ; } set { for (int i=0; i<value.Length; ++i) if (0 > value [i]) return ; _Set = value ; } }

        // Validate
        protected override bool Validate (int Source)
        {
            bool OK = false ;
            // This is a linear scan. For Set {2, 4, 6}, Source 4 matches at index 1 and returns
            // true, while Source 3 checks all three entries and returns false.
            for (int i=0; i<Set.Length; ++i)
                if (Source == Set [i])
                    { OK = true ; break ; }
            return OK ;
        }

        private int[] _Set ;
    }

    // SProperty
    [Serializable]
    public sealed class SAA_PerfMode
        : SPropertySetting_QP
    {
        // Construction
        public SAA_PerfMode (SProperty_QP R) : base (R, "FSAAPerfMode") { }
    }

    // SFeature
    [Serializable]
    public sealed class SAA
        : SFeature
    {
        public SAA_Control Control ;
        public SAA_Samples Samples ;
        public SAA_PerfMode PerfMode ;

        // Construction
        public SAA (SProperty_OAO AA_C, SProperty_Int AA_S, int[] S, SProperty_QP AA_P)
            : base ("AntiAlias")
        {
            Control  = new SAA_Control (AA_C) ;
            Samples  = new SAA_Samples (AA_S, S) ;
            PerfMode = new SAA_PerfMode (AA_P) ;
            // Registers the three settings in the inherited _SProperties in the order Control,
            // Samples, PerfMode.
            _SProperties = new SProperty[] { Control, Samples, PerfMode } ;
        }
    }
}
