/*
 * Creates one TheaterModeForm on the first Show and adds it to the draw area panel. The form is
 * kept in a static field, so every controller instance forwards to that same form. Show, Hide and
 * SetDefaults all pass through to it. Hide and SetDefaults need an earlier Show, because only Show
 * creates the form. Cleanup_DB destroys and disposes the form and sets the field to null, so the
 * next Show builds a new one.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
	public class DB_TheaterModeController : DBControls
	{
		private readonly Panel drawArea;

		/// <summary>
		/// Static and shared by all instances: the form stays in whichever panel was passed to the
		/// controller that first showed it.
		/// </summary>
		private static TheaterModeForm otmForm;

		private readonly IDBAspect iDBAspect;

		public DB_TheaterModeController(string name, Panel drawArea, IDBAspect iDBAspect)
			: base(name)
		{
			this.drawArea = drawArea;
			this.iDBAspect = iDBAspect;
		}

		public override void Show(IDBTreeNodeLeaf nodeToShow)
		{
			if (otmForm == null)
			{
				otmForm = new TheaterModeForm(iDBAspect);
				drawArea.Controls.Add(otmForm);
			}
			otmForm.Show(nodeToShow);
		}

		/// <summary>
		/// The node to hide is ignored; only the node to show is passed on.
		/// </summary>
		public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
		{
			if (otmForm == null)
			{
				otmForm = new TheaterModeForm(iDBAspect);
				drawArea.Controls.Add(otmForm);
			}
			otmForm.Show(nodeToShow);
		}

		public override void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			otmForm.Hide(nodeToHide);
		}

		public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
		{
			otmForm.Hide(nodeToHide);
		}

		public override void SetDefaults(IDBTreeNodeLeaf nodeToDefault)
		{
			otmForm.SetDefaults();
		}

		/// <summary>
		/// Leaves the shared form alive; only the static Cleanup_DB releases it.
		/// </summary>
		public void Destroy_DB()
		{
		}

		internal static void Cleanup_DB()
		{
			if (otmForm != null)
			{
				otmForm.Destroy();
				otmForm.Dispose();
			}
			otmForm = null;
		}
	}
}
