/*
 * Writable property whose value is a MultiVPU2Info, wired to the shared Writeable base through the
 * same three constructor forms as the other properties: fresh from tracking objects, from a cousin
 * with new out handles, or as a copy of an old instance.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public sealed class MultiVPU2Info_Control : Writeable<MultiVPU2Info, Value_MultiVPU2Info>
    {
        internal MultiVPU2Info_Control(Tracking hasChanges, Tracking hasUpdated,
                                 out Secured<MultiVPU2Info, Value_MultiVPU2Info> currentValue,
                                 out Secured<MultiVPU2Info, Value_MultiVPU2Info> defaultValue)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal MultiVPU2Info_Control(MultiVPU2Info_Control cousin,
                                 out Secured<MultiVPU2Info, Value_MultiVPU2Info> currentValue,
                                 out Secured<MultiVPU2Info, Value_MultiVPU2Info> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }

        internal MultiVPU2Info_Control(MultiVPU2Info_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Delegates to Value_MultiVPU2Info.TryValidate, which accepts every value, so no write is
        /// rejected here.
        /// </summary>
        protected override bool Validate(MultiVPU2Info value)
        {
            return Value_MultiVPU2Info.TryValidate(value);
        }

        public static readonly string MyName = "MultiVPU2_Control";
    }
}
