using System;
using LOG_Foundation = VELVIVEX.LOG.Foundation;
using ACE_Foundation = VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
  /// <summary>
  /// Defines the <see cref="SCVAdjustments_Control"/> class.
  /// </summary>
  [Serializable]
  public sealed class SCVAdjustments_Control : ACE_Foundation.SPropertySetting_int
  {
    /// <summary>Gets the maximum value of a CV adjustment control.</summary>
    public int CV_MAX_VALUE = 100;

    /// <summary>Gets the minimum value of a CV adjustment control.</summary>
    public int CV_MIN_VALUE = -100;

    /// <summary>
    /// Increment between neighbouring values of this control; nothing in this class reads it, so
    /// range checks use only the bounds.
    /// </summary>
    public int Step = 1;

    /// <summary>
    /// Fresh control: the base creates the current and default holders and hands them back through
    /// the out parameters, and both change flags are shared with the owning feature.
    /// </summary>
    public SCVAdjustments_Control(out ACE_Foundation._int_ current_, out ACE_Foundation._int_ default_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
    }

    /// <summary>
    /// Cousin control: shares the cousin's holders and copies its bounds, so a widened or narrowed
    /// range carries over to the new instance.
    /// </summary>
    public SCVAdjustments_Control(out ACE_Foundation._int_ current_, out ACE_Foundation._int_ default_, SCVAdjustments_Control cousin_)
      : base(out current_, out default_, cousin_)
    {
      CV_MAX_VALUE = cousin_.CV_MAX_VALUE;
      CV_MIN_VALUE = cousin_.CV_MIN_VALUE;
    }

    /// <summary>
    /// Copy control: bounds are copied by value, so changing them on the copy leaves the old
    /// control unchanged.
    /// </summary>
    public SCVAdjustments_Control(SCVAdjustments_Control old_)
      : base(old_)
    {
      CV_MAX_VALUE = old_.CV_MAX_VALUE;
      CV_MIN_VALUE = old_.CV_MIN_VALUE;
    }

    /// <summary>
    /// Inclusive range check: with the defaults, -100 and 100 pass while -101 and 101 are rejected.
    /// </summary>
    protected override bool Validate(int Source)
    {
      return ((CV_MIN_VALUE <= Source) && (Source <= CV_MAX_VALUE));
    }
  }

  /// <summary>
  /// Defines the <see cref="SAdjustments"/> class.
  /// </summary>
  [Serializable]
  public sealed class SAdjustments : ACE_Foundation.SFeature
  {
    /// <summary>
    /// Also used as the prefix of each control name, for example "AdjustmentsBrightness".
    /// </summary>
    public static readonly string FeatureName = "Adjustments";

    /// <summary>
    /// Initializes a new instance of the <see cref="SAdjustments"/> class.
    /// </summary>
    public SAdjustments(out ACE_Foundation._int_ brightness_Current_, out ACE_Foundation._int_ brightness_Default_, out ACE_Foundation._int_ contrast_Current_, out ACE_Foundation._int_ contrast_Default_, out ACE_Foundation._int_ saturation_Current_, out ACE_Foundation._int_ saturation_Default_, out ACE_Foundation._Usability_ usability_, ACE_Foundation._boolean_ hasChanges_, ACE_Foundation._boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      // All three controls share the feature's hasChanges_ and hasUpdated_ flags, so a change to
      // any of them marks the whole feature.
      BrightnessControl = new SCVAdjustments_Control(out brightness_Current_, out brightness_Default_, hasChanges_, hasUpdated_, string.Concat(FeatureName, "Brightness"));
      ContrastControl = new SCVAdjustments_Control(out contrast_Current_, out contrast_Default_, hasChanges_, hasUpdated_, string.Concat(FeatureName, "Contrast"));
      SaturationControl = new SCVAdjustments_Control(out saturation_Current_, out saturation_Default_, hasChanges_, hasUpdated_, string.Concat(FeatureName, "Saturation"));
      // The order here is the order in which the base feature walks its properties.
      _SProperties = new ACE_Foundation.SProperty[] { BrightnessControl, ContrastControl, SaturationControl };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SAdjustments"/> class.
    /// </summary>
    public SAdjustments(out ACE_Foundation._int_ brightness_Current_, out ACE_Foundation._int_ brightness_Default_, out ACE_Foundation._int_ contrast_Current_, out ACE_Foundation._int_ contrast_Default_, out ACE_Foundation._int_ saturation_Current_, out ACE_Foundation._int_ saturation_Default_, out ACE_Foundation._Usability_ usability_, SAdjustments cousin_)
      : base(out usability_, cousin_) //SAdjustments is a singleton but cousin_ might be created lazily after a static constructor running early on created an SAdjustments object
    {
      // Each control is built from the matching cousin control, so both objects see the same
      // current and default values.
      BrightnessControl = new SCVAdjustments_Control(out brightness_Current_, out brightness_Default_, cousin_.BrightnessControl);
      ContrastControl = new SCVAdjustments_Control(out contrast_Current_, out contrast_Default_, cousin_.ContrastControl);
      SaturationControl = new SCVAdjustments_Control(out saturation_Current_, out saturation_Default_, cousin_.SaturationControl);
      _SProperties = new ACE_Foundation.SProperty[] { BrightnessControl, ContrastControl, SaturationControl };
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SAdjustments"/> class.
    /// </summary>
    public SAdjustments(SAdjustments old_)
      : base(old_)
    {
      // Copies take their own controls, so a change to the copy stays out of the original.
      BrightnessControl = new SCVAdjustments_Control(old_.BrightnessControl);
      ContrastControl = new SCVAdjustments_Control(old_.ContrastControl);
      SaturationControl = new SCVAdjustments_Control(old_.SaturationControl);
      _SProperties = new ACE_Foundation.SProperty[] { BrightnessControl, ContrastControl, SaturationControl };
    }

    public readonly SCVAdjustments_Control BrightnessControl;

    public readonly SCVAdjustments_Control ContrastControl;

    public readonly SCVAdjustments_Control SaturationControl;
  }

}// end of namespace CLI.Aspect.DeviceCV.Graphics.Shared
