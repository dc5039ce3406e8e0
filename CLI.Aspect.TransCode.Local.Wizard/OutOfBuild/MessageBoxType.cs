/*
 * Names the button sets a message box offers: OK alone, or Yes and No.
 */
namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
    public enum MessageBoxType
    {
        OK, Yes_No
    }
}
