/*
 * Callback passed in the dialog arguments that accepts or rejects a custom mode.
 */
namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private
{
    public interface ICustomFormatValidator
    {
        bool IsCustomFormatValid(CustomModeInfo mode);
    }
}
