/*
 * Wraps a DFPInfo setting in the shared Writeable base and passes every constructor straight
 * through to it; its only logic of its own is Validate, which defers to Value_DFPInfo.TryValidate.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared
{
    [Serializable]
    public sealed class
    DFPInfo_Control : Writeable<DFPInfo, Value_DFPInfo>
    {
        /// <summary>
        /// The base must assign both out slots, so the caller gets the current and default Secured
        /// values back.
        /// </summary>
        internal
        DFPInfo_Control(
            String		name,
            Tracking	hasChanges,
            Tracking	hasUpdated,
            out Secured<DFPInfo, Value_DFPInfo>	currentValue,
            out Secured<DFPInfo, Value_DFPInfo>	defaultValue)
        :   base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {}

        internal
        DFPInfo_Control(
            DFPInfo_Control								cousin,
            out Secured<DFPInfo, Value_DFPInfo>	currentValue,
            out Secured<DFPInfo, Value_DFPInfo>	defaultValue)
        :   base(cousin, out currentValue, out defaultValue)
        {}

        internal
        DFPInfo_Control(
            DFPInfo_Control old)
        :   base(old)
        {}


        /// <summary>
        /// Returns TryValidate's verdict unchanged, adding no checks here.
        /// </summary>
        protected override
        Boolean
        Validate(
            DFPInfo			value)
        {
            return Value_DFPInfo.TryValidate(value);
        }
    }
}
