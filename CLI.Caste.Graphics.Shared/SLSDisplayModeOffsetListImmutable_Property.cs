/*
 * A read-only property holding a list of SLSDisplayModeOffset entries; its constructors add no
 * logic and only forward to the Immutable base.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class SLSDisplayModeOffsetListImmutable_Property : Immutable<List<SLSDisplayModeOffset>, Value_SLSDisplayModeOffsetList>
    {
        /// <summary>
        /// The caller chooses the name, since this type has no fixed MyName; the secured current
        /// value comes back through currentValue.
        /// </summary>
        internal SLSDisplayModeOffsetListImmutable_Property(string name, Tracking hasUpdated, out Secured<List<SLSDisplayModeOffset>, Value_SLSDisplayModeOffsetList> currentValue)
            : base(name, hasUpdated, out currentValue)
        { }

        internal SLSDisplayModeOffsetListImmutable_Property(SLSDisplayModeOffsetListImmutable_Property cousin, out Secured<List<SLSDisplayModeOffset>, Value_SLSDisplayModeOffsetList> currentValue)
            : base(cousin, out currentValue)
        { }

        /// <summary>
        /// Copy constructor that passes the existing property on to the base.
        /// </summary>
        internal SLSDisplayModeOffsetListImmutable_Property(SLSDisplayModeOffsetListImmutable_Property old)
            : base(old)
        { }
    }
}
