namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    using System;

    using VELVIVEX.CLI.Component.Wizard.Shared.Private;
    using VELVIVEX.CLI.Component.Wizard.Shared;
    using VELVIVEX.CLI.Foundation;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
    using VELVIVEX.LOG.Foundation;

    // [skip details: Internal type without any public componenet]
    internal abstract class DisplaysManagerStep : Step, IObserveComponentUpdated
    {
        internal StringHolder s;
        internal IStep originalNextStep;

        internal DisplaysManagerTask _iTask;                 // Use this when a Step specific funcitonality needed
        internal WZ_DisplaysManagerTaskE_EasySetup easyTask;
        private IComponent runtime = WZUI.Runtime;

        private Boolean firstCallDone = false;        //NotifyUpdate -first
        private Boolean secondCallDone = false;       //NotifyUpdate -second
        private Boolean revertNeeded = false;

        internal DisplaysManagerStep(StringHolder stringHolder_, DisplaysManagerTask iTask_, String name_)
            : base(name_)
        {
            s = stringHolder_;
            easyTask = iTask_ as WZ_DisplaysManagerTaskE_EasySetup;
            _iTask = iTask_;
        }

        /// <summary>
        /// Applies pending changes, waits for them to finish, then asks the user to keep or revert.
        /// Both waits pump UI messages until NotifyeeComponentUpdated, or RunCleanUp on shutdown,
        /// clears the flag.
        /// </summary>
        internal void Run()
        {
            NotifyComponent notifyComponent = null;
            try
            {
                // The argument 15 is passed to the dialog as given; its meaning is not shown here.
                Revert_DisplaysManager revert = new Revert_DisplaysManager(15);
                notifyComponent = new NotifyComponent(new ComponentUpdated(this, revert).NotifyComponentUpdated);
                // The flags must be reset before subscribing, or a stale flag would end the wait
                // loop early.
                firstCallDone = secondCallDone = revertNeeded = false;

                runtime.ComponentUpdated += notifyComponent;
                runtime.Apply(ApplyType.Restorable);

                while (!secondCallDone) Application.DoEvents();     //blocking till apply is done

                //Both the apply thread and the UI thread must be blocked untill User responds to the messagebox (Keep or Revert)

                DialogResult result = DialogResult.No;
                IGraphicsCaste graphicsCaste = _iTask.sGraphicsCaste.ICaste as IGraphicsCaste;
                // The dialog is shown only when a restore is available; in that case the default
                // answer No leads to a revert.
                if (null != graphicsCaste && graphicsCaste.IsRestoreAvailable())
                {
                    result = revert.ShowDialog();
                    // Only Yes keeps the changes; any other dialog result reverts.
                    revertNeeded = (result == DialogResult.Yes) ? false : true;
                    revert = null;
                }

                if (revertNeeded)
                {
                    graphicsCaste.Restore();
                    runtime.Revert();
                    while (revertNeeded)
                        Application.DoEvents();      //blocking till revert is done

                    // After a revert the wizard stays on this step so the user can apply again.
                    NextStep_ = this;                   // Setting this step as Next Step, Points to Reapply.
                }
                else
                {
                    graphicsCaste.Keep();
                    runtime.Accept();

                    NextStep_ = originalNextStep;
                }
            }
            catch (Exception unknown)
            { LogMessages.Exception(unknown); }
            finally
            {
                try
                {
                    // Unsubscribing in finally stops later notifications from changing the flags
                    // after Run has ended.
                    runtime.ComponentUpdated -= notifyComponent;

                    if (easyTask != null)
                    {
                        // Easy setup reloads the caste and rebuilds the per-adapter data after an
                        // apply or revert. It relies on a non-null caste and SGraphicsAdapter
                        // entries.
                        easyTask.sGraphicsCaste = runtime.GetSCaste(SGraphicsCaste.CasteName) as SGraphicsCaste;
                        easyTask.sAdapters = easyTask.sGraphicsCaste.ICaste.GetSAdapters();

                        easyTask.DMinfos = new DMInfo[easyTask.sAdapters.Length];
                        for (int iSAdapter = 0; iSAdapter < easyTask.sAdapters.Length; iSAdapter++)
                        {
                            SGraphicsAdapter sGraphicsAdapter = easyTask.sAdapters[iSAdapter] as SGraphicsAdapter;
                            easyTask.DMinfos[iSAdapter] = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                                                                     sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested,
                                                                     sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                                                     sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested,
                                                                     sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested,
                                                                     sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested);
                        }//End For

                        // The requested manner is taken from the first adapter only.
                        SGraphicsAdapter iDesktopAdapter = easyTask.sAdapters[0] as SGraphicsAdapter;
                        DisplaysManagerInfo iDisplaysManagerInfo = iDesktopAdapter.DisplaysManagerInfo;
                        easyTask.RequestedManner_ = iDisplaysManagerInfo.Mapping.Control.Requested.Manner;
                    }//End easyTask
                }
                catch (Exception unknown)
                { LogMessages.Exception(unknown); }

                WZUI.IWZForm.UpdateStep();
            }
        }
        
        /// <summary>
        /// Releases both wait loops so Run can return during a forced shutdown or exit.
        /// </summary>
        internal void RunCleanUp()
        {
            //for forced shutdown & application.exit while blocked in do-while
            secondCallDone = true;
            firstCallDone = true;
            revertNeeded = false;
        }
        //Called TWICE (atleast?) per caste change notification, ONLY one caste change happens per AxHCP call

        //1. First step initialization, AxHCP calls this method with currentSComponent, which should be discarded.

        public void NotifyeeComponentUpdated(SComponent newSComponent)
        {
            // The first notification carries the current state and is skipped; the second marks
            // the apply as done; any later one ends a pending revert.
            if (!firstCallDone)     //in case of ICCAA.Apply() calls
            {
                firstCallDone = true;
                return;
            }

            if (!secondCallDone)    //In case of ICCAA.Apply() call, and All ICCAA.Apply() call made by Aspect
            {
                secondCallDone = true;
                return;
            }

            if (revertNeeded)         //in case of Revert() call - Revert
            {
                revertNeeded = false;
            }
        }
    }
}
