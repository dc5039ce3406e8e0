/*
 * Serves the texts of the MultiVPU2 page, such as checkbox captions, enable/disable texts,
 * tooltips and warnings. Each has a _DualGraphics twin stored under a separate key. Every read
 * goes through S with the MultiVPU2 type and the property's own name.
 */
using System.Runtime.CompilerServices;

namespace VELVIVEX.Localization.Foundation.Private
{
    /// <summary>
    /// Strings of the CrossFire (MultiVPU2) page; each property's text is looked up under its own name (see Localization).
    /// </summary>
    public static class MultiVPU2
    {
        /// <summary>
        /// The compiler supplies the caller's member name as key. For example,
        /// MultiVPU2_EnableCF_Text asks for "MultiVPU2_EnableCF_Text" under typeof(MultiVPU2).
        /// </summary>
        private static string S([CallerMemberName] string key = null) => Localization.GetLocalizedString(typeof(MultiVPU2), key);

        public static string CheckBoxEnableCFNonAppProfile => S();
        /// <summary>
        /// The _DualGraphics suffix gives a distinct key. The caller has to pick the variant,
        /// because nothing here switches between them.
        /// </summary>
        public static string CheckBoxEnableCFNonAppProfile_DualGraphics => S();
        public static string lblstrHotkeyToggleCF => S();
        public static string Leaf_MultiVPU2_DualGraphics_Desc => S();
        public static string Leaf_MultiVPU2_DualGraphics_Title => S();
        public static string MultiVPU2_DisableCF_Text => S();
        public static string MultiVPU2_DisableCF_Text_DualGraphics => S();
        /// <summary>
        /// The CF and DG tooltips are separate entries for each of enable and disable, which makes
        /// four keys in total.
        /// </summary>
        public static string MultiVPU2_DisableCF_Text_TT => S();
        public static string MultiVPU2_DisableDG_Text_TT => S();
        public static string MultiVPU2_EnableCF_Select_VPU_Message => S();
        public static string MultiVPU2_EnableCF_Text => S();
        public static string MultiVPU2_EnableCF_Text_DualGraphics => S();
        public static string MultiVPU2_EnableCF_Text_TT => S();
        public static string MultiVPU2_EnableDG_Text_TT => S();
        public static string MultiVPU2_Instruction_Text => S();
        public static string MultiVPU2_Instruction_Text_DualGraphics => S();
        /// <summary>
        /// The peer-to-peer failure warning has a base text and a DualGraphics text, and each needs
        /// its own resource entry.
        /// </summary>
        public static string MultiVPU2_Warning_PEERTOPEERFAIL_Text => S();
        public static string MultiVPU2_Warning_PEERTOPEERFAIL_Text_DualGraphics => S();
        public static string PerformanceMVPU2KeyWord => S();
        public static string ToolTipCheckBoxEnableCFNonAppProfile => S();
        public static string ToolTipCheckBoxEnableCFNonAppProfile_DualGraphics => S();
    }
}
