/*
 * Holds an ASIC type that only accepts Desktop or Mobile. Changes through W raise an optional
 * dirty flag. TryParse reads either name from plain or "key=value" text.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared
{
    [Serializable]
    public sealed class _AsicType_ : _value_
    {
        private ASICTYPE _W;


        public _AsicType_(_boolean_ dirty)
            : base(dirty)
        {
            // This overload requires a flag; the parameterless constructor passes null to build a
            // value without one.
            if (null == dirty)
                Services.ReportNullArgumentAndThrowException("dirty");

            return;
        }


        public _AsicType_()
            : base((_boolean_)null)
        {
            return;
        }


        public _AsicType_(_AsicType_ old)
            : base(old)
        {
            // Copies the field directly, bypassing W's setter, so copying never raises the dirty
            // flag.
            _W = old._W;
            return;
        }


        public ASICTYPE W
        {
            set
            {
                // Assigning the current value returns early, so dirty stays unchanged.
                if (value == _W)
                    return;

                // Any other enum value is silently ignored and leaves _W as it was.
                if (ASICTYPE.Desktop == value || ASICTYPE.Mobile == value)
                {
                    _W = value;

                    // dirty may be null, so the flag is raised only when one exists.
                    if (null != dirty)
                        dirty.W = true;
                }

                return;
            }
            get { return _W; }
        }


        public override string ToString()
        {
            return W.ToString();
        }


        public static bool TryParse(string s_, out ASICTYPE result_)
        {
            // result_ is Desktop even on failure, so callers must check the return value.
            result_ = ASICTYPE.Desktop;

            var success = false;
            var result = ASICTYPE.Desktop;

            // Drops everything up to the first '='; "asic=Mobile" becomes "Mobile". A null s_
            // throws here.
            var index = s_.IndexOf('=');
            if (index >= 0)
                s_ = s_.Substring(index + 1);

            // Case is ignored but the whole remainder must match, so "mobile" parses while "
            // Mobile" fails.
            if (0 == string.Compare(ASICTYPE.Desktop.ToString(), s_, true))
            {
                success = true;
                result = ASICTYPE.Desktop;
            }
            if (0 == string.Compare(ASICTYPE.Mobile.ToString(), s_, true))
            {
                success = true;
                result = ASICTYPE.Mobile;
            }

            if (success)
            {
                result_ = result;
                return true;
            }

            return false;
        }
    }
}
