/*
 * Provides the holder and abstract setting pair for ZF values. The holder keeps the live value in
 * _V, which changes only through the DoSet callback handed to IAccess. The setting reads that
 * value as T, validates every assignment and keeps C, D and L values for comparison. Value writes
 * and reads T as number=name.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_ZF
        : RProperty
    {
        public SProperty_ZF (IAccess inIAccess) : base (inIAccess) { CallDoSet = new AccessCallBack (DoSet) ; }
        public object DoSet (object Value) { _V = (ZF)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public ZF V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ; } }
        private ZF _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_ZF
        : SProperty
    {
        // Construction
        protected SPropertySetting_ZF (SProperty_ZF R, string Name)
            : base (Name)
        {
            // The null check runs before _R is set, so T never meets a null _R.
            if (null == R)
            {
                Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (ZF Source)
        {
            bool OK = false ;
            // Only the named members ZF.Off and ZF.On pass. There is no separate zero check here
            // as in the other settings, so zero is legal only if one of those members has that
            // value.
            if ((ZF.Off == Source) || (ZF.On == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual ZF C { get { return _C ; } set { if (Validate (value)) _C = value ; } }
        public virtual ZF D { get { return _D ; } set { if (Validate (value)) _D = value ; } }
        public virtual ZF L { get { return _L ; } set { if (Validate (value)) _L = value  ; } }
        public virtual ZF T { get { return _R.V ; } set {  if (Validate (value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// A D that was never assigned keeps the zero enum value, so AtDefault is then true only if
        /// T is zero too; the same holds for C in UnApplied.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// Only the text before the first '=' is parsed; bad text is caught and logged through
        /// Services.Exception.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (ZF)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables
        private SProperty_ZF _R ;
        private ZF _C ;
        private ZF _D ;
        private ZF _L ;
    }
}
