namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// Provides CRT UI related calls to notify the
    /// customresdisplay screen adjustment controls.
    /// </summary>
    public interface IScreenAdjustmentControl
    {
        #region Members
        /// <summary>
        /// Notifies the CRT UI to draw screen adjustment based on the dem values
        /// Used to update the user preferences screen adjustment
        /// </summary>
        /// <param name="nX">The horiz pos.</param>
        /// <param name="nY">The vert pos.</param>
        void NotifyScreenAdjustmentToUI(int nX, int nY);

        /// <summary>
        /// Notifies the CRT to send current image screen adjustment to dem
        /// Used to update feature set screen adjustment vales.
        /// </summary>
           void NotifyScreenAdjustmentToDem();

        /// <summary>
        /// Notifies CRT UI that point Screen adjustment is ongoing
        /// </summary>
        void NotifyPositionChangeStart();

         /// <summary>
        /// Notifies CRT UI that point Screen adjustment is finished
        /// </summary>
        void NotifyPositionChangeDone();
        #endregion

    }
}
