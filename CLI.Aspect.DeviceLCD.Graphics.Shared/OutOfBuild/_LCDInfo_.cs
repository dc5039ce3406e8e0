/*
 * Wraps an LCDInfo with an optional dirty flag that W's setter sets whenever a different value is
 * copied in.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  [Serializable]
  public sealed class _LCDInfo_ : _value_
  {
    public _LCDInfo_(_boolean_ dirty_)
      : base(dirty_)
    {
      // The flag-taking constructor refuses a null flag by reporting it through the log services;
      // the parameterless one is the way to build an unflagged wrapper.
      if (null == dirty)
      {
        LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
      }
      _W = new LCDInfo();
    }

    public _LCDInfo_()
      : base(null)
    {
      _W = new LCDInfo();
    }

    public _LCDInfo_(_LCDInfo_ old_)
      : base(old_)
    {
      // The copy gets its own LCDInfo built from the old value, so later writes don't reach the
      // original.
      _W = new LCDInfo(old_.W);
    }

    public LCDInfo W
    {
      get
      {
        return _W;
      }
      set
      {
        if (!_W.Equals(value))
        {
          _W.CloneInfo(value);

          if (null != dirty)
          {
            dirty.W = true;
          }
        }
      }
    }

    public sealed override string ToString()
    {
      return W.ToString();
    }

    public static bool TryParse(string s_, out LCDInfo result_)
    {
      return LCDInfo.TryParse(s_, out result_);
    }

    #region Private Area

    private LCDInfo _W;

    #endregion Private Area
  }
}
