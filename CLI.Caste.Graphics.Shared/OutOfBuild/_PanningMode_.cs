/*
 * Holds one PanningMode value that starts as Enabled and can hold only Enabled, Disabled or Null.
 * When the value really changes, the wrapper sets an optional shared _boolean_ flag. TryParse
 * turns text, optionally prefixed by a name and '=', into a PanningMode without throwing.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    using LOG.Foundation;

    using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
    using VELVIVEX.CLI.Foundation;

    [Serializable]
    public sealed class _PanningMode_ : _value_
    {
        #region Constructors

        private PanningMode _W = PanningMode.Enabled;

        /// <summary>
        /// A null dirty flag is reported through Services.ReportNullArgumentAndThrowException. The
        /// parameterless constructor is the one that passes null.
        /// </summary>
        public _PanningMode_(_boolean_ dirty)
            : base(dirty)
        {
            if (dirty == null)
                Services.ReportNullArgumentAndThrowException("dirty");
        }
        
        public _PanningMode_()
            : base((_boolean_)null)
        {
        }

        public _PanningMode_(_PanningMode_ old)
            : base(old)
        {
            this._W = old._W;
        }
        #endregion

        public PanningMode W
        {
            get { return this._W; }
            set 
            {
                // Values outside the three cases fall out of the switch, leaving _W and the flag
                // unchanged.
                switch (value)
                {
                    case PanningMode.Enabled:
                    case PanningMode.Disabled:
                    case PanningMode.Null:
                        {
                            if (_W != value)
                            {
                                this._W = value; 
                                // The flag is only ever set to true here, never cleared.
                                if (this.dirty != null)
                                    this.dirty.W = true;
                            }
                            break;
                        }
                }
            }
        }

        public override sealed string ToString()
        {
            return this.W.ToString();
        }

        public static bool TryParse(string s_, out PanningMode result_)
        {
            // result_ is Enabled on failure too, so callers must check the return value.
            result_ = PanningMode.Enabled;
            try
            {
                var found = false;
                var search = PanningMode.Enabled;
                // Everything up to the first '=' is dropped. A null s_ throws here, and the catch
                // turns that into false.
                var index = s_.IndexOf('=');
                if (index >= 0)
                    s_ = s_.Substring(index + 1);

                if (String.Compare(PanningMode.Enabled.ToString(), s_, true) == 0)
                {
                    found = true;
                    search = PanningMode.Enabled;
                }
                if (String.Compare(PanningMode.Disabled.ToString(), s_, true) == 0)
                {
                    found = true;
                    search = PanningMode.Disabled;
                }
                if (String.Compare(PanningMode.Null.ToString(), s_, true) == 0)
                {
                    found = true;
                    search = PanningMode.Null;
                }
                if (found)
                {
                    result_ = search;
                    return true;
                }
            }
            catch
            {
            }
            return false;
        }

    }
}
