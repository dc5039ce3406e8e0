/*
 * Turns the PCI read on/off switch into a feature: SPCIRead owns one SPCIRead_Control and stores
 * it as the single entry of _SProperties, giving it FeatureName as its name. SPCIRead_Control is a
 * pass-through to SPropertySetting_OffOn. Of the three feature constructors, the first builds new
 * state and hands the current and default holders back via out parameters. The second attaches to
 * the state of an existing cousin, and the third makes an independent copy.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  [System.Serializable]
  public sealed class SPCIRead_Control : SPropertySetting_OffOn
  {
    public
      SPCIRead_Control(out _OffOn_ current_, out _OffOn_ default_, _boolean_ hasChanges_, _boolean_ hasUpdated_, string name_)
      : base(out current_, out default_, hasChanges_, hasUpdated_, name_)
    {
      ;
    }

    public
      SPCIRead_Control(out _OffOn_ current_, out _OffOn_ default_, SPCIRead_Control cousin_)
      : base(out current_, out default_, cousin_)
    {
      ;
    }

    public
      SPCIRead_Control(SPCIRead_Control old)
      : base(old)
    {
      ;
    }
  } // SPCIRead_Control

  [System.Serializable]
  public sealed class SPCIRead : SFeature
  {
    public SPCIRead_Control
      Control;

    private static readonly string
      FeatureName = "PCIRead";

    /// <summary>
    /// The caller keeps the returned holders; writing their W later changes what Current and
    /// Default report on this feature's control.
    /// </summary>
    public
      SPCIRead(out _OffOn_ current_, out _OffOn_ default_, out _Usability_ usability_, _boolean_ hasChanges_, _boolean_ hasUpdated_)
      : base(FeatureName, out usability_, hasChanges_, hasUpdated_)
    {
      Control = new SPCIRead_Control(out current_, out default_, hasChanges_, hasUpdated_, FeatureName);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    public
      SPCIRead(out _OffOn_ current_, out _OffOn_ default_, out _Usability_ usability_, SPCIRead cousin_)
      : base(out usability_, cousin_)
    {
      Control = new SPCIRead_Control(out current_, out default_, cousin_.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }

    public
      SPCIRead(SPCIRead old)
      : base(old)
    {
      Control = new SPCIRead_Control(old.Control);

      this._SProperties = new SProperty[]
                            {
                              Control
                            };
    }
  } // SPCIRead
} // SmartGart.Graphics.Shared
