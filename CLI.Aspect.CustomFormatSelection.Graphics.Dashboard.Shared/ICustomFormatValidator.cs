/*
 * Lets a caller decide whether a custom mode is acceptable.
 */
namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared
{
    public interface ICustomFormatValidator
    {
        bool IsCustomFormatValid(CustomModeInfo mode);
    }
}
