/*
 * Holds a ZBufferDepth limited to three accepted depths, raises an optional dirty flag when the
 * stored value changes, and parses such a depth from text.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  using System;
  using Foundation;
  using LOG.Foundation;

  [Serializable]
  public sealed class DepthBitsValue : _value_
  {
    /// <summary>
    /// Has no initializer, so it starts at the enum's zero value until the setter or the copy
    /// constructor assigns it.
    /// </summary>
    private ZBufferDepth _W;

    public DepthBitsValue(_boolean_ dirty)
      : base(dirty)
    {
      if (dirty == null)
      {
        Services.ReportNullArgumentAndThrowException("dirty");
      }
    }

    /// <summary>
    /// No flag is attached here, so changes are never reported.
    /// </summary>
    public DepthBitsValue() : base((_boolean_)null)
    {
    }

    public DepthBitsValue(DepthBitsValue old)
    : base(old)
    {
      _W = old._W;
    }

    public ZBufferDepth Depth
    {
      get
      {
        return _W;
      }
      set
      {
        // Values other than the three listed cases match no branch and are dropped without raising
        // the flag.
        switch (value)
        {
          case ZBufferDepth.Disable:
          case ZBufferDepth.Force_16Bit:
          case ZBufferDepth.Force_24Bit:
            if (_W != value)
            {
              _W = value;
              if (dirty != null)
              {
                dirty.W = true;
              }
            }
            break;
        }
      }
    }

    public sealed override string ToString()
    {
      return Depth.ToString();
    }

    public static bool TryParse(string s, out ZBufferDepth result)
    {
      result = ZBufferDepth.Disable;
      try
      {
        bool done = false;
        ZBufferDepth value = ZBufferDepth.Disable;

        // "Depth=force_24bit" is cut to "force_24bit", which matches Force_24Bit
        // case-insensitively; null input is caught and returns false with Disable.
        int i = s.IndexOf('=');
        if (i >= 0)
        {
          s = s.Substring(i + 1);
        }


        if (0 == String.Compare(ZBufferDepth.Disable.ToString(), s, true))
        {
          done = true;
          value = ZBufferDepth.Disable;
        }
        if (0 == String.Compare(ZBufferDepth.Force_16Bit.ToString(), s, true))
        {
          done = true;
          value = ZBufferDepth.Force_16Bit;
        }
        if (0 == String.Compare(ZBufferDepth.Force_24Bit.ToString(), s, true))
        {
          done = true;
          value = ZBufferDepth.Force_24Bit;
        }

        if (done)
        {
          result = value;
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
