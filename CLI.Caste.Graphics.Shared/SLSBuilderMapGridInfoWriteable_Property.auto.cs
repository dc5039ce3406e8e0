/*
 * Sealed, serializable writeable property for an SLSBuilderMapGridInfo value. Its constructors
 * forward to the Writeable base, which hands back Secured slots for the current and default
 * values, and its only logic of its own is the validation hook.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared {
    using VELVIVEX.CLI.Foundation;
    using LOG.Foundation;
    using System;

    [Serializable]
    public sealed class SLSBuilderMapGridInfoWriteable_Property : Writeable<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> {
        /// <summary>
        /// The base constructor assigns both out slots, giving the caller access to the current and
        /// default values behind this property.
        /// </summary>
        internal SLSBuilderMapGridInfoWriteable_Property(string name,
                                        Tracking hasChanges,
                                        Tracking hasUpdated,
                                        out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> currentValue,
                                        out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> defaultValue)
            : base(name,
                  hasChanges,
                  hasUpdated,
                  out currentValue,
                  out defaultValue) {
        }

        internal SLSBuilderMapGridInfoWriteable_Property(SLSBuilderMapGridInfoWriteable_Property cousin,
                                        out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> currentValue,
                                        out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> defaultValue)
            : base(cousin,
                  out currentValue,
                  out defaultValue) {
        }

        internal SLSBuilderMapGridInfoWriteable_Property(SLSBuilderMapGridInfoWriteable_Property old)
            : base(old) {
        }

        /// <summary>
        /// Adds no rule of its own: the result is exactly what the static
        /// Value_SLSBuilderMapGridInfo.TryValidate returns for the given value.
        /// </summary>
        protected override bool Validate(SLSBuilderMapGridInfo value) {
            return Value_SLSBuilderMapGridInfo.TryValidate(value);
        }
    }
}
