/*
 * Positions named children of a container: a button near its right edge, an arranger centered by
 * its visible children's span, and a host sized to fill it. A shared Point keeps Y, growing 5 per
 * button or arranger, while X is recomputed for each match.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;


 
namespace VELVIVEX.CLI.Caste.Graphics.Dashboard
{
    public class CenterLayout : LayoutEngine {
 
        public CenterLayout() {
        }
 
        public override bool Layout(object container,LayoutEventArgs layoutEventArgs) 
        {
            Control c = container as Control;
            Rectangle r = c.DisplayRectangle;

            // What is the first point we should use for positioning?  
            Point nextControlLocation = r.Location;  
            foreach(Control child in c.Controls) 
			{
                if(child.Visible) 
				{
					// Right-aligns with a 10-pixel margin, e.g. container 500 and child 80 gives X
					// 410, less the scroll bar width when vertical scrolling is on.
					if(child.Name.CompareTo("IdentifyButton")==0)
					{
						// scroll bar width factor
						if((child.Parent as ScrollableControl).VerticalScroll.Enabled)
						{
							nextControlLocation.X = c.Width - child.Width - 10 - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
						}  
						else
						{
							nextControlLocation.X = c.Width - child.Width - 10;
						}
						nextControlLocation.Y += 5;
						child.Location = nextControlLocation; 
					}
					else if(child.Name.CompareTo("SurfacesArranger")==0)
					{
						int maxWidth = Int32.MaxValue;
						int minWidth = Int32.MinValue;
						int minHeight = Int32.MaxValue;
						int maxHeight = Int32.MinValue;
						int layoutWidth;
						
						// Collects the leftmost and rightmost edges of the visible children; their
						// difference below is the horizontal span of the content.
						foreach(Control contr in child.Controls)
						{
							if(contr.Visible)
							{
								maxWidth = Math.Min(maxWidth,contr.Left);	
								minWidth = Math.Max(minWidth,contr.Left + contr.Width );

								minHeight = Math.Min(minHeight,contr.Top);	
								maxHeight = Math.Max(maxHeight,contr.Top + contr.Height );
							}
						}
						layoutWidth = minWidth - maxWidth;
						// Content at least as wide as the container: a child 800 wide with span
						// 600 at container X 0 gets X -100.
						if(layoutWidth>=c.Width)
						{
							nextControlLocation.X =  c.Location.X - (child.Width - layoutWidth)/2 ;
						}
						else if((child.Parent as ScrollableControl).VerticalScroll.Enabled)  
						{
							nextControlLocation.X = (c.Width - child.Width)/2 - System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
						}
						else
						{
							nextControlLocation.X = (c.Width - child.Width)/2;
						}
						nextControlLocation.Y += 5;
						child.Location = nextControlLocation; 
					} 
					else if(child.Name.CompareTo("SelectorPaletteElementHostContainer")==0)
					{
						// X is computed from the child's old width before it is resized, and Y is
						// not advanced for this child.
						nextControlLocation.X = (c.Width - child.Width)/2 ;
						child.Width = c.Width;
						child.Height = c.Height;
						child.Location = nextControlLocation; 
	
					}
					
                } 
            }
 
            // Indicate that control's parent should not perform layout  
            return false;
        }
    }
}
