/*
 * Maps anti-aliasing, filter and related 3D features onto registry values under umdRegistryPath
 * and turns the values read back into typed Current/Default fields and Usability records. Each
 * Make_ method builds a PropertySetting array with a fixed index layout. Usually a write-read
 * entry holds the live value, and a read-only entry has the same name plus regkeyName_DEF for the
 * default. The matching Parse_ method reads PropertyValue by those same indexes, so the two
 * layouts must be changed together. Each parser first writes fallback values where it has them,
 * does nothing more when NullDriver is set, and catches any parse failure and logs it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Security.Cryptography;
using Microsoft.Win32;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.ADL.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
  public sealed partial class RT_Radeon3D:
    RT_GraphicsAspect,
    IRadeon3DApplicationProfilesAspect
  {
    #region Parse-Methods

    /// <summary>
    /// Parses the feature under s.CAI: ps[0] is the current value and ps[1] the default, both
    /// integers cast to DEE.
    /// </summary>
    private void Parse_CAI(SRadeon3D s, FeatureSetting f)
    {
      // Fallbacks are written before the NullDriver check, so a null driver or a failed parse
      // leaves both values at Disable.
      AI_Current.SetValue(DEE.Disable);
      AI_Default.SetValue(DEE.Disable);

      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(true);
          usability.Available = GetAvailability(s.CAI.InstanceName);
          usability.Supported = GetSupported(s.CAI.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.CAI.InstanceName);
          // Usability is stored before any value is parsed, so it stays set even when a later
          // Int32.Parse throws.
          UsabilityAI.SetValue(usability);

          // The default is parsed first because an empty current value falls back to it below. If
          // the default is also empty, both values stay at Disable.
          if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
          {
            AI_Default.SetValue((DEE)Int32.Parse(ps[1].ReadOnly.PropertyValue));
          }

          if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
          {
            AI_Current.SetValue((DEE)Int32.Parse(ps[0].WriteRead.PropertyValue));
          }
          else
          {
            AI_Current.SetValue(AI_Default.Value.Value);
          }
        }
        catch
        {
          // A non-numeric string makes Int32.Parse throw a FormatException, which ends up here.
          // Fields already set keep their new values and the rest keep the fallbacks.
          LogMessages.LogError(Invalid + "Parse_CAI");
        }
      }
    }

    /// <summary>
    /// Layout: ps[0] is the write-read current value named after the Control instance, and ps[1] is
    /// its read-only default. The feature itself is named by s.GI_D3D.InstanceName.
    /// </summary>
    private void Make_GI_D3D(SRadeon3D s, out FeatureSetting f) 
    {
      PropertySetting[] ps = new PropertySetting[2]; 
      ps[0].WriteRead.PropertyName = s.GI_D3D.Control.InstanceName;
      ps[0].WriteRead.SubKeyName = umdRegistryPath;
      ps[1].ReadOnly.PropertyName = s.GI_D3D.Control.InstanceName + regkeyName_DEF;
      ps[1].ReadOnly.SubKeyName = umdRegistryPath;
      f.Name = s.GI_D3D.InstanceName;
      f.PropertyList = ps;
    }

    /// <summary>
    /// Same flow as Parse_CAI, with values cast to DE and usability stored in UsabilityGI before
    /// parsing.
    /// </summary>
    private void Parse_GI_D3D(SRadeon3D s, FeatureSetting f)
    {
      GI_Current.SetValue(DE.Disable);
      GI_Default.SetValue(DE.Disable);

      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(true);
          usability.Available = GetAvailability(s.GI_D3D.InstanceName);
          usability.Supported = GetSupported(s.GI_D3D.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.GI_D3D.InstanceName);
          UsabilityGI.SetValue(usability);

          if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
          {
            GI_Default.SetValue((DE)Int32.Parse(ps[1].ReadOnly.PropertyValue));
          }

          if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
          {
            GI_Current.SetValue((DE)Int32.Parse(ps[0].WriteRead.PropertyValue));
          }
          else
          {
            GI_Current.SetValue(GI_Default.Value.Value);
          }
        }
        catch
        {
          LogMessages.LogError(Invalid + "Parse_DXT_D3D");
        }
      }
    }

    /// <summary>
    /// Ten entries: 0/1 are the AAAControl current and default, 2 is the SSAAALevel NA flag, 3/4
    /// its current and default, 5 is the MSAAALevel NA flag, 6/7 its current and default, and 8/9
    /// the AAAMethod current and default. Parse_AAA reads by these exact indexes.
    /// </summary>
    private void Make_AAA(SRadeon3D s, out FeatureSetting f) 
    {
      PropertySetting[] ps = new PropertySetting[10]; 
      ps[0].WriteRead.PropertyName = s.AAA.AAAControl.InstanceName;
      ps[0].WriteRead.SubKeyName = umdRegistryPath;
      ps[1].ReadOnly.PropertyName = s.AAA.AAAControl.InstanceName + regkeyName_DEF;
      ps[1].ReadOnly.SubKeyName = umdRegistryPath;
      ps[2].ReadOnly.PropertyName = s.AAA.SSAAALevel.InstanceName + regkeyName_NA;
      ps[2].ReadOnly.SubKeyName = umdRegistryPath;
      ps[3].WriteRead.PropertyName = s.AAA.SSAAALevel.InstanceName;
      ps[3].WriteRead.SubKeyName = umdRegistryPath;
      ps[4].ReadOnly.PropertyName = s.AAA.SSAAALevel.InstanceName + regkeyName_DEF;
      ps[4].ReadOnly.SubKeyName = umdRegistryPath;
      ps[5].ReadOnly.PropertyName = s.AAA.MSAAALevel.InstanceName + regkeyName_NA;
      ps[5].ReadOnly.SubKeyName = umdRegistryPath;
      ps[6].WriteRead.PropertyName = s.AAA.MSAAALevel.InstanceName;
      ps[6].WriteRead.SubKeyName = umdRegistryPath;
      ps[7].ReadOnly.PropertyName = s.AAA.MSAAALevel.InstanceName + regkeyName_DEF;
      ps[7].ReadOnly.SubKeyName = umdRegistryPath;
      ps[8].WriteRead.PropertyName = s.AAA.AAAMethod.InstanceName;
      ps[8].WriteRead.SubKeyName = umdRegistryPath;
      ps[9].ReadOnly.PropertyName = s.AAA.AAAMethod.InstanceName + regkeyName_DEF;
      ps[9].ReadOnly.SubKeyName = umdRegistryPath;
      f.Name = s.AAA.InstanceName;
      f.PropertyList = ps;
    }

    /// <summary>
    /// Parses the control state, the two level pairs gated by their NA flags, and the method.
    /// Usability is stored only at the end, after a final check on both level defaults.
    /// </summary>
    private void Parse_AAA(SRadeon3D s, FeatureSetting f)
    {
      AAA_Current.SetValue(DE.Disable);
      AAA_Default.SetValue(DE.Disable);
      AAA_Method_Current.SetValue(AAAMethod.MultiSample);
      AAA_Method_Default.SetValue(AAAMethod.MultiSample);
      // Local flags that record whether each NA entry was 1. They start at Disable, so a missing
      // NA entry means the level is read normally.
      ED SSAAA_Current_ED = ED.Disable;
      SSAAA_Level_Current.SetValue(SSAAA.Disabled);
      SSAAA_Level_Default.SetValue(SSAAA.Disabled);
      ED MSAAA_Current_ED = ED.Disable;
      MSAAA_Level_Current.SetValue(MSAAA.Smoothest);
      MSAAA_Level_Default.SetValue(MSAAA.Smoothest);

      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(true);
          usability.Available = GetAvailability(s.AAA.InstanceName);
          usability.Supported = GetSupported(s.AAA.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAA.InstanceName);
          // Unlike Parse_CAI, usability is only built here and is stored at the end. An exception
          // anywhere in this block therefore leaves UsabilityAAA unset.
          if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
          {
            AAA_Default.SetValue((DE)Int32.Parse(ps[1].ReadOnly.PropertyValue));
          }

          if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
          {
            AAA_Current.SetValue((DE)Int32.Parse(ps[0].WriteRead.PropertyValue));
          }
          else
          {
            AAA_Current.SetValue(AAA_Default.Value.Value);
          }
          

          // The flag becomes Enable only when the NA value parses to exactly 1. For example, "1"
          // enables it, while "0" or "2" leave it Disable. A non-numeric value throws.
          if (ps[2].ReadOnly.PropertyValue != null && ps[2].ReadOnly.PropertyValue.Length > 0 && Int32.Parse(ps[2].ReadOnly.PropertyValue) == 1)
          {
            SSAAA_Current_ED = ED.Enable;
          }
          if (SSAAA_Current_ED == ED.Disable)
          {
            if (ps[4].ReadOnly.PropertyValue != null && ps[4].ReadOnly.PropertyValue.Length > 0)
            { 
              SSAAA_Level_Default.SetValue((SSAAA)Int32.Parse(ps[4].ReadOnly.PropertyValue));
            }

            if (ps[3].WriteRead.PropertyValue != null && ps[3].WriteRead.PropertyValue.Length > 0)
            { 
              SSAAA_Level_Current.SetValue((SSAAA)Int32.Parse(ps[3].WriteRead.PropertyValue));
            }
            else
            {
              SSAAA_Level_Current.SetValue(SSAAA_Level_Default.Value.Value);
            }
          }
          else
          {
            // When the NA flag is 1, both the current and default levels are forced to Disabled
            // and the stored level entries are ignored.
            SSAAA_Level_Current.SetValue(SSAAA.Disabled);
            SSAAA_Level_Default.SetValue(SSAAA.Disabled);
          }

          if (ps[5].ReadOnly.PropertyValue != null && ps[5].ReadOnly.PropertyValue.Length > 0 && Int32.Parse(ps[5].ReadOnly.PropertyValue) == 1)
          {
            MSAAA_Current_ED = ED.Enable;
          }
          // Same gating as the SS level: an NA value of 1 forces both MS levels to MSAAA.Disabled.
          // Otherwise the default from ps[7] is used and ps[6] overrides it.
          if (MSAAA_Current_ED == ED.Disable)
          {
            if (ps[7].ReadOnly.PropertyValue != null && ps[7].ReadOnly.PropertyValue.Length > 0)
            { 
              MSAAA_Level_Default.SetValue((MSAAA)Int32.Parse(ps[7].ReadOnly.PropertyValue));
            }

            if (ps[6].WriteRead.PropertyValue != null && ps[6].WriteRead.PropertyValue.Length > 0)
            { 
              MSAAA_Level_Current.SetValue((MSAAA)Int32.Parse(ps[6].WriteRead.PropertyValue));
            }
            else
            {
              MSAAA_Level_Current.SetValue(MSAAA_Level_Default.Value.Value);
            }
          }
          else
          {
            MSAAA_Level_Current.SetValue(MSAAA.Disabled);
            MSAAA_Level_Default.SetValue(MSAAA.Disabled);
          }

          // The method default is parsed before the current value so that an empty ps[8] can copy
          // it. With neither set, both stay MultiSample.
          if (ps[9].ReadOnly.PropertyValue != null && ps[9].ReadOnly.PropertyValue.Length > 0)
          { 
            AAA_Method_Default.SetValue((AAAMethod)Int32.Parse(ps[9].ReadOnly.PropertyValue));
          }

          if (ps[8].WriteRead.PropertyValue != null && ps[8].WriteRead.PropertyValue.Length > 0)
          { 
            AAA_Method_Current.SetValue((AAAMethod)Int32.Parse(ps[8].WriteRead.PropertyValue));
          }
          else
          {
            AAA_Method_Current.SetValue(AAA_Method_Default.Value.Value);
          }

          //if Default MSAAA and SSAAA values are -1, that means that MSAA and SSAA are not avaiable in the system.
          //According to HAS doc, we need to put the supported state as "false" in that case, since it is neither available nor supported.
          if ((int)MSAAA_Level_Default.Value.Value == -1 && (int)SSAAA_Level_Default.Value.Value == -1)
              usability.Supported = false;
          // Stored last, so the Supported override from the -1 check above is included.
          UsabilityAAA.SetValue(usability);
        }
        catch
        {
          LogMessages.LogError(Invalid + "Parse_TRAA");
        }
      }
    }

    /// <summary>
    /// Three current/default pairs: 0/1 for ASTTValue, 2/3 for ASDValue and 4/5 for ASEValue.
    /// </summary>
    private void Make_AAMode(SRadeon3D s, out FeatureSetting f) 
    {
      PropertySetting[] ps = new PropertySetting[6]; 
      ps[0].WriteRead.PropertyName = s.AAMode.ASTTValue.InstanceName;
      ps[0].WriteRead.SubKeyName = umdRegistryPath;
      ps[1].ReadOnly.PropertyName = s.AAMode.ASTTValue.InstanceName + regkeyName_DEF;
      ps[1].ReadOnly.SubKeyName = umdRegistryPath;
      ps[2].WriteRead.PropertyName = s.AAMode.ASDValue.InstanceName;
      ps[2].WriteRead.SubKeyName = umdRegistryPath;
      ps[3].ReadOnly.PropertyName = s.AAMode.ASDValue.InstanceName + regkeyName_DEF;
      ps[3].ReadOnly.SubKeyName = umdRegistryPath;
      ps[4].WriteRead.PropertyName = s.AAMode.ASEValue.InstanceName;
      ps[4].WriteRead.SubKeyName = umdRegistryPath;
      ps[5].ReadOnly.PropertyName = s.AAMode.ASEValue.InstanceName + regkeyName_DEF;
      ps[5].ReadOnly.SubKeyName = umdRegistryPath;
      f.Name = s.AAMode.InstanceName;
      f.PropertyList = ps;
    }

    /// <summary>
    /// Reads the three pairs only when the feature reports Supported. Otherwise they keep the
    /// fallbacks written at the top.
    /// </summary>
    private void Parse_AAMode(SRadeon3D s, FeatureSetting f)
    {
      ASTT_Value_Current.SetValue(DE.Disable);
      ASTT_Value_Default.SetValue(DE.Disable);
      ASD_Value_Current.SetValue(SSAAA.Disabled);
      ASD_Value_Default.SetValue(SSAAA.Disabled);
      ASE_Value_Current.SetValue(AAMode.MS);
      ASE_Value_Default.SetValue(AAMode.MS);

      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(true);
          usability.Available = GetAvailability(s.AAMode.InstanceName);
          usability.Supported = GetSupported(s.AAMode.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAMode.InstanceName);
          // When GetSupported is false, no values are read and only usability is stored.
          if (usability.Supported == true)
          {
          
            // Unlike the other parsers, an empty current value does not copy the default. It
            // simply stays at the fallback written above.
            if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
            { 
              ASTT_Value_Current.SetValue((DE)Int32.Parse(ps[0].WriteRead.PropertyValue));
            }

            if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
            { 
              ASTT_Value_Default.SetValue((DE)Int32.Parse(ps[1].ReadOnly.PropertyValue));
            }
            
            if (ps[2].WriteRead.PropertyValue != null && ps[2].WriteRead.PropertyValue.Length > 0)
            { 
              ASD_Value_Current.SetValue((SSAAA)Int32.Parse(ps[2].WriteRead.PropertyValue));
            }
            
            if (ps[3].ReadOnly.PropertyValue != null && ps[3].ReadOnly.PropertyValue.Length > 0)
            { 
              ASD_Value_Default.SetValue((SSAAA)Int32.Parse(ps[3].ReadOnly.PropertyValue));
            }
            
            if (ps[4].WriteRead.PropertyValue != null && ps[4].WriteRead.PropertyValue.Length > 0)
            { 
              ASE_Value_Current.SetValue((AAMode)Int32.Parse(ps[4].WriteRead.PropertyValue));
            }
            
            if (ps[5].ReadOnly.PropertyValue != null && ps[5].ReadOnly.PropertyValue.Length > 0)
            { 
              ASE_Value_Default.SetValue((AAMode)Int32.Parse(ps[5].ReadOnly.PropertyValue));
            }
          }
          UsabilityAAMode.SetValue(usability);
        }
        catch
        {
          LogMessages.LogError(Invalid + "Parse_AAMode");
        }
      }
    }

    /// <summary>
    /// ps[0]/ps[1] are the filter current and default. ps[2] and ps[3] are write-read entries named
    /// with the _Value_SET and _Mapping_SET suffixes, holding the list strings parsed by Parse_AAF.
    /// </summary>
    private void Make_AAF(SRadeon3D s, out FeatureSetting f) 
    {
      PropertySetting[] ps = new PropertySetting[4]; 
      ps[0].WriteRead.PropertyName = s.AAF.Filter.InstanceName;
      ps[0].WriteRead.SubKeyName = umdRegistryPath;
      ps[1].ReadOnly.PropertyName = s.AAF.Filter.InstanceName + regkeyName_DEF;
      ps[1].ReadOnly.SubKeyName = umdRegistryPath;
      ps[2].WriteRead.PropertyName = s.AAF.Filter.InstanceName + "_Value_SET";
      ps[2].WriteRead.SubKeyName = umdRegistryPath;
      ps[3].WriteRead.PropertyName = s.AAF.Filter.InstanceName + "_Mapping_SET";
      ps[3].WriteRead.SubKeyName = umdRegistryPath;
      f.Name = s.AAF.InstanceName;
      f.PropertyList = ps;
    }

    /// <summary>
    /// Writes no fallbacks, so with NullDriver set the AAF fields are left untouched. Any missing
    /// list or default marks the feature unsupported instead of failing.
    /// </summary>
    private void Parse_AAF(SRadeon3D s, FeatureSetting f)
    {
      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(false);
          usability.Available = GetAvailability(s.AAF.InstanceName);
          usability.Supported = GetSupported(s.AAF.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AAF.InstanceName);

          // An empty default turns Supported off. The current filter below then falls back to the
          // default only while Supported is still true.
          if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
          {
            AAF_Filter_Default.SetValue(ps[1].ReadOnly.PropertyValue);
          }
          else
          {
            usability.Supported = false;
          }
          
          if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
          {
            AAF_Filter_Current.SetValue(ps[0].WriteRead.PropertyValue);
          }
          else if (usability.Supported == true) //dont want to fail a feature because current filter isn't set
          {
            AAF_Filter_Current.SetValue(AAF_Filter_Default.Value.Value);
          }
          
          // Comma-separated "name:value" pairs. For example, "A:0,B:2" adds two entries: A with 0
          // and B with 2. A pair without ':' throws on valueset[1], and a non-numeric value throws
          // in Int32.Parse.
          if (ps[2].WriteRead.PropertyValue != null && ps[2].WriteRead.PropertyValue.Length > 0)
          {
            string[] list = ps[2].WriteRead.PropertyValue.Split(',');
            AAFValueStruct valuesStruct = new AAFValueStruct();
            List<AAFValueStruct> valuesList = new List<AAFValueStruct>();
            for (int i = 0; i < list.Length; i++)
            {
              string[] valueset = list[i].Split(':');
              valuesStruct.filterName = valueset[0];
              valuesStruct.filterValue = Int32.Parse(valueset[1]);
              valuesList.Add(valuesStruct);
            }
            AAFValueSet aaValueSet = new AAFValueSet(valuesList);
            AAF_Value_Set.SetValue(aaValueSet);
          }
          else
          {
            usability.Supported = false;
          }
          // Space-separated groups of the form level(name:effective,...). For example, "4(A:4,B:8)
          // 8(A:8)" yields three entries: level 4 for A→4 and B→8, and level 8 for A→8.
          if (ps[3].WriteRead.PropertyValue != null && ps[3].WriteRead.PropertyValue.Length > 0)
          {
            string[] list = ps[3].WriteRead.PropertyValue.Split(' ');
            AAFMappingStruct mappingStruct = new AAFMappingStruct();
            List<AAFMappingStruct> mappingList = new List<AAFMappingStruct>();
            for (int i = 0; i < list.Length; i++)
            {
              string tempAA = string.Empty;
              // Moves characters one at a time into tempAA until the group starts with '('. A
              // group with no '(' runs out of characters and throws, and a group starting with '('
              // leaves tempAA empty, so Int32.Parse throws.
              while (!((list[i]).StartsWith("(")))
              {
                tempAA += (list[i][0]);
                list[i] = list[i].Remove(0, 1);
              }
              mappingStruct.AALevel = Int32.Parse(tempAA);
              // After the level digits are removed, the brackets are trimmed so that only the
              // comma-separated name:effective pairs remain for the inner loop.
              list[i] = list[i].TrimStart('(');
              list[i] = list[i].TrimEnd(')');
              foreach (string map in list[i].Split(','))
              {
                string[] mapping = map.Split(':');
                mappingStruct.FilterName = mapping[0];
                mappingStruct.EffectiveAA = Int32.Parse(mapping[1]);
                mappingList.Add(mappingStruct);
              }
            }

            AAFMappingSet aaMappingSet = new AAFMappingSet(mappingList);
            AAF_Mapping_Set.SetValue(aaMappingSet);
          }
          else
          {
            usability.Supported = false;
          }
          // Reads UsabilityAA, so that feature's usability needs to be parsed before this one. Its
          // unavailability or lack of support also marks this filter unsupported.
          if (!this.UsabilityAA.Value.Value.Available || !this.UsabilityAA.Value.Value.Supported)
          {
            usability.Supported = false;
          }
          UsabilityAAF.SetValue(usability);
        }
        catch (Exception ex)
        {
          // Unlike the other parsers, the exception itself is logged before the generic message.
          // UsabilityAAF is not stored when this path is taken.
          LogMessages.Exception(ex);
          LogMessages.LogError(Invalid + "Parse_AAF");
        }
      }
    }

    /// <summary>
    /// Both the feature and its write-read entry use s.MultiVPULogo.InstanceName. The default entry
    /// appends regkeyName_DEF.
    /// </summary>
    private void Make_MultiVPULogo(SRadeon3D s, out FeatureSetting f) 
    {
      PropertySetting[] ps = new PropertySetting[2]; 
      ps[0].WriteRead.PropertyName = s.MultiVPULogo.InstanceName;
      ps[0].WriteRead.SubKeyName = umdRegistryPath;
      ps[1].ReadOnly.PropertyName = s.MultiVPULogo.InstanceName + regkeyName_DEF;
      ps[1].ReadOnly.SubKeyName = umdRegistryPath;
      f.Name = s.MultiVPULogo.InstanceName;
      f.PropertyList = ps;
    }

    /// <summary>
    /// The locals are written to the fields twice: first as false fallbacks, then again after
    /// parsing. A failure in between leaves both fields false.
    /// </summary>
    private void Parse_MultiVPULogo(SRadeon3D s, FeatureSetting f)
    {
      bool multiVPULogo_Default = false;
      bool multiVPULogo_Current = false;
      MultiVPULogo_Default.SetValue(multiVPULogo_Default);
      MultiVPULogo_Current.SetValue(multiVPULogo_Current);

      if (!this.NullDriver)
      {
        try
        {
          PropertySetting[] ps = f.PropertyList;
          Usability usability = new Usability(true);
          usability.Available = GetAvailability(s.MultiVPULogo.InstanceName);
          usability.Supported = GetSupported(s.MultiVPULogo.InstanceName);
          usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.MultiVPULogo.InstanceName);
          // The instance flags override the reported usability: no MVPU support clears Supported,
          // and MVPU not enabled clears Available.
          if (this.isMVPUSupported == false)
              usability.Supported = false;
          if (this.isMVPUEnabled == false)
              usability.Available = false;

          // Stored before the values are parsed, so usability is kept even if parsing fails.
          UsabilityMultiVPULogo.SetValue(usability);

          if (ps[1].ReadOnly.PropertyValue != null && ps[1].ReadOnly.PropertyValue.Length > 0)
          {
            // Only the exact string "0" maps to false. Any other non-empty text, such as "1", "2"
            // or "yes", maps to true.
            multiVPULogo_Default = ps[1].ReadOnly.PropertyValue.Equals("0") ? false : true;
          }

          if (ps[0].WriteRead.PropertyValue != null && ps[0].WriteRead.PropertyValue.Length > 0)
          {
            multiVPULogo_Current = ps[0].WriteRead.PropertyValue.Equals("0") ? false : true;
          }
          
          MultiVPULogo_Default.SetValue(multiVPULogo_Default);
          MultiVPULogo_Current.SetValue(multiVPULogo_Current);
        }
        catch
        {
          LogMessages.LogError(Invalid + "Parse_MultiVPULogo");
        }
      }
    }
    
    /// <summary>
    /// The layout differs from the other features: read-only defaults sit at indexes 0 and 2, with
    /// write-read values at 1 and 3. Index 4 is a read-only entry named with regkeyName_SET. All
    /// names derive from s.TessellationPerformance.InstanceName, which also names the feature.
    /// </summary>
    private void Make_Tessellation(SRadeon3D s, out FeatureSetting f) 
    {
      string subFeatureName = s.TessellationPerformance.InstanceName;
      PropertySetting[] ps = new PropertySetting[5]; 
      ps[0].ReadOnly.PropertyName = subFeatureName + regkeyName_DEF;
      ps[0].ReadOnly.SubKeyName = umdRegistryPath;
      ps[1].WriteRead.PropertyName = subFeatureName;
      ps[1].WriteRead.SubKeyName = umdRegistryPath;
      ps[2].ReadOnly.PropertyName = subFeatureName + "_OPTION_DEF";
      ps[2].ReadOnly.SubKeyName = umdRegistryPath;
      ps[3].WriteRead.PropertyName = subFeatureName + "_OPTION";
      ps[3].WriteRead.SubKeyName = umdRegistryPath;
      ps[4].ReadOnly.PropertyName = subFeatureName + regkeyName_SET;
      ps[4].ReadOnly.SubKeyName = umdRegistryPath;
      f.Name = subFeatureName;
      f.PropertyList = ps;
    }
    #endregion
  }
}
