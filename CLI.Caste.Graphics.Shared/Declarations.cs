using System;
using System.Xml.Serialization;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region Enum Declarations

    /// <summary>
    /// Defines the display mannerism.
    /// </summary>
    public enum Mannerism
    {
        /// <summary>
        /// Undefined or no mannerism.
        /// </summary>
        NotActive = -1,

        /// <summary>
        /// Single
        /// </summary>
        Single = 0,    

        /// <summary>
        /// Extended
        /// </summary>
        Extended = 1,    

        /// <summary>
        /// DualClone
        /// </summary>
        DualClone = 2,    

        /// <summary>
        /// VStretch
        /// </summary>
        VStretch = 4,    

        /// <summary>
        /// HStretch
        /// </summary>
        HStretch = 5,    

        /// <summary>
        /// NStretch
        /// </summary>
        NStretch = 10,

        /// <summary>
        /// VLD
        /// </summary>
        VLD = 20,

        /// <summary>
        /// One controller cloned onto two displays.
        /// </summary>
        SingleClone = 3,

        // The names the runtime and the display library code use for the same manners.
        UNAVAILABLE = NotActive,
        SINGLE = Single,
        EXTENDED = Extended,
        Clone = DualClone,
        CLONE = DualClone,
        Duplicate = SingleClone,
        STRETCH_V = VStretch,
        STRETCH_H = HStretch,
        PANNING_MODE = VLD,
        // The multi-GPU and workstation aspects' names.
        NONE = NotActive, not_extended = Single, DUAL_VIEW = Extended, DUAL_CONTROLLER = HStretch, eAssociated = DualClone,
        PatriciaMirrored = DualClone, PatriciaMirroredAndSplit = SingleClone, SplitSingle = HStretch,
        BatmanMirroredAndSplit = VStretch, BatmanPanned = VLD, BatmanPannedAndMirrored = NStretch,
        SameSource = SingleClone, SameSourceMirrored = DualClone, Split = HStretch, NotAssigned = NotActive,
        // The Displays Manager pages' and wizard's names.
        Extend = Extended, Desktop = Extended, PIP = Extended, Stretch = HStretch, Stretch_Horizontal = HStretch, HorizontalStretch = HStretch,
        VerticalStretch = VStretch, NOTACTIVE = Single, NOTSUPPORTED = NotActive, None = Single, Max = NotActive,
        // Off: a cloned or stretched desktop that the wizard takes a display from goes on with its other display alone.
        Off = Single,
        NoAttachedDevices = NotActive, SingleDisplay = Single, NORMAL = Single, Mirror = DualClone,
        // The DM1 wizard's detection step: its two-adapter branch (a desktop per adapter) is the extended desktop's.
        DualDisplayClone = Extended,
        VLD_VIRTUALIZED = VLD, ADL3XillaTransitionMode = VLD,
        // The Displays Manager context's names: the primary desktop's manner.
        Unknown = NotActive, Mosaic = Single, MosaicOne = Single,
        // The Displays Manager page's (135) names.
        ExtShutoff = NotActive, Invalid = NotActive, Undefined = NotActive, Standard = Single,
        // The Displays Manager 2 dashboard's names: a display group is a desktop stretched over N displays; a desktop of
        // one display beside another desktop, which a clone that takes its display (its controller) away ends, as the
        // display manager context's NoAvailableAdapterClone ends an Extend one; of one display cloned; one that takes no part (APU).
        SLS = NStretch, DisplaySpanningGroup = NStretch, Cloned = DualClone, ClonePrimary = DualClone, CloneSecondary = DualClone,
        AllClone = DualClone, DELL = Extended, DELLCRT = SingleClone, APU = NotActive,
        // The Displays Manager 2 wizard's names (137): its desktop mode step extends for Eyefinity and disables the
        // second display for a single desktop; its rotation page labels Independent desktops, the EyefinityPro clone
        // and the CatalystVision/CatalystPlex stretches.
        Extended_ = Extended, ExtendedDesktop = Extended, Extended_Desktop = Extended, Independent = Extended, Eyefinity = Extended,
        Clone_ = DualClone, EyefinityPro = DualClone, WinSep = DualClone, Single_ = Single, Single_Desktop = Single,
        Stretch_ = HStretch, CatalystVision = HStretch, CatalystPlex = VStretch
    }

    /// <summary>
    /// Defines the rotational angles.
    /// </summary>
    public enum Angle
    {
        /// <summary>
        /// 0 deg.
        /// </summary>
        Landscape = 0,

        /// <summary>
        /// 90 deg.
        /// </summary>
        RotateRight = 90,

        /// <summary>
        /// 180 deg.
        /// </summary>
        Rotate180   = 180,

        /// <summary>
        /// 270 deg.
        /// </summary>
        RotateLeft  = 270,

        // The names the runtime uses for the same angles.
        P0 = Landscape,
        P90 = RotateRight,
        P180 = Rotate180,
        P270 = RotateLeft,
        CW_90 = RotateRight,
        CW_180 = Rotate180,
        CW_270 = RotateLeft,
        Angle90 = RotateRight,
        Angle270 = RotateLeft,
        _90 = RotateRight,
        Angle0 = Landscape, Angle0000 = Landscape, OrientationRotation0 = Landscape,
        NotRotated = Landscape, Rotated90 = RotateRight, Rotated180 = Rotate180, Angle180 = Rotate180, Rotated270 = RotateLeft,
        Rotate_0 = Landscape, Rotate_90 = RotateRight, Rotate_180 = Rotate180, Rotate_270 = RotateLeft, Zero = Landscape, Ninety = RotateRight,
        OneEighty = Rotate180, TwoSeventy = RotateLeft, Landscape_90 = RotateRight, Landscape_270 = RotateLeft, Degrees90 = RotateRight, Degrees270 = RotateLeft,
        // The Displays Manager page's (135) names.
        Portrait = RotateRight, PackedLandscape = Rotate180, PackedPortrait = RotateLeft, Deg_000 = Landscape, Deg_090 = RotateRight, Deg_180 = Rotate180, Deg_270 = RotateLeft,
        LAND_SCAPE = Landscape, CLOCK_WISE = RotateRight, CLOCK_WISE_180 = Rotate180, CLOCK_WISE_270 = RotateLeft,
        // The Displays Manager 2 dashboard's names.
        A90 = RotateRight, A270 = RotateLeft, ReversePortrait = RotateLeft, DEGREES_0 = Landscape, DEGREES_90 = RotateRight,
        DEGREES_180 = Rotate180, DEGREES_270 = RotateLeft,
        // The Displays Manager 2 wizard's names.
        Rotate90 = RotateRight, Rotate270 = RotateLeft, Portrait_90 = RotateRight, Portrait_270 = RotateLeft
    }

    /// <summary>
    /// Defines the rotational angles in Mask format.  To be used by UI in conjunction with SDisplayModeInfo
    /// to disable/enable the UI option per display.  Modes are allowed to rotate to.
    /// </summary>
    public enum AngleMask
    {
        /// <summary>
        /// 0 deg.
        /// </summary>
        Landscape = 0x0001,

        /// <summary>
        /// 90 deg.
        /// </summary>
        RotateRight = 0x0002,

        /// <summary>
        /// 180 deg.
        /// </summary>
        Rotate180 = 0x0004,

        /// <summary>
        /// 270 deg.
        /// </summary>
        RotateLeft = 0x0008
    }

    /// <summary>
    /// Defines the colour depth in bits per pixel.
    /// </summary>
    public enum Bpp
    {
        /// <summary>
        /// 8 bit per pixel
        /// </summary>
        Low     = 8,

        /// <summary>
        /// 16 bit per pixel
        /// </summary>
        Medium  = 16,

        /// <summary>
        /// 32 bit per pixel
        /// </summary>
        High    = 32,

        // The Displays Manager's names.
        Eight = Low, Sixteen = Medium, ThirtyTwo = High, BPP_16 = Medium, BPP_8 = Low,
        BppType8 = Low, BppType16 = Medium, BppType32 = High, BPP32 = High, B32 = High,
        Bpp8 = Low, Bpp16 = Medium, Bpp32 = High
    }

    /// <summary>
    /// Defines the colour encoding formats for setting a video mode.
    /// </summary>
    public enum ColourDepthFormat
    {
        /// <summary>
        /// 565 format, 16 bit per pixel
        /// </summary>
	    ColourBit565	= 1,
        
        /// <summary>
        /// ARGB_8888, 32 bit per pixel
        /// </summary>
	    ColourBit8888	= 2
    }
    
    /// <summary>
    /// Defines the compensation type.
    /// </summary>
    public enum CompensationType
    {
        /// <summary>
        /// No Compensation
        /// </summary>
        None = 0,

        /// <summary>
        /// Compensated for Bezel overlap
        /// </summary>
        Bezel = 1,

        /// <summary>
        /// Compensated for Overlap
        /// </summary>
        Overlap = 2,

        // The Displays Manager 2 dashboard's names.
        BezelCompensationN = Bezel, PIN_VISIBLE = Overlap
    }

    /// <summary>
    /// Defines the method in which the displays are detected.
    /// </summary>
    public enum DisplayDetection
    {
        /// <summary>
        /// Automatic detection.
        /// </summary>
        Automatic = 0,

        /// <summary>
        /// Manual detection.
        /// </summary>
        Manual = 1
    }

    /// <summary>
    /// Marked [Serializable] so that values of this struct can go through binary or other
    /// serializer-based copying along with the types that hold them. Every field has to stay
    /// serializable, and renaming a field changes the stored form.
    /// </summary>
    [ Serializable ]
    public struct DisplaySplitSibling
    {
        /// <summary>
        /// Adapter index of the sibling display. It is kept as a plain int so that a
        /// default-constructed struct holds 0, which is also a valid index, so a zero here does not
        /// by itself mean "no sibling".
        /// </summary>
        public int AdapterIndex;
        /// <summary>
        /// Display index of the sibling on that adapter. Together with AdapterIndex it identifies
        /// one display, and both have to be read as a pair.
        /// </summary>
        public int DisplayIndex;
        /// <summary>
        /// Role of the sibling in the split. In a default-constructed struct this field is
        /// SplitDisplayType.Disabled (0), so a zeroed entry reads as "no split declared" and not as
        /// a Main or Shadow partner.
        /// </summary>
        public SplitDisplayType Type;
    }

    /// <summary>
    /// Defines the OS Type
    /// </summary>
    public enum OSType
    {
        /// <summary>
        /// OS type XP
        /// </summary>
        XP          = 0,

        /// <summary>
        /// OS type 2000
        /// </summary>
        W2K         = 1,

        /// <summary>
        /// OS type Vista
        /// </summary>
        Vista       = 2,

        /// <summary>
        /// OS type Seven
        /// </summary>
        WIN7        = 3
    }

    /// <summary>
    /// Defines the output devices types
    /// </summary>
    public enum OutputType
    {
        /// <summary>
        /// An undefined output device
        /// </summary>
        Unknown     = 0,
        None        = Unknown,

        /// <summary>
        /// A composite output device
        /// </summary>
        Composite   = 1,

        /// <summary>
        /// An S-Video output device
        /// </summary>
        SVideo      = 2,

        /// <summary>
        /// An analog output device
        /// </summary>
        Analog      = 3,

        /// <summary>
        /// A digital output device
        /// </summary>
        Digital     = 4,

        /// <summary>
        /// A DisplayPort output device
        /// </summary>
        DP         = 5,

        /// <summary>
        /// An HDMI output device
        /// </summary>
        HDMI        = 6,

        /// <summary>
        /// A DVI output device
        /// </summary>
        DVI         = 7
    }

    /// <summary>
    /// Defines the platform.
    /// </summary>
    public enum Platform
    {
        /// <summary>
        /// Desktop Platform.
        /// </summary>
        Desktop = 0,

        /// <summary>
        /// Mobile Platform.
        /// </summary>
        Mobile = 1,

        // The runtime's names: a switchable-graphics platform is a mobile one.
        Normal = Desktop,
        Switchable = Mobile,
        PlatformMobile = Mobile
    }

    /// <summary>
    /// Defines the panning mode.
    /// </summary>
    public enum PanningMode
    {
        /// <summary>
        /// No Panning.
        /// </summary>
        No_Panning = 0,

        /// <summary>
        /// At Least One No Panning.
        /// </summary>
        At_Least_One_No_Panning = 1,

        /// <summary>
        /// Allow Panning.
        /// </summary>
        Allow_Panning = 2,

        /// <summary>
        /// Panning across an Eyefinity display group; the runtime checks for it, Value_PanningMode
        /// does not take it.
        /// </summary>
        LANLETRAEyefinity = 3
    }

    /// <summary>
    /// Defines the PowerXpress mode.
    /// </summary>
    public enum PowerXpressMode
    {
        /// <summary>
        /// No PowerXpress.
        /// </summary>
        None = 0,

        /// <summary>
        /// LANLETRA-Brand PowerXpress.
        /// </summary>
        LANLETRABrand = 1,

        /// <summary>
        /// Non LANLETRA-Brand PowerXpress.
        /// </summary>
        OtherBrand = 2,

        /// <summary>
        /// The runtime's name: the integrated (other-brand) GPU is the one in use.
        /// </summary>
        iGPU = OtherBrand,

        /// <summary>
        /// The pages' names: two LANLETRA GPUs (Type1), another brand's integrated GPU beside a LANLETRA one (Type2).
        /// </summary>
        Type1 = LANLETRABrand,
        Type2 = OtherBrand,

        // The multi-GPU aspects' names: level zero is a platform without PowerXpress.
        LevelZero = None, Integrated = iGPU
    }

    /// <summary>
    /// Defines the PowerXpress platform mode.
    /// Used to simplify UI interfacing.
    /// </summary>
    public enum PowerXpressPlatform
    {
        /// <summary>
        /// No PowerXpress platform.
        /// </summary>
        None = 0,

        /// <summary>
        /// Muxed PowerXpress platform.
        /// </summary>
        Muxed = 1,

        /// <summary>
        /// Muxless PowerXpress platform.
        /// </summary>
        Muxless = 2,

        /// <summary>
        /// Another brand's (Intel) integrated GPU beside this one; the caste of this card does not report it.
        /// </summary>
        Intel = 3
    }

    /// <summary>
    /// Defines the method in which the system is connected to PowerXpress capable devices.
    /// </summary>
    public enum PowerXpressLinkMethods
    {
        /// <summary>
        /// PowerXpress not available in the system.
        /// </summary>
        NotAvailable = 0,

        /// <summary>
        /// Locked to fixed GPU.
        /// </summary>
        FixedGPU = 1,

        /// <summary>
        /// Dynamic link.
        /// </summary>
        Dynamic = 2
    }

    /// <summary>
    /// Defines the active GPU.
    /// </summary>
    public enum ActiveGPU
    {
        /// <summary>
        /// Using the LANLETRA-Brand GPU.
        /// </summary>
        LANLETRABrand = 1,

        /// <summary>
        /// Using the non LANLETRA-Brand GPU.
        /// </summary>
        OtherBrand = 2
    }

    /// <summary>
    /// Defines the Multi-Adapter render mode setting.
    /// </summary>
    public enum ALICrossFireMode
    {
        /// <summary>
        /// ALI CrossFire mode is disabled.
        /// </summary>
        None = 0,

        /// <summary>
        /// ALI CrossFire mode is using LANLETRA-Brand parts.
        /// </summary>
        LANLETRABrand = 1,

        /// <summary>
        /// ALI CrossFire mode is using non LANLETRA-Brand parts.
        /// </summary>
        OtherBrand = 2
    }

    /// <summary>
    /// Defines the special SLS map index values.
    /// </summary>
    public enum SpecialNewSLSMapIndex
    {
        /// <summary>
        /// Signals that no new SLS map index has been assigned yet.
        /// </summary>
        NoNewSLSMapxIndexYet        = -1,

        /// <summary>
        /// Signals a failure to create a new SLS map.
        /// </summary>
        NewSLSMapCreationFail      = -2
    }

    /// <summary>
    /// Defines the SplitDisplay modes supported.
    /// </summary>
    public enum SplitDisplayMode
    {
        /// <summary>
        /// Split-Display not supported.
        /// </summary>
        None = 0,

        /// <summary>
        /// Split-Display into 4:3 left, one 16:9.
        /// </summary>
        Left_4_3 = 1,

        // The Displays Manager's split surface's names (125): the wide panel's split and the cloned split; no runtime
        // reports them.
        SDM_RADEON_HDT = 2,
        SDM_CLONE = 3
    }

    #endregion

    #region Delegate Declarations
    /// <summary>
    /// Defines the Graphics aspect delegate type.
    /// </summary>
    /// <param name="newSCaste">The newly updated caste reference.</param>
    /// <param name="newSAdapters">The newly updated array of adapters reference.</param>
    public delegate void NotifyGraphicsCaste(SCaste newSCaste, SAdapter[] newSAdapters);
    #endregion

    #region Interface Declarations
    /// <summary>
    /// Defines the Graphics aspect.
    /// </summary>
    public interface IGraphicsAspect : IAspect, IMBRO
    {
        /// <summary>
        /// Registers an iRunTime to this aspect for preview purposes.
        /// </summary>
        /// <param name="imbro">The iRunTime to register to this aspect.</param>
        void RegisterPreviewMode(IMBRO imbro);

        /// <summary>
        /// Unregisters an iRunTime from this aspect. 
        /// </summary>
        /// <param name="imbro">The iRunTime to unregister to this aspect.</param>
        void UnregisterPreviewMode(IMBRO imbro);
    }

    /// <summary>
    /// Defines an interface expected to be implemented by iRunTime
    /// observers for Graphics.
    /// </summary>
    public interface IObserveGraphicsCasteValueChanges
    {
        /// <summary>
        /// Called with the new caste and the full adapter array after a graphics caste value has
        /// changed. The signature matches the NotifyGraphicsCaste delegate, so an implementing
        /// method can also be attached as that delegate. Implementers should expect both arguments
        /// to describe the same updated state and should take them as a pair.
        /// </summary>
        void NotifyeeGraphicsCasteValueChanges(SCaste newSCaste, SAdapter[] newSAdapters);
    }

    /// <summary>
    /// Defines the interface expected to be implemented by iRunTimes
    /// observers for Graphics.
    /// </summary>
    public interface  IObserveGraphicsCasteValueUpdated 
    {
        /// <summary>
        /// Uses the same argument shape as NotifyeeGraphicsCasteValueChanges and
        /// NotifyGraphicsCaste, so one handler method can satisfy all three. The two observer
        /// interfaces are separate so that an observer can subscribe to changed notifications,
        /// updated notifications, or both.
        /// </summary>
        void NotifyeeGraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters);
    }

    /// <summary>
    /// Defines the interface expected to be implemented by the Graphics
    /// iGTSAdapter.
    /// </summary>
    public interface IRTGraphicsAdapter : IAdapter, IMBRO
    {
	    /// <summary>
        /// Configures a display for Split-Display functionality.
	    /// </summary>
        /// <param name="displayIndex">The display index to configure. (0-based)</param>
        /// <param name="splitDisplaySettings">The display configurations.</param>
        /// <param name="refreshNeeded">Signals a display configuration modification occured.</param>
        void UpdateSplitDisplaySettings(int displayIndex, DisplaySplitDisplay splitDisplaySettings, bool refreshNeeded);
    }
    #endregion
}
