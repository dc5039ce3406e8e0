/*
 * Read-only boolean property that adds nothing to Immutable<bool, Value_bool>: it gives a fresh
 * construction path, a cousin path and a copy path, and each one forwards straight to the base.
 */
using System;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared
{
    #region Property - Boolean

    [Serializable]
    public sealed class BooleanImmutableProperty : Immutable<bool, Value_bool>
    {
        public static readonly String MyName = "BooleanImmutableProperty";

        #region Constructors

        /// <summary>
        /// Takes only an update tracker and returns a single current value handle, with no change
        /// tracker and no default value, unlike the writeable boolean property.
        /// </summary>
        internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<bool, Value_bool> currentValue)
            : base(cousin, out currentValue)
        { }

        internal BooleanImmutableProperty(BooleanImmutableProperty old)
            : base(old)
        { }
        #endregion

    }


    #endregion

}
