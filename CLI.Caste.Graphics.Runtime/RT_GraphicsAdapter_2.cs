/*
 * Reads one graphics adapter's display state from the ADL driver library into layered Current,
 * Default and Requested values, and writes requested changes back to the driver.
 * InitSGraphicsAdapterInfo decides activity, acceleration and which UI aspects are supported.
 * RefreshDisplaysManagerAdapter then rebuilds the display list, mapping, mode and cross-display
 * data, and ends by either reseeding the Requested values (Initialize) or rolling them back
 * through CancelDisplaysManagerAdapter (Refresh). The *_Requested_DoSet methods and DoPut stage
 * user choices in S.DisplaysManagerInfo, and ApplyDisplaysManagerAdapter pushes them to the driver
 * and refreshes again. Many paths reach sibling adapters through RT_GraphicsCaste.AdapterList,
 * with ControllerDEMAdapterIndexList as a two-slot table naming the adapter that owns each
 * controller; most methods log exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
	public sealed class RT_GraphicsAdapter_2 : RT_GraphicsAdapter
	{
		public RT_GraphicsAdapter_2(string name, string udid, int index, HCaste hCaste)
			: base(name, udid, index, hCaste)
		{
		}
		#region Internal functions

		/// <summary>
		/// With Action.Initialize the OS-level reload (InitOSGraphicsAdapterInfo) is skipped; every
		/// other action reloads it first. The method always returns 0, so callers learn of failures
		/// only through the log; an exception part way through leaves whatever properties were
		/// already set.
		/// </summary>
		internal override int InitSGraphicsAdapterInfo(Action actionType)
		{
			int rtnVal = 0;
			int adapterActive = -1;
			try
			{
				switch (actionType)
				{
					case Action.Initialize:
						break;
					default:
						InitOSGraphicsAdapterInfo();
						break;
				}
				Present.SetValue(RT_GraphicsCaste.GetPresent(S.Index));
				// The null test covers the case where the ADL entry point was not resolved; the
				// call is made only when it exists, and either failure is logged the same way.
				if (ADL.ADL.ADL_Adapter_Active_Get == null || ADL.ADL.ADL_Adapter_Active_Get(S.Index, ref adapterActive) != ADL.ADL.ADL_OK)
					LogMessages.LogError("FAILED:ADL_Adapter_Active_Get");
				Active_Current_DoSet(adapterActive == 1);
				GenerateSurfaceIndex();
				// PRIRETIASpecific is reset before the active branch may set it again, so an
				// inactive adapter always ends this method with false.
				PRIRETIASpecific.SetValue(false);//default value
				// Each usability value follows the same read, change, SetValue sequence; the
				// changed value reaches the property only through the SetValue call.
				var t = UsabilityDisplaysManagerRotation.Value.Value;
				t.Supported = true;
				UsabilityDisplaysManagerRotation.SetValue(t);
				// The driver can make any adapter primary; whether this one can now is its Available (UpdatePrimary).
				var tPrimary = UsabilityPrimary.Value.Value;
				tPrimary.Supported = true;
				UsabilityPrimary.SetValue(tPrimary);
				AccelerationLevel.SetValue(RT_GraphicsCaste.GetAccelerationLevel(S.Index));
				// if display is active, get aspect info
				if (Active_Current.Value.Value)
				{
					// Cleared at the start of the active branch so aspects reported on an earlier
					// pass do not survive when the driver now reports fewer.
					DEMAspectList.Clear();
					string aspectInfo = string.Empty;
					if (!NullDriver)
					{
						// if acceleration level equal to 0, adapter is 100% accelerated.
						if (AccelerationLevel.Value.Value == 0)
						{
							// InitAspectList both fills aspectInfo and returns the flag; it is
							// called only when AccelerationLevel is 0, otherwise aspectInfo stays
							// as initialised and PRIRETIASpecific keeps its default false.
							PRIRETIASpecific.SetValue(IDEMATIAdapterInfo_0601.InitAspectList(S.Index, ref aspectInfo));
						}
						// Even when InitAspectList succeeds, the flag is forced back to false
						// unless the PNP device id contains the DeviceID_Vendor_PRIRETIA constant,
						// so both tests must pass for the adapter to take the PRIRETIA-specific
						// path.
						if (!PNPDeviceID.Value.Value.Contains(RT_GraphicsCaste.DeviceID_Vendor_PRIRETIA))
						{
							PRIRETIASpecific.SetValue(false);
						}
					}
					else
					{
						// Null-driver path: one DisplayInfo per display type 0..NUM_DISPLAY_TYPE-1
						// is fabricated, each with index and type equal to the loop counter,
						// marked connected, on controller 0 of this adapter. PRIRETIASpecific is
						// then set true so the rest of the method takes the full PRIRETIA branch.
						AvailableDisplays.Clear();
						for (var i = 0; i < DisplayType.NUM_DISPLAY_TYPE; i++)
						{
							var di = new DisplayInfo();
							di.DisplayIndex = i;
							di.DisplayType = i;
							di.DisplayShowType = i;
							di.DisplayStatus = true;
							di.DisplayName = DEFAULT_DEVICE_NAME;
							di.AdapterIndex = S.Index;
							di.ControllerIndex = 0;
							di.DisplayOutputType = 0;
							di.MVPUSupported = true;
							AvailableDisplays.Add(di);
						}

						// Publishes the fabricated list into the shared S info so the Displays
						// Manager sees it even though no driver query ran.
						S.DisplaysManagerInfo.UpdateAvailableDisplays();
						PRIRETIASpecific.SetValue(true);
					}
					//parse aspectInfo
					DEMAspectList = DEMAspectInfoLoader.Parse(aspectInfo, DEMAspectInfoLoader.SpaceSemiColon);
					//enable DM/InfoCentre/Welcome
					var t_DM = UsabilityDisplaysManager.Value.Value;
					var t_InfoCentre = UsabilityInfoCentre.Value.Value;
					var t_Welcome = UsabilityWelcome.Value.Value;
					t_DM.Supported = true;
					t_InfoCentre.Supported = true;
					t_Welcome.Supported = true;

					// PRIRETIA adapters get the HotkeysHandling aspect and their extra adapter
					// info; every other adapter instead gets a self-only controller table and may
					// have the three sub-aspects hidden by PowerXpress mode or registry settings.
					if (PRIRETIASpecific.Value.Value)
					{
						// add HotkeysHandling aspect
						var aspect_HKs = new DEMAspectInfo(HotkeysHandling_Name);
						DEMAspectList.Add(aspect_HKs);

						FillPRIRETIAAdapterInfo();
					}
					else
					{
						// check PXP
						List<int> tmp_adpaters = new List<int>();
						// Both controller slots name this adapter; later code indexes
						// ControllerDEMAdapterIndexList.Value.Value[0] and [1], so the list must
						// always hold two entries.
						tmp_adpaters.Add(S.Index);
						tmp_adpaters.Add(S.Index);

						ControllerDEMAdapterIndexList.SetValue(tmp_adpaters);

						// In iGPU PowerXpress mode all three sub-aspects are hidden and the
						// registry flags are not read at all.
						var pxMode = CheckPXMode();
						// disable sub-aspects in iGPU PowerXpress mode
						if (PowerXpressMode.iGPU == pxMode)
						{
							t_DM.Supported = false;
							t_InfoCentre.Supported = false;
							t_Welcome.Supported = false;
						}
						else
						{
							// Each registry flag lives under its own prefix and hides only its own
							// sub-aspect, so any combination of the three can be hidden.
							if (Services.TRUE(Settings.ReadSetting(GraphicsDisplaysManagerRegistryPrefixes, HideNonPRIRETIASpecific_Name)))
							{
								//disable sub-aspect in Registery
								t_DM.Supported = false;
							}
							//disable sub-aspect in Registery
							if (Services.TRUE(Settings.ReadSetting(GraphicsInfoCentreRegistryPrefixes, HideNonPRIRETIASpecific_Name)))
							{
								t_InfoCentre.Supported = false;
							}
							//disable sub-aspect in Registery
							if (Services.TRUE(Settings.ReadSetting(GraphicsWelcomeRegistryPrefixes, HideNonPRIRETIASpecific_Name)))
							{
								t_Welcome.Supported = false;
							}
						}

					}
					// The three values are written back only after every branch has decided them,
					// so a property never shows an intermediate state from this pass.
					UsabilityDisplaysManager.SetValue(t_DM);
					UsabilityInfoCentre.SetValue(t_InfoCentre);
					UsabilityWelcome.SetValue(t_Welcome);
					// The LanviNex page is the welcome page's web content: shown where the welcome page is.
					UsabilityLanviNex.SetValue(t_Welcome);
				}
				else
				{
					// For an inactive adapter the aspect list is emptied; the headless state is
					// queried only when the adapter exists but is not Present, otherwise
					// IsHeadless keeps its previous value.
					DEMAspectList.Clear();
					if (AdapterExist)
					{
						if (!Present.Value.Value)
						{
							IsHeadless.SetValue(IDEMATIAdapterInfo_0601.IsHeadless(S.Index));
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			// rtnVal is never changed from 0, so the result carries no success information.
			return rtnVal;
		}

		/// <summary>
		/// Active_Current and Active always hold the same value after this call. Current and
		/// Default setters all notify with ForceChange(-1, 1), while the Requested setters use
		/// ForceChange(1, -1); a new setter should follow the same split.
		/// </summary>
		internal override void Active_Current_DoSet(bool active)
		{
			Active_Current.SetValue(active);
			Active.SetValue(Active_Current.Value.Value);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save Selected Display
		/// only for SGC sync
		/// </summary>
		/// <param name="primary"></param>
		internal override void Primary_Current_DoSet(bool primary)
		{
			Primary_Current.SetValue(primary);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save DisplayMode
		/// only for SGC sync
		/// </summary>
		/// <param name="mode"></param>
		internal override void Mode_Current_DoSet(ModeInfo mode)
		{
			Mode_Current.SetValue(mode);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save display Mapping Info
		/// only for SGC sync
		/// </summary>
		/// <param name="mapping"></param>
		internal override void Mapping_Current_DoSet(MapInfo mapping)
		{
			Mapping_Current.SetValue(mapping);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save Selected Display
		/// only for default feature
		/// </summary>
		/// <param name="active"></param>
		internal override void Active_Default_DoSet(bool active)
		{
			Active_Default.SetValue(active);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save Selected Display
		/// only for default feature
		/// </summary>
		/// <param name="primary"></param>
		internal override void Primary_Default_DoSet(bool primary)
		{
			Primary_Default.SetValue(primary);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save DisplayMode
		/// only for default mode
		/// </summary>
		internal override void Mode_Default_DoSet(ModeInfo mode)
		{
			Mode_Default.SetValue(mode);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}

		/// <summary>
		/// Set and save display Mapping Info
		/// only for default mapping
		/// </summary>
		internal override void Mapping_Default_DoSet(MapInfo mapping)
		{
			Mapping_Default.SetValue(mapping);
			RT_GraphicsCaste.ForceChange(-1, 1);
		}
		/// <summary>
		/// Set and save Selected Display
		/// only for GUI display
		/// </summary>
		/// <param name="active"></param>
		internal override void Active_Requested_DoSet(bool active, bool force)
		{
			// The request is written straight into the shared S info; a notification is sent only
			// when force is set or HasChanges is already dirty, so unforced calls on a clean
			// adapter stay silent.
			S.DisplaysManagerInfo.Active.Control.Requested = active;
			if (force || HasChanges.Dirty)
			{
				RT_GraphicsCaste.ForceChange(1, -1);
			}
		}

		/// <summary>
		/// Set and save Selected Display
		/// only for GUI display
		/// </summary>
		/// <param name="primary"></param>
		internal override void Primary_Requested_DoSet(bool primary, bool force)
		{
			// Keeps at most one adapter requested as primary. Requesting primary also requests
			// this adapter active and clears the primary request of every other adapter that has
			// one, by calling this method on it with false.
			S.DisplaysManagerInfo.Primary.Control.Requested = primary;
			if (force || HasChanges.Dirty)
			{
				RT_GraphicsCaste.ForceChange(1, -1);
			}
			if (primary == true)
			{
				//Set primary to false for other adapters
				Active_Requested_DoSet(true, force);
				// The recursive false calls enter the else branch on the other adapters; because
				// this adapter already requests primary, their scan finds it and none of them
				// restores its own request.
				for (int i = 0; i < RT_GraphicsCaste.GetNumberOfAdapters(); ++i)
				{
					if (i != S.Index)
					{
						var adpater = RT_GraphicsCaste.AdapterList[i] as RT_GraphicsAdapter;
						var gAdpater = adpater.S;
						if (gAdpater.DisplaysManagerInfo.Primary.Control.Requested == true)
						{
							adpater.Primary_Requested_DoSet(false, force);
						}
					}
				}
			}
			else
			{
				// Example: adapter 0 is the current primary and the user unchecks it. No adapter
				// now requests primary, so adapter 0's request is set back to Primary_Current
				// (true); a primary can be moved but never left empty.
				var hasPrimaryAdpater = false;
				// if no adapter is requested as primary, restore the current value
				for (int i = 0; i < RT_GraphicsCaste.GetNumberOfAdapters(); ++i)
				{
					var adpater = RT_GraphicsCaste.AdapterList[i] as RT_GraphicsAdapter;
					var gAdpater = adpater.S;
					if (gAdpater.DisplaysManagerInfo.Primary.Control.Requested == true)
					{
						hasPrimaryAdpater = true;
						break;
					}
				}
				if (!hasPrimaryAdpater)
				{
					S.DisplaysManagerInfo.Primary.Control.Requested = Primary_Current.Value.Value;
					if (force || HasChanges.Dirty)
					{
						RT_GraphicsCaste.ForceChange(1, -1);
					}
				}
			}
		}

		/// <summary>
		/// Set and save DisplayMode
		/// only for GUI mode
		/// </summary>
		internal override void Mode_Requested_DoSet(ModeInfo mode, bool refreshOtherAdapters)
		{
			// The new mode changes which modes a partner display can use, so swap-device usability
			// is recalculated at once. With refreshOtherAdapters, each enabled cousin rereads its
			// mode list and swap status and is notified; cousins are cast to this class, so they
			// are expected to be RT_GraphicsAdapter_2.
			S.DisplaysManagerInfo.Mode.Control.Requested = mode;
			UpdateSwapDeviceStatus(true);
			RT_GraphicsCaste.ForceChange(1, -1);

			if (refreshOtherAdapters)
			{
				// refresh swapdevice status of other adapters in SGC extended mode
				var cousins = GetEnabledCousins();
				for (int i = 0; i < cousins.Count; ++i)
				{
					var index = cousins[i];
					var adpater = RT_GraphicsCaste.AdapterList[index] as RT_GraphicsAdapter_2;
					adpater.GetAllPossibleModes(false);
					adpater.UpdateSwapDeviceStatus(false);
					adpater.ForceChange(1, -1);
				}
			}
		}

		/// <summary>
		/// Set and save display Mapping Info
		/// only for GUI mapping
		/// </summary>
		internal override void Mapping_Requested_DoSet(MapInfo mapping)
		{
			var info = new MapInfo(mapping);
			// The scan over AllMappedAndOffConnectedDisplays runs only for PRIRETIA adapters whose
			// new mapping has a known manner, and it works on a temporary list that is emptied
			// again before the request is stored.
			if (PRIRETIASpecific.Value.Value && info.Manner != Mannerism.UNAVAILABLE)
			{
				List<int> tmpallMappedAndOffConnectedDisplays = new List<int>();
				for (var v = 0; v < AllMappedAndOffConnectedDisplays.Count; v++)
				{
					tmpallMappedAndOffConnectedDisplays.Add(AllMappedAndOffConnectedDisplays[v]);
				}

				if (info.DisplayIDList.Count != 0)
				{
					for (var i = 0; i < info.DisplayIDList.Count; i++)
					{
						for (var j = 0; j < tmpallMappedAndOffConnectedDisplays.Count; j++)
						{
							if (info.DisplayIDList[i].DisplayIndex == tmpallMappedAndOffConnectedDisplays[j])
							{
								tmpallMappedAndOffConnectedDisplays[j] = -1;
								break;
							}
						}
					}
				}
				tmpallMappedAndOffConnectedDisplays.Clear();
				tmpallMappedAndOffConnectedDisplays = null;
			}
			// The Requested mapping goes through NullMapping before taking info, so the final
			// write always replaces NullMapping rather than the previous request;
			// Mapping_Requested_DoClone uses the same two-step order.
			S.DisplaysManagerInfo.Mapping.Control.Requested = NullMapping;
			S.DisplaysManagerInfo.Mapping.Control.Requested = info;
			RT_GraphicsCaste.ForceChange(1, -1);
		}

		/// <summary>
		/// Stores the mapping as given, without the PRIRETIA handling in Mapping_Requested_DoSet;
		/// refresh and cancel use it to set Requested back to the Current mapping.
		/// </summary>
		internal override void Mapping_Requested_DoClone(MapInfo mapping)
		{
			S.DisplaysManagerInfo.Mapping.Control.Requested = NullMapping;
			S.DisplaysManagerInfo.Mapping.Control.Requested = mapping;
			RT_GraphicsCaste.ForceChange(1, -1);
		}

		/// <summary>
		/// Clears the deferred-mode and preferred-mode flags before reloading, so a pending mode
		/// switch from before activation is dropped. Reinitialises with Action.Refresh (OS data
		/// reloaded), then refreshes with forced detection; returns true only if no exception
		/// occurred.
		/// </summary>
		internal override bool Activate()
		{
			bool returnValue = false;
			try
			{
				ModeSwitchLater = false;
				UsePreferMode = false;
				InitSGraphicsAdapterInfo(Action.Refresh);
				RefreshDisplaysManagerAdapter(true, false);
				returnValue = true;
				Communications.TrimGC();
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return returnValue;
		}

		/// <summary>
		/// Runs after activation to make sure the current mode is still offered. If it is missing
		/// from ModeList, it requests the same mode with the longer side halved when that is
		/// listed, otherwise the Default mode, and applies at once; returns true only when such an
		/// apply happened.
		/// </summary>
		internal bool PostActivateDisplaysManagerModeCheck()
		{
			bool returnValue = false;
			try
			{
				bool found = false;
				bool sameRatio = false;
				var tempMode = Mode_Current.Value.Value;
				// Example: current 2560x1024 has XRes > YRes, so the candidate is 1280x1024; a
				// 1024x1536 mode becomes 1024x768. Halving the longer side matches the size a
				// two-display stretch would give each display.
				if (tempMode.XRes > tempMode.YRes)
				{
					tempMode.XRes = (tempMode.XRes / 2);
				}
				else
				{
					tempMode.YRes = (tempMode.YRes / 2);
				}
				for (int i = 0; i < ModeList.Count; i++)
				{
					ModeInfo tempMode2 = ModeList[i];
					if (Mode_Current.Value.Value.Equals(tempMode2, false))
					{
						found = true;
						break;

					}
					// The scan keeps testing the halved candidate on each entry until the exact
					// current mode is found, so sameRatio may be set even on iterations before a
					// later exact match.
					if (tempMode.Equals(tempMode2, false))
					{
						sameRatio = true;
					}
				}
				if (found == false)
				{
					// select best match if possible
					if (sameRatio == true)
					{
						Mode_Requested_DoSet(tempMode, false);
					}
					else
					{
						Mode_Requested_DoSet(S.DisplaysManagerInfo.Mode.Control.Default, false);
					}
					ApplyDisplaysManagerAdapter();
					returnValue = true;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return returnValue;
		}

		/// <summary>
		/// Reads the driver's activity and copies it into Current, Default and Requested, forcing
		/// notification, so all three layers agree after a deactivate. TrimGC runs outside the try,
		/// so it runs even when the refresh throws.
		/// </summary>
		internal override bool Deactivate()
		{
			bool rtnVal = false;
			ModeSwitchLater = false;
			UsePreferMode = false;
			try
			{
				// if previously on, turn off display
				int adapterActive = -1;
				if (ADL.ADL.ADL_Adapter_Active_Get == null || ADL.ADL.ADL_Adapter_Active_Get(S.Index, ref adapterActive) != ADL.ADL.ADL_OK)
					LogMessages.LogError("FAILED: ADL_Adapter_Active_Get");
				Active_Current_DoSet(adapterActive == 1);
				var active_1 = Active_Current.Value.Value;
				Active_Default_DoSet(active_1);
				Active_Requested_DoSet(active_1, true);
				// An inactive adapter must lose its PRIRETIA flag and aspects before
				// reinitialising, since InitSGraphicsAdapterInfo clears the aspect list only on
				// its inactive branch and the refresh reads PRIRETIASpecific.
				if (!Active_Current.Value.Value)
				{
					PRIRETIASpecific.SetValue(false);
					DEMAspectList.Clear();
				}

				InitSGraphicsAdapterInfo(Action.Refresh);
				RefreshDisplaysManagerAdapter(true, false);
				rtnVal = true;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			Communications.TrimGC();
			return rtnVal;
		}

		/// <summary>
		/// The primary flag goes into Current, Default and Requested (forced). Available is then
		/// recalculated: an inactive adapter cannot be made primary, an active non-primary one asks
		/// the caste, and an active primary keeps its previous Available value.
		/// </summary>
		internal override void UpdatePrimary(bool isPrimaryAdapter)
		{
			try
			{
				Primary_Current_DoSet(isPrimaryAdapter);
				Primary_Default_DoSet(isPrimaryAdapter);
				Primary_Requested_DoSet(isPrimaryAdapter, true);
				var t = UsabilityPrimary.Value.Value;
				if (Active_Current.Value.Value == true)
				{
					if (!Primary_Current.Value.Value)
					{
						t.Available = RT_GraphicsCaste.IsSetToPrimaryAvailable(Index);
					}
				}
				else
				{
					t.Available = false;
				}
				UsabilityPrimary.SetValue(t);
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

        /// <summary>
        /// Returns true only when the adapter is active, InitAspectList succeeds, and the parsed
        /// list is not a single aspect containing PowerXpress_Name or ALICrossFire_Name. Example:
        /// one aspect containing PowerXpress gives false; two aspects give true whatever they
        /// contain. Unlike InitSGraphicsAdapterInfo, it does not look at acceleration or the PNP
        /// id.
        /// </summary>
        internal override bool CheckPRIRETIASpecific()
        {
            bool rtnVal = false;
            int adapterActive = -1;
            if (ADL.ADL.ADL_Adapter_Active_Get != null)
            {
                if (ADL.ADL.ADL_Adapter_Active_Get(S.Index, ref adapterActive) == ADL.ADL.ADL_OK)
                {
                    if (adapterActive == 1)
                    {
                        string aspectInfo = string.Empty;
                        var adpterAspectList = new List<DEMAspectInfo>();
                        rtnVal = IDEMATIAdapterInfo_0601.InitAspectList(S.Index, ref aspectInfo);
                        if (rtnVal)
                        {
                            adpterAspectList = DEMAspectInfoLoader.Parse(aspectInfo, DEMAspectInfoLoader.SpaceSemiColon);
                            if (adpterAspectList.Count == 1)
                            {
                                if (adpterAspectList[0].IsAspectInDEMList(SGraphicsCaste.PowerXpress_Name) || adpterAspectList[0].IsAspectInDEMList(SGraphicsCaste.ALICrossFire_Name))
                                {
                                    rtnVal = false;
                                }
                            }
                        }
                    }
                }
            }
            return rtnVal;
        }
		/// <summary>
		/// Shorthand that always refreshes with Action.Refresh, so the end of the refresh rolls
		/// requests back unless DoNotOverwriteT is set.
		/// </summary>
		internal override bool RefreshDisplaysManagerAdapter(bool forceDetection, bool DoNotOverwriteT)
		{
			return RefreshDisplaysManagerAdapter(Action.Refresh, forceDetection, DoNotOverwriteT);
		}

		internal override bool RefreshDisplaysManagerAdapter(Action actionType, bool forceDetection, bool DoNotOverwriteT)
		{
			// Set only on the non-Initialize branch, from CancelDisplaysManagerAdapter; an
			// Initialize refresh or a skipped cancel returns false.
			bool rtnVal = false;
			bool previousDataNotValid = false;
			// True when the display list was copied from a cousin adapter; the driver display and
			// mapping query is then skipped entirely.
			bool gotDataFromOS = false;
			var ADLMode = new ADLMode();
			try
			{
				// A null driver skips the whole refresh, so lists and mappings keep whatever
				// InitSGraphicsAdapterInfo fabricated and the method returns false.
				if (!NullDriver)
				{
					var i = 0;

					RefreshDisplaysManagerSupportedInfo();

					if (actionType == Action.Refresh)
					{
						UpdateCurrentModeVeryLargeDesktopMode();
					}
					// active and target 
					if (Present.Value.Value)
					{
						if (!IsHeadless.Value.Value)
						{
							var numDisplays = 0;
							var numMaps = 0;
							var numTarget = 0;
							var MapInfo1Array = new List<ADLDisplayMap>();
							var DisplayIDInfo2Array = new List<ADLDisplayTarget>();
							var DisplayINFO3Array = new List<ADLDisplayInfo>();

							AvailableDisplays.Clear();

							// Get the available  display info property from other adapter, if adapter is not active
							// This info includes is display present, active and mapped.
							// This saves the loop of calling API to all other adpater.
							if (!Active.Value.Value & actionType == Action.Initialize)
							{
								List<int> displayins = null;
								// A non-zero return is taken to mean displayins holds at least one
								// index, since displayins[0] is read without a further check.
								int ret = RT_GraphicsCaste.GetAllCousins(S.Index, out displayins);
								if (ret == 0)
								{
									ret = RT_GraphicsCaste.GetEnabledCousins(S.Index, out displayins);
								}

								if (ret != 0)
								{
									var tempRT_GraphicsAdapter = RT_GraphicsCaste.AdapterList[displayins[0]] as RT_GraphicsAdapter;
									var availableDisplays = tempRT_GraphicsAdapter.S.DisplaysManagerInfo.GetAvailableDisplays();
									if (availableDisplays != null)
									{
										for (i = 0; i < availableDisplays.Count; ++i)
										{
											DisplayInfo tempDisplayInfo = new DisplayInfo();
											tempDisplayInfo = availableDisplays[i];
											tempDisplayInfo.AdapterIndex = -1;
											AvailableDisplays.Add(tempDisplayInfo);
										}
										gotDataFromOS = true;
									}
								}
							}

							// Cleared only here and in the invalid-data block; when the display
							// list is borrowed from a cousin these lists stay empty because only
							// the driver path fills them.
							UnconnectedDisplays.Clear();
							AllMappedAndOffConnectedDisplays.Clear();
							if (!gotDataFromOS)
							{
								if (GetDisplayInfo(S.Index, forceDetection, ref numDisplays, ref DisplayINFO3Array))
								{
									bool mvpuOk = false;
									// If any display reports bit 4 in DisplayInfoValue, only
									// displays with that bit are kept; otherwise every display
									// with a valid logical index is kept. Example: three displays,
									// only the second with bit 4, so only the second is listed.
									for (var y = 0; y < numDisplays; ++y)
									{
										if ((DisplayINFO3Array[y].DisplayInfoValue & 4) == 4)
										{
											mvpuOk = true;
											break;
										}
									}

									AvailableDisplays.Clear();
									var displayInfoVal = 0;
									for (i = 0; i < numDisplays; ++i)
									{
										// A logical index of -1 means no usable display and is
										// always dropped.
										var add = (DisplayINFO3Array[i].DisplayID.DisplayLogicalIndex != -1) && (!mvpuOk || (DisplayINFO3Array[i].DisplayInfoValue & 4) == 4);

										if (add)
										{
											var tempDisplayInfo = new DisplayInfo();
											tempDisplayInfo.DisplayIndex = DisplayINFO3Array[i].DisplayID.DisplayLogicalIndex;
											tempDisplayInfo.DisplayType = DisplayINFO3Array[i].DisplayType;
											tempDisplayInfo.DisplayShowType = tempDisplayInfo.DisplayType;
											// On systems with an integrated LCD, an LCD display is
											// shown to the user as CRT while DisplayType keeps the
											// real type.
											if (RT_GraphicsCaste.IntegratedLCD && DisplayType.LCD == tempDisplayInfo.DisplayType)
											{
												tempDisplayInfo.DisplayShowType = DisplayType.CRT;
											}

											// A DFP's shown type is decided in order: MVPU analog
											// support shows it as CRT; else base audio plus HDMI
											// support shows it as CV; otherwise it stays DFP. Each
											// query runs only when its entry point exists and
											// otherwise leaves its value at the initial 0.
											if (DisplayType.DFP == tempDisplayInfo.DisplayType)
											{
												var MVPUAnalogValue = 0;
												if (ADL.ADL.ADL_DFP_MVPUAnalogSupport_Get != null)
												{
													ADL.ADL.ADL_DFP_MVPUAnalogSupport_Get(S.Index, tempDisplayInfo.DisplayIndex, ref MVPUAnalogValue);
												}

												if (MVPUAnalogValue == ADL.ADL.ADL_TRUE)
												{
													tempDisplayInfo.DisplayShowType = DisplayType.CRT;
												}
												else
												{
													var BaseAudioValue = 0;
													if (ADL.ADL.ADL_DFP_BaseAudioSupport_Get != null)
													{
														ADL.ADL.ADL_DFP_BaseAudioSupport_Get(S.Index, tempDisplayInfo.DisplayIndex, ref BaseAudioValue);
													}

													if (BaseAudioValue == ADL.ADL.ADL_TRUE)
													{
														var HDMIValue = 0;
														if (ADL.ADL.ADL_DFP_HDMISupport_Get != null)
														{
															ADL.ADL.ADL_DFP_HDMISupport_Get(S.Index, tempDisplayInfo.DisplayIndex, ref HDMIValue);
														}

														if (HDMIValue == ADL.ADL.ADL_TRUE)
														{
															tempDisplayInfo.DisplayShowType = DisplayType.CV;
														}
													}
												}
											}

											displayInfoVal = DisplayINFO3Array[i].DisplayInfoValue;
											tempDisplayInfo.DisplayStatus = (1 == (displayInfoVal & 1));//ADL_DISPLAY_DISPLAYINFO_DISPLAYCONNECTED
											tempDisplayInfo.DisplayName = DisplayINFO3Array[i].DisplayName;
											// The display's id as the mapping names it (SetDisplayIDList): the Displays Manager finds a display's place by it.
											// Its EDID name is one word, as the mapping's text form (MapInfo.TryParse) takes it.
											tempDisplayInfo.DisplayID.DisplayIndex = tempDisplayInfo.DisplayIndex;
											tempDisplayInfo.DisplayID.EDID = tempDisplayInfo.DisplayName.Replace(" ", string.Empty);
											tempDisplayInfo.DisplayID.BDFInfo = BDFInfo;
											tempDisplayInfo.AdapterIndex = -1;
											tempDisplayInfo.ControllerIndex = -1;
											tempDisplayInfo.DisplayOutputType = DisplayINFO3Array[i].DisplayOutputType;
											tempDisplayInfo.MVPUSupported = (32 == (displayInfoVal & 32));//ADL_DISPLAY_DISPLAYINFO_MVPUSUPPORTED
											// The library reports the displays of this vendor's adapter only.
											tempDisplayInfo.IsLANLETRADisplay = true;

											// Each kept display lands in at most one of two lists:
											// unconnected displays go to UnconnectedDisplays;
											// connected displays with no controller (-1) go to
											// AllMappedAndOffConnectedDisplays. Mapped displays
											// are added to the latter later, from the target list.
											if (tempDisplayInfo.DisplayStatus == false)
											{
												UnconnectedDisplays.Add(DisplayINFO3Array[i].DisplayID.DisplayLogicalIndex);
											}
											else if (DisplayINFO3Array[i].DisplayControllerIndex == -1)
											{
												AllMappedAndOffConnectedDisplays.Add(DisplayINFO3Array[i].DisplayID.DisplayLogicalIndex);
											}

											//split DFP
											var OutputType_Temp = tempDisplayInfo.DisplayOutputType;

											// UpdateDeviceConnectorState may turn output type 4
											// into 5, 6 or 7; it is skipped for unconnected
											// displays, which keep type 4.
											if (OutputType_Temp == 4 && tempDisplayInfo.DisplayStatus == true)
											{
												UpdateDeviceConnectorState(ref tempDisplayInfo);
											}
											AvailableDisplays.Add(tempDisplayInfo);
										}
									}

									// Rebuilt from this pass's targets: a display is listed when
									// it is mapped but also in UnconnectedDisplays.
									MappedAndUnconnectedDisplays.Clear();

									// get all mapping info
									Mapping_Client.EmptyInfo();
									if (PRIRETIASpecific.Value.Value)
									{
										if (Active.Value.Value)
										{
											GetDisplayMapInfo(S.Index, ref numMaps, ref MapInfo1Array, ref numTarget, ref DisplayIDInfo2Array, true);
										}
									}
									// The controller table is reset to this adapter in both slots
									// before targets can name other owners, so stale owners from
									// an earlier pass do not remain.
									var tmp_adpaters = new List<int>();
									tmp_adpaters.Add(S.Index);
									tmp_adpaters.Add(S.Index);

									ControllerDEMAdapterIndexList.SetValue(tmp_adpaters);
									var tmp_displayidinfo = new DisplayIDInfo();
									tmp_displayidinfo.DisplayIndex = -1;

									// Two placeholder entries with DisplayIndex -1 guarantee that
									// DisplayIDList[0] and [1] exist; SetDisplayIDList fills them
									// and many later methods index both slots without checking.
									Mapping_Client.DisplayIDList.Clear();
									Mapping_Client.DisplayIDList.Add(tmp_displayidinfo);
									Mapping_Client.DisplayIDList.Add(tmp_displayidinfo);
									// Set Display1 info
									for (i = 0; i < numTarget; ++i)
									{
										if (DisplayIDInfo2Array[i].DisplayMapIndex != -1)
										{
											if (i == 0)
											{
												SetDisplayIDList(0, DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex, ref Mapping_Client);
												if (UnconnectedDisplays.Contains(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex))
												{
													MappedAndUnconnectedDisplays.Add(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex);
												}
												AllMappedAndOffConnectedDisplays.Add(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex);
												ControllerDEMAdapterIndexList.Value.Value[0] = DisplayIDInfo2Array[i].DisplayID.DisplayLogicalAdapterIndex;

											}
											else if (i == 1)
											{
												SetDisplayIDList(1, DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex, ref Mapping_Client);
												if (UnconnectedDisplays.Contains(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex))
												{
													MappedAndUnconnectedDisplays.Add(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex);
												}
												AllMappedAndOffConnectedDisplays.Add(DisplayIDInfo2Array[i].DisplayID.DisplayLogicalIndex);
												ControllerDEMAdapterIndexList.Value.Value[1] = DisplayIDInfo2Array[i].DisplayID.DisplayLogicalAdapterIndex;
											}
										}
										// GetDisplayManner reads only the first map, with numMaps
										// telling single from extended.
										Mapping_Client.Manner = GetDisplayManner(MapInfo1Array, numMaps);
										Mapping_Current_DoSet(Mapping_Client);

									}
									// With no targets the loop never stores a mapping, so the
									// empty mapping built above is stored here instead.
									if (numTarget == 0)
									{
										Mapping_Current_DoSet(Mapping_Client);
									}
								}
								else
								{
									previousDataNotValid = true;
								}
							}
							// The current mode comes from the first ADL mode entry; it is read
							// whether the display data came from the driver or from a cousin.
							var ADLModeArray = new List<ADLMode>();
							GetADLModeArray(S.Index, ref ADLModeArray);
							if (ADLModeArray.Count > 0)
							{
								ADLMode = ADLModeArray[0];
							}
							// Sorted so the lists have a stable ascending order for later Contains
							// checks and for the UI.
							UnconnectedDisplays.Sort();
							AllMappedAndOffConnectedDisplays.Sort();
						}
						else

						{
							previousDataNotValid = true;
						}
					}
					else // not present
					{
						previousDataNotValid = true;
					}



					// Invalid or missing data wipes the lists and resets the mapping to empty in
					// both Current and Requested, so no stale mapping can be applied; the mode is
					// still read from the driver.
					if (previousDataNotValid)
					{
						AvailableDisplays.Clear();
						UnconnectedDisplays.Clear();
						AllMappedAndOffConnectedDisplays.Clear();
						Mapping_Client.EmptyInfo();
						Mapping_Current_DoSet(Mapping_Client);
						Mapping_Requested_DoClone(Mapping_Client);
						var ADLModeArray = new List<ADLMode>();
						GetADLModeArray(S.Index, ref ADLModeArray);
						if (ADLModeArray.Count > 0)
						{
							ADLMode = ADLModeArray[0];
						}
					}

					// Runs for every non-null-driver refresh: friendly names and controller
					// assignment, published display list, current mode, primary availability, then
					// cross-display data.
					RecheckCurrentDevices();
					S.DisplaysManagerInfo.UpdateAvailableDisplays();
					CopyFromADL(ref Mode_Client, ADLMode);
					Mode_Current_DoSet(Mode_Client);
					var t2 = UsabilityPrimary.Value.Value;
					// Same availability rule as UpdatePrimary: inactive means not available, an
					// active non-primary adapter asks the caste, an active primary keeps its
					// previous value.
					if (Active_Current.Value.Value == true)
					{
						if (!Primary_Current.Value.Value)
						{
							t2.Available = RT_GraphicsCaste.IsSetToPrimaryAvailable(Index);
						}
					}
					else
					{
						t2.Available = false;
					}
					UsabilityPrimary.SetValue(t2);

					//Add for cross display property
					RefreshCrossdisplayInfo(DoNotOverwriteT);
					// Initialize seeds every Requested value from Current and loads possible
					// mappings and modes. Any other action calls CancelDisplaysManagerAdapter
					// (unless DoNotOverwriteT), which sets Requested back to Current, then
					// recalculates possible mappings and modes.
					switch (actionType)
					{
						case Action.Initialize:	// reload all
							S.DisplaysManagerInfo.Mode.Control.Requested = Mode_Current.Value.Value;
							S.DisplaysManagerInfo.Mapping.Control.Requested = Mapping_Current.Value.Value;
							S.DisplaysManagerInfo.Active.Control.Requested = Active_Current.Value.Value;
							S.DisplaysManagerInfo.Primary.Control.Requested = Primary_Current.Value.Value;
							GetAllControllerAllPossibleMappings(false);
							// Cross-display requests are seeded only for an active adapter, and
							// the Client snapshot is refreshed so IsCurrentCrossDisplayInfoChange
							// starts with no difference.
							if (Active_Current.Value.Value)
							{
								S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = XDMode_Current.Value.Value;
								S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested = DisplayAdapterIndex_Current.Value.Value;
								S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested = RenderAdapterIndex_Current.Value.Value;

								// save current value to client
								SaveCurrentCrossDisplayToClient();
							}
							GetAllPossibleModes(false);
							break;
						default:	// refresh or reload
							// Apply passes DoNotOverwriteT true after writing the mapping, so the
							// user's pending requests survive the refresh it triggers.
							if (!DoNotOverwriteT)
							{
								rtnVal = CancelDisplaysManagerAdapter();
							}
							GetAllPossibleDMSettings(false);
							break;
					}
					// The unconnected check and SLS refresh run last so they see the Requested
					// values chosen above.
					RecheckMappingDisplaysManagerAdapter();
					RefreshSLS(DoNotOverwriteT);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return rtnVal;
		}

		/// <summary>
		/// Translates the first map's DisplayMapValue: 2 gives UNAVAILABLE, 4 gives SINGLE or
		/// EXTENDED, 8 CLONE, 32 STRETCH_H, 64 STRETCH_V, 128 PANNING_MODE; any other value stays
		/// UNAVAILABLE.
		/// </summary>
		private Mannerism GetDisplayManner(List<ADLDisplayMap> DMMapArray, int numOfMaps)
		{
			// Read before the try, so an empty list throws here and the exception reaches the
			// caller's handler instead of being logged in this method.
			var adlDisplayMap = DMMapArray[0];
			var manner = Mannerism.UNAVAILABLE;
			try
			{
				switch (adlDisplayMap.DisplayMapValue)
				{
					case 2:
						manner = Mannerism.UNAVAILABLE;
						break;
					case 4:
						// Example: value 4 with numOfMaps 2 gives EXTENDED; with numOfMaps 1 it
						// gives SINGLE.
						if (numOfMaps > 1)
						{
							manner = Mannerism.EXTENDED;
						}
						else
						{
							manner = Mannerism.SINGLE;
						}
						break;
					case 8:
						manner = Mannerism.CLONE;
						break;
					case 32:	// H STRETCH
						manner = Mannerism.STRETCH_H;
						break;
					case 64:	// V STRETCH
						manner = Mannerism.STRETCH_V;
						break;
					case 128:
						manner = Mannerism.PANNING_MODE;
						break;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return manner;
		}

		/// <summary>
		/// Refines output type 4 for a connected display: 5 when DisplayPort support is reported, 6
		/// when base audio and the HDMI connect type are reported (checked second, so 6 wins if
		/// both hold), otherwise 7. Without IDEMDeviceDFP2Settings the type stays 4.
		/// </summary>
		private void UpdateDeviceConnectorState(ref DisplayInfo di_temp)
		{
			if (IDEMDeviceDFP2Settings != null)
			{
				var displayportValue = false;
				if (IDEMDeviceDFP2Settings.GetDFP2DisplayPortSupport(S.Index, di_temp.DisplayIndex, ref displayportValue) == ADL.ADL.ADL_OK)
				{
					if (displayportValue)
					{
						di_temp.DisplayOutputType = 5;
					}
				}
				var hdmiValue = false;
				if (IDEMDeviceDFP2Settings.GetDFP2BaseAudioDeviceSupport(S.Index, di_temp.DisplayIndex, ref hdmiValue) == ADL.ADL.ADL_OK)
				{
					if (hdmiValue)
					{
						var hdmiConnValue = false;
						if (IDEMDeviceDFP2Settings.GetDFP2HDMIConnectType(S.Index, di_temp.DisplayIndex, ref hdmiConnValue) == ADL.ADL.ADL_OK)
						{
							if (hdmiConnValue)
							{
								di_temp.DisplayOutputType = 6;
							}
						}
					}
				}
				if (di_temp.DisplayOutputType != 5 && di_temp.DisplayOutputType != 6)
				{
					di_temp.DisplayOutputType = 7;
				}
			}
		}

		#region Crossdisplay
		/// <summary>
		/// UsabilityCrossDisplay.Supported starts false and becomes true only for an active adapter
		/// whose caps query succeeds and reports ADL_TRUE; the state read then follows. Returns the
		/// caps call's result, or ADL_ERR when the adapter is inactive or the entry point is
		/// missing.
		/// </summary>
		private int RefreshCrossdisplayInfo(bool DoNotOverwriteT)
		{
			int rtnVal = ADL.ADL.ADL_ERR;
			// These counts are passed by reference to the driver and read back as the number of
			// entries to copy from each returned array.
			int newAdapterCount = 8;
			int numOutAdapters = 8;
			int supported = ADL.ADL.ADL_FALSE;
			int retVal = ADL.ADL.ADL_ERR;
			var curRole = ADAPTER_ROLE.NONE;
			var usabilityT = UsabilityCrossDisplay.Value.Value;
			usabilityT.Supported = false;
			if (Active_Current.Value.Value == true)
			{
				var adapterInfoArray = new ADL.XDAdapterInfoArray();
				IntPtr ptrCompatibleAdapters = IntPtr.Zero; //S.Index
				IntPtr ptrIndirectAdapters = IntPtr.Zero;

				if (ADL.ADL.ADL_Adapter_CrossdisplayAdapterRole_Caps != null)
				{
					retVal = ADL.ADL.ADL_Adapter_CrossdisplayAdapterRole_Caps(S.Index, ref supported, ref curRole, ref newAdapterCount, out ptrCompatibleAdapters, ref numOutAdapters, out ptrIndirectAdapters, ref rtnVal);
				}
				else
				{
					retVal = ADL.ADL.ADL_ERR;
				}

				if (retVal == ADL.ADL.ADL_OK)
				{
					// GetCompatibleAdapter
					if (IntPtr.Zero != ptrCompatibleAdapters)
					{
						// The returned pointer is marshalled into XDAdapterInfoArray, and only the
						// first newAdapterCount entries of XDAdapterInfo become the possible
						// display adapter list.
						adapterInfoArray = (ADL.XDAdapterInfoArray)Marshal.PtrToStructure(ptrCompatibleAdapters, adapterInfoArray.GetType());
						var compAdapters = new List<int>();
						for (var i = 0; i < newAdapterCount; ++i)
						{
							compAdapters.Add(adapterInfoArray.XDAdapterInfo[i]);
						}
						PossibleDisplayAdaptersList_Current.SetValue(compAdapters);
					}

					// check secondary adapters
					if (IntPtr.Zero != ptrIndirectAdapters)
					{
						// The same struct is reused for the second array; numOutAdapters entries
						// become the possible render adapter list.
						adapterInfoArray = (ADL.XDAdapterInfoArray)Marshal.PtrToStructure(ptrIndirectAdapters, adapterInfoArray.GetType());
						var indirectAdapters = new List<int>();
						for (var i = 0; i < numOutAdapters; ++i)
						{
							indirectAdapters.Add(adapterInfoArray.XDAdapterInfo[i]);
						}
						PossibleRenderAdaptersList_Current.SetValue(indirectAdapters);
					}

					if (ADL.ADL.ADL_TRUE == supported)
					{
						usabilityT.Supported = true;
						RefreshCrossdisplayStateInfo(DoNotOverwriteT);
					}
				}
				// Both driver buffers are released after use on every active path, whether or not
				// the caps call succeeded.
				ADL.ADL.ADL_Main_Memory_Free(ptrCompatibleAdapters);
				ADL.ADL.ADL_Main_Memory_Free(ptrIndirectAdapters);
			}
			UsabilityCrossDisplay.SetValue(usabilityT);
			return retVal;
		}

		/// <summary>
		/// Reads the live cross-display state and records role, mode and the display/render adapter
		/// pair as both Current and Default. When cross display is not enabled, a default pair is
		/// chosen from the possible lists so the UI has something to show.
		/// </summary>
		private int RefreshCrossdisplayStateInfo(bool DoNotOverwriteT)
		{
			int size1 = 8;
			int size2 = 8;
			int retVal = ADL.ADL.ADL_ERR;
			int numOutAdapters = -1;

			var role = ADAPTER_ROLE.NONE;
			var currentXDMode = CROSSDISPLAY_STATE.NONE;
			var adapterInfoArray = new ADL.XDAdapterInfoArray();

			IntPtr ptrCompatibleAdapters = IntPtr.Zero; //S.Index
			IntPtr ptrIndirectAdapters = IntPtr.Zero;

			if (ADL.ADL.ADL_Adapter_CrossdisplayInfo_Get != null)
			{
				retVal = ADL.ADL.ADL_Adapter_CrossdisplayInfo_Get(S.Index, ref role, ref currentXDMode, ref size1, out ptrCompatibleAdapters, ref size2, out ptrIndirectAdapters, ref numOutAdapters);
				// Reopens the apply gate that SetCrossdisplayState closes, whenever a state read
				// is attempted.
				RT_GraphicsAdapter.CrossDisplayApplyAvailable = true;//every time refresh from driver
			}
			else
			{
				retVal = ADL.ADL.ADL_ERR;
			}

			if (retVal == ADL.ADL.ADL_OK)
			{
				if (CROSSDISPLAY_STATE.ENABLED == currentXDMode)
				{
					// Role DISPLAY: this adapter displays and the first indirect adapter renders;
					// role RENDER: the first compatible adapter displays and this adapter renders.
					// The roles map to PRIMARY and SECONDARY.
					if (ADAPTER_ROLE.DISPLAY == role)
					{
						adapterInfoArray = (ADL.XDAdapterInfoArray)Marshal.PtrToStructure(ptrIndirectAdapters, adapterInfoArray.GetType());
						SetCrossDisplayCurrentProeprties(GetAdapterRuleFromADLRole(role), GetXDModeFromADLXDMode(currentXDMode), S.Index, adapterInfoArray.XDAdapterInfo[0]);
					}
					else if (ADAPTER_ROLE.RENDER == role)
					{
						adapterInfoArray = (ADL.XDAdapterInfoArray)Marshal.PtrToStructure(ptrCompatibleAdapters, adapterInfoArray.GetType());
						SetCrossDisplayCurrentProeprties(GetAdapterRuleFromADLRole(role), GetXDModeFromADLXDMode(currentXDMode), adapterInfoArray.XDAdapterInfo[0], S.Index);
					}
					else	// not enabled
					{
						SetCrossDisplayFeatureAvailableUsability(false);
					}
				}
				else
				{
					// Example: cross display is off, this adapter is 0 and
					// PossibleDisplayAdaptersList_Current is [1], so the stored role is SECONDARY
					// with display adapter 1, render adapter 0 and mode NONE. Only if no display
					// adapter is possible is this adapter made PRIMARY with the first render
					// adapter.
					var displayAdpaters = PossibleDisplayAdaptersList_Current.Value;
					if (displayAdpaters.Value.Count > 0)
					{
						SetCrossDisplayCurrentProeprties(AdapterRule.SECONDARY, XDMode.NONE, PossibleDisplayAdaptersList_Current.Value.Value[0], S.Index);
					}
					else
					{
						var renderAdpaters = PossibleRenderAdaptersList_Current.Value;
						if (renderAdpaters.Value.Count > 0)
						{
							SetCrossDisplayCurrentProeprties(AdapterRule.PRIMARY, XDMode.NONE, S.Index, PossibleRenderAdaptersList_Current.Value.Value[0]);
						}
						else
						{
							SetCrossDisplayFeatureAvailableUsability(false);
						}
					}
				}
			}
			ADL.ADL.ADL_Main_Memory_Free(ptrCompatibleAdapters);
			ADL.ADL.ADL_Main_Memory_Free(ptrIndirectAdapters);
			if (retVal != ADL.ADL.ADL_OK)
			{
				SetCrossDisplayFeatureAvailableUsability(false);
			}
			return retVal;
		}


		/// <summary>
		/// Sends the requested cross-display state to the driver at most once per gate opening. The
		/// lock plus the shared CrossDisplayApplyAvailable flag make the first caller close the
		/// gate; later calls return ADL_OK without calling the driver until the timer or a state
		/// read reopens it.
		/// </summary>
		private int SetCrossdisplayState()
		{
			int rtnVal = ADL.ADL.ADL_ERR;
			lock (myCrossDisplaySetLock)
			{	// atomic section: only perform the function call below if not already running (in another thread)
				if (!NullDriver && RT_GraphicsAdapter.CrossDisplayApplyAvailable)
				{
					RT_GraphicsAdapter.CrossDisplayApplyAvailable = false;
					int retVal = -1;
					CROSSDISPLAY_STATE newMode = GetXDModeFromCCCXDMode(S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested);

					if (ADL.ADL.ADL_Adapter_CrossdisplayInfo_Set != null)
					{
						// Client takes Current before the driver call, so
						// IsCurrentCrossDisplayInfoChange later compares the pre-apply values with
						// whatever the driver then reports.
						SaveCurrentCrossDisplayToClient();
						rtnVal = ADL.ADL.ADL_Adapter_CrossdisplayInfo_Set(S.Index, S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested, S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested, newMode, ref retVal);
						// The timer fires first after 5000 ms and then every 1000 ms until
						// disposed; ChangeCrossDisplayApplyFlag disposes it on its first run, so
						// it acts as a one-shot 5-second reopen of the gate.
						CrossDisplayApplyTimer_ = new Timer(ChangeCrossDisplayApplyFlag);
						CrossDisplayApplyTimer_.Change(5000, 1000);
					}
					// A failed or impossible Set (rtnVal still ADL_ERR when the entry point is
					// missing) rereads the driver state so Current matches reality; success copies
					// Requested into Current and asks the caste to apply later without reverting.
					if (rtnVal != ADL.ADL.ADL_OK)
					{
						// refresh
						RefreshCrossdisplayInfo(true);
					}
					else
					{
						XDMode_Current.SetValue(S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested);
						DisplayAdapterIndex_Current.SetValue(S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested);
						RenderAdapterIndex_Current.SetValue(S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested);
						RT_GraphicsCaste.RequestNoRevertApplyLater();
					}
				}
				else
				{
					rtnVal = ADL.ADL.ADL_OK;
				}
			}
			return rtnVal;
		}

		/// <summary>
		/// Runs on a timer thread and sets the flag without taking the lock; the next
		/// SetCrossdisplayState call can then reach the driver again.
		/// </summary>
		private void ChangeCrossDisplayApplyFlag(object stateInfo)
		{
			RT_GraphicsAdapter.CrossDisplayApplyAvailable = true;
			if (CrossDisplayApplyTimer_ != null)
			{
				CrossDisplayApplyTimer_.Dispose();
			}
		}

		/// <summary>
		/// Only the caps query's supported flag matters; an inactive adapter or a missing entry
		/// point gives false. The returned buffers are released right away.
		/// </summary>
		private bool IsCrossdisplaySupported()
		{
			int numberAdapters = 8;
			int numberIndirectAdapters = 8;
			int supported = ADL.ADL.ADL_FALSE;
			int retVal = ADL.ADL.ADL_ERR;
			var role = ADAPTER_ROLE.NONE;

			if (Active_Current.Value.Value == true)
			{
				IntPtr ptrCompatibleAdapters = IntPtr.Zero; //S.Index
				IntPtr ptrIndirectAdapters = IntPtr.Zero;
				if (ADL.ADL.ADL_Adapter_CrossdisplayAdapterRole_Caps != null)
				{
					ADL.ADL.ADL_Adapter_CrossdisplayAdapterRole_Caps(S.Index, ref supported, ref role, ref numberAdapters, out ptrCompatibleAdapters, ref numberIndirectAdapters, out ptrIndirectAdapters, ref retVal);
				}
				ADL.ADL.ADL_Main_Memory_Free(ptrCompatibleAdapters);
				ADL.ADL.ADL_Main_Memory_Free(ptrIndirectAdapters);
			}
			return supported == ADL.ADL.ADL_TRUE;
		}

		/// <summary>
		/// Returns true when Client and Current differ in display adapter, render adapter or mode,
		/// and then copies Current into Client so the next call reports no change unless the driver
		/// changes again. With no difference, still returns true when the stored Supported flag no
		/// longer matches a fresh caps query.
		/// </summary>
		internal override bool IsCurrentCrossDisplayInfoChange()
		{
			bool returnValue = true;

			// Compare the cross display data between client and current.
			returnValue = S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Client != S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Current ||
								S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Client != S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Current ||
								S.DisplaysManagerInfo.CrossDisplay.XDMode.Client != S.DisplaysManagerInfo.CrossDisplay.XDMode.Current;

			if (returnValue)
			{
				SaveCurrentCrossDisplayToClient();
			}


			if (returnValue == false)
			{
				if (UsabilityCrossDisplay.Value.Value.Supported != IsCrossdisplaySupported())
				{
					returnValue = true;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Set and save selected Cross Display Value
		/// only for GUI mode
		/// </summary>
		/// <param name="newMode">Select mode</param>
		/// <param name="newDisplayAdpaterIndex">display Adapter Index</param>
		/// <param name="newRenderingAdapterIndex">render Adapter Index</param>
		internal override void CrossDisplay_Requested_DoSet(XDMode newMode, int newDisplayAdpaterIndex, int newRenderingAdapterIndex)
		{
			try
			{
				S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested = newRenderingAdapterIndex;
				S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested = newDisplayAdpaterIndex;
				S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = newMode;

				for (int i = 0; i < RT_GraphicsCaste.AdapterList.Count; ++i)
				{
					RT_GraphicsAdapter tempRtGraphicsAdapter = null;
					tempRtGraphicsAdapter = RT_GraphicsCaste.AdapterList[i] as RT_GraphicsAdapter;
					if (i != S.Index && tempRtGraphicsAdapter.S.Active == true && 0 <= S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested && 0 <= S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested)
					{
						tempRtGraphicsAdapter.CrossDisplay_Requested_DoSet_CurrentOnly(newMode);
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}


		/// <summary>
		/// Set and save selected Cross Display Value
		/// only for GUI mode
		/// </summary>
		/// <param name="newMode">Select mode</param>
		internal override void CrossDisplay_Requested_DoSet_CurrentOnly(XDMode newMode)
		{
			try
			{
				// Sets only the mode, marks the adapter dirty and notifies at once, so the other
				// adapters' UIs show the new mode without a separate put.
				S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = newMode;
				HasChanges.Dirty = true;
				RT_GraphicsCaste.ForceChange(1, -1);
				ChangeAndNotify();
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Returns true whenever cross display is visible and active. The first time only, it
		/// records the dismissable flag and adds a LaunchPad task entry keyed by the current
		/// Stopwatch timestamp; later calls find the flag set and write nothing.
		/// </summary>
		internal override bool PrepareLaunchPad()
		{
			bool returnValue = false;

			if ((S.DisplaysManagerInfo.CrossDisplay.VisibleToPRIRETIA) && (S.DisplaysManagerInfo.CrossDisplay.Active))
			{
				string[] ACECastekeyFolders = { "Runtime", SGraphicsCaste.CasteName, "DisplaysManager" };
				string tip_ValueName = "Supported";
				string[] keyFolders = new string[] { "LaunchPad", "Tasks" };
				string info = "DisplaysManager;Launchpad_CrossDisplay;Launchpad_CrossDisplayDescription;True;False;CasteName=Graphics AspectName=DisplaysManager TreeName=CrossDisplay";
				returnValue = true;
				var count = Settings.ReadDismissable(ACECastekeyFolders, tip_ValueName);
				if (count == false)
				{
					Settings.WriteDismissable(ACECastekeyFolders, tip_ValueName, true);
					Settings.WriteSetting(keyFolders, Stopwatch.GetTimestamp().ToString(), info);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Copies Current into Client for all three cross-display values; Client is the snapshot
		/// IsCurrentCrossDisplayInfoChange compares with.
		/// </summary>
		private void SaveCurrentCrossDisplayToClient()
		{
			S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Client = S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Current;
			S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Client = S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Current;
			S.DisplaysManagerInfo.CrossDisplay.XDMode.Client = S.DisplaysManagerInfo.CrossDisplay.XDMode.Current;
		}

		private void DoCancelCrossDisplay()
		{
			// combox, no used now.
			S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested = S.DisplaysManagerInfo.CrossDisplay.XDMode.Current;
			// Sets the requested display and render adapters back to Current together with the
			// mode.
			S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested = S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Current;
			S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested = S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Current;
		}

		/// <summary>
		/// Every driver read also becomes the Default, so a later default action sets cross display
		/// back to the last state read from the driver.
		/// </summary>
		private void SetCrossDisplayCurrentProeprties(AdapterRule role, XDMode crossDisplayMode, int displayAdapterIndex, int renderingAdapterIndex)
		{
			AdapterRule_Current.SetValue(role);
			XDMode_Current.SetValue(crossDisplayMode);
			XDMode_Default.SetValue(XDMode_Current.Value.Value);
			DisplayAdapterIndex_Current.SetValue(displayAdapterIndex);
			DisplayAdapterIndex_Default.SetValue(DisplayAdapterIndex_Current.Value.Value);
			RenderAdapterIndex_Current.SetValue(renderingAdapterIndex);
			RenderAdapterIndex_Default.SetValue(RenderAdapterIndex_Current.Value.Value);
		}

		private void SetCrossDisplayFeatureAvailableUsability(bool available)
		{
			var t = UsabilityCrossDisplay.Value.Value;
		}

		/// <summary>
		/// DISPLAY maps to PRIMARY, RENDER to SECONDARY, MIXED to MIXED, everything else to NONE;
		/// GetAdapterRuleFromCCCRole is the exact inverse.
		/// </summary>
		private AdapterRule GetAdapterRuleFromADLRole(ADAPTER_ROLE ADLRole)
		{
			var returnValue = AdapterRule.NONE;
			switch (ADLRole)
			{
				case ADAPTER_ROLE.DISPLAY:
					returnValue = AdapterRule.PRIMARY;
					break;
				case ADAPTER_ROLE.RENDER:
					returnValue = AdapterRule.SECONDARY;
					break;
				case ADAPTER_ROLE.MIXED:
					returnValue = AdapterRule.MIXED;
					break;
				default:
					returnValue = AdapterRule.NONE;
					break;
			}
			return returnValue;
		}

		/// <summary>
		/// Only ENABLED carries over; every other driver state becomes NONE, and
		/// GetXDModeFromCCCXDMode maps the same way in reverse.
		/// </summary>
		private XDMode GetXDModeFromADLXDMode(CROSSDISPLAY_STATE ADLXDMode)
		{
			var returnValue = XDMode.NONE;
			switch (ADLXDMode)
			{
				case CROSSDISPLAY_STATE.ENABLED:
					returnValue = XDMode.ENABLED;
					break;
				default:
					returnValue = XDMode.NONE;
					break;
			}
			return returnValue;
		}

		private ADAPTER_ROLE GetAdapterRuleFromCCCRole(AdapterRule CCCRole)
		{
			var returnValue = ADAPTER_ROLE.NONE;
			switch (CCCRole)
			{
				case AdapterRule.PRIMARY:
					returnValue = ADAPTER_ROLE.DISPLAY;
					break;
				case AdapterRule.SECONDARY:
					returnValue = ADAPTER_ROLE.RENDER;
					break;
				case AdapterRule.MIXED:
					returnValue = ADAPTER_ROLE.MIXED;
					break;
				default:
					returnValue = ADAPTER_ROLE.NONE;
					break;
			}
			return returnValue;
		}

		private CROSSDISPLAY_STATE GetXDModeFromCCCXDMode(XDMode CCCXDMode)
		{
			var returnValue = CROSSDISPLAY_STATE.NONE;
			switch (CCCXDMode)
			{
				case XDMode.ENABLED:
					returnValue = CROSSDISPLAY_STATE.ENABLED;
					break;
				default:
					returnValue = CROSSDISPLAY_STATE.NONE;
					break;
			}
			return returnValue;
		}
		#endregion

		/// <summary>
		/// Updates only the desktop position of an active adapter. Example: Current at (0,0) while
		/// the driver reports (1920,0): Mode_Client takes Current with the new position, and both
		/// Current and Requested are updated, returning true.
		/// </summary>
		internal override bool RefreshDisplaysManagerAdapterModePosition()
		{
			bool returnValue = false;
			try
			{
				var ADLModeArray = new List<ADLMode>();
				GetADLModeArray(S.Index, ref ADLModeArray);
				if (ADLModeArray.Count > 0)
				{
					var ADLMode = ADLModeArray[0];

					if (Active_Current.Value.Value)
					{
						if ((Mode_Current.Value.Value.XPos != ADLMode.XPos) || (Mode_Current.Value.Value.YPos != ADLMode.YPos))
						{
							Mode_Client = Mode_Current.Value.Value;
							Mode_Client.XPos = ADLMode.XPos;
							Mode_Client.YPos = ADLMode.YPos;
							Mode_Current_DoSet(Mode_Client);
							Mode_Requested_DoSet(Mode_Current.Value.Value, false);
							returnValue = true;
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return returnValue;
		}

		/// <summary>
		/// Compares the driver's first mode with Mode_Client, not Mode_Current, in resolution,
		/// position and colour depth, for active and inactive adapters alike; on any difference
		/// Current and Requested are rebuilt from Current with those five driver values.
		/// </summary>
		internal override bool RefreshDisplaysManagerAdapterMode()
		{
			bool returnValue = false;
			try
			{
				var ADLModeArray = new List<ADLMode>();
				GetADLModeArray(S.Index, ref ADLModeArray);
				if (ADLModeArray.Count > 0)
				{
					var ADLMode = ADLModeArray[0];

					if ((ADLMode.XRes != Mode_Client.XRes) || (ADLMode.YRes != Mode_Client.YRes) || (ADLMode.XPos != Mode_Client.XPos) || (ADLMode.YPos != Mode_Client.YPos) || (ADLMode.ColourDepth != (int)Mode_Client.ColourDepth))
					{
						Mode_Client = Mode_Current.Value.Value;
						Mode_Client.XRes = ADLMode.XRes;
						Mode_Client.YRes = ADLMode.YRes;
						Mode_Client.XPos = ADLMode.XPos;
						Mode_Client.YPos = ADLMode.YPos;
						Mode_Client.ColourDepth = (Bpp)ADLMode.ColourDepth;
						Mode_Current_DoSet(Mode_Client);
						Mode_Requested_DoSet(Mode_Current.Value.Value, false);
						returnValue = true;
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return returnValue;
		}

		#region DisplayManager Functions
		/// <summary>
		/// Requests the Default mode only when the request differs from it under Equals(...,
		/// false); Mode_Client is overwritten in the process.
		/// </summary>
		internal override void DefaultDisplaysManagerAdapter()
		{
			try
			{
				var r = S.DisplaysManagerInfo.Mode.Control.Requested;
				if (!r.Equals(Mode_Default.Value.Value, false))
				{
					Mode_Client.CopyFrom(Mode_Default.Value.Value, false);
					Mode_Requested_DoSet(Mode_Client, false);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Sets every Requested value back to its Current value and returns true if any of them had
		/// to change. The mode is compared again after the mapping is reset.
		/// </summary>
		internal override bool CancelDisplaysManagerAdapter()
		{
			bool rtnVal = false;
			try
			{
				// set mode
				var r = S.DisplaysManagerInfo.Mode.Control.Requested;
				if (!r.Equals(Mode_Current.Value.Value, true))
				{
					Mode_Client = Mode_Current.Value.Value;
					Mode_Requested_DoSet(Mode_Client, false);
					rtnVal = true;
				}
				// For an active PRIRETIA adapter the mapping is reset and counted only when it
				// differs; otherwise it is always reset but never counted as a change.
				if (PRIRETIASpecific.Value.Value && Active_Current.Value.Value)
				{
					var r1 = S.DisplaysManagerInfo.Mapping.Control.Requested;
					if (!r1.Equals(Mapping_Current.Value.Value, true))
					{
						Mapping_Requested_DoClone(Mapping_Current.Value.Value);
						rtnVal = true;
					}
				}
				else
				{
					Mapping_Requested_DoClone(Mapping_Current.Value.Value);
				}
				// set mode
				var r0 = S.DisplaysManagerInfo.Mode.Control.Requested;
				if (!r0.Equals(Mode_Current.Value.Value, true))
				{
					Mode_Client = Mode_Current.Value.Value;
					Mode_Requested_DoSet(Mode_Client, false);
					rtnVal = true;
				}

				// set selected display
				if (S.DisplaysManagerInfo.Active.Control.Requested != Active_Current.Value.Value)
				{
					// Forced, so the notification is sent even when the adapter is not dirty.
					Active_Requested_DoSet(Active_Current.Value.Value, true);
					rtnVal = true;
				}

				// set primary and others...
				if (S.DisplaysManagerInfo.Primary.Control.Requested != Primary_Current.Value.Value)
				{
					Primary_Requested_DoSet(Primary_Current.Value.Value, true);
					rtnVal = true;
				}

				//Add for cross display
				if (S.DisplaysManagerInfo.CrossDisplay.UnApplied())
				{
					CrossDisplay_Requested_DoSet(XDMode_Current.Value.Value, DisplayAdapterIndex_Current.Value.Value, RenderAdapterIndex_Current.Value.Value);
					rtnVal = true;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return rtnVal;
		}
		#endregion

		internal bool ApplyDisplaysManagerAdapter()
		{
			return ApplyDisplaysManagerAdapter(false);
		}

		/// <summary>
		/// Writes the requested SLS, mapping, mode and cross-display state to the driver and
		/// returns true when anything was sent or is pending. preApplyRefresh true means the caller
		/// already refreshed, so the mode list is not reread before the mapping is sent.
		/// </summary>
		internal bool ApplyDisplaysManagerAdapter(bool preApplyRefresh)
		{
			// The SLS result seeds rtnVal, so an SLS change alone makes the apply report true.
			bool rtnVal = ApplySLS();
			try
			{
				var i = 0;
				// The full mapping path runs only for an active PRIRETIA adapter; any other
				// present adapter can only change its mode.
				if (PRIRETIASpecific.Value.Value && Active_Current.Value.Value)
				{
					var onlyChangeMode = 0;
					var otherAdapter = false;
					var noExtended = false;
					var otherAdapterIndex = -1;
					// Mapping check

					if (Mannerism.UNAVAILABLE == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
					{
						rtnVal = true;
					}
					else if (Mannerism.EXTENDED == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner && Mannerism.EXTENDED != Mapping_Current.Value.Value.Manner)
					{
						rtnVal = true;
					}
					else
					{
						if (!S.DisplaysManagerInfo.Mapping.Control.Requested.Equals(Mapping_Current.Value.Value, false))
						{
							// If any requested display is unconnected, nothing is sent and true is
							// returned, so a mapping onto an unplugged display is never written.
							var unconnectedDevice = false;
							for (i = 0; i < S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count; ++i)
							{
								if (UnconnectedDisplays.Contains(S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[i].DisplayIndex))
								{
									unconnectedDevice = true;
									break;
								}
							}

							// For EXTENDED, otherAdapterIndex is the owner of the other controller
							// slot, used after the refresh to refresh that adapter; every other
							// manner sets noExtended so a switch into extended can activate the
							// partner.
							if (Mannerism.EXTENDED == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
							{
								otherAdapter = true;
								if (S.Index == ControllerDEMAdapterIndexList.Value.Value[0])
								{
									otherAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
								}
								else if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
								{
									otherAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
								}
							}
							else
							{
								noExtended = true;
							}

							if (!unconnectedDevice)
							{
								if (!preApplyRefresh)
								{
									GetAllPossibleModes(false);
								}

								//need to set the invalid modes which are not in mode list to the best mode.
								if (Utilities.OSType.OS_TYPE_VISTA > RT_GraphicsCaste.OSVersion)
								{
									if (!ValidateModeInList(S.DisplaysManagerInfo.Mode.Control.Requested, false, false))
									{
										CheckValidMannerMode();
									}
									ForceCloneIfCurrentMannerStretch();
								}

								// numDisplays is updated by GetDisplayMap and passed as the map
								// count; numTarget counts targets. A mapping with only display 2
								// puts it in slot 0, so the arrays are always filled from index 0.
								var numTarget = 0;
								var numDisplays = 1;
								var MapInfo1Array = new ADLDisplayMap[2];
								var DisplayIDInfo2Array = new ADLDisplayTarget[2];
								// Display 1
								if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
								{
									numTarget = 1;
									MapInfo1Array[0] = GetDisplayMap(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ref numDisplays);
									if (S.Index == ControllerDEMAdapterIndexList.Value.Value[0])
									{
										// The map index is the owning adapter's OSAdapterIndex
										// minus one. Example: a controller owned by an adapter
										// with OSAdapterIndex 2 gets map index 1.
										MapInfo1Array[0].DisplayMapIndex = S.OSAdapterIndex - 1;
									}
									else
									{
										var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[0]] as RT_GraphicsAdapter;
										MapInfo1Array[0].DisplayMapIndex = adapter.S.OSAdapterIndex - 1;
									}

									DisplayIDInfo2Array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
									DisplayIDInfo2Array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
									DisplayIDInfo2Array[0].DisplayMapIndex = MapInfo1Array[0].DisplayMapIndex;
									MapInfo1Array[0].ADLMode = GetModeInfo(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ControllerDEMAdapterIndexList.Value.Value[0], ref onlyChangeMode);
								}

								// Display 2
								if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
								{
									if (-1 == S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
									{
										numTarget = 1;
										MapInfo1Array[0] = GetDisplayMap(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ref numDisplays);
										if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
										{
											MapInfo1Array[0].DisplayMapIndex = S.OSAdapterIndex - 1;
										}
										else
										{
											var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[1]] as RT_GraphicsAdapter;
											MapInfo1Array[0].DisplayMapIndex = adapter.S.OSAdapterIndex - 1;
										}

										DisplayIDInfo2Array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
										DisplayIDInfo2Array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
										DisplayIDInfo2Array[0].DisplayMapIndex = MapInfo1Array[0].DisplayMapIndex;
										MapInfo1Array[0].ADLMode = GetModeInfo(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ControllerDEMAdapterIndexList.Value.Value[1], ref onlyChangeMode);
									}
									else
									{
										numTarget = 2;
										MapInfo1Array[1] = GetDisplayMap(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ref numDisplays);
										if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
										{
											MapInfo1Array[1].DisplayMapIndex = S.OSAdapterIndex - 1;
										}
										else
										{
											var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[1]] as RT_GraphicsAdapter;
											MapInfo1Array[1].DisplayMapIndex = adapter.S.OSAdapterIndex - 1;
										}

										DisplayIDInfo2Array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
										DisplayIDInfo2Array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
										DisplayIDInfo2Array[1].DisplayMapIndex = MapInfo1Array[1].DisplayMapIndex;
										MapInfo1Array[1].ADLMode = GetModeInfo(S.DisplaysManagerInfo.Mapping.Control.Requested.Manner, ControllerDEMAdapterIndexList.Value.Value[1], ref onlyChangeMode);
									}
								}

								SetDisplayMapInfo(S.Index, numDisplays, MapInfo1Array, numTarget, DisplayIDInfo2Array);
								// Refreshes without forced detection and with DoNotOverwriteT, so
								// the mode and cross-display requests still pending are not rolled
								// back before they are applied below.
								RefreshDisplaysManagerAdapter(false, true);
								// if preferred mode is used, choose the first mode in list with requested orientation
								// (the list the refresh read of the displays now mapped: the card lists their modes)
								if (UsePreferMode)
								{
									// Takes the first mode the refresh listed for the newly mapped
									// displays, keeping the requested orientation; an empty
									// ModeList throws here and the handler skips the mode and
									// cross-display steps.
									ModeInfo bestModeInfo = ModeList[0];
									bestModeInfo.Orientation = S.DisplaysManagerInfo.Mode.Control.Requested.Orientation;
									Mode_Requested_DoSet(bestModeInfo, false);
								}

								rtnVal = true;
							}
							else
							{
								rtnVal = true;
							}
						}
						else
						{
							// check if maninifold mode...
							var r = S.DisplaysManagerInfo.Mapping.Control.Requested;
							// Equal under the loose comparison but different under the strict one:
							// no driver call, but the apply still reports true so the refresh
							// below runs.
							if (!r.Equals(Mapping_Current.Value.Value, true))
							{
								rtnVal = true;
							}
						}
					}


					// set mode after mapping
					if (!Mode_Current.Value.Value.Equals(S.DisplaysManagerInfo.Mode.Control.Requested, true))
					{
						var tempMode = new ADLMode();
						CopyToADL(S.DisplaysManagerInfo.Mode.Control.Requested, ref tempMode, S.Index);
						// ignore call ADL_Display_DisplayMapConfig_Set if changing mode postion.
						if (UsabilityGDIRotation.Value.Value.VisibleToAnyone || !Mode_Current.Value.Value.Equals(S.DisplaysManagerInfo.Mode.Control.Requested, false) || ((Mode_Current.Value.Value.XPos != S.DisplaysManagerInfo.Mode.Control.Requested.XPos) || (Mode_Current.Value.Value.YPos != S.DisplaysManagerInfo.Mode.Control.Requested.YPos)))
						{
							SetADLMode(S.Index, tempMode);
						}
						rtnVal = true;
					}

					if (rtnVal)
					{
						// After any change the adapter is refreshed with forced detection. Leaving
						// extended deactivates the former partner; entering extended activates the
						// adapter that owns the other controller; a mode-only change refreshes the
						// partner.
						RefreshDisplaysManagerAdapter(true, false);

						// Refresh other device for extended desktop mode
						if (otherAdapter && Mannerism.EXTENDED != Mapping_Current.Value.Value.Manner)
						{
							((RT_GraphicsCaste_2)RT_GraphicsCaste).Deactivate(otherAdapterIndex);
							RT_GraphicsCaste.RefreshDisplaysManagerAdapter(otherAdapterIndex, true, false);
						}
						else if (noExtended && Mannerism.EXTENDED == Mapping_Current.Value.Value.Manner)
						{
							if (S.Index == ControllerDEMAdapterIndexList.Value.Value[0])
							{
								var flag = false;
								((RT_GraphicsCaste_2)RT_GraphicsCaste).Activate(ControllerDEMAdapterIndexList.Value.Value[1], ref flag);
								RT_GraphicsCaste.RefreshDisplaysManagerAdapter(ControllerDEMAdapterIndexList.Value.Value[1], true, false);
							}
							else if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
							{
								var flag = false;
								((RT_GraphicsCaste_2)RT_GraphicsCaste).Activate(ControllerDEMAdapterIndexList.Value.Value[0], ref flag);
								RT_GraphicsCaste.RefreshDisplaysManagerAdapter(ControllerDEMAdapterIndexList.Value.Value[0], true, false);
							}
						}
						//check if need to refresh the other device for modeinfo
						else if (1 == onlyChangeMode)
						{

							if (S.Index == ControllerDEMAdapterIndexList.Value.Value[0])
							{
								var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[1]] as RT_GraphicsAdapter;
								// A refresh with DoNotOverwriteT false can set Requested back to
								// Current through CancelDisplaysManagerAdapter, so the partner's
								// requested mode is saved and put back around the refresh.
								var getMode = adapter.S.DisplaysManagerInfo.Mode.Control.Requested;
								RT_GraphicsCaste.RefreshDisplaysManagerAdapter(ControllerDEMAdapterIndexList.Value.Value[1], true, false);
								adapter.S.DisplaysManagerInfo.Mode.Control.Requested = getMode;

							}
							else if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
							{
								var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[0]] as RT_GraphicsAdapter;
								var getMode = adapter.S.DisplaysManagerInfo.Mode.Control.Requested;
								RT_GraphicsCaste.RefreshDisplaysManagerAdapter(ControllerDEMAdapterIndexList.Value.Value[0], true, false);
								adapter.S.DisplaysManagerInfo.Mode.Control.Requested = getMode;
							}
						}
					}

					// Handle cross display apply action
					if (!S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested.Equals(XDMode_Current.Value.Value))
					{
						rtnVal = true;
						SetCrossdisplayState();
					}
				}
				else
				{
					if (Present.Value.Value)
					{
						if (!Mode_Current.Value.Value.Equals(S.DisplaysManagerInfo.Mode.Control.Requested, true))
						{
							if (Active_Current.Value.Value)
							{
								var tempMode = new ADLMode();
								CopyToADL(S.DisplaysManagerInfo.Mode.Control.Requested, ref tempMode, S.Index);
								SetADLMode(S.Index, tempMode);
								RefreshDisplaysManagerAdapter(true, false);
								rtnVal = true;
							}
							else
							{
								// An inactive but present adapter cannot take a mode, so Current
								// simply follows Requested. If that write turns HasUpdated dirty
								// when it was clean before, the flag is cleared again so the sync
								// is not reported as an update.
								var tempHasUpdated = HasUpdated.Dirty;
								// if adapter is in headless mode, keep the current mode in sync with the requested one
								Mode_Current.SetValue(S.DisplaysManagerInfo.Mode.Control.Requested);
								if (!tempHasUpdated && HasUpdated.Dirty)
								{
									HasUpdated.Dirty = false;
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return rtnVal;
		}

		#region AllPossibleMode Info
		internal override void GetAllPossibleMappings(bool ValidateTemp)
		{
			// The swap-device state depends on the possible mappings just recalculated, so it is
			// updated straight after them.
			GetAllControllerAllPossibleMappings(ValidateTemp);
			UpdateSwapDeviceStatus(true);
		}


		/// <summary>
		/// Check if SwapDevice is supported and update Usability
		/// </summary>
		internal void UpdateSwapDeviceStatus(bool refreshOthersOnExtended)
		{
			// Starts as this adapter, so every manner except EXTENDED treats the adapter as its
			// own pair and always calculates its own swap state.
			var otherAdapterIndex = S.Index;
			// When the display adapter is inactive and still in clone mode, swapping displays was allowed,
			// so the UI must grey-out Swapping Displays if the display is set to clone manner mode.
			if (Present.Value.Value == true)
			{
				try
				{
					//Get the other adapter
					var otherRT_GraphicAdapter_2 = (RT_GraphicsAdapter_2)null;
					// Panning mode never allows swapping; both swap values are switched off and
					// the partner is not touched.
					if (Mannerism.PANNING_MODE == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
					{
						var usabilityT = UsabilitySwapDevice.Value.Value;
						usabilityT.Supported = false;
						UsabilitySwapDevice.SetValue(usabilityT);
						UsabilitySwapDeviceMaintainOrder.SetValue(usabilityT);
					}
					else
					{
						if (Mannerism.EXTENDED == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
						{
							// The partner is whichever controller slot names another adapter; it
							// is used only when its index is inside AdapterList.
							if (S.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] != S.Index)
							{
								otherAdapterIndex = S.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
							}
							else if (S.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1] != S.Index)
							{
								otherAdapterIndex = S.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
							}

							if (S.Index != otherAdapterIndex && otherAdapterIndex < RT_GraphicsCaste.AdapterList.Count)
							{
								otherRT_GraphicAdapter_2 = RT_GraphicsCaste.AdapterList[otherAdapterIndex] as RT_GraphicsAdapter_2;
							}

						}

						//Get the current adapter
						//Not to update swapdevice for another Adapter
						if (S.Index <= otherAdapterIndex)
						{
							var usabilityT = UsabilitySwapDevice.Value.Value;
							// Supported starts true and only the PRIRETIA active checks below can
							// turn it off, so other adapters always allow swapping.
							usabilityT.Supported = true;
							if (PRIRETIASpecific.Value.Value)
							{
								if (Active_Current.Value.Value)
								{
									// Swapping needs two controllers and a display mapped on each;
									// one controller or a single mapped display switches it off.
									if (ControllerCount.Value.Value < 2)
									{
										usabilityT.Supported = false;
									}
									else
									{
										if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
										{
											if (-1 == S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
											{
												usabilityT.Supported = false;
											}
											else
											{
												var myAllPossibleMapping = new List<int>();
												var otherAllPossibleMapping = new List<int>();
												// The swap is possible only if display 0 can be
												// placed on controller 1 while display 1 is mapped;
												// an empty list from the driver makes the indexing
												// throw and the handler keeps the earlier usability.
												GetControllerAllPossibleMapping(0, 1, S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, myAllPossibleMapping);
												GetControllerAllPossibleMapping(1, 0, S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, otherAllPossibleMapping);
												if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex && -1 != otherAllPossibleMapping[0])
												{
													if (!ValidateMappingInList(S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, otherAllPossibleMapping))
													{
														usabilityT.Supported = false;
														myAllPossibleMapping.Clear();
														myAllPossibleMapping = null;
														otherAllPossibleMapping.Clear();
														otherAllPossibleMapping = null;
													}

												}
												else
												{
													usabilityT.Supported = false;
												}
												if (myAllPossibleMapping != null)
													myAllPossibleMapping = null;
												if (otherAllPossibleMapping != null)
													otherAllPossibleMapping = null;
											}
										}
										else
										{
											usabilityT.Supported = false;
										}
									}

									if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
									{
										// Display 0 must also be in controller 0's list with
										// nothing mapped on controller 1.
										var myAllPossibleMapping = new List<int>();
										GetControllerAllPossibleMapping(0, 1, -1, myAllPossibleMapping);
										if (!ValidateMappingInList(S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, myAllPossibleMapping))
										{
											usabilityT.Supported = false;
										}
										myAllPossibleMapping.Clear();
										myAllPossibleMapping = null;
									}
								}
							}

							UsabilitySwapDevice.SetValue(usabilityT);
							UsabilitySwapDeviceMaintainOrder.SetValue(usabilityT);
							//if the modes of both adapters cannot be used on each other, maintain order should be disabled on Extended mode
							if (otherAdapterIndex != S.Index)
							{
								// Maintain-order swapping also needs each adapter's requested mode
								// to be valid on the other; either failing turns only that value
								// off, and both values are copied to the partner.
								if (!ValidateModeInList(otherRT_GraphicAdapter_2.S.DisplaysManagerInfo.Mode.Control.Requested) || !otherRT_GraphicAdapter_2.ValidateModeInList(S.DisplaysManagerInfo.Mode.Control.Requested))
								{
									usabilityT.Supported = false;
									UsabilitySwapDeviceMaintainOrder.SetValue(usabilityT);
								}
								otherRT_GraphicAdapter_2.UsabilitySwapDevice.SetValue(UsabilitySwapDevice.Value.Value);
								otherRT_GraphicAdapter_2.UsabilitySwapDeviceMaintainOrder.SetValue(UsabilitySwapDeviceMaintainOrder.Value.Value);
							}

						}
						//Refresh other Adapter for extended desktop
						else if (refreshOthersOnExtended)
						{
							otherRT_GraphicAdapter_2.UpdateSwapDeviceStatus(false);
						}
					}
				}
				catch (Exception e)
				{
					LogMessages.Exception(e);
				}
			}
		}
		#endregion


		/// <summary>
		/// Get all possible mappings of both controllers
		/// </summary>
		/// <param name="ValidateTemp">replace the requested mapping if it is not possible</param>
		internal override void GetAllControllerAllPossibleMappings(bool ValidateTemp)
		{
			try
			{
				if (Present.Value.Value)
				{
					var device01Mapping = new List<int>();

					for (int i = 0; i < ControllerPossibleMappingListList.Count; ++i)
					{
						ControllerPossibleMappingListList[i].Clear();
					}
					ControllerPossibleMappingListList.Clear();
					//Get Controller0 all possible mapping list
					GetControllerAllPossibleMapping(0, 1, S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count>1?S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex:-1, device01Mapping);
					ControllerPossibleMappingListList.Add(device01Mapping);
					if (ValidateTemp)
					{
						if (device01Mapping.Count != 0)
						{
							if (0 <= S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count)
							{
								// Example with ValidateTemp: requested display 3 on controller 0
								// while controller 0 can take [1, 2]. The request becomes display
								// 1 on controller 0, controller 1 unchanged, and goes through
								// Mapping_Requested_DoSet.
								if (!ValidateMappingInList(S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex, device01Mapping))
								{
									Mapping_Client.CloneInfo(S.DisplaysManagerInfo.Mapping.Control.Requested);
									var controller1_DI = Mapping_Client.DisplayIDList[1].DisplayIndex;
									SetDisplayIDList(0, device01Mapping[0], ref Mapping_Client);
									SetDisplayIDList(1, controller1_DI, ref Mapping_Client);
									Mapping_Requested_DoSet(Mapping_Client);
								}
							}
						}
					}
					//Get Controller1 all possible mapping list
					var device10Mapping = new List<int>();
					GetControllerAllPossibleMapping(1, 0, S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count>0?S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex:-1, device10Mapping);
					ControllerPossibleMappingListList.Add(device10Mapping);
					if (ValidateTemp)
					{
						if (device10Mapping.Count != 0)
						{
							if (1 <= S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Count)
							{
								if (!ValidateMappingInList(S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex, device10Mapping))
								{
									Mapping_Client.CloneInfo(S.DisplaysManagerInfo.Mapping.Control.Requested);
									SetDisplayIDList(0, Mapping_Client.DisplayIDList[0].DisplayIndex, ref Mapping_Client);
									SetDisplayIDList(1, device10Mapping[0], ref Mapping_Client);
									Mapping_Requested_DoSet(Mapping_Client);
								}
							}
						}
					}
					// Both the shared info and the caste are updated so the UI and the other
					// adapters see the new lists.
					S.DisplaysManagerInfo.UpdatePossibleControllerMappingList();
					RT_GraphicsCaste.UpdatePossibleMappings(this);
				}

			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Skipped entirely while DelayLoadingTimer is set, leaving ModeList untouched. An inactive
		/// adapter ends with an empty list, which is still published to the shared info.
		/// </summary>
		internal override void GetAllPossibleModes(bool validateTemp)
		{
			try
			{
				if (DelayLoadingTimer == null)
				{
					ModeList.Clear();
					if (Active_Current.Value.Value)
					{

						// Non-PRIRETIA adapters use the OS mode list with DefaultMode as default.
						// PRIRETIA adapters use the manner-specific list, fall back to the OS list
						// when it is empty, and take its first entry at DEFAULT_ORIENTATION as
						// default.
						if (!PRIRETIASpecific.Value.Value)
						{
							GetOSAllPossibleModes(ModeList);
							Mode_Default_DoSet(DefaultMode);
						}
						else
						{
							GetPRIRETIAAllPossibleModes(ModeList);
							if (ModeList.Count == 0)
							{
								GetOSAllPossibleModes(ModeList);
								Mode_Default_DoSet(DefaultMode);
							}
							else
							{
								var tempMode = ModeList[0];
								tempMode.Orientation = DEFAULT_ORIENTATION;
								Mode_Default_DoSet(tempMode);
							}
						}
					}
					S.DisplaysManagerInfo.UpdateModeList();
					if (Active_Current.Value.Value)
					{
						// validateTemp checks the requested mode against the new list and, if it
						// is missing, replaces it with the closest same-size mode or the default.
						if (validateTemp)
						{
							ValidateModeInList(S.DisplaysManagerInfo.Mode.Control.Requested, true, true);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Mappings come before modes because the PRIRETIA mode list depends on the requested
		/// mapping, which mapping validation may change.
		/// </summary>
		internal override void GetAllPossibleDMSettings(bool validateTemp)
		{
			GetAllPossibleMappings(validateTemp);
			GetAllPossibleModes(validateTemp);
		}

		/// <summary>
		/// Get Mapping Table for target controller
		/// </summary>
		/// <param name="targetControllerIndex">controller index</param>
		/// <param name="currentControllerIndex">current controller index</param>
		/// <param name="mappedController">Device Index</param>
		/// <param name="mappingList">receives the possible display indices</param>
		internal override void GetControllerAllPossibleMapping(int targetControllerIndex, int currentControllerIndex, int mappedController, List<int> mappingList)
		{
			var FuncptrPossibleMapping = IntPtr.Zero;
			var ptrPossibleMapping = IntPtr.Zero;
			try
			{
				mappingList.Clear();

				if (Mannerism.PANNING_MODE != S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
				{
					// if no mapping return, all modes		
					var DisplayPossibleInfo = new ADLPossibleMapping();

					DisplayPossibleInfo.DisplayControllerIndex = currentControllerIndex;		// controller index
					DisplayPossibleInfo.DisplayIndex = mappedController;	// display index
					// A mappedController of -1 means nothing is fixed, so the input count is 0 and
					// the driver does not read the input struct.
					var iInput = mappedController == -1 ? 0 : 1;
					var numOfElements = 0;
					var structSize = Marshal.SizeOf(DisplayPossibleInfo);
					// Input
					ptrPossibleMapping = Marshal.AllocCoTaskMem(structSize);
					Marshal.StructureToPtr(DisplayPossibleInfo, ptrPossibleMapping, false);
					var FuncptrPossibleMapping1 = new List<ADLPossibleMapping>();
					if (ADL.ADL.ADL_Display_PossibleMapping_Get != null && ADL.ADL.ADL_Display_PossibleMapping_Get(S.Index, iInput, ptrPossibleMapping, targetControllerIndex, ref numOfElements, out FuncptrPossibleMapping) == ADL.ADL.ADL_OK)
					{
						//Output
						ADLPossibleMapping DisplayPossMappingInfo = new ADLPossibleMapping();
						for (var i = 0; i < numOfElements; ++i)
						{
							// Entries are read one after another at a stride of the struct size;
							// ToInt64 keeps the address arithmetic correct on 64-bit processes.
							DisplayPossMappingInfo = (ADLPossibleMapping)Marshal.PtrToStructure(new IntPtr(FuncptrPossibleMapping.ToInt64() + i * Marshal.SizeOf(DisplayPossMappingInfo)), DisplayPossMappingInfo.GetType());
							FuncptrPossibleMapping1.Add(DisplayPossMappingInfo);
						}

						var posDispIndex = new List<int>();
						// save display index
						for (var i = 0; i < numOfElements; ++i)
						{
							posDispIndex.Add(FuncptrPossibleMapping1[i].DisplayIndex);
							mappingList.Add(posDispIndex[i]);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			finally
			{
				ADL.ADL.ADL_Main_Memory_Free(FuncptrPossibleMapping);
				if (IntPtr.Zero != ptrPossibleMapping)
				{
					Marshal.FreeCoTaskMem(ptrPossibleMapping);
				}
			}
		}
		/// <summary>
		/// Always returns true; the driver key is flushed only for an active PRIRETIA adapter.
		/// </summary>
		internal override bool FlushDriverRegistry()
		{
			bool rtnVal = false;
			if (PRIRETIASpecific.Value.Value && Active_Current.Value.Value)
			{
				IDEMDriverSettings.FlushDALKey(S.Index);
				rtnVal = true;
			}
			else
			{
				rtnVal = true;
			}
			return rtnVal;
		}

		#region check
		/// <summary>
		/// Returns whether modeInfo is in ModeList, with ModeFlag cleared on both sides so it does
		/// not affect the comparison. The result says only whether the mode was listed, not whether
		/// a replacement was requested.
		/// </summary>
		internal override bool ValidateModeInList(ModeInfo modeInfo, bool replaceTNotFound, bool useBestMatch)
		{
			var modeInList = false;
			try
			{
				ModeInfo SL1, TCOK1;
				SL1 = new ModeInfo();
				TCOK1 = new ModeInfo();
				var findMatchSize = false;
				var findMatchRatio = false;
				ModeInfo vMode = modeInfo;
				vMode.ModeFlag = 0;
				// While delayed loading is pending the list may still be empty, so it is loaded
				// here on demand.
				if (ModeList.Count == 0 && DelayLoadingTimer != null)
				{
					GetModeList();
				}
				for (int i = 0; i < ModeList.Count; i++)
				{
					var tempMode = ModeList[i];
					tempMode.ModeFlag = 0;
					if (vMode.Equals(tempMode, false))
					{
						modeInList = true;
						break;
					}
					else
					{
						// Same-size candidates count only at DEFAULT_ORIENTATION. SL1 keeps the
						// last such mode; TCOK1 keeps the last one that also meets MIN_COLOURDEPTH
						// and MIN_REFRESHRATE, so later list entries win.
						if (vMode.XRes == tempMode.XRes && vMode.YRes == tempMode.YRes && DEFAULT_ORIENTATION == tempMode.Orientation)
						{
							if (!findMatchSize)
							{
								findMatchSize = true;
							}
							SL1.CopyFrom(tempMode, false);
							if (MIN_COLOURDEPTH <= (int)tempMode.ColourDepth && MIN_REFRESHRATE <= tempMode.RefreshRate)
							{
								if (!findMatchRatio)
								{
									findMatchRatio = true;
								}
								TCOK1.CopyFrom(tempMode, false);
							}
						}
					}
				}
				if (!modeInList)
				{
					if (replaceTNotFound)
					{
						// if requested size isn't in list use default, else use the closest mode of the same size
						if (!useBestMatch || !findMatchSize)
						{
							DefaultDisplaysManagerAdapter();
						}
						else if (!findMatchRatio)
						{
							Mode_Client.CopyFrom(SL1, false);
							Mode_Requested_DoSet(Mode_Client, false);
							HasChanges.Dirty = true;
							ChangeAndNotify();
						}
						else
						{
							Mode_Client.CopyFrom(TCOK1, false);
							Mode_Requested_DoSet(Mode_Client, false);
							HasChanges.Dirty = true;
							ChangeAndNotify();
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return modeInList;
		}
		#endregion

		#region Tools
		/// <summary>
		/// Works out which resolution the requested mode should have after a stretch change and
		/// asks CheckBestMatchMode for it; returns that method's result.
		/// </summary>
		internal bool CheckValidMannerMode()
		{
			bool found = false;
			try
			{
				bool checkMapping = true;
				bool bCurrentMappingStretchH = false;
				bool bCurrentMappingStretchV = false;
				bool bRequestedMappingStretchH = false;
				bool bRequestedMappingStretchV = false;
				if (Mannerism.STRETCH_H == Mapping_Current.Value.Value.Manner)
				{
					bCurrentMappingStretchH = true;
				}
				if (Mannerism.STRETCH_V == Mapping_Current.Value.Value.Manner)
				{
					bCurrentMappingStretchV = true;
				}
				if (Mannerism.STRETCH_H == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
				{
					bRequestedMappingStretchH = true;
				}
				if (Mannerism.STRETCH_V == S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
				{
					bRequestedMappingStretchV = true;
				}
				if (checkMapping == true)
				{
					bool chooseDefaultMode = false;
					var nMapping = false;
					// Leaving STRETCH_H halves the width, entering STRETCH_H doubles it, and
					// STRETCH_V does the same with the height; a switch between the two stretches
					// does both. Example: current STRETCH_H, requested CLONE, requested 2560x1024,
					// checked size 1280x1024.
					if (bCurrentMappingStretchH && bRequestedMappingStretchV != false)
					{
						{
							found = CheckBestMatchMode(S.DisplaysManagerInfo.Mode.Control.Requested.XRes / 2, S.DisplaysManagerInfo.Mode.Control.Requested.YRes * 2, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else if (bCurrentMappingStretchH && !bRequestedMappingStretchV && !bRequestedMappingStretchH)
					{
						{
							found = CheckBestMatchMode((S.DisplaysManagerInfo.Mode.Control.Requested.XRes / 2), S.DisplaysManagerInfo.Mode.Control.Requested.YRes, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else if (bCurrentMappingStretchV && bRequestedMappingStretchH != false)
					{
						{
							found = CheckBestMatchMode((S.DisplaysManagerInfo.Mode.Control.Requested.XRes * 2), S.DisplaysManagerInfo.Mode.Control.Requested.YRes / 2, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else if (bCurrentMappingStretchV && !bRequestedMappingStretchH && !bRequestedMappingStretchV)
					{
						{
							found = CheckBestMatchMode(S.DisplaysManagerInfo.Mode.Control.Requested.XRes, S.DisplaysManagerInfo.Mode.Control.Requested.YRes / 2, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else if (!bCurrentMappingStretchH && !bCurrentMappingStretchV && bRequestedMappingStretchH != false)
					{
						{
							found = CheckBestMatchMode((S.DisplaysManagerInfo.Mode.Control.Requested.XRes * 2), S.DisplaysManagerInfo.Mode.Control.Requested.YRes, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else if (!bCurrentMappingStretchH && !bCurrentMappingStretchV && bRequestedMappingStretchV != false)
					{
						{
							found = CheckBestMatchMode(S.DisplaysManagerInfo.Mode.Control.Requested.XRes, S.DisplaysManagerInfo.Mode.Control.Requested.YRes * 2, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}
					else  // Default
					{
						chooseDefaultMode = true;
						found = CheckBestMatchMode(S.DisplaysManagerInfo.Mode.Control.Requested.XRes, S.DisplaysManagerInfo.Mode.Control.Requested.YRes, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
					}

					if (!chooseDefaultMode)
					{
						// When the adjusted size was not found (CheckBestMatchMode reported it),
						// the size of the last mode in ModeList is tried next; for the
						// unchanged-size case the first result stands.
						if (nMapping)
						{
							var modeIndex = ModeList.Count - 1;
							var tempMode = ModeList[modeIndex];
							found = CheckBestMatchMode(tempMode.XRes, tempMode.YRes, S.DisplaysManagerInfo.Mode.Control.Requested.Orientation, ref nMapping);
						}
					}

				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return found;
		}

		/// <summary>
		/// The flag is cleared only after RequestModeSwitchNow returns, so an exception from it
		/// leaves the switch pending for the next call.
		/// </summary>
		internal override bool ProcessModeSwitchLater()
		{
			bool returnValue = false;
			try
			{
				if (ModeSwitchLater)
				{
					returnValue = RequestModeSwitchNow();
					ModeSwitchLater = false;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return returnValue;
		}

		/// <summary>
		/// VeryLargeDesktopMode is always written, and is true only for an active PRIRETIA adapter
		/// that has the VeryLargeDesktop aspect and whose driver reports the current mode as such;
		/// an exception writes false.
		/// </summary>
		internal bool UpdateCurrentModeVeryLargeDesktopMode()
		{
			bool returnValue = false;
			try
			{
				if (PRIRETIASpecific.Value.Value)
				{
					if (Active_Current.Value.Value)
					{
						var foundVeryLargeDesktop = FindSAspects(VeryLargeDesktop_AspectName);
						if (0 < foundVeryLargeDesktop.Length)
						{
							if (IDEMVeryLargeDesktopSettings.IsCurrentModeVeryLargeDesktopMode(S.Index))
							{
								returnValue = true;
							}
						}


					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			VeryLargeDesktopMode.SetValue(returnValue);
			return returnValue;
		}

		/// <summary>
		/// Marks requested displays that are unplugged, overall and per controller, and disables
		/// swapping when any is found. Both flags are reset first, so adapters that are not active
		/// PRIRETIA always end with no disconnected devices.
		/// </summary>
		private bool RecheckMappingDisplaysManagerAdapter()
		{
			OnDeviceNotConnected.SetValue(false);
			var onDeviceNotConnectedList = new List<bool>();
			onDeviceNotConnectedList.Add(false);
			onDeviceNotConnectedList.Add(false);
			ControllerOnDeviceNotConnectedList.SetValue(onDeviceNotConnectedList);
			try
			{
				if (PRIRETIASpecific.Value.Value)
				{
					if (Active_Current.Value.Value)
					{
						Mapping_Client.CloneInfo(S.DisplaysManagerInfo.Mapping.Control.Requested);
						switch (Mapping_Client.Manner)
						{
							// In extended mode each adapter owns one controller, so the overall
							// flag is set only for a disconnected display on this adapter's
							// controller, while the per-controller list records both.
							case Mannerism.EXTENDED:
								if (UnconnectedDisplays.Contains(Mapping_Client.DisplayIDList[0].DisplayIndex))
								{
									if (ControllerDEMAdapterIndexList.Value.Value[0] == S.Index)
									{
										OnDeviceNotConnected.SetValue(true);
									}
									onDeviceNotConnectedList[0] = true;
									ControllerOnDeviceNotConnectedList.SetValue(onDeviceNotConnectedList);
								}
								if (UnconnectedDisplays.Contains(Mapping_Client.DisplayIDList[1].DisplayIndex))
								{
									if (ControllerDEMAdapterIndexList.Value.Value[1] == S.Index)
									{
										OnDeviceNotConnected.SetValue(true);
									}
									onDeviceNotConnectedList[1] = true;
									ControllerOnDeviceNotConnectedList.SetValue(onDeviceNotConnectedList);
								}
								break;
							// In every other manner both displays belong to this adapter, so
							// either disconnected display sets the overall flag and its
							// controller's entry.
							default:
								if (UnconnectedDisplays.Contains(Mapping_Client.DisplayIDList[0].DisplayIndex))
								{
									OnDeviceNotConnected.SetValue(true);
									onDeviceNotConnectedList = ControllerOnDeviceNotConnectedList.Value.Value;
									onDeviceNotConnectedList[0] = true;
									ControllerOnDeviceNotConnectedList.SetValue(onDeviceNotConnectedList);
								}

								if (UnconnectedDisplays.Contains(Mapping_Client.DisplayIDList[1].DisplayIndex))
								{
									OnDeviceNotConnected.SetValue(true);
									onDeviceNotConnectedList = ControllerOnDeviceNotConnectedList.Value.Value;
									onDeviceNotConnectedList[1] = true;
									ControllerOnDeviceNotConnectedList.SetValue(onDeviceNotConnectedList);
								}
								break;
						}
						// disable swapping if 1 or more displays are disconnected
						if (OnDeviceNotConnected.Value.Value)
						{
							var u = UsabilitySwapDevice.Value.Value;
							u.Supported = false;
							UsabilitySwapDevice.SetValue(u);
							UsabilitySwapDeviceMaintainOrder.SetValue(u);
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return OnDeviceNotConnected.Value.Value;
		}


		#region Private
		/// <summary>
		/// Fills ModeList (the list callers pass in) from the OS mode list, dropping modes below
		/// MIN_XRES/MIN_YRES and modes on the hide list. All four rotations are marked supported
		/// whenever the driver returns any mode.
		/// </summary>
		private void GetOSAllPossibleModes(List<ModeInfo> osModeList)
		{
			try
			{
				var ModeInfo = new ModeInfo();

				var ADLOSModeList = new List<ADLMode>();
				var numOfADLOSModes = 0;
				if (GetADLAllPossibleModes(S.Index, ref numOfADLOSModes, ref ADLOSModeList))
				{
					if (ADLOSModeList.Count > 0)
					{
						int resX, resY;
						var usabilityT1 = UsabilityDisplaysManagerRotation0.Value.Value;
						usabilityT1.Supported = true;
						UsabilityDisplaysManagerRotation0.SetValue(usabilityT1);
						usabilityT1 = UsabilityDisplaysManagerRotation90.Value.Value;
						usabilityT1.Supported = true;
						UsabilityDisplaysManagerRotation90.SetValue(usabilityT1);
						usabilityT1 = UsabilityDisplaysManagerRotation180.Value.Value;
						usabilityT1.Supported = true;
						UsabilityDisplaysManagerRotation180.SetValue(usabilityT1);
						usabilityT1 = UsabilityDisplaysManagerRotation270.Value.Value;
						usabilityT1.Supported = true;
						UsabilityDisplaysManagerRotation270.SetValue(usabilityT1);
						for (var j = 0; j < numOfADLOSModes; ++j)
						{
							resX = ADLOSModeList[j].XRes;
							resY = ADLOSModeList[j].YRes;
							// ignore modes below the minimum resolution
							if (resX >= MIN_XRES && resY >= MIN_YRES)
							{
								if (!isInHideModeList(resX, resY))
								{
									CopyFromADL(ref ModeInfo, ADLOSModeList[j]);
									ModeList.Add(ModeInfo);
								}
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Chooses the mode source by the requested manner: none for UNAVAILABLE, the extended
		/// list, stretch lists only when stretch is visible, and the default list otherwise. The
		/// passed list is cleared even when no modes come back.
		/// </summary>
		private void GetPRIRETIAAllPossibleModes(List<ModeInfo> osModeList)
		{
			try
			{
				var ADLOSModeList = new List<ADLMode>();
				var tempMode = new ModeInfo();
				var numOfADLOSModes = 0;
				switch (S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
				{
					case Mannerism.UNAVAILABLE:
						numOfADLOSModes = 0;
						break;
					case Mannerism.EXTENDED:
						numOfADLOSModes = GetPRIRETIAPossibleModes_Extended(out ADLOSModeList);
						break;
					case Mannerism.STRETCH_V:
						var alw_stretch = UsabilityDisplaysManagerStretch.Value.Value;
						if (alw_stretch.VisibleToAnyone)
						{
							numOfADLOSModes = GetPRIRETIAPossibleModes_VStretch(out ADLOSModeList, false);
						}
						break;
					case Mannerism.STRETCH_H:
						var alw_stretch1 = UsabilityDisplaysManagerStretch.Value.Value;
						if (alw_stretch1.VisibleToAnyone)
						{
							numOfADLOSModes = GetPRIRETIAPossibleModes_HStretch(out ADLOSModeList, false);
						}
						break;
					default:
						numOfADLOSModes = GetPRIRETIAPossibleModes_Default(out ADLOSModeList);
						break;
				}

				osModeList.Clear();
				var resX = 0;
				var resY = 0;

				// The rotation flags are turned off and then turned on again only for orientations
				// that appear in the modes kept; with no modes they keep their previous values.
				if (numOfADLOSModes != 0)
				{
					var usabilityT = UsabilityDisplaysManagerRotation0.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerRotation0.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerRotation90.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerRotation90.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerRotation180.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerRotation180.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerRotation270.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerRotation270.SetValue(usabilityT);
					for (var j = 0; j < numOfADLOSModes; ++j)
					{
						resX = ADLOSModeList[j].XRes;
						resY = ADLOSModeList[j].YRes;
						// ignore modes below the minimum resolution
						if (resX >= MIN_XRES && resY >= MIN_YRES)
						{
							if (!isInHideModeList(resX, resY))
							{
								if (MIN_COLOURDEPTH <= ADLOSModeList[j].ColourDepth || Utilities.OSType.OS_TYPE_NONE == RT_GraphicsCaste.OSVersion)	// colour depth control broken on Hemisphere;  all modes have depth 0 
								{
									// ModeValue 0 gives one entry at DEFAULT_ORIENTATION.
									// Otherwise bits 4, 8, 16 and 32 each add an entry at 0, 90,
									// 180 and 270 degrees. Example: ModeValue 12 (4 and 8) adds
									// two entries for the same resolution.
									if (0 == ADLOSModeList[j].ModeValue)
									{
										CopyFromADL(ref tempMode, ADLOSModeList[j]);
										tempMode.Orientation = DEFAULT_ORIENTATION;
										ModeList.Add(tempMode);
										var t = UsabilityDisplaysManagerRotation0.Value.Value;
										t.Supported = true;
										UsabilityDisplaysManagerRotation0.SetValue(t);
									}
									else
									{
										if (0 != (ADLOSModeList[j].ModeValue & 4))
										{
											CopyFromADL(ref tempMode, ADLOSModeList[j]);
											tempMode.Orientation = DEFAULT_ORIENTATION;
											ModeList.Add(tempMode);
											var t = UsabilityDisplaysManagerRotation0.Value.Value;
											t.Supported = true;
											UsabilityDisplaysManagerRotation0.SetValue(t);
										}
										if (0 != (ADLOSModeList[j].ModeValue & 8))
										{
											CopyFromADL(ref tempMode, ADLOSModeList[j]);
											tempMode.Orientation = Angle.CW_90;
											ModeList.Add(tempMode);
											var t = UsabilityDisplaysManagerRotation90.Value.Value;
											t.Supported = true;
											UsabilityDisplaysManagerRotation90.SetValue(t);
										}
										if (0 != (ADLOSModeList[j].ModeValue & 16))
										{
											CopyFromADL(ref tempMode, ADLOSModeList[j]);
											tempMode.Orientation = Angle.CW_180;
											ModeList.Add(tempMode);
											var t = UsabilityDisplaysManagerRotation180.Value.Value;
											t.Supported = true;
											UsabilityDisplaysManagerRotation180.SetValue(t);
										}
										if (0 != (ADLOSModeList[j].ModeValue & 32))
										{
											CopyFromADL(ref tempMode, ADLOSModeList[j]);
											tempMode.Orientation = Angle.CW_270;
											ModeList.Add(tempMode);
											var t = UsabilityDisplaysManagerRotation270.Value.Value;
											t.Supported = true;
											UsabilityDisplaysManagerRotation270.SetValue(t);
										}
									}
								}
							}
						}
					}
				}
				ADLOSModeList.Clear();
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}

		/// <summary>
		/// Lists extended-desktop modes with this adapter's controller target first in the array.
		/// Modes are read only when the adapter has enabled cousins; otherwise the error is logged
		/// and 0 is returned.
		/// </summary>
		private int GetPRIRETIAPossibleModes_Extended(out List<ADLMode> ADLOSModeList)
		{
			var numOfModes = 0;
			var bRet = false;
			ADLOSModeList = new List<ADLMode>();
			try
			{
				var array = new ADLDisplayTarget[2];
				var num_array = 2;
				if (ControllerDEMAdapterIndexList.Value.Value[0] == S.Index)
				{
					array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
					array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
					array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
					array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
				}
				else if (ControllerDEMAdapterIndexList.Value.Value[1] == S.Index)
				{
					array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
					array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
					array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
					array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
				}
				List<int> indices = null;
				var maxSize2 = RT_GraphicsCaste.GetEnabledCousins(S.Index, out indices);
				if (maxSize2 != 0)
				{
					// On OS_TYPE_XP the driver is given the target array and current panning mode;
					// elsewhere the adapter's whole mode list is read and the array is not used.
					if (Utilities.OSType.OS_TYPE_XP == RT_GraphicsCaste.OSVersion)
					{
						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 0, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList);
					}
					else
					{
						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList);
					}

					if (bRet)
					{
						numOfModes = ADLOSModeList.Count;
					}
				}
				else
				{
					LogMessages.LogError("Extended Desktop Manner but there are no cousins for the current adapter.");
				}
				indices.Clear();
				indices = null;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return numOfModes;
		}

		/// <summary>
		/// Lists modes for the mapped targets: two targets when both displays are mapped, one when
		/// only one is, none when neither is. The count returned is the number of modes read.
		/// </summary>
		private int GetPRIRETIAPossibleModes_Default(out List<ADLMode> ADLOSModeList)
		{
			var numOfModes = 0;
			ADLOSModeList = new List<ADLMode>();
			try
			{
				var bRet = false;
				var array = new ADLDisplayTarget[2];
				var num_array = 0;
				if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
				{
					if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
					{
						num_array = 2;
						array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
						array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
						array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
						array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
					}
					else
					{
						num_array = 1;
						array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
						array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
					}
				}
				else if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
				{
					num_array = 1;
					array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
					array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
				}
				if (Utilities.OSType.OS_TYPE_XP == RT_GraphicsCaste.OSVersion)
				{
					bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 0, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList);
				}
				else
				{
					bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList);
				}
				if (bRet)
				{
					numOfModes = ADLOSModeList.Count;
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return numOfModes;
		}

		/// <summary>
		/// Lists horizontal-stretch modes; both displays must be mapped, otherwise the error is
		/// logged and 0 is returned. The calls in this class pass false for
		/// largeListContainNormalMode, so only the stretched list (flag 1 on XP) is read.
		/// </summary>
		private int GetPRIRETIAPossibleModes_HStretch(out List<ADLMode> ADLOSModeList, bool largeListContainNormalMode)
		{
			var numOfModes = 0;

			var bRet = false;
			ADLOSModeList = null;


			var i = 0;
			var j = 0;
			var array = new ADLDisplayTarget[2];
			var num_array = 0;

			List<ADLMode> ADLOSModeList1 = null;

			List<ADLMode> ADLOSModeList2 = null;
			try
			{
				if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
				{
					if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
					{
						num_array = 2;
						array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
						array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
						array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
						array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
					}
				}
				if (2 != num_array)
				{
					LogMessages.LogError("HStretch must use all two controllers.");
					return numOfModes;
				}

				if (Utilities.OSType.OS_TYPE_XP == RT_GraphicsCaste.OSVersion)
				{
					if (largeListContainNormalMode)
					{

						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 0, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList1);

						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 1, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList2);
					}
					else
					{
						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 1, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList2);
					}
				}
				else
				{
					if (largeListContainNormalMode)
					{

						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList1);


						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList2);
					}
					else
					{
						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList2);
					}
				}

				if (bRet)
				{
					numOfModes = ADLOSModeList2.Count;

					var numAllOfModes = numOfModes;
					var listModeInfo = new ADLMode();
					if (largeListContainNormalMode)
					{
						// With the normal list also read, each normal mode cancels the first
						// stretched entry with the same resolution, depth and refresh, so only
						// stretch-only modes remain.
						var numStretchOfModes = ADLOSModeList1.Count;
						for (i = 0; i < numStretchOfModes; ++i)
						{
							for (j = 0; j < numAllOfModes; ++j)
							{
								listModeInfo = ADLOSModeList2[j];
								if (ADLOSModeList1[i].XRes == listModeInfo.XRes && ADLOSModeList1[i].YRes == listModeInfo.YRes && ADLOSModeList1[i].ColourDepth == listModeInfo.ColourDepth && ADLOSModeList1[i].RefreshRate == listModeInfo.RefreshRate)
								{
									--numOfModes;
									listModeInfo.XPos = -1;
									listModeInfo.YPos = -1;
									listModeInfo.XRes = -1;
									listModeInfo.YRes = -1;
									listModeInfo.ColourDepth = -1;
									listModeInfo.RefreshRate = -1.0f;
									ADLOSModeList2[j] = listModeInfo;
									break;
								}
							}
						}
					}

					// remove ratio less 1 for HStretch
					for (j = 0; j < numAllOfModes; ++j)
					{
						listModeInfo = ADLOSModeList2[j];
						if (listModeInfo.YRes > listModeInfo.XRes)
						{
							--numOfModes;
							listModeInfo.XPos = -1;
							listModeInfo.YPos = -1;
							listModeInfo.XRes = -1;
							listModeInfo.YRes = -1;
							listModeInfo.ColourDepth = -1;
							listModeInfo.RefreshRate = -1.0f;
							ADLOSModeList2[j] = listModeInfo;
						}
					}

					ADLOSModeList = new List<ADLMode>(numOfModes);

					// Entries with every field at -1 are skipped and the rest are copied into the
					// output list; positions are not copied, so returned modes keep default
					// positions.
					for (j = 0; j < numAllOfModes; ++j)
					{
						if (-1 != ADLOSModeList2[j].XPos || -1 != ADLOSModeList2[j].YPos || -1 != ADLOSModeList2[j].XRes || -1 != ADLOSModeList2[j].YRes || -1 != ADLOSModeList2[j].ColourDepth || -1.0f != ADLOSModeList2[j].RefreshRate)
						{
							listModeInfo = new ADLMode();
							listModeInfo.XRes = ADLOSModeList2[j].XRes;
							listModeInfo.YRes = ADLOSModeList2[j].YRes;
							listModeInfo.ColourDepth = ADLOSModeList2[j].ColourDepth;
							listModeInfo.RefreshRate = ADLOSModeList2[j].RefreshRate;
							listModeInfo.ModeValue = ADLOSModeList2[j].ModeValue;
							listModeInfo.Orientation = ADLOSModeList2[j].Orientation;
							ADLOSModeList.Add(listModeInfo);
						}
					}
				}
				ADLOSModeList1 = null;
				ADLOSModeList2 = null;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return numOfModes;
		}

		/// <summary>
		/// Mirror of the horizontal case for vertical stretch: both displays must be mapped, and
		/// landscape modes (XRes &gt; YRes) are dropped instead, so 1024x1280 is kept and 2560x1024
		/// is removed.
		/// </summary>
		private int GetPRIRETIAPossibleModes_VStretch(out List<ADLMode> ADLOSModeList, bool largeListContainNormalMode)
		{
			var numOfModes = 0;

			var bRet = false;
			ADLOSModeList = null;

			var i = 0;
			var j = 0;
			var array = new ADLDisplayTarget[2];
			var num_array = 0;

			List<ADLMode> ADLOSModeList1 = null;

			List<ADLMode> ADLOSModeList2 = null;

			try
			{
				if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
				{
					if (-1 != S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex)
					{
						num_array = 2;
						array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
						array[0].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex;
						array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
						array[1].DisplayID.DisplayLogicalIndex = S.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[1].DisplayIndex;
					}
				}
				if (num_array != 2)
				{
					LogMessages.LogError("HStretch must use all two controllers.");
					return numOfModes;
				}

				if (Utilities.OSType.OS_TYPE_XP == RT_GraphicsCaste.OSVersion)
				{
					if (largeListContainNormalMode)
					{

						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 0, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList1);

						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 1, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList2);
					}
					else
					{
						bRet = GetADLXPAllPossibleModes(S.Index, array, num_array, 1, RT_GraphicsCaste.GetCurrentPanningMode(), ref ADLOSModeList2);
					}
				}
				else
				{
					if (largeListContainNormalMode)
					{

						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList1);


						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList2);
					}
					else
					{
						bRet = GetADLAllPossibleModes(S.Index, ref numOfModes, ref ADLOSModeList2);
					}
				}

				if (bRet)
				{
					numOfModes = ADLOSModeList2.Count;
					var numAllOfModes = numOfModes;
					var listModeInfo = new ADLMode();
					if (largeListContainNormalMode)
					{
						var numStretchOfModes = ADLOSModeList1.Count;
						for (i = 0; i < numStretchOfModes; ++i)
						{
							for (j = 0; j < numAllOfModes; ++j)
							{
								listModeInfo = ADLOSModeList2[j];
								if (ADLOSModeList1[i].XRes == listModeInfo.XRes && ADLOSModeList1[i].YRes == listModeInfo.YRes && ADLOSModeList1[i].ColourDepth == listModeInfo.ColourDepth && ADLOSModeList1[i].RefreshRate == listModeInfo.RefreshRate)
								{
									--numOfModes;
									listModeInfo.XPos = -1;
									listModeInfo.YPos = -1;
									listModeInfo.XRes = -1;
									listModeInfo.YRes = -1;
									listModeInfo.ColourDepth = -1;
									listModeInfo.RefreshRate = -1.0f;
									ADLOSModeList2[j] = listModeInfo;
									break;
								}
							}
						}
					}

					// remove ratio greater 1 for VStretch
					for (j = 0; j < numAllOfModes; ++j)
					{
						listModeInfo = ADLOSModeList2[j];
						if (listModeInfo.XRes > listModeInfo.YRes)
						{
							--numOfModes;
							listModeInfo.XPos = -1;
							listModeInfo.YPos = -1;
							listModeInfo.XRes = -1;
							listModeInfo.YRes = -1;
							listModeInfo.ColourDepth = -1;
							listModeInfo.RefreshRate = -1.0f;
						}
						ADLOSModeList2[j] = listModeInfo;
					}

					ADLOSModeList = new List<ADLMode>(numOfModes);

					for (j = 0; j < numAllOfModes; ++j)
					{
						if (-1 != ADLOSModeList2[j].XPos || -1 != ADLOSModeList2[j].YPos || -1 != ADLOSModeList2[j].XRes || -1 != ADLOSModeList2[j].YRes || -1 != ADLOSModeList2[j].ColourDepth || -1.0f != ADLOSModeList2[j].RefreshRate)
						{
							listModeInfo.XRes = ADLOSModeList2[j].XRes;
							listModeInfo.YRes = ADLOSModeList2[j].YRes;
							listModeInfo.ColourDepth = ADLOSModeList2[j].ColourDepth;
							listModeInfo.RefreshRate = ADLOSModeList2[j].RefreshRate;
							listModeInfo.ModeValue = ADLOSModeList2[j].ModeValue;
							listModeInfo.Orientation = ADLOSModeList2[j].Orientation;
							ADLOSModeList.Add(listModeInfo);
						}
					}
				}
				ADLOSModeList1 = null;
				ADLOSModeList2 = null;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return numOfModes;
		}

		/// <summary>
		/// Returns the caste's S object when it is an SGraphicsCaste, otherwise logs which case
		/// failed, naming mName, and returns null.
		/// </summary>
		private SGraphicsCaste CheckSGraphicsCaste(string mName)
		{
			if (null != RT_GraphicsCaste.SCaste)
			{
				var sCaste = RT_GraphicsCaste.SCaste as SGraphicsCaste;
				if (null != sCaste)
				{
					return sCaste;
				}
				else
				{
					LogMessages.LogError("sCaste is not an SGraphicsCaste in " + mName);
				}
			}
			else
			{
				LogMessages.LogError("sCaste is null in " + mName);
			}


			return null;
		}

		/// <summary>
		/// A null list counts as not containing the display.
		/// </summary>
		private bool ValidateMappingInList(int device, List<int> MappingList)
		{
			if (MappingList != null)
			{
				if (MappingList.Contains(device))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Check if the xres and yres is best match given list, if not, replace the mode for best match
		/// </summary>
		/// <param name="XRes"></param>
		/// <param name="YRes"></param>
		/// <param name="Orientation"></param>
		/// <param name="chooseDefaultMode"></param>
		/// <returns></returns>
		private bool CheckBestMatchMode(int XRes, int YRes, Angle Orientation, ref bool chooseDefaultMode)
		{
			var found = false;
			chooseDefaultMode = false;
			try
			{
				//Checking mode
				ModeInfo mode = S.DisplaysManagerInfo.Mode.Control.Requested;
				ModeInfo SL1, TCOK1, D, ND, D2;
				SL1 = new ModeInfo();
				TCOK1 = new ModeInfo();
				D = new ModeInfo();
				ND = new ModeInfo();
				D2 = new ModeInfo();
				var findMatch = false;
				var findMatchSize = false;
				var findMatchRatio = false;

				var findMatchRatio2 = false;
				var findMatchColor2 = false;
				var findMatchHz2 = false;

				for (int i = 0; i < ModeList.Count; i++)
				{
					ModeInfo mode1 = ModeList[i];
					// Modes with the Default size and orientation are remembered as fallbacks: D
					// matches the requested refresh, ND the depth, D2 both; later list entries
					// overwrite earlier ones.
					if (Mode_Default.Value.Value.XRes == mode1.XRes &&
						 Mode_Default.Value.Value.YRes == mode1.YRes &&
						 Mode_Default.Value.Value.Orientation == mode1.Orientation)
					{
						if (mode.RefreshRate == mode1.RefreshRate)
						{
							if (!findMatchHz2)
							{
								findMatchHz2 = true;
							}
							D.CopyFrom(mode1, false);
						}
						if (mode.ColourDepth == mode1.ColourDepth)
						{
							if (!findMatchColor2)
							{
								findMatchColor2 = true;
							}
							ND.CopyFrom(mode1, false);
						}
						if (mode.RefreshRate == mode1.RefreshRate && mode.ColourDepth == mode1.ColourDepth)
						{
							if (!findMatchRatio2)
							{
								findMatchRatio2 = true;
							}
							D2.CopyFrom(mode1, false);
						}
					}
					if (XRes == mode1.XRes && YRes == mode1.YRes && mode1.Orientation == Orientation)
					{

						if (!findMatchSize)
						{
							findMatchSize = true;
						}
						SL1.CopyFrom(mode1, false);

						if (MIN_REFRESHRATE <= mode.RefreshRate && MIN_COLOURDEPTH <= (int)mode.ColourDepth)
						{
							if (!findMatchRatio)
							{
								findMatchRatio = true;
							}
							TCOK1.CopyFrom(mode1, false);
						}
						// exact mode match , retval is true
						if (mode.RefreshRate == mode1.RefreshRate && mode.ColourDepth == mode1.ColourDepth)
						{
							Mode_Client.CopyFrom(mode1, false);
							Mode_Requested_DoSet(Mode_Client, false);
							findMatch = true;
							found = true;
							break;
						}
					}
				}
				if (!findMatch)
				{
					found = true;
					// if requested size isn't in list choose closest ratio, if ration-mach, choose closest refrate, if refrate match, choose best depth, if depth
					// choose default mode
					if (!findMatchSize)
					{
						chooseDefaultMode = true;
						if (findMatchRatio2)
						{
							Mode_Client.CopyFrom(D2, false);
							Mode_Requested_DoSet(Mode_Client, false);
						}
						else if (findMatchColor2)
						{
							Mode_Client.CopyFrom(ND, false);
							Mode_Requested_DoSet(Mode_Client, false);
						}
						else if (findMatchHz2)
						{
							Mode_Client.CopyFrom(D, false);
							Mode_Requested_DoSet(Mode_Client, false);
						}
						else
						{
							DefaultDisplaysManagerAdapter();
						}
					}
					else if (!findMatchRatio)
					{
						Mode_Client.CopyFrom(SL1, false);
						Mode_Requested_DoSet(Mode_Client, false);
					}
					else
					{
						Mode_Client.CopyFrom(TCOK1, false);
						Mode_Requested_DoSet(Mode_Client, false);
					}

				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return found;
		}

		/// <summary>
		/// If the current mapping is a stretch and the request is not the same stretch, the current
		/// displays are first remapped as clone at DEFAULT_XRES x DEFAULT_YRES, minimum depth and
		/// refresh, at the current position. Returns whether that map was sent.
		/// </summary>
		private bool ForceCloneIfCurrentMannerStretch()
		{
			bool bRet = false;
			try
			{
				var DisplayMapValue = 2;

				switch (Mapping_Current.Value.Value.Manner)
				{
					case Mannerism.STRETCH_H:
						if (Mannerism.STRETCH_H != S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
						{
							bRet = true;
							// Value 8 is the one GetDisplayManner reads as CLONE; it is used for
							// the second map, while the first map comes from GetDisplayMap(CLONE).
							DisplayMapValue = 8;
						}
						break;
					case Mannerism.STRETCH_V:
						if (Mannerism.STRETCH_V != S.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
						{
							bRet = true;
							DisplayMapValue = 8;
						}
						break;
				}

				if (bRet)
				{
					var numOfDisplays = 0;
					var numOfMaps = 1;


					var ADLMode = new ADLMode();
					var MapInfo1Array = new ADLDisplayMap[2];
					var DisplayIDInfo2Array = new ADLDisplayTarget[2];
					// Display 1
					if (-1 != Mapping_Current.Value.Value.DisplayIDList[0].DisplayIndex)
					{
						numOfDisplays = 1;
						MapInfo1Array[0] = GetDisplayMap(Mannerism.CLONE, ref numOfMaps);
						if (S.Index == ControllerDEMAdapterIndexList.Value.Value[0])
						{
							MapInfo1Array[0].DisplayMapIndex = S.OSAdapterIndex - 1;
						}
						else
						{
							var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[0]] as RT_GraphicsAdapter;
							MapInfo1Array[0].DisplayMapIndex = adapter.S.OSAdapterIndex - 1;
						}
						DisplayIDInfo2Array[0].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
						DisplayIDInfo2Array[0].DisplayID.DisplayLogicalIndex = Mapping_Current.Value.Value.DisplayIDList[0].DisplayIndex;
						DisplayIDInfo2Array[0].DisplayMapIndex = MapInfo1Array[0].DisplayMapIndex;
						ADLMode = new ADLMode();
						ADLMode.XPos = Mode_Current.Value.Value.XPos;
						ADLMode.YPos = Mode_Current.Value.Value.YPos;
						ADLMode.XRes = DEFAULT_XRES;
						ADLMode.YRes = DEFAULT_YRES;
						ADLMode.ColourDepth = MIN_COLOURDEPTH;
						ADLMode.RefreshRate = MIN_REFRESHRATE;
						MapInfo1Array[0].ADLMode = ADLMode;
					}

					// Display 2
					if (-1 != Mapping_Current.Value.Value.DisplayIDList[1].DisplayIndex)
					{
						numOfDisplays = 2;
						MapInfo1Array[1].DisplayMapValue = DisplayMapValue;
						if (S.Index == ControllerDEMAdapterIndexList.Value.Value[1])
						{
							MapInfo1Array[1].DisplayMapIndex = S.OSAdapterIndex - 1;
						}
						else
						{
							var adapter = RT_GraphicsCaste.AdapterList[ControllerDEMAdapterIndexList.Value.Value[1]] as RT_GraphicsAdapter;
							MapInfo1Array[1].DisplayMapIndex = adapter.S.OSAdapterIndex - 1;
						}

						DisplayIDInfo2Array[1].DisplayID.DisplayLogicalAdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
						DisplayIDInfo2Array[1].DisplayID.DisplayLogicalIndex = Mapping_Current.Value.Value.DisplayIDList[1].DisplayIndex;
						DisplayIDInfo2Array[1].DisplayMapIndex = MapInfo1Array[1].DisplayMapIndex;
						ADLMode = new ADLMode();
						ADLMode.XPos = Mode_Current.Value.Value.XPos;
						ADLMode.YPos = Mode_Current.Value.Value.YPos;
						ADLMode.XRes = DEFAULT_XRES;
						ADLMode.YRes = DEFAULT_YRES;
						ADLMode.ColourDepth = MIN_COLOURDEPTH;
						ADLMode.RefreshRate = MIN_REFRESHRATE;
						MapInfo1Array[1].ADLMode = ADLMode;
					}
					SetDisplayMapInfo(S.Index, numOfMaps, MapInfo1Array, numOfDisplays, DisplayIDInfo2Array);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
			return bRet;
		}

		/// <summary>
		/// Builds FriendlyName from the adapter name and the names of displays mapped on
		/// controllers this adapter owns, and records each mapped display's owning adapter and
		/// controller. The result is always copied to S, so a non-PRIRETIA or inactive adapter
		/// shows the plain adapter name.
		/// </summary>
		private void RecheckCurrentDevices()
		{
			try
			{
				FriendlyName = AdapterName.Value.Value;
				// Modify FriendlyName 
				if (PRIRETIASpecific.Value.Value)
				{
					if (Active_Current.Value.Value)
					{
						var names = new List<string>();
						// extended where controller1 have prefernece of connected device
						for (var i = 0; i < AvailableDisplays.Count; ++i)
						{
							var tempDisplayInfo = AvailableDisplays[i];
							var tempDisplayName = tempDisplayInfo.DisplayName;
							// A missing, empty or default device name (case-insensitive) is
							// replaced by the default name for the display's shown type, so DFPs
							// shown as CRT get the CRT name.
							if (tempDisplayName == null || tempDisplayName.Equals(string.Empty) || tempDisplayName.Equals(DEFAULT_DEVICE_NAME, StringComparison.InvariantCultureIgnoreCase))
							{
								if (DisplayType.CRT == tempDisplayInfo.DisplayShowType)
								{
									tempDisplayName = DEFAULT_CRT_NAME;
								}
								else if (DisplayType.TV == tempDisplayInfo.DisplayShowType)
								{
									tempDisplayName = DEFAULT_TV_NAME;
								}
								else if (DisplayType.DFP == tempDisplayInfo.DisplayShowType)
								{
									tempDisplayName = DEFAULT_DFP_NAME;
								}
								else if (DisplayType.CV == tempDisplayInfo.DisplayShowType)
								{
									tempDisplayName = DEFAULT_CV_NAME;
								}
								else if (DisplayType.LCD == tempDisplayInfo.DisplayShowType)
								{
									tempDisplayName = DEFAULT_LCD_NAME;
								}
								else
								{
									tempDisplayName = DEFAULT_DEVICE_NAME;
								}
							}
							if (Mapping_Current.Value.Value.DisplayIDList[0].DisplayIndex == tempDisplayInfo.DisplayIndex)
							{
								tempDisplayInfo.AdapterIndex = ControllerDEMAdapterIndexList.Value.Value[0];
								tempDisplayInfo.ControllerIndex = 0;
								if (tempDisplayInfo.AdapterIndex == S.Index)
								{
									// Controller 0's display is inserted at the front and
									// controller 1's appended. Example: "AdapterName [ first +
									// second ] " when this adapter owns both controllers, or
									// "AdapterName [ first ] " with one.
									names.Insert(0, tempDisplayName);
								}
							}
							else if (Mapping_Current.Value.Value.DisplayIDList[1].DisplayIndex == tempDisplayInfo.DisplayIndex)
							{
								tempDisplayInfo.AdapterIndex = ControllerDEMAdapterIndexList.Value.Value[1];
								tempDisplayInfo.ControllerIndex = 1;
								if (tempDisplayInfo.AdapterIndex == S.Index)
								{
									names.Add(tempDisplayName);
								}
							}
							AvailableDisplays[i] = tempDisplayInfo;
						}

						var count = names.Count;
						if (0 < count)
						{
							FriendlyName = AdapterName.Value.Value + " [ " + names[0];
							for (var i = 1; i < count; ++i)
							{
								FriendlyName = FriendlyName + " + " + names[i];
							}
							FriendlyName += " ] ";
						}
					}
				}
				//sync from sgc
				S.FriendlyName = FriendlyName;
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}


		/// <summary>
		/// Sets which mapping features the UI offers. An absent adapter offers nothing; a present
		/// one always gets GDI rotation from the driver; extended, clone and stretch are offered
		/// only for an active PRIRETIA adapter and are read from the first display-cap entry.
		/// </summary>
		private void RefreshDisplaysManagerSupportedInfo()
		{
			try
			{
				// enable/disable widgits
				if (Present.Value.Value)
				{
					if (Active_Current.Value.Value)
					{
						if (PRIRETIASpecific.Value.Value)
						{
							var usabilityT = UsabilityGDIRotation.Value.Value;
							usabilityT.Supported = IsGDIRotationSupported(S.Index);		// Turn on/off switching
							UsabilityGDIRotation.SetValue(usabilityT);
							var NumDisplayCaps = 0;
							var ADLAdapterDisplayCapArray = new List<ADLAdapterDisplayCap>();
							GetDisplayCaps(S.Index, ref NumDisplayCaps, ref ADLAdapterDisplayCapArray);
							usabilityT = UsabilityDisplaysManagerExtended.Value.Value;
							// Extended needs cap bit 128 and at least one associated adapter, and
							// then requires that OSVersion is not OS_TYPE_NONE or that the adapter
							// is not multifunction.
							if (NumDisplayCaps > 0 && ((128 & ADLAdapterDisplayCapArray[0].iAdapterDisplayCapValue) == 128) && 0 < AssociatedAllAdapters.Count)
							{
								usabilityT.Supported = (Utilities.OSType.OS_TYPE_NONE != RT_GraphicsCaste.OSVersion || !IsMultifunction.Value.Value);
							}
							else
							{
								usabilityT.Supported = false;
							}
							UsabilityDisplaysManagerExtended.SetValue(usabilityT);

							usabilityT = UsabilityDisplaysManagerClone.Value.Value;

							if (NumDisplayCaps > 0)
							{
								// Clone needs cap bit 4; stretch needs bit 64 or bit 32. No caps
								// at all turns all three off.
								usabilityT.Supported = (4 == (ADLAdapterDisplayCapArray[0].iAdapterDisplayCapValue & 4));
							}
							else
							{
								usabilityT.Supported = false;
							}
							UsabilityDisplaysManagerClone.SetValue(usabilityT);

							usabilityT = UsabilityDisplaysManagerStretch.Value.Value;
							if (NumDisplayCaps > 0)
							{
								usabilityT.Supported = (64 == (ADLAdapterDisplayCapArray[0].iAdapterDisplayCapValue & 64)) || (32 == (ADLAdapterDisplayCapArray[0].iAdapterDisplayCapValue & 32));
							}
							else
							{
								usabilityT.Supported = false;
							}
							UsabilityDisplaysManagerStretch.SetValue(usabilityT);
						}
						else
						{
							var usabilityT = UsabilityGDIRotation.Value.Value;
							usabilityT.Supported = IsGDIRotationSupported(S.Index);		// Turn on/off switching
							UsabilityGDIRotation.SetValue(usabilityT);
							usabilityT = UsabilityDisplaysManagerExtended.Value.Value;
							usabilityT.Supported = false;
							UsabilityDisplaysManagerExtended.SetValue(usabilityT);
							usabilityT = UsabilityDisplaysManagerClone.Value.Value;
							usabilityT.Supported = false;
							UsabilityDisplaysManagerClone.SetValue(usabilityT);
							usabilityT = UsabilityDisplaysManagerStretch.Value.Value;
							usabilityT.Supported = false;
							UsabilityDisplaysManagerStretch.SetValue(usabilityT);
						}
					}
					else
					{
						var usabilityT = UsabilityGDIRotation.Value.Value;
						usabilityT.Supported = IsGDIRotationSupported(S.Index);		// Turn on/off switching
						UsabilityGDIRotation.SetValue(usabilityT);
						usabilityT = UsabilityDisplaysManagerExtended.Value.Value;
						usabilityT.Supported = false;
						UsabilityDisplaysManagerExtended.SetValue(usabilityT);
						usabilityT = UsabilityDisplaysManagerClone.Value.Value;
						usabilityT.Supported = false;
						UsabilityDisplaysManagerClone.SetValue(usabilityT);
						usabilityT = UsabilityDisplaysManagerStretch.Value.Value;
						usabilityT.Supported = false;
						UsabilityDisplaysManagerStretch.SetValue(usabilityT);
					}
				}
				else
				{
					var usabilityT = UsabilityGDIRotation.Value.Value;
					usabilityT.Supported = false;
					UsabilityGDIRotation.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerExtended.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerExtended.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerClone.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerClone.SetValue(usabilityT);
					usabilityT = UsabilityDisplaysManagerStretch.Value.Value;
					usabilityT.Supported = false;
					UsabilityDisplaysManagerStretch.SetValue(usabilityT);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception(e);
			}
		}
		#endregion
		#endregion
		#endregion

		#region Public Functions

		#region Overridden Public Functions

		/// <summary>
		///  Sync data from csa and save to SAdapter
		/// </summary>
		/// <param name="sAdapter"></param>
		protected override void DoPut(SCCAA sAdapter)
		{

			// A plain put is treated as a restore, so an incoming mode is accepted even when it is
			// not in ModeList.
			DoPut(sAdapter, PutType.Restore);
		}

		/// <summary>
		/// Sync data from csa and save to SAdapter
		/// All functions called in DoPut should be merily to save csa value to SAdapter
		/// If changes need to be applied,following DisplayManager Apply function should be called
		///  DefaultDisplaysManagerAdapter();   --Set all the requested value as default value
		///	 CancelDisplaysManagerAdapter       --Roll back all the requested value
		///	 ApplyDisplaysManagerAdapter        --Apply and set all value to driver
		///	 RefreshDisplaysManagerAdapter      --Refresh all data from driver-CCC3506
		/// </summary>
		/// <param name="sAdapter"></param>
		protected override void DoPut(SCCAA sAdapter, PutType putType)
		{
			var hasChanges = false;
			var sCaste = sAdapter as SGraphicsAdapter;
			if (null != sCaste)
			{
				hasChanges = PutSLS(sCaste);
				if (S.DisplaysManagerInfo.Active.Control.Requested != sCaste.DisplaysManagerInfo.Active.Control.Requested)
				{
					hasChanges = true;
					Active_Requested_DoSet(sCaste.DisplaysManagerInfo.Active.Control.Requested, true);
				}

				if (S.DisplaysManagerInfo.Primary.Control.Requested != sCaste.DisplaysManagerInfo.Primary.Control.Requested)
				{
					hasChanges = true;
					Primary_Requested_DoSet(sCaste.DisplaysManagerInfo.Primary.Control.Requested, true);
				}

				if (!S.DisplaysManagerInfo.Mode.Control.Requested.Equals(sCaste.DisplaysManagerInfo.Mode.Control.Requested, true))
				{
					// Outside a restore an unlisted incoming mode is refused and the incoming
					// object is overwritten with this adapter's request, so the caller sees which
					// mode was kept.
					if (ValidateModeInList(sCaste.DisplaysManagerInfo.Mode.Control.Requested) || PutType.Restore == putType)
					{
						hasChanges = true;
						Mode_Requested_DoSet(sCaste.DisplaysManagerInfo.Mode.Control.Requested, true);
					}
					else
					{
						sCaste.DisplaysManagerInfo.Mode.Control.Requested = S.DisplaysManagerInfo.Mode.Control.Requested;
					}
				}
				var s = S.DisplaysManagerInfo.Mapping.Control.Requested;
				if (!s.Equals(sCaste.DisplaysManagerInfo.Mapping.Control.Requested, true))
				{
					hasChanges = true;
					// When the current orientation is 90 or 270 degrees and the current manner is
					// not a stretch, an incoming STRETCH_H becomes STRETCH_V and the reverse,
					// because the rotated desktop swaps width and height. The swapped mapping is
					// also written back into the incoming object.
					if (Angle.CW_270 == S.DisplaysManagerInfo.Mode.Control.Current.Orientation || Angle.CW_90 == S.DisplaysManagerInfo.Mode.Control.Current.Orientation)
					{
						if (Mannerism.STRETCH_H != S.DisplaysManagerInfo.Mapping.Control.Current.Manner)
						{
							if (Mannerism.STRETCH_V != S.DisplaysManagerInfo.Mapping.Control.Current.Manner)
							{
								var tmpMapping = new MapInfo(sCaste.DisplaysManagerInfo.Mapping.Control.Requested);
								if (Mannerism.STRETCH_H == sCaste.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
								{
									tmpMapping.Manner = Mannerism.STRETCH_V;
									sCaste.DisplaysManagerInfo.Mapping.Control.Requested = tmpMapping;
								}
								else if (Mannerism.STRETCH_V == sCaste.DisplaysManagerInfo.Mapping.Control.Requested.Manner)
								{
									tmpMapping.Manner = Mannerism.STRETCH_H;
									sCaste.DisplaysManagerInfo.Mapping.Control.Requested = tmpMapping;
								}
							}
						}
					}
					Mapping_Requested_DoSet(sCaste.DisplaysManagerInfo.Mapping.Control.Requested);
				}
				// Cross-display requests are taken only for an active adapter, and only when mode
				// or either adapter index differs.
				if (Active_Current.Value.Value)
				{
					if (!(S.DisplaysManagerInfo.CrossDisplay.XDMode.Requested.Equals(sCaste.DisplaysManagerInfo.CrossDisplay.XDMode.Requested)
						&& S.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested == sCaste.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested
						&& S.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested == sCaste.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested))
					{
						CrossDisplay_Requested_DoSet(sCaste.DisplaysManagerInfo.CrossDisplay.XDMode.Requested, sCaste.DisplaysManagerInfo.CrossDisplay.DisplayAdapterIndex.Requested, sCaste.DisplaysManagerInfo.CrossDisplay.RenderAdapterIndex.Requested);
						hasChanges = true;
					}

				}
			}
			if (hasChanges)
			{
				RT_GraphicsCaste.ForceChangeAndNotify(-1, -1);
			}

		}
		#endregion
		#endregion
	}
}
