using System;

namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for Controller.
	/// </summary>
	public abstract class Controller
	{
		/// <summary>
		/// Both references must be set through CurrentModel and NoPreview before any handleEvent
		/// call, since the derived handlers dereference them without a null check.
		/// </summary>
		protected Model _model;
		protected NoPreviewForm npForm;

		public abstract void handleEvent(Object sender, EventArgs i_event);

		/// <summary>
		/// Access the Current Model
		/// </summary>
		public Model CurrentModel
		{
			set { _model = value; }
		}

		/// <summary>
		/// Acessor for the NoPreview form
		/// </summary>
		public NoPreviewForm NoPreview
		{
			set { npForm = value; }
		}
	}
}
