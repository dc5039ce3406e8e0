using System;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation;
using VELVIVEX.ResourceManagement.Foundation;
using VELVIVEX.CLI.Component.Client;
using VELVIVEX.CLI.Component.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    /// <summary>
    /// Enumeration for the Adjustment type control
    /// </summary>
    internal enum AdjustmentType
    {
        Contrast,
        Saturation,
        FlickerRemoval,
        Scan
    }

    /// <summary>
    /// Enumeration for the RadioButton type control
    /// </summary>
    internal enum RadioButtonType
    {
        Regional,
        CountryRegion,
        SignalFormat
    }

    /// <summary>
    /// Enumeration for the ComboBox control
    /// </summary>
    internal enum ComboBoxType
    {
        CompositeSharpness,
        SVideoSharpness,
        DotCrawl,
        CountryRegion,
        SignalFormat
    }

    /// <summary>
    /// Enumeration for the CheckBox control
    /// </summary>
    internal enum CheckBoxType
    {
        VideoMode,
        AutomaticSettings,
        Overscan
    }

    /// <summary>
    /// Delegate that fills the page's controls from the values carried in PopulateUIArgs.
    /// </summary>
    internal delegate void PopulateUIDelegate(PopulateUIArgs populateUIArgs);

    /// <summary>
    /// Contract a screen-position adjustment control implements to report moves and edits.
    /// </summary>
    public interface IScreenAdjustmentControl
    {
        /// <summary>
        /// Reports a new position to the UI as separate X and Y values.
        /// </summary>
        void NotifyScreenAdjustmentToUI(Int32 nX, Int32 nY);
        /// <summary>
        /// Sends the current adjustment on from the control, with no arguments, so it carries no
        /// position of its own.
        /// </summary>
        void NotifyScreenAdjustmentToDem();
        /// <summary>
        /// Signals that a position change has begun; NotifyPositionChangeDone marks its end.
        /// </summary>
        void NotifyPositionChangeStart();
        void NotifyPositionChangeDone();
    }
}
