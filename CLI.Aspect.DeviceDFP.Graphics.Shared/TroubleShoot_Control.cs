/*
 * Holds a TroubleShoot setting in the shared Writeable base with constructors that add nothing of
 * their own, so all naming, tracking and slot setup happens in the base; Validate delegates each
 * value check to Value_TroubleShoot.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class
    TroubleShoot_Control : Writeable<TroubleShoot, Value_TroubleShoot>
    {
        internal
        TroubleShoot_Control(
            String		name,
            Tracking	hasChanges,
            Tracking	hasUpdated,
            out Secured<TroubleShoot, Value_TroubleShoot>	currentValue,
            out Secured<TroubleShoot, Value_TroubleShoot>	defaultValue)
        :   base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {}

        /// <summary>
        /// Builds from another TroubleShoot_Control, receiving current and default slots through
        /// the out parameters.
        /// </summary>
        internal
        TroubleShoot_Control(
            TroubleShoot_Control								cousin,
            out Secured<TroubleShoot, Value_TroubleShoot>	currentValue,
            out Secured<TroubleShoot, Value_TroubleShoot>	defaultValue)
        :   base(cousin, out currentValue, out defaultValue)
        {}

        /// <summary>
        /// Takes only an existing instance, with no out slots handed back.
        /// </summary>
        internal
        TroubleShoot_Control(
            TroubleShoot_Control old)
        :   base(old)
        {}


        /// <summary>
        /// Whatever TryValidate decides is returned as is.
        /// </summary>
        protected override
        Boolean
        Validate(
            TroubleShoot			value)
        {
            return Value_TroubleShoot.TryValidate(value);
        }
    }
}
