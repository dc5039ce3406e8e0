/*
 * Shows the page for preserving application position and size by hosting a PreserveAppPosSizeForm
 * in the wizard's plug-in panel and filling it from an SDeskMan aspect. A single static form
 * serves all instances; ShowStep creates it on first use and repopulates it on each visit.
 */
namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard {
	using System;
	using System.Globalization;
	using System.Drawing;
	using System.Windows.Forms;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	using VELVIVEX.CLI.Caste.HydraVision.Shared;
	using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
	using VELVIVEX.LOG.Foundation;

	/// <summary>
	/// Preserve App Position / Size Wizard
	/// </summary>
	internal sealed class WZ_StepPreserveAppPosSize : Step {
		/// <summary>
		/// The field is shared across instances, and Initialize or Cleanup set it to null, which
		/// makes the next ShowStep create a new form.
		/// </summary>
		internal static PreserveAppPosSizeForm form;
		private StringHolder s;
		private SDeskMan sDesk;

		internal WZ_StepPreserveAppPosSize(StringHolder stringHolder, SDeskMan sDeskMan) : base("HVPreserveAppPosSize") {
			s = stringHolder;
			sDesk = sDeskMan;
		}

		public override void ShowStep(ITask iTask) {
			try {
				// The form is created and added to the panel only once; later visits go straight
				// to Populate.
				if ( form == null ) {
					form = new PreserveAppPosSizeForm(iTask.IWZAspect, s);
					IWZAspect wizard = iTask.IWZAspect;
					Panel panel = wizard.PlugInPanel;
					panel.Controls.Add(form);
				}

				string instanceName = ((INamed) iTask).InstanceName;
				bool isTypicalSetup = !(String.Compare(instanceName, "HV Setting",
						false, CultureInfo.InvariantCulture) == 0);

				form.Populate(sDesk.IAspect.Get() as SDeskMan, isTypicalSetup);
			} catch (Exception e) {
				LogMessages.Exception(e);
			}
		}

		internal void Initialize(Step backStep, Step foreStep) {
			if ( form != null ) {
				form.Destroy();
				form.Dispose();
				form = null;
			}

			// The title and subtitle come from the string holder's label texts as they are when
			// Initialize runs.
			Title_ = s.lblPreserveAppPosSizeStepTitle.Text;
			Description_ = new string[1] { s.lblPreserveAppPosSizeStepSubtitle.Text };

			InitializeSteps(backStep, foreStep);
		}

		public sealed override void HideStep(ITask iTask, bool movingForward) {
			// Forward moves call WZUI.Runtime.Apply before the form is destroyed; backward moves
			// skip it.
			if ( movingForward )
				WZUI.Runtime.Apply();
			if ( form != null )
				form.Destroy();
		}

		internal static void Cleanup() {
			if ( form != null ) {
				form.Dispose();
				form = null;
			}
		}
	}
}
