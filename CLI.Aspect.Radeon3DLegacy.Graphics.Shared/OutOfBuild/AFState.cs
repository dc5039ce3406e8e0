/*
 * Couples a holder for an HQPH value with an abstract setting over it. The holder forwards each
 * write to its IAccess together with a callback that stores the value in _V. The setting treats
 * that stored value as T, checks each assignment with Validate and compares T with its own C and D
 * values. Value maps T to number=name text and back.
 */
using System;
using VELVIVEX.CLI.Foundation ;
using VELVIVEX.LOG.Foundation ;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Shared
{
    // R
    public sealed class SProperty_HQPH
        : VELVIVEX.CLI.Foundation.RProperty
    {
        /// <summary>
        /// DoSet unboxes its argument into _V and returns the same object it was given.
        /// </summary>
        public SProperty_HQPH (VELVIVEX.CLI.Foundation.IAccess inIAccess) : base(inIAccess) { CallDoSet = new VELVIVEX.CLI.Foundation.AccessCallBack(DoSet) ; }
        public object DoSet (object Value) { _V = (HQPH)Value ; return Value ; }
        private readonly VELVIVEX.CLI.Foundation.AccessCallBack CallDoSet ;
        public HQPH V
            { get { return _V ; } set { iAccess.Access(CallDoSet, value) ;} }
        private HQPH _V ;
    }

    // AbSProperty
    [Serializable]
    public abstract class SPropertySetting_HQPH
        : SProperty
    {
        // Construction
        protected SPropertySetting_HQPH (SProperty_HQPH R, String Name)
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
        protected virtual bool Validate (HQPH Source)
        {
            bool OK = false ;
            // Four values pass: zero, Quality, Performance and HiPerformance. With any other value
            // the setters make no change and report nothing.
            if ((0 == (int)Source) ||
                (HQPH.Quality == Source) ||
                (HQPH.Performance == Source) ||
                (HQPH.HiPerformance == Source))
                OK = true ;
            return OK ;
        }

        // Properties
        public virtual HQPH C { get { return _C ; } set { if (Validate(value)) _C = value ; } }
        public virtual HQPH D { get { return _D ; } set { if (Validate(value)) _D = value ; } }
        public virtual HQPH L { get { return _L ; } set { if (Validate(value)) _L = value ; } }
        public virtual HQPH T { get { return _R.V ; } set { if (Validate(value)) _R.V = value ; } }

        // Overridden
        public override bool UnApplied () { return C != T ; }
        /// <summary>
        /// Both state checks compare enum values directly, so a C or D that was never assigned
        /// stays zero and compares equal to a zero T.
        /// </summary>
        public override bool AtDefault () { return D == T ; }

        /// <summary>
        /// The setter reads only the text before the first '=': "2=Text" sets T to 2 if Validate
        /// accepts it. The getter produces the same shape from the current T, so its output parses
        /// back to the same number.
        /// </summary>
        public override string Value
        {
            // Deserialize settings
            set { try { T = (HQPH)(System.Int32.Parse (value.Split ('=')[0])) ; }
                    catch (Exception e) { Services.Exception(e) ; } } 
            
            // Serialize settings
            get { return ((int)T + "=" + T.ToString()) ; }
        }

        // Instance variables.
        private SProperty_HQPH _R;
        private HQPH _C;
        private HQPH _D;
        private HQPH _L;
    }
}
