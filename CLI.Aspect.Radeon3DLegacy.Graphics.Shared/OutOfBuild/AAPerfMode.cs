/*
 * Pairs a holder for a QP value with an abstract setting that validates and serializes it.
 * SProperty_QP keeps the live value and routes each write through its IAccess, using a callback
 * that stores into _V. SPropertySetting_QP keeps C, D and L values of its own and reads and writes
 * the live value as T through that holder. It compares these values to report unapplied or default
 * state, and Value turns T into and out of number=name text.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_QP
        : RProperty
    {
        /// <summary>
        /// The callback delegate is built once here and reused for every write to V.
        /// </summary>
        public SProperty_QP (IAccess inIAccess) : base (inIAccess) { CallDoSet = new AccessCallBack (DoSet) ; }
        public object DoSet (object Value) { _V = (QP)Value ; return Value ; }
        private readonly AccessCallBack CallDoSet ;
        /// <summary>
        /// Setting V does not assign _V directly: iAccess.Access receives the callback and the
        /// value, and _V changes only when DoSet runs.
        /// </summary>
        public QP V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ; } }
        private QP _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_QP
        : SProperty
    {
        // Construction
        protected SPropertySetting_QP (SProperty_QP R, string Name)
            : base (Name)
        {
            if (null == R)
            {
                Services.LogError ("Null Parameters: ") ;
                throw new Exception ("Null Parameters: ") ;
            }
            _R = R ;
        }

        // Validate
        protected virtual bool Validate (QP Source)
        {
            bool OK = false ;
            // Only zero or QP.PerformanceMode pass; any other value makes the C, D, L and T
            // setters leave their target unchanged without error.
            if ((0 == (int)Source) ||
                (QP.PerformanceMode == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual QP C { get { return _C ; } set { if (Validate (value)) _C = value ; } }
        public virtual QP D { get { return _D ; } set { if (Validate (value)) _D = value ; } }
        public virtual QP L { get { return _L ; } set { if (Validate (value)) _L = value ; } }
        public virtual QP T { get { return _R.V ; } set { if (Validate (value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The getter writes the number, an equals sign and the enum name. The setter parses only
        /// the text before the first '=', so "0=Anything" and "0" both set T to 0; non-numeric or
        /// null text throws inside the try and is handed to Services.Exception.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (QP)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_QP _R ;
        private QP _C ;
        private QP _D ;
        private QP _L ;
    }
}
