/*
 * Shows the window maximise behaviour page by hosting a WndMaxBehaviorForm in the wizard's plug-in
 * panel and filling it from an SDeskMan aspect. The form sits in a static field shared by every
 * instance; HideStep destroys its content without disposing it, so a later ShowStep reuses it.
 */
namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard {
	using System;
	using System.Windows.Forms;
	using System.Globalization;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	using VELVIVEX.CLI.Caste.HydraVision.Shared;
	using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
	using VELVIVEX.LOG.Foundation;

	/// <summary>
	/// Window Behavior Properties Wizard
	/// </summary>
	internal sealed class WZ_StepHVWndMaxBehavior : Step {
		internal static WndMaxBehaviorForm form;
		private StringHolder s;
		private SDeskMan sDesk;

		internal WZ_StepHVWndMaxBehavior(StringHolder stringHolder, SDeskMan sDeskMan) : base("HVWndMaxBehavior") {
			s = stringHolder;
			sDesk = sDeskMan;
		}

		public override void ShowStep(ITask iTask) {
			try {
				if ( form == null ) {
					form = new WndMaxBehaviorForm(iTask.IWZAspect, s);
					IWZAspect wizard = iTask.IWZAspect;
					Panel panel = wizard.PlugInPanel;
					panel.Controls.Add(form);
				}

				string instanceName = ((INamed) iTask).InstanceName;
				// Any name other than "HV Setting", including null or the same text in a different
				// case, gives a typical setup.
				bool isTypicalSetup = !(String.Compare(instanceName, "HV Setting",
						false, CultureInfo.InvariantCulture) == 0);

				form.Populate(sDesk.IAspect.Get() as SDeskMan, isTypicalSetup);
			} catch (Exception e) {
				LogMessages.Exception(e);
			}
		}

		internal void Initialize(Step backStep, Step foreStep) {
			// A form left from an earlier run is destroyed and disposed first, so the next
			// ShowStep builds a fresh one.
			if ( form != null ) {
				form.Destroy();
				form.Dispose();
				form = null;
			}

			Title_ = s.lblWndMaxStepTitle.Text;
			Description_ = new string[1] { s.lblWndMaxStepSubtitle.Text };

			InitializeSteps(backStep, foreStep);
		}

		public sealed override void HideStep(ITask iTask, bool movingForward) {
			if ( movingForward )
				WZUI.Runtime.Apply();
			if ( form != null )
				form.Destroy();
		}

		internal static void Cleanup() {
			// Unlike Initialize, this disposes the form without calling Destroy first, then clears
			// the field.
			if ( form != null ) {
				form.Dispose();
				form = null;
			}
		}
	}
}
