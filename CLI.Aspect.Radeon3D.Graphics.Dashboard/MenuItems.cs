//===============================================================================
//
// Title:       MenuItems class
// Filename:    MenuItems.cs
// Description: Holds information about menu item information
//
//===============================================================================
namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    /// <summary>
    /// Being a struct, assignment copies all fields; a default instance has null names and zero ID.
    /// </summary>
    internal struct MenuItems
    {
        public string featuresNames;
        public string bannerNames;
        public int featuresID;
    }
}
