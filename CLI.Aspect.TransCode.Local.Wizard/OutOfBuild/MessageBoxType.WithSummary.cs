/*
 * Chooses the buttons a MessageBox dialog offers: OK alone, or Yes and No.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
    public enum MessageBoxType
    {
        OK,
        Yes_No
    }
}
