/*
 * Shows a wizard page for the grid settings of an SHydraGrid aspect by hosting a GridForm in the
 * wizard's plug-in panel. ShowStep builds the form once and refills it on each visit, HideStep
 * destroys its content, and Initialize or Cleanup dispose it.
 */
namespace VELVIVEX.CLI.Aspect.HydraVision.Wizard {
	using System;
	using System.Globalization;
	using System.Windows.Forms;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.CLI.Component.Wizard.Shared;
	using VELVIVEX.CLI.Component.Wizard.Shared.Private;
	using VELVIVEX.CLI.Caste.HydraVision.Shared;
	using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
	using VELVIVEX.LOG.Foundation;

	/// <summary>
	/// Desktop Grid Wizard
	/// </summary>
	internal sealed class WZ_StepHVGrid : Step {
		/// <summary>
		/// Because the field is static, every instance shares one form, and it is kept between
		/// visits until Initialize or Cleanup clears it.
		/// </summary>
		internal static GridForm form;
		private StringHolder s;
		private SHydraGrid sGrid;

		internal WZ_StepHVGrid(StringHolder stringHolder, SHydraGrid sHydraGrid) : base("HVGrid") {
			s = stringHolder;
			sGrid = sHydraGrid;
		}

		public override void ShowStep(ITask iTask) {
			try {
				if ( form == null ) {
					form = new GridForm(iTask.IWZAspect, s);
					IWZAspect wizard = iTask.IWZAspect;
					Panel panel = wizard.PlugInPanel;
					panel.Controls.Add(form);
				}

				string instanceName = ((INamed) iTask).InstanceName;
				// The result is true unless the name is exactly "HV Setting"; the comparison is
				// case-sensitive, so "hv setting" counts as a typical setup.
				bool isTypicalSetup = !(String.Compare(instanceName, "HV Setting",
						false, CultureInfo.InvariantCulture) == 0);

				form.Populate(sGrid.IAspect.Get() as SHydraGrid, isTypicalSetup);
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

			Title_ = s.lblGridStepTitle.Text;
			Description_ = new string[1] { s.lblGridStepSubtitle.Text };

			InitializeSteps(backStep, foreStep);
		}

		public sealed override void HideStep(ITask iTask, bool movingForward) {
			// Apply runs before Destroy and only when moving forward.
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
