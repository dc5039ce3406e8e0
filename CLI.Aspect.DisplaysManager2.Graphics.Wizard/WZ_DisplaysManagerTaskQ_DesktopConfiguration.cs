/*
 * A wizard task that offers the desktop configuration step only when the current manner is
 * Eyefinity and none of the SLS, split display or more-than-two-enabled-displays conditions hold.
 * The constructor builds a single step, initializes it with no back or forward step, then
 * evaluates availability. When newer graphics caste data arrives, GraphicsCasteValueChanges
 * refreshes the task data, re-evaluates availability and shows the step again if it is available.
 * IsTaskAvailable publishes its decision through FirstStep_ and a one-element Description_ array.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    using CLI.Component.Wizard.Shared;
    using CLI.Foundation;

    using System;
    using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;
    // [skip details: Internal type without any public componenet]
    internal sealed class WZ_DisplaysManagerTaskQ_DesktopConfiguration : DisplaysManagerTask
    {
        internal const String myName = "DisplaysManager Desktop Configuration";
        private readonly WZ_Step_DesktopConfiguration step;

        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if (null == newSCaste_ || null == newSAdapters_)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            // Only data newer than the caste already held is taken; equal or older data leaves the
            // task, its availability and the shown step untouched.
            if (newSCaste_.IsNewerThan(this.sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                RefreshData(sGraphicsCaste);
                IsTaskAvailable();
                if (FirstStep_ != null) //if null, means last pressed back button and was not available[yet]
                {
                    FirstStep_.ShowStep(this);
                }
            }
        }

        internal WZ_DisplaysManagerTaskQ_DesktopConfiguration(IWZAspect iWZAspect_, StringHolder s_) 
            : base(iWZAspect_, s_, myName)
        {
            if (null == iWZAspect_) { LogMessages.ReportNullArgumentAndThrowException("iWZAspect"); }
            if (null == s_) { LogMessages.ReportNullArgumentAndThrowException("stringHolder"); }

            //Compulsory
            IWZAspect_ = iWZAspect_;
            Title_ = s_.lblStrDesktopConfigurationTaskTitle.Text;

            step = new WZ_Step_DesktopConfiguration(s_, this);
            step.Initialize(null, null);
           
            //to check if this task will be EnabledTask
            IsTaskAvailable();
        }

        //Special one kind of hack
        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopConfiguration.Cleanup();
        }

        internal override void IsTaskAvailable()
        {
            Boolean isAvailable = false;
            String description = String.Empty;

            try
            {
                // The checks run in order and the first match wins. For example, with SLS enabled
                // and the manner at Eyefinity, the task stays unavailable and shows the SLS
                // description.
                if (SLSEnabled)
                {
                    description = stringHolder.lblStrTaskDescriptionSLSModeEnabled.Text;
                }
                else if (SplitDisplayEnabled)
                {
                    description = stringHolder.lblDesktopModeSelectionTaskWhenSplitDisplayEnabled.Text;
                }
                else if (GreaterThan2EnabledDisplay)
                {
                    description = stringHolder.lblStrTaskDescriptionMoreThan2EnabledDisplays.Text;
                }
                else if (Mannerism.Eyefinity == CurrentManner_)
                {
                    isAvailable = true;
                    description = stringHolder.lblStrDesktopConfigurationTaskDescription.Text;
                }
                else
                {
                    description = stringHolder.lblStrDesktopConfigurationTaskUnavailable.Text;
                }
            }
            catch(Exception unknown)
            {
                LogMessages.Exception(unknown);
                // Any failure leaves isAvailable false, so the task ends up unavailable with an
                // empty description.
                description = "";
            }

            // A null FirstStep_ marks the task unavailable. The step object itself is kept, so a
            // later call can make the task available again.
            FirstStep_ = isAvailable ? step : null;
            Description_ = new String[] { description };
        }
    }
}
