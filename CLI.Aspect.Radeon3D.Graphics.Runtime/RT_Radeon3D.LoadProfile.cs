/*
 * Loads a saved per-application 3D profile into the requested values of this aspect's settings,
 * and gathers the RT_Radeon3D aspects reachable through the caste's adapters, one per
 * bus/device/function. DoLoad3DApplicationProfile splits the path and finds the matching entry in
 * Application3DList. It layers the "0xFFFF" default table under the table keyed by this GPU's
 * packed BDF, renaming some short stored keys, then parses each visible setting's value into its
 * Requested property. Any exception is logged, and values already assigned stay in place.
 * GetNotCousinable3DAspects uses GetBdf on every aspect it finds to build one BDF key per aspect.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Runtime
{
	public sealed partial class RT_Radeon3D : VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private.RT_GraphicsAspect,
											  VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared.IRadeon3DApplicationProfilesAspect
	{		
		/// <summary>
		/// Applies the stored profile for the executable at FullPath; if no stored profile matches,
		/// nothing is changed.
		/// </summary>
		void DoLoad3DApplicationProfile(string FullPath)
		{
			string FilePath;
			string FileName;

			// Starts as a search key holding only the file name and path, and is replaced by the
			// stored profile once one compares equal.
			Application3D item = new Application3D();

			try
			{
				// Compute file name and path - and findit in the application profile list
				FilePath = string.Empty;
				FileName = string.Empty;
				// FileName and Path are the only fields set on the key, so they are what CompareTo
				// can match against.
				GetFileNameAndPath(FullPath, out FileName, out FilePath);
				item.FileName = FileName;
				item.Path = FilePath;

				bool isFound = false;
				foreach (var prf in Application3DList.Value.Value.Application3DProfiles)
				{
					// The first profile comparing equal wins; later duplicates are ignored.
					if (prf.CompareTo(item) == 0)
					{
						item = prf;
						isFound = true;
						break;
					}
				}

				if (isFound)
				{
					// Tables keyed by GPU string: "0xFFFF" holds defaults and a packed BDF in hex
					// holds overrides for one GPU.
					var AllSettings = item.GetProfileDataTableByGPU();

					// Get key and adjustments 
					int BUSDEVFN = ((BDF_.BusNo & 0xFF) << 8) | ((BDF_.DriverNo & 0x1F) << 3) | (BDF_.FunctionNo & 0x07);

					// Bus keeps 8 bits, device 5 and function 3, so bus 1, device 0, function 0
					// packs to 256 and gives "0x0100"; the hex digits are lowercase.
					string GPUSpecific = "0x" + BUSDEVFN.ToString("x4");
					// Maps short stored key names to the longer names that the InstanceName
					// lookups below search for.
					Dictionary<string, string> _profile_rename = new Dictionary<string, string>();
					_profile_rename["AntiAliasSmpls"] = "AntiAliasSamples";
					_profile_rename["EnableTrplBffr"] = "EnableTripleBuffering";
					_profile_rename["TmprlAAMltplr"] = "TemporalAAMultiplier";
					_profile_rename["SrfcFrmtRplcmnt"] = "SurfaceFormatReplacements";
					_profile_rename["DisplayCFLo"] = "DisplayCrossfireLogo";
					_profile_rename["Tessellation_OP"] = "Tessellation_OPTION";
					_profile_rename["AdaptiveAAMeth"] = "AdaptiveAAMethod";
					// Merged result of both tables; a key here is final once both passes have run.
					SortedDictionary<string, string> _actual_settings = new SortedDictionary<string, string>();

					// First set up default profile
					if (AllSettings.ContainsKey("0xFFFF"))
					{
						// Defaults are written first so that the GPU-specific pass can overwrite
						// them.
						var DefaultSettings = AllSettings["0xFFFF"];
						foreach (var itm in DefaultSettings)
						{
							// Both branches end with the renamed key holding this value, so a
							// renamed and an unrenamed spelling of one setting collapse into one
							// entry and the last one read wins.
							if (_profile_rename.ContainsKey(itm.Key))
							{
								if (!_actual_settings.ContainsKey(_profile_rename[itm.Key]))
								{
									_actual_settings.Add(_profile_rename[itm.Key], itm.Value);
								}
								else
								{
									_actual_settings[_profile_rename[itm.Key]] = itm.Value;
								}
							}
							else _actual_settings[itm.Key] = itm.Value;
						}
					}

					// Second try to find the context for the specific GPU
					if (AllSettings.ContainsKey(GPUSpecific))
					{
						// Example: default AntiAliasSmpls=2 and GPU AntiAliasSamples=4 both land
						// on AntiAliasSamples, which ends as 4.
						var GPUSettings = AllSettings[GPUSpecific];
						foreach (var itm in GPUSettings)
						{
							if (_profile_rename.ContainsKey(itm.Key))
							{
								if (!_actual_settings.ContainsKey(_profile_rename[itm.Key]))
								{
									_actual_settings.Add(_profile_rename[itm.Key], itm.Value);
								}
								else
								{
									_actual_settings[_profile_rename[itm.Key]] = itm.Value;
								}
							}
							else _actual_settings[itm.Key] = itm.Value;
						}
					}

					// Reused as the out target for every lookup below.
					String valueStr = String.Empty;

					// Stays 0 unless the AA block runs and finds a MultiVPU entry; the AAF and
					// TAA_D3D steps below depend on it.
					int multiGPU = 0;

					// Each setting is read only when visible and present, so a missing key leaves
					// Requested as it was; a non-numeric value makes int.Parse throw, which skips
					// every later setting.
					if (sRadeon3D.Main.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.Main.Control.InstanceName, out valueStr))
						{
							sRadeon3D.Main.Control.Requested = (COPBQO)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.AA.VisibleToPRIRETIA || sRadeon3D.EQAA.VisibleToPRIRETIA)
					{
						// Set only when EQAA is read as Enhance, and chooses which translator
						// receives the AA samples.
						bool EqaaSm1 = false;
						if (sRadeon3D.EQAA.VisibleToPRIRETIA)
						{
							if (_actual_settings.TryGetValue(sRadeon3D.EQAA.Control.InstanceName, out valueStr))
							{
								sRadeon3D.EQAA.Control.Requested = (EQAA_CoverageSamples)int.Parse(valueStr);
								EqaaSm1 = (sRadeon3D.EQAA.Control.Requested == EQAA_CoverageSamples.Enhance);
							}
						}
						// AA.Control is read whenever this block runs, even if only EQAA is
						// visible.
						if (_actual_settings.TryGetValue(sRadeon3D.AA.Control.InstanceName, out valueStr))
						{
							sRadeon3D.AA.Control.Requested = (OAO)int.Parse(valueStr);
						}
						int readSamples = 0;
						if (_actual_settings.TryGetValue(sRadeon3D.AA.Samples.InstanceName, out valueStr))
						{
							readSamples = int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AA.MultiVPU.InstanceName, out valueStr))
						{
							multiGPU = int.Parse(valueStr);
						}

						// Translation needs both keys; otherwise the default readSamples of 0 is
						// never passed on.
						if (_actual_settings.ContainsKey(sRadeon3D.AA.Samples.InstanceName) && _actual_settings.ContainsKey(sRadeon3D.AA.MultiVPU.InstanceName))
						{
							if (EqaaSm1)
							{
								TranslateEQAAFromDriver(readSamples, multiGPU, false);
							}
							else
							{
								TranslateAAFromDriver(readSamples, multiGPU, false);
							}
						}
					}

					// With more than one GPU the filter is read even when AAF is not visible.
					if (sRadeon3D.AAF.VisibleToPRIRETIA || (multiGPU > 1))
					{
						if (_actual_settings.TryGetValue(sRadeon3D.AAF.Filter.InstanceName, out valueStr))
						{

							// Filter is stored as the raw string without parsing.
							sRadeon3D.AAF.Filter.Requested = valueStr;
						}
					}

					if (sRadeon3D.AF.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.AF.Control.InstanceName, out valueStr))
						{
							sRadeon3D.AF.Control.Requested = (APQ)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AF.Samples.InstanceName, out valueStr))
						{
							sRadeon3D.AF.Samples.Requested = int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AF.hqControl.InstanceName, out valueStr))
						{
							sRadeon3D.AF.hqControl.Requested = (DE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.TL.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.TL.Control.InstanceName, out valueStr))
						{
							sRadeon3D.TL.Control.Requested = (HQPH)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.VS_OGL.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.VS_OGL.Control.InstanceName, out valueStr))
						{
							sRadeon3D.VS_OGL.Control.Requested = (OPQO)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.TB_OGL.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.TB_OGL.Control.InstanceName, out valueStr))
						{
							sRadeon3D.TB_OGL.Control.Requested = (DE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.TAA_D3D.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.TAA_D3D.Control.InstanceName, out valueStr))
						{
							// Temporal AA is applied only when the profile reports at most one
							// GPU.
							if (multiGPU <= 1)
							{
								sRadeon3D.TAA_D3D.Control.Requested = (DEE)int.Parse(valueStr);
							}
						}
					}

					if (sRadeon3D.MorphologicalFiltering.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.MorphologicalFiltering.Control.InstanceName, out valueStr))
						{
							sRadeon3D.MorphologicalFiltering.Control.Requested = (DE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.SurfaceFormatReplacements.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.SurfaceFormatReplacements.Control.InstanceName, out valueStr))
						{
							sRadeon3D.SurfaceFormatReplacements.Control.Requested = (DE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.TextureFilteringQuality.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.TextureFilteringQuality.Control.InstanceName, out valueStr))
						{
							sRadeon3D.TextureFilteringQuality.Control.Requested = (TFQ_HQP)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.CAI.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.CAI.Control.InstanceName, out valueStr))
						{
							sRadeon3D.CAI.Control.Requested = (DEE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.GI_D3D.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.GI_D3D.Control.InstanceName, out valueStr))
						{
							sRadeon3D.GI_D3D.Control.Requested = (DE)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.AAA.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.AAA.AAAControl.InstanceName, out valueStr))
						{
							sRadeon3D.AAA.AAAControl.Requested = (DE)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AAA.AAAMethod.InstanceName, out valueStr))
						{
							sRadeon3D.AAA.AAAMethod.Requested = (AAAMethod)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AAA.MSAAALevel.InstanceName, out valueStr))
						{
							sRadeon3D.AAA.MSAAALevel.Requested = (MSAAA)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AAA.SSAAALevel.InstanceName, out valueStr))
						{
							sRadeon3D.AAA.SSAAALevel.Requested = (SSAAA)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.AAMode.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.AAMode.ASTTValue.InstanceName, out valueStr))
						{
							sRadeon3D.AAMode.ASTTValue.Requested = (DE)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AAMode.ASDValue.InstanceName, out valueStr))
						{
							sRadeon3D.AAMode.ASDValue.Requested = (SSAAA)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(sRadeon3D.AAMode.ASEValue.InstanceName, out valueStr))
						{
							sRadeon3D.AAMode.ASEValue.Requested = (AAMode)int.Parse(valueStr);
						}
					}

					if (sRadeon3D.MultiVPULogo.VisibleToPRIRETIA)
					{
						if (_actual_settings.TryGetValue(sRadeon3D.MultiVPULogo.Control.InstanceName, out valueStr))
						{
							// Only 1 turns the logo on; any other integer turns it off.
							sRadeon3D.MultiVPULogo.Control.Requested = (int.Parse(valueStr) == 1 ? true : false);
						}
					}

					if (sRadeon3D.TessellationPerformance.VisibleToPRIRETIA)
					{
						string baseName = sRadeon3D.TessellationPerformance.InstanceName;
						// Option 0 enables LanletraControl, 1 enables UseAppControl, and any other
						// value disables both.
						if (_actual_settings.TryGetValue(baseName + "_OPTION", out valueStr))
						{
							int device = int.Parse(valueStr);
							if (device == 0)
							{
								sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Enable;
								sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;
							}
							else if (1 == device)
							{
								sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
								sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Enable;
							}
							else
							{
								sRadeon3D.TessellationPerformance.LanletraControl.Requested = DE.Disable;
								sRadeon3D.TessellationPerformance.UseAppControl.Requested = DE.Disable;
							}
						}
						// Samples is parsed whether or not the _OPTION key was present.
						if (_actual_settings.TryGetValue(sRadeon3D.TessellationPerformance.Samples.InstanceName, out valueStr))
						{
							sRadeon3D.TessellationPerformance.Samples.Requested = int.Parse(valueStr);
						}
					}

					// Crossfire state
					if (sRadeon3D.CrossFireMode.VisibleToPRIRETIA)
					{
						string baseName = sRadeon3D.CrossFireMode.InstanceName;
						if (_actual_settings.TryGetValue(baseName, out valueStr))
						{
							// The bare base name holds the predefined mode as an integer.
							sRadeon3D.CrossFireMode.CrossFireMode_Control.Requested = (PredefinedCrossFireMode)int.Parse(valueStr);
						}
						if (_actual_settings.TryGetValue(baseName + "_EXE", out valueStr))
						{
							// The "_EXE" entry is kept as a raw string.
							sRadeon3D.CrossFireMode.CrossFireMode_AsOtherAppControl.Requested = valueStr;
						}
					}
				}
			}
			catch (global::System.Exception e)
			{
				// Logged and not rethrown, so a bad profile never reaches the caller; settings
				// applied before the failure remain.
				VELVIVEX.LOG.Foundation.LogMessages.LogError("Error loading profile to requested value " + e.ToString());
			}
		}

		/// <summary>
		/// Lets other instances read this aspect's BDF_ while GetNotCousinable3DAspects builds BDF
		/// keys.
		/// </summary>
		BDFDataStruct GetBdf()
		{
			BDFDataStruct Bdf = BDF_;

			return Bdf;
		}

		/// <summary>
		/// Returns this aspect plus every other RT_Radeon3D on the caste's adapters, with at most
		/// one aspect per distinct BDF.
		/// </summary>
		RT_Radeon3D[] GetNotCousinable3DAspects()
		{
			Dictionary<Caste.Graphics.Shared.BDF, RT_Radeon3D> dict = new Dictionary<Caste.Graphics.Shared.BDF, RT_Radeon3D>();
			
			// Add myself
			Caste.Graphics.Shared.BDF thisbdf = new Caste.Graphics.Shared.BDF();
			thisbdf.BusNo = BDF_.BusNo;
			// DriverNo fills the DeviceNo field of the shared BDF type.
			thisbdf.DeviceNo = BDF_.DriverNo;
			thisbdf.FunctionNo = BDF_.FunctionNo;
			// Added before the scan, so another aspect with the same BDF never replaces this one.
			dict[thisbdf] = this;

			// Find others
			foreach (var Adapterinterface in this.Adapter.Caste.AdapterList)
			{
				// A direct cast, so any list entry that is not an RTAdapter throws.
				var Adapter = (RTAdapter)Adapterinterface;
				foreach (var Aspectinterface in Adapter.AspectList)
				{
					// Aspects of other types give null here and are skipped.
					var Aspect = Aspectinterface as RT_Radeon3D;
					if (Aspect != null)
					{
						var BDF = Aspect.GetBdf();
						Caste.Graphics.Shared.BDF thisBDFAspect = new Caste.Graphics.Shared.BDF();
						thisBDFAspect.BusNo = BDF.BusNo;
						thisBDFAspect.DeviceNo = BDF.DriverNo;
						thisBDFAspect.FunctionNo = BDF.FunctionNo;
						// The first aspect seen for a BDF is kept; later ones with the same BDF
						// are dropped.
						if (!dict.ContainsKey(thisBDFAspect))
						{
							dict[thisBDFAspect] = Aspect;
						}
					}
				}
			}

			// Return Values
			{

				// Sized from the dictionary, so the array length is the number of distinct BDFs,
				// which is at least 1.
				RT_Radeon3D[] val = new RT_Radeon3D[dict.Values.Count];
				dict.Values.CopyTo(val, 0);
				return val;
			}
		}
	}
}
