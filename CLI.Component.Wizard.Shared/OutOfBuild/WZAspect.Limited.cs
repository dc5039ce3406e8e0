/*
 * Abstract base for wizard aspects built on ClientAspect. It holds the menu text, icon, plug-in
 * panel and the quick, easy and exported task arrays in protected fields and exposes them
 * read-only. The constructor requires the adapter to be an IWZAdapter. All three task arrays start
 * as one shared empty array, and SetTasksToZeroTasks puts them back to it.
 */
using System.Drawing;
using System.Reflection;

using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public abstract class WZAspect : ClientAspect, IWZAspect
	{
		#region Public variables

		public string MenuText { get { return (_MenuText); } }
		public Image MenuIcon { get { return (_MenuIcon); } }

		public Panel PlugInPanel { get { return (_PlugInPanel); } }

		public ITask[] QuickTasks { get { return (_QuickTasks); } }
		public ITask[] EasyTasks { get { return (_EasyTasks); } }
		public ITask[] ExportedTasks { get { return (_ExportedTasks); } }

		#endregion Public variables

		#region Protected variables

		/// <summary>
		/// Shared by every instance. Because it has zero length, nothing can be written into it, so
		/// handing it out keeps the task properties non-null without a new allocation.
		/// </summary>
		public static readonly ITask[] zeroTasks = new ITask[0];

		protected readonly IWZAdapter _IWZAdapter;

		protected string _MenuText;

		protected Image _MenuIcon;

		protected Panel _PlugInPanel;

		protected ITask[] _QuickTasks = zeroTasks;
		protected ITask[] _EasyTasks = zeroTasks;
		protected ITask[] _ExportedTasks = zeroTasks;

		/// <summary>
		/// Logs and throws whenever it is reached. The caste's cleanup looks up Cleanup_WZ by name
		/// on each aspect's own type, so a concrete aspect needs its own static version.
		/// </summary>
		public static void Cleanup_WZ()
		{
			Services.LogError(BaseAspect.NeverCallMe);
			throw (new AmbiguousMatchException(BaseAspect.NeverCallMe));
		}

		#endregion Protected variables

		#region Protected constructor

		protected WZAspect(string inName_, HAdapter hAdapter_, string inSCasteName_, object inLockMeAspectValueChanges_, object inLockMeAspectValueUpdated_)
			: base(inName_, hAdapter_, new object(), inSCasteName_)
		{
			// A null adapter and one that is not an IWZAdapter both give null here, and both are
			// reported through Services.
			_IWZAdapter = (hAdapter_ as IWZAdapter);
			if (_IWZAdapter == null)
			{
				Services.ReportNullArgumentAndThrowException("_IWZAdapter");
			}
		}

		protected WZAspect(string name_, HAdapter hAdapter_, string inSCasteName_)
			: this(name_, hAdapter_, inSCasteName_, new object(), new object())
		{
		}

		protected void SetTasksToZeroTasks()
		{
			_QuickTasks = zeroTasks;
			_EasyTasks = zeroTasks;
			_ExportedTasks = zeroTasks;
		}

		#endregion

		HAdapter HAspect.Adapter
		{
			get { return (base.Adapter); }
		}
	}
}
