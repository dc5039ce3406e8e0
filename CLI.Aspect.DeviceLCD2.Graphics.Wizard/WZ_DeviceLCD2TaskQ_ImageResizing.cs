/*
 * A wizard task offers image resizing; its one step is available only while the LCD's requested
 * scale has ImageScaleEnabled. The constructor builds the step and decides availability from the
 * aspect snapshot it starts with. PrepareTask subscribes to the aspect's value changes and
 * DiscontinueTask unsubscribes, and the two must alternate. On each newer snapshot the handler
 * recomputes availability and the description and shows the step again.
 */
using System;
//
using VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceLCD2.Graphics.Wizard
{	internal sealed class WZ_DeviceLCD2TaskQ_ImageResizing : Task
	{
		internal const string MyName = "ImageResizing";
		private readonly WZ_Step_ImageResizing Step1;
		/// <summary>
		/// The delegate is stored once, so the instance that is added is the same one that is later
		/// removed.
		/// </summary>
		private readonly NotifyCCAA DeviceLCD2NotifyAspectValueChanges;
		private bool Connected;
		/// <summary>
		/// The last accepted snapshot; IsTaskAvailable reads it.
		/// </summary>
		private SAspect OldSAspect;
		StringHolder stringHolder;

// These event handlers do react to changes in d-i-s-p-l-a-y-s-t-a-t-e-s 
		private void AspectValueChangesHandler(INamed sender, SCCAA newSCCAA_)
		{
			SAspect newSAspect = newSCCAA_ as SAspect;

			// Snapshots that are not newer are ignored, so repeated notifications do not show the
			// step again.
			if (newSAspect.IsNewerThan(OldSAspect))
			{
				OldSAspect = newSAspect;
				string strTaskDescription = string.Empty;
				// IsTaskAvailable reads OldSAspect, so the assignment above must happen first.
				if (this.IsTaskAvailable(out strTaskDescription))
				{
					base.FirstStep_ = Step1;
				}
				else
				{
					base.FirstStep_ = null;
				}
				this.Description_ = new string[] { strTaskDescription };
				if (base.FirstStep_ != null)
				{
					this.FirstStep_.ShowStep(this);
				}
			}
		}

		internal WZ_DeviceLCD2TaskQ_ImageResizing(IWZAspect iWZAspect_, StringHolder s_, bool bIntegratedLCD_)
			: base(MyName)
		{
			if (iWZAspect_ == null)
			{
				Services.ReportNullArgumentAndThrowException("IWZAspect");
			}
			if (s_ == null)
			{
				Services.ReportNullArgumentAndThrowException("stringHolder");
			}
			this.IWZAspect_ = iWZAspect_;
			stringHolder = s_;
			this.Title_ = s_.lblStrImageResizingTaskTitle.Text;
			this.Step1 = new WZ_Step_ImageResizing(s_, bIntegratedLCD_);
			// The step has no back or forward step.
			this.Step1.Initialize(null, null);
			this.DeviceLCD2NotifyAspectValueChanges = AspectValueChangesHandler;
			this.OldSAspect = this.IWZAspect.SAspect;
			string strTaskDescription = string.Empty;
			if (this.IsTaskAvailable(out strTaskDescription))
			{
				this.FirstStep_ = Step1;
			}
			// When the task is unavailable, FirstStep_ stays unset and the description gives the
			// unavailable text instead.
			this.Description_ = new string[] { strTaskDescription };
		}
		internal void Destroy_WZ()
		{
		}

		/// <summary>
		/// Disposes the form shared by all image-resizing steps.
		/// </summary>
		internal static void Cleanup_WZ()
		{
			WZ_Step_ImageResizing.Cleanup();
		}
#region Task overrides
		public sealed override void PrepareTask()
		{
			if (!this.Connected)
			{
				this.Connected = true;
				this.IWZAspect.ValueChanges += this.DeviceLCD2NotifyAspectValueChanges;
			}
			else
			{
				// A second PrepareTask without a DiscontinueTask in between is reported as an
				// error.
				Services.ReportErrorAndThrowException("Attempted to connect more than once");
			}
		}

		public sealed override void DiscontinueTask()
		{
			if (this.Connected)
			{
				this.Connected = false;
				this.IWZAspect.ValueChanges -= this.DeviceLCD2NotifyAspectValueChanges;
			}
			else
			{
				Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
			}
		}
#endregion
		/// <summary>
		/// Returns true only when scaling is enabled. If reading the snapshot throws, for example
		/// because it is not an SDeviceLCD2, the method returns false with an empty description.
		/// </summary>
		private bool IsTaskAvailable(out string strTaskDescription_)
		{
			bool bImageResizing = false;
			try
			{
				SDeviceLCD2 sDeviceLCD2 = this.OldSAspect as SDeviceLCD2;
				// is there something to see
				if (sDeviceLCD2.LCDImageScaleControls.Control.Requested.ImageScaleEnabled)
				{
					bImageResizing = true;
					strTaskDescription_ = this.stringHolder.lblStrImageResizingTaskDescription.Text;
				}
				else
				{
					strTaskDescription_ = this.stringHolder.lblStrImageResizingTaskUnavailable.Text;
				}
			}
			catch (Exception e)
			{
				Services.Exception(e);
				strTaskDescription_ = string.Empty;
			}
			return bImageResizing;
		}
	}
}
