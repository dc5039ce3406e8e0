using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
	/// <summary>
	/// Demo Aspect Wizard object.
	/// </summary>
	public sealed class WZ_DemoAspect : WZAspect
	{
		#region members
		/// <summary>
		/// These are null until Initialize_WZ runs and again after Destroy_WZ.
		/// </summary>
		private WZ_DemoAspectTaskQ_SSandP taskQ1;
		private WZ_DemoAspectTaskM_Everything taskM1;
		#endregion

		#region singleton
		/// <summary>
		/// One holder is shared by every instance. It is created on first read and disposed only
		/// when Cleanup_WZ assigns null.
		/// </summary>
		private static StringHolder _stringHolder;
		private static StringHolder stringHolder
		{
			get
			{
				if (_stringHolder == null)
					_stringHolder = new StringHolder();
				if (_stringHolder == null)
					Services.ReportNullObjectAndThrowException("_stringHolder");

				return _stringHolder;
			}
			set
			{
				// Assigning a new holder, or null, disposes the current one. Tasks got this holder
				// in their constructors, so replace it only after they are destroyed.
				if (_stringHolder != null)
					_stringHolder.Dispose();
				_stringHolder = value;
			}
		}		
		#endregion

		#region Constructors
		/// <summary>
		/// In the Check() method, as members of the Adapter.aspectList collection; we create and Dispose individual instances of this object. We 
		/// have one object Instance per Aspect. The name chosen of the Check Method (which is actually more a Constructor) is the startup 
		/// initializing event-handler from the ObjectFoundry Aspect framework where all members should be initialized from.
		/// </summary>
		/// <param name="adapter">Singular Adapter within the Foundry-Aspect framework from which we initiate operation(s).</param>
		public static void Check(HAdapter adapter)
		{
			// Every failure below, these reports included, ends in the catch, which reports it and
			// throws again.
			if (adapter == null)
				Services.ReportNullArgumentAndThrowException("adapter");

			try
			{
				WZ_DemoAspect wZ_Demo;
						
				SAdapter sAdapter = adapter.SAdapter;
				if (sAdapter == null)
					Services.ReportNullObjectAndThrowException("sAdapter");

				IAdapter iAdapter = sAdapter.IAdapter;
				if (iAdapter == null)
					Services.ReportNullObjectAndThrowException("iAdapter");

				SDemoAspect sDemoAspect = iAdapter.GetSAspect("DemoAspect") as SDemoAspect;
				// With no DemoAspect, or one of another type, no wizard object is added to
				// aspectList.
				if (sDemoAspect == null)
					return;

				wZ_Demo = new WZ_DemoAspect(adapter, sDemoAspect);
				adapter.AspectList.Add(wZ_Demo);
			}
			catch (Exception exception)
			{
				Services.ReportExceptionAndThrowException(exception);
			}
		}
		#endregion

		#region Destructors
		/// <summary>
		/// The destructor for this object
		/// </summary>
		public override sealed void Destroy()
		{
			// Only the aspect link is cleared here. Tasks and the panel are released by
			// Destroy_WZ.
			SAspect = null;
		}

 		/// <summary>
 		/// Static cleanup of this object
 		/// </summary>
		public static void Cleanup()
		{
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="adapter">Singular Adapter within the Foundry-Aspect framework from which we initiate operation(s)</param>
		/// <param name="sDemoAspect">Demo Aspect singleton, for this instance of the Aspect</param>
		internal WZ_DemoAspect(HAdapter adapter, SDemoAspect sDemoAspect) : base("DemoAspect", adapter, SGraphicsCaste.CasteName)
		{
			if (sDemoAspect == null)
				Services.ReportNullArgumentAndThrowException("sDemoAspect");

			// Assign singeltons
			SAspect = sDemoAspect;
		}
		#endregion

		#region IWZAspect Implementation
		#region Initialize
		/// <summary>
		/// Initialize object handler with a Panel that will be used to display the Wizards and other plugins. This function will 
		/// be called everytime the program is switched on the this Aspect. It is as if the program re-instantiates itself with
		/// each switch. So that all data should be saved to the singletons, and nothing should be permanently destroyed 'internal'
		/// to the code, or additional memory usage could ensue. The Destroy_WZ() function is where aspects are instructed to clear
		/// their memory usage.
		/// </summary>
		/// <param name="plugInPanel_">A Panel as a place to put all temporary User Interface (UI) elements</param>
		public override sealed void Initialize_Client(Panel plugInPanel_)
		{
			if(plugInPanel_ == null)
				Services.ReportNullArgumentAndThrowException("plugInPanel");
			
			// Assign arguments
			PlugInPanel_ = plugInPanel_;
			// The panel is stored first, so the overload below runs with it set.
			this.Initialize_Client();
		}

		/// <summary>
		/// Initialize all the necessary member variables of this Wizard Aspect
		/// </summary>
		public override sealed void Initialize_Client()
		{
			// Set UI connections
			Form tempWZForm = WZUI.IWZForm.Form;

			// The first read of stringHolder creates the shared holder.
			MenuText_ = stringHolder.l_DAW_MenuText.Text;

			// Create the tasks
			taskQ1 = new WZ_DemoAspectTaskQ_SSandP(this, stringHolder);
			// Each call makes new tasks, so Destroy_WZ must run before Initialize_WZ is called
			// again.
			taskM1 = new WZ_DemoAspectTaskM_Everything(this, stringHolder);
		
			// Asisgn to Quick Tasks
			QuickTasks_ = new ITask[1] {taskQ1};

			// Asisgn to Easy Tasks
			EasyTasks_ = new ITask[1] {taskM1};

			// Exports both tasks in the same order as the quick and easy lists, giving 2 entries.
			ExportedTasks_ = new ITask[2] {taskQ1, taskM1};
		}
		#endregion
		#region Destroy Functions
		/// <summary>
		/// Destroy Each of the tasks. This function will be called everytime a Wizard changes to a Non-Wizard program like Desktop
		/// to explicitly release direct memory allocated privately by objects of this class and their direct children. All these
		/// instances will be recreated with the program switches back to a Wizard, which will then call Initialze_WZ() again. There
		/// is no need to clear the singeltons here, as they are stored for later program re-instantiations.
		/// </summary>
		public override sealed void Destroy_Client()
		{
			// Destroy the Tasks
			if (taskQ1 != null)
			{
				// Each task is destroyed before its reference is dropped. The null checks let
				// Destroy_WZ run twice or before Initialize_WZ.
				taskQ1.Destroy_WZ();
				taskQ1 = null;
			}
			if (taskM1 != null)
			{
				taskM1.Destroy_WZ();
				taskM1 = null;
			}
			
			// Destroy all the references/arrays
			base.SetTasksToZeroTasks();

			// Assigned from iFoundry and Owned!
			PlugInPanel_ = null;
		}

		/// <summary>
		/// When the Wizard is closed, this will need to be called due to the static variable in the class.
		/// </summary>
		public static void Cleanup_WZ()
		{
			// The shared holder is disposed first, then the static state of each task class is
			// cleared.
			stringHolder = null;
			WZ_DemoAspectTaskQ_SSandP.Cleanup_WZ();
			WZ_DemoAspectTaskM_Everything.Cleanup_WZ();
		}
		#endregion
		#endregion
	}
}
