/*
 * Holds one Disable/Enable state and reports real changes to an optional dirty object given at
 * construction. The State setter accepts only the two named values and touches the dirty object
 * only when the stored value actually changes. TryParse turns text, with or without a "key="
 * prefix, into a state for callers that set values from strings.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WorkstationConfig.Graphics.Shared
{
    [Serializable]
    public sealed class DisableEnableValue : _value_
    {
        /// <summary>
        /// Starts at Disable, so every constructor except the copy constructor yields Disable.
        /// </summary>
        private DisableEnableState _W = DisableEnableState.Disable;
        public DisableEnableValue(_boolean_ dirty)
            : base(dirty)
        {
            if (null == dirty)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
        }
        /// <summary>
        /// Passes null to the base, so a value made this way has no dirty object to update when its
        /// state changes; the other public constructor rejects null instead.
        /// </summary>
        public DisableEnableValue()
            : base(null)
        { }
        public DisableEnableValue(DisableEnableValue old)
            : base(old)
        {
            _W = old._W;
        }
        public DisableEnableState State
        {
            get
            {
                return _W;
            }
            set
            {
                // Other numbers cast to the enum are ignored silently, and assigning the state
                // already held changes nothing.
                if (DisableEnableState.Disable == value
                 || DisableEnableState.Enable == value)
                {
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
        public static bool TryParse(string s, out DisableEnableState result)
        {
            result = DisableEnableState.Disable;
            try
            {
                bool OK = false;
                DisableEnableState e = DisableEnableState.Disable;
                // Only text after the first '=' is compared, so "Mode=enable" matches Enable
                // case-insensitively and returns true. A null string throws inside the try, is
                // caught, and yields false with result left at Disable.
                int equal = s.IndexOf('=');
                if (equal >= 0)
                {
                    s = s.Substring(equal + 1);
                }
                if (String.Compare(DisableEnableState.Disable.ToString(), s, true) == 0)
                {
                    OK = true; ;
                    e = DisableEnableState.Disable;
                }
                if (String.Compare(DisableEnableState.Enable.ToString(), s, true) == 0)
                {
                    OK = true;
                    e = DisableEnableState.Enable;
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
