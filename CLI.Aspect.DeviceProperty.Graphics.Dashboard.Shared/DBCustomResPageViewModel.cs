/*
 * Holds one custom display mode for a dashboard page: resolution, refresh rate, scan type, timing
 * standard and detailed horizontal and vertical timings, each raising property-change
 * notifications for binding. The editing setters copy every value into the selected entry of the
 * shared custom-mode list reached through SAspect, mark the request as an edit where values
 * differ, and send it with Put. Pixel clock and the fractional global refresh rate are kept in
 * step through the horizontal and vertical totals, with each setter recomputing the other. The
 * string properties translate enum fields to and from localized texts for selection lists. SAspect
 * must be set before any editing setter runs; otherwise the push fails and is only logged.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared
{
    using DeviceProperty = VELVIVEX.Localization.Foundation.Private.DeviceProperty;

    /// <summary>
    /// Implements IEquatable so two instances can be compared by their mode and timing fields.
    /// </summary>
    public class DBCustomResPageViewModel : DBPageViewModel, IEquatable<DBCustomResPageViewModel>
    {
        /// <summary>
        /// Starts expanded. The IsExpanded getter forces this to false whenever Recalculate_ is
        /// set.
        /// </summary>
        bool IsExpanded_ = true;

        int HorizontalRes_;
        int VerticalRes_;
        int ResolutionMin_;
        int ResolutionMax_;
        int RefreshRateMin_;
        int RefreshRateMax_;
        int RefreshRate_;
        Int16 HTotal_;
        Int16 HDisplay_;
        Int16 HFrontPorch_;
        POLARITY HPolarity_;
        Int16 HSyncWidth_;
        Int16 VTotal_;
        Int16 VDisplay_;
        Int16 VFrontPorch_;
        POLARITY VPolarity_;
        Int16 VSyncWidth_;
        /// <summary>
        /// Held as a double so refresh-rate round trips keep fractions, but it is stored in the
        /// shared mode truncated to int.
        /// </summary>
        double PixelClock_;
        MODESCANTYPE ScanType_;
        TIMINGSTANDARD TimingStandard_;
        MODESTATE ModeState_;
        int PixelClockMin_;
        int PixelClockMax_;
        /// <summary>
        /// Fractional refresh rate derived from the pixel clock and both totals. It is separate
        /// from the integer RefreshRate_ shown in the mode list.
        /// </summary>
        double GlobalRefreshRate_;
        /// <summary>
        /// Assigned only by the constructors. It drives IsBasicTimingEdited and
        /// ShowExpanderWarning, and it collapses IsExpanded.
        /// </summary>
        bool Recalculate_;

        /// <summary>
        /// Display text for the mode list. It is "W X H @ rate" plus the scan type when the mode is
        /// SAVED, the new-mode label when it is NEW, and otherwise null.
        /// </summary>
        public string ModeDetails
        {
            get
            {
                string retVal = null;

                try
                {
                    // Example: a SAVED progressive mode with 1920, 1080 and 60 gives "1920 X 1080
                    // @ 60", then the frequency text and the progressive text in parentheses.
                    if (MODESTATE.SAVED == ModeState_)
                    {
                        if (MODESCANTYPE.INTERLACED == ScanType_)
                        {
                            retVal = HorizontalRes_.ToString() + " X " + VerticalRes_.ToString() + " @ " + RefreshRate_.ToString() + DeviceProperty.FrequencyMeasure + " (" + DeviceProperty.InterlacedText + ")";
                        }
                        else if (MODESCANTYPE.PROGRESSIVE == ScanType_)
                        {
                            retVal = HorizontalRes_.ToString() + " X " + VerticalRes_.ToString() + " @ " + RefreshRate_.ToString() + DeviceProperty.FrequencyMeasure + " (" + DeviceProperty.ProgressiveText + ")";
                        }
                        else
                        {
                            // Any scan type other than interlaced or progressive omits the
                            // parenthesised scan text.
                            retVal = HorizontalRes_.ToString() + " X " + VerticalRes_.ToString() + " @ " + RefreshRate_.ToString() + DeviceProperty.FrequencyMeasure;
                        }
                    }
                    else if (MODESTATE.NEW == ModeState_)
                    {
                        retVal = DeviceProperty.NewCustomResolution;
                    }
                }
                catch (Exception)
                {
                }

                // Null for any state other than SAVED or NEW, and also when building the text
                // throws, because the catch above swallows the exception.
                return retVal;
            }
        }

        private SAspect SAspect_;
        public SAspect SAspect
        {
            get { return SAspect_; }
            set
            {
                SAspect_ = value;
                OnPropertyChanged("SAspect");
            }
        }

        public CustomResolutionsFeature CustomResFeature
        {
            get
            {
                // Throws if SAspect_ is null or does not implement ISCustomResolutions, because
                // the result of the as-cast is dereferenced directly.
                return (SAspect_ as ISCustomResolutions).GetCustomResolutions;
            }
        }

        public int HorizontalRes
        {
            get { return HorizontalRes_; }
            set
            {
                HorizontalRes_ = value;
                // There is no change guard here, so every assignment pushes to the shared mode,
                // even when the value is unchanged.
                UpdateShared();
                OnPropertyChanged("HorizontalRes");
            }
        }

        public int VerticalRes
        {
            get { return VerticalRes_; }
            set
            {
                VerticalRes_ = value;
                UpdateShared();
                OnPropertyChanged("VerticalRes");
            }
        }

        /// <summary>
        /// The resolution bounds are only stored and notified. Nothing in this class clamps
        /// HorizontalRes or VerticalRes to them, and they never reach the shared mode.
        /// </summary>
        public int ResolutionMin
        {
            get { return ResolutionMin_; }
            set
            {
                ResolutionMin_ = value;
                OnPropertyChanged("ResolutionMin");
            }
        }

        public int ResolutionMax
        {
            get { return ResolutionMax_; }
            set
            {
                ResolutionMax_ = value;
                OnPropertyChanged("ResolutionMax");
            }
        }

        public int HResolutionStep
        {
            get
            {
                // A fixed value with no setter.
                return 4;
            }
        }

        public int VResolutionStep
        {
            get
            {
                return 2;
            }
        }

        public int RefreshRateStep
        {
            get
            {
                return 1;
            }
        }

        /// <summary>
        /// The bounds are stored and notified only. RefreshRate is not clamped to them.
        /// </summary>
        public int RefreshRateMin
        {
            get { return RefreshRateMin_; }
            set
            {
                RefreshRateMin_ = value;
                OnPropertyChanged("RefreshRateMin");
            }
        }

        public int RefreshRateMax
        {
            get { return RefreshRateMax_; }
            set
            {
                RefreshRateMax_ = value;
                OnPropertyChanged("RefreshRateMax");
            }
        }

        public int RefreshRate
        {
            get { return RefreshRate_; }
            set
            {
                if (value != RefreshRate_)
                {
                    // RefreshRate_ is assigned first so that the push triggered inside the chain
                    // GlobalRefreshRate → PixelClock → UpdateShared already sees the new integer
                    // rate. UpdateShared then runs once more below.
                    GlobalRefreshRate = RefreshRate_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("RefreshRate");
            }
        }

        public MODESCANTYPE ModeType
        {
            get { return ScanType_; }
            set
            {
                // An unchanged value skips the push but still raises the notification, so bound
                // controls re-read the property.
                if (value != ScanType_)
                {
                    ScanType_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("ModeType");
            }
        }

        public TIMINGSTANDARD TimingStandard
        {
            get { return TimingStandard_; }
            set
            {
                if (value != TimingStandard_)
                {
                    TimingStandard_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("TimingStandard");
            }
        }

        public bool IsBasicTimingEdited
        {
            get
            {
                return Recalculate_;
            }
        }

        public bool IsTimingEditable
        {
            get
            {
                // True for every mode state except NONE.
                return MODESTATE.NONE == ModeState_ ? false : true;
            }
        }

        public bool IsTimingStandardChangable
        {
            get
            {
                // The timing standard is locked once the mode is SAVED.
                return MODESTATE.SAVED == ModeState_ ? false : true;
            }
        }

        public Visibility ShowExpanderWarning
        {
            get
            {
                Visibility retVal = Visibility.Collapsed;

                // The warning is visible exactly when the mode was created with Recalculate_ set.
                if (Recalculate_) retVal = Visibility.Visible;

                return retVal;
            }
        }

        public MODESTATE ModeState
        {
            get { return ModeState_; }
            set
            {
                ModeState_ = value;
                OnPropertyChanged("ModeState");
            }
        }

        public bool IsExpanded
        {
            get
            {
                // While a recalculation is pending, the expander always reads as collapsed,
                // whatever was last assigned.
                if (Recalculate_) IsExpanded_ = false;
                return IsExpanded_;
            }
            set
            {
                if (value != IsExpanded_)
                {
                    IsExpanded_ = value;

                    // Changing the expander state while Recalculate_ is set asks the driver to
                    // recalculate and sends the aspect immediately.
                    if (Recalculate_)
                    {
                        (SAspect_ as ISCustomResolutions).GetCustomResolutions.ActionType.Requested = ACTIONTYPE.RECALCULATE;
                        Put(SAspect);
                    }
                }
                OnPropertyChanged("IsExpanded");
                // ShowExpanderWarning is raised together with IsExpanded so the warning updates
                // alongside the expander.
                OnPropertyChanged("ShowExpanderWarning");
            }
        }

        public Int16 HTotal
        {
            get { return HTotal_; }
            set
            {
                // Like the other timing setters, this one pushes only on a real change but always
                // notifies.
                if (value != HTotal_)
                {
                    HTotal_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("HTotal");
            }
        }

        public Int16 HDisplay
        {
            get { return HDisplay_; }
            set
            {
                if (value != HDisplay_)
                {
                    HDisplay_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("HDisplay");
            }
        }

        public Int16 HFrontPorch
        {
            get { return HFrontPorch_; }
            set
            {
                if (value != HFrontPorch_)
                {
                    HFrontPorch_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("HFrontPorch");
            }
        }

        public POLARITY HPolarity
        {
            get { return HPolarity_; }
            set
            {
                if (value != HPolarity_)
                {
                    HPolarity_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("HPolarity");
            }
        }

        public Int16 HSyncWidth
        {
            get { return HSyncWidth_; }
            set
            {
                if (value != HSyncWidth_)
                {
                    HSyncWidth_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("HSyncWidth");
            }
        }

        /// <summary>
        /// A change to either total alters the pixel-clock/refresh-rate relation, yet only the
        /// value itself is pushed here; neither derived value is recomputed in this setter.
        /// </summary>
        public Int16 VTotal
        {
            get { return VTotal_; }
            set
            {
                if (value != VTotal_)
                {
                    VTotal_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("VTotal");
            }
        }

        public Int16 VDisplay
        {
            get { return VDisplay_; }
            set
            {
                if (value != VDisplay_)
                {
                    VDisplay_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("VDisplay");
            }
        }

        public Int16 VFrontPorch
        {
            get { return VFrontPorch_; }
            set
            {
                if (value != VFrontPorch_)
                {
                    VFrontPorch_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("VFrontPorch");
            }
        }

        public POLARITY VPolarity
        {
            get { return VPolarity_; }
            set
            {
                if (value != VPolarity_)
                {
                    VPolarity_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("VPolarity");
            }
        }

        public Int16 VSyncWidth
        {
            get { return VSyncWidth_; }
            set
            {
                if (value != VSyncWidth_)
                {
                    VSyncWidth_ = value;

                    UpdateShared();
                }
                OnPropertyChanged("VSyncWidth");
            }
        }

        public double PixelClock
        {
            get { return PixelClock_; }
            set
            {
                if (value != PixelClock_)
                {
                    PixelClock_ = value;

                    // The new pixel clock implies a new fractional refresh rate. Example: 148500
                    // with VTotal 1125 and HTotal 2200 gives 148500*1000/(1125*2200) = 60.
                    double refreshRate = GetGlobalRefreshRate(this);

                    // Assigning GlobalRefreshRate recomputes the pixel clock in turn. The
                    // inequality checks in both setters end this back-and-forth once the
                    // recomputed value matches the stored one.
                    if (refreshRate != GlobalRefreshRate_)
                    {
                        GlobalRefreshRate = refreshRate;
                    }

                    // The push runs after the refresh rate is synced, so the shared mode receives
                    // the final pixel clock.
                    UpdateShared();
                }
                OnPropertyChanged("PixelClock");
            }
        }


        /// <summary>
        /// Stored and notified only. PixelClock is not clamped to these bounds.
        /// </summary>
        public int PixelClockMin
        {
            get { return PixelClockMin_; }
            set
            {
                PixelClockMin_ = value;
                OnPropertyChanged("PixelClockMin");
            }
        }

        public int PixelClockMax
        {
            get { return PixelClockMax_; }
            set
            {
                PixelClockMax_ = value;
                OnPropertyChanged("PixelClockMax");
            }
        }

        public int PixelClockStep
        {
            get
            {
                return 1;
            }
        }

        public double GlobalRefreshRate
        {
            get { return GlobalRefreshRate_; }
            set
            {
                if (value != GlobalRefreshRate_)
                {
                    GlobalRefreshRate_ = value;

                    // Example: a rate of 60 with VTotal 1125 and HTotal 2200 gives
                    // 60*1125*2200/1000 = 148500. That value then goes through the PixelClock
                    // setter, which pushes to the shared mode.
                    double pixelClock = GetPixelClock(this);

                    if (pixelClock != PixelClock_)
                    {
                        PixelClock = pixelClock;
                    }
                }
                OnPropertyChanged("GlobalRefreshRate");
            }
        }

        public double GlobalRefreshRateStep
        {
            get
            {
                // A fixed fractional step for the global refresh rate, with no setter.
                return 0.001;
            }
        }


        public string SelectedHPolarity
        {
            get
            {
                if (POLARITY.POSITIVE == HPolarity_)
                {
                    return DeviceProperty.PolarityPosText;
                }
                else if (POLARITY.NEGATIVE == HPolarity_)
                {
                    return DeviceProperty.PolarityNegText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Text matching neither localized polarity leaves the field unchanged and skips
                // the push. The notification still fires so the control reverts to the current
                // text.
                bool responded = false;

                if (responded = string.Equals(DeviceProperty.PolarityPosText, value))
                {
                    HPolarity_ = POLARITY.POSITIVE;
                }
                else if (responded = string.Equals(DeviceProperty.PolarityNegText, value))
                {
                    HPolarity_ = POLARITY.NEGATIVE;
                }

                // The field was written directly, so the HPolarity notification is not raised;
                // only SelectedHPolarity is.
                if (responded)
                {
                    UpdateShared();
                }

                OnPropertyChanged("SelectedHPolarity");
            }
        }

        public string SelectedVPolarity
        {
            get
            {
                if (POLARITY.POSITIVE == VPolarity_)
                {
                    return DeviceProperty.PolarityPosText;
                }
                else if (POLARITY.NEGATIVE == VPolarity_)
                {
                    return DeviceProperty.PolarityNegText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                bool responded = false;

                // Unrecognised text leaves VPolarity_ as it was and pushes nothing.
                if (responded = string.Equals(DeviceProperty.PolarityPosText, value))
                {
                    VPolarity_ = POLARITY.POSITIVE;
                }
                else if (responded = string.Equals(DeviceProperty.PolarityNegText, value))
                {
                    VPolarity_ = POLARITY.NEGATIVE;
                }

                if (responded)
                {
                    UpdateShared();
                }

                OnPropertyChanged("SelectedVPolarity");
            }
        }

        public string SelectedModeType
        {
            get
            {
                if (MODESCANTYPE.PROGRESSIVE == ScanType_)
                {
                    return DeviceProperty.ProgressiveText;
                }
                else if (MODESCANTYPE.INTERLACED == ScanType_)
                {
                    return DeviceProperty.InterlacedText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                bool responded = false;

                // Matching is an exact, case-sensitive comparison against the localized texts.
                if (responded = string.Equals(DeviceProperty.ProgressiveText, value))
                {
                    ScanType_ = MODESCANTYPE.PROGRESSIVE;
                }
                else if (responded = string.Equals(DeviceProperty.InterlacedText, value))
                {
                    ScanType_ = MODESCANTYPE.INTERLACED;
                }

                if (responded)
                {
                    UpdateShared();
                }

                OnPropertyChanged("SelectedModeType");
            }
        }

        public List<string> SupportedModeTypes
        {
            get
            {
                // A new list is built on each read, in the same order the getter of
                // SelectedModeType recognises.
                return new List<string>()
                    {
                        DeviceProperty.ProgressiveText
                        ,DeviceProperty.InterlacedText
                    };
            }
        }

        public List<string> SupportedTimingStandards
        {
            get
            {
                // The list order here is independent of the TIMINGSTANDARD values; the mapping
                // relies only on the text comparisons in SelectedTimingStandard.
                return new List<string>()
                    {
                        DeviceProperty.TimingStandardCVTText
                        ,DeviceProperty.TimingStandardCVTRBText
                        ,DeviceProperty.TimingStandardGTFText
                        ,DeviceProperty.TimingStandardDMTText
                        ,DeviceProperty.TimingStandardCUSTOMText
                    };
            }
        }

        /// <summary>
        /// The CUSTOM value shows as the custom standard text. Any other unknown value shows as
        /// an empty string.
        /// </summary>
        public string SelectedTimingStandard
        {
            get
            {
                if (TIMINGSTANDARD.CVT == TimingStandard_)
                {
                    return DeviceProperty.TimingStandardCVTText;
                }
                else if (TIMINGSTANDARD.CVTRB == TimingStandard_)
                {
                    return DeviceProperty.TimingStandardCVTRBText;
                }
                else if (TIMINGSTANDARD.GTF == TimingStandard_)
                {
                    return DeviceProperty.TimingStandardGTFText;
                }
                else if (TIMINGSTANDARD.DMT == TimingStandard_)
                {
                    return DeviceProperty.TimingStandardDMTText;
                }
                else if (TIMINGSTANDARD.CUSTOM == TimingStandard_)
                {
                    return DeviceProperty.TimingStandardCUSTOMText;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                // Text matching none of the five standards leaves TimingStandard_ unchanged and
                // skips the push.
                bool responded = false;

                if (responded = string.Equals(DeviceProperty.TimingStandardCVTText, value))
                {
                    TimingStandard_ = TIMINGSTANDARD.CVT;
                }
                else if (responded = string.Equals(DeviceProperty.TimingStandardCVTRBText, value))
                {
                    TimingStandard_ = TIMINGSTANDARD.CVTRB;
                }
                else if (responded = string.Equals(DeviceProperty.TimingStandardGTFText, value))
                {
                    TimingStandard_ = TIMINGSTANDARD.GTF;
                }
                else if (responded = string.Equals(DeviceProperty.TimingStandardDMTText, value))
                {
                    TimingStandard_ = TIMINGSTANDARD.DMT;
                }
                else if (responded = string.Equals(DeviceProperty.TimingStandardCUSTOMText, value))
                {
                    TimingStandard_ = TIMINGSTANDARD.CUSTOM;
                }

                if (responded)
                {
                    // The push may itself switch the standard to CUSTOM if only the detailed
                    // timings differ from the shared mode.
                    UpdateShared();
                }

                OnPropertyChanged("SelectedTimingStandard");
            }
        }

        public List<string> SupportedPolarity
        {
            get
            {
                return new List<string>()
                    {
                        DeviceProperty.PolarityPosText
                        ,DeviceProperty.PolarityNegText
                    };
            }
        }

        /// <summary>
        /// Leaves every field at its default, including ModeState NONE if that is the enum's zero
        /// value.
        /// </summary>
        public DBCustomResPageViewModel()
            : base("DBCustomResPageViewModel")
        {
        }

        /// <summary>
        /// Field-by-field copy that bypasses the setters, so nothing is pushed or notified.
        /// IsExpanded_ keeps its default of true and SAspect_ stays unset.
        /// </summary>
        public DBCustomResPageViewModel(DBCustomResPageViewModel objCustomRes)
            : base("DBCustomResPageViewModel")
        {
            HorizontalRes_ = objCustomRes.HorizontalRes_;
            VerticalRes_ = objCustomRes.VerticalRes_;
            ResolutionMin_ = objCustomRes.ResolutionMin_;
            ResolutionMax_ = objCustomRes.ResolutionMax_;
            RefreshRate_ = objCustomRes.RefreshRate_;
            RefreshRateMin_ = objCustomRes.RefreshRateMin_;
            RefreshRateMax_ = objCustomRes.RefreshRateMax_;
            HTotal_ = objCustomRes.HTotal_;
            HDisplay_ = objCustomRes.HDisplay_;
            HFrontPorch_ = objCustomRes.HFrontPorch_;
            HPolarity_ = objCustomRes.HPolarity_;
            HSyncWidth_ = objCustomRes.HSyncWidth_;
            VTotal_ = objCustomRes.VTotal_;
            VDisplay_ = objCustomRes.VDisplay_;
            VFrontPorch_ = objCustomRes.VFrontPorch_;
            VPolarity_ = objCustomRes.VPolarity_;
            VSyncWidth_ = objCustomRes.VSyncWidth_;
            PixelClock_ = objCustomRes.PixelClock_;
            PixelClockMin_ = objCustomRes.PixelClockMin_;
            PixelClockMax_ = objCustomRes.PixelClockMax_;
            ScanType_ = objCustomRes.ScanType_;
            TimingStandard_ = objCustomRes.TimingStandard_;
            ModeState_ = objCustomRes.ModeState_;
            // The global rate is recomputed from the source's pixel clock and totals rather than
            // copied. The result is zero when either total is zero.
            GlobalRefreshRate_ = GetGlobalRefreshRate(objCustomRes);
            Recalculate_ = objCustomRes.Recalculate_;
        }

        /// <summary>
        /// Assigns fields directly, so constructing an instance never touches the shared mode or
        /// raises notifications.
        /// </summary>
        public DBCustomResPageViewModel(
            int horizontalRes_
            , int verticalRes_
            , int minResolution_
            , int maxResolution_
            , int refreshRate_
            , int minRefreshRate_
            , int maxRefreshRate_
            , Int16 hTotal_
            , Int16 hDisplay_
            , Int16 hFrontPorch_
            , POLARITY hPolarity_
            , Int16 hSyncWidth_
            , Int16 vTotal_
            , Int16 vDisplay_
            , Int16 vFrontPorch_
            , POLARITY vPolarity_
            , Int16 vSyncWidth_
            , int pixelClock_
            , int minPixelClock_
            , int maxPixelClock_
            , MODESCANTYPE modeType_
            , TIMINGSTANDARD ts_
            , MODESTATE editedMode
            , bool recalculate
        )
            : base("DBCustomResPageViewModel")
        {

            HorizontalRes_ = horizontalRes_;
            VerticalRes_ = verticalRes_;
            ResolutionMin_ = minResolution_;
            ResolutionMax_ = maxResolution_;
            RefreshRate_ = refreshRate_;
            RefreshRateMin_ = minRefreshRate_;
            RefreshRateMax_ = maxRefreshRate_;
            HTotal_ = hTotal_;
            HDisplay_ = hDisplay_;
            HFrontPorch_ = hFrontPorch_;
            HPolarity_ = hPolarity_;
            HSyncWidth_ = hSyncWidth_;
            VTotal_ = vTotal_;
            VDisplay_ = vDisplay_;
            VFrontPorch_ = vFrontPorch_;
            VPolarity_ = vPolarity_;
            VSyncWidth_ = vSyncWidth_;
            // The integer pixel clock is widened to the double field without loss.
            PixelClock_ = pixelClock_;
            PixelClockMin_ = minPixelClock_;
            PixelClockMax_ = maxPixelClock_;
            ScanType_ = modeType_;
            TimingStandard_ = ts_;
            ModeState_ = editedMode;
            // Must follow the pixel clock and total assignments above, because the derived rate
            // reads them.
            GlobalRefreshRate_ = GetGlobalRefreshRate(this);
            Recalculate_ = recalculate;
        }

        /// <summary>
        /// Sealed and empty: this page holds nothing to release.
        /// </summary>
        public sealed override void Destroy()
        {
        }

        /// <summary>
        /// Null gives false. The bounds, steps, IsExpanded_ and SAspect_ are not compared; the
        /// pixel clock and global rate are compared as exact doubles.
        /// </summary>
        public bool Equals(DBCustomResPageViewModel objCustomRes)
        {
            bool retVal = false;

            if (objCustomRes != null
                && HorizontalRes_ == objCustomRes.HorizontalRes_
                && VerticalRes_ == objCustomRes.VerticalRes_
                && RefreshRate_ == objCustomRes.RefreshRate_
                && HTotal_ == objCustomRes.HTotal_
                && HDisplay_ == objCustomRes.HDisplay_
                && HFrontPorch_ == objCustomRes.HFrontPorch_
                && HPolarity_ == objCustomRes.HPolarity_
                && HSyncWidth_ == objCustomRes.HSyncWidth_
                && VTotal_ == objCustomRes.VTotal_
                && VDisplay_ == objCustomRes.VDisplay_
                && VFrontPorch_ == objCustomRes.VFrontPorch_
                && VPolarity_ == objCustomRes.VPolarity_
                && VSyncWidth_ == objCustomRes.VSyncWidth_
                && PixelClock_ == objCustomRes.PixelClock_
                && ScanType_ == objCustomRes.ScanType_
                && TimingStandard_ == objCustomRes.TimingStandard_
                && ModeState_ == objCustomRes.ModeState_
                && GlobalRefreshRate_ == objCustomRes.GlobalRefreshRate_
                && Recalculate_ == objCustomRes.Recalculate_
            )
            {
                retVal = true;
            }

            return retVal;
        }


        /// <summary>
        /// Computes from this instance's GlobalRefreshRate_, VTotal_ and HTotal_. The inverse is in
        /// GetGlobalRefreshRate.
        /// </summary>
        private double GetPixelClock(DBCustomResPageViewModel obj)
        {
            double retVal = 0;

            try
            {
                // PixelClock = ((Refresh Rate * (Height + Front Porch + Vertical Sync Width + Vertical Blank)) * (Width + Horizontal Line Blanking(Total Width - Display Width))) / 1000.
                retVal = GlobalRefreshRate_ * VTotal_ * HTotal_ / 1000;
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Reads the given instance's fields. When either total is zero, the division is skipped
        /// and the result stays 0.
        /// </summary>
        private double GetGlobalRefreshRate(DBCustomResPageViewModel obj)
        {
            double retVal = 0;

            try
            {
                // RefreshRate = (Pixel Clock * 1000) / ((Height + Front Porch + Vertical Sync Width + Vertical Blank) * (Width + Horizontal Line Blanking(Total Width - Display Width)));
                if (0 != obj.VTotal_ * obj.HTotal_)
                {
                    // The totals multiply as ints before the double division. Example: 1125 * 2200
                    // = 2475000.
                    retVal = (obj.PixelClock_ * 1000) / (obj.VTotal_ * obj.HTotal_);
                }
            }
            catch
            {
            }

            return retVal;
        }

        /// <summary>
        /// Syncs this view model into the selected entry of the shared custom-mode list.
        /// Differences in basic fields request an edit with driver recalculation, except under
        /// CUSTOM. Differences only in detailed timings request an edit and switch the standard to
        /// CUSTOM. All fields are then copied over and sent with Put.
        /// </summary>
        private void UpdateShared()
        {
            try
            {
                CustomResolutionsFeature customResFeature = 
                    (SAspect_ as ISCustomResolutions).GetCustomResolutions;

                List<DisplayCustomMode> displayCustomModes = 
                    customResFeature.CustomModeList.Requested.DisplayCustomModes;

                // An index of -1 means no selection. That, or an index past the list end, makes
                // the method do nothing.
                int index = customResFeature.SelectedIndex.Requested;

                if (-1 != index && displayCustomModes.Count > index)
                {
                    DisplayCustomMode customMode = displayCustomModes[index];

                    // A change to the basic mode info (size, refresh rate, scan type or standard)
                    // asks the driver to recalculate the timings, unless the standard is
                    // CUSTOM.
                    if (customMode.Width != HorizontalRes_
                        || customMode.Height != VerticalRes_
                        || customMode.RefreshRate != RefreshRate_
                        || customMode.ScanType != ScanType_
                        || customMode.TimingStandard != TimingStandard_
                       )
                    {
                        // Basic-field changes take priority. When they differ, the detailed-timing
                        // branch is not evaluated.
                        customResFeature.ActionType.Requested =
                            ACTIONTYPE.EDIT;

                        // Under CUSTOM, the user's own timings are kept; any other standard lets
                        // the driver derive them again.
                        customMode.Recalculate = (TimingStandard_ != TIMINGSTANDARD.CUSTOM);
                    }
                    else if (customMode.HDisplay != HDisplay_
                        || customMode.HSyncWidth != HSyncWidth_
                        || customMode.HTotal != HTotal_
                        || customMode.HFrontPorch != HFrontPorch_
                        || customMode.HPolarity != HPolarity_
                        || customMode.VDisplay != VDisplay_
                        || customMode.VSyncWidth != VSyncWidth_
                        || customMode.VTotal != VTotal_
                        || customMode.VFrontPorch != VFrontPorch_
                        || customMode.VPolarity != VPolarity_
                        || customMode.PixelClock != (int)PixelClock_
                       )
                    {
                        customResFeature.ActionType.Requested =
                            ACTIONTYPE.EDIT;

                        // Hand-edited timings no longer follow a generated standard, so the mode
                        // becomes CUSTOM before it is copied below.
                        TimingStandard_ = TIMINGSTANDARD.CUSTOM;
                    }

                    // Every field is copied whether or not a difference was found, so the list
                    // entry always ends up matching this view model.
                    customMode.Width = HorizontalRes_;
                    customMode.Height = VerticalRes_;
                    customMode.TimingStandard = TimingStandard_;
                    customMode.RefreshRate = RefreshRate_;
                    customMode.ScanType = ScanType_;

                    customMode.HDisplay = HDisplay_;
                    customMode.HSyncWidth = HSyncWidth_;
                    customMode.HTotal = HTotal_;
                    customMode.HFrontPorch = HFrontPorch_;
                    customMode.HPolarity = HPolarity_;

                    customMode.VDisplay = VDisplay_;
                    customMode.VSyncWidth = VSyncWidth_;
                    customMode.VTotal = VTotal_;
                    customMode.VFrontPorch = VFrontPorch_;
                    customMode.VPolarity = VPolarity_;

                    // The stored pixel clock is an int, so any fraction is truncated. The
                    // comparison above uses the same truncated value.
                    customMode.PixelClock = (int)PixelClock_;

                    // The entry is written back and the aspect sent only when DisplayCustomMode's
                    // != comparison reports a difference from the list entry.
                    if (displayCustomModes[index] != customMode)
                    {
                        displayCustomModes[index] = customMode;

                        Put(SAspect_);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure here, including a missing SAspect, is logged and otherwise ignored,
                // so the edit is silently not pushed.
                LogMessages.LogError(ex.Message);
            }
        }
    }
}
