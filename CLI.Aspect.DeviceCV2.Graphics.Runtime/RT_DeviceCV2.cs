/*
 * Keeps one runtime aspect per display of the component-video device type, holding its hue,
 * saturation and temperature colour correction, its custom format and timing settings, and its
 * underscan size and position. The static Check builds one instance per matching display; Make
 * then lays out the driver feature list in aL. DoRefresh reads driver settings into aL, and Parse
 * hands the state object s to two settings controllers and the colour-correction controller in a
 * fixed order. DoPut copies requested values from a client, DoApply pushes them to the driver, and
 * DoCancel resets requests to current. An instance created beside an existing cousin starts from
 * the cousin's state and shares its saved underscan data.
 */
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Runtime
{
	/// <summary>
	/// One instance exists per display; its base name and RegistryPrefixes both end in that
	/// display's DisplayIndex. It shares the static locker with every other instance of the class.
	/// The Secured and underscore-typed fields all come from the SDeviceCV2 constructor as out
	/// parameters, and the same references go to every controller. Reads and writes by any
	/// controller therefore land in the one state object s.
	/// </summary>
	public class RT_DeviceCV2 : RT_GraphicsAspect, IDeviceCV2
	{
		/// <summary>
		/// Make sizes the feature array from this count plus one. It stores at most NUM_FEATURES -
		/// 1 controller features, then adds colour correction, and checks slots 0 to NUM_FEATURES -
		/// 1.
		/// </summary>
		private const int NUM_FEATURES = 6;

		private const int SUCCESS = 0;

		/// <summary>
		/// Built as "Runtime\\Graphics\\DeviceCV2.&lt;DisplayIndex&gt;" and passed to the settings
		/// controllers through SettingsControllerArgs.
		/// </summary>
		private readonly string RegistryPrefixes;

		private IGraphicsAdapter iGraphicsAdapter;

		private IGraphicsCaste iGraphicsCaste;

		private IDEMDriverSettings_0601 iDEMDriverSettings;

		private IDEMDeviceComponentVideoSettings_0601 iDEMDeviceComponentVideoSettings;

		private IDEMDeviceCommonSettings_0601 iDEMDeviceCommonSettings;

		private IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;

		/// <summary>
		/// Holds the same object as a cousin aspect when one exists. Underscan data saved by one
		/// instance can then be restored through another.
		/// </summary>
		private ShareWithCousins shareWithCousins;

		/// <summary>
		/// Static, so every RT_DeviceCV2 hands the same lock object to the base aspect.
		/// </summary>
		private static readonly object locker = new object();

		private readonly SDeviceCV2 s;

		private readonly Secured<int, Value_int> Hue_Current;

		private readonly Secured<int, Value_int> Hue_Default;

		private readonly Secured<int, Value_int> Hue_MaxValue;

		private readonly Secured<int, Value_int> Hue_MinValue;

		private readonly Secured<int, Value_int> Hue_Step;

		private readonly Secured<bool, Value_bool> Hue_Adjustable;

		private readonly Secured<int, Value_int> Saturation_Current;

		private readonly Secured<int, Value_int> Saturation_Default;

		private readonly Secured<int, Value_int> Saturation_MaxValue;

		private readonly Secured<int, Value_int> Saturation_MinValue;

		private readonly Secured<int, Value_int> Saturation_Step;

		private readonly Secured<bool, Value_bool> Saturation_Adjustable;

		private readonly Secured<int, Value_int> Temperature_Current;

		private readonly Secured<int, Value_int> Temperature_Default;

		private readonly Secured<int, Value_int> Temperature_MaxValue;

		private readonly Secured<int, Value_int> Temperature_MinValue;

		private readonly Secured<int, Value_int> Temperature_Step;

		private readonly Secured<bool, Value_bool> Temperature_Adjustable;

		private readonly Secured<Usability, Value_Usability> UsabilityColorCorrection;

		private readonly _CustomFormatsList_ CustomFormatsList_Current;

		private readonly _CustomFormatsList_ CustomFormatsList_Default;

		private readonly _Usability_ UsabilityCustomFormatsList;

		private readonly _FormatsInfo_ CustomSetting_Current;

		private readonly _FormatsInfo_ CustomSetting_Default;

		private readonly _FormatsInfo_ OptimizedCustomSetting_Current;

		private readonly _FormatsInfo_ OptimizedCustomSetting_Default;

		private readonly _Usability_ UsabilityFormatsSetting;

		private readonly _JapaneseFormats_ JapaneseCustomSetting_Current;

		private readonly _JapaneseFormats_ JapaneseCustomSetting_Default;

		private readonly _JapaneseFormats_ OptimizedJapaneseCustomSetting_Current;

		private readonly _JapaneseFormats_ OptimizedJapaneseCustomSetting_Default;

		private readonly _Usability_ UsabilityJapaneseSetting;

		private readonly _bool_ CenterTimingSupport_Current;

		private readonly _bool_ CenterTimingSupport_Default;

		private readonly _Usability_ UsabilityCenterTimingSupport;

		private readonly _bool_ UseCustomSetting_Current;

		private readonly _bool_ UseCustomSetting_Default;

		private readonly _Usability_ UsabilityUseCustomSetting;

		/// <summary>
		/// Index 0 holds the advanced timings controller and index 1 the formats controller.
		/// DoApply tells them apart by comparing against controllers[0].
		/// </summary>
		private IDeviceCV2SettingsController[] controllers;

		private ApplyMode applyMode;

		/// <summary>
		/// A one-element array reused for each driver read in DoRefresh. Its FeatureList is filled
		/// once by Make.
		/// </summary>
		private AspectSetting[] aL;

		/// <summary>
		/// Keeps the delegate that the constructor adds to ValueUpdated and DoDestroy removes.
		/// </summary>
		private readonly NotifyCCAA deviceCVNotifyAdapterValueUpdated;

		/// <summary>
		/// Set true by the constructor and by DoDestroy. NotifyeeValueUpdated reads it to decide
		/// whether an event only clears the flag.
		/// </summary>
		private bool firstAdapterUpdatedRefresh;

		private bool firstReset;

		private DeviceProperty2ColourCorrectionController ColorCorrectionController;

		/// <summary>
		/// A reference type, so cousins that copy the reference all see one CV2InfoSave. The
		/// constructor starts it as a default-initialized struct, which is what RestoreUnderscan
		/// sends if DisableUnderscanIfNeeded never saved anything.
		/// </summary>
		private sealed class ShareWithCousins
		{
			internal CV2InfoSizeAndPosStruct CV2InfoSave;

			internal ShareWithCousins()
			{
				CV2InfoSave = default(CV2InfoSizeAndPosStruct);
			}
		}

		/// <summary>
		/// The values match the positions in the controllers array set up by the constructor.
		/// </summary>
		private enum Controllers
		{
			AdvancedTimingsSettings = 0,
			FormatSettings = 1
		}

		/// <summary>
		/// The driver is asked only when the display state is Connected; otherwise the answer is
		/// false. Each int field is cast unchecked to uint, so a negative value wraps, for example
		/// -1 becoming 4294967295. A driver status of 0 means the mode is valid.
		/// </summary>
		public bool IsComponentVideoCustomizedModeValid(DisplayCustomizedMode customizedMode)
		{
			bool result = false;
			if (s != null && DeviceProperty2State.Connected == s.DeviceInfo.DisplayState)
			{
				IDEMDeviceCommonSettings_0601 commonSettings = iDEMDeviceCommonSettings;
				DisplayCustomizedModeStruct customizedMode2 = new DisplayCustomizedModeStruct
				{
					BaseModeWidth = (uint)customizedMode.baseModeWidth,
					BaseModeHeight = (uint)customizedMode.baseModeHeight,
					ModeWidth = (uint)customizedMode.modeWidth,
					ModeHeight = (uint)customizedMode.modeHeight,
					RefreshRate = (uint)customizedMode.RefreshRate
				};
				int num = commonSettings.ValidDisplayCustomizedMode(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, customizedMode2);
				result = (0 == num);
			}
			return result;
		}

		/// <summary>
		/// The return value reports whether the last driver call succeeded. isDisabled is written
		/// only when the size and position were actually changed. If the display does not support
		/// underscan, or is already at full size with zero offsets, the method returns true and
		/// leaves isDisabled untouched.
		/// </summary>
		public bool DisableUnderscanIfNeeded(ref bool isDisabled)
		{
			bool result = false;
			bool flag = false;
			try
			{
				// The support flag is written into result through ref. result only carries that
				// flag and is not what the method returns.
				int num = iDEMDeviceComponentVideoSettings.IsCV2DisplaySupportUnderScan(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref result);
				if (num == 0)
				{
					if (result)
					{
						CV2InfoSizeAndPosStruct sizeAndInfo = default(CV2InfoSizeAndPosStruct);
						num = iDEMDeviceComponentVideoSettings.GetCV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, ref sizeAndInfo);
						// The display counts as underscanned when either size is below its maximum
						// or either position is not zero. For example, a horizontal size of 90
						// with a maximum of 100 takes this branch.
						if (sizeAndInfo.ScreenSizeHorizontal.CurrentValue != sizeAndInfo.ScreenSizeHorizontal.MaxValue || sizeAndInfo.ScreenSizeVertical.CurrentValue != sizeAndInfo.ScreenSizeVertical.MaxValue || sizeAndInfo.ScreenPosHorizontal.CurrentValue != 0 || sizeAndInfo.ScreenPosVertical.CurrentValue != 0)
						{
							if (sizeAndInfo.ScreenSizeHorizontal.Adjustable)
							{
								// The original values are saved before being changed so that
								// RestoreUnderscan can write them back. Because the holder may be
								// shared, a cousin's saved values are replaced.
								shareWithCousins.CV2InfoSave = sizeAndInfo;
								sizeAndInfo.ScreenSizeHorizontal.CurrentValue = sizeAndInfo.ScreenSizeHorizontal.MaxValue;
								sizeAndInfo.ScreenSizeVertical.CurrentValue = sizeAndInfo.ScreenSizeVertical.MaxValue;
								sizeAndInfo.ScreenPosHorizontal.CurrentValue = 0;
								sizeAndInfo.ScreenPosVertical.CurrentValue = 0;
								num = iDEMDeviceComponentVideoSettings.SetCV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, sizeAndInfo);
								isDisabled = (0 == num);
								if (num != 0)
								{
									Services.LogError("iDEMDeviceComponentVideoSettings.SetCV2DisplaySizeAndPosition returned = " + num.ToString());
								}
							}
							else
							{
								// num is still 0 from the get call here, so the method returns
								// true although nothing changed.
								Services.LogError("SetUnderscan is not supported by DAL!");
							}
						}
					}
				}
				else
				{
					Services.LogError("iDEMDeviceComponentVideoSettings.IsCV2DisplaySupportUnderScan returned " + num.ToString());
				}
				// num now holds the status of whichever driver call ran last: the support check,
				// the get, or the set.
				if (num == 0)
				{
					flag = true;
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
			return flag;
		}

		public bool RestoreUnderscan()
		{
			bool result = false;
			try
			{
				// Writes back whatever CV2InfoSave currently holds, including a value saved by a
				// cousin through the shared holder.
				int num = iDEMDeviceComponentVideoSettings.SetCV2DisplaySizeAndPosition(s.DeviceInfo.ActualAdapterIndex, s.DeviceInfo.DisplayIndex, shareWithCousins.CV2InfoSave);
				if (num == 0)
				{
					result = true;
				}
				else
				{
					Services.LogError("iDEMDeviceComponentVideoSettings.SetCV2DisplaySizeAndPosition returned = " + num.ToString());
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
			return result;
		}

		public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
		{
			// The first ValueUpdated event after construction or DoDestroy is skipped and only
			// clears the flag, because Check has already refreshed the aspect; every later event
			// refreshes it. (A display belongs to another adapter only under a multi-adapter link
			// manner, which the caste's mapping doesn't have.)
			if (!firstAdapterUpdatedRefresh)
			{
				// The steps run under the aspect lock in this order: read the device state, read
				// driver values, reset requested values to current, then notify. Clients are
				// notified only after the state has been rebuilt.
				lock (base.LockCCAA)
				{
					UpdateDeviceState();
					DoRefresh();
					DoCancel();
					ChangeAndNotify();
				}
			}
			else
			{
				firstAdapterUpdatedRefresh = false;
			}
		}

		/// <summary>
		/// Private: instances come only from Check. cousinAspect_ tells Check whether a cousin
		/// already existed, so Check can skip the driver refresh. deviceInfo is used only when
		/// there is no cousin; with a cousin, the state is built from the cousin's s.
		/// </summary>
		private RT_DeviceCV2(HAdapter adapter, IGraphicsAdapter _iGraphicsAdapter, IGraphicsCaste _iGraphicsCaste, IDEMDriverSettings_0601 _iDEMDriverSettings, IDEMDeviceComponentVideoSettings_0601 _iDEMDeviceComponentVideoSettings, IDEMDeviceCommonSettings_0601 _iDEMDeviceCommonSettings, IDEMDeviceCommon2Settings_0601 _iDEMDeviceCommon2Settings, bool _nullDriver, SDeviceInfo deviceInfo, out bool cousinAspect_) : base("DeviceCV2." + deviceInfo.DisplayIndex.ToString(), adapter, RT_DeviceCV2.locker, SGraphicsCaste.CasteName, _iGraphicsCaste, _iGraphicsAdapter, true, true)
		{
			base.NullDriver = _nullDriver;
			iGraphicsAdapter = _iGraphicsAdapter;
			iGraphicsCaste = _iGraphicsCaste;
			iDEMDriverSettings = _iDEMDriverSettings;
			iDEMDeviceComponentVideoSettings = _iDEMDeviceComponentVideoSettings;
			iDEMDeviceCommonSettings = _iDEMDeviceCommonSettings;
			iDEMDeviceCommon2Settings = _iDEMDeviceCommon2Settings;
			RegistryPrefixes = "Runtime\\Graphics\\DeviceCV2." + deviceInfo.DisplayIndex.ToString();
			// Looking up the cousin and building s happen under the same lock. This keeps two
			// instances from seeing and copying half-built state.
			lock (base.LockCCAA)
			{
				RT_DeviceCV2 rT_DeviceCV = base.GetCousinAspect() as RT_DeviceCV2;
				if (rT_DeviceCV != null)
				{
					cousinAspect_ = true;
					// In this branch the state is seeded from the cousin's s instead of
					// deviceInfo.
					s = new SDeviceCV2(this, out base.Usability, out Hue_Current, out Hue_Default, out Hue_MaxValue, out Hue_MinValue, out Hue_Step, out Hue_Adjustable, out Saturation_Current, out Saturation_Default, out Saturation_MaxValue, out Saturation_MinValue, out Saturation_Step, out Saturation_Adjustable, out Temperature_Current, out Temperature_Default, out Temperature_MaxValue, out Temperature_MinValue, out Temperature_Step, out Temperature_Adjustable, out UsabilityColorCorrection, out CustomFormatsList_Current, out CustomFormatsList_Default, out UsabilityCustomFormatsList, out CustomSetting_Current, out CustomSetting_Default, out OptimizedCustomSetting_Current, out OptimizedCustomSetting_Default, out UsabilityFormatsSetting, out JapaneseCustomSetting_Current, out JapaneseCustomSetting_Default, out OptimizedJapaneseCustomSetting_Current, out OptimizedJapaneseCustomSetting_Default, out UsabilityJapaneseSetting, out CenterTimingSupport_Current, out CenterTimingSupport_Default, out UsabilityCenterTimingSupport, out UseCustomSetting_Current, out UseCustomSetting_Default, out UsabilityUseCustomSetting, out base.HasChanges, out base.HasUpdated, _nullDriver, rT_DeviceCV.s);
					shareWithCousins = rT_DeviceCV.shareWithCousins;
				}
				else
				{
					cousinAspect_ = false;
					s = new SDeviceCV2(this, out base.Usability, out Hue_Current, out Hue_Default, out Hue_MaxValue, out Hue_MinValue, out Hue_Step, out Hue_Adjustable, out Saturation_Current, out Saturation_Default, out Saturation_MaxValue, out Saturation_MinValue, out Saturation_Step, out Saturation_Adjustable, out Temperature_Current, out Temperature_Default, out Temperature_MaxValue, out Temperature_MinValue, out Temperature_Step, out Temperature_Adjustable, out UsabilityColorCorrection, out CustomFormatsList_Current, out CustomFormatsList_Default, out UsabilityCustomFormatsList, out CustomSetting_Current, out CustomSetting_Default, out OptimizedCustomSetting_Current, out OptimizedCustomSetting_Default, out UsabilityFormatsSetting, out JapaneseCustomSetting_Current, out JapaneseCustomSetting_Default, out OptimizedJapaneseCustomSetting_Current, out OptimizedJapaneseCustomSetting_Default, out UsabilityJapaneseSetting, out CenterTimingSupport_Current, out CenterTimingSupport_Default, out UsabilityCenterTimingSupport, out UseCustomSetting_Current, out UseCustomSetting_Default, out UsabilityUseCustomSetting, out base.HasChanges, out base.HasUpdated, _nullDriver, deviceInfo);
					shareWithCousins = new ShareWithCousins();
				}
				aL = new AspectSetting[1];
				// The aspect is usable where the driver offers it, by whom the manifest lets.
				Usability usability = new Usability(true);
				usability.Supported = iGraphicsAdapter.Supported(SDeviceCV2.AspectName);
				usability.Accessible = iGraphicsAdapter.Accessible(SDeviceCV2.AspectName);
				base.Usability.SetValue(usability);
			}
			// This controller receives the same colour-correction fields that are also passed in
			// args, so both paths work on the one set of values.
			ColorCorrectionController = new DeviceProperty2ColourCorrectionController(iDEMDeviceCommon2Settings, Hue_Current, Hue_Default, Hue_MaxValue, Hue_MinValue, Hue_Step, Hue_Adjustable, Saturation_Current, Saturation_Default, Saturation_MaxValue, Saturation_MinValue, Saturation_Step, Saturation_Adjustable, Temperature_Current, Temperature_Default, Temperature_MaxValue, Temperature_MinValue, Temperature_Step, Temperature_Adjustable, UsabilityColorCorrection);
			SettingsControllerArgs args = new SettingsControllerArgs(RegistryPrefixes);
			args.iDEMDeviceComponentVideoSettings = iDEMDeviceComponentVideoSettings;
			args.iDEMDeviceCommonSettings = iDEMDeviceCommonSettings;
			args.iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings;
			args.iDEMDriverSettings = iDEMDriverSettings;
			args.iGraphicsAdapter = iGraphicsAdapter;
			args.iGraphicsCaste = iGraphicsCaste;
			args.Hue_Current = Hue_Current;
			args.Hue_Default = Hue_Default;
			args.Hue_MaxValue = Hue_MaxValue;
			args.Hue_MinValue = Hue_MinValue;
			args.Hue_Step = Hue_Step;
			args.Hue_Adjustable = Hue_Adjustable;
			args.Saturation_Current = Saturation_Current;
			args.Saturation_Default = Saturation_Default;
			args.Saturation_MaxValue = Saturation_MaxValue;
			args.Saturation_MinValue = Saturation_MinValue;
			args.Saturation_Step = Saturation_Step;
			args.Saturation_Adjustable = Saturation_Adjustable;
			args.Temperature_Current = Temperature_Current;
			args.Temperature_Default = Temperature_Default;
			args.Temperature_MaxValue = Temperature_MaxValue;
			args.Temperature_MinValue = Temperature_MinValue;
			args.Temperature_Step = Temperature_Step;
			args.Temperature_Adjustable = Temperature_Adjustable;
			args.UsabilityColorCorrection = UsabilityColorCorrection;
			args.CustomFormatsList_Current = CustomFormatsList_Current;
			args.CustomFormatsList_Default = CustomFormatsList_Default;
			args.UsabilityCustomFormatsList = UsabilityCustomFormatsList;
			args.CustomSetting_Current = CustomSetting_Current;
			args.CustomSetting_Default = CustomSetting_Default;
			args.OptimizedCustomSetting_Current = OptimizedCustomSetting_Current;
			args.OptimizedCustomSetting_Default = OptimizedCustomSetting_Default;
			args.UsabilityFormatsSetting = UsabilityFormatsSetting;
			args.JapaneseCustomSetting_Current = JapaneseCustomSetting_Current;
			args.JapaneseCustomSetting_Default = JapaneseCustomSetting_Default;
			args.OptimizedJapaneseCustomSetting_Current = OptimizedJapaneseCustomSetting_Current;
			args.OptimizedJapaneseCustomSetting_Default = OptimizedJapaneseCustomSetting_Default;
			args.UsabilityJapaneseSetting = UsabilityJapaneseSetting;
			args.CenterTimingSupport_Current = CenterTimingSupport_Current;
			args.CenterTimingSupport_Default = CenterTimingSupport_Default;
			args.UsabilityCenterTimingSupport = UsabilityCenterTimingSupport;
			args.UseCustomSetting_Current = UseCustomSetting_Current;
			args.UseCustomSetting_Default = UseCustomSetting_Default;
			args.UsabilityUseCustomSetting = UsabilityUseCustomSetting;
			// The order matters: DoApply treats controllers[0] as the timings controller. The
			// counts these controllers return in Make must leave room for colour correction.
			controllers = new IDeviceCV2SettingsController[2];
			controllers[0] = new AdvancedTimingsSettingsController(args);
			controllers[1] = new FormatsSettingsController(args);
			// The flag is set before subscribing, so the first ValueUpdated event only clears it.
			firstAdapterUpdatedRefresh = true;
			deviceCVNotifyAdapterValueUpdated = NotifyeeValueUpdated;
			// Subscribing last means an event cannot reach an instance whose controllers are not
			// yet built.
			iGraphicsAdapter.ValueUpdated += deviceCVNotifyAdapterValueUpdated;
			applyMode = ApplyMode.ApplyCurrent;
			firstReset = true;
		}

		/// <summary>
		/// Returns CheckType_Success once at least one display aspect has been created. The result
		/// stays CheckType_Unknown on any null adapter, caste or driver interface, or when no
		/// display has the device type. An exception is logged, and whatever result had been
		/// reached is returned.
		/// </summary>
		public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
		{
			CheckType result = CheckType.CheckType_Unknown;
			try
			{
				if (adapter == null)
				{
					Services.LogError("Adapter is null");
				}
				else
				{
					IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
					if (adapter.Caste == null)
					{
						Services.LogError("adapter.Caste is null, unable to obtain a reference to a caste object");
					}
					else
					{
						IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
						if (iGraphicsCaste == null)
						{
							Services.LogError("Type-casting adapter.Caste to IGraphicsCaste failed, adapter.Caste is not Graphics Caste");
						}
						else
						{
							// With a null driver, the four driver interfaces stay null and the
							// Available and Find checks are bypassed.
							bool flag = RT_GraphicsAspect.CheckForNullDriver(adapter, "DeviceCV2");
							IDEMDriverSettings_0601 iDEMDriverSettings_ = null;
							IDEMDeviceComponentVideoSettings_0601 iDEMDeviceComponentVideoSettings = null;
							IDEMDeviceCommonSettings_0601 iDEMDeviceCommonSettings = null;
							IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings = null;
							if (!flag)
							{
								// Each interface is looked up by its type's full name. A missing
								// one ends the check at once, before any aspect is created.
								iDEMDriverSettings_ = (G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601);
								if (iDEMDriverSettings_ == null)
								{
									Services.LogError("Unable to obtain a reference to an IDEMDriverSettings after a call to GetIDEMI");
									return result;
								}
								iDEMDeviceComponentVideoSettings = (G.GetIDEMI(typeof(IDEMDeviceComponentVideoSettings_0601).ToString()) as IDEMDeviceComponentVideoSettings_0601);
								if (iDEMDeviceComponentVideoSettings == null)
								{
									Services.LogError("Unable to obtain a reference to an IDEMDeviceComponentVideoSettings after a call to GetIDEMI");
									return result;
								}
								iDEMDeviceCommonSettings = (G.GetIDEMI(typeof(IDEMDeviceCommonSettings_0601).ToString()) as IDEMDeviceCommonSettings_0601);
								if (iDEMDeviceCommonSettings == null)
								{
									Services.LogError("IDEMDeviceCommonSettings equals to null after GetIDEMI.");
									return result;
								}
								iDEMDeviceCommon2Settings = (G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601);
								if (iDEMDeviceCommon2Settings == null)
								{
									Services.LogError("IDEMDeviceCommon2Settings equals to null after GetIDEMI.");
									return result;
								}
							}
							if (iGraphicsAdapter.Available("DeviceCV2") || flag)
							{
								// When Available is true but Find is false, nothing is created and
								// nothing is logged, so the result stays CheckType_Unknown.
								if ((iGraphicsAdapter.Find("DeviceCV2") || flag) && adapter.AspectList != null)
								{
									SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
									var availableDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
									for (int i = 0; i < availableDisplays.Count; i++)
									{
										DisplayInfo displayInfo = availableDisplays[i];
										// One aspect is created for each available display of the
										// component-video type, each starting as Disconnected.
										// UpdateDeviceState later fills in the real state and
										// indexes.
										if (displayInfo.DisplayType == SDeviceCV2.DeviceType)
										{
											SDeviceInfo deviceInfo = new SDeviceInfo
											{
												DisplayIndex = displayInfo.DisplayIndex,
												DisplayState = DeviceProperty2State.Disconnected
											};
											bool flag2;
											RT_DeviceCV2 rT_DeviceCV = new RT_DeviceCV2(adapter, iGraphicsAdapter, iGraphicsCaste, iDEMDriverSettings_, iDEMDeviceComponentVideoSettings, iDEMDeviceCommonSettings, iDEMDeviceCommon2Settings, flag, deviceInfo, out flag2);
											// Make builds the feature list before the first
											// DoRefresh. The driver read in DoRefresh needs that
											// list in aL.
											rT_DeviceCV.Make();
											adapter.AspectList.Add(rT_DeviceCV);
											// A fresh instance reads the driver, resets requests,
											// and marks both flags dirty so that the first
											// notification goes out. A cousin already has copied
											// state, so it only prepares a notification.
											if (!flag2)
											{
												rT_DeviceCV.DoRefresh();
												rT_DeviceCV.DoCancel();
												rT_DeviceCV.HasChanges.Dirty = true;
												rT_DeviceCV.HasUpdated.Dirty = true;
												rT_DeviceCV.ChangeAndNotify();
											}
											else
											{
												rT_DeviceCV.PreNotify();
											}
											result = CheckType.CheckType_Success;
										}
									}
								}
							}
							else
							{
								Services.LogError("Unable to Initialize the Device CV Runtime");
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
			return result;
		}

		public static void Cleanup()
		{
		}

		/// <summary>
		/// If the driver read fails, the error is logged and Parse does not run, so s keeps its
		/// previous values. With a null driver, Parse runs without a driver read.
		/// </summary>
		protected override void DoRefresh()
		{
			if (!base.NullDriver)
			{
				int num = iDEMDriverSettings.Get(base.Adapter.SAdapter.Index, aL);
				if (num != 0)
				{
					Services.LogError("iDEMDriversSettings.Get failed with status " + num);
				}
				else
				{
					Parse();
				}
			}
			else
			{
				Parse();
			}
		}

		protected override void DoDestroy()
		{
			try
			{
				// Unsubscribing removes the stored delegate. The flag is reset so that a later
				// subscription again skips its first event.
				iGraphicsAdapter.ValueUpdated -= deviceCVNotifyAdapterValueUpdated;
				firstAdapterUpdatedRefresh = true;
				aL = null;
				iGraphicsAdapter = null;
				iGraphicsCaste = null;
				iDEMDriverSettings = null;
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Only the Requested values that differ from the client's are copied, and each copy marks
		/// HasChanges. Colour correction goes through its controller. When previewing, a colour
		/// change is sent to the driver at once as temporary settings, while other settings wait
		/// for DoApply.
		/// </summary>
		protected override void DoPut(SCCAA clientSAspect_)
		{
			SDeviceCV2 sDeviceCV = clientSAspect_ as SDeviceCV2;
			if (sDeviceCV != null)
			{
				if (s.CustomFormats.Control.Requested != sDeviceCV.CustomFormats.Control.Requested)
				{
					s.CustomFormats.Control.Requested = sDeviceCV.CustomFormats.Control.Requested;
					HasChanges.Dirty = true;
				}
				if (s.FormatSettings.CustomSettings.Requested != sDeviceCV.FormatSettings.CustomSettings.Requested)
				{
					s.FormatSettings.CustomSettings.Requested = sDeviceCV.FormatSettings.CustomSettings.Requested;
					HasChanges.Dirty = true;
				}
				if (s.FormatSettings.OptimizedSettings.Requested != sDeviceCV.FormatSettings.OptimizedSettings.Requested)
				{
					s.FormatSettings.OptimizedSettings.Requested = sDeviceCV.FormatSettings.OptimizedSettings.Requested;
					HasChanges.Dirty = true;
				}
				if (s.JapaneseFormatSettings.CustomSettings.Requested != sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested)
				{
					s.JapaneseFormatSettings.CustomSettings.Requested = sDeviceCV.JapaneseFormatSettings.CustomSettings.Requested;
					HasChanges.Dirty = true;
				}
				if (s.JapaneseFormatSettings.OptimizedSettings.Requested != sDeviceCV.JapaneseFormatSettings.OptimizedSettings.Requested)
				{
					s.JapaneseFormatSettings.OptimizedSettings.Requested = sDeviceCV.JapaneseFormatSettings.OptimizedSettings.Requested;
					HasChanges.Dirty = true;
				}
				if (s.CenterTimingSupport.Control.Requested != sDeviceCV.CenterTimingSupport.Control.Requested)
				{
					s.CenterTimingSupport.Control.Requested = sDeviceCV.CenterTimingSupport.Control.Requested;
					HasChanges.Dirty = true;
				}
				if (s.UseCustomSettings.Control.Requested != sDeviceCV.UseCustomSettings.Control.Requested)
				{
					s.UseCustomSettings.Control.Requested = sDeviceCV.UseCustomSettings.Control.Requested;
					HasChanges.Dirty = true;
				}
				bool changed = ColorCorrectionController.Put(s, sDeviceCV);
				if (changed && base.Previewing)
				{
					ColorCorrection_SubmitRequestedValue();
				}
			}
		}

		protected override SCCAA DoGet()
		{
			// Returns a new SDeviceCV2 built from s, not s itself.
			return new SDeviceCV2(s);
		}

		/// <summary>
		/// NoteChange runs on s before SAspect is rebuilt from it.
		/// </summary>
		protected override void DoPreNotify()
		{
			s.NoteChange();
			SAspect = new SDeviceCV2(s);
		}

		/// <summary>
		/// Only colour correction has separate current and requested submissions. Current goes
		/// through Apply, and requested goes through ApplyTempSettings as a preview.
		/// </summary>
		protected override void SubmitCurrentValue()
		{
			ColorCorrection_SubmitCurrentValue();
		}

		protected override void SubmitRequestedValue()
		{
			ColorCorrection_SubmitRequestedValue();
		}

		private void ColorCorrection_SubmitRequestedValue()
		{
			ColorCorrectionController.ApplyTempSettings(s);
		}

		private void ColorCorrection_SubmitCurrentValue()
		{
			ColorCorrectionController.Apply(s);
		}

		/// <summary>
		/// The feature array has seven slots. Controller features take slots from 0 up to at most
		/// 4; any beyond the fifth are not stored. Colour correction takes the next free slot. For
		/// example, three plus two controller features fill 0 to 4, and colour correction lands at
		/// 5. A null PropertyList in slots 0 to 5 is logged and thrown, then caught and logged
		/// again.
		/// </summary>
		private void Make()
		{
			try
			{
				aL[0].Name = "DeviceCV2";
				FeatureSetting[] array = new FeatureSetting[NUM_FEATURES + 1];
				aL[0].FeatureList = array;
				int num = 0;
				IDeviceCV2SettingsController[] array2 = controllers;
				for (int i = 0; i < array2.Length; i++)
				{
					IDeviceCV2SettingsController iDeviceCV2SettingsController = array2[i];
					var settings = iDeviceCV2SettingsController.Make(s);
					for (int j = 0; j < settings.Length; j++)
					{
						if (num < NUM_FEATURES - 1)
						{
								array[num] = settings[j];
								num++;
						}
					}
				}
				array[num] = ColorCorrectionController.Make(s);
				for (int j = 0; j < NUM_FEATURES; j++)
				{
					if (array[j].PropertyList == null)
					{
						string text = "Error: not processing all " + NUM_FEATURES + " features";
						text = text + " - stopped at " + j;
						Services.LogError(text);
						throw new Exception(text);
					}
				}
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Requests are reset first, then each controller and colour correction load their factory
		/// values. Apply runs only when the base reports changes, with a colour preview sent first
		/// when previewing.
		/// </summary>
		protected override void DoFactory()
		{
			DoCancel();
            foreach (IDeviceCV2SettingsController iDeviceCV2SettingsController in this.controllers)
            {
                iDeviceCV2SettingsController.Factory(this.s, base.Adapter);
            }
            this.ColorCorrectionController.Factory(this.s);
			if (base.MadeChanges)
			{
				if (base.Previewing)
				{
					this.ColorCorrection_SubmitRequestedValue();
				}
				this.DoApply();
			}
		}

		/// <summary>
		/// Settings controllers run only in ApplyCurrent mode; colour correction is always applied.
		/// Any successful apply leads to a refresh and a reset. HasChanges is marked only when the
		/// timings controller or colour correction applied. For example, if only the formats
		/// controller applies, s is refreshed but this method does not set HasChanges.
		/// </summary>
		protected override void DoApply()
		{
			bool flag = false;
			bool flag2 = false;
			bool flag3 = false;
			if (this.applyMode == ApplyMode.ApplyCurrent)
			{
				IDeviceCV2SettingsController[] array = this.controllers;
				foreach (IDeviceCV2SettingsController iDeviceCV2SettingsController in array)
				{
					if (iDeviceCV2SettingsController.Apply(this.s, base.Adapter))
					{
						flag = true;
						if (iDeviceCV2SettingsController == this.controllers[0]) 
						{
							flag3 = true;
						}
					}
				}
			}
			if (this.ColorCorrectionController.Apply(this.s))
			{
				flag2 = true;
			}
			if (flag || flag2)
			{
				DoRefresh();
				DoCancel();
			}
			if (flag2 || flag3)
			{
				HasChanges.Dirty = true;
			}
		}

		/// <summary>
		/// Each controller resets its requests and then pushes its temporary settings. Colour
		/// correction is resubmitted as a preview only when its reset changed something and changes
		/// are being previewed.
		/// </summary>
		protected override void DoCancel()
		{
			IDeviceCV2SettingsController[] array = controllers;
			foreach (IDeviceCV2SettingsController iDeviceCV2SettingsController in array)
			{
				iDeviceCV2SettingsController.Reset(s);
				iDeviceCV2SettingsController.ApplyTempSettings(s, base.Adapter);
			}
			if (ColorCorrectionController.Reset(s) && base.MadeChanges && base.Previewing)
			{
				ColorCorrection_SubmitRequestedValue();
			}
			if (firstReset)
			{
				firstReset = false;
			}
		}

		/// <summary>
		/// The device state is updated first, so the controllers parse with the current adapter and
		/// display indexes. An exception in one controller is logged and skips the controllers
		/// after it and colour correction.
		/// </summary>
		private void Parse()
		{
			try
			{
				UpdateDeviceState();
				IDeviceCV2SettingsController[] array = controllers;
				foreach (IDeviceCV2SettingsController iDeviceCV2SettingsController in array)
				{
					iDeviceCV2SettingsController.Parse(s, base.Adapter);
				}
				ColorCorrectionController.Parse(s);
			}
			catch (Exception ex)
			{
				Services.Exception(ex);
			}
		}

		/// <summary>
		/// Starts from Disconnected with indexes of -1. It takes the first display with the same
		/// DisplayIndex and an adapter index other than -1. Connected is set only when
		/// DisplayStatus is true, but the indexes are copied either way. For example, a found
		/// display on adapter 1 and controller 0 with status false yields Disconnected, 1, 0.
		/// HasUpdated is marked only when the result differs from s.DeviceInfo.
		/// </summary>
		private void UpdateDeviceState()
		{
			SGraphicsAdapter sGraphicsAdapter = iGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;
			var sDeviceInfo = new SDeviceInfo();
			sDeviceInfo.DisplayIndex = s.DeviceInfo.DisplayIndex;
			sDeviceInfo.DisplayState = DeviceProperty2State.Disconnected;
			sDeviceInfo.ControllerIndex = -1;
			sDeviceInfo.ActualAdapterIndex = -1;
			var availableDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
			for (int i = 0; i < availableDisplays.Count; i++)
			{
				DisplayInfo displayInfo = availableDisplays[i];
				if (displayInfo.DisplayIndex == sDeviceInfo.DisplayIndex && displayInfo.AdapterIndex != -1)
				{
					if (displayInfo.DisplayStatus)
					{
						sDeviceInfo.DisplayState = DeviceProperty2State.Connected;
					}
					sDeviceInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
					sDeviceInfo.ControllerIndex = displayInfo.ControllerIndex;
					break;
				}
			}
			if (!s.DeviceInfo.Equals(sDeviceInfo))
			{
				s.DeviceInfo.ControllerIndex = sDeviceInfo.ControllerIndex;
				s.DeviceInfo.ActualAdapterIndex = sDeviceInfo.ActualAdapterIndex;
				s.DeviceInfo.DisplayState = sDeviceInfo.DisplayState;
				HasUpdated.Dirty = true;
			}
		}
	}
}
