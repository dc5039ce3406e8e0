/*
 * Builds the wizard entries for a display-based device aspect on a graphics adapter. Check scans
 * the adapter's available displays and adds one WZ_DeviceCV to the adapter's aspect list for each
 * display of the device type whose aspect exists and is visible. Initialize_Client(Panel) fills
 * the menu from a shared static StringHolder, creates both tasks, and then calls the parameterless
 * overload, which decides whether the quick task is offered. A monitoring handler swaps in newer
 * aspect values and re-runs that decision when the display state changes. Cleanup_WZ releases the
 * shared holder and the task classes' static state.
 */
using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using System.Collections.ObjectModel;
using System.Threading;
using VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;

namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Wizard
{
	public sealed class WZ_DeviceCV : WZAspect
	{
		#region private instances
		private WZ_DeviceCVTaskQ_ContentViewing taskQ1;
		private WZ_DeviceCVTaskE_CVSettings taskE1;

		private static StringHolder _stringHolder;
		/// <summary>
		/// Creates the shared holder on first read. Setting it disposes the current holder first,
		/// so after Cleanup_WZ assigns null, the next read builds a fresh one.
		/// </summary>
		private static StringHolder stringHolder
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				if (_stringHolder == null)
				{
					_stringHolder = new StringHolder();
				}

				if (_stringHolder == null)
				{
					LogMessages.ReportNullObjectAndThrowException(@"_stringHolder");
				}

				return _stringHolder;
			}
			set
			{
				if (_stringHolder != null)
				{
					_stringHolder.Dispose();
				}

				_stringHolder = value;
			}
		}
		private bool destroyed = false;

		/// <summary>
		/// The delegate is built once in the constructor, so the same instance is subscribed. The
		/// flag below stops repeated Initialize_Client(Panel) calls from subscribing it twice.
		/// </summary>
		private readonly NotifyCCAA cvNotifyAspectValueUpdated;
		private bool hasRegisteredAspectValueUpdated;
		#endregion

		#region Internal
		internal readonly Int32 sDisplayIndex;
		#endregion
		#region Aspect

		#region Check
		/// <summary>
		/// Reports and throws when the adapter, its SAdapter or its graphics interface is missing.
		/// Any exception inside the try is also reported and rethrown.
		/// </summary>
		public static void Check(HAdapter adapter_)
		{
			#region Verify
			if (adapter_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException(@"adapter");
			}
			#endregion

			try
			{
				WZ_DeviceCV i;

				SAdapter sAdapter = adapter_.SAdapter;
				if (sAdapter == null)
				{
					LogMessages.ReportNullObjectAndThrowException(@"sAdapter");
				}

				IGraphicsAdapter iAdapter = sAdapter.IAdapter as IGraphicsAdapter;
				if (iAdapter == null)
				{
					LogMessages.ReportNullObjectAndThrowException(@"iAdapter");
				}

				SCaste sCaste = adapter_.Caste.SCaste;

				ICaste iCaste = sCaste.ICaste;

				if (iCaste != null)
				{
					SGraphicsAdapter sGraphicsAdapter = adapter_.SAdapter as SGraphicsAdapter;
					if (sGraphicsAdapter != null)
					{
						// Starts as the invalid marker and is overwritten for each display of the
						// device type.
						Int32 displayIndex = ADLMin.ADL_DISPLAY_DISPLAYINDEX_INVALID;

						ReadOnlyCollection<DisplayInfo> availableDisplayArray = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
						// Each matching display gets its own lookup key, for example the aspect
						// name plus ".3" for display index 3. Several matching displays therefore
						// add several instances.
						for (Int32 i0 = 0; i0 < availableDisplayArray.Count; ++i0)
						{
							DisplayInfo sDisplayNew = availableDisplayArray[i0];
							if (SDeviceCV.DeviceType == sDisplayNew.DisplayType)
							{
								displayIndex = sDisplayNew.DisplayIndex;
							    SAspect sAspect = adapter_.SAdapter.IAdapter.GetSAspect(SDeviceCV.AspectName + @"." + displayIndex.ToString());

								// A missing or invisible aspect is skipped without logging. Only a
								// wrong aspect type is logged.
								if (sAspect != null &&
									sAspect.VisibleToPRIRETIA)
								{
									SDeviceCV sDeviceCV = sAspect as SDeviceCV;
									if (sDeviceCV != null)
									{
										i = new WZ_DeviceCV(adapter_, sDeviceCV, displayIndex);
										if (i != null)
										{
											adapter_.AspectList.Add(i);
										}
										else
										{
											LogMessages.LogError(@"Object of the DB_DeviceTV class has not been created!!!");
										}
									}
									else
									{
										LogMessages.LogError(@"SAspect for DeviceTV is not of type SDeviceTV!");
									}
								}
							}
						}
					}
				}
				else
				{
					LogMessages.LogError("There is no SCaste.ICaste!");
				}
			}
			#region catch
			catch (Exception e)
			{
				LogMessages.ReportExceptionAndThrowException(e);
			}
			#endregion
		}
		#endregion

		#region Destroy
        public override sealed void Destroy()
        {
        }
        #endregion
		#region Cleanup
		public static void Cleanup()
		{
		}
		#endregion
		#endregion

		#region WZ_DeviceCV
		/// <summary>
		/// Stores the aspect snapshot and the display index found by Check, and throws when the
		/// aspect is null.
		/// </summary>
		internal WZ_DeviceCV(HAdapter adapter_, SDeviceCV sDeviceCV_, Int32 displayIndex_) : base(SDeviceCV.AspectName, adapter_, SGraphicsCaste.CasteName)
		{
			#region Verify
			if (sDeviceCV_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("sDeviceCV");
			}
			#endregion

			SAspect = sDeviceCV_;

			this.sDisplayIndex = displayIndex_;

			cvNotifyAspectValueUpdated = AspectValueUpdatedHandler;
		}
		#endregion

		#region Initialize_Client()
		/// <summary>This function is the first function of WZ_DeviceCV executed at runtime.</summary>
        public override sealed void Initialize_Client(Panel plugInPanel_)
        {
			#region Verify
			if (plugInPanel_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException(@"plugInPanel");
			}
			#endregion

			PlugInPanel_ = plugInPanel_;

			MenuText_ = stringHolder.lblStrMenuText.Text;
			MenuIcon_ = stringHolder.iMenuIcon.Image;

			#region task bar initialize
			// Both tasks must exist before the parameterless Initialize_Client runs below, because
			// that method places taskQ1 into QuickTasks_. The exported task is always offered.
			taskQ1 = new WZ_DeviceCVTaskQ_ContentViewing(this, stringHolder);
			taskE1 = new WZ_DeviceCVTaskE_CVSettings(this, stringHolder);
			EasyTasks_ = new ITask[] { };
            ExportedTasks_ = new Task[] { taskE1 };
            #endregion

            Initialize_Client();

			if (!hasRegisteredAspectValueUpdated)
			{
				ValueUpdated	+= cvNotifyAspectValueUpdated;
				hasRegisteredAspectValueUpdated = true;
			}
        }

		/// <summary>Initializes the Graphical user interface. 
		/// This function is to be used to initialize the Wizard graphical components as well as initialize/update any variables the wizard is using or managing.</summary>
        public override sealed void Initialize_Client()
        {
			#region check if the adapter is PRIRETIA, and if matching with this aspect
			// isMe starts true and becomes false when the adapter is not an active graphics
			// adapter. It also becomes false when the display with the aspect's display index sits
			// on another adapter or has a false status. A matching display still updates the
			// aspect's actual adapter and controller indices before that check.
			SGraphicsAdapter sGraphicsAdapter = Adapter.SAdapter as SGraphicsAdapter;
			Boolean isMe = true;

			Int32 adapterIndex = Adapter.SAdapter.Index;
			SDeviceCV sDeviceCV = SAspect as SDeviceCV;

			Thread.Sleep(100);

			// Is this aspect belonged to this adapter
			if (sGraphicsAdapter != null && sGraphicsAdapter.Active == true)
			{
				ReadOnlyCollection<DisplayInfo> availableDisplays = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
				foreach (DisplayInfo currentAvailableDisplay in availableDisplays)
				{
					#region if match sDeviceInfo, find out the new controller and adapterIndex
					if (currentAvailableDisplay.DisplayIndex == sDeviceCV.DeviceInfo.DisplayIndex)
					{
						sDeviceCV.DeviceInfo.ActualAdapterIndex = currentAvailableDisplay.AdapterIndex;
						sDeviceCV.DeviceInfo.ControllerIndex = currentAvailableDisplay.ControllerIndex;

						// if the display is on another adapter or not active, it is not this one
						if (adapterIndex != currentAvailableDisplay.AdapterIndex ||
							currentAvailableDisplay.DisplayStatus == false)
						{
							isMe = false;
							break;
						}
					}
					#endregion
				}
			}
			else
			{
				isMe = false;
			}

			if (isMe == true)
			{
				// From generation 2 on, the quick task also requires that no cousins are enabled.
				// In every generation it requires the requested manner to be Single. For example,
				// one enabled cousin with a Single manner still sets isMe to false on generation
				// 2.
				if (LOG.Foundation.Generations.Version >= 2)
				{
					// mutiple display may be enabled, so the display view only available when there is no cousins
					if ((sGraphicsAdapter.IAdapter as IGraphicsAdapter).GetEnabledCousins().Count != 0 ||
						sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested.Manner != Mannerism.Single)
					{
						isMe = false;
					}
				}
				else
				{
					if (sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested.Manner != Mannerism.Single)
					{
						isMe = false;
					}
				}
			}

			#endregion

			// if this adapter is the match of the aspect
			if ((Boolean)isMe)
			{
				// The resulting quick-task list holds either taskQ1 alone or nothing.
				QuickTasks_ = new ITask[] { taskQ1 };
			}
			else
			{
				QuickTasks_ = new ITask[] {};
			}
		}
		#endregion

		#region Cleanup_WZ
		/// <summary>
		/// Assigning null disposes the shared holder through the setter. The task classes then
		/// clear their own static state.
		/// </summary>
		public static void Cleanup_WZ()
		{
			stringHolder = null;
			WZ_DeviceCVTaskQ_ContentViewing.Cleanup_WZ();
			WZ_DeviceCVTaskE_CVSettings.Cleanup_WZ();
		}
		#endregion

		#region Monitoring - notification handler
		// get new SCCAA from Monitoring if SAspect value was updated
		private void AspectValueUpdatedHandler(SCCAA newSCCAA_)
		{
			try
			{
				// Updates older than, or equal to, the current aspect are ignored.
				SAspect newSAspect = newSCCAA_ as SAspect;
				if (newSAspect != null &&
					newSAspect.IsNewerThan(SAspect))
				{
					SDeviceCV sDeviceCV = SAspect as SDeviceCV;
					SDeviceCV newSDeviceCV = newSAspect as SDeviceCV;

					// if display state was changed, need refresh (display state changed: enabled/disabled)
					if (sDeviceCV != null &&
						newSDeviceCV != null &&
						newSDeviceCV.DeviceInfo.DisplayState != sDeviceCV.DeviceInfo.DisplayState)
					{
						// The new aspect is assigned before Initialize_Client because that method
						// reads the display index and writes the indices on SAspect's DeviceInfo.
						// UpdateTask then refreshes the form with the recomputed quick tasks.
						SAspect = newSAspect;
						this.Initialize_Client();
						IWZForm.UpdateTask();
					}

					// update SAspect for this aspect client
					SAspect = newSAspect;
				}
			}
			catch (Exception spsde)
			{
				// Unlike Check, failures here are logged and swallowed, so a bad update leaves the
				// previous aspect in place.
				LogMessages.Exception(spsde, @"aspect value update failed!");
			}
		}
		#endregion
	}
}
