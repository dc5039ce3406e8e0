namespace VELVIVEX.CLI.Component.Reverting
{
	/// <summary>
	/// Countdown dialog for the DisplaysManager revert. Only DialogResult.Yes keeps the new
	/// settings, and the caller reverts on any other result.
	/// </summary>
	internal sealed class Revert_DisplaysManager : RevertDialog {
		internal Revert_DisplaysManager(string currentSkinNameIn, int timerSecondsInput) :
			base(currentSkinNameIn, timerSecondsInput, new StringHolder().lbWarningMessage_revertdm.Text) {
		}
	}
}
