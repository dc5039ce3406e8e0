using System;
using System.Drawing;
using System.Collections;

using VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// Summary description for DispArrCalc.
	/// </summary>
	public class UIDispArrCalc
	{
		/// <summary>
		/// A node whose width or height reaches this share of the preview area counts as nearly
		/// filling it and triggers a second pass with a wider border.
		/// </summary>
		private const double PERCENT_TOLERANCE	= 0.75;
		/// <summary>
		/// Widens the border on the second pass: (int)(10 * 2.25) = 22 pixels.
		/// </summary>
		private const double BORDER_INCREASE	= 2.25;

		/// <summary>
		/// Changed for the second pass and then restored, so it stays 10 between calls.
		/// </summary>
		static private int BORDER = 10;
		
		/// <summary>
		/// Set by ComputeScaleRatio and then read by ScaleToScrnSpc for the offsets, so the ratio
		/// must be computed before the offsets.
		/// </summary>
		private static int maxX,minX,minY,maxY;

		/// <summary>
		/// Called to update the contents of the array passed as a parameter so the contents will 
		/// remain within the area defined by the other parameters.
		/// </summary>
		/// <param name="dispNodes">The array list of UIDisplayNodes</param>
		/// <param name="Width">The maximum width aloud in screen space</param>
		/// <param name="Height">The maximum height aloud in screen space</param>
		public static void ScaleToScreenSpace(ref ArrayList dispNodes,int Width,int Height)
		{
			try
			{
				// Each pass swaps rotated resolutions and swaps them back, so ModeInfo is
				// unchanged afterwards and the second pass starts from the same data.
				ScaleToScrnSpc(ref dispNodes,Width,Height);

				bool tooSmall = false;
				foreach(UIDisplayNode node in dispNodes)
				{
					// The check is symmetric: a node 300 wide in a 400 area gives 300/400 = 0.75,
					// which is in range.
					if(IsInRange(node.Width,Width,PERCENT_TOLERANCE) ||
						IsInRange(node.Height,Height,PERCENT_TOLERANCE))
					{
						tooSmall = true;
						break;
					}
				}
				if(tooSmall)
				{
					int oldBorder = BORDER;
					// The layout is recomputed from ModeInfo, so the second pass fully replaces
					// the first one's bounds.
					BORDER = (int)(BORDER * BORDER_INCREASE);
					ScaleToScrnSpc(ref dispNodes,Width,Height);
					BORDER = oldBorder;
				}
			}
			catch(Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}


		/// <summary>
		/// Returns the one factor that fits the whole desktop span inside the area less the border
		/// on each side. For two 1920x1080 monitors side by side in 400x300, it compares 380/3840 =
		/// 0.099 with 280/1080 = 0.259 and returns 0.099. An empty list throws at nodes[0]. A zero
		/// span divides by 0.0, giving Infinity or NaN rather than an exception.
		/// </summary>
		public static double ComputeScaleRatio(ArrayList nodes,int Width, int Height)
		{
			// Seeding with the first node lets negative positions, such as monitors left of the
			// primary, set the minimum.
			UIDisplayNode tempN = ((UIDisplayNode)(nodes[0]));
			maxX = tempN.ModeInfo.xPos + tempN.ModeInfo.xRes;
			minX = tempN.ModeInfo.xPos;
			maxY = tempN.ModeInfo.yPos + tempN.ModeInfo.yRes;
			minY = tempN.ModeInfo.yPos;

			for ( int i = 0; i < nodes.Count; i++ )
			{
				tempN = ((UIDisplayNode)(nodes[i]));

				if (maxX < (tempN.ModeInfo.xPos + tempN.ModeInfo.xRes))
					maxX = tempN.ModeInfo.xPos + tempN.ModeInfo.xRes;
		
				if (minX > tempN.ModeInfo.xPos)
					minX = tempN.ModeInfo.xPos;
		
				if (maxY < (tempN.ModeInfo.yPos + tempN.ModeInfo.yRes))
					maxY = tempN.ModeInfo.yPos + tempN.ModeInfo.yRes;
		
				if (minY > tempN.ModeInfo.yPos)
					minY = tempN.ModeInfo.yPos;
			}

			//Compute the ratio of the d-space coordinate system and the 
			//height and width of the box we wish to contain all the monitors.
			double ratioWidth = (double)(Width   - 2*BORDER) / (double)(maxX - minX);
			double ratioHeight = (double)(Height  - 2*BORDER) / (double)(maxY - minY);

			//Use the smaller ratio.
			return Math.Min(ratioWidth, ratioHeight);
		}

		private UIDispArrCalc()
		{}

		/// <summary>
		/// Swaps the height and width of the passed node
		/// </summary>
		/// <param name="dispNodes">The ArrayList of UIDisplayNodes to swap the height and width of
		/// depending on the nodes orientation</param>
		private static void SwapRotatedDispResolutions(ref ArrayList dispNodes)
		{
			foreach(UIDisplayNode node in dispNodes)
			{
				// Only 90 and 270 change the footprint; 0 and 180 keep width and height.
				if(270 == (int)node.Orientation || 90 == (int)node.Orientation)
					node.SwapXYResolution();
			}
		}

		private static void ScaleToScrnSpc(ref ArrayList dispNodes,int Width,int Height)
		{
			//Because the X,Y width and Height of the monitors are not transformed by the
			//controls.. we must manually swap the Height and Width for monitors who are rotated
			//90 & 270.. the control is transformed automatically
			SwapRotatedDispResolutions(ref dispNodes);

			//This would be the ratio we have to scale the monitors by until they fit the area
			//passed in.. we will use the same ratio for width and height to keep the aspect
			//ration of the monitors the same.
			double scaleRatio = ComputeScaleRatio(dispNodes,Width,Height);

			//Use this ratio to determine the x,y offsets of the monitors relative to the pbCanvas.
			double xOffset = (double)(Width - (BORDER << 1) - scaleRatio * (maxX - minX))/2 + BORDER;
			// Centres the scaled span. In the example the x offset is (380 - 380)/2 + 10 = 10, and
			// the y offset is (280 - 107)/2 + 10, about 96.
			double yOffset = (double)(Height - (BORDER << 1) - scaleRatio * (maxY - minY))/2 + BORDER;
			foreach(UIDisplayNode node in dispNodes)
			{
				node.CtrlBoundingBox.Width     = scaleRatio * node.ModeInfo.xRes;
				node.CtrlBoundingBox.Height    = scaleRatio * node.ModeInfo.yRes;
				node.CtrlBoundingBox.X         = scaleRatio * node.ModeInfo.xPos;
				node.CtrlBoundingBox.Y         = scaleRatio * node.ModeInfo.yPos;

				// Positions are taken relative to minX and minY so that the leftmost and topmost
				// monitor sits at the offset.
				node.Left   = (int)((node.ModeInfo.xPos - minX) * scaleRatio + xOffset);
				node.Top    = (int)((node.ModeInfo.yPos - minY) * scaleRatio + yOffset);
				node.Width  = (int)(node.CtrlBoundingBox.Width);
				node.Height = (int)(node.CtrlBoundingBox.Height);
			}

			//Swap the X,Y resolution of the rotated monitors back.
			SwapRotatedDispResolutions(ref dispNodes);
		}

		/// <summary>
		/// Compares the smaller value over the larger, so argument order does not matter. If both
		/// values are 0, the result is NaN and the method returns false.
		/// </summary>
		private static bool IsInRange(double value1, double value2, double percent)
		{
			double smaller = value1;
			double larger = value2;

			if(smaller > larger)
			{
				double temp = smaller;
				smaller = larger;
				larger = temp;
			}

			return percent <= (smaller/larger);
		}
	}
}
