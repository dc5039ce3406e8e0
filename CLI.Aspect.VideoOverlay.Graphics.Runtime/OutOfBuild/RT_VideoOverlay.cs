/*
 * Runs the video overlay settings of one graphics adapter: five colour adjustments (brightness,
 * contrast, saturation, gamma, hue) plus a display mode and theater settings pair. Check validates
 * the adapter and driver interfaces, then builds, registers and primes an instance. Values live in
 * FDN wrapper fields handed by ref to an SVideoOverlay shared state; Hw fields hold driver-unit
 * ranges and values, Db fields the GUI scale, and the paired properties convert linearly between
 * them. DoPut, the SetTemp methods and the hotkeys change Requested values, DoApply commits them
 * to Current and the driver, and DoCancel and DoFactory reset Requested to Current or Default.
 * With a null driver every driver call is skipped and built-in fallback ranges stand.
 */
using System;
using VELVIVEX.CLI.Aspect;
using VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared;
using AEM = VELVIVEX.AEM.Foundation;
using FDN = VELVIVEX.CLI.Foundation;
using CMP_RT = VELVIVEX.CLI.Component.Runtime.Shared;
using LOG = VELVIVEX.LOG.Foundation;
using DEMG= VELVIVEX.DEM.Graphics;
using CASTE_GRAPHICS = VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.VideoOverlay.Shared;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Runtime
{
    /// <summary>
    /// Base RTAspects drives the Refresh/Cancel/Apply/Factory/Notify cycle and calls the Do*
    /// overrides below; public members take LockAspect, so driver calls and shared-state writes for
    /// one instance are serialized with each other.
    /// </summary>
    sealed class RT_VideoOverlay : CMP_RT.RTAspects, IVideoOverlayAspect
    {
        /// <summary>
        /// One static lock object is passed to the base constructor by every instance, so all
        /// RT_VideoOverlay objects share it.
        /// </summary>
        static readonly object locker = new object();

        const string overlayFeatureName = "VideoVision";
        const string theaterFeatureName = "TheaterMode";

        /// <summary>
        /// Check compares this with the feature count the shared state reports and refuses to
        /// register the aspect on a mismatch.
        /// </summary>
        const int nFeatures = 2;
        const string Invalid = "Invalid DriverSettings propertyValue: ";
        readonly DEMG.AspectSetting[] aL;
        readonly CASTE_GRAPHICS.IGraphicsAdapter iGraphicsAdapter;
        readonly CASTE_GRAPHICS.IGraphicsCaste iGraphicsCaste;
        readonly DEMG.IDEMDriverSettings_0601 iDEMDriverSettings;
        readonly DEMG.IDEMVideoOverlaySettings_0600 iDEMVideoOverlaySettings;
        /// <summary>
        /// None of these readonly fields is assigned in this class; they are written only through
        /// the ref arguments in the constructor, and every member below dereferences them through
        /// .W, so they must be set once construction returns.
        /// </summary>
        readonly FDN._Usability_ AspectUsability;
        readonly FDN._int_ DisplayMode_Current;
        readonly FDN._int_ DisplayMode_Default;
        readonly FDN._int_ DisplayMode_Latest;
        readonly FDN._int_ TheaterSettings_Current;
        readonly FDN._int_ TheaterSettings_Default;
        readonly FDN._int_ TheaterSettings_Latest;
        readonly FDN._Usability_ TheaterUsability;
        /// <summary>
        /// Hw* fields take the driver row values in InitializeOverlayFeatureHW, Db* fields take the
        /// GUI range from SetGUIMinMax; Min and Max of each pair define the two ends of the linear
        /// mapping.
        /// </summary>
        readonly FDN._int_ HwBrightness_Current;
        readonly FDN._int_ HwBrightness_Default;
        readonly FDN._int_ HwBrightness_Latest;
        readonly FDN._int_ HwBrightness_Min;
        readonly FDN._int_ HwBrightness_Max;
        readonly FDN._int_ DbBrightness_Current;
        readonly FDN._int_ DbBrightness_Default;
        readonly FDN._int_ DbBrightness_Latest;
        readonly FDN._int_ DbBrightness_Min;
        readonly FDN._int_ DbBrightness_Max;
        readonly FDN._int_ HwGamma_Current;
        readonly FDN._int_ HwGamma_Default;
        readonly FDN._int_ HwGamma_Latest;
        readonly FDN._int_ HwGamma_Min;
        readonly FDN._int_ HwGamma_Max;
        readonly FDN._int_ DbGamma_Current;
        readonly FDN._int_ DbGamma_Default;
        readonly FDN._int_ DbGamma_Latest;
        readonly FDN._int_ DbGamma_Min;
        readonly FDN._int_ DbGamma_Max;
        /// <summary>
        /// The _C and _D fields play the parts that _Current and _Default play for the other items,
        /// as the Contrast and Saturation properties show.
        /// </summary>
        readonly FDN._int_ hwContrast_C;
        readonly FDN._int_ hwContrast_D;
        readonly FDN._int_ hwContrast_L;
        readonly FDN._int_ hwContrast_Min;
        readonly FDN._int_ hwContrast_Max;
        readonly FDN._int_ DbContrast_C;
        readonly FDN._int_ DbContrast_D;
        readonly FDN._int_ DbContrast_L;
        readonly FDN._int_ DbContrast_Min;
        readonly FDN._int_ DbContrast_Max;
        readonly FDN._int_ hwSaturation_C;
        readonly FDN._int_ hwSaturation_D;
        readonly FDN._int_ hwSaturation_L;
        readonly FDN._int_ hwSaturation_Min;
        readonly FDN._int_ hwSaturation_Max;
        readonly FDN._int_ DbSaturation_C;
        readonly FDN._int_ DbSaturation_D;
        readonly FDN._int_ DbSaturation_L;
        readonly FDN._int_ DbSaturation_Min;
        readonly FDN._int_ DbSaturation_Max;
        readonly FDN._int_ HwHue_Current;
        readonly FDN._int_ HwHue_Default;
        readonly FDN._int_ HwHue_Latest;
        readonly FDN._int_ HwHue_Min;
        readonly FDN._int_ HwHue_Max;
        readonly FDN._int_ DbHue_Current;
        readonly FDN._int_ DbHue_Default;
        readonly FDN._int_ DbHue_Latest;
        readonly FDN._int_ DbHue_Min;
        readonly FDN._int_ DbHue_Max;
        readonly FDN._Usability_ OverlayUsability;
        /// <summary>
        /// Shared state that owns the feature objects (overlayFeature, theaterFeature) whose
        /// Requested, Current, Default, Min and Max values the methods below compare and set.
        /// </summary>
        readonly SVideoOverlay s;
        /// <summary>
        /// Backing store for DoPreview; nothing else in this class reads it.
        /// </summary>
        bool _Preview;

        /// <summary>
        /// Maps the hardware value onto the GUI range and also stores the result in
        /// DbBrightness_Current, so reading the property has a side effect. Example with GUI
        /// -100..100 and driver -50..50 at 10: ratio 200/100 = 2, (10 - -50) * 2 = 120, 120 + -100
        /// = 20. The hardware range must not be zero: with Min equal to Max the float quotient is
        /// infinite or NaN.
        /// </summary>
        public int BrightnessCurrent
        {
            get
            {
                int maxMinDiff = DbBrightness_Max.W - DbBrightness_Min.W;
                int hwMaxMinDiff = HwBrightness_Max.W - HwBrightness_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwBrightness_Current.W - HwBrightness_Min.W);
                DbBrightness_Current.W = (int)convert + DbBrightness_Min.W;
                return DbBrightness_Current.W;
            }
            // Reverse mapping: stores the GUI value, then derives the hardware value with the
            // inverse ratio and truncates it toward zero. With the ranges above, 20 gives (20 -
            // -100) * 0.5 = 60, 60 + -50 = 10.
            set
            {
                int maxMinDiff = DbBrightness_Max.W - DbBrightness_Min.W;
                int hwMaxMinDiff = HwBrightness_Max.W - HwBrightness_Min.W;
                float convert = (float)hwMaxMinDiff / (float)maxMinDiff;
                DbBrightness_Current.W = value;
                convert *= (DbBrightness_Current.W - DbBrightness_Min.W);
                HwBrightness_Current.W = (int)convert + HwBrightness_Min.W;
            }
        }

        /// <summary>
        /// Same mapping as the BrightnessCurrent getter, applied to the hardware default and cached
        /// in DbBrightness_Default; there is no setter because defaults come only from the driver.
        /// </summary>
        public int BrightnessDefault
        {
            get
            {
                int maxMinDiff = DbBrightness_Max.W - DbBrightness_Min.W;
                int hwMaxMinDiff = HwBrightness_Max.W - HwBrightness_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwBrightness_Default.W - HwBrightness_Min.W);
                DbBrightness_Default.W = (int)convert + DbBrightness_Min.W;
                return DbBrightness_Default.W;
            }
        }

        /// <summary>
        /// With GUI 0..7 and the fallback hardware range 0..2, the ratio is 3.5, so hardware 1
        /// reads as 3 and hardware 2 as 7.
        /// </summary>
        public int GammaCurrent
        {
            get
            {
                int maxMinDiff = DbGamma_Max.W - DbGamma_Min.W;
                int hwMaxMinDiff = HwGamma_Max.W - HwGamma_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwGamma_Current.W - HwGamma_Min.W);
                DbGamma_Current.W = (int)convert + DbGamma_Min.W;
                return DbGamma_Current.W;
            }
            // Unlike the other setters, this one adds 0.05 before truncating, so a product that
            // lands a hair under a whole number still reaches it.
            set
            {
                int maxMinDiff = DbGamma_Max.W - DbGamma_Min.W;
                int hwMaxMinDiff = HwGamma_Max.W - HwGamma_Min.W;
                float convert = (float)hwMaxMinDiff / (float)maxMinDiff;
                DbGamma_Current.W = value;
                // Example with GUI 0..7 and hardware 0..2: ratio 2/7, value 7 gives 2.0 + 0.05 ->
                // 2, value 4 gives about 1.14 + 0.05 -> 1, value 3 gives about 0.86 + 0.05 -> 0.
                convert = convert * (DbGamma_Current.W - DbGamma_Min.W) + 0.05f;
                HwGamma_Current.W = (int)convert + HwGamma_Min.W;
            }
        }

        /// <summary>
        /// Default counterpart of GammaCurrent; it writes DbGamma_Default as a side effect.
        /// </summary>
        public int GammaDefault
        {
            get
            {
                int maxMinDiff = DbGamma_Max.W - DbGamma_Min.W;
                int hwMaxMinDiff = HwGamma_Max.W - HwGamma_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwGamma_Default.W - HwGamma_Min.W);
                DbGamma_Default.W = (int)convert + DbGamma_Min.W;
                return DbGamma_Default.W;
            }
        }

        /// <summary>
        /// Contrast uses the _C fields as its current value; the mapping and side-effect write
        /// match BrightnessCurrent.
        /// </summary>
        public int ContrastCurrent
        {
            get
            {
                int maxMinDiff = DbContrast_Max.W - DbContrast_Min.W;
                int hwMaxMinDiff = hwContrast_Max.W - hwContrast_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (hwContrast_C.W - hwContrast_Min.W);
                DbContrast_C.W = (int)convert + DbContrast_Min.W;
                return DbContrast_C.W;
            }
            set
            {
                int maxMinDiff = DbContrast_Max.W - DbContrast_Min.W;
                int hwMaxMinDiff = hwContrast_Max.W - hwContrast_Min.W;
                float convert = (float)hwMaxMinDiff / (float)maxMinDiff;
                DbContrast_C.W = value;
                convert *= (DbContrast_C.W - DbContrast_Min.W);
                hwContrast_C.W = (int)convert + hwContrast_Min.W;
            }
        }

        /// <summary>
        /// Maps the hardware default hwContrast_D into DbContrast_D.
        /// </summary>
        public int ContrastDefault
        {
            get
            {
                int maxMinDiff = DbContrast_Max.W - DbContrast_Min.W;
                int hwMaxMinDiff = hwContrast_Max.W - hwContrast_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (hwContrast_D.W - hwContrast_Min.W);
                DbContrast_D.W = (int)convert + DbContrast_Min.W;
                return DbContrast_D.W;
            }
        }

        /// <summary>
        /// Same linear mapping for saturation; with the default 0..200 on both sides the ratio is 1
        /// and values pass through unchanged.
        /// </summary>
        public int SaturationCurrent
        {
            get
            {
                int maxMinDiff = DbSaturation_Max.W - DbSaturation_Min.W;
                int hwMaxMinDiff = hwSaturation_Max.W - hwSaturation_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (hwSaturation_C.W - hwSaturation_Min.W);
                DbSaturation_C.W = (int)convert + DbSaturation_Min.W;
                return DbSaturation_C.W;
            }
            set
            {
                int maxMinDiff = DbSaturation_Max.W - DbSaturation_Min.W;
                int hwMaxMinDiff = hwSaturation_Max.W - hwSaturation_Min.W;
                float convert = (float)hwMaxMinDiff / (float)maxMinDiff;
                DbSaturation_C.W = value;
                convert *= (DbSaturation_C.W - DbSaturation_Min.W);
                hwSaturation_C.W = (int)convert + hwSaturation_Min.W;
            }
        }

        /// <summary>
        /// Maps the hardware default hwSaturation_D into DbSaturation_D.
        /// </summary>
        public int SaturationDefault
        {
            get
            {
                int maxMinDiff = DbSaturation_Max.W - DbSaturation_Min.W;
                int hwMaxMinDiff = hwSaturation_Max.W - hwSaturation_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (hwSaturation_D.W - hwSaturation_Min.W);
                DbSaturation_D.W = (int)convert + DbSaturation_Min.W;
                return DbSaturation_D.W;
            }
        }

        /// <summary>
        /// With GUI -300..300 and hardware -30..30, the ratio is 10: hardware 5 gives (5 - -30) *
        /// 10 = 350, 350 + -300 = 50. The setter runs it backward, 50 -&gt; 350 * 0.1 = 35 -&gt; 5.
        /// </summary>
        public int HueCurrent 
        {
            get
            {
                int maxMinDiff = DbHue_Max.W - DbHue_Min.W;
                int hwMaxMinDiff = HwHue_Max.W - HwHue_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwHue_Current.W - HwHue_Min.W);
                DbHue_Current.W = (int)convert + DbHue_Min.W;
                return DbHue_Current.W;
            }
            set
            {
                int maxMinDiff = DbHue_Max.W - DbHue_Min.W;
                int hwMaxMinDiff = HwHue_Max.W - HwHue_Min.W;
                float convert = (float)hwMaxMinDiff / (float)maxMinDiff;
                DbHue_Current.W = value;
                convert *= (DbHue_Current.W - DbHue_Min.W);
                HwHue_Current.W = (int)convert + HwHue_Min.W;
            }
        }

        /// <summary>
        /// Maps the hardware hue default into DbHue_Default.
        /// </summary>
        public int HueDefault
        {
            get
            {
                int maxMinDiff = DbHue_Max.W - DbHue_Min.W;
                int hwMaxMinDiff = HwHue_Max.W - HwHue_Min.W;
                float convert = (float)maxMinDiff / (float)hwMaxMinDiff;
                convert *= (HwHue_Default.W - HwHue_Min.W);
                DbHue_Default.W = (int)convert + DbHue_Min.W;
                return DbHue_Default.W;
            }
        }

        /// <summary>
        /// Holds the rows last read from the driver by InitializeOverlayFeatureHW; it stays an
        /// empty array with a null driver.
        /// </summary>
        DEMG.OverlayDataStruct[] OverlayData;

        /// <summary>
        /// The ref arguments to SVideoOverlay must follow the exact order of its constructor's
        /// parameters; because most share one type, swapping two would compile and silently
        /// cross-wire two settings. HasChanges and HasUpdated come from the base class and are
        /// handed over the same way. With nd true the two DEM interfaces arrive as null.
        /// </summary>
        public RT_VideoOverlay(FDN.AdaptersI adapter,CASTE_GRAPHICS.IGraphicsAdapter _iGraphicsAdapter,CASTE_GRAPHICS.IGraphicsCaste _iGraphicsCaste,DEMG.IDEMDriverSettings_0601 _iDEMDriverSettings,DEMG.IDEMVideoOverlaySettings_0600 _iDEMVideoOverlaySettings,bool nd)
            : base("VideoOverlay", adapter, CASTE_GRAPHICS.SGraphicsCaste.CasteName, locker)
        {
            iGraphicsAdapter = _iGraphicsAdapter;
            iGraphicsCaste = _iGraphicsCaste;
            iDEMDriverSettings = _iDEMDriverSettings;
            iDEMVideoOverlaySettings = _iDEMVideoOverlaySettings;
            nullDriver = nd;

            //Shared Section
            s = new SVideoOverlay(this, ref AspectUsability, ref DisplayMode_Current, ref DisplayMode_Default, ref DisplayMode_Latest, ref TheaterSettings_Current, ref TheaterSettings_Default, ref TheaterSettings_Latest, ref TheaterUsability, ref HwBrightness_Current, ref HwBrightness_Default, ref HwBrightness_Latest, ref HwBrightness_Min, ref HwBrightness_Max, ref DbBrightness_Current, ref DbBrightness_Default, ref DbBrightness_Latest, ref DbBrightness_Min, ref DbBrightness_Max, ref HwGamma_Current, ref HwGamma_Default, ref HwGamma_Latest, ref HwGamma_Min, ref HwGamma_Max, ref DbGamma_Current, ref DbGamma_Default, ref DbGamma_Latest, ref DbGamma_Min, ref DbGamma_Max, ref hwContrast_C, ref hwContrast_D, ref hwContrast_L, ref hwContrast_Min, ref hwContrast_Max, ref DbContrast_C, ref DbContrast_D, ref DbContrast_L, ref DbContrast_Min, ref DbContrast_Max, ref hwSaturation_C, ref hwSaturation_D, ref hwSaturation_L, ref hwSaturation_Min, ref hwSaturation_Max, ref DbSaturation_C, ref DbSaturation_D, ref DbSaturation_L, ref DbSaturation_Min, ref DbSaturation_Max, ref HwHue_Current, ref HwHue_Default, ref HwHue_Latest, ref HwHue_Min, ref HwHue_Max, ref DbHue_Current, ref DbHue_Default, ref DbHue_Latest, ref DbHue_Min, ref DbHue_Max, ref OverlayUsability, ref HasChanges, ref HasUpdated);
            // One-element array created here; no other member of this class reads or writes it.
            aL = new DEMG.AspectSetting[1];
        }

        /// <summary>
        /// Static factory: it returns without registering anything when the adapter is null, has no
        /// graphics adapter or caste interface, when a needed driver interface is missing, or when
        /// the feature is neither available nor forced by a null driver. Any exception is logged
        /// and swallowed.
        /// </summary>
        public static void Check(FDN.AdaptersI adapter)
        {
            CASTE_GRAPHICS.IGraphicsAdapter _iGraphicsAdapter;
            CASTE_GRAPHICS.IGraphicsCaste _iGraphicsCaste;
            DEMG.IDEMDriverSettings_0601 _iDEMDriverSettings = null;
            DEMG.IDEMVideoOverlaySettings_0600 _iDEMVideoOverlaySettings = null;
            try
            {
                // Each guard simply returns; nothing is logged for these early exits.
                if (adapter == null)
                    return;

                _iGraphicsAdapter = adapter as CASTE_GRAPHICS.IGraphicsAdapter;
                if (_iGraphicsAdapter == null)
                    return;
                if (adapter.caste == null)
                    return;

                _iGraphicsCaste = adapter.caste as CASTE_GRAPHICS.IGraphicsCaste;

                if (_iGraphicsCaste == null)
                    return;

                // With a null driver the DEM lookups are skipped, both interfaces stay null, and
                // the availability and Find checks below are bypassed by the || nd terms.
                bool nd = CMP_RT.RTAspects.CheckForNullDriver(adapter, "VideoOverlay");
                if (!nd)
                {
                    // Interfaces are fetched by the interface type's full name and cast; a lookup
                    // that does not yield the expected interface ends Check silently.
                    _iDEMDriverSettings = DEMG.G.GetIDEMI(typeof(DEMG.IDEMDriverSettings_0601).ToString()) as DEMG.IDEMDriverSettings_0601;
                    if (_iDEMDriverSettings == null)
                        return;
                    _iDEMVideoOverlaySettings = DEMG.G.GetIDEMI(typeof(DEMG.IDEMVideoOverlaySettings_0600).ToString()) as DEMG.IDEMVideoOverlaySettings_0600;
                    if (_iDEMVideoOverlaySettings == null)
                        return;
                }
                // Both Available for the current shell type and Find must pass for a real driver.
                if (_iGraphicsAdapter.Available("VideoOverlay", LOG.Services.shellType) || nd)
                {
                    if (_iGraphicsAdapter.Find("VideoOverlay") || nd)
                    {
                        if (adapter.aspectList != null)
                        {
                            RT_VideoOverlay runtimeAspect = new RT_VideoOverlay(adapter, _iGraphicsAdapter, _iGraphicsCaste,_iDEMDriverSettings,_iDEMVideoOverlaySettings, nd);
                            // The shape check runs after construction but before registration, so
                            // a mismatched instance is dropped without being added to aspectList.
                            int len = runtimeAspect.s.SFeatures.Length;
                            if (nFeatures != len)
                            {
                                LOG.Services.LogError("Expecting " + nFeatures + " features, but got " + len + " instead");
                                return;
                            }
                            // The aspect is added before the priming calls below, so if one of
                            // them throws it stays registered while the catch only logs.
                            adapter.aspectList.Add(runtimeAspect);
                            // Priming order: base Refresh, base Cancel, then a direct DoRefresh
                            // that re-reads the driver ranges and rescales the GUI values.
                            runtimeAspect.Refresh();
                            runtimeAspect.Cancel();
                            runtimeAspect.DoRefresh();
                            // Both flags are raised before ChangeAndNotify so that this first
                            // notification carries the freshly primed state.
                            runtimeAspect.HasChanges.W = true;
                            runtimeAspect.HasUpdated.W = true;
                            runtimeAspect.ChangeAndNotify();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors from any step above, including driver calls in the priming sequence, end
                // here.
                LOG.Services.Exception(e);
            }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Order matters: the hardware ranges must be filled before InitializeOverlayFeatureDB,
        /// because SetGUIMinMax reads them through the conversion properties.
        /// </summary>
        protected override void DoRefresh()
        {
            InitializeOverlayFeatureHW();
            InitializeOverlayFeatureDB();
            InitializeTheaterModeFeature();
        }

        /// <summary>
        /// Restores each overlay item whose Requested differs from Current. The driver is reset as
        /// well, because SetTempOverlayItem may already have pushed the uncommitted value. Theater
        /// values are reset the same way, in one driver call, because SetTempTheaterInfo may
        /// already have pushed them.
        /// </summary>
        protected override void DoCancel()
        {
            if (s.overlayFeature.brightness.DbBrightness.Requested != s.overlayFeature.brightness.DbBrightness.Current)
            {
                s.overlayFeature.brightness.DbBrightness.Requested = s.overlayFeature.brightness.DbBrightness.Current;
                // The reset pushes Current converted to hardware units, undoing any preview
                // SetTempOverlayItem sent.
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.BRIGHTNESS, s.overlayFeature.brightness.ConvertToHardware(s.overlayFeature.brightness.DbBrightness.Current));
            }
            if (s.overlayFeature.contrast.DbContrast.Requested != s.overlayFeature.contrast.DbContrast.Current)
            {
                s.overlayFeature.contrast.DbContrast.Requested = s.overlayFeature.contrast.DbContrast.Current;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.CONTRAST, s.overlayFeature.contrast.ConvertToHardware(s.overlayFeature.contrast.DbContrast.Current));
            }
            if (s.overlayFeature.saturation.DbSaturation.Requested != s.overlayFeature.saturation.DbSaturation.Current)
            {
                s.overlayFeature.saturation.DbSaturation.Requested = s.overlayFeature.saturation.DbSaturation.Current;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.SATURATION, s.overlayFeature.saturation.ConvertToHardware(s.overlayFeature.saturation.DbSaturation.Current));
            }
            if (s.overlayFeature.gamma.DbGamma.Requested != s.overlayFeature.gamma.DbGamma.Current)
            {
                s.overlayFeature.gamma.DbGamma.Requested = s.overlayFeature.gamma.DbGamma.Current;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.GAMMA, s.overlayFeature.gamma.ConvertToHardware(s.overlayFeature.gamma.DbGamma.Current));
            }
            if (s.overlayFeature.hue.DbHue.Requested != s.overlayFeature.hue.DbHue.Current)
            {
                s.overlayFeature.hue.DbHue.Requested = s.overlayFeature.hue.DbHue.Current;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.HUE, s.overlayFeature.hue.ConvertToHardware(s.overlayFeature.hue.DbHue.Current));
            }
            // The driver reset is checked before the Requested values are reset below; doing the
            // resets first would make this condition always false and skip the call.
            if (s.theaterFeature.displayMode.Requested != s.theaterFeature.displayMode.Current || s.theaterFeature.theaterSettings.Requested != s.theaterFeature.theaterSettings.Current)
            {
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayTheaterModeInfo(adapter.sAdapter.index, s.theaterFeature.displayMode.Current, s.theaterFeature.theaterSettings.Current);
            }
            // Each theater value is reset separately, so only the one that differs is touched.
            if (s.theaterFeature.displayMode.Requested != s.theaterFeature.displayMode.Current)
            {
                s.theaterFeature.displayMode.Requested = s.theaterFeature.displayMode.Current;
            }
            if (s.theaterFeature.theaterSettings.Requested != s.theaterFeature.theaterSettings.Current)
            {
                s.theaterFeature.theaterSettings.Requested = s.theaterFeature.theaterSettings.Current;
            }
        }

        /// <summary>
        /// NoteChange runs on the live state before a new SVideoOverlay is built from s and
        /// published as sAspect, so the published object reflects the change note.
        /// </summary>
        protected override void PreNotify()
        {
            s.NoteChange();
            // A new object is built on each notify, so clients get a separate SVideoOverlay object
            // rather than the live s.
            sAspect = new SVideoOverlay(s);
        }

        protected override void PostNotify()
        {
        }

        /// <summary>
        /// Takes only Requested values from a client's copy; Current, Default and the driver are
        /// not touched here, and DoApply is what commits them. Input that is not an SVideoOverlay
        /// is ignored.
        /// </summary>
        protected override void DoPut(FDN.SAspect clientSAspect)
        {
            // The as-cast yields null for other SAspect types, which skips the whole body.
            SVideoOverlay clientAspect = clientSAspect as SVideoOverlay;
            if(clientAspect!=null)
            {
                if (s.overlayFeature.brightness.DbBrightness.Requested != clientAspect.overlayFeature.brightness.DbBrightness.Requested)
                {
                    s.overlayFeature.brightness.DbBrightness.Requested = clientAspect.overlayFeature.brightness.DbBrightness.Requested;
                }
                if (s.overlayFeature.contrast.DbContrast.Requested != clientAspect.overlayFeature.contrast.DbContrast.Requested)
                {
                    s.overlayFeature.contrast.DbContrast.Requested = clientAspect.overlayFeature.contrast.DbContrast.Requested;
                }
                if (s.overlayFeature.gamma.DbGamma.Requested != clientAspect.overlayFeature.gamma.DbGamma.Requested)
                {
                    s.overlayFeature.gamma.DbGamma.Requested = clientAspect.overlayFeature.gamma.DbGamma.Requested;
                }
                if (s.overlayFeature.hue.DbHue.Requested != clientAspect.overlayFeature.hue.DbHue.Requested)
                {
                    s.overlayFeature.hue.DbHue.Requested = clientAspect.overlayFeature.hue.DbHue.Requested;
                }
                if (s.overlayFeature.saturation.DbSaturation.Requested != clientAspect.overlayFeature.saturation.DbSaturation.Requested)
                {
                    s.overlayFeature.saturation.DbSaturation.Requested = clientAspect.overlayFeature.saturation.DbSaturation.Requested;
                }
                if(s.theaterFeature.displayMode.Requested!=clientAspect.theaterFeature.displayMode.Requested)
                {
                    s.theaterFeature.displayMode.Requested = clientAspect.theaterFeature.displayMode.Requested;
                }
                if(s.theaterFeature.theaterSettings.Requested!=clientAspect.theaterFeature.theaterSettings.Requested)
                {
                    s.theaterFeature.theaterSettings.Requested = clientAspect.theaterFeature.theaterSettings.Requested;
                }
            }
        }

        public override void Destroy()
        {

        }

        /// <summary>
        /// Installs a GUI range for one item and rescales its current and default values to it.
        /// Unknown items fall through the switch unchanged; exceptions are logged, not rethrown.
        /// </summary>
        public void SetGUIMinMax(OVERLAYITEMS item, int min, int max, bool notifyChanges)
        {
            lock (LockAspect)
            {
                try
                {
                    switch (item)
                    {
                        case OVERLAYITEMS.BRIGHTNESS:
                            // Min and Max must be set first, because the properties read them to
                            // build the ratio.
                            DbBrightness_Min.W = min;
                            DbBrightness_Max.W = max;
                            // The getter already writes DbBrightness_Current as a side effect;
                            // this assignment stores the same value again.
                            DbBrightness_Current.W = this.BrightnessCurrent;
                            DbBrightness_Default.W = this.BrightnessDefault;
                            // Aligns the pending request with the shared state's Current, so no
                            // stale request survives the rescale.
                            s.overlayFeature.brightness.DbBrightness.Requested = s.overlayFeature.brightness.DbBrightness.Current;
                            break;
                        case OVERLAYITEMS.CONTRAST:
                            DbContrast_Min.W = min;
                            DbContrast_Max.W = max;
                            DbContrast_C.W = this.ContrastCurrent;
                            DbContrast_D.W = this.ContrastDefault;
                            s.overlayFeature.contrast.DbContrast.Requested = s.overlayFeature.contrast.DbContrast.Current;
                            break;
                        case OVERLAYITEMS.SATURATION:
                            DbSaturation_Min.W = min;
                            DbSaturation_Max.W = max;
                            DbSaturation_C.W = this.SaturationCurrent;
                            DbSaturation_D.W = this.SaturationDefault;
                            s.overlayFeature.saturation.DbSaturation.Requested = s.overlayFeature.saturation.DbSaturation.Current;
                            break;
                        case OVERLAYITEMS.GAMMA:
                            DbGamma_Min.W = min;
                            DbGamma_Max.W = max;
                            DbGamma_Current.W = this.GammaCurrent;
                            DbGamma_Default.W = this.GammaDefault;
                            s.overlayFeature.gamma.DbGamma.Requested = s.overlayFeature.gamma.DbGamma.Current;
                            break;
                        case OVERLAYITEMS.HUE:
                            DbHue_Min.W = min;
                            DbHue_Max.W = max;
                            DbHue_Current.W = this.HueCurrent;
                            DbHue_Default.W = this.HueDefault;
                            s.overlayFeature.hue.DbHue.Requested = s.overlayFeature.hue.DbHue.Current;
                            break;
                    }
                }
                catch(Exception e)
                {
                    // Only the message is logged; the range may be half-set if an exception fires
                    // mid-case.
                    LOG.Services.LogError("RT_VideoOverlay::SetGUIMinMax Failed:" + e.Message);
                }
            }
        }

        /// <summary>
        /// Previews one item: records it as Requested, converts it to hardware units and sends it
        /// to the driver without touching Current. Returns true when the driver returns 0 or there
        /// is no driver; false for an unknown item or an exception.
        /// </summary>
        public bool SetTempOverlayItem(OVERLAYITEMS item, int oValue)
        {
            lock (LockAspect)
            {
                int ret = 0;
                try
                {
                    int Value;
                    switch (item)
                    {
                        case OVERLAYITEMS.BRIGHTNESS:
                            // The GUI value is stored as given; no clamping to Min or Max happens
                            // here, so callers such as the hotkeys check the bounds themselves.
                            s.overlayFeature.brightness.DbBrightness.Requested = oValue;
                            Value = s.overlayFeature.brightness.ConvertToHardware(oValue);
                            break;

                        case OVERLAYITEMS.CONTRAST:
                            s.overlayFeature.contrast.DbContrast.Requested = oValue;
                            Value = s.overlayFeature.contrast.ConvertToHardware(oValue);
                            break;

                        case OVERLAYITEMS.SATURATION:
                            s.overlayFeature.saturation.DbSaturation.Requested = oValue;
                            Value = s.overlayFeature.saturation.ConvertToHardware(oValue);
                            break;

                        case OVERLAYITEMS.GAMMA:
                            s.overlayFeature.gamma.DbGamma.Requested = oValue;
                            Value = s.overlayFeature.gamma.ConvertToHardware(oValue);
                            break;

                        case OVERLAYITEMS.HUE:
                            s.overlayFeature.hue.DbHue.Requested = oValue;
                            Value = s.overlayFeature.hue.ConvertToHardware(oValue);
                            break;

                        // An unknown item returns before any driver call or Put.
                        default: return false;
                    }

                    // ret stays 0 with a null driver, which later reads as success.
                    if (!nullDriver)
                    {
                        ret = iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)item, Value);
                    }

                }
                catch (Exception e)
                {
                    LOG.Services.LogError("RT_VideoOverlay::SetTempOverlayItem Failed:" + e.Message);
                    return false;
                }

                //notify and cause the properties panel to be updated without the user having to push a toolbar button
                this.Put(s);

                // Put runs even when the driver returns a non-zero code; only the return value
                // reports the failure.
                return ret == 0 ? true : false;
            }
        }

        /// <summary>
        /// Reads the driver rows again and takes each known item's adjustable flag and its current
        /// value (converted to the GUI scale) as Requested. Row indexes outside the five items are
        /// ignored. The result is true when any of the five flags is set.
        /// </summary>
        public bool GetHardwareOverlayAdjustable()
        {
            lock (LockAspect)
            {
                // This local shadows the OverlayData field, so the field is left as
                // InitializeOverlayFeatureHW set it.
                DEMG.OverlayDataStruct[] OverlayData = new DEMG.OverlayDataStruct[0];
                SOverlayFeature sDataStruct = s.overlayFeature;
                if (!nullDriver)
                {
                    // With a null driver this block is skipped and the flags keep whatever values
                    // they already had.
                    iDEMVideoOverlaySettings.GetVideoOverlayAdjustDataAndInfo(adapter.sAdapter.index, out OverlayData);
                    foreach (DEMG.OverlayDataStruct row in OverlayData)
                    {
                        switch ((OVERLAYITEMS)row.OverlayItemIndex)
                        {
                            case OVERLAYITEMS.BRIGHTNESS:
                                sDataStruct.brightness.brightnessAdjustable = row.OverlayAdjustable;
                                sDataStruct.brightness.DbBrightness.Requested = sDataStruct.brightness.ConvertToGUI(row.CurrentValue);
                                break;
                            case OVERLAYITEMS.CONTRAST:
                                sDataStruct.contrast.contrastAdjustable = row.OverlayAdjustable;
                                sDataStruct.contrast.DbContrast.Requested = sDataStruct.contrast.ConvertToGUI(row.CurrentValue);
                                break;
                            case OVERLAYITEMS.GAMMA:
                                sDataStruct.gamma.gammaAdjustable = row.OverlayAdjustable;
                                sDataStruct.gamma.DbGamma.Requested = sDataStruct.gamma.ConvertToGUI(row.CurrentValue);
                                break;
                            case OVERLAYITEMS.HUE:
                                sDataStruct.hue.hueAdjustable = row.OverlayAdjustable;
                                sDataStruct.hue.DbHue.Requested = sDataStruct.hue.ConvertToGUI(row.CurrentValue);
                                break;
                            case OVERLAYITEMS.SATURATION:
                                sDataStruct.saturation.saturationAdjustable = row.OverlayAdjustable;
                                sDataStruct.saturation.DbSaturation.Requested = sDataStruct.saturation.ConvertToGUI(row.CurrentValue);
                                break;
                        }
                    }
                }
                // With no rows at all, the OR uses the earlier flag values, so the result can
                // still be true.
                sDataStruct.Adjustable = sDataStruct.brightness.brightnessAdjustable || sDataStruct.contrast.contrastAdjustable || sDataStruct.saturation.saturationAdjustable || sDataStruct.gamma.gammaAdjustable || sDataStruct.hue.hueAdjustable;
                return sDataStruct.Adjustable;
            }
        }

        /// <summary>
        /// Previews the theater pair: both Requested values are set, then one driver call sends
        /// them. Current is untouched until DoApply; unlike SetTempOverlayItem there is no Put
        /// here. Returns true on a 0 driver code or with no driver.
        /// </summary>
        public bool SetTempTheaterInfo(int displayMode, int theaterSettings)
        {
            lock (LockAspect)
            {
                int ret = 0;
                try
                {
                    // Requested is updated before the driver call, so it keeps the new values even
                    // if the call fails or throws.
                    s.theaterFeature.displayMode.Requested = displayMode;
                    s.theaterFeature.theaterSettings.Requested = theaterSettings;
                    if (!nullDriver)
                        ret = iDEMVideoOverlaySettings.SetVideoOverlayTheaterModeInfo(adapter.sAdapter.index, displayMode, theaterSettings);

                    return ret == 0 ? true : false;
                
                }
                catch (Exception e)
                {
                    LOG.Services.LogError("RT_VideoOverlay::SetTempTheaterInfo failed:" + e.Message);
                    return false;
                }
            }
        }

        /// <summary>
        /// Plain read/write of _Preview; setting it has no other effect in this class.
        /// </summary>
        protected override bool DoPreview
        {
            get
            {
                return _Preview;
            }
            set
            {
                _Preview = value;
            }
        }

        /// <summary>
        /// Each hotkey reads Requested, steps it by one within the feature's Max/Min, previews it
        /// through SetTempOverlayItem, then calls Apply(true) on the owning component; at a bound
        /// it does nothing.
        /// </summary>
        [AEM.HotKeyAction("Increase Overlay Brightness")]
        public void Action_IncOverlayBrightness()
        {
            int val = s.overlayFeature.brightness.DbBrightness.Requested;
            // Strictly less than Max, so with Max 100 the last step goes from 99 to 100.
            if (val < s.overlayFeature.brightness.DbBrightness.Max)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, val + 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Lower-bound twin of the increase action: with Min -100 the last step goes from -99 to
        /// -100.
        /// </summary>
        [AEM.HotKeyAction("Decrease Overlay Brightness")]
        public void Action_DecOverlayBrightness()
        {
            int val = s.overlayFeature.brightness.DbBrightness.Requested;
            if (val > s.overlayFeature.brightness.DbBrightness.Min)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, val - 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Same step-and-apply pattern for contrast, bounded above by DbContrast.Max.
        /// </summary>
        [AEM.HotKeyAction("Increase Overlay Contrast")]
        public void Action_IncOverlayContrast()
        {
            int val = s.overlayFeature.contrast.DbContrast.Requested;
            if (val < s.overlayFeature.contrast.DbContrast.Max)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, val + 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Bounded below by DbContrast.Min.
        /// </summary>
        [AEM.HotKeyAction("Deccrease Overlay Contrast")]
        public void Action_DecOverlayContrast()
        {
            int val = s.overlayFeature.contrast.DbContrast.Requested;
            if (val > s.overlayFeature.contrast.DbContrast.Min)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, val - 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// With the GUI range 0..7, each step is 1/7 of the hardware range, so several presses may
        /// send the same hardware value.
        /// </summary>
        [AEM.HotKeyAction("Increase Overlay Gamma")]
        public void Action_IncOverlayGamma()
        {
            int val = s.overlayFeature.gamma.DbGamma.Requested;
            if (val < s.overlayFeature.gamma.DbGamma.Max)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.GAMMA, val + 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Bounded below by DbGamma.Min.
        /// </summary>
        [AEM.HotKeyAction("Decrease Overlay Gamma")]
        public void Action_DecOverlayGamma()
        {
            int val = s.overlayFeature.gamma.DbGamma.Requested;
            if (val > s.overlayFeature.gamma.DbGamma.Min)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.GAMMA, val - 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Same pattern for saturation, bounded above by DbSaturation.Max.
        /// </summary>
        [AEM.HotKeyAction("Increase Overlay Saturation")]
        public void Action_IncOverlaySaturation()
        {
            int val = s.overlayFeature.saturation.DbSaturation.Requested;
            if (val < s.overlayFeature.saturation.DbSaturation.Max)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.SATURATION, val + 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Bounded below by DbSaturation.Min.
        /// </summary>
        [AEM.HotKeyAction("Decrease Overlay Saturation")]
        public void Action_DecOverlaySaturation()
        {
            int val = s.overlayFeature.saturation.DbSaturation.Requested;
            if (val > s.overlayFeature.saturation.DbSaturation.Min)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.SATURATION, val - 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// With the GUI range -300..300 over hardware -30..30, one step is a tenth of a hardware
        /// unit, so about ten presses move the driver value by one.
        /// </summary>
        [AEM.HotKeyAction("Increase Overlay Hue")]
        public void Action_IncOverlayHue()
        {
            int val = s.overlayFeature.hue.DbHue.Requested;
            if (val < s.overlayFeature.hue.DbHue.Max)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.HUE, val + 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Bounded below by DbHue.Min.
        /// </summary>
        [AEM.HotKeyAction("Decrease Overlay Hue")]
        public void Action_DecOverlayHue()
        {
            int val = s.overlayFeature.hue.DbHue.Requested;
            if (val > s.overlayFeature.hue.DbHue.Min)
            {
                this.SetTempOverlayItem(OVERLAYITEMS.HUE, val - 1);
                ((iRTComponent as FDN.IComponent)).Apply(true);
            }
        }

        /// <summary>
        /// Resets the overlay items through the base Factory path, then applies through the owning
        /// component.
        /// </summary>
        [AEM.HotKeyAction("Overlay Default")]
        public void Action_OverlayDefault()
        {
            // DoFactory returns early when no overlay item is adjustable, in which case the
            // following Apply finds nothing new from this path.
            this.Factory();
            ((iRTComponent as FDN.IComponent)).Apply(true);
        }

        /// <summary>
        /// Commits every Requested value that differs from Current: the conversion property stores
        /// the GUI value and the matching Hw field, then the driver receives the converted value.
        /// Theater changes are gathered and sent in one call.
        /// </summary>
        protected override void DoApply()
        {
            bool xTheaterInfo = false;

            // Items already equal are skipped, so a repeated Apply sends nothing to the driver.
            if (s.overlayFeature.brightness.DbBrightness.Current != s.overlayFeature.brightness.DbBrightness.Requested)
            {
                // The setter writes DbBrightness_Current and recomputes HwBrightness_Current; the
                // driver call then converts through the shared feature's ConvertToHardware.
                BrightnessCurrent = s.overlayFeature.brightness.DbBrightness.Requested;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.BRIGHTNESS, s.overlayFeature.brightness.ConvertToHardware(s.overlayFeature.brightness.DbBrightness.Requested));
            }
            if (s.overlayFeature.contrast.DbContrast.Current != s.overlayFeature.contrast.DbContrast.Requested)
            {
                ContrastCurrent = s.overlayFeature.contrast.DbContrast.Requested;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.CONTRAST, s.overlayFeature.contrast.ConvertToHardware(s.overlayFeature.contrast.DbContrast.Requested));
            }
            if (s.overlayFeature.saturation.DbSaturation.Current != s.overlayFeature.saturation.DbSaturation.Requested)
            {
                SaturationCurrent = s.overlayFeature.saturation.DbSaturation.Requested;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.SATURATION, s.overlayFeature.saturation.ConvertToHardware(s.overlayFeature.saturation.DbSaturation.Requested));
            }
            if (s.overlayFeature.gamma.DbGamma.Current != s.overlayFeature.gamma.DbGamma.Requested)
            {
                GammaCurrent = s.overlayFeature.gamma.DbGamma.Requested;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.GAMMA, s.overlayFeature.gamma.ConvertToHardware(s.overlayFeature.gamma.DbGamma.Requested));
            }
            if (s.overlayFeature.hue.DbHue.Current != s.overlayFeature.hue.DbHue.Requested)
            {
                HueCurrent = s.overlayFeature.hue.DbHue.Requested;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.HUE, s.overlayFeature.hue.ConvertToHardware(s.overlayFeature.hue.DbHue.Requested));
            }
            // Theater values have no conversion; they are copied as is into the _Current fields.
            if (s.theaterFeature.displayMode.Current != s.theaterFeature.displayMode.Requested)
            {
                DisplayMode_Current.W = s.theaterFeature.displayMode.Requested;
                xTheaterInfo = true;
            }
            if (s.theaterFeature.theaterSettings.Current != s.theaterFeature.theaterSettings.Requested)
            {
                TheaterSettings_Current.W = s.theaterFeature.theaterSettings.Requested;
                xTheaterInfo = true;
            }
            // The call passes the shared state's Current values, so at least one changed value
            // triggers a single update of both.
            if (xTheaterInfo)
            {
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayTheaterModeInfo(adapter.sAdapter.index, s.theaterFeature.displayMode.Current, s.theaterFeature.theaterSettings.Current);
            }
        }

        /// <summary>
        /// Restores the five overlay items to their defaults, previewing each on the driver, then
        /// commits them through DoApply if any changed. Theater values are not reset here.
        /// </summary>
        protected override void DoFactory()
        {
            bool needApply = false;

            // When no item reports itself adjustable, nothing is reset and nothing is applied.
            if(!s.overlayFeature.Adjustable)
            {
                return;
            }

            if (s.overlayFeature.brightness.DbBrightness.Requested != s.overlayFeature.brightness.DbBrightness.Default)
            {
                // Default is taken from the shared state, which the GUI-scale DbXxx_Default values
                // feed through SetGUIMinMax.
                s.overlayFeature.brightness.DbBrightness.Requested = s.overlayFeature.brightness.DbBrightness.Default;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.BRIGHTNESS, s.overlayFeature.brightness.ConvertToHardware(s.overlayFeature.brightness.DbBrightness.Default));
                needApply = true;
            }
            if (s.overlayFeature.contrast.DbContrast.Requested != s.overlayFeature.contrast.DbContrast.Default)
            {
                s.overlayFeature.contrast.DbContrast.Requested = s.overlayFeature.contrast.DbContrast.Default;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.CONTRAST, s.overlayFeature.contrast.ConvertToHardware(s.overlayFeature.contrast.DbContrast.Default));
                needApply = true;
            }
            if (s.overlayFeature.saturation.DbSaturation.Requested != s.overlayFeature.saturation.DbSaturation.Default)
            {
                s.overlayFeature.saturation.DbSaturation.Requested = s.overlayFeature.saturation.DbSaturation.Default;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.SATURATION, s.overlayFeature.saturation.ConvertToHardware(s.overlayFeature.saturation.DbSaturation.Default));
                needApply = true;
            }
            if (s.overlayFeature.gamma.DbGamma.Requested != s.overlayFeature.gamma.DbGamma.Default)
            {
                s.overlayFeature.gamma.DbGamma.Requested = s.overlayFeature.gamma.DbGamma.Default;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.GAMMA, s.overlayFeature.gamma.ConvertToHardware(s.overlayFeature.gamma.DbGamma.Default));
                needApply = true;
            }
            if (s.overlayFeature.hue.DbHue.Requested != s.overlayFeature.hue.DbHue.Default)
            {
                s.overlayFeature.hue.DbHue.Requested = s.overlayFeature.hue.DbHue.Default;
                if (!nullDriver)
                    iDEMVideoOverlaySettings.SetVideoOverlayAdjustData(adapter.sAdapter.index, (int)OVERLAYITEMS.HUE, s.overlayFeature.hue.ConvertToHardware(s.overlayFeature.hue.DbHue.Default));
                needApply = true;
            }
            
            // DoApply then finds each reset item's Requested differing from Current and commits
            // it, sending it to the driver a second time.
            if(needApply)
                DoApply();
        }

        /// <summary>
        /// First seeds fallback ranges with current and default 0, then overwrites each item the
        /// driver reports. Items the driver does not list, or all items with a null driver, keep
        /// the fallbacks.
        /// </summary>
        void InitializeOverlayFeatureHW()
        {
            SOverlayFeature sDataStruct = s.overlayFeature;

            // Fallback hardware ranges: brightness -100..100, contrast 0..200, gamma 0..2, hue
            // -30..30, saturation 0..200.
            HwBrightness_Min.W = -100;
            HwBrightness_Max.W = 100;
            HwBrightness_Current.W = 0;
            HwBrightness_Default.W = 0;

            hwContrast_Min.W = 0;
            hwContrast_Max.W = 200;
            hwContrast_C.W = 0;
            hwContrast_D.W = 0;

            HwGamma_Min.W = 0;
            HwGamma_Max.W = 2;
            HwGamma_Current.W = 0;
            HwGamma_Default.W = 0;

            HwHue_Min.W = -30;
            HwHue_Max.W = 30;
            HwHue_Current.W = 0;
            HwHue_Default.W = 0;

            hwSaturation_Min.W = 0;
            hwSaturation_Max.W = 200;
            hwSaturation_C.W = 0;
            hwSaturation_D.W = 0;

            // Reset to empty first so that with a null driver the field never keeps rows from an
            // earlier refresh.
            OverlayData = new DEMG.OverlayDataStruct[0];
            if (!nullDriver)
            {
                // The driver replaces the array through the out parameter.
                iDEMVideoOverlaySettings.GetVideoOverlayAdjustDataAndInfo(adapter.sAdapter.index, out OverlayData);
                foreach(DEMG.OverlayDataStruct row in OverlayData)
                {
                    // Rows are matched by their item index; an index outside the five items is
                    // ignored, and a repeated index overwrites the earlier row.
                    switch((OVERLAYITEMS)row.OverlayItemIndex)
                    {
                        case OVERLAYITEMS.BRIGHTNESS:
                                HwBrightness_Min.W = row.MinValue;
                                HwBrightness_Max.W = row.MaxValue;
                                HwBrightness_Current.W = row.CurrentValue;
                                HwBrightness_Default.W = row.DefaultValue;
                                break;
                        case OVERLAYITEMS.CONTRAST:
                                hwContrast_Min.W = row.MinValue;
                                hwContrast_Max.W = row.MaxValue;
                                hwContrast_C.W = row.CurrentValue;
                                hwContrast_D.W = row.DefaultValue;
                                break;
                        case OVERLAYITEMS.GAMMA:
                                HwGamma_Min.W = row.MinValue;
                                HwGamma_Max.W = row.MaxValue;
                                HwGamma_Current.W = row.CurrentValue;
                                HwGamma_Default.W = row.DefaultValue;
                                break;
                        case OVERLAYITEMS.HUE:
                                HwHue_Min.W = row.MinValue;
                                HwHue_Max.W = row.MaxValue;
                                HwHue_Current.W = row.CurrentValue;
                                HwHue_Default.W = row.DefaultValue;
                                break;
                        case OVERLAYITEMS.SATURATION:
                                hwSaturation_Min.W = row.MinValue;
                                hwSaturation_Max.W = row.MaxValue;
                                hwSaturation_C.W = row.CurrentValue;
                                hwSaturation_D.W = row.DefaultValue;
                                break;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the display mode and theater settings from the driver into the _Current fields;
        /// with a null driver both stay 0. Default and Latest are not set here.
        /// </summary>
        void InitializeTheaterModeFeature()
        {
            int displayMode = 0;
            int theaterSettings = 0;
            if (!nullDriver)
                iDEMVideoOverlaySettings.GetVideoOverlayTheaterModeInfo(adapter.sAdapter.index, ref displayMode, ref theaterSettings);
            // Only the low four bits of the display mode are kept; for example 0x23 is stored as
            // 3.
            DisplayMode_Current.W = displayMode & 15;
            TheaterSettings_Current.W = theaterSettings;
        }

        /// <summary>
        /// Installs the GUI ranges and rescales each item from the hardware values just read; these
        /// ranges differ from the hardware fallbacks for gamma (0..7 versus 0..2) and hue
        /// (-300..300 versus -30..30).
        /// </summary>
        void InitializeOverlayFeatureDB()
        {
            SetGUIMinMax(OVERLAYITEMS.BRIGHTNESS, -100, 100, false);
            SetGUIMinMax(OVERLAYITEMS.CONTRAST, 0, 200, false);
            SetGUIMinMax(OVERLAYITEMS.SATURATION, 0, 200, false);
            // Gamma uses 0..7 over a hardware range that defaults to 0..2, which is why its setter
            // adds 0.05 before truncating.
            SetGUIMinMax(OVERLAYITEMS.GAMMA, 0, 7, false);
            // Hue uses ten GUI steps per hardware unit with the fallback range.
            SetGUIMinMax(OVERLAYITEMS.HUE,-300, 300, false);
        }

        /// <summary>
        /// Asks the graphics adapter whether the named feature is available for the current shell
        /// type.
        /// </summary>
        bool GetAvailability(string strFeature)
        {
            return iGraphicsAdapter.Available(strFeature, LOG.Services.shellType);
        }
    }
}
