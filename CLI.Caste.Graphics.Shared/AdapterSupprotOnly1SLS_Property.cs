/*
 * A read-only boolean property: its constructors add no logic and only forward to the Immutable
 * base.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    [Serializable]
    public sealed class AdapterSupprotOnly1SLS_Property : Immutable<bool, Value_bool>
    {
        public static readonly string MyName = "AdapterSupportOnly1SLS_Property";

        /// <summary>
        /// This constructor supplies MyName, and the secured current value comes back through
        /// currentValue.
        /// </summary>
        internal AdapterSupprotOnly1SLS_Property(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue)
            : base(MyName, hasUpdated, out currentValue)
        { }

        internal AdapterSupprotOnly1SLS_Property(AdapterSupprotOnly1SLS_Property cousin, out Secured<bool, Value_bool> currentValue)
            : base(cousin, out currentValue)
        { }

        internal AdapterSupprotOnly1SLS_Property(AdapterSupprotOnly1SLS_Property old)
            : base(old)
        { }
    }
}
