/*
 * Handles display-layout shortcuts for one graphics adapter: rotating, swapping displays between
 * controllers, moving to another display, keeping only the primary display, cloning, extending,
 * and starting the cross-display tool. Most handlers build DMInfo layouts from the adapter's
 * requested settings and change the orientation, display list, active flag or manner. They pass
 * those layouts together to iGraphicsCaste.RequestDisplaysManagerMultipleAssign and then call
 * iComponent.Apply. Exceptions are logged and not rethrown, so a handler returns whatever its flag
 * held at the time of the throw. The helpers in the region keep each controller's display in a
 * list where -1 means no display, padding the list as needed.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    static class DMHotkeysHandling
    {
        #region application names for CallMOM ask
        /// <summary>
        /// These three names are passed in this order to Communications.CallMOM by
        /// ToggleCrossDisplayMode; nothing else here reads them.
        /// </summary>
        private static readonly string Start_Name = "Start";
        private static readonly string EEU_NAME = "Eeu";
        private static readonly string EEU_ACE10_NAME = "ace10";
        #endregion

        /// <summary>
        /// Starts from the requested mode rather than the current one, so any change already
        /// requested for this adapter is kept and only the orientation is replaced. An orientation
        /// that already matches counts as success, and nothing is requested or applied.
        /// </summary>
        internal static bool Rotate_Current(Angle angles, IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isSuccesfullyApplied = false;

            try
            {
                // An inactive adapter, rotation hidden from everyone, or no connected device
                // leaves the flag false.
                if (sGraphicsAdapter.Active)
                {
                    if ((sGraphicsAdapter.UsabilityDisplaysManagerRotation.VisibleToAnyone) &&
                        (!sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected))
                    {
                        if (sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested.Orientation != angles)
                        {
                            DMInfo dmInfo = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                                sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, false);
                            dmInfo.ModeInfo.Orientation = angles;

                            IGraphicsAdapter iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                            // The mode is first checked against the adapter's cached mode list. If
                            // it is not found, the list is refreshed once with GetModeList and
                            // checked again. If it still fails, nothing is requested and the
                            // result is false.
                            bool valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                            if (valid == false)
                            {
                                iGraphicsAdapter.GetModeList();
                                valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                            }
                            if (valid)
                            {
                                List<DMInfo> dmInfoList = new List<DMInfo>();
                                dmInfoList.Add(dmInfo);

                                // The flag is set before the request and Apply, so an exception
                                // thrown by either one is logged and the method still returns
                                // true.
                                isSuccesfullyApplied = true;
                                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                                iComponent.Apply();
                            }
                        }
                        else
                        {
                            isSuccesfullyApplied = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isSuccesfullyApplied;
        }

        /// <summary>
        /// Unlike Rotate_Current, the layout is built from the current mode, so the toggle depends
        /// on what the display shows now, not on a pending request. For example, a screen at P90
        /// goes to P0, and a second press goes to P180.
        /// </summary>
        internal static bool ToggleRotation0_180(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isRotationToggled = false;

            try
            {
                if (sGraphicsAdapter.Active)
                {
                    if ((sGraphicsAdapter.UsabilityDisplaysManagerRotation.VisibleToAnyone) &&
                        (!sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected))
                    {
                        DMInfo dmInfo = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                            sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                            sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, false);

                        // P0 becomes P180, and P90, P180 and P270 all become P0. Any other Angle
                        // value has no case and stays unchanged, so it is validated and requested
                        // as it is.
                        switch (dmInfo.ModeInfo.Orientation)
                        {
                            case Angle.P0:
                                dmInfo.ModeInfo.Orientation = Angle.P180;
                                break;
                            case Angle.P90:
                            case Angle.P180:
                            case Angle.P270:
                                dmInfo.ModeInfo.Orientation = Angle.P0;
                                break;
                        }

                        IGraphicsAdapter iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                        bool valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                        if (valid == false)
                        {
                            iGraphicsAdapter.GetModeList();
                            valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                        }
                        if (valid)
                        {
                            List<DMInfo> dmInfoList = new List<DMInfo>();
                            dmInfoList.Add(dmInfo);

                            isRotationToggled = true;
                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        }
                    }
                }

                // Apply runs only when a request was made, which keeps an invalid mode or a hidden
                // rotation from triggering an apply.
                if (isRotationToggled)
                {
                    iComponent.Apply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isRotationToggled;
        }

        /// <summary>
        /// Swaps the displays of the two controllers on each adapter of the controller pair, where the adapter
        /// allows a swap; two desktops exchange their modes too, so that each display keeps its own.
        /// </summary>
        internal static bool SwapDisplayMapping(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isSwapped = false;

            try
            {
                if (sGraphicsAdapter.Active && sGraphicsAdapter.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToAnyone)
                {
                    List<DMInfo> dmInfoList = new List<DMInfo>();
                    // ControllerAdapters gives each adapter driving the controller pair once, so
                    // an adapter that drives both controllers is swapped only once.
                    foreach (int adapterIndex in ControllerAdapters(sGraphicsAdapter))
                    {
                        DMInfo dmInfo = RequestedDMInfo(iGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter);
                        List<DisplayIDInfo> displayIDList = dmInfo.MapInfo.DisplayIDList;
                        // The first two entries are exchanged, so a mapping of [display 2, display
                        // 5] becomes [5, 2]. Lists with fewer than two entries are left out of the
                        // request.
                        if (displayIDList.Count > 1)
                        {
                            DisplayIDInfo first = displayIDList[0];
                            displayIDList[0] = displayIDList[1];
                            displayIDList[1] = first;
                            dmInfoList.Add(dmInfo);
                        }
                    }
                    // Exchanging modes applies only when exactly two adapters were swapped; one
                    // adapter swaps its displays but keeps its mode.
                    if (dmInfoList.Count == 2)
                    {
                        ModeInfo first = dmInfoList[0].ModeInfo;
                        dmInfoList[0].ModeInfo.CopyFrom(dmInfoList[1].ModeInfo, false);
                        dmInfoList[1].ModeInfo.CopyFrom(first, false);
                    }
                    // If no adapter had two entries, nothing is requested or applied and the
                    // result is false.
                    if (dmInfoList.Count > 0)
                    {
                        isSwapped = true;
                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        iComponent.Apply();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isSwapped;
        }

        /// <summary>
        /// Moves a desktop that is not extended to the next connected display it does not show (by display index,
        /// from the last back to the first), alone.
        /// </summary>
        internal static bool SwitchAmongstDisplay(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isSwitched = false;

            try
            {
                DMInfo dmInfo = RequestedDMInfo(sGraphicsAdapter);
                List<DisplayIDInfo> displayIDList = dmInfo.MapInfo.DisplayIDList;
                // The layout is built before the checks because its manner is part of the
                // condition; an extended desktop is never moved.
                if (sGraphicsAdapter.Active && Mannerism.Extended != dmInfo.MapInfo.Manner && !sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected)
                {
                    // Takes the index of the first controller that shows a display, or -1 when
                    // none does. With -1, the search below picks the connected display with the
                    // lowest index.
                    int shown = displayIDList.Exists(id => id.DisplayIndex != -1) ? displayIDList.Find(id => id.DisplayIndex != -1).DisplayIndex : -1;
                    // Only connected displays that the current mapping does not already show are
                    // candidates.
                    List<DisplayInfo> others = ConnectedDisplays(sGraphicsAdapter).FindAll(d => !displayIDList.Exists(id => id.DisplayIndex == d.DisplayIndex));
                    if (others.Count > 0)
                    {
                        others.Sort((d1, d2) => d1.DisplayIndex.CompareTo(d2.DisplayIndex));
                        // Takes the lowest candidate above the shown index and wraps to the lowest
                        // candidate when none is higher. With display 3 shown and candidates 1, 4
                        // and 6 it picks 4; with 6 shown and candidates 1 and 4 it picks 1.
                        int nextAt = others.FindIndex(d => d.DisplayIndex > shown);
                        DisplayInfo next = others[nextAt < 0 ? 0 : nextAt];
                        // Every controller is cleared first, so the desktop ends up on the chosen
                        // display alone.
                        for (int controller = 0; controller < displayIDList.Count; ++controller)
                        {
                            SetDisplay(displayIDList, controller, -1);
                        }
                        // The display goes on the first of the two controllers that lists it as
                        // possible, or on controller 0 when neither does.
                        SetDisplay(displayIDList, ControllerFor(sGraphicsAdapter, next.DisplayIndex), next.DisplayIndex);
                        dmInfo.MapInfo.Manner = Mannerism.Single;

                        isSwitched = true;
                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(new List<DMInfo> { dmInfo });
                        // the other display shows the desktop in its preferred mode (the first of its list)
                        RT_GraphicsAdapter rtAdapter = (iGraphicsCaste as RT_GraphicsCaste).AdapterList[sGraphicsAdapter.Index] as RT_GraphicsAdapter;
                        rtAdapter.UsePreferMode = true;
                        // The finally block resets UsePreferMode even if Apply throws, so the
                        // preferred-mode choice affects this one apply only.
                        try
                        {
                            iComponent.Apply();
                        }
                        finally
                        {
                            rtAdapter.UsePreferMode = false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isSwitched;
        }

        /// <summary>
        /// Leaves only the primary display on: every other active adapter is switched off, and the primary
        /// adapter keeps the display of its own controller alone.
        /// </summary>
        internal static bool DisableAllNonPrimary(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isDisabled = false;

            try
            {
                // Every adapter except the primary one that is present and requested active is
                // added as switched off. The primary adapter itself must exist and be active.
                int primaryIndex = iGraphicsCaste.GetPrimary();
                SGraphicsAdapter primary = iGraphicsCaste.GetSAdapter(primaryIndex) as SGraphicsAdapter;
                if (sGraphicsAdapter.Active && primary != null && primary.Active)
                {
                    List<DMInfo> dmInfoList = new List<DMInfo>();
                    for (int i = 0; i < iGraphicsCaste.GetNumberOfAdapters(); ++i)
                    {
                        SGraphicsAdapter other = iGraphicsCaste.GetSAdapter(i) as SGraphicsAdapter;
                        if (i != primaryIndex && other != null && other.Present && other.DisplaysManagerInfo.Active.Control.Requested)
                        {
                            dmInfoList.Add(SwitchedOff(other));
                        }
                    }

                    DMInfo dmInfo = RequestedDMInfo(primary);
                    List<DisplayIDInfo> displayIDList = dmInfo.MapInfo.DisplayIDList;
                    // keep is the controller whose position in ControllerDEMAdapterIndexList holds
                    // the primary adapter's index. If that position is missing, out of range or
                    // shows no display, the first controller showing a display is used instead.
                    int keep = primary.DisplaysManagerInfo.ControllerDEMAdapterIndexList.IndexOf(primaryIndex);
                    if (keep < 0 || keep >= displayIDList.Count || displayIDList[keep].DisplayIndex == -1)
                    {
                        keep = displayIDList.FindIndex(id => id.DisplayIndex != -1);
                    }
                    // The primary mapping is changed only when more than one controller shows a
                    // display. For example, with ControllerDEMAdapterIndexList [0, 1], primary
                    // index 1 and displays [2, 5], the list becomes [-1, 5] and the manner becomes
                    // Single.
                    if (displayIDList.FindAll(id => id.DisplayIndex != -1).Count > 1)
                    {
                        for (int controller = 0; controller < displayIDList.Count; ++controller)
                        {
                            if (controller != keep)
                            {
                                SetDisplay(displayIDList, controller, -1);
                            }
                        }
                        dmInfo.MapInfo.Manner = Mannerism.Single;
                        dmInfoList.Add(dmInfo);
                    }

                    // When no other adapter was active and the primary already shows one display,
                    // nothing is requested and the result is false.
                    if (dmInfoList.Count > 0)
                    {
                        isDisabled = true;
                        iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        iComponent.Apply();
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isDisabled;
        }

        /// <summary>
        /// Shows one desktop on both controllers' displays: the adapter of the pair that shows the primary
        /// desktop (else this one) clones its display on the other controller's display, or on a connected
        /// display that controller can drive, and the other adapter of the pair is switched off.
        /// </summary>
        internal static bool EnableClone(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isCloned = false;

            try
            {
                List<int> pair = ControllerAdapters(sGraphicsAdapter);
                // The pair's adapter holding the primary desktop keeps its desktop; when the
                // primary lies outside the pair, this adapter keeps it.
                int keeperIndex = pair.Contains(iGraphicsCaste.GetPrimary()) ? iGraphicsCaste.GetPrimary() : sGraphicsAdapter.Index;
                SGraphicsAdapter keeper = iGraphicsCaste.GetSAdapter(keeperIndex) as SGraphicsAdapter;
                DMInfo dmInfo = RequestedDMInfo(keeper);
                // The && operators stop FillControllers from running unless the adapter is active
                // and not already cloned. FillControllers edits dmInfo's display list in place,
                // adding a display to any controller that lacks one.
                if (sGraphicsAdapter.Active && Mannerism.Clone != dmInfo.MapInfo.Manner && FillControllers(keeper, dmInfo.MapInfo.DisplayIDList))
                {
                    List<DMInfo> dmInfoList = new List<DMInfo>();
                    dmInfo.MapInfo.Manner = Mannerism.Clone;
                    dmInfo.IsActive = true;
                    dmInfoList.Add(dmInfo);
                    foreach (int adapterIndex in pair)
                    {
                        SGraphicsAdapter other = iGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
                        // Only other adapters of the pair that are requested active are switched
                        // off; the keeper is set active explicitly.
                        if (adapterIndex != keeperIndex && other.DisplaysManagerInfo.Active.Control.Requested)
                        {
                            dmInfoList.Add(SwitchedOff(other));
                        }
                    }

                    isCloned = true;
                    iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                    iComponent.Apply();
                    // a clone the card refuses (its displays share no mode) shows both desktops again, as the keep question's No does
                    if (Mannerism.Clone != (iGraphicsCaste.GetSAdapter(keeperIndex) as SGraphicsAdapter).DisplaysManagerInfo.Mapping.Control.Current.Manner)
                    {
                        iComponent.Revert(SGraphicsCaste.CasteName, SGraphicsCaste.DisplaysManager_Name, null);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isCloned;
        }

        /// <summary>
        /// Gives the second display a desktop of its own: the adapter maps both controllers' displays (the other
        /// controller taking a connected display it can drive where it has none) as extended, and its first
        /// inactive cousin is switched on with that mapping for the second desktop.
        /// </summary>
        internal static bool EnableExtended(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isExtended = false;

            try
            {
                DMInfo dmInfo = RequestedDMInfo(sGraphicsAdapter);
                List<int> cousins;
                // inactive is a position in the cousins list, not an adapter index; it marks the
                // first cousin whose current state is inactive.
                iGraphicsCaste.GetAllCousins(sGraphicsAdapter.Index, out cousins);
                int inactive = cousins.FindIndex(i => !(iGraphicsCaste.GetSAdapter(i) as SGraphicsAdapter).DisplaysManagerInfo.Active.Control.Current);
                // FillControllers runs last, only after the other conditions pass, because it
                // changes dmInfo's display list.
                if (sGraphicsAdapter.Active && Mannerism.Extended != dmInfo.MapInfo.Manner && inactive >= 0
                    && FillControllers(sGraphicsAdapter, dmInfo.MapInfo.DisplayIDList))
                {
                    int cousinIndex = cousins[inactive];
                    SGraphicsAdapter cousin = iGraphicsCaste.GetSAdapter(cousinIndex) as SGraphicsAdapter;
                    // The manner is set before the cousin's layout is built, so the mapping handed
                    // to the cousin is already extended.
                    dmInfo.MapInfo.Manner = Mannerism.Extended;
                    // the new desktop's adapter maps the same two displays, as the Displays Manager context's Extend does
                    DMInfo cousinDMInfo = new DMInfo(cousinIndex, cousin.OSAdapterIndex, cousin.Present, true, false,
                        cousin.DisplaysManagerInfo.Mode.Control.Current, dmInfo.MapInfo, false);

                    isExtended = true;
                    iGraphicsCaste.RequestDisplaysManagerMultipleAssign(new List<DMInfo> { cousinDMInfo, dmInfo });
                    iComponent.Apply();
                }
                else if (sGraphicsAdapter.Active && inactive < 0)
                {
                    LogMessages.LogError("DM_Hotkey_EnableExtended: no inactive cousin adapter for a second desktop");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isExtended;
        }

        #region the mapping of the hotkeys above

        /// <summary>The adapter's layout as requested, as the rotation handlers build it.</summary>
        private static DMInfo RequestedDMInfo(SGraphicsAdapter sGraphicsAdapter)
        {
            // Builds a new DMInfo on each call from the requested active, primary, mode and
            // mapping values, so a handler changes its own object and not the adapter's state
            // until it sends the request.
            return new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, false);
        }

        private static DMInfo SwitchedOff(SGraphicsAdapter sGraphicsAdapter)
        {
            // Keeps the requested mode and mapping and changes only the active flag, so the
            // switched-off adapter's other settings go through unchanged.
            DMInfo dmInfo = RequestedDMInfo(sGraphicsAdapter);
            dmInfo.IsActive = false;
            return dmInfo;
        }

        /// <summary>The adapters that drive the two controllers, each once.</summary>
        private static List<int> ControllerAdapters(SGraphicsAdapter sGraphicsAdapter)
        {
            List<int> adapters = new List<int>();
            // Keeps the order of first appearance and drops repeats; for example, [3, 3] gives [3]
            // and [3, 4] gives [3, 4].
            foreach (int adapterIndex in sGraphicsAdapter.DisplaysManagerInfo.ControllerDEMAdapterIndexList)
            {
                if (!adapters.Contains(adapterIndex))
                {
                    adapters.Add(adapterIndex);
                }
            }
            return adapters;
        }

        private static List<DisplayInfo> ConnectedDisplays(SGraphicsAdapter sGraphicsAdapter)
        {
            // Only displays whose DisplayStatus is true count as connected. The available displays
            // are copied into a new list so FindAll can be used.
            return new List<DisplayInfo>(sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays()).FindAll(d => d.DisplayStatus);
        }

        /// <summary>The controller that can drive the display (the first, where the adapter lists none).</summary>
        private static int ControllerFor(SGraphicsAdapter sGraphicsAdapter, int displayIndex)
        {
            // Only controllers 0 and 1 are checked, in that order, so a display both can drive
            // goes to controller 0.
            for (int controller = 0; controller < 2; ++controller)
            {
                if (sGraphicsAdapter.DisplaysManagerInfo.GetOneControllerPossibleMappingList(controller).Contains(displayIndex))
                {
                    return controller;
                }
            }
            return 0;
        }

        /// <summary>
        /// Gives each controller without a display a connected display it can drive that the mapping doesn't
        /// show yet; true when both controllers then show a display.
        /// </summary>
        private static bool FillControllers(SGraphicsAdapter sGraphicsAdapter, List<DisplayIDInfo> displayIDList)
        {
            for (int controller = 0; controller < 2; ++controller)
            {
                // Controller 0 is filled before controller 1, so it gets first pick. A match whose
                // DisplayStatus is false counts as no match, because ConnectedDisplays keeps only
                // entries where that flag is set.
                if (controller >= displayIDList.Count || displayIDList[controller].DisplayIndex == -1)
                {
                    DisplayInfo free = ConnectedDisplays(sGraphicsAdapter).Find(d => !displayIDList.Exists(id => id.DisplayIndex == d.DisplayIndex)
                        && sGraphicsAdapter.DisplaysManagerInfo.GetOneControllerPossibleMappingList(controller).Contains(d.DisplayIndex));
                    if (free.DisplayStatus)
                    {
                        SetDisplay(displayIDList, controller, free.DisplayIndex);
                    }
                }
            }
            // For example, [5, -1] with displays 5 and 7 connected, where controller 1 can drive
            // 7, becomes [5, 7] and returns true. If no display fits controller 1, the list stays
            // [5, -1] and the result is false.
            return displayIDList.Count > 1 && displayIDList[0].DisplayIndex != -1 && displayIDList[1].DisplayIndex != -1;
        }

        /// <summary>Puts the display (-1: none) on the controller, as the DM wizard's SetDisplayIDList does.</summary>
        private static void SetDisplay(List<DisplayIDInfo> displayIDList, int controller, int displayIndex)
        {
            // Pads the list with -1 entries up to the controller's position; for example, a
            // one-entry list padded for controller 1 gains one entry.
            while (displayIDList.Count <= controller)
            {
                displayIDList.Add(new DisplayIDInfo { DisplayIndex = -1 });
            }
            // The entry is read, changed and stored back, so the change reaches the list even when
            // DisplayIDInfo is a struct, since the list indexer returns a copy.
            DisplayIDInfo displayIdInfo = displayIDList[controller];
            displayIdInfo.DisplayIndex = displayIndex;
            displayIDList[controller] = displayIdInfo;
        }

        #endregion

        internal static bool ToggleCrossDisplayMode(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isCrossDisplayModeToggled = false;

            try
            {
                // The adapter is checked only through these three flags; its layout is not read or
                // changed.
                if (sGraphicsAdapter.PRIRETIASpecific && sGraphicsAdapter.Active && sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.VisibleToAnyone)
                {
                    // No Apply follows the call. The result is true as soon as CallMOM returns
                    // without throwing.
                    Communications.CallMOM(new string[] { Start_Name, EEU_NAME, EEU_ACE10_NAME });

                    isCrossDisplayModeToggled = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isCrossDisplayModeToggled;
        }
    }
}
