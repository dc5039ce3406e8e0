/*
 * Builds an advanced dashboard section whose menu lists the showable leaf children of one tree
 * node. The constructor hands the node's title and persistent ID to the base section with a new
 * view model, then fills that view model's MenuItems. Each item's click handler forwards its menu
 * item to the located IMenuItemEvent service.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class DBAdvancedSectionVMController : DBSectionVMController
    {
        public DBAdvancedSectionVMController(BaseViewModelController parent, IDBTreeNode treeNode)
          : base(parent, treeNode.Title, treeNode.PersistentID, true, new DBBasicSectionViewModel("DBAdvancedSectionViewModel"))
        {
            this.BuildMenuItemsFromNode(treeNode);
        }

        private void BuildMenuItemsFromNode(IDBTreeNode treeNode)
        {
            // The exact type match means other IDBTreeNodeSub implementations or subclasses add no
            // items.
            if (treeNode.GetType() == typeof(DBTreeNodeSub))
            {
                List<IDBTreeNode> dbTreeNodeList = new List<IDBTreeNode>();
                IDBTreeNodeSub source = treeNode as IDBTreeNodeSub;
                dbTreeNodeList.AddRange(source.ChildNodes);
                foreach (IDBTreeNode dbTreeNode in dbTreeNodeList)
                {
                    // Only direct leaf children are used, so nested sub nodes are not descended
                    // into.
                    if (dbTreeNode.GetType() == typeof(DBTreeNodeLeaf))
                    {
                        IDBTreeNodeLeaf treeNodeLeaf = dbTreeNode as IDBTreeNodeLeaf;
                        if (treeNodeLeaf != null && treeNodeLeaf.Showable)
                        {
                            DBMenuItem dbMenuItem = new DBMenuItem(){ Header= treeNodeLeaf.Title, Description = treeNodeLeaf.Description, Tag = treeNodeLeaf };
                            DBMenuItemVMController menuItemVmController = new DBMenuItemVMController(this, dbMenuItem, treeNodeLeaf.PersistentID, (Action<object>)(o =>
                            {
                                // The handler expects the item's DBMenuItemViewModel as its
                                // argument.
                                DBMenuItemViewModel menuItemViewModel = o as DBMenuItemViewModel;
                                ServiceLocator.Instance.GetService<IMenuItemEvent>().MenuItemClick(menuItemViewModel.DBMenuitem);
                            }));
                            // Items follow ChildNodes order, with hidden leaves skipped.
                            this.ViewModel.MenuItems.Add(menuItemVmController.Create());
                        }
                    }
                }
            }
        }
    }
}
