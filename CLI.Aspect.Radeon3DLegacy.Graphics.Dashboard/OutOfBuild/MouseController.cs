/*
 * Checks which mouse button the MouseEventArgs reports; both the left and right cases are empty,
 * so nothing in the model or form changes.
 */
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for MouseController.
	/// </summary>
	public class MouseController : Controller
	{

		public override void handleEvent(Object sender, EventArgs i_event)
		{			
			switch(((MouseEventArgs)i_event).Button)
			{
				case MouseButtons.Left:
					break;

				case MouseButtons.Right:
					break;
			}	
		}
	}
}
