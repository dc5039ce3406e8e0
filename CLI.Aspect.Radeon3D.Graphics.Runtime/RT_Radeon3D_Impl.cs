/*
 * Builds and reads application-profile registry settings for several 3D graphics features:
 * anisotropic filtering, the TL and CAI controls, OpenGL vertical sync and triple buffering,
 * transparent multisampling, morphological filtering, surface format replacements, texture
 * filtering quality and stereo 3D. Each Make_ method fills a FeatureSetting whose entries name
 * values under umdRegistryPath. Write-read entries use the control's instance name, and read-only
 * ones add regkeyName_DEF (or regkeyName_SET) to that name. The matching Parse_ method reads
 * PropertyValue strings from the same array indices into Default and Current fields, and Current
 * falls back to Default when its string is empty. It then publishes a Usability result, so the
 * index order in each Make_/Parse_ pair must stay in step. Parse_H3D queries ADL functions
 * directly instead of using a FeatureSetting.
 */
using System;
using VELVIVEX;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.AEM.Foundation;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.ADL;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : IRadeon3DApplicationProfilesAspect
    {
        // Anisotropic Filtering ADL 6.2.0
        private void Make_AF(SRadeon3D s, out FeatureSetting f)
        {
            // f is assigned field by field, which works only because FeatureSetting is a struct
            // passed as out. Both Name and PropertyList must be set before the method returns.
            // Parse_AF reads the entries by position: 0 and 1 are the control's current and
            // default, 2 and 3 the sample count's current and default, 4 the allowed sample list,
            // and 5 and 6 the high-quality control's current and default.
            f.Name = s.AF.InstanceName;

            // Each slot below sets only the WriteRead or the ReadOnly half, never both. Parse_AF
            // reads the same half back, so changing a slot's half or position breaks the matching
            // read.
            f.PropertyList = new PropertySetting[7];

            f.PropertyList[0].WriteRead.PropertyName = s.AF.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            // Adding regkeyName_DEF to the control name makes the read-only companion value that
            // Parse_AF uses as the default.
            f.PropertyList[1].ReadOnly.PropertyName = s.AF.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;

            f.PropertyList[2].WriteRead.PropertyName = s.AF.Samples.InstanceName;
            f.PropertyList[2].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[3].ReadOnly.PropertyName = s.AF.Samples.InstanceName + regkeyName_DEF;
            f.PropertyList[3].ReadOnly.SubKeyName = umdRegistryPath;

            // This regkeyName_SET value is read in Parse_AF as a space-separated list of sample
            // counts that replaces AFSet.
            f.PropertyList[4].ReadOnly.PropertyName = s.AF.Samples.InstanceName + regkeyName_SET;
            f.PropertyList[4].ReadOnly.SubKeyName = umdRegistryPath;

            // Entries 5 and 6 cover the separate high-quality control, whose availability Parse_AF
            // queries on its own.
            f.PropertyList[5].WriteRead.PropertyName = s.AF.hqControl.InstanceName;
            f.PropertyList[5].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[6].ReadOnly.PropertyName = s.AF.hqControl.InstanceName + regkeyName_DEF;
            f.PropertyList[6].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_AF(SRadeon3D s, FeatureSetting f)
        {
            // Fallback values are seeded before the NullDriver check. With no driver, or after an
            // exception, callers see these values rather than leftovers from an earlier parse.
            AF_Default.SetValue(APQ.App);
            AF_Current.SetValue(APQ.App);
            AFSet.Clear();

            // This seed list of 0, 2, 4, 8 and 16 stays in place unless entry 4 holds text.
            AFSet.Add(0);
            AFSet.Add(2);
            AFSet.Add(4);
            AFSet.Add(8);
            AFSet.Add(16);

            AF_Samples_Current.SetValue(0);
            AF_Samples_Default.SetValue(0);

            // The high-quality availability stays false unless the query further down is reached.
            // That query is skipped when NullDriver is set or when an earlier parse throws.
            s.AF.hqControl.isAvailable = false;
            HQAF_Current.SetValue(DE.Disable);
            HQAF_Default.SetValue(DE.Disable);

            // When NullDriver is true, only the seeds above are set and UsabilityAF is never
            // published.
            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    // The constructor's value is replaced by three separate queries: availability,
                    // support, and the adapter's access check for this aspect.
                    u.Available = GetAvailability(s.AF.InstanceName);
                    u.Supported = GetSupported(s.AF.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AF.InstanceName);

                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The default is parsed before the current value so the fallback below can
                        // use it. int.Parse throws on non-numeric text, which jumps to the catch
                        // and skips every later step, including publishing usability. The cast to
                        // APQ does no range check.
                        AF_Default.SetValue((APQ)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }
                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    { 
                        // Example: with p[1] = "2" and p[0] empty, both default and current become
                        // (APQ)2. With p[0] = "0", current becomes (APQ)0 and default stays
                        // (APQ)2.
                        AF_Current.SetValue((APQ)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        AF_Current.SetValue(AF_Default.Value.Value);
                    }

                    if (p[3].ReadOnly.PropertyValue != null && p[3].ReadOnly.PropertyValue.Length > 0)
                    {
                        AF_Samples_Default.SetValue(int.Parse(p[3].ReadOnly.PropertyValue));
                    }

                    if (p[2].WriteRead.PropertyValue != null && p[2].WriteRead.PropertyValue.Length > 0)
                    {
                        // Example: with p[3] = "8" and p[2] null, the sample default is 8 and the
                        // else branch copies 8 into the current value.
                        AF_Samples_Current.SetValue(int.Parse(p[2].WriteRead.PropertyValue));
                    }
                    else
                    {
                        AF_Samples_Current.SetValue(AF_Samples_Default.Value.Value);
                    }

                    int n;
                    if (p[4].ReadOnly.PropertyValue != null && p[4].ReadOnly.PropertyValue.Length > 0)
                    {
                        // AFSet is cleared only after the list text is confirmed non-empty, so an
                        // absent list keeps the seeded counts. Example: "2 4 8" gives {2, 4, 8}.
                        AFSet.Clear();
                        // Split(' ') turns a doubled or trailing space into an empty token.
                        // int.Parse rejects it, control reaches the catch, and AFSet keeps only
                        // the tokens added so far.
                        foreach (string m in p[4].ReadOnly.PropertyValue.Split(' '))
                        {
                            n = int.Parse(m);
                            AFSet.Add(n);
                        }
                    }

                    // The high-quality control's availability comes from its own instance name,
                    // separate from u.Available, which covers the whole feature.
                    s.AF.hqControl.isAvailable = GetAvailability(s.AF.hqControl.InstanceName);
                    if (p[6].ReadOnly.PropertyValue != null && p[6].ReadOnly.PropertyValue.Length > 0)
                    {
                        HQAF_Default.SetValue((DE)(int.Parse(p[6].ReadOnly.PropertyValue)));
                    }
                    if (p[5].WriteRead.PropertyValue != null && p[5].WriteRead.PropertyValue.Length > 0)
                    { 
                        // Same pattern as the other controls: p[6] sets the default, and p[5]
                        // overrides it for current when non-empty.
                        HQAF_Current.SetValue((DE)(int.Parse(p[5].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        HQAF_Current.SetValue(HQAF_Default.Value.Value);
                    }

                    // Usability is published last, so UsabilityAF is only updated when every parse
                    // step above succeeds.
                    UsabilityAF.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_AF");
                }
            }
        }

        // Catalyst A.I. ADL 6.2.0
        private void Make_TL(SRadeon3D s, out FeatureSetting f)
        {
            // The layout is the same two-entry pattern used by the other single-control features:
            // entry 0 is the write-read current value and entry 1 the read-only default.
            f.Name = s.TL.InstanceName;

            f.PropertyList = new PropertySetting[2];

            f.PropertyList[0].WriteRead.PropertyName = s.TL.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.TL.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_TL(SRadeon3D s, FeatureSetting f)
        {
            bool avail = false;
            // TL seeds both values to HiQuality. Those values stay in place for a null driver or a
            // parse failure.
            TL_Current.SetValue(HQPH.HiQuality);
            TL_Default.SetValue(HQPH.HiQuality);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    avail = GetAvailability(s.TL.InstanceName);

                    // Here avail is passed to the constructor and Supported is set to the same
                    // value. GetSupported and the Accessible check are not consulted for this
                    // feature.
                    Usability u = new Usability(avail);
                    u.Supported = avail;

                    // Usability is published before any value is parsed, so a later int.Parse
                    // failure still leaves UsabilityTL updated, unlike Parse_AF.
                    UsabilityTL.SetValue(u);

                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        TL_Default.SetValue((HQPH)int.Parse(p[1].ReadOnly.PropertyValue));
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        TL_Current.SetValue((HQPH)int.Parse(p[0].WriteRead.PropertyValue));
                    }
                    else
                    {
                        // Example: with p[1] = "1" and p[0] empty, both TL values become (HQPH)1.
                        TL_Current.SetValue(TL_Default.Value.Value);
                    }

                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_TL");
                }
            }
        }

        // Wait For Vertical Refresh ADL 6.2.0
        private void Make_VS_OGL(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.VS_OGL.InstanceName;

            f.PropertyList = new PropertySetting[2];

            // Entries 0 and 1 are read back by Parse_VS_OGL as the current and default values.
            f.PropertyList[0].WriteRead.PropertyName = s.VS_OGL.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.VS_OGL.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_VS_OGL(SRadeon3D s, FeatureSetting f)
        {
            // Both values are seeded to Off and replaced only when a driver is present and the
            // registry strings parse.
            VS_Current.SetValue(OPQO.Off);
            VS_Default.SetValue(OPQO.Off);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.VS_OGL.InstanceName);
                    u.Supported = GetSupported(s.VS_OGL.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.VS_OGL.InstanceName);

                    // As in Parse_TL, usability is set before parsing, so it survives a failure in
                    // the value parsing below.
                    UsabilityVS.SetValue(u);

                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        VS_Default.SetValue((OPQO)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        VS_Current.SetValue((OPQO)(int.Parse(p[0].WriteRead.PropertyValue)));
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

        // Enable Stereo 3D ADL 6.2.0
        private void Parse_H3D(SRadeon3D s)
        {           
            // Both values are seeded to Disable. They change only if both ADL calls succeed and
            // the capability flags allow adjustment.
            H3D_Current.SetValue(DE.Disable);
            H3D_Default.SetValue(DE.Disable);

            if (!NullDriver)
            {
                try
                {
                    bool bEnabled = false;
                    // The ADL entry points are checked for null before use. An unbound function
                    // skips the query, leaving bEnabled false and the seeded Disable values in
                    // place.
                    if (ADL.ADL.ADL_Adapter_Speed_Caps != null)
                    {
                        int isSupported = 0, isStereoSettingAdjustable = 0;
                        // The query targets the adapter index held by the base class and returns
                        // two flags through ref.
                        Int32 dStatus = ADL.ADL.ADL_Adapter_Speed_Caps(base.Adapter.SAdapter.Index, ref isSupported, ref isStereoSettingAdjustable);
                        if (dStatus == ADL.ADL.ADL_OK)
                        {
                            // check if application has the right to operate S3D
                            bEnabled = (isSupported == 1 && isStereoSettingAdjustable == 1);
                            // The get call is made only when both flags equal exactly 1; any other
                            // value, including 2, leaves bEnabled false.
                            if (bEnabled && ADL.ADL.ADL_Adapter_Speed_Get != null)
                            {
                                int currentStatus = 0, defaultStatus = 0;

                                dStatus = ADL.ADL.ADL_Adapter_Speed_Get(base.Adapter.SAdapter.Index, ref currentStatus, ref defaultStatus);

                                if(dStatus == ADL.ADL.ADL_OK)
                                {
                                    // Only a status of 1 maps to Enable; any other integer maps to
                                    // Disable. Example: currentStatus 0 and defaultStatus 1 give
                                    // current Disable and default Enable.
                                    H3D_Current.SetValue((currentStatus == 1) ? DE.Enable : DE.Disable);
                                    H3D_Default.SetValue((defaultStatus == 1) ? DE.Enable : DE.Disable);
                                }
                            }
                        }
                    }

                    // Usability is built whether or not the ADL queries ran. A caps call that
                    // fails or is missing makes Supported false, whatever GetSupported would
                    // return.
                    Usability u = new Usability(true);

                    // The && short-circuits, so GetSupported is only called when bEnabled is true.
                    u.Supported = ((bEnabled) && GetSupported(s.H3D.InstanceName))? true : false;
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.H3D.InstanceName);
                    u.Available = GetAvailability(s.H3D.InstanceName);

                    UsabilityH3D.SetValue(u);
                }
                catch (Exception e)
                {
                    // Unlike the other Parse_ methods, this catch passes the exception object to
                    // the log along with the message.
                    LogMessages.Exception(e, Invalid + "Parse_H3D");
                }
            }
        }

        // OpenGL Triple Buffering ADL 6.2.0
        private void Make_TB_OGL(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TB_OGL.InstanceName;

            f.PropertyList = new PropertySetting[2];

            f.PropertyList[0].WriteRead.PropertyName = s.TB_OGL.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.TB_OGL.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_TB_OGL(SRadeon3D s, FeatureSetting f)
        {
            // Triple buffering seeds both values to Enable, unlike most features here, which seed
            // to Disable.
            TB_Current.SetValue(DE.Enable);
            TB_Default.SetValue(DE.Enable);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.TB_OGL.InstanceName);
                    u.Supported = GetSupported(s.TB_OGL.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TB_OGL.InstanceName);

                    // Usability is published before the values are parsed, so a later parse
                    // failure does not undo it.
                    UsabilityTB.SetValue(u);

                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        TB_Default.SetValue((DE)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        TB_Current.SetValue((DE)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        // An empty current string copies the default: the registry default when
                        // p[1] parsed, otherwise the seeded Enable.
                        TB_Current.SetValue(TB_Default.Value.Value);
                    }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_TB_OGL");
                }
            }
        }
    
        // Transparent Multisampling ADL 6.2.0
        private void Make_TAA_D3D(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TAA_D3D.InstanceName;

            f.PropertyList = new PropertySetting[2];

            // Parse_TAA_D3D reads entry 0 as the current value and entry 1 as the default.
            f.PropertyList[0].WriteRead.PropertyName = s.TAA_D3D.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.TAA_D3D.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_TAA_D3D(SRadeon3D s, FeatureSetting f)
        {
            TAA_Current.SetValue(DEE.Disable);
            // Here the field TAA_D3D holds the default and serves as the fallback for TAA_Current.
            TAA_D3D.SetValue(DEE.Disable);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.TAA_D3D.InstanceName);
                    u.Supported = GetSupported(s.TAA_D3D.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TAA_D3D.InstanceName);

                    // As with the VS and TB parsers, usability is set ahead of value parsing.
                    UsabilityTAA.SetValue(u);

                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        TAA_D3D.SetValue((DEE)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        TAA_Current.SetValue((DEE)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        TAA_Current.SetValue(TAA_D3D.Value.Value);
                    }
                }
                catch
                {
                    // The logged label here is "Parse_TAA", not the method's full name.
                    LogMessages.LogError(Invalid + "Parse_TAA");
                }
            }
        }

        // Application profile – Morphological Filtering
        private void Make_MorphologicalFiltering(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.MorphologicalFiltering.InstanceName;

            f.PropertyList = new PropertySetting[2];

            // Parse_MorphologicalFiltering reads these two entries as the current value and the
            // default.
            f.PropertyList[0].WriteRead.PropertyName = s.MorphologicalFiltering.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.MorphologicalFiltering.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_MorphologicalFiltering(SRadeon3D s, FeatureSetting f)
        {
            MLF_Current.SetValue(DE.Disable);
            MLF_Default.SetValue(DE.Disable);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.MorphologicalFiltering.InstanceName);
                    u.Supported = GetSupported(s.MorphologicalFiltering.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.MorphologicalFiltering.InstanceName);

                    // The registry default replaces the seeded Disable only when the string is
                    // non-empty and numeric.
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        MLF_Default.SetValue((DE)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        MLF_Current.SetValue((DE)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        MLF_Current.SetValue(MLF_Default.Value.Value);
                    }

                    // Usability is published after the values are parsed, so a parse exception
                    // leaves UsabilityMLF unchanged.
                    UsabilityMLF.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_MLF");
                }
            }
        }

        // Application profile – Surface Format Replacements
        private void Make_SurfaceFormatReplacements(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.SurfaceFormatReplacements.InstanceName;

            f.PropertyList = new PropertySetting[2];

            // Entry 0 is the write-read current value; entry 1 adds regkeyName_DEF for the
            // default.
            f.PropertyList[0].WriteRead.PropertyName = s.SurfaceFormatReplacements.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.SurfaceFormatReplacements.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_SurfaceFormatReplacements(SRadeon3D s, FeatureSetting f)
        {
            SurfaceFormatReplacements_Current.SetValue(DE.Disable);
            SurfaceFormatReplacements_Default.SetValue(DE.Disable);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.SurfaceFormatReplacements.InstanceName);
                    u.Supported = GetSupported(s.SurfaceFormatReplacements.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.SurfaceFormatReplacements.InstanceName);

                    // Unlike the earlier features, an absent default overrides the Supported
                    // result from GetSupported and sets it to false. The current value is still
                    // parsed from entry 0 if present, or falls back to the seeded Disable.
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        SurfaceFormatReplacements_Default.SetValue((DE)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }
                    else
                    {
                        // If you do not have target value – MUST return FAIL
                        u.Supported = false;
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        SurfaceFormatReplacements_Current.SetValue((DE)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        SurfaceFormatReplacements_Current.SetValue(SurfaceFormatReplacements_Default.Value.Value);
                    }

                    // Usability is set last, so it carries the Supported = false decision above
                    // and is skipped if any int.Parse throws.
                    UsabilitySurfaceFormatReplacements.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_SurfaceFormatReplacements");
                }
            }
        }

        // Application profile – Texture Filtering Quality
        private void Make_TextureFilteringQuality(SRadeon3D s, out FeatureSetting f)
        {
            f.Name = s.TextureFilteringQuality.InstanceName;

            f.PropertyList = new PropertySetting[2];

            // Parse_TextureFilteringQuality reads these two entries by the same positions.
            f.PropertyList[0].WriteRead.PropertyName = s.TextureFilteringQuality.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.TextureFilteringQuality.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }

        private void Parse_TextureFilteringQuality(SRadeon3D s, FeatureSetting f)
        {
            // Both values are seeded to HiQuality and kept when no driver is present or parsing
            // fails.
            TFQ_Current.SetValue(TFQ_HQP.HiQuality);
            TFQ_Default.SetValue(TFQ_HQP.HiQuality);

            if (!NullDriver)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;
                    Usability u = new Usability(true);

                    u.Available = GetAvailability(s.TextureFilteringQuality.InstanceName);
                    u.Supported = GetSupported(s.TextureFilteringQuality.InstanceName);
                    u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TextureFilteringQuality.InstanceName);

                    // As with surface format replacements, a missing default string makes the
                    // feature unsupported even when GetSupported returns true.
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        TFQ_Default.SetValue((TFQ_HQP)(int.Parse(p[1].ReadOnly.PropertyValue)));
                    }
                    else
                    {
                        // If you do not have target value – MUST return FAIL
                        u.Supported = false;
                    }

                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        TFQ_Current.SetValue((TFQ_HQP)(int.Parse(p[0].WriteRead.PropertyValue)));
                    }
                    else
                    {
                        // Example: with p[1] absent and p[0] empty, Supported becomes false and
                        // current keeps the seeded HiQuality through this copy of the default.
                        TFQ_Current.SetValue(TFQ_Default.Value.Value);
                    }

                    UsabilityTFQ.SetValue(u);
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_TFQ");
                }
            }
        }

        // Catalyst AI
        private void Make_CAI(SRadeon3D s, out FeatureSetting f)
        {
            // This uses the same two-entry layout: entry 0 is the control's write-read value and
            // entry 1 its read-only default under umdRegistryPath.
            f.Name = s.CAI.InstanceName;

            f.PropertyList = new PropertySetting[2];

            f.PropertyList[0].WriteRead.PropertyName = s.CAI.Control.InstanceName;
            f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

            f.PropertyList[1].ReadOnly.PropertyName = s.CAI.Control.InstanceName + regkeyName_DEF;
            f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
        }
    }
}
