/*
 * Reads and prepares the video-adjustment state of the runtime MMVideo aspect.
 * InitAdvancedVideoFeature asks the driver for one video item's range, step, default value,
 * current value and enable bits. It copies them into that item's properties and static usability
 * field, and pushes defaults into mmVideoSettings when the item is unsupported. ParseSettings
 * turns preset table strings into floats, which GetMainSet and ValidateMainSetData compare with
 * overlay settings and property ranges. Other helpers read the preview name, the LoadDrv
 * executable path, the same-on-all flag and the deinterlacing settings, and remove driver event
 * bindings before they are registered again.
 */
using System;
using System.Globalization;
using System.IO;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.DEM.Graphics.Device.I0706;


namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
	sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
	{
		/// <summary>
        /// Initializes the Advanced Video Feature Items
        /// </summary>
		private void InitAdvancedVideoFeature(VIDEOITEMS videoItem)
		{
			// These fallback values (range 1 to 100, step 1, zero default and current, both enable
			// flags off) are what the feature properties receive when the driver query below
			// fails.
			int min = 1;
			int max = 100;
			int step = 1;
			int defaultValue = 0;
			int currentValue = 0;
			bool enableDefault = false;
			bool enableCurrent = false;

			Usability iUsability = new Usability(true);
			// IsFeatureSupported may change iUsability through the ref argument, so the switch
			// below works from the adjusted support state rather than the initial true.
			IsFeatureSupported(videoItem, ref iUsability);

			// The shared videoDataItemOut field is overwritten on each call, and only element 0 is
			// read.
			if (GetMMVideoAdjustInfoItem(videoItem, ref videoDataItemOut))
			{
				min = (int)videoDataItemOut[0].MinValue;
				max = (int)videoDataItemOut[0].MaxValue;
				step = (int)videoDataItemOut[0].Step;
				currentValue = (int)videoDataItemOut[0].CurrentValue;
				defaultValue = (int)videoDataItemOut[0].DefaultValue;
				// Enable is a bit mask: bit 0 marks the default state as enabled and bit 1 the
				// current state. For example, Enable = 3 sets both flags, and Enable = 2 sets only
				// enableCurrent.
				if ((videoDataItemOut[0].Enable & 0x1) != 0)
				{
					enableDefault = true;
				}
				if ((videoDataItemOut[0].Enable & 0x2) != 0)
				{
					enableCurrent = true;
				}
			}
			else
			{
				LogMessages.LogError("RT_MMVideo::InitAdvancedVideoFeature: Failed in VideoItem = " + videoItem);
				// A failed query also marks the item unsupported, so each case below takes its
				// unsupported path with the fallback values.
				iUsability.Supported = false;
			}

			switch (videoItem)
			{
				case VIDEOITEMS.MMV_STATICGAMMA:
					if (iUsability.Supported)
					{
						IsGammaOrStaticGamma.SetValue(true);
						StaticGamma_MinValue.SetValue((float)min);
						StaticGamma_MaxValue.SetValue((float)max);
						StaticGamma_Step.SetValue((float)step);
						StaticGamma_Default.SetValue(defaultValue);
						// The current value is raised to the minimum if it falls below it. For
						// example, min = 1 and current = 0 stores 1.
						StaticGamma_Current.SetValue((currentValue < min) ? min : currentValue);
						EnableStaticGamma_Default.SetValue(enableDefault);
						EnableStaticGamma_Current.SetValue(enableCurrent);

						StaticGammaUsability.SetValue(iUsability);
						StaticGammaUsabilityStatic = iUsability;
					}
					// Support the legacy Gamma for backwards compatibility.
					else
					{
						IsGammaOrStaticGamma.SetValue(false);
						// When static gamma is unsupported, support follows the adapter's legacy
						// gamma capability and Available is forced to true, so the control stays
						// usable whenever legacy gamma exists.
						iUsability.Supported = IGraphicsAdapter.Supported(SMMStaticGammaFeature.LegacyGammaName);
						iUsability.Available = true;
						StaticGammaUsability.SetValue(iUsability);
						StaticGammaUsabilityStatic = iUsability;

						// The range comes from a second query for MMV_GAMMA and is stored without
						// the int casts used above. If this query fails, the StaticGamma range and
						// value properties are left as they were.
						if (GetMMVideoAdjustInfoItem(VIDEOITEMS.MMV_GAMMA, ref videoDataItemOut))
						{
							StaticGamma_MinValue.SetValue(videoDataItemOut[0].MinValue);
							StaticGamma_MaxValue.SetValue(videoDataItemOut[0].MaxValue);
							StaticGamma_Step.SetValue(videoDataItemOut[0].Step);
							StaticGamma_Current.SetValue(videoDataItemOut[0].CurrentValue);
							StaticGamma_Default.SetValue(videoDataItemOut[0].DefaultValue);
							// The enable flags still hold whatever the first query set, so this
							// block can only turn them on, never off.
							if ((videoDataItemOut[0].Enable & 0x1) != 0)
							{
								enableDefault = true;
							}
							if ((videoDataItemOut[0].Enable & 0x2) != 0)
							{
								enableCurrent = true;
							}
							EnableStaticGamma_Default.SetValue(enableDefault);
							EnableStaticGamma_Current.SetValue(enableCurrent);
						}
					}

					if (_LogDebugMsgOn)
					{
						// IsGammaOrStaticGamma is set in both branches above, so its value is
						// present here.
						LogMessages.LogError("RT_MMVideo::InitAdvancedVideoFeature Gamma is " + ((IsGammaOrStaticGamma.Value.Value == true) ? "Static gamma" : "basic gamma"));
					}
					break;

				// Dynamic range stores only the default and current values; no min, max or step is
				// set for it here.
				case VIDEOITEMS.MMV_DYNAMICRANGECTRL:
					DynamicRange_Default.SetValue(defaultValue);
					DynamicRange_Current.SetValue(currentValue);

					// Get the Enabled bits.
					enableCurrent = (currentValue == mmVideoSettings.dynamicRangeFeature.minValueDR.Current) ? false : true;
					// An enable flag is derived rather than read: a value equal to the feature's
					// minValueDR.Current counts as disabled. For example, if that minimum is 0, a
					// current value of 0 gives enableCurrent = false.
					enableDefault = (defaultValue == mmVideoSettings.dynamicRangeFeature.minValueDR.Current) ? false : true;

					EnableDynamicRange_Default.SetValue(enableDefault);
					EnableDynamicRange_Current.SetValue(enableCurrent);

					DynamicRangeUsability.SetValue(iUsability);
					DynamicRangeUsabilityStatic = iUsability;
					// For an unsupported item, the current value and flag are reset to the
					// defaults and the same values are written as Requested in mmVideoSettings, so
					// later applies use the defaults.
					if (!iUsability.Supported)
					{
						DynamicRange_Current.SetValue(defaultValue);
						EnableDynamicRange_Current.SetValue(enableDefault);
						mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested = defaultValue;
						mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = enableDefault;
					}
					break;

				case VIDEOITEMS.MMV_DEMOMODE:
					{
						DemoMode_Default.SetValue(defaultValue);
						DemoMode_Current.SetValue(currentValue);

						// Store the enable bit to reflect the current enable state.
						enableCurrent = (currentValue == 0) ? false : true;
						EnableDemoMode_Current.SetValue(enableCurrent);

						// Store the enable bit for the default enable state.
						enableDefault = (defaultValue == 0) ? false : true;
						EnableDemoMode_Default.SetValue(enableDefault);

						DemoModeUsability.SetValue(iUsability);

						// Caps stay NOCAPS unless the feature is supported. A supported feature
						// gets SUPPORTED, and MULTICONFIG is added only when the adapter also
						// supports the split video preview.
						VIDEOCAPS_GENERIC iDemoModeSupportedCaps = VIDEOCAPS_GENERIC.VIDEOCAPS_GENERIC_NOCAPS;
						if (iUsability.Supported)
						{
							iDemoModeSupportedCaps = VIDEOCAPS_GENERIC.VIDEOCAPS_GENERIC_SUPPORTED;
							if (IGraphicsAdapter.Supported(SMMDemoModeFeature.SplitVideoPreviewName))
							{
								// If SplitVideoPreviewName is supported, our intended multi configuration is supported. 
								iDemoModeSupportedCaps |= VIDEOCAPS_GENERIC.VIDEOCAPS_GENERIC_MULTICONFIG;
							}
						}
						// Set the supported capabilities for DemoMode.
						DemoModeSCaps_Current.SetValue(iDemoModeSupportedCaps);
                        
						DemoModeUsabilityStatic = iUsability;
						if (!iUsability.Supported)
						{
							DemoMode_Current.SetValue(defaultValue);
							EnableDemoMode_Current.SetValue(enableDefault);
							mmVideoSettings.demoModeFeature.DemoModeMode.Requested = defaultValue;
							mmVideoSettings.demoModeFeature.DemoModeState.Requested = enableDefault;
						}
					}
					break;

				// This case and the four after it share one pattern. Range, step, default, current
				// and enable flags are copied as read, usability goes to both the property and the
				// static field, and unsupported items fall back to defaults in both the properties
				// and mmVideoSettings.
				case VIDEOITEMS.MMV_VIBRANCE:
					Vibrance_MinValue.SetValue(min);
					Vibrance_MaxValue.SetValue(max);
					Vibrance_Step.SetValue(step);
					Vibrance_Default.SetValue(defaultValue);
					Vibrance_Current.SetValue(currentValue);
					EnableVibrance_Default.SetValue(enableDefault);
					EnableVibrance_Current.SetValue(enableCurrent);
					VibranceUsability.SetValue(iUsability);
					VibranceUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						Vibrance_Current.SetValue(defaultValue);
						EnableVibrance_Current.SetValue(enableDefault);
						mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested = defaultValue;
						mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested = enableDefault;
					}
					break;

				// Same pattern as vibrance, writing to the flesh tone properties and
				// fleshToneFeature.
				case VIDEOITEMS.MMV_FLESHTONE:
					FleshTone_MinValue.SetValue(min);
					FleshTone_MaxValue.SetValue(max);
					FleshTone_Step.SetValue(step);
					FleshTone_Default.SetValue(defaultValue);
					FleshTone_Current.SetValue(currentValue);
					EnableFleshTone_Default.SetValue(enableDefault);
					EnableFleshTone_Current.SetValue(enableCurrent);
					FleshToneUsability.SetValue(iUsability);
					FleshToneUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						FleshTone_Current.SetValue(defaultValue);
						EnableFleshTone_Current.SetValue(enableDefault);
						mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested = defaultValue;
						mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested = enableDefault;
					}
					break;

				// Same pattern, writing to the DIDenoise properties and denoiseFeature.
				case VIDEOITEMS.MMV_DINOISE:
					DIDenoise_MinValue.SetValue(min);
					DIDenoise_MaxValue.SetValue(max);
					DIDenoise_Step.SetValue(step);
					DIDenoise_Default.SetValue(defaultValue);
					DIDenoise_Current.SetValue(currentValue);
					EnableDIDenoise_Default.SetValue(enableDefault);
					EnableDIDenoise_Current.SetValue(enableCurrent);
					DIDenoiseUsability.SetValue(iUsability);
					DIDenoiseUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						DIDenoise_Current.SetValue(defaultValue);
						EnableDIDenoise_Current.SetValue(enableDefault);
						mmVideoSettings.denoiseFeature.denoiseCtrl.Requested = defaultValue;
						mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested = enableDefault;
					}
					break;

				// Same pattern; the static usability field here is DeblockingUsabilityStatic
				// rather than a DI-prefixed name.
				case VIDEOITEMS.MMV_DEBLOCKING:
					DIDeblocking_MinValue.SetValue(min);
					DIDeblocking_MaxValue.SetValue(max);
					DIDeblocking_Step.SetValue(step);
					DIDeblocking_Default.SetValue(defaultValue);
					DIDeblocking_Current.SetValue(currentValue);
					EnableDIDeblocking_Default.SetValue(enableDefault);
					EnableDIDeblocking_Current.SetValue(enableCurrent);
					DIDeblockingUsability.SetValue(iUsability);
					DeblockingUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						DIDeblocking_Current.SetValue(defaultValue);
						EnableDIDeblocking_Current.SetValue(enableDefault);
						mmVideoSettings.deblockingFeature.deblockingCtrl.Requested = defaultValue;
						mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested = enableDefault;
					}
					break;

				// Same pattern, writing to the DIEdge properties and edgeEnhanceFeature.
				case VIDEOITEMS.MMV_EDGEENHANCE:
					DIEdge_MinValue.SetValue(min);
					DIEdge_MaxValue.SetValue(max);
					DIEdge_Step.SetValue(step);
					DIEdge_Default.SetValue(defaultValue);
					DIEdge_Current.SetValue(currentValue);
					EnableDIEdge_Default.SetValue(enableDefault);
					EnableDIEdge_Current.SetValue(enableCurrent);
					DIEdgeUsability.SetValue(iUsability);
					DIEdgeUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						DIEdge_Current.SetValue(defaultValue);
						EnableDIEdge_Current.SetValue(enableDefault);
						mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested = defaultValue;
						mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = enableDefault;
					}
					break;

				// Same pattern; the static usability field is MosquitoNoiseRemovalUsabilityStatic.
				case VIDEOITEMS.MMV_MOSQUITO_NOISE_REMOVAL:
					DIMosquitoNoiseRemoval_MinValue.SetValue(min);
					DIMosquitoNoiseRemoval_MaxValue.SetValue(max);
					DIMosquitoNoiseRemoval_Step.SetValue(step);
					DIMosquitoNoiseRemoval_Default.SetValue(defaultValue);
					DIMosquitoNoiseRemoval_Current.SetValue(currentValue);
					EnableDIMosquitoNoiseRemoval_Default.SetValue(enableDefault);
					EnableDIMosquitoNoiseRemoval_Current.SetValue(enableCurrent);
					DIMosquitoNoiseRemovalUsability.SetValue(iUsability);
					MosquitoNoiseRemovalUsabilityStatic = iUsability;
					if (!iUsability.Supported)
					{
						DIMosquitoNoiseRemoval_Current.SetValue(defaultValue);
						EnableDIMosquitoNoiseRemoval_Current.SetValue(enableDefault);
						mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested = defaultValue;
						mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = enableDefault;
					}
					break;


				// Any other video item is queried and logged above but updates no property.
				default:
					break;
			}
		}



		/// <summary>
        /// Parses the MMVideo Registry Values
        /// </summary>
		private float[] ParseSettings(string str)
		{
			float[] f1 = null;
			// The first character is dropped, then the rest is split into comma-separated
			// name=value pairs. Only the text after each '=' is parsed, with the invariant
			// culture. For example, "#a=1,b=2.5" yields [1, 2.5].
			string s1 = str.Substring(1);
			string[] s2 = s1.Split(',');

			int s2Length = s2.Length;
			f1 = new float[s2Length];

			for (int i = 0; i < s2Length; ++i)
			{
				// An entry without '=' throws IndexOutOfRangeException, and a non-numeric value
				// throws FormatException. An empty input string already throws at Substring(1).
				f1[i] = (float.Parse(s2[i].Split('=')[1], CultureInfo.InvariantCulture));
			}

			return f1;
		}


		/// <summary>
        /// Gets the Current Main Set
        /// </summary>
		private MAINOVERLAYSET GetMainSet(bool bCurrentValues)
		{
			// Stays NONE when no preset row matches or when the matching row's index is 4 or
			// higher.
			MAINOVERLAYSET onFlag = MAINOVERLAYSET.MAINOVERLAYSET_NONE;
			SMMOverlayFeature sMain = mmVideoSettings.overlayFeature;
			int mainTableListLength = mainTableList.Length;
			var values = new float[4];
			for (int i = 0; i < mainTableListLength; i++)
			{
				// Each row must hold at least four values, in the order brightness, contrast,
				// saturation, hue; a shorter row throws on indexing.
				values = ParseSettings(mainTableList[i]);
				if (!bCurrentValues)
				{
					// A row matches only when all four values equal the requested overlay values
					// exactly and appDecide is off. Any difference skips to the next row.
					if ((values[0] != sMain.brightness.Requested) || (values[1] != sMain.contrast.Requested) || (values[2] != sMain.saturation.Requested) || (values[3] != sMain.hue.Requested) || sMain.appDecide.Requested == true)
					{
						continue;
					}
					switch (i)
					{
						case 0:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET1;
							break;
						case 1:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET2;
							break;
						case 2:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET3;
							break;
						case 3:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET4;
							break;
					}
				}
				else
				{
					// The same exact comparison, made against the Current side of each setting
					// instead of Requested.
					if ((values[0] != sMain.brightness.Current) || (values[1] != sMain.contrast.Current) || (values[2] != sMain.saturation.Current) || (values[3] != sMain.hue.Current) || sMain.appDecide.Current == true)
					{
						continue;
					}
					switch (i)
					{
						case 0:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET1;
							break;
						case 1:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET2;
							break;
						case 2:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET3;
							break;
						case 3:
							onFlag = MAINOVERLAYSET.MAINOVERLAYSET_SET4;
							break;
					}
				}
				// Reached only by a matching row, so the first match wins and later identical rows
				// are ignored.
				break;
			}
			return onFlag;
		}

		/// <summary>
        /// Gets the Gamma Ramp Values 
        /// </summary>
		private float[] GetGammaTable()
		{
			float f1 = 0;
			// One float per entry of gammaText, so the result's length always equals that table's
			// length.
			var val = new float[SMMStaticGammaFeature.gammaText.Length];

			try
			{
				for (var i = 0; i < SMMStaticGammaFeature.gammaText.Length; ++i)
				{
					IFormatProvider ifprv = new CultureInfo("en-US").NumberFormat;
					// TryParse does not throw on bad text; it sets f1 to 0, so an unparsable entry
					// becomes 0 in the table.
					float.TryParse(SMMStaticGammaFeature.gammaText[i], NumberStyles.Float, ifprv, out f1);
					val[i] = f1;
				}
			}
			catch (FormatException ioe)
			{
				LogMessages.LogError("RT_MMVideo::GetGammaTable failed:" + ioe.Message);
			}
			return val;
		}


		/// <summary>
        /// Validates the Main Set Data
        /// </summary>
		private bool ValidateMainSetData()
		{
			// With no preset table loaded there is nothing to check, and the data counts as
			// invalid.
			if (null == mainTableList)
			{
				return false;
			}

			bool bSuccess = true;
			int numElements = mainTableList.Length;
			var val = new float[5];
			float[] GammaTable = GetGammaTable();

			for (int i = 0; i < numElements; ++i)
			{
				// Each row must hold at least five values here, since index 4 is read below.
				val = ParseSettings(mainTableList[i]);
				float brighness = val[0];
				float contrast = val[1];
				float saturation = val[2];
				float gammaIdx = val[4];
				int gammaIndex = (int)val[3];

				if (gammaIndex + 1 < GammaTable.Length)
				{
					float gamma = GammaTable[gammaIndex + 1];
				}

				// Row values are checked against the current Min and Max properties. Those must
				// already be filled, because .Value.Value reads through a nullable.
				if ((brighness >= Brightness_MinValue.Value.Value) && (brighness <= Brightness_MaxValue.Value.Value) &&
					(contrast >= Contrast_MinValue.Value.Value) && (contrast <= Contrast_MaxValue.Value.Value) &&
					(saturation >= Saturation_MinValue.Value.Value) && (saturation <= Saturation_MaxValue.Value.Value) &&
					(gammaIdx >= Hue_MinValue.Value.Value) && (gammaIdx <= Hue_MaxValue.Value.Value))
				{
				}
				else
				{
					// A bad row does not stop the loop: every row is checked and logged, and any
					// single failure makes the result false.
					bSuccess = false;
					LogMessages.LogError("RT_MMVideo::ValidateMainSetData - Invalid PresetData defined in Reg MainVideo_TBL");
				}
			}
			return bSuccess;
		}

		private bool GetAvailability(string strFeature)
		{
			return graphicsAdapter.Available(strFeature);
		}

		/// <summary>
        /// Refreshes the memory settings for the Log message
        /// </summary>
		private bool IsLogDebugMsgOn()
		{
			// The flag is cleared first, so removing the setting turns debug logging off on the
			// next call.
			_LogDebugMsgOn = false;
			string[] strPath = new string[] { SGraphicsCaste.CasteName + @"\MMVideo" };
			string _LogDebugMsgVal = Settings.ReadSetting(strPath, _LogDebugMsg);
			// Any non-empty value enables debug logging; its content is not examined.
			if ((null != _LogDebugMsgVal) && (_LogDebugMsgVal.Length > 0))
			{
				_LogDebugMsgOn = true;
			}
			return _LogDebugMsgOn;
		}


		/// <summary>
        /// Gets the Preview Name
        /// </summary>
		private string GetPreviewName()
		{
			// The family default is what callers get when there is no driver, and also when the
			// chosen preview file is missing.
			string ret = mmVideoPreview;
			string tmpPreviewRegistry = "";
			if (!NullDriver)
			{
				// A PowerXpress platform whose link method is FixedGPU reads the discrete preview
				// key; every other configuration reads previewRegistry.
				if ((this.dGPUlinkedMode == pxAAPlatform) && (pxLinkMethods == PowerXpressLinkMethods.FixedGPU))
				{
					// For a PX switch platform, the dGPU defaults to a different preview.
					tmpPreviewRegistry = "Video_PreviewPXDiscrete";
				}
				else
				{
					tmpPreviewRegistry = previewRegistry;
				}

                var ss = new AspectSetting[1];
                ss[0].Name = "MMVideo";
				ss[0].FeatureList = new FeatureSetting[1];
				ss[0].FeatureList[0].PropertyList = new PropertySetting[1];
				ss[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName = tmpPreviewRegistry;
				ss[0].FeatureList[0].Name = ss[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyName;

				// A driver setting with that name replaces the default only when the read returns
				// 0 and the value is non-empty. Errors while reading the value are ignored.
				int iResult = demDriverSettings.Get(base.Adapter.SAdapter.Index, ss);
				if (iResult == 0)
				{
					try
					{
						if (null != ss[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue
							&& (ss[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue.Length > 0))
						{
							ret = ss[0].FeatureList[0].PropertyList[0].ReadOnly.PropertyValue;
						}
					}
					catch
					{ }
				}
				string[] strPath = { SGraphicsCaste.CasteName };
				// A non-empty value in the aspect's own settings overrides the driver value, so
				// this source has the final say before the file check.
				string tmpRet = Settings.ReadSetting(strPath, tmpPreviewRegistry);
				if ((null != tmpRet) && tmpRet.Length > 0)
				{
					ret = tmpRet;
				}
				// check preview file existence.
				PackageInfo Proot = Settings.ReadPackage(Graphics_Previews_Common_Name);
				// The path is built by plain concatenation, so Location must already end in a
				// directory separator for the existence check to find the file.
				string path = Proot.Location + ret;

				if (!File.Exists(path))
				{
					// preview not exists: use the default one for that family.
					ret = mmVideoPreview;
				}
			}
			return ret;
		}

		/// <summary>
        /// Gets the Crossfire Settings
        /// </summary>
		private bool GetSameOnAllAsStandard()
		{
			bool bRet = false;
			if (NullDriver == false)
			{
				int iResult = 0;
				// The result is false with no driver, and also when the driver read returns a
				// nonzero status.
				int retval = demDriverSettings.Get(base.Adapter.SAdapter.Index,1,sameOnAllAsStandardReg, ref iResult);
				if (retval == 0)
				{
					// The read integer is compared with the character '1', so true only when
					// iResult equals 49.
					bRet = (iResult == '1') ? true : false;
				}
			}
			return bRet;
		}

        /// <summary>
        /// Gets the DeIntLacing Parameters
        /// </summary>
		private void GetMMDeIntLacingInfo(int demAdapterIndex_, out MMDeIntLacingDataStruct MMDeIntLacingData_, ref bool enableDeinterlacing_)
		{

			MMDeIntLacingData_ = new MMDeIntLacingDataStruct();

			var ss = new AspectSetting[1];
			ss[0].Name = "MMVideo";

			// FeatureList[0] carries only the name of the read-only property. The property list
			// itself hangs off FeatureList[1], which holds the DI_METHOD_SET read at index 0 and
			// the writable diMethod value under dxvaRegistryPath at index 1.
			ss[0].FeatureList = new FeatureSetting[2];
			ss[0].FeatureList[1].PropertyList = new PropertySetting[2];
            
			ss[0].FeatureList[1].PropertyList[0].ReadOnly.PropertyName = "DI_METHOD_SET";
			ss[0].FeatureList[0].Name = ss[0].FeatureList[1].PropertyList[0].ReadOnly.PropertyName;

			ss[0].FeatureList[1].PropertyList[1].WriteRead.PropertyName = diMethod;
			ss[0].FeatureList[1].PropertyList[1].WriteRead.SubKeyName = dxvaRegistryPath;
			ss[0].FeatureList[1].Name = ss[0].FeatureList[1].PropertyList[0].WriteRead.PropertyName;
            
			int retVal = demDriverSettings.Get(base.Adapter.SAdapter.Index, ss);

			if (null != ss[0].FeatureList[1].PropertyList[1].WriteRead.PropertyValue && ss[0].FeatureList[1].PropertyList[1].WriteRead.PropertyValue.Length > 0)
			{
				// A stored method must be a decimal integer, since int.Parse throws otherwise. An
				// empty or missing value falls back to the Deinterlacing_Default property.
				MMDeIntLacingData_.CurrentMethod = int.Parse(ss[0].FeatureList[1].PropertyList[1].WriteRead.PropertyValue);
			}
			else
			{
				MMDeIntLacingData_.CurrentMethod = Deinterlacing_Default.Value.Value;
			}

			// This value is still in the golden registry as is and needs to be parsed to retrieve the individual entries in the string.
			if (null != ss[0].FeatureList[1].PropertyList[0].ReadOnly.PropertyValue && ss[0].FeatureList[1].PropertyList[0].ReadOnly.PropertyValue.Length > 0)
			{
				// The list is split on single spaces. Items up to the second-to-last are parsed
				// and marked supported, so for "0 1 2 " the trailing empty item is skipped. The
				// array has one more slot than there are items.
				string[] items = ss[0].FeatureList[1].PropertyList[0].ReadOnly.PropertyValue.Split(' ');
				MMDeIntLacingData_.NoOfProperties = items.Length;
				MMDeIntLacingData_.DeIntLacingProperties = new MMDeIntLacingPropertyStruct[items.Length + 1];
				for (var i = 0; i < (items.Length - 1); i++)
				{
					MMDeIntLacingData_.DeIntLacingProperties[i].DeIntMethod = int.Parse(items[i]);
					MMDeIntLacingData_.DeIntLacingProperties[i].Supported = true;
				}
			}
			// The registry was not there in the golden (from older display driver) then add it here as a workaround.
			else
			{
				// Without a driver-provided list, a fixed set of five methods is reported, all
				// marked supported.
				MMDeIntLacingData_.DeIntLacingProperties = new MMDeIntLacingPropertyStruct[5];
				MMDeIntLacingData_.DeIntLacingProperties[0].DeIntMethod = (int)VIDEOCAPS_SUBINTERLACEMETHOD.VIDEOCAPS_SUBINTERLACEMETHOD_FALLBACK;
				MMDeIntLacingData_.DeIntLacingProperties[0].Supported = true;

				MMDeIntLacingData_.DeIntLacingProperties[1].DeIntMethod = (int)VIDEOCAPS_SUBINTERLACEMETHOD.VIDEOCAPS_SUBINTERLACEMETHOD_BOBDGA;
				MMDeIntLacingData_.DeIntLacingProperties[1].Supported = true;

				MMDeIntLacingData_.DeIntLacingProperties[2].DeIntMethod = (int)VIDEOCAPS_SUBINTERLACEMETHOD.VIDEOCAPS_SUBINTERLACEMETHOD_BLENDED;
				MMDeIntLacingData_.DeIntLacingProperties[2].Supported = true;

				MMDeIntLacingData_.DeIntLacingProperties[3].DeIntMethod = (int)VIDEOCAPS_SUBINTERLACEMETHOD.VIDEOCAPS_SUBINTERLACEMETHOD_ADAPTIVE;
				MMDeIntLacingData_.DeIntLacingProperties[3].Supported = true;

				MMDeIntLacingData_.DeIntLacingProperties[4].DeIntMethod = (int)VIDEOCAPS_SUBINTERLACEMETHOD.VIDEOCAPS_SUBINTERLACEMETHOD_MOTIONADAPTIVE;
				MMDeIntLacingData_.DeIntLacingProperties[4].Supported = true;

				MMDeIntLacingData_.NoOfProperties = 5;
			}

			// A current method of -1 means deinterlacing is off; any other value turns it on.
			if (MMDeIntLacingData_.CurrentMethod == -1)
			{
				enableDeinterlacing_ = false;
			}
			else
			{
				enableDeinterlacing_ = true;
			}
		}

		/// <summary>
        /// Sets the required Deinterlacing method.
        /// </summary>
		private void SetMMDeIntLacingData(int index,int method)
		{
			// The method is written as a decimal string, which the int.Parse in
			// GetMMDeIntLacingInfo reads back; writing -1 therefore reads back as deinterlacing
			// disabled.
			demDriverSettings.Set(index, dxvaRegistryPath, diMethod, method.ToString());
			if (_LogDebugMsgOn)
			{
				LogMessages.LogError("RT_MMVideo::SetMMDeIntLacingData DI_METHOD = " + method.ToString());
			}
		}

		/// <summary>
        /// Detects MMLoadDrv.exe
        /// In normal mode : Gets the MMLoadDrvPreview Name
		/// In PX mode: Gets MMLoadDrvPXDsicrete, if exists else will use the MMLoadDrv preview
        /// </summary>
		private bool GetMMLoadDrvPreviewName()
		{
			string ret = "";

			// Point to MMLoadDrv.exe.
			// PX platforms where the dGPU is not master use a different one.
			string previewExe = "MMLoadDrv.exe";
			// The same PowerXpress FixedGPU test as in GetPreviewName selects the discrete
			// executable.
			if ((this.dGPUlinkedMode == pxAAPlatform) &&
					(pxLinkMethods == PowerXpressLinkMethods.FixedGPU))
			{
				previewExe = "MMLoadDrvPXDiscrete.exe";
			}

			bool bRet = false;

			PackageInfo Proot = Settings.ReadPackage(Core_Static_Name);
			ret = Proot.Location + previewExe;
			// The normal path is always set first, so it points at the standard executable even
			// when that file is missing or the PX variant is chosen.
			loadDrvPreviewNameNormal = Proot.Location + "MMLoadDrv.exe";
			
			// The result is true only when the chosen executable exists. The PX discrete path
			// field is updated only in that case.
			if (File.Exists(ret))
			{
				bRet = true;
				if ((this.dGPUlinkedMode == pxAAPlatform) &&
					(pxLinkMethods == PowerXpressLinkMethods.FixedGPU))
				{
					// PX: find the discrete MMLoadDrv.
					loadDrvPreviewNamePXDiscrete = ret;
				}
				else
				{
					loadDrvPreviewNameNormal = ret;
				}
			}

			return bRet;
		}

		/// <summary>
		/// Re register event with new Adapter Index from DisplaysManager
		/// </summary>
		private void ReRegisterGraphicsDriverEvent()
		{
			if (_LogDebugMsgOn)
			{
				LogMessages.LogError("RT_MMVideo::ReRegisterGraphicsDriverEvent");
			}
			// Unregistering first releases the current bindings and event objects, so
			// RegisterGraphicsDriverEvent starts from empty fields instead of binding a second
			// set.
			UnRegisterGraphicsDriverEvent();
			RegisterGraphicsDriverEvent();
		}

		/// <summary>
		/// Unregisters the graphics driver events from the GD Model Actions
		/// </summary>
		private void UnRegisterGraphicsDriverEvent()
		{
			//Unbind activation of event indicating that setting has been changed
			if (PrivateGDAction_ != null)
			{
				if (privateGDEvent_ != null)
				{
					// Each event is unbound from its action before being deleted, and every field
					// is set to null afterwards, so a repeated call finds nothing to remove.
					PrivateGDAction_.Unbind(privateGDEvent_);
					privateGDEvent_.Delete();
					privateGDEvent_ = null;
				}
				if (powerPlayGDEvent_ != null)
				{
					PrivateGDAction_.Unbind(powerPlayGDEvent_);
					powerPlayGDEvent_.Delete();
					powerPlayGDEvent_ = null;
				}
				// The action is deleted only after both of its events have been unbound.
				PrivateGDAction_.Delete();
				PrivateGDAction_ = null;
			}
            
			//Unbind activation of event
			if (PrivateGDAction4QueryVideoValues_ != null)
			{
				if (privateGDEvent4QueryVideoValues_ != null)
				{
					PrivateGDAction4QueryVideoValues_.Unbind(privateGDEvent4QueryVideoValues_);
					privateGDEvent4QueryVideoValues_.Delete();
					privateGDEvent4QueryVideoValues_ = null;
				}
				// The query-values action goes through the same unbind, delete and clear sequence,
				// independently of the first action.
				PrivateGDAction4QueryVideoValues_.Delete();
				PrivateGDAction4QueryVideoValues_ = null;
			}
            
			if (_LogDebugMsgOn)
			{
				LogMessages.LogError("RT_MMVideo::UnRegisterGraphicsDriverEvent");
			}
		}
	}
}
