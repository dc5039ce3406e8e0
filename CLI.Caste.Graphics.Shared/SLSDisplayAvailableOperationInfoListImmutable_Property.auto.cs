/*
 * Sealed, serializable immutable property whose value is a List of
 * SLSDisplayAvailableOperationInfo, checked through Value_SLSDisplayAvailableOperationInfoList;
 * every constructor simply forwards to the Immutable base.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared {
    using VELVIVEX.CLI.Foundation;
    using LOG.Foundation;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class SLSDisplayAvailableOperationInfoListImmutable_Property : Immutable<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> {
        /// <summary>
        /// The base constructor assigns currentValue and so returns to the caller the Secured slot
        /// holding the list.
        /// </summary>
        internal SLSDisplayAvailableOperationInfoListImmutable_Property(string name,
                                       Tracking hasUpdated,
                                       out Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> currentValue)
            : base(name,
                  hasUpdated,
                  out currentValue) {
        }

        /// <summary>
        /// Builds from an existing instance of the same type; the base again supplies a Secured
        /// slot through currentValue.
        /// </summary>
        internal SLSDisplayAvailableOperationInfoListImmutable_Property(SLSDisplayAvailableOperationInfoListImmutable_Property cousin,
                                       out Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> currentValue)
            : base(cousin,
                  out currentValue) {
        }

        internal SLSDisplayAvailableOperationInfoListImmutable_Property(SLSDisplayAvailableOperationInfoListImmutable_Property old)
            : base(old) {
        }
    }
}
