/*
 * Defines the abstract aspect base for the wizard client, and construction requires an adapter
 * that also implements IWZAdapter. The aspect holds menu text, a menu icon, a plug-in panel and
 * three task arrays. Subclasses fill these in Initialize_Client, which receives the panel. Like
 * the wizard adapter, it resolves its form through the static WZUI.IWZForm and reports the Winform
 * client type.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
	public abstract partial class WZAspect : ClientAspect, IWZAspect
	{


		protected readonly IWZAdapter IWZAdapter_;


		protected String MenuText_;
		protected Image MenuIcon_;

		protected Panel PlugInPanel_;

		protected WZAspect(String inName, HAdapter hAdapter, String inSCasteName, Object inLockMeAspectValueChanges, Object inLockMeAspectValueUpdated)
			: base(inName, hAdapter, new object(), inSCasteName)
		{
			// The cast gives null for an adapter that is not an IWZAdapter, and that null is
			// reported as a bad argument.
			IWZAdapter_ = hAdapter as IWZAdapter;
			if (null == IWZAdapter_) { LogMessages.ReportNullArgumentAndThrowException("_IWZAdapter"); }
		}

		protected WZAspect(String name, HAdapter hAdapter, String inSCasteName)
			: this(name, hAdapter, inSCasteName,
			 new object(),
			 new object())
		{
		}

		public String MenuText { get { return MenuText_; } }
		public Image MenuIcon { get { return MenuIcon_; } }
		public Panel PlugInPanel { get { return PlugInPanel_; } }


		/// <summary>
		/// These start as the shared empty array rather than null, so enumerating them before a
		/// subclass assigns tasks yields no items.
		/// </summary>
		protected ITask[] QuickTasks_ = zeroTasks;
		protected ITask[] EasyTasks_ = zeroTasks;
		protected ITask[] ExportedTasks_ = zeroTasks;

		public ITask[] QuickTasks { get { return QuickTasks_; } }
		public ITask[] EasyTasks { get { return EasyTasks_; } }
		public ITask[] ExportedTasks { get { return ExportedTasks_; } }

		/// <summary>
		/// Shared and zero-length, so every aspect without tasks refers to this one instance.
		/// </summary>
		public static readonly ITask[] zeroTasks = new ITask[0];
		public abstract override void Initialize_Client(Panel plugInPanel);


		/// <summary>
		/// Points all three arrays back at the shared empty array, dropping references to any
		/// assigned tasks.
		/// </summary>
		protected void SetTasksToZeroTasks()
		{
			QuickTasks_ = zeroTasks;
			EasyTasks_ = zeroTasks;
			ExportedTasks_ = zeroTasks;
		}

		/// <summary>
		/// Stands in for the static Cleanup_WZ that WZCaste.Destroy_Client finds by reflection
		/// on each aspect type; each concrete aspect declares its own with that name, and reaching
		/// this one logs and throws.
		/// </summary>
		public static void Cleanup_WZ()
		{
			LogMessages.LogError(NeverCallMe);
			throw new System.Reflection.AmbiguousMatchException(NeverCallMe);
		}

		/// <summary>
		/// If the static form is null when this is called, .Form throws NullReferenceException.
		/// </summary>
		protected sealed override Form GetLatestWinform() { return WZUI.IWZForm.Form; }
		protected Window GetLatestWPFWindow() { LogMessages.ReportNullObjectAndThrowException("GetLatestWPFWindow"); return null; }
		protected sealed override ClientType GetClientType() { return ClientType.Winform; }


		#region Interface: HAspect
		/// <summary>
		/// Forwards to ClientAspect.Adapter.
		/// </summary>
		HAdapter HAspect.Adapter { get { return base.Adapter; } }

		#endregion //Interface: HAspect

	}
}
