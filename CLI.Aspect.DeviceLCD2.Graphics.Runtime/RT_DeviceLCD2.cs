/*
 * Represents each LCD panel of a graphics adapter as a runtime aspect. Check scans the adapter's
 * available displays, creates an RT_DeviceLCD2 for every display of LCD type and adds it to the
 * adapter's aspect list. Each instance keeps its state in an SDeviceLCD2 whose readonly Secured
 * value holders are assigned during construction, either from display info or from a cousin
 * aspect's state. Parse reads image-scaling, DDC and color-correction values from the
 * driver-settings interfaces into those holders. DoApply writes requested image-scaling changes
 * back and hands hue, saturation and temperature to a DeviceProperty2ColourCorrectionController.
 * Adapter ValueUpdated events refresh the aspect under LockCCAA, except the first event after
 * construction or destroy.
 */
using System;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Runtime;
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Component.Runtime.Shared;
using System.Collections.ObjectModel;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Runtime
{
    /// <summary>
    /// Runtime aspect for one LCD display index on one adapter. Instances are created only through
    /// the static Check method, since the constructor is private.
    /// </summary>
    sealed class RT_DeviceLCD2 : RT_GraphicsAspect, IDeviceLCD2
    {
        /// <summary>
        /// Status value that the driver-settings Get and GetLCDDDCInfo calls are compared against;
        /// any other value is logged as a failure.
        /// </summary>
        const int SUCCESS = 0;

        /// <summary>
        /// Class-scope locker for exclusion protection
        /// Unbounded cost due to possibility of many instances
        /// </summary>
		private static readonly object Locker = new object();

        /// <summary>
        /// Number of features Check expects in S.Features after construction; a mismatch stops
        /// Check before the aspect is added to the adapter's list.
        /// </summary>
        const int NFeatures = 3;

        /// <summary>
        /// Check compares each display's DisplayType against this value and skips every display
        /// that does not match.
        /// </summary>
        const int LCDDisplayType = DisplayType.LCD;

        /// <summary>
        /// Class-scope invalid options string
        /// Already formatted to accept a setting name string as argument
        /// </summary>
        const string Invalid = "Invalid DriverSettings propertyValue: ";

        /// <summary>
        /// Driver-settings interfaces used by DoRefresh, Parse and DoApply; under NullDriver those
        /// methods skip every call on them.
        /// </summary>
        IDEMDriverSettings_0601 iDEMDriverSettings;
        /// <summary>
        /// Source of the aspect-ratio, image-expansion and DDC values read in Parse and of the
        /// writes made in DoApply.
        /// </summary>
        IDEMDeviceLCDSettings_0601 iDEMDeviceLCDSettings;
        /// <summary>
        /// Handed to the color-correction controller in the constructor; this class makes no direct
        /// calls on it.
        /// </summary>
        IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        // Display Controller settings
        AspectSetting[] AL;  

        /// <summary>
        /// Aspect state object; every Requested, Current, Default and Client value that DoPut,
        /// DoCancel, DoApply and DoFactory compare is read through it.
        /// </summary>
        readonly SDeviceLCD2 S;     

        /// <summary>
        /// Nothing in this class assigns these readonly Secured holders directly; the SDeviceLCD2
        /// constructor call fills them through its ref parameters.
        /// </summary>
        readonly Secured<Usability, Value_Usability> AspectUsability;

        /// <summary>
        /// Current and default LCD info text; Parse sets the default's reported resolution and
        /// refresh rate from DDC data.
        /// </summary>
        readonly Secured<LCDInfo, Value_LCDInfo> LCDInfo_Current;
        /// <summary>
        /// Default LCD info. Parse writes the DDC maximum resolution and refresh rate into a fresh
        /// copy and stores it here.
        /// </summary>
        readonly Secured<LCDInfo, Value_LCDInfo> LCDInfo_Default;
        /// <summary>
        /// Usability of the LCD info control; Parse keeps its Accessible flag and forces Available
        /// and Supported to true.
        /// </summary>
        readonly Secured<Usability, Value_Usability> LCDInfoUsability;

        /// <summary>
        /// Image-scale holders; Parse derives their CurrentImageScale from the driver's expansion
        /// and scale-mode values.
        /// </summary>
        readonly Secured<LCDImageScale, Value_LCDImageScale> LCDImageScale_Current;
        /// <summary>
        /// Default image scale, built by Parse from the driver's requested expansion flag and
        /// requested scale mode.
        /// </summary>
        readonly Secured<LCDImageScale, Value_LCDImageScale> LCDImageScale_Default;
        /// <summary>
        /// Usability of the image-scale control, rewritten on every Parse with Available and
        /// Supported set to true.
        /// </summary>
        readonly Secured<Usability, Value_Usability> ImageScaleUsability;

        /// <summary>
        /// Hue value holders; only the color-correction controller reads and writes them after
        /// construction.
        /// </summary>
        readonly Secured<int, Value_int> Hue_Current;
        readonly Secured<int, Value_int> Hue_Default;
        readonly Secured<int, Value_int> Hue_MaxValue;
        readonly Secured<int, Value_int> Hue_MinValue;
        readonly Secured<int, Value_int> Hue_Step;
        readonly Secured<bool, Value_bool> Hue_Adjustable;

        /// <summary>
        /// Saturation value holders, passed to the color-correction controller in the same order as
        /// the hue group.
        /// </summary>
        readonly Secured<int, Value_int> Saturation_Current;
        readonly Secured<int, Value_int> Saturation_Default;
        readonly Secured<int, Value_int> Saturation_MaxValue;
        readonly Secured<int, Value_int> Saturation_MinValue;
        readonly Secured<int, Value_int> Saturation_Step;
        readonly Secured<bool, Value_bool> Saturation_Adjustable;

        /// <summary>
        /// Color-temperature value holders, the third group handed to the color-correction
        /// controller.
        /// </summary>
        readonly Secured<int, Value_int> Temperature_Current;
        readonly Secured<int, Value_int> Temperature_Default;
        readonly Secured<int, Value_int> Temperature_MaxValue;
        readonly Secured<int, Value_int> Temperature_MinValue;
        readonly Secured<int, Value_int> Temperature_Step;
        readonly Secured<bool, Value_bool> Temperature_Adjustable;

        /// <summary>
        /// Usability of the color-correction controls, also passed to the controller.
        /// </summary>
        readonly Secured<Usability, Value_Usability> ColorCorrectionUsability;

        /// <summary>
        /// Kept in a field so that DoDestroy unsubscribes the same delegate instance the
        /// constructor subscribed.
        /// </summary>
        readonly NotifyCCAA DeviceLCDNotifyAdapterValueUpdated;
        /// <summary>
        /// True until the first adapter ValueUpdated event arrives; that first event only clears
        /// the flag and does not refresh.
        /// </summary>
        bool FirstAdapterUpdatedRefresh;

        /// <summary>
        /// Handles hue, saturation and temperature parsing, putting, resetting, factory restore and
        /// applying for this aspect.
        /// </summary>
        DeviceProperty2ColourCorrectionController ColorCorrectionController;

        /// <summary>
        /// The base receives the name "DeviceLCD2." plus the display index, so display index 2
        /// gives the aspect name "DeviceLCD2.2". cousinAspect_ tells Check whether the state was
        /// taken from an existing cousin aspect.
        /// </summary>
        RT_DeviceLCD2(HAdapter adapter_, IGraphicsAdapter iGraphicsAdapter_, IGraphicsCaste iGraphicsCaste_, IDEMDriverSettings_0601 iDEMDriverSettings_, IDEMDeviceLCDSettings_0601 iDEMDeviceLCDSettings_, IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings_, bool nd_, SDeviceInfo info_, out bool cousinAspect_)
            : base("DeviceLCD2." + info_.DisplayIndex, adapter_, Locker, SGraphicsCaste.CasteName, iGraphicsCaste_, iGraphicsAdapter_, true, true)
        {
			// Assigned at once because it is an out parameter; the lock block below overwrites it
			// with the real result.
			cousinAspect_ = false;

            // Each required argument is checked in turn and a null one is reported through
            // Services under its parameter name.
            if (null == iGraphicsAdapter_) Services.ReportNullArgumentAndThrowException("_iGraphicsAdapter");
            if (null == iGraphicsCaste_) Services.ReportNullArgumentAndThrowException("_iGraphicsCaste");
            if (null == iDEMDriverSettings_) Services.ReportNullArgumentAndThrowException("_iDEMDriverSettings");
            if (null == iDEMDeviceLCDSettings_) Services.ReportNullArgumentAndThrowException("_iDEMDeviceLCDSettings");
            if (null == iDEMDeviceCommon2Settings_) Services.ReportNullArgumentAndThrowException("_iDEMDeviceCommon2Settings");
            if (null == info_) Services.ReportNullArgumentAndThrowException("info");

            iDEMDriverSettings = iDEMDriverSettings_;
            iDEMDeviceLCDSettings = iDEMDeviceLCDSettings_;
            iDEMDeviceCommon2Settings = iDEMDeviceCommon2Settings_;
            // NullDriver makes DoRefresh, Parse and DoApply skip every call into the
            // driver-settings interfaces while still updating the aspect state.
            NullDriver = nd_;

            // The first ValueUpdated event after subscribing is swallowed by NotifyeeValueUpdated,
            // because Check already performs its own initial refresh.
            this.FirstAdapterUpdatedRefresh = true;

            // The handler is subscribed before the aspect is added to the adapter list, so adapter
            // updates can reach it from then on.
            this.DeviceLCDNotifyAdapterValueUpdated = this.NotifyeeValueUpdated;

			this.IGraphicsAdapter.ValueUpdated += this.DeviceLCDNotifyAdapterValueUpdated;

            // GetCousinAspect and the construction of S run inside one LockCCAA section, so a
            // cousin's state is read while no other holder of that lock is changing it.
            lock (LockCCAA)
            {
                // A cousin that is not an RT_DeviceLCD2 turns into null here and is treated as no
                // cousin.
                RT_DeviceLCD2 cousin_aspect = GetCousinAspect() as RT_DeviceLCD2;

                if (null != cousin_aspect)
                {
                    // Check uses this flag to call only PreNotify on the new aspect instead of
                    // running the initial driver refresh.
                    cousinAspect_ = true;
 
                    // This branch seeds S from the cousin's S. Both branches pass the same ref
                    // list, which is the only way the readonly Secured fields and the base's
                    // HasChanges and HasUpdated get their values.
                    S = new SDeviceLCD2(this,
                                        ref this.AspectUsability,
                                        ref this.LCDInfo_Current,
                                        ref this.LCDInfo_Default,
                                        ref this.LCDInfoUsability,
                                        ref this.LCDImageScale_Current,
                                        ref this.LCDImageScale_Default,
                                        ref this.ImageScaleUsability,
                                        ref this.Hue_Current,
                                        ref this.Hue_Default,
                                        ref this.Hue_MaxValue,
                                        ref this.Hue_MinValue,
                                        ref this.Hue_Step,
                                        ref this.Hue_Adjustable,
                                        ref this.Saturation_Current,
                                        ref this.Saturation_Default,
                                        ref this.Saturation_MaxValue,
                                        ref this.Saturation_MinValue,
                                        ref this.Saturation_Step,
                                        ref this.Saturation_Adjustable,
                                        ref this.Temperature_Current,
                                        ref this.Temperature_Default,
                                        ref this.Temperature_MaxValue,
                                        ref this.Temperature_MinValue,
                                        ref this.Temperature_Step,
                                        ref this.Temperature_Adjustable,
                                        ref this.ColorCorrectionUsability,
                                        ref this.HasChanges,
                                        ref this.HasUpdated,
                                        cousin_aspect.S);
                    }
                    else
                    {
                    // Without a cousin, S is seeded from info_, which Check filled with the
                    // display index, ControllerIndex and ActualAdapterIndex of -1, and
                    // Disconnected.
                    cousinAspect_ = false;
     
                    // The same ref list as the cousin branch; only the last argument differs, so a
                    // change to one list must be repeated in the other.
                    S = new SDeviceLCD2(this,
                                        ref this.AspectUsability,
                                        ref this.LCDInfo_Current,
                                        ref this.LCDInfo_Default,
                                        ref this.LCDInfoUsability,
                                        ref this.LCDImageScale_Current,
                                        ref this.LCDImageScale_Default,
                                        ref this.ImageScaleUsability,
                                        ref this.Hue_Current,
                                        ref this.Hue_Default,
                                        ref this.Hue_MaxValue,
                                        ref this.Hue_MinValue,
                                        ref this.Hue_Step,
                                        ref this.Hue_Adjustable,
                                        ref this.Saturation_Current,
                                        ref this.Saturation_Default,
                                        ref this.Saturation_MaxValue,
                                        ref this.Saturation_MinValue,
                                        ref this.Saturation_Step,
                                        ref this.Saturation_Adjustable,
                                        ref this.Temperature_Current,
                                        ref this.Temperature_Default,
                                        ref this.Temperature_MaxValue,
                                        ref this.Temperature_MinValue,
                                        ref this.Temperature_Step,
                                        ref this.Temperature_Adjustable,
                                        ref this.ColorCorrectionUsability,
                                        ref this.HasChanges,
                                        ref this.HasUpdated,
                                        info_);
                    }
	                }

            // The aspect starts with the usability its base was given (available to everyone).
            if (AspectIsStartingWithUsabilityAvailableSet) this.AspectUsability.SetValue(new Usability(AspectIsStartingWithUsabilityAvailableTo));

            // Built after the SDeviceLCD2 call because that call is what assigns the Secured
            // fields passed here.
            this.ColorCorrectionController = new DeviceProperty2ColourCorrectionController(iDEMDeviceCommon2Settings,
                                                                                           Hue_Current,
                                                                                           Hue_Default,
                                                                                           Hue_MaxValue,
                                                                                           Hue_MinValue,
                                                                                           Hue_Step,
                                                                                           Hue_Adjustable,
                                                                                           Saturation_Current,
                                                                                           Saturation_Default,
                                                                                           Saturation_MaxValue,
                                                                                           Saturation_MinValue,
                                                                                           Saturation_Step,
                                                                                           Saturation_Adjustable,
                                                                                           Temperature_Current,
                                                                                           Temperature_Default,
                                                                                           Temperature_MaxValue,
                                                                                           Temperature_MinValue,
                                                                                           Temperature_Step,
                                                                                           Temperature_Adjustable,
                                                                                           ColorCorrectionUsability);
        	}

        /// <summary>
        /// Called for an adapter to create LCD aspects. Any missing adapter, caste or settings
        /// interface ends the call silently, and any exception is logged through
        /// Services.Exception.
        /// </summary>
        public static void Check(HAdapter adapter_, string aspectFilter, System.Collections.Generic.List<HAspect> hAspectCreateList, System.Collections.Generic.List<HAspect> hAspectDestroyList)
        {
        	// Every failing step below returns without creating any aspect, apart from the
        	// feature-count check, which stops partway through the display loop.
        	try
        	{
            	if (null == adapter_) return;

                // The adapter must also be an IGraphicsAdapter, and its caste an IGraphicsCaste,
                // for the aspect to be built.
                IGraphicsAdapter iGraphicsAdapter = adapter_ as IGraphicsAdapter;
                if (null == iGraphicsAdapter) return;

                if (null == adapter_.Caste) return;

				IGraphicsCaste iGraphicsCaste = adapter_.Caste as IGraphicsCaste;
                if (null == iGraphicsCaste) return;

                // In null-driver mode the three settings interfaces are not looked up and stay
                // null.
                bool nd = CheckForNullDriver(adapter_, "DeviceLCD2");
                IDEMDriverSettings_0601 iDEMDriverSettings = null;
                IDEMDeviceLCDSettings_0601 iDEMDeviceLCDSettings = null;
                IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings = null;
                if (!nd)
                {
                    // Each settings interface is requested by its type's name string; a missing
                    // one ends Check.
                    iDEMDriverSettings = G.GetIDEMI(typeof(IDEMDriverSettings_0601).ToString()) as IDEMDriverSettings_0601;
                    if (null == iDEMDriverSettings) return;

                    iDEMDeviceLCDSettings = G.GetIDEMI(typeof(IDEMDeviceLCDSettings_0601).ToString()) as IDEMDeviceLCDSettings_0601;
                    if (null == iDEMDeviceLCDSettings) return;

                    iDEMDeviceCommon2Settings = G.GetIDEMI(typeof(IDEMDeviceCommon2Settings_0601).ToString()) as IDEMDeviceCommon2Settings_0601;
                    if (null == iDEMDeviceCommon2Settings) return;
				}

                // A null-driver adapter gets the aspect even when Available reports it
                // unavailable.
                if (iGraphicsAdapter.Available("DeviceLCD2", Services.shellType) || nd)
                {
                    // Find must succeed and the adapter must have an aspect list to add to.
                    if ((true == iGraphicsAdapter.Find("DeviceLCD2")) &&
                        (null != adapter_.AspectList))
                    {
                        //by default, adapter claims to support DFP, CRT, TV with displays manager
                        SGraphicsAdapter gAdapter = adapter_.SAdapter as SGraphicsAdapter;

                        // Adapters whose SAdapter is not an SGraphicsAdapter have no
                        // displays-manager info, so no aspects are created for them.
                        if (null != gAdapter)
                        {
                            // Each available display is examined; only LCD-type displays produce
                            // an aspect, one per display.
                            ReadOnlyCollection<DisplayInfo> dispInfo_ = gAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                        
                            for (int i = 0; i < dispInfo_.Count; ++i)
							{
							    DisplayInfo displayInfo = dispInfo_[i];

		                        // Displays of any other type are skipped, so an adapter with no
		                        // LCD display ends Check without creating anything.
		                        if (LCDDisplayType != displayInfo.DisplayType)
		                        {
                                    continue;
                                }

                        		// Controller and adapter indexes start at -1 and the state at
                        		// Disconnected; UpdateDeviceState fills them from displays-manager
                        		// info during the first Parse.
                        		SDeviceInfo deviceInfo = new SDeviceInfo();
						        deviceInfo.DisplayIndex = displayInfo.DisplayIndex;
						        deviceInfo.ControllerIndex = -1;    // not yet know
						        deviceInfo.DisplayState = DeviceProperty2State.Disconnected;
                                deviceInfo.ActualAdapterIndex = -1; // not yet know

						        bool cousinAspect_;

                                // The constructor subscribes to the adapter's ValueUpdated before
                                // the feature check below runs.
                                RT_DeviceLCD2 DeviceLCD2 = new RT_DeviceLCD2(adapter_, iGraphicsAdapter, iGraphicsCaste, iDEMDriverSettings, iDEMDeviceLCDSettings, iDEMDeviceCommon2Settings, nd, deviceInfo, out cousinAspect_);

                                // With NFeatures of 3, any other feature count logs an error and
                                // returns, so later displays in the loop are not processed either.
                                if (NFeatures != DeviceLCD2.S.Features.Length)
                                {
	                            	Services.LogError("Expecting " + NFeatures + " features, but got " + DeviceLCD2.S.Features.Length + " instead");

                                    return;
                                }
                                
                                // Added to the list before the initial refresh, so the aspect is
                                // registered before its first ChangeAndNotify.
                                adapter_.AspectList.Add(DeviceLCD2);

                                if (cousinAspect_)
                                {
                                    // A cousin-seeded aspect already holds populated state, so it
                                    // only prepares its published copy.
                                    DeviceLCD2.PreNotify();
                                }
                                else
                                {
                                    // initial refresh, if it's not a cousin aspect
                                    DeviceLCD2.DoRefresh();
                                    // DoRefresh reads driver values into Current and Default;
                                    // DoCancel then copies Current into Requested so nothing is
                                    // pending.
                                    DeviceLCD2.DoCancel();

                                    // Both flags are raised before ChangeAndNotify so the first
                                    // published state counts as changed and updated.
                                    DeviceLCD2.HasChanges.W = true;
                                    DeviceLCD2.HasUpdated.W = true;
                                    DeviceLCD2.ChangeAndNotify();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception during the scan is reported here and not passed on to the caller.
                Services.Exception(e);
            }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Reads driver settings and reparses the aspect. When the Get call returns anything other
        /// than SUCCESS, Parse is skipped and the previous values stay in place.
        /// </summary>
        protected override void DoRefresh()
        {
		    if (!this.NullDriver)
		    {
	            // The call is keyed by the adapter's SAdapter.Index.
	            int iDEMDriverStatus = this.iDEMDriverSettings.Get(base.Adapter.SAdapter.Index, AL);
			    if (SUCCESS != iDEMDriverStatus)
			    {
                    Services.LogError("iDEMDriverSettings.Get failed with status " + iDEMDriverStatus);
                    
                    return;
                }

                this.Parse();
            }
            else
            {
                // In null-driver mode Parse runs on the defaults it sets up itself, with no driver
                // calls.
                this.Parse();
            }
    	}

        /// <summary>
        /// Copies a client's requested panel values into S and passes color values to the
        /// controller. A client that is not an SDeviceLCD2 is ignored.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect_)
        {
            // Only the controller's result sets this; differences in the LCD info or image-scale
            // requests never trigger a preview submit.
            bool ChangesMade = false;

        	SDeviceLCD2 client = clientSAspect_ as SDeviceLCD2;
            if (null != client)
            {
                // Requested values are written only when they differ from the client's, so equal
                // values are left untouched.
                if (this.S.LCDInfoText.Control.Requested != client.LCDInfoText.Control.Requested)
                {
                    this.S.LCDInfoText.Control.Requested = client.LCDInfoText.Control.Requested;
                }

                if (this.S.LCDImageScaleControls.Control.Requested != client.LCDImageScaleControls.Control.Requested)
                {
                    this.S.LCDImageScaleControls.Control.Requested = client.LCDImageScaleControls.Control.Requested;
                }

		        // The controller compares and copies the hue, saturation and temperature requests
		        // and returns whether anything changed.
		        ChangesMade = this.ColorCorrectionController.Put(this.S, client);

	            // While previewing, changed color values are pushed at once through
	            // SubmitRequestedValue, which applies them as temporary settings.
	            if (this.Previewing)
		        {
		            if (ChangesMade)
		            {
		                this.SubmitRequestedValue();
		            }
		        }
            }
        }

        /// <summary>
        /// Callers get a new SDeviceLCD2 built from S, never S itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SDeviceLCD2(this.S);
        }

        /// <summary>
        /// NoteChange is called on S before SAspect is rebuilt from it, so the published object is
        /// built after that call.
        /// </summary>
        protected override void DoPreNotify()
        {
            this.S.NoteChange();

            SAspect = new SDeviceLCD2(this.S);
        }

        // Use Image Scaling button on temp driver
        public void TogglePanelSettings()
        {
            // Cycles the requested image scale when scaling is enabled: CENTERED goes to
            // ASPECT_PRSRVING if MaintainAspectRatioEnabled is set and to NATIVE otherwise,
            // ASPECT_PRSRVING goes to NATIVE, and NATIVE goes to CENTERED.
            try
            {
                // The whole toggle runs under LockCCAA so Parse, the request and the publish are
                // not interleaved with adapter-driven refreshes.
                lock (this.LockCCAA)
                {
                    // Parse first, so the cycle starts from the scale the driver reports now
                    // rather than from a stale value.
                    this.Parse();

					// When ImageScaleEnabled is false, nothing is requested or applied.
					if (this.S.LCDImageScaleControls.Control.Current.ImageScaleEnabled)
					{
	                    // Determine image scaling type
		                LCDIMAGESCALE eLCDImageScale = this.S.LCDImageScaleControls.Control.Current.CurrentImageScale;

			            // if centered is selected, switch to an expanded mode
				        if (this.S.LCDImageScaleControls.Control.Current.CurrentImageScale == LCDIMAGESCALE.CENTERED) 
					    {
						    // if master checkbox enabled, set to aspect preserving mode
						    if (this.S.LCDImageScaleControls.Control.Current.MaintainAspectRatioEnabled) 
						    {
							    // Example: a panel reporting CENTERED with
							    // MaintainAspectRatioEnabled true is requested as ASPECT_PRSRVING;
							    // with it false, as NATIVE.
							    eLCDImageScale = LCDIMAGESCALE.ASPECT_PRSRVING;
						    }
						    else 
						    {
							    eLCDImageScale = LCDIMAGESCALE.NATIVE;
						    }
					    }
					    // if aspect preserving is selected, switch to native
					    else if (LCDIMAGESCALE.ASPECT_PRSRVING == this.S.LCDImageScaleControls.Control.Current.CurrentImageScale) 
					    {
						    eLCDImageScale = LCDIMAGESCALE.NATIVE;
					    }
					    // if native is selected, switch to centered
					    else if (LCDIMAGESCALE.NATIVE == this.S.LCDImageScaleControls.Control.Current.CurrentImageScale) 
					    {
						    // Any scale value not matched by these three branches keeps the
						    // current value taken above.
						    eLCDImageScale = LCDIMAGESCALE.CENTERED;
					    }

                        // The Requested value is read into a local, changed and written back
                        // through the Requested setter.
                        LCDImageScale lcdImageScale = this.S.LCDImageScaleControls.Control.Requested;
                        lcdImageScale.CurrentImageScale = eLCDImageScale;
                        this.S.LCDImageScaleControls.Control.Requested = lcdImageScale;

                        // Client is set to the same request, matching the value that
                        // ChangeAndNotify publishes.
                        this.S.LCDImageScaleControls.Control.Client = this.S.LCDImageScaleControls.Control.Requested;

                        // The request is published first: the component applies what the aspect published.
                        ChangeAndNotify();
                        // Apply goes through the component, which ends in this aspect's DoApply,
                        // where the requested scale is written to the driver.
                        this.IRTComponent.Apply();
	                }
				}
            }
            catch (Exception e)
            {
                // Exceptions from parsing or applying are reported and not rethrown to the caller.
                Services.Exception(e);
            }
        }

		/// <summary>
		/// Pushes the requested color values to the driver as temporary settings through the
		/// controller.
		/// </summary>
		protected override void SubmitRequestedValue()
		{
            this.ColorCorrectionController.ApplyTempSettings(this.S); 
		}

 		/// <summary>
 		/// Applies the color values held in S through the controller.
 		/// </summary>
 		protected override void SubmitCurrentValue()
		{
            ColorCorrectionController.Apply(S);
		}

 		/// <summary>
 		/// Unsubscribes the adapter handler with the stored delegate and clears driver references.
 		/// </summary>
 		protected override void DoDestroy()
        {
			base.IGraphicsAdapter.ValueUpdated -= this.DeviceLCDNotifyAdapterValueUpdated;
            // Reset so the first update event after a later subscription is again ignored.
            this.FirstAdapterUpdatedRefresh = true;

            this.AL = null;

            this.iDEMDriverSettings = null;
            this.iDEMDeviceLCDSettings = null;
        }

        /// <summary>
        /// Rebuilds this display's connection state from the adapter's displays-manager info and
        /// stores it in S.DeviceInfo only when it differs.
        /// </summary>
        void UpdateDeviceState()
        {
            // The adapter is read fresh on each call, so the state follows the adapter's current
            // display list.
            SGraphicsAdapter adapter_ = IGraphicsAdapter.GetSAdapter() as SGraphicsAdapter;

            // Defaults of Disconnected and -1 indexes remain when no available display has this
            // display index.
            SDeviceInfo info_ = new SDeviceInfo();

            info_.DisplayIndex = this.S.DeviceInfo.DisplayIndex;
            info_.DisplayState = DeviceProperty2State.Disconnected;
            info_.ControllerIndex = -1;
			info_.ActualAdapterIndex = -1;

            ReadOnlyCollection<DisplayInfo> dispInfo_ = adapter_.DisplaysManagerInfo.GetAvailableDisplays();

            for (int i = 0; i < dispInfo_.Count; ++i)
			{
			    DisplayInfo displayInfo = dispInfo_[i];

              	if (displayInfo.DisplayIndex == info_.DisplayIndex)
                {
                    // Connected needs both a true DisplayStatus and a real adapter index. For
                    // example, DisplayStatus true with AdapterIndex -1 stays Disconnected.
                    if (displayInfo.DisplayStatus && (-1 != displayInfo.AdapterIndex))
                    {
                        info_.DisplayState = DeviceProperty2State.Connected;
                    }

                    // The adapter and controller indexes are copied even for a disconnected
                    // display, so they may hold -1 or real values.
                    info_.ActualAdapterIndex = displayInfo.AdapterIndex;
                    info_.ControllerIndex = displayInfo.ControllerIndex;

                    // Only the first display with a matching index is used.
                    break;
                }
            }

            // When the state differs, it is cloned into S.DeviceInfo and HasUpdated is raised, so
            // an unchanged state does not mark the aspect updated.
            if (false == this.S.DeviceInfo.Equals(info_))
            {
                this.S.DeviceInfo.CloneInfo(info_);

                this.HasUpdated.W = true;
            }
        }

        /// <summary>
        /// Loads image-scaling, LCD info and color-correction values into the Secured holders;
        /// every driver call below takes its adapter, controller and display indexes from
        /// S.DeviceInfo.
        /// </summary>
        void Parse()
        {
            // Must run first, since the driver calls below read S.DeviceInfo's ActualAdapterIndex
            // and ControllerIndex.
            UpdateDeviceState();

			LCDIMAGESCALE lcdScaleType;
            // In null-driver mode these keep their initial values, so the aspect-ratio flag stays
            // false and both scale modes stay -1.
            int dwDriverRetVal = -1;
            bool lcdMaintainAspectRatioEnabled_Tmp = false;
            int dwLCDScaleMode = -1;
            int dwLCDScaleModeRequested = -1;

            if (!this.NullDriver)
            {
                // Fills the maintain-aspect-ratio flag and the current and requested scale modes
                // through its ref parameters.
                dwDriverRetVal = this.iDEMDeviceLCDSettings.GetLCDPerservedAspectRatio(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.DisplayIndex, ref lcdMaintainAspectRatioEnabled_Tmp, ref dwLCDScaleMode, ref dwLCDScaleModeRequested);
            }

            // Each holder is updated by copying its value into a new LCDImageScale, changing
            // fields and storing it back with SetValue.
            LCDImageScale lcdImageScale = new LCDImageScale(this.LCDImageScale_Default.Value.Value);
            lcdImageScale.ImageScaleEnabled = true;
            LCDImageScale_Default.SetValue(lcdImageScale);

            lcdImageScale = new LCDImageScale(this.LCDImageScale_Current.Value.Value);
            // The current ImageScaleEnabled takes the value of the control's Default image scale
            // read through S.
            lcdImageScale.ImageScaleEnabled = this.S.LCDImageScaleControls.Control.Default.ImageScaleEnabled;
            LCDImageScale_Current.SetValue(lcdImageScale);

            // All three stay false under NullDriver, which makes both the default and the current
            // scale resolve to CENTERED below.
            bool isScalingEnabled = false;
            bool isScalingEnabledRequested = false;
            bool originalisScalingEnabled = false;

            if (!this.NullDriver)
            {
            	// Fills the original, current and requested expansion flags through ref
            	// parameters.
            	dwDriverRetVal = this.iDEMDeviceLCDSettings.GetLCDImageExpansion(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, ref originalisScalingEnabled, ref isScalingEnabled, ref isScalingEnabledRequested);
            }

            lcdImageScale = new LCDImageScale(this.LCDImageScale_Default.Value.Value);
            // set flag for if aspect ratio preserved for image scaling
            lcdImageScale.MaintainAspectRatioEnabled = lcdMaintainAspectRatioEnabled_Tmp;

            // The default scale comes from the requested values: requested expansion with mode 1
            // gives ASPECT_PRSRVING, requested expansion with any other mode, say 0, gives NATIVE,
            // and no requested expansion gives CENTERED.
            if (isScalingEnabledRequested)
            {
            	lcdScaleType = (1 == dwLCDScaleModeRequested) ? LCDIMAGESCALE.ASPECT_PRSRVING : LCDIMAGESCALE.NATIVE;
            }
            else
            {
                lcdScaleType = LCDIMAGESCALE.CENTERED;
            }
            lcdImageScale.CurrentImageScale = lcdScaleType;
            LCDImageScale_Default.SetValue(lcdImageScale);

            lcdImageScale = new LCDImageScale(this.LCDImageScale_Current.Value.Value);
            lcdImageScale.MaintainAspectRatioEnabled = lcdMaintainAspectRatioEnabled_Tmp;
            // The current scale follows the same mapping, using the live expansion flag and the
            // live scale mode.
            if (isScalingEnabled)
            {
                if (1 == dwLCDScaleMode)
                {
                    lcdImageScale.CurrentImageScale = LCDIMAGESCALE.ASPECT_PRSRVING;
                }
                else
                {
                    lcdImageScale.CurrentImageScale = LCDIMAGESCALE.NATIVE;
                }
            }
            else
            {
                lcdImageScale.CurrentImageScale = LCDIMAGESCALE.CENTERED;
            }
            
            LCDImageScale_Current.SetValue(lcdImageScale);

            // Accessible is carried over from the existing value; Available and Supported are
            // always set to true.
            Usability tmpUsability = new Usability();
            tmpUsability.Accessible = ImageScaleUsability.Value.Value.Accessible;
            tmpUsability.Available = true;
            tmpUsability.Supported = true;
            ImageScaleUsability.SetValue(tmpUsability);

            LCDInfo lcdInfo_tmp;
            // Starts as a new struct, so after a failed or skipped DDC read its fields keep
            // whatever a new LCDDDCStruct holds.
            LCDDDCStruct LCDDDCInfo_Default = new LCDDDCStruct();

            if (!this.NullDriver)
            {
                dwDriverRetVal = this.iDEMDeviceLCDSettings.GetLCDDDCInfo(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.DisplayIndex, ref LCDDDCInfo_Default);
			    // A failed DDC read is logged but parsing goes on with the values already in the
			    // struct.
			    if (SUCCESS != dwDriverRetVal)
			    {
                    Services.LogError("iDEMDriverSettings.GetLCDDisplayConfig failed with status " + dwDriverRetVal);

                    // continue...
                }
            }

            lcdInfo_tmp = new LCDInfo(this.LCDInfo_Default.Value.Value);
            // The resolution text joins width and height with "x"; for example, 1920 and 1080 give
            // "1920x1080".
            lcdInfo_tmp.StrMaxReportedRes = LCDDDCInfo_Default.MaxResolutionX.ToString() + "x" + LCDDDCInfo_Default.MaxResolutionY;
            lcdInfo_tmp.StrMaxReportedRR = LCDDDCInfo_Default.MaxRefreshRate.ToString();
            LCDInfo_Default.SetValue(lcdInfo_tmp);

            lcdInfo_tmp = new LCDInfo(this.LCDInfo_Current.Value.Value);
            // The current LCD info is stored as the Default LCDInfoText value read through S.
            lcdInfo_tmp = this.S.LCDInfoText.Control.Default;
            LCDInfo_Current.SetValue(lcdInfo_tmp);

            tmpUsability = new Usability();
            tmpUsability.Accessible = LCDInfoUsability.Value.Value.Accessible;
            tmpUsability.Available = true;
            tmpUsability.Supported = true;
            // Usability is rebuilt the same way as for image scale: Accessible kept, Available and
            // Supported set to true.
            LCDInfoUsability.SetValue(tmpUsability);

            // Color corrections
            ColorCorrectionController.Parse(this.S);
        }

		/// <summary>
		/// Discards pending requests by copying each Current value back into Requested, and resets
		/// color values through the controller.
		/// </summary>
		protected override void DoCancel() 
		{
            bool ChangesMade = false;

           	// Each panel control is written only when its requested value differs from its current
           	// one.
           	if (this.S.LCDInfoText.Control.Requested != this.S.LCDInfoText.Control.Current)
            {
                this.S.LCDInfoText.Control.Requested = this.S.LCDInfoText.Control.Current;
            }

            if (this.S.LCDImageScaleControls.Control.Requested != this.S.LCDImageScaleControls.Control.Current)
            {
                this.S.LCDImageScaleControls.Control.Requested = this.S.LCDImageScaleControls.Control.Current;
            }

        	// Reset reports whether any color value was reset; if so, the reset values are pushed
        	// at once as temporary settings.
        	if (ColorCorrectionController.Reset(this.S))
            {
                ChangesMade = true;

                this.ColorCorrectionController.ApplyTempSettings(this.S); 
            }

	        // While previewing, a color reset is also applied through SubmitCurrentValue.
	        if (this.Previewing)
	        {
	            if (ChangesMade)
	            {
                    this.SubmitCurrentValue();
	            }
	        }
		}

        /// <summary>
        /// Writes requested image-scaling changes to the driver, applies color changes, and then
        /// rereads the driver state when anything changed.
        /// </summary>
        protected override void DoApply()
        {
            bool changesMade_aspect = false;
            bool changesMade_colorMgmt = false;

            try
            {
                // Panel settings

                // LCD Info
                if (this.S.LCDInfoText.Control.Current != this.S.LCDInfoText.Control.Requested)
                {    
                    // An LCD info change only raises the flag; no driver call is made for it.
                    changesMade_aspect = true;
                }

                // A requested NATIVE sets preserved aspect ratio to 0 and ASPECT_PRSRVING sets it
                // to 1, both with expansion enabled; any other scale, such as CENTERED, only
                // disables expansion.
                if (this.S.LCDImageScaleControls.Control.Current != this.S.LCDImageScaleControls.Control.Requested)
                {   
                    if (this.S.LCDImageScaleControls.Control.Requested.CurrentImageScale == LCDIMAGESCALE.NATIVE)
                    {
                        if (!this.NullDriver)
                        {
                            this.iDEMDeviceLCDSettings.SetLCDPerservedAspectRatio(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, 0);
                            this.iDEMDeviceLCDSettings.SetLCDImageExpansion(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, true);
                         }
                    }
                    else if (this.S.LCDImageScaleControls.Control.Requested.CurrentImageScale == LCDIMAGESCALE.ASPECT_PRSRVING)
                    {
                        if (!this.NullDriver)
                        {
                            this.iDEMDeviceLCDSettings.SetLCDPerservedAspectRatio(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, 1);
                            this.iDEMDeviceLCDSettings.SetLCDImageExpansion(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, true);
                         }
                    }
					else
					{
                        if (!this.NullDriver)
                        {
                            this.iDEMDeviceLCDSettings.SetLCDImageExpansion(this.S.DeviceInfo.ActualAdapterIndex, this.S.DeviceInfo.ControllerIndex, this.S.DeviceInfo.DisplayIndex, false);
                        }
					}

                    // Raised even under NullDriver, where no driver call was made, so the refresh
                    // below still runs.
                    changesMade_aspect = true;
                }

                // Color Management
                changesMade_colorMgmt = this.ColorCorrectionController.Apply(this.S);

	            // Outside preview mode, applied color changes are also submitted as temporary
	            // settings.
	            if (!this.Previewing)
		        {
                    if (changesMade_colorMgmt)
					{        
                    	this.SubmitRequestedValue();
					}
		        }
            }
			catch (Exception e)
            {
                // Exceptions are reported and the method continues, so the refresh below runs for
                // any flags set before the failure.
                Services.Exception(e);
            }

            // Refresh GUI with updated/driver validated values...
            if (changesMade_aspect || changesMade_colorMgmt)
            {
                // DoRefresh rereads what the driver accepted, and DoCancel then aligns Requested
                // with those values.
                this.DoRefresh();
                this.DoCancel();
            }

			// ...but preserve the changesMade_colorMgmt flag
			// because GUI editbox entries aren't updated in real-time,
			// and have to be captured for green prints in the GUI

            if (changesMade_colorMgmt) HasChanges.W = true;  //for hreg/green prints
        }

        /// <summary>
        /// Restores factory defaults: pending requests are cleared first, then each panel control
        /// that differs from its Default gets that Default as its request.
        /// </summary>
        protected override void DoFactory()
        {
            // DoCancel runs first so any earlier unapplied request does not mix with the factory
            // values.
            DoCancel();

            // Panel settings

            // LCD Info
            if (this.S.LCDInfoText.Control.Current != this.S.LCDInfoText.Control.Default)
            {
                this.S.LCDInfoText.Control.Requested = this.S.LCDInfoText.Control.Default;
            }

            if (this.S.LCDImageScaleControls.Control.Current != this.S.LCDImageScaleControls.Control.Default)
            {
                this.S.LCDImageScaleControls.Control.Requested = this.S.LCDImageScaleControls.Control.Default;
            }

            // The controller restores its own factory color values and reports whether any
            // changed.
            bool changesMade_colorMgmt = ColorCorrectionController.Factory(this.S);

            // Nothing is applied unless the base reports changes were made; in that case DoApply
            // writes the factory requests.
            if (this.MadeChanges)
            {
                if (this.Previewing)
                {
                    if (changesMade_colorMgmt)
                    {
                        this.SubmitRequestedValue();
                    }                
                }
        
                this.DoApply();
            }
        }
		
		/// <summary>
		/// Handles adapter ValueUpdated events and refreshes this aspect when the update belongs to
		/// the adapter that owns its display.
		/// </summary>
		public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA_)
		{
		    // The incoming state is used as an SGraphicsAdapter below, for its index and
		    // displays-manager info.
		    SAdapter newSAdapter_ = newSCCAA_ as SAdapter;
            
            // The first event only clears FirstAdapterUpdatedRefresh, so the refresh below starts
            // with the second event.
            if (false == this.FirstAdapterUpdatedRefresh)
            {
            	bool adapterUpdated = false;

            	SGraphicsAdapter sGraphicsAdapter = newSAdapter_ as SGraphicsAdapter;

			    // Where the GPU shows more than one desktop (dual view), only the adapter that owns
			    // this display may refresh it. A display with adapter index -1 is claimed by the
			    // adapter whose index equals FirstControllerDEMAdapterIndex. Otherwise any adapter
			    // update refreshes.
			    if (this.IGraphicsCaste.GetNumberOfEnabledCousins(sGraphicsAdapter.Index) >= 1)
			    {
                    // Only the first available display with this aspect's display index decides
                    // the result; if none matches, no refresh happens.
                    ReadOnlyCollection<DisplayInfo> dispInfo_ = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();

                    for (int i = 0; i < dispInfo_.Count; ++i)
                    {
                        DisplayInfo displayInfo = dispInfo_[i];

                        if (displayInfo.DisplayIndex == this.S.DeviceInfo.DisplayIndex)
                        {
                            // Example: an update from adapter 1 refreshes when the display's
                            // AdapterIndex is 1, or when it is -1 and
                            // FirstControllerDEMAdapterIndex is also 1; with AdapterIndex 0 it
                            // does not.
                            if (sGraphicsAdapter.Index == displayInfo.AdapterIndex)
                            {
                                adapterUpdated = true;
                                break;
                            }
                            else if ((-1 == displayInfo.AdapterIndex) &&
                                     (sGraphicsAdapter.Index == sGraphicsAdapter.DisplaysManagerInfo.FirstControllerDEMAdapterIndex))
                            {
                                adapterUpdated = true;
                                break;
                            }
                            else
                            {
                                // A display owned by another adapter ends the search without a
                                // refresh.
                                break;
                            }
                        }
                    }
                }
                else
                {
                    adapterUpdated = true;
                }

                if (adapterUpdated)
                {
                    // Refresh, cancel and publish run together under LockCCAA so they do not
                    // interleave with TogglePanelSettings or cousin construction.
                    lock (this.LockCCAA)
                    {
                        this.DoRefresh();
                        // DoCancel after DoRefresh makes Requested match the freshly read Current
                        // values before ChangeAndNotify publishes them.
                        this.DoCancel();

                        ChangeAndNotify();  

                        // no need to call DoApply... AdapterManager will take care of it,
                        // in its built in ApplyPriorityMRL when PostOp notification is received
                    }
                }
            }
            else
            {
                // Cleared here, so every later event goes through the ownership check above.
                this.FirstAdapterUpdatedRefresh = false;
            }
		}
    }
}
