/*
 * Loads tessellation settings for one feature from a driver property list into stored default and
 * current values, and separately expands a main 3D preset into requested values for other
 * settings. Parse_Tessellation first seeds fallbacks (64 samples, LANLETRA switch on, app switch
 * off, both controls unavailable), then, when a driver is present, overwrites them from property
 * entries 0 to 4. Set_TessellationControlOptions turns one option number into a pair of
 * enable/disable switches, and Get_TessellationControlOptions reads such a pair back from
 * sRadeon3D as an option number. Main3DPostProcessing works on its own argument, keyed on
 * s.Main.Control.Requested.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        /// <summary>
        /// Expects f.PropertyList in a fixed order: 0 default samples, 1 current samples, 2 default
        /// option, 3 current option, 4 space-separated tessellation levels. An index or parse
        /// failure is caught and logged, and values written before it stay.
        /// </summary>
        private void Parse_Tessellation(SRadeon3D s, FeatureSetting f)
        {
            String aName = s.TessellationPerformance.InstanceName;

            // An empty instance name skips all work and leaves every stored value as it was.
            if (aName.Length > 0)
            {
                Int32 DefaultSamples = 64;
                List<Int32> _TessLevels = new List<Int32>();

                // Seeding before any driver read makes these the fallback when NullDriver is set
                // or parsing stops early.
                TessellationLanletraCtrl_Default.SetValue(DE.Enable);
                TessellationLanletraCtrl_Current.SetValue(DE.Enable);
                TessellationUseAppCtrl_Current.SetValue(DE.Disable);
                TessellationUseAppCtrl_Default.SetValue(DE.Disable);
                _TessLevels.Clear();
                Tessellation_Samples_Default.SetValue(DefaultSamples);
                Tessellation_Samples_Current.SetValue(DefaultSamples);

                // Only the success path further down lets these follow the availability flag;
                // every other path leaves them false.
                s.TessellationPerformance.LanletraControl.isAvailable = false;
                s.TessellationPerformance.UseAppControl.isAvailable = false;

                // With NullDriver set nothing is read, the level list stays empty, and the check
                // after this block marks tessellation unusable.
                if (!NullDriver)
                {
                    try
                    {
                        Int32 TessellationLANLETRACtrlProperty_Default_Val = 0;
                        Int32 TessellationUseAppCtrlProperty_Current_Val = 0;
                        PropertySetting[] p = f.PropertyList;
                        Usability UsabilityTessellation_VAL = new Usability(false);

                        UsabilityTessellation_VAL.Available = GetAvailability(s.TessellationPerformance.InstanceName);
                        UsabilityTessellation_VAL.Supported = GetSupported(s.TessellationPerformance.InstanceName);
                        UsabilityTessellation_VAL.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TessellationPerformance.InstanceName);

                        // A null or empty entry falls back to 64; non-numeric text makes
                        // Int32.Parse throw and sends control to the catch.
                        if (p[0].ReadOnly.PropertyValue != null && p[0].ReadOnly.PropertyValue.Length > 0)
                        {
                            Tessellation_Samples_Default.SetValue(Int32.Parse(p[0].ReadOnly.PropertyValue));
                        }
                        else
                        {
                            Tessellation_Samples_Default.SetValue(DefaultSamples);
                        }

                        if (p[1].WriteRead.PropertyValue != null && p[1].WriteRead.PropertyValue.Length > 0)
                        {
                            Tessellation_Samples_Current.SetValue(Int32.Parse(p[1].WriteRead.PropertyValue));
                        }
                        else
                        {
                            // The current count falls back to the default just stored, not to 64:
                            // p[0] "32" with an empty p[1] gives a current count of 32.
                            Tessellation_Samples_Current.SetValue(Tessellation_Samples_Default.Value.Value);
                        }

                        // An empty entry leaves the option at 0, which then goes to
                        // Set_TessellationControlOptions.
                        if (p[2].ReadOnly.PropertyValue != null && p[2].ReadOnly.PropertyValue.Length > 0)
                        {
                            TessellationLANLETRACtrlProperty_Default_Val = Int32.Parse(p[2].ReadOnly.PropertyValue);
                        }

                        if (p[3].WriteRead.PropertyValue != null && p[3].WriteRead.PropertyValue.Length > 0)
                        {
                            TessellationUseAppCtrlProperty_Current_Val = Int32.Parse(p[3].WriteRead.PropertyValue);
                        }

                        // The default control option comes from p[2] and the current one from
                        // p[3]; an empty or missing entry leaves 0, which
                        // Set_TessellationControlOptions maps through its final branch to both
                        // switches disabled unless 0 equals OFF or LANLETRA.
                        Set_TessellationControlOptions(false, TessellationLANLETRACtrlProperty_Default_Val);
                        Set_TessellationControlOptions(true, TessellationUseAppCtrlProperty_Current_Val);

                        if (p[4].ReadOnly.PropertyValue != null && p[4].ReadOnly.PropertyValue.Length > 0)
                        {
                            _TessLevels.Clear();

                            // Splits on single spaces, so "4 8 16" gives 4, 8 and 16. A doubled or
                            // trailing space yields an empty token, and Int32.Parse then throws
                            // into the catch.
                            String[] _TessLevel = p[4].ReadOnly.PropertyValue.Split(' ');

                            foreach (String s0 in _TessLevel)
                            {
                                Int32 tempInt = Int32.Parse(s0);
                                _TessLevels.Add(tempInt);
                            }
                        }
                        {
                            // Runs whether or not entry 4 had text; with no levels an empty set is
                            // stored, and the check after the try overrides the usability written
                            // here.
                            TessellationSet TessSamplingT0 = new TessellationSet(_TessLevels);

                            TessellationSet.SetValue(TessSamplingT0);
                            // Both controls take the single Available flag; Supported and
                            // Accessible go only into the stored usability record.
                            s.TessellationPerformance.LanletraControl.isAvailable = UsabilityTessellation_VAL.Available;
                            s.TessellationPerformance.UseAppControl.isAvailable = UsabilityTessellation_VAL.Available;
                            UsabilityTessellation.SetValue(UsabilityTessellation_VAL);
                        }
                    }
                    catch
                    {
                        // Any exception from indexing, parsing or the availability calls ends
                        // here, so later steps such as storing the level set and usability are
                        // skipped.
                        LogMessages.LogError(Invalid + "Parse_Tessellation");
                    }
                }

                // Runs on every path, including after the driver read. An empty level list from
                // NullDriver, a blank entry 4, or an exception before any level was added marks
                // tessellation unusable and overrides what the success path set.
                if (_TessLevels.Count == 0)
                {
                    Usability temp = new Usability(false);

                    UsabilityTessellation.SetValue(temp);
                    s.TessellationPerformance.LanletraControl.isAvailable = temp.Available;
                    s.TessellationPerformance.UseAppControl.isAvailable = temp.Available;
                }
            }
        }

        /// <summary>
        /// Maps the two stored switches back to one option: (1,0) is OFF, (0,1) is LANLETRA, (0,0)
        /// is APP. The pair (1,1) matches none and returns 0.
        /// </summary>
        private Int32 Get_TessellationControlOptions(Boolean isCurrent)
        {
            // Stays 0 for any pair not matched below, such as (1,1) or a value other than 0 or 1.
            Tessellation_Option OptionValue = 0;
            Int32 TessellationLANLETRACtrlProperty_Value;
            Int32 TessellationUseAppCtrlProperty_Value;

            // Reads the sRadeon3D field, not the s argument of Parse_Tessellation; isCurrent picks
            // Current over Requested.
            if (isCurrent)
            {
                TessellationLANLETRACtrlProperty_Value = (Int32)sRadeon3D.TessellationPerformance.LanletraControl.Current;
                TessellationUseAppCtrlProperty_Value = (Int32)sRadeon3D.TessellationPerformance.UseAppControl.Current;
            }
            else
            {
                TessellationLANLETRACtrlProperty_Value = (Int32)sRadeon3D.TessellationPerformance.LanletraControl.Requested;
                TessellationUseAppCtrlProperty_Value = (Int32)sRadeon3D.TessellationPerformance.UseAppControl.Requested;
            }

            // LanletraControl 1 with UseAppControl 0 gives LANLETRA, 0 with 1 gives UseApp, and 0
            // with 0 gives UserSelect.
            if (TessellationLANLETRACtrlProperty_Value == 1 && TessellationUseAppCtrlProperty_Value == 0)
            {
                OptionValue = Tessellation_Option.LANLETRA;
            }
            else if (TessellationLANLETRACtrlProperty_Value == 0 && TessellationUseAppCtrlProperty_Value == 1)
            {
                OptionValue = Tessellation_Option.UseApp;
            }
            else if (TessellationLANLETRACtrlProperty_Value == 0 && TessellationUseAppCtrlProperty_Value == 0)
            {
                OptionValue = Tessellation_Option.UserSelect;
            }

            return (Int32)OptionValue;
        }

        /// <summary>
        /// Inverse of Get_TessellationControlOptions: writes the switch pair for an option into the
        /// current or default values. Any value other than OFF or LANLETRA falls through to the APP
        /// pairing, so unknown options never leave the switches unset.
        /// </summary>
        private void Set_TessellationControlOptions(Boolean isCurrent, Int32 OptionValue_)
        {
            // isCurrent picks the Current stores over the Default ones. Only LANLETRA and UseApp
            // enable a switch; any other number, UserSelect included, disables both, so both
            // switches are always written.
            if (isCurrent)
            {
                if (OptionValue_ == (Int32)Tessellation_Option.LANLETRA)
                {
                    TessellationLanletraCtrl_Current.SetValue(DE.Enable);
                    TessellationUseAppCtrl_Current.SetValue(DE.Disable);
                }
                else if (OptionValue_ == (Int32)Tessellation_Option.UseApp)
                {
                    TessellationLanletraCtrl_Current.SetValue(DE.Disable);
                    TessellationUseAppCtrl_Current.SetValue(DE.Enable);
                }
                else
                {
                    TessellationLanletraCtrl_Current.SetValue(DE.Disable);
                    TessellationUseAppCtrl_Current.SetValue(DE.Disable);
                }
            }
            else
            {
                if (OptionValue_ == (Int32)Tessellation_Option.LANLETRA)
                {
                    TessellationLanletraCtrl_Default.SetValue(DE.Enable);
                    TessellationUseAppCtrl_Default.SetValue(DE.Disable);
                }
                else if (OptionValue_ == (Int32)Tessellation_Option.UseApp)
                {
                    TessellationLanletraCtrl_Default.SetValue(DE.Disable);
                    TessellationUseAppCtrl_Default.SetValue(DE.Enable);
                }
                else
                {
                    TessellationLanletraCtrl_Default.SetValue(DE.Disable);
                    TessellationUseAppCtrl_Default.SetValue(DE.Disable);
                }
            }
        }

        /// <summary>
        /// Writes only Requested values and reads only s.Main.Control.Requested. A preset not
        /// listed below hits the default case and changes nothing.
        /// </summary>
        public void Main3DPostProcessing(ref SRadeon3D s)
        {
            switch (s.Main.Control.Requested)
            {
                default:
                    break;
                // Every listed preset writes the same ten fields. EQAA stays None, TB_OGL and
                // TAA_D3D stay disabled, and AF control stays App in all five.
                case COPBQO.OptPerformance:
                    s.AA.Control.Requested = OAO.App;
                    s.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    // A sample count of 0 goes with App control here; only the two quality presets
                    // set AA on with a nonzero count.
                    s.AA.Samples.Requested = 0;
                    s.AF.Control.Requested = APQ.App;
                    s.AF.Samples.Requested = 0;
                    s.VS_OGL.Control.Requested = OPQO.Off;
                    s.TL.Control.Requested = HQPH.Performance;
                    s.TB_OGL.Control.Requested = DE.Disable;
                    s.TAA_D3D.Control.Requested = DEE.Disable;
                    s.CAI.Control.Requested = DEE.Enable2;
                    break;
                // Differs from OptPerformance only in the TL value, Quality instead of
                // Performance.
                case COPBQO.HiPerformance:
                    s.AA.Control.Requested = OAO.App;
                    s.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    s.AA.Samples.Requested = 0;
                    s.AF.Control.Requested = APQ.App;
                    s.AF.Samples.Requested = 0;
                    s.VS_OGL.Control.Requested = OPQO.Off;
                    s.TL.Control.Requested = HQPH.Quality;
                    s.TB_OGL.Control.Requested = DE.Disable;
                    s.TAA_D3D.Control.Requested = DEE.Disable;
                    s.CAI.Control.Requested = DEE.Enable2;
                    break;
                // Unlike the two performance presets, turns VS_OGL on, moves TL to HiQuality and
                // sets CAI to Enable instead of Enable2, while AA and AF stay with the
                // application.
                case COPBQO.Balanced:
                    s.AA.Control.Requested = OAO.App;
                    s.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    s.AA.Samples.Requested = 0;
                    s.AF.Control.Requested = APQ.App;
                    s.AF.Samples.Requested = 0;
                    s.VS_OGL.Control.Requested = OPQO.On;
                    s.TL.Control.Requested = HQPH.HiQuality;
                    s.TB_OGL.Control.Requested = DE.Disable;
                    s.TAA_D3D.Control.Requested = DEE.Disable;
                    s.CAI.Control.Requested = DEE.Enable;
                    break;
                // Adds forced AA at 2 samples and an AF count of 8 to the Balanced values.
                case COPBQO.HiQuality:
                    s.AA.Control.Requested = OAO.On;
                    s.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    s.AA.Samples.Requested = 2;
                    s.AF.Control.Requested = APQ.App;
                    s.AF.Samples.Requested = 8;
                    s.VS_OGL.Control.Requested = OPQO.On;
                    s.TL.Control.Requested = HQPH.HiQuality;
                    s.TB_OGL.Control.Requested = DE.Disable;
                    s.TAA_D3D.Control.Requested = DEE.Disable;
                    s.CAI.Control.Requested = DEE.Enable;
                    break;
                // Same as HiQuality but with higher counts, 4 AA samples and 16 AF samples.
                case COPBQO.OptQuality:
                    s.AA.Control.Requested = OAO.On;
                    s.EQAA.Control.Requested = EQAA_CoverageSamples.None;
                    s.AA.Samples.Requested = 4;
                    s.AF.Control.Requested = APQ.App;
                    s.AF.Samples.Requested = 16;
                    s.VS_OGL.Control.Requested = OPQO.On;
                    s.TL.Control.Requested = HQPH.HiQuality;
                    s.TB_OGL.Control.Requested = DE.Disable;
                    s.TAA_D3D.Control.Requested = DEE.Disable;
                    s.CAI.Control.Requested = DEE.Enable;
                    break;
            }
        }

    }
}
