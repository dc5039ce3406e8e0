/*
 * Holds one of three EnableState values in DeeValue, raising a dirty flag when the value actually
 * changes, and builds on it a property setting with current, default, client and requested slots.
 * Text reaches the requested slot through RequestedValue, DeeValue.TryParse and Validate.
 * UnApplied and AtDefault compare that slot with the current and default slots. The derived class
 * receives the current and default objects through out parameters in order to write them.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  using System;
  using Foundation; 
  using LOG.Foundation;
  using EnableState = DEE;

  /// <summary>
  /// Wraps a single EnableState; assignments outside the three accepted states, or equal to the
  /// stored one, change nothing and raise no flag.
  /// </summary>
  [Serializable]
  public sealed class DeeValue : _value_
  {
    private EnableState _W;

    /// <summary>
    /// The flag is required here; a null one is passed to
    /// Services.ReportNullArgumentAndThrowException.
    /// </summary>
    public DeeValue(_boolean_ dirty) : base(dirty)
    {
      if (dirty == null)
      {
        Services.ReportNullArgumentAndThrowException("dirty");
      }
    }

    /// <summary>
    /// Built with no flag, so later changes are stored but reported to nothing.
    /// </summary>
    public DeeValue() : base((_boolean_)null)
    {
    }

    public DeeValue(DeeValue old)
    : base(old)
    {
      _W = old._W;
    }

    public EnableState Mode
    {
      get
      {
        return _W;
      }
      set
      {
        if ((value == EnableState.Disable) || (value == EnableState.Enable) || (value == EnableState.Enable2))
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
      return Mode.ToString();
    }

    public static bool TryParse(string s, out EnableState result)
    {
      result = EnableState.Disable;
      // A null string throws inside the try and ends as false with result Disable.
      try
      {
        bool done = false;
        EnableState value = EnableState.Disable;

        // Only text after the first '=' is compared, so "Mode=enable" becomes "enable" and matches
        // Enable regardless of case.
        int i = s.IndexOf('=');
        if (i >= 0)
        {
          s = s.Substring(i + 1);
        }


        if (0 == String.Compare(EnableState.Disable.ToString(), s, true))
        {
          done = true;
          value = EnableState.Disable;
        }
        if (0 == String.Compare(EnableState.Enable.ToString(), s, true))
        {
          done = true;
          value = EnableState.Enable;
        }
        if (0 == String.Compare(EnableState.Enable2.ToString(), s, true))
        {
          done = true;
          value = EnableState.Enable2;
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

  [Serializable]
  public abstract class SPropertySetting_DEE : SProperty
  {
    private DeeValue _Current;
    private DeeValue _Default;
    private DeeValue _Client = new DeeValue();
    private DeeValue _Requested;

    /// <summary>
    /// Current and default report through HasUpdated and requested through HasChanges; the out
    /// parameters are the derived class's only way to write current and default.
    /// </summary>
    protected SPropertySetting_DEE(out DeeValue current_, out DeeValue default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name)
    : base(name, hasChanges_, hasUpdated_)
    {
      _Current = new DeeValue(HasUpdated);
      current_ = _Current;

      _Default = new DeeValue(HasUpdated);
      default_ = _Default;

      _Requested = new DeeValue(HasChanges);
    }

    /// <summary>
    /// Shares the cousin's current, default and requested objects rather than copying them, so a
    /// write through either setting shows in both; the client slot stays separate.
    /// </summary>
    protected SPropertySetting_DEE(out DeeValue current_, out DeeValue default_, SPropertySetting_DEE cousin_)
    : base(cousin_, true)
    {
      _Current = cousin_._Current;
      current_ = _Current;

      _Default = cousin_._Default;
      default_ = _Default;

      _Requested = cousin_._Requested;
    }

    /// <summary>
    /// Makes independent copies of three slots; the client slot is not copied and starts from a new
    /// DeeValue.
    /// </summary>
    protected SPropertySetting_DEE(SPropertySetting_DEE old)
    : base(old, false)
    {
      _Current = new DeeValue(old._Current);
      _Default = new DeeValue(old._Default);
      _Requested = new DeeValue(old._Requested);
    }

    /// <summary>
    /// Derived classes can override this to narrow the accepted states; Client and Requested drop
    /// rejected values without error.
    /// </summary>
    protected virtual bool Validate(EnableState Source)
    {
      bool done = false;
      if ((Source == EnableState.Disable) || (EnableState.Enable == Source) || (EnableState.Enable2 == Source))
      {
        done = true;
      }
      return done;
    }


    public EnableState Current
    {
      get
      {
        return _Current.Mode;
      }
    }

    public EnableState Default
    {
      get
      {
        return _Default.Mode;
      }
    }

    public EnableState Client
    {
      get
      {
        return _Client.Mode;
      }
      set
      {
        if (Validate(value))
        {
          _Client.Mode = value;
        }
      }
    }

    public EnableState Requested
    {
      get
      {
        return _Requested.Mode;
      }
      set
      {
        if (Validate(value))
        {
          _Requested.Mode = value;
        }
      }
    }

    public sealed override bool UnApplied()
    {
      return (Current != Requested);
    }

    /// <summary>
    /// Compares the requested state, not the current one, with the default.
    /// </summary>
    public override bool AtDefault()
    {
      return Default == Requested;
    }

    public sealed override string Value
    {
      get
      {
        return RequestedValue;
      }
      set
      {
        RequestedValue = value;
      }
    }

    public sealed override string CurrentValue
    {
      get
      {
        return _Current.ToString();
      }
    }

    public sealed override string DefaultValue
    {
      get
      {
        return _Default.ToString();
      }
    }

    public sealed override string ClientValue
    {
      get
      {
        return _Client.ToString();
      }
    }

    public sealed override string RequestedValue
    {
      get
      {
        return _Requested.ToString();
      }
      set
      {
        EnableState temp;
        // Text that does not parse leaves the requested state unchanged.
        if (DeeValue.TryParse(value, out temp))
        {
          Requested = temp;
        }
      }
    }
  }
}
