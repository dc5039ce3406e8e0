/*
 * Flattens a dashboard tree into a keyword table for search. BuildKeywordsHash walks recursively
 * from the root through sub nodes to leaves, and it descends only through visible nodes. For each
 * visible page of a visible leaf, it stores a one-item list holding a KeywordDataObject, whose
 * keyword is the leaf title followed by the page's keywords. The table lives as long as the
 * builder and is never cleared, so repeated builds only add keys that are missing.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class KeywordsBuilder
    {
        /// <summary>
        /// Maps the key built in ProcessPage to a List&lt;KeywordDataObject&gt; that always holds
        /// exactly one item.
        /// </summary>
        private Hashtable keywordsHash_;

        public Hashtable KeywordsHash
        {
            get { return keywordsHash_; }
        }

        public KeywordsBuilder()
        {
            keywordsHash_ = new Hashtable();
        }

        public void BuildKeywordsHash(IDBTreeNodeRoot root)
        {
            ProcessChild(root);
        }

        /// <summary>
        /// The branches compare exact runtime types. A node whose class derives from one of the
        /// three, or is of any other type, is ignored along with everything beneath it. A null node
        /// is ignored too.
        /// </summary>
        private void ProcessChild(IDBTreeNode treeNode)
        {
            if (treeNode != null)
            {
                // determine the type of node we're processing...
                if (treeNode.GetType() == typeof(DBTreeNodeRoot))
                {
                    DBTreeNodeRoot root = treeNode as DBTreeNodeRoot;
                    if ((root != null) && (root.Visible))
                    {
                        foreach (IDBTreeNode childNode in root.ChildNodes)
                        {
                            ProcessChild(childNode);    // <- up to the root, then to any sub, leaves and finally pages ... recursive here
                        }
                    }
                }
                else if (treeNode.GetType() == typeof(DBTreeNodeSub))
                {
                    IDBTreeNodeSub sub = treeNode as IDBTreeNodeSub;
                    if ((sub != null) && (sub.Visible))
                    {
                        foreach (IDBTreeNode childNode in sub.ChildNodes)
                        {
                            ProcessChild(childNode);    // <- any sub, then to leaves and finally pages ... recursive here
                        }
                    }
                }
                else if (treeNode.GetType() == typeof(DBTreeNodeLeaf))
                {
                    IDBTreeNodeLeaf leaf = treeNode as IDBTreeNodeLeaf;
                    if ((leaf != null) && (leaf.Visible))
                    {
                        foreach (IDBTreePage treePage in leaf.IDBTreePages)
                        {
                            if ( treePage.Visible )
                            {
                                ProcessPage( treePage, leaf.Title );
                            }
                        }
                    }
                }
            }
        }

        private void ProcessPage(IDBTreePage treePage, string title)
        {
            if (treePage != null)
            {
                string key;
                // Builds "title;kw1;kw2;". A page with no keywords gives "title;".
                StringBuilder displayTitleStr = new StringBuilder( title );

                // append key words associated with the page
                displayTitleStr.Append(";");
                foreach(string s in treePage.KeyWords)
                {
                    displayTitleStr.Append(s);
                    displayTitleStr.Append(";");
                }

                // The key joins the leaf title and the page's persisted LeafName with no
                // separator, so "Display" + "Monitor" gives "DisplayMonitor". The first page that
                // produces a key wins, and later pages with the same key are dropped.
                key = title + treePage.PersistentData.LeafName;
                if (!keywordsHash_.ContainsKey(key))
                {
                    List<KeywordDataObject> leafKeywordsList = new List<KeywordDataObject>();
                    leafKeywordsList.Add(new KeywordDataObject(treePage, displayTitleStr.ToString()));
                    keywordsHash_.Add(key, leafKeywordsList);
                }
            }
        }
    }
}
