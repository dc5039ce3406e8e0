/*
 * Provides the holder and abstract setting pair for APQ values, the base of SAF_Control. Writes to
 * the holder's V go through IAccess with a cached callback that stores into _V, and the setting
 * reads that value back as T. Its C, D and L fields, plus T, all accept only zero, APQ.Performance
 * or APQ.Quality, and Value serializes T as number=name.
 */
using VELVIVEX.LOG.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_APQ
        : VELVIVEX.CLI.Foundation.RProperty
    {
        /// <summary>
        /// Foundation types are written fully qualified here because that namespace is not imported
        /// in this file.
        /// </summary>
        public SProperty_APQ (VELVIVEX.CLI.Foundation.IAccess inIAccess) : base(inIAccess) { CallDoSet = new VELVIVEX.CLI.Foundation.AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (APQ)Value ; return Value ; }
        private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet ;
        public APQ V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ; } }
        private APQ _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_APQ
        : VELVIVEX.CLI.Foundation.SProperty
    {
        // Construction
        protected SPropertySetting_APQ (SProperty_APQ R, string Name)
            : base (Name)
        {
            // Rejects a null holder with a logged exception before any field is assigned.
            if (null == R)
            {
                Services.LogError ("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (APQ Source)
        {
            bool OK = false ;
            if ((0 == (int)Source) ||
                (APQ.Performance == Source) ||
                (APQ.Quality == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual APQ C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual APQ D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual APQ L { get { return _L ; } set { if (Validate(value)) _L = value ; } }
        public virtual APQ T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// AtDefault is true when the live value equals D. For example, D at zero and T at zero
        /// gives true, and C at zero with T at zero makes UnApplied false.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// Only the leading number is read: "1=Foo" and "1" both try to set T to 1, which Validate
        /// then accepts or drops without notice. Malformed text is logged through
        /// Services.Exception.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (APQ)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_APQ _R;
        private APQ _C;
        private APQ _D;
        private APQ _L;
    }
}
