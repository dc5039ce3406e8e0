/*
 * Holds one display's custom formats as a feature: a writeable list control, a read-only count of
 * modes still allowed, the supported base and optimized base formats, and fixed size and refresh
 * limits. The constructor that takes Tracking objects starts a fresh feature and returns, through
 * its out parameters, the secured slots the owner writes later. The cousin constructor builds new
 * controls tied to the cousin's and shares its two supported lists, while the copy constructor
 * duplicates everything. Each constructor rebuilds Writeables and Immutables, so the base class
 * sees this instance's own control and count.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    /// <summary>
    /// The custom formats of a display: the writeable list of customized modes, the number of modes
    /// that may still be added, the base modes the runtime found, and the fixed limits the pages check.
    /// </summary>
    [Serializable]
    public sealed class CustomFormats_Feature : Feature
    {
        public static readonly string MyName = "CustomFormats";

        public readonly CustomFormatsList_Control Control;
        public readonly IntImmutableProperty NumOfAllowedCustomizedModes;
        public readonly List<DisplayCustomizedMode> SupportedBaseFormats;
        public readonly SCustomFormatsList SupportedOptimizedCustomBaseFormats;
        /// <summary>
        /// A plain field that starts as true. The cousin and copy constructors copy its value once,
        /// so a later change on one feature is not seen by the other.
        /// </summary>
        public bool AddModeAvailable = true;

        /// <summary>
        /// These are instance readonly fields, not constants: every feature carries its own copy,
        /// and none can change after construction.
        /// </summary>
        public readonly int MAX_ALLOWED_CUSTOMIZED_MODES = 10;
        public readonly int MIN_WIDTH_720p = 800;
        public readonly int MIN_HEIGHT_720p = 600;
        public readonly int MIN_WIDTH_1080i = 1280;
        public readonly int MIN_HEIGHT_1080i = 720;
        public readonly int MIN_WIDTH_1080p = 1280;
        public readonly int MIN_HEIGHT_1080p = 720;
        public readonly int VALID_BASE_MODE_WIDTH_720p = 1280;
        public readonly int VALID_BASE_MODE_HEIGHT_720p = 720;
        public readonly int VALID_CV_OPTIMIZED_MODE_WIDTH_720p = 1152;
        public readonly int VALID_CV_OPTIMIZED_MODE_HEIGHT_720p = 648;
        public readonly int VALID_REFRESH_RATE_720p60 = 60;
        public readonly int VALID_REFRESH_RATE_720p50 = 50;
        public readonly int VALID_BASE_MODE_WIDTH_1080i = 1920;
        public readonly int VALID_BASE_MODE_HEIGHT_1080i = 1080;
        public readonly int VALID_CV_OPTIMIZED_MODE_WIDTH_1080i = 1776;
        public readonly int VALID_CV_OPTIMIZED_MODE_HEIGHT_1080i = 1000;
        public readonly int VALID_REFRESH_RATE_1080i30 = 30;
        public readonly int VALID_REFRESH_RATE_1080i25 = 25;
        public readonly int VALID_BASE_MODE_WIDTH_1080p = 1920;
        public readonly int VALID_BASE_MODE_HEIGHT_1080p = 1080;
        public readonly int VALID_REFRESH_RATE_1080p60 = 60;
        public readonly int VALID_REFRESH_RATE_1080p50 = 50;
        public readonly int VALID_REFRESH_RATE_1080p30 = 30;
        public readonly int VALID_REFRESH_RATE_1080p25 = 25;
        public readonly int VALID_REFRESH_RATE_1080p24 = 24;

        public CustomFormats_Feature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<CustomFormats, Value_CustomFormats> currentValue,
            out Secured<CustomFormats, Value_CustomFormats> defaultValue,
            out Secured<int, Value_int> numOfAllowedCustomModes)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            // The out parameters are write handles; the caller keeps them to set the current,
            // default and count values later.
            Control = new CustomFormatsList_Control(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue);
            NumOfAllowedCustomizedModes = new IntImmutableProperty(hasUpdated, out numOfAllowedCustomModes);
            SupportedBaseFormats = new List<DisplayCustomizedMode>();
            SupportedOptimizedCustomBaseFormats = new SCustomFormatsList();
            // Only the list control is writeable and only the count is immutable; the supported
            // lists are not reported through these arrays.
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { NumOfAllowedCustomizedModes };
        }

        /// <summary>
        /// A cousin shares the supported base format lists with the source.
        /// </summary>
        public CustomFormats_Feature(CustomFormats_Feature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<CustomFormats, Value_CustomFormats> currentValue,
            out Secured<CustomFormats, Value_CustomFormats> defaultValue,
            out Secured<int, Value_int> numOfAllowedCustomModes)
            : base(cousin, out usability)
        {
            Control = new CustomFormatsList_Control(cousin.Control, out currentValue, out defaultValue);
            NumOfAllowedCustomizedModes = new IntImmutableProperty(cousin.NumOfAllowedCustomizedModes, out numOfAllowedCustomModes);
            // These are the same list objects as the cousin's, so a format added to either list
            // shows in both features.
            SupportedBaseFormats = cousin.SupportedBaseFormats;
            SupportedOptimizedCustomBaseFormats = cousin.SupportedOptimizedCustomBaseFormats;
            AddModeAvailable = cousin.AddModeAvailable;
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { NumOfAllowedCustomizedModes };
            // Copied here, while the first constructor leaves ProfileControlling_ to the base.
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// A copy gets its own supported lists with copied entries.
        /// </summary>
        public CustomFormats_Feature(CustomFormats_Feature old)
            : base(old)
        {
            Control = new CustomFormatsList_Control(old.Control);
            NumOfAllowedCustomizedModes = new IntImmutableProperty(old.NumOfAllowedCustomizedModes);
            // Each mode is duplicated, so editing an entry in the copy leaves the old feature's
            // entry unchanged.
            SupportedBaseFormats = old.SupportedBaseFormats.ConvertAll(m => new DisplayCustomizedMode(m));
            SupportedOptimizedCustomBaseFormats = new SCustomFormatsList(old.SupportedOptimizedCustomBaseFormats);
            AddModeAvailable = old.AddModeAvailable;
            Writeables = new IWriteable[] { Control };
            Immutables = new IImmutable[] { NumOfAllowedCustomizedModes };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
