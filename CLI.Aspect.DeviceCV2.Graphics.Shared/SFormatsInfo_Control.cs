/*
 * Holds a set of video format flags, each with an enabled flag and a supported flag, and connects
 * that set to the property and feature classes around it. FormatsInfo carries the twenty flags,
 * compares them field by field and round-trips them through a "Name = True" line text.
 * _FormatsInfo_ wraps one instance and raises a dirty flag whenever an assignment changes its
 * contents. SPropertySetting_FormatsInfo keeps current, default and requested wrappers plus a
 * plain client copy, and parses text into the requested set. SFormatSettings and
 * SJapaneseFormatSettings each build a custom and an optimized control, either fresh, sharing a
 * cousin's state, or from an old instance.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;



namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared
{
  #region class FormatsInfo

  /// <summary>
  /// Plain value holder of twenty flags: ten enabled flags and ten matching supported flags.
  /// Equality, CloneInfo, ToString and TryParse each list all twenty by hand, so a new flag has to
  /// be added to every one of them to keep copies, comparisons and the text round trip consistent.
  /// </summary>
  [Serializable]
  public sealed class FormatsInfo
  {
    /// <summary>
    /// Clears only the ten enabled flags; the supported flags keep their values.
    /// SetAllFormatsUnSupported clears the other half.
    /// </summary>
    public void SetAllFormatsDisabled()
    {
      _F_480i30 = false;
      _F_480p60 = false;
      _F_540p60 = false;
      _F_576i25 = false;
      _F_576p50 = false;
      _F_720p60 = false;
      _F_720p50 = false;
      _F_1080i30 = false;
      _F_1080i25 = false;
      _F_16by9 = false;
    }

    /// <summary>
    /// Sets every flag to false through the properties; the result equals any other freshly built
    /// instance and is the starting point TryParse uses.
    /// </summary>
    public FormatsInfo()
    {
      F_480i30 = false;
      F_480p60 = false;
      F_540p60 = false;
      F_576i25 = false;
      F_576p50 = false;
      F_720p60 = false;
      F_720p50 = false;
      F_1080i30 = false;
      F_1080i25 = false;
      F_16by9 = false;

      F_480i30_supported = false;
      F_480p60_supported = false;
      F_540p60_supported = false;
      F_576i25_supported = false;
      F_576p50_supported = false;
      F_720p60_supported = false;
      F_720p50_supported = false;
      F_1080i30_supported = false;
      F_1080i25_supported = false;
      F_16by9_supported = false;
    }

    /// <summary>
    /// Arguments come in two runs of ten in the same order, first the enabled flags and then the
    /// supported flags, so swapping a position silently moves a value to the wrong format.
    /// </summary>
    public FormatsInfo
    (
      bool f_480i30_, bool f_480p60_, bool f_540p60_, bool f_576i25_, bool f_576p50_,
      bool f_720p60_, bool f_720p50_, bool f_1080i30_, bool f_1080i25_, bool f_16by9_,
      bool f_480i30_supported_, bool f_480p60_supported_, bool f_540p60_supported_, bool f_576i25_supported_, bool f_576p50_supported_,
      bool f_720p60_supported_, bool f_720p50_supported_, bool f_1080i30_supported_, bool f_1080i25_supported_, bool f_16by9_supported_
    )
    {
      _F_480i30 = f_480i30_;
      _F_480p60 = f_480p60_;
      _F_540p60 = f_540p60_;
      _F_576i25 = f_576i25_;
      _F_576p50 = f_576p50_;
      _F_720p60 = f_720p60_;
      _F_720p50 = f_720p50_;
      _F_1080i30 = f_1080i30_;
      _F_1080i25 = f_1080i25_;
      _F_16by9 = f_16by9_;

      _F_480i30_supported = f_480i30_supported_;
      _F_480p60_supported = f_480p60_supported_;
      _F_540p60_supported = f_540p60_supported_;
      _F_576i25_supported = f_576i25_supported_;
      _F_576p50_supported = f_576p50_supported_;
      _F_720p60_supported = f_720p60_supported_;
      _F_720p50_supported = f_720p50_supported_;
      _F_1080i30_supported = f_1080i30_supported_;
      _F_1080i25_supported = f_1080i25_supported_;
      _F_16by9_supported = f_16by9_supported_;
    }

    /// <summary>
    /// Builds an independent copy, so later changes to either instance don't show in the other;
    /// formatsInfo_ must not be null, since CloneInfo reads its fields.
    /// </summary>
    public FormatsInfo(FormatsInfo formatsInfo_)
    {
      CloneInfo(formatsInfo_);
    }

    /// <summary>
    /// Overwrites all twenty fields of this instance in place with those of formatsInfo_ and keeps
    /// this object's identity, so references already handed out see the new values. The W setter of
    /// _FormatsInfo_ and the Client setter rely on this in-place copy.
    /// </summary>
    public void CloneInfo(FormatsInfo formatsInfo_)
    {
      _F_1080i30 = formatsInfo_._F_1080i30;
      _F_1080i25 = formatsInfo_._F_1080i25;
      _F_16by9 = formatsInfo_._F_16by9;

      _F_480i30 = formatsInfo_._F_480i30;
      _F_480p60 = formatsInfo_._F_480p60;
      _F_540p60 = formatsInfo_._F_540p60;
      _F_576i25 = formatsInfo_._F_576i25;
      _F_576p50 = formatsInfo_._F_576p50;
      _F_720p60 = formatsInfo_._F_720p60;
      _F_720p50 = formatsInfo_._F_720p50;

      _F_1080i30_supported = formatsInfo_._F_1080i30_supported;
      _F_1080i25_supported = formatsInfo_._F_1080i25_supported;
      _F_16by9_supported = formatsInfo_._F_16by9_supported;

      _F_480i30_supported = formatsInfo_._F_480i30_supported;
      _F_480p60_supported = formatsInfo_._F_480p60_supported;
      _F_540p60_supported = formatsInfo_._F_540p60_supported;
      _F_576i25_supported = formatsInfo_._F_576i25_supported;
      _F_576p50_supported = formatsInfo_._F_576p50_supported;
      _F_720p60_supported = formatsInfo_._F_720p60_supported;
      _F_720p50_supported = formatsInfo_._F_720p50_supported;
    }

    /// <summary>
    /// Clears only the ten supported flags; the enabled flags are left as they are.
    /// </summary>
    public void SetAllFormatsUnSupported()
    {
      _F_480i30_supported = false;
      _F_480p60_supported = false;
      _F_540p60_supported = false;
      _F_576i25_supported = false;
      _F_576p50_supported = false;
      _F_720p60_supported = false;
      _F_720p50_supported = false;
      _F_1080i30_supported = false;
      _F_1080i25_supported = false;
      _F_16by9_supported = false;
    }

    /// <summary>
    /// Each property reads and writes its backing field directly, with no check and no change
    /// tracking.
    /// </summary>
    public bool F_480i30 { get { return _F_480i30; } set { _F_480i30 = value; } }
    public bool F_480p60 { get { return _F_480p60; } set { _F_480p60 = value; } }
    public bool F_540p60 { get { return _F_540p60; } set { _F_540p60 = value; } }
    public bool F_576i25 { get { return _F_576i25; } set { _F_576i25 = value; } }
    public bool F_576p50 { get { return _F_576p50; } set { _F_576p50 = value; } }
    public bool F_720p60 { get { return _F_720p60; } set { _F_720p60 = value; } }
    public bool F_720p50 { get { return _F_720p50; } set { _F_720p50 = value; } }
    public bool F_1080i30 { get { return _F_1080i30; } set { _F_1080i30 = value; } }
    public bool F_1080i25 { get { return _F_1080i25; } set { _F_1080i25 = value; } }
    public bool F_16by9 { get { return _F_16by9; } set { _F_16by9 = value; } }
    public bool F_480i30_supported { get { return _F_480i30_supported; } set { _F_480i30_supported = value; } }
    public bool F_480p60_supported { get { return _F_480p60_supported; } set { _F_480p60_supported = value; } }
    public bool F_540p60_supported { get { return _F_540p60_supported; } set { _F_540p60_supported = value; } }
    public bool F_576i25_supported { get { return _F_576i25_supported; } set { _F_576i25_supported = value; } }
    public bool F_576p50_supported { get { return _F_576p50_supported; } set { _F_576p50_supported = value; } }
    public bool F_720p60_supported { get { return _F_720p60_supported; } set { _F_720p60_supported = value; } }
    public bool F_720p50_supported { get { return _F_720p50_supported; } set { _F_720p50_supported = value; } }
    public bool F_1080i30_supported { get { return _F_1080i30_supported; } set { _F_1080i30_supported = value; } }
    public bool F_1080i25_supported { get { return _F_1080i25_supported; } set { _F_1080i25_supported = value; } }
    public bool F_16by9_supported { get { return _F_16by9_supported; } set { _F_16by9_supported = value; } }

    /// <summary>
    /// Backing fields for the ten enabled flags; all are false until set.
    /// </summary>
    private bool _F_480i30;
    private bool _F_480p60;
    private bool _F_540p60;
    private bool _F_576i25;
    private bool _F_576p50;
    private bool _F_720p60;
    private bool _F_720p50;
    private bool _F_1080i30;
    private bool _F_1080i25;
    private bool _F_16by9;
    /// <summary>
    /// Backing fields for the ten supported flags, one per enabled flag above.
    /// </summary>
    private bool _F_480i30_supported;
    private bool _F_480p60_supported;
    private bool _F_540p60_supported;
    private bool _F_576i25_supported;
    private bool _F_576p50_supported;
    private bool _F_720p60_supported;
    private bool _F_720p50_supported;
    private bool _F_1080i30_supported;
    private bool _F_1080i25_supported;
    private bool _F_16by9_supported;

    /// <summary>
    /// Two instances are equal only when all twenty flags match pairwise.
    /// </summary>
    public override bool Equals(object obj_)
    {
      // The exact-type test turns away null and every other type before the cast below.
      if (obj_ == null || obj_.GetType() != typeof(FormatsInfo))
        return false;

      FormatsInfo formatsInfo = (FormatsInfo)obj_;

      // Stops at the first differing flag; for example, two instances that differ only in
      // F_16by9_supported compare as unequal.
      if (_F_480i30 != formatsInfo._F_480i30 ||
       _F_480p60 != formatsInfo._F_480p60 ||
       _F_540p60 != formatsInfo._F_540p60 ||
       _F_576i25 != formatsInfo._F_576i25 ||
       _F_576p50 != formatsInfo._F_576p50 ||
       _F_720p60 != formatsInfo._F_720p60 ||
       _F_720p50 != formatsInfo._F_720p50 ||
       _F_1080i30 != formatsInfo._F_1080i30 ||
       _F_1080i25 != formatsInfo._F_1080i25 ||
       _F_16by9 != formatsInfo._F_16by9 ||
       _F_480i30_supported != formatsInfo._F_480i30_supported ||
       _F_480p60_supported != formatsInfo._F_480p60_supported ||
       _F_540p60_supported != formatsInfo._F_540p60_supported ||
       _F_576i25_supported != formatsInfo._F_576i25_supported ||
       _F_576p50_supported != formatsInfo._F_576p50_supported ||
       _F_720p60_supported != formatsInfo._F_720p60_supported ||
       _F_720p50_supported != formatsInfo._F_720p50_supported ||
       _F_1080i30_supported != formatsInfo._F_1080i30_supported ||
       _F_1080i25_supported != formatsInfo._F_1080i25_supported ||
       _F_16by9_supported != formatsInfo._F_16by9_supported
       )
        return false;

      return true;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    /// <summary>
    /// Writes one "Name = True" or "Name = False" line per flag, joined by '\n', enabled flags
    /// first and then supported flags, with no trailing newline. The names match the case labels in
    /// TryParse, so the output parses back into an equal instance.
    /// </summary>
    public override string ToString()
    {
      return
       "F_480i30 = " + (_F_480i30 == true ? bool.TrueString : bool.FalseString) +
       "\nF_480p60 = " + (_F_480p60 == true ? bool.TrueString : bool.FalseString) +
       "\nF_540p60 = " + (_F_540p60 == true ? bool.TrueString : bool.FalseString) +
       "\nF_576i25 = " + (_F_576i25 == true ? bool.TrueString : bool.FalseString) +
       "\nF_576p50 = " + (_F_576p50 == true ? bool.TrueString : bool.FalseString) +
       "\nF_720p60 = " + (_F_720p60 == true ? bool.TrueString : bool.FalseString) +
       "\nF_720p50 = " + (_F_720p50 == true ? bool.TrueString : bool.FalseString) +
       "\nF_1080i30 = " + (_F_1080i30 == true ? bool.TrueString : bool.FalseString) +
       "\nF_1080i25 = " + (_F_1080i25 == true ? bool.TrueString : bool.FalseString) +
       "\nF_16by9 = " + (_F_16by9 == true ? bool.TrueString : bool.FalseString) +
       "\nF_480i30_supported = " + (_F_480i30_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_480p60_supported = " + (_F_480p60_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_540p60_supported = " + (_F_540p60_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_576i25_supported = " + (F_576i25_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_576p50_supported = " + (F_576p50_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_720p60_supported = " + (_F_720p60_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_720p50_supported = " + (_F_720p50_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_1080i30_supported = " + (_F_1080i30_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_1080i25_supported = " + (_F_1080i25_supported == true ? bool.TrueString : bool.FalseString) +
       "\nF_16by9_supported = " + (_F_16by9_supported == true ? bool.TrueString : bool.FalseString);
           
    }

    /// <summary>
    /// Parses the text written by ToString. Each recognised line sets its flag, so flags with no
    /// line stay false, and unknown names or lines without exactly one '=' are skipped. Returns
    /// false only when an exception is thrown, such as for a null s_; otherwise it returns true
    /// even when no line matched.
    /// </summary>
    public static bool TryParse(string s_, out FormatsInfo result_)
    {
      // Created before the try so result_ is assigned on every path, as an out parameter must be.
      result_ = new FormatsInfo();

      try
      {
        // Splitting on '\n' alone leaves any '\r' from "\r\n" text at the end of each value; the
        // Trim calls below remove it.
        string[] lines = s_.Split(new char[] { '\n' }); // split along lines

        foreach (string l in lines) // for each line found
        {
          string[] fields = l.Split(new char[] { '=' }); // split along "="

          // A line like "a = b = c" splits into three parts and is ignored, as is an empty line,
          // which yields one part.
          if (fields.Length == 2) // a field name and a value will be returned
          {
            fields[0] = fields[0].Trim();
            fields[1] = fields[1].Trim();

            // Name matching is ordinal and case-sensitive after trimming, so "f_480i30" matches no
            // case.
            switch (fields[0]) // the field name
            {
              case "F_480i30":
                // Only the exact text "True" gives true; "true", "1" or anything else gives false.
                // For example, "F_720p60 = true" leaves F_720p60 false.
                result_.F_480i30 = fields[1] == bool.TrueString;
                break;
              case "F_480p60":
                result_.F_480p60 = fields[1] == bool.TrueString;
                break;
              case "F_540p60":
                result_.F_540p60 = fields[1] == bool.TrueString;
                break;
              case "F_576i25":
                result_.F_576i25 = fields[1] == bool.TrueString;
                break;
              case "F_576p50":
                result_.F_576p50 = fields[1] == bool.TrueString;
                break;
              case "F_720p60":
                result_.F_720p60 = fields[1] == bool.TrueString;
                break;
              case "F_720p50":
                result_.F_720p50 = fields[1] == bool.TrueString;
                break;
              case "F_1080i30":
                result_.F_1080i30 = fields[1] == bool.TrueString;
                break;
              case "F_1080i25":
                result_.F_1080i25 = fields[1] == bool.TrueString;
                break;
              case "F_16by9":
                result_.F_16by9 = fields[1] == bool.TrueString;
                break;
              case "F_480i30_supported":
                result_.F_480i30_supported = fields[1] == bool.TrueString;
                break;
              case "F_480p60_supported":
                result_.F_480p60_supported = fields[1] == bool.TrueString;
                break;
              case "F_540p60_supported":
                result_.F_540p60_supported = fields[1] == bool.TrueString;
                break;
              case "F_576i25_supported":
                result_.F_576i25_supported = fields[1] == bool.TrueString;
                break;
              case "F_576p50_supported":
                result_.F_576p50_supported = fields[1] == bool.TrueString;
                break;
              case "F_720p60_supported":
                result_.F_720p60_supported = fields[1] == bool.TrueString;
                break;
              case "F_720p50_supported":
                result_.F_720p50_supported = fields[1] == bool.TrueString;
                break;
              case "F_1080i30_supported":
                result_.F_1080i30_supported = fields[1] == bool.TrueString;
                break;
              case "F_1080i25_supported":
                result_.F_1080i25_supported = fields[1] == bool.TrueString;
                break;
              case "F_16by9_supported":
                result_.F_16by9_supported = fields[1] == bool.TrueString;
                break;
            }
          }
        }
      }
      catch
      {
        // result_ still refers to the instance created above, not null.
        return false;
      }

      return true;
    }

    /// <summary>
    /// Calls Equals on the left operand, so that operand must not be null; a null right operand
    /// compares as unequal.
    /// </summary>
    public static bool operator ==(FormatsInfo fi1_, FormatsInfo fi2_)
    {
      return fi1_.Equals(fi2_);
    }

    /// <summary>
    /// Exact negation of the == result, with the same non-null rule for the left operand.
    /// </summary>
    public static bool operator !=(FormatsInfo fi1_, FormatsInfo fi2_)
    {
      return !fi1_.Equals(fi2_);
    }

  }

  #endregion

  #region class _FormatsInfo_

  /// <summary>
  /// _value_ subclass that pairs one FormatsInfo with an optional dirty flag, raised whenever an
  /// assignment to W changes the held values.
  /// </summary>
  [Serializable]
  public sealed class _FormatsInfo_ : _value_
  {
    /// <summary>
    /// The check runs after the base constructor has taken dirty_; a null flag is passed on to
    /// Services.ReportNullArgumentAndThrowException.
    /// </summary>
    public _FormatsInfo_(_boolean_ dirty_)
      : base(dirty_)
    {
      if (dirty == null) Services.ReportNullArgumentAndThrowException("dirty");
      _W = new FormatsInfo();
    }

    /// <summary>
    /// Builds a wrapper with no dirty flag, so assignments to W change the values without flagging
    /// anything.
    /// </summary>
    public _FormatsInfo_()
      : base((_boolean_)null)
    {
      _W = new FormatsInfo();
    }

    /// <summary>
    /// Gets its own FormatsInfo copied from old_.W, so the two wrappers don't share flag storage
    /// afterwards.
    /// </summary>
    public _FormatsInfo_(_FormatsInfo_ old_)
      : base(old_)
    {
      _W = new FormatsInfo(old_.W);
    }

    /// <summary>
    /// The getter hands out the live instance; setting flags through it bypasses the dirty flag,
    /// which only this setter raises.
    /// </summary>
    public FormatsInfo W 
    {
      get { return _W; }
      set 
      {
        // Comparing first means that assigning equal values leaves the dirty flag alone; for
        // example, assigning a copy of the current values does nothing.
        if (_W.Equals(value) == false)
        {
          // Copies into the existing instance instead of storing value, so the wrapper never holds
          // the caller's object and earlier references to W stay live.
          _W.CloneInfo(value);  
          // This code only ever sets the flag to true; nothing here clears it.
          if (dirty != null) dirty.W = true; 
        }
      }
    }
    private FormatsInfo _W;

    public sealed override string ToString()
    {
      return W.ToString();
    }

    /// <summary>
    /// Forwards to FormatsInfo.TryParse; result_ is a plain FormatsInfo, not a wrapper.
    /// </summary>
    public static bool TryParse(string s_, out FormatsInfo result_)
    {
      return FormatsInfo.TryParse(s_, out result_);
    }

  }

  #endregion

  #region abstract class SPropertySetting_FormatsInfo

  /// <summary>
  /// Property holding four format sets: current and default wrappers tied to the hasUpdated flag, a
  /// requested wrapper tied to the hasChanges flag, and a plain client copy with no flag. Text set
  /// through RequestedValue or Value is parsed and, when Validate accepts it, copied into the
  /// requested set.
  /// </summary>
  [Serializable]
  public abstract class SPropertySetting_FormatsInfo : SProperty
  {

    // ------------------------------
    // Protected Construction 
    // ------------------------------

    #region Protected Construction

    protected SPropertySetting_FormatsInfo(out _FormatsInfo_ current_, out _FormatsInfo_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(name_, hasChanges_, hasUpdated_) 
    {
      // Current and Default both report to HasUpdated, and both are handed back through the out
      // parameters so the caller can write them directly.
      _Current = new _FormatsInfo_(HasUpdated);
      current_ = _Current;

      _Default = new _FormatsInfo_(HasUpdated);
      default_ = _Default;

      // Requested reports to HasChanges instead, so edits to the requested set and updates to
      // current or default raise different flags.
      _Requested = new _FormatsInfo_(HasChanges);
      _Client = new FormatsInfo();
    }

    /// <summary>
    /// Shares the cousin's current, default and requested wrapper objects, so a change made through
    /// either property is seen by both; only Client is new.
    /// </summary>
    protected SPropertySetting_FormatsInfo(out _FormatsInfo_ current_, out _FormatsInfo_ default_, SFormatsInfo_Control cousin_)
      : base(cousin_, true)
    {
      _Current = cousin_._Current;
      current_ = _Current;

      _Default = cousin_._Default;
      default_ = _Default;

      _Requested = cousin_._Requested;
      _Client = new FormatsInfo();
    }

    /// <summary>
    /// Copies the current, default and requested wrappers into new objects; Client starts all-false
    /// and isn't copied from old_.
    /// </summary>
    protected SPropertySetting_FormatsInfo(SPropertySetting_FormatsInfo old_)
      : base(old_, false) 
    { 
      _Current = new _FormatsInfo_(old_._Current);
      _Default = new _FormatsInfo_(old_._Default);
      _Requested = new _FormatsInfo_(old_._Requested);
      _Client = new FormatsInfo();
    }

    #endregion

    /// <summary>
    /// Accepts everything here; an override that returns false makes the Client and Requested
    /// setters drop the value without any error.
    /// </summary>
    protected virtual bool Validate(FormatsInfo Source_)
    {
      return true;
    }
      
    // ------------------------------
    // Public Properties 
    // ------------------------------

    #region Public Properties

    public virtual FormatsInfo Current
    {
      // Returns the live FormatsInfo inside the wrapper; writing its flags directly doesn't raise
      // HasUpdated.
      get { return _Current.W; }
    }

    public virtual FormatsInfo Default
    {
      get { return _Default.W; }
    }

    /// <summary>
    /// Client has no change flag; its setter copies accepted values into the same instance, so a
    /// reference taken from the getter stays current.
    /// </summary>
    public virtual FormatsInfo Client
    {
      get { return _Client; }

      set
      {
        if (Validate(value) == true)
        {
          _Client.CloneInfo(value); 
        }
      }
    }

    /// <summary>
    /// Assignment goes through the wrapper's W setter, which raises HasChanges only when the value
    /// actually differs.
    /// </summary>
    public virtual FormatsInfo Requested
    {
      get { return _Requested.W; }

      set
      {
        if (Validate(value) == true)
        {
          _Requested.W = value; 
        }
      }

    }

    /// <summary>
    /// True while any of the twenty requested flags differs from the current one, using the
    /// field-wise comparison in FormatsInfo.Equals.
    /// </summary>
    public override bool UnApplied()
    {
      return Current != Requested; 
    }

    /// <summary>
    /// Compares the requested set, not the current one, with the default.
    /// </summary>
    public override bool AtDefault()
    {
      return Default == Requested;
    }

    /// <summary>
    /// Text of all twenty current flags in the line form produced by FormatsInfo.ToString.
    /// </summary>
    public override string CurrentValue
    {
      get { return _Current.ToString(); }
    }

    public override string DefaultValue
    {
      get { return _Default.ToString(); }
    }

    public override string ClientValue
    {
      get { return _Client.ToString(); }
    }

    public sealed override string RequestedValue
    {
      get
      {
        return _Requested.ToString();
      }

      set
      {
        // TryParse replaces this instance with its own output. A null string makes TryParse fail
        // and leaves Requested unchanged, while any other text succeeds, so an empty string sets
        // every requested flag to false.
        FormatsInfo formatsInfo = new FormatsInfo();

        if (_FormatsInfo_.TryParse(value, out formatsInfo))
        {
          Requested = formatsInfo;
        }
      }
    }

    /// <summary>
    /// Reads the requested text and parses assigned text into Requested in the same way as
    /// RequestedValue.
    /// </summary>
    public override string Value
    {
      // RequestedValue is already a string, so ToString returns the same text.
      get { return RequestedValue.ToString(); }

      set
      {
        FormatsInfo formatsInfo = new FormatsInfo();

        if (_FormatsInfo_.TryParse(value, out formatsInfo)) 
        {
          Requested = formatsInfo;
        }
      }
    }
   
    #endregion

    #region private member variables

    /// <summary>
    /// Wrappers for the current, default and requested sets; the cousin constructor shares these
    /// objects between instances.
    /// </summary>
    private _FormatsInfo_ _Current;
    private _FormatsInfo_ _Default;
    /// <summary>
    /// Plain FormatsInfo with no change flag, never shared between instances.
    /// </summary>
    private FormatsInfo _Client;
    private _FormatsInfo_ _Requested;

    #endregion

  }

  #endregion

  #region sealed class SFormatsInfo_Control

  /// <summary>
  /// Concrete, sealed form of the format-set property; its internal constructors only forward to
  /// the base, so all behaviour comes from SPropertySetting_FormatsInfo.
  /// </summary>
  [Serializable]
  public sealed class SFormatsInfo_Control : SPropertySetting_FormatsInfo
  {
    #region Intrernal Construction

    internal SFormatsInfo_Control(out _FormatsInfo_ current_, out _FormatsInfo_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      :base ( out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
    }

    internal SFormatsInfo_Control(out _FormatsInfo_ current_, out _FormatsInfo_ default_, SFormatsInfo_Control cousin_)
      : base(out current_, out default_, cousin_)
    {
    }

    internal SFormatsInfo_Control(SFormatsInfo_Control old_)
      : base(old_)
    {
    }

    #endregion


  }

  #endregion


  #region SFormatSettings

  /// <summary>
  /// Holds a single ConnectType value in DongleType.
  /// </summary>
  [Serializable]
  public sealed class ConnectionType
  {
    public ConnectType DongleType;
  }

  /// <summary>
  /// Feature named "Format Settings" that groups a custom and an optimized format-set control with
  /// a plain DongleSettings set.
  /// </summary>
  [Serializable]
  public sealed class SFormatSettings : SFeature
  {
    public static readonly string FeatureName = "Format Settings";


    #region Public Construction

    /// <summary>
    /// Both controls share the given hasChanges_ and hasUpdated_ flags, and their current and
    /// default wrappers are handed back through the four out parameters.
    /// </summary>
    public SFormatSettings
    (
      out _FormatsInfo_ customSetting_Current_,
      out _FormatsInfo_ customSetting_Default_,

      out _FormatsInfo_ optimizedSetting_Current_,
      out _FormatsInfo_ optimizedSetting_Default_,

      out _Usability_ usability_,
      _boolean_ hasChanges_,
      _boolean_ hasUpdated_
    )
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      // DongleSettings is a plain FormatsInfo outside the property classes, so it has no change
      // flags.
      DongleSettings = new FormatsInfo();
      
      // The name is built by plain concatenation: FeatureName + "Custom Settings" gives "Format
      // SettingsCustom Settings".
      CustomSettings = new SFormatsInfo_Control(out customSetting_Current_, out customSetting_Default_ , hasChanges_, hasUpdated_, FeatureName + "Custom Settings");
      OptimizedSettings = new SFormatsInfo_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Optimized Settings");
      // Only CustomSettings goes into _SProperties; OptimizedSettings is reachable only through
      // its own field.
      _SProperties = new SProperty[] { CustomSettings };
    }


    /// <summary>
    /// Shares state with cousin_: the same DongleSettings object and, through the controls' cousin
    /// constructors, the same current, default and requested wrappers.
    /// </summary>
    public SFormatSettings
    (
      out _FormatsInfo_ customSetting_Current_,
      out _FormatsInfo_ customSetting_Default_,

      out _FormatsInfo_ optimizedSetting_Current_,
      out _FormatsInfo_ optimizedSetting_Default_,

      out _Usability_ usability_,
     SFormatSettings cousin_
    )
      : base(out usability_, cousin_)
    {
      // Assigns the reference, so both features point at one DongleSettings instance.
      DongleSettings = cousin_.DongleSettings;
      
      CustomSettings = new SFormatsInfo_Control(out customSetting_Current_, out customSetting_Default_, cousin_.CustomSettings);
      OptimizedSettings = new SFormatsInfo_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, cousin_.OptimizedSettings);
      _SProperties = new SProperty[] { CustomSettings };
    }

    /// <summary>
    /// Copies the two controls' wrappers into new objects, but DongleSettings stays the same object
    /// as in old_.
    /// </summary>
    public SFormatSettings(SFormatSettings old_)
      : base(old_)
    {
      DongleSettings = old_.DongleSettings;
     
      CustomSettings = new SFormatsInfo_Control(old_.CustomSettings);
      OptimizedSettings = new SFormatsInfo_Control(old_.OptimizedSettings);
      _SProperties = new SProperty[] { CustomSettings };
    }

    #endregion

    #region public member variables

    /// <summary>
    /// Public and writable; assigning a new instance here doesn't affect a cousin or copy that
    /// still refers to the old one.
    /// </summary>
    public FormatsInfo DongleSettings;

    public readonly SFormatsInfo_Control CustomSettings;
    public readonly SFormatsInfo_Control OptimizedSettings;

    #endregion

  }

  #endregion

  #region SJapaneseFormatSettings

  /// <summary>
  /// Same layout as SFormatSettings, built on JapaneseFormats values and SJapaneseFormats_Control
  /// controls, plus a RestrictFormatSelection switch.
  /// </summary>
  [Serializable]
  public sealed class SJapaneseFormatSettings : SFeature
  {
    public static readonly string FeatureName = "Japanese Format Settings";


    #region Public Construction

    public SJapaneseFormatSettings
    (
      out _JapaneseFormats_ customSetting_Current_,
      out _JapaneseFormats_ customSetting_Default_,

      out _JapaneseFormats_ optimizedSetting_Current_,
      out _JapaneseFormats_ optimizedSetting_Default_,

      out _Usability_ usability_,
      _boolean_ hasChanges_,
      _boolean_ hasUpdated_
    )
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      // RestrictFormatSelection isn't set in this constructor, so it keeps the bool default of
      // false.
      DongleSettings = JapaneseFormats.D1;

      CustomSettings = new SJapaneseFormats_Control(out customSetting_Current_, out customSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Custom Settings");
      OptimizedSettings = new SJapaneseFormats_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, hasChanges_, hasUpdated_, FeatureName + "Optimized Settings");
      // As in SFormatSettings, only CustomSettings is listed in _SProperties.
      _SProperties = new SProperty[] { CustomSettings };
    }


    public SJapaneseFormatSettings
    (
      out _JapaneseFormats_ customSetting_Current_,
      out _JapaneseFormats_ customSetting_Default_,

      out _JapaneseFormats_ optimizedSetting_Current_,
      out _JapaneseFormats_ optimizedSetting_Default_,

      out _Usability_ usability_,
     SJapaneseFormatSettings cousin_
    )
      : base(out usability_, cousin_)
    {
      // The cousin and copy constructors take both DongleSettings and RestrictFormatSelection from
      // the source feature.
      DongleSettings = cousin_.DongleSettings;
      RestrictFormatSelection = cousin_.RestrictFormatSelection;

      CustomSettings = new SJapaneseFormats_Control(out customSetting_Current_, out customSetting_Default_, cousin_.CustomSettings);
      OptimizedSettings = new SJapaneseFormats_Control(out optimizedSetting_Current_, out optimizedSetting_Default_, cousin_.OptimizedSettings);
      _SProperties = new SProperty[] { CustomSettings };
    }

    public SJapaneseFormatSettings(SJapaneseFormatSettings old_)
      : base(old_)
    {
      DongleSettings = old_.DongleSettings;
      RestrictFormatSelection = old_.RestrictFormatSelection;

      CustomSettings = new SJapaneseFormats_Control(old_.CustomSettings);
      OptimizedSettings = new SJapaneseFormats_Control(old_.OptimizedSettings);
      _SProperties = new SProperty[] { CustomSettings };
    }

    #endregion

    #region public member variables
 
    public JapaneseFormats DongleSettings;

    public bool RestrictFormatSelection;

    public readonly SJapaneseFormats_Control CustomSettings;
    public readonly SJapaneseFormats_Control OptimizedSettings;

    #endregion

  }

  #endregion

}
