/*
 * Mutable on/off value holder that only stores Off or On, marks the inherited dirty flag, when
 * present, on each accepted write, and converts to and from text.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public sealed class _OffOn_ : _value_
  {
    private OffOn _W;

    public
      _OffOn_(_boolean_ dirty_)
      : base(dirty_)
    {
      // The flag is required here; the parameterless constructor is the way to build a holder
      // without one.
      if (null == dirty_)
        Services.ReportNullArgumentAndThrowException("dirty");
    }

    public
      _OffOn_()
      : base((_boolean_)null)
    {
    }

    public
      _OffOn_(_OffOn_ old_)
      : base(old_)
    {
      _W = old_._W;
    }

    public
      OffOn W
    {
      get { return (_W); }
      set
      {
        if (OffOn.Off == value || OffOn.On == value)
        {
          _W = value;
          if (null != dirty)
            dirty.W = true;
        }
      }
    }

    public sealed override string ToString()
    {
      string returnValue;

      if (OffOn.On != this.W)
        returnValue = "Off";
      else
        returnValue = "On";

      return returnValue;
    }

    public static bool TryParse(string s_, out OffOn result_)
    {
      result_ = OffOn.Off;

      // A null s_ throws at IndexOf and, like any exception here, ends in a false result.
      try
      {
        bool xsuccess = false;
        OffOn xresult = OffOn.Off;

        int location = s_.IndexOf('=');
        if (0 <= location)
        {
          // Keeps only the text after the first '=', so "FastWrite=on" is compared as "on".
          s_ = s_.Substring(location + 1);
        }

        if (0 == string.Compare(string.Empty + OffOn.Off, s_, true))
        {
          xsuccess = true;
          xresult = OffOn.Off;
        }

        if (0 == string.Compare(string.Empty + OffOn.On, s_, true))
        {
          xsuccess = true;
          xresult = OffOn.On;
        }

        if (xsuccess)
        {
          result_ = xresult;
          return (true);
        }
      }
      catch
      {
        ;
      }

      return (false);
    }

    public void FromString(string s_)
    {
      // An exact lowercase match to "on" gives On; any other text gives Off, and a null s_ throws.
      this.W = (s_.ToLower() == "on") ? OffOn.On : OffOn.Off;
    }
  } // _OffOn_
} // CLI.Aspect.SmartGart.Graphics.Shared
