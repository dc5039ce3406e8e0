/*
 * Holds one LCD info setting as Current and Default values read back, a Requested value and a
 * separate Client copy. Current and Default live in wrappers built with the base's HasUpdated flag
 * and Requested in one built with HasChanges, so a differing write through a wrapper sets that
 * flag. The three constructors create fresh wrappers, share a cousin's wrappers, or deep-copy an
 * old instance.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  // Abstract - class
  //
  [Serializable]
  public abstract class SPropertySetting_LCDInfo : SProperty
  {
    public SPropertySetting_LCDInfo(out _LCDInfo_ Current_, out _LCDInfo_ Default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, hasChanges_, hasUpdated_)
    {
      // Current_ and Default_ hand the owner the very wrapper objects this setting reads, so
      // values stored into them show up in Current and Default.
      _Current = new _LCDInfo_(HasUpdated);
      Current_ = _Current;
      _Default = new _LCDInfo_(HasUpdated);
      Default_ = _Default;
      _Requested = new _LCDInfo_(HasChanges);
      _Client = new LCDInfo();
    }

    public SPropertySetting_LCDInfo(out _LCDInfo_ Current_, out _LCDInfo_ Default_, SPropertySetting_LCDInfo cousin_)
      : base(cousin_, true)
    {
      // The cousin's wrappers are shared by reference, so both settings stay in step; only Client
      // is new.
      _Current = cousin_._Current;
      Current_ = _Current;
      _Default = cousin_._Default;
      Default_ = _Default;
      _Requested = cousin_._Requested;
      _Client = new LCDInfo();
    }

    public SPropertySetting_LCDInfo(SPropertySetting_LCDInfo old_)
      : base(old_, false)
    {
      _Current = new _LCDInfo_(old_._Current);
      _Default = new _LCDInfo_(old_._Default);
      _Requested = new _LCDInfo_(old_._Requested);
      _Client = new LCDInfo();
    }

    #region Private area

    private _LCDInfo_ _Current;
    private _LCDInfo_ _Default;
    private LCDInfo _Client;
    private _LCDInfo_ _Requested;

    /// <summary>
    /// Every value passes, so the Client and Requested setters, and through them RequestedValue and
    /// Value, accept any LCDInfo that parses.
    /// </summary>
    private bool Validate(LCDInfo Source)
    {
      // no check required, this is a composite structure
      //
      bool _v = true;
      return _v;
    }

    #endregion Private area

    // Exposing 'public virtual' property to allow derived classes
    // to have their own validation.
    //
    #region _LCDInfo_ Properties

    public virtual LCDInfo Current
    {
      get
      {
        return _Current.W;
      }
    }

    public virtual LCDInfo Default
    {
      get
      {
        return _Default.W;
      }
    }

    public virtual LCDInfo Client
    {
      get
      {
        return _Client;
      }
      set
      {
        if (Validate(value))
        {
          // The value is copied into the existing client object instead of replacing it, so
          // earlier references to Client see the new contents.
          _Client.CloneInfo(value);
        }
      }
    }

    public virtual LCDInfo Requested
    {
      get
      {
        return _Requested.W;
      }
      set
      {
        if (Validate(value))
        {
          _Requested.W = value;
        }
      }
    }

    #endregion _LCDInfo_ Properties

    #region SProperty Overrides
    public override bool UnApplied()
    {
      // Relies on LCDInfo's != operator to tell whether Requested still differs from Current.
      return Current != Requested;
    }

    public override bool AtDefault()
    {
      return Default == Requested;
    }

    public override string CurrentValue
    {
      get
      {
        return Current.ToString();
      }
    }

    public override string DefaultValue
    {
      get
      {
        return Default.ToString();
      }
    }

    public override string ClientValue
    {
      get
      {
        return Client.ToString();
      }
    }

    // We have the different names so the derived classes can
    // handle the RequestedValue and Value differently from each other.
    //
    // For this class they are the same...
    //
    public sealed override string RequestedValue
    {
      get
      {
        return _Requested.ToString();
      }
      set
      {
        LCDInfo temp;
        if (_LCDInfo_.TryParse(value, out temp))
        {
          Requested = temp;
        }
      }
    }

    public override string Value
    {
      get
      {
        // Returns the same text as RequestedValue; Value exists so a derived class can override it
        // while RequestedValue is sealed.
        return RequestedValue.ToString();
      }
      set
      {
        LCDInfo temp;
        if (_LCDInfo_.TryParse(value, out temp))
        {
          Requested = temp;
        }
      }
    }
    #endregion SProperty Overrides
  }
}
