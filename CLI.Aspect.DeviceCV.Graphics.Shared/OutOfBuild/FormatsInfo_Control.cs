/*
 * Writeable control for FormatsInfo values, with assembly-internal constructors that mirror the
 * base's fresh, cousin and copy forms.
 */
namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Shared
{
    using VELVIVEX.CLI.Foundation;
    using System;

    [Serializable]
    public sealed class FormatsInfo_Control : Writeable<FormatsInfo, Value_FormatsInfo>
    {
        internal FormatsInfo_Control(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<FormatsInfo, Value_FormatsInfo> currentValue, out Secured<FormatsInfo, Value_FormatsInfo> defaultValue)
            : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        /// <summary>
        /// Takes its state from another control but returns new current and default Secured
        /// handles.
        /// </summary>
        internal FormatsInfo_Control(FormatsInfo_Control cousin, out Secured<FormatsInfo, Value_FormatsInfo> currentValue, out Secured<FormatsInfo, Value_FormatsInfo> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal FormatsInfo_Control(FormatsInfo_Control old)
            : base(old)
        {
        }

        /// <summary>
        /// Accepts or rejects a candidate by returning Value_FormatsInfo.TryValidate's result
        /// unchanged, adding no checks here.
        /// </summary>
        protected override bool Validate(FormatsInfo value)
        {
            return Value_FormatsInfo.TryValidate(value);
        }
    }
}
