/*
 * Wraps the AGP speed setting as a feature whose single property, SAGPSpeed_Control, is the only
 * entry in _SProperties. The control adds nothing to SPropertySetting_AGPSpeed; its constructors
 * forward every argument, including the out holders for current, default, range, support and the
 * priretia service value. The feature's three constructors follow the same fresh, cousin and copy
 * pattern. Fresh creates new holders and returns them to the caller, cousin shares the holders of
 * cousin_.Control, and copy duplicates old.Control into independent holders.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public sealed class SAGPSpeed_Control : SPropertySetting_AGPSpeed
  {
    public
      SAGPSpeed_Control(out _int_ current_, out _int_ default_, out _int_ agpRange, out _int_ agpSupport, out _int_ priretiaSmartService, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, out agpRange, out agpSupport, out priretiaSmartService, hasChanges_, hasUpdated_, name_)
    {
      ;
    }

    /// <summary>
    /// Takes the base type rather than SAGPSpeed_Control, so any SPropertySetting_AGPSpeed can
    /// serve as the cousin or, in the next constructor, as the copy source.
    /// </summary>
    public
      SAGPSpeed_Control(out _int_ current_, out _int_ default_, out _int_ agpRange, out _int_ agpSupport, out _int_ priretiaSmartService, SPropertySetting_AGPSpeed cousin_)
      : base(out current_, out default_, out agpRange, out agpSupport, out priretiaSmartService, cousin_)
    {
      ;
    }

    public
      SAGPSpeed_Control(SPropertySetting_AGPSpeed old)
      : base(old)
    {
      ;
    }
  } // SAGPSpeed_Control

  [System.Serializable]
  public sealed class SAGPSpeed : SFeature
  {
    public SAGPSpeed_Control
      Control;

    private static readonly string
      FeatureName = "AGPSpeed";

    public
      SAGPSpeed(out _int_ current_, out _int_ default_, out _int_ agpRange, out _int_ agpSupport, out _int_ priretiaSmartService, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      Control = new SAGPSpeed_Control(out current_, out default_, out agpRange, out agpSupport, out priretiaSmartService, hasChanges_, hasUpdated_, FeatureName);

      // Built after Control is set so the single array entry is the live control.
      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    public
      SAGPSpeed(out _int_ current_, out _int_ default_, out _int_ agpRange, out _int_ agpSupport, out _int_ priretiaSmartService, out _Usability_ usability_, SAGPSpeed cousin_)
      : base(out usability_, cousin_)
    {
      Control = new SAGPSpeed_Control(out current_, out default_, out agpRange, out agpSupport, out priretiaSmartService, cousin_.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    public
      SAGPSpeed(SAGPSpeed old)
      : base(old)
    {
      Control = new SAGPSpeed_Control(old.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }
  }
}
