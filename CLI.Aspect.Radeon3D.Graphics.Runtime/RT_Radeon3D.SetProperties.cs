/*
 * Builds one driver update for the Radeon 3D aspect from the feature controls in sRadeon3D that
 * report UnApplied(), then pushes it to the driver and separately sets the adapter power mode for
 * Hybrid 3D. The caller chooses whether Current or Requested values are written, and gets back
 * whether a driver set was made plus a flag saying a mode switch is needed. Each changed feature
 * becomes a FeatureSetting holding name/value PropertySetting entries under umdRegistryPath. These
 * are gathered in an ArrayList and copied into a single AspectSetting, which goes to one of two
 * IDEM interfaces. The MultiVPU count is shared across blocks: the AA translation can change it,
 * and a value above 1 forces the Filter and TAA_D3D blocks to run.
 */
using System;
using System.Collections;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.ADL;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ADL.Private;
using VELVIVEX.AEM.Plugin.REG.Shared;


namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
	public sealed partial class RT_Radeon3D : RT_GraphicsAspect, IRadeon3DApplicationProfilesAspect
	{
        /// <summary>
        /// Returns false when the aspect is inactive, when nothing is unapplied and Hybrid 3D needs
        /// no work, or under NullDriver; otherwise it reflects the IDEM set and, if made, the ADL
        /// speed call. modeSwitchNeeded is an out-style ref, reset before any test.
        /// </summary>
        bool SetProperties(TypeSettings type, ref bool modeSwitchNeeded)
		{
			bool result = false;
			// Every value written below uses this flag to pick Current, as when restoring the
			// applied state, or Requested, the pending change.
			bool getCurrent = (type == TypeSettings.Current);

			// Cleared first so the caller never sees a stale true; any feature block that adds a
			// setting turns it on.
			modeSwitchNeeded = false;

			// An inactive aspect skips everything, including Hybrid 3D, and returns false.
			if (sRadeon3D.Active)
			{
				// Get all data record (settings and/or query) in queue
				AspectSetting[] aspectRec = new AspectSetting[1];
				// Holds FeatureSetting objects only; their order of addition becomes the order in
				// FeatureList.
				ArrayList settings = new ArrayList();

				// Seeded from the current MultiVPU count even when Requested values are written;
				// only the AA block below can replace it, through the ref in the translation
				// calls.
				int MultiVPU = sRadeon3D.AA.MultiVPU.Current;

				// Control
				if(sRadeon3D.Main.Control.UnApplied())
				{
					// Each block builds its own PropertySetting array sized to the number of
					// properties it writes, and setting fields on the elements in place works
					// because they start zeroed.
					PropertySetting[] properties = new PropertySetting[1];
					properties[0].WriteRead.PropertyName = sRadeon3D.Main.Control.InstanceName;
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					// The enum is cast to int so the driver gets its numeric value, not the member
					// name.
					properties[0].WriteRead.PropertyValue = getCurrent?((int)sRadeon3D.Main.Control.Current).ToString() : ((int)sRadeon3D.Main.Control.Requested).ToString();
					settings.Add(new FeatureSetting(sRadeon3D.Main.InstanceName, properties));
					// Any change that is added here also sets the flag; the blocks below keep that
					// rule.
					modeSwitchNeeded = true;
				}

				// Translate eAA
				if(sRadeon3D.AA.Samples.UnApplied() || sRadeon3D.AA.Control.UnApplied() || sRadeon3D.EQAA.Control.UnApplied())
				{
					// Starts at zero and is filled by whichever translation runs; the user-facing
					// sample count is not written directly.
					int eAA = 0;
					// The user-facing sample count, chosen by getCurrent like the others, that
					// goes into the translation.
					int AA_MST_Samples = getCurrent ? sRadeon3D.AA.Samples.Current : sRadeon3D.AA.Samples.Requested;

					// Determine EQAA and do some translations
					// isEQAA follows the EQAA control being written, whether or not that control
					// is itself unapplied, so a new sample count under EQAA is still translated
					// through the EQAA table.
					bool isEQAA = (getCurrent ? sRadeon3D.EQAA.Control.Current : sRadeon3D.EQAA.Control.Requested) == EQAA_CoverageSamples.Enhance;
					// The EQAA control gets its own FeatureSetting, added before the AA one, only
					// when that control itself changed.
					if(sRadeon3D.EQAA.Control.UnApplied())
					{
						PropertySetting[] properties = new PropertySetting[1];
						properties[0].WriteRead.PropertyName = sRadeon3D.EQAA.Control.InstanceName;
						EQAA_CoverageSamples cs = getCurrent ? sRadeon3D.EQAA.Control.Current : sRadeon3D.EQAA.Control.Requested;
						properties[0].WriteRead.PropertyValue = ((int)cs).ToString();
						properties[0].WriteRead.SubKeyName = umdRegistryPath;
						settings.Add(new FeatureSetting(sRadeon3D.EQAA.InstanceName, properties));
					}

					// Do property translations after we determined what type of AA we have
					PropertySetting[] properties2 = new PropertySetting[3];
					properties2[0].WriteRead.PropertyName = sRadeon3D.AA.Control.InstanceName;
					properties2[1].WriteRead.PropertyName = sRadeon3D.AA.Samples.InstanceName;
					properties2[2].WriteRead.PropertyName = sRadeon3D.AA.MultiVPU.InstanceName;
					properties2[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AA.Control.Current).ToString() : ((int)sRadeon3D.AA.Control.Requested).ToString();
					// The EQAA and plain AA translations are different mappings from the same
					// sample count; both write eAA and may overwrite MultiVPU.
					if(isEQAA)
					{
						TranslateEQAAToDriver(AA_MST_Samples, ref eAA, ref MultiVPU);
					}
					else
					{
						TranslateAAToDriver(AA_MST_Samples, ref eAA, ref MultiVPU);
					}
					// Written after translation, so these two values are the driver-side numbers,
					// not the raw sample count.
					properties2[1].WriteRead.PropertyValue = eAA.ToString();
					properties2[2].WriteRead.PropertyValue = MultiVPU.ToString();
					properties2[0].WriteRead.SubKeyName = umdRegistryPath;
					properties2[1].WriteRead.SubKeyName = umdRegistryPath;
					properties2[2].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.AA.InstanceName, properties2));
					modeSwitchNeeded = true;
				}

				// Filter
				if(sRadeon3D.AAF.Filter.UnApplied() || (MultiVPU > 1))
				{
					// With MultiVPU above 1 this block runs even when the filter is unchanged, so
					// the filter value is resent alongside the multi-VPU state.
					PropertySetting[] properties = new PropertySetting[1];
					properties[0].WriteRead.PropertyName = sRadeon3D.AAF.Filter.InstanceName;
					// Written as it stands, with no int cast, unlike most other controls.
					properties[0].WriteRead.PropertyValue = getCurrent ? sRadeon3D.AAF.Filter.Current : sRadeon3D.AAF.Filter.Requested;
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.AAF.InstanceName, properties));
					modeSwitchNeeded = true;
				}

				// AF
				if(sRadeon3D.AF.Samples.UnApplied() || sRadeon3D.AF.Control.UnApplied() || sRadeon3D.AF.hqControl.UnApplied())
				{
					// Anisotropic filtering is sent as one group of three: control, sample count
					// and high-quality control. A change to any one resends all three.
					PropertySetting[] properties = new PropertySetting[3];
					properties[0].WriteRead.PropertyName = sRadeon3D.AF.Control.InstanceName;
					properties[1].WriteRead.PropertyName = sRadeon3D.AF.Samples.InstanceName;
					properties[2].WriteRead.PropertyName = sRadeon3D.AF.hqControl.InstanceName;
					properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AF.Control.Current).ToString() : ((int)sRadeon3D.AF.Control.Requested).ToString();
					// The sample count is written as its numeric string with no cast or
					// translation.
					properties[1].WriteRead.PropertyValue = getCurrent ? sRadeon3D.AF.Samples.Current.ToString() : sRadeon3D.AF.Samples.Requested.ToString();
					properties[2].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AF.hqControl.Current).ToString() : ((int)sRadeon3D.AF.hqControl.Requested).ToString();
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					properties[1].WriteRead.SubKeyName = umdRegistryPath;
					properties[2].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.AF.InstanceName, properties));
					modeSwitchNeeded = true;
				}

				// TL
				if(sRadeon3D.TL.Control.UnApplied())
				{
					PropertySetting[] properties = new PropertySetting[1];
					properties[0].WriteRead.PropertyName = sRadeon3D.TL.Control.InstanceName;
					properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.TL.Control.Current).ToString() : ((int)sRadeon3D.TL.Control.Requested).ToString();
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.TL.InstanceName, properties));
					modeSwitchNeeded = true;
				}

                // VS_OGL
                if (sRadeon3D.VS_OGL.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.VS_OGL.Control.InstanceName;

                    // At logon, a value saved earlier for this adapter can take the place of the
                    // requested one. Outside logon, the value chosen is saved so it can be found
                    // later.
                    if (IRTComponent != null && IRTComponent.AtLogon)
                    {
                        // The key is the base value name with the adapter's bus, driver and
                        // function numbers appended, so each adapter keeps its own entry.
                        string regEntry = LOG.Foundation.Private.Settings.ReadSetting(VSyncRegistryLocation, VSyncValueRegKey + BDF_.BusNo + BDF_.DriverNo + BDF_.FunctionNo);

                        // The stored entry wins only when it is non-empty and its text differs
                        // from the string form of the requested value; the Current path ignores
                        // it.
                        if (!string.IsNullOrEmpty(regEntry) && regEntry != (sRadeon3D.VS_OGL.Control.Requested).ToString())
                        {
                            properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.VS_OGL.Control.Current).ToString() : regEntry;
                        }
                        else
                        {
                            properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.VS_OGL.Control.Current).ToString() : ((int)sRadeon3D.VS_OGL.Control.Requested).ToString(); ;
                        }
                    }
                    else
                    {
                        properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.VS_OGL.Control.Current).ToString() : ((int)sRadeon3D.VS_OGL.Control.Requested).ToString();
                        // Saves whatever was just chosen, Current or Requested, under the same
                        // per-adapter key the logon path reads.
                        LOG.Foundation.Private.Settings.WriteSetting(VSyncRegistryLocation, VSyncValueRegKey + BDF_.BusNo + BDF_.DriverNo + BDF_.FunctionNo, properties[0].WriteRead.PropertyValue);
                    }

                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.VS_OGL.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // TB_OGL
                if (sRadeon3D.TB_OGL.Control.UnApplied())
				{
					PropertySetting[] properties = new PropertySetting[1];
					properties[0].WriteRead.PropertyName = sRadeon3D.TB_OGL.Control.InstanceName;
					// Same one-property pattern as above: the control's name and its int value
					// under umdRegistryPath.
					properties[0].WriteRead.PropertyValue = getCurrent?((int)sRadeon3D.TB_OGL.Control.Current).ToString() : ((int)sRadeon3D.TB_OGL.Control.Requested).ToString();
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.TB_OGL.InstanceName, properties));
					modeSwitchNeeded = true;
				}

				// TAA_D3D
				if(sRadeon3D.TAA_D3D.Control.UnApplied() || (MultiVPU > 1)) //if MultiVPU is Enabled then set TAA to 0 always
				{
					PropertySetting[] properties = new PropertySetting[1];
					properties[0].WriteRead.PropertyName = sRadeon3D.TAA_D3D.Control.InstanceName;
					// First fills the normal value, then overrides it when multiple VPUs are in
					// use.
					properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.TAA_D3D.Control.Current).ToString() : ((int)sRadeon3D.TAA_D3D.Control.Requested).ToString();
					if(MultiVPU > 1)
					{
						properties[0].WriteRead.PropertyValue = "0";  // If MultiVPU is Enabled then set TAA to 0 always
					}
					properties[0].WriteRead.SubKeyName = umdRegistryPath;
					settings.Add(new FeatureSetting(sRadeon3D.TAA_D3D.InstanceName, properties));
					modeSwitchNeeded = true;
				}

                // MorphologicalFiltering
                if (sRadeon3D.MorphologicalFiltering.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.MorphologicalFiltering.Control.InstanceName;
                    // The blocks from here through CatalystAI and GI_D3D share the same
                    // single-property, int-cast pattern; each runs only when its own control is
                    // unapplied.
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.MorphologicalFiltering.Control.Current).ToString() : ((int)sRadeon3D.MorphologicalFiltering.Control.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.MorphologicalFiltering.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // Surface Format Replacements
                if (sRadeon3D.SurfaceFormatReplacements.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.SurfaceFormatReplacements.Control.InstanceName;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.SurfaceFormatReplacements.Control.Current).ToString() : ((int)sRadeon3D.SurfaceFormatReplacements.Control.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.SurfaceFormatReplacements.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // TextureFilteringQuality
                if (sRadeon3D.TextureFilteringQuality.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.TextureFilteringQuality.Control.InstanceName;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.TextureFilteringQuality.Control.Current).ToString() : ((int)sRadeon3D.TextureFilteringQuality.Control.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.TextureFilteringQuality.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // CatalystAI
                if (sRadeon3D.CAI.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.CAI.Control.InstanceName;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.CAI.Control.Current).ToString() : ((int)sRadeon3D.CAI.Control.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.CAI.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // GI_D3D
                if (sRadeon3D.GI_D3D.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    properties[0].WriteRead.PropertyName = sRadeon3D.GI_D3D.Control.InstanceName;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.GI_D3D.Control.Current).ToString() : ((int)sRadeon3D.GI_D3D.Control.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.GI_D3D.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // AAA
                if (sRadeon3D.AAA.AAAControl.UnApplied() || sRadeon3D.AAA.SSAAALevel.UnApplied() || sRadeon3D.AAA.MSAAALevel.UnApplied() || sRadeon3D.AAA.AAAMethod.UnApplied())
                {
                    // The four AAA controls are sent together in a fixed order: control, method,
                    // MSAA level, SSAA level.
                    PropertySetting[] properties = new PropertySetting[4];
                    properties[0].WriteRead.PropertyName = sRadeon3D.AAA.AAAControl.InstanceName;
                    properties[1].WriteRead.PropertyName = sRadeon3D.AAA.AAAMethod.InstanceName;
                    properties[2].WriteRead.PropertyName = sRadeon3D.AAA.MSAAALevel.InstanceName;
                    properties[3].WriteRead.PropertyName = sRadeon3D.AAA.SSAAALevel.InstanceName;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAA.AAAControl.Current).ToString() : ((int)sRadeon3D.AAA.AAAControl.Requested).ToString();
                    properties[1].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAA.AAAMethod.Current).ToString() : ((int)sRadeon3D.AAA.AAAMethod.Requested).ToString();
                    properties[2].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAA.MSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.MSAAALevel.Requested).ToString();
                    properties[3].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAA.SSAAALevel.Current).ToString() : ((int)sRadeon3D.AAA.SSAAALevel.Requested).ToString();
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    properties[1].WriteRead.SubKeyName = umdRegistryPath;
                    properties[2].WriteRead.SubKeyName = umdRegistryPath;
                    properties[3].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.AAA.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // AAMode
                if (sRadeon3D.AAMode.ASTTValue.UnApplied() || sRadeon3D.AAMode.ASDValue.UnApplied() || sRadeon3D.AAMode.ASEValue.UnApplied())
                {
                    // The three AAMode values are always sent as one group, so a change to any of
                    // them resends all three.
                    PropertySetting[] properties = new PropertySetting[3];
                    properties[0].WriteRead.PropertyName = sRadeon3D.AAMode.ASTTValue.InstanceName;
                    properties[1].WriteRead.PropertyName = sRadeon3D.AAMode.ASDValue.InstanceName;
                    properties[2].WriteRead.PropertyName = sRadeon3D.AAMode.ASEValue.InstanceName;                  
                    
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAMode.ASTTValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASTTValue.Requested).ToString();                    
                    properties[1].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAMode.ASDValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASDValue.Requested).ToString();
                    properties[2].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AAMode.ASEValue.Current).ToString() : ((int)sRadeon3D.AAMode.ASEValue.Requested).ToString();
                    
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    properties[1].WriteRead.SubKeyName = umdRegistryPath;
                    properties[2].WriteRead.SubKeyName = umdRegistryPath;
                    
                    settings.Add(new FeatureSetting(sRadeon3D.AAMode.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // MultiVPULogo
                if (sRadeon3D.MultiVPULogo.Control.UnApplied())
                {
                    PropertySetting[] properties = new PropertySetting[1];
                    // Named after the feature instance rather than its control, unlike the other
                    // single-property blocks.
                    properties[0].WriteRead.PropertyName = sRadeon3D.MultiVPULogo.InstanceName;
                    
                    // The boolean is turned into "1" or "0", since every property value is a
                    // string.
                    properties[0].WriteRead.PropertyValue = getCurrent ? (sRadeon3D.MultiVPULogo.Control.Current ? "1" : "0") : (sRadeon3D.MultiVPULogo.Control.Requested ? "1" : "0");
                    
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    settings.Add(new FeatureSetting(sRadeon3D.MultiVPULogo.InstanceName, properties));
                    modeSwitchNeeded = true;
                }

                // Tessellation Performance
                if (sRadeon3D.TessellationPerformance.Samples.UnApplied() || sRadeon3D.TessellationPerformance.LanletraControl.UnApplied() || sRadeon3D.TessellationPerformance.UseAppControl.UnApplied())
                {

                    // Tessellation sends two properties; the three controls tested above are
                    // folded into one option value rather than written one by one.
                    PropertySetting[] properties = new PropertySetting[2];

                    string instname = sRadeon3D.TessellationPerformance.InstanceName;
                    int OptionValue = 0;

                    // This name is built from the feature instance name plus a suffix, not taken
                    // from a control.
                    properties[0].WriteRead.PropertyName = instname + "_OPTION";
                    properties[1].WriteRead.PropertyName = sRadeon3D.TessellationPerformance.Samples.InstanceName;

                    // The option value comes from Get_TessellationControlOptions, which also gets
                    // the flag so it can choose Current or Requested.
                    OptionValue = Get_TessellationControlOptions(getCurrent);

                    properties[0].WriteRead.PropertyValue = OptionValue.ToString();
                    properties[1].WriteRead.PropertyValue = getCurrent ? sRadeon3D.TessellationPerformance.Samples.Current.ToString() : sRadeon3D.TessellationPerformance.Samples.Requested.ToString();

                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    properties[1].WriteRead.SubKeyName = umdRegistryPath;

                    settings.Add(new FeatureSetting(instname, properties));
                    modeSwitchNeeded = true;
                }

                // Anti-Stuttering
                if (sRadeon3D.AntiStuttering.Control.UnApplied())
                {

                    // Single property named after the feature instance, in the same way as
                    // MultiVPULogo.
                    PropertySetting[] properties = new PropertySetting[1];

                    string instname = sRadeon3D.AntiStuttering.InstanceName;
                    properties[0].WriteRead.PropertyName = sRadeon3D.AntiStuttering.InstanceName;
                    properties[0].WriteRead.SubKeyName = umdRegistryPath;
                    properties[0].WriteRead.PropertyValue = getCurrent ? ((int)sRadeon3D.AntiStuttering.Control.Current).ToString() : ((int)sRadeon3D.AntiStuttering.Control.Requested).ToString(); ;

                    settings.Add(new FeatureSetting(instname, properties));
                    modeSwitchNeeded = true;
                }

				// Assemble real aspectRec
				aspectRec[0].Name = AspectName_;
				// The list is copied into a typed array sized to the count. If no block ran, the
				// array is empty and the send below is skipped.
				aspectRec[0].FeatureList = new FeatureSetting[settings.Count];
				for(int i = 0; i < settings.Count; ++i)
				{
					// The cast is needed because ArrayList returns object; only FeatureSetting
					// values were added.
					aspectRec[0].FeatureList[i] = (FeatureSetting)settings[i];
				}

				// Perform an IDEM Set to the driver
				// We don't perform an X_IWriteRegistryValues here, it is not the responsibility of the
				// runtime to do this.  The runtime should be working off of values in the basement.

				if(aspectRec[0].FeatureList.Length > 0 && !NullDriver)
				{
					// The newer interface also takes BDF_ to address the adapter by bus, device
					// and function. The older one addresses it only by adapter index.
					if(iDEM_ds_1010 != null)
					{
						iDEM_ds_1010.Set(base.Adapter.SAdapter.Index, BDF_, aspectRec);
					}
					else
					{
						iDEM_ds.Set(base.Adapter.SAdapter.Index, aspectRec);
					}
					// result is set once the call returns; what Set reports is not checked here.
					result = true;
				}

                // Set Hybrid 3D
                if (sRadeon3D.H3D.Control.UnApplied() || !isH3DInitialized)
                {
                    // Nothing is done, and the initialized flag stays false, until the feature is
                    // visible, so later calls keep trying.
                    if (sRadeon3D.H3D.VisibleToPRIRETIA)
                    {
                        // Set before the ADL call, so later calls return here only when the
                        // control is unapplied again, even if the speed call fails.
                        isH3DInitialized = true;
                        // Enable is read as maximum power saving; any other value means the full
                        // speed setting, sent as 0.
                        bool isMaxPowerSaving = getCurrent ? sRadeon3D.H3D.Control.Current == DE.Enable : sRadeon3D.H3D.Control.Requested == DE.Enable;
                        
                        // The ADL entry point is checked for null because it may not be available;
                        // if it is missing, result keeps its IDEM value.
                        if (!NullDriver && ADL.ADL.ADL_Adapter_Speed_Set != null)
                        {
                            int status = ADL.ADL.ADL_Adapter_Speed_Set(base.Adapter.SAdapter.Index, isMaxPowerSaving ? 1 : 0);
                            // This overwrites any earlier result. For example, an IDEM set that
                            // made result true and an ADL call that does not return ADL_OK give
                            // false overall.
                            result = (status == (int)ADL.ADL_Status.ADL_OK);
                        }
                    }
                }
            }

			// Also the only return path, so an inactive aspect reaches here with the initial
			// false.
			return result;
		}
	}
}
