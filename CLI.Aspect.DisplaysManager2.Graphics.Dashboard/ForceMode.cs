/*
 * Picks a complete display mode when one setting (colour depth, refresh rate, resolution,
 * resolution with refresh, or orientation) is forced, filling in the other settings from the
 * closest available mode. GenerateNewForceMode collects the modes that match the forced setting
 * and scores each one against the request. A perfect score is used at once; otherwise a chain of
 * filters, one per remaining setting, keeps exact matches or falls back to thresholds (800x600,
 * colour depth 16, refresh 60) or to the largest value seen. GetPotentialMatches resets and
 * rebuilds static ModeInfoMatch flags and maxima, so they describe only the list given to its
 * latest call.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;

    public class ForceMode
    {
        /// <summary>
        /// Returns currentMode with resolution, colour depth, refresh rate, orientation and mode
        /// flag replaced by the chosen mode's values, and leaves any other fields as they were. If
        /// no mode matches the forced setting, the candidate list is empty and indexing it throws.
        /// The exception is logged, so currentMode comes back unchanged.
        /// </summary>
        internal ModeInfo GenerateNewForceMode(ModeInfo currentMode, 
                                               ReadOnlyCollection<ModeInfo> modeList,
                                               ForceMenuItemSelectArgs eventArgs)
        {
            ModeInfo retVal = currentMode;
            try
            {
                ModeInfo requestedMode = eventArgs.modeInfo;
                List<ModeInfoMatch> potentialModeList = GetPotentialMatches(modeList, eventArgs.type, ref requestedMode, false);
                ModeInfo bestModeMatch = new ModeInfo();
                // A score of 4 means colour, orientation, refresh (with mode flag) and resolution
                // all equal the request, so the first candidate after sorting is taken without
                // filtering.
                if (4 == potentialModeList[0].matchScore)
                {
                    bestModeMatch.CopyFrom(potentialModeList[0].modeInfo, false);
                }
                else
                {
                    // Otherwise the remaining settings are resolved by filtering; if that fails,
                    // GetBestModeMatch returns a default ModeInfo whose values are then copied in.
                    bestModeMatch = GetBestModeMatch(ref potentialModeList, eventArgs.type, ref requestedMode);
                }
                retVal.XRes = bestModeMatch.XRes;
                retVal.YRes = bestModeMatch.YRes;
                retVal.ColourDepth = bestModeMatch.ColourDepth;
                retVal.RefreshRate = bestModeMatch.RefreshRate;
                retVal.Orientation = bestModeMatch.Orientation;
                retVal.ModeFlag = bestModeMatch.ModeFlag;

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex, ex.ToString());
            }
            return retVal;
        }

        /// <summary>
        /// Narrows the candidates and picks one. A single survivor is used as is. With several, the
        /// largest resolution is chosen when any survivor is at least 800x600; otherwise the first
        /// survivor is taken. Exceptions are logged and yield a default ModeInfo.
        /// </summary>
        private ModeInfo GetBestModeMatch(ref List<ModeInfoMatch> potentialModes,
                                          ForceMenuSelectedType forcedSetting,
                                          ref ModeInfo requestedMode)
        {
            ModeInfo retVal = new ModeInfo();
            try
            {
                List<ModeInfoMatch> potentialModesFiltered = FilterPotentialModes(ref potentialModes, forcedSetting, ref requestedMode);

                if (potentialModesFiltered.Count == 1)
                {
                    retVal.CopyFrom(potentialModesFiltered[0].modeInfo, false);
                }
                else if (potentialModesFiltered.Count > 1)
                {
                    ReadOnlyCollection<ModeInfo> modeInfoFilteredList = GetModeInfoList(ref potentialModesFiltered);
                    // The returned list is discarded. The call runs only to rebuild the static
                    // ModeInfoMatch flags and maxima over the filtered modes, with
                    // forceMinMaxCheck making every mode count, so the ResMatchesMin test below
                    // describes this list and not the one the last filter saw.
                    GetPotentialMatches(modeInfoFilteredList, forcedSetting, ref requestedMode, true);

                    if (ModeInfoMatch.ResMatchesMin)
                    {
                        retVal = FindModeWithMaxRes(ref potentialModesFiltered);
                    }
                    else
                    {
                        // Without any candidate of at least 800x600, the first entry is taken in
                        // whatever order the last filter left the list.
                        retVal.CopyFrom(potentialModesFiltered[0].modeInfo, false);
                    }
                }
                else if (potentialModesFiltered.Count == 0)
                {
                    LogMessages.LogError("Unable to find matching mode!!!!!!!");
                }

            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return retVal;
        }

        /// <summary>
        /// Builds a scored ModeInfoMatch for each mode that matches the forced setting. Meanwhile
        /// it records in ModeInfoMatch's static fields whether any considered mode reaches 800x600,
        /// colour depth 16 or refresh 60, plus the largest resolution, colour depth and refresh.
        /// Considered modes are the matching ones, or every mode when forceMinMaxCheck is true.
        /// </summary>
        private List<ModeInfoMatch> GetPotentialMatches(ReadOnlyCollection<ModeInfo> modeList,
                                                        ForceMenuSelectedType forcedSetting,
                                                        ref ModeInfo requestedMode,
                                                        bool forceMinMaxCheck)
        {
            // Clears the shared static state first, so flags and maxima from an earlier call
            // cannot leak into this one.
            ModeInfoMatch.ResetSettings();
            List<ModeInfoMatch> retVal = new List<ModeInfoMatch>();

            bool addModeInfoToRetVal = false;
            for (int i = 0; i < modeList.Count; i++)
            {
                //loop and match
                ModeInfo modeInfo = modeList[i];
                addModeInfoToRetVal = false;
                if (ForceMenuSelectedType.ColorDepth == forcedSetting)
                {
                    if (modeInfo.ColourDepth == requestedMode.ColourDepth)
                    {
                        retVal.Add(CalculateMatchScore(requestedMode, modeInfo));
                        addModeInfoToRetVal = true;
                    }
                }
                else if (ForceMenuSelectedType.RefreshRate == forcedSetting)
                {
                    // Refresh matching also requires the same ModeFlag, while the combined
                    // resolution-and-refresh case below compares the refresh rate alone.
                    if ((modeInfo.RefreshRate == requestedMode.RefreshRate)&&
                        (modeInfo.ModeFlag == requestedMode.ModeFlag))
                    {
                        retVal.Add(CalculateMatchScore(requestedMode, modeInfo));
                        addModeInfoToRetVal = true;
                    }
                }
                else if (ForceMenuSelectedType.Resolution == forcedSetting)
                {
                    if ((modeInfo.XRes == requestedMode.XRes) &&
                        (modeInfo.YRes == requestedMode.YRes))
                    {
                        retVal.Add(CalculateMatchScore(requestedMode, modeInfo));
                        addModeInfoToRetVal = true;
                    }
                }
                else if (ForceMenuSelectedType.Orientation == forcedSetting)
                {
                    if (modeInfo.Orientation == requestedMode.Orientation)
                    {
                        retVal.Add(CalculateMatchScore(requestedMode, modeInfo));
                        addModeInfoToRetVal = true;
                    }
                }
                else if (ForceMenuSelectedType.ResolutionRefreshRate == forcedSetting)
                {
                    if ((modeInfo.XRes == requestedMode.XRes) && 
                        (modeInfo.YRes == requestedMode.YRes) &&
                        (modeInfo.RefreshRate == requestedMode.RefreshRate))
                    {
                        retVal.Add(CalculateMatchScore(requestedMode, modeInfo));
                        addModeInfoToRetVal = true;
                    }
                }

                // Modes that failed the forced-setting test still feed the flags and maxima when
                // forceMinMaxCheck is set, and the filters rely on this for their fallbacks.
                if ((addModeInfoToRetVal)||(forceMinMaxCheck))
                {
                    //see if modeInfo is higher than what we have so far
                    if ((800 <= modeInfo.XRes) && 
                        (600 <= modeInfo.YRes))
                    {
                        ModeInfoMatch.ResMatchesMin = true;
                    }   
                    // The maximum resolution moves only when both width and height are at least
                    // the current maxima: with 1024x768 recorded, 1280x720 leaves it unchanged
                    // because 720 is below 768.
                    if ((ModeInfoMatch.MaxXRes <= modeInfo.XRes) &&
                        (ModeInfoMatch.MaxYRes <= modeInfo.YRes))
                    {
                        ModeInfoMatch.MaxXRes = modeInfo.XRes;
                        ModeInfoMatch.MaxYRes = modeInfo.YRes;
                    }
                    // ColourDepth is compared as an int against 16, and MaxBpp keeps the deepest
                    // value considered.
                    if (16 <= (int)modeInfo.ColourDepth)
                    {
                        ModeInfoMatch.ColorMatchesMin = true;
                    }
                    if (ModeInfoMatch.MaxBpp <= modeInfo.ColourDepth)
                    {
                        ModeInfoMatch.MaxBpp = modeInfo.ColourDepth;
                    }
                    if ((modeInfo.RefreshRate >= 60))
                    {
                        ModeInfoMatch.RefreshMatchesMin = true;
                    }
                    if (ModeInfoMatch.MaxRefresh <= modeInfo.RefreshRate)
                    {
                        ModeInfoMatch.MaxRefresh = modeInfo.RefreshRate;
                    }


                }//if addModeInfoToRetVal
            }//for loop through modelist
            // if we found some matches return the best one

            if (0 < retVal.Count)
            {
                // Sort uses retVal[0] as the IComparer, so the order is defined by ModeInfoMatch's
                // own comparison.
                retVal.Sort(0, retVal.Count, retVal[0]);
                //best match is at retVal[0]
            }

            return retVal;
        }

        /// <summary>
        /// Scores from 0 to 4, one point each for equal colour depth, orientation, refresh rate
        /// with mode flag, and resolution, and sets the matching flag for each point. Example:
        /// requesting 1920x1080 at refresh 60 against a 1920x1080 mode at 75 with the same depth
        /// and orientation scores 3, with RefreshMatches false.
        /// </summary>
        private ModeInfoMatch CalculateMatchScore(ModeInfo requestedMode, ModeInfo potentialMode)
        {
            ModeInfoMatch retVal = new ModeInfoMatch();
            retVal.modeInfo = potentialMode;

            if (requestedMode.ColourDepth == potentialMode.ColourDepth)
            {
                ++retVal.matchScore;
                retVal.ColorMatches = true;
            }
            if (requestedMode.Orientation == potentialMode.Orientation)
            {
                ++retVal.matchScore;
                retVal.RotateMatches = true;
            }
            if ((requestedMode.RefreshRate == potentialMode.RefreshRate)&&
                (requestedMode.ModeFlag == potentialMode.ModeFlag))
            {
                ++retVal.matchScore;
                retVal.RefreshMatches = true;
            }
            if ((requestedMode.XRes == potentialMode.XRes) && 
                (requestedMode.YRes == potentialMode.YRes))
            {
                ++retVal.matchScore;
                retVal.ResMatches = true;
            }
            return retVal;

        }

        /// <summary>
        /// Unwraps the ModeInfo of each match in order. Returns null rather than an empty
        /// collection when the input is empty, so callers that pass the result on need a non-empty
        /// list.
        /// </summary>
        private ReadOnlyCollection<ModeInfo> GetModeInfoList(ref List<ModeInfoMatch> modeInfoMatchList)
        {
            ReadOnlyCollection<ModeInfo> retVal = null;

            List<ModeInfo> tempList = new List<ModeInfo>();
            foreach (ModeInfoMatch item in modeInfoMatchList)
            {
                tempList.Add(item.modeInfo);
            }

            if (0 < tempList.Count)
            {
                retVal = new ReadOnlyCollection<ModeInfo>(tempList);
            }
            return retVal;
        }

        /// <summary>
        /// Resolution filter: keeps the candidates with exactly the requested resolution, freshly
        /// scored. If there are none, it keeps those of at least 800x600. If none reaches that, it
        /// keeps all candidates, adds a point to each whose width equals the recorded maximum and
        /// whose height is 600, and re-sorts.
        /// </summary>
        private List<ModeInfoMatch> GetFilterResolutionList(ref List<ModeInfoMatch> potentialModes,
                                                            ref ModeInfo requestedMode)
        {
            ReadOnlyCollection<ModeInfo> modeInfo = GetModeInfoList(ref potentialModes);
            // Setting forceMinMaxCheck to true makes the static flags cover every incoming
            // candidate, not only exact matches, which the fallbacks below depend on.
            List<ModeInfoMatch> retVal =  GetPotentialMatches(modeInfo, 
                                                              ForceMenuSelectedType.Resolution,
                                                              ref requestedMode, true);
            if (0 == retVal.Count)
            {
                if (ModeInfoMatch.ResMatchesMin)
                {
                    foreach (ModeInfoMatch item in potentialModes)
                    {
                        if ((800 <= item.modeInfo.XRes)&&
                            (600 <= item.modeInfo.YRes))
                        {
                            retVal.Add(item);
                        }
                    }
                }
                else if (!ModeInfoMatch.ResMatchesMin)
                {
                    foreach (ModeInfoMatch item in potentialModes)
                    {
                        if ((ModeInfoMatch.MaxXRes == item.modeInfo.XRes) &&
                            (600 == item.modeInfo.YRes))
                        {
                            // Mutates the existing match objects, so the bonus point stays on them
                            // in the returned list.
                            ++item.matchScore;
                            item.ResMatches = true;
                        }
                    }
                    retVal = potentialModes;
                    if (0 < retVal.Count)
                    {
                        retVal.Sort(0, retVal.Count, retVal[0]);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Colour filter: exact colour-depth matches if any exist, else candidates with depth at
        /// least 16, else all candidates unchanged and unsorted.
        /// </summary>
        private List<ModeInfoMatch> GetFilterColorList(ref List<ModeInfoMatch> potentialModes,
                                                       ref ModeInfo requestedMode)
        {
            ReadOnlyCollection<ModeInfo> modeInfo = GetModeInfoList(ref potentialModes);
            List<ModeInfoMatch> retVal = GetPotentialMatches(modeInfo,
                                                             ForceMenuSelectedType.ColorDepth,
                                                             ref requestedMode, true);
            if (0 == retVal.Count)
            {
                if (ModeInfoMatch.ColorMatchesMin)
                {
                    foreach (ModeInfoMatch item in potentialModes)
                    {
                        if (16 <= (int)item.modeInfo.ColourDepth)
                        {
                            retVal.Add(item);
                        }
                    }
                }
                else if (!ModeInfoMatch.ColorMatchesMin)
                {
                    
                    retVal = potentialModes;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Refresh filter: exact refresh-and-mode-flag matches if any exist, else candidates at 60
        /// or above. Otherwise it returns all candidates, with a bonus point for those at the
        /// maximum refresh seen, re-sorted.
        /// </summary>
        private List<ModeInfoMatch> GetFilterRefreshList(ref List<ModeInfoMatch> potentialModes,
                                                       ref ModeInfo requestedMode)
        {
            ReadOnlyCollection<ModeInfo> modeInfo = GetModeInfoList(ref potentialModes);
            List<ModeInfoMatch> retVal = GetPotentialMatches(modeInfo,
                                                             ForceMenuSelectedType.RefreshRate,
                                                             ref requestedMode, true);
            if (0 == retVal.Count)
            {
                if (ModeInfoMatch.RefreshMatchesMin)
                {
                    foreach (ModeInfoMatch item in potentialModes)
                    {
                        if (60 <= item.modeInfo.RefreshRate)
                        {
                            retVal.Add(item);
                        }
                    }
                }
                else if (!ModeInfoMatch.RefreshMatchesMin)
                {
                    foreach (ModeInfoMatch item in potentialModes)
                    {
                        if (ModeInfoMatch.MaxRefresh == item.modeInfo.RefreshRate)
                        {
                            ++item.matchScore;
                            item.RefreshMatches = true;
                        }
                    }
                    retVal = potentialModes;
                    if (0 < retVal.Count)
                    {
                        retVal.Sort(0, retVal.Count, retVal[0]);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Orientation filter: exact orientation matches if any exist, otherwise the candidates
        /// pass through untouched, so it never empties a non-empty list.
        /// </summary>
        private List<ModeInfoMatch> GetFilterRotateList(ref List<ModeInfoMatch> potentialModes,
                                                       ref ModeInfo requestedMode)
        {
            ReadOnlyCollection<ModeInfo> modeInfo = GetModeInfoList(ref potentialModes);
            List<ModeInfoMatch> retVal = GetPotentialMatches(modeInfo,
                                                             ForceMenuSelectedType.Orientation,
                                                             ref requestedMode, true);
            if (0 == retVal.Count)
            {
                retVal = potentialModes;
            }
            return retVal;
        }

        /// <summary>
        /// Runs the filters as a chain, each taking the previous one's output. The forced setting's
        /// own filter is skipped because every candidate already matches it, and for resolution
        /// plus refresh only colour and orientation remain. The order is resolution, colour,
        /// refresh, orientation, so earlier settings narrow the pool before later ones are judged.
        /// </summary>
        private List<ModeInfoMatch> FilterPotentialModes(ref List<ModeInfoMatch> potentialModes,
                                                         ForceMenuSelectedType forcedSetting,
                                                         ref ModeInfo requestedMode)
        {
            List<ModeInfoMatch> retVal = potentialModes;
            if (ForceMenuSelectedType.ResolutionRefreshRate == forcedSetting)
            {
                retVal = GetFilterColorList(ref retVal, ref requestedMode);
                retVal = GetFilterRotateList(ref retVal, ref requestedMode);
            }
            else
            {
                if (ForceMenuSelectedType.Resolution != forcedSetting)
                {
                    retVal = GetFilterResolutionList(ref retVal, ref requestedMode);
                }
                if (ForceMenuSelectedType.ColorDepth != forcedSetting)
                {
                    retVal = GetFilterColorList(ref retVal, ref requestedMode);
                }
                if (ForceMenuSelectedType.RefreshRate != forcedSetting)
                {
                    retVal = GetFilterRefreshList(ref retVal, ref requestedMode);
                }
                if (ForceMenuSelectedType.Orientation != forcedSetting)
                {
                    retVal = GetFilterRotateList(ref retVal, ref requestedMode);
                }

            }
            return retVal;
        }

        /// <summary>
        /// Scans in order, always keeping the first item and replacing the current pick whenever an
        /// item is at least as wide and as tall, so ties go to the later item. Example: 1280x1024,
        /// 1600x900, 1920x1080 first picks 1280x1024, rejects 1600x900 because 900 is below 1024,
        /// then takes 1920x1080. An empty list gives a default ModeInfo.
        /// </summary>
        private ModeInfo FindModeWithMaxRes(ref List<ModeInfoMatch> modeInfoMatchList)
        {
            bool first = true;
            int maxXRes = 0;
            int maxYRes = 0;
            ModeInfo retVal = new ModeInfo();
            foreach (ModeInfoMatch item in modeInfoMatchList)
            {
                if (((maxXRes <= item.modeInfo.XRes)&&
                     (maxYRes <= item.modeInfo.YRes))||
                     first)
                {
                    maxXRes = item.modeInfo.XRes;
                    maxYRes = item.modeInfo.YRes;
                    retVal = item.modeInfo;
                    first = false;
                }
            }
            return retVal;
        }

    }

}
