/*
 * Contract for dashboard controls that show, hide and set defaults on tree leaves; paired
 * overloads also get the leaf leaving or arriving.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public interface IDBControl
    {
        void Show(
            IDBTreeNodeLeaf nodeToShow_);

        void Hide(
            IDBTreeNodeLeaf nodeToHide_);

        void Show(
            IDBTreeNodeLeaf nodeToShow_,
            IDBTreeNodeLeaf nodeToHide_);

        void Hide(
            IDBTreeNodeLeaf nodeToHide_,
            IDBTreeNodeLeaf nodeToShow_);

        void SetDefaults(
            IDBTreeNodeLeaf node_);
    }
}
