/*
 * Implements the holder and abstract setting for OPQO values. Reading T goes straight to the
 * holder's _V. Writing T first passes Validate and then the holder's V setter, which hands a
 * cached DoSet callback to IAccess. The setting's own C, D and L values are validated the same way
 * and are used by UnApplied and AtDefault, and Value gives T a number=name text form.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_OPQO
        : RProperty
    {
        /// <summary>
        /// The same AccessCallBack is created once and reused for each write.
        /// </summary>
        public SProperty_OPQO (IAccess inIAccess) : base(inIAccess) { CallDoSet = new AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (OPQO)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        public OPQO V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ;} }
        private OPQO _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_OPQO
        : SProperty
    {
        // Construction
        protected SPropertySetting_OPQO (SProperty_OPQO R, String Name)
            : base(Name)
        {
            // This logging call is fully qualified; it logs and then throws, so no setting is
            // built without a holder.
            if (null == R)
            {
                VELVIVEX.LOG.Foundation.Services.LogError("Null Parameters: ") ;
                throw new Exception("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (OPQO Source)
        {
            bool OK = false ;
            // Zero, AppPerformance, AppQuality and On are accepted; an unlisted value leaves the
            // target unchanged.
            if ((0 == (int)Source) ||
                (OPQO.AppPerformance == Source) ||
                (OPQO.AppQuality == Source) ||
                (OPQO.On == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual OPQO C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual OPQO D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual OPQO L { get { return _L ; } set { if (Validate(value)) _L = value ; } }
        public virtual OPQO T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The setter casts the Int32.Parse result of the leading field directly. "abc" or a null
        /// value throws inside the try and is reported through Services.Exception, and T is left as
        /// it was.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (OPQO)System.Int32.Parse (value.Split ('=')[0]) ; }
                  catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }


        // Instance variables.
        private SProperty_OPQO _R;
        private OPQO _C;
        private OPQO _D;
        private OPQO _L;
    }
}
