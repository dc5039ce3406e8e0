/*
 * Reads and interprets registry settings for several Radeon 3D features: texture filtering
 * quality, CAI, GI_D3D, AAA, AAMode and AAF. Each feature has a pair of methods. Make_ fills a
 * FeatureSetting with property names under umdRegistryPath. Parse_ later reads the PropertyValue
 * strings at the same array indexes, so the slot layout in the two methods must stay in step.
 * Every Parse_ except Parse_AAF first stores fallback values, then, unless NullDriver is set,
 * builds a Usability record and overrides the fallbacks with integers parsed from the registry
 * strings. Any exception is caught and logged, so values set before the failure remain, and a
 * Usability set after it is skipped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
  public sealed partial class RT_Radeon3D : RT_GraphicsAspect
  {
    #region Implementation

    #region TextureFilteringQuality
    /// <summary>
    /// Builds two slots: index 0 is the writable current value named after the control, and index 1
    /// is the read-only default, named with the regkeyName_DEF suffix appended.
    /// </summary>
    private void
    Make_TextureFilteringQuality
    (
      SRadeon3D               s,
      out FeatureSetting      f
    )
    {
      f.Name          = s.TextureFilteringQuality.InstanceName;
      // The array must hold at least two entries, because Parse_TextureFilteringQuality reads p[0]
      // and p[1].
      f.PropertyList  = new PropertySetting[2];

      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName  = s.TextureFilteringQuality.Control.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName    = umdRegistryPath;

      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName  = (s.TextureFilteringQuality.Control.InstanceName + regkeyName_DEF);
      f.PropertyList[1].ReadOnly.SubKeyName    = umdRegistryPath;
    }

    private void
    Parse_TextureFilteringQuality
    (
      SRadeon3D           s,
      FeatureSetting          f
    )
    {
      // These fallbacks are stored before the NullDriver check, so both fields hold the cast value
      // 1 even when no registry data is parsed.
      TFQ_Current.SetValue((TextureFilterQuality)1);
      TFQ_Default.SetValue((TextureFilterQuality)1);

      if (!NullDriver)
      {
        try
        {
          PropertySetting[]     p = f.PropertyList;
          Usability             u = new Usability(true);

          // All three usability flags are looked up by the feature's instance name, not by the
          // control name used for the registry slots.
          u.Available = GetAvailability(s.TextureFilteringQuality.InstanceName);
          u.Supported = GetSupported(s.TextureFilteringQuality.InstanceName);
          u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.TextureFilteringQuality.InstanceName);


          //Load Default
          if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
          {
            // int.Parse throws on non-numeric text. The catch below then skips
            // UsabilityTFQ.SetValue, leaving usability unset for this pass.
            TFQ_Default.SetValue((TextureFilterQuality)int.Parse(p[1].ReadOnly.PropertyValue));
          }
          else
          {
            // With no stored default, the feature is reported unsupported, but TFQ_Default keeps
            // its fallback of 1.
            u.Supported = false;
          }

          //Load Current
          if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
          {
            //Load User Mode Display settings
            TFQ_Current.SetValue((TextureFilterQuality)int.Parse(p[0].WriteRead.PropertyValue));
          }
          else
          {
            // An empty current value copies the default, whether that default came from the
            // registry or from the fallback. For example, current "" and default "2" gives
            // TFQ_Current = 2.
            TFQ_Current.SetValue(TFQ_Default.Value.Value);
          }

          // Usability is published only after both values parse successfully.
          UsabilityTFQ.SetValue(u);
        }
        catch
        {
          // Every exception is swallowed here. The TFQ fields keep whatever was set before the
          // failure.
          LogMessages.LogError(Invalid + "Parse_TFQ");
        }
      }
    }
    #endregion TextureFilteringQuality

    #region ChannelAntialiasing

    /// <summary>
    /// Uses the same two-slot layout as texture filtering: index 0 is the current control value and
    /// index 1 is its "_DEF" default.
    /// </summary>
    private void Make_CAI(SRadeon3D s, out FeatureSetting f)
    {
      f.Name = s.CAI.InstanceName;
      f.PropertyList = new PropertySetting[2];

      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName = s.CAI.Control.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName = (s.CAI.Control.InstanceName + "_DEF");
      f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
    }


    private void Parse_CAI(SRadeon3D s, FeatureSetting f)
    {
      // The fallback cast value 1 stays in place when NullDriver is set or when the registry gives
      // nothing.
      AI_Current.SetValue((AdaptiveAntiAliasingControlState)1);
      AI_Default.SetValue((AdaptiveAntiAliasingControlState)1);

      if (!NullDriver)
      {
        try
        {
          PropertySetting[] p = f.PropertyList;
          Usability u = new Usability(true);
          u.Available = GetAvailability(s.CAI.InstanceName);
          u.Supported = GetSupported(s.CAI.InstanceName);
          u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.CAI.InstanceName);

          // Usability is published before any value is parsed, so a later parse failure still
          // leaves UsabilityAI set.
          UsabilityAI.SetValue(u);

          //Load Default
          if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
          {
            // There is no else branch: a missing default keeps the fallback and does not change
            // Supported.
            AI_Default.SetValue((AdaptiveAntiAliasingControlState)(int.Parse(p[1].ReadOnly.PropertyValue)));
          }

          //Load Current
          if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
          {
            AI_Current.SetValue((AdaptiveAntiAliasingControlState)int.Parse(p[0].WriteRead.PropertyValue));
          }
          else
          {
            // Worked case: current "" and default "3" gives AI_Current =
            // (AdaptiveAntiAliasingControlState)3, while both empty leaves it at the fallback 1.
            AI_Current.SetValue(AI_Default.Value.Value);
          }
        }
        catch
        {
          // On failure, AI_Current and AI_Default keep the values assigned before the exception.
          LogMessages.LogError(Invalid + "Parse_CAI");
        }
      }
    }
    #endregion ChannelAntialiasing
    #region GlobalImage

    /// <summary>
    /// Two slots again: index 0 is the writable control value and index 1 is the read-only "_DEF"
    /// default.
    /// </summary>
    private void Make_GI_D3D(SRadeon3D s, out FeatureSetting f)
    {
      f.Name = s.GI_D3D.InstanceName;
      f.PropertyList = new PropertySetting[2];

      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName = s.GI_D3D.Control.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;

      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName = (s.GI_D3D.Control.InstanceName + "_DEF");
      f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;
    }

    private void Parse_GI_D3D(SRadeon3D s, FeatureSetting f)
    {
      // Both values start Disabled and stay that way when NullDriver is set.
      GI_Current.SetValue(ToggleState.Disabled);
      GI_Default.SetValue(ToggleState.Disabled);

      if (!NullDriver)
      {
        try
        {
          PropertySetting[] p = f.PropertyList;
          Usability u = new Usability(true);
          u.Available = GetAvailability(s.GI_D3D.InstanceName);
          u.Supported = GetSupported(s.GI_D3D.InstanceName);
          u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.GI_D3D.InstanceName);

          // As with CAI, usability is stored before parsing, so it survives a parse failure below.
          UsabilityGI.SetValue(u);

          //Load Default
          if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
          {
            // The stored integer is cast straight to ToggleState without checking the range.
            GI_Default.SetValue((ToggleState)(int.Parse(p[1].ReadOnly.PropertyValue)));
          }

          //Load Current
          if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
          {
            GI_Current.SetValue((ToggleState)int.Parse(p[0].WriteRead.PropertyValue));
          }
          else
          {
            // An empty current value inherits the default, so a default of "1" with no current
            // gives GI_Current = (ToggleState)1.
            GI_Current.SetValue(GI_Default.Value.Value);
          }
        }
        catch
        {
          // The exception is swallowed. GI values keep whatever was assigned before it.
          LogMessages.LogError(Invalid + "Parse_DXT_D3D");
        }
      }
    }
    #endregion GlobalImage
    
    #region Anti-Aliasing
    /// <summary>
    /// Ten slots in fixed positions: 0 and 1 are the control current and default; 2 is the
    /// supersampling "_NA" flag; 3 and 4 are the supersampling level current and default; 5 is the
    /// multisampling "_NA" flag; 6 and 7 are the multisampling level current and default; 8 and 9
    /// are the method current and default.
    /// </summary>
    private void Make_AAA(SRadeon3D s, out FeatureSetting f)
    {
      f.Name = s.AAA.InstanceName;
      // Parse_AAA indexes up to p[9], so this size and the slot order must match it exactly.
      f.PropertyList = new PropertySetting[10];
      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName = s.AAA.AAAControl.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName = umdRegistryPath;
      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName = (s.AAA.AAAControl.InstanceName + "_DEF");
      f.PropertyList[1].ReadOnly.SubKeyName = umdRegistryPath;

      //Load NAVisible for Supersampling
      f.PropertyList[2].ReadOnly.PropertyName = s.AAA.SSAAALevel.InstanceName + "_NA";
      f.PropertyList[2].ReadOnly.SubKeyName = umdRegistryPath;

      // User Mode Display settings
      f.PropertyList[3].WriteRead.PropertyName = s.AAA.SSAAALevel.InstanceName;
      f.PropertyList[3].WriteRead.SubKeyName = umdRegistryPath;
      //Load Default
      f.PropertyList[4].ReadOnly.PropertyName = (s.AAA.SSAAALevel.InstanceName + "_DEF");
      f.PropertyList[4].ReadOnly.SubKeyName = umdRegistryPath;


      //Load NAVisible for Multi-Sampling
      f.PropertyList[5].ReadOnly.PropertyName = s.AAA.MSAAALevel.InstanceName + "_NA";
      f.PropertyList[5].ReadOnly.SubKeyName = umdRegistryPath;

      // User Mode Display settings
      f.PropertyList[6].WriteRead.PropertyName = s.AAA.MSAAALevel.InstanceName;
      f.PropertyList[6].WriteRead.SubKeyName = umdRegistryPath;
      //Load Default
      f.PropertyList[7].ReadOnly.PropertyName = (s.AAA.MSAAALevel.InstanceName + "_DEF");
      f.PropertyList[7].ReadOnly.SubKeyName = umdRegistryPath;

      // User Mode Display settings
      f.PropertyList[8].WriteRead.PropertyName = s.AAA.AAAMethod.InstanceName;
      f.PropertyList[8].WriteRead.SubKeyName = umdRegistryPath;
      //Load Default
      f.PropertyList[9].ReadOnly.PropertyName = (s.AAA.AAAMethod.InstanceName + "_DEF");
      f.PropertyList[9].ReadOnly.SubKeyName = umdRegistryPath;
    }

    private void Parse_AAA(SRadeon3D s, FeatureSetting f)
    {
      // Fallbacks for the toggle, the method and both level families are set before the NullDriver
      // check.
      AAA_Current.SetValue(ToggleState.Disabled);
      AAA_Default.SetValue(ToggleState.Disabled);
      AAA_Method_Current.SetValue(AAAMethod.MultiSampling);
      AAA_Method_Default.SetValue(AAAMethod.MultiSampling);

      // This local flag starts Disabled and switches to Enabled only when slot 2 parses to exactly
      // 1.
      ED SS_Level_NA = ED.Disabled;
      SSAAA_Level_Current.SetValue(SupersampleLevel.SS2x1V);
      SSAAA_Level_Default.SetValue(SupersampleLevel.SS2x1V);

      ED MS_Level_NA = ED.Disabled;
      MSAAA_Level_Current.SetValue(MultisampleLevel.MSAA2x);
      MSAAA_Level_Default.SetValue(MultisampleLevel.MSAA2x);

      if (!NullDriver)
      {
        try
        {
          PropertySetting[] p = f.PropertyList;
          Usability u = new Usability(true);

          u.Available = GetAvailability(s.AAA.InstanceName);
          u.Supported = GetSupported(s.AAA.InstanceName);
          u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAA.InstanceName);

          //Load Default
          if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
          {
            AAA_Default.SetValue((ToggleState)(int.Parse(p[1].ReadOnly.PropertyValue)));
          }

          //Load Current
          if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
          {
            AAA_Current.SetValue((ToggleState)int.Parse(p[0].WriteRead.PropertyValue));
          }
          else
          {
            AAA_Current.SetValue(AAA_Default.Value.Value);
          }

          //Load Supersampling NAVisible
          if (p[2].ReadOnly.PropertyValue != null && p[2].ReadOnly.PropertyValue.Length > 0)
          {
            // For example, "1" hides the supersampling level, while "0" or "2" leaves SS_Level_NA
            // Disabled.
            if ((int.Parse(p[2].ReadOnly.PropertyValue)) == 1)
              SS_Level_NA = ED.Enabled;
          }

          // When not flagged, the supersampling level follows the usual rule: read the default,
          // then the current value, falling back to the default.
          if (SS_Level_NA == ED.Disabled)
          {
            //Load Default
            if (p[4].ReadOnly.PropertyValue != null && p[4].ReadOnly.PropertyValue.Length > 0)
            {
              SSAAA_Level_Default.SetValue((SupersampleLevel)(int.Parse(p[4].ReadOnly.PropertyValue)));
            }

            //Load Current
            if (p[3].WriteRead.PropertyValue != null && p[3].WriteRead.PropertyValue.Length > 0)
            {
              SSAAA_Level_Current.SetValue((SupersampleLevel)(int.Parse(p[3].WriteRead.PropertyValue)));
            }
            else
            {
              SSAAA_Level_Current.SetValue(SSAAA_Level_Default.Value.Value);
            }
          }
          else //NAVisible=1, not to show SS panel
          {
            // When flagged, both level fields are forced to NA, and slots 3 and 4 are ignored.
            SSAAA_Level_Current.SetValue(SupersampleLevel.NA);
            SSAAA_Level_Default.SetValue(SupersampleLevel.NA);
          }


          //Load Multi-Sampling NAVisible
          if (p[5].ReadOnly.PropertyValue != null && p[5].ReadOnly.PropertyValue.Length > 0)
          {
            // The multisampling flag follows the same rule: only a parsed value of exactly 1 from
            // slot 5 hides the level.
            if ((int.Parse(p[5].ReadOnly.PropertyValue)) == 1)
              MS_Level_NA = ED.Enabled;
          }

          if (MS_Level_NA == ED.Disabled)
          {
            //Load Default
            if (p[7].ReadOnly.PropertyValue != null && p[7].ReadOnly.PropertyValue.Length > 0)
            {
              // The registry integer is cast directly to MultisampleLevel.
              MSAAA_Level_Default.SetValue((MultisampleLevel)(int.Parse(p[7].ReadOnly.PropertyValue)));
            }
            //Load Current
            if (p[6].WriteRead.PropertyValue != null && p[6].WriteRead.PropertyValue.Length > 0)
            {
              MSAAA_Level_Current.SetValue((MultisampleLevel)(int.Parse(p[6].WriteRead.PropertyValue)));
            }
            else
            {
              MSAAA_Level_Current.SetValue(MSAAA_Level_Default.Value.Value);
            }
          }
          else //NAVisible=1, not to show MS panel
          {
            // A flagged multisampling level ignores slots 6 and 7 and reports NA for both values.
            MSAAA_Level_Current.SetValue(MultisampleLevel.NA);
            MSAAA_Level_Default.SetValue(MultisampleLevel.NA);
          }


          //Load Default
          if (p[9].ReadOnly.PropertyValue != null && p[9].ReadOnly.PropertyValue.Length > 0)
          {
            // The method default and current come from slots 9 and 8. The current value falls back
            // to the default as elsewhere.
            AAA_Method_Default.SetValue((AAAMethod)(int.Parse(p[9].ReadOnly.PropertyValue)));
          }
          //Load Current
          if (p[8].WriteRead.PropertyValue != null && p[8].WriteRead.PropertyValue.Length > 0)
          {
            AAA_Method_Current.SetValue((AAAMethod)(int.Parse(p[8].WriteRead.PropertyValue)));
          }
          else
          {
            AAA_Method_Current.SetValue(AAA_Method_Default.Value.Value);
          }

          // The feature is marked unsupported only when both level defaults cast to -1. If only
          // one is -1, Supported is left unchanged.
          if ((int)MSAAA_Level_Default.Value.Value == -1)
           {
               if((int)SSAAA_Level_Default.Value.Value == -1)
                   u.Supported = false;
           }
         // Usability is stored last, so any parse exception above leaves UsabilityAAA unset.
         UsabilityAAA.SetValue(u);
        }
        catch
        {
          // On failure, every AAA field keeps the value reached before the exception.
          LogMessages.LogError(Invalid + "Parse_TRAA");
        }
      }
    }
    #endregion Anti-Aliasing

    #region Anti-Aliasing Setting
    /// <summary>
    /// Six slots in three pairs: the writable current value sits at the even index and its "_DEF"
    /// default at the next odd index, for ASTT (0,1), ASD (2,3) and ASE (4,5).
    /// </summary>
    private void
    Make_AAMode
    (
    SRadeon3D s,
      out FeatureSetting f
    )
    {
      f.Name = s.AAMode.InstanceName;
      // The array size must cover index 5, which Parse_AAMode reads.
      f.PropertyList = new PropertySetting[6];

      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName = s.AAMode.ASTTValue.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName   = umdRegistryPath;

      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName  = s.AAMode.ASTTValue.InstanceName + "_DEF";
      f.PropertyList[1].ReadOnly.SubKeyName    = umdRegistryPath;

      // User Mode Display settings
      f.PropertyList[2].WriteRead.PropertyName = s.AAMode.ASDValue.InstanceName;
      f.PropertyList[2].WriteRead.SubKeyName   = umdRegistryPath;

      //Load Default
      f.PropertyList[3].ReadOnly.PropertyName  = s.AAMode.ASDValue.InstanceName + "_DEF";
      f.PropertyList[3].ReadOnly.SubKeyName    = umdRegistryPath;

      // User Mode Display settings
      f.PropertyList[4].WriteRead.PropertyName = s.AAMode.ASEValue.InstanceName;
      f.PropertyList[4].WriteRead.SubKeyName   = umdRegistryPath;

      //Load Default
      f.PropertyList[5].ReadOnly.PropertyName  = s.AAMode.ASEValue.InstanceName + "_DEF";
      f.PropertyList[5].ReadOnly.SubKeyName    = umdRegistryPath;
    }

    private void
    Parse_AAMode
    (
    SRadeon3D           s,
      FeatureSetting          f
    )
    {
      // Fallbacks are Disabled, NA and Performance. They remain whenever NullDriver is set or the
      // feature is unsupported.
      ASTT_Value_Current.SetValue(ToggleState.Disabled);
      ASTT_Value_Default.SetValue(ToggleState.Disabled);
      ASD_Value_Current.SetValue(SupersampleLevel.NA);
      ASD_Value_Default.SetValue(SupersampleLevel.NA);
      ASE_Value_Current.SetValue(AAMode.Performance);
      ASE_Value_Default.SetValue(AAMode.Performance);

      if (!NullDriver)
      {
        try
        {
          PropertySetting[]     p = f.PropertyList;
          Usability             u = new Usability(true);
          u.Available = GetAvailability(s.AAMode.InstanceName);
          u.Supported = GetSupported(s.AAMode.InstanceName);
          u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAMode.InstanceName);

          // Registry values are read only when GetSupported reports the feature supported.
          // Usability is still published either way.
          if (u.Supported)
          {
            //Load Current
            if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
            {
              // Unlike the other features, an empty current value does not inherit the default.
              // For example, p[0] "" and p[1] "1" leaves ASTT current Disabled and sets the
              // default to (ToggleState)1.
              ASTT_Value_Current.SetValue((ToggleState)(int.Parse(p[0].WriteRead.PropertyValue)));
            }
            //Load Default
            if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
            {
              ASTT_Value_Default.SetValue((ToggleState)(int.Parse(p[1].ReadOnly.PropertyValue)));
            }
            //Load Current
            if (p[2].WriteRead.PropertyValue != null && p[2].WriteRead.PropertyValue.Length > 0)
            {
              // The ASD pair is cast to SupersampleLevel, the same enum used by the AAA
              // supersampling level.
              ASD_Value_Current.SetValue((SupersampleLevel)(int.Parse(p[2].WriteRead.PropertyValue)));
            }
            //Load Default
            if (p[3].ReadOnly.PropertyValue != null && p[3].ReadOnly.PropertyValue.Length > 0)
            {
              ASD_Value_Default.SetValue((SupersampleLevel)(int.Parse(p[3].ReadOnly.PropertyValue)));
            }
            //Load Current
            if (p[4].WriteRead.PropertyValue != null && p[4].WriteRead.PropertyValue.Length > 0)
            {
              ASE_Value_Current.SetValue((AAMode)(int.Parse(p[4].WriteRead.PropertyValue)));
            }
            //Load Default
            if (p[5].ReadOnly.PropertyValue != null && p[5].ReadOnly.PropertyValue.Length > 0)
            {
              ASE_Value_Default.SetValue((AAMode)(int.Parse(p[5].ReadOnly.PropertyValue)));
            }
          }

          // Reached only if every parse above succeeds. An exception skips this store.
          UsabilityAAMode.SetValue(u);
        }
        catch
        {
          LogMessages.LogError(Invalid + "Parse_AAMode");
        }
      }
    }
    #endregion Anti-Aliasing Setting

    #region FastApproximateAntiAliasing

    private void
    Make_AAF
    (
    SRadeon3D           s,
    out FeatureSetting  f
    )
    {
      // Four slots: 0 is the current filter, 1 is its "_DEF" default, 2 is the "_Value_SET" table
      // and 3 is the "_Mapping_SET" table.
      f.Name         = s.AAF.InstanceName;    
      f.PropertyList = new PropertySetting[4];

      // User Mode Display settings
      f.PropertyList[0].WriteRead.PropertyName = s.AAF.Filter.InstanceName;
      f.PropertyList[0].WriteRead.SubKeyName   = umdRegistryPath;

      //Load Default
      f.PropertyList[1].ReadOnly.PropertyName  = (s.AAF.Filter.InstanceName) + "_DEF";
      f.PropertyList[1].ReadOnly.SubKeyName    = umdRegistryPath;

      // Parse_AAF reads slots 2 and 3 as comma- and space-separated tables.
      f.PropertyList[2].WriteRead.PropertyName = (s.AAF.Filter.InstanceName) + "_Value_SET";
      f.PropertyList[2].WriteRead.SubKeyName = umdRegistryPath;

      f.PropertyList[3].WriteRead.PropertyName = (s.AAF.Filter.InstanceName) + "_Mapping_SET";
      f.PropertyList[3].WriteRead.SubKeyName = umdRegistryPath;
     }


    /// <summary>
    /// No fallback values are set here, so when NullDriver is set the AAF fields keep whatever they
    /// held before.
    /// </summary>
    private void Parse_AAF(SRadeon3D s, FeatureSetting f)
    {
      if (!NullDriver)
      {
        try
        {
            PropertySetting[] p = f.PropertyList;
            // Usability is constructed with false here, unlike the other Parse_ methods, which
            // pass true. The three flags are then overwritten from the lookups.
            Usability u = new Usability(false);
            u.Available = GetAvailability(s.AAF.InstanceName);
            u.Supported = GetSupported(s.AAF.InstanceName);
            u.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAF.InstanceName);

            //Default Filter
            if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
            {
              // Filter names are kept as strings and are not parsed to integers.
              AAF_Filter_Default.SetValue(p[1].ReadOnly.PropertyValue);
            }
            else
            {
              // A missing default filter makes the feature unsupported.
              u.Supported = false;
            }

            if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
            {
              AAF_Filter_Current.SetValue(p[0].WriteRead.PropertyValue);
            }
            else if(u.Supported)
            {
              // The current filter copies the default only while the feature is still supported.
              // An empty current value with no default leaves AAF_Filter_Current untouched.
              AAF_Filter_Current.SetValue(AAF_Filter_Default.Value.Value);
            }

            // The value table is a comma-separated list of name:integer pairs. For example,
            // "A:1,B:4" yields two entries, (A,1) and (B,4).
            if (p[2].WriteRead.PropertyValue != null && p[2].WriteRead.PropertyValue.Length > 0)
            {
              string[] table_value_set;

              string str3 = p[2].WriteRead.PropertyValue;
              table_value_set = str3.Split(',');

              AAFValueStruct aafvs;
              aafvs = new AAFValueStruct();
              List<AAFValueStruct> aafvs_List = new List<AAFValueStruct>();
              for (int i = 0; i < table_value_set.Length; i++)
              {
                  // A pair without a colon throws IndexOutOfRangeException at the next index, and
                  // a non-integer value throws FormatException. Both reach the catch, which skips
                  // the usability store.
                  string[] table_value_ev = table_value_set[i].Split(':');

                  aafvs.filterName = table_value_ev[0];
                  aafvs.filterValue = (int.Parse(table_value_ev[1]));

                 aafvs_List.Add(aafvs);
              }

              AAFValueSet aafVS = new AAFValueSet(aafvs_List);

              AAF_Value_Set.SetValue(aafVS);
            }
            else
            {
                // An empty value table makes the feature unsupported, and AAF_Value_Set is not
                // touched.
                u.Supported = false;
            }//p[2].WriteRead.PropertyValue

            // The mapping table holds space-separated groups in the form level(name:integer,...).
            // For example, "4(A:2,B:4) 8(A:8)" yields (4,A,2), (4,B,4) and (8,A,8).
            if (p[3].WriteRead.PropertyValue != null && p[3].WriteRead.PropertyValue.Length > 0)
            {
                string mappingStr = p[3].WriteRead.PropertyValue;
                string[] table_mapping_set = mappingStr.Split(' ');

                AAFMappingStruct aafms;
                aafms = new AAFMappingStruct();
                List<AAFMappingStruct> aafms_List = new List<AAFMappingStruct>();
                for (int i = 0; i < table_mapping_set.Length; i++)
                {
                    string str = "";
                    // Characters are moved one by one into str until the group starts with "(". A
                    // group with no "(" ends up indexing an empty string and throws, and the catch
                    // below handles it.
                    while (!table_mapping_set[i].StartsWith("(")) // take the string before "(" as aa_level
                          {
                              str += table_mapping_set[i][0];
                              table_mapping_set[i] = table_mapping_set[i].Remove(0, 1);
                          }
                          // aa_level
                          aafms.AALevel = int.Parse(str);
                          // TrimStart and TrimEnd strip every leading "(" and trailing ")",
                          // leaving "A:2,B:4" for the split below.
                          table_mapping_set[i] = table_mapping_set[i].TrimStart('(');
                          table_mapping_set[i] = table_mapping_set[i].TrimEnd(')');
                          
                    string[] splits = table_mapping_set[i].Split(',');
                    foreach (string item in splits)
                    {
                        string[] subtable_ev = item.Split(':');

                        aafms.FilterName = subtable_ev[0];
                        // Each name:integer pair inside the parentheses becomes one entry carrying
                        // the group's AALevel.
                        aafms.EffectiveAA = (int.Parse(subtable_ev[1]));
                        
                        aafms_List.Add(aafms); 
                    }
                }

                AAFMappingSet aafMS = new AAFMappingSet(aafms_List);
                AAF_Mapping_Set.SetValue(aafMS);

            }
            else
            {
                // An empty mapping table also makes the feature unsupported.
                u.Supported = false;
            }//p[3].WriteRead.PropertyValue

            // Final check for AA being supported
            if(!UsabilityAA.Value.Value.Available || !UsabilityAA.Value.Value.Supported)
            {
                u.Supported = false;
            }
            UsabilityAAF.SetValue(u);
          }
        catch (Exception e)
        {
          // Unlike the other catches, this one also logs the exception itself before the error
          // message.
          LogMessages.Exception(e);
          LogMessages.LogError(Invalid + "Parse_AAF");
        }
      }
    }
    #endregion FastApproximateAntiAliasing
    #endregion Implementation
  }
}
