/*
 * Value type that pairs a grid size with a grid location; the one constructor sets both, and both
 * stay public mutable fields.
 */
using System.Drawing;

namespace VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared
{
    public struct GridSizeLocationStruct
    {
        public Size GridSize;
        public Point GridLocation;

        #region Constructors
        public GridSizeLocationStruct(Size size, Point location)
        {
            GridSize = size;
            GridLocation = location;

            return;
        }
        #endregion
    }
}
