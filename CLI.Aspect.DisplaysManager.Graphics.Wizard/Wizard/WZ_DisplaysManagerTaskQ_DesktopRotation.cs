/*
 * Defines the wizard task for desktop rotation. A newer graphics caste replaces the stored caste,
 * refreshes adapter data through RefreshData, and triggers a re-check of availability. Rotation is
 * offered in the no-device, single and extend modes. In mirror or clone mode it is offered only
 * when the selected adapter allows more than one rotation. GetAllowableRotations hands the current
 * adapters and DMinfos to ModesGeneration.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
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
    unsafe sealed class WZ_DisplaysManagerTaskQ_DesktopRotation : DisplaysManagerTask
    {
        internal const String myName = "DisplaysManager Desktop Rotation";
        /// <summary>
        /// Created once in the constructor, and exposed as FirstStep_ only while IsTaskAvailable
        /// finds the task usable.
        /// </summary>
        readonly WZ_Step_DesktopRotation step1;

        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if ((newSCaste_ == null) || (newSAdapters_ == null))
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Equal or older caste snapshots are ignored, so repeated notifications do not rebuild
            // data or reshow the step.
            if (newSCaste_.IsNewerThan(sGraphicsCaste))
            {
                sGraphicsCaste = newSCaste_ as SGraphicsCaste;
                // The adapters come from the new argument, and the caste is the one just cast and
                // stored.
                RefreshData(sGraphicsCaste, newSAdapters_);

                IsTaskAvailable();
                // IsTaskAvailable may have cleared FirstStep_, so the step is reshown only when it
                // is still set.
                if (FirstStep_ != null)
                {
                    FirstStep_.ShowStep(this);
                }
            }
        }

        internal WZ_DisplaysManagerTaskQ_DesktopRotation(IWZAspect iWZAspect_, StringHolder s_)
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
            Title_ = s_.lblStrDesktopRotationTaskTitle.Text;

            step1 = new WZ_Step_DesktopRotation(s_, this);
            step1.Initialize(null, null);

            // The initial availability uses the currMode value present right after the base
            // constructor.
            IsTaskAvailable();
        }

        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopRotation.Cleanup();
        }

        internal override void IsTaskAvailable()
        {
            bool availability = false;
            String reason = String.Empty;

            try
            {
                if (GraphicsMannerism.ADL3XillaTransitionMode == currMode)
                {
                    reason = stringHolder.lblStrTaskDescriptionVLD.Text;
                }
                else if ((GraphicsMannerism.NoAttachedDevices == currMode) ||
                         (GraphicsMannerism.Single == currMode) ||
                         (GraphicsMannerism.Extend == currMode)
                    )
                {
                    availability = true;
                    reason = stringHolder.lblStrDesktopRotationTaskDescription.Text;

                }
                else if ((GraphicsMannerism.Mirror == currMode) ||
                         (GraphicsMannerism.Clone == currMode))
                {
                    reason = stringHolder.lblStrDesktopRotationTaskUnavailable.Text;
                    // The unavailable text is set first and replaced only if the check passes. For
                    // example, a list holding one angle leaves the task unavailable, while two
                    // angles make it available.
                    List<Angle> allowableRotations = GetAllowableRotations(currentSelectiveIndex);
                    if (1 < allowableRotations.Count)
                    {
                        availability = true;
                        reason = stringHolder.lblStrDesktopRotationTaskDescription.Text;
                    }

                }
                else
                {
                    reason = stringHolder.lblStrDesktopRotationTaskUnavailable.Text;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
                // Errors are logged and the reason is blanked. availability keeps any value set
                // before the throw.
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
            Description_ = new String[] { reason };
        }

        /// <summary>
        /// The result depends on sAdapters and DMinfos being current, so it reflects the last caste
        /// refresh.
        /// </summary>
        internal List<Angle> GetAllowableRotations(int adapterIndex_)
        {
            return ModesGeneration.GetAllowableRotations(sAdapters, DMinfos, adapterIndex_);
        }
    }
}
