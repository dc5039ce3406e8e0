/*
 * Declares internal enumerations for the TV wizard. One holds the step identifiers whose names
 * become the step names. The others hold keys for kinds of combo box, radio button and check box
 * controls.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    using System.Resources;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;

    using VELVIVEX.ResourceManagement.Foundation;
    using VELVIVEX.ResourceManagement.Foundation.Private;

    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Component.Client.Shared.Private;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;

    /// <summary>
    /// The TV wizard's steps, by the name each step takes.
    /// </summary>
    internal enum WZStepType
    {
        /// <summary>
        /// Each step passes ToString() of its member to the Step base constructor, so the member
        /// text itself, such as "ContentViewing", is the step name; renaming a member changes that
        /// name.
        /// </summary>
        ContentViewing,
        Format
    }

    internal enum ComboBoxType
    {
        CompositeSharpness,
        SVideoSharpness,
        DotCrawl,
        CountryRegion,
        SignalFormat
    }

    internal enum RadioButtonType
    {
        Regional,
        CountryRegion,
        SignalFormat
    }

    internal enum CheckBoxType
    {
        VideoMode,
        Overscan
    }
}
