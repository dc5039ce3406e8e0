using System;
using System.ComponentModel;
using VELVIVEX.AEM.Plugin.GD.Shared;
using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;

namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    #region Class declarations

    /// <summary>
    /// ACE RT_MMVideo class.
    /// </summary>
    internal sealed partial class RT_MMVideo
    {
        #region Defines

        #endregion

        #region Declaration - Class variables

        #endregion
#if !TIP
        #region Graphics Driver Event handler

        private void RegisterGraphicsDriverEvent()
        {
            if (aspectAvailable)
            {
                if (PrivateGDAction_ == null)
                {
                    PrivateGDAction_ = new PrivateAction(GraphicsDriverEventHandler);
                    var gdClientEvent = new GDEventDescriptor(VIDEOCAPSEVENT);

                    privateGDEvent_ = new PrivateEvent(gdClientEvent);
                    PrivateGDAction_.Bind(privateGDEvent_);

                    gdClientEvent = new GDEventDescriptor(POWERPLAYEVENT);

                    powerPlayGDEvent_ = new PrivateEvent(gdClientEvent);
                    PrivateGDAction_.Bind(powerPlayGDEvent_);
                }

                if (PrivateGDAction4QueryVideoValues_ == null)
                {
                    PrivateGDAction4QueryVideoValues_ =
                        new PrivateAction(GraphicsDriverEventHandler4QueryVideoValues);
                    var gdClientEvent = new GDEventDescriptor(VIDEOVALUESEVENT);

                    privateGDEvent4QueryVideoValues_ = new PrivateEvent(gdClientEvent);
                    PrivateGDAction4QueryVideoValues_.Bind(privateGDEvent4QueryVideoValues_);
                }

                if (_LogDebugMsgOn)
                {
                    LogMessages.LogError(_LogPrefix + "::RegisterGraphicsDriverEvent");
                }
            }
        }

        private void GraphicsDriverEventHandler(object sender, EventArgs eventArgs)
        {
            if (_LogDebugMsgOn)
            {
                LogMessages.LogError(_LogPrefix + "::GraphicsDriverEventHandler");
            }

            if ((IComponent != null) && (true == QueryVideoCaps()) && (true == HasDynVideoCapsChanged()))
            {
                var eventArgs_ = new object[1];
                eventArgs_[0] = VIDEOCAPSEVENT;

                IComponent.Invoke(false, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName,
                                  RuntimeInvokeHandler, eventArgs_);
            }
        }

        private void GraphicsDriverEventHandler4QueryVideoValues(object sender, EventArgs eventArgs)
        {
            if (_LogDebugMsgOn)
            {
                LogMessages.LogError(_LogPrefix + "::GraphicsDriverEventHandler4QueryVideoValues");
            }

            if ((blockingGDQueryVideoValuesEventList.Count == 0) && (IComponent != null))
            {
                var eventArgs_ = new object[1];
                eventArgs_[0] = VIDEOVALUESEVENT;

                IComponent.Invoke(true, Adapter.Caste.InstanceName, Adapter.SAdapter.Index, InstanceName,
                                  RuntimeInvokeHandler, eventArgs_);
            }
        }

        private void RuntimeInvokeHandler(object[] arguments)
        {
            if (_LogDebugMsgOn)
            {
                LogMessages.LogError(_LogPrefix + "::RuntimeInvokeHandler ");
            }

            if ((null != arguments) && (0 < arguments.Length))
            {
                if (arguments[0].ToString().Equals(VIDEOVALUESEVENT))
                {
                    isSet2Driver = false;

                    try
                    {
                        if (this.UnApplied())
                        {
                            this.DoRefresh();
                        } else
                        {
                            this.DoRefresh();
                            this.DoCancel();
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                    finally
                    {
                        isSet2Driver = true;
                    }
                } else if (arguments[0].ToString().Equals(VIDEOCAPSEVENT))
                {
                    bool isApplied = this.UnApplied();
                    bool isSettled = !isApplied;
                    if (isSettled)
                    {
                        this.DoCancel();
                    }
                    CombineStaticVideoCaps();
                    this.HasChanges.Dirty = true;
                    this.HasUpdated.Dirty = true;
                }
            }
        }

        #region Query and Combine of video caps

        private bool QueryVideoCaps()
        {
            if (aspectAvailable == false)
            {
                return (false);
            }

            int hr = -1;

            if (!(Adapter as IRTAdapter).Destroying)
            {
                lock (LockCCAA)
                {
                    try
                    {
                        if (demGraphicsVideoCaps1010 != null)
                        {
                            MMVideoCapsStruct dummy = new MMVideoCapsStruct();
                            hr = demGraphicsVideoCaps1010.GetVideoCapability(Adapter.SAdapter.Index, bdfDataStruct, 0, 0,
                                                                       ref sdVideoCapsQueried, ref dummy,
                                                                       ref genericCapsQueried);

                            string strLog2;
                            if (_LogDebugMsgOn)
                            {
                                strLog2 = _LogPrefix + "::GetVideoCapability1010, AdapterIndex = " +
                                          Adapter.SAdapter.Index + ", bdfBusNo = " + bdfDataStruct.BusNo;
                                LogMessages.LogError(strLog2);
                            }
                        }
                        else if (demGraphicsVideoCaps0906 != null)
                        {
                            MMVideoCapsStruct dummy = new MMVideoCapsStruct();
                            hr =
                                demGraphicsVideoCaps0906.GetVideoCapability(Adapter.SAdapter.Index, 0, 0, ref sdVideoCapsQueried,
                                                             ref dummy, ref genericCapsQueried);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogMessages.LogError(_LogPrefix + "::QueryVideoCaps failed:" + ex.Message);
                    }
                    if (_LogDebugMsgOn)
                    {
                        LogMessages.LogError(_LogPrefix + "::QueryVideoCaps sdVideoCapsQueried = " + hr + "(VF_" +
                                             sdVideoCapsQueried.ValidFields + ", DI_" +
                                             sdVideoCapsQueried.DeinterlaceCaps + ", PP_" +
                                             sdVideoCapsQueried.PostProcessingCaps + ", CM_" +
                                             sdVideoCapsQueried.ColorManagementCaps + ", CSC_" +
                                             sdVideoCapsQueried.CSCCaps + ", OTM_" + sdVideoCapsQueried.OTMCaps + ")");
                        LogMessages.LogError(_LogPrefix + "::QueryVideoCaps genericCapsQueried = " + hr + "(VF_" +
                                             genericCapsQueried.ValidFields + ", GC_" +
                                             genericCapsQueried.GenericCaps + ")");
                    }
                }
            }
            return (0 == hr);
        }

        private bool HasDynVideoCapsChanged()
        {
            bool isHasChanged = false;
            if (sdVideoCapsQueried.ValidFields != 0)
            {
                if ((sdVideoCapsQueried.ValidFields != sdVideoCapsCached.ValidFields) ||
                    (sdVideoCapsQueried.DeinterlaceCaps != sdVideoCapsCached.DeinterlaceCaps) ||
                    (sdVideoCapsQueried.PostProcessingCaps != sdVideoCapsCached.PostProcessingCaps) ||
                    (sdVideoCapsQueried.ColorManagementCaps != sdVideoCapsCached.ColorManagementCaps) ||
                    (sdVideoCapsQueried.CSCCaps != sdVideoCapsCached.CSCCaps) ||
                    (sdVideoCapsQueried.OTMCaps != sdVideoCapsCached.OTMCaps))
                {
                    sdVideoCapsCached = sdVideoCapsQueried;
                    isHasChanged = true;
                }
            }

            if (genericCapsQueried.ValidFields != 0)
            {
                if ((genericCapsQueried.ValidFields != genericCapsCached.ValidFields) ||
                    (genericCapsQueried.GenericCaps != genericCapsCached.GenericCaps))
                {
                    genericCapsCached = genericCapsQueried;
                    isHasChanged = true;
                }
            }

            return (isHasChanged);
        }

        private bool CombineStaticVideoCaps()
        {
            if (aspectAvailable == false)
            {
                return (false);
            }


            HasDynVideoCapsChanged();


            bool isChanged = false;
            Usability usability = new Usability();
            uint newDynDIValidField = sdVideoCapsCached.ValidFields;
            uint newDynGenericValidField = genericCapsCached.ValidFields;

            if (newDynDIValidField != 0)
            {
                isChanged = Previewing && HasChanges.Dirty;

                if (deinterlacingUsabilityStatic.VisibleToAnyone &&
                    ((int)deinterlaceCapsStatic > 0) && ((newDynDIValidField & 1) == 1))
                {
                    //DIFilter
                    usability = deinterlacingUsabilityStatic;
                    isChanged = UpdateCurrentDeinterlaceMethod(sdVideoCapsCached.DeinterlaceCaps);
                    if (sdVideoCapsCached.DeinterlaceCaps == 0)
                    {
                        usability.Available = false;
                    }
                    deinterlacingUsability.SetValue(usability);
                }

                if (pullDownUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 1) == 1))
                {
                    usability = pullDownUsabilityStatic;
                    if ((sdVideoCapsCached.DeinterlaceCaps & 32) != 32)
                    {
                        //PullDown
                        usability.Available = false;
                    }
                    pullDownUsability.SetValue(usability);
                    if ((usability.Available == false) && (isSet2Driver) && (Previewing))
                    {
                        mmVideoSettings.pulldownFeature.pullDown.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (theaterUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 0x10) == 0x10))
                {
                    usability = theaterUsabilityStatic;
                    if ((sdVideoCapsCached.OTMCaps & 1) == 1)
                    {
                        //Theater Mode
                        usability.Available = true;
                    }
                    else
                    {
                        usability.Available = false;
                    }
                    theaterUsability.SetValue(usability);
                }

                if (VibranceUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 4) == 4))
                {
                    usability = VibranceUsabilityStatic;
                    if ((sdVideoCapsCached.ColorManagementCaps & 1) != 1)
                    {
                        usability.Available = false;
                    }
                    VibranceUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (FleshToneUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 4) == 4))
                {
                    usability = FleshToneUsabilityStatic;
                    if ((sdVideoCapsCached.ColorManagementCaps & 2) != 2)
                    {
                        //FleshTone
                        usability.Available = false;
                    }
                    FleshToneUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (blueStretchUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 4) == 4))
                {
                    usability = blueStretchUsabilityStatic;
                    if ((sdVideoCapsCached.ColorManagementCaps & 8) != 8)
                    {
                        //BlueStretch
                        usability.Available = false;
                    }
                    blueStretchUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.blueStretchFeature.blueStretch.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (DIEdgeUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = DIEdgeUsabilityStatic;
                    if ((sdVideoCapsCached.PostProcessingCaps & 1) != 1)
                    {
                        //DIEdge
                        usability.Available = false;
                    }
                    DIEdgeUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (StaticGammaUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = StaticGammaUsabilityStatic;
                    if (mmVideoSettings.staticGammaFeature.isStaticGammaValue.Current)
                    {
                        if ((sdVideoCapsCached.PostProcessingCaps & 0x40) != 0x40)
                        {
                            //StaticGamma
                            usability.Available = false;
                        }
                        StaticGammaUsability.SetValue(usability);
                    }
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (DynamicRangeUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 8) == 8))
                {
                    usability = DynamicRangeUsabilityStatic;
                    if ((sdVideoCapsCached.CSCCaps & 1) != 1)
                    {
                        //DynamicRange
                        usability.Available = false;
                    }
                    DynamicRangeUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (DIDenoiseUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = DIDenoiseUsabilityStatic;
                    if ((sdVideoCapsCached.PostProcessingCaps & 0x2) != 0x2)
                    {
                        //Denoise
                        usability.Available = false;
                    }
                    DIDenoiseUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (dynamicContrastUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = dynamicContrastUsabilityStatic;
                    if ((sdVideoCapsCached.PostProcessingCaps & 0x8) != 0x8)
                    {
                        //DynamicContrast
                        usability.Available = false;
                    }
                    dynamicContrastUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (MosquitoNoiseRemovalUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = MosquitoNoiseRemovalUsabilityStatic;
                    if ((sdVideoCapsCached.PostProcessingCaps & 0x100) != 0x100)
                    {
                        //MosquitoNoiseRemoval
                        usability.Available = false;
                    }
                    DIMosquitoNoiseRemovalUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (DeblockingUsabilityStatic.VisibleToAnyone && ((newDynDIValidField & 2) == 2))
                {
                    usability = DeblockingUsabilityStatic;
                    if ((sdVideoCapsCached.PostProcessingCaps & 0x80) != 0x80)
                    {
                        //Deblocking
                        usability.Available = false;
                    }
                    DIDeblockingUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }
            }

            if (newDynGenericValidField != 0)
            {
                if (VideoPlaybackUsabilityStatic.VisibleToAnyone && ((newDynGenericValidField & 2) == 2))
                {
                    usability = VideoPlaybackUsabilityStatic;
                    if ((genericCapsCached.GenericCaps & 1) != 1)
                    {
                        //VideoPlayback
                        usability.Available = false;
                    }
                    VideoPlaybackUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (InternetVideoUsabilityStatic.VisibleToAnyone && ((newDynGenericValidField & 2) == 2))
                {
                    usability = InternetVideoUsabilityStatic;
                    if ((genericCapsCached.GenericCaps & 0x8) != 0x8)
                    {
                        //InternetVideo
                        usability.Available = false;
                    }
                    InternetVideoUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.internetVideoFeature.internetVideo.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }

                if (DemoModeUsabilityStatic.VisibleToAnyone && ((newDynGenericValidField & 2) == 2))
                {
                    usability = DemoModeUsabilityStatic;
                    VIDEOCAPS_GENERIC aCaps = 0;
                    if ((genericCapsCached.GenericCaps & 0x2) == 0x2)
                    {
                        //DemoModeState
                        aCaps |= VIDEOCAPS_GENERIC.VIDEOCAPS_GENERIC_DEMOMODE;
                        usability.Available = true;
                    }
                    else
                    {
                        usability.Available = false;
                    }
                    if ((genericCapsCached.GenericCaps & 0x4) == 0x4)
                    {
                        aCaps |= VIDEOCAPS_GENERIC.VIDEOCAPS_GENERIC_DEMOHAVEWATERMARK;
                    }
                    DemoModeACaps_Current.SetValue(aCaps);
                    DemoModeUsability.SetValue(usability);
                    if ((usability.Available == false) && (Previewing))
                    {
                        mmVideoSettings.demoModeFeature.DemoModeState.Requested = false;
                        HasChanges.Dirty = true;
                        isChanged = true;
                    }
                }
            }

            return (isChanged);
    }

        private bool UpdateCurrentDeinterlaceMethod(uint newDynDICaps_)
        {
            bool isChanged = Previewing && HasChanges.Dirty;
            bool allAvailable = AllDeinterlaceMethodsAvailable((VIDEOCAPS_DEINTERLACE)newDynDICaps_);
            if (allAvailable && deinterlaceCapsStaticAllAvailable)
            {
                DeinterlaceCaps_Current.SetValue(deinterlaceCapsStatic);
            }
            else
            {
                bool bFuturePresent = (0 == 0);
                bool bWeavePresent = (newDynDICaps_ & 1) == 1;
                bool bBobPresent = (newDynDICaps_ & 4) == 4;
                bool bSpatialPresent = (newDynDICaps_ & 8) == 8;
                bool bTemporalPresent = (newDynDICaps_ & 16) == 16;

                bool bPresumeFuture = (0 == 0);
                bool bPresumeWeave = (((int)deinterlaceCapsStatic & (int)1) == 1);
                bool bPresumeBob = (((int)deinterlaceCapsStatic & (int)4) == 4);
                bool bPresumeSpatial = (((int)deinterlaceCapsStatic & (int)8) == 8);
                bool bPresumeTemporal = (((int)deinterlaceCapsStatic & (int)16) == 16);

                int newDIMode = -1;
                int currentDImode = -1, tmpCount = 0;
                bool currSupported = false;

                if (null != mmVideoSettings)
                {
                    currentDImode = mmVideoSettings.deinterlacingFeature.deinterlacing.Current;
                    if (currentDImode == -1)
                    {
                        currSupported = true;
                    }
                }

                VIDEOCAPS_DEINTERLACE newDynDICaps = 0;

                if (bPresumeFuture)
                {
                    if (bFuturePresent)
                    {
                        newDynDICaps |= (0);
                        newDIMode = 0;
                        if (currentDImode == 0)
                            currSupported = true;
                    }
                }
                if (bPresumeWeave)
                {
                    if (bWeavePresent)
                    {
                        newDynDICaps |= VIDEOCAPS_DEINTERLACE.VIDEOCAPS_DEINTERLACE_WEAVE;
                        newDIMode = 1;
                        if (currentDImode == 1)
                            currSupported = true;
                    }
                }
                if (bPresumeBob)
                {
                    if (bBobPresent)
                    {
                        newDynDICaps |= VIDEOCAPS_DEINTERLACE.VIDEOCAPS_DEINTERLACE_BOB;
                        newDIMode = 5;
                        if (currentDImode == 5)
                            currSupported = true;
                    }
                }
                if (bPresumeSpatial)
                {
                    if (bSpatialPresent)
                    {
                        newDynDICaps |= VIDEOCAPS_DEINTERLACE.VIDEOCAPS_DEINTERLACE_SPATIAL;
                        newDIMode = 4;
                        if (currentDImode == 4)
                            currSupported = true;
                    }
                }
                if (bPresumeTemporal)
                {
                    if (bTemporalPresent)
                    {
                        newDynDICaps |= VIDEOCAPS_DEINTERLACE.VIDEOCAPS_DEINTERLACE_TEMPORAL;
                        newDIMode = 5;
                        if (currentDImode == 5)
                            currSupported = true;
                    }
                }

                if (_LogDebugMsgOn)
                {
                    LogMessages.LogError(_LogPrefix + " - UpdateCurrentDeinterlaceMethod HighDI = ,currentDImode = ,currSupported = " +
                        newDIMode + "," + currentDImode + "," + currSupported);
                }
                DeinterlaceCaps_Current.SetValue(newDynDICaps);
                if (newDynDICaps_ == 0)
                {
                    newDIMode = -1;
                    Deinterlacing_Current.SetValue(newDIMode);
                    if (Previewing)
                    {
                        HasChanges.Dirty = true;
                        mmVideoSettings.deinterlacingFeature.deinterlacing.Requested = newDIMode;
                        isChanged = true;
                    }
                } else
                    if (currentDImode != -1 && currSupported == false)
                    {
                        if (Previewing)
                        {
                            HasChanges.Dirty = true;
                            mmVideoSettings.deinterlacingFeature.deinterlacing.Requested = newDIMode;
                            isChanged = true;
                        } else
                        {
                            Deinterlacing_Current.SetValue(newDIMode);
                        }
                    }
            }
            return (isChanged);
    }

        #endregion

        #region Query and update UVDMode

        private bool GetCurrentDisplayMappingManner(SAdapter newSAdapter)
        {
            bool isChanged = false;
            SGraphicsAdapter sGfxAdpater = newSAdapter as SGraphicsAdapter;
            MapInfo curMapInfo = sGfxAdpater.DisplaysManagerInfo.Mapping.Control.Current;
            VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism curManner = curMapInfo.Manner;
            OverlayDisplay overlayDisp = OverlayDisplay.SINGLE;

            if (IsMoreThanOneDesktopInTheGPU(sGfxAdpater.Index))
            {
                overlayDisp = OverlayDisplay.MULTIPLE;
                isChanged = true;
            } else if (curManner == VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.Single)
            {
                overlayDisp = OverlayDisplay.SINGLE;
            } else
                if (curManner == VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism.Clone)
                {
                    overlayDisp = OverlayDisplay.XFIRE;
                }
            if (overlayDisp != DisplayMngrMode_Current.Value.Value)
            {
                DisplayMngrMode_Current.SetValue(overlayDisp);
                isChanged = true;
            }
            return isChanged;
        }

        private bool IsMoreThanOneDesktopInTheGPU(int adapterIndex)
        {
            VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste graphicsCaste = (Adapter.Caste.SCaste.ICaste) as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
            if (graphicsCaste != null)
            {
                if (graphicsCaste.GetNumberOfEnabledCousins(adapterIndex) >= 1)
                {
                    return true;

                }
            }
            return false;
        }

        #endregion

        #endregion
#endif
    }

    #endregion
}
