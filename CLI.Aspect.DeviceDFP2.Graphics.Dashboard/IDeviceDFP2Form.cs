using VELVIVEX.CLI.Component.Dashboard.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceDFP2.Graphics.Dashboard
{
    /// <summary>
    /// Contract for the flat-panel page. Show and Hide act on one node's properties, while
    /// DisposeDFPForm removes them for every node in the form.
    /// </summary>
    internal interface IDeviceDFP2Form
    {
                /// <summary>
        /// Shows the form
        /// </summary>
        /// <param name="nodeToShow">Node which has properties to be displayed in the form</param>
        void Show(IDBTreeNodeLeaf nodeToShow);
        
        /// <summary>
        /// Hides the the form
        /// </summary>
        /// <param name="nodeToHide">Node whose properties need to be removed from form</param>
        void Hide(IDBTreeNodeLeaf nodeToHide);

        /// <summary>
        /// Sets all the controls in the form to their default values
        /// </summary>
        void SetToDefault();

        /// <summary>
        /// Deletes properties for every node in the form
        /// </summary>
        void DisposeDFPForm();
    }
}
