using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for KeyboardController.
	/// </summary>
	public class KeyboardController : Controller
	{
		/// <summary>
		/// Keyboard events are accepted and ignored, so no setting changes and no feature is
		/// marked.
		/// </summary>
		public override void handleEvent(Object sender, EventArgs i_event)
		{			
		}
	}
}
