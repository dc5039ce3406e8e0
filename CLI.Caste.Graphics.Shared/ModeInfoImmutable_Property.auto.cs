/*
 * Sealed, serializable property type for a ModeInfo value checked through Value_ModeInfo. It adds
 * no logic of its own, and each of its three internal constructors passes its arguments straight
 * to the Immutable base.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared {
    using VELVIVEX.CLI.Foundation;
    using LOG.Foundation;
    using System;

    [Serializable]
    public sealed class ModeInfoImmutable_Property : Immutable<ModeInfo, Value_ModeInfo> {
        /// <summary>
        /// The base constructor must assign currentValue, so the caller leaves holding the Secured
        /// value slot for this property.
        /// </summary>
        internal ModeInfoImmutable_Property(string name,
                                       Tracking hasUpdated,
                                       out Secured<ModeInfo, Value_ModeInfo> currentValue)
            : base(name,
                  hasUpdated,
                  out currentValue) {
        }

        internal ModeInfoImmutable_Property(ModeInfoImmutable_Property cousin,
                                       out Secured<ModeInfo, Value_ModeInfo> currentValue)
            : base(cousin,
                  out currentValue) {
        }

        internal ModeInfoImmutable_Property(ModeInfoImmutable_Property old)
            : base(old) {
        }
    }
}
