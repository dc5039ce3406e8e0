/*
 * Models the tessellation feature, which STessellation assembles from two DE-valued controls, a
 * writeable integer sample count and a read-only set of integers. Value_Tessellation_Option and
 * Value_TessellationSet are value wrappers that validate, clone, compare and parse their raw
 * types. Each wrapper's Value setter only takes a value that passes TryValidating and stores it
 * through GetClone. In each constructor, STessellation builds its four children and hands their
 * Secured slots to the caller. It then fills the base Writeables and Immutables arrays with this
 * instance's own children.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
  [Serializable]
  public sealed class TessellationLANLETRA_Control : Writeable<DE, Value_DE>
  {
    /// <summary>
    /// Availability flag held outside the base value; the fresh constructor leaves it false, and
    /// the other two constructors copy it from their source.
    /// </summary>
    public bool isAvailable;

    internal TessellationLANLETRA_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
      : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
    { }

    internal TessellationLANLETRA_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, TessellationLANLETRA_Control cousin_)
      : base(cousin_, out currentValue, out defaultValue)
    {
      isAvailable = cousin_.isAvailable;
    }

    internal TessellationLANLETRA_Control(TessellationLANLETRA_Control old_)
      : base(old_)
    {
      isAvailable = old_.isAvailable;
    }

    /// <summary>
    /// Defers to Value_DE.TryValidate, so this control accepts just the DE values that wrapper
    /// accepts.
    /// </summary>
    protected override bool Validate(DE value)
    {
      return Value_DE.TryValidate(value);
    }


  }


  [Serializable]
  public sealed class TessellationUseApp_Control : Writeable<DE, Value_DE>
  {
    public bool isAvailable;

    internal TessellationUseApp_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name)
      : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
    { }

    internal TessellationUseApp_Control(out Secured<DE, Value_DE> currentValue, out Secured<DE, Value_DE> defaultValue, TessellationUseApp_Control cousin_)
      : base(cousin_, out currentValue, out defaultValue)
    {
      isAvailable = cousin_.isAvailable;
    }

    internal TessellationUseApp_Control(TessellationUseApp_Control old_)
      : base(old_)
    {
      isAvailable = old_.isAvailable;
    }

    /// <summary>
    /// Same rule as the LANLETRA control: only values that Value_DE.TryValidate accepts pass.
    /// </summary>
    protected override bool Validate(DE value)
    {
      return Value_DE.TryValidate(value);
    }

  }


  /// <summary>
  /// Value wrapper for Tessellation_Option. The stored field changes only through the Value setter,
  /// which drops any value failing TryValidate and keeps the previous one.
  /// </summary>
  [Serializable]
  public struct Value_Tessellation_Option : IValue<Tessellation_Option>, IEquatable<Tessellation_Option>
  {
    #region IValue_Overrides
    public override string ToString()
    {
      return Value_.ToString();
    }
    #endregion

    public Value_Tessellation_Option(Tessellation_Option value)
    {
      // Value_ must be set before the property setter runs, because a struct constructor has to
      // assign every field; an invalid value leaves LANLETRA.
      Value_ = Tessellation_Option.LANLETRA;
      Value = value;
    }

    private Tessellation_Option Value_;
    public Tessellation_Option Value
    {
      get { return Value_; }
      set
      {
        // A failed check leaves Value_ unchanged, so assigning any number other than the three
        // options listed in TryValidate keeps the earlier value.
        if (TryValidating(value))
          Value_ = GetClone(value);
      }
    }

    /// <summary>
    /// Attempts to parse a string into a property value.
    /// </summary>
    /// <param name="s"></param>
    /// <param name="result"></param>
    public static bool TryParse(string s, out Tessellation_Option result)
    {
      // Output starts at LANLETRA so it is defined even when parsing fails.
      result = Tessellation_Option.LANLETRA;

      // Any exception, such as the one IndexOf throws when s is null, is swallowed, and the method
      // returns false with result still LANLETRA.
      try
      {
        // Command line format will be "#=Name" where # is a number and Name is 
        // an ASCII string of a Tessellation_Option. In order to use this parsing
        // routine (currently used only by command line), detects an '=' sign and
        // uses the substring after that '='

        bool didParse = false;
        Tessellation_Option newValue = Tessellation_Option.LANLETRA;
        // Only the first '=' splits. For example, "2=UseApp" becomes "UseApp" and parses, but
        // "a=b=UseApp" becomes "b=UseApp" and matches nothing. A string with no '=' is compared
        // whole.
        int equalIndex = s.IndexOf('=');
        if (equalIndex >= 0)
        {
          s = s.Substring(equalIndex + 1);
        }

        // Each comparison is case-insensitive against an enum name, so "userselect" yields
        // UserSelect. All three checks run, and a later match would overwrite an earlier one.
        if (String.Compare(Tessellation_Option.LANLETRA.ToString(), s, true) == 0)
        {
          didParse = true;
          newValue = Tessellation_Option.LANLETRA;
        }
        
        if (String.Compare(Tessellation_Option.UseApp.ToString(), s, true) == 0)
        {
          didParse = true;
          newValue = Tessellation_Option.UseApp;
        }
        
        if (String.Compare(Tessellation_Option.UserSelect.ToString(), s, true) == 0)
        {
          didParse = true;
          newValue = Tessellation_Option.UserSelect;
        }

        if (didParse == true)
        {
          result = newValue;
          return true;
        }
      }
      catch
      {
      }
      return false;
    }

    public bool TryParsing(string s, out Tessellation_Option result)
    {
      return TryParse(s, out result);
    }

    #region Equals Overrides
    /// <summary>
    /// Compares the stored value with a raw Tessellation_Option, not with another wrapper.
    /// </summary>
    public bool Equals(Tessellation_Option other)
    {
      return (Value_ == other);
    }

    public override bool Equals(Object obj)
    {
      bool result = false;

      // The exact type check means a boxed Tessellation_Option never equals the wrapper here, even
      // though Equals(Tessellation_Option) returns true for the same value.
      if ((obj != null) && (this.GetType() == obj.GetType()))
      {
        var other = (Value_Tessellation_Option)obj;
        result = Equals(other.Value);
      }

      return result;
    }

    public override int GetHashCode()
    {
      // Uses the enum's underlying number, so wrappers that compare equal give equal hash codes.
      return (int)Value_;
    }
    #endregion

    #region IValue
    /// <summary>
    /// Only the three named options pass; any other number cast to Tessellation_Option fails.
    /// </summary>
    public static bool TryValidate(Tessellation_Option value)
    {
      return ((value == Tessellation_Option.LANLETRA) ||
              (value == Tessellation_Option.UseApp) ||
              (value == Tessellation_Option.UserSelect));
    }
    public bool TryValidating(Tessellation_Option value)
    {
      return TryValidate(value);
    }
    public Tessellation_Option GetClone(Tessellation_Option value)
    {
      return value;
    }
    #endregion
  }

  /// <summary>
  /// Holds a list of integers. A default-constructed TessellationSet has a null tessSet, which both
  /// constructors below turn into an empty list.
  /// </summary>
  [Serializable]
  public struct TessellationSet
  {
    public List<int> tessSet;

    /// <summary>
    /// Construct a TessellationSet from an input set, perform a deep copy.
    /// </summary>
    /// <param name="s"></param>
    public TessellationSet(List<int> s)
    {
      // A null input yields an empty list; otherwise the list is copied, so later changes to s
      // don't reach this set.
      if (s != null)
      {
        tessSet = new List<int>(s);
      }
      else
      {
        tessSet = new List<int>();
      }
    }

    /// <summary>
    /// Copy-construct another TessellationSet into this one, performing a deep copy.
    /// </summary>
    /// <param name="input"></param>
    public TessellationSet(TessellationSet input)
    {
      // Covers a default-constructed source, whose tessSet is null.
      if (input.tessSet != null)
      {
        tessSet = new List<int>(input.tessSet);
      }
      else
      {
        tessSet = new List<int>();
      }
    }
  }


  [Serializable]
  public struct Value_TessellationSet : IValue<TessellationSet>, IEquatable<TessellationSet>
  {
    #region IValue_Overrides
    public override string ToString()
    {
      return Value_.ToString();
    }
    #endregion

    /// <summary>
    /// Value_ starts as a default set with a null list. Because TryValidate accepts every set, the
    /// setter then always replaces it with a copy made by GetClone.
    /// </summary>
    public Value_TessellationSet(TessellationSet value)
    {
      Value_ = new TessellationSet();
      Value = value;
    }

    private TessellationSet Value_;
    public TessellationSet Value
    {
      get { return Value_; }
      set
      {
        if (TryValidating(value))
          Value_ = GetClone(value);
      }
    }

    /// <summary>
    /// Attempts to parse a string into a property value.
    /// </summary>
    /// <param name="s"></param>
    /// <param name="result"></param>
    public static bool TryParse(string s, out TessellationSet result)
    {
      // Ignores s and always succeeds, returning a default set whose tessSet is null.
      result = new TessellationSet();

      // No command line options/behavior for tessellation set

      return true;
    }

    public bool TryParsing(string s, out TessellationSet result)
    {
      return TryParse(s, out result);
    }

    #region Equals Overrides
    public override bool Equals(Object obj)
    {
      return false;
    }

    public bool Equals(TessellationSet obj)
    {
      return false;
    }

    public override int GetHashCode()
    {
      return 0;
    }
    #endregion

    #region IValue
    public static bool TryValidate(TessellationSet value)
    {
      return true;
    }
    public bool TryValidating(TessellationSet value)
    {
      return TryValidate(value);
    }
    /// <summary>
    /// Copies through the TessellationSet copy constructor, so the stored set gets its own list and
    /// a null list becomes empty.
    /// </summary>
    public TessellationSet GetClone(TessellationSet value)
    {
      return new TessellationSet(value);
    }
    #endregion
  }

  [Serializable]
  public sealed class STessellation_Set : Immutable<TessellationSet, Value_TessellationSet>
  {
    internal STessellation_Set(out Secured<TessellationSet, Value_TessellationSet> currentValue, Tracking hasUpdated, string name) :
      base(name, hasUpdated, out currentValue) { }
    internal STessellation_Set(out Secured<TessellationSet, Value_TessellationSet> currentValue, STessellation_Set cousin_) :
      base(cousin_, out currentValue) { }
    internal STessellation_Set(STessellation_Set old_) :
      base(old_) { }
  }

  [Serializable]
  public sealed class STessellation_Samples : Writeable<int, Value_int>
  {
    /// <summary>
    /// The base receives the fixed name "Tessellation", not the name argument.
    /// </summary>
    public STessellation_Samples(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, Tracking hasChanges, Tracking hasUpdated, string name) :
      base("Tessellation", hasChanges, hasUpdated, out currentValue, out defaultValue) { }
    public STessellation_Samples(out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, STessellation_Samples cousin) :
      base(cousin, out currentValue, out defaultValue) { }
    public STessellation_Samples(STessellation_Samples old) :
      base(old)
    { }
    /// <summary>
    /// Accepts every integer, including zero and negative counts.
    /// </summary>
    protected override bool Validate(int Source)
    {
      return true;
    }
  }

  [Serializable]
  public sealed class STessellation : Feature
  {
    public TessellationLANLETRA_Control LanletraControl;
    public TessellationUseApp_Control UseAppControl;
    public STessellation_Set Sets;
    public STessellation_Samples Samples;

    /// <summary>
    /// The two controls take their own names, while Sets is labelled with featureName, the same
    /// name the feature registers under.
    /// </summary>
    internal STessellation(out Secured<DE, Value_DE> tesselaltionLANLETRAControl_Current_, out Secured<DE, Value_DE> tesselaltionLANLETRAControl_Default_,
                           out Secured<DE, Value_DE> tesselaltionUseApp_Current_, out Secured<DE, Value_DE> tesselaltionUseApp_Default_,
                           out Secured<int, Value_int> tesselaltionSamples_Current_, out Secured<int, Value_int> tesselaltionSamples_Default_,
                           out Secured<TessellationSet, Value_TessellationSet> tesselaltionSet_, out Secured<Usability, Value_Usability> usability_,
                           Tracking hasChanges, Tracking hasUpdated, string LanletraCtrlName, string UseAppName, string featureName) :
      base(featureName, hasChanges, hasUpdated, out usability_)
    {
      LanletraControl = new TessellationLANLETRA_Control(out tesselaltionLANLETRAControl_Current_, out tesselaltionLANLETRAControl_Default_, hasChanges, hasUpdated, LanletraCtrlName);
      UseAppControl = new TessellationUseApp_Control(out tesselaltionUseApp_Current_, out tesselaltionUseApp_Default_, hasChanges, hasUpdated, UseAppName);
      Sets = new STessellation_Set(out tesselaltionSet_, hasUpdated, featureName);
      Samples = new STessellation_Samples(out tesselaltionSamples_Current_, out tesselaltionSamples_Default_, hasChanges, hasUpdated, featureName);

      // Lists the three writeable children and the set as the sole immutable. Assigning these
      // after the children are built ties the base arrays to this instance's properties.
      base.Writeables = new IWriteable[] { LanletraControl, UseAppControl, Samples };
      base.Immutables = new IImmutable[] { Sets };
    }

    internal STessellation(out Secured<DE, Value_DE> tesselaltionLANLETRAControl_Current_, out Secured<DE, Value_DE> tesselaltionLANLETRAControl_Default_,
                           out Secured<DE, Value_DE> tesselaltionUseApp_Current_, out Secured<DE, Value_DE> tesselaltionUseApp_Default_,
                           out Secured<int, Value_int> tesselaltionSamples_Current_, out Secured<int, Value_int> tesselaltionSamples_Default_,
                           out Secured<TessellationSet, Value_TessellationSet> tesselaltionSet_, out Secured<Usability, Value_Usability> usability_,
                           STessellation cousin_) :
      base(cousin_, out usability_)
    {
      // Each child is rebuilt from the cousin's matching child, producing fresh Secured slots for
      // the caller.
      LanletraControl = new TessellationLANLETRA_Control(out tesselaltionLANLETRAControl_Current_, out tesselaltionLANLETRAControl_Default_, cousin_.LanletraControl);
      UseAppControl = new TessellationUseApp_Control(out tesselaltionUseApp_Current_, out tesselaltionUseApp_Default_, cousin_.UseAppControl);
      Sets = new STessellation_Set(out tesselaltionSet_, cousin_.Sets);
      Samples = new STessellation_Samples(out tesselaltionSamples_Current_, out tesselaltionSamples_Default_, cousin_.Samples);

      base.Writeables = new IWriteable[] { LanletraControl, UseAppControl, Samples };
      base.Immutables = new IImmutable[] { Sets };
    }

    internal STessellation(STessellation old_) :
      base(old_)
    {
      // Copy path: each child is copied with its own copy constructor, which also carries over the
      // isAvailable flags of the two controls.
      LanletraControl = new TessellationLANLETRA_Control(old_.LanletraControl);
      UseAppControl = new TessellationUseApp_Control(old_.UseAppControl);
      Sets = new STessellation_Set(old_.Sets);
      Samples = new STessellation_Samples(old_.Samples);

      base.Writeables = new IWriteable[] { LanletraControl, UseAppControl, Samples };
      base.Immutables = new IImmutable[] { Sets };
    }

  }
}
