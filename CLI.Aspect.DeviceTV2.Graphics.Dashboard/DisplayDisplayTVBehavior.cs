/*
 * Declares enums naming checkbox, combo box, radio button and adjustment kinds, plus a delegate
 * type for PopulateUIArgs handlers.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
    //check box type
    internal enum CheckBoxType
    {
        VideoMode,
        Overscan
    }

    // combo box type
    internal enum ComboBoxType
    {
        CompositeSharpness,
        SVideoSharpness,
        DotCrawl,
        /// <summary>
        /// Here CountryRegion is 3 and SignalFormat 4, but the RadioButtonType members of those
        /// names are 1 and 2.
        /// </summary>
        CountryRegion,
        SignalFormat
    }

    // radio button type
    internal enum RadioButtonType
    {
        Regional,
        CountryRegion,
        SignalFormat
    }

    // adjustment typs
    internal enum AdjustmentType
    {
        Contrast,
        Saturation,
        FlickerRemoval,
        Scan
    }
    internal delegate void PopulateUIDelegate(PopulateUIArgs populateUIArgs);
}
