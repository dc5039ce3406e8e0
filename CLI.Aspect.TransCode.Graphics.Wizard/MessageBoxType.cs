/*
 * Button sets for MessageBox: OK alone, or Yes and No.
 */
namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	public enum MessageBoxType
	{
		OK = 0,
		Yes_No = 1
	}
}
