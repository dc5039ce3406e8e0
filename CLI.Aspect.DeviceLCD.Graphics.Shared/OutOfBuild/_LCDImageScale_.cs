/*
 * Wraps an LCDImageScale together with an optional dirty flag, and sets that flag whenever a
 * different value is written through W.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  [Serializable]
  public sealed class _LCDImageScale_ : _value_
  {
    public _LCDImageScale_(_boolean_ dirty_)
      : base(dirty_)
    {
      if (null == dirty)
      {
        LOG.Foundation.Services.ReportNullArgumentAndThrowException("dirty");
      }
      _W = new LCDImageScale();
    }

    /// <summary>
    /// Without a flag, writes through W still copy the value but mark nothing.
    /// </summary>
    public _LCDImageScale_()
      : base(null)
    {
      _W = new LCDImageScale();
    }

    public _LCDImageScale_(_LCDImageScale_ old_)
      : base(old_)
    {
      _W = new LCDImageScale(old_.W);
    }

    public LCDImageScale W
    {
      get
      {
        return _W;
      }
      set
      {
        // The value is copied into the held object rather than replacing it, so callers holding W
        // keep seeing current contents; an equal value leaves the flag untouched.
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

    public static bool TryParse(string s_, out LCDImageScale result_)
    {
      return LCDImageScale.TryParse(s_, out result_);
    }

    #region Private Area

    private LCDImageScale _W;

    #endregion Private Area
  }
}
