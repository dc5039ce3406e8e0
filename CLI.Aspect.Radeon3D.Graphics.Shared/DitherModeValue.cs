/*
 * Holds a dither mode restricted to Ordered or ErrorDiffusion, marks an optional dirty flag on
 * real changes, and parses the mode from text.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  using System;
  using Foundation; 
  using LOG.Foundation;
  using DitherMode = EO;

  [Serializable]
  public sealed class DitherModeValue : _value_
  {
    /// <summary>
    /// Starts at Ordered, so a new instance and a failed parse both yield Ordered.
    /// </summary>
    private DitherMode _W = DitherMode.Ordered;

    public DitherModeValue(_boolean_ dirty) : base(dirty)
    {
      if (dirty == null)
      {
        Services.ReportNullArgumentAndThrowException("dirty");
      }
    }

    /// <summary>
    /// Without a flag, changes go unreported.
    /// </summary>
    public DitherModeValue() : base((_boolean_)null)
    {
    }

    public DitherModeValue(DitherModeValue old)
    : base(old)
    {
      _W = old._W;
    }

    public DitherMode Order
    {
      get
      {
        return _W;
      }
      set
      {
        // Other values are ignored, and reassigning the current mode leaves the flag unset.
        if ((value == DitherMode.Ordered) || (value == DitherMode.ErrorDiffusion))
        {
          if (_W != value)
          {
            _W = value;
            if (dirty != null)
            {
              dirty.W = true;
            }
          }
        }
      }
    }

    public sealed override string ToString()
    {
      return Order.ToString();
    }

    public static bool TryParse(string s, out DitherMode result)
    {
      result = DitherMode.Ordered;
      try
      {
        bool done = false;
        DitherMode value = DitherMode.Ordered;

        // Everything up to and including the first '=' is dropped, so "Dither=ordered" matches
        // Ordered, while "a=b=c" keeps "b=c" and fails.
        int i = s.IndexOf('=');
        if (i >= 0)
        {
          s = s.Substring(i + 1);
        }


        if (0 == String.Compare(DitherMode.Ordered.ToString(), s, true))
        {
          done = true;
          value = DitherMode.Ordered;
        }
        if (0 == String.Compare(DitherMode.ErrorDiffusion.ToString(), s, true))
        {
          done = true;
          value = DitherMode.ErrorDiffusion;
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
