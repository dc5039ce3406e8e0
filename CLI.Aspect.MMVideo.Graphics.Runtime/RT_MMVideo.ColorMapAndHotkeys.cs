/*
 * Runtime part of the MMVideo aspect that ties the aspect's lifetime to driver and adapter
 * notifications, turns a chosen preset ("main set") into overlay colour values and sends them to
 * the driver, builds deinterlace capability masks, and handles video hotkeys.
 * AddFirstNotifyValueChanges, RemoveLastNotifyValueChanges and DoDestroy share the
 * FirstMMVideoClientLaunch and adapterNotifyAdded flags, so each launch or subscription is undone
 * at most once. The colour path runs from MapMainSetandColorSettings through
 * MapMainSetToColorSettings into mmVideoSettings, then to SetColorSettingsToDriver under LockCCAA.
 * Every hotkey reads a settings object with Get, changes Requested values, writes it back with Put
 * and then calls Apply.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.NEWAEM.Foundation;
using VELVIVEX.AEM.Actions.CCAA.Shared;

using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;



namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    /// <summary>
    /// RT implementation for MMVideo
    /// </summary>
    sealed partial class RT_MMVideo : RT_GraphicsAspect,IMMVideo
    {
        /// <summary>
        /// Unsubscribes MMVideoNotifyAdapterValueUpdated only while adapterNotifyAdded says it is
        /// attached, then clears the flag. RemoveLastNotifyValueChanges and DoDestroy can both
        /// reach this method, and the flag makes the second call do nothing.
        /// </summary>
        void ResetAdapterUpdateNotify()
        {
          if (adapterNotifyAdded)
          {
            IGraphicsAdapter.ValueUpdated -= this.MMVideoNotifyAdapterValueUpdated;
            adapterNotifyAdded = false;
          }
        }

        /// <summary>
        /// The driver event is registered on every call. FirstMMVideoClientLaunch makes the app
        /// launch happen once per cycle: after the flag is set, later calls skip the launch until
        /// RemoveLastNotifyValueChanges or DoDestroy clears it. The launch also needs
        /// ReqLoadVideoDriver.
        /// </summary>
        protected override void AddFirstNotifyValueChanges() 
        {
            RegisterGraphicsDriverEvent();          
            // The debug trace inside this block goes through LogError and is written only when
            // _LogDebugMsgOn is set.
            if (!FirstMMVideoClientLaunch)		         
            { 
                if (_LogDebugMsgOn)
                    LogMessages.LogError("RT_MMVideo::AddFirstNotifyValueChanges"); 
                FirstMMVideoClientLaunch = true;
                if (ReqLoadVideoDriver)
                {
                    LaunchMMApp();
                }
            }
            // The adapter value-updated subscription is added after the launch check, on every
            // call, whether or not a launch took place.
            SetAdapterUpdateNotify();
        }

        protected override void RemoveLastNotifyValueChanges()
        {   
            //need to kill LoadDriverApp if it's running
            KillLoadDriverApp();

            // Clearing the flag after the load-driver app is killed lets the next
            // AddFirstNotifyValueChanges launch it again.
            if (FirstMMVideoClientLaunch)
            {
                if (_LogDebugMsgOn)
                    LogMessages.LogError("RT_MMVideo::RemoveLastNotifyValueChanges"); 
                FirstMMVideoClientLaunch = false;
            }
            // The adapter subscription is dropped last; its flag guard keeps this safe to repeat
            // from DoDestroy.
            ResetAdapterUpdateNotify();
        }

        /// <summary>
        /// Tears down what AddFirstNotifyValueChanges set up: clears the launch flag, cleans up the
        /// app, removes the adapter subscription and unregisters the driver event. The flag is
        /// cleared first, so a later AddFirstNotifyValueChanges would launch the app again.
        /// </summary>
        protected override void DoDestroy()
        {
            FirstMMVideoClientLaunch = false;
            if (_LogDebugMsgOn)
                LogMessages.LogError("RT_MMVideo::DoDestroy FirstMMVideoClientLaunch = false"); 
            
            CleanMMApp();
           
            ResetAdapterUpdateNotify();
            UnRegisterGraphicsDriverEvent();
        }

        //
        //This is the main function to set all the color settings
        //
        bool MapMainSetandColorSettings(bool commitFlag, bool currentFlag, bool firstTime, bool mainSetChanged)
        {
            // When the main set and all five overlay values (appDecide, brightness, contrast,
            // saturation, hue) still equal their defaults, no mapping is done either way.
            // Otherwise a changed main set pushes its preset into the colours, and an unchanged
            // one is overwritten with the index that GetMainSet(false) returns for the current
            // colours.
            bool isSoftGuardManaged = false;
            if (mmVideoSettings.mainSetFeature.mainSet.Requested == mmVideoSettings.mainSetFeature.mainSet.Default &&
                mmVideoSettings.overlayFeature.appDecide.Requested == mmVideoSettings.overlayFeature.appDecide.Default &&
                mmVideoSettings.overlayFeature.brightness.Requested == mmVideoSettings.overlayFeature.brightness.Default &&
                mmVideoSettings.overlayFeature.contrast.Requested == mmVideoSettings.overlayFeature.contrast.Default &&
                mmVideoSettings.overlayFeature.saturation.Requested == mmVideoSettings.overlayFeature.saturation.Default &&
                mmVideoSettings.overlayFeature.hue.Requested == mmVideoSettings.overlayFeature.hue.Default)
            {                
                isSoftGuardManaged = true;
            }           
            if (!isSoftGuardManaged)
            {
                if (mainSetChanged)
                {
                    MapMainSetToColorSettings(mmVideoSettings.mainSetFeature.mainSet.Requested);
                }
                else
                {
                    mmVideoSettings.mainSetFeature.mainSet.Requested = (int)GetMainSet(false);
                }
            }
           // The driver is written only when isSet2Driver is set. Without it the method reports
           // success even though nothing was sent.
           bool sState = true;
            if (isSet2Driver)
            {
              sState = SetColorSettingsToDriver(commitFlag, currentFlag, firstTime);
            }
            return sState;
        } // end of MapMainSetandColorSettings

        /// <summary>
        /// Returns false while the adapter is being destroyed. Index 0 is stored and returns true
        /// with colours left alone. Indexes 1 to mainTableList.Length load the preset at index
        /// minus one; for example, index 3 parses mainTableList[2].
        /// </summary>
        bool MapMainSetToColorSettings(int mainSetIndex)
        {
            bool sState = false;
            if (!((IRTAdapter)Adapter).Destroying)
            {
                try
                {
                    // The index is stored before the range check. An index that is negative or
                    // above mainTableList.Length is still recorded, and appDecide is cleared, but
                    // the colours stay unchanged and the method returns false.
                    mmVideoSettings.mainSetFeature.mainSet.Requested = mainSetIndex;
                    if (mainSetIndex == 0)
                    {
                        return true; // app decide case
                    }

                    mmVideoSettings.overlayFeature.appDecide.Requested = false;
                    if (mainSetIndex >= 1 && mainSetIndex <= mainTableList.Length)
                    {
                        // The parsed array must hold at least four values, in the order
                        // brightness, contrast, saturation, hue. A shorter array throws, and the
                        // catch below logs it and returns false.
                        float[] result = new float[4];
                        result = ParseSettings(mainTableList[mainSetIndex - 1]);

                        mmVideoSettings.overlayFeature.brightness.Requested = result[0];
                        mmVideoSettings.overlayFeature.contrast.Requested = result[1];
                        mmVideoSettings.overlayFeature.saturation.Requested = result[2];
                        mmVideoSettings.overlayFeature.hue.Requested = result[3];

                        mmVideoSettings.overlayFeature.appDecide.Requested = false;
                        sState = true;
                    }
                }
                catch (System.Exception Ex)
                {
                    LogMessages.LogError("RT_MMVideo::MapMainSetToColorSettings Failed:" + Ex.Message);
                    sState = false;

                }
            }
            return sState;
        } // end of MapMainSetToColorSettings()

        /// <summary>
        /// Sets the MMVideo Color Setting to Driver
        /// </summary>
        /// <param name="commitFlag">Are we commiting the settings to HW programming registers now :TRUE if commit to HW, FALSE if just commit to driver</param>
        /// <param name="current"></param>
        /// <param name="firstTime"></param>
        /// <returns></returns>
        bool SetColorSettingsToDriver(bool commitFlag, bool current, bool firstTime)
        {
            // Returns false without touching the driver while the adapter is being destroyed.
            // Otherwise the driver call runs while holding LockCCAA, so it cannot overlap other
            // code that locks the same object.
            if (!((IRTAdapter)Adapter).Destroying)
            {
                lock (LockCCAA)
                {
                    int iResult = 0;
                    // Naming one of the four colour items sends the whole colour set to the driver; a
                    // non-zero return is logged and reported as failure.
                    iResult = SetMMVideoAdjustInfo(VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS, commitFlag, current, firstTime);
                    if (iResult != 0)
                        LogMessages.LogError("RT_MMVideo::SetColorSettingsToDriver return= " + iResult);
                    // Zero from SetMMVideoAdjustInfo is the only result treated as success.
                    return (iResult == 0);
                }           
            }
            else
            {
                return false;
            }
        } // end of SetColorSettingsToDriver()

        ///<summary>
        ///Returns true if all the deinterlacing methods(BOB,BLEND,VIDEOREPEAT,WEAVE) are available
        ///</summary>      
        bool AllDeinterlaceMethodsAvailable(VIDEOCAPS_DEINTERLACE diCaps_)
        {
            // Returns true only when all four bits (BOB, BLEND, VIDEOREPEAT and WEAVE) are set.
            // For example, BOB|BLEND|WEAVE gives false because VIDEOREPEAT is missing. Extra bits
            // do not matter.
            bool result = false;

            //If no deinterlacing supported at at all, then return false
            if ((int)diCaps_ > 0)
            {
                // A mask whose int value is zero or negative has already returned false. Each bit
                // is tested on the uint form with mask-equals-flag comparisons.
                uint tempDICaps_ = (uint)diCaps_;

                if ((tempDICaps_ & (uint)VIDEOCAPS_DEINTERLACE.BOB) == (uint)VIDEOCAPS_DEINTERLACE.BOB && (tempDICaps_ & (uint)VIDEOCAPS_DEINTERLACE.BLEND) == (uint)VIDEOCAPS_DEINTERLACE.BLEND
                    && (tempDICaps_ & (uint)VIDEOCAPS_DEINTERLACE.VIDEOREPEAT) == (uint)VIDEOCAPS_DEINTERLACE.VIDEOREPEAT && (tempDICaps_ & (uint)VIDEOCAPS_DEINTERLACE.WEAVE) == (uint)VIDEOCAPS_DEINTERLACE.WEAVE)
                {
                    result = true;
                }
            }
            return result;
        }
        ///<summary>
        ///Returns a mask of caps(VIDEOCAPS_DEINTERLACE) based on the desired deinterlacing program = deinterlacingData fetched from the driver
        ///</summary>
        VIDEOCAPS_DEINTERLACE MapDeinterlacingDataToDeinterlaceCaps()
        {
            // ORs one capability bit into the mask for each supported entry among the first
            // NoOfProperties deinterlacing properties. Unsupported entries, AUTO and any method
            // not listed add nothing, and a repeated method sets the same bit again. The result is
            // None when no entry qualifies or the adapter is being destroyed.
            VIDEOCAPS_DEINTERLACE temp = VIDEOCAPS_DEINTERLACE.None;
            if (!((IRTAdapter)Adapter).Destroying)
            {
                for (int i = 0; i < deinterlacingData.NoOfProperties; i++)
                {
                    if (deinterlacingData.DeIntLacingProperties[i].Supported == true)
                    {
                        DEINTERLACINGMETHOD tempDeInt = (DEINTERLACINGMETHOD)deinterlacingData.DeIntLacingProperties[i].DeIntMethod;
                        // AUTO matches a branch only so that it does not fall through to the other
                        // method checks; the mask is left unchanged.
                        if (tempDeInt == DEINTERLACINGMETHOD.AUTO)
                        {
                            //This will not be a valid method to try
                            temp = temp;
                        }
                        else if (tempDeInt == DEINTERLACINGMETHOD.BLEND)
                        {
                            temp |= VIDEOCAPS_DEINTERLACE.BLEND;
                        }
                        else if (tempDeInt == DEINTERLACINGMETHOD.BOB)
                        {
                            temp |= VIDEOCAPS_DEINTERLACE.BOB;
                        }
                        else if (tempDeInt == DEINTERLACINGMETHOD.VIDEOREPEAT)
                        {
                            temp |= VIDEOCAPS_DEINTERLACE.VIDEOREPEAT;
                        }
                        else if (tempDeInt == DEINTERLACINGMETHOD.WEAVE)
                        {
                            temp |= VIDEOCAPS_DEINTERLACE.WEAVE;
                        }
                    }
                }
            }
            
            return temp;
        }

        #region MMVideo HotKeys

        /// <summary>
        /// Each press moves brightness by five steps; for example, Requested 10 with Step 0.5
        /// becomes 12.5. This method does no clamping. Get must return an SMMVideo, or the field
        /// access on the next line throws. Put stores the change, and Apply then commits the
        /// component.
        /// </summary>
        [HotKeyAction("Increase Overlay Brightness")]
        public void Action_IncOverlayBrightness(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.brightness;
            float value = floatFeature.Requested + floatFeature.Step * 5;

            s.overlayFeature.brightness.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Mirror of the increase action: subtracts five steps, with the same Get, Put and Apply
        /// order and no clamping here.
        /// </summary>
        [HotKeyAction("Decrease Overlay Brightness")]
        public void Action_DecOverlayBrightness(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.brightness;
            float value = floatFeature.Requested - floatFeature.Step*5;
            s.overlayFeature.brightness.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Contrast moves up by five steps per press, written back through Put and then Apply.
        /// </summary>
        [HotKeyAction("Increase Overlay Contrast")]
        public void Action_IncOverlayContrast(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.contrast;
            float value = floatFeature.Requested + floatFeature.Step*5;
            s.overlayFeature.contrast.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Contrast moves down by five steps per press.
        /// </summary>
        [HotKeyAction("Decrease Overlay Contrast")]
        public void Action_DecOverlayContrast(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.contrast;
            float value = floatFeature.Requested - floatFeature.Step*5;
            s.overlayFeature.contrast.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Gamma is the only hotkey that moves a single Step per press rather than five, and it
        /// changes staticGammaCtrl instead of an overlay value.
        /// </summary>
        [HotKeyAction("Increase Overlay Gamma")]
        public void Action_IncOverlayGamma(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.staticGammaFeature.staticGammaCtrl;
            float value = floatFeature.Requested + floatFeature.Step;
            s.staticGammaFeature.staticGammaCtrl.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Gamma moves down by one Step per press.
        /// </summary>
        [HotKeyAction("Decrease Overlay Gamma")]
        public void Action_DecOverlayGamma(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.staticGammaFeature.staticGammaCtrl;
            float value = floatFeature.Requested - floatFeature.Step;
            s.staticGammaFeature.staticGammaCtrl.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Saturation moves up by five steps per press.
        /// </summary>
        [HotKeyAction("Increase Overlay Saturation")]
        public void Action_IncOverlaySaturation(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.saturation;
            float value = floatFeature.Requested + floatFeature.Step*5;
            s.overlayFeature.saturation.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Saturation moves down by five steps per press.
        /// </summary>
        [HotKeyAction("Decrease Overlay Saturation")]
        public void Action_DecOverlaySaturation(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.saturation;
            float value = floatFeature.Requested - floatFeature.Step*5;
            s.overlayFeature.saturation.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Hue moves up by five steps per press; the value is not wrapped or limited here.
        /// </summary>
        [HotKeyAction("Increase Overlay Hue")]
        public void Action_IncOverlayHue(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.hue;
            float value = floatFeature.Requested + floatFeature.Step*5;
            s.overlayFeature.hue.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Hue moves down by five steps per press.
        /// </summary>
        [HotKeyAction("Decrease Overlay Hue")]
        public void Action_DecOverlayHue(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            FloatStepsProperty floatFeature = s.overlayFeature.hue;
            float value = floatFeature.Requested - floatFeature.Step*5;
            s.overlayFeature.hue.Requested = value;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }

        /// <summary>
        /// Resets the main set and the five overlay values to their Default, the same six values
        /// that MapMainSetandColorSettings compares with their defaults. Static gamma is not reset
        /// here.
        /// </summary>
        [HotKeyAction("Overlay Default")]
        public void Action_OverlayDefault(object source, EventArgs eventArgs)
        {
            SMMVideo s = Get() as SMMVideo;
            s.mainSetFeature.mainSet.Requested = s.mainSetFeature.mainSet.Default;
            s.overlayFeature.brightness.Requested = s.overlayFeature.brightness.Default;
            s.overlayFeature.contrast.Requested = s.overlayFeature.contrast.Default;
            s.overlayFeature.saturation.Requested = s.overlayFeature.saturation.Default;
            s.overlayFeature.hue.Requested = s.overlayFeature.hue.Default;
            s.overlayFeature.appDecide.Requested = s.overlayFeature.appDecide.Default;
            Put(s);
            ((IComponent)IRTComponent).Apply();
        }
      
        /// <summary>
        /// Consolidate the common code to check VisibleToPRIRETIA AND Ignored values of hotkeys
        /// - Return true if the hotkeys are permitted to execute
        /// - If the feature needs the hotkey to be hidden then Ignore the hotkey.
        /// To Check it is a hotkey : if (eventArgs is ActionFilterringEventArgs)
        /// </summary>
        bool ProcessHotkeyIfSupported(SMMVideo sClone, EventArgs eventArgs)
        {
            // Returns true only when demo mode is visible and the event args are not
            // ActionFilterringEventArgs. When demo mode is hidden, it returns false and marks
            // filtering args as Ignored. Visible demo mode with filtering args returns false
            // without setting Ignored.
            bool executeCommand = false;

            ActionFilterringEventArgs actionFilterringEventArgs = eventArgs as ActionFilterringEventArgs;
            if (sClone.demoModeFeature.VisibleToPRIRETIA)
            {
                if (actionFilterringEventArgs == null)
                {
                    executeCommand = true;
                }
            }
            else
            {
            if (actionFilterringEventArgs != null)            
                    actionFilterringEventArgs.Ignored = true;            
            }
            return executeCommand;
        }

        /// <summary>
        /// Runs only when ProcessHotkeyIfSupported allows it. Turns the demo state on if it is off,
        /// then always sets the mode to enhanced features disabled and commits with Put and Apply.
        /// </summary>
        [HotKeyActionAttribute("Full screen Enhanced Video Off", true, false)]
        public void Action_EnableAvivoOff(object source, EventArgs eventArgs)
        { 
          SMMVideo s = this.Get() as SMMVideo;            
         
          if (ProcessHotkeyIfSupported(s, eventArgs))
          {
            if (s.demoModeFeature.DemoModeState.Requested == false)
              s.demoModeFeature.DemoModeState.Requested = true;

            s.demoModeFeature.DemoModeMode.Requested = (int)VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_DISABLED;
            this.Put(s);
            ((IComponent)IRTComponent).Apply();           
          }
        }

        /// <summary>
        /// Same as the off action, but the mode is set to enhanced features enabled.
        /// </summary>
        [HotKeyActionAttribute("Full screen Enhanced Video On", true, false)]
        public void Action_EnableAvivoOn(object source, EventArgs eventArgs)
        {
            SMMVideo s = this.Get() as SMMVideo;
           if(ProcessHotkeyIfSupported(s, eventArgs))
           {
             if (s.demoModeFeature.DemoModeState.Requested == false)
               s.demoModeFeature.DemoModeState.Requested = true;

             s.demoModeFeature.DemoModeMode.Requested = (int)VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_ENABLED;
              this.Put(s);
              ((IComponent)IRTComponent).Apply();  
           }                                     
          }

        /// <summary>
        /// Commits only when the demo state actually changes from on to off; if it is already off,
        /// nothing is written or applied. The mode value is left as it was.
        /// </summary>
        [HotKeyActionAttribute("Demo mode off", true, false)]
        public void Action_DisableDemoMode(object source, EventArgs eventArgs)
        {
            //Gets the current state of the MMVideo specification message (property bag)
            SMMVideo s = this.Get() as SMMVideo;            
           
            if (ProcessHotkeyIfSupported(s, eventArgs))
            {                 
              if (s.demoModeFeature.DemoModeState.Requested == true)
              {
                s.demoModeFeature.DemoModeState.Requested = false;
                Put(s);
                ((IComponent)IRTComponent).Apply();
              }
            }
        }

        /// <summary>
        /// Does nothing if demo mode is already on, so the current mode is kept. When switching it
        /// on, split-screen preview is chosen only if the split-screen bit is set in both the
        /// supported and available Current masks; otherwise enhanced features enabled is used.
        /// </summary>
        [HotKeyActionAttribute("Demo mode on", true, false)] 
        public void Action_EnableDemoMode(object source, EventArgs eventArgs)
        {  
            SMMVideo s = this.Get() as SMMVideo;            
            
            if (ProcessHotkeyIfSupported(s, eventArgs))
            {                              
              if (s.demoModeFeature.DemoModeState.Requested == false)
              {
                  s.demoModeFeature.DemoModeState.Requested = true;
                  if (((int)s.demoModeFeature.DemoModeSupported_Set.Current & (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN) == (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN && ((int)s.demoModeFeature.DemoModeAvailable_Set.Current & (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN) == (int)VIDEOCAPS_GENERIC.DEMOMODE_SPLITSCREEN)
                  {
                      s.demoModeFeature.DemoModeMode.Requested = (int)VIDEO_DEMOMODE.DEMO_MODE_SPLIT_VIDEOPREVIEW;
                  }
                  else
                  {
                      s.demoModeFeature.DemoModeMode.Requested = (int)VIDEO_DEMOMODE.DEMO_MODE_ENHANCED_FEATURES_ENABLED;
                  }
                  this.Put(s);
                  ((IComponent)IRTComponent).Apply();              
              }
            }
        }
        #endregion  
    } // end of class RT_MMVideo

} // end of namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime 
