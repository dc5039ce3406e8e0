/*
 * Writeable setting holding a whole ColourSetting, whose name comes from the caller, so one type
 * can serve several differently named controls. The out parameters receive the current and default
 * holders made by the base constructor, and a value passes Validate only when
 * Value_ColourSetting.TryValidate accepts it, meaning every field lies in its range.
 */
using System;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared
{
    [Serializable]
    public sealed class ColourSetting_Control : Writeable<ColourSetting, Value_ColourSetting>
    {
        internal ColourSetting_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<ColourSetting, Value_ColourSetting> currentValue,
                out Secured<ColourSetting, Value_ColourSetting> defaultValue, string MyName)
            : base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
        {
        }

        internal ColourSetting_Control(ColourSetting_Control cousin, out Secured<ColourSetting, Value_ColourSetting> currentValue,
            out Secured<ColourSetting, Value_ColourSetting> defaultValue)
            : base(cousin, out currentValue, out defaultValue)
        {
        }
        internal ColourSetting_Control(ColourSetting_Control old)
            : base(old)
        {
        }
        protected override bool Validate(ColourSetting value)
        {
            return Value_ColourSetting.TryValidate(value);
        }
    }
}
