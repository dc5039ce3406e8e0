namespace VELVIVEX.CLI.Component.Reverting
{
	/// <summary>
	/// Countdown dialog for the MultiVPU revert. Only DialogResult.Yes keeps the new settings,
	/// and the caller reverts on any other result.
	/// </summary>
	internal sealed class Revert_MultiVPU : RevertDialog {
		internal Revert_MultiVPU(string currentSkinNameIn, int timerSecondsInput) :
			base(currentSkinNameIn, timerSecondsInput, new StringHolder().lbWarningMessage_revertmvpu.Text) {
		}
	}
}
