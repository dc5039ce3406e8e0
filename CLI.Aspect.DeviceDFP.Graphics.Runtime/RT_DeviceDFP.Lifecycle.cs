/*
 * Builds and maintains the runtime DFP aspects of one graphics adapter. Check gets the driver
 * settings interfaces from InterfaceLocator and decides whether to go on. It then builds an
 * RT_DeviceDFP for each DFP display, or one disabled placeholder when the driver is null, checks
 * its feature count, makes it, adds it to the adapter's AspectList and publishes a first snapshot.
 * After that, refresh reads driver settings and parses them, Put copies requested values into
 * deviceDfp and its controllers, the submit methods push values only for enabled displays, and the
 * restore methods roll back the pixel format. DoDestroy unsubscribes the event handlers and drops
 * every interface reference.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using DisplayCustomizedMode = VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared.DisplayCustomizedMode;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Runtime
{
	/// <summary>
	/// Queues up the references to the IEMs then adds a new DeviceDFP GraphicsAspect
	/// </summary>
	sealed internal partial class RT_DeviceDFP : RT_GraphicsAspect, IObserveValueUpdated, IDeviceDFP
	{
		/// <summary>
		/// Creates a DeviceDFP aspect for each digital flat panel display of the adapter
		/// </summary>
		public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
		{
			// rV stays Unknown until an aspect has been added to AspectList. An early return
			// before that reports Unknown, and a later early return reports whatever rV already
			// holds.
			CheckType rV = CheckType.CheckType_Unknown;
			IDEMDriverSettings_0601 iDEMDriverSettings = null;
			IDEMDeviceDFPSettings_0601      iDEMDeviceDFPSettings      = null;
			IDEMDeviceDFP2Settings_0601     iDEMDeviceDFP2Settings     = null;
			IDEMDeviceDFP2Settings_0712     iDEMDeviceDFP2Settings_0712     = null;
			IDEMDeviceDFP2Settings_0812     iDEMDeviceDFPSettings_0812    = null;
			IDEMDeviceCommonSettings_0601   iDEMDeviceCommonSettings   = null;
			IDEMDeviceCommonSettings_0805   iDEMDeviceCommonSettings_0805   = null;
			IDEMDeviceCommon2Settings_0601  iDEMDeviceCommon2Settings  = null;
			IDEMDeviceCommon2Settings_0912  iDEMDeviceCommon2Settings_0912  = null;
			IDEMDeviceCommon3Settings_0601  iDEMDeviceCommon3Settings  = null;
			IDEMDeviceCommon3Settings_0706  iDEMDeviceCommon3Settings_0706  = null;
			IDEMMMVideoSettings_0804 iDEMDeviceLCDRtcSettings = null;

			try
			{
				// Each null argument or failed cast ends the check here with Unknown, before any
				// interface lookup.
				if (null == adapter) return rV;
				IGraphicsAdapter rT = adapter as IGraphicsAdapter;
				if (null == rT) return rV;
				if (null == adapter.Caste) return rV;
				IGraphicsCaste graphicsCaste = adapter.Caste as IGraphicsCaste;
				if (null == graphicsCaste) return rV;

				// With a null driver the lookups below are skipped, so every IDEM argument passed
				// to the constructor stays null.
				bool nullDriver = CheckForNullDriver(adapter, SDeviceDFP.AspectName);
				if (false == nullDriver)
				{
					// These interfaces are required: a null result returns Unknown. The 0812 and
					// 0805 ones are stored without a check, and the 0912 and 0804 ones only log an
					// error, so those four can reach the constructor as null.
					if (null == (iDEMDriverSettings = InterfaceLocator.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601)) return rV;
					if (null == (iDEMDeviceDFPSettings      = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceDFPSettings_0601).ToString())      as IDEMDeviceDFPSettings_0601     )) return rV;
					if (null == (iDEMDeviceDFP2Settings     = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0601).ToString())     as IDEMDeviceDFP2Settings_0601    )) return rV;
					if (null == (iDEMDeviceDFP2Settings_0712     = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0712).ToString())     as IDEMDeviceDFP2Settings_0712    )) return rV;
					iDEMDeviceDFPSettings_0812    = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceDFP2Settings_0812).ToString())    as IDEMDeviceDFP2Settings_0812   ;
					if (null == (iDEMDeviceCommonSettings   = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommonSettings_0601).ToString())   as IDEMDeviceCommonSettings_0601  )) return rV;
					iDEMDeviceCommonSettings_0805   = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommonSettings_0805).ToString())  as IDEMDeviceCommonSettings_0805;
					if (null == (iDEMDeviceCommon2Settings  = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString())  as IDEMDeviceCommon2Settings_0601 )) return rV;
					if (null == (iDEMDeviceCommon2Settings_0912  = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0912).ToString())  as IDEMDeviceCommon2Settings_0912 )) LogMessages.LogError("_iDEMDeviceCommon2Settings2 equals NULL");
					if (null == (iDEMDeviceCommon3Settings  = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0601).ToString())  as IDEMDeviceCommon3Settings_0601 )) return rV;
					if (null == (iDEMDeviceCommon3Settings_0706  = InterfaceLocator.GetIDEMI(typeof(IDEMDeviceCommon3Settings_0706).ToString())  as IDEMDeviceCommon3Settings_0706 )) return rV;
					if (null == (iDEMDeviceLCDRtcSettings = InterfaceLocator.GetIDEMI(typeof(IDEMMMVideoSettings_0804).ToString()) as IDEMMMVideoSettings_0804)) LogMessages.LogError("_iDEMDeviceLCDRtcSettings equals NULL");
				}

				string aspectName = null;
				// The availability query uses the aspect name with "2" appended, for example
				// AspectName "X" gives "X2".
				aspectName = SDeviceDFP.AspectName + "2";

				bool bContinue = false;
				if (true == nullDriver)
				{
					bContinue = true;
				}
				else if (false == aspectFilter.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
				{
					bContinue = true;
				}
				else if ((rT.Available(aspectName)) && (rT.Find(aspectName)))
				{
					bContinue = true;
				}

				// Nothing is built when none of the three conditions held or the adapter has no
				// aspect list, so rV stays Unknown.
				if ((true == bContinue) && (adapter.AspectList != null))
				{
					if (false == nullDriver)
					{
						SGraphicsAdapter sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
						if (null != sGraphicsAdapter)
						{
							// An empty display list, or one with no DFP entry, adds nothing and
							// leaves rV Unknown.
							ReadOnlyCollection<DisplayInfo> displayList = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

							foreach (DisplayInfo displayInfo in displayList)
							{
								if (displayInfo.DisplayType == DisplayType.DFP)
								{
									DeviceInfo CurrentDeviceInfo = new DeviceInfo();
									CurrentDeviceInfo.DisplayIndex = displayInfo.DisplayIndex;
									CurrentDeviceInfo.ControllerIndex = displayInfo.ControllerIndex;
									CurrentDeviceInfo.ActualAdapterIndex = displayInfo.AdapterIndex;
									// A display counts as Enabled only when its status is true and
									// it has a real adapter index. Otherwise it is Disabled, which
									// later turns the submit, Put and mode-validity calls into
									// no-ops.
									if ((true == displayInfo.DisplayStatus) && (displayInfo.AdapterIndex != -1))
									{
										CurrentDeviceInfo.DisplayState = VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled;
									}
									else
									{
										CurrentDeviceInfo.DisplayState = VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.Disabled;
									}

									bool NoPrivateRefreshNeeded;
									RT_DeviceDFP rT_DeviceDFP = new RT_DeviceDFP(adapter, rT, graphicsCaste,
									iDEMDriverSettings,
									iDEMDeviceDFPSettings,
									iDEMDeviceDFP2Settings,
									iDEMDeviceDFP2Settings_0712,
									iDEMDeviceDFPSettings_0812,
									iDEMDeviceCommonSettings,
									iDEMDeviceCommonSettings_0805,
									iDEMDeviceCommon2Settings,
									iDEMDeviceCommon2Settings_0912,
									iDEMDeviceCommon3Settings,
									iDEMDeviceCommon3Settings_0706,
									iDEMDeviceLCDRtcSettings,
									nullDriver, CurrentDeviceInfo, out NoPrivateRefreshNeeded);

									// The feature count must equal _NumberOfFeatures. On a
									// mismatch the new aspect is dropped unadded, the displays
									// after it are not processed, and aspects already added stay
									// in the list.
									int ThisNumberOfFeatures = rT_DeviceDFP.deviceDfp.Features.Length;
									if (RT_DeviceDFP._NumberOfFeatures != ThisNumberOfFeatures)
									{
										LogMessages.LogError("Expecting " + _NumberOfFeatures + " features, but got " +
										ThisNumberOfFeatures + " instead");
										return rV;
									}

									// Make runs before the aspect is added to the adapter's list.
									rT_DeviceDFP.Make();

									adapter.AspectList.Add(rT_DeviceDFP);
									rV = CheckType.CheckType_Success;

									// When the constructor reports a refresh is needed, settings
									// are loaded from the driver without re-parsing device info.
									// DoCancel and clearing both dirty flags then keep this first
									// load from looking like a pending change.
									if (!NoPrivateRefreshNeeded)
									{
										rT_DeviceDFP.PrivateRefresh(false);
										rT_DeviceDFP.DoCancel();
										rT_DeviceDFP.HasChanges.Dirty = false;
										rT_DeviceDFP.HasUpdated.Dirty = false;
									}

									// Publishes the initial snapshot of deviceDfp into SAspect.
									rT_DeviceDFP.DoPreNotify();

								}
							}
						}
					}
					else
					{
						// The null-driver path builds a single placeholder aspect, always
						// Disabled, using the adapter's own index and controller 0.
						DeviceInfo CurrentDeviceInfo = new DeviceInfo();
						CurrentDeviceInfo.DisplayIndex = 3;
						CurrentDeviceInfo.ActualAdapterIndex = adapter.SAdapter.Index;
						CurrentDeviceInfo.ControllerIndex = 0;
						CurrentDeviceInfo.DisplayState = VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared.DevicePropertyState.Disabled;

						bool NoPrivateRefreshNeeded;
						RT_DeviceDFP rT_DeviceDFP = new RT_DeviceDFP(adapter, rT, graphicsCaste,
						iDEMDriverSettings,
						iDEMDeviceDFPSettings,
						iDEMDeviceDFP2Settings,
						iDEMDeviceDFP2Settings_0712,
						iDEMDeviceDFPSettings_0812,
						iDEMDeviceCommonSettings,
						iDEMDeviceCommonSettings_0805,
						iDEMDeviceCommon2Settings,
						iDEMDeviceCommon2Settings_0912,
						iDEMDeviceCommon3Settings,
						iDEMDeviceCommon3Settings_0706,
						iDEMDeviceLCDRtcSettings,
						nullDriver, CurrentDeviceInfo, out NoPrivateRefreshNeeded);

						int ThisNumberOfFeatures = rT_DeviceDFP.deviceDfp.Features.Length;
						if (RT_DeviceDFP._NumberOfFeatures != ThisNumberOfFeatures)
						{
							LogMessages.LogError("Expecting " + _NumberOfFeatures + " features, but got " +
							ThisNumberOfFeatures + " instead");
							return rV;
						}

						rT_DeviceDFP.Make();

						adapter.AspectList.Add(rT_DeviceDFP);
						rV = CheckType.CheckType_Success;

						if (!NoPrivateRefreshNeeded)
						{
							rT_DeviceDFP.PrivateRefresh(false);
							rT_DeviceDFP.DoCancel();
							rT_DeviceDFP.HasChanges.Dirty = false;
							rT_DeviceDFP.HasUpdated.Dirty = false;
						}

						rT_DeviceDFP.DoPreNotify();
					}
				}
			}
			catch (Exception e)
			{
				// Exceptions are logged and swallowed. The return value below still reflects any
				// aspects added before the throw.
				LogMessages.Exception(e);
			}
			return rV;
		}

		/// <summary>
		/// No cleanup necessary since this is a static execution behavior
		/// </summary>
		public static void Cleanup()
		{}

		/// <summary></summary>
		protected override void DoRefresh()
		{
			// A normal refresh also refreshes device info, unlike the first load in Check, which
			// passes false.
			this.PrivateRefresh(true);
		}
		
		private void PrivateRefresh(bool refreshDeviceInfo)
		{
			if (!this.NullDriver)
			{
				// Fills aspectSettings for this adapter's index. A nonzero status is logged and
				// parsing is skipped, so deviceDfp keeps its previous values.
				int status = this._IDEMDriverSettings.Get(base.Adapter.SAdapter.Index, this.aspectSettings);
				if (0 != status)
				{
					LogMessages.LogError("iDEMDriversSettings.Get failed with status " + status);
					return;
				}
				else
				{
					this.Parse(refreshDeviceInfo);
					return;
				}

			}
			else
			{
				// With a null driver there is nothing to read, so existing settings are parsed
				// directly.
				this.Parse(refreshDeviceInfo);
				return;
			}
		}
		/// <summary></summary>
		protected override void DoDestroy()
		{
			((ICCAA)IGraphicsAdapter).ValueUpdated -= this._DeviceDFPNotifyAdapterValueUpdated;
			(base.Adapter.Caste as RTCaste).PreApplyValueChanges -= this.DeviceDFPPreApplyValueChanges;

			// Runs after the handlers are removed. Any later call that reaches these fields will
			// find null references.
			this.aspectSettings = null;
			this._IDEMDriverSettings = null;
			this._IDEMDeviceDFPSettings = null;
			this._IDEMDeviceDFP2Settings = null;
			this._IDEMDeviceDFP2Settings_0712 = null;
			this._IDEMDeviceDFP2Settings_0812 = null;
			this._IDEMDeviceCommonSettings = null;
			this._IDEMDeviceCommonSettings_0805 = null;
			this._IDEMDeviceCommon2Settings = null;
			this._IDEMDeviceCommon2Settings2 = null;
			this._IDEMDeviceCommon3Settings = null;
			this._IDEMDeviceCommon3Settings_0706 = null;
			this._IDEMDeviceLCDRtcSettings = null;
		}

		/// <summary></summary>
		protected override  void SubmitRequestedValue()
		{
			// Disabled displays push nothing. Enabled ones hand temporary settings to the color
			// correction, overdrive and scaling controllers in that order.
			if (DevicePropertyState.Enabled == this.deviceDfp.DeviceInfo.DisplayState)
			{
				this._ColorCorrectionController.ApplyTempSettings(this.deviceDfp);
				this._LcdOverdriveController.ApplyTempSettings(this.deviceDfp);
				this._DisplayScalingController.ApplyTempSettings(this.deviceDfp);
			}
		}

		/// <summary></summary>
		protected override void SubmitCurrentValue()
		{
			// Like SubmitRequestedValue, only enabled displays submit current values through the
			// three controllers.
			if (DevicePropertyState.Enabled == this.deviceDfp.DeviceInfo.DisplayState)
			{
				this._ColorCorrectionController.SubmitCurrentValue(this.deviceDfp);
				this._LcdOverdriveController.SubmitCurrentValue(this.deviceDfp);
				this._DisplayScalingController.SubmitCurrentValue(this.deviceDfp);
			}
		}

		/// <summary></summary>
		public override bool UnApplied()
		{
			bool unApplied = false;
			// Disabled displays with a real driver always report false. Enabled displays, and any
			// display under the null driver, defer to the base class.
			if (DevicePropertyState.Enabled == this.deviceDfp.DeviceInfo.DisplayState || NullDriver)
			{
				unApplied = base.UnApplied();
			}
			return unApplied;
		}

		/// <summary></summary>
		protected override void DoPut(SCCAA sAspect)
		{
			// Incoming values are ignored for disabled displays and under the null driver, so Put
			// never changes the placeholder aspect.
			if (DevicePropertyState.Enabled == this.deviceDfp.DeviceInfo.DisplayState && !NullDriver)
			{
				SDeviceDFP rS = sAspect as SDeviceDFP;
				if (null != rS)
				{
					// Each requested value is assigned only when it differs from the incoming one,
					// so unchanged settings are not touched. CustomFormatsControls and PixelFormat
					// are compared with Equals rather than !=.
					if (this.deviceDfp.DFPInfoText.Control.Requested != rS.DFPInfoText.Control.Requested) this.deviceDfp.DFPInfoText.Control.Requested = rS.DFPInfoText.Control.Requested;
					if (this.deviceDfp.DFPImageScaleControls.Control.Requested != rS.DFPImageScaleControls.Control.Requested) this.deviceDfp.DFPImageScaleControls.Control.Requested = rS.DFPImageScaleControls.Control.Requested;
					if (this.deviceDfp.AlternateDVISettingControls.Control.Requested != rS.AlternateDVISettingControls.Control.Requested) this.deviceDfp.AlternateDVISettingControls.Control.Requested = rS.AlternateDVISettingControls.Control.Requested;
					if (this.deviceDfp.ReduceDVISettingControls.Control.Requested != rS.ReduceDVISettingControls.Control.Requested) this.deviceDfp.ReduceDVISettingControls.Control.Requested = rS.ReduceDVISettingControls.Control.Requested;
					if (this.deviceDfp.TroubleShootControls.Control.Requested != rS.TroubleShootControls.Control.Requested) this.deviceDfp.TroubleShootControls.Control.Requested = rS.TroubleShootControls.Control.Requested;
					if (!this.deviceDfp.CustomFormatsControls.Control.Requested.Equals(rS.CustomFormatsControls.Control.Requested)) this.deviceDfp.CustomFormatsControls.Control.Requested = rS.CustomFormatsControls.Control.Requested;
					if (!this.deviceDfp.PixelFormat.Control.Requested.Equals(rS.PixelFormat.Control.Requested)) this.deviceDfp.PixelFormat.Control.Requested = rS.PixelFormat.Control.Requested;
					if (this.deviceDfp.ITCFlag.Control.Requested != rS.ITCFlag.Control.Requested) this.deviceDfp.ITCFlag.Control.Requested = rS.ITCFlag.Control.Requested;
					if (this.deviceDfp.AllowOnlyCEModes.Control.Requested != rS.AllowOnlyCEModes.Control.Requested) this.deviceDfp.AllowOnlyCEModes.Control.Requested = rS.AllowOnlyCEModes.Control.Requested;

					// The controllers then copy their own parts of the incoming aspect.
					this._ColorCorrectionController.Put(this.deviceDfp, rS);
					this._LcdOverdriveController.Put(this.deviceDfp, rS);
					this._DisplayScalingController.Put(this.deviceDfp, rS);

					// While previewing, the new requested values are pushed to the display at once
					// as temporary settings.
					if (base.Previewing)
					{
						this.SubmitRequestedValue();
					}

					// Split display values are copied only when that feature is accessible to
					// someone. Custom resolutions are always copied.
					if (this.deviceDfp.SplitDisplay.Usability.Accessible != Privilege.Nobody)
					{
						this.SplitDisplayController.Put(this.deviceDfp, rS);
					}
					this.CustomResolutionsController.Put(this.deviceDfp, rS);
				}
			}
		}

		/// <summary></summary>
		protected override SCCAA DoGet()
		{
			// Returns a new SDeviceDFP built from deviceDfp, whereas DoRealGet below returns the
			// live deviceDfp object itself.
			return new SDeviceDFP(this.deviceDfp);
		}

		/// <summary>
		/// Internal Runtime Aspects should always override this
		/// </summary>
		protected sealed override SCCAA DoRealGet()
		{
			return deviceDfp;
		}

		/// <summary>
		/// Restores the previous settings, applies them and marks the aspect as changed.
		/// </summary>
		protected override void DoRevert()
		{
			// Marks the aspect changed even when DoRestore found nothing to restore, after
			// applying whatever is requested.
			DoRestore();
			DoPrivateApply();
			HasChanges.Dirty = true;
		}

		/// <summary>
		/// Overrides the base method. Sets the previous pixel format back when a restore is available and keeps it
		/// </summary>
		protected override bool DoRestore()
		{
			bool restore = false;
			// Only the pixel format is restored. A successful restore then calls DoKeep so the
			// restored value is kept.
			if (DoIsRestoreAvailable())
			{
				restore = true;
				this.deviceDfp.PixelFormat.Control.Requested = this._prePixelFormat;
				DoKeep();
			}
			return restore;
		}

		/// <summary></summary>
		protected override bool DoIsRestoreAvailable()
		{
			bool restoreAvailable = false;

			try
			{
				// A restore is possible only while the revert flag is set and the saved format
				// differs from the current one. Any exception here is logged and treated as no
				// restore.
				if (this._needRevertPixelFormat && this._prePixelFormat != this.deviceDfp.PixelFormat.Control.Current)
				{
					restoreAvailable = true;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
				restoreAvailable = false;
			}
			return restoreAvailable;
		}

		/// <summary></summary>
		protected override void DoKeepOneOnly()
		{
			// Clears the revert flag, so DoIsRestoreAvailable returns false until the flag is set
			// again.
			this._needRevertPixelFormat = false;
		}

		/// <summary></summary>
		protected override void DoPreNotify()
		{
			// Records the change on deviceDfp and then replaces SAspect with a fresh snapshot.
			// Check calls this last so the published snapshot matches the loaded state.
			this.deviceDfp.NoteChange();
			this.SAspect = new SDeviceDFP(this.deviceDfp);
		}

		/// <summary>
		/// Checks whether the customized mode is valid for this display
		/// </summary>
		/// <param name="customizedMode"> DisplayCustomizedMode</param>
		/// <returns> true when the mode is valid</returns>
		public bool IsDFPCustomizedModeValid(DisplayCustomizedMode customizedMode)
		{
			bool validMode = false;
			// Returns false without asking the driver while the adapter is being destroyed, when
			// deviceDfp is missing, or when the display is disabled.
			if (!(base.Adapter as IRTAdapter).Destroying && this.deviceDfp != null && DevicePropertyState.Enabled == this.deviceDfp.DeviceInfo.DisplayState)
			{
				IDEMDeviceCommonSettings_0601 tempIdemDeviceCommonSettings = this._IDEMDeviceCommonSettings;
				// Each field is cast to uint, so a negative value wraps around: -1 becomes
				// 4294967295 before it reaches the driver.
				DisplayCustomizedModeStruct customizedModeStruct = new DisplayCustomizedModeStruct
				{
					BaseModeWidth = (uint)customizedMode.baseModeWidth,
					BaseModeHeight = (uint)customizedMode.baseModeHeight,
					ModeWidth = (uint)customizedMode.modeWidth,
					ModeHeight = (uint)customizedMode.modeHeight,
					RefreshRate = (uint)customizedMode.RefreshRate,
					ModeFlag = (uint)customizedMode.ModeFlag
				};

				int status = tempIdemDeviceCommonSettings.ValidDisplayCustomizedMode(this.deviceDfp.DeviceInfo.ActualAdapterIndex,
					this.deviceDfp.DeviceInfo.DisplayIndex, customizedModeStruct);

				// Only status 0 counts as valid. Any other status means the mode is rejected for
				// this adapter and display index.
				validMode = (0 == status);
			}

			return validMode;
		}
	}
}
