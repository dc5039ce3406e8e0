/*
 * Abstract base for wizard tasks. It stores each ITask value in a protected field that a subclass
 * assigns, exposes those values read-only, and leaves PrepareTask and DiscontinueTask to the
 * subclass.
 */
using System.Drawing;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public abstract class Task : VELVIVEX.CLI.Foundation.NamedO, ITask
	{
		#region Protected constructor

		protected Task(string name_)
			: base(name_)
		{
		}

		#endregion Protected constructor

		#region ITask Members

		public Image MenuIcon { get { return (_MenuIcon); } }
		public string Title { get { return (_Title); } }
		public string[] Description { get { return (_Description); } }
		public IWZAspect IWZAspect { get { return (_IWZAspect); } }
		/// <summary>
		/// Returns null until a subclass assigns _FirstStep, so callers have no step to open before
		/// then.
		/// </summary>
		public IStep FirstStep { get { return (_FirstStep); } }

		public abstract void PrepareTask();
		public abstract void DiscontinueTask();

		#endregion

		#region Protected variables

		protected IStep _FirstStep;

		protected IWZAspect _IWZAspect;

		protected Image _MenuIcon;
		protected string _Title;
		protected string[] _Description;

		#endregion
	}
}
