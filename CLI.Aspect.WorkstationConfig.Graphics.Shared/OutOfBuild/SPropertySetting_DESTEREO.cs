/*
 * Base for a property whose values are DESTEREO stereo states held in four _DESTEREO_ objects:
 * Current reads _C, Default reads _D, Target reads and writes _T, and Local reads and writes _L.
 * Writes to Target and Local pass through Validate, which allows Disable and the three EnableQuad
 * states. Value and Tvalue parse text through _DESTEREO_.TryParse before assigning Target.
 * UnApplied reports Target differing from Current, and AtDefault reports Target matching Default.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public abstract class SPropertySetting_DESTEREO : SProperty
    {
        private _DESTEREO_ _C;
        private _DESTEREO_ _D;
        private _DESTEREO_ _T;
        /// <summary>
        /// _L gets no dirty object and no constructor replaces it, so Local starts at Disable
        /// everywhere and is neither copied nor shared.
        /// </summary>
        private _DESTEREO_ _L = new _DESTEREO_();
        /// <summary>
        /// hasUpdated is attached to _C and _D, and hasChanges to _T. The out parameters hand _C
        /// and _D to the caller, whose later state changes through them then reach hasUpdated.
        /// </summary>
        protected SPropertySetting_DESTEREO(out _DESTEREO_ C, out _DESTEREO_ D, _boolean_ hasChanges, _boolean_ hasUpdated, String name)
            : base(name, hasChanges, hasUpdated)
        {
            _C = new _DESTEREO_(hasUpdated);
            C = _C;
            _D = new _DESTEREO_(hasUpdated);
            D = _D;
            _T = new _DESTEREO_(hasChanges);
        }
        /// <summary>
        /// Uses the very same _C, _D and _T objects as the cousin, so both properties see the same
        /// Current, Default and Target.
        /// </summary>
        protected SPropertySetting_DESTEREO(out _DESTEREO_ C, out _DESTEREO_ D, SPropertySetting_DESTEREO cousin)
            : base(cousin, true)
        {
            _C = cousin._C;
            C = _C;
            _D = cousin._D;
            D = _D;
            _T = cousin._T;
        }
        protected SPropertySetting_DESTEREO(SPropertySetting_DESTEREO old)
            : base(old, false)
        {
            _C = new _DESTEREO_(old._C);
            _D = new _DESTEREO_(old._D);
            _T = new _DESTEREO_(old._T);
        }
        /// <summary>
        /// Any other value, such as an integer cast to DESTEREO, makes the Local and Target setters
        /// ignore the assignment.
        /// </summary>
        protected bool Validate(DESTEREO Source)
        {
            bool OK = false;
            if (DESTEREO.Disable == Source
             || DESTEREO.EnableQuadStereoOnly == Source
             || DESTEREO.EnableQuadStereoSync == Source
             || DESTEREO.EnableQuadAutoStereo == Source)
            {
                OK = true; ;
            }
            return OK;
        }

        public DESTEREO Current
        {
            get
            {
                return _C.State;
            }
        }
        public DESTEREO Default
        {
            get
            {
                return _D.State;
            }
        }
        public DESTEREO Local
        {
            get
            {
                return _L.State;
            }
            set
            {
                if (Validate(value))
                {
                    _L.State = value;
                }
            }
        }
        public DESTEREO Target
        {
            get
            {
                return _T.State;
            }
            set
            {
                if (Validate(value))
                {
                    _T.State = value;
                }
            }
        }
        public sealed override bool UnApplied()
        {
            return !(((Current == Target)));
        }
        public override bool AtDefault()
        {
            return (Default == Target);
        }

        public sealed override String Value
        {
            get
            {
                return Tvalue;
            }
            // Accepts "name=value" text; for example, "Stereo=EnableQuadAutoStereo" sets Target to
            // EnableQuadAutoStereo, while unparsable text leaves Target as it was.
            set
            {
                DESTEREO e;
                if (_DESTEREO_.TryParse(value, out e))
                {
                    Target = e;
                }
            }
        }
        public sealed override String Cvalue
        {
            get
            {
                return _C.ToString();
            }
        }
        public sealed override String Dvalue
        {
            get
            {
                return _D.ToString();
            }
        }
        public sealed override String Lvalue
        {
            get
            {
                return _L.ToString();
            }
        }
        public sealed override String Tvalue
        {
            get
            {
                return _T.ToString();
            }
            set
            {
                DESTEREO e;
                if (_DESTEREO_.TryParse(value, out e))
                {
                    Target = e;
                }
            }
        }
    }
}
