/*
 * Builds the colour aspect from five features: a PRIRETIAMode switch, a LUT string, a desktop
 * ColourSetting, a black-and-white integer and a full-screen 3D ColourSetting. The base SAspect
 * constructor runs first and assigns hasChanges and hasUpdated, which the fresh constructor then
 * hands to every feature so all five share the same trackers. Each feature returns its usability
 * and its current and default value holders through out parameters that the caller keeps. A second
 * constructor builds from a cousin aspect and a third copies an old one.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    /// <summary>
    /// Aspect holding the desktop and full-screen 3D colour features. Each constructor must fill Features with the
    /// same five features in the same order.
    /// </summary>
    [Serializable]
    public sealed class SDisplaysColour2 : SAspect
    {
        #region HotKey Identifier
        /// <summary>
        /// A const, so its text is compiled into any assembly that reads it; changing it needs
        /// those assemblies rebuilt.
        /// </summary>
        public const string HK_PRF_ATIMODE = "Reactivate LANLETRA Mode";
        #endregion
        #region Constants
        /// <summary>
        /// The name of this aspect
        /// </summary>
        public static readonly string AspectName = "DisplaysColour2";
        #endregion
        #region Public Fields
        /// <summary>
        /// Each public feature field is readonly and set once by every constructor. The fresh
        /// constructor names them "PRIRETIAMode_Desktop", "LUT_Desktop" and "Desktop", while
        /// BlackAndWhite uses its own fixed name.
        /// </summary>
        public readonly PRIRETIAMode_Feature PRIRETIAModeDesktop;
        public readonly LUT_Feature LUTDesktop;
        public readonly DisplaysColour2_Feature Desktop;
        public readonly BlackAndWhite_Feature BlackAndWhite;
        /// <summary>
        /// The colour full-screen 3D applications get (the ramp the driver broadcasts to them).
        /// </summary>
        public readonly DisplaysColour2_Feature FullScreen3D;
        #endregion

        #region Constructor
        /// <summary>
        /// Every out parameter is assigned here, either by the base constructor or by one of the
        /// feature constructors; nulldriver is only passed on to the base.
        /// </summary>
        public SDisplaysColour2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver,
out Secured<bool, Value_bool> PRIRETIAModeDesktop_Current, out Secured<bool, Value_bool> PRIRETIAModeDesktop_Default,
out Secured<string, Value_string> LUTDesktop_Current, out Secured<string, Value_string> LUTDesktop_Default,
out Secured<ColourSetting, Value_ColourSetting> Desktop_Current, out Secured<ColourSetting, Value_ColourSetting> Desktop_Default,
out Secured<int, Value_int> blackAndWhite_Current, out Secured<int, Value_int> blackAndWhite_Default,
out Secured<Usability, Value_Usability> usabilityPRIRETIAModeDesktop, out Secured<Usability, Value_Usability> usabilityLUTDesktop,
out Secured<Usability, Value_Usability> usabilityDesktop, out Secured<Usability, Value_Usability> usabilityBlackAndWhite,
out Secured<ColourSetting, Value_ColourSetting> FullScreen3D_Current, out Secured<ColourSetting, Value_ColourSetting> FullScreen3D_Default,
out Secured<Usability, Value_Usability> usabilityFullScreen3D)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver)
        {
            // hasChanges and hasUpdated already hold the base constructor's Tracking objects here,
            // because the base call assigns them before this body runs.
            PRIRETIAModeDesktop = new PRIRETIAMode_Feature(hasChanges, hasUpdated, out usabilityPRIRETIAModeDesktop, out PRIRETIAModeDesktop_Current, out PRIRETIAModeDesktop_Default, "PRIRETIAMode_Desktop");
            LUTDesktop = new LUT_Feature(hasChanges, hasUpdated, out usabilityLUTDesktop, out LUTDesktop_Current, out LUTDesktop_Default, "LUT_Desktop");
            Desktop = new DisplaysColour2_Feature(hasChanges, hasUpdated, out usabilityDesktop, out Desktop_Current, out Desktop_Default, "Desktop");
            // BlackAndWhite_Feature takes no name argument and always uses "BlackAndWhite".
            BlackAndWhite = new BlackAndWhite_Feature(hasChanges, hasUpdated, out usabilityBlackAndWhite, out blackAndWhite_Current, out blackAndWhite_Default);
            FullScreen3D = new DisplaysColour2_Feature(hasChanges, hasUpdated, out usabilityFullScreen3D, out FullScreen3D_Current, out FullScreen3D_Default, "FullScreen3D");

            // The array puts Desktop before LUTDesktop, unlike the field order, so code indexing
            // Features sees index 1 as Desktop and index 2 as LUTDesktop.
            Features = new Feature[]{PRIRETIAModeDesktop, Desktop, LUTDesktop, BlackAndWhite, FullScreen3D};
        }
        /// <summary>
        /// Builds each feature from the same-named feature of cousin, giving this aspect new value
        /// and usability holders through the out parameters; cousin is also passed to the base.
        /// </summary>
        public SDisplaysColour2(IAspect iAspect, out Secured<Usability, Value_Usability> usabilityAspect,
out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions,
out Secured<bool, Value_bool> PRIRETIAModeDesktop_Current, out Secured<bool, Value_bool> PRIRETIAModeDesktop_Default,
out Secured<string, Value_string> LUTDesktop_Current, out Secured<string, Value_string> LUTDesktop_Default,
out Secured<ColourSetting, Value_ColourSetting> Desktop_Current, out Secured<ColourSetting, Value_ColourSetting> Desktop_Default,
out Secured<int, Value_int> blackAndWhite_Current, out Secured<int, Value_int> blackAndWhite_Default,
out Secured<Usability, Value_Usability> usabilityPRIRETIAModeDesktop, out Secured<Usability, Value_Usability> usabilityLUTDesktop,
out Secured<Usability, Value_Usability> usabilityDesktop, out Secured<Usability, Value_Usability> usabilityBlackAndWhite,
out Secured<ColourSetting, Value_ColourSetting> FullScreen3D_Current, out Secured<ColourSetting, Value_ColourSetting> FullScreen3D_Default,
out Secured<Usability, Value_Usability> usabilityFullScreen3D,
            SDisplaysColour2 cousin)
            : base(AspectName, iAspect, out usabilityAspect, out hasChanges, out hasUpdated, profileOptions, cousin)
        {
            PRIRETIAModeDesktop = new PRIRETIAMode_Feature(cousin.PRIRETIAModeDesktop, out usabilityPRIRETIAModeDesktop, out PRIRETIAModeDesktop_Current, out PRIRETIAModeDesktop_Default);
            LUTDesktop = new LUT_Feature(cousin.LUTDesktop, out usabilityLUTDesktop, out LUTDesktop_Current, out LUTDesktop_Default);
            Desktop = new DisplaysColour2_Feature(cousin.Desktop, out usabilityDesktop, out Desktop_Current, out Desktop_Default);
            BlackAndWhite = new BlackAndWhite_Feature(cousin.BlackAndWhite, out usabilityBlackAndWhite, out blackAndWhite_Current, out blackAndWhite_Default);
            FullScreen3D = new DisplaysColour2_Feature(cousin.FullScreen3D, out usabilityFullScreen3D, out FullScreen3D_Current, out FullScreen3D_Default);

            Features = new Feature[]{PRIRETIAModeDesktop, Desktop, LUTDesktop, BlackAndWhite, FullScreen3D};
        }
        /// <summary>
        /// Copies each feature from old; unlike the other two constructors it returns no holders.
        /// </summary>
        public SDisplaysColour2(SDisplaysColour2 old)
            : base(old)
        {
            // Reports and throws for a null old before any feature is read from it.
            if (old == null) LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("old");
            PRIRETIAModeDesktop = new PRIRETIAMode_Feature(old.PRIRETIAModeDesktop);
            LUTDesktop = new LUT_Feature(old.LUTDesktop);
            Desktop = new DisplaysColour2_Feature(old.Desktop);
            BlackAndWhite = new BlackAndWhite_Feature(old.BlackAndWhite);
            FullScreen3D = new DisplaysColour2_Feature(old.FullScreen3D);
            Features = new Feature[] { PRIRETIAModeDesktop, Desktop, LUTDesktop, BlackAndWhite, FullScreen3D };
        }
        #endregion
    }
}
