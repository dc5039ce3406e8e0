/*
 * Resolves the titles and descriptions of the Dashboard tree nodes through S, using the Navigation
 * type and each property's own name. Leaf and Sub prefixes are just part of the keys, and every
 * read repeats the lookup.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the titles and descriptions of the Dashboard tree nodes; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class Navigation
    {
        /// <summary>
        /// CallerMemberName turns the getter's name into key. For example, Sub_Video_Title looks up
        /// "Sub_Video_Title" within typeof(Navigation).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(Navigation), key);

        public static string Leaf_3D_NP_Title => S();
        /// <summary>
        /// Titles and descriptions are separate keys. A node that needs both requires a _Title and
        /// a _Desc property.
        /// </summary>
        public static string Leaf_A4_Desc => S();
        public static string Leaf_BrateVan_Title => S();
        public static string Leaf_MMV_AdvColor_Title => S();
        public static string Leaf_MMV_AdvQuality_Title => S();
        public static string Leaf_MMV_BasicColor_Title => S();
        public static string Leaf_MMV_Deinterlacing_Title => S();
        public static string Leaf_MMV_NoPreview_Title => S();
        public static string Leaf_MMV_Presets_Title => S();
        public static string Leaf_MMV_TheaterMode_Title => S();
        public static string Leaf_MultiVPU2_Title => S();
        public static string Sub_3D_Title => S();
        public static string Sub_HydraVision_Title => S();
        /// <summary>
        /// The LCD and integrated LCD nodes each have their own title and description entries.
        /// </summary>
        public static string Sub_LCD_Desc => S();
        public static string Sub_LCD_Integrated_Desc => S();
        public static string Sub_LCD_Integrated_Title => S();
        public static string Sub_LCD_Title => S();
        public static string Sub_Video_Title => S();
    }
}
