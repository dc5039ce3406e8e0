using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The display layout of one adapter: whether it is active and primary, its mode, which
    /// displays its controllers drive (Mapping), its cross-display, split-display and display
    /// group (SLS) settings, and what the runtime found on it (available displays, modes and
    /// possible mappings).
    /// A client changes the layout by writing the Requested values of Active, Primary, Mode and
    /// Mapping and putting the adapter back; the runtime applies them.
    /// </summary>
    /// <remarks>
    /// The three lists the runtime works on (displays, modes, controller mappings) are handed in
    /// by the runtime and are not serialized; Update* copies them into this object, which is what
    /// the clients see.
    /// </remarks>
    [Serializable]
    public sealed class DisplaysManagerInfo
    {
        /// <summary>
        /// The two controllers of an adapter, as indexes into ControllerDEMAdapterIndexList and
        /// into the display list of a MapInfo.
        /// </summary>
        public enum ControllerIndex
        {
            ControllerPrimary = 0,
            ControllerSecondary = 1,
            Primary = ControllerPrimary, Secondary = ControllerSecondary
        }

        public readonly Active_Feature Active;
        public readonly Primary_Feature Primary;
        public readonly ModeInfo_Feature Mode;
        public readonly MapInfo_Feature Mapping;
        public readonly CrossDisplay_Feature CrossDisplay;
        public readonly SplitDisplayAdapterFeature SplitDisplay;
        public readonly AdapterSupprotOnly1SLS_Feature AdapterSupportOnly1SLS;
        public readonly SLSMapInfo_Feature SLSMapInfo;
        public readonly SLSBuilderInfo_Feature SLSBuilderInfo;
        public readonly SLSCapsInfo_Feature SLSCapsInfo;

        private readonly Secured<Usability, Value_Usability> UsabilitySwapDevice_;
        private readonly Secured<Usability, Value_Usability> UsabilitySwapDeviceMaintainOrder_;
        private readonly Secured<List<int>, Value_intList> ControllerDEMAdapterIndexList_;
        private readonly Secured<bool, Value_bool> OnDeviceNotConnected_;
        private readonly Secured<List<bool>, Value_boolList> ControllerOnDeviceNotConnectedList_;

        [NonSerialized]
        private readonly List<DisplayInfo> AvailableDisplaysSource_;
        [NonSerialized]
        private readonly List<ModeInfo> ModeListSource_;
        [NonSerialized]
        private readonly List<List<int>> ControllerPossibleMappingListSource_;

        private List<DisplayInfo> AvailableDisplays_ = new List<DisplayInfo>();
        private List<ModeInfo> ModeList_ = new List<ModeInfo>();
        private List<List<int>> ControllerPossibleMappingList_ = new List<List<int>>();

        private readonly Feature[] Features_;

        #region Properties

        /// <summary>
        /// Every feature of the layout, for profiles and the apply/cancel bookkeeping.
        /// </summary>
        public Feature[] Features { get { return this.Features_; } }

        /// <summary>
        /// Whether the displays of the two controllers can be swapped.
        /// </summary>
        public Usability UsabilitySwapDevice { get { return this.UsabilitySwapDevice_.Value.Value; } }

        /// <summary>
        /// Whether the displays can be swapped while keeping the desktop order.
        /// </summary>
        public Usability UsabilitySwapDeviceMaintainOrder { get { return this.UsabilitySwapDeviceMaintainOrder_.Value.Value; } }

        /// <summary>
        /// For each controller (see ControllerIndex) the index of the adapter that drives its
        /// display; an adapter that borrows a controller of a cousin lists the cousin here.
        /// </summary>
        public List<int> ControllerDEMAdapterIndexList { get { return this.ControllerDEMAdapterIndexList_.Value.Value; } }

        public int FirstControllerDEMAdapterIndex { get { return this.ControllerAdapter(ControllerIndex.ControllerPrimary); } }
        public int SecondControllerDEMAdapterIndex { get { return this.ControllerAdapter(ControllerIndex.ControllerSecondary); } }

        /// <summary>
        /// True when a display of the layout is not connected any more.
        /// </summary>
        public bool OnDeviceNotConnected { get { return this.OnDeviceNotConnected_.Value.Value; } }

        /// <summary>
        /// Per controller, whether its display is not connected any more.
        /// </summary>
        public List<bool> ControllerOnDeviceNotConnectedList { get { return this.ControllerOnDeviceNotConnectedList_.Value.Value; } }

        #endregion

        /// <summary>
        /// Builds the layout with new features and hands out the values the runtime writes. The
        /// lists are the runtime's working lists; see Update*.
        /// </summary>
        public DisplaysManagerInfo(Tracking hasChanges, Tracking hasUpdated, IGraphicsAdapter iGA,
            List<DisplayInfo> availableDisplays, List<ModeInfo> modeList, List<List<int>> controllerPossibleMappingList,
            out Secured<Usability, Value_Usability> usabilityActive, out Secured<bool, Value_bool> active_Current, out Secured<bool, Value_bool> active_Default,
            out Secured<Usability, Value_Usability> usabilityPrimary, out Secured<bool, Value_bool> primary_Current, out Secured<bool, Value_bool> primary_Default,
            out Secured<Usability, Value_Usability> usabilityMode, out Secured<ModeInfo, Value_ModeInfo> mode_Current, out Secured<ModeInfo, Value_ModeInfo> mode_Default,
            out Secured<Usability, Value_Usability> usabilityMapping, out Secured<MapInfo, Value_MapInfo> mapping_Current, out Secured<MapInfo, Value_MapInfo> mapping_Default,
            out Secured<Usability, Value_Usability> usabilityCrossDisplay,
            out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> possibleDisplayAdaptersList_Current,
            out Secured<List<int>, Value_PossibleDisplayOrRenderAdaptersList> possibleRenderAdaptersList_Current,
            out Secured<AdapterRule, Value_AdapterRule> adapterRule_Current,
            out Secured<XDMode, Value_XDMode> xdMode_Current, out Secured<XDMode, Value_XDMode> xdMode_Default,
            out Secured<int, Value_int> displayAdapterIndex_Current, out Secured<int, Value_int> displayAdapterIndex_Default,
            out Secured<int, Value_int> renderAdapterIndex_Current, out Secured<int, Value_int> renderAdapterIndex_Default,
            out Secured<Usability, Value_Usability> usabilitySplitDisplay,
            out Secured<SplitDisplayType, Value_SplitDisplayType> splitDisplayType_Current,
            out Secured<List<int>, Value_SiblingAdapterList> siblingAdapterList_Current,
            out Secured<Usability, Value_Usability> usabilityAdapterSupportOnly1SLS, out Secured<bool, Value_bool> adapterSupportOnly1SLS_Current,
            out Secured<Usability, Value_Usability> usabilitySLSMapInfo,
            out Secured<bool, Value_bool> slsMapActive_Current, out Secured<bool, Value_bool> slsMapActive_Default,
            out Secured<int, Value_int> slsMapIndex_Current,
            out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Current, out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Default,
            out Secured<List<ModeInfo>, Value_SLSModeList> slsModeList_Current,
            out Secured<List<ModeInfo>, Value_SLSModeList> bezelModeList_Current,
            out Secured<CompensationType, Value_CompensationType> compensationType_Current,
            out Secured<bool, Value_bool> bezelEnable_Current, out Secured<bool, Value_bool> bezelEnable_Default,
            out Secured<XY, Value_XY> slsDisplayView_Current,
            out Secured<Usability, Value_Usability> usabilitySLSBuilderInfo,
            out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Current, out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Default,
            out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> supportedSLSImageMixModeTypeList_Current,
            out Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> slsMapDisplayAvailableOperationList_Current,
            out Secured<Usability, Value_Usability> usabilitySLSCapsInfo, out Secured<bool, Value_bool> convertToSLSSupported_Current,
            out Secured<Usability, Value_Usability> usabilitySwapDevice,
            out Secured<Usability, Value_Usability> usabilitySwapDeviceMaintainOrder,
            out Secured<List<int>, Value_intList> controllerDEMAdapterIndexList,
            out Secured<bool, Value_bool> onDeviceNotConnected,
            out Secured<List<bool>, Value_boolList> controllerOnDeviceNotConnectedList)
        {
            this.Active = new Active_Feature(hasChanges, hasUpdated, out usabilityActive, out active_Current, out active_Default);
            this.Primary = new Primary_Feature(hasChanges, hasUpdated, out usabilityPrimary, out primary_Current, out primary_Default);
            this.Mode = new ModeInfo_Feature(hasChanges, hasUpdated, out usabilityMode, out mode_Current, out mode_Default, iGA);
            this.Mapping = new MapInfo_Feature(hasChanges, hasUpdated, out usabilityMapping, out mapping_Current, out mapping_Default, iGA);
            this.CrossDisplay = new CrossDisplay_Feature(hasChanges, hasUpdated, out usabilityCrossDisplay,
                out possibleDisplayAdaptersList_Current, out possibleRenderAdaptersList_Current, out adapterRule_Current,
                out xdMode_Current, out xdMode_Default, out displayAdapterIndex_Current, out displayAdapterIndex_Default,
                out renderAdapterIndex_Current, out renderAdapterIndex_Default);
            this.SplitDisplay = new SplitDisplayAdapterFeature(hasChanges, hasUpdated, out usabilitySplitDisplay, out splitDisplayType_Current, out siblingAdapterList_Current);
            this.AdapterSupportOnly1SLS = new AdapterSupprotOnly1SLS_Feature(hasUpdated, out usabilityAdapterSupportOnly1SLS, out adapterSupportOnly1SLS_Current);
            this.SLSMapInfo = new SLSMapInfo_Feature(hasChanges, hasUpdated, out usabilitySLSMapInfo,
                out slsMapActive_Current, out slsMapActive_Default, out slsMapIndex_Current, out slsMapGrid_Current, out slsMapGrid_Default,
                out slsModeList_Current, out bezelModeList_Current, out compensationType_Current, out bezelEnable_Current, out bezelEnable_Default,
                out slsDisplayView_Current);
            this.SLSBuilderInfo = new SLSBuilderInfo_Feature(hasChanges, hasUpdated, out usabilitySLSBuilderInfo,
                out slsBuilderGrid_Current, out slsBuilderGrid_Default, out supportedSLSImageMixModeTypeList_Current, out slsMapDisplayAvailableOperationList_Current);
            this.SLSCapsInfo = new SLSCapsInfo_Feature(hasUpdated, out usabilitySLSCapsInfo, out convertToSLSSupported_Current);

            this.UsabilitySwapDevice_ = usabilitySwapDevice = new Secured<Usability, Value_Usability>(hasUpdated);
            this.UsabilitySwapDeviceMaintainOrder_ = usabilitySwapDeviceMaintainOrder = new Secured<Usability, Value_Usability>(hasUpdated);
            this.ControllerDEMAdapterIndexList_ = controllerDEMAdapterIndexList = new Secured<List<int>, Value_intList>(hasUpdated);
            this.OnDeviceNotConnected_ = onDeviceNotConnected = new Secured<bool, Value_bool>(hasUpdated);
            this.ControllerOnDeviceNotConnectedList_ = controllerOnDeviceNotConnectedList = new Secured<List<bool>, Value_boolList>(hasUpdated);

            this.AvailableDisplaysSource_ = availableDisplays;
            this.ModeListSource_ = modeList;
            this.ControllerPossibleMappingListSource_ = controllerPossibleMappingList;

            this.Features_ = new Feature[] { this.Active, this.Primary, this.Mode, this.Mapping, this.CrossDisplay, this.SplitDisplay,
                this.AdapterSupportOnly1SLS, this.SLSMapInfo, this.SLSBuilderInfo, this.SLSCapsInfo };
        }

        /// <summary>
        /// A copy of every feature and value, for handing to the clients; it is not tied to the
        /// runtime's lists.
        /// </summary>
        public DisplaysManagerInfo(DisplaysManagerInfo old)
        {
            this.Active = new Active_Feature(old.Active);
            this.Primary = new Primary_Feature(old.Primary);
            this.Mode = new ModeInfo_Feature(old.Mode);
            this.Mapping = new MapInfo_Feature(old.Mapping);
            this.CrossDisplay = new CrossDisplay_Feature(old.CrossDisplay);
            this.SplitDisplay = new SplitDisplayAdapterFeature(old.SplitDisplay);
            this.AdapterSupportOnly1SLS = new AdapterSupprotOnly1SLS_Feature(old.AdapterSupportOnly1SLS);
            this.SLSMapInfo = new SLSMapInfo_Feature(old.SLSMapInfo);
            this.SLSBuilderInfo = new SLSBuilderInfo_Feature(old.SLSBuilderInfo);
            this.SLSCapsInfo = new SLSCapsInfo_Feature(old.SLSCapsInfo);

            this.UsabilitySwapDevice_ = new Secured<Usability, Value_Usability>(old.UsabilitySwapDevice_);
            this.UsabilitySwapDeviceMaintainOrder_ = new Secured<Usability, Value_Usability>(old.UsabilitySwapDeviceMaintainOrder_);
            this.ControllerDEMAdapterIndexList_ = new Secured<List<int>, Value_intList>(old.ControllerDEMAdapterIndexList_);
            this.OnDeviceNotConnected_ = new Secured<bool, Value_bool>(old.OnDeviceNotConnected_);
            this.ControllerOnDeviceNotConnectedList_ = new Secured<List<bool>, Value_boolList>(old.ControllerOnDeviceNotConnectedList_);

            this.AvailableDisplays_ = new List<DisplayInfo>(old.AvailableDisplays_);
            this.ModeList_ = new List<ModeInfo>(old.ModeList_);
            this.ControllerPossibleMappingList_ = CopyMappings(old.ControllerPossibleMappingList_);

            this.Features_ = new Feature[] { this.Active, this.Primary, this.Mode, this.Mapping, this.CrossDisplay, this.SplitDisplay,
                this.AdapterSupportOnly1SLS, this.SLSMapInfo, this.SLSBuilderInfo, this.SLSCapsInfo };
        }

        #region The runtime's findings

        /// <summary>
        /// The displays of the adapter, connected or not, as the runtime found them last.
        /// </summary>
        public ReadOnlyCollection<DisplayInfo> GetAvailableDisplays()
        {
            return this.AvailableDisplays_.AsReadOnly();
        }

        /// <summary>
        /// Indexes of the adapter's displays that are not connected.
        /// </summary>
        public int[] GetUnconnectedDisplays()
        {
            List<int> unconnected = new List<int>();
            foreach (DisplayInfo display in this.AvailableDisplays_)
            {
                if (!display.DisplayStatus)
                {
                    unconnected.Add(display.DisplayIndex);
                }
            }
            return unconnected.ToArray();
        }

        /// <summary>
        /// Indexes of the displays the requested mapping drives and of the connected ones it
        /// leaves off.
        /// </summary>
        public int[] GetAllMappedAndOffConnectedDisplays()
        {
            return this.Displays(display => display.DisplayStatus || this.IsMapped(display));
        }

        /// <summary>
        /// Indexes of the displays the requested mapping drives that are not connected.
        /// </summary>
        public int[] GetMappedAndUnconnectedDisplays()
        {
            return this.Displays(display => !display.DisplayStatus && this.IsMapped(display));
        }

        private int[] Displays(Predicate<DisplayInfo> match)
        {
            return this.AvailableDisplays_.FindAll(match).ConvertAll(display => display.DisplayIndex).ToArray();
        }

        private bool IsMapped(DisplayInfo display)
        {
            return this.Mapping.Control.Requested.DisplayIDList.Exists(id => id.DisplayIndex == display.DisplayIndex);
        }

        /// <summary>
        /// The modes the adapter can set, as the runtime listed them last.
        /// </summary>
        public ReadOnlyCollection<ModeInfo> GetModeList()
        {
            return this.ModeList_.AsReadOnly();
        }

        /// <summary>
        /// The displays the controller (see ControllerIndex) can drive; empty for a controller
        /// the runtime listed nothing for.
        /// </summary>
        public ReadOnlyCollection<int> GetOneControllerPossibleMappingList(int controller)
        {
            if (controller < 0 || controller >= this.ControllerPossibleMappingList_.Count)
            {
                return new List<int>().AsReadOnly();
            }
            return this.ControllerPossibleMappingList_[controller].AsReadOnly();
        }

        /// <summary>
        /// Takes over the runtime's current display list.
        /// </summary>
        public void UpdateAvailableDisplays()
        {
            if (this.AvailableDisplaysSource_ != null)
            {
                this.AvailableDisplays_ = new List<DisplayInfo>(this.AvailableDisplaysSource_);
            }
        }

        /// <summary>
        /// Takes over the runtime's current mode list.
        /// </summary>
        public void UpdateModeList()
        {
            if (this.ModeListSource_ != null)
            {
                this.ModeList_ = new List<ModeInfo>(this.ModeListSource_);
            }
        }

        /// <summary>
        /// Takes over the runtime's current per-controller mapping lists.
        /// </summary>
        public void UpdatePossibleControllerMappingList()
        {
            if (this.ControllerPossibleMappingListSource_ != null)
            {
                this.ControllerPossibleMappingList_ = CopyMappings(this.ControllerPossibleMappingListSource_);
            }
        }

        #endregion

        private int ControllerAdapter(ControllerIndex controller)
        {
            List<int> adapters = this.ControllerDEMAdapterIndexList;
            return ((int)controller < adapters.Count) ? adapters[(int)controller] : -1;
        }

        private static List<List<int>> CopyMappings(List<List<int>> mappings)
        {
            List<List<int>> copy = new List<List<int>>(mappings.Count);
            foreach (List<int> mapping in mappings)
            {
                copy.Add(new List<int>(mapping));
            }
            return copy;
        }
    }
}
