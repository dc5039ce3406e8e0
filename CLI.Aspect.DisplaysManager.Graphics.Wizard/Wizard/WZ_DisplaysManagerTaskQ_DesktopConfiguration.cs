/*
 * Defines the wizard task for desktop configuration. The task is offered only while the current
 * mapping mode is Extend. When a newer graphics caste arrives, it replaces the task's caste and
 * adapters, rebuilds one DMInfo per adapter, and re-evaluates availability. Re-evaluation sets the
 * first step to the single configuration step or to null, and sets a one-line description that
 * explains the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Foundation;
using GraphicsMannerism = VELVIVEX.CLI.Caste.Graphics.Shared.Mannerism;
using GraphicsADLValue = System.Int32;
using GraphicsADLIndices = System.Int32;
using GraphicsADLDisplayTarget = System.Int32;
using GraphicsCount = System.Int32;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    unsafe sealed class WZ_DisplaysManagerTaskQ_DesktopConfiguration : DisplaysManagerTask
    {
        internal const String myName = "DisplaysManager Desktop Configuration";
        /// <summary>
        /// Built once in the constructor. IsTaskAvailable decides whether it is exposed as the
        /// first step.
        /// </summary>
        readonly WZ_Step_DesktopConfiguration step1;

        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            // If either argument is null, it is passed to ReportNullArgumentAndThrowException
            // before any state is touched.
            if ((newSCaste_ == null) || (newSAdapters_ == null))
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Only a newer caste replaces the task's state, so repeated notifications carrying the
            // same or an older snapshot are ignored.
            if (newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                sAdapters = newSAdapters_;

                // Entry i is built from sAdapters[i], so DMinfos and sAdapters share indices.
                // Primary's requested value is passed twice, in the fifth and last positions.
                DMinfos = new VELVIVEX.CLI.Caste.Graphics.Shared.DMInfo[sAdapters.Length];
                for (int iDisplaysIndex = 0; iDisplaysIndex < sAdapters.Length; iDisplaysIndex++)
                {
                    VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter sGA = sAdapters[iDisplaysIndex] as VELVIVEX.CLI.Caste.Graphics.Shared.SGraphicsAdapter;

                    DMinfos[iDisplaysIndex] = new DMInfo(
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

                // Availability is recomputed first, and the step is shown again only if a first
                // step is still set.
                IsTaskAvailable();
                if (FirstStep != null)
                {
                    FirstStep.ShowStep(this);
                }
            }
        }

        internal WZ_DisplaysManagerTaskQ_DesktopConfiguration(IWZAspect iWZAspect_, StringHolder s_)
            : base(iWZAspect_, s_, myName)
        {
            if (iWZAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }
            if (s_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }

            IWZAspect_ = iWZAspect_;

            Title_ = s_.lblStrDesktopConfigurationTaskTitle.Text;

            step1 = new WZ_Step_DesktopConfiguration(s_, this);
            // The step is initialized with two null arguments before availability is first
            // decided.
            step1.Initialize(null, null);

            // The initial availability depends on whatever currMode holds once the base
            // constructor has run.
            IsTaskAvailable();
        }

        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopConfiguration.Cleanup();
        }

        internal override void IsTaskAvailable()
        {
            bool availability = false;
            String reason = String.Empty;

            try
            {
                // A transition mode gets its own explanation. Extend is the only mode that makes
                // the task available, and every other mode gets the unavailable text.
                if (GraphicsMannerism.ADL3XillaTransitionMode == currMode)
                {
                    reason = stringHolder.lblStrTaskDescriptionVLD.Text;
                }
                else if ((GraphicsMannerism.Extend == currMode)
                    )
                {
                    availability = true;
                    reason = stringHolder.lblStrDesktopConfigurationTaskDescription.Text;
                }
                else
                {
                    reason = stringHolder.lblStrDesktopConfigurationTaskUnavailable.Text;
                }
            }
            catch (Exception exception)
            {
                // Errors are logged and the reason is blanked. availability keeps any value set
                // before the throw.
                LogMessages.Exception(exception);
                reason = "";
            }


            if (availability)
            {
                FirstStep_ = step1;
            }
            else
            {
                FirstStep_ = null;
            }
            // The description is always a one-element array holding the reason.
            Description_ = new String[] { reason };
        }
    }
}
