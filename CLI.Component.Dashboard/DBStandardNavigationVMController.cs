namespace VELVIVEX.CLI.Component.Dashboard
{
  using VELVIVEX.CLI.Component.Client.Shared;
  using VELVIVEX.CLI.Component.Client.Shared.Private;
  using VELVIVEX.CLI.Component.Dashboard.Shared;
  using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
  using VELVIVEX.CLI.Foundation;
  using VELVIVEX.PCKGHLP.Foundation.Private;
  using System;
  using System.Collections.Generic;
  using System.Collections.ObjectModel;
  using System.Linq;

  /// <summary>
  /// Builds one view model per showable tree node, cached by hierarchical ID, and mirrors the node
  /// at the current location into the bound ViewModel.
  /// </summary>
  public class DBStandardNavigationVMController : DBVMController<DBStandardNavigationViewModel>
  {
    private IDBTreeLocation CurrentLocation_ = null;
    private IDBTreeLocation LastLocation_ = null;
    private DBStandardNavigationViewModel RootVM_ = null;
    /// <summary>
    /// Keyed by GetTreeUniqueID, so a rebuild reuses the same view model objects and their collapse
    /// and width state survives.
    /// </summary>
    private Dictionary<string, DBStandardNavigationViewModel> TreeVMCache = new Dictionary<string, DBStandardNavigationViewModel>();

    public DBStandardNavigationVMController(BaseViewModelController parent)
      : base(new DBStandardNavigationViewModel("DBStandardNavigationViewModel"), "DBStandardNavigationVMController", parent)
    {
      IWindowEvents windowEventsService = ServiceLocator.Instance.GetService<IWindowEvents>();
      if (windowEventsService != null)
      {
        windowEventsService.HelpRequest += RequestHelpHandler;
      }
      return;
    }

    protected override void DoSetTree(IDBTreeNodeRoot tree)
    {
      // Clearing first means a new tree never reuses view models from the previous one.
      TreeVMCache.Clear();
      CurrentLocation_ = tree;
      // Registration goes through CurrentLocation_.Root, so CurrentLocation_ must be set before
      // this call.
      RegisterTreeEvents();
      RootVM_ = BuildVMRecursive(tree, new DBStandardNavigationViewModel[0]);
      RefreshViewModel(CurrentLocation_);
      return;
    }

    protected override void DoTreeChanging()
    {
      UnregisterTreeEvents();
      return;
    }

    protected override void DoLocationChanged(IDBTreeLocation oldLocation, IDBTreeLocation newLocation)
    {
      if (newLocation is IDBTreePage)
      {
        // A page is shown through its leaf node, since the view model tree holds nodes rather than
        // pages.
        CurrentLocation_ = ((IDBTreePage)newLocation).LeafNode;
      }
      else
      {
        if (null == newLocation)
        {
          // A null location is remembered so that TreeNodeEvent_Happened can restore the previous
          // location afterwards.
          LastLocation_ = CurrentLocation_;
        }
        CurrentLocation_ = newLocation;
      }
      RefreshViewModel(CurrentLocation_);
      return;
    }

    protected override void DoDestroy()
    {
      IWindowEvents windowEventsService = ServiceLocator.Instance.GetService<IWindowEvents>();
      if (null != windowEventsService)
      {
        windowEventsService.HelpRequest -= RequestHelpHandler;
      }

      // This must run before CurrentLocation_ is cleared, because unregistering needs its Root.
      UnregisterTreeEvents();
      CurrentLocation_ = null;
      LastLocation_ = null;
      return;
    }

    private DBStandardNavigationViewModel BuildVMRecursive(IDBTreeNode tree, DBStandardNavigationViewModel[] parents)
    {
      // Hidden nodes and their whole subtree get no view model, and callers drop the null result.
      if (!tree.Showable)
      {
        return null;
      }

      DBStandardNavigationViewModel vm;
      string vmUID = GetTreeUniqueID(tree);

      if (TreeVMCache.ContainsKey(vmUID))
      {
        // In this case we want to reset all properties so that the view doesn't get incorrectly
        // updated, except for all the growable grid properties
        vm = TreeVMCache[vmUID];
        // Depth, ZIndex and breadcrumbs change with the node's position, so a cached view model is
        // updated rather than replaced; IsCollapsed is left alone.
        vm.Depth = parents.Length;
        // With parents of length 2 this gives int.MaxValue - 2, so shallower nodes always sit
        // above deeper ones.
        vm.ZIndex = int.MaxValue - parents.Length;
        vm.Location = tree;
        vm.Description = tree.Description;
        vm.IsRootNode = (tree is IDBTreeNodeRoot);
        vm.IsHeaderSectionVisible = parents.Length > 0;
        vm.Title = tree.Title;
        vm.PersistentName = tree.PersistentID;
        vm.ViewModelController = this;
      }
      else
      {
        vm = new DBStandardNavigationViewModel(tree.Title)
        {
          // ZIndex is important for TreeView context menus, TreeView segments must be displayed under
          //  the overlaying child TreeView if one exists. ZIndex has been set in such a way as to achieve this
          //  described behavior (by height in hierarchy). As such, ZIndex must be increased the further up the
          //  TreeView a TreeViewItem lies in the hierarchy.
          //  NOTE: ZIndex by height results in each sibling of a TreeViewItem having the same ZIndex, this
          //  prevents siblings from overlaying each other when a context menu is active on one of them.
          //  However, the way this is displayed does not make sense for this TreeView (which is not a traditional tree view)
          //  and would result in a context menu from an unrelated tree page being displayed over the current tree page.
          Depth = parents.Length,
          ZIndex = int.MaxValue - parents.Length,
          IsCollapsed = false,
          Location = tree,
          Description = tree.Description,
          IsRootNode = (tree is IDBTreeNodeRoot),
          IsHeaderSectionVisible = parents.Length > 0,
          Title = tree.Title,
          PersistentName = tree.PersistentID,
          ViewModelController = this
        };
        TreeVMCache.Add(vmUID, vm);
      }
      List<DBStandardNavigationViewModel> Path = new List<DBStandardNavigationViewModel>(parents);
      Path.Add(vm);

      // The breadcrumbs run from the root down to and including this node, for example [root,
      // section, page] at depth 2.
      vm.BreadCrumbs = new ObservableCollection<DBStandardNavigationViewModel>(Path);

      IDBTreeNodeParent ParentNode = tree as IDBTreeNodeParent;

      if (null != ParentNode)
      {
        vm.SubNodes = new ObservableCollection<DBStandardNavigationViewModel>();

        foreach (var child in ParentNode.SubNodes)
        {
          // Each child gets its own copy of Path, so siblings never share or change each other's
          // ancestor list.
          var item = BuildVMRecursive(child, Path.ToArray());

          if (null != item)
          {
            vm.SubNodes.Add(item);
          }
        }

        vm.LeafNodes = new ObservableCollection<DBStandardNavigationViewModel>();

        foreach (var LeafChild in ParentNode.LeafNodes)
        {
          var Item = BuildVMRecursive(LeafChild, Path.ToArray());

          if (null != Item)
          {
            vm.LeafNodes.Add(Item);
          }
        }

        return vm;
      }
      else
      {
        IDBTreeNodeLeaf LeafNode = tree as IDBTreeNodeLeaf;

        // A node that is neither parent nor leaf gets no view model here, although it was still
        // added to the cache.
        if (null != LeafNode
            && LeafNode.Showable)
        {
          return vm;
        }
        else
        {
          return null;
        }
      }
    }

    private DBStandardNavigationViewModel FindNode(DBStandardNavigationViewModel curNode, IDBTreeLocation loc)
    {
      if (curNode.Location == loc)
      {
        return curNode;
      }

      if (null != curNode.SubNodes)
      {
        foreach (var child in curNode.SubNodes)
        {
          var res = FindNode(child, loc);

          if (null != res)
          {
            return res;
          }
        }

        // Leaves are only compared and never searched into; this loop expects LeafNodes to exist
        // whenever SubNodes does.
        foreach (var LeafChild in curNode.LeafNodes)
        {
          if (LeafChild.Location == loc)
          {
            return LeafChild;
          }
        }
      }

      return null;
    }

    private void RefreshViewModel(IDBTreeLocation curLocation)
    {
      if (null == RootVM_
          || null == curLocation)
      {
        // These can be null at Unit Test time.
        return;
      }

      DBStandardNavigationViewModel vm = FindNode(RootVM_, curLocation);

      if (null == vm)
      {
        // An unknown or hidden location falls back to showing the root.
        vm = RootVM_;
      }

      ViewModel.Depth = vm.Depth;
      ViewModel.Description = vm.Description;
      ViewModel.PersistentName = vm.PersistentName;
      ViewModel.IsRootNode = vm.IsRootNode;
      ViewModel.IsHeaderSectionVisible = vm.IsHeaderSectionVisible;

      // Note: These are observable collections, the collection itself is not replaced,
      // all items are copied into the ViewModel.SubNodes instead,
      // since it has the same level of observability as the source.

      ViewModel.SubNodes.Clear();

      foreach (var child in vm.SubNodes)
      {
        ViewModel.SubNodes.Add(child);
      }

      ViewModel.LeafNodes.Clear();

      foreach (var LeafChild in vm.LeafNodes)
      {
        ViewModel.LeafNodes.Add(LeafChild);
      }

      // Unlike SubNodes, the breadcrumb collection is shared by reference with the cached view
      // model.
      ViewModel.BreadCrumbs = vm.BreadCrumbs;
      ViewModel.Title = vm.Title;

      return;
    }

    public void UpdateBreadcrumbsLayout(double panelWidth)
    {
      // We need a pretty valid width for this process
      if (0 < panelWidth)
      {
        // A non-positive width keeps the last good width, so a later call with 0 reuses the
        // earlier measurement.
        ViewModel.TotalPanelWidth = panelWidth;
      }

      if (0 < ViewModel.TotalPanelWidth)
      {
        double visualWidth = 0;

        foreach (DBStandardNavigationViewModel vm in ViewModel.BreadCrumbs)
        {
          visualWidth += vm.UIWidth;
        }

        // Necessary to cover an extra gap between the bottom of the bread crumb bar (DWGUI-5676)
        visualWidth += 12;

        if (visualWidth > ViewModel.TotalPanelWidth)
        {
          // If our items don't fit, start rolling through from root down to the desired node
          double widthOver = visualWidth - ViewModel.TotalPanelWidth;

          // The root is never collapsed; crumbs collapse from the top down until the overflow is
          // covered.
          foreach (var item in from vm in ViewModel.BreadCrumbs orderby vm.Depth select vm)
          {
            if (!item.IsRootNode)
            {
              if (0 >= widthOver)
              {
                // Attempt to restore nodes in order from the root down once they have been collapsed, stop once width is available
                item.IsCollapsed = false;
              }
              else
              {
                if (item.IsCollapsed == false)
                {
                  // This subtracts the width measured before collapsing, on the assumption that
                  // the collapsed width is much smaller.
                  widthOver -= item.UIWidth;
                  item.IsCollapsed = true;
                }
              }
            }
          }
        }
        else
        {
          // If there is too much space, expand nodes from the desired node down to the root
          double offset = ViewModel.TotalPanelWidth - visualWidth;

          // Restoring runs deepest first, so crumbs nearest the current node reappear first.
          foreach (var item in from vm in ViewModel.BreadCrumbs orderby vm.Depth descending select vm)
          {
            if (0 > offset)
            {
              // No need to continue, and will catch the root node == null state
              break;
            }

            if (item.IsCollapsed)
            {
              // Same as WidthOver
              offset -= item.LastUIWidth - item.UIWidth;
              if (0 <= offset)
              {
                item.IsCollapsed = false;
              }
            }
          }
        }
      }
      return;
    }

    private void RequestHelpHandler(object sender, EventArgs e)
    {
      if (null != CurrentLocation_
          && UserType.Standard == CurrentLocation_.Root.UserType // Only show parent help topics for standard users
          && CurrentLocation_ is IDBTreeNodeParent)
      {
        PckgWorker.ShowHelp(string.Empty, DBUI.Runtime.Language.Code, true, ((IWPFWindow)DBUI.IDBForm).FormHandle);
      }
      return;
    }

    /// <summary>
    /// This function builds a unique ID from the persistent IDs of the tree hierarchy,
    /// from the node up to the root.
    /// this technique is very dependent on the tree definition (DBC_ProductTree.xml)
    /// with the tag that forces uniqueness (PersistentName) set correctly.
    /// </summary>
    /// <param name="treeNode"></param>
    /// <returns></returns>
    private string GetTreeUniqueID(IDBTreeNode treeNode)
    {
      string vmUID = string.Empty;

      if (null != treeNode)
      {
        vmUID = treeNode.PersistentID;
        var TreeChild = treeNode as IDBTreeNodeChild;

        if (null != TreeChild)
        {
          // For example, a leaf "b" under "a" under root "r" gives "b a r"; the chain ends at the
          // first node that is not a child.
          vmUID += " " + GetTreeUniqueID(TreeChild.Parent);
        }
      }

      return vmUID;
    }

    private void TreeNodeEvent_Happened(object sender, TreeNodeEventArgs args)
    {
      if (null == CurrentLocation_
          && null != LastLocation_)
      {
        // This is entirely to do with the CancelButton when used in conjunction with quick navigation because of the way the events are thrown.
        CurrentLocation_ = LastLocation_;
        LastLocation_ = null;
      }

      if (null != args
          && null != CurrentLocation_
          && CurrentLocation_.Root == sender)
      {
        bool Reload = false;
        bool BuildToRefresh = false;

        if (CurrentLocation_ is IDBTreeNode)
        {
          IDBTreeNode CurNode = CurrentLocation_ as IDBTreeNode;

          if (CurNode.Showable)
          {
            // Inject all event arguments and determine if something affects the current node or one of its children.
            foreach (var evt in args.ChangedNodesData)
            {
              // Once a full rebuild is pending, the rest of the events do not need to be examined.
              if (BuildToRefresh)
              {
                break;
              }

              switch (evt.ChangeType)
              {
                case TreeChangeType.AddSubNode:
                case TreeChangeType.AddToBreadCrumb:
                case TreeChangeType.PrepareForSwitch:
                case TreeChangeType.RefreshData:
                case TreeChangeType.RemoveSubNode:
                  // Structural changes need a rebuild no matter which node they affect.
                  BuildToRefresh = true;
                  continue;

                case TreeChangeType.SetVisited:
                  // Only SetVisited goes on to the dependency check below; every other type is
                  // skipped.
                  break;

                default:
                  continue;
              }

              // This breaks only when the event affects just the current node, which leads to a
              // cheap refresh without a rebuild.
              switch (CurNode.Depends(evt))
              {
                case TreeImpact.Broad:
                  BuildToRefresh = true;
                  continue;

                case TreeImpact.Localized:
                  break;

                default:
                  continue;
              }

              // No BuildToRefresh means we didn't add or remove anything, so simply refresh the current node.
              RefreshViewModel(CurrentLocation_);
            }
          }
          else
          {
            // Stay safe and punt to root when the current node was set to unvisitable.
            Reload = true;
          }

          if (Reload)
          {
            // Handlers are unregistered before moving to the root and registered again after, so
            // the handler stays attached exactly once.
            UnregisterTreeEvents();
            CurrentLocation_ = CurrentLocation_.Root;
            RegisterTreeEvents();
            // This rebuild refreshes cached view models in place rather than clearing the cache,
            // so collapse state is kept.
            RootVM_ = BuildVMRecursive(CurrentLocation_.Root, new DBStandardNavigationViewModel[0]);
            RefreshViewModel(CurrentLocation_);
          }
          else if (BuildToRefresh)
          {
            // Otherwise if nodes were added or removed we should rebuild the cached bread crumbs.
            RootVM_ = BuildVMRecursive(CurNode.Root, new DBStandardNavigationViewModel[0]);
            RefreshViewModel(CurrentLocation_);
          }
        }
      }
      return;
    }

    private void RegisterTreeEvents()
    {
      if (null != CurrentLocation_)
      {
        CurrentLocation_.Root.TreeNodeEvent += TreeNodeEvent_Happened;
      }
    }

    private void UnregisterTreeEvents()
    {
      if (null != CurrentLocation_)
      {
        CurrentLocation_.Root.TreeNodeEvent -= TreeNodeEvent_Happened;
      }
    }
  }
}
