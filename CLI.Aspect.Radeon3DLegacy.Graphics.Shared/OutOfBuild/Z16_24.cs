/*
 * Provides the holder and abstract setting pair for ZB values. Writes to the holder's V pass
 * through IAccess with a cached callback that sets _V. The setting reads that value as T,
 * validates all writes and keeps C, D and L values of its own. UnApplied and AtDefault compare C
 * and D with T, and Value stores and restores T as number=name text.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_ZB
        : RProperty
    {
        /// <summary>
        /// One delegate is created per holder and reused by every V write.
        /// </summary>
        public SProperty_ZB (IAccess inIAccess) : base (inIAccess) { CallDoSet = new AccessCallBack (DoSet) ; }
        public object DoSet (object Value) { _V = (ZB)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public ZB V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ; } }
        private ZB _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_ZB
        : SProperty
    {
        // Construction
        protected SPropertySetting_ZB (SProperty_ZB R, string Name)
            : base (Name)
        {
            // A null holder is logged and rejected before _R is assigned.
            if (null == R)
            {
                Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (ZB Source)
        {
            bool OK = false ;
            // Zero, ZB.Force_16Bit and ZB.Force_24Bit are accepted; any other value leaves the
            // target as it was.
            if ((0 == (int)Source) ||
                (ZB.Force_16Bit == Source) ||
                (ZB.Force_24Bit == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual ZB C { get { return _C ; } set { if (Validate (value)) _C = value ; } }
        public virtual ZB D { get { return _D ; } set { if (Validate (value)) _D = value ; } }
        public virtual ZB L { get { return _L ; } set { if (Validate (value)) _L = value  ; } }
        public virtual ZB T { get { return _R.V ; } set { if (Validate (value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// AtDefault compares D with the live T, and a D that was never assigned stays zero.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The setter reads the number before the first '=': "0=Any" sets T to zero, while
        /// unparseable text is caught and logged through Services.Exception.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (ZB)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_ZB _R ;
        private ZB _C ;
        private ZB _D ;
        private ZB _L ;
    }
}
