/*
 * Holds an Off or On toggle, raises an optional dirty flag only when the toggle actually flips,
 * and parses the state from text.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  using System;
  using Foundation; 
  using LOG.Foundation;
  using ToggleState2 = ZF;

  [Serializable]
  public sealed class OnOffValue : _value_
  {
    /// <summary>
    /// Defaults to Off, which is also what TryParse returns on failure.
    /// </summary>
    private ToggleState2 _W = ToggleState2.Off;

    public OnOffValue(_boolean_ dirty) : base(dirty)
    {
      if (dirty == null)
      {
        Services.ReportNullArgumentAndThrowException("dirty");
      }
    }

    /// <summary>
    /// Used with no flag, so toggling this instance marks nothing dirty.
    /// </summary>
    public OnOffValue()
      : base((_boolean_)null)
    {
    }

    public OnOffValue(OnOffValue old)
    : base(old)
    {
      _W = old._W;
    }

    public ToggleState2 Toggle
    {
      get
      {
        return _W;
      }
      set
      {
        // Any other value is ignored without raising the flag.
        if ((value == ToggleState2.Off) || (value == ToggleState2.On))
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
      return Toggle.ToString();
    }

    public static bool TryParse(string s, out ToggleState2 result)
    {
      result = ToggleState2.Off;
      try
      {
        bool done = false;
        ToggleState2 value = ToggleState2.Off;

        // "Fog=ON" reduces to "ON" and, compared ignoring case, yields On; unmatched or null text
        // returns false.
        int i = s.IndexOf('=');
        if (i >= 0)
        {
          s = s.Substring(i + 1);
        }


        if (0 == String.Compare(ToggleState2.Off.ToString(), s, true))
        {
          done = true;
          value = ToggleState2.Off;
        }
        if (0 == String.Compare(ToggleState2.On.ToString(), s, true))
        {
          done = true;
          value = ToggleState2.On;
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
