/*
 * Runs the TV content-viewing step of the wizard. ShowStep places one shared form on the plug-in
 * panel and fills it. When moving forward, HideStep applies any pending video mode, overscan or
 * underscan scaling change, then calls Destroy on the form. HideStep also records the task that
 * Run later reads. Run requests a 720 by 480 mode, applies it, and pumps window messages until
 * NotifyeeComponentUpdated has seen two update notifications, then keeps or reverts the change
 * depending on device support. The two flags are the state shared by Run, the notification handler
 * and RunCleanUp.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    using System;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    using VELVIVEX.LOG.Foundation;

    using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Foundation;

    internal sealed class WZ_Step_ContentViewing : Step, IObserveComponentUpdated
    {
        private StringHolder s;

        /// <summary>
        /// Static, so every instance of this step shares one form; it is created on the first
        /// ShowStep, and only Cleanup disposes and clears it.
        /// </summary>
        private static WZ_DeviceTVFormContentViewing form;

        /// <summary>
        /// Set by HideStep; Run reads the adapter and aspect through it, so HideStep must have run
        /// before Run.
        /// </summary>
        private ITask iTask;

        // Six-button CF chipsets notify the component updated even when the Apply() call
        // has not completed.  The ContentViewing quicktask is the only place this is an issue.
        private bool firstCallDone;
        private bool secondCallDone;

        internal WZ_Step_ContentViewing(StringHolder stringHolder_) : base(WZStepType.ContentViewing.ToString())
        {
            this.s = stringHolder_;
        }

        internal void Initialize(Step backStep_, Step foreStep_)
        {
            this.Title_ = this.s.lblStrContentViewingStepTitle.Text;
            this.Description_ = new string[] { this.s.lblStrContentViewingStepDescription.Text };
            this.Banner_ = this.s.pbLogo.Image;

            base.InitializeSteps(backStep_, foreStep_);
        }

        public sealed override void ShowStep(ITask iTask_)
        {
            try
            {
                if (form == null)
                {
                    form = new WZ_DeviceTVFormContentViewing(this.s);
                    iTask_.IWZAspect.PlugInPanel.Controls.Add(form);
                }

                bool hideWacipt;

                // True for every instance name except exactly "ContentViewing QuickTask"; the
                // comparison is case-sensitive, so "contentviewing quicktask" still yields true.
                hideWacipt = string.Compare(iTask_.InstanceName, "ContentViewing QuickTask",
                                            false, CultureInfo.InvariantCulture) != 0;

                form.Populate(iTask_.IWZAspect, hideWacipt);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        public sealed override void HideStep(ITask iTask_, bool movingForward_)
        {
            this.iTask = iTask_;

            if (movingForward_)
            {
                SDeviceTV sDevice;

                sDevice = iTask_.IWZAspect.SAspect as SDeviceTV;
                // A single restorable apply covers all three settings when any one of them has a
                // pending change; with none pending, moving forward applies nothing.
                if (sDevice.ScreenAdjustment.VideoMode.UnApplied() ||
                    sDevice.ScreenAdjustment.Overscan.UnApplied() ||
                    sDevice.UnderscanScaling.UnderscanScaling.UnApplied())
                {
                    WZUI.Runtime.Apply(ApplyType.Restorable);
                }
            }

            // Bullet-proofing with respect to component updates happening at weird times with the Wizard.
            if (form != null)
            {
                form.Destroy();
            }
        }

        internal static void Cleanup()
        {
            if (form != null)
            {
                form.Dispose();
                // Clearing the field after Dispose makes the next ShowStep create and add a fresh
                // form instead of reusing a disposed one.
                form = null;
            }
        }

        private void Run()
        {
            IComponent component;
            NotifyComponent notifyComponent = null;

            component = WZUI.Runtime;
            try
            {
                notifyComponent = new NotifyComponent(new ComponentUpdated(this).NotifyComponentUpdated);
                // Both flags are cleared before subscribing so that notifications from an earlier
                // run cannot end the wait below.
                this.firstCallDone = false;
                this.secondCallDone = false;
                component.ComponentUpdated += notifyComponent;

                var graphicsAdapter = this.iTask.IWZAspect.Adapter.SAdapter as SGraphicsAdapter;
                var displaysManagerInfo = graphicsAdapter.DisplaysManagerInfo;
                var modeInfo = new ModeInfo();

                // Starts from a copy of the currently requested mode so only the resolution
                // changes; the copy is written back into the requested mode and sent to the
                // adapter with Put.
                modeInfo.CopyFrom(displaysManagerInfo.Mode.Control.Requested, true);
                modeInfo.XRes = 720;
                modeInfo.YRes = 480;
                displaysManagerInfo.Mode.Control.Requested.CopyFrom(modeInfo, true);

                graphicsAdapter.IAdapter.Put(graphicsAdapter);

                // Six-button CF chipsets notify the component updated even when the Apply() call
                // has not completed.  The ContentViewing quicktask is the only place this is an issue.
                component.Apply(ApplyType.Restorable);
                // Spins on the UI thread, pumping messages so notifications can arrive; it ends
                // only on the second notification, so an early first one does not release it.
                while (this.secondCallDone == false)
                {
                    Application.DoEvents();
                }

                SDeviceTV sDevice = this.iTask.IWZAspect.SAspect as SDeviceTV;
                // The 720 by 480 change is kept, by applying again, only when video mode is both
                // supported and adjustable; otherwise Revert undoes it.
                if (sDevice.VideoModeSupported.Supported && sDevice.ScreenAdjustment.VideoMode.Adjustable)
                {
                    component.Apply(ApplyType.Restorable);
                }
                else
                {
                    component.Revert();
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            finally
            {
                try
                {
                    // Unsubscribes on every path, including after an exception; an error while
                    // unsubscribing is swallowed so it cannot escape the finally block.
                    component.ComponentUpdated -= notifyComponent;
                }
                catch { }
            }
        }

        private void RunCleanUp()
        {
            // Setting both flags lets a waiting Run loop exit without any further notification.
            this.secondCallDone = true;
            this.firstCallDone = true;
        }

        /// <summary>
        /// Counts notifications in two stages: the first sets firstCallDone, and every later one
        /// sets secondCallDone, which releases the wait in Run.
        /// </summary>
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            // Six-button CF chipsets notify the component updated even when the Apply() call
            // has not completed.  The ContentViewing quicktask is the only place this is an issue.
            if (false == this.firstCallDone)
            {
                this.firstCallDone = true;
            }
            else
            {
                this.secondCallDone = true;
            }
        }
    }
}
