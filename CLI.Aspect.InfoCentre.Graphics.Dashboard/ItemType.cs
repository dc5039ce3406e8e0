namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    /// <summary>
    /// Item contained in infocentre list.
    /// </summary>
    enum ItemType
    {
        /// <summary>
        /// ItemNormal is 0, which is the default for any unset row style.
        /// </summary>
        ItemNormal,
        ItemHeadline,
        itemNewGroup
    }
}
