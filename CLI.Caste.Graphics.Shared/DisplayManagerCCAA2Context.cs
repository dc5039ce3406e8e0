/*
 * Carries out display-management actions such as rotating, setting the primary, disabling,
 * cloning, extending, replacing and swapping over graphics adapters (surfaces), each of which has
 * a map whose DisplayIDList is indexed by controller, with -1 marking an empty slot. Most actions
 * build a MapInfo or mode from an adapter's Current values, write it to the matching Requested
 * value, push it with IAdapter.Put and then call AutoApply. Changes that span two adapters are
 * sent together through RequestDisplaysManagerMultipleAssign. All caste and adapter access goes
 * through the nested RuntimeConnectorCCAA2, whose fields are filled by its Update method, so every
 * query and action depends on Update having been called. Queries group adapters by GPU through
 * cousin lists or associated adapters, and use GetAdapter and GetAdapterForEnabledDisplay to turn
 * a display into its surface.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using System.Drawing;

namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    public sealed partial class DisplayManagerCCAA2Context : IDisplayManagerCCAAContext
    {
        // 1st anticipate the message
        private event EventHandler OnGraphicsCasteValueChanged_;

        // 2nd Create the RuntimeConnector
        private RuntimeConnectorCCAA2 RuntimeConnectorCCAA2_;

        /// <summary>
        /// The connector is created here and handed out through the out parameter, so the caller
        /// can feed it caste state with Update and clear it with Reset. This context then reads
        /// that state through RuntimeConnectorCCAA2_.
        /// </summary>
        public DisplayManagerCCAA2Context(out IRuntimeConnector iRuntimeConnectorCCAA2)
        {
            // The connector keeps a reference back to this context, which is how its Reset clears
            // this context's private event and its SendGraphicsCasteValueChanged reaches this
            // context's handlers.
            RuntimeConnectorCCAA2_ = new RuntimeConnectorCCAA2(this);
            iRuntimeConnectorCCAA2 = RuntimeConnectorCCAA2_;
        }

        /// <summary>
        /// No display can be preferred through this context (CanBePrefered), so nothing changes, as the N context leaves a
        /// display that can't be (the wizard's easy setup asks for its first display on every step).
        /// </summary>
        public void SetPrefered(DisplayInfo display)
        {
        }

        /// <summary>
        /// Always false, in line with CanBePrefered, so no display ever reports itself as preferred
        /// through this context.
        /// </summary>
        public bool IsPrefered(DisplayInfo display)
        {
            return false;
        }

        public bool CanBePrefered(DisplayInfo display)
        {
            return false;
        }

        /// <summary>
        /// True only when the adapter's SLS map is currently active and its map index is zero or
        /// more. For example, an active map with index -1 still returns false.
        /// </summary>
        public bool IsSLSDesktop(SGraphicsAdapter adapter)
        {
            return adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current && 0 <= adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current;
        }

        #region PUBLIC_METHODS

        /// <summary>
        /// The new orientation is written into the current mode, that mode becomes the Requested
        /// mode, and the adapter is pushed with Put. AutoApply then applies with ApplyType.Revert.
        /// </summary>
        public void Rotate(SGraphicsAdapter sGraphicsAdapter, Angle angle)
        {
            var modeInfo = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;
            modeInfo.Orientation = angle;
            sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested = modeInfo;

            // Put must come after the Requested mode is set and before AutoApply, or the apply
            // would run without the new orientation.
            sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);

            AutoApply();
        }

        /// <summary>
        /// Disables by adapter index through Disable, which only calls RequestDeactivateLater.
        /// Unlike most actions here, AutoApply is not called.
        /// </summary>
        public void DisableSurface(SGraphicsAdapter adapter)
        {
            Disable(adapter.Index);
        }

        /// <summary>
        /// The adapter comes from the display's AdapterIndex, which is the surface showing its
        /// desktop, so the whole surface is deactivated rather than just one display.
        /// </summary>
        public void DisableDisplay(DisplayInfo displayInfo)
        {
            var sGraphicsAdapter = GetAdapterForEnabledDisplay(displayInfo);
            Disable(sGraphicsAdapter.Index);
        }

        /// <summary>
        /// A display qualifies only when its desktop's surface is in Extend or Mosaic manner. If
        /// the display isn't enabled, GetAdapterForEnabledDisplay gives null, GetManner turns that
        /// into Mannerism.Unknown, and the result is false.
        /// </summary>
        public bool IsDisplayCandidateForDisable(DisplayInfo displayInfo)
        {
            var sGraphicsAdapter = GetAdapterForEnabledDisplay(displayInfo);

            Mannerism manner = GetManner(sGraphicsAdapter);

            if (manner == Mannerism.Extend || manner == Mannerism.Mosaic)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A null adapter reports false instead of throwing. Otherwise the result is the current
        /// value of the Primary control.
        /// </summary>
        public bool IsAdapterPrimary(SGraphicsAdapter adapter)
        {
            var isPrimary = false;
            if (adapter != null)
            {
                isPrimary = adapter.DisplaysManagerInfo.Primary.Control.Current;
            }
            return isPrimary;
        }

        /// <summary>
        /// Reads the Primary control's Active flag, not its current value. An adapter can therefore
        /// be eligible without being primary now.
        /// </summary>
        public bool CanBePrimary(SGraphicsAdapter adapter)
        {
            return adapter.DisplaysManagerInfo.Primary.Active;
        }

        /// <summary>
        /// Requests primary, pushes the adapter and applies with AutoApplyNoRevert, the only action
        /// here that uses ApplyType.NoRevert.
        /// </summary>
        public void SetPrimary(SGraphicsAdapter sGraphicsAdapter)
        {
            sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested = true;
            sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            this.AutoApplyNoRevert();
        }

        /// <summary>
        /// Removes displayInfo from the surface's map and packs any remaining display into slot 0.
        /// For example, with a map of [5, 7], unclone 5 gives [-1, 7], which then becomes [7, -1].
        /// The map is requested in Mosaic manner and applied.
        /// </summary>
        public void Unclone(DisplayInfo displayInfo, SGraphicsAdapter sGraphicsAdapter)
        {
            // Slot 0 is checked first. Slot 1 is only checked when slot 0 doesn't hold the
            // display, so only one slot is cleared. Both indexes assume the list already has two
            // entries.
            var mapInfo = new MapInfo(sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);
            var displayIDInfo1 = mapInfo.DisplayIDList[0];
            if (displayIDInfo1.DisplayIndex == displayInfo.DisplayIndex)
            {
                SetDisplayIDList(0, -1, ref mapInfo);
            }
            else
            {
                var displayIDInfo2 = mapInfo.DisplayIDList[1];
                if (displayIDInfo2.DisplayIndex == displayInfo.DisplayIndex)
                    SetDisplayIDList(1, -1, ref mapInfo);
            }

            // This compaction also runs when neither slot matched. A map of [-1, 7] becomes [7,
            // -1] even if displayInfo wasn't in it.
            var displayIDInfo3 = mapInfo.DisplayIDList[0];
            if (displayIDInfo3.DisplayIndex == -1)
            {
                SetDisplayIDList(0, mapInfo.DisplayIDList[1].DisplayIndex, ref mapInfo);
                SetDisplayIDList(1, -1, ref mapInfo);
            }
            // The manner is set after the slot edits, so the request always carries Mosaic,
            // whatever the map held before.
            mapInfo.Manner = Mannerism.Mosaic;
            sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;

            sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            AutoApply();
        }

        /// <summary>
        /// Clones displayInfoToClone into adapterToClone's map (the display's own adapter's where
        /// none is given): on the controller slot the display holds there (its own controller of an
        /// extended desktop pair), else on the first empty one; the desktop the display showed goes,
        /// as in NoAvailableAdapterClone. With neither slot, nothing is changed or applied.
        /// </summary>
        public void AvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToClone)
        {
            SGraphicsAdapter sGraphicsAdapter = adapterToClone ?? GetAdapter(displayInfoToClone);
            var mapInfo = new MapInfo(sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);
            mapInfo.Manner = Mannerism.Clone;
            // FindIndex returns -1 when the display holds no slot, and that -1 is what lets the
            // following loop search for an empty slot.
            int controller = mapInfo.DisplayIDList.FindIndex(id => id.DisplayIndex == displayInfoToClone.DisplayIndex);
            // The loop only runs while controller is still -1. For example, for display 8 in a map
            // of [3, -1], FindIndex gives -1 and the loop picks slot 1. For display 3 it keeps
            // slot 0.
            for (int i = 0; controller == -1 && i < mapInfo.DisplayIDList.Count; i++)
            {
                if (mapInfo.DisplayIDList[i].DisplayIndex == -1)
                {
                    controller = i;
                    break;
                }
            }
            if (controller != -1)
            {
                // The display's own desktop surface is deactivated only when it is a different
                // adapter from the clone target. That adapter is Put here but not applied, and the
                // AutoApply inside Clone applies both changes.
                SGraphicsAdapter own = GetAdapterForEnabledDisplay(displayInfoToClone);
                if (null != own && own.Index != sGraphicsAdapter.Index)
                {
                    own.DisplaysManagerInfo.Active.Control.Requested = false;
                    own.IAdapter.Put(own);
                }
                Clone(sGraphicsAdapter, displayInfoToClone, mapInfo, controller);
            }
        }

        /// <summary>
        /// Clones into the map of displayInfoToClone's own adapter, taking the slot held by
        /// displayInfoToRemove. For example, with a map of [2, 5], remove 5 and clone 8, the
        /// request is [2, 8] in Clone manner. If displayInfoToRemove holds no slot there, nothing
        /// is changed or applied.
        /// </summary>
        public void NoAvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToRemove, DisplayInfo displayInfoToClone)
        {
            int controller = -1;
            SGraphicsAdapter sGraphicsAdapter = GetAdapter(displayInfoToClone);
            var mapInfo = new MapInfo(sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);
            mapInfo.Manner = Mannerism.Clone;
            for (int i = 0; i < mapInfo.DisplayIDList.Count; i++)
            {
                if (displayInfoToRemove.DisplayIndex == mapInfo.DisplayIDList[i].DisplayIndex)
                {
                    SGraphicsAdapter displayAdapter = GetAdapter(displayInfoToRemove);
                    // The removed display's adapter is deactivated only when its manner is Extend.
                    // It is Put here and applied later by Clone.
                    if (GetManner(displayAdapter) == Mannerism.Extend)
                    {
                        displayAdapter.DisplaysManagerInfo.Active.Control.Requested = false;
                        displayAdapter.IAdapter.Put(displayAdapter);
                    }
                    controller = i;
                    break;
                }
            }
            if (controller != -1)
            {
                Clone(sGraphicsAdapter, displayInfoToClone, mapInfo, controller);
            }
        }

        /// <summary>
        /// True only when the display's adapter is active and its current map has at least one slot
        /// set to -1. An enabled surface with both controllers used can't take a clone.
        /// </summary>
        public bool IsAdapterForCloneAvailable(DisplayInfo displayInfo)
        {
            bool isClone = false;
            var sGraphicsAdapter = GetAdapter(displayInfo);
            if (!sGraphicsAdapter.Active)
            {
                return isClone;
            }

            var mapInfo = new MapInfo(sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current);
            // Setting Manner only affects this local map, which is only read here, so the check
            // has no side effect on the adapter.
            mapInfo.Manner = Mannerism.Clone;
            for (int i = 0; i < mapInfo.DisplayIDList.Count; i++)
            {
                if (mapInfo.DisplayIDList[i].DisplayIndex == -1)
                {
                    isClone = true;
                    break;
                }
            }
            return isClone;
        }

        /// <summary>
        /// Returns the displays currently mapped to each controller that the given display could
        /// also be driven by. A display is left out when its surface is in Extend manner and is
        /// primary. An inactive surface yields an empty list.
        /// </summary>
        public List<DisplayInfo> GetCloneDisplayCandidates(DisplayInfo displayInfo)
        {
            var cloneDisplayCandidates = new List<DisplayInfo>();
            var surfaceAdapter = GetAdapter(displayInfo);
            if (!surfaceAdapter.Active)
            {
                return cloneDisplayCandidates;
            }

            ReadOnlyCollection<int> displayPossibleMapping = null;
            // Only controllers 0 and 1 are examined, whatever ControllerCount reports, since the
            // map's slots are read by these same indexes.
            for (int controller = 0, count = 2; controller < count; controller++)
            {
                displayPossibleMapping = surfaceAdapter.DisplaysManagerInfo.GetOneControllerPossibleMappingList(controller);

                foreach (int possibleDisp in displayPossibleMapping)
                {
                    if (possibleDisp == displayInfo.DisplayIndex)
                    {
                        var displayMappingInfo = new MapInfo(surfaceAdapter.DisplaysManagerInfo.Mapping.Control.Current);
                        // An empty map has no slot to read. This break leaves the scan of possible
                        // displays for this controller, and the outer loop goes on to the next
                        // controller.
                        if (displayMappingInfo.DisplayIDList.Count == 0)
                        {
                            break;
                        }
                        var surfaceDisplays = GetAdapterDisplays(surfaceAdapter);
                        foreach (var displayInf in surfaceDisplays)
                        {
                            if (displayInf.ControllerIndex != -1)
                            {
                                // Matches the surface display whose index sits in this
                                // controller's slot. Only enabled displays, those with
                                // ControllerIndex other than -1, are compared.
                                if (displayInf.DisplayIndex == displayMappingInfo.DisplayIDList[controller].DisplayIndex)
                                {
                                    // Breaking here skips the candidate, while the break after Add
                                    // stops the search once it has been taken. Either way, at most
                                    // one display is added per matching entry.
                                    if (GetManner(GetAdapter(displayInf)) == Mannerism.Extend && IsAdapterPrimary(GetAdapter(displayInf)))
                                    {
                                        break;
                                    }
                                    cloneDisplayCandidates.Add(displayInf);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return cloneDisplayCandidates;
        }

        /// <summary>
        /// The only candidate is the display's own adapter as found by GetAdapter, which is null
        /// for a display whose DisplayStatus is false.
        /// </summary>
        public List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo)
        {
            var cloneSurfaceCandidates = new List<SGraphicsAdapter>();
            var sGraphicsAdapter = GetAdapter(displayInfo);
            cloneSurfaceCandidates.Add(sGraphicsAdapter);
            return cloneSurfaceCandidates;
        }

        /// <summary>
        /// Puts display into the controller slot that displayReplaceWith occupies, on the surface
        /// that owns displayReplaceWith's desktop. That is the adapter from its AdapterIndex, not
        /// the adapter the display is cabled to. displayReplaceWith must be enabled, because
        /// GetAdapterForEnabledDisplay returns null for AdapterIndex -1. The slot takes display's whole ID (the
        /// wizard finds a desktop's displays in its map by it), as the N context's Replace puts it.
        /// </summary>
        public void Replace(DisplayInfo display, DisplayInfo displayReplaceWith)
        {
            var toSetForTwoAdapters = new List<DMInfo>();

            var adapterForReplaceWith = GetAdapterForEnabledDisplay(displayReplaceWith); // surface where the desktop exist NOT display
            var displayReplaceWithIndex = displayReplaceWith.DisplayIndex;

            // When both controller entries name the same adapter, one surface drives both slots
            // and only that surface's DMInfo is sent. Otherwise the other surface also gets a
            // DMInfo.
            bool bothControllerIsOnTheSameSurface = (adapterForReplaceWith.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] == adapterForReplaceWith.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]);
            var surfaceAdapterIndexOtherThanPresentAdapter = 0;
            if (!bothControllerIsOnTheSameSurface)
            {
                // This picks whichever of the two controller entries is not this adapter. For
                // example, with the list [2, 3] and adapter 3, it gives 2.
                surfaceAdapterIndexOtherThanPresentAdapter = adapterForReplaceWith.Index == adapterForReplaceWith.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] ? adapterForReplaceWith.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1] : adapterForReplaceWith.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
            }

            //set dminfo for the surface to replace with the targeted display
            var displaysMmanagerInfo = adapterForReplaceWith.DisplaysManagerInfo;

            var dmInfo = GetDMInfo(adapterForReplaceWith);
            var replaced = false;
            // Each slot is compared only when it isn't empty, and slot 1 is tried only if slot 0
            // didn't match, so at most one slot is rewritten.
            if ((-1 != dmInfo.MapInfo.DisplayIDList[0].DisplayIndex))
            {
                var controllerLinkedWithReplaceWithDisplay = dmInfo.MapInfo.DisplayIDList[0];
                if (controllerLinkedWithReplaceWithDisplay.DisplayIndex == displayReplaceWithIndex)
                {
                    dmInfo.MapInfo.DisplayIDList[0] = display.DisplayID;
                    replaced = true;
                }
            }
            if (!replaced && -1 != dmInfo.MapInfo.DisplayIDList[1].DisplayIndex)
            {
                var controllerLinkedWithReplaceWithDisplay_2 = dmInfo.MapInfo.DisplayIDList[1];
                if (controllerLinkedWithReplaceWithDisplay_2.DisplayIndex == displayReplaceWithIndex)
                {
                    dmInfo.MapInfo.DisplayIDList[1] = display.DisplayID;
                    replaced = true;
                }
            }
            // If displayReplaceWith held neither slot, slot 0 is overwritten unless it is empty,
            // in which case slot 1 is used. For example, a map of [5, 6] with a replaceWith of 9
            // becomes [display, 6].
            if (!replaced)
            {
                var displayToRemove = dmInfo.MapInfo.DisplayIDList[0];
                if (displayToRemove.DisplayIndex == -1)
                {
                    dmInfo.MapInfo.DisplayIDList[1] = display.DisplayID;

                }
                else
                {
                    dmInfo.MapInfo.DisplayIDList[0] = display.DisplayID;
                }
            }
            toSetForTwoAdapters.Add(dmInfo);


            //set for other surface when present adapter is not used to enable both controllers

            if (!bothControllerIsOnTheSameSurface)
            {
                // The other surface's map is updated the same way, but without the fallback. If
                // neither slot matches, its DMInfo is still sent, unchanged.
                var otherAdapter = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(surfaceAdapterIndexOtherThanPresentAdapter) as SGraphicsAdapter);

                var _displaysMmanagerInfo = otherAdapter.DisplaysManagerInfo;

                dmInfo = GetDMInfo(otherAdapter);
                var controllerLinkedWithReplaceWithDisplay = dmInfo.MapInfo.DisplayIDList[0];
                if (controllerLinkedWithReplaceWithDisplay.DisplayIndex == displayReplaceWithIndex)
                {
                    dmInfo.MapInfo.DisplayIDList[0] = display.DisplayID;
                }
                else if (dmInfo.MapInfo.DisplayIDList[1].DisplayIndex == displayReplaceWithIndex)    //targeted display not linked with controller 0
                {
                    dmInfo.MapInfo.DisplayIDList[1] = display.DisplayID;
                }
                toSetForTwoAdapters.Add(dmInfo);
            }

            //surface
            RuntimeConnectorCCAA2_.IGraphicsCaste.RequestDisplaysManagerMultipleAssign(toSetForTwoAdapters);
            // AutoApply runs only after both DMInfos have been handed over in one
            // RequestDisplaysManagerMultipleAssign call.
            AutoApply();
        }

        /// <summary>
        /// Collects, for each adapter of the display's GPU group that passes the filter, the
        /// display it currently shows. Those displays are the ones the given display could stand in
        /// for.
        /// </summary>
        public List<DisplayInfo> GetReplaceCandidates(DisplayInfo displayInfo)
        {
            var enablePresentDisplayCandidates = new List<DisplayInfo>();
            var adapterForReplacement = GetAdaptersForGPU(displayInfo, delegate (SGraphicsAdapter candidate)
            {
                var isSelectable = false;
                // An adapter qualifies only if it is active, in Mosaic or Extend manner, and the
                // controller it uses can be mapped to the given display.
                if (candidate.Active)
                {
                    if (GetManner(candidate) == Mannerism.Mosaic || GetManner(candidate) == Mannerism.Extend)
                    {
                        // The controller to test depends on the layout. With one surface holding
                        // both controllers, controller 0 is used if its Requested slot is filled,
                        // otherwise controller 1. With split surfaces, controller 0 is used when
                        // this adapter is the first entry of ControllerDEMAdapterIndexList,
                        // otherwise controller 1.
                        var bothControllerIsOnTheSameSurface = (candidate.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] == candidate.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]);
                        ReadOnlyCollection<int> displayPossibleMapping = null;
                        if (bothControllerIsOnTheSameSurface)
                        {
                            if (-1 != candidate.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList[0].DisplayIndex)
                            {
                                displayPossibleMapping = candidate.DisplaysManagerInfo.GetOneControllerPossibleMappingList(0);
                            }
                            else   //look in other controller
                            {
                                displayPossibleMapping = candidate.DisplaysManagerInfo.GetOneControllerPossibleMappingList(1);
                            }
                        }
                        else if (candidate.Index == candidate.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0])
                        {
                            displayPossibleMapping = candidate.DisplaysManagerInfo.GetOneControllerPossibleMappingList(0);
                        }
                        else
                        {
                            displayPossibleMapping = candidate.DisplaysManagerInfo.GetOneControllerPossibleMappingList(1);
                        }
                        if (displayPossibleMapping != null && displayPossibleMapping.Contains(displayInfo.DisplayIndex))
                        {
                            isSelectable = true;
                        }
                    }
                }
                return isSelectable;
            });

            // GetActiveDisplay returns an empty DisplayInfo rather than null when no mapped
            // enabled display is found, so such an entry can be added to the result.
            foreach (var _candidate in adapterForReplacement)
            {
                DisplayInfo _display = GetActiveDisplay(_candidate);
                enablePresentDisplayCandidates.Add(_display);
            }
            return enablePresentDisplayCandidates;
        }

        /// <summary>
        /// Brings up the first inactive present adapter on the same bus as the display's adapter,
        /// and maps the display to a free controller on both that adapter and the display's
        /// adapter. It throws when no inactive adapter or no free controller is found.
        /// </summary>
        public void Extend(DisplayInfo displayInfo)
        {
            // Get all surface candidates
            var caste = RuntimeConnectorCCAA2_.SCaste;
            var displayAdapter = GetAdapter(displayInfo);
            SGraphicsAdapter surfaceAdapter = null;
            var isPrimary = true;
            // Get the primary display adapter 
            var foundCandidate = false;
            // The first inactive adapter on the bus becomes the surface. Any active adapter on the
            // bus, including the display's own if it is present and active, clears isPrimary.
            foreach (var adapter in GetPresentAdapters())
            {
                var bDF = adapter.BDF;
                if (bDF.BusNo == displayAdapter.BDF.BusNo)
                {
                    if (!adapter.Active)
                    {
                        if (!foundCandidate)
                        {
                            surfaceAdapter = adapter;
                            foundCandidate = true;
                        }
                    }
                    else
                    {
                        isPrimary = false;
                    }
                }
            }
            if (surfaceAdapter != null)
            {
                var mapInfo = new MapInfo(displayAdapter.DisplaysManagerInfo.Mapping.Control.Current);
                // Mosaic is chosen only when no present adapter on the bus was active. Otherwise
                // the request uses Extend.
                mapInfo.Manner = isPrimary ? Mannerism.Mosaic : Mannerism.Extend;
                var aControllerNumber = -1;
                var foundControllerCandidate = false;
                ReadOnlyCollection<int> displayPossibleMapping = null;
                var displaysMmanagerInfo = GetDMInfo(displayAdapter);
                // A controller is chosen if it can map the display and its slot isn't held by
                // another enabled, connected display of this adapter. For example, if slot 0 holds
                // display 4, which is connected, controller 0 is skipped for display 9.
                for (var controller = 0; controller < displayAdapter.ControllerCount; controller++)
                {
                    displayPossibleMapping = displayAdapter.DisplaysManagerInfo.GetOneControllerPossibleMappingList(controller);
                    if (displayPossibleMapping.Contains(displayInfo.DisplayIndex))
                    {
                        foundControllerCandidate = true;
                        var adapterDisplays = GetAdapterDisplays(displayAdapter);
                        //check for the controller is in use or not by checking the display connected with controller
                        foreach (var adapterDisplay in adapterDisplays)
                        {
                            if (adapterDisplay.AdapterIndex == -1 || !adapterDisplay.DisplayStatus)  //not enabled or not connected
                            {
                                continue;
                            }
                            else
                            {
                                // Comparing with Equals lets the display itself hold the slot and
                                // still count as free, so re-extending a display already on a
                                // controller keeps that controller.
                                if ((displaysMmanagerInfo.MapInfo.DisplayIDList[controller].DisplayIndex == adapterDisplay.DisplayIndex) && (!adapterDisplay.Equals(displayInfo)))
                                {
                                    foundControllerCandidate = false;
                                    break;    //to other controller				
                                }
                            }
                        }

                        if (foundControllerCandidate)
                        {
                            aControllerNumber = controller;
                            break;	//controller
                        }
                    }
                }
                if (aControllerNumber != -1)
                {
                    // Only the chosen slot is changed. If the map was empty, SetDisplayIDList
                    // first makes two -1 slots.
                    SetDisplayIDList(aControllerNumber, displayInfo.DisplayIndex, ref mapInfo);

                    //On surface
                    surfaceAdapter.DisplaysManagerInfo.Active.Control.Requested = true;
                    // The same MapInfo instance is given to both the new surface and the display's
                    // adapter, and both are Put before a single AutoApply.
                    surfaceAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;
                    surfaceAdapter.IAdapter.Put(surfaceAdapter);

                    //Present Surface
                    displayAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;
                    displayAdapter.IAdapter.Put(displayAdapter);

                    AutoApply();
                }
                else
                {
                    // Reached when every controller either can't drive the display or is already
                    // used by another enabled display. No request has been made at this point.
                    throw new Exception("No available controllers found for extend.");
                }
            }
            else
            {
                // Reached when there is no inactive present adapter on the display's bus. Nothing
                // is requested.
                throw new Exception("No free adapters found found for extend.");
            }
        }

        /// <summary>
        /// Puts newDisplay in oldDisplay's controller slot. When oldDisplay's desktop is in Clone
        /// manner, a spare adapter on the bus is brought up. Any exception, including one from a
        /// null adapter, is logged and not rethrown.
        /// </summary>
        public void Extend(DisplayInfo newDisplay, DisplayInfo oldDisplay)
        {
            try
            {
                SGraphicsAdapter newDisplayAdapter = GetAdapter(newDisplay);
                SGraphicsAdapter oldDisplayAdapter = GetAdapterForEnabledDisplay(oldDisplay);

                MapInfo oldDisplayMapInfo = new MapInfo(oldDisplayAdapter.DisplaysManagerInfo.Mapping.Control.Current);
                MapInfo newDisplayMapInfo = new MapInfo(newDisplayAdapter.DisplaysManagerInfo.Mapping.Control.Current);

                // In Clone manner, the replacement goes onto a new surface. In Extend manner, both
                // existing maps are rewritten in place. For any other manner, nothing happens.
                if (oldDisplayMapInfo.Manner == Mannerism.Clone)
                {
                    var foundCandidate = false;
                    //Find free (disconnected) adapter and bring it online
                    foreach (var candidate in GetPresentAdapters())
                    {
                        // The first inactive present adapter on the new display's bus is taken.
                        // Only one candidate is ever used, because of the break.
                        if (candidate.BDF.BusNo == newDisplayAdapter.BDF.BusNo && !candidate.Active)//found candidate
                        {
                            newDisplayMapInfo.Manner = Mannerism.Extend;
                            // UpdateMapping only changes a map whose two slots are both filled and
                            // one of which holds oldDisplay. If it fails, the candidate is left as
                            // it was.
                            if (UpdateMapping(newDisplayMapInfo, oldDisplay, newDisplay))
                            {
                                candidate.DisplaysManagerInfo.Active.Control.Requested = true;
                                candidate.DisplaysManagerInfo.Mapping.Control.Requested = newDisplayMapInfo;
                                candidate.IAdapter.Put(candidate);

                                newDisplayAdapter.DisplaysManagerInfo.Mapping.Control.Requested = newDisplayMapInfo;
                                newDisplayAdapter.IAdapter.Put(newDisplayAdapter);
                            }
                            // foundCandidate is set even when UpdateMapping failed, so AutoApply
                            // can run without any new request.
                            foundCandidate = true;
                            break;
                        }
                    }
                    if (foundCandidate)
                    {
                        AutoApply();
                    }
                }
                else if (oldDisplayMapInfo.Manner == Mannerism.Extend)
                {
                    // The && short-circuits: if the new display's map has no slot for oldDisplay,
                    // the old display's map is not touched and nothing is applied.
                    if (UpdateMapping(newDisplayMapInfo, oldDisplay, newDisplay) && UpdateMapping(oldDisplayMapInfo, oldDisplay, newDisplay))
                    {
                        newDisplayAdapter.DisplaysManagerInfo.Mapping.Control.Requested = newDisplayMapInfo;
                        oldDisplayAdapter.DisplaysManagerInfo.Mapping.Control.Requested = oldDisplayMapInfo;

                        newDisplayAdapter.IAdapter.Put(newDisplayAdapter);
                        oldDisplayAdapter.IAdapter.Put(oldDisplayAdapter);

                        AutoApply();
                    }
                }
            }
            catch (Exception exception)
            {
                // Failures in any step end here, so callers get no signal that the extend didn't
                // happen.
                LOG.Foundation.LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Lists the enabled, connected displays that already occupy a controller the given display
        /// could use, which are the ones that would have to be disabled for it to be extended. It
        /// returns an empty list as soon as some controller is free.
        /// </summary>
        public List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo)
        {
            var disableDisplayCandidates = new List<DisplayInfo>();
            //1.first check if the controller to which the display conneted is conneceted with other display, then get display(TV)
            var desiredAdapter = GetAdapter(displayInfo);
            var displaysMmanager = GetDMInfo(desiredAdapter);
            ReadOnlyCollection<int> displayPossibleMapping = null;
            // The flag starts as true, so a display that no controller can map also ends with an
            // empty list.
            var foundController = true;
            for (int controller = 0; controller < desiredAdapter.ControllerCount; controller++)
            {
                displayPossibleMapping = desiredAdapter.DisplaysManagerInfo.GetOneControllerPossibleMappingList(controller);
                if (displayPossibleMapping.Contains(displayInfo.DisplayIndex))//found candidateer
                {
                    // The flag is reset for each matching controller. It stays true only if no
                    // other enabled, connected display holds this controller's slot, and then the
                    // scan stops with that controller free.
                    foundController = true;
                    //check if aperture is conencted with other display
                    var adapterDisplays = GetAdapterDisplays(desiredAdapter);
                    //check for the controller is in use or not by checking the display connected with controller
                    foreach (var adapterDisplay in adapterDisplays)
                    {
                        if (adapterDisplay.AdapterIndex == -1 || !adapterDisplay.DisplayStatus)  //not enabled or not connected
                        {
                            continue;
                        }
                        else
                        {
                            // Every other display in this controller's slot is added once.
                            // Contains keeps duplicates out when the same display turns up for
                            // more than one controller.
                            if ((displaysMmanager.MapInfo.DisplayIDList[controller].DisplayIndex == adapterDisplay.DisplayIndex) && (!adapterDisplay.Equals(displayInfo)))
                            {
                                foundController = false;
                                if (!disableDisplayCandidates.Contains((adapterDisplay)))
                                {
                                    disableDisplayCandidates.Add(adapterDisplay);
                                }
                            }
                        }
                    }
                    if (foundController)
                    {
                        break;
                    }
                }
            }
            // Candidates from busy controllers are thrown away once a free controller has been
            // found, since nothing would need disabling.
            if (foundController)
            {
                return new List<DisplayInfo>();
            }
            else
            {
                return disableDisplayCandidates;
            }
        }
        /// <summary>
        /// A null adapter logs an error and gives false. A non-Extend adapter gives false. Only an
        /// Extend adapter reports the swap device's VisibleToPRIRETIA flag.
        /// </summary>
        public bool SwapSupported(SGraphicsAdapter adapter)
        {
            bool value = false;
            if (adapter != null)
            {
                if (GetManner(adapter) == Mannerism.Extend)
                {
                    value = adapter.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                }
            }
            else
            {
                LOG.Foundation.LogMessages.LogError("No selected adapter for swap");
            }
            return value;
        }

        /// <summary>
        /// Swaps the two controller slots (each with its display's whole ID) on both surfaces named by ControllerDEMAdapterIndexList,
        /// and gives each surface the other's mode. The modes come from snapshots taken before
        /// either is changed, so the copy is a true exchange. Both requests are submitted together.
        /// If both indices are the same adapter, the same adapter is sent twice.
        /// </summary>
        public void SwapTwoDesktopsWithSettings(SGraphicsAdapter sAdapter)
        {
            int adapterIndex1 = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
            int adpaterIndex2 = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];

            var adapter1 = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adapterIndex1) as SGraphicsAdapter);
            // srcDMInfo and destDMInfo are read before any slot is swapped. They are the sources
            // each side's mode is copied from.
            var srcDMInfo = GetDMInfo(adapter1);

            var adapter2 = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adpaterIndex2) as SGraphicsAdapter);
            var destDMInfo = GetDMInfo(adapter2);

            var dmInfoSrc = new DMInfo(adapter1.Index, adapter1.OSAdapterIndex, adapter1.Present,
                                       adapter1.DisplaysManagerInfo.Active.Control.Current,
                                       adapter1.DisplaysManagerInfo.Primary.Control.Current,
                                       adapter1.DisplaysManagerInfo.Mode.Control.Current,
                                       adapter1.DisplaysManagerInfo.Mapping.Control.Current,
                                       false);
            // Exchanges the two slots in place. For example, a map of [4, 9] becomes [9, 4].
            var controllerLinkedWithReplaceWithDisplay = dmInfoSrc.MapInfo.DisplayIDList[0];
            dmInfoSrc.MapInfo.DisplayIDList[0] = dmInfoSrc.MapInfo.DisplayIDList[1];
            dmInfoSrc.MapInfo.DisplayIDList[1] = controllerLinkedWithReplaceWithDisplay;

            // The last DMInfo constructor argument is false here, whereas GetDMInfo passes the
            // primary flag in that position.
            dmInfoSrc.ModeInfo.CopyFrom(destDMInfo.ModeInfo, false);

            var toSetForTwoAdapters = new List<DMInfo>();
            toSetForTwoAdapters.Add(dmInfoSrc);

            //dest
            var dmInfoDest = new DMInfo(adapter2.Index, adapter2.OSAdapterIndex, adapter2.Present,
                                        adapter2.DisplaysManagerInfo.Active.Control.Current,
                                        adapter2.DisplaysManagerInfo.Primary.Control.Current,
                                        adapter2.DisplaysManagerInfo.Mode.Control.Current,
                                        adapter2.DisplaysManagerInfo.Mapping.Control.Current,
                                        false);
            var controllerLinkedWithReplaceWithDisplay_2 = dmInfoDest.MapInfo.DisplayIDList[0];
            dmInfoDest.MapInfo.DisplayIDList[0] = dmInfoDest.MapInfo.DisplayIDList[1];
            dmInfoDest.MapInfo.DisplayIDList[1] = controllerLinkedWithReplaceWithDisplay_2;

            dmInfoDest.ModeInfo.CopyFrom(srcDMInfo.ModeInfo, false);

            toSetForTwoAdapters.Add(dmInfoDest);

            dmInfoDest = null;
            // Both DMInfos go in one call, so the two surfaces change together before AutoApply.
            RuntimeConnectorCCAA2_.IGraphicsCaste.RequestDisplaysManagerMultipleAssign(toSetForTwoAdapters);

            this.AutoApply();
        }

        public void SwapTwoDesktopsWithSettings(SGraphicsAdapter adapter1, SGraphicsAdapter adapter2)
        {
            SwapTwoDesktopsWithSettings(adapter1);
        }

        /// <summary>
        /// Swaps the two controller slots on each surface named by ControllerDEMAdapterIndexList
        /// while leaving the modes alone. When both entries name the same adapter, only one DMInfo
        /// is sent.
        /// </summary>
        public void SwapTwoDesktopsOrderOnly(SGraphicsAdapter sAdapter)
        {
            int adapterIndex1 = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
            int adpaterIndex2 = sAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];

            //on the adapter 1 lacated
            var adapter1 = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adapterIndex1) as SGraphicsAdapter);
            var srcDMInfo = GetDMInfo(adapter1);
            var dmInfoSrc = new DMInfo(adapter1.Index, adapter1.OSAdapterIndex, adapter1.Present,
                                         adapter1.DisplaysManagerInfo.Active.Control.Current,
                                         adapter1.DisplaysManagerInfo.Primary.Control.Current,
                                         adapter1.DisplaysManagerInfo.Mode.Control.Current,
                                         adapter1.DisplaysManagerInfo.Mapping.Control.Current,
                                         false);
            var controllerLinkedWithReplaceWithDisplay = dmInfoSrc.MapInfo.DisplayIDList[0];
            dmInfoSrc.MapInfo.DisplayIDList[0] = dmInfoSrc.MapInfo.DisplayIDList[1];
            dmInfoSrc.MapInfo.DisplayIDList[1] = controllerLinkedWithReplaceWithDisplay;

            var toSetForTwoAdapters = new List<DMInfo>();
            toSetForTwoAdapters.Add(dmInfoSrc);

            // Sending the same adapter twice would swap its slots twice and undo the change, so
            // the second DMInfo is built only for a different adapter.
            if (adapterIndex1 != adpaterIndex2)
            {
                //dest
                var adapter2 = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adpaterIndex2) as SGraphicsAdapter);
                var destinationDMInfo = GetDMInfo(adapter2);
                var dmInfoDest = new DMInfo(adapter2.Index, adapter2.OSAdapterIndex, adapter2.Present,
                                            adapter2.DisplaysManagerInfo.Active.Control.Current,
                                            adapter2.DisplaysManagerInfo.Primary.Control.Current,
                                            adapter2.DisplaysManagerInfo.Mode.Control.Current,
                                            adapter2.DisplaysManagerInfo.Mapping.Control.Current,
                                            false);
                var controllerLinkedWithReplaceWithDisplay_2 = dmInfoDest.MapInfo.DisplayIDList[0];
                dmInfoDest.MapInfo.DisplayIDList[0] = dmInfoDest.MapInfo.DisplayIDList[1];
                dmInfoDest.MapInfo.DisplayIDList[1] = controllerLinkedWithReplaceWithDisplay_2;

                toSetForTwoAdapters.Add(dmInfoDest);
                dmInfoDest = null;
            }

            RuntimeConnectorCCAA2_.IGraphicsCaste.RequestDisplaysManagerMultipleAssign(toSetForTwoAdapters);

            this.AutoApply();
        }

        /// <summary>
        /// Returns the active adapters of the same GPU group other than the given one, using the
        /// associated-adapter list from GetAdaptersForGPU.
        /// </summary>
        public List<SGraphicsAdapter> GetSwapCandidates(SGraphicsAdapter adapter)
        {
            //select those adapters which belongs to same GPU group
            var swapCandidates = GetAdaptersForGPU(adapter, candidate => candidate.Index != adapter.Index && candidate.Active);
            return swapCandidates;
        }

        /// <summary>
        /// Asks the graphics caste's component to detect displays. Nothing here waits for or reads
        /// the result.
        /// </summary>
        public void DetectDisplays()
        {
            var graphicsCaste = RuntimeConnectorCCAA2_.SCaste as SGraphicsCaste;
            graphicsCaste.IComponent.Detect();
        }

        /// <summary>
        /// Filters the connector's SAdapters by Active. The result is a read-only wrapper over a
        /// new list, so callers can't change the connector's list through it.
        /// </summary>
        public ReadOnlyCollection<SGraphicsAdapter> GetActiveAdapters()
        {
            var sGraphicsAdapters = new List<SGraphicsAdapter>();
            foreach (var sGraphicsAdapter in RuntimeConnectorCCAA2_.SAdapters)
            {
                if (sGraphicsAdapter.Active)
                {
                    sGraphicsAdapters.Add(sGraphicsAdapter);
                }
            }
            return new ReadOnlyCollection<SGraphicsAdapter>(sGraphicsAdapters);
        }

        /// <summary>
        /// Same as GetActiveAdapters, but filtering by Present, so inactive adapters that are
        /// present are included.
        /// </summary>
        public ReadOnlyCollection<SGraphicsAdapter> GetPresentAdapters()
        {
            var sGraphicsAdapters = new List<SGraphicsAdapter>();
            foreach (var sGraphicsAdapter in RuntimeConnectorCCAA2_.SAdapters)
            {
                if (sGraphicsAdapter.Present)
                {
                    sGraphicsAdapters.Add(sGraphicsAdapter);
                }
            }
            return new ReadOnlyCollection<SGraphicsAdapter>(sGraphicsAdapters);
        }

        /// <summary>
        /// Finds the adapter for a display: null if its DisplayStatus is false, its desktop surface
        /// if it is enabled (AdapterIndex other than -1), otherwise the first present adapter whose
        /// available displays contain it.
        /// </summary>
        public SGraphicsAdapter GetAdapter(DisplayInfo displayInfo)
        {
            SGraphicsAdapter sGraphicsAdapter = null;
            if (displayInfo.DisplayStatus)	//only in case it is vaild display
            {
                if (displayInfo.AdapterIndex != -1)
                {
                    sGraphicsAdapter = GetAdapterForEnabledDisplay(displayInfo);
                }
                else
                {
                    // For a connected display that isn't enabled, the search follows
                    // GetPresentAdapters order, so the first adapter listing the display wins.
                    foreach (var adapter in GetPresentAdapters())
                    {
                        if (adapter.DisplaysManagerInfo.GetAvailableDisplays().Contains(displayInfo))
                        {
                            sGraphicsAdapter = adapter;
                            break;
                        }
                    }
                }
            }
            return sGraphicsAdapter;
        }

        /// <summary>
        /// Builds the GPU group as the adapter's associated adapters followed by the adapter
        /// itself, each kept only if the selector, if one is given, accepts it. A null adapter
        /// yields an empty list.
        /// </summary>
        public List<SGraphicsAdapter> GetAdaptersForGPU(SGraphicsAdapter adapter, AdapterSelector adapterSelector)
        {
            var adaptersForGPU = new List<SGraphicsAdapter>();
            if (adapter != null)
            {
                int[] allAdapters = adapter.GetAssociatedAllAdapters();
                foreach (int adapterIndex in allAdapters)
                {
                    var collectAdapter = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter);
                    if (adapterSelector == null || adapterSelector.Invoke(collectAdapter))
                    {
                        adaptersForGPU.Add(collectAdapter);
                    }

                }
                // The adapter itself is appended last, so callers that take the first match see
                // associated adapters before it.
                if (adapterSelector == null || adapterSelector.Invoke(adapter))
                {
                    adaptersForGPU.Add(adapter); //Add self adapter
                }
            }
            return adaptersForGPU;
        }

        /// <summary>
        /// Resolves the display through GetAdapter first. If the display has no adapter, the result
        /// is an empty list rather than null.
        /// </summary>
        public List<SGraphicsAdapter> GetAdaptersForGPU(DisplayInfo display, AdapterSelector adapterSelector)
        {
            var adapterList = new List<SGraphicsAdapter>();

            //Find Target adapter for provided display            
            SGraphicsAdapter adapter = GetAdapter(display);
            if (adapter != null)
            {
                adapterList = this.GetAdaptersForGPU(adapter, adapterSelector);
            }

            return adapterList;
        }

        /// <summary>
        /// Only an enabled display (AdapterIndex other than -1) resolves. The result is also null
        /// while the connector has no IGraphicsCaste.
        /// </summary>
        public SGraphicsAdapter GetAdapterForEnabledDisplay(DisplayInfo displayInfo)
        {
            SGraphicsAdapter sGraphicsAdapter = null;
            if (displayInfo.AdapterIndex != -1 && RuntimeConnectorCCAA2_.IGraphicsCaste != null)
            {
                sGraphicsAdapter = RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(displayInfo.AdapterIndex) as SGraphicsAdapter;
            }
            return sGraphicsAdapter;
        }

        /// <summary>
        /// Returns the first available display of the adapter that is in its current map and whose
        /// AdapterIndex is this adapter. Otherwise it returns a new, empty DisplayInfo, never null.
        /// </summary>
        public DisplayInfo GetActiveDisplay(SGraphicsAdapter adapter)
        {
            DisplayInfo display = new DisplayInfo();
            var displaysInfo = adapter.DisplaysManagerInfo.GetAvailableDisplays();
            var displayIDList = adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList;
            if (displaysInfo != null)
            {
                foreach (var displayInfo in displaysInfo)
                {
                    var displayInMap = false;
                    for (int j = 0; j < displayIDList.Count; j++)
                    {
                        if (displayIDList[j].DisplayIndex == displayInfo.DisplayIndex)
                        {
                            displayInMap = true;
                            break;
                        }
                    }

                    //valid display belongs to present adapter and within maped list
                    if (displayInMap && displayInfo.AdapterIndex != -1 && displayInfo.AdapterIndex == adapter.Index)
                    {
                        display = displayInfo;
                        break;
                    }
                }
            }
            return display;
        }

        /// <summary>
        /// Returns the adapter's available displays as they are, connected or not, enabled or not.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetAdapterDisplays(SGraphicsAdapter sAdapter)
        {
            return sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
        }

        /// <summary>
        /// Gathers displays per cousin group so each group is visited once. Enabled, mapped
        /// displays are taken from every cousin, and connected displays that aren't enabled are
        /// taken only when no cousin shows them. Each group's disconnected displays come before its
        /// enabled ones.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetAllDisplays()
        {
            var allDisplays = new List<DisplayInfo>();
            // Records every adapter already visited as part of a group, so a later present adapter
            // from the same group is skipped.
            Dictionary<int, int> cousinsAlreadyAdded = new Dictionary<int, int>();
            foreach (var adapter in GetPresentAdapters())
            {
                //To make sure cousins will not added recursively(move first present adapter first)
                Dictionary<int, DisplayInfo> displaysOnPath0 = new Dictionary<int, DisplayInfo>();
                Dictionary<int, DisplayInfo> displaysDisconnected = new Dictionary<int, DisplayInfo>();
                if (!cousinsAlreadyAdded.ContainsKey(adapter.Index))
                {
                    int presentadapter = adapter.Index;
                    List<int> cousins = GetCousinsList(adapter.Index);
                    // GetCousinsList returns a fresh list, so adding the adapter itself here does
                    // not change any list that GetAllCousins holds.
                    cousins.Add(adapter.Index);
                    for (int cousinIndex = 0; cousinIndex < cousins.Count; cousinIndex++)
                    {
                        //collect all the visible cousins display , do not add present & disabled adapter for eyfenity (only cousins are active)
                        var relavantAdapter = (RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(cousins[cousinIndex]) as SGraphicsAdapter);
                        // A cousin is skipped only when it is both inactive and in Clone manner.
                        if (relavantAdapter.Active || GetManner(relavantAdapter) != Mannerism.Clone)
                        {
                            var displayIDList = relavantAdapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList;
                            var displayInfos = relavantAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                            foreach (var displayInfo in displayInfos)
                            {
                                bool displayInMap = false;
                                for (int j = 0; j < displayIDList.Count; j++)
                                {
                                    if (displayIDList[j].DisplayIndex == displayInfo.DisplayIndex)
                                    {
                                        displayInMap = true;
                                    }
                                }

                                // Keyed by display index, so a display seen on several cousins
                                // appears once. Finding it enabled removes any earlier
                                // disconnected entry for it.
                                if (displayInMap && displayInfo.AdapterIndex != -1)
                                {
                                    displaysOnPath0[displayInfo.DisplayIndex] = displayInfo;
                                    if (displaysDisconnected.ContainsKey(displayInfo.DisplayIndex)) //if some cousin already has disconnected, remove it
                                    {
                                        displaysDisconnected.Remove(displayInfo.DisplayIndex);
                                    }
                                }
                                else if (!displayInMap && displayInfo.AdapterIndex == -1 && !displaysOnPath0.ContainsKey(displayInfo.DisplayIndex) && displayInfo.DisplayStatus)  //above check for one display2 already in use eyfienity case
                                {
                                    // A display is recorded as disconnected only if it is
                                    // connected, has no enabled adapter, isn't in this cousin's
                                    // map and isn't already enabled on an earlier cousin.
                                    displaysDisconnected[displayInfo.DisplayIndex] = displayInfo;
                                }
                            }
                        }
                        cousinsAlreadyAdded[cousins[cousinIndex]] = cousins[cousinIndex];

                    }
                    foreach (var displayInfo in displaysDisconnected.Values)
                    {
                        allDisplays.Add(displayInfo);
                    }
                    foreach (var displayInfo in displaysOnPath0.Values)
                    {
                        allDisplays.Add(displayInfo);
                    }
                }


            }
            return new ReadOnlyCollection<DisplayInfo>(allDisplays);
        }

        /// <summary>
        /// Lists, across all active adapters, the connected displays whose desktop is on the
        /// adapter that lists them, so a display is counted under its own surface only.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetEnabledDisplays()
        {
            var enabledDisplays = new List<DisplayInfo>();

            foreach (var sAdapter in GetActiveAdapters())
            {
                var displaysMmanagerInfo = sAdapter;
                var displaysInfo = displaysMmanagerInfo.DisplaysManagerInfo.GetAvailableDisplays();
                foreach (var displayInfo in displaysInfo)
                {
                    if (-1 != displayInfo.AdapterIndex && displayInfo.DisplayStatus)
                    {
                        if (sAdapter.Index == displayInfo.AdapterIndex)
                        {
                            enabledDisplays.Add(displayInfo);
                        }
                    }
                }
            }

            return new ReadOnlyCollection<DisplayInfo>(enabledDisplays);
        }

        /// <summary>
        /// Limits the enabled displays to one GPU group. If adapterIndex is a group key, the group
        /// is that key's cousins plus itself. Otherwise it is a copy of the group that contains it,
        /// or the adapter alone.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex)
        {
            var enabledDisplays = new List<DisplayInfo>();
            var GPUToCousinsList = new Dictionary<int, List<int>>();
            var adapterIndexList = new List<int>();
            // Groups are keyed by the first present adapter of each group that has a non-empty
            // cousin list.
            GetCousinsForAllAdapters(ref adapterIndexList, ref GPUToCousinsList);

            List<int> gpAdapterList;
            GPUToCousinsList.TryGetValue(adapterIndex, out gpAdapterList);
            if (gpAdapterList == null)
            {
                // The loop does not stop at the first match, so if adapterIndex appears in several
                // groups, the last one found is used. The copy keeps the dictionary's list
                // unchanged.
                foreach (var cousaiList in GPUToCousinsList.Values)
                {
                    if (cousaiList.Contains(adapterIndex))
                    {
                        gpAdapterList = new List<int>(cousaiList);
                    }
                }
            }
            else
            {
                // This adds to the list held in the local dictionary, which is rebuilt on every
                // call.
                gpAdapterList.Add(adapterIndex);
            }
            // A GPU with one adapter has no cousins: its enabled displays are that adapter's.
            if (gpAdapterList == null)
            {
                gpAdapterList = new List<int> { adapterIndex };
            }


            // Only active adapters in the group count, and a display is included only when its
            // AdapterIndex is the adapter listing it. Unlike the parameterless overload,
            // DisplayStatus is not checked here.
            foreach (var sAdapter in GetActiveAdapters())
            {

                if (gpAdapterList.Contains(sAdapter.Index))
                {
                    var displaysInfo = sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                    foreach (var displayInfo in displaysInfo)
                    {
                        if (-1 != displayInfo.AdapterIndex)
                        {
                            if (sAdapter.Index == displayInfo.AdapterIndex)
                            {
                                enabledDisplays.Add(displayInfo);
                            }
                        }
                    }
                }

            }

            return new ReadOnlyCollection<DisplayInfo>(enabledDisplays);
        }

        /// <summary>
        /// Applies pending requests through the caste component with ApplyType.Revert. Almost every
        /// action here ends with this call.
        /// </summary>
        public void AutoApply()
        {
            var caste = RuntimeConnectorCCAA2_.SCaste as SGraphicsCaste;
            caste.IComponent.Apply(ApplyType.Revert);
        }

        /// <summary>
        /// Same as AutoApply, but passes ApplyType.NoRevert. SetPrimary is the only caller here.
        /// </summary>
        public void AutoApplyNoRevert()
        {
            var caste = RuntimeConnectorCCAA2_.SCaste as SGraphicsCaste;
            caste.IComponent.Apply(ApplyType.NoRevert);

        }

        /// <summary>
        /// Reads the current map's manner. A null adapter gives Mannerism.Unknown, which lets
        /// callers pass the result of a lookup without checking it first.
        /// </summary>
        public Mannerism GetManner(SGraphicsAdapter adapter)
        {
            var manner = Mannerism.Unknown;
            var sGraphicsAdapter = adapter;
            if (adapter != null)
            {
                manner = sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Current.Manner;
            }
            return manner;
        }

        /// <summary>
        /// Returns a new list built from the caste's cousin list, so callers such as GetAllDisplays
        /// can add to it freely.
        /// </summary>
        public List<int> GetCousinsList(int adapterIndex)
        {
            List<int> cousins = null;
            RuntimeConnectorCCAA2_.IGraphicsCaste.GetAllCousins(adapterIndex, out cousins);
            return new List<int>(cousins);
        }

        /// <summary>
        /// Goes through SCaste.ICaste cast to IGraphicsCaste, not through the connector's
        /// IGraphicsCaste field, and returns that call's result and output unchanged.
        /// </summary>
        public bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequstedValue)
        {
            return ((RuntimeConnectorCCAA2_.SCaste.ICaste) as IGraphicsCaste).RequestRecalculateDisplayArrangement(dmModeInfoIn, out dmModeInfoOut, changeRequstedValue);
        }
        #endregion

        #region PRIVATE_METHODS

        /// <summary>
        /// Writes the display into the chosen slot, requests the map, Puts the adapter and applies.
        /// A controller of -1 leaves everything, including the apply, undone.
        /// </summary>
        private void Clone(SGraphicsAdapter sGraphicsAdapter, DisplayInfo displayInfo, MapInfo mapInfo, int controller)
        {
            if (controller != -1)
            {
                SetDisplayIDList(controller, displayInfo.DisplayIndex, ref mapInfo);
                sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;
                sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
                AutoApply();
            }
        }

        /// <summary>
        /// The only deactivation path here. It passes the adapter index to RequestDeactivateLater
        /// and does not apply.
        /// </summary>
        private void Disable(int adapterIndex)
        {
            RuntimeConnectorCCAA2_.IGraphicsCaste.RequestDeactivateLater(adapterIndex);
        }

        /// <summary>
        /// Sets one controller slot's display index in a DMInfo's map.
        /// </summary>
        static private void SetDisplayIDList(Int32 controllerIndex, Int32 newDisplayIndex, ref DMInfo dmInfo)
        {
            var displayIDInfo = new DisplayIDInfo();
            // An empty list is first given two -1 entries so that index 0 or 1 is valid. For
            // example, setting slot 1 to 6 on an empty map gives [-1, 6].
            if (dmInfo.MapInfo.DisplayIDList.Count == 0)
            {
                displayIDInfo.DisplayIndex = -1;
                dmInfo.MapInfo.DisplayIDList.Add(displayIDInfo);
                dmInfo.MapInfo.DisplayIDList.Add(displayIDInfo);
            }

            // The entry is read, changed and written back, so the list holds the new index whether
            // or not DisplayIDInfo is a value type. Only DisplayIndex changes, and the entry's
            // other fields stay.
            displayIDInfo = dmInfo.MapInfo.DisplayIDList[controllerIndex];
            displayIDInfo.DisplayIndex = newDisplayIndex;

            dmInfo.MapInfo.DisplayIDList[controllerIndex] = displayIDInfo;
        }

        /// <summary>
        /// Same as the DMInfo overload, applied to a MapInfo. This is the one used by the clone,
        /// unclone, extend and mapping-update paths.
        /// </summary>
        static private void SetDisplayIDList(Int32 controllerIndex, Int32 newDisplayIndex, ref MapInfo mapInfo)
        {
            var displayIDInfo = new DisplayIDInfo();
            if (mapInfo.DisplayIDList.Count == 0)
            {
                displayIDInfo.DisplayIndex = -1;
                mapInfo.DisplayIDList.Add(displayIDInfo);
                mapInfo.DisplayIDList.Add(displayIDInfo);
            }

            displayIDInfo = mapInfo.DisplayIDList[controllerIndex];
            displayIDInfo.DisplayIndex = newDisplayIndex;

            mapInfo.DisplayIDList[controllerIndex] = displayIDInfo;
        }

        /// <summary>
        /// Find all adapters and list the cousins for all adapters 
        /// </summary>
        /// <param name="GPUAdapterIndexes"></param>
        /// <param name="GPUCousin"></param>
        private void GetCousinsForAllAdapters(ref List<int> GPUAdapterIndexes, ref Dictionary<int, List<int>> GPUCousin)
        {
            var count = 0;
            try
            {
                var presentsAdapters = GetPresentAdapters();
                foreach (var sAdapter in presentsAdapters)
                {
                    List<int> cousins = null;
                    cousins = GetCousinsList((sAdapter.Index));

                    var foundAdapter = true;
                    // Adapters with no cousins are never registered as a group.
                    // GetEnabledDisplays(int) then falls back to the adapter alone.
                    if ((cousins != null) && (cousins.Count > 0))
                    {
                        // An adapter already listed in an earlier group is not registered again,
                        // so each group is keyed by its first present member.
                        foreach (var adapterocksGroup in GPUCousin)
                        {
                            for (int i = 0; i < adapterocksGroup.Value.Count; i++)
                            {
                                if (adapterocksGroup.Value[i] == sAdapter.Index)
                                {
                                    foundAdapter = false;
                                    break;
                                }
                            }
                        }
                        if (foundAdapter)
                        {
                            GPUCousin[sAdapter.Index] = cousins;
                            GPUAdapterIndexes.Add(sAdapter.Index);
                            count++;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception is logged and stops the scan, leaving the groups registered so far
                // in place.
                LOG.Foundation.LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Builds a DMInfo from the adapter's current active, primary, mode and mapping values,
        /// passing the primary flag again as the last argument. The swap methods pass false there
        /// instead.
        /// </summary>
        public DMInfo GetDMInfo(SGraphicsAdapter adapter)
        {
            return new DMInfo(adapter.Index, adapter.OSAdapterIndex, adapter.Present,
                              adapter.DisplaysManagerInfo.Active.Control.Current,
                              adapter.DisplaysManagerInfo.Primary.Control.Current,
                              adapter.DisplaysManagerInfo.Mode.Control.Current,
                              adapter.DisplaysManagerInfo.Mapping.Control.Current,
                              adapter.DisplaysManagerInfo.Primary.Control.Current);
        }

        /// <summary>
        /// Replaces displaySelectedToDisable with displaySelectedToEnable in the map and reports
        /// whether a slot changed.
        /// </summary>
        private bool UpdateMapping(MapInfo MapInfoToUpdate, DisplayInfo displaySelectedToDisable, DisplayInfo displaySelectedToEnable)
        {
            var retVal = false;
            try
            {
                // Only a map with both slots filled is changed. For example, [3, 7] with disable 7
                // and enable 9 becomes [3, 9] and returns true, while [3, -1] returns false. A
                // list with fewer than two entries throws, and that exception is logged, giving
                // false.
                if (-1 != MapInfoToUpdate.DisplayIDList[0].DisplayIndex)
                {
                    if (-1 != MapInfoToUpdate.DisplayIDList[1].DisplayIndex)
                    {
                        if (MapInfoToUpdate.DisplayIDList[0].DisplayIndex == displaySelectedToDisable.DisplayIndex)
                        {
                            SetDisplayIDList(0, displaySelectedToEnable.DisplayIndex, ref MapInfoToUpdate);
                            retVal = true;
                        }
                        else if (MapInfoToUpdate.DisplayIDList[1].DisplayIndex == displaySelectedToDisable.DisplayIndex)
                        {
                            SetDisplayIDList(1, displaySelectedToEnable.DisplayIndex, ref MapInfoToUpdate);
                            retVal = true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LOG.Foundation.LogMessages.Exception(exception);
            }
            return retVal;
        }
        #endregion

        #region COMPONENT_UPDATE2CONTEXT_NOTIFICATION

        //3rd defination
        #region RuntimeConnector

        private sealed class RuntimeConnectorCCAA2 : IRuntimeConnector
        {
            /// <summary>
            /// The caste, adapter list and IGraphicsCaste are all null until Update runs, and Reset
            /// sets them back to null.
            /// </summary>
            private SCaste SCaste_;

            public SCaste SCaste
            {
                get { return SCaste_; }
                set { SCaste_ = value; }
            }

            private List<SGraphicsAdapter> SAdapters_;

            public List<SGraphicsAdapter> SAdapters
            {
                get { return SAdapters_; }
                set { SAdapters_ = value; }
            }

            private IGraphicsCaste IGraphicsCaste_;

            public IGraphicsCaste IGraphicsCaste
            {
                get { return IGraphicsCaste_; }
                set { IGraphicsCaste_ = value; }
            }

            /// <summary>
            /// Lets the connector reach the owning context's private event and its notifier.
            /// </summary>
            private DisplayManagerCCAA2Context DisplayManagerCCAA2Context_;

            public RuntimeConnectorCCAA2(DisplayManagerCCAA2Context displayManagerCCAA2Context)
            {
                DisplayManagerCCAA2Context_ = displayManagerCCAA2Context;
            }

            /// <summary>
            /// Replaces all three references at once. Context calls made after this see the new
            /// adapter list and caste.
            /// </summary>
            public void Update(SCaste sCaste, List<SGraphicsAdapter> sAdapters, IGraphicsCaste iGraphicsCaste)
            {
                SCaste_ = sCaste;
                SAdapters_ = sAdapters;
                IGraphicsCaste = iGraphicsCaste;
            }

            /// <summary>
            /// Clears the context's subscribers as well as the caste state, so handlers added
            /// before a reset are not called afterwards.
            /// </summary>
            public void Reset()
            {
                DisplayManagerCCAA2Context_.OnGraphicsCasteValueChanged_ = null;

                SCaste_ = null;
                SAdapters_ = null;
                IGraphicsCaste = null;
            }

            /// <summary>
            /// Forwards to the context, whose notifier calls each handler separately.
            /// </summary>
            public void SendGraphicsCasteValueChanged()
            {
                DisplayManagerCCAA2Context_.SendGraphicsCasteValueChanged();
            }

        }
        #endregion

        //4th notification
        public event RequestRevertDialog OnAfterComponentUpdated
        {
            add
            {
                // Subscriptions are not kept in this context. They go to
                // RevertAfterComponentUpdated on IDBForm, and removal goes the same way.
                Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated += value;
            }
            remove
            {
                Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated -= value;
            }
        }

        public event EventHandler OnGraphicsCasteValueChanges
        {
            add
            {
                // These accessors back the public event with the private
                // OnGraphicsCasteValueChanged_ field, which the connector's Reset can clear.
                OnGraphicsCasteValueChanged_ += value;
            }
            remove
            {
                OnGraphicsCasteValueChanged_ -= value;
            }
        }

        // 5th closure notifier
        public void SendGraphicsCasteValueChanged()
        {
            if (OnGraphicsCasteValueChanged_ != null)
            {
                // Each handler is called separately so that an exception in one is logged and the
                // remaining handlers still run.
                foreach (EventHandler caller in OnGraphicsCasteValueChanged_.GetInvocationList())
                {
                    try
                    {
                        // Handlers receive null for both the sender and the event arguments.
                        caller.Invoke(null, null);
                    }
                    catch (Exception exception)
                    {
                        LOG.Foundation.LogMessages.Exception(exception);
                    }
                }
            }
        }
        #endregion
    }
}
