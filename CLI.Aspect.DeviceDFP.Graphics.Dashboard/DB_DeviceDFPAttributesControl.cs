using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
	/// <summary>
	/// Each page control keeps its form in a static field, so every instance of this class shows
	/// the same DeviceDFPAttributes form until Cleanup_Client disposes it.
	/// </summary>
	internal sealed class DB_DeviceDFPAttributesControl : DB_DeviceDFPControl
	{
		// Device DFP MainForm. Please initialize the form only when needed.
		private static DeviceDFPAttributes mainForm = null;

		internal DB_DeviceDFPAttributesControl(string name)
			: base(name)
		{
		
		}

		/// <summary>
		/// Called when Dashboard Tree is building the selected node form view model
		/// The specific implementation is expected to initialize the view model
		/// that corresponds to the form specific to the aspect's view model
		/// with the required properties that the page requires.
		/// </summary>
		/// <param name="pageToShow">The Tree Node that is being toggled</param>
		protected sealed override void DoShow(IDBTreePage pageToShow)
		{
			if (pageToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToShow");
			}

			// Initialize the main Form. (If it has been done already, just reuse the older objects.)
			if (mainForm == null)
			{
				// The form takes the control arguments only the first time it is built; arguments
				// passed to Initialize_Client later do not reach an existing form.
				// Initialize_Client must run before the first show or the form receives null
				// arguments.
				mainForm = new DeviceDFPAttributes(deviceDFPControlArgs);
			}

			// Set the device DFP page form to this MainForm for displaying contents there.
			if (DBPageWinformHostViewModel_ != null)
			{
				// The shared form has to be assigned before Show, because Show displays whatever
				// form the host view model holds at that moment.
				DBPageWinformHostViewModel_.IDBPageForm = mainForm;
				DBPageWinformHostViewModel_.Show(pageToShow);
			}
		}

		/// <summary>
		/// Called when the Dashboard is about to change the currently displayed tree node to a different node.
		/// The specific implementation can use XURef.Validate calls to check whether or not to proceed with
		/// the transition. The specific implementation can also make use of this call to cleanup / gather before 
		/// transition. If it is known that the validation will succeed it might also be possible to start the
		/// transition code process kicking from this moment univoked.
		/// </summary>
		/// <param name="pageToHide">The node that the tree will be changing from</param>
		protected sealed override void DoHide(IDBTreePage pageToHide)
		{
			if (pageToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("pageToHide");
			}

			if (DBPageWinformHostViewModel_ != null)
			{
				DBPageWinformHostViewModel_.Hide(pageToHide);
			}
		}

		/// <summary>
		/// Called when last process is unregistered from the ACE, right before the Dashboard is about to close
		/// The specific implementation is free to do everything necessary to clean up after itself for the specific
		/// control. This is the right moment to dispose off controls, control strings, view models (after you have
		/// destroyed them in Destroy_Client, set to null, objects in other namespaces. Although this implementation
		/// seems to mock the behaviours of destructors please be aware that this call will be invoked multiple times -
		/// so always use null checkes before disposing off objects. You could also invoke this method on Destroy_App -
		/// Dashboard will be able to be shut down after this call.
		/// </summary>
		internal static void Cleanup_Client()
		{
			if (mainForm != null)
			{
				// Disposing and nulling together keeps repeated calls harmless and lets the next
				// DoShow build a fresh form.
				mainForm.Dispose();
				mainForm = null;
			}
		}

		/// <summary>
		/// Called when the Dashboard is being destroyed - you can use it as a destructor. If you have some code that's necessary to tidy up for
		/// the specific control you can do it at this point. It is probably a good idea to remove even null objects (so that the garbage collector
		/// prevents a memory leak). The code is always invoked from Destroy_Client so that the calling convention is ensured to be present everywhere.
		/// You could also do the tidy up in Cleanup_Client which resemble most on behaviours from the destructor.
		/// </summary>
		protected internal sealed override void Control_Destroy()
		{
		}
	}
}
