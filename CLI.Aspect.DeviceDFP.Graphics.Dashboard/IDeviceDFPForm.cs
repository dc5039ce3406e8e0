/*
 * Contract for a form that shows or hides given tree leaf nodes, resets itself, and disposes.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    internal interface IDeviceDFPForm
    {
        void Show(IDBTreeNodeLeaf nodeToShow);
        void Hide(IDBTreeNodeLeaf nodeToHide);
        void SetToDefault();
        void DisposeDFPForm();
    }
}
