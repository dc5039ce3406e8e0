/*
 * Builds the VPURecover aspect from two features: enableSubmission, holding DE values, and
 * disableSmartSave, holding ED values. It returns to its caller the value and flag objects that
 * drive them. The base SAspect constructor fills hasChanges_ and hasUpdated_, which the fresh
 * constructor then passes to both features. Each feature returns its control's applied and initial
 * values and its own available and supported flags through the out parameters. The three
 * constructors create fresh state, share state with a cousin or copy an existing instance, and
 * each ends by listing both features in _SFeatures.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared
{
    [Serializable]
    public sealed class SVPURecover : SAspect
    {

        //──────────────────────────────────────────────
        #region Class Constants
        //──────────────────────────────────────────────

        public const string AspectName = "VPURecover";

        // Hot Key Constants
        public const string HK_EnableVPURecover = @"Enable VPU Recover";
        public const string HK_DisableVPURecover = @"Disable VPU Recover";

        //──────────────────────────────────────────────
        public const string SEnableSubmissionName = @"VPUEnableSubmissionBox";

        /// <summary>
        /// The fresh constructor passes this as name_ to SDisableSmartSave, which also hands it to
        /// its control.
        /// </summary>
        public const string SDisableSmartSaveName = @"DisableSmartSave";

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Class Members
        //──────────────────────────────────────────────

        public readonly SEnableSubmission enableSubmission;
        /// <summary>
        /// Both features are readonly and also fill _SFeatures, with enableSubmission first.
        /// </summary>
        public readonly SDisableSmartSave disableSmartSave;

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────


        //──────────────────────────────────────────────
        #region Construction and related
        //──────────────────────────────────────────────

        public SVPURecover
        (
            IAspect iAspect_,
            out _bool_ availableAspect_,
            out _bool_ supportedAspect_,
            out _boolean_ hasChanges_,
            out _boolean_ hasUpdated_,
            out DisableEnableValue enableSubmission_C_,
            out DisableEnableValue enableSubmission_D_,
            out EnableDisableValue disableSmartSave_C_,
            out EnableDisableValue disableSmartSave_D_,
            out _bool_ availableEnableSubmission_,
            out _bool_ availableDisableSmartSave_,
            out _bool_ supportedEnableSubmission_,
            out _bool_ supportedDisableSmartSave_
        )
            :
            base
            (
                AspectName,
                iAspect_,
                out availableAspect_,
                out supportedAspect_,
                out hasChanges_,
                out hasUpdated_
            )
        {
            // The base call has assigned hasChanges_ and hasUpdated_ by this point, so they can be
            // read here; both features receive the same two objects.
            enableSubmission = new SEnableSubmission(out enableSubmission_C_, out enableSubmission_D_, out availableEnableSubmission_, out supportedEnableSubmission_, hasChanges_, hasUpdated_, SEnableSubmissionName);

            disableSmartSave = new SDisableSmartSave(out disableSmartSave_C_, out disableSmartSave_D_, out availableDisableSmartSave_, out supportedDisableSmartSave_, hasChanges_, hasUpdated_, SDisableSmartSaveName);

            // The array is built only after both features exist, so neither entry is null.
            _SFeatures = new SFeature[]
            {
                enableSubmission,
                disableSmartSave
            };
            // Only this constructor assigns _supportProfile.
            _supportProfile = true;
        }

        public SVPURecover
        (
            IAspect iAspect_,
            out _bool_ availableAspect_,
            out _bool_ supportedAspect_,
            out _boolean_ hasChanges_,
            out _boolean_ hasUpdated_,
            out DisableEnableValue enableSubmission_C_,
            out DisableEnableValue enableSubmission_D_,
            out EnableDisableValue disableSmartSave_C_,
            out EnableDisableValue disableSmartSave_D_,
            out _bool_ availableEnableSubmission_,
            out _bool_ availableDisableSmartSave_,
            out _bool_ supportedEnableSubmission_,
            out _bool_ supportedDisableSmartSave_,

            SVPURecover cousin_
        )
            :
            base(AspectName, iAspect_, out availableAspect_, out supportedAspect_, out hasChanges_, out hasUpdated_, cousin_)
        {
            // Each feature shares its value objects with the matching feature of cousin_, so the C
            // and D out values are the cousin's own objects.
            enableSubmission = new SEnableSubmission(out enableSubmission_C_, out enableSubmission_D_, out availableEnableSubmission_, out supportedEnableSubmission_, cousin_.enableSubmission);

            disableSmartSave = new SDisableSmartSave(out disableSmartSave_C_, out disableSmartSave_D_, out availableDisableSmartSave_, out supportedDisableSmartSave_, cousin_.disableSmartSave);

            _SFeatures = new SFeature[]
            {
                enableSubmission,
                disableSmartSave
            };
        }

        public SVPURecover(SVPURecover old_)
            : base(old_)
        {
            // The features made here get new value objects and return none, so changes to this
            // instance's values do not reach old_ through them.
            enableSubmission = new SEnableSubmission(old_.enableSubmission);

            disableSmartSave = new SDisableSmartSave(old_.disableSmartSave);

            _SFeatures = new SFeature[]
            {
                enableSubmission,
                disableSmartSave
            };
        }

        //──────────────────────────────────────────────
        #endregion
        //──────────────────────────────────────────────

    }
}
