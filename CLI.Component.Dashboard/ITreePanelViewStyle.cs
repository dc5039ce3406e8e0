/*
 * Declares the two calls a tree panel view style uses to add leaf nodes and sub nodes under a
 * given parent.
 */
namespace VELVIVEX.CLI.Component.Dashboard
{
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    internal interface ITreePanelViewStyle
    {
        void AddLeaf(IDBTreeNodeLeaf node_, IDBTreeNodeParent parent);
        void AddSub(IDBTreeNodeSub node_, IDBTreeNodeParent parent);
    }
}
