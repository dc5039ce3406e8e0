/*
 * Bundles one writable generic action with three immutables in a single Feature: scan state, scan
 * availability and an action error code. The tracking constructor gives the writable action both
 * the change and the update trackers, while the immutables get only the update tracker. Through
 * out parameters it returns the usability handle, the current and default action handles, and a
 * current-value handle for each immutable. The cousin constructor derives every property from the
 * matching property of another instance and returns fresh handles the same way. The third
 * constructor derives them from an old instance and returns no handles.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public sealed class GenericActionControlFeature : Feature
    {

        #region Public Properties

        /// <summary>
        /// Name string for the writable GenericAction property; its text matches the field name.
        /// </summary>
        public static readonly string PropertyName_GenericAction = "GenericAction";
        public readonly GenericActionProperty GenericAction;
        

        // Immutable's
        public static readonly string PropertyName_ActionErrorMsg = "GenericActionErrorMsg";
        public readonly BooleanImmutableProperty ScanState;
        public readonly BooleanImmutableProperty ScanAvailable;
        /// <summary>
        /// Of the three immutables, this is the only one whose tracking constructor is also given
        /// myName.
        /// </summary>
        public readonly IntegerImmutableProperty GenericActionErrorCode;
        #endregion

        #region Constructors

        internal GenericActionControlFeature(
            Tracking hasChanges,
            Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<GenericAction, Value_GenericAction> currentGenericAction,
            out Secured<GenericAction, Value_GenericAction> defaultGenericAction,
            out Secured<Boolean, Value_bool> currentScanState,
            out Secured<Boolean, Value_bool> currentScanAvailable,
            out Secured<Int32, Value_int> currentGenericActionErrorCode,
            String myName)
            : base(myName, hasChanges, hasUpdated, out usability)
        {
            // The action property takes both trackers and returns two handles: one for the current
            // action and one for the default action.
            this.GenericAction = new GenericActionProperty(
                myName,
                hasChanges,
                hasUpdated,
                out currentGenericAction,
                out defaultGenericAction);
            
            ScanState = new BooleanImmutableProperty(hasUpdated, out currentScanState);
            ScanAvailable = new BooleanImmutableProperty(hasUpdated, out currentScanAvailable);

            GenericActionErrorCode = new IntegerImmutableProperty(hasUpdated, out currentGenericActionErrorCode, myName);
            
            // These arrays can only be built after every property exists, since they capture the
            // field values at this point. All three constructors list the immutables in the same
            // order: ScanState, ScanAvailable, GenericActionErrorCode.
            Writeables = new IWriteable[] { this.GenericAction};
            Immutables = new IImmutable[] { ScanState, ScanAvailable,  GenericActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal GenericActionControlFeature(
            GenericActionControlFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<GenericAction, Value_GenericAction> currentGenericAction,
            out Secured<GenericAction, Value_GenericAction> defaultGenericAction,
            out Secured<Boolean, Value_bool> currentScanState,
            out Secured<Boolean, Value_bool> currentScanAvailable,
            out Secured<Int32, Value_int> currentGenericActionErrorCode,
            String myName)
            : base(cousin, out usability)
        {
            // Each property here is rebuilt from the cousin's matching property, paired with a new
            // out handle.
            this.GenericAction = new GenericActionProperty(
                cousin.GenericAction,
                out currentGenericAction,
                out defaultGenericAction);

            ScanState = new BooleanImmutableProperty(cousin.ScanState, out currentScanState);
            ScanAvailable = new BooleanImmutableProperty(cousin.ScanAvailable, out currentScanAvailable);

            GenericActionErrorCode = new IntegerImmutableProperty(cousin.GenericActionErrorCode, out currentGenericActionErrorCode);
            Writeables = new IWriteable[] { this.GenericAction };
            Immutables = new IImmutable[] { ScanState, ScanAvailable, GenericActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }


        /// <summary>
        /// No handles come back here, so this constructor only derives each property from the old
        /// instance's property.
        /// </summary>
        internal GenericActionControlFeature(GenericActionControlFeature old) : base(old)
        {
            this.GenericAction = new GenericActionProperty(old.GenericAction);

            ScanState = new BooleanImmutableProperty(old.ScanState);
            ScanAvailable = new BooleanImmutableProperty(old.ScanAvailable);
            GenericActionErrorCode = new IntegerImmutableProperty(old.GenericActionErrorCode);

            Writeables = new IWriteable[] { this.GenericAction };
            Immutables = new IImmutable[] { ScanState, ScanAvailable, GenericActionErrorCode };

            ProfileControlling_ = ProfileControllingOptions.None;
        }

        #endregion
    }

}
