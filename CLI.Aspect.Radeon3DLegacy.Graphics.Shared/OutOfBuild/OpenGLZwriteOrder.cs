/*
 * Couples an EO value holder with an abstract setting. The holder's V setter sends the value and a
 * cached DoSet callback to IAccess, and DoSet stores the value in _V. The setting reads that value
 * as T, filters every assignment through Validate and compares T with its own C and D to report
 * unapplied and default state. Value round-trips T as number=name.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_EO
        : RProperty
    {
        public SProperty_EO (IAccess inIAccess) : base (inIAccess) { CallDoSet = new AccessCallBack (DoSet) ; }
        /// <summary>
        /// Stores the unboxed EO in _V and returns its argument unchanged.
        /// </summary>
        public object DoSet (object Value) {  _V = (EO)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public EO V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ; } }
        private EO _V ;
    }
    [Serializable]
    public abstract class SPropertySetting_EO
        : SProperty
    {
        // Construction
        protected SPropertySetting_EO (SProperty_EO R, string Name)
            : base (Name)
        {
            if (null == R)
            {
                Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (EO Source)
        {
            bool OK = false ;
            // Two values pass: zero and EO.Ordered. Each setter drops any other value without
            // notice.
            if ((0 == (int)Source) || (EO.Ordered == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual EO C { get { return _C ; } set { if (Validate (value)) _C = value ; } }
        public virtual EO D { get { return _D ; } set { if (Validate (value)) _D = value ; } }
        public virtual EO L { get { return _L ; } set { if (Validate (value)) _L = value  ; } }
        public virtual EO T { get { return _R.V ; } set {  if (Validate (value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// AtDefault and UnApplied read T on each call, so they follow the holder's _V rather than
        /// a copy taken earlier.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// "0=Name" sets T to zero. Text without a number before the '=' throws inside the try and
        /// is logged, and T is left unchanged.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (EO)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables
        private SProperty_EO _R ;
        private EO _C ;
        private EO _D ;
        private EO _L ;
    }
}
