/*
 * Holds the holder-and-setting pair for OA values. The holder's V setter defers storage to
 * IAccess, passing a callback that writes _V. The setting exposes that stored value as T and keeps
 * C, D and L values, all gated by Validate. UnApplied and AtDefault compare C and D with T, and
 * Value converts T to and from number=name text.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{

    // R
    public sealed class SProperty_OA
        : RProperty
    {
        public SProperty_OA (IAccess inIAccess) : base(inIAccess) { CallDoSet = new AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (OA)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public OA V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ;} }
        private OA _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_OA
        : SProperty
    {
        // Construction
        protected SPropertySetting_OA (SProperty_OA R, String Name)
            : base(Name)
        {
            if (null == R)
            {
                VELVIVEX.LOG.Foundation.Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (OA Source)
        {
            bool OK = false ;
            // Only zero and OA.App pass. For example, assigning any other member to C keeps the
            // earlier C.
            if ((0 == (int)Source) ||
                (OA.App == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual OA C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual OA D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual OA L { get { return _L ; } set { if (Validate(value)) _L = value ; } }
        public virtual OA T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// With C at OA.App and the holder's _V at zero, UnApplied is true; once _V holds OA.App,
        /// it becomes false.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// Parses the number before the first '=' and assigns it through T, so the value still has
        /// to pass Validate. Failures are logged, not rethrown.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (OA)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }


        // Instance variables.
        private SProperty_OA _R;
        private OA _C;
        private OA _D;
        private OA _L;
    }
}
