/*
 * Overdrive3 revert dialog: the shared revert dialog with its Overdrive3 warning text.
 */
namespace VELVIVEX.CLI.Component.Reverting
{
	internal sealed class Revert_Overdrive3 : RevertDialog {
		internal Revert_Overdrive3(string currentSkinNameIn, int timerSecondsInput) :
			base(currentSkinNameIn, timerSecondsInput, new StringHolder().lbWarningMessage_revertod3.Text) {
		}
	}
}
