/*
 * Holds a ScreenSize whose W setter copies the incoming fields into the held object and then, if a
 * flag exists, sets that flag to true. This lets a setting record that its value was written.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// _ScreenSize_ contains a ScreenSize
    /// </summary>
    [Serializable]
    public sealed class _ScreenSize_ : _value_
    {
        private ScreenSize _W;

        public _ScreenSize_(_boolean_ dirty_)
            : base(dirty_)
        {
            // The check reads the base's dirty member once base(dirty_) has stored it; null is
            // reported through Services.ReportNullArgumentAndThrowException.
            if (dirty == null)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new ScreenSize();
        }

        public _ScreenSize_()
            : base((_boolean_)null)
        {
            _W = new ScreenSize();
        }

        public _ScreenSize_(_ScreenSize_ old_)
            : base(old_)
        {
            // Deep-copies the held size, so the two holders no longer share it.
            _W = new ScreenSize(old_.W);
        }

        public ScreenSize W
        {
            get { return (_W); }
            set
            {
                // Updates the existing object, so earlier references see the change; direct edits
                // to that object skip the flag.
                _W.CloneInfo(value);
                if (dirty != null)
                {
                    dirty.W = true;
                }
            }
        }

        public sealed override string ToString()
        {
            return (W.ToString());
        }

        public static bool TryParse(string s_, out ScreenSize result_)
        {
            return (ScreenSize.TryParse(s_, out result_));
        }

    }
}
