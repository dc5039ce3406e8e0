/*
 * Collects every Radeon 3D setting that reports UnApplied() into feature records and sends them to
 * the driver for the adapter. Each record writes decimal-string values under umdRegistryPath. The
 * type argument chooses whether Current or Requested values are written. All features go into one
 * aspect entry, which is sent in a single Set call on driverSettings1010 or driverSettings0601.
 * H3D is handled afterwards through ADL_Adapter_Speed_Set, using the isH3DInitialized field across
 * calls. The method returns whether a driver call was made (or, for H3D, succeeded), and
 * modeSwitchNeeded reports whether any feature was queued.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Drawing;
using System.Runtime.CompilerServices;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.DEM.Foundation;
using VELVIVEX.DEM.Graphics;

using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
    /// <summary>
    /// IRuntime - primitive for applying it's own UI changes to a device
    /// </summary>
    public sealed partial class RT_Radeon3D : RT_GraphicsAspect
    {
        /// <summary>
        /// IRuntime.SetProperties
        /// </summary>
        bool SetProperties(TypeSettings type, ref bool modeSwitchNeeded)
        {
            // Stays false when sRadeon3D.Active is false, when nothing is queued, or when
            // NullDriver suppresses the calls; the H3D step further down can overwrite it.
            bool propertiesChanged = false;
            // Only TypeSettings.Current selects the Current values; every other type value makes
            // each block below write the Requested values.
            bool isCurrentProperty = (type == TypeSettings.Current);
            // Reset first so the caller gets false when nothing is queued; only the feature blocks
            // set it true, and the H3D step never does.
            modeSwitchNeeded = false;

            // One element, because a call carries a single aspect; it is filled after every
            // feature block has had the chance to add to objFeatureList.
            DEM.Graphics.AspectSetting[] sList = new DEM.Graphics.AspectSetting[1];

            // check if our Feature is actually visible 
            if (sRadeon3D.Active)
            {
                // vars for our FeatureList
                ArrayList objFeatureList = new ArrayList();

                // Get the current MVPU settings.  We do this because some features which write to the same
                // registry key, but do not belong to the MVPU feature, require it to be known for MVPU SFR 
                // types.
                int currentMVPU = sRadeon3D.AA.MultiVPU.Current;

                // is our property dirty

                // MVPU
                if (sRadeon3D.Main.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Main.Control is cast to int and written with the invariant culture, so the
                    // value is plain decimal digits whatever the thread culture.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.Main.Control.InstanceName;
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.Main.Control.Current).ToString(CultureInfo.InvariantCulture) : ((int)sRadeon3D.Main.Control.Requested).ToString(CultureInfo.InvariantCulture);

                    // The feature record is named after the Main group, while the property inside
                    // it is named after its Control.
                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.Main.InstanceName, objPropInfoList));

                    // Queuing any feature sets this; later blocks only ever set it true, so one
                    // dirty setting is enough.
                    modeSwitchNeeded = true;
                }

                // AA - we need to set this property regardless of whether we've changed it or not
                // because if the MVPU changes, the AA value changes.
                if( sRadeon3D.AA.Samples.UnApplied() || 
                    sRadeon3D.AA.Control.UnApplied() ||
                    sRadeon3D.EQAA.Control.UnApplied() )
                {
                    // Use the MVPU value of the Current
                    int mvpu = 0;

                    // Get the current AA value
                    int currentAA = isCurrentProperty ? 
                        sRadeon3D.AA.Samples.Current :
                        sRadeon3D.AA.Samples.Requested;

                    // True only when the chosen EQAA value equals ES8x; it selects which
                    // translation routine at the branch below turns the AA sample count into
                    // driver values.
                    bool isMSAA = (isCurrentProperty ? sRadeon3D.EQAA.Control.Current : sRadeon3D.EQAA.Control.Requested) == EQAA_CoverageSamples.ES8x;

                    // The enclosing block is also entered when only AA changed, but the EQAA
                    // record is added only when EQAA itself is dirty; when added, it sits before
                    // the AA record in the list.
                    if (sRadeon3D.EQAA.Control.UnApplied())
                    {
                        // One-element list holding just the EQAA coverage value, cast from the
                        // enum to int.
                        DEM.Graphics.PropertySetting[] eqaa = new DEM.Graphics.PropertySetting[1];

                        eqaa[0].WriteRead.PropertyName = sRadeon3D.EQAA.Control.InstanceName;
                        EQAA_CoverageSamples eqaaValue = isCurrentProperty ? sRadeon3D.EQAA.Control.Current : sRadeon3D.EQAA.Control.Requested;
                        eqaa[0].WriteRead.PropertyValue = ((int)eqaaValue).ToString();
                        eqaa[0].WriteRead.SubKeyName = umdRegistryPath;

                        objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.EQAA.InstanceName, eqaa));
                    }

                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[3];

                    // The AA record always carries three properties in this order: control,
                    // samples, then MultiVPU.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.AA.Control.InstanceName;
                    objPropInfoList[1].WriteRead.PropertyName = sRadeon3D.AA.Samples.InstanceName;
                    objPropInfoList[2].WriteRead.PropertyName = sRadeon3D.AA.MultiVPU.InstanceName;

                    // The control value is written as-is, while the samples value is not written
                    // from currentAA directly but from the translation result below.
                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AA.Control.Current).ToString() : ((int)sRadeon3D.AA.Control.Requested).ToString();
                    if (isMSAA)
                    {
                        // Both translation routines take currentAA and receive mvpu and
                        // currentMVPU by reference; any change they make to currentMVPU also feeds
                        // the currentMVPU > 1 checks in the AAF and TAA_D3D blocks below.
                        TranslateEQAAToDriver(currentAA, ref mvpu, ref currentMVPU);
                    }
                    else
                    {
                    TranslateAAToDriver(currentAA, ref mvpu, ref currentMVPU);
                    }
                    // mvpu starts at 0, so if the translation leaves it untouched the samples
                    // property is written as "0".
                    objPropInfoList[1].WriteRead.PropertyValue = mvpu.ToString(CultureInfo.InvariantCulture);
                    // Always write MVPU for AA - bugs in the current app profiles
                    // will cause a change made in either UI (AA or MVPU) to
                    // toggle to the other setting.
                    objPropInfoList[2].WriteRead.PropertyValue = currentMVPU.ToString(CultureInfo.InvariantCulture);

                    // All three properties share the same registry subkey as every other record in
                    // this method.
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[1].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[2].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.AA.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // AAF
                // Modify AAF if it was changed, or MVPU was changed - similar
                // to the AA setting, we need to write this so our changes get
                // applied in the correct app profile.
                if (sRadeon3D.AAF.Filter.UnApplied() || currentMVPU > 1)
                {
                    // Entered even when the filter is unchanged if currentMVPU is above 1; for
                    // example, with currentMVPU at 2 this record is re-sent and modeSwitchNeeded
                    // set on every call.
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.AAF.Filter.InstanceName;

                    // Filter values are assigned directly, with no int cast or ToString, unlike
                    // the enum-based settings.
                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? sRadeon3D.AAF.Filter.Current : sRadeon3D.AAF.Filter.Requested;
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.AAF.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // AF
                if (sRadeon3D.AF.Samples.UnApplied() ||
                    sRadeon3D.AF.Control.UnApplied() ||
                    sRadeon3D.AF.hqControl.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[3];

                    // The record holds control, samples and high-quality control, in that order,
                    // and is rebuilt whole when any one of the three is dirty.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.AF.Control.InstanceName;
                    objPropInfoList[1].WriteRead.PropertyName = sRadeon3D.AF.Samples.InstanceName;
                    objPropInfoList[2].WriteRead.PropertyName = sRadeon3D.AF.hqControl.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AF.Control.Current).ToString() : ((int)sRadeon3D.AF.Control.Requested).ToString();
                    // Samples is written through its own ToString rather than cast to int, so its
                    // text form is whatever that type produces.
                    objPropInfoList[1].WriteRead.PropertyValue = isCurrentProperty ? sRadeon3D.AF.Samples.Current.ToString() : sRadeon3D.AF.Samples.Requested.ToString();
                    objPropInfoList[2].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AF.hqControl.Current).ToString() : ((int)sRadeon3D.AF.hqControl.Requested).ToString();

                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[1].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[2].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.AF.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // TL
                if (sRadeon3D.TL.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same single-property pattern as the blocks that follow: the enum value is
                    // cast to int, written as a string, and the record is named after the group.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.TL.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.TL.Control.Current).ToString() : ((int)sRadeon3D.TL.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.TL.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // VS_OGL
                if (sRadeon3D.VS_OGL.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // VS_OGL follows the same single-property pattern and is sent only when its
                    // control is dirty.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.VS_OGL.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.VS_OGL.Control.Current).ToString() : ((int)sRadeon3D.VS_OGL.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.VS_OGL.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // TB_OGL
                if (sRadeon3D.TB_OGL.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // TB_OGL likewise writes one int-cast value only when dirty.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.TB_OGL.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.TB_OGL.Control.Current).ToString() : ((int)sRadeon3D.TB_OGL.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.TB_OGL.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // TAA_D3D
                // Modify TAA if it was changed, or MVPU was changed - similar
                // to the AA setting, we need to write this so our changes get
                // applied in the correct app profile.
                if (sRadeon3D.TAA_D3D.Control.UnApplied() || currentMVPU > 1)
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Like AAF, this block also runs when currentMVPU is above 1, even if the
                    // TAA_D3D control is unchanged.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.TAA_D3D.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.TAA_D3D.Control.Current).ToString() : ((int)sRadeon3D.TAA_D3D.Control.Requested).ToString();
                    
                    // LRZMS MultiVPU = 1, None doesn't have TAA, so we propagate a value of 0
                    if (currentMVPU > 1)
                    {
                        // Overrides the value set two steps above; for example, currentMVPU 2 with
                        // a Requested value of 1 still writes "0", while currentMVPU 1 writes the
                        // control value unchanged.
                        objPropInfoList[0].WriteRead.PropertyValue = "0";
                    }
                    // The subkey is set after any override, so it applies whichever value ends up
                    // written.
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.TAA_D3D.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // MorphologicalFiltering
                if (sRadeon3D.MorphologicalFiltering.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Single int-cast value, sent only when the control is dirty.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.MorphologicalFiltering.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.MorphologicalFiltering.Control.Current).ToString() : ((int)sRadeon3D.MorphologicalFiltering.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.MorphologicalFiltering.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // CrossFireXPowerSettings
                if (sRadeon3D.CrossFireXPowerSettings.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same pattern; only the control value is written, under the shared subkey.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.CrossFireXPowerSettings.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.CrossFireXPowerSettings.Control.Current).ToString() : ((int)sRadeon3D.CrossFireXPowerSettings.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.CrossFireXPowerSettings.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // SurfaceFormatReplacements
                if (sRadeon3D.SurfaceFormatReplacements.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same pattern; the record is skipped entirely when the control is not dirty.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.SurfaceFormatReplacements.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.SurfaceFormatReplacements.Control.Current).ToString() : ((int)sRadeon3D.SurfaceFormatReplacements.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.SurfaceFormatReplacements.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // TextureFilteringQuality
                if (sRadeon3D.TextureFilteringQuality.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same pattern for texture filtering quality.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.TextureFilteringQuality.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.TextureFilteringQuality.Control.Current).ToString() : ((int)sRadeon3D.TextureFilteringQuality.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.TextureFilteringQuality.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // CAI
                if (sRadeon3D.CAI.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same pattern; the record is named after the CAI group, not its control.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.CAI.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.CAI.Control.Current).ToString() : ((int)sRadeon3D.CAI.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.CAI.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // GI_D3D
                if (sRadeon3D.GI_D3D.Control.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Same pattern; this is the last single-value enum block before the
                    // multi-property groups.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.GI_D3D.Control.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.GI_D3D.Control.Current).ToString() : ((int)sRadeon3D.GI_D3D.Control.Requested).ToString();
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.GI_D3D.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // AAA
                if (sRadeon3D.AAA.AAAControl.UnApplied() || sRadeon3D.AAA.SSAAALevel.UnApplied() || sRadeon3D.AAA.MSAAALevel.UnApplied() || sRadeon3D.AAA.AAAMethod.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[4];

                    // The property order here (control, method, MSAA level, SSAA level) differs
                    // from the order tested in the condition above; only this array order
                    // determines what is sent.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.AAA.AAAControl.InstanceName;
                    objPropInfoList[1].WriteRead.PropertyName = sRadeon3D.AAA.AAAMethod.InstanceName;
                    objPropInfoList[2].WriteRead.PropertyName = sRadeon3D.AAA.MSAAALevel.InstanceName;
                    objPropInfoList[3].WriteRead.PropertyName = sRadeon3D.AAA.SSAAALevel.InstanceName;

                    // All four values are rewritten together when any single one is dirty, each
                    // cast from its enum to int.
                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAA.AAAControl.Current).ToString() : ((int)sRadeon3D.AAA.AAAControl.Requested).ToString();
                    objPropInfoList[1].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAA.AAAMethod.Current).ToString() : ((int)sRadeon3D.AAA.AAAMethod.Requested).ToString();
                    objPropInfoList[2].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAA.MSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.MSAAALevel.Requested).ToString();
                    objPropInfoList[3].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAA.SSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.SSAAALevel.Requested).ToString();

                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[1].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[2].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[3].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.AAA.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // AAM
                if (sRadeon3D.AAMode.ASTTValue.UnApplied() || sRadeon3D.AAMode.ASDValue.UnApplied() || sRadeon3D.AAMode.ASEValue.UnApplied())
                {
                    // Expects decimal
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[3];

                    // Three mode values are sent together whenever any of them is dirty, in the
                    // order ASTT, ASD, ASE.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.AAMode.ASTTValue.InstanceName;
                    objPropInfoList[1].WriteRead.PropertyName = sRadeon3D.AAMode.ASDValue.InstanceName;
                    objPropInfoList[2].WriteRead.PropertyName = sRadeon3D.AAMode.ASEValue.InstanceName;

                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAMode.ASTTValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASTTValue.Requested).ToString();
                    objPropInfoList[1].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAMode.ASDValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASDValue.Requested).ToString();
                    objPropInfoList[2].WriteRead.PropertyValue = isCurrentProperty ? ((int)sRadeon3D.AAMode.ASEValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASEValue.Requested).ToString();

                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[1].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[2].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.AAMode.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // MVPU Logo
                if (sRadeon3D.MultiVPULogo.Control.UnApplied())
                {
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[1];

                    // Unlike the other blocks, the property name comes from the group's
                    // InstanceName rather than from its Control.
                    objPropInfoList[0].WriteRead.PropertyName = sRadeon3D.MultiVPULogo.InstanceName;

                    // The nested conditional reads as isCurrentProperty ? (Current ? "1" : "0") :
                    // (Requested ? "1" : "0"), so a true value becomes "1" and a false value
                    // becomes "0".
                    objPropInfoList[0].WriteRead.PropertyValue = isCurrentProperty ? sRadeon3D.MultiVPULogo.Control.Current ? "1" : "0" : sRadeon3D.MultiVPULogo.Control.Requested ? "1" : "0";
                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;

                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(sRadeon3D.MultiVPULogo.InstanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // Entered when any of three settings is dirty, but only two properties are
                // written: a combined option value and the sample count.
                if (sRadeon3D.TessellationPerformance.Samples.UnApplied() || sRadeon3D.TessellationPerformance.LanletraControl.UnApplied() || sRadeon3D.TessellationPerformance.UseAppControl.UnApplied())
                {
                    // Two entries: index 0 is the option value and index 1 is Samples.
                    DEM.Graphics.PropertySetting[] objPropInfoList = new DEM.Graphics.PropertySetting[2];
                    string instanceName = sRadeon3D.TessellationPerformance.InstanceName;
                    // The initial 0 is always replaced by the result of
                    // Get_TessellationControlOptions before it is written.
                    int value = 0;

                    // The option property name is built by appending "_OPTION" to the group
                    // instance name, rather than coming from a member's InstanceName.
                    objPropInfoList[0].WriteRead.PropertyName = instanceName + "_OPTION";
                    objPropInfoList[1].WriteRead.PropertyName = sRadeon3D.TessellationPerformance.Samples.InstanceName;

                    // isCurrentProperty is passed along so the helper draws on the same
                    // Current/Requested side as the rest of this call.
                    value = Get_TessellationControlOptions(isCurrentProperty);

                    objPropInfoList[0].WriteRead.PropertyValue = value.ToString();
                    objPropInfoList[1].WriteRead.PropertyValue = isCurrentProperty ? sRadeon3D.TessellationPerformance.Samples.Current.ToString() : sRadeon3D.TessellationPerformance.Samples.Requested.ToString();

                    objPropInfoList[0].WriteRead.SubKeyName = umdRegistryPath;
                    objPropInfoList[1].WriteRead.SubKeyName = umdRegistryPath;

                    // This record is named with the same instanceName that was used to build the
                    // option property.
                    objFeatureList.Add(new DEM.Graphics.FeatureSetting(instanceName, objPropInfoList));

                    modeSwitchNeeded = true;
                }

                // The aspect entry is filled even when no feature was queued, giving a zero-length
                // FeatureList in that case.
                sList[0].Name = AspectName_;
                // Copies the untyped ArrayList into the typed array the driver Set calls take.
                sList[0].FeatureList = new DEM.Graphics.FeatureSetting[objFeatureList.Count];
                for (int nIndex = 0; nIndex < objFeatureList.Count; ++nIndex)
                {
                    // The cast holds because only FeatureSetting objects are ever added to
                    // objFeatureList above.
                    sList[0].FeatureList[nIndex] = (FeatureSetting)objFeatureList[nIndex];
                }


                // check for length so we don't waste a system call if nothing changed
                if (sList[0].FeatureList.Length > 0 && !NullDriver)
                {
                    // The 1010 interface is preferred when present and also receives
                    // busDeviceFunction; otherwise the 0601 interface gets only the adapter index.
                    if (driverSettings1010 != null)
                    {
                        // The whole aspect, with every queued feature, goes in this one call.
                        driverSettings1010.Set(Adapter.SAdapter.Index, busDeviceFunction, sList);
                    }
                    else
                    {
                        // This fallback assumes driverSettings0601 is set whenever
                        // driverSettings1010 is null.
                        driverSettings0601.Set(Adapter.SAdapter.Index, sList);
                    }
                    // Set as soon as a Set call has been made; no result from Set is examined
                    // here.
                    propertiesChanged = true;
                }

                // H3D 
                if (sRadeon3D.H3D.Control.UnApplied() || !isH3DInitialized)
                {
                    // The enclosing check also runs while isH3DInitialized is false, and the flag
                    // is set only once H3D is visible, so while it stays hidden this is
                    // re-evaluated on every call.
                    if (sRadeon3D.H3D.VisibleToPRIRETIA)
                    {
                        // Marked initialized before the NullDriver and delegate checks, so later
                        // calls skip this step unless the control becomes dirty, even if nothing
                        // was sent.
                        isH3DInitialized = true;
                        // True only for ToggleState.Enabled; any other toggle state sends 0.
                        bool newValue = isCurrentProperty ? sRadeon3D.H3D.Control.Current == ToggleState.Enabled : sRadeon3D.H3D.Control.Requested == ToggleState.Enabled;

                        if (!NullDriver)
                        {
                            // The ADL entry point is checked for null before it is invoked.
                            if (ADL.ADL.ADL_Adapter_Speed_Set != null)
                            {
                            // Passes the adapter index and 1 for enabled, 0 otherwise.
                            int nReturn = ADL.ADL.ADL_Adapter_Speed_Set(Adapter.SAdapter.Index, newValue ? 1 : 0);
                            // Replaces rather than combines with the earlier result; for example,
                            // if the feature Set ran (true) and ADL returns a status other than
                            // ADL_OK, the method returns false.
                            propertiesChanged = (nReturn == (int)ADL_STATUS.ADL_OK);
                        }
                    }
                    }
                }
            }
            // False whenever sRadeon3D.Active is false, since every step that sets it is inside
            // that branch.
            return propertiesChanged;
        }
    }
}
