/*
 * Abstract base for named dashboard controls that show, hide and set defaults on tree leaf nodes;
 * subclasses supply the single-node operations, while the two-node overloads fall back to them.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;

using MethodBase = System.Reflection.MethodBase;
using LogEntry   = VELVIVEX.LOG.Foundation.LogEntry;
using LogTrace   = VELVIVEX.LOG.Foundation.LogTrace;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
	public abstract class DBControls : NamedO, IDBControl
	{
		//
		//	constructor
		//

		protected DBControls(string name) : base(name) {}

		#region constructed from outside the app (do NOT remove)
		//
		//	consumption -- serving requests
		//
		public abstract void Show(IDBTreeNodeLeaf nodeToShow);
		public abstract void Hide(IDBTreeNodeLeaf nodeToHide);
		/// <summary>
		/// By default nodeToHide is ignored and only the single-node Show runs; override this when
		/// showing one node must also hide another.
		/// </summary>
		public virtual  void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
		{
			Show(nodeToShow);
		}
		/// <summary>
		/// Mirrors the overload above: nodeToShow is ignored unless overridden.
		/// </summary>
		public virtual  void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
		{
			Hide(nodeToHide);
		}
		#endregion // constructed from outside the app (do NOT remove)

		#region constructed from inside the app (do NOT remove)
		public abstract void SetDefaults(IDBTreeNodeLeaf node);
		#endregion // constructed from inside the app (do NOT remove)
	}
}
