/*
 * Defines the holder and abstract setting pair for OAO values, which SAA_Control builds on. The
 * holder stores the live value in _V, written only through the callback passed to its IAccess. The
 * setting validates every write, keeps its own C and D values to compare against the live value T,
 * and converts T to and from number=name text.
 */
using System ;
using VELVIVEX ;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_OAO
        : RProperty
    {
        /// <summary>
        /// Caching the delegate means each write to V passes the same AccessCallBack instance to
        /// iAccess.Access.
        /// </summary>
        public SProperty_OAO (IAccess inIAccess) : base (inIAccess) { CallDoSet = new AccessCallBack (DoSet) ; }
        public object DoSet (object Value) { _V = (OAO)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public OAO V
        {
            get { return _V ; }
            set { iAccess.Access (CallDoSet, value) ; }
        }
        private OAO _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_OAO
        : SProperty
    {
        // Construction
        protected SPropertySetting_OAO (SProperty_OAO R, string Name)
            : base (Name)
        {
            // A null holder is logged and rejected here, so _R is non-null for every later T
            // access.
            if (null == R)
            {
                Services.LogError ("Null Parameters: ") ;
                throw new Exception ("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (OAO Source)
        {
            bool OK = false ;
            // Three values pass: OAO.On, OAO.App and zero. A rejected value is dropped without
            // notice by every setter below.
            if ((OAO.On == Source) || (OAO.App == Source) || (0 == (int)Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual OAO C { get { return _C ; } set { if (Validate (value)) _C = value ; } }
        public virtual OAO D { get { return _D ; } set { if (Validate (value)) _D = value ; } }
        public virtual OAO L { get { return _L ; } set { if (Validate (value)) _L = value ; } }
        public virtual OAO T { get { return _R.V ; } set { if (Validate (value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// UnApplied and AtDefault both read T through the holder, so they compare against whatever
        /// DoSet last stored in the holder's _V.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// Split('=')[0] keeps the text before the first '='. Parse or null failures are caught and
        /// passed to Services.Exception, and a parsed value still goes through Validate via T.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (OAO)(System.Int32.Parse (value.Split ('=')[0])) ; }
                  catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_OAO _R;
        private OAO _C;
        private OAO _D;
        private OAO _L;
    }
}
