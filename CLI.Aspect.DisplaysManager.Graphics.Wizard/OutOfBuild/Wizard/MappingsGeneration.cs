/*
 * Rewrites how two linked display controllers share their displays, for a wizard that removes a
 * display, changes the manner between extended, clone, mirror, stretch and stream forms, or swaps
 * the controllers' display lists. The methods are static and take the parallel arrays sAdapters
 * and dmInfos, which are read with the same adapter index. Single-adapter edits load
 * mapping.Control.L from the DM_INFO mapping, change it, copy it into Control.T and pass the
 * adapter to its iAdapter.Put. Multi-adapter changes instead build new DM_INFO entries and send
 * them together through RequestDisplaysManagerMultipleAssign, or queue activation and deactivation
 * on IGraphicsCaste. Each method returns true only once its change has been made or requested, and
 * several report through a ref index which adapter to select afterwards.
 */
using System;
using System.Collections;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Carries no fields and no state; the instance constructor does nothing, and all work goes
    /// through the static methods with everything passed in as arguments.
    /// </summary>
    internal class MappingsGeneration
    {
        internal MappingsGeneration()
        {
        }

        #region DisableDevices

        /// <summary>
        /// Removes disableDisplayIndex from one controller's display list (0 = first, 1 = second)
        /// and adjusts the link manner to fit what remains. The edit is made on whichever of the
        /// pair's two controller adapters has the smaller index, not necessarily the one passed in.
        /// Stream manners can also queue a controller adapter for deactivation and move
        /// postOperationAdapterIndex to the other one. Returns true only when the display was found
        /// and removed.
        /// </summary>
        internal static bool DisableDevices(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int disableAdapterIndex, int disableControllerIndex, int disableDisplayIndex, ref int postOperationAdapterIndex)
        {
            // Serves as the return value: it becomes true only when the display is found in the
            // chosen controller list and removed, and everything after the removal depends on it.
            bool exceptionRaised = false;
            try
            {
                // The as cast gives null for an entry that is not an SGraphicsAdapter, and the
                // method then returns false without changes. An index outside either array throws
                // and is logged by the catch below.
                SGraphicsAdapter disableAdapter = sAdapters[disableAdapterIndex] as SGraphicsAdapter;
                // Set before any check, so the caller gets back the index it passed whenever
                // nothing is removed or the manner is not a stream manner.
                postOperationAdapterIndex = disableAdapterIndex;
                if (null != disableAdapter)
                {
                    DM_INFO disableDMInfo = dmInfos[disableAdapterIndex];
                    if (null != disableDMInfo)
                    {
                        DisplaysManagerInfo disableDMMInfo = disableAdapter.displaysManagerInfo;
                        int changeableAdapterIndex = -1;

                        // Picks the lower of the two controller indexes, e.g. first = 3 and second
                        // = 1 gives changeableAdapterIndex 1. When both are equal, that shared
                        // index is used.
                        if (disableDMMInfo.firstControllerDEMAdapterIndex <= disableDMMInfo.secondControllerDEMAdapterIndex)
                        {
                            changeableAdapterIndex = disableDMMInfo.firstControllerDEMAdapterIndex;
                        }
                        else
                        {
                            changeableAdapterIndex = disableDMMInfo.secondControllerDEMAdapterIndex;
                        }

                        // The adapter and DM_INFO are fetched again only when the lower-index
                        // adapter differs from the one passed in. The null check below covers a
                        // failed cast or a missing DM_INFO at the new index.
                        if (disableAdapterIndex != changeableAdapterIndex)
                        {
                            disableAdapter = sAdapters[changeableAdapterIndex] as SGraphicsAdapter;
                            disableDMInfo = dmInfos[changeableAdapterIndex];

                        }
                        if (null != disableAdapter && null != disableDMInfo)
                        {
                            disableDMMInfo = disableAdapter.displaysManagerInfo;
                            // Control.L is loaded from the DM_INFO mapping before anything is
                            // edited, so the removal starts from dmInfos and not from whatever
                            // Control.L held before.
                            disableDMMInfo.mapping.Control.L = disableDMInfo.mappinginfo;

                            // Any disableControllerIndex other than 0 or 1 matches no case, so the
                            // flag stays false and nothing is stored. ArrayList.Remove drops only
                            // the first equal entry, so a display index listed twice leaves one
                            // copy in the list.
                            switch (disableControllerIndex)
                            {
                                case 0:
                                    {
                                        if (disableDMMInfo.mapping.Control.L.firstController.Contains(disableDisplayIndex))
                                        {
                                            exceptionRaised = true;
                                            disableDMMInfo.mapping.Control.L.firstController.Remove(disableDisplayIndex);
                                        }
                                    }
                                    break;
                                case 1:
                                    {
                                        if (disableDMMInfo.mapping.Control.L.secondController.Contains(disableDisplayIndex))
                                        {
                                            exceptionRaised = true;
                                            disableDMMInfo.mapping.Control.L.secondController.Remove(disableDisplayIndex);
                                        }
                                    }
                                    break;
                            }
                            // The manner is adjusted only after a removal. Mirror and the three
                            // stretch manners all fall back to none, whatever the remaining counts
                            // are.
                            if (exceptionRaised)
                            {
                                switch (disableDMMInfo.mapping.Control.L.linkInfo.manner)
                                {
                                    case MANNERISM.MANNERISM_MIRROR:
                                    case MANNERISM.MANNERISM_DSTRETCH:
                                    case MANNERISM.MANNERISM_VSTRETCH:
                                    case MANNERISM.MANNERISM_HSTRETCH:
                                        {
                                            disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_NONE;
                                        }
                                        break;
                                    // Clone with one display left on each controller becomes
                                    // mirror, and clone with either list empty becomes dstretch.
                                    // Other counts, e.g. 2 and 1, keep clone.
                                    case MANNERISM.MANNERISM_CLONE:
                                        {
                                            if (1 == disableDMMInfo.mapping.Control.L.firstController.Count && 1 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_MIRROR;
                                            }
                                            else if (0 == disableDMMInfo.mapping.Control.L.firstController.Count || 0 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_DSTRETCH;
                                            }
                                        }
                                        break;
                                    // Follows the clone rule with its horizontal counterpart: one
                                    // display on each controller gives hstretch, and an empty list
                                    // on either side gives dstretch.
                                    case MANNERISM.MANNERISM_HCLONE:
                                        {
                                            if (1 == disableDMMInfo.mapping.Control.L.firstController.Count && 1 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_HSTRETCH;
                                            }
                                            else if (0 == disableDMMInfo.mapping.Control.L.firstController.Count || 0 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_DSTRETCH;
                                            }
                                        }
                                        break;
                                    // Follows the clone rule with its vertical counterpart: one
                                    // display on each controller gives vstretch, and an empty list
                                    // on either side gives dstretch.
                                    case MANNERISM.MANNERISM_VCLONE:
                                        {
                                            if (1 == disableDMMInfo.mapping.Control.L.firstController.Count && 1 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_VSTRETCH;
                                            }
                                            else if (0 == disableDMMInfo.mapping.Control.L.firstController.Count || 0 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_DSTRETCH;
                                            }
                                        }
                                        break;
                                    // Control.L is assigned again from disableDMInfo.mappinginfo
                                    // before it is stored. The adapter of the controller that lost
                                    // the display is queued for deactivation, and the selection
                                    // moves to the other controller's adapter. Example: controller
                                    // 0 with first = 2 and second = 5 queues adapter 2 and reports
                                    // 5.
                                    case MANNERISM.MANNERISM_ENSTREAM:
                                        {
                                            disableDMMInfo.mapping.Control.L = disableDMInfo.mappinginfo;
                                            switch (disableControllerIndex)
                                            {
                                                case 0:
                                                    {
                                                        postOperationAdapterIndex = disableDMMInfo.secondControllerDEMAdapterIndex;
                                                        iGraphicsCaste.RequestDeactivateLater(disableDMMInfo.firstControllerDEMAdapterIndex);
                                                    }
                                                    break;
                                                case 1:
                                                    {
                                                        postOperationAdapterIndex = disableDMMInfo.firstControllerDEMAdapterIndex;
                                                        iGraphicsCaste.RequestDeactivateLater(disableDMMInfo.secondControllerDEMAdapterIndex);
                                                    }
                                                    break;
                                            }
                                        }
                                        break;
                                    // The checks run in order, so counts of 1 and 1 become
                                    // enstream and never reach deactivation. An empty first list
                                    // queues the first controller's adapter for deactivation and
                                    // selects the second. An empty second list does the reverse.
                                    // Other counts, e.g. 2 and 1, leave fstream and the selection
                                    // unchanged.
                                    case MANNERISM.MANNERISM_FSTREAM:
                                        {
                                            if (
                                                1 == disableDMMInfo.mapping.Control.L.firstController.Count &&
                                                1 == disableDMMInfo.mapping.Control.L.secondController.Count
                                            )
                                            {
                                                disableDMMInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_ENSTREAM;
                                            }
                                            else if (0 == disableDMMInfo.mapping.Control.L.firstController.Count)
                                            {
                                                postOperationAdapterIndex = disableDMMInfo.secondControllerDEMAdapterIndex;
                                                iGraphicsCaste.RequestDeactivateLater(disableDMMInfo.firstControllerDEMAdapterIndex);
                                            }
                                            else if (0 == disableDMMInfo.mapping.Control.L.secondController.Count)
                                            {
                                                postOperationAdapterIndex = disableDMMInfo.firstControllerDEMAdapterIndex;
                                                iGraphicsCaste.RequestDeactivateLater(disableDMMInfo.secondControllerDEMAdapterIndex);
                                            }

                                        }
                                        break;
                                }
                                // Runs after every successful removal, including manners that
                                // match no case above, such as none, where only the removal is
                                // stored. Control.L is copied into Control.T and the adapter is
                                // passed to its own iAdapter.Put.
                                disableDMMInfo.mapping.Control.T = disableDMMInfo.mapping.Control.L;
                                disableAdapter.iAdapter.Put(disableAdapter);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions are logged and not rethrown. Examples are an out-of-range index, a
                // null displaysManagerInfo, or a failing Put or RequestDeactivateLater. The method
                // returns the flag as it stood when the exception was thrown, so a failure after
                // the removal still returns true.
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        #endregion

        #region ExtendedCloneManners

        /// <summary>
        /// Turns an enstream or fstream pair into a single-controller manner. It builds two DM_INFO
        /// entries and sends them in one request. The chosen controller's adapter (0 = first,
        /// otherwise second) gets an entry marked inactive. The other controller's adapter gets
        /// mirror for enstream or clone for fstream. Any other manner sends nothing and returns
        /// false.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToClone(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool exceptionRaised = false;
            try
            {
                // Default selection when no request is sent. Both request cases replace it with
                // the index of the adapter that stays active.
                postOperationAdapterIndex = currentSelectiveIndex;
                ArrayList entries = new ArrayList();
                DM_INFO dmInfo = null;
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                // The manner is read from the selected adapter's DM_INFO here, before the locals
                // are pointed at the two controller adapters below.
                MANNERISM currentManner = currentDMInfo.mappinginfo.linkInfo.manner;
                int controllerDisplayIndex = 0;
                int cloneDisplayIndex = 0;

                // Example: first = 1, second = 4 and controllerIndex 0 gives
                // controllerDisplayIndex 1 (made inactive) and cloneDisplayIndex 4 (kept and
                // changed). Any non-zero controllerIndex takes the else branch.
                if (controllerIndex == 0)
                {
                    controllerDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                }
                else
                {
                    controllerDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                }

                // If this index does not hold an SGraphicsAdapter, the cast is null and the
                // displaysManagerInfo access throws. The catch then logs it and the method returns
                // false with no request sent.
                sAdapter = sAdapters[controllerDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[controllerDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                // The entry takes the controller adapter's current activity, primary flag, mode
                // and mapping, with false as the last constructor argument. Then isActive is
                // forced to false whatever the adapter's state was.
                dmInfo = new DM_INFO(controllerDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                dmInfo.isActive = false;
                // The inactive entry is added first, so in the request it always comes before the
                // entry for the surviving adapter.
                entries.Add(dmInfo);
                dmInfo = null;

                sAdapter = sAdapters[cloneDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[cloneDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                // The first entry is only queued in entries and not yet sent. If neither case
                // matches, that deactivation is dropped as well and nothing changes.
                switch (currentManner)
                {
                    case MANNERISM.MANNERISM_ENSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_MIRROR;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            // Both entries go out in a single call, so the deactivation and the
                            // manner change are requested together.
                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            // Set only after the request call returns. If
                            // RequestDisplaysManagerMultipleAssign throws, the method returns
                            // false and postOperationAdapterIndex keeps currentSelectiveIndex.
                            exceptionRaised = true;

                            // The selection moves to the adapter that stays active, e.g. 4 in the
                            // example above.
                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                    case MANNERISM.MANNERISM_FSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            // For fstream the surviving entry becomes clone rather than mirror.
                            // This matches DisableDevices, where a clone pair with one display per
                            // controller turns into mirror.
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_CLONE;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            exceptionRaised = true;

                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                }
                entries = null;
                dmmInfo = null;
                sAdapter = null;
            }
            catch (Exception exception)
            {
                // As in the other methods, the exception is logged and swallowed. A throw before
                // the request leaves the return value false.
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Uses the same two-entry flow as ChangeMannerFromExtendedToClone, with the chosen
        /// controller's adapter made inactive. The manners written to the other adapter differ:
        /// enstream becomes hstretch and fstream becomes hclone. Other manners send nothing, return
        /// false and keep postOperationAdapterIndex at currentSelectiveIndex.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToHStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool exceptionRaised = false;
            try
            {
                postOperationAdapterIndex = currentSelectiveIndex;
                ArrayList entries = new ArrayList();
                DM_INFO dmInfo = null;
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                MANNERISM currentManner = currentDMInfo.mappinginfo.linkInfo.manner;
                int controllerDisplayIndex = 0;
                int cloneDisplayIndex = 0;

                // controllerIndex 0 makes the first controller's adapter the inactive one and
                // keeps the second; any other value reverses the roles.
                if (controllerIndex == 0)
                {
                    controllerDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                }
                else
                {
                    controllerDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                }

                sAdapter = sAdapters[controllerDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[controllerDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                // The inactive entry copies the controller adapter's DM_INFO values and then
                // forces isActive to false, as in the clone variant.
                dmInfo = new DM_INFO(controllerDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                dmInfo.isActive = false;
                entries.Add(dmInfo);
                dmInfo = null;

                sAdapter = sAdapters[cloneDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[cloneDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                // The manner tested here was captured from currentSelectiveIndex, not from either
                // controller adapter read after it.
                switch (currentManner)
                {
                    case MANNERISM.MANNERISM_ENSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_HSTRETCH;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            // Sends both entries in one request. The flag and the new selection
                            // are set only if this call returns.
                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            exceptionRaised = true;

                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                    case MANNERISM.MANNERISM_FSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            // For fstream the surviving adapter gets hclone, the horizontal form
                            // of clone, and not hstretch.
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_HCLONE;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            exceptionRaised = true;

                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                }
                entries = null;
                dmmInfo = null;
                sAdapter = null;
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Uses the same two-entry flow as the other extended-to variants, with vertical targets:
        /// enstream becomes vstretch and fstream becomes vclone on the adapter that stays active.
        /// Other manners send nothing and return false.
        /// </summary>
        internal static bool ChangeMannerFromExtendedToVStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex, int controllerIndex, ref int postOperationAdapterIndex)
        {
            bool exceptionRaised = false;
            try
            {
                postOperationAdapterIndex = currentSelectiveIndex;
                ArrayList entries = new ArrayList();
                DM_INFO dmInfo = null;
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                MANNERISM currentManner = currentDMInfo.mappinginfo.linkInfo.manner;
                int controllerDisplayIndex = 0;
                int cloneDisplayIndex = 0;

                // controllerIndex 0 makes the first controller's adapter inactive and keeps the
                // second; any other value reverses the roles.
                if (controllerIndex == 0)
                {
                    controllerDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                }
                else
                {
                    controllerDisplayIndex = dmmInfo.secondControllerDEMAdapterIndex;
                    cloneDisplayIndex = dmmInfo.firstControllerDEMAdapterIndex;
                }

                sAdapter = sAdapters[controllerDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[controllerDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                // The controller adapter's DM_INFO values are copied and the entry is then forced
                // inactive, whatever its current state.
                dmInfo = new DM_INFO(controllerDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                dmInfo.isActive = false;
                entries.Add(dmInfo);
                dmInfo = null;

                sAdapter = sAdapters[cloneDisplayIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[cloneDisplayIndex];
                dmmInfo = sAdapter.displaysManagerInfo;

                switch (currentManner)
                {
                    case MANNERISM.MANNERISM_ENSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_VSTRETCH;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            // Sends both entries in one request, and then reports the surviving
                            // adapter as the new selection.
                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            exceptionRaised = true;

                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                    case MANNERISM.MANNERISM_FSTREAM:
                        {
                            dmInfo = new DM_INFO(cloneDisplayIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                            // For fstream the surviving adapter gets vclone rather than vstretch.
                            dmInfo.mappinginfo.linkInfo.manner = MANNERISM.MANNERISM_VCLONE;
                            entries.Add(dmInfo);
                            dmInfo = null;

                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                            exceptionRaised = true;

                            postOperationAdapterIndex = cloneDisplayIndex;
                        }
                        break;
                }
                entries = null;
                dmmInfo = null;
                sAdapter = null;
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        //CloneStretchToSomething
        internal static bool ChangeMannerFromCloneToHStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            // Edits only the selected adapter, in place: mirror becomes hstretch and clone becomes
            // hclone. Then Control.L is copied into Control.T and the adapter goes to
            // iAdapter.Put. For any other manner, Control.L has still been loaded from the DM_INFO
            // mapping, but T is not updated, Put is not called, and the method returns false.
            // ChangeMannerFromHStretchToClone reverses both changes.
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        // Loaded before the switch, so the manner tested is the one in dmInfos and
                        // not an older value in Control.L.
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_MIRROR:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_HSTRETCH;
                                }
                                break;
                            case MANNERISM.MANNERISM_CLONE:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_HCLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            // Runs only after a matching manner, so Control.T and the stored
                            // adapter change only when the manner changed.
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // A throw from Put is logged here after the flag is set, so the method can return
                // true even though storing failed.
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// The vertical counterpart of ChangeMannerFromCloneToHStretch: mirror becomes vstretch and
        /// clone becomes vclone on the selected adapter only. The result is then copied to
        /// Control.T and passed to iAdapter.Put. Other manners return false without storing,
        /// although Control.L has already been loaded. ChangeMannerFromVStretchToClone reverses
        /// both changes.
        /// </summary>
        internal static bool ChangeMannerFromCloneToVStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        // Only mirror and clone are converted. Manners that are already stretched
                        // or cloned, or stream manners, fall through unchanged.
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_MIRROR:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_VSTRETCH;
                                }
                                break;
                            case MANNERISM.MANNERISM_CLONE:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_VCLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Leaves a clone or stretch manner by activating another adapter rather than editing any
        /// mapping. It asks iGraphicsCaste.HuntCousins for the adapter indexes related to the
        /// selection. Then it queues activation for the first cousin whose active.Control.C is
        /// false and stops there, so at most one adapter is queued per call. Returns true once that
        /// request is made. If every cousin has C set, it returns false.
        /// </summary>
        internal static bool ChangeMannerFromCloneStretchToExtended(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                ArrayList cousins = null;

                // Only a positive count from HuntCousins enters the loop. The returned ArrayList
                // is expected to hold boxed ints, because the foreach unboxes each element to int.
                if (0 < iGraphicsCaste.HuntCousins(currentSelectiveIndex, out cousins))
                {
                    foreach (int cousin in cousins)
                    {
                        // A cousin entry that is not an SGraphicsAdapter gives a null cast, and
                        // the next line throws. The catch logs it and the method returns false.
                        SGraphicsAdapter sAdapter = sAdapters[cousin] as SGraphicsAdapter;
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        if (false == dmmInfo.active.Control.C)
                        {
                            // Activation is only queued here. The break means later cousins are
                            // not checked, even if they are also inactive.
                            iGraphicsCaste.RequestActivateLater(cousin);
                            exceptionRaised = true;
                            break;
                        }
                    }
                }
                cousins.Clear();
                cousins = null;
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Edits only the selected adapter, in place, and undoes ChangeMannerFromCloneToHStretch:
        /// hstretch becomes mirror and hclone becomes clone. The result is copied to Control.T and
        /// stored with iAdapter.Put. Any other manner returns false, with Control.L loaded from the
        /// DM_INFO mapping but T and Put untouched.
        /// </summary>
        internal static bool ChangeMannerFromHStretchToClone(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        // Vertical manners are not converted here and fall through.
                        // ChangeMannerFromVStretchToClone handles them.
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_HSTRETCH:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_MIRROR;

                                }
                                break;
                            case MANNERISM.MANNERISM_HCLONE:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_CLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            // Control.T follows Control.L only when a conversion happened, which
                            // keeps the two equal after every stored change.
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Edits only the selected adapter, in place, and undoes ChangeMannerFromCloneToVStretch:
        /// vstretch becomes mirror and vclone becomes clone. The result is then copied to Control.T
        /// and passed to iAdapter.Put. Horizontal or other manners return false without storing.
        /// </summary>
        internal static bool ChangeMannerFromVStretchToClone(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        // The manner comes from the DM_INFO mapping just loaded into Control.L, so
                        // a stale Control.L value cannot pick the case.
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_VSTRETCH:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_MIRROR;

                                }
                                break;
                            case MANNERISM.MANNERISM_VCLONE:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_CLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Switches the selected adapter from horizontal to vertical in place. hstretch becomes
        /// vstretch and hclone becomes vclone, so the stretch-or-clone kind is kept and only the
        /// direction changes. The result is copied to Control.T and stored with iAdapter.Put. Other
        /// manners return false.
        /// </summary>
        internal static bool ChangeMannerFromHStretchToVStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        // Only the two horizontal manners match. A vertical manner is left as it
                        // is, so calling this twice in a row changes nothing the second time.
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_HSTRETCH:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_VSTRETCH;

                                }
                                break;
                            case MANNERISM.MANNERISM_HCLONE:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_VCLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            // Stored through the adapter's own iAdapter, the same way as the other
                            // single-adapter conversions.
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// The reverse of ChangeMannerFromHStretchToVStretch: vstretch becomes hstretch and vclone
        /// becomes hclone on the selected adapter. The result is copied to Control.T and passed to
        /// iAdapter.Put. Other manners return false and store nothing.
        /// </summary>
        internal static bool ChangeMannerFromVStretchToHStretch(SAdapter[] sAdapters, DM_INFO[] dmInfos, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                if (null != sAdapter)
                {
                    DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                    if (null != currentDMInfo)
                    {
                        DisplaysManagerInfo dmmInfo = sAdapter.displaysManagerInfo;
                        dmmInfo.mapping.Control.L = currentDMInfo.mappinginfo;
                        // Only the two vertical manners match. A horizontal manner is left as it
                        // is.
                        switch (dmmInfo.mapping.Control.L.linkInfo.manner)
                        {
                            case MANNERISM.MANNERISM_VSTRETCH:
                                {
                                    exceptionRaised = true;
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_HSTRETCH;

                                }
                                break;
                            case MANNERISM.MANNERISM_VCLONE:
                                {
                                    exceptionRaised = true;
                                    // The clone kind is kept while the direction flips, mirroring
                                    // the hclone-to-vclone case of the opposite method.
                                    dmmInfo.mapping.Control.L.linkInfo.manner = MANNERISM.MANNERISM_HCLONE;
                                }
                                break;
                        }
                        if (exceptionRaised)
                        {
                            dmmInfo.mapping.Control.T = dmmInfo.mapping.Control.L;
                            sAdapter.iAdapter.Put(sAdapter);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        #endregion

        #region SwapDevice

        /// <summary>
        /// Exchanges which controller holds which displays. The pair's controller indexes come from
        /// the selected adapter's displaysManagerInfo. For each distinct controller adapter, the
        /// method builds a DM_INFO whose firstController and secondController lists are swapped,
        /// and sends the entries in one request. Modes and manners are carried over unchanged.
        /// Returns true whenever the request call returns.
        /// </summary>
        internal static bool SwapDevicesMapping(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                ArrayList entries = new ArrayList();
                DM_INFO dmInfo = null;
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmmInfoCurrentSelection = sAdapter.displaysManagerInfo;

                sAdapter = sAdapters[dmmInfoCurrentSelection.firstControllerDEMAdapterIndex] as SGraphicsAdapter;
                currentDMInfo = dmInfos[dmmInfoCurrentSelection.firstControllerDEMAdapterIndex];
                DisplaysManagerInfo dmmInfoControllerFirst = sAdapter.displaysManagerInfo;

                ArrayList swapArray = null;
                // The first entry is built from the first controller adapter's DM_INFO, not the
                // selected one's. The swap exchanges the two ArrayList references rather than
                // moving elements. Example: first [0] and second [1, 2] become first [1, 2] and
                // second [0].
                dmInfo = new DM_INFO(dmmInfoCurrentSelection.firstControllerDEMAdapterIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                swapArray = dmInfo.mappinginfo.firstController;
                dmInfo.mappinginfo.firstController = dmInfo.mappinginfo.secondController;
                dmInfo.mappinginfo.secondController = swapArray;
                entries.Add(dmInfo);
                dmInfo = null;
                // When both controllers report the same adapter index, only one entry is built, so
                // that adapter is not swapped a second time in the same request.
                if (dmmInfoCurrentSelection.firstControllerDEMAdapterIndex != dmmInfoCurrentSelection.secondControllerDEMAdapterIndex)
                {
                    // A null cast at the second index throws at displaysManagerInfo, and the catch
                    // logs it before any request is sent.
                    sAdapter = sAdapters[dmmInfoCurrentSelection.secondControllerDEMAdapterIndex] as SGraphicsAdapter;
                    currentDMInfo = dmInfos[dmmInfoCurrentSelection.secondControllerDEMAdapterIndex];
                    DisplaysManagerInfo dmmInfoControllerSecond = sAdapter.displaysManagerInfo;
                    dmInfo = new DM_INFO(dmmInfoCurrentSelection.secondControllerDEMAdapterIndex, currentDMInfo.isActive, currentDMInfo.isPrimary, currentDMInfo.modeinfo, currentDMInfo.mappinginfo, false);
                    swapArray = dmInfo.mappinginfo.firstController;
                    dmInfo.mappinginfo.firstController = dmInfo.mappinginfo.secondController;
                    dmInfo.mappinginfo.secondController = swapArray;
                    entries.Add(dmInfo);
                    dmInfo = null;
                }
                // Sent with one or two entries depending on the check above. The flag is set only
                // after this call returns.
                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                exceptionRaised = true;
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        /// <summary>
        /// Like SwapDevicesMapping, it swaps each controller adapter's firstController and
        /// secondController lists. It also exchanges their mode settings: each entry's modeinfo
        /// receives CloneInfo of the other controller's modeinfo as read from dmInfos. Unlike
        /// SwapDevicesMapping it has no equal-index check, so a pair sharing one adapter index
        /// still yields two entries for that index in the request.
        /// </summary>
        internal static bool SwapDevicesMappingAndSettings(SAdapter[] sAdapters, DM_INFO[] dmInfos, IGraphicsCaste iGraphicsCaste, int currentSelectiveIndex)
        {
            bool exceptionRaised = false;
            try
            {
                ArrayList entries = new ArrayList();
                DM_INFO dmInfo = null;
                SGraphicsAdapter sAdapter = sAdapters[currentSelectiveIndex] as SGraphicsAdapter;
                DM_INFO currentDMInfo = dmInfos[currentSelectiveIndex];
                DisplaysManagerInfo dmmInfoCurrentSelection = sAdapter.displaysManagerInfo;

                sAdapter = sAdapters[dmmInfoCurrentSelection.firstControllerDEMAdapterIndex] as SGraphicsAdapter;
                // Both DM_INFO objects are read from dmInfos before either entry is built, so each
                // side's original modeinfo is available for the exchange below.
                DM_INFO firstDMInfo = dmInfos[dmmInfoCurrentSelection.firstControllerDEMAdapterIndex];
                DisplaysManagerInfo dmmInfoControllerFirst = sAdapter.displaysManagerInfo;

                sAdapter = sAdapters[dmmInfoCurrentSelection.secondControllerDEMAdapterIndex] as SGraphicsAdapter;
                DM_INFO secondDMInfo = dmInfos[dmmInfoCurrentSelection.secondControllerDEMAdapterIndex];
                DisplaysManagerInfo dmmInfoControllerSecond = sAdapter.displaysManagerInfo;

                ArrayList swapArray = null;
                dmInfo = new DM_INFO(dmmInfoCurrentSelection.firstControllerDEMAdapterIndex, firstDMInfo.isActive, firstDMInfo.isPrimary, firstDMInfo.modeinfo, firstDMInfo.mappinginfo, false);
                swapArray = dmInfo.mappinginfo.firstController;
                dmInfo.mappinginfo.firstController = dmInfo.mappinginfo.secondController;
                dmInfo.mappinginfo.secondController = swapArray;
                // The first entry takes its mode from the second controller's DM_INFO, with false
                // as the second CloneInfo argument. The second entry below does the same with the
                // first controller's DM_INFO.
                dmInfo.modeinfo.CloneInfo(secondDMInfo.modeinfo, false);
                entries.Add(dmInfo);
                dmInfo = null;
                // Built unconditionally, whether or not the two controller indexes are equal.
                dmInfo = new DM_INFO(dmmInfoCurrentSelection.secondControllerDEMAdapterIndex, secondDMInfo.isActive, secondDMInfo.isPrimary, secondDMInfo.modeinfo, secondDMInfo.mappinginfo, false);
                swapArray = dmInfo.mappinginfo.firstController;
                dmInfo.mappinginfo.firstController = dmInfo.mappinginfo.secondController;
                dmInfo.mappinginfo.secondController = swapArray;
                dmInfo.modeinfo.CloneInfo(firstDMInfo.modeinfo, false);
                entries.Add(dmInfo);
                dmInfo = null;

                // Both entries, each with a swapped mapping and exchanged mode, go out in one
                // call. A throw here or earlier is logged and the method returns false.
                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(entries);

                exceptionRaised = true;
            }
            catch (Exception exception)
            {
                Services.Exception(exception);
            }
            return exceptionRaised;
        }

        #endregion
    }
}
