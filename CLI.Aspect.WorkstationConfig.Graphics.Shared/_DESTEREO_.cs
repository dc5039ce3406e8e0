/*
 * Holds one DESTEREO state, starting at Disable, and reports real changes to an optional dirty
 * object. The State setter accepts only the four named states and touches the dirty object only
 * when the stored value changes. TryParse maps text, optionally prefixed by a key and '=', onto
 * one of those states.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public sealed class _DESTEREO_ : _value_
    {
        private DESTEREO _W = DESTEREO.Disable;
        public _DESTEREO_(_boolean_ dirty)
            : base(dirty)
        {
            if (null == dirty)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
        }
        /// <summary>
        /// The cast makes the null match the base constructor that takes a _boolean_. A value built
        /// here has no dirty object, whereas the other constructor rejects null.
        /// </summary>
        public _DESTEREO_()
            : base((_boolean_)null)
        { }
        public _DESTEREO_(_DESTEREO_ old)
            : base(old)
        {
            _W = old._W;
        }
        public DESTEREO State
        {
            get
            {
                return _W;
            }
            set
            {
                if (DESTEREO.Disable == value
                 || DESTEREO.EnableQuadStereoOnly == value
                 || DESTEREO.EnableQuadStereoSync == value
                 || DESTEREO.EnableQuadAutoStereo == value)
                {
                    // Assigning the state already held does nothing, so the dirty object is
                    // touched only on a real change.
                    if (_W != value)
                    {
                        _W = value;
                        if (null != dirty)
                        {
                            dirty.W = true;
                        }
                    }
                }
            }
        }
        public sealed override string ToString()
        {
            return State.ToString();
        }
        public static bool TryParse(string s, out DESTEREO result)
        {
            result = DESTEREO.Disable;
            try
            {
                bool OK = false;
                DESTEREO e = DESTEREO.Disable;
                // Everything up to and including the first '=' is dropped, and the rest is
                // compared case-insensitively with each name; "Stereo=enablequadstereosync" yields
                // EnableQuadStereoSync and true. Unknown text yields false, and a null string
                // throws, is caught and also yields false, with result left at Disable in both
                // cases.
                int equal = s.IndexOf('=');
                if (equal >= 0)
                {
                    s = s.Substring(equal + 1);
                }
                if (String.Compare(DESTEREO.Disable.ToString(), s, true) == 0)
                {
                    OK = true; ;
                    e = DESTEREO.Disable;
                }
                if (String.Compare(DESTEREO.EnableQuadStereoOnly.ToString(), s, true) == 0)
                {
                    OK = true;
                    e = DESTEREO.EnableQuadStereoOnly;
                }
                if (String.Compare(DESTEREO.EnableQuadStereoSync.ToString(), s, true) == 0)
                {
                    OK = true;
                    e = DESTEREO.EnableQuadStereoSync;
                }
                if (String.Compare(DESTEREO.EnableQuadAutoStereo.ToString(), s, true) == 0)
                {
                    OK = true;
                    e = DESTEREO.EnableQuadAutoStereo;
                }
                if (OK)
                {
                    result = e;
                    return true;
                }
            }
            catch { }
            return false;
        }
    }
}
