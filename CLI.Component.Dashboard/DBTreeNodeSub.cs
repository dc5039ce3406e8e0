using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// A section of the dashboard's tree (DBTreeNodes), under the root or another section.
    /// </summary>
    internal sealed class DBTreeNodeSub : DBTreeNodeParent, IDBTreeNodeSub
    {
        private static readonly string[] Sections_ = Array.ConvertAll(
            typeof(DBTreeNodes).GetFields(), field => field.GetValue(null) as string);

        private readonly IDBTreeNodeParent _Parent;

        public IDBTreeNodeParent Parent { get { return _Parent; } }

        /// <summary>
        /// Where the section stands among its siblings: the shared sections in the order DBTreeNodes
        /// lists them, any other section after them.
        /// </summary>
        internal int Priority
        {
            get
            {
                int index = Array.IndexOf(Sections_, PersistentID);
                return -1 == index ? Sections_.Length : index;
            }
        }

        internal DBTreeNodeSub(string instanceName, string title, string description, IDBTreeNodeParent parentNode)
            : base(instanceName, title, description)
        {
            _Parent = parentNode;
            _Root = parentNode.Root as DBTreeNodeRoot;
        }
    }
}
