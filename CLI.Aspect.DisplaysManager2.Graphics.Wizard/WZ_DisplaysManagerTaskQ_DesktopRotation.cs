/*
 * A wizard task for desktop rotation. It is available for the Single, Clone or Eyefinity manners
 * when no SLS, split display or more-than-two-displays condition blocks it. Construction, refresh
 * on newer caste data and the availability decision follow the same pattern as the other
 * DisplaysManager tasks: FirstStep_ holds the step or null, and Description_ holds one string.
 * GetSupportedRotations derives the rotation angles an adapter offers from its mode list, relative
 * to the adapter's current mode.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    using CLI.Component.Wizard.Shared;
    using CLI.Foundation;

    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard;
    using VELVIVEX.CLI.Caste.Graphics.Shared;
    using VELVIVEX.LOG.Foundation;
    // [skip details: Internal type without any public componenet]
    internal sealed class WZ_DisplaysManagerTaskQ_DesktopRotation : DisplaysManagerTask
    {
        internal const String myName = "DisplaysManager Desktop Rotation";
        private readonly WZ_Step_DesktopRotation step;

        internal override void GraphicsCasteValueChanges(SCaste newSCaste_, SAdapter[] newSAdapters_)
        {
            if (null == newSCaste_ || null == newSAdapters_)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            // Data that is not newer than the caste already held is ignored.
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

        internal WZ_DisplaysManagerTaskQ_DesktopRotation(IWZAspect iWZAspect_, StringHolder s_) 
            : base(iWZAspect_, s_, myName)
        {
            if (null == iWZAspect_) { LogMessages.ReportNullArgumentAndThrowException("iWZAspect"); }
            if (null == s_) { LogMessages.ReportNullArgumentAndThrowException("stringHolder"); }

            //Compulsory
            IWZAspect_ = iWZAspect_;
            Title_ = s_.lblStrDesktopRotationTaskTitle.Text;

            step = new WZ_Step_DesktopRotation(s_, this);
            step.Initialize(null, null);

            //to check if this task will be EnabledTask
            IsTaskAvailable();
        }

        //Special one kind of hack
        internal static void Cleanup_WZ()
        {
            WZ_Step_DesktopRotation.Cleanup();
        }

        internal override void IsTaskAvailable()
        {
            Boolean isAvailable = false;
            String description = String.Empty;

            try
            {
                // The first matching condition decides. The blocking conditions are tested before
                // the manner, so even with Single, Clone or Eyefinity the task is unavailable
                // whenever one of them holds.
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
                else if (Mannerism.Single == CurrentManner_ || Mannerism.Clone == CurrentManner_ || Mannerism.Eyefinity == CurrentManner_)
                {
                    isAvailable = true;
                    description = stringHolder.lblStrDesktopRotationTaskDescription.Text;
                }
                else
                {
                    description = stringHolder.lblStrDesktopRotationTaskUnavailable.Text;
                }
            }
            catch (Exception unknown)
            {
                LogMessages.Exception(unknown);
                // On any exception isAvailable stays false, so the task becomes unavailable with
                // an empty description.
                description = "";
            }

            FirstStep_ = isAvailable ? step : null;
            Description_ = new String[] { description };
        }

        /// <summary>
        /// A mode counts when it differs from the current mode in exactly one of four aspects:
        /// resolution, colour depth, refresh rate or mode flag taken together, or orientation. The
        /// result is the distinct orientations of the counted modes, in the order they first
        /// appear. An empty mode list gives an empty result.
        /// </summary>
        internal List<Angle> GetSupportedRotations(SGraphicsAdapter sGraphicsAdapter)
        {
            List<Angle> supportedAngels = new List<Angle>();

            ModeInfo currentMode = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current;
            ReadOnlyCollection<ModeInfo> mInfos = sGraphicsAdapter.DisplaysManagerInfo.GetModeList();

            Int32 diffCounter = 0;
            List<ModeInfo> jmodes = new List<ModeInfo>();

            for (Int32 iMode = 0; iMode < mInfos.Count; iMode++)
            {
                ModeInfo currentMode_ = mInfos[iMode];

                // For example, with the current mode at 1920x1080, 32 bpp, 60 Hz and 0°: a 90°
                // mode that matches otherwise scores 1 and adds 90°, and a 1280x1024 mode that
                // matches otherwise scores 1 and adds 0°. A mode that differs in both resolution
                // and orientation scores 2 and is skipped. The current mode itself scores 0 and is
                // skipped.
                if (currentMode.XRes != currentMode_.XRes || currentMode.YRes != currentMode_.YRes)
                {
                    diffCounter++;
                }

                if (currentMode.ColourDepth != currentMode_.ColourDepth)
                {
                    diffCounter++;
                }

                if (currentMode.RefreshRate != currentMode_.RefreshRate || currentMode.ModeFlag != currentMode_.ModeFlag)
                {
                    diffCounter++;
                }

                if (currentMode.Orientation != currentMode_.Orientation)
                {
                    diffCounter++;
                }

                if (diffCounter == 1)
                {
                    jmodes.Add(currentMode_);
                }

                // The counter is declared outside the loop, so it must be reset here for each mode
                // to be scored on its own.
                diffCounter = 0;
            }

            for (Int32 jMode = 0; jMode < jmodes.Count; jMode++)
            {
                // Contains keeps each angle only once, even when several single-difference modes
                // share an orientation.
                if (!supportedAngels.Contains(jmodes[jMode].Orientation))
                {
                    supportedAngels.Add(jmodes[jMode].Orientation);
                }
            }

            return supportedAngels;
        }
    }
}
