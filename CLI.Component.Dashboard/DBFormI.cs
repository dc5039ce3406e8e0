namespace VELVIVEX.CLI.Component.Dashboard
{
    using System.Collections.Generic;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Client.Shared;
    using VELVIVEX.CLI.Foundation;
    using System.Drawing;

    /// <summary>
    /// This interface represents a classic dashboard to be used by BasicApp service.
    /// </summary>
    internal interface DBFormI : IDBForm, IForm
    {
        #region methods
        /// <summary>Invoke form_show.show() thread.
        /// Change the state of the treeview root node.</summary>
        void ForceShow(object[] args);
        /// <summary>Invoke form_show.hide() thread.</summary>
        void ForceHide();
        /// <summary>Exit CLI UI without closing the CLI.</summary>
        void ForceExit();
        /// <summary>Sends a crash message and closes the UI immediately.</summary>
        void CloseOnCrash();
        /// <summary>The function to call to force frame deletion.</summary>
        void Destroy_UI();
        /// <summary>Collection of Aspects.</summary>
        List<IDBTreeNodeRoot> AspectItems { get; }
        /// <summary>The adapter that owns the form.</summary>
        IDBAdapter IDBAdapter { get; }
        /// <summary>The IDB that owns the form.</summary>
        IDB IDB { get; }
        /// <summary>
        /// Restore dashboard normal state.
        /// Procedure to call when BasicApp service finished.
        /// </summary>
        void SetInitialView(string casteN, string adapterN, string aspectN, string featureN);
        /// <summary>
        /// Button styling.
        /// </summary>
        void SetDefaultButtonState(IDBTreeNodeLeaf leafNode);
        /// <summary>
        /// Button styling.
        /// </summary>
        void SetHomeButtonState(IDBTreeNodeLeaf leafNode);
        /// <summary>
        /// Rebuilding the feature in case the markets changed or import PSTables.
        /// </summary>
        void Rebuild(IDBTreeNode nodeI);
        /// <summary>
        /// Check whether the leaf feature being showing currently.
        /// </summary>
        bool IfThisLeafIsCurrentlyShowing(IDBTreeNodeLeaf leafI);
        /// <summary>
        /// Create a new leaf node.
        /// </summary>
        void PrepareNewNode(string casteName, IDBTreeNodeLeaf newLeafNode);
        /// <summary>
        /// Styling buttons.
        /// </summary>
        void SetAdapterListState(IDBTreeNodeLeaf leafI);
        /// <summary>
        /// Change the banner image content.
        /// </summary>
        void SetBanner(Image bannerImage, Image bannerIcon, string bannerText);
        /// <summary>
        /// Default banner image.
        /// </summary>
        Image DefaultBannerImage { get; }
        /// <summary>
        /// Default treenode image.
        /// </summary>
        Image DefaultNodeImage { get; }
        /// <summary>
        /// Working space.
        /// </summary>
        TreePanelViewSize TreePanelViewSize { get; }
        /// <summary>
        /// Leaf currently selected in the dashboard.
        /// </summary>
        IDBTreeNodeLeaf LeafItem { get; set; }
        IDBTreeNodeRoot AspectItem { get; set; }
        /// <summary>
        /// Aspect and leaf names kept apart from the current items.
        /// </summary>
        string PrivAspectName { get; set; }
        string PrivLeafName { get; set; }
        /// <summary>
        /// Get real image object on list.
        /// </summary>
        Image GetMenuNodeStatusImage(int index);
        #endregion
    }
}
