/*
 * Wraps a ScreenPosition so that writes through W copy into one held object and set the supplied
 * flag. The setting classes bind these holders to their HasChanges or HasUpdated flags.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared
{
    /// <summary>
    /// _ScreenPosition_ contains a ScreenPosition value
    /// </summary>
    [Serializable]
    public sealed class _ScreenPosition_ : _value_
    {
        private ScreenPosition _W;

        public _ScreenPosition_(_boolean_ dirty_)
            : base(dirty_)
        {
            // The flag is read back from the base after construction. A missing flag is reported
            // through Services.ReportNullArgumentAndThrowException.
            if (dirty == null)
            {
                Services.ReportNullArgumentAndThrowException("dirty");
            }
            _W = new ScreenPosition();
        }

        public _ScreenPosition_()
            : base((_boolean_)null)
        {
            // With no flag, W writes copy the value but mark nothing.
            _W = new ScreenPosition();
        }

        public _ScreenPosition_(_ScreenPosition_ old_)
            : base(old_)
        {
            _W = new ScreenPosition(old_.W);
        }

        public ScreenPosition W
        {
            get { return (_W); }
            set
            {
                // Copies in place and then sets the flag to true, even when the new value equals
                // the old one.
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

        public static bool TryParse(string s_, out ScreenPosition result_)
        {
            return (ScreenPosition.TryParse(s_, out result_));
        }

    }
}
