/*
 * Holds a tree location with a display title and a search keyword. The values are set once by one
 * of two constructors and read through getter-only properties.
 */
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class KeywordDataObject
    {
        private readonly IDBTreeLocation treeLocation;
        public string DisplayTitle { get { return DisplayTitle_; } }
        public string Keyword { get { return keyword_; } }
        public IDBTreeLocation TreeLocation { get { return treeLocation; } }
        private readonly string keyword_;

        private readonly string DisplayTitle_;
        public KeywordDataObject(IDBTreeNodeLeaf treeLeaf)
        {
            treeLocation = treeLeaf;
            DisplayTitle_ = treeLeaf.Title;
            keyword_ = treeLeaf.Title;
        }

        /// <summary>
        /// KeywordsBuilder passes a ';'-joined string here, such as "Display;color;gamma;". The
        /// display title stays the leaf's plain title.
        /// </summary>
        public KeywordDataObject(IDBTreePage treePage, string keyword)
        {
            treeLocation = treePage;
            DisplayTitle_ = treePage.LeafNode.Title;
            keyword_ = keyword;
        }

    }
}
