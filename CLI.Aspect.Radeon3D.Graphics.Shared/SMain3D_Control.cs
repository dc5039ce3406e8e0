/*
 * Writeable settings control over a COPBQO value; its internal constructors forward to Writeable,
 * and Validate defers to Value_COPBQO.TryValidate.
 */
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared
{
    [System.Serializable]
    public sealed class SMain3D_Control : Writeable<COPBQO, Value_COPBQO>
    {
        /// <summary>
        /// Both out handles come back assigned by the base constructor, and the same name,
        /// hasChanges and hasUpdated are handed on unchanged.
        /// </summary>
        internal SMain3D_Control
        (
          out Secured<COPBQO, Value_COPBQO> currentValue,
          out Secured<COPBQO, Value_COPBQO> defaultValue,
          Tracking hasChanges,
          Tracking hasUpdated,
          string name
        ) : base(name, hasChanges, hasUpdated, out currentValue, out defaultValue) { }

        internal SMain3D_Control(
          out Secured<COPBQO, Value_COPBQO> currentValue,
          out Secured<COPBQO, Value_COPBQO> defaultValue,
          SMain3D_Control cousin_
        ) : base(cousin_, out currentValue, out defaultValue) { }

        internal SMain3D_Control(SMain3D_Control old_) : base(old_) { }

        protected override bool Validate(COPBQO value)
        {
            return Value_COPBQO.TryValidate(value);
        }
    }
}
