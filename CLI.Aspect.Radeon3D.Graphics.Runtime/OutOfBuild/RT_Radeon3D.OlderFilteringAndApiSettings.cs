/*
 * Reads and records the Radeon 3D settings for anisotropic filtering, tessellation, the OpenGL
 * vertex-shader and buffering options, temporal AA, morphological filtering, CrossFireX power
 * settings, surface format replacements and H3D, and maps display EQAA sample counts to driver
 * values. Most features come in a Make_X / Parse_X pair that must run in that order on the same
 * FeatureSetting: Make fills in registry value names under umdRegistryPath, one WriteRead entry
 * for the current value and one ReadOnly entry with a "_DEF" suffix for the default. Parse then
 * reads the PropertyValue strings of those same entries, which Make leaves unset, so they must be
 * filled in between the two calls. Parse_H3D has no Make step and asks ADL directly. Each Parse
 * first resets its fields to fixed fallbacks, reads only when NullDriver is false, and catches and
 * logs any failure.
 */
using System;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.ADL;
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        /// <summary>
        /// Returns true and writes the DriverAA and MVPU of the first mapping entry whose DisplayAA
        /// equals sampleValue and whose MVPU fits the current MVPU state. If nothing matches it
        /// returns false and leaves both ref values as the caller passed them.
        /// </summary>
        private bool TranslateEQAAToDriver(int sampleValue, ref int driverValue, ref int mvpuValue)
        {
            bool result = false;

            // Entries are scanned in list order, and break takes the first fit. For example, with
            // entries {DisplayAA 4, MVPU 0, DriverAA 5} and {DisplayAA 4, MVPU 2, DriverAA 6} and
            // sampleValue 4, enabled MVPU gives 6 and 2, and disabled MVPU gives 5 and 0.
            for (int i = 0; i < EQAA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (sampleValue == EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA)
                {
                    // With MVPU supported, an entry is accepted only when its MVPU field fits the
                    // enabled flag: at least 1 when enabled, exactly 0 when disabled. An entry
                    // that does not fit is skipped and the loop goes on to later entries with the
                    // same DisplayAA.
                    if (isMVPUSupported == true)
                    {
                        if (isMVPUEnabled == true && (EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1))
                        {
                            driverValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            result = true;
                            break;
                        }

                        if ((isMVPUEnabled == false) && (EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0))
                        {
                            driverValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            result = true;
                            break;
                        }

                        // This branch is reached with isMVPUSupported already true. An entry with
                        // MVPU >= 1 is accepted here only when MVPU is enabled, so with MVPU
                        // disabled only an MVPU 0 entry for the same DisplayAA is returned.
                        if ((isMVPUEnabled == true) && (EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1))
                        {
                            driverValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            result = true;
                            break;
                        }
                    }
                    else if (isMVPUSupported == false)
                    {
                        // Without MVPU support the MVPU field of the entry is ignored, so the
                        // first entry with a matching DisplayAA wins whatever its MVPU value.
                        driverValue = EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                        mvpuValue = 0;  // MVPU Always Zero
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Builds seven entries, and Parse_AF reads them by index: 0 and 1 are the AF control
        /// current and default, 2 and 3 the sample count current and default, 4 a read-only "_SET"
        /// list of sample counts, and 5 and 6 the high-quality control current and default.
        /// Changing this order means changing Parse_AF to match.
        /// </summary>
        private void Make_AF(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.AF.InstanceName;
            PropertySetting[] ps = new PropertySetting[7];
            ps[0].WriteRead.PropertyName = s.AF.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.AF.Control.InstanceName + "_DEF";
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            ps[2].WriteRead.PropertyName = s.AF.Samples.InstanceName;
            ps[2].WriteRead.SubKeyName = umdRegistryPath;
            ps[3].ReadOnly.PropertyName = s.AF.Samples.InstanceName + "_DEF";
            ps[3].ReadOnly.SubKeyName = umdRegistryPath;
            ps[4].ReadOnly.PropertyName = s.AF.Samples.InstanceName + "_SET";
            ps[4].ReadOnly.SubKeyName = umdRegistryPath;
            ps[5].WriteRead.PropertyName = s.AF.hqControl.InstanceName;
            ps[5].WriteRead.SubKeyName = umdRegistryPath;
            ps[6].ReadOnly.PropertyName = s.AF.hqControl.InstanceName + "_DEF";
            ps[6].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        private void Parse_AF(SRadeon3D s, FeatureSetting f)
        {
            // These fallbacks stay in place when NullDriver is true, and they also stay for any
            // value whose parse step is not reached before an exception.
            AF_Default.SetValue(AnisotropicMode.AF_OFF);
            AF_Current.SetValue(AnisotropicMode.AF_OFF);
            AFSet.Clear();
            // Seeds the offered sample counts with 0, 2, 4, 8 and 16. These stay in use unless the
            // "_SET" entry supplies its own list.
            AFSet.Add(0);
            AFSet.Add(2);
            AFSet.Add(4);
            AFSet.Add(8);
            AFSet.Add(16);
            AF_Samples_Current.SetValue(0);
            AF_Samples_Default.SetValue(0);
            s.AF.hqControl.isAvailable = false;
            HQAF_Current.SetValue(ToggleState.DISABLED);
            HQAF_Default.SetValue(ToggleState.DISABLED);

            if (NullDriver == false)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    // Availability, support and accessibility are each looked up by the feature's
                    // instance name. UsabilityAF is stored only at the end of the try block, so an
                    // exception before that leaves its previous value.
                    u.Available = GetAvailability(s.AF.InstanceName);

                    u.Supported = GetSupported(s.AF.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AF.InstanceName);

                    // The default is read before the current value so that an empty current value
                    // can fall back to it. The int is cast to the enum with no range check, so any
                    // number is accepted.
                    if ((ps[1].ReadOnly.PropertyValue != null) &&
                        (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        AF_Default.SetValue((AnisotropicMode)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) &&
                        (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        AF_Current.SetValue((AnisotropicMode)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        // An empty or missing current value takes the default, which is either the
                        // parsed "_DEF" value or the AF_OFF reset above.
                        AF_Current.SetValue(AF_Default.Value.Value);
                    }

                    if ((ps[3].ReadOnly.PropertyValue != null) &&
                        (ps[3].ReadOnly.PropertyValue.Length > 0))
                    {
                        AF_Samples_Default.SetValue(Int32.Parse(ps[3].ReadOnly.PropertyValue));
                    }

                    if ((ps[2].WriteRead.PropertyValue != null) &&
                        (ps[2].WriteRead.PropertyValue.Length > 0))
                    {
                        AF_Samples_Current.SetValue(Int32.Parse(ps[2].WriteRead.PropertyValue));
                    }
                    else
                    {
                        AF_Samples_Current.SetValue(AF_Samples_Default.Value.Value);
                    }

                    // The "_SET" value is split on single spaces, so "0 2 4" gives {0, 2, 4}. Two
                    // spaces in a row give an empty piece, and Int32.Parse throws on it. Because
                    // AFSet is already cleared, a throw leaves only the counts added before it,
                    // and the catch then skips the rest, including UsabilityAF.
                    if ((ps[4].ReadOnly.PropertyValue != null) &&
                        (ps[4].ReadOnly.PropertyValue.Length > 0))
                    {
                        this.AFSet.Clear();
                        String s1 = ps[4].ReadOnly.PropertyValue;
                        char[] delim = { ' ' };
                        foreach (String s1split in s1.Split(delim))
                        {
                            Int32 val = Int32.Parse(s1split);
                            this.AFSet.Add(val);
                        }
                    }

                    // isAvailable is cleared during the reset above, so if this line is not
                    // reached the high-quality control stays unavailable.
                    s.AF.hqControl.isAvailable = GetAvailability(s.AF.hqControl.InstanceName);

                    if ((ps[6].ReadOnly.PropertyValue != null) &&
                        (ps[6].ReadOnly.PropertyValue.Length > 0))
                    {
                        HQAF_Default.SetValue((ToggleState)(Int32.Parse(ps[6].ReadOnly.PropertyValue)));
                    }

                    if ((ps[5].WriteRead.PropertyValue != null) &&
                        (ps[5].WriteRead.PropertyValue.Length > 0))
                    {
                        HQAF_Current.SetValue((ToggleState)(Int32.Parse(ps[5].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        HQAF_Current.SetValue(HQAF_Default.Value.Value);
                    }
                    UsabilityAF.SetValue(u);
                }
                catch
                {
                    // A bare catch turns any exception, for example a FormatException from
                    // Int32.Parse, into one error log line. Fields already set in the try block
                    // keep their new values.
                    LogMessages.LogError(Invalid + "Parse_AF");
                }
            }
        }
        /// <summary>
        /// Parse_TL reads these by index: 0 is the current tessellation value and 1 the "_DEF"
        /// default.
        /// </summary>
        private void Make_TL(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TL.InstanceName;
            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.TL.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.TL.Control.InstanceName + "_DEF";
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// Unlike the other parsers, this builds Usability from the availability result alone and
        /// sets only Supported from it. Accessibility is not queried here.
        /// </summary>
        private void Parse_TL(SRadeon3D s, FeatureSetting f)
        {
            Boolean supported = false;
            TL_Current.SetValue(TessellationMode.HQ_PERFORMANCE);
            TL_Default.SetValue(TessellationMode.HQ_PERFORMANCE);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;

                    supported = GetAvailability(s.TL.InstanceName);
                    Usability u = new Usability(supported);
                    u.Supported = supported;

                    // Usability is stored before any value is parsed, so a bad registry string
                    // still leaves UsabilityTL updated.
                    UsabilityTL.SetValue(u);


                    if ((ps[1].ReadOnly.PropertyValue != null) &&
                        (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        TL_Default.SetValue((TessellationMode)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) &&
                        (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        TL_Current.SetValue((TessellationMode)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        // With no current value the default is used, which is HQ_PERFORMANCE
                        // unless "_DEF" overrode it.
                        TL_Current.SetValue(TL_Default.Value.Value);
                    }

                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_TL");
                }
            }
        }
        /// <summary>
        /// Same two-entry layout as the other features: current at index 0, "_DEF" default at index
        /// 1.
        /// </summary>
        private void Make_VS_OGL(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.VS_OGL.InstanceName;

            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.VS_OGL.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.VS_OGL.Control.InstanceName + "_DEF";
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// Both values start as OPTION_DISABLE. Usability is stored before the values are parsed,
        /// as in Parse_TL.
        /// </summary>
        private void Parse_VS_OGL(SRadeon3D s, FeatureSetting f)
        {
            VS_Current.SetValue(VertexShaderOglMode.OPTION_DISABLE);
            VS_Default.SetValue(VertexShaderOglMode.OPTION_DISABLE);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.VS_OGL.InstanceName);

                    u.Supported = GetSupported(s.VS_OGL.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.VS_OGL.InstanceName);

                    UsabilityVS.SetValue(u);

                    if ((ps[1].ReadOnly.PropertyValue != null) &&
                        (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        VS_Default.SetValue((VertexShaderOglMode)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) &&
                        (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        VS_Current.SetValue((VertexShaderOglMode)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        VS_Current.SetValue(VS_Default.Value.Value);
                    }

                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_VS_OGL");
                }
            }
        }
        /// <summary>
        /// Takes H3D state from ADL adapter speed calls rather than from the registry, so it needs
        /// no FeatureSetting. Both values stay DISABLED unless ADL reports success at both steps.
        /// </summary>
        private void Parse_H3D(SRadeon3D s)
        {
            H3D_Current.SetValue(ToggleState.DISABLED);
            H3D_Default.SetValue(ToggleState.DISABLED);
            if (!NullDriver)
            {
                try
                {
                    bool supported = false;
                    // The ADL entry points are checked for null before use, and a null one skips
                    // the query without error, leaving supported false.
                    if (ADL.ADL.ADL_Adapter_Speed_Caps != null)
                    {
                        int lpSetCap = 0;
                        int lpSetDefault = 0;
                        int resultCapInt = ADL.ADL.ADL_Adapter_Speed_Caps(Adapter.SAdapter.Index, ref lpSetCap, ref lpSetDefault);
                        int result = resultCapInt;

                        if (result == ADL.ADL.ADL_OK)
                        {
                            // The feature counts as supported only when the capability and its
                            // default are both reported as 1. Any other pair, such as 1 and 0,
                            // leaves supported false and skips reading the values.
                            supported = (lpSetCap == 1) && (lpSetDefault == 1);
                            // Now get the values
                            if (supported && ADL.ADL.ADL_Adapter_Speed_Get != null)
                            {
                                // The current and default speed values map to ENABLED only when
                                // exactly 1. Any other number gives DISABLED.
                                int lpCurrent = 0;
                                int lpDefault = 0;
                                int resultGetInt = ADL.ADL.ADL_Adapter_Speed_Get(Adapter.SAdapter.Index, ref lpCurrent, ref lpDefault);
                                result = resultGetInt;
                                if (result == ADL.ADL.ADL_OK)
                                {
                                    H3D_Current.SetValue(lpCurrent == 1 ? ToggleState.ENABLED : ToggleState.DISABLED);
                                    H3D_Default.SetValue(lpDefault == 1 ? ToggleState.ENABLED : ToggleState.DISABLED);
                                }
                            }
                        }
                    }
                    Usability u = new Usability(true);

                    // Support needs both the ADL capability check above and GetSupported, so a
                    // failed or skipped ADL query marks H3D unsupported even when GetSupported
                    // returns true.
                    u.Supported = supported && GetSupported(s.H3D.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.H3D.InstanceName);

                    u.Available = GetAvailability(s.H3D.InstanceName);
                    UsabilityH3D.SetValue(u);

                }
                catch (Exception e)
                {
                    // Unlike the other parsers, this catch logs the exception object itself along
                    // with the message.
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(e, Invalid + "Parse_H3D");
                }
            }

        }
        private void Make_TB_OGL(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TB_OGL.InstanceName;

            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.TB_OGL.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.TB_OGL.Control.InstanceName + "_DEF";
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// Both values start as ENABLED, the only parser here whose fallback is on.
        /// </summary>
        private void Parse_TB_OGL(SRadeon3D s, FeatureSetting f)
        {
            TB_Current.SetValue(ToggleState.ENABLED);
            TB_Default.SetValue(ToggleState.ENABLED);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.TB_OGL.InstanceName);

                    u.Supported = GetSupported(s.TB_OGL.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TB_OGL.InstanceName);

                    UsabilityTB.SetValue(u);

                    if ((ps[1].ReadOnly.PropertyValue != null) &&
                        (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        TB_Default.SetValue((ToggleState)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) &&
                        (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        TB_Current.SetValue((ToggleState)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        TB_Current.SetValue(TB_Default.Value.Value);
                    }

                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_TB_OGL");
                }
            }
        }
        private void Make_TAA_D3D(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TAA_D3D.InstanceName;

            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.TAA_D3D.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.TAA_D3D.Control.InstanceName + "_DEF";
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// The default is kept in taaD3D rather than in a field named for TAA defaults, and
        /// TAA_Current falls back to it when the current value is empty.
        /// </summary>
        private void Parse_TAA_D3D(SRadeon3D s, FeatureSetting f)
        {
            TAA_Current.SetValue(AdaptiveAntiAliasingControlState.TEMPORALAA_DISABLE);
            taaD3D.SetValue(AdaptiveAntiAliasingControlState.TEMPORALAA_DISABLE);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.TAA_D3D.InstanceName);

                    u.Supported = GetSupported(s.TAA_D3D.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TAA_D3D.InstanceName);

                    UsabilityTAA.SetValue(u);

                    if ((ps[1].ReadOnly.PropertyValue != null) && (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        taaD3D.SetValue((AdaptiveAntiAliasingControlState)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }
                    if ((ps[0].WriteRead.PropertyValue != null) && (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        TAA_Current.SetValue((AdaptiveAntiAliasingControlState)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        TAA_Current.SetValue(taaD3D.Value.Value);
                    }
                }
                catch
                {
                    // The log tag is "Parse_TAA", not the method name.
                    LogMessages.LogError(Invalid + "Parse_TAA");
                }
            }
        }
        /// <summary>
        /// The default name uses regkeyName_DEF where the earlier Make methods use a literal
        /// "_DEF".
        /// </summary>
        private void Make_MorphologicalFiltering(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.MorphologicalFiltering.InstanceName;

            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.MorphologicalFiltering.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.MorphologicalFiltering.Control.InstanceName + regkeyName_DEF;
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// Here the default entry also controls support: a missing or empty "_DEF" value marks the
        /// feature unsupported even if GetSupported said otherwise.
        /// </summary>
        private void Parse_MorphologicalFiltering(SRadeon3D s, FeatureSetting f)
        {
            MLF_Current.SetValue(ToggleState.DISABLED);
            MLF_Default.SetValue(ToggleState.DISABLED);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.MorphologicalFiltering.InstanceName);
                    u.Supported = GetSupported(s.MorphologicalFiltering.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.MorphologicalFiltering.InstanceName);

                    if ((ps[1].ReadOnly.PropertyValue != null) && (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        MLF_Default.SetValue((ToggleState)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }
                    else
                    {
                        // The current value is still read after this, so Current can hold a
                        // registry value while Usability reports the feature as unsupported.
                        u.Supported = false;
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) && (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        MLF_Current.SetValue((ToggleState)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        MLF_Current.SetValue(MLF_Default.Value.Value);
                    }
                    UsabilityMLF.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_MLF");
                }
            }
        }

        private void Make_CrossFireXPowerSettings(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.CrossFireXPowerSettings.InstanceName;
            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.CrossFireXPowerSettings.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.CrossFireXPowerSettings.Control.InstanceName + regkeyName_DEF;
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// Same pattern as morphological filtering, with one extra condition on the default.
        /// </summary>
        private void Parse_CrossFireXPowerSettings(SRadeon3D s, FeatureSetting f)
        {
            CFXPowerSettings_Current.SetValue(ToggleState.DISABLED);
            CFXPowerSettings_Default.SetValue(ToggleState.DISABLED);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);
                    u.Available = GetAvailability(s.CrossFireXPowerSettings.InstanceName);
                    u.Supported = GetSupported(s.CrossFireXPowerSettings.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.CrossFireXPowerSettings.InstanceName);

                    // Reading the default also needs isMVPUSupported. Without MVPU support the
                    // default stays DISABLED and the feature is marked unsupported even when a
                    // "_DEF" value exists.
                    if ((ps[1].ReadOnly.PropertyValue != null) && (ps[1].ReadOnly.PropertyValue.Length > 0) && (isMVPUSupported))
                    {
                        CFXPowerSettings_Default.SetValue((ToggleState)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }
                    else
                    {
                        u.Supported = false;
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) && (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        CFXPowerSettings_Current.SetValue((ToggleState)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        CFXPowerSettings_Current.SetValue(CFXPowerSettings_Default.Value.Value);
                    }
                    UsabilityCFXPowerSettings.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_CFXPowerSettings");
                }
            }
        }

        /// <summary>
        /// Two entries as in the other Make methods: current at index 0 and the regkeyName_DEF
        /// default at index 1.
        /// </summary>
        private void Make_SurfaceFormatReplacements(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.SurfaceFormatReplacements.InstanceName;
            PropertySetting[] ps = new PropertySetting[2];
            ps[0].WriteRead.PropertyName = s.SurfaceFormatReplacements.Control.InstanceName;
            ps[0].WriteRead.SubKeyName = umdRegistryPath;
            ps[1].ReadOnly.PropertyName = s.SurfaceFormatReplacements.Control.InstanceName + regkeyName_DEF;
            ps[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.PropertyList = ps;
        }
        /// <summary>
        /// A missing default marks the feature unsupported, the same rule as morphological
        /// filtering. UsabilitySurfaceFormatReplacements is stored last, so an exception leaves it
        /// unchanged.
        /// </summary>
        private void Parse_SurfaceFormatReplacements(SRadeon3D s, FeatureSetting f)
        {
            SurfaceFormatReplacements_Current.SetValue(ToggleState.DISABLED);
            SurfaceFormatReplacements_Default.SetValue(ToggleState.DISABLED);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] ps = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.SurfaceFormatReplacements.InstanceName);
                    u.Supported = GetSupported(s.SurfaceFormatReplacements.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.SurfaceFormatReplacements.InstanceName);

                    if ((ps[1].ReadOnly.PropertyValue != null) && (ps[1].ReadOnly.PropertyValue.Length > 0))
                    {
                        SurfaceFormatReplacements_Default.SetValue((ToggleState)(Int32.Parse(ps[1].ReadOnly.PropertyValue)));
                    }
                    else
                    {
                        u.Supported = false;
                    }

                    if ((ps[0].WriteRead.PropertyValue != null) && (ps[0].WriteRead.PropertyValue.Length > 0))
                    {
                        SurfaceFormatReplacements_Current.SetValue((ToggleState)(Int32.Parse(ps[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        SurfaceFormatReplacements_Current.SetValue(SurfaceFormatReplacements_Default.Value.Value);
                    }
                    UsabilitySurfaceFormatReplacements.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_SurfaceFormatReplacements");
                }
            }
        }
    }
}
