/*
 * Reads and writes multimedia video adjustment items (basic color, pulldown, denoise, gamma, demo
 * mode and similar) through one of two DEM settings objects, using demVideoSettings1010 when it
 * exists and demMMVideoSettings0804 otherwise. GetMMVideoAdjustInfo fills the shared VideoData
 * array and the appDecideVideoColor flag, and the two item lookup methods then read from them.
 * CacheBasicVideoData saves or restores five basic color entries between VideoData and
 * CachedBasicColorData when the PX link mode is active. SetMMVideoAdjustInfo turns the Current or
 * Requested values held in mmVideoSettings into set records and sends them to the driver. The get
 * and set paths both skip driver work while the adapter is being destroyed, and both make their
 * driver calls under the same LockCCAA lock, so a fetch and a write for one adapter do not
 * overlap.
 */
namespace VELVIVEX.CLI.Aspect.MMVideo.Graphics.Runtime
{
    using System;
    using VELVIVEX.CLI.Aspect.MMVideo.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
    using VELVIVEX.CLI.Component.Runtime.Shared;
    using VELVIVEX.CLI.Component.Runtime.Shared.Private;
    using VELVIVEX.CLI.Foundation.Private;
    using VELVIVEX.DEM.Graphics;
    using VELVIVEX.LOG.Foundation;

