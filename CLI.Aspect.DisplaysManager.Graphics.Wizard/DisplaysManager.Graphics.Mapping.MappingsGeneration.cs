/*
 * Builds display-mapping change requests for graphics adapters with two controllers: turning off
 * one display, moving between the Extended, Clone, HStretch and VStretch manners, and swapping
 * which display each controller drives. Each method takes the adapter array and the matching
 * DMInfo array, both indexed by adapter index, and finds the adapter behind controller 0 and
 * controller 1 through DisplaysManagerInfo.ControllerDEMAdapterIndexList. A change on one adapter
 * is committed by setting Mapping.Control.Requested and passing the adapter to IAdapter.Put. A
 * change across both controllers is sent as new DMInfo entries in one list to
 * IGraphicsCaste.RequestDisplaysManagerMultipleAssign, or as RequestActivateLater or
 * RequestDeactivateLater calls. Each internal method catches any exception, logs it and returns
 * its result flag as it stood when the exception was thrown.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    /// <summary>
    /// Holds no state of its own. Every call works only on the arrays and the IGraphicsCaste passed
    /// in, so the caller decides which adapter is selected and what happens after a request is
    /// issued.
    /// </summary>
    internal static class MappingsGeneration
    {

        #region Operation Specific Logics
        
        /// <summary>
        /// Sets the display index for controller slot 0 or 1 of a DMInfo's mapping. The matching
        /// MapInfo overload below does the same work on a bare MapInfo.
        /// </summary>
        private static void SetDisplayIDList(int controllerIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo displayIdInfo = new DisplayIDInfo();
            // An empty list is first given two entries, both with DisplayIndex -1, so that slots 0
            // and 1 exist before indexing. For example, SetDisplayIDList(1, 3, ...) on an empty
            // list leaves [-1, 3]. A list that is not empty must already reach controllerIndex, or
            // the indexer throws.
            if (dmInfo.MapInfo.DisplayIDList.Count == 0)
            {
                displayIdInfo.DisplayIndex = -1;
                dmInfo.MapInfo.DisplayIDList.Add(displayIdInfo);
                dmInfo.MapInfo.DisplayIDList.Add(displayIdInfo);
            }
            // Reads the entry, changes its index and stores it back in the same slot, so the list
            // itself holds the new value whatever kind of type DisplayIDInfo is.
            displayIdInfo = dmInfo.MapInfo.DisplayIDList[controllerIndex];
            displayIdInfo.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[controllerIndex] = displayIdInfo;
        }

        /// <summary>
        /// Same fill-then-set logic as the DMInfo overload. DisableDevices uses it on its working
        /// MapInfo before that MapInfo is written back to the adapter.
        /// </summary>
        private static void SetDisplayIDList(int controllerIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo displayIdInfo = new DisplayIDInfo();
            if (mapInfo.DisplayIDList.Count == 0)
            {
                displayIdInfo.DisplayIndex = -1;
                mapInfo.DisplayIDList.Add(displayIdInfo);
                mapInfo.DisplayIDList.Add(displayIdInfo);
            }

            displayIdInfo = mapInfo.DisplayIDList[controllerIndex];
            displayIdInfo.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[controllerIndex] = displayIdInfo;
        }

        #endregion

        /// <summary>
        /// Clears the display in controller slot disableControllerIndex when that slot holds
        /// disableDisplayIndex. It then adjusts the manner and commits the result through the
        /// adapter that has the lower controller index. Returns true only when the slot matched,
        /// which means a request was issued.
        /// </summary>
        internal static bool DisableDevices(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int disableAdapterIndex, int disableControllerIndex, int disableDisplayIndex, ref int postOperationAdapterIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[disableAdapterIndex] as SGraphicsAdapter;
                // Defaults to the adapter the caller named. Only the Extended branch below moves
                // it to the other controller's adapter.
                postOperationAdapterIndex = disableAdapterIndex;
                // A missing adapter, or one that is not an SGraphicsAdapter, returns false with
                // nothing changed.
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                // A null DMInfo for this adapter skips all work, and the method returns false.
                DMInfo dmInfo = dmInfos[disableAdapterIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;

                    //	Find the lowest valued controllerIndex as the starting point for index shifting
                    int controllerIndex = -1;
                    // For example, a list of [4, 2] gives 2. On a tie, such as [3, 3], entry 0 is
                    // taken, which is the same value.
                    if (dmIfo.ControllerDEMAdapterIndexList[0] <= dmIfo.ControllerDEMAdapterIndexList[1])
                    {
                        controllerIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                    }
                    else
                    {
                        controllerIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                    }

                    // When the lower-indexed controller adapter is not the one named, the mapping
                    // is read from and written to that adapter instead. Both of its objects are
                    // checked again for null below.
                    if (disableAdapterIndex != controllerIndex)
                    {
                        gfxAdapter = sAdapters[controllerIndex] as SGraphicsAdapter;
                        dmInfo = dmInfos[controllerIndex];
                    }

                    if (null == gfxAdapter || null == dmInfo)
                    {
                        return (retVal);
                    }

                    // Refreshed because gfxAdapter may now be a different adapter from the one
                    // whose info was read above.
                    dmIfo = gfxAdapter.DisplaysManagerInfo;
                    // Working mapping. It is built from the current mapping and changed before it
                    // is stored as the request.
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);

                    // Only 0 and 1 are handled. Any other controller index, or a slot holding a
                    // different display, leaves retVal false, so nothing is committed.
                    switch (disableControllerIndex)
                    {
                        case 0:
                            if (newMapInfo.DisplayIDList[0].DisplayIndex == disableDisplayIndex)
                            {
                                retVal = true;
                                SetDisplayIDList(0, -1, ref newMapInfo);
                            }
                            break;

                        case 1:
                            if (newMapInfo.DisplayIDList[1].DisplayIndex == disableDisplayIndex)
                            {
                                retVal = true;
                                SetDisplayIDList(1, -1, ref newMapInfo);
                            }
                            break;
                    }

                    if (true == retVal)
                    {
                        // Clone and both stretch manners drop to Off with the matched slot left at
                        // -1. Extended is handled by deactivating one controller's adapter
                        // instead. Any other manner keeps its value, and the cleared slot is still
                        // committed.
                        switch (newMapInfo.Manner)
                        {
                            case Mannerism.Clone:
                            case Mannerism.HStretch:
                            case Mannerism.VStretch:
                                // For example, Clone with slots [1, 2], disabling controller 1
                                // display 2, requests Off with slots [1, -1].
                                newMapInfo.Manner = Mannerism.Off;
                                break;

                            case Mannerism.Extended:
                                // The cleared slot is thrown away and the mapping is rebuilt from
                                // the current one. In Extended the display goes away because its
                                // controller's adapter is queued for deactivation.
                                newMapInfo = new MapInfo(dmInfo.MapInfo);
                                switch (disableControllerIndex)
                                {
                                    case 0:
                                        {
                                            // Controller 0 is going away, so the caller is pointed
                                            // at controller 1's adapter, and the reverse in the
                                            // case below.
                                            postOperationAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                                            iGraphicsCaste.RequestDeactivateLater(dmIfo.ControllerDEMAdapterIndexList[0]);
                                        }
                                        break;

                                    case 1:
                                        {
                                            postOperationAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                                            iGraphicsCaste.RequestDeactivateLater(dmIfo.ControllerDEMAdapterIndexList[1]);
                                        }
                                        break;
                                }
                                break;
                        }

                        // The request is set before Put so that the adapter passed to Put carries
                        // the new mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }

        /// <summary>
        /// Leaves Extended for Clone across both controllers. The adapter for controllerIndex (0 or
        /// 1) is marked inactive, and the other controller's adapter is given the Clone manner.
        /// Both changes go out as one batch. Returns true only when the selected adapter's current
        /// manner is Extended.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToClone(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool retVal = false;
            try
            {
                // Stays the selected adapter unless the Extended branch runs.
                postOperationAdapterIndex = currentSelectiveIndex;
                List<DMInfo> dmInfoList = new List<DMInfo>();
                DMInfo newDMInfo = null;

                // There are no null checks here. A non-graphics adapter or a null DMInfo throws,
                // and the catch logs it and returns false.
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                // The manner that decides whether anything happens is read from the selected
                // adapter, not from either controller adapter.
                Mannerism currentManner = dmInfo.MapInfo.Manner;
                int clonedControllerAdapterIndex = 0;
                int deactivatedControllerAdapterIndex = 0;

                //	Determine which devices should remain active and which deactivated
                if (0 == controllerIndex)
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                }
                else
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                }

                //	Mark one as inactive...
                gfxAdapter = sAdapters[clonedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[clonedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                // New DMInfo built from the adapter's own index and state, then overridden to
                // inactive. It is the first entry in the batch list.
                newDMInfo = new DMInfo(clonedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                newDMInfo.IsActive = false;
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                //	...the other as requiring cloning
                gfxAdapter = sAdapters[deactivatedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[deactivatedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                // Only Extended sends the batch. For any other manner the inactive entry built
                // above is discarded, no request is made, and false is returned.
                switch (currentManner)
                {
                    case Mannerism.Extended:
                        newDMInfo = new DMInfo(deactivatedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                        newDMInfo.MapInfo.Manner = Mannerism.Clone;
                        dmInfoList.Add(newDMInfo);
                        newDMInfo = null;

                        // Both entries go in a single call, inactive entry first, so neither
                        // change is requested on its own.
                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        retVal = true;
                        // Points the caller at the adapter that now carries the Clone manner.
                        postOperationAdapterIndex = deactivatedControllerAdapterIndex;
                        break;
                    default:
                        break;
                }
                dmInfoList = null;
                dmIfo = null;
                gfxAdapter = null;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Same steps as ChangeMannerFromExtendedToClone. The only difference is that the adapter
        /// that stays active gets a stretch manner chosen from its own orientation rather than
        /// Clone.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToHStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool retVal = false;
            try
            {
                postOperationAdapterIndex = currentSelectiveIndex;
                List<DMInfo> dmInfoList = new List<DMInfo>();
                DMInfo newDMInfo = null;

                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                Mannerism currentManner = dmInfo.MapInfo.Manner;
                int clonedControllerAdapterIndex = 0;
                int deactivatedControllerAdapterIndex = 0;

                //	Determine which devices should remain active and which deactivated
                if (0 == controllerIndex)
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                }
                else
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                }

                //	Mark one as inactive...
                gfxAdapter = sAdapters[clonedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[clonedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                newDMInfo = new DMInfo(clonedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                newDMInfo.IsActive = false;
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                //	...the other as requiring cloning
                gfxAdapter = sAdapters[deactivatedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[deactivatedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                switch (currentManner)
                {
                    case Mannerism.Extended:
                        newDMInfo = new DMInfo(deactivatedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                        // Landscape_90 or Landscape_270 gives HStretch, and every other
                        // orientation gives VStretch. So an adapter at an orientation outside
                        // those two ends up with VStretch.
                        if (Angle.Landscape_270 == newDMInfo.ModeInfo.Orientation
                           || Angle.Landscape_90 == newDMInfo.ModeInfo.Orientation)
                        {
                            newDMInfo.MapInfo.Manner = Mannerism.HStretch;
                        }
                        else
                        {
                            newDMInfo.MapInfo.Manner = Mannerism.VStretch;
                        }
                        dmInfoList.Add(newDMInfo);
                        newDMInfo = null;

                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        retVal = true;
                        postOperationAdapterIndex = deactivatedControllerAdapterIndex;
                        break;
                    default:
                        break;
                }
                dmInfoList = null;
                dmIfo = null;
                gfxAdapter = null;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Same steps as the HStretch variant, with the orientation test giving the opposite
        /// stretch.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToVStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool retVal = false;
            try
            {
                postOperationAdapterIndex = currentSelectiveIndex;
                List<DMInfo> dmInfoList = new List<DMInfo>();
                DMInfo newDMInfo = null;

                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                Mannerism currentManner = dmInfo.MapInfo.Manner;
                int clonedControllerAdapterIndex = 0;
                int deactivatedControllerAdapterIndex = 0;

                //	Determine which devices should remain active and which deactivated
                if (0 == controllerIndex)
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                }
                else
                {
                    clonedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[1];
                    deactivatedControllerAdapterIndex = dmIfo.ControllerDEMAdapterIndexList[0];
                }

                //	Mark one as inactive...
                gfxAdapter = sAdapters[clonedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[clonedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                newDMInfo = new DMInfo(clonedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                newDMInfo.IsActive = false;
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                //	...the other as requiring cloning
                gfxAdapter = sAdapters[deactivatedControllerAdapterIndex] as SGraphicsAdapter;
                dmInfo = dmInfos[deactivatedControllerAdapterIndex];
                dmIfo = gfxAdapter.DisplaysManagerInfo;
                switch (currentManner)
                {
                    case Mannerism.Extended:
                        newDMInfo = new DMInfo(deactivatedControllerAdapterIndex, gfxAdapter.OSAdapterIndex, gfxAdapter.Present, dmInfo.IsActive, dmInfo.IsPrimary, dmInfo.ModeInfo, dmInfo.MapInfo, false);
                        // Landscape_90 or Landscape_270 gives VStretch, and every other
                        // orientation gives HStretch, the reverse of the HStretch variant.
                        if (Angle.Landscape_270 == newDMInfo.ModeInfo.Orientation
                           || Angle.Landscape_90 == newDMInfo.ModeInfo.Orientation)
                        {
                            newDMInfo.MapInfo.Manner = Mannerism.VStretch;
                        }
                        else
                        {
                            newDMInfo.MapInfo.Manner = Mannerism.HStretch;
                        }
                        dmInfoList.Add(newDMInfo);
                        newDMInfo = null;

                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        retVal = true;
                        postOperationAdapterIndex = deactivatedControllerAdapterIndex;
                        break;
                    default:
                        break;
                }
                dmInfoList = null;
                dmIfo = null;
                gfxAdapter = null;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Changes the selected adapter's own mapping from Clone to a stretch manner and commits it
        /// through Put. It does not go through IGraphicsCaste and does not look up the controller
        /// adapters.
        /// </summary>
        internal static bool ChangeMannerFromCloneToHStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                // A null DMInfo skips the work and returns false.
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    // Only a current manner of Clone is acted on. Any other manner returns false
                    // and writes nothing.
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.Clone:
                            {
                                retVal = true;
                                // The orientation is read from the selected adapter's ModeInfo.
                                // Landscape_90 or Landscape_270 gives HStretch, and any other
                                // orientation gives VStretch.
                                if (Angle.Landscape_270 == dmInfo.ModeInfo.Orientation
                                   || Angle.Landscape_90 == dmInfo.ModeInfo.Orientation)
                                {
                                    newMapInfo.Manner = Mannerism.HStretch;
                                }
                                else
                                {
                                    newMapInfo.Manner = Mannerism.VStretch;
                                }
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Same as ChangeMannerFromCloneToHStretch, but the orientation test picks the opposite
        /// stretch.
        /// </summary>
        internal static bool ChangeMannerFromCloneToVStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.Clone:
                            {
                                retVal = true;
                                // Landscape_90 or Landscape_270 gives VStretch, and any other
                                // orientation gives HStretch.
                                if (Angle.Landscape_270 == dmInfo.ModeInfo.Orientation
                                   || Angle.Landscape_90 == dmInfo.ModeInfo.Orientation)
                                {
                                    newMapInfo.Manner = Mannerism.VStretch;
                                }
                                else
                                {
                                    newMapInfo.Manner = Mannerism.HStretch;
                                }
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Goes back to Extended by queuing activation of one inactive cousin of the selected
        /// adapter. The current manner is not read, and no mapping is written.
        /// </summary>
        internal static bool ChangeMannerFromCloneStretchToExtended(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                List<int> otherAdapters = null;
                // GetAllCousins returns a count and fills otherAdapters. A count of zero or less
                // skips the loop, so the method returns false.
                if (0 < iGraphicsCaste.GetAllCousins(currentSelectiveIndex, out otherAdapters))
                {
                    SGraphicsAdapter gfxAdapter;
                    DisplaysManagerInfo dmIfo;
                    foreach (int otherAdapterIndex in otherAdapters)
                    {
                        gfxAdapter = sAdapters[otherAdapterIndex] as SGraphicsAdapter;
                        dmIfo = gfxAdapter.DisplaysManagerInfo;
                        // Only the first cousin whose current active control is false is
                        // activated. The break stops the loop, so further inactive cousins are
                        // left as they are.
                        if (false == dmIfo.Active.Control.Current)
                        {
                            iGraphicsCaste.RequestActivateLater(otherAdapterIndex);
                            retVal = true;
                            break;
                        }
                    }
                }
                // The cousin list is emptied after the search whether or not an activation was
                // queued.
                otherAdapters.Clear();
                otherAdapters = null;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Changes the selected adapter's mapping from HStretch to Clone and commits it through
        /// Put. Any other current manner returns false and writes nothing.
        /// </summary>
        internal static bool ChangeMannerFromHStretchToClone(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    // Working mapping, changed and then stored as the request.
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.HStretch:
                            {
                                retVal = true;
                                newMapInfo.Manner = Mannerism.Clone;
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Changes the selected adapter's mapping from VStretch to Clone and commits it through
        /// Put. Any other current manner returns false and writes nothing.
        /// </summary>
        internal static bool ChangeMannerFromVStretchToClone(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.VStretch:
                            {
                                retVal = true;
                                newMapInfo.Manner = Mannerism.Clone;
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Acts only when the current manner is VStretch, and then requests HStretch through Put.
        /// Any other manner, including HStretch, returns false and writes nothing.
        /// </summary>
        internal static bool ChangeMannerFromHStretchToVStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    // The case matched here is VStretch, and the value stored is HStretch.
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.VStretch:
                            {
                                retVal = true;
                                newMapInfo.Manner = Mannerism.HStretch;
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Acts only when the current manner is HStretch, and then requests VStretch through Put.
        /// Any other manner returns false and writes nothing.
        /// </summary>
        internal static bool ChangeMannerFromVStretchToHStretch(SAdapter[] sAdapters, DMInfo[] dmInfos, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null == gfxAdapter)
                {
                    return (retVal);
                }

                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                if (null != dmInfo)
                {
                    DisplaysManagerInfo dmIfo = gfxAdapter.DisplaysManagerInfo;
                    MapInfo newMapInfo = new MapInfo(dmInfo.MapInfo);
                    // The case matched here is HStretch, and the value stored is VStretch.
                    switch (newMapInfo.Manner)
                    {
                        case Mannerism.HStretch:
                            {
                                retVal = true;
                                newMapInfo.Manner = Mannerism.VStretch;
                            }
                            break;
                    }

                    if (retVal)
                    {
                        // Set before Put so that the adapter passed to Put carries the new
                        // mapping.
                        dmIfo.Mapping.Control.Requested = newMapInfo;
                        gfxAdapter.IAdapter.Put(gfxAdapter);
                    }
                }
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Swaps the two display indices in each controller adapter's mapping and sends the new
        /// entries as one batch. Returns true once the batch has been sent. Any exception on the
        /// way is logged and returns false.
        /// </summary>
        internal static bool SwapDevicesMapping(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                List<DMInfo> dmInfoList = new List<DMInfo>();
                DMInfo newDMInfo = null;

                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                // Both controller adapters are found through the selected adapter's
                // ControllerDEMAdapterIndexList, so the selected adapter need not be either of
                // them.
                SGraphicsAdapter controller0gfxAdapter = sAdapters[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]] as SGraphicsAdapter;
                DMInfo controller0dmInfo = dmInfos[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]];
                DisplaysManagerInfo controller0dmIfo = controller0gfxAdapter.DisplaysManagerInfo;
                newDMInfo = new DMInfo(gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0], controller0gfxAdapter.OSAdapterIndex, controller0gfxAdapter.Present, controller0dmInfo.IsActive, controller0dmInfo.IsPrimary, controller0dmInfo.ModeInfo, controller0dmInfo.MapInfo, false);
                //	Swap the display IDs
                {
                    // Slot 0 is saved before it is overwritten. For example, [2, 5] becomes [5,
                    // 2]. Both slots are read before SetDisplayIDList runs, so the list must
                    // already hold two entries. An empty list throws here and is logged.
                    int currentDisplayId = newDMInfo.MapInfo.DisplayIDList[0].DisplayIndex;
                    SetDisplayIDList(0, newDMInfo.MapInfo.DisplayIDList[1].DisplayIndex, ref newDMInfo);
                    SetDisplayIDList(1, currentDisplayId, ref newDMInfo);
                }
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                SGraphicsAdapter controller1gfxAdapter;
                DMInfo controller1dmInfo;
                DisplaysManagerInfo controller1dmIfo = null;

                // When both controllers sit on the same adapter, the single entry above already
                // carries the swap, and no second entry is added.
                if (gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] != gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
                {
                    controller1gfxAdapter = sAdapters[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]] as SGraphicsAdapter;
                    controller1dmInfo = dmInfos[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]];
                    controller1dmIfo = controller1gfxAdapter.DisplaysManagerInfo;
                    newDMInfo = new DMInfo(gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1], controller1gfxAdapter.OSAdapterIndex, controller1gfxAdapter.Present, controller1dmInfo.IsActive, controller1dmInfo.IsPrimary, controller1dmInfo.ModeInfo, controller1dmInfo.MapInfo, false);
                    //	Swap the display IDs
                    {
                        int currentDisplayId = newDMInfo.MapInfo.DisplayIDList[0].DisplayIndex;
                        SetDisplayIDList(0, newDMInfo.MapInfo.DisplayIDList[1].DisplayIndex, ref newDMInfo);
                        SetDisplayIDList(1, currentDisplayId, ref newDMInfo);
                    }
                    dmInfoList.Add(newDMInfo);
                    newDMInfo = null;
                }

                // One call carries one or two entries, so the controller adapters are reassigned
                // together.
                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);

                retVal = true;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }
        /// <summary>
        /// Like SwapDevicesMapping, but it also exchanges mode settings between the two controller
        /// adapters. It always builds two entries, one for each controller index, and sends them as
        /// one batch.
        /// </summary>
        internal static bool SwapDevicesMappingAndSettings(SAdapter[] sAdapters, DMInfo[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool retVal = false;
            try
            {
                List<DMInfo> dmInfoList = new List<DMInfo>();
                DMInfo newDMInfo = null;

                SGraphicsAdapter gfxAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DMInfo dmInfo = dmInfos[currentSelectiveIndex];
                SGraphicsAdapter controller0gfxAdapter = sAdapters[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]] as SGraphicsAdapter;
                DMInfo controller0dmInfo = dmInfos[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]];
                DisplaysManagerInfo controller0dmIfo = controller0gfxAdapter.DisplaysManagerInfo;
                SGraphicsAdapter controller1gfxAdapter = sAdapters[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]] as SGraphicsAdapter;
                DMInfo controller1dmInfo = dmInfos[gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]];
                DisplaysManagerInfo controller1dmIfo = controller1gfxAdapter.DisplaysManagerInfo;
                // Built from controller 0's current state, then given swapped display slots.
                newDMInfo = new DMInfo(gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0], controller0gfxAdapter.OSAdapterIndex, controller0gfxAdapter.Present, controller0dmInfo.IsActive, controller0dmInfo.IsPrimary, controller0dmInfo.ModeInfo, controller0dmInfo.MapInfo, false);
                //	Swap the display IDs
                {
                    int currentDisplayId = newDMInfo.MapInfo.DisplayIDList[0].DisplayIndex;
                    SetDisplayIDList(0, newDMInfo.MapInfo.DisplayIDList[1].DisplayIndex, ref newDMInfo);
                    SetDisplayIDList(1, currentDisplayId, ref newDMInfo);
                    // Controller 0's new entry takes its mode from controller 1's ModeInfo.
                    newDMInfo.ModeInfo.CopyFrom(controller1dmInfo.ModeInfo, false);
                }
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                // Built from controller 1's current state, then given swapped display slots and
                // controller 0's mode.
                newDMInfo = new DMInfo(gfxAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1], controller1gfxAdapter.OSAdapterIndex, controller1gfxAdapter.Present, controller1dmInfo.IsActive, controller1dmInfo.IsPrimary, controller1dmInfo.ModeInfo, controller1dmInfo.MapInfo, false);
                //	Swap the display IDs
                {
                    int currentDisplayId = newDMInfo.MapInfo.DisplayIDList[0].DisplayIndex;
                    SetDisplayIDList(0, newDMInfo.MapInfo.DisplayIDList[1].DisplayIndex, ref newDMInfo);
                    SetDisplayIDList(1, currentDisplayId, ref newDMInfo);
                    newDMInfo.ModeInfo.CopyFrom(controller0dmInfo.ModeInfo, false);
                }
                dmInfoList.Add(newDMInfo);
                newDMInfo = null;

                // Both entries, each carrying the swapped slots and the other controller's mode,
                // are requested in one call.
                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);

                retVal = true;
            }
            catch (System.Exception e)
            {
                LogMessages.Exception(e);
            }
            return (retVal);
        }


    }
}
