/*
 * Exposes the fast-write on/off switch as a feature with a single property, SFastWrite_Control,
 * placed as the only element of _SProperties and named with the same FeatureName as the feature.
 * The control's constructors add no logic of their own. Which holders the control uses depends on
 * the feature constructor. The fresh one makes new ones and passes them out, the cousin one reuses
 * cousin_'s, and the copy one clones old_'s so the two objects no longer affect each other.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public sealed class SFastWrite_Control : SPropertySetting_OffOn
  {
    public
      SFastWrite_Control(out _OffOn_ current_, out _OffOn_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
      ;
    }

    public
      SFastWrite_Control(out _OffOn_ current_, out _OffOn_ default_, SFastWrite_Control cousin_)
      : base(out current_, out default_, cousin_)
    {
      ;
    }

    public
      SFastWrite_Control(SFastWrite_Control old_)
      : base(old_)
    {
      ;
    }
  } // SFastWrite_Control

  [System.Serializable]
  public sealed class SFastWrite : SFeature
  {
    public SFastWrite_Control
      Control;

    private static readonly string
      FeatureName = "FastWrite";

    public
      SFastWrite(out _OffOn_ current_, out _OffOn_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      Control = new SFastWrite_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    public
      SFastWrite(out _OffOn_ current_, out _OffOn_ default_, out _Usability_ usability_, SFastWrite cousin_)
      : base(out usability_, cousin_)
    {
      Control = new SFastWrite_Control(out current_, out default_, cousin_.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    /// <summary>
    /// Unlike the cousin form, the copy leaves none of the on/off holders shared, so setting
    /// Requested on the copy does not change old_.
    /// </summary>
    public
      SFastWrite(SFastWrite old_)
      : base(old_)
    {
      Control = new SFastWrite_Control(old_.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }
  } // SFastWrite
} // SmartGart.Graphics.Shared
