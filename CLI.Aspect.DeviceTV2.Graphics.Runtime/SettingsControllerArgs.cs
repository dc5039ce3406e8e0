/*
 * Bundles interface references, registry key prefixes and a large set of setting values into one
 * plain object with no behavior of its own. The constructor sets only the prefixes, and every
 * other field is public or internal, so code outside this class fills and reads them. Each
 * adjustable setting is laid out as a group of current, default, maximum, minimum and step values
 * plus an adjustable flag. The color-correction, image-quality, format and screen-adjustment
 * sections each have a usability field.
 */
using VELVIVEX.CLI.Foundation;
using SharedCode = VELVIVEX.CLI.Caste.Graphics.Shared;
using DEMGraphics = VELVIVEX.DEM.Graphics;
using DEMOS = VELVIVEX.DEM.OS;
using SharedCodeTV = VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Runtime
{
    public class SettingsControllerArgs {    

        /// <summary>
        /// The constructor does not assign these eight public fields, so they keep their type's
        /// default value until a caller sets them.
        /// </summary>
        public HAdapter adapter;
        public SharedCode.IGraphicsAdapter iGraphicsAdapter;
        public SharedCode.IGraphicsCaste iGraphicsCaste;
        public DEMOS.IDEMOSInfo_0602 iDEMOSInfo;
        public DEMGraphics.IDEMDriverSettings_0601 iDEMDriverSettings;
        public DEMGraphics.IDEMDeviceTV2Settings_0601 iDEMDeviceTV2Settings;
        public DEMGraphics.IDEMDeviceCommon2Settings_0601 iDEMDeviceCommon2Settings;
        public DEMGraphics.IDEMDeviceCommon3Settings_0601 iDEMDeviceCommon3Settings;

        /// <summary>
        /// Because the field is readonly, the array itself cannot be replaced after the constructor
        /// runs, but its elements can still be overwritten through this public field.
        /// </summary>
        public readonly string[] RegistryPrefixes;
        
        /// <summary>
        /// The three color-correction groups use the Secured&lt;,&gt; wrapper types, while the
        /// later sections use the underscore-named types. Code reading or writing a field must use
        /// the type declared for that group.
        /// </summary>
        internal Secured<int, Value_int> Hue_Current;
        internal Secured<int, Value_int> Hue_Default;
        internal Secured<int, Value_int> Hue_MaxValue;
        internal Secured<int, Value_int> Hue_MinValue;
        internal Secured<int, Value_int> Hue_Step;

        internal Secured<bool, Value_bool> Hue_Adjustable;


        //SaturationColorControl
        internal Secured<int, Value_int> SaturationColorControl_Current;
        internal Secured<int, Value_int> SaturationColorControl_Default;
        internal Secured<int, Value_int> SaturationColorControl_MaxValue;
        internal Secured<int, Value_int> SaturationColorControl_MinValue;
        internal Secured<int, Value_int> SaturationColorControl_Step;

        internal Secured<bool, Value_bool> SaturationColorControl_Adjustable;

        //Temperature
        internal Secured<int, Value_int> Temperature_Current;
        internal Secured<int, Value_int> Temperature_Default;
        internal Secured<int, Value_int> Temperature_MaxValue;
        internal Secured<int, Value_int> Temperature_MinValue;
        internal Secured<int, Value_int> Temperature_Step;

        internal Secured<bool, Value_bool> Temperature_Adjustable;
        
        /// <summary>
        /// This is the usability entry for the color-correction section as a whole, declared after
        /// the hue, saturation and temperature groups.
        /// </summary>
        internal Secured<Usability, Value_Usability> UsabilityColorCorrection;

        //Contrast
        internal _int_ Contrast_Current;
        internal _int_ Contrast_Default;
        internal _int_ ContrastMaxValue;
        internal _int_ ContrastMinValue;
        internal _int_ ContrastStep;
        
        internal _bool_ ContrastAdjustable;

        //SaturationImageQuality
        internal _int_ SaturationImageQuality_Current;
        internal _int_ SaturationImageQuality_Default;
        internal _int_ SaturationImageQualityMaxValue;
        internal _int_ SaturationImageQualityMinValue;
        internal _int_ SaturationImageQualityStep;
        
        internal _bool_ SaturationImageQualityAdjustable;

        //FlickerRemoval   
        internal _int_ FlickerRemoval_Current;
        internal _int_ FlickerRemoval_Default;
        internal _int_ FlickerRemovalMaxValue;
        internal _int_ FlickerRemovalMinValue;
        internal _int_ FlickerRemovalStep;

        internal _bool_ FlickerRemovalAdjustable;

        //CompositeSharp
        internal _int_ CompositeSharp_Current;
        internal _int_ CompositeSharp_Default;
        internal _int_ CompositeSharpMaxValue;
        internal _int_ CompositeSharpMinValue;
        internal _int_ CompositeSharpStep;
        internal _bool_ CompositeSharpAdjustable;

        //VideoSharp
        internal _int_ VideoSharp_Current;
        internal _int_ VideoSharp_Default;
        internal _int_ VideoSharpMaxValue;
        internal _int_ VideoSharpMinValue;
        internal _int_ VideoSharpStep;

        internal _bool_ VideoSharpAdjustable;

        //DotCrawl
        internal _int_ DotCrawl_Current;
        internal _int_ DotCrawl_Default;
        internal _int_ DotCrawlMaxValue;
        internal _int_ DotCrawlMinValue;
        internal _int_ DotCrawlStep;
        
        internal _bool_ DotCrawlAdjustable;

        /// <summary>
        /// This field plays the same role for the image-quality section, whose six groups, contrast
        /// through dot crawl, are declared before it.
        /// </summary>
        internal _Usability_ UsabilityImageQuality;

        //DEM_TVFormat
        internal _int_ CountryFormat_Current;
        internal _int_ CountryFormat_Default;
        /// <summary>
        /// Country, selection and signal format each keep a current value, a default value and a
        /// page-restricted value, all as _int_ fields.
        /// </summary>
        internal _int_ CountryPageRestrictedValue;
        internal _int_ SelectionFormat_Current;
        internal _int_ SelectionFormat_Default;
        internal _int_ SelectionPageRestrictedValue;
        internal _int_ SignalFormat_Current;
        internal _int_ SignalFormat_Default;
        internal _int_ SignalPageRestrictedValue;
        internal _string_ SettingMode_Current;
        internal _string_ SettingMode_Default;
        /// <summary>
        /// Format and TV information use structured types from the shared TV namespace rather than
        /// one field per number.
        /// </summary>
        internal SharedCodeTV._TVInfoFormat_ TVInfoFormat_Current;
        internal SharedCodeTV._TVInfoFormat_ TVInfoFormat_Default;
        internal _Usability_ UsabilityFormat;
        //DEM_TVInfo
        internal SharedCodeTV._TVInfo_ TVInfo_Current;
        internal SharedCodeTV._TVInfo_ TVInfo_Default;
        internal SharedCodeTV._ScreenPosition_ ScreenPosition_Current;
        internal SharedCodeTV._ScreenPosition_ ScreenPosition_Default;
        internal SharedCodeTV._ScreenSize_ ScreenSize_Current;
        internal SharedCodeTV._ScreenSize_ ScreenSize_Default;
        internal _bool_ VideoMode_Current;
        internal _bool_ VideoMode_Default;
        //DEM_TVOverscan
        internal SharedCodeTV._ScreenOverscan_ ScreenOverscan_Current;
        /// <summary>
        /// Overscan keeps only a current and a default value, with no separate maximum, minimum or
        /// step fields in this class.
        /// </summary>
        internal SharedCodeTV._ScreenOverscan_ ScreenOverscan_Default;
        internal _Usability_ UsabilityScreenAdjustment;  

        /// <summary>
        /// The constructor wraps the single prefix in a new one-element array, so RegistryPrefixes
        /// has length one from construction on. A null argument is stored as that element rather
        /// than rejected.
        /// </summary>
        public SettingsControllerArgs(string RegistryPrefixes_) {       
            RegistryPrefixes = new string[1];
            RegistryPrefixes[0] = RegistryPrefixes_;
        }        
    }    
}
