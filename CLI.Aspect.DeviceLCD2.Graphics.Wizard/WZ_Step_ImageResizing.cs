/*
 * A wizard step hosts the image-resizing panel. A single panel in a static field serves every step
 * instance. The first ShowStep creates it and adds it to the aspect's plug-in panel, and each show
 * repopulates it. HideStep hides it, and only Cleanup disposes it.
 */
using System;
//
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard
{	internal sealed class WZ_Step_ImageResizing : Step
	{
		private StringHolder s;
		/// <summary>
		/// Shared across instances; it keeps the images chosen by the bIntegratedLCD of the step
		/// that created it.
		/// </summary>
		private static WZ_DeviceLCD2FormImageResizing form = null;
		private bool bIntegratedLCD;

		internal WZ_Step_ImageResizing(StringHolder stringHolder, bool bIntegratedLCD)
			: base(WZ_DeviceLCD2TaskQ_ImageResizing.MyName)
		{
			this.s = stringHolder;
			this.bIntegratedLCD = bIntegratedLCD;
		}
		internal void Initialize(Step backStep_, Step foreStep_)
		{
			// The integrated flag picks which title and description texts are used.
			this.Title_ = this.bIntegratedLCD ? s.lblStrImageResizingStepTitleIntegrated.Text : s.lblStrImageResizingStepTitle.Text;
			this.Description_ = new string[] { this.bIntegratedLCD ? s.lblStrImageResizingStepDescriptionIntegrated.Text : s.lblStrImageResizingStepDescription.Text };
			this.InitializeSteps(backStep_, foreStep_);
		}

#region Step overrides
		public sealed override void ShowStep(ITask iTask_)
		{
			try
			{
				if (form == null)
				{
					form = new WZ_DeviceLCD2FormImageResizing(bIntegratedLCD, s);
					IWZAspect iWZAspect = iTask_.IWZAspect;
					iWZAspect.PlugInPanel.Controls.Add(form);
				}
				form.Populate(iTask_.IWZAspect, true);
			}
			catch (Exception e)
			{
				Services.Exception(e);
			}
		}

		public sealed override void HideStep(ITask iTask_, bool movingForward_)
		{
			if (movingForward_)
			{
				// Moving forward applies the pending changes before the panel is hidden.
				WZUI.Runtime.Apply();
			}
			form.Destroy();
		}
#endregion

		internal static void Cleanup()
		{
			if (WZ_Step_ImageResizing.form != null)
			{
				WZ_Step_ImageResizing.form.Dispose();
				WZ_Step_ImageResizing.form = null;
			}
		}
	}
}
