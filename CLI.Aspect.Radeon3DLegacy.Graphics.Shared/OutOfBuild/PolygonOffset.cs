/*
 * Supplies the holder and abstract setting for DE values. The holder stores the live value via a
 * DoSet callback passed to IAccess on each V write. The setting exposes that value as T, validates
 * writes to T and to its own C, D and L values, and derives UnApplied and AtDefault by comparing C
 * and D with T. Value encodes T as number=name and decodes the leading number.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_DE
        : RProperty
    {
        /// <summary>
        /// One delegate is created per holder and reused for each write.
        /// </summary>
        public SProperty_DE (IAccess inIAccess) : base(inIAccess) { CallDoSet = new AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (DE)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public DE V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ;} }
        private DE _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_DE
        : SProperty
    {
        // Construction
        protected SPropertySetting_DE (SProperty_DE R, String Name)
            : base(Name)
        {
            // A null holder is logged and thrown before _R is assigned.
            if (null == R)
            {
                Services.LogError ("Null Parameters: ") ;
                throw new Exception ("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (DE Source)
        {
            bool OK = false ;
            // Zero, DE.Enable and DE.Enable2 are accepted; a rejected value is ignored without
            // notice.
            if ((0 == (int)Source) ||
                (DE.Enable == Source) ||
                (DE.Enable2 == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual DE C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual DE D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual DE L { get { return _L ; } set { if (Validate(value)) _L = value ; } }
        public virtual DE T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// For D at DE.Enable and T at DE.Enable, AtDefault is true. With C left at zero, UnApplied
        /// stays true until C is set to match.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The setter splits on '=' and runs Int32.Parse on the first part. An exception from
        /// either step is passed to Services.Exception and not rethrown.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (DE)(System.Int32.Parse (value.Split ('=')[0])) ; }
                 catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }


        // Instance variables.
        private SProperty_DE _R;
        private DE _C;
        private DE _D;
        private DE _L;
    }
}
