/*
 * Models display graphics settings as features that each expose one control property. A
 * refresh-rate override value lives in _RefreshRateOverrideInfo_, which filters writes by override
 * type and raises a shared dirty flag only when the stored value really changes. The abstract
 * setting class keeps current, default and requested wrappers plus a separate client value, and
 * compares them to report unapplied or default state. Each feature constructor builds its control,
 * returns the control's current and default wrappers to the caller through out parameters, and
 * registers the control as its single property. The mouse and TV features follow the same pattern
 * on top of a generic boolean setting.
 */
using System;
using System.Collections.Generic;
namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Shared
{
  using LOG=VELVIVEX.LOG.Foundation;
  using CLI = VELVIVEX.CLI.Foundation;
  /// <summary>
  /// Wraps one RefreshRateOverrideInfo. _W is created in every constructor and afterwards only
  /// updated in place through CloneInfo, never reassigned.
  /// </summary>
  [Serializable]
  public sealed class _RefreshRateOverrideInfo_ : CLI._value_
  {
    private RefreshRateOverrideInfo _W;
    //
    public _RefreshRateOverrideInfo_(CLI._boolean_ dirty_)
      : base(dirty_)
    {
      // dirty is the flag the base constructor keeps from dirty_. This overload requires one, so a
      // null flag is reported and an exception thrown; the parameterless overload below is the way
      // to build a wrapper without a flag.
      if (null == (object)dirty)
      { LOG.Services.ReportNullArgumentAndThrowException("dirty"); }
      //
      _W = new RefreshRateOverrideInfo();
    }

    /// <summary>
    /// With no flag, the W setter still stores changes but has nothing to mark.
    /// </summary>
    public _RefreshRateOverrideInfo_()
      : base((CLI._boolean_)null)
    {
      _W = new RefreshRateOverrideInfo();
    }

    /// <summary>
    /// The value goes into a new RefreshRateOverrideInfo built from old_.W, so the copy and old_
    /// hold separate _W objects.
    /// </summary>
    public _RefreshRateOverrideInfo_(_RefreshRateOverrideInfo_ old_)
      : base((CLI._value_)old_)
    {
      _W = new RefreshRateOverrideInfo(old_.W);
    }

    public RefreshRateOverrideInfo W
    {
      get { return _W; }
      set
      {
        // Values whose RefreshRateType is not Disabled, SameAsDesktop or SelectedValue are dropped
        // silently: no copy and no dirty flag.
        if ((RefreshRateOvrType.Disabled != value.RefreshRateType)
          && (RefreshRateOvrType.SameAsDesktop != value.RefreshRateType)
          && (RefreshRateOvrType.SelectedValue != value.RefreshRateType))
        { return; }
        //
        if (!_W.Equals(value))
        {
          // Only a real change is copied and marked. Assigning a value equal to the stored one
          // leaves the dirty flag as it was.
          _W.CloneInfo(value);
          //
          if (null != (object)dirty)
          { dirty.W = true; }
        }
      }
    }

    public sealed override string ToString()
    {
      return W.ToString();
    }

    /// <summary>
    /// Callers in this file ignore the input whenever this returns false.
    /// </summary>
    public static bool TryParse(string s_, out RefreshRateOverrideInfo result_)
    {
      return RefreshRateOverrideInfo.TryParse(s_, out result_);
    }

  }//End of class

  /// <summary>
  /// Current and Default mark the hasUpdated flag when they change, Requested marks hasChanges, and
  /// Client is a bare value with no flag at all.
  /// </summary>
  [Serializable]
  public abstract class SPropertySetting_RefreshRateOverrideInfo : CLI.SProperty
  {
    private _RefreshRateOverrideInfo_ _Current;
    private _RefreshRateOverrideInfo_ _Default;
    //
    private RefreshRateOverrideInfo _Client;
    //
    private _RefreshRateOverrideInfo_ _Requested;

    /// <summary>
    /// The caller gets the current and default wrappers back directly. Its writes skip Validate but
    /// still pass through the wrapper's own type filter.
    /// </summary>
    protected SPropertySetting_RefreshRateOverrideInfo(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(name_, hasChanges_, hasUpdated_)
    {
      _Current = new _RefreshRateOverrideInfo_(hasUpdated_);
      current_ = _Current;
      //
      _Default = new _RefreshRateOverrideInfo_(hasUpdated_);
      default_ = _Default;
      //
      _Requested = new _RefreshRateOverrideInfo_(hasChanges_);
      //
      _Client = new RefreshRateOverrideInfo();
    }

    /// <summary>
    /// Shares the cousin's current, default and requested wrapper instances, so a request made
    /// through either object is seen by both. Only the client value starts fresh.
    /// </summary>
    protected SPropertySetting_RefreshRateOverrideInfo(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, SPropertySetting_RefreshRateOverrideInfo cousin_)
      : base(cousin_, true)
    {
      _Current = cousin_._Current;
      current_ = _Current;
      //
      _Default = cousin_._Default;
      default_ = _Default;
      //
      _Requested = cousin_._Requested;
      //
      _Client = new RefreshRateOverrideInfo();
    }

    /// <summary>
    /// Each wrapper is duplicated, so later changes to old_ are not seen here. The client value is
    /// not copied and starts as a new RefreshRateOverrideInfo.
    /// </summary>
    protected SPropertySetting_RefreshRateOverrideInfo(SPropertySetting_RefreshRateOverrideInfo old_)
      : base(old_, false)
    {
      _Current = new _RefreshRateOverrideInfo_(old_._Current);
      _Default = new _RefreshRateOverrideInfo_(old_._Default);
      _Requested = new _RefreshRateOverrideInfo_(old_._Requested);
      //
      _Client = new RefreshRateOverrideInfo();
    }

    /// <summary>
    /// Accepts the same three override types that the wrapper's W setter allows. A looser override
    /// in a derived class would still be filtered by the wrapper for Requested, but not for Client,
    /// which copies with CloneInfo directly.
    /// </summary>
    protected virtual bool Validate(RefreshRateOverrideInfo Source)
    {
      bool b = false;
      if ((RefreshRateOvrType.Disabled == Source.RefreshRateType)
        || (RefreshRateOvrType.SameAsDesktop == Source.RefreshRateType)
        || (RefreshRateOvrType.SelectedValue == Source.RefreshRateType))
      {
        b = true;
      }
      return b;
    }

    public virtual RefreshRateOverrideInfo Current
    {
      get
      {
        return _Current.W;
      }
    }

    public virtual RefreshRateOverrideInfo Default
    {
      get
      {
        return _Default.W;
      }
    }

    public virtual RefreshRateOverrideInfo Client
    {
      get { return _Client; }
      set
      {
        // Rejected values are dropped silently. A change here never marks hasChanges or
        // hasUpdated.
        if (Validate(value))
        { _Client.CloneInfo(value); }
      }
    }

    public virtual RefreshRateOverrideInfo Requested
    {
      get { return _Requested.W; }
      set
      {
        // After Validate, the wrapper compares the values and sets hasChanges only when they
        // differ.
        if (Validate(value))
        { _Requested.W = value; }
      }
    }

    /// <summary>
    /// True while Requested does not equal Current, that is, while the current wrapper does not yet
    /// reflect the request.
    /// </summary>
    public override bool UnApplied()
    {
      return !Current.Equals(Requested);
    }

    /// <summary>
    /// Compares Requested rather than Current. A pending request for the default value therefore
    /// counts as at default before it is applied.
    /// </summary>
    public override bool AtDefault()
    {
      return Default.Equals(Requested);
    }

    //
    public sealed override string Value
    {
      // Value reads and writes the requested setting as text, the same way RequestedValue does.
      get { return RequestedValue; }
      set
      {
        // Text that fails to parse is ignored and Requested keeps its old value. Parsed text still
        // goes through Validate.
        RefreshRateOverrideInfo result;
        if (_RefreshRateOverrideInfo_.TryParse(value, out result))
        { Requested = result; }
      }
    }
    public sealed override string CurrentValue
    {
      get { return _Current.ToString(); }
    }
    public sealed override string DefaultValue
    {
      get { return _Default.ToString(); }
    }
    public sealed override string ClientValue
    {
      get { return _Client.ToString(); }
    }
    public sealed override string RequestedValue
    {
      get { return _Requested.ToString(); }
      set
      {
        // Same parse-then-assign path as the Value setter.
        RefreshRateOverrideInfo result;
        if (_RefreshRateOverrideInfo_.TryParse(value, out result))
        { Requested = result; }
      }
    }

  }//End of class

  //Derived classes
  [Serializable]
  public sealed class SRefreshRateOverride_Control : SPropertySetting_RefreshRateOverrideInfo
  {
    internal SRefreshRateOverride_Control(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

    internal SRefreshRateOverride_Control(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, SRefreshRateOverride_Control cousin_)
      : base(out current_, out default_, cousin_) { }

    internal SRefreshRateOverride_Control(SRefreshRateOverride_Control old_)
      : base(old_) { }

  }//End of class

  [Serializable]
  public sealed class SMouseTracksOrientation_Control : CLI.SPropertySetting_bool
  {
    internal SMouseTracksOrientation_Control(out CLI._bool_ current_, out CLI._bool_ default_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

    internal SMouseTracksOrientation_Control(out CLI._bool_ current_, out CLI._bool_ default_, SMouseTracksOrientation_Control cousin_)
      : base(out current_, out default_, cousin_) { }

    internal SMouseTracksOrientation_Control(SMouseTracksOrientation_Control old_)
      : base(old_) { }

  }//End of class

  [Serializable]
  public sealed class SForceTVDetection_Control : CLI.SPropertySetting_bool
  {
    internal SForceTVDetection_Control(out CLI._bool_ current_, out CLI._bool_ default_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_) { }

    internal SForceTVDetection_Control(out CLI._bool_ current_, out CLI._bool_ default_, SForceTVDetection_Control cousin_)
      : base(out current_, out default_, cousin_) { }

    internal SForceTVDetection_Control(SForceTVDetection_Control old_)
      : base(old_) { }

  }//End of class

  //Features
  [Serializable]
  public sealed class SRefreshRateOverride : CLI.SFeature
  {
    public readonly SRefreshRateOverride_Control Control;

    //
    //Fields---
    private List<int> _RefreshRateList;
    //---Fields

    //Properties---
    public int[] RefreshRateList
    {
      // Returns a new array on each call, so changes to the returned array do not reach the held
      // list. The result is null when no list is held.
      get
      {
        int[] retVal_ = null;
        if (null != _RefreshRateList)
        { retVal_ = _RefreshRateList.ToArray(); }

        return retVal_;
      }
    }
    //---Properties

    internal SRefreshRateOverride(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, out CLI._Usability_ usability_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, out List<int> RefreshRateList_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
    {
      // The list is created here and handed out through RefreshRateList_. What the caller adds to
      // it is what RefreshRateList later copies.
      Control = new SRefreshRateOverride_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
      RefreshRateList_ = new List<int>();
      _RefreshRateList = RefreshRateList_;
      // The control is this feature's only registered property.
      _SProperties = new CLI.SProperty[] { Control };
    }

    internal SRefreshRateOverride(out _RefreshRateOverrideInfo_ current_, out _RefreshRateOverrideInfo_ default_, out CLI._Usability_ usability_, out List<int> RefreshRateList_, SRefreshRateOverride cousin_)
      : base(out usability_, cousin_)
    {
      // The control shares the cousin's wrappers, and the list is the cousin's own instance, so
      // both features read the same rates.
      Control = new SRefreshRateOverride_Control(out current_, out default_, cousin_.Control);
      RefreshRateList_ = cousin_._RefreshRateList;
      _RefreshRateList = RefreshRateList_;
      _SProperties = new CLI.SProperty[] { Control };
    }

    internal SRefreshRateOverride(SRefreshRateOverride old_)
      : base(old_)
    {
      Control = new SRefreshRateOverride_Control(old_.Control);
      // Unlike the control, whose wrappers are duplicated, the list is shared with old_ rather
      // than copied.
      _RefreshRateList = old_._RefreshRateList;
      _SProperties = new CLI.SProperty[] { Control };
    }

    /// <summary>
    /// Nothing in this class reads these names or key strings.
    /// </summary>
    public readonly static string FeatureName = "3DRefreshRateOverride";
    public readonly static string OGL_REFRESH_RATE_KEY = "OGLForceRate";
    public readonly static string DX_REFRESH_RATE_KEY = "ForceRefreshRate";
    //
  }//End of class

  [Serializable]
  public sealed class SMouseTracksOrientation : CLI.SFeature
  {
    public readonly SMouseTracksOrientation_Control Control;

    /// <summary>
    /// Same construction as SRefreshRateOverride, but with a boolean control and no rate list.
    /// </summary>
    internal SMouseTracksOrientation(out CLI._bool_ current_, out CLI._bool_ default_, out CLI._Usability_ usability_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
    {
      Control = new SMouseTracksOrientation_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
      _SProperties = new CLI.SProperty[] { Control };
    }

    internal SMouseTracksOrientation(out CLI._bool_ current_, out CLI._bool_ default_, out CLI._Usability_ usability_, SMouseTracksOrientation cousin_)
      : base(out usability_, cousin_)
    {
      // The control shares the cousin's boolean values.
      Control = new SMouseTracksOrientation_Control(out current_, out default_, cousin_.Control);
      _SProperties = new CLI.SProperty[] { Control };
    }

    internal SMouseTracksOrientation(SMouseTracksOrientation old_)
      : base(old_)
    {
      // The control is an independent copy of old_'s control.
      Control = new SMouseTracksOrientation_Control(old_.Control);
      _SProperties = new CLI.SProperty[] { Control };
    }

    public readonly static string FeatureName = "MouseTracksOrientation";

  }//End of class

  [Serializable]
  public sealed class SForceTVDetection : CLI.SFeature
  {
    public readonly SForceTVDetection_Control Control;
    //
    internal SForceTVDetection(out CLI._bool_ current_, out CLI._bool_ default_, out CLI._Usability_ usability_, CLI._boolean_ hasChanges_, CLI._boolean_ hasUpdated_, string name_)
      : base(name_, out usability_, hasChanges_, hasUpdated_)
    {
      // The caller receives the control's current and default values through the out parameters.
      Control = new SForceTVDetection_Control(out current_, out default_, hasChanges_, hasUpdated_, name_);
      _SProperties = new CLI.SProperty[] { Control };
    }
    internal SForceTVDetection(out CLI._bool_ current_, out CLI._bool_ default_, out CLI._Usability_ usability_, SForceTVDetection cousin_)
      : base(out usability_, cousin_)
    {
      // Shares the cousin's boolean values through the control.
      Control = new SForceTVDetection_Control(out current_, out default_, cousin_.Control);
      _SProperties = new CLI.SProperty[] { Control };
    }
    internal SForceTVDetection(SForceTVDetection old_)
      : base(old_)
    {
      Control = new SForceTVDetection_Control(old_.Control);
      _SProperties = new CLI.SProperty[] { Control };
    }
    //
    public readonly static string FeatureName = "ForceTVDetection";
    //
  }
}
