/*
 * Builds the lists of driver registry properties for each feature of this aspect. Once those lists
 * hold values, it turns them into current and default settings, usability flags and anti-aliasing
 * sample sets. Make allocates one slot per feature and fills each slot with property names under
 * umdRegistryPath. Parse reads the same array back through aL[0].FeatureList, so the slot order in
 * both methods has to agree. For anti-aliasing and EQAA, a mapping text ties each driver AA value
 * and multi-GPU mode to a displayed sample count, and the translate methods filter and convert
 * through it using isMVPUSupported and isMVPUEnabled.
 */
using System;
using System.Collections.Generic;

using VELVIVEX;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.LOG.Foundation;

//--------------------------------------------------------------------------------------------------
// Every CLI aspect must belong under the VELVIVEX.CLI.Aspect namespace.
//--------------------------------------------------------------------------------------------------

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// Runtime variant of the Radeon3D aspect.
    /// </summary>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
    {
        /// <summary>
        /// Returns the driver's name for the SMOOTHVISION feature. It falls back to "SMOOTHVISION"
        /// when NullDriver is set, when the Get call returns a nonzero status, or when the driver
        /// leaves the value null.
        /// </summary>
        private string GetSmoothVisionName()
        {
            // Set the default if we cannot parse the driver
            string driverName = "SMOOTHVISION";

            if (NullDriver == false)
            {
                // iDEM structures used below get fields from top to bottom:
                // - DEM.Graphics (fields match DEM.Graphics, an array of many aspects),
                // - DEM.Graphics.Aspect (fields match DEM.Graphics.Aspect, generally just one aspect),
                // - DEM.Graphics.Aspect.Feature (fields match DEM.Graphics.Aspect.Feature, an array of many features),
                // - DEM.Graphics.Aspect.Feature.Property (fields match DEM.Graphics.Aspect.Feature.Property, an array of many properties)

                // Get data from driver for this aspect.
                AspectSetting[] dem_graphics = new AspectSetting[1]; // Array may have more than one aspect, but in this case we'll just use one.

                dem_graphics[0].Name = this.AspectName_; // Field "Name" needs to be set to used by driver so driver knows which aspect we're interested in.

                FeatureSetting[] dem_aspect = new FeatureSetting[1]; // Array may have more than one feature, but in this case we'll just use one.
                // The array is attached before its element is filled in. This works because
                // FeatureList refers to the same array object, so later writes to dem_aspect[0]
                // are seen through dem_graphics.
                dem_graphics[0].FeatureList = dem_aspect;

                PropertySetting[] dem_feature = new PropertySetting[1]; // Array may have more than one property, but in this case we'll just use one.
                dem_feature[0].ReadOnly.PropertyName = "SMOOTHVISION_Name"; // Field "PropertyName" needs to be set to the string used by driver so driver knows which feature we're interested in.

                dem_aspect[0].Name = dem_feature[0].ReadOnly.PropertyName; // Field "Name" is not really used but may as well set it.
                // dem_feature is still held locally, so after Get the answer is read straight from
                // dem_feature[0] rather than by walking back down dem_graphics.
                dem_aspect[0].PropertyList = dem_feature; // Add the properties we're interested in to the returned DEM structure.

                // Get the whole thing, iDEM will get just what was asked for.
                int ret;
                // The newer interface also takes BDF_ besides the adapter index; the older one is
                // used whenever the newer one is null.
                if (this.iDEM_ds_1010 != null)
                {
                    ret = this.iDEM_ds_1010.Get(this.Adapter.SAdapter.Index, BDF_, dem_graphics);
                }
                else // we assume the 1008 version, following the NullPointer convention
                {
                    ret = this.iDEM_ds.Get(this.Adapter.SAdapter.Index, dem_graphics);
                }

                // On a nonzero status the failure is only logged, and the default name set at the
                // top is returned.
                if (ret != 0)
                {
                    LogMessages.LogError("iDEM_ds.Get failed with status " + ret);
                }
                else
                {
                    // Now parse the driver response
                    try
                    {
                        if (dem_feature[0].ReadOnly.PropertyValue != null)
                        {
                            driverName = dem_feature[0].ReadOnly.PropertyValue;
                        }
                    }
                    catch
                    {
                        LogMessages.LogError(Invalid + "GetSmoothVisionName");
                    }
                }
            }

            return driverName;
        }

        /// <summary>
        /// Allocates RegistryFeatures feature slots in aL[0] and has one Make_ method fill each
        /// slot with the property names to query. The index a feature gets here is the index Parse
        /// uses to read it back, so a new feature must take the same position in both methods. Does
        /// nothing when sRadeon3D is null.
        /// </summary>
        private void Make()
        {
            if (this.sRadeon3D != null)
            {
                this.aL[0].Name = this.AspectName_; // Field "Name" is not really used but may as well set it.

                FeatureSetting[] feature = new FeatureSetting[RegistryFeatures];
                this.aL[0].FeatureList = feature;

                this.Make_Main(this.sRadeon3D, out feature[0]);
                this.Make_AA(this.sRadeon3D, out feature[1]);
                this.Make_AF(this.sRadeon3D, out feature[2]);
                this.Make_CAI(this.sRadeon3D, out feature[3]);
                this.Make_TL(this.sRadeon3D, out feature[4]);
                this.Make_VS_OGL(this.sRadeon3D, out feature[5]);
                this.Make_TB_OGL(this.sRadeon3D, out feature[6]);
                this.Make_TAA_D3D(this.sRadeon3D, out feature[7]);
                this.Make_GI_D3D(this.sRadeon3D, out feature[8]);
                this.Make_AAA(this.sRadeon3D, out feature[9]);
                this.Make_AAF(this.sRadeon3D, out feature[10]);
                this.Make_MultiVPULogo(this.sRadeon3D, out feature[11]);
                this.Make_AAMode(this.sRadeon3D, out feature[12]);
                this.Make_MorphologicalFiltering(this.sRadeon3D, out feature[13]);
                this.Make_SurfaceFormatReplacements(this.sRadeon3D, out feature[14]);
                this.Make_TextureFilteringQuality(this.sRadeon3D, out feature[15]);
                this.Make_EQAA(this.sRadeon3D, out feature[16]);
                this.Make_Tessellation(this.sRadeon3D, out feature[17]);
                this.Make_Application3DList(this.sRadeon3D, out feature[18]);
                this.Make_CrossFireMode(this.sRadeon3D, out feature[19]);
                this.Make_AntiStuttering(this.sRadeon3D, out feature[20]);

                // A slot whose PropertyList is still null was not filled by any Make_ call; for
                // example, with RegistryFeatures at 22, slot 21 fails here and the error is logged
                // and thrown. With fewer than 21 slots, the out assignment to feature[20] already
                // throws an index exception above.
                for (int i = 0; i < RegistryFeatures; i++)
                {
                    if (feature[i].PropertyList == null)
                    {
                        string msg = "Coding error: not processing all " + RegistryFeatures + " features - stopped at " + i;
                        LogMessages.LogError(msg);
                        throw new Exception(msg);
                    }
                }
            }

        }

        /// <summary>
        /// Reads back the values in aL[0].FeatureList, which it expects to be the array Make built,
        /// slot for slot. Parse_H3D takes no feature slot, so it sits between slots 17 and 18
        /// without shifting the indexes. Does nothing when sRadeon3D is null.
        /// </summary>
        private void Parse()
        {
            if (this.sRadeon3D != null)
            {
                this.aL[0].Name = this.AspectName_; // Field "Name" is not really used but may as well set it.
                FeatureSetting[] feature = aL[0].FeatureList;

                this.Parse_Main(this.sRadeon3D, feature[0]);
                this.Parse_AA(this.sRadeon3D, feature[1]);
                this.Parse_AF(this.sRadeon3D, feature[2]);
                this.Parse_CAI(this.sRadeon3D, feature[3]);
                this.Parse_TL(this.sRadeon3D, feature[4]);
                this.Parse_VS_OGL(this.sRadeon3D, feature[5]);
                this.Parse_TB_OGL(this.sRadeon3D, feature[6]);
                this.Parse_TAA_D3D(this.sRadeon3D, feature[7]);
                this.Parse_GI_D3D(this.sRadeon3D, feature[8]);
                this.Parse_AAA(this.sRadeon3D, feature[9]);
                this.Parse_AAF(this.sRadeon3D, feature[10]);
                this.Parse_MultiVPULogo(this.sRadeon3D, feature[11]);
                this.Parse_AAMode(this.sRadeon3D, feature[12]);
                this.Parse_MorphologicalFiltering(this.sRadeon3D, feature[13]);
                this.Parse_SurfaceFormatReplacements(this.sRadeon3D, feature[14]);
                this.Parse_TextureFilteringQuality(this.sRadeon3D, feature[15]);
                this.Parse_EQAA(this.sRadeon3D, feature[16]);
                this.Parse_Tessellation(this.sRadeon3D, feature[17]);
                this.Parse_H3D(this.sRadeon3D);
                this.Parse_Application3DList(this.sRadeon3D, feature[18]);
                this.Parse_CrossFireMode(this.sRadeon3D, feature[19]);
                this.Parse_AntiStuttering(this.sRadeon3D, feature[20]);
            }
        }

        /// <summary>
        /// Builds three properties. Slot 0 is the read-only list of available settings (name plus
        /// regkeyName_SET), slot 1 is the writable current value, and slot 2 is the read-only
        /// default (name plus regkeyName_DEF). Parse_Main reads them by these indexes.
        /// </summary>
        private void Make_Main(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] p = new PropertySetting[3];
            p[0].ReadOnly.PropertyName = s.Main.Control.InstanceName + regkeyName_SET;
            p[0].ReadOnly.SubKeyName = umdRegistryPath;

            p[1].WriteRead.PropertyName = s.Main.Control.InstanceName;
            p[1].WriteRead.SubKeyName = umdRegistryPath;

            p[2].ReadOnly.PropertyName = s.Main.Control.InstanceName + regkeyName_DEF;
            p[2].ReadOnly.SubKeyName = umdRegistryPath;

            f.Name = s.Main.InstanceName;
            f.PropertyList = p;
        }

        /// <summary>
        /// Fills main3D_Current, main3D_Default and UsabilityMain3D from the three properties made
        /// by Make_Main. Both values are reset to CusSelection first. So with NullDriver set, or
        /// when int.Parse throws and the catch only logs, they keep CusSelection unless the default
        /// was parsed before the failure. Usability is stored before any value is parsed, so it is
        /// set even when value parsing fails.
        /// </summary>
        private void Parse_Main(SRadeon3D s, FeatureSetting f)
        {
            //reset
            this.main3D_Current.SetValue(COPBQO.CusSelection);
            this.main3D_Default.SetValue(COPBQO.CusSelection);

            if (NullDriver == false)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;

                    // The result is stored in this usability object's Available value.
                    bool available = this.GetAvailability(s.Main.InstanceName); // Get Availability

                    // Set Usability
                    Usability use = new Usability(true);
                    use.Available = available;
                    use.Supported = this.GetSupported(s.Main.InstanceName);
                    use.Accessible = this.IGraphicsAdapter.Accessible(this.AspectName_, s.Main.InstanceName);
                    this.UsabilityMain3D.SetValue(use);

                    // Get CSV list of what settings are available
                    if (p[0].ReadOnly.PropertyValue != null && p[0].ReadOnly.PropertyValue.Length > 0)
                    {
                        // Split into individual settings
                        string[] names = p[0].ReadOnly.PropertyValue.Split(new char[] { ' ' });
                        COPBQO[] values = new COPBQO[names.Length];
                        // Convert into [Open3DGL] enumerated equivalents
                        for (int j = 0; j < names.Length; j++)
                        {
                            // Each space-separated token must be an integer. A non-numeric or
                            // empty token throws, and the rest of the method is skipped into the
                            // catch.
                            values[j] = (COPBQO)int.Parse(names[j]);
                        }
                        // Leave available actions to the Act() method rather than here
                    }

                    // Get Default Setting from the driver
                    if (p[2].ReadOnly.PropertyValue != null && p[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The default is stored before the current value is read, because the
                        // current value falls back to it.
                        this.main3D_Default.SetValue((COPBQO)int.Parse(p[2].ReadOnly.PropertyValue));
                    }

                    // Get Current configuration from the driver
                    if (p[1].WriteRead.PropertyValue != null && p[1].WriteRead.PropertyValue.Length > 0)
                    {
                        this.main3D_Current.SetValue((COPBQO)int.Parse(p[1].WriteRead.PropertyValue));
                    }
                    else
                    {
                        // With no current value from the driver, current takes the default: the
                        // driver's default if one was parsed, otherwise CusSelection from the
                        // reset.
                        this.main3D_Current.SetValue(this.main3D_Default.Value.Value);
                    }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_Main");
                }
            }
        }

        /// <summary>
        /// Builds seven properties, and here slot 0 is the current value and slot 1 the default,
        /// the reverse of Make_Main. Slots 0 to 3 hold the control and the sample count, each as a
        /// writable current plus a read-only default (name plus regkeyName_DEF). Slot 4 is the
        /// writable multi-GPU mode, slot 5 the mapping text and slot 6 the list of driver AA
        /// values.
        /// </summary>
        private void Make_AA(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] p = new PropertySetting[7];
            p[0].WriteRead.PropertyName = s.AA.Control.InstanceName;
            p[0].WriteRead.SubKeyName = umdRegistryPath;

            p[1].ReadOnly.PropertyName = s.AA.Control.InstanceName + regkeyName_DEF;
            p[1].ReadOnly.SubKeyName = umdRegistryPath;

            p[2].WriteRead.PropertyName = s.AA.Samples.InstanceName;
            p[2].WriteRead.SubKeyName = umdRegistryPath;

            p[3].ReadOnly.PropertyName = s.AA.Samples.InstanceName + regkeyName_DEF;
            p[3].ReadOnly.SubKeyName = umdRegistryPath;

            p[4].WriteRead.PropertyName = s.AA.MultiVPU.InstanceName;
            p[4].WriteRead.SubKeyName = umdRegistryPath;

            p[5].ReadOnly.PropertyName = s.AA.MappingSet.InstanceName;
            p[5].ReadOnly.SubKeyName = umdRegistryPath;

            p[6].ReadOnly.PropertyName = s.AA.AASet.InstanceName;
            p[6].ReadOnly.SubKeyName = umdRegistryPath;

            f.Name = s.AA.InstanceName;
            f.PropertyList = p;
        }

        /// <summary>
        /// Fills the AA control, sample count, multi-GPU mode, mapping set and AA set from the
        /// slots made by Make_AA, then stores usability. Supported starts from GetSupported but is
        /// cleared when the control default, the sample default, the mapping text or the AA set is
        /// empty. Everything runs in one try, so a parse error skips every later step, including
        /// storing UsabilityAA, which then keeps its earlier value.
        /// </summary>
        private void Parse_AA(SRadeon3D s, FeatureSetting f)
        {
            if (NullDriver == false)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;

                    // Set Usability
                    Usability use = new Usability(true);
                    use.Available = this.GetAvailability(s.AA.InstanceName);
                    use.Supported = this.GetSupported(s.AA.InstanceName);
                    use.Accessible = this.IGraphicsAdapter.Accessible(this.AspectName_, s.AA.InstanceName);

                    // Get Default
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        AA_Default.SetValue((OAO)int.Parse(p[1].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        use.Supported = false;
                    }

                    // Get Current
                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_Current.SetValue((OAO)int.Parse(p[0].WriteRead.PropertyValue));
                    }
                    else if (use.Supported)
                    {
                        // The default is copied only while Supported still holds; otherwise the
                        // current value is left as it was.
                        AA_Current.SetValue(AA_Default.Value.Value);
                    }

                    // Get AA Default
                    if (p[3].ReadOnly.PropertyValue != null && p[3].ReadOnly.PropertyValue.Length > 0)
                    {
                        AA_Samples_Default.SetValue(int.Parse(p[3].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        use.Supported = false;
                    }

                    // Get AA Current
                    if (p[2].WriteRead.PropertyValue != null && p[2].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_Samples_Current.SetValue(int.Parse(p[2].WriteRead.PropertyValue));
                    }
                    else if (use.Supported)
                    {
                        // Supported may already have been cleared by a missing control default, in
                        // which case the sample default is not copied either.
                        AA_Samples_Current.SetValue(AA_Samples_Default.Value.Value);
                    }

                    // Get current MVPU mode
                    if (p[4].WriteRead.PropertyValue != null && p[4].WriteRead.PropertyValue.Length > 0)
                    {
                        AA_MVPU_Current.SetValue(int.Parse(p[4].WriteRead.PropertyValue));
                    }

                    // Make sure the current MVPU mode is always zero when there's no MVPU support or MVPU is off
                    if (!isMVPUSupported || !isMVPUEnabled)
                    {
                        AA_MVPU_Current.SetValue(0);
                    }

                    // Get AA Mapping Set 

                    if (p[5].ReadOnly.PropertyValue != null && p[5].ReadOnly.PropertyValue.Length > 0)
                    {
                        // The mapping text is space-separated tokens, each a driver value followed
                        // by a parenthesised, comma-separated list of mvpu:display pairs. For
                        // example, "2(0:2,1:4)" gives DriverAA 2, leaves "(0:2,1:4)", trims to
                        // "0:2,1:4" and adds the rows (2,0,2) and (2,1,4).
                        string[] mappingStr = p[5].ReadOnly.PropertyValue.Split(new char[] { ' ' });
                        AAMappingStruct mapping = new AAMappingStruct();
                        List<AAMappingStruct> mappingList = new List<AAMappingStruct>();

                        for (int i = 0; i < mappingStr.Length; i++)
                        {

                            // Only the first character is taken as the driver value, so it must be
                            // a single digit. With "12(0:8)", DriverAA becomes 1 and the remainder
                            // "2(0:8" fails int.Parse, sending control to the catch.
                            mapping.DriverAA = int.Parse((mappingStr[i].Substring(0, 1)));
                            mappingStr[i] = mappingStr[i].Remove(0, 1);

                            mappingStr[i] = mappingStr[i].TrimStart(new char[] { '(' });
                            mappingStr[i] = mappingStr[i].TrimEnd(new char[] { ')' }); // remove left & right parentheses

                            foreach (string str in mappingStr[i].Split(','))
                            {
                                // A pair without a colon leaves temp[1] out of range and throws,
                                // which also ends in the catch.
                                string[] temp = str.Split(new char[] { ':' });
                                mapping.MVPU = int.Parse(temp[0]);
                                mapping.DisplayAA = int.Parse(temp[1]);
                                // The same mapping variable serves every row: DriverAA stays as
                                // set for the token, while MVPU and DisplayAA are overwritten for
                                // each pair before it is added.
                                mappingList.Add(mapping);
                            }
                        }
                        AAMappingSet AAMapping = new AAMappingSet(mappingList);
                        AA_Mapping_Set.SetValue(AAMapping);
                    }
                    else
                    {
                        use.Supported = false;
                    }


                    // Get AA Set
                    if (p[6].ReadOnly.PropertyValue != null && p[6].ReadOnly.PropertyValue.Length > 0)
                    {
                        String[] aaValues = p[6].ReadOnly.PropertyValue.Split(new char[] { ' ' });

                        List<int> newAASet = new List<int>();

                        for (int i = 0; i < aaValues.Length; i++)
                        {
                            // Each token must be an integer; an empty token, as produced by two
                            // adjacent spaces, throws FormatException.
                            int aaValue = int.Parse(aaValues[i]);
                            newAASet.Add(aaValue);
                        }
                        AASet AASettingSet = new AASet(newAASet);
                        AA_Set.SetValue(AASettingSet);
                    }
                    else
                    {
                        use.Supported = false;
                    }

                    // Stored only after all four missing-value checks, so Supported reflects each
                    // of them.
                    this.UsabilityAA.SetValue(use);


                    // Runs only when the feature is both supported and available.
                    // AA_Samples_Current here holds the value read from the driver.
                    // TranslateAAFromDriver replaces it with the displayed sample count and
                    // narrows AA_Set to display values.
                    if (use.Supported && use.Available) { this.TranslateAAFromDriver(this.AA_Samples_Current.Value.Value, this.AA_MVPU_Current.Value.Value, true); }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_AA");
                }

            }
        }

        /// <summary>
        /// Rebuilds AA_Set as display values and converts one driver value to its display value. A
        /// mapping row contributes its DisplayAA when its DriverAA appears in AA_Set and its MVPU
        /// fits the state: 1 or more when isMVPUEnabled, 0 otherwise. For example, AA_Set {2,4}
        /// with rows (2,0,2), (2,1,4), (4,0,4) and (4,1,8) gives {2,4} when disabled and {4,8} when
        /// enabled.
        /// </summary>
        private void TranslateAAFromDriver(int driverValue, int mvpuValue, bool current)
        {
            //clean up the AA_Set first.
            List<int> outputSet = new List<int>();
            outputSet.Clear();

            for (int j = 0; j < this.AA_Mapping_Set.Value.Value.MappingSet.Count; j++)
            {
                for (int i = 0; i < this.AA_Set.Value.Value.aaSet.Count; i++)
                {
                    // If AA_Set lists the same driver value twice, its matching rows are added
                    // twice; Sort orders the list but keeps duplicates.
                    if (this.AA_Set.Value.Value.aaSet[i] == this.AA_Mapping_Set.Value.Value.MappingSet[j].DriverAA)
                    {
                        if (isMVPUEnabled)
                        {
                            if (this.AA_Mapping_Set.Value.Value.MappingSet[j].MVPU >= 1)
                            {
                                outputSet.Add(this.AA_Mapping_Set.Value.Value.MappingSet[j].DisplayAA);
                            }
                        }
                        else if (this.isMVPUEnabled == false)
                        {
                            if (this.AA_Mapping_Set.Value.Value.MappingSet[j].MVPU == 0)
                            {
                                outputSet.Add(this.AA_Mapping_Set.Value.Value.MappingSet[j].DisplayAA);
                            }
                        }
                    }
                }
            }
            outputSet.Sort(); // make sure the AA list is in sequence.
            this.AA_Set.Value.Value.aaSet.Clear();
            AASet AASettingSet = new AASet(outputSet);
            this.AA_Set.SetValue(AASettingSet);

            // Looks for the first row whose DriverAA and MVPU both equal the inputs. With current
            // true, its display value becomes AA_Samples_Current; otherwise it goes to
            // sRadeon3D.AA.Samples.Requested. With no matching row, nothing is written. For
            // example, driver 2 with MVPU 1 against the rows above yields 4.
            for (int i = 0; i < this.AA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (driverValue == this.AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                {
                    if (mvpuValue == this.AA_Mapping_Set.Value.Value.MappingSet[i].MVPU)
                    {
                        if (current)
                        {
                            this.AA_Samples_Current.SetValue(this.AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                        else
                        {
                            this.sRadeon3D.AA.Samples.Requested = this.AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first mapping row whose DisplayAA equals sampleValue and whose MVPU fits the
        /// multi-GPU state. It writes that row's driver value and MVPU mode to the ref arguments
        /// and returns true. When no row qualifies, it returns false and leaves both ref arguments
        /// untouched.
        /// </summary>
        private bool TranslateAAToDriver(int sampleValue, ref int driverValue, ref int mvpuValue)
        {
            bool original = false;
            for (int i = 0; i < this.AA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (sampleValue == this.AA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA)
                {
                    // With MVPU supported and enabled, only multi-GPU rows qualify. With MVPU
                    // disabled, only single-GPU rows qualify.
                    if (isMVPUSupported == true)
                    {
                        if (isMVPUEnabled == true)
                        {
                            if (this.AA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                            {
                                // With rows (2,0,2), (2,1,4), (4,0,4) and (4,1,8) and sampleValue
                                // 4: MVPU enabled hits (2,1,4) and yields driver 2, MVPU 1. MVPU
                                // disabled skips that row and hits (4,0,4), yielding driver 4,
                                // MVPU 0.
                                driverValue = this.AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                                mvpuValue = this.AA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                                original = true;
                                break;
                            }
                        }
                        else if (isMVPUEnabled == false && (this.AA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0))
                        {
                            driverValue = this.AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = this.AA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            original = true;
                            break;
                        }
                    }
                    else
                    {
                        // Without MVPU support, the first row with the matching display value is
                        // taken whatever its MVPU, and the mode is forced to 0. With the rows
                        // above and sampleValue 4, that is (2,1,4), giving driver 2, MVPU 0.
                        driverValue = this.AA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                        mvpuValue = 0;
                        original = true;
                        break;
                    }

                }
            }
            return original;
        }

        /// <summary>
        /// Builds four properties: slot 0 is the writable current EQAA control, slot 1 its
        /// read-only default, slot 2 the mapping text and slot 3 the list of driver values.
        /// Parse_EQAA reads them at these indexes.
        /// </summary>
        private void Make_EQAA(SRadeon3D s, out FeatureSetting f)
        {
            PropertySetting[] p = new PropertySetting[4];
            p[0].WriteRead.PropertyName = s.EQAA.Control.InstanceName;
            p[0].WriteRead.SubKeyName = umdRegistryPath;

            p[1].ReadOnly.PropertyName = s.EQAA.Control.InstanceName + regkeyName_DEF;
            p[1].ReadOnly.SubKeyName = umdRegistryPath;

            p[2].ReadOnly.PropertyName = s.EQAA.MappingSet.InstanceName;
            p[2].ReadOnly.SubKeyName = umdRegistryPath;

            p[3].ReadOnly.PropertyName = s.EQAA.EQAASet.InstanceName;
            p[3].ReadOnly.SubKeyName = umdRegistryPath;

            f.Name = s.EQAA.InstanceName;
            f.PropertyList = p;
        }

        /// <summary>
        /// Follows the same steps as Parse_AA for the EQAA control, mapping set and value set.
        /// Supported is cleared when the default, the mapping text or the value set is empty, and
        /// the current value falls back to the default only while still supported. A parse error
        /// ends in the catch before UsabilityEQAA is stored.
        /// </summary>
        private void Parse_EQAA(SRadeon3D s, FeatureSetting f)
        {
            if (NullDriver == false)
            {
                try
                {
                    PropertySetting[] p = f.PropertyList;

                    // Set Usability
                    Usability use = new Usability(true);
                    use.Available = this.GetAvailability(s.EQAA.InstanceName);
                    use.Supported = this.GetSupported(s.EQAA.InstanceName);
                    use.Accessible = this.IGraphicsAdapter.Accessible(this.AspectName_, s.EQAA.InstanceName);

                    // Get Default
                    if (p[1].ReadOnly.PropertyValue != null && p[1].ReadOnly.PropertyValue.Length > 0)
                    {
                        EQAA_Default.SetValue((EQAA_CoverageSamples)int.Parse(p[1].ReadOnly.PropertyValue));
                    }
                    else
                    {
                        use.Supported = false;
                    }

                    // Get Current
                    if (p[0].WriteRead.PropertyValue != null && p[0].WriteRead.PropertyValue.Length > 0)
                    {
                        EQAA_Current.SetValue((EQAA_CoverageSamples)int.Parse(p[0].WriteRead.PropertyValue));
                    }
                    else if (use.Supported)
                    {
                        EQAA_Current.SetValue(EQAA_Default.Value.Value);
                    }

                    // Get AA Mapping Set
                    if (p[2].ReadOnly.PropertyValue != null && p[2].ReadOnly.PropertyValue.Length > 0)
                    {
                        string[] mappingStr = p[2].ReadOnly.PropertyValue.Split(new char[] { ' ' });
                        AAMappingStruct mapping = new AAMappingStruct();
                        List<AAMappingStruct> mappingList = new List<AAMappingStruct>();
                        for (int i = 0; i < mappingStr.Length; i++)
                        {

                            // As in Parse_AA, only the first character is the driver value, and a
                            // pair without a colon throws into the catch.
                            mapping.DriverAA = int.Parse((mappingStr[i].Substring(0, 1)));
                            mappingStr[i] = mappingStr[i].Remove(0, 1);

                            mappingStr[i] = mappingStr[i].TrimStart(new char[] { '(' });
                            mappingStr[i] = mappingStr[i].TrimEnd(new char[] { ')' }); // remove left & right parentheses

                            foreach (string str in mappingStr[i].Split(','))
                            {
                                string[] temp = str.Split(new char[] { ':' });
                                mapping.MVPU = int.Parse(temp[0]);
                                mapping.DisplayAA = int.Parse(temp[1]);
                                mappingList.Add(mapping);
                            }
                        }
                        AAMappingSet EQAAMapping = new AAMappingSet(mappingList);
                        EQAA_Mapping_Set.SetValue(EQAAMapping);
                    }
                    else
                    {
                        use.Supported = false;
                    }


                    // Get AA Set
                    if (p[3].ReadOnly.PropertyValue != null && p[3].ReadOnly.PropertyValue.Length > 0)
                    {
                        String[] aaValues = p[3].ReadOnly.PropertyValue.Split(new char[] { ' ' });

                        List<int> newAASet = new List<int>();

                        for (int i = 0; i < aaValues.Length; i++)
                        {
                            int aaValue = int.Parse(aaValues[i]);
                            newAASet.Add(aaValue);
                        }
                        AASet AASettingSet = new AASet(newAASet);
                        EQAA_Set.SetValue(AASettingSet);
                    }
                    else
                    {
                        use.Supported = false;
                    }

                    this.UsabilityEQAA.SetValue(use);

                    // The translation takes the values held in AA_Samples_Current and
                    // AA_MVPU_Current and writes its result to AA_Samples_Current, while the set
                    // it rebuilds is EQAA_Set.
                    if (use.Supported && use.Available) { this.TranslateEQAAFromDriver(this.AA_Samples_Current.Value.Value, this.AA_MVPU_Current.Value.Value, true); }
                }
                catch
                {
                    LogMessages.LogError(Invalid + "Parse_EQAA");
                }

            }
        }
        /// <summary>
        /// Applies the same filtering as TranslateAAFromDriver, but over EQAA_Mapping_Set and
        /// EQAA_Set. Rows whose driver value is in EQAA_Set and whose MVPU fits isMVPUEnabled (1 or
        /// more when enabled, 0 when not) contribute their display value, and the sorted result
        /// replaces EQAA_Set.
        /// </summary>
        private void TranslateEQAAFromDriver(int driverValue, int mvpuValue, bool current)
        {
            //clean up the EQAA_Set first.
            List<int> outputSet = new List<int>();
            outputSet.Clear();

            for (int j = 0; j < this.EQAA_Mapping_Set.Value.Value.MappingSet.Count; j++)
            {
                for (int i = 0; i < this.EQAA_Set.Value.Value.aaSet.Count; i++)
                {
                    if (this.EQAA_Set.Value.Value.aaSet[i] == this.EQAA_Mapping_Set.Value.Value.MappingSet[j].DriverAA)
                    {
                        if (isMVPUEnabled)
                        {
                            if (this.EQAA_Mapping_Set.Value.Value.MappingSet[j].MVPU >= 1)
                            {
                                outputSet.Add(this.EQAA_Mapping_Set.Value.Value.MappingSet[j].DisplayAA);
                            }
                        }
                        else if (this.isMVPUEnabled == false)
                        {
                            if (this.EQAA_Mapping_Set.Value.Value.MappingSet[j].MVPU == 0)
                            {
                                outputSet.Add(this.EQAA_Mapping_Set.Value.Value.MappingSet[j].DisplayAA);
                            }
                        }
                    }
                }
            }
            outputSet.Sort(); // make sure the AA list is in sequence.
            this.EQAA_Set.Value.Value.aaSet.Clear();
            AASet EQAASettingSet = new AASet(outputSet);
            this.EQAA_Set.SetValue(EQAASettingSet);


            // The first row matching both driverValue and mvpuValue supplies the display value. It
            // goes to AA_Samples_Current when current is true and to
            // sRadeon3D.AA.Samples.Requested otherwise; with no match, nothing is written.
            for (int i = 0; i < this.EQAA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (driverValue == this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA)
                {
                    if (mvpuValue == this.EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU)
                    {
                        if (current)
                        {
                            this.AA_Samples_Current.SetValue(this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA);
                        }
                        else
                        {
                            this.sRadeon3D.AA.Samples.Requested = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA;
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Looks up the first row of EQAA_Mapping_Set whose DisplayAA equals sampleValue and whose
        /// MVPU fits the multi-GPU state, under the same rules as TranslateAAToDriver. It returns
        /// false and leaves the ref arguments unchanged when no row qualifies.
        /// </summary>
        private bool TranslateEQAAToDriver(int sampleValue, ref int driverValue, ref int mvpuValue)
        {
            bool original = false;
            for (int i = 0; i < this.EQAA_Mapping_Set.Value.Value.MappingSet.Count; i++)
            {
                if (sampleValue == this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DisplayAA)
                {
                    if (isMVPUSupported == true)
                    {
                        if (isMVPUEnabled == true)
                        {
                            if (this.EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU >= 1)
                            {
                                driverValue = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                                mvpuValue = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                                original = true;
                                break;
                            }
                        }
                        else if (isMVPUEnabled == false && (this.EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU == 0))
                        {
                            driverValue = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                            mvpuValue = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].MVPU;
                            original = true;
                            break;
                        }
                    }
                    else
                    {
                        // Without MVPU support, the MVPU mode returned is 0 even when the matched
                        // row has a nonzero MVPU.
                        driverValue = this.EQAA_Mapping_Set.Value.Value.MappingSet[i].DriverAA;
                        mvpuValue = 0;
                        original = true;
                        break;
                    }

                }
            }
            return original;
        }
    }
}
