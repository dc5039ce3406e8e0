/*
 * A sample-count setting named AnisoDegree whose legal values are the integers in a list given at
 * construction, checked by linear search.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // SProperty
    [Serializable]
    public sealed class SAF_Samples
        : VELVIVEX.CLI.Foundation.SPropertySetting_Int
    {
        // Construction
        public SAF_Samples (SProperty_Int R, int[] intSet) : base(R, "AnisoDegree")
        {
            // A null list becomes empty, after which Validate rejects every value.
            if (intSet != null)
                Set = intSet ;
            else
                Set = new int[0] ;
        }

        // Properties
        public int[] Set { get { return _Set ; } set { for (int i=0; i<value.Length; ++i) if (0 > value [i]) return ; _Set = value ; } }

        // Validate
        protected override bool Validate(int Source)
        {
            bool OK = false ;
            for (int i=0; i<Set.Length; ++i)
                if (Source == Set [i])
                    { OK = true ; break ; }
            return OK ;
        }

        /// <summary>
        /// Replaced only through Set, which ignores any array containing a negative number.
        /// </summary>
        private int[] _Set ;
    }
}
