using System;
using System.Collections;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysManager.Graphics;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics
{

/// <summary>
/// This class manages the displaying of the displays on the screen in a efficient manner
/// </summary>
    public static class UIDispArrCalc
    {
        private static int BORDER = 10;
        private static int maxX;
        private static int minX;
        private static int minY;
        private static int maxY;
        private static readonly double PERCENT_TOLERANCE = 0.75;
        private static readonly double BORDER_INCREASE = 2.25;
        /// <summary>
        /// Scale the nodes to adapt to the Control's screen space.
        /// </summary>
        /// <param name="dispNodes">Contains display nodes.</param>
        /// <param name="Width">The width of the adapter display pane.</param>
        /// <param name="Height">The height of the adapter display pane.</param>
        public static void ScaleToScreenSpace(ref ArrayList dispNodes, int Width, int Height)
        {
            try
            {
                ScaleToScrnSpc(ref dispNodes, Width, Height);
                bool found = false;
                // Iterate through the UIDisplayNodes 
                foreach (UIDisplayNode uiDisplay in dispNodes)
                {
                    // If any of the displays are within (or equal to) a certain percentage of the control's size
                    if (IsInRange(uiDisplay.Width, Width, PERCENT_TOLERANCE) ||
                        IsInRange(uiDisplay.Height, Height, PERCENT_TOLERANCE))
                    {
                        // Try using an increased border to scale the nodes
                        found = true;
                        break;
                    }
                } //End iteration through UIDisplayNodes
                // When any display comes out at 75% or more of the pane width or height, the
                // layout is scaled again with a border 2.25 times as wide, e.g. 10 becomes 22, so
                // large previews keep a margin. The border is then restored because it is shared
                // static state.
                if(found){
                    int temp = BORDER;
                    BORDER = (int)(BORDER * BORDER_INCREASE);
                    ScaleToScrnSpc(ref dispNodes, Width, Height);
                    BORDER = temp;
                }
          }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        #region SwapRotatedDispResolutions
        /// <summary>
        /// Swap the XRes and YRes for displays whose current resolution is rotated (e.g., for displays 
        /// in portrait mode, the value for the resolution is swapped).
        /// </summary>
        /// <param name="dispNodes">Contains display nodes.</param>
        private static void SwapRotatedDispResolutions(ref ArrayList dispNodes)
        {
            foreach (UIDisplayNode uiDispNode in dispNodes)
            {
                // For displays turned 90 or 270 degrees, width and height are swapped before
                // scaling and swapped back afterwards, so the stored mode is left as it was.
                if ((270 == (int)uiDispNode.Orientation) || (90 == (int)uiDispNode.Orientation))
                {
                    uiDispNode.SwapXYResolution();
                }
            }
            return;
        }
        #endregion

        #region ComputeScaleRatio
        public static double ComputeScaleRatio(ArrayList nodes, int Width, int Height)
        {
            // Take the dummy first display to get the various parameters
            UIDisplayNode dummyFirstDisplay = (UIDisplayNode)nodes[0];
            ModeInfo info = dummyFirstDisplay.ModeInfo;
            maxX = info.XPos + info.XRes;
            minX = info.XPos;
            maxY = info.YPos + info.YRes;
            minY = info.YPos;

            // Calculate the bounding box for all the display nodes present
            for (int i = 0; i < nodes.Count; ++i)
            {
                dummyFirstDisplay = (UIDisplayNode)nodes[i];
                info = dummyFirstDisplay.ModeInfo;
                if (maxX < (info.XPos + info.XRes))
                    maxX = info.XPos + info.XRes;
                if (minX > info.XPos)
                    minX = info.XPos;
                if (maxY < (info.YPos + info.YRes))
                    maxY = info.YPos + info.YRes;
                if (minY > info.YPos)
                    minY = info.YPos;
            }

            // One ratio, the smaller of the two, is used for both axes so the layout keeps its
            // aspect ratio, e.g. a 400 pane with border 10 over a 3840-wide desktop gives
            // 380/3840.
            double WidthScaleRatio = (double)(Width - (2 * BORDER)) / (maxX - minX);
            double HeightScaleRatio = (double)(Height - (2 * BORDER)) / (maxY - minY);
            return Math.Min(WidthScaleRatio, HeightScaleRatio);
        }

        #endregion

        #region ScaleToScreenSpace
        /// <summary>
        /// Scale the display nodes according to certain ratios and offsets
        /// </summary>
        /// <param name="dispNodes">arraylist of display nodes that need to be scaled</param>
        /// <param name="Width">Width of the graphical area</param>
        /// <param name="Height">Height of the graphical area</param>
        private static void ScaleToScrnSpc(ref ArrayList dispNodes, int Width, int Height)
        {
            SwapRotatedDispResolutions(ref dispNodes);

            // Calculate the scale ratio and get the border offset amounts.
            double uniformScale = ComputeScaleRatio(dispNodes, Width, Height);
            // The leftover space is split evenly, so the scaled layout is centred inside the
            // border on both axes; BORDER << 1 is twice the border.
            double WidthOffset = (Width - (BORDER << 1) - uniformScale * (maxX - minX)) / 2 + BORDER;
            double HeightOffset = (Height - (BORDER << 1) - uniformScale * (maxY - minY)) / 2 + BORDER;
            ModeInfo info;

            // Setup the nodes for the new values.
            foreach (UIDisplayNode uiDisplay in dispNodes)
            {
                info = uiDisplay.ModeInfo;
                uiDisplay.CtrlBoundingBox.Width = uniformScale * info.XRes;
                uiDisplay.CtrlBoundingBox.Height = uniformScale * info.YRes;
                uiDisplay.CtrlBoundingBox.X = uniformScale * info.XPos;
                uiDisplay.CtrlBoundingBox.Y = uniformScale * info.YPos;
                // Screen positions are taken relative to the box minimum, so the leftmost and
                // topmost displays sit at the offset.
                uiDisplay.Left = (int)((info.XPos - minX) * uniformScale + WidthOffset);
                uiDisplay.Top = (int)((info.YPos - minY) * uniformScale + HeightOffset);
                uiDisplay.Width = (int)uiDisplay.CtrlBoundingBox.Width;
                uiDisplay.Height = (int)uiDisplay.CtrlBoundingBox.Height;
            }    // foreach

            SwapRotatedDispResolutions(ref dispNodes);
        }
        #endregion

        #region IsInRange
        /// <summary>
        /// Get if the value1 is atleast at a ratio of 'percent' of value2.
        /// </summary>
        /// <param name="value1">The first number.</param>
        /// <param name="value2">The second number.</param>
        /// <param name="percent">The percentage to use for comparison.</param>
        /// <returns>True if the a number is less than or equal to a certain percentage of the other.</returns>
        private static bool IsInRange(double value1, double value2, double percent)
        {
            double num1 = value1;
            double num2 = value2;
            // Reset the values if need be.
            if (num1 > num2)
            {
                double temp = num1;
                num1 = num2;
                num2 = temp;
            }
            return (percent <= (num1 / num2));
        }
        #endregion
    }
}
