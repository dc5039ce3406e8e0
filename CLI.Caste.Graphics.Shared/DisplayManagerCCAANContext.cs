/*
 * Handles display choices (preferred display, disabling, replacing, extending, cloning and
 * swapping desktops) by reading the Graphics caste's possible-mapping tables and editing adapters'
 * requested state; many other calls go straight to an inner DisplayManagerCCAA2Context. The
 * constructor builds the inner context and a nested runtime connector, and hands the connector
 * back through its out parameter. Queries on the caste need the connector's Update to have stored
 * an SGraphicsCaste first. Every change here follows one sequence: fill the adapter's Requested
 * values, Put the adapter through its IAdapter, then AutoApply. Reset on the connector clears the
 * caste state and the value-changed subscribers together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;



namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    public sealed partial class DisplayManagerCCAANContext : IDisplayManagerCCAAContext
    {

        /// <summary>
        /// Backing store for OnGraphicsCasteValueChanges; SendGraphicsCasteValueChanged raises it
        /// and the nested connector's Reset sets it to null, which drops every subscriber at once.
        /// </summary>
        private event EventHandler OnGraphicsCasteValueChanged_;

        /// <summary>
        /// Connector handed to the caller by the constructor; its SCaste is the source of the
        /// AllPossibleMapping tables read by the queries below.
        /// </summary>
        private RuntimeConnectorCCAAN RuntimeConnectorCCAAN_;

        /// <summary>
        /// Inner context that receives the calls this class passes through unchanged, and the
        /// fallback for Replace when no ReplaceOne tables exist.
        /// </summary>
        private DisplayManagerCCAA2Context DisplayManagerCCAA2Context_;

        /// <summary>
        /// The inner context's own connector, obtained from its constructor; the nested connector
        /// forwards Update and Reset to it so both contexts hold the same caste and adapters.
        /// </summary>
        private IRuntimeConnector IRuntimeConnectorCCAA2;

        public DisplayManagerCCAANContext(out IRuntimeConnector iRuntimeConnectorCCAAN)
        {
            // The inner context is built first so IRuntimeConnectorCCAA2 is already set before the
            // nested connector exists and can forward to it.
            this.DisplayManagerCCAA2Context_ = new DisplayManagerCCAA2Context(out this.IRuntimeConnectorCCAA2);
            this.RuntimeConnectorCCAAN_      = new RuntimeConnectorCCAAN(this);
            iRuntimeConnectorCCAAN           = this.RuntimeConnectorCCAAN_;
        }

        /// <summary>
        /// Makes the display preferred by moving its ID to position 0 of its adapter's current
        /// mapping, swapping it with the ID that was there. Example: current [A,B,C], C made
        /// preferred: C is found at index 2, and the swap gives [C,B,A]. Nothing happens when the
        /// display cannot be preferred or already is.
        /// </summary>
        public void SetPrefered(DisplayInfo display)
        {
            if (this.CanBePrefered(display))
            {
                if (this.IsPrefered(display) == false)
                {
                    SGraphicsAdapter adapter = this.GetAdapterForEnabledDisplay(display);
                    if (adapter != null)
                    {
                        MapInfo map          = adapter.DisplaysManagerInfo.Mapping.Control.Current;
                        // A copy is edited, so the adapter's Current mapping stays untouched until
                        // the request is applied.
                        List<DisplayIDInfo> displayIDList = new List<DisplayIDInfo>(map.DisplayIDList);
                        int displayIndex = -1; 
                        for (int i = 0; i < displayIDList.Count; i++)
                        {
                            if (displayIDList[i].Equals(display.DisplayID))
                            {
                                displayIndex = i;
                                break;
                            }
                        }
                        if (displayIndex != -1)
                        {
                            // Index 0 means the display already leads the list, so no request is
                            // sent.
                            if (displayIndex != 0)
                            {
                                displayIDList[displayIndex] = displayIDList[0];
                                displayIDList[0]            = display.DisplayID;

                                // The Requested list is emptied and refilled with the reordered
                                // copy before the adapter is put and the change applied.
                                adapter.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Clear();
                                adapter.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Clear();
                                adapter.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.AddRange(displayIDList);
                                adapter.IAdapter.Put(adapter);
                                this.AutoApply();
                            }
                        }
                        else
                        {
                            LogMessages.LogError("SetPrefered no display");
                        }
                    }
                    else
                    {
                        LogMessages.LogError("SetPrefered - no adapter");
                    }
                }
            }
        }

        /// <summary>
        /// A display counts as preferred when its ID sits at position 0 of its adapter's current
        /// mapping. The result is false when the display cannot be preferred, and also when that
        /// mapping is empty, which is logged.
        /// </summary>
        public bool IsPrefered(DisplayInfo display)
        {
            bool isPrefered = false;
            if (this.CanBePrefered(display))
            {
                SGraphicsAdapter adapter = this.GetAdapterForEnabledDisplay(display);
                MapInfo map          = adapter.DisplaysManagerInfo.Mapping.Control.Current;
                if (map.DisplayIDList.Count > 0)
                {
                    isPrefered = 
                        adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList[0].Equals(display.DisplayID);
                }
                else
                {
                    LogMessages.LogError("IsPrefered no displays");
                }

            }
            return isPrefered;
        }

        /// <summary>
        /// A display group's or a clone's desktop allows a preferred display. Disabled displays, and
        /// displays with adapter index -1, never qualify.
        /// </summary>
        public bool CanBePrefered(DisplayInfo display)
        {
            bool canBePreferer = false;
            if (display.DisplayStatus && display.AdapterIndex != -1)
            {
                SGraphicsAdapter adapter = this.GetAdapterForEnabledDisplay(display);

                if (adapter != null)
                {
                    // Only the adapter found for the enabled display is checked; when none is
                    // found the error is logged and false is returned.
                    canBePreferer = this.IsSLSDesktop(adapter) || this.GetManner(adapter) == Mannerism.Clone;
                }
                else
                {
                    LogMessages.LogError("CanBePrefered no adapter");
                }
            }
            return canBePreferer;
        }

        public bool IsSLSDesktop(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.IsSLSDesktop(adapter);
        }

        public void Rotate(SGraphicsAdapter sGraphicsAdapter, Angle angle)
        {
            this.DisplayManagerCCAA2Context_.Rotate(sGraphicsAdapter, angle);
        }

        /// <summary>
        /// Requests the adapter's surface inactive, puts it and applies at once; the adapter's
        /// mapping request is not touched.
        /// </summary>
        public void DisableSurface(SGraphicsAdapter sGraphicsAdapter)
        {
            sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested = false;
            sGraphicsAdapter.IAdapter.Put(sGraphicsAdapter);
            this.AutoApply();
        }

        /// <summary>
        /// The Graphics caste's mapping names the display of each controller (two slots, both read), as the wrapped
        /// context edits it: there the display's desktop goes off with its adapter. The change is applied.
        /// </summary>
        public void DisableDisplay(DisplayInfo displayInfo)
        {
            this.DisplayManagerCCAA2Context_.DisableDisplay(displayInfo);
            this.AutoApply();
        }

        /// <summary>
        /// Clone adapters never qualify. Otherwise the MinusOne tables for the adapter's BDF are
        /// searched, and the first possible map that lacks the display returns true. Example: maps
        /// [A,B] then [B]; for display A the first map holds A, the second lacks it, so the result
        /// is true. The flag starts true, so no matching BDF entry also gives true; false comes
        /// only when every map scanned holds the display.
        /// </summary>
        public bool IsDisplayCandidateForDisable(DisplayInfo displayInfo)
        {
            bool isDisplayCandidate     = true;
            SGraphicsAdapter adapter    = this.GetAdapter(displayInfo);
            if (this.GetManner(adapter) == Mannerism.Clone)
            {
                return false;
            }
            SGraphicsCaste graphicsCaste = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
            foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataMinusOne.Current)
            {
                if (combinations.BDFInfo.Equals(adapter.BDF))
                {
                    foreach (PossibleMappingInfo mapping in combinations.PossibleMappingList)
                    {
                        foreach (PossibleMapInfo map in mapping.PossibleMapList)
                        {
                            // Reset for each map, so a display found in an earlier map does not
                            // decide the later ones.
                            isDisplayCandidate = true;
                            foreach (DisplayIDInfo displayID in map.DisplayIDList)
                            {
                                if (displayID.Equals(displayInfo.DisplayID))
                                {
                                    isDisplayCandidate = false;
                                    break;
                                }
                            }
                            if (isDisplayCandidate)
                            {
                                return isDisplayCandidate;
                            }
                        }

                    }
                }
            }
            return isDisplayCandidate;
        }

        public bool IsAdapterPrimary(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.IsAdapterPrimary(adapter);
        }

        public bool CanBePrimary(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.CanBePrimary(adapter);
        }

        public void SetPrimary(SGraphicsAdapter sGraphicsAdapter)
        {
            this.DisplayManagerCCAA2Context_.SetPrimary(sGraphicsAdapter);
        }

        /// <summary>
        /// The display's controller slot is emptied in the desktop's two-slot mapping by the wrapped context.
        /// </summary>
        public void Unclone(DisplayInfo displayInfo, SGraphicsAdapter sGraphicsAdapter)
        {
            this.DisplayManagerCCAA2Context_.Unclone(displayInfo, sGraphicsAdapter);
        }

        /// <summary>
        /// The display takes the free controller slot of the desktop's two-slot mapping (the wrapped context).
        /// </summary>
        public void AvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToClone)
        {
            this.DisplayManagerCCAA2Context_.AvailableAdapterClone(adapterToClone, displayInfoToClone);
        }

        /// <summary>
        /// The display takes the controller slot of displayInfoToDisable in the desktop's two-slot mapping, whose desktop
        /// goes where it showed one of its own (the wrapped context), as one change.
        /// </summary>
        public void NoAvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToDisable, DisplayInfo displayInfoToClone)
        {
            this.DisplayManagerCCAA2Context_.NoAvailableAdapterClone(adapterToClone, displayInfoToDisable, displayInfoToClone);
        }

        /// <summary>
        /// True when some AddOne possible map for the adapter's BDF holds at least two displays and
        /// one of them is this display, meaning the display can share a controller with another.
        /// Maps with a single display are ignored.
        /// </summary>
        public bool IsAdapterForCloneAvailable(DisplayInfo displayInfo)
        {
            List<DisplayIDInfo> validDisplays = new List<DisplayIDInfo>();
            SGraphicsAdapter adapter          = this.GetAdapter(displayInfo);
            SGraphicsCaste graphicsCaste      = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
            foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataAddOne.Current)
            {
                if (combinations.BDFInfo.Equals(adapter.BDF))
                {

                    foreach (PossibleMappingInfo mapping in combinations.PossibleMappingList)
                    {
                        foreach (PossibleMapInfo map in mapping.PossibleMapList)
                        {
                            // Single-display maps cannot form a clone, so only maps with two or
                            // more IDs are looked at.
                            if (map.DisplayIDList.Count > 1)
                            {
                                foreach (DisplayIDInfo displayID in map.DisplayIDList)
                                {
                                    if (displayID.Equals(displayInfo.DisplayID))
                                    {
                                        validDisplays.Add(displayID);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return validDisplays.Count > 0;
        }

        /// <summary>
        /// Finds MinusOneAddOne maps with two or more IDs that include the display. For each ID in
        /// such a map, every active adapter of the GPU adds the first ID of its current mapping
        /// that differs from that ID, unless already collected. Example: map [A,B], active adapters
        /// showing [A] and [C]: avoiding A adds C; avoiding B adds A, and C is already there, so
        /// the result is [C,A]. The IDs are then turned into DisplayInfo objects.
        /// </summary>
        public List<DisplayInfo> GetCloneDisplayCandidates(DisplayInfo displayInfo)
        {
            List<DisplayIDInfo> displayIDsList = new List<DisplayIDInfo>();
            SGraphicsAdapter adapter                       = this.GetAdapter(displayInfo);
            SGraphicsCaste graphicsCaste                   = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
            List<SGraphicsAdapter> adaptersForGPUs         = this.GetAdaptersForGPU(adapter, null);

            foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataMinusOneAddOne.Current)
            {
                if (combinations.BDFInfo.Equals(adapter.BDF))
                {

                    foreach (PossibleMappingInfo mapping in combinations.PossibleMappingList)
                    {
                        foreach (PossibleMapInfo map in mapping.PossibleMapList)
                        {
                            bool found = false;
                            if (map.DisplayIDList.Count > 1)
                            {
                                foreach (DisplayIDInfo displayID in map.DisplayIDList)
                                {
                                    if (displayID.Equals(displayInfo.DisplayID))
                                    {
                                        found = true;
                                        break;
                                    }
                                }
                                if (found)
                                {
                                    foreach (DisplayIDInfo displayToAvoid in map.DisplayIDList)
                                    {
                                        // Trying to find all the displays that can be used in clone making sure displayToAvoid is not part of this.
                                        foreach (SGraphicsAdapter adapterGPU in adaptersForGPUs)
                                        {
                                            if (adapterGPU.Active)
                                            {
                                                List<DisplayIDInfo> actualMapping = adapterGPU.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList;

                                                foreach (DisplayIDInfo displayOnAdapter in actualMapping)
                                                {
                                                    if (!displayToAvoid.Equals(displayOnAdapter))
                                                    {
                                                        // An ID already collected ends the scan of this
                                                        // adapter, so none of its later displays are tried
                                                        // for this avoided ID.
                                                        if (displayIDsList.Contains(displayOnAdapter))
                                                        {
                                                            break;
                                                        }
                                                        displayIDsList.Add(displayOnAdapter);
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            {
                // IDs are matched against the full display list so that callers get the scanned
                // DisplayInfo objects.
                List<DisplayInfo> displayInfoCandidates = new List<DisplayInfo>();
                {
                    ReadOnlyCollection<DisplayInfo> displays = this.GetAllDisplays();
                    foreach (DisplayInfo display in displays)
                    {
                        foreach (DisplayIDInfo displayID in displayIDsList)
                        {
                            if (display.DisplayID.Equals(displayID))
                            {
                                // A display whose adapter is in Extend manner and is primary stops
                                // the ID loop for that display, so it is never added as a
                                // candidate.
                                if (this.GetManner(this.GetAdapter(display)).Equals(Mannerism.Extend) && this.IsAdapterPrimary(this.GetAdapter(display)))
                                {
                                    break;
                                }
                                displayInfoCandidates.Add(display);
                            }
                        }
                    }
                }
                return displayInfoCandidates;
            }
        }

        /// <summary>
        /// The selector keeps only active adapters; which adapters belong to the same GPU is
        /// decided by the inner context.
        /// </summary>
        public List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo)
        {
            SGraphicsAdapter adapter               = this.GetAdapter(displayInfo);
            List<SGraphicsAdapter> adaptersForGPUs = this.GetAdaptersForGPU(adapter, candidate => candidate.Active == true);
            return adaptersForGPUs;
        }

        /// <summary>
        /// Whether the Graphics caste publishes the driver's mappings one display change away (ReplaceOne). A caste that
        /// keeps only the displays each controller can drive (the adapters' possible mappings) has the CCAA2 context
        /// replace through them, on both desktops of the GPU.
        /// </summary>
        private bool HasReplaceOneMappings
        {
            // Uses a direct cast rather than as, so a caste that is not an SGraphicsCaste throws
            // here instead of yielding null.
            get { return 0 < ((SGraphicsCaste)this.RuntimeConnectorCCAAN_.SCaste).AllPossibleMapping.PossibleMappingDataReplaceOne.Current.Count; }
        }

        /// <summary>
        /// The adapter is looked up through displayReplaceWith, the display being removed. display
        /// takes its place (its controller) in the list. Example: [A,B] with A replaced by C gives [C,B].
        /// </summary>
        public void Replace(DisplayInfo display, DisplayInfo displayReplaceWith)
        {
            // Without ReplaceOne tables the whole replace is left to the inner context.
            if (!this.HasReplaceOneMappings)
            {
                this.DisplayManagerCCAA2Context_.Replace(display, displayReplaceWith);
                return;
            }
            SGraphicsAdapter adapter = this.GetAdapterForEnabledDisplay(displayReplaceWith);
            if (adapter != null)
            {
                MapInfo map              = adapter.DisplaysManagerInfo.Mapping.Control.Current;
                List<DisplayIDInfo> displayIDList    = new List<DisplayIDInfo>(map.DisplayIDList);
                // IndexOf finds the first position of the removed display's ID; only that slot is
                // overwritten, so the order of the other displays is kept.
                displayIDList[displayIDList.IndexOf(displayReplaceWith.DisplayID)] = display.DisplayID;

                // The Requested list is replaced as a whole with the edited copy before the put
                // and apply.
                adapter.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.Clear();
                adapter.DisplaysManagerInfo.Mapping.Control.Requested.DisplayIDList.AddRange(displayIDList);
                adapter.IAdapter.Put(adapter);
                this.AutoApply();
            }
            else
            {
                LogMessages.LogError("Replace - no adapter");
            }
        }

        /// <summary>
        /// Collects the enabled displays of the GPU's active, non-SLS adapters, keyed by display
        /// index. Then each ReplaceOne mapping for that GPU that holds the display adds every
        /// collected display whose index it does not use. Example: enabled indices 1, 2 and 3, a
        /// mapping using 1 and 2, display 1 asked: display 3 is a candidate. A display can be added
        /// once per qualifying mapping, so duplicates are possible.
        /// </summary>
        public List<DisplayInfo> GetReplaceCandidates(DisplayInfo displayInfo)
        {
            if (!this.HasReplaceOneMappings)
            {
                return this.DisplayManagerCCAA2Context_.GetReplaceCandidates(displayInfo);
            }
            List<DisplayInfo> displayCandidates = new List<DisplayInfo>();
            List<SGraphicsAdapter> adaptersForGPUs     = this.GetAdaptersForGPU(displayInfo, adapter => adapter.Active && !this.IsSLSDesktop(adapter));
            if (adaptersForGPUs.Count > 0)
            {
                Dictionary <int, DisplayInfo> disabledDisplays = new Dictionary<int, DisplayInfo>();
                // The first selected adapter's BDF picks the ReplaceOne entries to search.
                BDF bDF = adaptersForGPUs[0].BDF;
                foreach (SGraphicsAdapter adapter in adaptersForGPUs)
                {
                    ReadOnlyCollection<DisplayInfo> enabledDisplaysOnAdapter = this.GetEnabledDisplays(adapter.Index);
                    foreach(var display in enabledDisplaysOnAdapter)
                    {
                        // Keyed by DisplayIndex only, so two enabled displays with the same index
                        // leave just the last one seen.
                        disabledDisplays[display.DisplayID.DisplayIndex] = display;
                    }

                }
                SGraphicsCaste graphicsCaste = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
                foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataReplaceOne.Current)
                {
                    if (bDF.Equals(combinations.BDFInfo))
                    {
                        foreach (PossibleMappingInfo mapping in combinations.PossibleMappingList)
                        {
                            bool found = false;
                            // Used as a set of every display index used by any map of this
                            // mapping.
                            Dictionary<int, int> combinationDisplays = new Dictionary<int, int>();
                            foreach (var map in mapping.PossibleMapList)
                            {
                                foreach (var displayID in map.DisplayIDList)
                                {
                                    combinationDisplays[displayID.DisplayIndex] = displayID.DisplayIndex;
                                    // The display is matched by full ID equality here, while the
                                    // exclusion below compares only DisplayIndex.
                                    if (displayInfo.DisplayID.Equals(displayID))
                                    {
                                        found = true;
                                    }
                                }
                            }
                            if (found)
                            {
                                foreach (int displayIndex in disabledDisplays.Keys)
                                {
                                    if (!combinationDisplays.ContainsKey(displayIndex))
                                    {
                                        displayCandidates.Add(disabledDisplays[displayIndex]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return displayCandidates;
        }

        /// <summary>
        /// Acts only when exactly one swap candidate exists; zero or several candidates are logged
        /// under the same message and nothing is swapped.
        /// </summary>
        public void SwapTwoDesktopsWithSettings(SGraphicsAdapter sAdapter)
        {
            List<SGraphicsAdapter> adaptersForSwapCandidate = this.GetSwapCandidates(sAdapter);

            SGraphicsAdapter adapter1 = sAdapter;
            if (adaptersForSwapCandidate.Count != 1)
            {
                LogMessages.LogError("Too many swap candidates");
                return;
            }
            SGraphicsAdapter adapter2 = adaptersForSwapCandidate[0];
            this.SwapTwoDesktopsWithSettings(adapter1, adapter2);
        }

        /// <summary>
        /// Both desktops' two-slot mappings name the displays of both controllers: the wrapped context exchanges the
        /// controllers' displays and the two desktops' modes, as one change.
        /// </summary>
        public void SwapTwoDesktopsWithSettings(SGraphicsAdapter adapter1, SGraphicsAdapter adapter2)
        {
            this.DisplayManagerCCAA2Context_.SwapTwoDesktopsWithSettings(adapter1, adapter2);
        }

        public void SwapTwoDesktopsOrderOnly(SGraphicsAdapter sAdapter)
        {
            throw new Exception("SwapTwoDesktopsOrderOnly Not Implemented!");
        }

        /// <summary>
        /// True for one or more candidates, while the one-argument SwapTwoDesktopsWithSettings acts
        /// only when there is exactly one.
        /// </summary>
        public bool SwapSupported(SGraphicsAdapter adapter)
        {
            List<SGraphicsAdapter> swapCandidates = this.GetSwapCandidates(adapter);
            return swapCandidates.Count > 0;
        }

        public List<SGraphicsAdapter> GetSwapCandidates(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.GetSwapCandidates(adapter);
        }

        public void DetectDisplays()
        {
            this.DisplayManagerCCAA2Context_.DetectDisplays();
        }

        public ReadOnlyCollection<SGraphicsAdapter> GetActiveAdapters()
        {
            return this.DisplayManagerCCAA2Context_.GetActiveAdapters();
        }

        public ReadOnlyCollection<SGraphicsAdapter> GetPresentAdapters()
        {
            return this.DisplayManagerCCAA2Context_.GetPresentAdapters();
        }

        public SGraphicsAdapter GetAdapter(DisplayInfo displayInfo)
        {
            return this.DisplayManagerCCAA2Context_.GetAdapter(displayInfo);
        }

        public List<SGraphicsAdapter> GetAdaptersForGPU(SGraphicsAdapter adapter, AdapterSelector adapterSelector)
        {
            return this.DisplayManagerCCAA2Context_.GetAdaptersForGPU(adapter, adapterSelector);
        }

        public List<SGraphicsAdapter> GetAdaptersForGPU(DisplayInfo display, AdapterSelector adapterSelector)
        {
            return this.DisplayManagerCCAA2Context_.GetAdaptersForGPU(display, adapterSelector);
        }

        public SGraphicsAdapter GetAdapterForEnabledDisplay(DisplayInfo displayInfo)
        {
            return this.DisplayManagerCCAA2Context_.GetAdapterForEnabledDisplay(displayInfo);
        }

        public DisplayInfo GetActiveDisplay(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.GetActiveDisplay(adapter);
        }

        /// <summary>
        /// Read directly from the adapter's own display data rather than through the inner context.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetAdapterDisplays(SGraphicsAdapter sAdapter)
        {
            return sAdapter.DisplaysManagerInfo.GetAvailableDisplays();
        }

        public ReadOnlyCollection<DisplayInfo> GetAllDisplays()
        {
            return this.DisplayManagerCCAA2Context_.GetAllDisplays();
        }
        
        public ReadOnlyCollection<DisplayInfo> GetEnabledDisplays()
        {
            return this.DisplayManagerCCAA2Context_.GetEnabledDisplays();
        }
        
        public ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex)
        {
            return this.DisplayManagerCCAA2Context_.GetEnabledDisplays(adapterIndex);
        }

        public void AutoApply()
        {
            this.DisplayManagerCCAA2Context_.AutoApply();
        }

        public void AutoApplyNoRevert()
        {
            this.DisplayManagerCCAA2Context_.AutoApplyNoRevert();
        }

        public Mannerism GetManner(SGraphicsAdapter adapter)
        {
            return this.DisplayManagerCCAA2Context_.GetManner(adapter);
        }

        public List<int> GetCousinsList(int adapterIndex)
        {
            return this.DisplayManagerCCAA2Context_.GetCousinsList(adapterIndex);
        }

        /// <summary>
        /// Lists the displays that would have to be turned off for the display to be extended. If
        /// the display already fits an AddOne mapping for its GPU, nothing has to go and the list
        /// is empty. Otherwise, for each display in the GPU's current mapping, a trial mapping puts
        /// the new display in its place and splits that adapter's displays into single-display
        /// maps. Each trial that matches a MinusOneAddOne mapping makes the replaced display a
        /// candidate.
        /// </summary>
        public List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo)
        {
            List<DisplayIDInfo> displayCandidates = new List<DisplayIDInfo>();
            SGraphicsCaste graphicsCaste          = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
            SGraphicsAdapter adapter              = this.GetAdapter(displayInfo);
            List<DisplayInfo> displays            = new List<DisplayInfo>();
            foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataAddOne.Current)
            {
                if (adapter.BDF.Equals(combinations.BDFInfo))
                {
                    
                    foreach (PossibleMappingInfo mapping in combinations.PossibleMappingList)
                    {
                        if (this.IsDisplayInTheMapping(displayInfo.DisplayID, mapping))
                        {
                            // The display can be added without disabling anything, so the empty
                            // list is returned.
                            return displays;
                        }
                    }
                }
            }
            // One map per active adapter on the same bus, each holding that adapter's current
            // display IDs.
            PossibleMappingInfo mappingAfterAddOne = this.GetMappingInfoForGPU(adapter.BDF);

            PossibleMappingInfo mappingAfterAddOneAndMinusOne = default(PossibleMappingInfo);
            for (int i = 0; i < mappingAfterAddOne.PossibleMapList.Count; i++)
            {
                for (int j = 0; j < mappingAfterAddOne.PossibleMapList[i].DisplayIDList.Count; j++)
                {

                    // With the new display
                    PossibleMapInfo map = mappingAfterAddOne.PossibleMapList[i];
                    // The trial is loaded again from the current mapping on each pass, before map
                    // i is removed and rebuilt. Example: current [[A,B],[C]], i=0, j=0: removing
                    // map 0 leaves [[C]], then [N] and [B] are added, giving [[C],[N],[B]], and a
                    // match makes A a candidate.
                    mappingAfterAddOneAndMinusOne.CloneInfo(mappingAfterAddOne);
                    mappingAfterAddOneAndMinusOne.PossibleMapList.RemoveAt(i);
                    for (int mapINdex = 0; mapINdex < map.DisplayIDList.Count; mapINdex++)
                    {
                        // The displays that needs to be enabled
                        if (mapINdex != j)
                        {
                            PossibleMapInfo newMap = default(PossibleMapInfo);
                            newMap.DisplayIDList   = new List<DisplayIDInfo>();
                            newMap.DisplayIDList.Add(map.DisplayIDList[mapINdex]);
                            mappingAfterAddOneAndMinusOne.PossibleMapList.Add(newMap);
                        }
                        else 
                        {
                            PossibleMapInfo newMap = default(PossibleMapInfo);
                            newMap.DisplayIDList   = new List<DisplayIDInfo>();
                            newMap.DisplayIDList.Add(displayInfo.DisplayID);
                            mappingAfterAddOneAndMinusOne.PossibleMapList.Add(newMap);
                        }
                    }
                    // Every MinusOneAddOne entry is searched, with no BDF filter, and the
                    // comparison ignores the order of maps and of IDs.
                    foreach (PossibleMappingInfoComb combinations in graphicsCaste.AllPossibleMapping.PossibleMappingDataMinusOneAddOne.Current)
                    {
                        if (this.IsMappingInTheMappingList(mappingAfterAddOneAndMinusOne, combinations.PossibleMappingList))
                        {
                            // One matching entry is enough; the break adds each display slot at
                            // most once.
                            displayCandidates.Add(map.DisplayIDList[j]);
                            break;
                        }
                    }
                }
            }
            List<DisplayInfo> displayInfoCandidates = new List<DisplayInfo>();
            // Identifying right object before using them.
            {
                ReadOnlyCollection<DisplayInfo> displayList = this.GetAllDisplays();
                foreach (DisplayIDInfo displayIDInfoCandidate in displayCandidates)
                {
                    foreach (DisplayInfo displayInfoFromScan in displayList)
                    {
                        // Matched by BDF and DisplayIndex rather than whole ID equality, and only
                        // the first scanned display that matches is taken.
                        if (displayIDInfoCandidate.BDFInfo.Equals(displayInfoFromScan.DisplayID.BDFInfo) && displayIDInfoCandidate.DisplayIndex == displayInfoFromScan.DisplayID.DisplayIndex)
                        {
                            displayInfoCandidates.Add(displayInfoFromScan);
                            break;
                        }
                    }
                }
            }
            return displayInfoCandidates;
        }

        /// <summary>
        /// Takes the first inactive present adapter on the display's bus and requests it active,
        /// showing only this display. The manner is MosaicOne when no adapter on that bus is
        /// active, and Extend otherwise. Example: adapters 0 (active) and 1 (inactive) on the bus:
        /// adapter 1 gets the display in Extend. With no inactive adapter nothing is requested.
        /// Exceptions are logged and not rethrown.
        /// </summary>
        public void Extend(DisplayInfo displayInfo)
        {
            try
            {
                SGraphicsCaste graphicsCaste               = this.RuntimeConnectorCCAAN_.SCaste as SGraphicsCaste;
                SGraphicsAdapter sAdapter                  = this.GetAdapter(displayInfo);
                ReadOnlyCollection<SGraphicsAdapter> sAdapters = this.GetPresentAdapters();
                SGraphicsAdapter availableSAdapter             = null;
                bool isPrimary                             = true;
                bool availableSAdapterFound                = false;
                foreach (SGraphicsAdapter adapter in sAdapters)
                {
                    // Adapters are grouped by bus number only, not by the full BDF.
                    if (adapter.BDF.BusNo == sAdapter.BDF.BusNo)
                    {
                        if (adapter.Active == false)
                        {
                            if (availableSAdapterFound == false)
                            {
                                availableSAdapter       = adapter;
                                availableSAdapterFound  = true;
                            }
                        }
                        else
                        {
                            isPrimary = false;
                        }
                    }
                }
                if (availableSAdapter != null)
                {
                    MapInfo mapInfo     = new MapInfo();
                    mapInfo.Manner      = isPrimary ? Mannerism.MosaicOne : Mannerism.Extend;
                    mapInfo.DisplayIDList.Add(displayInfo.DisplayID);
                    availableSAdapter.DisplaysManagerInfo.Active.Control.Requested    = true;
                    availableSAdapter.DisplaysManagerInfo.Mapping.Control.Requested   = mapInfo;
                    availableSAdapter.IAdapter.Put(availableSAdapter);
                    this.AutoApply();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }

        }
        /// <summary>
        /// Removes the old display, matched by DisplayIndex only, from a copy of its adapter's
        /// current mapping. If that empties the copy, the old adapter's desktop is given to the new
        /// display in Extend manner. Otherwise the first inactive present adapter on the new
        /// display's bus is enabled with just the new display. Example: old mapping [A] becomes [N]
        /// on the same adapter; old mapping [A,B] leaves the old adapter's mapping as it is and
        /// uses a free adapter.
        /// </summary>
        public void Extend(DisplayInfo newDisplay, DisplayInfo oldDisplay)
        {
            SGraphicsAdapter newSadapter = this.GetAdapter(newDisplay);
            SGraphicsAdapter oldSadapter = this.GetAdapter(oldDisplay);
            bool applyRequired = false;
            if (newSadapter != null && oldSadapter != null)
            {
                MapInfo mapInfo = new MapInfo(oldSadapter.DisplaysManagerInfo.Mapping.Control.Current);
                for(int i = 0; i < mapInfo.DisplayIDList.Count; i++)
                {
                    if (mapInfo.DisplayIDList[i].DisplayIndex == oldDisplay.DisplayID.DisplayIndex)
                    {
                        mapInfo.DisplayIDList.RemoveAt(i);
                        break;
                    }
                }

                // An empty copy means the old display was the adapter's only one, so that adapter
                // can be reused without enabling another.
                if (mapInfo.DisplayIDList.Count == 0)
                {
                    mapInfo.DisplayIDList.Add(newDisplay.DisplayID);
                    mapInfo.Manner = Mannerism.Extend;
                    oldSadapter.DisplaysManagerInfo.Mapping.Control.Requested   = mapInfo;
                    oldSadapter.IAdapter.Put(oldSadapter);
                    applyRequired = true;
                }
                else
                {
                    // find the adapter to attach the disp to
                    ReadOnlyCollection<SGraphicsAdapter> sAdapters = this.GetPresentAdapters();
                    foreach (SGraphicsAdapter adapter in sAdapters)
                    {
                        if (adapter.BDF.BusNo == newSadapter.BDF.BusNo &&
                            adapter.Active == false)
                        {
                            MapInfo mapInfo2 = default(MapInfo);
                            mapInfo2.Manner = Mannerism.Extend;
                            mapInfo2.DisplayIDList.Add(newDisplay.DisplayID);
                            adapter.DisplaysManagerInfo.Active.Control.Requested    = true;
                            adapter.DisplaysManagerInfo.Mapping.Control.Requested   = mapInfo2;
                            adapter.IAdapter.Put(adapter);
                            applyRequired = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                LogMessages.LogError("Cannot find attached adatpers for displays.");
            }
            // AutoApply runs only after a request was put; otherwise the failure is logged, even
            // after the missing-adapter message above.
            if (applyRequired)
            {
                this.AutoApply();
                return;
            }
            LogMessages.LogError("Could not extend -- no available adapters.");
        }

        /// <summary>
        /// Passed to the caste's IGraphicsCaste interface; the connector must hold a caste whose
        /// ICaste implements it.
        /// </summary>
        public bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequstedValue)
        {
            return (this.RuntimeConnectorCCAAN_.SCaste.ICaste as IGraphicsCaste).RequestRecalculateDisplayArrangement(dmModeInfoIn, out dmModeInfoOut, changeRequstedValue);
        }

        /// <summary>
        /// Subscriptions go to the event on the IDBForm type itself, not to this instance, so they
        /// are kept outside this context and are not cleared by Reset.
        /// </summary>
        public event RequestRevertDialog OnAfterComponentUpdated
        {
            add    => Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated += value;
            remove => Component.Dashboard.Shared.DBUI.IDBForm.RevertAfterComponentUpdated -= value;
        }

        public event EventHandler OnGraphicsCasteValueChanges
        {
            add    => this.OnGraphicsCasteValueChanged_ += value;
            remove => this.OnGraphicsCasteValueChanged_ -= value;
        }

        /// <summary>
        /// True when any entry of the list is the same mapping by IsTwoMappingsTheSame; an empty
        /// list gives false.
        /// </summary>
        private bool IsMappingInTheMappingList(PossibleMappingInfo mapping, List<PossibleMappingInfo> mappingList)
        {
            bool result = false;
            for (int i = 0; i < mappingList.Count; i++)
            {
                if (this.IsTwoMappingsTheSame(mapping, mappingList[i]))
                {
                    result = true;
                    break;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same number of maps, and each map of A has an equal map somewhere in B, in any order.
        /// Duplicates are not counted: A [[X],[X]] and B [[X],[Y]] compare equal. Two empty
        /// mappings are the same.
        /// </summary>
        private bool IsTwoMappingsTheSame(PossibleMappingInfo mappingA, PossibleMappingInfo mappingB)
        {
            bool result = false;
            if (mappingA.PossibleMapList.Count == mappingB.PossibleMapList.Count) 
            {
                if (mappingA.PossibleMapList.Count == 0)
                {
                    result = true;
                }
                for (int i = 0; i < mappingA.PossibleMapList.Count; i++)
                {
                    if (this.IsMapInTheMapping(mappingA.PossibleMapList[i], mappingB))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// True when some map of the mapping equals the given map by IsTwoMapsTheSame; a mapping
        /// with no maps gives false.
        /// </summary>
        private bool IsMapInTheMapping(PossibleMapInfo map, PossibleMappingInfo mapping)
        {
            bool result = false;
            for (int i = 0; i < mapping.PossibleMapList.Count; i++)
            {
                if (this.IsTwoMapsTheSame(map, mapping.PossibleMapList[i]))
                {
                    result = true;
                    break;
                }
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Same number of IDs, and each ID of A is contained in B, so order is ignored: [A,B]
        /// equals [B,A]. Two empty lists match.
        /// </summary>
        private bool IsTwoMapsTheSame(PossibleMapInfo mapA, PossibleMapInfo mapB)
        {
            bool result = false;
            if (mapA.DisplayIDList.Count == mapB.DisplayIDList.Count)
            {
                if (mapA.DisplayIDList.Count == 0)
                {
                    result = true;
                }
                for (int i = 0; i < mapA.DisplayIDList.Count; i++)
                {
                    if (mapB.DisplayIDList.Contains(mapA.DisplayIDList[i]))
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Compares by BDF and DisplayIndex rather than whole ID equality, and stops at the first
        /// hit.
        /// </summary>
        private bool IsDisplayInTheMapping(DisplayIDInfo displayID, PossibleMappingInfo mapping)
        {
            bool result = false;
            for (int j = 0; j < mapping.PossibleMapList.Count; j++)
            {
                for (int i = 0; i < mapping.PossibleMapList[j].DisplayIDList.Count; i++)
                {
                    if (mapping.PossibleMapList[j].DisplayIDList[i].BDFInfo.Equals(displayID.BDFInfo))
                    {
                        // identifying if the same LDA
                        if (mapping.PossibleMapList[j].DisplayIDList[i].DisplayIndex == displayID.DisplayIndex)
                        {
                            result = true;
                            break;
                        }
                    }
                }
                if (result)
                {
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds one map per active adapter whose bus number matches, in active-adapter order.
        /// Each map holds the adapter's current ID list object itself, not a copy. When
        /// GetActiveAdapters gives null, the default value is returned without a map list.
        /// </summary>
        private PossibleMappingInfo GetMappingInfoForGPU(BDF bdfInfo)
        {
            List<PossibleMapInfo> maps = new List<PossibleMapInfo>();
            PossibleMappingInfo mappingForGPU = default(PossibleMappingInfo);
            ReadOnlyCollection<SGraphicsAdapter> activeAdapters = this.GetActiveAdapters();
            if (activeAdapters != null)
            {
                foreach (SGraphicsAdapter adapter in activeAdapters)
                {
                    if (adapter.BDF.BusNo == bdfInfo.BusNo)
                    {
                        // GPU
                        PossibleMapInfo map = default(PossibleMapInfo);
                        map.DisplayIDList = adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList;
                        maps.Add(map);
                    }

                }
                mappingForGPU.PossibleMapList = maps;
            }
            return mappingForGPU;
        }

        public DMInfo GetDMInfo(SGraphicsAdapter adapter)
        {
            // Built only from Current values, never Requested, so it shows the applied state.
            return new DMInfo(
                adapter.Index,
                adapter.OSAdapterIndex,
                adapter.Present,
                adapter.DisplaysManagerInfo.Active.Control.Current,
                adapter.DisplaysManagerInfo.Primary.Control.Current,
                adapter.DisplaysManagerInfo.Mode.Control.Current,
                adapter.DisplaysManagerInfo.Mapping.Control.Current,
                adapter.DisplaysManagerInfo.Primary.Control.Current);
        }


        /// <summary>
        /// Each subscriber is invoked on its own with null sender and arguments, so one that throws
        /// is logged and the rest still run.
        /// </summary>
        public void SendGraphicsCasteValueChanged()
        {
            if (this.OnGraphicsCasteValueChanged_ != null)
            {
                foreach (EventHandler eventHandler in this.OnGraphicsCasteValueChanged_.GetInvocationList())
                {
                    try
                    {
                        eventHandler.Invoke(null, null);
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }

                }
            }
        }

        /// <summary>
        /// Connector the runtime uses to pass caste state to this context; every Update and Reset
        /// is mirrored to the inner context's connector first.
        /// </summary>
        private sealed class RuntimeConnectorCCAAN : IRuntimeConnector
        {

            private SCaste SCaste_;

            private List<SGraphicsAdapter> SAdapters_;

            private IGraphicsCaste IGraphicsCaste_;

            private DisplayManagerCCAANContext DisplayManagerCCAANContext_;

            public VELVIVEX.CLI.Foundation.SCaste SCaste
            {
                get => this.SCaste_;
                set => this.SCaste_ = value;
            }
            
            public List<SGraphicsAdapter> SAdapters
            {
                get => this.SAdapters_;
                set => this.SAdapters_ = value;
            }
            
            public IGraphicsCaste IGraphicsCaste
            {
                get => this.IGraphicsCaste_;
                set => this.IGraphicsCaste_ = value;
            }

            public RuntimeConnectorCCAAN(DisplayManagerCCAANContext displayManagerCCAANContext)
            {
                this.DisplayManagerCCAANContext_ = displayManagerCCAANContext;
            }

            public void Update(SCaste sCaste, List<SGraphicsAdapter> sAdapters, IGraphicsCaste iGraphicsCaste)
            {
                // The inner connector is updated before this one stores the same caste, adapters
                // and interface.
                this.DisplayManagerCCAANContext_.IRuntimeConnectorCCAA2.Update(sCaste, sAdapters, iGraphicsCaste);
                this.SCaste_     = sCaste;
                this.SAdapters_  = sAdapters;
                this.IGraphicsCaste = iGraphicsCaste;
            }

            public void Reset()
            {
                this.DisplayManagerCCAANContext_.IRuntimeConnectorCCAA2.Reset();
                // Reset also drops every OnGraphicsCasteValueChanges subscriber, so listeners must
                // subscribe again after a new Update.
                this.DisplayManagerCCAANContext_.OnGraphicsCasteValueChanged_ = null;
                this.SCaste_                                                  = null;
                this.SAdapters_                                               = null;
                this.IGraphicsCaste                                           = null;
            }

            /// <summary>
            /// Lets the runtime side raise the value-changed event through the connector.
            /// </summary>
            public void SendGraphicsCasteValueChanged()
            {
                this.DisplayManagerCCAANContext_.SendGraphicsCasteValueChanged();
            }

        }
    }
}
