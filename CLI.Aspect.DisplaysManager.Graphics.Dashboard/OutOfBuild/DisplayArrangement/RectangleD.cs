using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard.DisplayArrangement
{
	/// <summary>
	/// Double-precision bounds, which keep scaled sizes unrounded until they are cast to control
	/// pixels.
	/// </summary>
	internal sealed class RectangleD
	{
		// Width and height of the visual representation of a display
		internal double Width, Height;

		// Scaled x and y location of a display
		internal double X, Y;

		/// <summary>
		/// Default ctor.
		/// </summary>
		internal RectangleD()
		{
			// All fields start at zero until the layout scales them.
			X = Y = Width = Height = 0;
		}

		internal RectangleD(double x, double y, double width, double height)
		{
			X = x; Y = y; Width = width; Height = height;
		}
	}
}
