/*
 * Shows the MultiDesk page of a wizard by hosting a MultiDeskForm in the wizard's plug-in panel
 * and filling it from an SMDProp aspect. One static form serves every instance; ShowStep creates
 * it on first use, while Initialize and Cleanup dispose it and clear the field.
 */
namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard {
	using System;
	using System.Globalization;
	using System.Windows.Forms;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
	using VELVIVEX.LOG.Foundation;

	/// <summary>
	/// MultiDesk Wizard
	/// </summary>
	internal sealed class WZ_StepHVMultiDesk : Step {
		internal static MultiDeskForm form;
		private StringHolder s;
		private SMDProp sMD;

		internal WZ_StepHVMultiDesk(StringHolder stringHolder, SMDProp sMDProp) : base("HVMultiDesk") {
			s = stringHolder;
			sMD = sMDProp;
		}

		public override void ShowStep(ITask iTask) {
			try {
				if ( form == null ) {
					form = new MultiDeskForm(iTask.IWZAspect, s);
					IWZAspect wizard = iTask.IWZAspect;
					Panel panel = wizard.PlugInPanel;
					panel.Controls.Add(form);
				}

				string instanceName = ((INamed) iTask).InstanceName;
				bool isTypicalSetup = !(String.Compare(instanceName, "HV Setting",
						false, CultureInfo.InvariantCulture) == 0);

				// The current aspect object is cast with as, so a value of another type reaches
				// Populate as null.
				form.Populate(sMD.IAspect.Get() as SMDProp, isTypicalSetup);
			} catch (Exception e) {
				// Errors are logged and not rethrown, so the page stays as it was.
				LogMessages.Exception(e);
			}
		}

		internal void Initialize(Step backStep, Step foreStep) {
			if ( form != null ) {
				form.Destroy();
				form.Dispose();
				form = null;
			}

			Title_ = s.lblMultiDeskStepTitle.Text;
			Description_ = new string[1] { s.lblMultiDeskStepSubtitle.Text };

			InitializeSteps(backStep, foreStep);
		}

		public sealed override void HideStep(ITask iTask, bool movingForward) {
			if ( movingForward )
				WZUI.Runtime.Apply();
			// The form is destroyed but not disposed, so the next ShowStep reuses and repopulates
			// it.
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
