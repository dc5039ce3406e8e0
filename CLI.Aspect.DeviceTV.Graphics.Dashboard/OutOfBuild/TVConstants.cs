using System;
using System.Windows.Forms;

using VELVIVEX.CLI.Logging.Foundation.Private;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
	#region Type Enums

    /// <summary>
    /// Type enum for radio button controls
    /// </summary>
    internal enum RadioButtonType
    {
        /// <summary>
        /// Regional is zero; new members belong at the end to keep existing values stable.
        /// </summary>
        Regional,
        CountryRegion,
        SignalFormat
    }

    /// <summary>
    /// Type enum for checkbox controls
    /// </summary>
    internal enum CheckBoxType
    {
        VideoMode,
        AutomaticSettings,
        Overscan
    }

    /// <summary>
    /// Type enum for combobox controls
    /// </summary>
    internal enum ComboBoxType
    {
        /// <summary>
        /// CountryRegion and SignalFormat also exist in RadioButtonType, but the values differ
        /// between the two enums.
        /// </summary>
        CompositeSharpness,
        SVideoSharpness,
        DotCrawl,
        CountryRegion,
        SignalFormat
    }

    /// <summary>
    /// Type enum for adjustment controls
    /// </summary>
    internal enum AdjustmentType
    {
        /// <summary>
        /// This AdjustmentType is a separate type from the DeviceCV enum of the same name, and
        /// Contrast is zero here but one there.
        /// </summary>
        Contrast,
        Saturation,
        FlickerRemoval,
        Scan
    }
	#endregion
}
