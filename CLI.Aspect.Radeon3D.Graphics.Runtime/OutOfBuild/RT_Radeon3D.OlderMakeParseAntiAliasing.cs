/*
 * Builds the driver requests for the adapter's 3D settings and turns the driver's returned strings
 * into runtime values, mostly for anti-aliasing. Make creates one FeatureSetting per feature under
 * adapterSettings[0], each listing registry property names under umdRegistryPath. Parse walks the
 * same FeatureList with the same index for each feature and converts the property values into
 * current and default values, option sets and a usability record. For AA and EQAA, a mapping
 * string links driver sample values and an MVPU level to the sample counts shown to the user, and
 * the Translate methods convert between the two. GetSmoothVisionName runs its own single-property
 * query.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.DEM.Graphics;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {       
        #region private Members
        /// <summary>
        /// Reads the SMOOTHVISION_Name property from the driver and returns it, or returns
        /// "SMOOTHVISION" when there is a null driver, the call fails, or the value is null.
        /// </summary>
        private String GetSmoothVisionName()
        {
            // This fallback is returned unless a non-null driver value replaces it.
            String _SmoothVisionName = "SMOOTHVISION";
            if (NullDriver != true)
            {
                // The request is nested as one aspect, holding one feature, holding one property;
                // the driver call fills in the property value inside this structure.
                AspectSetting[] _Settings = new AspectSetting[1];
                _Settings[0].Name = AspectName_;
                FeatureSetting[] _FSettings = new FeatureSetting[1];
                _Settings[0].FeatureList = _FSettings;
                PropertySetting[] _PSettings = new PropertySetting[1];
                _PSettings[0].ReadOnly.PropertyName = "SMOOTHVISION_Name";
                // The feature takes the same name as its only property. Unlike the Make_ methods,
                // this request sets no SubKeyName.
                _FSettings[0].Name = _PSettings[0].ReadOnly.PropertyName;
                _FSettings[0].PropertyList = _PSettings;
                Int32 _Status;
                // The cast to Object makes this a reference null check and bypasses any overloaded
                // equality. The newer interface is preferred and also takes busDeviceFunction;
                // otherwise the older interface is called with only the adapter index.
                if ((Object)driverSettings1010 != null)
                {
                    _Status = driverSettings1010.Get(this.Adapter.SAdapter.Index, busDeviceFunction, _Settings);
                }
                else
                {
                    _Status = driverSettings0601.Get(this.Adapter.SAdapter.Index, _Settings);
                }
                // A nonzero status counts as failure. It is logged, and the default name is kept.
                if (0 != _Status)
                {
                    LogMessages.LogError("iDEM_ds.Get failed with status " + _Status);
                }
                else
                {
                    try
                    {
                        // The value is read back from _PSettings, the same array the request
                        // holds, so the driver's answer shows up here.
                        if (_PSettings[0].ReadOnly.PropertyValue != null)
                        {
                            _SmoothVisionName = _PSettings[0].ReadOnly.PropertyValue;
                        }                        
                    }
                    catch
                    {
                        LogMessages.LogError(Invalid + "GetSmoothVisionName");
                    }
                }
            }
            return _SmoothVisionName;
        }
        

        #region Make & Parse
        /// <summary>
        /// Fills adapterSettings[0] with RegistryFeatures feature slots. Each slot lists the
        /// registry properties that Parse later reads at the same index. Nothing is done when
        /// sRadeon3D is null.
        /// </summary>
        private void Make()
        {
            if (sRadeon3D != null)
            {
                adapterSettings[0].Name = AspectName_;
                // Each Make_ call below fills one fixed index. The slots are then read back by
                // Parse at those same indices, so both lists must stay in the same order.
                FeatureSetting[] _FSettings = new FeatureSetting[RegistryFeatures];
                adapterSettings[0].FeatureList = _FSettings;
                Make_Main(sRadeon3D, out _FSettings[0]);
                Make_AA(sRadeon3D, out _FSettings[1]);
                Make_AF(sRadeon3D, out _FSettings[2]);
                Make_CAI(sRadeon3D, out _FSettings[3]);
                Make_TL(sRadeon3D, out _FSettings[4]);
                Make_VS_OGL(sRadeon3D, out _FSettings[5]);
                Make_TB_OGL(sRadeon3D, out _FSettings[6]);
                Make_TAA_D3D(sRadeon3D, out _FSettings[7]);
                Make_GI_D3D(sRadeon3D, out _FSettings[8]);
                Make_AAA(sRadeon3D, out _FSettings[9]);
                Make_AAF(sRadeon3D, out _FSettings[10]);
                Make_MultiVPULogo(sRadeon3D, out _FSettings[11]);
                Make_AAMode(sRadeon3D, out _FSettings[12]);
                Make_MorphologicalFiltering(sRadeon3D, out _FSettings[13]);
                Make_CrossFireXPowerSettings(sRadeon3D, out _FSettings[14]);
                Make_SurfaceFormatReplacements(sRadeon3D, out _FSettings[15]);
                Make_TextureFilteringQuality(sRadeon3D, out _FSettings[16]);
                Make_EQAA(sRadeon3D, out _FSettings[17]);
                Make_Tessellation(sRadeon3D, out _FSettings[18]);

                // Every Make_ method assigns PropertyList, so a null slot means RegistryFeatures
                // is larger than the 19 slots filled above. For example, a value of 20 stops at 19
                // and throws. A value below 19 fails earlier, with an index error on one of the
                // Make_ calls.
                for (Int32 i = 0; i < RegistryFeatures; i++)
                {
                    if (_FSettings[i].PropertyList == null)
                    {
                        String _StrError = "Coding error: not processing all " + RegistryFeatures +
                                                       " features - stopped at " + i;
                        LogMessages.LogError(_StrError);
                        throw new Exception(_StrError);
                    }
                }
            }
        }

        /// <summary>
        /// Reads values back from the FeatureList that Make stored in adapterSettings[0], one
        /// feature per index. The list must already exist and be filled in the same order.
        /// Parse_EQAA runs after Parse_AA, so it sees the AA sample and MVPU values that Parse_AA
        /// set.
        /// </summary>
        private void Parse()
        {
            if (sRadeon3D != null)
            {
                adapterSettings[0].Name = AspectName_;
                // This is the same array Make created, not a copy of the slots, so the values
                // filled in by the driver are what get parsed here.
                FeatureSetting[] _FSettings = adapterSettings[0].FeatureList;

                Parse_Main(sRadeon3D, _FSettings[0]);
                Parse_AA(sRadeon3D, _FSettings[1]);
                Parse_AF(sRadeon3D, _FSettings[2]);
                Parse_CAI(sRadeon3D, _FSettings[3]);
                Parse_TL(sRadeon3D, _FSettings[4]);
                Parse_VS_OGL(sRadeon3D, _FSettings[5]);
                Parse_TB_OGL(sRadeon3D, _FSettings[6]);
                Parse_TAA_D3D(sRadeon3D, _FSettings[7]);
                Parse_GI_D3D(sRadeon3D, _FSettings[8]);
                Parse_AAA(sRadeon3D, _FSettings[9]);
                Parse_AAF(sRadeon3D, _FSettings[10]);
                Parse_MultiVPULogo(sRadeon3D, _FSettings[11]);
                Parse_AAMode(sRadeon3D, _FSettings[12]);
                Parse_MorphologicalFiltering(sRadeon3D, _FSettings[13]);
                Parse_CrossFireXPowerSettings(sRadeon3D, _FSettings[14]);
                Parse_SurfaceFormatReplacements(sRadeon3D, _FSettings[15]);
                Parse_TextureFilteringQuality(sRadeon3D, _FSettings[16]);
                Parse_EQAA(sRadeon3D, _FSettings[17]);
                Parse_Tessellation(sRadeon3D, _FSettings[18]);

                // Parse_H3D takes no feature slot, so it does not count toward RegistryFeatures.
                Parse_H3D(sRadeon3D);
            }
        }

        /// <summary>
        /// Requests three properties for the main 3D control: index 0 is the allowed-values list
        /// (name plus "_SET"), index 1 is the writable current value, and index 2 is the default
        /// (name plus "_DEF"). Parse_Main relies on these index positions.
        /// </summary>
        private void Make_Main(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] _PSettings = new PropertySetting[3];
            _PSettings[0].ReadOnly.PropertyName = s.Main.Control.InstanceName + "_SET";
            _PSettings[0].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[1].WriteRead.PropertyName = s.Main.Control.InstanceName;
            _PSettings[1].WriteRead.SubKeyName = umdRegistryPath;
            _PSettings[2].ReadOnly.PropertyName = s.Main.Control.InstanceName + "_DEF";
            _PSettings[2].ReadOnly.SubKeyName = umdRegistryPath; 
          
            // The feature is named after s.Main itself, while its properties use the name of
            // s.Main.Control.
            f.Name = s.Main.InstanceName;
            f.PropertyList = _PSettings;
        }

        /// <summary>
        /// Sets the main 3D current and default values and the main usability record. Both values
        /// are reset to Off first, so a null driver leaves them at Off. A parse failure keeps
        /// whatever was set before it.
        /// </summary>
        private void Parse_Main(SRadeon3D s, FeatureSetting f)        
        {
            main3D_Current.SetValue(MainControlMode.Off);
            main3D_Default.SetValue(MainControlMode.Off);            
            if (NullDriver != true)
            {
                try
                {
                    PropertySetting[] _PSettings = f.PropertyList;
                    // Availability, support and access are each taken from separate lookups by
                    // feature name. Any of these calls can throw into the catch below.
                    Usability _Usability = new Usability(true);                    
                    _Usability.Available = GetAvailability(s.Main.InstanceName);
                    _Usability.Supported = GetSupported(s.Main.InstanceName);                    
                    _Usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.Main.InstanceName);
                    UsabilityMain3D.SetValue(_Usability);

                    // Each space-separated token must parse as an integer. A token that does not
                    // parse throws, so the default and current steps below are skipped and only
                    // the error is logged.
                    if (_PSettings[0].ReadOnly.PropertyValue != null &&
                        _PSettings[0].ReadOnly.PropertyValue.Length > 0)
                    {
                        String[] _Values = _PSettings[0].ReadOnly.PropertyValue.Split(' ');
                        MainControlMode[] _MainValues = new MainControlMode[_Values.Length];
                        for (Int32 i = 0; i < _Values.Length; i++)
                        {
                            _MainValues[i] = (MainControlMode)Int32.Parse(_Values[i]);
                        }
                    }

                    // An empty or missing default leaves the Off set above.
                    if (_PSettings[2].ReadOnly.PropertyValue != null &&
                        _PSettings[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        MainControlMode _Value = (MainControlMode)Int32.Parse(_PSettings[2].ReadOnly.PropertyValue);
                        main3D_Default.SetValue(_Value);
                    }

                    // The stored current value wins. Otherwise the current value copies the
                    // default, which is still Off if no default was read.
                    if (_PSettings[1].WriteRead.PropertyValue != null &&
                        _PSettings[1].WriteRead.PropertyValue.Length > 0)
                    {
                        MainControlMode _Value = (MainControlMode)Int32.Parse(_PSettings[1].WriteRead.PropertyValue);
                        main3D_Current.SetValue(_Value);                             
                    }
                    else
                    {                           
                        main3D_Current.SetValue(main3D_Default.Value.Value);                            
                    }
                }
                catch
                {
                    // Invalid is prefixed to the method name to identify which parse step failed.
                    LogMessages.LogError(Invalid + "Parse_Main");
                }
            }
        }

        /// <summary>
        /// Lays out seven AA properties. 0 and 1 are the current mode and its default, 2 and 3 are
        /// the current sample value and its default, 4 is the current MVPU level, 5 is the mapping
        /// string, and 6 is the driver's set of sample values. Parse_AA reads them by these
        /// indices.
        /// </summary>
        private void Make_AA(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] _PSettings = new PropertySetting[7];

            _PSettings[0].WriteRead.PropertyName = s.AA.Control.InstanceName;
            _PSettings[0].WriteRead.SubKeyName = umdRegistryPath; 
            _PSettings[1].ReadOnly.PropertyName = s.AA.Control.InstanceName + "_DEF";
            _PSettings[1].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[2].WriteRead.PropertyName = s.AA.Samples.InstanceName;
            _PSettings[2].WriteRead.SubKeyName = umdRegistryPath; 
            _PSettings[3].ReadOnly.PropertyName = s.AA.Samples.InstanceName + "_DEF";
            _PSettings[3].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[4].WriteRead.PropertyName = s.AA.MultiVPU.InstanceName;
            _PSettings[4].WriteRead.SubKeyName = umdRegistryPath; 
            _PSettings[5].ReadOnly.PropertyName = s.AA.MappingSet.InstanceName;
            _PSettings[5].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[6].ReadOnly.PropertyName = s.AA.AASet.InstanceName;
            _PSettings[6].ReadOnly.SubKeyName = umdRegistryPath; 
            
            f.Name = s.AA.InstanceName;
            f.PropertyList = _PSettings;
        }
        
        /// <summary>
        /// Parses the AA mode, samples, MVPU level, mapping and sample set. Any missing default,
        /// mapping or set clears Supported. Only when AA stays supported and available does it
        /// convert the driver sample list and current value into display values.
        /// </summary>
        private void Parse_AA(SRadeon3D s, FeatureSetting f)  
        {
            if (NullDriver != true)
            {
                try
                {
                    PropertySetting[] _PSettings = f.PropertyList;
                    Usability _Usability = new Usability(true);
                    _Usability.Available = GetAvailability(s.AA.InstanceName);
                    _Usability.Supported = GetSupported(s.AA.InstanceName);                    
                    _Usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.AA.InstanceName);
                    //
                    // Default AA
                    //
                    if (_PSettings[1].ReadOnly.PropertyValue != null &&
                        _PSettings[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        AA_Default.SetValue((AntiAliasingMode)Int32.Parse(_PSettings[1].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        // Supported is turned off when any required piece is missing. Each
                        // fallback below checks Supported as it stands at that point, so a later
                        // missing piece does not undo an earlier fallback.
                        _Usability.Supported = false;
                    }

                    //
                    // Current AA
                    //
                    if (_PSettings[0].WriteRead.PropertyValue != null &&
                        _PSettings[0].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_Current.SetValue((AntiAliasingMode)Int32.Parse(_PSettings[0].WriteRead.PropertyValue));
                    }
                    else if (_Usability.Supported == true)
                    {                        
                        // Runs only when the stored current value is empty. For example, with no
                        // stored mode but a default of 1 and support still true, the current mode
                        // becomes 1.
                        AA_Current.SetValue(AA_Default.Value.Value);                        
                    }

                    //
                    // AA Samples Default
                    //
                    if (_PSettings[3].ReadOnly.PropertyValue != null &&
                        _PSettings[3].ReadOnly.PropertyValue.Length > 0)
                    {
                        AA_Samples_Default.SetValue(Int32.Parse(_PSettings[3].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }

                    //
                    // Current AA Samples
                    //
                    if (_PSettings[2].WriteRead.PropertyValue != null &&
                        _PSettings[2].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_Samples_Current.SetValue(Int32.Parse(_PSettings[2].WriteRead.PropertyValue));
                    }
                    else if (_Usability.Supported == true)
                    {                        
                        AA_Samples_Current.SetValue(AA_Samples_Default.Value.Value);
                    }

                    //
                    // Current MVPU Mode
                    // There is no default value for this, since it's a CrossFire property     
                    // entirely(outside Crimson scope).
                    //
                    if (_PSettings[4].WriteRead.PropertyValue != null &&
                        _PSettings[4].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_MVPU_Current.SetValue(Int32.Parse(_PSettings[4].WriteRead.PropertyValue));
                    }

                    // Whatever value the registry holds, the MVPU level is forced to 0 unless MVPU
                    // is both supported and enabled.
                    if (!(this.isMVPUSupported && this.isMVPUEnabled))
                    {
                        AA_MVPU_Current.SetValue(0);
                    }

                    //
                    // AA Mapping Set
                    //
                    if (_PSettings[5].ReadOnly.PropertyValue != null &&
                        _PSettings[5].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The mapping string has one space-separated token per driver value. Each
                        // token is a single leading digit followed by a parenthesised list of
                        // mvpu:display pairs. For example, "2(0:2,1:4)" produces two entries:
                        // DriverAA 2 with MVPU 0 and display 2, and DriverAA 2 with MVPU 1 and
                        // display 4.
                        String _AA_Mapping_SetSetString = _PSettings[5].ReadOnly.PropertyValue;
                        String[] _AA_MappingSetStrings = _AA_Mapping_SetSetString.Split(' ');
                        AAMappingStruct _AAMapping = new AAMappingStruct();
                        List<AAMappingStruct> _AAMapping_Set = new List<AAMappingStruct>();
                        for (int i = 0; i < _AA_MappingSetStrings.Length; i++)
                        {
                            // Only the first character is taken as the driver value, so a driver
                            // value of 10 or more would be split wrongly. Removing it and trimming
                            // the brackets leaves "0:2,1:4".
                            _AAMapping.DriverAA = Int32.Parse(_AA_MappingSetStrings[i].Substring(0, 1));
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].Remove(0, 1); 
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].TrimStart('(');
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].TrimEnd(')');
                            // The same _AAMapping variable is refilled and added once for each
                            // pair. DriverAA stays as set for the whole token, while MVPU and
                            // DisplayAA change with each pair.
                            String[] _AA_MVPU_DriverAA_AndDisplayAAStrings = _AA_MappingSetStrings[i].Split(',');
                            foreach (String item in _AA_MVPU_DriverAA_AndDisplayAAStrings)
                            {                              
                                String[] _AA_MVPU_DriverAA_AndDisplayAAString = item.Split(':');
                                _AAMapping.MVPU = Int32.Parse(_AA_MVPU_DriverAA_AndDisplayAAString[0]);
                                _AAMapping.DisplayAA = Int32.Parse(_AA_MVPU_DriverAA_AndDisplayAAString[1]);
                                _AAMapping_Set.Add(_AAMapping);                               
                            }
                        }
                        // A pair without a colon, or a non-numeric part, throws before this point,
                        // so no mapping set is stored and the catch logs the error.
                        AAMappingSet _AAMapping_SetOnRT = new AAMappingSet(_AAMapping_Set);
                        AA_Mapping_Set.SetValue(_AAMapping_SetOnRT);
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }                   

                    //
                    // AA Set
                    //
                    if (_PSettings[6].ReadOnly.PropertyValue != null &&
                        _PSettings[6].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The sample set is a space-separated list of driver values, for example
                        // "2 4 8". TranslateAAFromDriver later replaces it with display values.
                        String _aaSetString = _PSettings[6].ReadOnly.PropertyValue;
                        String[] _aaSetStrings = _aaSetString.Split(' ');
                        List<int> _aaSetValues = new List<int>();
                        for (int i = 0; i < _aaSetStrings.Length; i++)
                        {
                            Int32 _AA_Int = Int32.Parse(_aaSetStrings[i]);
                            _aaSetValues.Add(_AA_Int);
                        }
                        AASet _AASetOnRT = new AASet(_aaSetValues);
                        AA_Set.SetValue(_AASetOnRT);
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }

                    // Usability is stored only if no exception happened earlier, so a failed parse
                    // leaves the previous usability record in place.
                    UsabilityAA.SetValue(_Usability);
                    // The conversion reads AA_Samples_Current and AA_MVPU_Current, which must both
                    // hold values by now. If either is missing, the access throws into the catch.
                    if (_Usability.Supported == true && _Usability.Available == true)
                    {     
                        TranslateAAFromDriver(AA_Samples_Current.Value.Value, AA_MVPU_Current.Value.Value);
                    }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_AA");
                }
            }
        }
        
        /// <summary>
        /// Replaces AA_Set, which holds driver values, with the matching display values. Then it
        /// sets AA_Samples_Current to the display value for the given driver value and MVPU level.
        /// This should run once per parse, because a second run would treat display values as
        /// driver values.
        /// </summary>
        private void TranslateAAFromDriver(int driverValue, int mvpuValue)
        {
            List<int> _DisplayAA = new List<int>();
            _DisplayAA.Clear();
            // Keeps each mapping entry whose DriverAA appears in AA_Set and whose MVPU fits the
            // enabled state: 1 or more when MVPU is enabled, exactly 0 when it is not. For
            // example, with set {2,4}, mapping "2(0:2,1:4) 4(0:8,1:16)" and MVPU disabled, the
            // result is {2,8}. A value listed twice in AA_Set adds its display value twice.
            for (int i = 0; i < AA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                for (int j = 0; j < AA_Set.Value.Value.aaSet.Count; j++)
                {
                    if (AA_Set.Value.Value.aaSet[j] ==
                        AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                    {
                        if (this.isMVPUEnabled == true &&
                            AA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                        {
                            _DisplayAA.Add(AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                        else if (this.isMVPUEnabled == false &&
                                 AA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0)
                        {
                            _DisplayAA.Add(AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                    }
                }
            }
            // The display values are sorted in ascending order before replacing the driver list.
            // The old list is cleared first, so the driver values are gone afterwards.
            _DisplayAA.Sort();
            AA_Set.Value.Value.aaSet.Clear();
            AASet _AASetOnRT = new AASet(_DisplayAA);
            AA_Set.SetValue(_AASetOnRT);
            // The first entry matching both the driver value and the MVPU level sets the current
            // display sample. For example, driver 4 with MVPU 0 gives 8. If nothing matches, the
            // current value keeps the driver value.
            for (int i = 0; i < AA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (driverValue == AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                {
                    if (mvpuValue == AA_Mapping_Set.Value.Value.MappingSet[i].MVPU)
                    {
                        AA_Samples_Current.SetValue(AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reverse lookup from a display sample count to a driver value and MVPU level. Returns
        /// true on the first acceptable mapping entry. When none is found it returns false and
        /// leaves both ref arguments unchanged.
        /// </summary>
        private Boolean TranslateAAToDriver(int sampleValue, ref int driverValue, ref int mvpuValue)
        {
            Boolean succeeded = false;
            for (int i = 0; i < AA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                // Entries are checked in mapping order, so when several share this display value,
                // the first one whose MVPU level fits wins.
                if (sampleValue == AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA)
                {
                    // With MVPU supported, an entry is accepted only if its level fits the enabled
                    // state: 1 or more when enabled, 0 when disabled. The third branch tests the
                    // same condition as the first.
                    if (this.isMVPUSupported == true)
                    {
                        if (this.isMVPUEnabled == true &&
                            AA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                        {
                            driverValue = AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = AA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            succeeded = true;
                            break;
                        }
                        else if (this.isMVPUEnabled == false &&
                                 AA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0)
                        {
                            driverValue = AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = AA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            succeeded = true;
                            break;
                        }
                        else if (this.isMVPUEnabled == true &&
                                 AA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                        {
                            driverValue = AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = AA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            succeeded = true;
                            break;
                        }
                    }
                    else
                    {
                        // Without MVPU support, the first entry with this display value is taken
                        // regardless of its MVPU level, and the level is reported as 0. For
                        // example, sample 8 with mapping "4(0:8,1:16)" gives driver 4 and MVPU 0.
                        driverValue = AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                        mvpuValue = 0;
                        succeeded = true;
                        break;
                    }
                }
            }

            // False means no entry matched, and the caller's values are unchanged.
            return succeeded;
        }

        /// <summary>
        /// Lays out four EQAA properties: 0 is the current value, 1 is its default (named with the
        /// regkeyName_DEF suffix), 2 is the mapping string and 3 is the driver value set.
        /// Parse_EQAA reads them by these indices.
        /// </summary>
        private void Make_EQAA(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] _PSettings = new PropertySetting[4];
            _PSettings[0].WriteRead.PropertyName = s.EQAA.Control.InstanceName;
            _PSettings[0].WriteRead.SubKeyName = umdRegistryPath; 
            // The default's name uses regkeyName_DEF where the other Make_ methods append a
            // literal suffix.
            _PSettings[1].ReadOnly.PropertyName = s.EQAA.Control.InstanceName + regkeyName_DEF;
            _PSettings[1].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[2].ReadOnly.PropertyName = s.EQAA.MappingSet.InstanceName;
            _PSettings[2].ReadOnly.SubKeyName = umdRegistryPath; 
            _PSettings[3].ReadOnly.PropertyName = s.EQAA.EQAASet.InstanceName;
            _PSettings[3].ReadOnly.SubKeyName = umdRegistryPath; 

            f.Name = s.EQAA.InstanceName;
            f.PropertyList = _PSettings;
        }
        
        /// <summary>
        /// Parses the EQAA coverage-sample mode, its default, mapping and set, following the same
        /// rules as Parse_AA. A missing default, mapping or set clears Supported, and the current
        /// value falls back to the default only while Supported still holds.
        /// </summary>
        private void Parse_EQAA(SRadeon3D s, FeatureSetting f)
        {
            if (NullDriver != true)
            {
                try
                {
                    PropertySetting[] _PSettings = f.PropertyList;
                    Usability _Usability = new Usability(true);                    
                    _Usability.Available = GetAvailability(s.EQAA.InstanceName);
                    _Usability.Supported = GetSupported(s.EQAA.InstanceName);
                    _Usability.Accessible = IGraphicsAdapter.Accessible(AspectName_, s.EQAA.InstanceName);
                    //
                    // Default EQAA
                    //
                    if (_PSettings[1].ReadOnly.PropertyValue != null &&
                        _PSettings[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        EQAA_Default.SetValue((EQAA_CoverageSamples)Int32.Parse(_PSettings[1].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }

                    //
                    // Current EQAA
                    //
                    if (_PSettings[0].WriteRead.PropertyValue != null &&
                        _PSettings[0].WriteRead.PropertyValue.Length > 0)
                    {
                        EQAA_Current.SetValue((EQAA_CoverageSamples)Int32.Parse(_PSettings[0].WriteRead.PropertyValue));
                    }
                    else if (_Usability.Supported == true)
                    {
                        EQAA_Current.SetValue(EQAA_Default.Value.Value);
                    }

                    //
                    // EQAA Mapping Set
                    //
                    if (_PSettings[2].ReadOnly.PropertyValue != null &&
                        _PSettings[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        // Uses the same token format as the AA mapping: a leading single-digit
                        // driver value, then mvpu:display pairs in brackets.
                        String _AA_Mapping_SetSetString = _PSettings[2].ReadOnly.PropertyValue;
                        String[] _AA_MappingSetStrings = _AA_Mapping_SetSetString.Split(' ');
                        AAMappingStruct _AAMapping = new AAMappingStruct();
                        List<AAMappingStruct> _AAMapping_Set = new List<AAMappingStruct>();
                        for (int i = 0; i < _AA_MappingSetStrings.Length; i++)
                        {
                            _AAMapping.DriverAA = Int32.Parse(_AA_MappingSetStrings[i].Substring(0, 1));
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].Remove(0, 1);
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].TrimStart('(');
                            _AA_MappingSetStrings[i] = _AA_MappingSetStrings[i].TrimEnd(')');
                            String[] _AA_MVPU_DriverAA_AndDisplayAAStrings = _AA_MappingSetStrings[i].Split(',');
                            foreach (String item in _AA_MVPU_DriverAA_AndDisplayAAStrings)
                            {
                                String[] _AA_MVPU_DriverAA_AndDisplayAAString = item.Split(':');
                                _AAMapping.MVPU = Int32.Parse(_AA_MVPU_DriverAA_AndDisplayAAString[0]);
                                _AAMapping.DisplayAA = Int32.Parse(_AA_MVPU_DriverAA_AndDisplayAAString[1]);
                                _AAMapping_Set.Add(_AAMapping);                            
                            }
                        }
                        AAMappingSet _AAMapping_SetOnRT = new AAMappingSet(_AAMapping_Set);
                        EQAA_Mapping_Set.SetValue(_AAMapping_SetOnRT);
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }                    
                    
                    //
                    // EQAA Set
                    //
                    if (_PSettings[3].ReadOnly.PropertyValue != null &&
                        _PSettings[3].ReadOnly.PropertyValue.Length > 0)
                    {
                        String _aaSetString = _PSettings[3].ReadOnly.PropertyValue;
                        String[] _aaSetStrings = _aaSetString.Split(' ');
                        List<int> _aaSetValues = new List<int>();
                        for (int i = 0; i < _aaSetStrings.Length; i++)
                        {
                            Int32 _AA_Int = Int32.Parse(_aaSetStrings[i]);
                            _aaSetValues.Add(_AA_Int);
                        }
                        AASet _AASetOnRT = new AASet(_aaSetValues);
                        EQAA_Set.SetValue(_AASetOnRT);
                    }
                    else
                    {
                        _Usability.Supported = false;
                    }

                    UsabilityEQAA.SetValue(_Usability);
                    // The conversion is passed AA_Samples_Current and AA_MVPU_Current, which
                    // Parse_AA has already set or translated because it runs first in Parse.
                    if (_Usability.Supported == true && _Usability.Available == true)
                    {                        
                        TranslateEQAAFromDriver(AA_Samples_Current.Value.Value, AA_MVPU_Current.Value.Value);
                    }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_EQAA");
                }
            }
        }
        
        /// <summary>
        /// Works like TranslateAAFromDriver but on the EQAA mapping and set. EQAA_Set becomes the
        /// sorted display values for entries whose MVPU level fits the enabled state.
        /// </summary>
        private void TranslateEQAAFromDriver(int driverValue, int mvpuValue)
        {
            List<int> _DisplayAA = new List<int>();
            _DisplayAA.Clear();
            for (int i = 0; i < EQAA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                for (int j = 0; j < EQAA_Set.Value.Value.aaSet.Count; j++)
                {
                    if (EQAA_Set.Value.Value.aaSet[j] ==
                        EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                    {
                        if (this.isMVPUEnabled == true &&
                            EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                        {
                            _DisplayAA.Add(EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                        else if (this.isMVPUEnabled == false &&
                                 EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0)
                        {
                            _DisplayAA.Add(EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                    }
                }
            }
            _DisplayAA.Sort();
            EQAA_Set.Value.Value.aaSet.Clear();
            AASet _AASetOnRT = new AASet(_DisplayAA);
            EQAA_Set.SetValue(_AASetOnRT);
            for (int i = 0; i < EQAA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (driverValue == EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                {
                    if (mvpuValue == EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU)
                    {
                        // The matched display value is written to AA_Samples_Current, not to an
                        // EQAA field. When nothing matches the given pair, that value is left
                        // unchanged.
                        AA_Samples_Current.SetValue(EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        break;
                    }
                }
            }
        }
        #endregion #region Make & Parse
        #endregion
    }
}