    /// <summary>
    /// Graphics aspect to provide unified access to the MMVideo color controls.
    /// Writes to the DEM layer.
    /// </summary>
    internal sealed partial class RT_MMVideo : RT_GraphicsAspect, IMMVideo
    {
        /// <summary>
        /// Gets MMVideo Adjust Info.
        /// </summary>
        private int GetMMVideoAdjustInfo()
        {
            // Fetches the adjustment table into VideoData and returns the DEM call's result. It
            // returns -1 when no DEM object exists, the adapter is being destroyed, NullDriver is
            // set, the table has no usable entry, or an exception is thrown before a result is
            // assigned.
            int Return = -1;

            if ((null == demMMVideoSettings0804) && (null == demVideoSettings1010))
            {
                return Return;
            }

            // appDecideVideoColor is passed by ref to the DEM call, so it is reset to true here as
            // the value handed in and the call may overwrite it. It stays as shared state for
            // CacheBasicVideoData and for logging.
            appDecideVideoColor = true;

            // Skips all driver access while the adapter is tearing down. Return then stays -1,
            // even though appDecideVideoColor was already reset above.
            if (((IRTAdapter)base.Adapter).Destroying == false)
            {
                // This is the same lock SetMMVideoAdjustInfo takes, so a fetch is serialized with
                // a set call for this adapter.
                lock (base.LockCCAA)
                {
                    try
                    {
                        // With NullDriver set nothing is fetched, VideoData is left as it was, and
                        // the method returns -1.
                        if (NullDriver == false)
                        {
                            // The 1010 interface is used whenever it is present, and it also takes
                            // this adapter's bus/driver/function record (bdfDataStruct) to address
                            // the device.
                            if (null != demVideoSettings1010)
                            {
                                Return = demVideoSettings1010.GetMMVideoAdjustInfo(base.Adapter.SAdapter.Index,
                                                                                     bdfDataStruct, out VideoData, ref appDecideVideoColor);

                                //Action PX
                                if (isPXAALinkMode)
                                {
                                    // In linked mode the fetched brightness, contrast, hue,
                                    // saturation and gamma entries are overwritten from
                                    // CachedBasicColorData (rollback); otherwise the fetched
                                    // entries are saved into that cache. A restore therefore only
                                    // holds fetched values after an earlier unlinked fetch has
                                    // saved them.
                                    if (dGPUlinkedMode == true)
                                    {
                                        CacheBasicVideoData(false);
                                    }
                                    else
                                    {
                                        CacheBasicVideoData(true);
                                    }
                                }

                                if (_LogDebugMsgOn == true)
                                {
                                    LogMessages.LogError("RT_MMVideo::GetMMVideoAdjustInfo1010, ret= "
                                                            + Return + ",AdapterIndex = " + base.Adapter.SAdapter.Index + ", bdfBusNo = "
                                                            + bdfDataStruct.BusNo);
                                }
                            }
                            else
                            {
                                // The 0804 interface takes only the adapter index, and no PX
                                // caching is done on this path.
                                Return = demMMVideoSettings0804.GetMMVideoAdjustInfo(base.Adapter.SAdapter.Index,
                                                                        out VideoData, ref appDecideVideoColor);
                            }

                            // DataChangeNull becomes true once any entry looks meaningful, meaning
                            // it has a non-zero item index or a MaxValue different from its
                            // MinValue. Example: entries {index 0, min 0, max 0} and {index 0, min
                            // 5, max 5} leave it false, while a single {index 0, min 0, max 100}
                            // sets it true.
                            bool DataChangeNull = false;

                            foreach (MMVideoDataStruct DataItem in VideoData)
                            {
                                if ((DataItem.VideoItemIndex != 0) || (DataItem.MaxValue != DataItem.MinValue))
                                {
                                    DataChangeNull = true;
                                    break;
                                }
                            }

                            // A table with no meaningful entry, including an empty one, is
                            // discarded. VideoData becomes null so the lookup methods report
                            // false, and the caller sees -1 instead of the DEM result.
                            if (!DataChangeNull)
                            {
                                VideoData = null;
                                Return = -1;
                            }

                            if (_LogDebugMsgOn == true)
                            {
                                LogMessages.LogError("RT_MMVideo::GetMMVideoAdjustInfo, return= " + Return + ", appDecideVideoColor=" + appDecideVideoColor);
                                // Dumps every entry after the validity check, so the log reflects
                                // any PX rollback applied above.
                                foreach (MMVideoDataStruct DataItem in VideoData)
                                {
                                    LogMessages.LogError(", VideoItemIndex=" + DataItem.VideoItemIndex
                                        + ", CurrentValue=" + DataItem.CurrentValue
                                        + ", DefaultValue=" + DataItem.DefaultValue
                                        + ", ulEnable=" + DataItem.Enable
                                        + ", Min=" + DataItem.MinValue
                                        + ", Max=" + DataItem.MaxValue);
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the DEM calls, the caching or the logging are logged
                        // here and swallowed. Return keeps whatever value it had reached, so a
                        // failure after the DEM call still returns that call's result.
                        LogMessages.LogError("RT_MMVideo::GetMMVideoAdjustInfo Failed:" + ex.Message);
                    }
                }
            }

            return Return;
        }

        /// <summary>
        /// Gets MMVideo Adjust Info.
        /// </summary>
        private bool GetMMVideoAdjustInfoItem(VIDEOITEMS itemID, ref MMVideoDataStruct[] videoDataItemOut)
        {
            // Copies the fields of the first VideoData entry whose VideoItemIndex equals itemID
            // into element 0 of the caller's array and returns true. It returns false, leaving the
            // output untouched, when VideoData is null, the output array is empty, or no entry
            // matches.
            bool Return = false;

            if ((null == VideoData) || (videoDataItemOut.Length == 0))
            {
                return Return;
            }

            // Only the first matching entry is used, so later entries with the same index are
            // ignored.
            foreach (MMVideoDataStruct DataItem in VideoData)
            {
                if (DataItem.VideoItemIndex == (int)itemID)
                {
                    // Fields are written into element 0 one by one, so the caller's other elements
                    // are not touched.
                    videoDataItemOut[0].VideoItemIndex = DataItem.VideoItemIndex;
                    videoDataItemOut[0].MinValue = DataItem.MinValue;
                    videoDataItemOut[0].MaxValue = DataItem.MaxValue;
                    videoDataItemOut[0].Step = DataItem.Step;
                    videoDataItemOut[0].VideoAdjustable = DataItem.VideoAdjustable;
                    videoDataItemOut[0].CurrentValue = DataItem.CurrentValue;
                    videoDataItemOut[0].DefaultValue = DataItem.DefaultValue;
                    videoDataItemOut[0].Enable = DataItem.Enable;
                    Return = true;
                    break;
                }
            }

            return Return;
        }

        /// <summary>
        /// Gets MMVideo Adjust Info from the cached VideoData.
        /// </summary>
        private bool GetMMVideoAdjustInfoItemCached(MMVideoDataStruct[] VideoDataSource, VIDEOITEMS itemID, ref MMVideoDataStruct videoDataItemOutput)
        {
            // Performs the same lookup as GetMMVideoAdjustInfoItem, but over an explicit source
            // array and into a single ref output, which lets CacheBasicVideoData copy in either
            // direction between VideoData and CachedBasicColorData. It returns false and leaves
            // the output unchanged when the source is null or has no entry with the requested item
            // index.
            bool BResult = false;

            if (null == VideoDataSource)
            {
                return BResult;
            }

            foreach (MMVideoDataStruct DataItem in VideoDataSource)
            {
                if (DataItem.VideoItemIndex == (int)itemID)
                {
                    // VideoItemIndex is copied as well, so the target slot takes on the identity
                    // of the found item whatever it held before.
                    videoDataItemOutput.VideoItemIndex = DataItem.VideoItemIndex;
                    videoDataItemOutput.MinValue = DataItem.MinValue;
                    videoDataItemOutput.MaxValue = DataItem.MaxValue;
                    videoDataItemOutput.Step = DataItem.Step;
                    videoDataItemOutput.VideoAdjustable = DataItem.VideoAdjustable;
                    videoDataItemOutput.CurrentValue = DataItem.CurrentValue;
                    videoDataItemOutput.DefaultValue = DataItem.DefaultValue;
                    videoDataItemOutput.Enable = DataItem.Enable;
                    BResult = true;
                    break;
                }
            }

            return BResult;
        }

        /// <summary>
        /// Saves or Rolls back the MMVideo Color adjustment Info from the Actual settings to the CachedBasicColorData.
        /// </summary>
        private void CacheBasicVideoData(bool save_)
        {
            // Nothing happens when no fetched table exists or the cache array is empty. Otherwise
            // both arrays are indexed at 0 through 4, so each must hold at least five entries.
            if ((null == VideoData) || (CachedBasicColorData.Length == 0))
            {
                return;
            }

            // Saving looks up each of the five items in VideoData by item index and stores it at a
            // fixed cache slot (brightness 0, contrast 1, hue 2, saturation 3, gamma 4), together
            // with the current appDecideVideoColor.
            if (save_)
            {
                cachedBasicColorDataAppDecide = appDecideVideoColor;
                GetMMVideoAdjustInfoItemCached(VideoData, VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS, ref CachedBasicColorData[0]);
                GetMMVideoAdjustInfoItemCached(VideoData, VIDEOITEMS.VIDEO_ITEM_CONTRAST, ref CachedBasicColorData[1]);
                GetMMVideoAdjustInfoItemCached(VideoData, VIDEOITEMS.VIDEO_ITEM_HUE, ref CachedBasicColorData[2]);
                GetMMVideoAdjustInfoItemCached(VideoData, VIDEOITEMS.VIDEO_ITEM_SATURATION, ref CachedBasicColorData[3]);
                GetMMVideoAdjustInfoItemCached(VideoData, VIDEOITEMS.VIDEO_ITEM_GAMMA, ref CachedBasicColorData[4]);
            }
            else
            {
                // Restoring reads the cache by item index but writes to VideoData by position.
                // After a restore, VideoData[0] through [4] hold brightness, contrast, hue,
                // saturation and gamma in that order, whatever was there before; an item missing
                // from the cache leaves its slot as fetched.
                appDecideVideoColor = cachedBasicColorDataAppDecide;
                GetMMVideoAdjustInfoItemCached(CachedBasicColorData, VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS, ref VideoData[0]);
                GetMMVideoAdjustInfoItemCached(CachedBasicColorData, VIDEOITEMS.VIDEO_ITEM_CONTRAST, ref VideoData[1]);
                GetMMVideoAdjustInfoItemCached(CachedBasicColorData, VIDEOITEMS.VIDEO_ITEM_HUE, ref VideoData[2]);
                GetMMVideoAdjustInfoItemCached(CachedBasicColorData, VIDEOITEMS.VIDEO_ITEM_SATURATION, ref VideoData[3]);
                GetMMVideoAdjustInfoItemCached(CachedBasicColorData, VIDEOITEMS.VIDEO_ITEM_GAMMA, ref VideoData[4]);
            }
        }

        /// <summary>
        /// Sets CUrrent/Requested MMVideo Adjust Info.
        /// </summary>
        /// <param name="ItemID">Control Item</param>
        /// <param name="commitFlag">Commit Flag</param>
        /// <param name="currentFlag">Current Flag</param>
        /// <param name="firstTime">FirstTime</param>
        private int SetMMVideoAdjustInfo(VIDEOITEMS ItemID, bool commitFlag, bool currentFlag, bool firstTime)
        {
            // Builds the set records for ItemID from mmVideoSettings and sends them to the driver,
            // returning the DEM result or -1 when nothing was sent. currentFlag selects the
            // Current values over the Requested ones for both the item and the appDecide flag, and
            // firstTime true builds the records but skips the driver call.
            int Return = -1;

            // Rejects the call when neither DEM interface exists, the item is VIDEO_ITEM_NONE, or
            // there is no settings object to read values from.
            if (((null == demMMVideoSettings0804) && (null == demVideoSettings1010)) || (ItemID == VIDEOITEMS.VIDEO_ITEM_NONE) || (mmVideoSettings == null))
            {
                return Return;
            }

            // neeSetting false marks items that are never sent. needMoreData marks the four basic
            // color items, which go through the overload that also takes appDecide.
            bool neeSetting = true;
            bool needMoreData = false;
            // On/off features are sent as CurrentValue 1.0 or 0.0 with a matching Enabled flag.
            float floatTrue = (float)1.0;
            float floatFalse = (float)0.0;
            int SettingValue = 0;
            bool SettingState = false;
            bool aDecide = currentFlag ? mmVideoSettings.overlayFeature.appDecide.Current : mmVideoSettings.overlayFeature.appDecide.Requested;

            // By default a single record carries the requested item's index; the color case below
            // replaces it with a four-record array.
            MMVideoSetDataStruct[] videoDataItem = new MMVideoSetDataStruct[1];

            videoDataItem[0].VideoItemIndex = (int)ItemID;

            //Set Data
            switch (ItemID)
            {
                // An item with no case in this switch keeps the single record holding only its
                // index, and because neeSetting stays true it is still sent.
                case VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS:
                case VIDEOITEMS.VIDEO_ITEM_CONTRAST:
                case VIDEOITEMS.VIDEO_ITEM_HUE:
                case VIDEOITEMS.VIDEO_ITEM_SATURATION:

                    // Brightness, contrast, hue and saturation are always sent together. For
                    // example, a change to hue also resends the brightness, contrast and
                    // saturation values as part of four records.
                    needMoreData = true;

                    // Records are indexed by the enum values themselves, which requires these four
                    // items to map to 0 through 3 in this array of length four.
                    videoDataItem = new MMVideoSetDataStruct[4];
                    videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS].VideoItemIndex = (int)VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS;
                    videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_CONTRAST].VideoItemIndex = (int)VIDEOITEMS.VIDEO_ITEM_CONTRAST;
                    videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_HUE].VideoItemIndex = (int)VIDEOITEMS.VIDEO_ITEM_HUE;
                    videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_SATURATION].VideoItemIndex = (int)VIDEOITEMS.VIDEO_ITEM_SATURATION;

                    if (currentFlag)
                    {
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS].CurrentValue = mmVideoSettings.overlayFeature.brightness.Current;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_CONTRAST].CurrentValue = mmVideoSettings.overlayFeature.contrast.Current;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_HUE].CurrentValue = mmVideoSettings.overlayFeature.hue.Current;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_SATURATION].CurrentValue = mmVideoSettings.overlayFeature.saturation.Current;
                    }
                    else
                    {
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_BRIGHTNESS].CurrentValue = mmVideoSettings.overlayFeature.brightness.Requested;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_CONTRAST].CurrentValue = mmVideoSettings.overlayFeature.contrast.Requested;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_HUE].CurrentValue = mmVideoSettings.overlayFeature.hue.Requested;
                        videoDataItem[(int)VIDEOITEMS.VIDEO_ITEM_SATURATION].CurrentValue = mmVideoSettings.overlayFeature.saturation.Requested;
                    }

                    break;

                case VIDEOITEMS.VIDEO_ITEM_DEFAULT:
                    // Items that set neeSetting false (this one, VIDEO_ITEM_DENOISE,
                    // VIDEO_ITEM_RADEON_GAMMA_CTRL and VIDEO_ITEM_TARGET_LUMA_CTRL) make no driver
                    // call, so the method returns -1 for them.
                    neeSetting = false;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_PULLDOWN:
                    {
                        if (currentFlag)
                            SettingState = mmVideoSettings.pulldownFeature.pullDown.Current;
                        else
                            SettingState = mmVideoSettings.pulldownFeature.pullDown.Requested;

                        // Example: pullDown true gives CurrentValue 1.0 and Enabled true, while
                        // false gives 0.0 and false.
                        videoDataItem[0].CurrentValue = SettingState ? floatTrue : floatFalse;
                        videoDataItem[0].Enabled = SettingState;
                    }
                    break;

                case VIDEOITEMS.VIDEO_ITEM_DC:
                    {
                        if (currentFlag)
                            SettingState = mmVideoSettings.dynamicContrastFeature.dynamicContrast.Current;
                        else
                            SettingState = mmVideoSettings.dynamicContrastFeature.dynamicContrast.Requested;

                        videoDataItem[0].CurrentValue = SettingState ? floatTrue : floatFalse;
                        videoDataItem[0].Enabled = SettingState;
                    }
                    break;

                case VIDEOITEMS.VIDEO_ITEM_DENOISE:
                    neeSetting = false;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_DENOISE_CTRL:
                    // Controls that have a level send the integer setting as CurrentValue and
                    // their separate enable flag as Enabled. The level is sent even when the
                    // control is disabled, and the cases below through flesh tone follow the same
                    // pattern.
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Current;
                        SettingValue = mmVideoSettings.denoiseFeature.denoiseCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.denoiseFeature.enableDenoiseCtrl.Requested;
                        SettingValue = mmVideoSettings.denoiseFeature.denoiseCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_EDGE_ENHANCE_CTRL:
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Current;
                        SettingValue = mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.edgeEnhanceFeature.enableEdgeEnhanceCtrl.Requested;
                        SettingValue = mmVideoSettings.edgeEnhanceFeature.edgeEnhanceCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_MOA_CTRL:
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Current;
                        SettingValue = mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.mosquitoNoiseRemovalFeature.enableMosquitoNoiseRemovalCtrl.Requested;
                        SettingValue = mmVideoSettings.mosquitoNoiseRemovalFeature.mosquitoNoiseRemovalCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_DEBLOCK_CTRL:
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Current;
                        SettingValue = mmVideoSettings.deblockingFeature.deblockingCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.deblockingFeature.enableDeblockingCtrl.Requested;
                        SettingValue = mmVideoSettings.deblockingFeature.deblockingCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_COLOR_VIBRANCE_CTRL:
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Current;
                        SettingValue = mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.colorVibranceFeature.enableColorVibranceCtrl.Requested;
                        SettingValue = mmVideoSettings.colorVibranceFeature.colorVibranceCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_FLESHTONE_CTRL:
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Current;
                        SettingValue = mmVideoSettings.fleshToneFeature.fleshToneCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.fleshToneFeature.enableFleshToneCtrl.Requested;
                        SettingValue = mmVideoSettings.fleshToneFeature.fleshToneCtrl.Requested;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;
                    videoDataItem[0].Enabled = SettingState;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_BLUE_STRETCH:
                    {
                        if (currentFlag)
                            SettingState = mmVideoSettings.blueStretchFeature.blueStretch.Current;
                        else
                            SettingState = mmVideoSettings.blueStretchFeature.blueStretch.Requested;

                        videoDataItem[0].CurrentValue = SettingState ? floatTrue : floatFalse;
                        videoDataItem[0].Enabled = SettingState;
                    }
                    break;

                case VIDEOITEMS.VIDEO_ITEM_VP:
                    {
                        if (currentFlag)
                            SettingState = mmVideoSettings.videoPlaybackFeature.videoPlayback.Current;
                        else
                            SettingState = mmVideoSettings.videoPlaybackFeature.videoPlayback.Requested;

                        // Video playback is inverted: a true setting is sent as CurrentValue 0.0
                        // with Enabled false, and a false setting as 1.0 with Enabled true.
                        videoDataItem[0].CurrentValue = !SettingState ? floatTrue : floatFalse;
                        videoDataItem[0].Enabled = !SettingState;
                    }
                    break;

                case VIDEOITEMS.VIDEO_ITEM_STATIC_GAMMA:
                    float InputValue = 0.0f;
                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Current;
                        InputValue = mmVideoSettings.staticGammaFeature.staticGammaCtrl.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.staticGammaFeature.enableStaticGammaCtrl.Requested;
                        InputValue = mmVideoSettings.staticGammaFeature.staticGammaCtrl.Requested;
                    }

                    // The item index sent is switched between two fixed values by
                    // isStaticGammaValue, which is always read from Current even when currentFlag
                    // asks for Requested values.
                    if (mmVideoSettings.staticGammaFeature.isStaticGammaValue.Current)
                    {
                        videoDataItem[0].VideoItemIndex = 16;
                    }
                    else
                    {
                        videoDataItem[0].VideoItemIndex = 4;
                        videoDataItem[0].CurrentValue = InputValue;
                    }

                    videoDataItem[0].CurrentValue = InputValue;
                    videoDataItem[0].Enabled = SettingState;

                    break;

                case VIDEOITEMS.VIDEO_ITEM_DYNAMIC_RANGE:

                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Current;
                        SettingValue = mmVideoSettings.dynamicRangeFeature.dynamicRange.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.dynamicRangeFeature.enableDynamicRangeCtrl.Requested;
                        SettingValue = mmVideoSettings.dynamicRangeFeature.dynamicRange.Requested;
                    }

                    // When dynamic range is disabled, the value sent falls back to
                    // minValueDR.Current instead of the stored level. Enabled is not assigned for
                    // this item.
                    if (!SettingState)
                    {
                        SettingValue = mmVideoSettings.dynamicRangeFeature.minValueDR.Current;
                    }

                    videoDataItem[0].CurrentValue = SettingValue;

                    break;

                case VIDEOITEMS.VIDEO_ITEM_DEMO_MODE:

                    if (currentFlag)
                    {
                        SettingState = mmVideoSettings.demoModeFeature.DemoModeState.Current;
                        SettingValue = mmVideoSettings.demoModeFeature.DemoModeMode.Current;
                    }
                    else
                    {
                        SettingState = mmVideoSettings.demoModeFeature.DemoModeState.Requested;
                        SettingValue = mmVideoSettings.demoModeFeature.DemoModeMode.Requested;
                    }

                    // A disabled demo mode is sent as value 0 regardless of the stored mode, and,
                    // as with dynamic range, Enabled is not assigned.
                    if (!SettingState)
                        SettingValue = 0;

                    videoDataItem[0].CurrentValue = SettingValue;

                    break;

                case VIDEOITEMS.VIDEO_ITEM_INTERNET_VIDEO:
                    {
                        if (currentFlag)
                            SettingState = mmVideoSettings.internetVideoFeature.internetVideo.Current;
                        else
                            SettingState = mmVideoSettings.internetVideoFeature.internetVideo.Requested;

                        videoDataItem[0].CurrentValue = SettingState ? floatTrue : floatFalse;
                        videoDataItem[0].Enabled = SettingState;
                    }
                    break;

                case VIDEOITEMS.VIDEO_ITEM_RADEON_GAMMA_CTRL:
                    neeSetting = false;
                    break;

                case VIDEOITEMS.VIDEO_ITEM_TARGET_LUMA_CTRL:
                    neeSetting = false;
                    break;
            }

            //Apply Data
            if (((IRTAdapter)base.Adapter).Destroying == false)
            {
                // Uses the same lock as GetMMVideoAdjustInfo. If the adapter is being destroyed,
                // the records built above are dropped and Return stays -1.
                lock (LockCCAA)
                {
                    if (neeSetting)
                    {
                        try
                        {
                            // firstTime builds the records but does not send them, and NullDriver
                            // likewise suppresses the call; in both cases the method returns -1.
                            if ((firstTime == false) && (NullDriver == false))
                            {
                                if (needMoreData)
                                {
                                    if (null != demVideoSettings1010)
                                    {
                                        //We should always operate on the Master GPU if in Link Mode to avoiding Active Split Vista problem
                                        //Otherwise certain actions, when called from the Shadow GPU could cause DMD update such as AVIVO requestion lost render mode
                                        if ((dGPUlinkedMode == true)
                                            && (bdfDataStruct.BusNo == shadowGPUBDF.BusNo)
                                            && (bdfDataStruct.DriverNo == shadowGPUBDF.DriverNo)
                                            && (bdfDataStruct.FunctionNo == shadowGPUBDF.FunctionNo))
                                        {
                                            // When linked, and this adapter's bus, driver and
                                            // function numbers all match the shadow GPU's, the
                                            // color records are addressed to masterGPUBDF instead
                                            // of bdfDataStruct. Only this color path makes that
                                            // redirect.
                                            Return = demVideoSettings1010.SetMMVideoAdjustData(base.Adapter.SAdapter.Index,
                                                                                                 masterGPUBDF, videoDataItem, commitFlag, aDecide);
                                        }
                                        else
                                        {
                                            Return = demVideoSettings1010.SetMMVideoAdjustData(base.Adapter.SAdapter.Index,
                                                                                                 bdfDataStruct, videoDataItem, commitFlag, aDecide);
                                        }
                                    }
                                    else
                                    {
                                        // The 0804 path has no bus/driver/function addressing, so
                                        // no redirect applies here.
                                        Return = demMMVideoSettings0804.SetMMVideoAdjustData(base.Adapter.SAdapter.Index,
                                                                                videoDataItem, commitFlag, aDecide);
                                    }
                                }
                                else
                                {
                                    // All other items use the overload without appDecide, and with
                                    // the 1010 interface they always go to this adapter's own
                                    // bdfDataStruct.
                                    if (null != demVideoSettings1010)
                                    {
                                        Return = demVideoSettings1010.SetMMVideoAdjustData(base.Adapter.SAdapter.Index,
                                                                                             bdfDataStruct, videoDataItem, commitFlag);
                                    }
                                    else
                                    {
                                        Return = demMMVideoSettings0804.SetMMVideoAdjustData(base.Adapter.SAdapter.Index,
                                                                                videoDataItem, commitFlag);
                                    }
                                }

                                if (_LogDebugMsgOn == true)
                                {
                                    // Only the record in slot 0 is logged, which for the
                                    // four-record color case need not be the requested item.
                                    LogMessages.LogError("RT_MMVideo::SetMMVideoAdjustData ="
                                              + Return + ",AdapterIndex=" + base.Adapter.SAdapter.Index
                                              + ",BDF.BusNo=" + bdfDataStruct.BusNo + ",BDF.DriverNo=" + bdfDataStruct.DriverNo
                                              + ",Item=" + videoDataItem[0].VideoItemIndex + ",SetValue=" + videoDataItem[0].CurrentValue
                                              + ",SetEnableFlag=" + videoDataItem[0].Enabled + ",appDecide=" + aDecide);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exceptions are logged and swallowed, and Return keeps -1 unless the
                            // DEM call had already returned a value.
                            LogMessages.LogError("RT_MMVideo::SetMMVideoAdjustData Failed:" + ex.Message);
                        }
                    }
                }
            }

            return Return;
        }
    }
}
