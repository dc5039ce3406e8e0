/*
 * Sealed, serializable immutable property holding a List of SLSMapGridInfoEx checked through
 * Value_SLSMapGridInfoExList. Like the other property types here, it contains only constructors
 * that pass their arguments to the Immutable base.
 */
namespace VELVIVEX.CLI.Caste.Graphics.Shared {
    using VELVIVEX.CLI.Foundation;
    using LOG.Foundation;
    using System;
    using System.Collections.Generic;

    [Serializable]
    public sealed class SLSMapGridInfoExListImmutable_Property : Immutable<List<SLSMapGridInfoEx>, Value_SLSMapGridInfoExList> {
        internal SLSMapGridInfoExListImmutable_Property(string name,
                                       Tracking hasUpdated,
                                       out Secured<List<SLSMapGridInfoEx>, Value_SLSMapGridInfoExList> currentValue)
            : base(name,
                  hasUpdated,
                  out currentValue) {
        }

        internal SLSMapGridInfoExListImmutable_Property(SLSMapGridInfoExListImmutable_Property cousin,
                                       out Secured<List<SLSMapGridInfoEx>, Value_SLSMapGridInfoExList> currentValue)
            : base(cousin,
                  out currentValue) {
        }

        /// <summary>
        /// Takes only the old instance and, unlike the other two constructors, returns no Secured
        /// slot.
        /// </summary>
        internal SLSMapGridInfoExListImmutable_Property(SLSMapGridInfoExListImmutable_Property old)
            : base(old) {
        }
    }
}
