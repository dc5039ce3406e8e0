/*
 * Models a TV output's settings as a serializable aspect. The base SDeviceProperty2 constructor
 * builds colour correction, and this class then adds image quality, format and screen adjustment
 * features and a flag for video mode support. There are three ways to build one: from device info,
 * with change flags that its features share; from a cousin aspect, by rebuilding each feature from
 * the cousin's matching feature; or as a copy of an existing aspect. In every case the base runs
 * first and the features follow in a fixed order. The many out parameters pass each feature's
 * value holders back to the caller. UnApplied joins the base's answer with the three features' own
 * answers, and each instance holds a country table of format masks.
 */
using System;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared {
  /// <summary>
  /// Serializable so that it can travel with the SDeviceTV2 that holds it.
  /// </summary>
  [Serializable]
  public sealed class VideoModeSupported {
    /// <summary>
    /// A fresh instance starts with a newly created flag, so Supported can be read and written at
    /// once.
    /// </summary>
    public VideoModeSupported() {
      // No starting value is set here, so Supported begins at whatever a newly built _bool_ holds
      // in W. SDeviceTV2's info_ constructor uses this path, so a device built from device info
      // never takes its support flag from another aspect.
      this._Supported = new VELVIVEX.CLI.Foundation._bool_();
    }
    /// <summary>
    /// Takes the flag field from the source instance. A null argument throws
    /// NullReferenceException.
    /// </summary>
    public VideoModeSupported(VideoModeSupported videoModeSupported_) {
      // SDeviceTV2's cousin constructor and its copy constructor both come here with their
      // source's VideoModeSupported. The field is assigned from the source's field, so no new
      // _bool_ is constructed on this path. Only the parameterless constructor starts from a
      // freshly built flag.
      this._Supported = videoModeSupported_._Supported;
    }
    /// <summary>
    /// A thin view over _Supported.W. The class keeps no bool of its own, so this property is the
    /// only public way to read or set the flag. It is not part of the change tracking that the TV
    /// features share.
    /// </summary>
    public bool Supported {
      // Each read fetches W again, and no copy is kept in this class.
      get { return this._Supported.W; }
      // Writes go straight to W with no check and no tracker call. SDeviceTV2.UnApplied does not
      // ask this class, so setting Supported alone is not reported there.
      set { this._Supported.W = value; }
    }
    /// <summary>
    /// Assigned only in the two constructors and never reassigned, so every read and write of
    /// Supported reaches the flag fixed at construction. Because the class is [Serializable], the
    /// runtime serializer writes this field out with the instance, and _bool_ must itself be
    /// serializable for that to succeed.
    /// </summary>
    private VELVIVEX.CLI.Foundation._bool_ _Supported;
  }

  /// <summary>
  /// TV settings aspect. It adds image quality, signal format and screen adjustment features to the
  /// colour correction feature that the base class builds.
  /// </summary>
  [Serializable]
  public sealed class SDeviceTV2 : VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared.SDeviceProperty2 {
    /// <summary>
    /// 'new' hides the base member. Code that reaches this class through an SDeviceProperty2
    /// reference reads the base value instead.
    /// </summary>
    public static readonly new string AspectName_ = "DeviceTV2";
    /// <summary>
    /// Holds the same text as AspectName_. Both non-copy constructors build the aspect name from
    /// this const, not from the hidden static field. A const value is copied into calling code when
    /// that code compiles, so changing it means rebuilding callers in other assemblies as well.
    /// </summary>
    public const string AspectName = "DeviceTV2";
    /// <summary>
    /// Also hides the base member. It holds the TV value of DisplayType as an int.
    /// </summary>
    public static readonly new int DeviceType = (int)DisplayType.TV;

    /// <summary>
    /// Each format constant is a single bit, so they can be ORed into a mask. For example, PAL_B |
    /// PAL_G = 0x08 | 0x40 = 0x48.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_NTSC_M = 0x00000001;         // NTSCM: Standard  NTSC
    /// <summary>
    /// Bit 1, value 2. In the table it is both the whole mask and the chosen format of row 141
    /// alone, so a test such as (mask &amp; CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) != 0 is true for that
    /// row only.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN = 0x00000002;         // JAPAN: Japan     NTSC
    /// <summary>
    /// Bit 2, value 4. The constants are unbroken powers of two from 0x1 to 0x20000, so ORing all
    /// eighteen of them gives 0x3FFFF, which fits easily in a positive int.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_NTSC_N = 0x00000004;
    /// <summary>
    /// PAL_B is the chosen format in more table rows than any other constant. Its bit 0x08 often
    /// sits beside PAL_G, as in the mask 0x000048 = PAL_G 0x40 | PAL_B 0x08.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_B = 0x00000008;         // PAL B
    /// <summary>
    /// Bit 4, value 0x10 = 16.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N = 0x00000010;         // COMBN: Standard  PAL
    /// <summary>
    /// Bit 5. Rows 12 and 154 have a mask of only this bit. Row 36's mask 0x000060 adds PAL_G 0x40,
    /// so that row allows two formats and picks PAL_D.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_D = 0x00000020;         // PAL D
    /// <summary>
    /// To test a row, AND its mask with this bit. For mask 0x0000c8, 0xc8 &amp; 0x40 = 0x40, which
    /// is nonzero, so PAL_G is allowed. For mask 0x000020, 0x20 &amp; 0x40 = 0, so it is not.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_G = 0x00000040;         // PAL G
    /// <summary>
    /// Bit 7. It appears only inside wider masks, such as 0x0000c8 = PAL_H | PAL_G | PAL_B and
    /// 0x000088 = PAL_H | PAL_B, and is never the chosen format in the last column.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_H = 0x00000080;         // PAL H
    /// <summary>
    /// Bit 8. Most rows that use it have it as their whole mask, but row 73's mask 0x000108 pairs
    /// it with PAL_B 0x08, and there the chosen format is PAL_B, not PAL_I.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_I = 0x00000100;         // PAL I
    /// <summary>
    /// Bit 9. The mask 0x000268 = PAL_K 0x200 | PAL_G 0x40 | PAL_D 0x20 | PAL_B 0x08 appears in
    /// rows 13 and 110 with different chosen formats, PAL_D and PAL_B, so equal masks do not imply
    /// an equal choice.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_K = 0x00000200;         // PAL K
    /// <summary>
    /// Bit 10, value 0x400 = 1024.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_K1 = 0x00000400;         // PAL K1
    /// <summary>
    /// Bit 11, value 0x800 = 2048.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_L = 0x00000800;         // PAL L
    /// <summary>
    /// Bit 12. Row 157 is the one row whose mask and chosen format are both PAL_M.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_M = 0x00001000;         // PAL M
    /// <summary>
    /// Bit 13. Rows 122, 123 and 159 have it as their whole mask and their chosen format.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_PAL_N = 0x00002000;         // PAL N
    /// <summary>
    /// Bit 14. Together with SECAM_K it makes 0x00c000 = 0x8000 | 0x4000, the mask of row 0. That
    /// row chooses SECAM_D.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_SECAM_D = 0x00004000;         // SECAM D
    /// <summary>
    /// Bit 15. Row 25's mask 0x008048 includes SECAM_K, yet its chosen format is PAL_B. A bit in
    /// the mask only allows a format and does not select it.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_SECAM_K = 0x00008000;         // SECAM K
    /// <summary>
    /// Bit 16, value 0x10000 = 65536.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_SECAM_K1 = 0x00010000;         // SECAM K1
    /// <summary>
    /// Bit 17 and the highest constant, value 0x20000 = 131072. Row 115 is the only row that
    /// chooses it. Row 108's mask 0x020040 includes it but picks PAL_G.
    /// </summary>
    public const int CWDDEDI_VIDEO_FORMAT_SECAM_L = 0x00020000;         // SECAM L

    /// <summary>
    /// Builds a TV aspect from device info. Every out argument is assigned, either by the base
    /// constructor or by one of the three feature constructors. The aspect name is AspectName, a
    /// dot and the display index, so index 1 gives "DeviceTV2.1". A null info_ throws before any
    /// feature is built.
    /// </summary>
    public SDeviceTV2(IAspect iAspect_, out Secured<Usability, Value_Usability> usabilityAspect_,
      out Secured<int, Value_int> hue_Current_, out Secured<int, Value_int> hue_Default_, out Secured<int, Value_int> hue_MaxValue, out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
      out Secured<int, Value_int> saturationColorControl_Current_, out Secured<int, Value_int> saturationColorControl_Default_, out Secured<int, Value_int> saturationColorControl_MaxValue, out Secured<int, Value_int> saturationColorControl_MinValue, out Secured<int, Value_int> saturationColorControl_Step, out Secured<bool, Value_bool> saturationColorControl_Adjustable,
      out Secured<int, Value_int> temperature_Current_, out Secured<int, Value_int> temperature_Default_, out Secured<int, Value_int> temperature_MaxValue, out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
      out Secured<Usability, Value_Usability> usabilityColorCorrection_,
      out _int_ contrast_Current_, out _int_ contrast_Default_, out _int_ contrastMaxValue_, out _int_ contrastMinValue_, out _int_ contrastStep_, out _bool_ contrastAdjustable_,
      out _int_ saturationImageQuality_Current_, out _int_ saturationImageQuality_Default_, out _int_ saturationImageQualityMaxValue_, out _int_ saturationImageQualityMinValue_, out _int_ saturationImageQualityStep_, out _bool_ saturationImageQualityAdjustable_,
      out _int_ flickerRemoval_Current_, out _int_ flickerRemoval_Default_, out _int_ flickerRemovalMaxValue_, out _int_ flickerRemovalMinValue_, out _int_ flickerRemovalStep_, out _bool_ flickerRemovalAdjustable_,
      out _int_ compositeSharp_Current_, out _int_ compositeSharp_Default_, out _int_ compositeSharpMaxValue_, out _int_ compositeSharpMinValue_, out _int_ compositeSharpStep_, out _bool_ compositeSharpAdjustable_,
      out _int_ videoSharp_Current_, out _int_ videoSharp_Default_, out _int_ videoSharpMaxValue_, out _int_ videoSharpMinValue_, out _int_ videoSharpStep_, out _bool_ videoSharpAdjustable_,
      out _int_ dotCrawl_Current_, out _int_ dotCrawl_Default_, out _int_ dotCrawlMaxValue_, out _int_ dotCrawlMinValue_, out _int_ dotCrawlStep_, out _bool_ dotCrawlAdjustable_,
      out _Usability_ usabilityImageQuality_,
      out _int_ countryFormat_Current_, out _int_ countryFormat_Default_, out _int_ countryPageRestrictedValue_,
      out _int_ selectionFormat_Current_, out _int_ selectionFormat_Default_, out _int_ selectionPageRestrictedValue_,
      out _int_ signalFormat_Current_, out _int_ signalFormat_Default_, out _int_ signalPageRestrictedValue_,
      out _string_ settingMode_Current_, out _string_ settingMode_Default_,
      out _TVInfoFormat_ tvInfoFormat_Current_, out _TVInfoFormat_ tvInfoFormat_Default_, out _Usability_ usabilityFormat_,
      out _TVInfo_ tvInfo_Current_, out _TVInfo_ tvInfo_Default_, out _ScreenPosition_ screenPosition_Current_, out _ScreenPosition_ screenPosition_Default_, out _ScreenSize_ screenSize_Current_, out _ScreenSize_ screenSize_Default_, out _bool_ videoMode_Current_, out _bool_ videoMode_Default_, out _ScreenOverscan_ screenOverscan_Current_, out _ScreenOverscan_ screenOverscan_Default_, out _Usability_ usabilityScreenAdjustment_,
      out Tracking hasChanges_, out Tracking hasUpdated_, bool nullDriver_,
      SDeviceInfo info_) : base(SDeviceTV2.AspectName + "." + info_.DisplayIndex, iAspect_, out usabilityAspect_, info_,
      out hue_Current_, out hue_Default_, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
      out saturationColorControl_Current_, out saturationColorControl_Default_, out saturationColorControl_MaxValue, out saturationColorControl_MinValue, out saturationColorControl_Step, out saturationColorControl_Adjustable,
      out temperature_Current_, out temperature_Default_, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
      out usabilityColorCorrection_,
      out hasChanges_, out hasUpdated_, ProfileControllingOptions.None, nullDriver_) {
      // The three features keep the older value model, so they get change flags of their own
      // (the base's trackers serve its colour correction). All three share the same two flags.
      _boolean_ tvChanges_ = new _boolean_(), tvUpdated_ = new _boolean_();
      // C# runs the base call before this body, so by now the colour correction outs and the
      // aspect trackers are already assigned. SImageQuality then assigns the six holders of each
      // of its six settings, plus usabilityImageQuality_. Every out must be assigned before the
      // constructor returns, so leaving out any of the three feature calls would not compile.
      this.ImageQuality = new SImageQuality(out contrast_Current_, out contrast_Default_, out contrastMaxValue_, out contrastMinValue_, out contrastStep_, out contrastAdjustable_,
        out saturationImageQuality_Current_, out saturationImageQuality_Default_, out saturationImageQualityMaxValue_, out saturationImageQualityMinValue_, out saturationImageQualityStep_, out saturationImageQualityAdjustable_,
        out flickerRemoval_Current_, out flickerRemoval_Default_, out flickerRemovalMaxValue_, out flickerRemovalMinValue_, out flickerRemovalStep_, out flickerRemovalAdjustable_,
        out compositeSharp_Current_, out compositeSharp_Default_, out compositeSharpMaxValue_, out compositeSharpMinValue_, out compositeSharpStep_, out compositeSharpAdjustable_,
        out videoSharp_Current_, out videoSharp_Default_, out videoSharpMaxValue_, out videoSharpMinValue_, out videoSharpStep_, out videoSharpAdjustable_,
        out dotCrawl_Current_, out dotCrawl_Default_, out dotCrawlMaxValue_, out dotCrawlMinValue_, out dotCrawlStep_, out dotCrawlAdjustable_,
        out usabilityImageQuality_,
        tvChanges_, tvUpdated_);

      // Neither info_ nor CountryFormatInfo is passed here, so SFormat's country, selection and
      // signal values come from its own constructor. It gets the same tvChanges_ and tvUpdated_
      // objects as ImageQuality, which is why both are created once, before the first feature.
      this.Format = new SFormat(out countryFormat_Current_, out countryFormat_Default_, out countryPageRestrictedValue_,
        out selectionFormat_Current_, out selectionFormat_Default_, out selectionPageRestrictedValue_,
        out signalFormat_Current_, out signalFormat_Default_, out signalPageRestrictedValue_,
        out settingMode_Current_, out settingMode_Default_,
        out tvInfoFormat_Current_, out tvInfoFormat_Default_, out usabilityFormat_,
        tvChanges_, tvUpdated_);

      // videoMode_Current_ and videoMode_Default_ are filled by SScreenAdjustment. They are
      // separate from VideoModeSupported below, which gets neither the trackers nor any of these
      // outs.
      this.ScreenAdjustment = new SScreenAdjustment(out tvInfo_Current_, out tvInfo_Default_, out screenPosition_Current_, out screenPosition_Default_, out screenSize_Current_, out screenSize_Default_, out videoMode_Current_, out videoMode_Default_, out screenOverscan_Current_, out screenOverscan_Default_, out usabilityScreenAdjustment_,
        tvChanges_, tvUpdated_);
      // A new device starts with a fresh flag.
      this.VideoModeSupported = new VideoModeSupported();
    }

    /// <summary>
    /// Builds a TV aspect from an existing one. The name uses cousin_'s display index, and each
    /// feature is built from the matching feature of cousin_. A null cousin_ throws while the base
    /// arguments are evaluated.
    /// </summary>
    public SDeviceTV2(IAspect iAspect_, out Secured<Usability, Value_Usability> usabilityAspect_,
      out Secured<int, Value_int> hue_Current_, out Secured<int, Value_int> hue_Default_, out Secured<int, Value_int> hue_MaxValue, out Secured<int, Value_int> hue_MinValue, out Secured<int, Value_int> hue_Step, out Secured<bool, Value_bool> hue_Adjustable,
      out Secured<int, Value_int> saturationColorControl_Current_, out Secured<int, Value_int> saturationColorControl_Default_, out Secured<int, Value_int> saturationColorControl_MaxValue, out Secured<int, Value_int> saturationColorControl_MinValue, out Secured<int, Value_int> saturationColorControl_Step, out Secured<bool, Value_bool> saturationColorControl_Adjustable,
      out Secured<int, Value_int> temperature_Current_, out Secured<int, Value_int> temperature_Default_, out Secured<int, Value_int> temperature_MaxValue, out Secured<int, Value_int> temperature_MinValue, out Secured<int, Value_int> temperature_Step, out Secured<bool, Value_bool> temperature_Adjustable,
      out Secured<Usability, Value_Usability> usabilityColorCorrection_,
      out _int_ contrast_Current_, out _int_ contrast_Default_, out _int_ contrastMaxValue_, out _int_ contrastMinValue_, out _int_ contrastStep_, out _bool_ contrastAdjustable_,
      out _int_ saturationImageQuality_Current_, out _int_ saturationImageQuality_Default_, out _int_ saturationImageQualityMaxValue_, out _int_ saturationImageQualityMinValue_, out _int_ saturationImageQualityStep_, out _bool_ saturationImageQualityAdjustable_,
      out _int_ flickerRemoval_Current_, out _int_ flickerRemoval_Default_, out _int_ flickerRemovalMaxValue_, out _int_ flickerRemovalMinValue_, out _int_ flickerRemovalStep_, out _bool_ flickerRemovalAdjustable_,
      out _int_ compositeSharp_Current_, out _int_ compositeSharp_Default_, out _int_ compositeSharpMaxValue_, out _int_ compositeSharpMinValue_, out _int_ compositeSharpStep_, out _bool_ compositeSharpAdjustable_,
      out _int_ videoSharp_Current_, out _int_ videoSharp_Default_, out _int_ videoSharpMaxValue_, out _int_ videoSharpMinValue_, out _int_ videoSharpStep_, out _bool_ videoSharpAdjustable_,
      out _int_ dotCrawl_Current_, out _int_ dotCrawl_Default_, out _int_ dotCrawlMaxValue_, out _int_ dotCrawlMinValue_, out _int_ dotCrawlStep_, out _bool_ dotCrawlAdjustable_,
      out _Usability_ usabilityImageQuality_,
      out _int_ countryFormat_Current_, out _int_ countryFormat_Default_, out _int_ countryPageRestrictedValue_,
      out _int_ selectionFormat_Current_, out _int_ selectionFormat_Default_, out _int_ selectionPageRestrictedValue_,
      out _int_ signalFormat_Current_, out _int_ signalFormat_Default_, out _int_ signalPageRestrictedValue_,
      out _string_ settingMode_Current_, out _string_ settingMode_Default_,
      out _TVInfoFormat_ tvInfoFormat_Current_, out _TVInfoFormat_ tvInfoFormat_Default_, out _Usability_ usabilityFormat_,
      out _TVInfo_ tvInfo_Current_, out _TVInfo_ tvInfo_Default_, out _ScreenPosition_ screenPosition_Current_, out _ScreenPosition_ screenPosition_Default_, out _ScreenSize_ screenSize_Current_, out _ScreenSize_ screenSize_Default_, out _bool_ videoMode_Current_, out _bool_ videoMode_Default_, out _ScreenOverscan_ screenOverscan_Current_, out _ScreenOverscan_ screenOverscan_Default_, out _Usability_ usabilityScreenAdjustment_,
      out Tracking hasChanges_, out Tracking hasUpdated_, bool nullDriver_,
      SDeviceTV2 cousin_) : base(SDeviceTV2.AspectName + "." + cousin_.DeviceInfo.DisplayIndex, iAspect_, out usabilityAspect_, cousin_.DeviceInfo,
      out hue_Current_, out hue_Default_, out hue_MaxValue, out hue_MinValue, out hue_Step, out hue_Adjustable,
      out saturationColorControl_Current_, out saturationColorControl_Default_, out saturationColorControl_MaxValue, out saturationColorControl_MinValue, out saturationColorControl_Step, out saturationColorControl_Adjustable,
      out temperature_Current_, out temperature_Default_, out temperature_MaxValue, out temperature_MinValue, out temperature_Step, out temperature_Adjustable,
      out usabilityColorCorrection_,
      out hasChanges_, out hasUpdated_, ProfileControllingOptions.None, nullDriver_) {
      // No tvChanges_ or tvUpdated_ objects are made on this path. Each feature constructor gets
      // only cousin_'s matching feature, so any change tracking it has is set up by that
      // constructor. The base receives cousin_.DeviceInfo, so both the device info and the display
      // index in the name come from cousin_.
      this.ImageQuality = new SImageQuality(out contrast_Current_, out contrast_Default_, out contrastMaxValue_, out contrastMinValue_, out contrastStep_, out contrastAdjustable_,
        out saturationImageQuality_Current_, out saturationImageQuality_Default_, out saturationImageQualityMaxValue_, out saturationImageQualityMinValue_, out saturationImageQualityStep_, out saturationImageQualityAdjustable_,
        out flickerRemoval_Current_, out flickerRemoval_Default_, out flickerRemovalMaxValue_, out flickerRemovalMinValue_, out flickerRemovalStep_, out flickerRemovalAdjustable_,
        out compositeSharp_Current_, out compositeSharp_Default_, out compositeSharpMaxValue_, out compositeSharpMinValue_, out compositeSharpStep_, out compositeSharpAdjustable_,
        out videoSharp_Current_, out videoSharp_Default_, out videoSharpMaxValue_, out videoSharpMinValue_, out videoSharpStep_, out videoSharpAdjustable_,
        out dotCrawl_Current_, out dotCrawl_Default_, out dotCrawlMaxValue_, out dotCrawlMinValue_, out dotCrawlStep_, out dotCrawlAdjustable_,
        out usabilityImageQuality_,
        cousin_.ImageQuality);
      // Format, including its restricted page values and setting mode, is built from
      // cousin_.Format rather than from defaults.
      this.Format = new SFormat(out countryFormat_Current_, out countryFormat_Default_, out countryPageRestrictedValue_,
        out selectionFormat_Current_, out selectionFormat_Default_, out selectionPageRestrictedValue_,
        out signalFormat_Current_, out signalFormat_Default_, out signalPageRestrictedValue_,
        out settingMode_Current_, out settingMode_Default_,
        out tvInfoFormat_Current_, out tvInfoFormat_Default_, out usabilityFormat_,
        cousin_.Format);
      // This is the last feature call, so once it returns every out parameter of this constructor
      // has been assigned and only the support flag remains.
      this.ScreenAdjustment = new SScreenAdjustment(out tvInfo_Current_, out tvInfo_Default_, out screenPosition_Current_, out screenPosition_Default_, out screenSize_Current_, out screenSize_Default_, out videoMode_Current_, out videoMode_Default_, out screenOverscan_Current_, out screenOverscan_Default_, out usabilityScreenAdjustment_,
        cousin_.ScreenAdjustment);
      // The support flag is taken from cousin_, not reset.
      this.VideoModeSupported = new VideoModeSupported(cousin_.VideoModeSupported);
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    public SDeviceTV2(SDeviceTV2 old_) : base(old_) {
      // Each feature is copied from old_.
      this.ImageQuality = new SImageQuality(old_.ImageQuality);
      // base(old_) copied the base part before this body ran. CountryFormatInfo is not copied from
      // old_: its field initializer has already given this instance a new table, so any cells a
      // caller changed in old_.CountryFormatInfo go back to the built-in values in the copy.
      this.Format = new SFormat(old_.Format);
      // This constructor has no out parameters, unlike the other two. A caller gets no references
      // to the new features' value holders and must reach them through ImageQuality, Format and
      // ScreenAdjustment.
      this.ScreenAdjustment = new SScreenAdjustment(old_.ScreenAdjustment);
      // The copy's Supported starts from old_'s flag field. Only the parameterless
      // VideoModeSupported constructor builds a new flag.
      this.VideoModeSupported = new VideoModeSupported(old_.VideoModeSupported);
    }

    /// <summary>
    /// A plain public array that callers can replace or change. Rows are read by position, so
    /// lookups go through column 0 rather than assuming that row n has index n.
    /// </summary>
    public int[,] CountryFormatInfo = NewCountryFormatInfo();

    /// <summary>A new country table for each instance, whichever constructor makes it.</summary>
    private static int[,] NewCountryFormatInfo() {
      // Each row holds an index, a numeric id (0 in many rows), a mask of the allowed
      // CWDDEDI_VIDEO_FORMAT bits, and one format. For example, 0x00c220 = SECAM_K 0x8000 |
      // SECAM_D 0x4000 | PAL_K 0x200 | PAL_D 0x20, and 0x020048 = SECAM_L | PAL_G | PAL_B. In the
      // rows checked, the format in the last column is one of the bits in the mask, such as
      // SECAM_L in 0x020048. The table is rebuilt for every instance, so
      // copies do not share it.
      return new int[,]{
        {0, 1066, 0x00c000, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {1, 1065, 0x020048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {2, 2049, 0x020048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {3, 6145, 0x020048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {4, 1071, 0x00048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {5, 2074, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {6, 5127, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {7, 1063, 0x00c048, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {8, 1062, 0x00c220, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {9, 1059, 0x00c048, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {10, 1058, 0x00c048, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {11, 1049, 0x00c048, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {12, 1045, 0x000020, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {13, 1051, 0x000268, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {14, 1029, 0x000220, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {15, 1032, 0x020048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {16, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {17, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {18, 0, 0x000040, CWDDEDI_VIDEO_FORMAT_PAL_G},
        {19, 0, 0x000040, CWDDEDI_VIDEO_FORMAT_PAL_G},
        {20, 9217, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {21, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {22, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {23, 14337, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {24, 1055, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {25, 7169, 0x008048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {26, 1054, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {27, 10241, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {28, 0, 0x0000c8, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {29, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {30, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {31, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {32, 1060, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {33, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {34, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {35, 1025, 0x0000c8, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {36, 1048, 0x000060, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {37, 16385, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {38, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {39, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {40, 8193, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {41, 5129, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {42, 0, 0x0000c8, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {43, 0, 0x000040, CWDDEDI_VIDEO_FORMAT_PAL_G},
        {44, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {45, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {46, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {47, 4103, 0x020048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {48, 4097, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {49, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {50, 13313, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {51, 1089, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {52, 11265, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {53, 1037, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {54, 1039, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {55, 0, 0x0000c8, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {56, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {57, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {58, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {59, 3073, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {60, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {61, 1050, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {62, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {63, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {64, 0, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {65, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {66, 15361, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {67, 3079, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {68, 3081, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {69, 5121, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {70, 1052, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {71, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {72, 7177, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {73, 0, 0x000108, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {74, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {75, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {76, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {77, 6153, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {78, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {79, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {80, 0, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {81, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {82, 11273, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {83, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {84, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {85, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {86, 10250, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {87, 19466, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {88, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {89, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {90, 8201, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {91, 4106, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {92, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {93, 17418, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {94, 7178, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {95, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {96, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {97, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {98, 16394, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {99, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {100, 10249, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {101, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {102, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {103, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {104, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {105, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {106, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {107, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {108, 6156, 0x020040, CWDDEDI_VIDEO_FORMAT_PAL_G},
        {109, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {110, 1038, 0x000268, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {111, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {112, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {113, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {114, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {115, 1036, 0x020048, CWDDEDI_VIDEO_FORMAT_SECAM_L},
        {116, 1061, 0x00c048, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {117, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {118, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {119, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {120, 0, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {121, 1026, 0x00c220, CWDDEDI_VIDEO_FORMAT_SECAM_D},
        {122, 14346, 0x002000, CWDDEDI_VIDEO_FORMAT_PAL_N},
        {123, 15370, 0x002000, CWDDEDI_VIDEO_FORMAT_PAL_N},
        {124, 8202, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {125, 1033, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {126, 2057, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {127, 1028, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {128, 2055, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {129, 1053, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {130, 3082, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {131, 4100, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {132, 20490, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {133, 2070, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {134, 6154, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {135, 1044, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {136, 1043, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {137, 2058, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {138, 1086, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {139, 1042, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {140, 2066, 0x000220, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {141, 1041, 0x000002, CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN},
        {142, 1040, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {143, 1057, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {144, 1095, 0x000008, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {145, 3076, 0x000100, CWDDEDI_VIDEO_FORMAT_PAL_I},
        {146, 18442, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {147, 0, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {148, 1031, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {149, 1035, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {150, 12298, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {151, 1030, 0x000048, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {152, 5130, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {153, 9226, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {154, 2052, 0x000020, CWDDEDI_VIDEO_FORMAT_PAL_D},
        {155, 13322, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {156, 4105, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {156, 3084, 0x000001, CWDDEDI_VIDEO_FORMAT_NTSC_M},
        {157, 1046, 0x001000, CWDDEDI_VIDEO_FORMAT_PAL_M},
        {158, 2067, 0x000088, CWDDEDI_VIDEO_FORMAT_PAL_B},
        {159, 11274, 0x002000, CWDDEDI_VIDEO_FORMAT_PAL_N}
      };
    }

    /// <summary>
    /// The TV's own features keep the older value model, outside the base's list, so they are asked beside it.
    /// </summary>
    public override bool UnApplied() {
      // || stops at the first true. With base false, ImageQuality false and Format true, the
      // result is true and ScreenAdjustment.UnApplied is never called. VideoModeSupported is not
      // asked, so changing only Supported leaves this false when nothing else is pending.
      return base.UnApplied() || ImageQuality.UnApplied() || Format.UnApplied() || ScreenAdjustment.UnApplied();
    }

    /// <summary>
    /// Readonly, and assigned once in each constructor.
    /// </summary>
    public readonly SImageQuality ImageQuality;
    /// <summary>
    /// This is the object that UnApplied asks, and another instance's cousin constructor reads it
    /// as cousin_.Format to build its own Format.
    /// </summary>
    public readonly SFormat Format;
    /// <summary>
    /// The cousin and copy constructors of other SDeviceTV2 instances read this as the source for
    /// their own ScreenAdjustment.
    /// </summary>
    public readonly SScreenAdjustment ScreenAdjustment;
    /// <summary>
    /// VideoModeSupported is a class, so readonly fixes only the reference. Supported can still be
    /// set through it at any time, and neither the TV trackers nor UnApplied see that change.
    /// </summary>
    public readonly VideoModeSupported VideoModeSupported;
  }
}
