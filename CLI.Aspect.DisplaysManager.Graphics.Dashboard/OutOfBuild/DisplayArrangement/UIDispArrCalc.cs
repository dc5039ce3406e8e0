using System;
using System.Collections;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard.DisplayArrangement
{
	#region class UIDispArrCalc
	public class UIDispArrCalc
	{
		#region ScaleToScreenSpace
		/// <summary>
		/// Transform virtual screen space to preview space
		/// </summary>
		public static void ScaleToScreenSpace(ref ArrayList dispNodes, int Width, int Height)
		{
			// Any exception from scaling is only logged, so the nodes may be left partly laid out.
			try
			{
				// First pass with the normal border; its result decides whether a second pass is
				// needed.
				ScaleToScrnSpc(ref dispNodes, Width, Height);

				bool AdjustBorder = false;
				foreach(UIDisplayNode disp in dispNodes)
				{
					// A tile is "too big" when either side is at least 75% of the panel's side,
					// e.g. 600 of a 700 px wide panel gives 0.86.
					if(IsInRange(disp.Width, Width, PERCENT_TOLERANCE) 
						|| IsInRange(disp.Height, Height, PERCENT_TOLERANCE))
					{
						AdjustBorder = true;
						break;
					}
				}

				if(AdjustBorder)
				{
					int tempBorder = BORDER;
					// Temporarily widen the border (10 becomes 22) so a nearly panel-filling tile
					// shrinks and the arrangement stays readable.
					BORDER = (int)(BORDER * BORDER_INCREASE);
					
					ScaleToScrnSpc(ref dispNodes, Width, Height);

					// BORDER is static and shared, so it must be restored or every later layout
					// would keep the larger border.
					BORDER = tempBorder;
				}
			}
			catch(Exception e)
			{
				LOG.Foundation.Services.Exception(e);
			}
		}
		#endregion

		#region ComputeScaleRatio
		/// <summary>
		/// Compute the ratio for transformation of virtual screen space to visual representation.
		/// </summary>
		/// <param name="nodes">An array list of all displays</param>
		/// <param name="Width">The Width of the panel containing the displays</param>
		/// <param name="Height">The Height of the panel containing the displays</param>
		/// <returns>The ratio for transformation</returns>
		public static double ComputeScaleRatio(ArrayList nodes, int Width, int Height)
		{
			// Seeds the extents with the first node; throws on an empty list, which
			// ScaleToScreenSpace catches.
			UIDisplayNode node = (UIDisplayNode)nodes[0];
			
			maxX = node.ModeInfo.xPos + node.ModeInfo.xRes;
			minX = node.ModeInfo.xPos;
			maxY = node.ModeInfo.yPos + node.ModeInfo.yRes;
			minY = node.ModeInfo.yPos;

			int i;
			for(i = 0; i < nodes.Count; ++i)
			{
				node = (UIDisplayNode)nodes[i];

				if(maxX < (node.ModeInfo.xPos + node.ModeInfo.xRes))
					maxX = node.ModeInfo.xPos + node.ModeInfo.xRes;
				
				if(minX > node.ModeInfo.xPos)
					minX = node.ModeInfo.xPos;
				
				if(maxY < (node.ModeInfo.yPos + node.ModeInfo.yRes))
					maxY = node.ModeInfo.yPos + node.ModeInfo.yRes;
				
				if(minY > node.ModeInfo.yPos)
					minY = node.ModeInfo.yPos;
			}

			// Fits the virtual desktop into the panel minus a border on each side, e.g. (400 - 20)
			// / 3840 for two 1920 wide monitors side by side.
			double ratioX = (double)(Width - 2 * BORDER) / (maxX - minX);
			// A zero span (a node with zero resolution) gives an infinite or NaN ratio.
			double ratioY = (double)(Height - 2 * BORDER) / (maxY - minY);

			// The smaller ratio keeps the aspect ratio and makes both axes fit.
			return Math.Min(ratioX, ratioY);
		}
		#endregion
	
		/// <summary>
		/// Private constructor, don't allow instances of this class
		/// </summary>
		private UIDispArrCalc()
		{
		}

		/// <summary>
		/// Swap the X, Y resolution of the rotated displays
		/// </summary>
		/// <param name="dispNodes">An array list of all displays</param>
		private static void SwapRotatedDispResolutions(ref ArrayList dispNodes)
		{
			foreach(UIDisplayNode disp in dispNodes)
			{
				// Only quarter turns swap width and height; 180 degrees keeps the same footprint.
				if(270 == (int)disp.Orientation || 90 == (int)disp.Orientation)
				{
					disp.SwapXYResolution();
				}
			}
		}

		#region ScaleToScrnSpc
		/// <summary>
		/// Transform virtual screen space to screen space. This method will also compute the 
		/// degree to shrink or enlarge the visual representations and their boundary in respect to the 
		/// screen. This method will also locate the visual representations at the center of the panel. 
		/// </summary>
		/// <param name="dispNodes">An array list of all displays</param>
		/// <param name="Width">The Width of the panel containing the displays</param>
		/// <param name="Height">The Height of the panel containing the displays</param>
		private static void ScaleToScrnSpc(ref ArrayList dispNodes, int Width, int Height)
		{
			// Rotated displays are laid out with swapped resolutions and swapped back at the end,
			// so each call must keep the two swaps paired.
			SwapRotatedDispResolutions(ref dispNodes);

			double ratio = ComputeScaleRatio(dispNodes, Width, Height);

			// offset that centers the scaled displays in the panel
			double x = (double)(Width - (BORDER << 1) - ratio * (maxX - minX)) / 2.0 + BORDER;
			// The leftover space on each axis is split evenly, then BORDER is added back to centre
			// the group.
			double y = (double)(Height - (BORDER << 1) - ratio * (maxY - minY)) / 2.0 + BORDER;

			foreach(UIDisplayNode disp in dispNodes)
			{
				disp.CtrlBoundingBox.Width = ratio * disp.ModeInfo.xRes;
				disp.CtrlBoundingBox.Height = ratio * disp.ModeInfo.yRes;
				disp.CtrlBoundingBox.X = ratio * disp.ModeInfo.xPos;
				disp.CtrlBoundingBox.Y = ratio * disp.ModeInfo.yPos;

				// Positions are shifted by minX and minY so the leftmost or topmost display starts
				// at the offset, even with negative desktop coordinates.
				disp.Left = (int)((disp.ModeInfo.xPos - minX) * ratio + x);
				disp.Top = (int)((disp.ModeInfo.yPos - minY) * ratio + y);
				
				disp.Width = (int)disp.CtrlBoundingBox.Width;
				disp.Height = (int)disp.CtrlBoundingBox.Height;
			}

			SwapRotatedDispResolutions(ref dispNodes);
		}
		#endregion

		#region IsInRange
		/// <summary>
		/// Returns true if the smaller of the two values is at least the given fraction of the larger one.
		/// </summary>
		private static bool IsInRange(double value1, double value2, double percent)
		{
			double min = value1, max = value2;
			
			if(min > max)
			{
				double temp = min;

				min = max;
				max = temp;
			}

			// Yields true when the smaller value is at least the given fraction of the larger; two
			// zeros give NaN and therefore false.
			return (percent <= min / max);
		}
		#endregion
		
		/// <summary>
		/// Allows placement between visual representations, helping showing relative locations in
		/// respect to each other
		/// </summary>
		private static int BORDER = 10;
		/// <summary>
		/// Fraction of the panel a tile may cover before the border is enlarged.
		/// </summary>
		private const double PERCENT_TOLERANCE = 0.75;
		private const double BORDER_INCREASE = 2.25;

		// Global variables for use in ComputeScaleRatio
		private static int maxX, minX, minY, maxY;
	}
	#endregion
}
