/*
 * Holds an integer speed setting whose allowed values depend on a companion range value. It also
 * carries a support value and a PRIRETIASmartService value, each in its own Secured holder. The
 * new-name constructor creates these holders and passes them out to the caller. The cousin
 * constructor takes the cousin's holders, and the copy constructor builds new holders from the old
 * ones. Validate reads the range holder, so the range has to be written before speed values are
 * checked.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
    [Serializable]
    public sealed class AGPSpeed_Control : Writeable<System.Int32, Value_int>
    {
        private Secured<System.Int32, Value_int> _agpRange;
        private Secured<System.Int32, Value_int> _agpSupport;
        private Secured<System.Int32, Value_int> _priretiaSmartService;

        /// <summary>
        /// Read-only on the control. Its value is written only through the holder handed out at
        /// construction.
        /// </summary>
        public System.Int32 AGPRange
        {
            get
            {
                return _agpRange.Value.Value;
            }
        }

        public System.Int32 AGPSupport
        {
            get
            {
                return _agpSupport.Value.Value;
            }
        }

        /// <summary>
        /// Unlike the range and support values, this one can also be set through the control, by
        /// calling SetValue on its holder.
        /// </summary>
        public System.Int32 PRIRETIASmartService
        {
            get
            {
                return _priretiaSmartService.Value.Value;
            }
            set
            {
                _priretiaSmartService.SetValue(value);
            }
        }

        public AGPSpeed_Control(String name, Tracking hasChanges, Tracking hasUpdated, out Secured<System.Int32, Value_int> currentValue, out Secured<System.Int32, Value_int> defaultValue, out Secured<System.Int32, Value_int> agpRange, out Secured<System.Int32, Value_int> agpSupport, out Secured<System.Int32, Value_int> priretiaSmartService)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
            _agpRange = agpRange = new Secured<System.Int32, Value_int>();
            _agpSupport = agpSupport = new Secured<System.Int32, Value_int>();
            _priretiaSmartService = priretiaSmartService = new Secured<System.Int32, Value_int>();
        }

        /// <summary>
        /// Reuses the cousin's three holders instead of constructing new ones, and passes them back
        /// through the out parameters.
        /// </summary>
        public AGPSpeed_Control(AGPSpeed_Control cousin, out Secured<System.Int32, Value_int> currentValue, out Secured<System.Int32, Value_int> defaultValue, out Secured<System.Int32, Value_int> agpRange, out Secured<System.Int32, Value_int> agpSupport, out Secured<System.Int32, Value_int> priretiaSmartService)
            : base(cousin, out currentValue, out defaultValue)
        {
            _agpRange = agpRange = cousin._agpRange;
            _agpSupport = agpSupport = cousin._agpSupport;
            _priretiaSmartService = priretiaSmartService = cousin._priretiaSmartService;
        }

        public AGPSpeed_Control(AGPSpeed_Control old)
            : base(old)
        {
            _agpRange = new Secured<System.Int32, Value_int>(old._agpRange);
            _agpSupport = new Secured<System.Int32, Value_int>(old._agpSupport);
            _priretiaSmartService = new Secured<System.Int32, Value_int>(old._priretiaSmartService);
        }

        /// <summary>
        /// Accepts a speed only when it is non-negative and within the limit for the current range:
        /// 4 allows 0 to 8, 3 allows 0 to 4, and 2 allows 0 to 2. For example, with range 3 a speed
        /// of 4 passes and 5 fails. Any other range value, such as 0 or 1, rejects every speed.
        /// </summary>
        protected override Boolean Validate(System.Int32 source)
        {
            Boolean result = false;

            // Negative speeds fail before the range is consulted.
            if (source >= 0)
            {
                switch (_agpRange.Value.Value)
                {
                    case 4: { if (source <= 8) { result = true; } }; break;
                    case 3: { if (source <= 4) { result = true; } }; break;
                    case 2: { if (source <= 2) { result = true; } }; break;
                    default: break;
                }
            }

            return result;
        }
    }
}
