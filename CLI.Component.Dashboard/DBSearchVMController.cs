using System.Collections;
using System.Collections.Generic;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// The controller of the search (DBSearchViewModel): it gathers the key words of the visible pages
    /// of the tree (KeywordsBuilder) and lists the pages whose title or key words match the text typed,
    /// by the rules of the Runtime's language (MultipleLanguageStringSearch).
    /// </summary>
    public sealed class DBSearchVMController : DBVMController<DBSearchViewModel>, IDBSearchVMController
    {
        private IDBTreeNodeRoot Tree_;
        private string SearchString_ = string.Empty;

        public DBSearchVMController(BaseViewModelController parent)
            : base(new DBSearchViewModel("DBSearchViewModel"), "DBSearchVMController", parent)
        {
        }

        public string SearchString
        {
            get { return SearchString_; }
            set
            {
                SearchString_ = null == value ? string.Empty : value;
                Search();
            }
        }

        protected override void DoSetTree(IDBTreeNodeRoot tree)
        {
            Tree_ = tree;
            Search();
        }

        /// <summary>
        /// Lists the matches in the view model; empty text lists nothing.
        /// </summary>
        private void Search()
        {
            ViewModel.Results.Clear();
            if (null == Tree_ || 0 == SearchString_.Trim().Length)
            {
                ViewModel.NoResults = false;
                return;
            }
            KeywordsBuilder keywords = new KeywordsBuilder();
            keywords.BuildKeywordsHash(Tree_);
            MultipleLanguageStringSearch search = new MultipleLanguageStringSearch(DBUI.Runtime.Language.Code);
            if (search.SetInputString(SearchString_))
            {
                foreach (DictionaryEntry entry in keywords.KeywordsHash)
                {
                    foreach (KeywordDataObject keyword in (List<KeywordDataObject>)entry.Value)
                    {
                        if (search.Search(keyword.Keyword))
                        {
                            ViewModel.Results.Add(keyword);
                        }
                    }
                }
            }
            ViewModel.NoResults = 0 == ViewModel.Results.Count;
        }
    }
}
