namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    using Component.Dashboard.Shared;

    /// <summary>
    /// Interface for the CRT form.
    /// </summary>
    internal interface IDeviceCRTForm
    {
        /// <summary>
        /// Shows the CRT form.
        /// </summary>
        /// <param name="nodeToShow">The node to show.</param>
        void Show(IDBTreeNodeLeaf nodeToShow);

        /// <summary>
        /// Hides this CRT form.
        /// </summary>
        /// <param name="nodeToHide">Tab which should be hidden.</param>
        void Hide(IDBTreeNodeLeaf nodeToHide);

        /// <summary>
        /// Sets controls to default.
        /// </summary>
        void SetToDefault();

        /// <summary>
        /// Disposes the CRT form.
        /// </summary>
        void DisposeCRTForm();
    }
}
