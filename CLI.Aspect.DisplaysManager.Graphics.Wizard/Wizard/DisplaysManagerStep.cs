/*
 * Offers a wizard step that applies pending display settings through the shared runtime, waits for
 * the runtime to report back, then asks the user whether to keep or revert them. Run subscribes a
 * callback, calls Apply, and pumps Windows messages until NotifyeeComponentUpdated has counted two
 * callbacks. A third callback, or RunCleanUp, ends the wait that follows a revert. The three flags
 * are shared between Run's loops and that callback. After keeping or reverting, Run rebuilds the
 * easy-setup task's adapter snapshot from the runtime and refreshes the wizard form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.CLI.Foundation;


using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    abstract class DisplaysManagerStep : Step, IObserveComponentUpdated
    {
        internal StringHolder s;
        internal IStep originalNextStep;
        /// <summary>
        /// Null unless the task given to the constructor is the EasySetup task, and only then does
        /// Run rebuild a task's adapter data.
        /// </summary>
        internal WZ_DisplaysManagerTaskE_EasySetup easyTask;

        internal DisplaysManagerTask _iTask;

        // This and IObserve stuff will record how many times we are called back 
        // at some bizarre time....it may be a bad notify method.
        bool firstCallDone = false;
        bool secondCallDone = false;

        bool revertNeeded = false;
        /// <summary>
        /// Read once, when the instance is created. Subscribing, Apply, Accept, Revert and
        /// GetSCaste all go through this same object.
        /// </summary>
        private readonly IComponent runtime = WZUI.Runtime;

        internal DisplaysManagerStep(StringHolder stringHolder_, DisplaysManagerTask iTask_, String name_)
            : base(name_)
        {
            s = stringHolder_;
            easyTask = iTask_ as WZ_DisplaysManagerTaskE_EasySetup;
            _iTask = iTask_;
        }

        /// <summary>
        /// The entry is read into a local, its DisplayIndex is changed, and it is stored back, so
        /// the change reaches the list even if the element type is a value type. For example,
        /// displayIndex 2 and newDisplayIndex 0 leave entry 2 with DisplayIndex 0. The struct is
        /// passed by ref so the caller's own copy is updated.
        /// </summary>
        protected void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            DisplayIDInfo tmpDII = dmInfo.MapInfo.DisplayIDList[displayIndex];
            tmpDII.DisplayIndex = newDisplayIndex;
            dmInfo.MapInfo.DisplayIDList[displayIndex] = tmpDII;
        }
        /// <summary>
        /// Same read-modify-write as the DMInfo overload, but applied straight to a MapInfo.
        /// </summary>
        protected void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            DisplayIDInfo tmpDII = mapInfo.DisplayIDList[displayIndex];
            tmpDII.DisplayIndex = newDisplayIndex;
            mapInfo.DisplayIDList[displayIndex] = tmpDII;
        }

        internal void Run()
        {
            NotifyComponent notifyComponent = null;

            try
            {
                // The same dialog instance goes to the callback wrapper and is shown below if a
                // restore is available.
                Revert_DisplaysManager revert_DisplaysManager = new Revert_DisplaysManager(15);

                notifyComponent = new NotifyComponent(new ComponentUpdated(this, revert_DisplaysManager).NotifyComponentUpdated);

                // Resetting before subscribing makes each Run count callbacks from zero, so flags
                // left over from an earlier run cannot end the wait early.
                firstCallDone = false;
                secondCallDone = false;
                revertNeeded = false;

                runtime.ComponentUpdated += notifyComponent;

                runtime.Apply(ApplyType.Restorable);

                // DoEvents keeps the UI and the callbacks running. The loop ends only when
                // secondCallDone is set, either by the second NotifyeeComponentUpdated call or by
                // RunCleanUp.
                do
                {
                    Application.DoEvents();
                }
                while (!secondCallDone);

                IGraphicsCaste iGraphicsCaste = _iTask.sGraphicsCaste.ICaste as IGraphicsCaste;
                if ((iGraphicsCaste != null) && (iGraphicsCaste.IsRestoreAvailable()))
                {
                    //Ask if revert desired
                    DialogResult dr = revert_DisplaysManager.ShowDialog();
                    // Any result other than Yes, such as No or closing the dialog, counts as a
                    // request to revert. When no restore is available, revertNeeded stays false
                    // and the keep path runs.
                    revertNeeded = !(dr == DialogResult.Yes);
                    revert_DisplaysManager = null;
                }

                if (revertNeeded)
                {
                    iGraphicsCaste.Restore(); // We know we are waiting, so lets prepare.
                    runtime.Revert();
                    // Waits until the third callback or RunCleanUp clears revertNeeded.
                    do
                    {
                        Application.DoEvents();
                    }
                    while (revertNeeded);
                    // Pointing the next step at itself keeps the wizard on this step after a
                    // revert, so the user can try again.
                    NextStep_ = this;
                }
                else
                {
                    iGraphicsCaste.Keep();
                    runtime.Accept();
                    NextStep_ = originalNextStep;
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
                    // Unsubscribing in finally means a failed run does not leave this handler
                    // attached, which would otherwise add to the callbacks counted by a later Run.
                    runtime.ComponentUpdated -= notifyComponent;

                    // The task's caste, adapters and DMinfos are rebuilt from the runtime's
                    // current caste, so they reflect whatever was just accepted or reverted.
                    if (easyTask != null)
                    {
                        easyTask.sGraphicsCaste = runtime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                        easyTask.sAdapters = easyTask.sGraphicsCaste.ICaste.GetSAdapters();

                        easyTask.DMinfos = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[easyTask.sAdapters.Length];
                        for (int iDisplaysIndex = 0; iDisplaysIndex < easyTask.sAdapters.Length; iDisplaysIndex++)
                        {
                            VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGA = easyTask.sAdapters[iDisplaysIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;

                            easyTask.DMinfos[iDisplaysIndex] = new DMInfo(
                                    sGA.Index,
                                    sGA.OSAdapterIndex,
                                    sGA.Present,
                                    sGA.DisplaysManagerInfo.Active.Control.Requested,
                                    sGA.DisplaysManagerInfo.Primary.Control.Requested,
                                    sGA.DisplaysManagerInfo.Mode.Control.Requested,
                                    sGA.DisplaysManagerInfo.Mapping.Control.Requested,
                                    sGA.DisplaysManagerInfo.Primary.Control.Requested
                                );
                        }

                        // currMode comes only from the adapter at currentSelectiveIndex, so that
                        // index must lie within sAdapters.
                        VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGA1 = easyTask.sAdapters[easyTask.currentSelectiveIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                        VELVIVEX.CLI.Caste.Graphics.Shared.DisplaysManagerInfo dmi = sGA1.DisplaysManagerInfo;
                        easyTask.currMode = dmi.Mapping.Control.Requested.Manner;
                    }
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception);
                }

                // This runs outside the inner try, so the form is refreshed even when rebuilding
                // the task data throws.
                WZUI.IWZForm.UpdateStep();
            }
        }

        /// <summary>
        /// Both call flags are set and revertNeeded is cleared, so that any waiting loop ends and
        /// the next callback is not swallowed as one of the first two.
        /// </summary>
        internal void RunCleanUp()
        {
            // To genuinely reset, don't ignore callback
            secondCallDone = true;
            firstCallDone = true;
            revertNeeded = false;
        }

        // Notifyee defines how we are notified
        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            // To be ignored, anticipates an Oxymoronic callback
            if (!firstCallDone)
            {
                // Callbacks are counted in stages: the first is swallowed, the second releases
                // Run's apply wait, and the third, while a revert is pending, releases the revert
                // wait.
                firstCallDone = true;
                return;
            }

            // Lots of callback here, may not be bad.
            if (!secondCallDone)
            {
                // Setting this flag ends Run's first DoEvents loop.
                secondCallDone = true;
                return;
            }

            // Shouldn't see this call backs counter time
            if (revertNeeded)
            {
                // Ends Run's revert loop. Any later callback while no revert is pending falls
                // through and changes nothing.
                revertNeeded = false;
                return;
            }
        }

    }
}
