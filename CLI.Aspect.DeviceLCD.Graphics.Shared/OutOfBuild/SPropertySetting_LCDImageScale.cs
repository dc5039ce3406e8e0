/*
 * Holds one image-scale setting as four values: Current and Default as read back, Requested as
 * asked for, and a separate Client copy. Current and Default sit in wrappers built with the base's
 * HasUpdated flag and Requested in one built with HasChanges, so writing a different value through
 * a wrapper sets that flag. Setters and string parsing pass through Validate, which rejects scale
 * modes outside the three enum members.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared
{
  // Abstract - class
  //
  [Serializable]
  public abstract class SPropertySetting_LCDImageScale : SProperty
  {
    public SPropertySetting_LCDImageScale(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, hasChanges_, hasUpdated_)
    {
      // The wrappers are handed out through Current_ and Default_ so the owner can store read
      // values into them; the Requested wrapper stays private and only changes through the
      // Requested setter.
      _Current = new _LCDImageScale_(HasUpdated);
      Current_ = _Current;
      _Default = new _LCDImageScale_(HasUpdated);
      Default_ = _Default;
      _Requested = new _LCDImageScale_(HasChanges);
      _Client = new LCDImageScale();
    }

    public SPropertySetting_LCDImageScale(out _LCDImageScale_ Current_, out _LCDImageScale_ Default_, SPropertySetting_LCDImageScale cousin_)
      : base(cousin_, true)
    {
      // Current, Default and Requested are the cousin's own wrapper objects, not copies, so both
      // settings see each other's writes; Client is never shared.
      _Current = cousin_._Current;
      Current_ = _Current;
      _Default = cousin_._Default;
      Default_ = _Default;
      _Requested = cousin_._Requested;
      _Client = new LCDImageScale();
    }

    public SPropertySetting_LCDImageScale(SPropertySetting_LCDImageScale old_)
      : base(old_, false)
    {
      // Each wrapper is rebuilt from the old one, so later writes to either object don't reach the
      // other.
      _Current = new _LCDImageScale_(old_._Current);
      _Default = new _LCDImageScale_(old_._Default);
      _Requested = new _LCDImageScale_(old_._Requested);
      _Client = new LCDImageScale();
    }

    #region Private area

    private _LCDImageScale_ _Current;
    private _LCDImageScale_ _Default;
    private LCDImageScale _Client;
    private _LCDImageScale_ _Requested;

    /// <summary>
    /// Accepts only UseCenterTiming, ScaleFullPanelSize and ScaleMaintainAspectRatio; a value cast
    /// from another integer, such as (LCDIMAGESCALE)3, falls to default and is rejected.
    /// </summary>
    private bool Validate(LCDImageScale Source)
    {
      bool _v = false;

      switch (Source.CurrentImageScale)
      {
        case (LCDIMAGESCALE.ScaleFullPanelSize):
        case (LCDIMAGESCALE.ScaleMaintainAspectRatio):
        case (LCDIMAGESCALE.UseCenterTiming):
          _v = true;
          break;
        default:
          _v = false;
          break;
      }

      return _v;
    }

    #endregion Private area

    // Exposing 'public virtual' property to allow derived classes
    // to have their own validation.
    //
    #region _LCDImageScale_ Properties

    public virtual LCDImageScale Current
    {
      get
      {
        return _Current.W;
      }
    }

    public virtual LCDImageScale Default
    {
      get
      {
        return _Default.W;
      }
    }

    public virtual LCDImageScale Client
    {
      get
      {
        return _Client;
      }
      set
      {
        // A rejected value is dropped without any error and the old client value stays; an
        // accepted one is copied into the existing object, so references to Client stay valid.
        if (Validate(value))
        {
          _Client.CloneInfo(value);
        }
      }
    }

    public virtual LCDImageScale Requested
    {
      get
      {
        return _Requested.W;
      }
      set
      {
        if (Validate(value))
        {
          // The wrapper copies the value and sets the flag it was built with only if the value
          // differs from the stored one.
          _Requested.W = value;
        }
      }
    }

    #endregion _LCDImageScale_ Properties

    #region SProperty Overrides
    public override bool UnApplied()
    {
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
        LCDImageScale temp;
        // Text that fails to parse leaves Requested unchanged; parsed text still goes through the
        // Requested setter and its validation.
        if (_LCDImageScale_.TryParse(value, out temp))
        {
          Requested = temp;
        }
      }
    }

    public override string Value
    {
      get
      {
        return RequestedValue.ToString();
      }
      set
      {
        LCDImageScale temp;
        if (_LCDImageScale_.TryParse(value, out temp))
        {
          Requested = temp;
        }
      }
    }
    #endregion SProperty Overrides
  }
}
