/*
 * Maps section identifiers to icon template names through a fixed table, filled once when the
 * single shared instance is created. Keys are DBTreeNodes section constants plus four literal
 * names, and several sections share one icon name. Lookups return only a resource name, never a
 * template, and fall back to the name stored under "Blank".
 */
using System.Collections;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    /// <summary>
    /// Singleton Class to store the Icon Template Names used in the Taskbar.
    ///  
    /// These strings are used in the data trigger method in the DBTreePageNode Style for setting the
    /// taskbar icon given a section icon identifier
    /// 
    /// The data templates for the names contained herein are in the themes directory under Images
    /// 
    /// </summary>
    public class SectionIconLookup
    {
        static private SectionIconLookup sectionIconLookupInstance_ = null;
        static private object lockObject_ = new object();

        /// <summary>
        /// Maps a key to a template name. It is written only in the constructor, so after
        /// Instance() returns, callers only read it.
        /// </summary>
        Hashtable iconHash;

        private SectionIconLookup()
        {
            iconHash = new Hashtable();
            // Hashtable.Add throws ArgumentException on a repeated key, so two constants with the
            // same value would make construction fail and leave the instance unset. The same
            // template name may appear under any number of keys.
            iconHash.Add(DBTreeNodes.SUB_DISPLAY, "IconDesktopDisplays");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_MANAGER, "IconDisplayMgr");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_DESKTOP, "IconDisplayMgr");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_ON_OFF, "IconAddRemoveDisplays");
            iconHash.Add(DBTreeNodes.SUB_COMMON_DISPLAY_TASKS, "IconAddRemoveDisplays");
            iconHash.Add(DBTreeNodes.SUB_ADV_LANLETRA_EYEFINITY, "IconEyefinity");
            iconHash.Add(DBTreeNodes.SUB_LANLETRA_EYEFINITY, "IconEyefinity");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_DFP, "IconDFP");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_LCD, "IconLCD");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_CRT, "IconCRT");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_TV, "IconTV");
            iconHash.Add(DBTreeNodes.SUB_DISPLAY_CV, "IconCV");
            iconHash.Add(DBTreeNodes.SUB_FIREPRO, "IconFirePro");
            iconHash.Add(DBTreeNodes.SUB_EMBEDDED, "IconFirePro");
            iconHash.Add(DBTreeNodes.SUB_DISPLAYCONFIGURATION, "IconDisplayConfig");
            iconHash.Add(DBTreeNodes.SUB_EMBEDDEDDISPLAYCONFIGURATION, "IconDisplayConfig");
            iconHash.Add(DBTreeNodes.SUB_HYDRAVISION, "IconHydravision");
            iconHash.Add(DBTreeNodes.SUB_SYSTEM, "IconInfo");
            iconHash.Add(DBTreeNodes.SUB_INFOCENTER, "IconInfo");
            iconHash.Add(DBTreeNodes.SUB_VIDEO, "IconVideo");
            iconHash.Add(DBTreeNodes.SUB_VIDEO_COLOR, "IconColor");
            iconHash.Add(DBTreeNodes.SUB_VIDEO_QUALITY, "IconQuality");
            iconHash.Add(DBTreeNodes.SUB_3D, "IconGaming");
            iconHash.Add(DBTreeNodes.SUB_3D_IMAGEQUALITY, "IconImageQlty");
            iconHash.Add(DBTreeNodes.SUB_3D_PERFORMANCE, "IconPerformance");
            iconHash.Add(DBTreeNodes.SUB_POWER, "IconPower");
            iconHash.Add(DBTreeNodes.SUB_PERFORMANCE, "IconPerformance");
            iconHash.Add(DBTreeNodes.SUB_GRAPHICSPERFORMANCE, "IconPerformance");
            iconHash.Add(DBTreeNodes.SUB_CLOCKCONTROLS, "IconClockControls");
            iconHash.Add(DBTreeNodes.SUB_AUDIO, "AudioDeviceSpeakerIcon");
            iconHash.Add(DBTreeNodes.SUB_WIRELESSDISPLAY, "IconWirelessDisplay");
            iconHash.Add(DBTreeNodes.SUB_SAMPLE, "IconBlank");
            // These literal keys sit beside the DBTreeNodes constants; "Blank" must stay, because
            // GetIconTemplateName falls back to it.
            iconHash.Add("Presets", "IconPresets");
            iconHash.Add("Pinned Pages", "IconFavourites");
            iconHash.Add("SearchResult", "IconSearchResults");
            iconHash.Add("Blank", "IconBlank");
        }

        static public SectionIconLookup Instance()
        {
            // Creation happens under the lock, so concurrent first calls build the table once.
            lock (lockObject_)
            {
                // only instantiate object once
                if (sectionIconLookupInstance_ == null)
                {
                    sectionIconLookupInstance_ = new SectionIconLookup();
                }
            }
            return sectionIconLookupInstance_;
        }


        /// <summary>
        /// Null or unknown keys get the "Blank" entry: "Presets" returns "IconPresets", while
        /// "Unknown" or null returns "IconBlank". The literal keys match only exact, case-sensitive
        /// strings.
        /// </summary>
        public string GetIconTemplateName(string key)
        {
            if (key != null && iconHash.ContainsKey(key))
            {
                return (string)iconHash[key];
            }

            return (string)iconHash["Blank"];
        }
    }
}
