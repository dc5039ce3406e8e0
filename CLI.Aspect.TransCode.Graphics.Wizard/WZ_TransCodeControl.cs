/*
 * Task that links the three transcoding steps into one chain that shares a single TC_Component:
 * file choice, then properties and encoding, then the result. The file step is the first step, and
 * WZ_PropertyStep returns to it when validation fails. Cleanup_Client disposes the steps' static
 * controls.
 */
using System.Drawing;
using System.Security.Principal;
using System.Runtime.ConstrainedExecution;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	public sealed class WZ_TransCodeControl : Task
	{
		internal const string myName = "WelcomeAndSetup";

		// Static Methods
		// --------------

		internal static void Cleanup_Client()
		{
			// The step controls are static, so one call frees them for every task instance.
			WZ_PropertyStep.Cleanup();
			WZ_FileStep.Cleanup();
			WZ_ResultStep.Cleanup();
		}

		// Instance Methods
		// ----------------

		internal void Destroy_Client()
		{
		}

		// Constructors
		// ------------
		
		public WZ_TransCodeControl(WZ_TransCode tcAspect_, UC_StringHolder stringHolder_) : base("WelcomeAndSetup")
		{
			IWZAspect_ = tcAspect_;

			// Setup the panel's start icon and text
			MenuIcon_ = stringHolder_.pbMenuIcon.Image;
			Title_ = stringHolder_.lblTranscoderTitle.Text;
			Description_ = new string[] {stringHolder_.lblTranscoderDescription.Text};

			// Create the TC Component.
			TC_Component		tc_Com  = new TC_Component();
			// Setup next forward control sequence from first step, last step is controlled by the task.
			WZ_FileStep			fileStep = new WZ_FileStep(tc_Com, stringHolder_);
			WZ_PropertyStep		propertyStep = new WZ_PropertyStep(tc_Com, stringHolder_);
			WZ_ResultStep		resultStep = new WZ_ResultStep(tc_Com, stringHolder_);
			// A null back link on the file step and a null forward link on the result step mark
			// the two ends of the chain.
			fileStep.Initialize(null, propertyStep);
			propertyStep.Initialize(fileStep, resultStep);
			resultStep.Initialize(propertyStep, null);

			FirstStep_ = fileStep;
		}

		// Public Methods
		// --------------

		public sealed override void PrepareTask()
		{
		}
		public sealed override void DiscontinueTask()
		{
		}
	}
}
