using System;
using System.Globalization;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using FND = VELVIVEX.CLI.Foundation;
using WZ = VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;


namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
{
	//=================================================================
	// Class WZ_Step_ContentViewing
	//=================================================================
	sealed internal class WZ_Step_ContentViewing : Step, FND.IObserveComponentUpdated
	{
		// Form for this WIZARD Step
		static WZ_DeviceTV2FormContentViewing form = null;

		// local task storage
		WZ.ITask iTask;

		bool firstCallDone;
		bool secondCallDone;

		// Resource Manager on the super-main form
		// This is the Studio main form's resource manager so it has to be the exact
		// same one the form was design against
		StringHolder s;

		internal WZ_Step_ContentViewing(StringHolder stringHolder_)
			: base("ContentViewing")
		{
			s = stringHolder_;
		}
		//================================================================
		internal void Initialize(Step backStep_, Step foreStep_)
		{
			// Description for this step - can be multiple lines
			Description_ = new string[1] 
            { 
                s.lblStrContentViewingStepDescription.Text
            };
			// Title for this step
			Title_ = s.lblStrContentViewingStepTitle.Text; 
			// Banner (right-side) image for this step
			Banner_ = s.pbLogo.Image;
			// Back/Fore dependancies
			InitializeSteps(backStep_, foreStep_);
		}

		//================================================================
		// This function is called by WZ if this step is part of the
		// linked list of used steps
		//================================================================
		public sealed override void ShowStep(WZ.ITask iTask_)
		{
			try
			{
				//if we are not initialized yet, create the user control to be included
				if (null == form)
				{
					// The form is static and shared across steps. It is created and added to the
					// plug-in panel only once, until Cleanup disposes it and sets it to null.
					form = new WZ_DeviceTV2FormContentViewing(s);
					iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
				}
				string name = iTask_.InstanceName;
				// Case-sensitive, invariant-culture match. Every task except "ContentViewing
				// QuickTask" populates with deepCopyOfThings true.
				bool deepCopyOfThings = (0 != String.Compare(name, "ContentViewing QuickTask", false, CultureInfo.InvariantCulture));
				form.Populate(iTask_.IWZAspect, deepCopyOfThings);
			}
			catch (Exception e)
			{
				LOG.Foundation.Services.Exception(e);
			}
		}
		//================================================================
		// This function is called by WZ when moving off this step
		//================================================================
		public sealed override void HideStep(WZ.ITask iTask_, bool movingForward_)
		{
			//local copy for the mode change in 'Run'
			iTask = iTask_;

			// if advancing to the next page, do the required
			if (movingForward_) 
			{
				SDeviceTV2 dst = iTask_.IWZAspect.SAspect as SDeviceTV2;
				//if our originial mode is different from the current mode and
				//we support a settable mode 
				if (dst.ScreenAdjustment.VideoMode.Requested &&
					!dst.ScreenAdjustment.VideoMode.Current)
				{
					if (dst.VideoModeSupported.Supported &&
						dst.ScreenAdjustment.VideoMode.Adjustable)
					{
						//ok we can change the mode directly
						CUI.Runtime.Apply();
					}
					else
					{
                        // The mode cannot be set at the current display mode, so Run first
                        // switches to 720×480.
                        WZUI.IWZForm.Run(new WZ.WorkerThread(this.Run), new WZ.WorkerThread(this.RunCleanUp));
					}
				}
				else
				if (!dst.ScreenAdjustment.VideoMode.Requested &&
					dst.ScreenAdjustment.VideoMode.Current)
				{
					//revert to user current mode
					CUI.Runtime.Apply();
				}
			}

			// remove linked WIZARD from our form
			form.Destroy();
		}

		//================================================================
		// Wizard calls this when WIZARD exits
		//================================================================
		internal static void Cleanup()
		{
			if (null != form)
			{
				form.Dispose();
				form = null;
			}
		}
		//================================================================
		// 
		//================================================================
		void Run()
		{
			FND.IComponent q = CUI.Runtime;
			// Null until created, so the finally block can run even if creating the handler
			// throws.
			FND.NotifyComponent nc = null;
			try
			{
				nc = new FND.NotifyComponent(new FND.ComponentUpdated(this).NotifyComponentUpdated);
				// Reset before subscribing so each run counts its notifications from zero.
				firstCallDone = secondCallDone = false;
				q.ComponentUpdated += nc;

				{
					SGraphicsAdapter sga_ = (iTask.IWZAspect.Adapter.SAdapter as SGraphicsAdapter);
					Caste.Graphics.Shared.DisplaysManagerInfo dmi = sga_.DisplaysManagerInfo;

					// now set this as a track
					ModeInfo client = dmi.Mode.Control.Requested;
					// Starts from the requested mode, so only the resolution is forced to 720×480.
					client.XRes = 720;
					client.YRes = 480;
					dmi.Mode.Control.Client = client;
					dmi.Mode.Control.Requested = dmi.Mode.Control.Client;

					// The adapter settings must be put before q.Apply so the apply uses the
					// 720×480 request.
					sga_.IAdapter.Put(sga_);
				}

				// Apply raises ComponentUpdated; the loop below waits for the second notification,
				// which marks the VideoMode request as complete.
				q.Apply();
				// This will wait for the VideoMode request to 'come through'. After the 
				// ComponentUpdated event, we wait until the client has a valid mode.
				while (!secondCallDone) System.Windows.Forms.Application.DoEvents();
				// Support and adjustability are read again now that the display is at 720×480. If
				// the mode is still not settable, the change is reverted.
				SDeviceTV2 dst = iTask.IWZAspect.SAspect as SDeviceTV2;
				if (dst.VideoModeSupported.Supported &&
					dst.ScreenAdjustment.VideoMode.Adjustable)
				{
					//ok we can change the mode directly
					q.Apply();
				}
				else
				{
					q.Revert();
				}
			}
			catch (Exception e) 
			{
				LOG.Foundation.Services.Exception(e);
			}
			finally 
			{	// because main class not activated - can leak a callback if it was not turned loose
				try
				{
					q.ComponentUpdated -= nc;
				}
				catch
				{
				}
			}
		}

        /// <summary>
        /// Setting both flags lets the wait loop in Run end without further notifications.
        /// </summary>
        private void RunCleanUp()
        {
            this.secondCallDone = true;
            this.firstCallDone = true;
        }
        //================================================================

        public void NotifyeeComponentUpdated(FND.SComponent sComponent_)
		{
			// The first notification after subscribing is only counted. The second sets
			// secondCallDone and ends the wait loop in Run.
			if (!firstCallDone)
			{
				firstCallDone = true;
				return;
			}
			secondCallDone = true;
		}
	}//WZ_Step_ContentViewing
}//VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
