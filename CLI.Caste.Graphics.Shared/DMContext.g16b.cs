using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    /// <summary>
    /// What the Displays Manager 2 dashboard's activities (022, 232) ask the display manager context beyond 022's interface:
    /// the displays and desktops of a GPU, display groups (SLS) and their bezel compensation, changing a display's manner.
    /// </summary>
    public partial interface IDisplayManagerCCAAContext
    {
        ReadOnlyCollection<DisplayInfo> GetAllDisplaysAttachedToAMDGPU();
        List<SGraphicsAdapter> GetActiveAdaptersForGPU(DisplayInfo display);
        ReadOnlyCollection<int> GetEnabledCousinsList(int adapterIndex);
        SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex);
        SGraphicsAdapter GetAdapter(int adapterIndex);
        void AvailableAdapterClone(SGraphicsAdapter adapterToClone, ReadOnlyCollection<DisplayInfo> displaysToClone);
        ReadOnlyCollection<DisplayIDInfo> GetDisplayIDInfoList(SGraphicsAdapter adapter);
        ReadOnlyCollection<DisplayInfo> GetClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly);
        ReadOnlyCollection<DisplayInfo> GetDisabledDisplays(SGraphicsAdapter adapter);
        bool IsExtendAvailable(DisplayInfo display);
        List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo, out bool isMultiGPU);
        List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo, out bool notSupported);
        bool IsAdapterForCloneAvailable(DisplayInfo displayInfo, SGraphicsAdapter adapter);
        bool CanChangeMannerFromClonedToExtended(DisplayInfo display);
        void MannerChangeFromClonedToExtended(DisplayInfo display);
        List<SGraphicsAdapter> GetCandidatesForMannerChangeToCloned(DisplayInfo display, out bool becauseOfSLS);
        void ChangeMannerToCloned(DisplayInfo display, SGraphicsAdapter adapter);
        void DisableSurfaceNoRevert(SGraphicsAdapter adapter);
        void DisableMultipleSurfaces(List<SGraphicsAdapter> adapters);
        void RefreshModeList(int adapterIndex);
        bool IsMGPUSLSSupported();
        bool MixedModeSlsSupported();
        bool IsTheMapSLSCapable(SGraphicsAdapter adapter);
        ReadOnlyCollection<PossibleSLSMapInfo> GetPossibleSLSMapLists(BDF bdf);
        List<XY> GetCapableGridList(BDF bdf);
        int GetNewSLSMapIndex(BDF bdf);
        ReadOnlyCollection<DisplayInfo> GetSLSCapableClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly);
        ReadOnlyCollection<DisplayInfo> GetDisabledSLSCapableDisplays(SGraphicsAdapter adapter);
        bool GetBezelSupport(SGraphicsAdapter adapter);
        bool GetBezelReady(SGraphicsAdapter adapter);
        bool BezelModesExist(SGraphicsAdapter adapter);
        void GetBezelOffsetSteppingSize(SGraphicsAdapter adapter, ref XY steppingSize);
        SplitDisplayMode GetSplitDisplayMode(DisplayInfo display);
        ReadOnlyCollection<SGraphicsAdapter> GetAdapterSplitDisplaySiblings(SGraphicsAdapter adapter);
    }

    public sealed partial class DisplayManagerCCAA2Context
    {
        /// <summary>Every display of the caste's graphics adapters (all of them are the card's).</summary>
        public ReadOnlyCollection<DisplayInfo> GetAllDisplaysAttachedToAMDGPU()
        {
            return GetAllDisplays();
        }

        /// <summary>The desktops shown by the GPU the display is on.</summary>
        public List<SGraphicsAdapter> GetActiveAdaptersForGPU(DisplayInfo display)
        {
            return GetAdaptersForGPU(display, adapter => adapter.Active);
        }

        public ReadOnlyCollection<int> GetEnabledCousinsList(int adapterIndex)
        {
            return GetCousinsList(adapterIndex).Where(index => GetSGraphicsAdapter(index).Active).ToList().AsReadOnly();
        }

        public SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex)
        {
            return RuntimeConnectorCCAA2_.IGraphicsCaste.GetSAdapter(adapterIndex) as SGraphicsAdapter;
        }

        public SGraphicsAdapter GetAdapter(int adapterIndex)
        {
            return GetSGraphicsAdapter(adapterIndex);
        }

        /// <summary>Each display clones the adapter's desktop.</summary>
        public void AvailableAdapterClone(SGraphicsAdapter adapterToClone, ReadOnlyCollection<DisplayInfo> displaysToClone)
        {
            foreach (DisplayInfo display in displaysToClone)
            {
                AvailableAdapterClone(adapterToClone, display);
            }
        }

        /// <summary>The displays the desktop is mapped to, first the preferred one.</summary>
        public ReadOnlyCollection<DisplayIDInfo> GetDisplayIDInfoList(SGraphicsAdapter adapter)
        {
            return adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList.Where(id => id.DisplayIndex != -1).ToList().AsReadOnly();
        }

        /// <summary>The displays that show the desktop (only the connected ones when asked).</summary>
        public ReadOnlyCollection<DisplayInfo> GetClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly)
        {
            List<int> mapped = GetDisplayIDInfoList(adapter).Select(id => id.DisplayIndex).ToList();
            return GetAdapterDisplays(adapter).Where(d => mapped.Contains(d.DisplayIndex) && (!connectedOnly || d.DisplayStatus)).ToList().AsReadOnly();
        }

        /// <summary>The connected displays of the adapter's GPU that show no desktop.</summary>
        public ReadOnlyCollection<DisplayInfo> GetDisabledDisplays(SGraphicsAdapter adapter)
        {
            var enabled = GetEnabledDisplays();
            var disabled = new List<DisplayInfo>();
            foreach (SGraphicsAdapter gpuAdapter in GetAdaptersForGPU(adapter, null))
            {
                foreach (DisplayInfo display in gpuAdapter.DisplaysManagerInfo.GetAvailableDisplays())
                {
                    if (display.DisplayStatus && !enabled.Any(e => e.DisplayIndex == display.DisplayIndex) && !disabled.Any(e => e.DisplayIndex == display.DisplayIndex))
                    {
                        disabled.Add(display);
                    }
                }
            }
            return disabled.AsReadOnly();
        }

        /// <summary>A display can get a desktop of its own where its GPU has an adapter that shows none.</summary>
        public bool IsExtendAvailable(DisplayInfo display)
        {
            return GetAdaptersForGPU(display, adapter => !adapter.Active).Count > 0;
        }

        /// <summary>The desktops the display could clone, and whether they are on more than one GPU.</summary>
        public List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo, out bool isMultiGPU)
        {
            List<SGraphicsAdapter> candidates = GetCloneSurfaceCandidates(displayInfo);
            isMultiGPU = candidates.Select(adapter => adapter.BDF.BusNo).Distinct().Count() > 1;
            return candidates;
        }

        /// <summary>The displays that must go for the display to get a desktop of its own; notSupported when none can.</summary>
        public List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo, out bool notSupported)
        {
            notSupported = !IsExtendAvailable(displayInfo);
            return GetCandidatesForDisablingWhenExtend(displayInfo);
        }

        /// <summary>Whether the adapter's desktop has a free controller for one more display.</summary>
        public bool IsAdapterForCloneAvailable(DisplayInfo displayInfo, SGraphicsAdapter adapter)
        {
            return adapter.Active && adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList.Any(id => id.DisplayIndex == -1);
        }

        /// <summary>A display that clones a desktop with others can take a desktop of its own.</summary>
        public bool CanChangeMannerFromClonedToExtended(DisplayInfo display)
        {
            SGraphicsAdapter adapter = GetAdapterForEnabledDisplay(display);
            return null != adapter && GetClonedDisplays(adapter, false).Count > 1 && IsExtendAvailable(display);
        }

        /// <summary>The display leaves the desktop it clones and extends the desktop onto a desktop of its own.</summary>
        public void MannerChangeFromClonedToExtended(DisplayInfo display)
        {
            SGraphicsAdapter adapter = GetAdapterForEnabledDisplay(display);
            var mapInfo = new MapInfo(adapter.DisplaysManagerInfo.Mapping.Control.Current);
            int controller = mapInfo.DisplayIDList.FindIndex(id => id.DisplayIndex == display.DisplayIndex);
            if (controller != -1)
            {
                DisplayIDInfo id = mapInfo.DisplayIDList[controller];
                id.DisplayIndex = -1;
                mapInfo.DisplayIDList[controller] = id;
                mapInfo.Manner = Mannerism.Single;
                adapter.DisplaysManagerInfo.Mapping.Control.Requested = mapInfo;
                adapter.IAdapter.Put(adapter);
            }
            Extend(display);
        }

        /// <summary>
        /// The desktops a display that has a desktop of its own can clone instead (none where it is in a display group): those
        /// with a free controller, or whose mapping names the display already (the extended desktops of a controller pair).
        /// </summary>
        public List<SGraphicsAdapter> GetCandidatesForMannerChangeToCloned(DisplayInfo display, out bool becauseOfSLS)
        {
            SGraphicsAdapter own = GetAdapterForEnabledDisplay(display);
            becauseOfSLS = null != own && IsSLSDesktop(own);
            if (becauseOfSLS)
            {
                return new List<SGraphicsAdapter>();
            }
            return GetAdaptersForGPU(display, adapter => adapter.Active && (null == own || adapter.Index != own.Index)
                && adapter.DisplaysManagerInfo.Mapping.Control.Current.DisplayIDList.Any(id => id.DisplayIndex == -1 || id.DisplayIndex == display.DisplayIndex));
        }

        /// <summary>The display's desktop goes; the display clones the adapter's desktop, on its own controller or a free one.</summary>
        public void ChangeMannerToCloned(DisplayInfo display, SGraphicsAdapter adapter)
        {
            SGraphicsAdapter own = GetAdapterForEnabledDisplay(display);
            if (null != own && own.Index != adapter.Index)
            {
                own.DisplaysManagerInfo.Active.Control.Requested = false;
                own.IAdapter.Put(own);
            }
            var mapInfo = new MapInfo(adapter.DisplaysManagerInfo.Mapping.Control.Current);
            mapInfo.Manner = Mannerism.Clone;
            int controller = mapInfo.DisplayIDList.FindIndex(id => id.DisplayIndex == display.DisplayIndex);
            Clone(adapter, display, mapInfo, controller != -1 ? controller : mapInfo.DisplayIDList.FindIndex(id => id.DisplayIndex == -1));
        }

        public void DisableSurfaceNoRevert(SGraphicsAdapter adapter)
        {
            DisableSurface(adapter);
        }

        public void DisableMultipleSurfaces(List<SGraphicsAdapter> adapters)
        {
            adapters.ForEach(DisableSurface);
        }

        /// <summary>Has the adapter read its mode list again.</summary>
        public void RefreshModeList(int adapterIndex)
        {
            GetSGraphicsAdapter(adapterIndex).DisplaysManagerInfo.UpdateModeList();
        }

        /// <summary>A display group over the desktops of more than one GPU.</summary>
        public bool IsMGPUSLSSupported()
        {
            return GetPresentAdapters().Select(adapter => adapter.BDF.BusNo).Distinct().Count() > 1 && GetPresentAdapters().Any(IsTheMapSLSCapable);
        }

        /// <summary>A display group of displays whose images are rotated (transformed) differently.</summary>
        public bool MixedModeSlsSupported()
        {
            return GetPresentAdapters().Any(adapter => adapter.DisplaysManagerInfo.SLSBuilderInfo.SupportedSLSImageMixModeTypeList.Current.Contains(SLSImageMixModeTypeEnum.RotateTransform2D));
        }

        /// <summary>The desktop's displays can be made a display group.</summary>
        public bool IsTheMapSLSCapable(SGraphicsAdapter adapter)
        {
            return adapter.DisplaysManagerInfo.SLSCapsInfo.ConvertToSLSSupported.Current;
        }

        /// <summary>The display groups the GPU can make, as the caste's AllPossibleSLSMaps feature holds them.</summary>
        public ReadOnlyCollection<PossibleSLSMapInfo> GetPossibleSLSMapLists(BDF bdf)
        {
            var caste = RuntimeConnectorCCAA2_.SCaste as SGraphicsCaste;
            return caste.AllPossibleSLSMaps.PossibleMappingDataSLSMaps.Current.Where(comb => comb.BDFInfo.Equals(bdf))
                .SelectMany(comb => comb.PossibleSLSMapList).ToList().AsReadOnly();
        }

        /// <summary>The grids (columns x rows) of the display groups the GPU can make.</summary>
        public List<XY> GetCapableGridList(BDF bdf)
        {
            return GetPossibleSLSMapLists(bdf).Select(map => map.Grid).Distinct().ToList();
        }

        /// <summary>The index of the display group a desktop of the GPU shows, or -1.</summary>
        public int GetNewSLSMapIndex(BDF bdf)
        {
            SGraphicsAdapter adapter = GetActiveAdapters().FirstOrDefault(a => a.BDF.Equals(bdf) && IsSLSDesktop(a));
            return null == adapter ? -1 : adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapIndex.Current;
        }

        public ReadOnlyCollection<DisplayInfo> GetSLSCapableClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly)
        {
            return IsTheMapSLSCapable(adapter) ? GetClonedDisplays(adapter, connectedOnly) : new List<DisplayInfo>().AsReadOnly();
        }

        public ReadOnlyCollection<DisplayInfo> GetDisabledSLSCapableDisplays(SGraphicsAdapter adapter)
        {
            return IsTheMapSLSCapable(adapter) ? GetDisabledDisplays(adapter) : new List<DisplayInfo>().AsReadOnly();
        }

        /// <summary>Bezel compensation applies to a display group whose displays report their bezels.</summary>
        public bool GetBezelSupport(SGraphicsAdapter adapter)
        {
            return IsSLSDesktop(adapter) && adapter.DisplaysManagerInfo.SLSMapInfo.CompensationType.Current != CompensationType.None;
        }

        /// <summary>The display group shows with its bezels compensated.</summary>
        public bool GetBezelReady(SGraphicsAdapter adapter)
        {
            return GetBezelSupport(adapter) && adapter.DisplaysManagerInfo.SLSMapInfo.BezelEnable.Current;
        }

        public bool BezelModesExist(SGraphicsAdapter adapter)
        {
            return adapter.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count > 0;
        }

        /// <summary>The step (pixels across, down) a display's bezel offset moves by: one pixel.</summary>
        public void GetBezelOffsetSteppingSize(SGraphicsAdapter adapter, ref XY steppingSize)
        {
            steppingSize.X = 1;
            steppingSize.Y = 1;
        }

        public SplitDisplayMode GetSplitDisplayMode(DisplayInfo display)
        {
            return display.DisplaySplitDisplay.Mode;
        }

        /// <summary>The adapters that show the other parts of the adapter's split display.</summary>
        public ReadOnlyCollection<SGraphicsAdapter> GetAdapterSplitDisplaySiblings(SGraphicsAdapter adapter)
        {
            var siblings = new List<SGraphicsAdapter>();
            foreach (DisplaySplitSibling sibling in GetActiveDisplay(adapter).DisplaySplitDisplay.Siblings ?? new DisplaySplitSibling[0])
            {
                siblings.Add(GetSGraphicsAdapter(sibling.AdapterIndex));
            }
            return siblings.AsReadOnly();
        }
    }

    /// <summary>The context the pages use hands these to the display manager context it wraps.</summary>
    public sealed partial class DisplayManagerCCAANContext
    {
        public ReadOnlyCollection<DisplayInfo> GetAllDisplaysAttachedToAMDGPU() { return this.DisplayManagerCCAA2Context_.GetAllDisplaysAttachedToAMDGPU(); }
        public List<SGraphicsAdapter> GetActiveAdaptersForGPU(DisplayInfo display) { return this.DisplayManagerCCAA2Context_.GetActiveAdaptersForGPU(display); }
        public ReadOnlyCollection<int> GetEnabledCousinsList(int adapterIndex) { return this.DisplayManagerCCAA2Context_.GetEnabledCousinsList(adapterIndex); }
        public SGraphicsAdapter GetSGraphicsAdapter(int adapterIndex) { return this.DisplayManagerCCAA2Context_.GetSGraphicsAdapter(adapterIndex); }
        public SGraphicsAdapter GetAdapter(int adapterIndex) { return this.DisplayManagerCCAA2Context_.GetAdapter(adapterIndex); }
        public void AvailableAdapterClone(SGraphicsAdapter adapterToClone, ReadOnlyCollection<DisplayInfo> displaysToClone) { this.DisplayManagerCCAA2Context_.AvailableAdapterClone(adapterToClone, displaysToClone); }
        public ReadOnlyCollection<DisplayIDInfo> GetDisplayIDInfoList(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetDisplayIDInfoList(adapter); }
        public ReadOnlyCollection<DisplayInfo> GetClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly) { return this.DisplayManagerCCAA2Context_.GetClonedDisplays(adapter, connectedOnly); }
        public ReadOnlyCollection<DisplayInfo> GetDisabledDisplays(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetDisabledDisplays(adapter); }
        public bool IsExtendAvailable(DisplayInfo display) { return this.DisplayManagerCCAA2Context_.IsExtendAvailable(display); }
        public List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo, out bool isMultiGPU) { return this.DisplayManagerCCAA2Context_.GetCloneSurfaceCandidates(displayInfo, out isMultiGPU); }
        public List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo, out bool notSupported) { return this.DisplayManagerCCAA2Context_.GetCandidatesForDisablingWhenExtend(displayInfo, out notSupported); }
        public bool IsAdapterForCloneAvailable(DisplayInfo displayInfo, SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.IsAdapterForCloneAvailable(displayInfo, adapter); }
        public bool CanChangeMannerFromClonedToExtended(DisplayInfo display) { return this.DisplayManagerCCAA2Context_.CanChangeMannerFromClonedToExtended(display); }
        public void MannerChangeFromClonedToExtended(DisplayInfo display) { this.DisplayManagerCCAA2Context_.MannerChangeFromClonedToExtended(display); }
        public List<SGraphicsAdapter> GetCandidatesForMannerChangeToCloned(DisplayInfo display, out bool becauseOfSLS) { return this.DisplayManagerCCAA2Context_.GetCandidatesForMannerChangeToCloned(display, out becauseOfSLS); }
        public void ChangeMannerToCloned(DisplayInfo display, SGraphicsAdapter adapter) { this.DisplayManagerCCAA2Context_.ChangeMannerToCloned(display, adapter); }
        public void DisableSurfaceNoRevert(SGraphicsAdapter adapter) { this.DisplayManagerCCAA2Context_.DisableSurfaceNoRevert(adapter); }
        public void DisableMultipleSurfaces(List<SGraphicsAdapter> adapters) { this.DisplayManagerCCAA2Context_.DisableMultipleSurfaces(adapters); }
        public void RefreshModeList(int adapterIndex) { this.DisplayManagerCCAA2Context_.RefreshModeList(adapterIndex); }
        public bool IsMGPUSLSSupported() { return this.DisplayManagerCCAA2Context_.IsMGPUSLSSupported(); }
        public bool MixedModeSlsSupported() { return this.DisplayManagerCCAA2Context_.MixedModeSlsSupported(); }
        public bool IsTheMapSLSCapable(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.IsTheMapSLSCapable(adapter); }
        public ReadOnlyCollection<PossibleSLSMapInfo> GetPossibleSLSMapLists(BDF bdf) { return this.DisplayManagerCCAA2Context_.GetPossibleSLSMapLists(bdf); }
        public List<XY> GetCapableGridList(BDF bdf) { return this.DisplayManagerCCAA2Context_.GetCapableGridList(bdf); }
        public int GetNewSLSMapIndex(BDF bdf) { return this.DisplayManagerCCAA2Context_.GetNewSLSMapIndex(bdf); }
        public ReadOnlyCollection<DisplayInfo> GetSLSCapableClonedDisplays(SGraphicsAdapter adapter, bool connectedOnly) { return this.DisplayManagerCCAA2Context_.GetSLSCapableClonedDisplays(adapter, connectedOnly); }
        public ReadOnlyCollection<DisplayInfo> GetDisabledSLSCapableDisplays(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetDisabledSLSCapableDisplays(adapter); }
        public bool GetBezelSupport(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetBezelSupport(adapter); }
        public bool GetBezelReady(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetBezelReady(adapter); }
        public bool BezelModesExist(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.BezelModesExist(adapter); }
        public void GetBezelOffsetSteppingSize(SGraphicsAdapter adapter, ref XY steppingSize) { this.DisplayManagerCCAA2Context_.GetBezelOffsetSteppingSize(adapter, ref steppingSize); }
        public SplitDisplayMode GetSplitDisplayMode(DisplayInfo display) { return this.DisplayManagerCCAA2Context_.GetSplitDisplayMode(display); }
        public ReadOnlyCollection<SGraphicsAdapter> GetAdapterSplitDisplaySiblings(SGraphicsAdapter adapter) { return this.DisplayManagerCCAA2Context_.GetAdapterSplitDisplaySiblings(adapter); }
    }
}
