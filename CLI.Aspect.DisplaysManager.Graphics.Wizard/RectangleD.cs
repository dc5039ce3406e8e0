namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{
    /// <summary>
    /// This class provides a rectangle bounding box for graphical display
    /// </summary>
    internal sealed class RectangleD
    {
        internal double Width;
        internal double Height;
        internal double X;
        internal double Y;

        internal RectangleD()
        {
            // A new box starts at the origin with zero size until the layout code sets it.
            X = Y = Width = Height = 0;
        }

        internal RectangleD(double x, double y, double width, double height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}
