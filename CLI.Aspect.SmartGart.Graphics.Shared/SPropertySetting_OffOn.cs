/*
 * Holds one on/off setting as four holders: current and default state, the requested value, and a
 * client value that starts as a copy of the requested one. Current and Default are read-only here
 * and change only through the holders exported by the fresh constructor, while Requested and
 * Client accept only Off or On. UnApplied and AtDefault compare the requested value with current
 * and default. The string properties render the holders as On or Off and parse text back into
 * Requested.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public abstract class SPropertySetting_OffOn : SProperty
  {
    private _OffOn_ _Current;

    private _OffOn_ _Default;

    private _OffOn_ _Requested;

    private _OffOn_
      _Client = new _OffOn_();

    protected
      SPropertySetting_OffOn(
      out _OffOn_ current_, out _OffOn_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, hasChanges_, hasUpdated_)
    {
      this._Current = current_ = new _OffOn_(hasUpdated_);
      this._Default = default_ = new _OffOn_(hasUpdated_);
      this._Requested = new _OffOn_(hasChanges_);
      // A separate holder seeded from Requested's value, so Client and Requested start equal but
      // change independently.
      this._Client = new _OffOn_(_Requested);
    }

    protected
      SPropertySetting_OffOn(out _OffOn_ current_, out _OffOn_ default_, SPropertySetting_OffOn cousin_)
      : base(cousin_, true)
    {
      // The cousin shares these three holders, so changes through either object are visible to
      // both.
      this._Current = current_ = cousin_._Current;
      this._Default = default_ = cousin_._Default;
      this._Requested = cousin_._Requested;
      this._Client = new _OffOn_(_Requested);
    }

    protected
      SPropertySetting_OffOn(SPropertySetting_OffOn old_)
      : base(old_, false)
    {
      this._Current = new _OffOn_(old_._Current);
      this._Default = new _OffOn_(old_._Default);
      this._Requested = new _OffOn_(old_._Requested);
      this._Client = new _OffOn_(_Requested);
    }

    protected virtual bool
      Validate(OffOn source_)
    {
      bool returnValue = false;

      if (OffOn.Off == source_ || OffOn.On == source_)
        returnValue = true;

      return (returnValue);
    }

    public OffOn
      Current
    {
      get { return (this._Current.W); }
    }

    public OffOn
      Default
    {
      get { return (this._Default.W); }
    }

    public OffOn
      Client
    {
      get { return (this._Client.W); }
      set
      {
        // Values other than Off or On are ignored without any error.
        if (Validate(value))
          this._Client.W = value;
      }
    }

    public OffOn
      Requested
    {
      get { return (this._Requested.W); }
      set
      {
        if (Validate(value))
          this._Requested.W = value;
      }
    }

    public sealed override bool
      UnApplied()
    {
      return (!(this.Current == this.Requested));
    }

    public sealed override bool
      AtDefault()
    {
      return (this.Default == this.Requested);
    }

    public sealed override string Value
    {
      get { return (this.RequestedValue); }
      set
      {
        OffOn xvalue;
        // Text that fails to parse leaves Requested unchanged; the RequestedValue setter behaves
        // the same.
        if (_OffOn_.TryParse(value, out xvalue))
          this.Requested = xvalue;
      }
    }

    public sealed override string CurrentValue
    {
      // Concatenation calls _OffOn_.ToString, giving On only for On and Off for anything else.
      get { return (string.Empty + _Current); }
    }

    public sealed override string DefaultValue
    {
      get { return (string.Empty + _Default); }
    }

    public sealed override string ClientValue
    {
      get { return (string.Empty + _Client); }
    }

    public sealed override string RequestedValue
    {
      get { return (string.Empty + _Requested); }
      set
      {
        OffOn xvalue;
        if (_OffOn_.TryParse(value, out xvalue))
          this.Requested = xvalue;
      }
    }
  } // SPropertySetting_OffOn
} // CLI.Aspect.SmartGart.Graphics.Shared
