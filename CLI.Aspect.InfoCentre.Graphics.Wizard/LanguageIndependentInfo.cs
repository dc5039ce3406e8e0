/*
 * Enumerations shared by the wizard's info classes: the adapter's state, the list format, which
 * page to build, and how a line is displayed (normal, headline, or first line of a new group).
 */
namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    internal enum InfoCentreAdapterType
    {
        NotPresent = 0,
        Disabled,
        Enabled,
        Linked,
        Primary,
    }
    internal enum InformationFormatType
    {
        ListOneInstance = 0,
        ListMultiples,
    }
    internal enum InformationType
    {
        GraphicsSoftware = 0,
        GraphicsHardware,
    }
    internal enum ItemType
    {
        ItemNormal        = 0,
        ItemHeadline      = 1,   
        itemNewGroup      = 2,
    }
}
