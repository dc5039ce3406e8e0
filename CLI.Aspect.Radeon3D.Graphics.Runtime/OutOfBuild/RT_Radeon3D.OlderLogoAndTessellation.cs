/*
 * Builds and reads back the registry-backed settings for the multi-VPU logo and tessellation
 * features, and maps a main quality preset onto requested 3D settings. Each Make_ method lays out
 * a FeatureSetting whose PropertyList names registry values under umdRegistryPath, and the
 * matching Parse_ method reads PropertyValue from the same array indices, so the two index layouts
 * must stay in step. Parsing first publishes fallback values, then, when NullDriver is false,
 * overwrites them from the read values and usability checks, logging instead of throwing when
 * anything fails. Tessellation option integers pass through Set_TessellationControlOptions into
 * paired toggle states, and Get_TessellationControlOptions turns the toggle pair held in sRadeon3D
 * back into an option integer.
 */
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        #region OGLMultiVPULogo RUNTIME

        /// <summary>
        /// Describes the two registry values behind the multi-VPU logo: index 0 is the writable
        /// current value and index 1 the read-only default, which Parse_MultiVPULogo reads at these
        /// same indices.
        /// </summary>
        private void Make_MultiVPULogo(SRadeon3D s, out FeatureSetting f)
        {
            // Array elements are written right after allocation, which relies on PropertySetting
            // being a value type whose elements exist without construction.
            PropertySetting[] p = new PropertySetting[2];
            p[0].WriteRead.PropertyName = s.MultiVPULogo.InstanceName; //Write/Read
            p[0].WriteRead.SubKeyName = umdRegistryPath;
            // The default is stored under the instance name with a "_DEF" suffix.
            p[1].ReadOnly.PropertyName = s.MultiVPULogo.InstanceName + "_DEF"; //ReadOnly
            p[1].ReadOnly.SubKeyName = umdRegistryPath;
            f.Name = s.MultiVPULogo.InstanceName;
            f.PropertyList = p;
        }

        /// <summary>
        /// Turns the read registry strings into the published default and current booleans, plus a
        /// Usability record.
        /// </summary>
        private void Parse_MultiVPULogo(SRadeon3D s, FeatureSetting f)
        {
            bool isDefault = false;
            bool isCurrent = false;
            // Publishing false first means a null driver or an exception partway through still
            // leaves both values set to false.
            MultiVPULogo_Default.SetValue(isDefault);
            MultiVPULogo_Current.SetValue(isCurrent);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;

                    Usability uMultiVPULogo = new Usability(true);
                    uMultiVPULogo.Available = GetAvailability(s.MultiVPULogo.InstanceName);
                    uMultiVPULogo.Supported = GetSupported(s.MultiVPULogo.InstanceName);
                    uMultiVPULogo.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.MultiVPULogo.InstanceName);
                    // The MVPU flags can only switch usability off here; they never turn on a
                    // value that the usability lookups reported as false.
                    if (!isMVPUSupported)
                    {
                        uMultiVPULogo.Supported = false;
                    }
                    if (!isMVPUEnabled)
                    {
                        uMultiVPULogo.Available = false; //disable MVPU logo feature
                    }
                    UsabilityMultiVPULogo.SetValue(uMultiVPULogo);

                    //ReadOnly - DEFAULT
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        // Only the exact string "0" gives false; any other non-empty text, such as
                        // "1" or "00", counts as true, and a missing or empty value leaves the
                        // false set above.
                        isDefault = (p[1].ReadOnly.PropertyValue.Equals("0") ? false : true);
                    }
                    //Write/Read - CURRENT
                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        isCurrent = (p[0].WriteRead.PropertyValue.Equals("0") ? false : true);
                    }

                    MultiVPULogo_Default.SetValue(isDefault);
                    MultiVPULogo_Current.SetValue(isCurrent);
                }
                catch
                {
                    // Failures are swallowed after logging, so callers see whatever values were
                    // published before the exception.
                    LogMessages.LogError(Invalid + "Parse_MultiVPULogo");
                }
            }
        }

        #endregion

        #region Tessellation RUNTIME

        /// <summary>
        /// Lays out five registry values: 0 default sample count, 1 current sample count, 2 default
        /// option, 3 current option and 4 the read-only list of allowed sample counts;
        /// Parse_Tessellation depends on this order.
        /// </summary>
        private void Make_Tessellation(SRadeon3D s, out FeatureSetting f)
        {
            string Instance_ = s.TessellationPerformance.InstanceName;
            PropertySetting[] p = new PropertySetting[5];
            p[0].ReadOnly.PropertyName = Instance_ + "_DEF"; //ReadOnly
            p[0].ReadOnly.SubKeyName = umdRegistryPath;
            p[1].WriteRead.PropertyName = Instance_; //Write/Read
            p[1].WriteRead.SubKeyName = umdRegistryPath;
            p[2].ReadOnly.PropertyName = Instance_ + "_OPTION_DEF"; //ReadOnly
            p[2].ReadOnly.SubKeyName = umdRegistryPath;
            p[3].WriteRead.PropertyName = Instance_ + "_OPTION"; //Write/Read
            p[3].WriteRead.SubKeyName = umdRegistryPath;
            p[4].ReadOnly.PropertyName = Instance_ + "_SET"; //ReadOnly
            p[4].ReadOnly.SubKeyName = umdRegistryPath;
            f.Name = Instance_;
            f.PropertyList = p;
        }

        /// <summary>
        /// Fills the sample-count, option-toggle and sample-set values for tessellation from the
        /// property list built by Make_Tessellation, with fallbacks when the driver is null, values
        /// are missing or parsing fails.
        /// </summary>
        private void Parse_Tessellation(SRadeon3D s, FeatureSetting f)
        {
            string Instance_ = s.TessellationPerformance.InstanceName;
            // With no instance name nothing is reset or published, so all earlier values stay as
            // they were.
            if (Instance_.Length <= 0)
            {
                return;
            }
            // Fallback sample count used for both default and current until the registry says
            // otherwise.
            int DEFAULT = 64;
            List<int> tess = new List<int>();
            // Fallback toggle pair matches option Override: the Lanletra control overridden and
            // the application control left at default.
            TessellationLanletraCtrl_Default.SetValue(ToggleState.Overridden);
            TessellationLanletraCtrl_Current.SetValue(ToggleState.Overridden);
            TessellationUseAppCtrl_Current.SetValue(ToggleState.Default);
            TessellationUseAppCtrl_Default.SetValue(ToggleState.Default);
            tess.Clear();
            Tessellation_Samples_Default.SetValue(DEFAULT);
            Tessellation_Samples_Current.SetValue(DEFAULT);
            // Both controls stay unavailable unless the try block below completes.
            s.TessellationPerformance.LanletraControl.isAvailable = false;
            s.TessellationPerformance.UseAppControl.isAvailable = false;

            if (!NullDriver)
            {
                try
                {
                    int option_default = 0;
                    int option_current = 0;

                    PropertySetting[] p = f.PropertyList;

                    // Each Int32.Parse below throws on non-numeric text, which skips the rest of
                    // the block and goes to the catch.
                    Usability u = new Usability(false);
                    u.Available = GetAvailability(s.TessellationPerformance.InstanceName);
                    u.Supported = GetSupported(s.TessellationPerformance.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TessellationPerformance.InstanceName);

                    //ReadOnly - DEFAULT
                    if (p[0].ReadOnly.PropertyValue != null && p[0].ReadOnly.PropertyValue.Length > 0)
                    {
                        Tessellation_Samples_Default.SetValue(Int32.Parse(p[0].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        Tessellation_Samples_Default.SetValue(DEFAULT);
                    }

                    //Write/Read - CURRENT
                    if (p[1].WriteRead.PropertyValue != null && p[1].WriteRead.PropertyValue.Length > 0)
                    {
                        Tessellation_Samples_Current.SetValue(Int32.Parse(p[1].WriteRead.PropertyValue));
                    }
                    else
                    {
                        // A missing current value falls back to the default just published, which
                        // is either the registry default or 64.
                        Tessellation_Samples_Current.SetValue(Tessellation_Samples_Default.Value.Value);
                    }

                    //ReadOnly - Default Tessellation Option
                    if (p[2].ReadOnly.PropertyValue != null && p[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        // Options stay 0 when absent; Set_TessellationControlOptions then maps 0
                        // to whichever branch 0 selects.
                        option_default = Int32.Parse(p[2].ReadOnly.PropertyValue);
                    }

                    //Write/Read - Current Tessellation Option
                    if (p[3].WriteRead.PropertyValue != null && p[3].WriteRead.PropertyValue.Length > 0)
                    {
                        option_current = Int32.Parse(p[3].WriteRead.PropertyValue);
                    }

                    // The false call fills the Default toggles and the true call the Current
                    // toggles.
                    Set_TessellationControlOptions(false, option_default);
                    Set_TessellationControlOptions(true, option_current);

                    //ReadOnly - tessellation samples
                    if (p[4].ReadOnly.PropertyValue != null && p[4].ReadOnly.PropertyValue.Length > 0)
                    {
                        tess.Clear();
                        // The list is split on single spaces, so "8 16 32 64" becomes [8, 16, 32,
                        // 64]; an empty piece from a doubled space cannot be parsed and throws.
                        foreach (string a_ in p[4].ReadOnly.PropertyValue.Split(' '))
                        {
                            int icp = Int32.Parse(a_);
                            tess.Add(icp);
                        }
                    }

                    // The set is published even when tess is empty, in which case the check after
                    // the try block also marks the feature unusable.
                    TessellationSet ts = new TessellationSet(tess);
                    TessellationSet.SetValue(ts);
                    // Both controls follow the feature's Available flag rather than being set one
                    // by one.
                    s.TessellationPerformance.LanletraControl.isAvailable = u.Available;
                    s.TessellationPerformance.UseAppControl.isAvailable = u.Available;

                    UsabilityTessellation.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_Tessellation");
                }
            }
            // An empty sample list, from a null driver, a missing "_SET" value or an exception
            // before any entry was added, overrides the usability set above with a fresh
            // Usability(false) and copies its Available flag to both controls.
            if (tess.Count == 0)
            {
                Usability u = new Usability(false);
                UsabilityTessellation.SetValue(u);
                s.TessellationPerformance.LanletraControl.isAvailable = u.Available;
                s.TessellationPerformance.UseAppControl.isAvailable = u.Available;
            }
        }

        /// <summary>
        /// Combines the Lanletra and application toggles of sRadeon3D, Current or Requested, into
        /// one option integer, the reverse direction of Set_TessellationControlOptions.
        /// </summary>
        private int Get_TessellationControlOptions(bool isCurrent)
        {
            // Any pair not matched below, such as both toggles at 1, falls through to this
            // Override starting value.
            Tessellation_Option option = Tessellation_Option.Override;
            int amdctl_ = 0;
            int appctl_ = 0;

            // Reads the shared sRadeon3D field, not a parameter, so the result reflects whatever
            // that object holds when called.
            if (isCurrent)
            {
                amdctl_ = (int)sRadeon3D.TessellationPerformance.LanletraControl.Current;
                appctl_ = (int)sRadeon3D.TessellationPerformance.UseAppControl.Current;
            }
            else
            {
                amdctl_ = (int)sRadeon3D.TessellationPerformance.LanletraControl.Requested;
                appctl_ = (int)sRadeon3D.TessellationPerformance.UseAppControl.Requested;
            }

            // Pairs as ints: (1, 0) gives Override, (0, 1) Use_Application, (0, 0) Disable.
            if (1 == amdctl_ && 0 == appctl_)
            {
                option = Tessellation_Option.Override;
            }
            else if (0 == amdctl_ && 1 == appctl_)
            {
                option = Tessellation_Option.Use_Application;
            }
            else if (0 == amdctl_ && 0 == appctl_)
            {
                option = Tessellation_Option.Disable;
            }

            return (int)option;
        }

        /// <summary>
        /// Expands an option integer into the toggle pair, writing the Current pair when isCurrent
        /// is true and the Default pair otherwise.
        /// </summary>
        private void Set_TessellationControlOptions(bool isCurrent, int OptionValue_)
        {
            if (isCurrent)
            {
                // Override sets only the Lanletra toggle to Overridden, value 1 sets only the
                // application toggle, and any other value leaves both at Default.
                if (OptionValue_ == (int)Tessellation_Option.Override)
                {
                    TessellationLanletraCtrl_Current.SetValue(ToggleState.Overridden);
                    TessellationUseAppCtrl_Current.SetValue(ToggleState.Default);
                }
                else if (1 == OptionValue_)
                {
                    TessellationLanletraCtrl_Current.SetValue(ToggleState.Default);
                    TessellationUseAppCtrl_Current.SetValue(ToggleState.Overridden);
                }
                else // disable
                {
                    TessellationLanletraCtrl_Current.SetValue(ToggleState.Default);
                    TessellationUseAppCtrl_Current.SetValue(ToggleState.Default);
                }
            }
            else // default
            {
                if (OptionValue_ == (int)Tessellation_Option.Override)
                {
                    TessellationLanletraCtrl_Default.SetValue(ToggleState.Overridden);
                    TessellationUseAppCtrl_Default.SetValue(ToggleState.Default);
                }
                else if (1 == OptionValue_)
                {
                    TessellationLanletraCtrl_Default.SetValue(ToggleState.Default);
                    TessellationUseAppCtrl_Default.SetValue(ToggleState.Overridden);
                }
                else // disable
                {
                    TessellationLanletraCtrl_Default.SetValue(ToggleState.Default);
                    TessellationUseAppCtrl_Default.SetValue(ToggleState.Default);
                }
            }
        }

        #endregion

        #region POST PROCESSING

        /// <summary>
        /// Applies the preset in s.Main.Control.Requested to the requested anti-aliasing,
        /// anisotropic, tessellation and related settings of s; only Requested fields change, and
        /// the ref parameter makes the writes reach the caller's value.
        /// </summary>
        public void Main3DPostProcessing(ref SRadeon3D s)
        {
            switch (s.Main.Control.Requested)
            {
                // NORMAL and HIGH differ only in tessellation mode, FAST against BALANCED; both
                // leave AA and AF at DEFAULT with zero samples.
                case MainControlMode.NORMAL: //normal quality
                    {
                        s.AA.Control.Requested = AntiAliasingMode.DEFAULT;
                        s.EQAA.Control.Requested = EQAA_CoverageSamples.Unknown;
                        s.AA.Samples.Requested = 0;
                        s.AF.Control.Requested = AnisotropicMode.DEFAULT;
                        s.AF.Samples.Requested = 0;
                        s.VS_OGL.Control.Requested = VertexShaderOglMode.OFF;
                        s.TL.Control.Requested = TessellationMode.FAST;
                        s.TB_OGL.Control.Requested = ToggleState.Default; //off
                        s.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Balanced;
                        s.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Performance;
                        break;
                    }
                case MainControlMode.HIGH: //high quality
                    {
                        s.AA.Control.Requested = AntiAliasingMode.DEFAULT;
                        s.EQAA.Control.Requested = EQAA_CoverageSamples.Unknown;
                        s.AA.Samples.Requested = 0;
                        s.AF.Control.Requested = AnisotropicMode.DEFAULT;
                        s.AF.Samples.Requested = 0;
                        s.VS_OGL.Control.Requested = VertexShaderOglMode.OFF;
                        s.TL.Control.Requested = TessellationMode.BALANCED;
                        s.TB_OGL.Control.Requested = ToggleState.Default; //off
                        s.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Balanced;
                        s.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Performance;
                        break;
                    }
                // PERFORMANCE differs from NORMAL by turning VS_OGL on, choosing PERF tessellation
                // and moving CAI to Quality.
                case MainControlMode.PERFORMANCE: //performance
                    {
                        s.AA.Control.Requested = AntiAliasingMode.DEFAULT;
                        s.EQAA.Control.Requested = EQAA_CoverageSamples.Unknown;
                        s.AA.Samples.Requested = 0;
                        s.AF.Control.Requested = AnisotropicMode.DEFAULT;
                        s.AF.Samples.Requested = 0;
                        s.VS_OGL.Control.Requested = VertexShaderOglMode.ON;
                        s.TL.Control.Requested = TessellationMode.PERF;
                        s.TB_OGL.Control.Requested = ToggleState.Default; //off
                        s.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Balanced;
                        s.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Quality;
                        break;
                    }
                // QUALITY_1X keeps the PERFORMANCE values but asks for multisampling with 2
                // samples and 8 anisotropic samples.
                case MainControlMode.QUALITY_1X: // quality 1X
                    {
                        s.AA.Control.Requested = AntiAliasingMode.MULTISAMPLING;
                        s.EQAA.Control.Requested = EQAA_CoverageSamples.Unknown;
                        s.AA.Samples.Requested = 2;
                        s.AF.Control.Requested = AnisotropicMode.DEFAULT;
                        s.AF.Samples.Requested = 8;
                        s.VS_OGL.Control.Requested = VertexShaderOglMode.ON;
                        s.TL.Control.Requested = TessellationMode.PERF;
                        s.TB_OGL.Control.Requested = ToggleState.Default; //off
                        s.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Balanced;
                        s.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Quality;
                        break;
                    }
                // QUALITY_2X doubles both sample counts of QUALITY_1X, to 4 multisampling and 16
                // anisotropic samples.
                case MainControlMode.QUALITY_2X: // quality 2X
                    {
                        s.AA.Control.Requested = AntiAliasingMode.MULTISAMPLING;
                        s.EQAA.Control.Requested = EQAA_CoverageSamples.Unknown;
                        s.AA.Samples.Requested = 4;
                        s.AF.Control.Requested = AnisotropicMode.DEFAULT;
                        s.AF.Samples.Requested = 16;
                        s.VS_OGL.Control.Requested = VertexShaderOglMode.ON;
                        s.TL.Control.Requested = TessellationMode.PERF;
                        s.TB_OGL.Control.Requested = ToggleState.Default; //off
                        s.TAA_D3D.Control.Requested = AdaptiveAntiAliasingControlState.Balanced;
                        s.CAI.Control.Requested = AdaptiveAntiAliasingControlState.Quality;
                        break;
                    }
                // Any other preset value leaves every requested setting in s untouched.
                default:
                    {
                        break;
                    }
            }
        }

        #endregion
    }
}
