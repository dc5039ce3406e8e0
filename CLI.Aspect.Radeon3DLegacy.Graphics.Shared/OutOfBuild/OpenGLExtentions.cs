/*
 * Defines the holder and abstract setting pair for SE values, where the legal values are not fixed
 * but given as two arrays at construction. The holder stores the live value through IAccess and a
 * cached DoSet callback. The setting accepts a value for C, D, L or T when that value appears in
 * either array. Both arrays are range-checked on assignment, and UnApplied, AtDefault and Value
 * compare C and D with T and write T as number=name.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{

    // R
    public sealed class SProperty_SE
        : RProperty
    {
        /// <summary>
        /// The delegate is built once, so every V write hands the same delegate to iAccess.Access.
        /// </summary>
        public SProperty_SE (IAccess inIAccess) : base(inIAccess) { CallDoSet = new AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (SE)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public SE V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ;} }
        private SE _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_SE
        : SProperty
    {
        // Construction
        protected SPropertySetting_SE (SProperty_SE R,
                                       SE[] SE_D3D_Set,
                                       SE[] SE_OGL_Set,
                                       String Name)
            : base(Name)
        {
            // All three arguments are required; a null in any of them is logged and turned into an
            // exception before any field is set.
            if ((null == R) || (null == SE_D3D_Set) || (null == SE_OGL_Set))
            {
                VELVIVEX.LOG.Foundation.Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
            // Both arrays are assigned through their properties, so a set containing an
            // out-of-range entry is not stored.
            D3D_Set = SE_D3D_Set ;
            OGL_Set = SE_OGL_Set ;
        }

        // SE code
        public SE[] D3D_Set
        {
            get { return _D3D_Set ; }
            // Every element must lie in 0..17 inclusive. A single element outside that range, such
            // as 18 or -1, rejects the whole array without error.
            set { foreach (SE iv in value) if ((0 > (int)iv) || (17 < (int)iv)) return ; _D3D_Set = value ; }
        }
        public SE[] OGL_Set
        {
            get { return _OGL_Set ; }
            set { foreach (SE iv in value) if ((0 > (int)iv) || (17 < (int)iv)) return ; _OGL_Set = value ; }
        }

        // Validate
        protected virtual bool Validate (SE Source)
        {
            bool OK = false ;
            // k is the longer array's length, so one loop walks both arrays; the bounds checks
            // skip indices past the end of the shorter one. For D3D_Set {1, 2} and OGL_Set {5, 6,
            // 7}, k is 3 and Source 7 matches OGL_Set[2] on the last pass.
            for (int i=0, k = (D3D_Set.Length > OGL_Set.Length) ? D3D_Set.Length : OGL_Set.Length ; i<k ; ++i)
            {
                if (i < D3D_Set.Length)
                {
                    if (Source == D3D_Set [i])
                    {
                        OK = true ;
                        break ;
                    }
                }
                if (i < OGL_Set.Length)
                {
                    if (Source == OGL_Set [i])
                    {
                        OK = true ;
                        break ;
                    }
                }
            }
            // The result is false when both arrays are empty or Source is in neither, and the
            // setters then change nothing.
            return OK ;
        }

        // Properties
        public virtual SE C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual SE D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual SE L { get { return _L ; } set { if (Validate(value)) _L = value  ; } }
        public virtual SE T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The parsed number is cast to SE and assigned through T, so it must also appear in one of
        /// the two arrays.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (SE)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_SE _R;
        private SE[] _D3D_Set;
        private SE[] _OGL_Set;
        private SE _C;
        private SE _D;
        private SE _L;
    }
}
