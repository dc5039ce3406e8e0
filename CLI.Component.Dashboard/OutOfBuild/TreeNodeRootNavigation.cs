/*
 * Builds a drop-down menu from a tree of root, sub and leaf nodes and shows the leaves of a chosen
 * menu item as tabs, switching the visible leaf control when the tab changes. BuildNodes walks
 * each root recursively through AddNodes, AddSub and AddLeaf, and each item's leaves are kept in a
 * List stored in that menu item's Tag. A menu click or ShowCurrentLeaf goes through ShowPage,
 * which builds one tab page per leaf; SetNewLeaf then hides the old leaf's control, shows the new
 * one and pushes the leaf, aspect and banner into the form. ShowPage adds pages and event handlers
 * without clearing them, so HideCurrentNode is what clears the pages and detaches those handlers
 * before another item's tabs are built.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using GlobalPrimitives;
using ResourceManagement;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// Represents the navigation for the root nodes and the corresponding leaves
    /// </summary>
    public sealed class TreeNodeRootNavigation
    {
        /// <summary>
        /// Smallest title length PreventLeavesFromOverflow keeps cutting titles towards; once the
        /// next cut would go below it, the tab control is switched to a single row instead.
        /// </summary>
        static private readonly int MIN_TABPAGE_TEXT_LENGTH = 8;
        /// <summary>
        /// Form that receives the chosen leaf, aspect and banner, and supplies the default node and
        /// banner images.
        /// </summary>
        private readonly DBFormI DBFormI_ = null;
        /// <summary>
        /// Drop-down button whose DropDownItems hold the whole menu tree; its Name is passed to
        /// PrepareNewNode when a page set is shown.
        /// </summary>
        private readonly ToolStripDropDownButton CasteButton_ = null;
        /// <summary>
        /// Tab control that gets one page per leaf of the chosen menu item.
        /// </summary>
        private readonly TabControl tcLeaves_ = null;
        /// <summary>
        /// Leaf whose control is currently shown; SetNewLeaf and HideCurrentNode hide its control
        /// before it is replaced or cleared.
        /// </summary>
        private IDBTreeNodeLeaf currentLeaf_ = null;
        /// <summary>
        /// Leaf whose tab ShowPage selects while building the pages; set by ShowCurrentLeaf and by
        /// SetNewLeaf.
        /// </summary>
        private IDBTreeNodeLeaf selectedLeaf_ = null;
        /// <summary>
        /// The three logo fields are read only by AddLogo.
        /// </summary>
        private string logoURL_ = null;
        private Image logoImage_ = null;
        private string logoToolTip_ = null;
        /// <summary>
        /// Opacity given to drop-down lists as they are built.
        /// </summary>
        private double Opacity_ = 1.0;
        private bool Enabled_ = true;

        /// <summary>
        /// Read only in BuildNodes and AddSub, so a new value reaches the drop-downs on the next
        /// build, not the ones already built.
        /// </summary>
        internal double Opacity
        {
            get
            {
                return Opacity_;
            }

            set
            {
                Opacity_ = value;
            }
        }
        /// <summary>
        /// Setting this also enables or disables the drop-down button and the tab control together.
        /// </summary>
        internal bool Enabled
        {
            get
            {
                return Enabled_;
            }
            set
            {
                Enabled_ = value;
                if (CasteButton_ != null)
                    CasteButton_.Enabled = Enabled_;
                if (tcLeaves_ != null)
                    tcLeaves_.Enabled = Enabled_;
            }
        }
        internal string LogoURL
        {
            get
            {
                return logoURL_;
            }

            set
            {
                logoURL_ = value;
            }
        }
        internal Image LogoImage
        {
            get
            {
                return logoImage_;
            }

            set
            {
                logoImage_ = value;
            }
        }
        internal string LogoToolTip
        {
            get
            {
                return logoToolTip_;
            }

            set
            {
                logoToolTip_ = value;
            }
        }

        /// <summary>
        /// Each argument goes through the null-argument reporting helper before being stored.
        /// </summary>
        internal TreeNodeRootNavigation(DBFormI inDBFormI, ToolStripDropDownButton onCasteButton, TabControl inTcLeaves)
        {
            if (inDBFormI == null)
                LogMessages.ReportNullArgumentAndThrowException("inDBFormI");
            if (onCasteButton == null)
                LogMessages.ReportNullArgumentAndThrowException("onCasteButton");
            if (inTcLeaves == null)
                LogMessages.ReportNullArgumentAndThrowException("inTcLeaves");
            DBFormI_ = inDBFormI;
            CasteButton_ = onCasteButton;
            tcLeaves_ = inTcLeaves;
        }
        /// <summary>
        /// Clears the existing items first, so calling this again rebuilds the menu instead of
        /// adding duplicates; null entries in roots are skipped.
        /// </summary>
        internal void BuildNodes(IDBTreeNodeRoot[] roots)
        {
            CasteButton_.DropDownItems.Clear();
            if (CasteButton_.DropDown != null)
                CasteButton_.DropDown.Opacity = Opacity_;
            foreach (IDBTreeNodeRoot root in roots) if (root != null)
                    AddNodes(root, CasteButton_);
        }

        /// <summary>
        /// Rebuilds the menu, finds the menu item whose leaf list holds selectedLeaf and shows its
        /// pages with that leaf's tab selected. A null selectedLeaf leaves everything unchanged,
        /// and any exception is logged rather than passed on.
        /// </summary>
        internal void ShowCurrentLeaf(IDBTreeNodeRoot[] roots, IDBTreeNodeLeaf selectedLeaf)
        {
            try
            {
                if (selectedLeaf == null)
                    return;
                BuildNodes(roots);
                // Stays -1 unless FindLeafContainer finds the leaf.
                int tabIndex = -1;
                ToolStripDropDownItem leafContainer = FindLeafContainer(selectedLeaf, CasteButton_, ref tabIndex);
                // Set before ShowPage so that ShowPage marks this leaf's tab as the selected one
                // while adding pages.
                selectedLeaf_ = selectedLeaf;
                // When the leaf is not in the menu, ShowPage is still called, with null as its
                // sender.
                if (leafContainer == null)
                    LogMessages.LogError("We don't have this leaf: " + selectedLeaf.TreeText);
                ShowPage(leafContainer, selectedLeaf);
                // tabIndex is the leaf's position in the item's leaf list, the same order ShowPage
                // adds the pages in.
                tcLeaves_.SelectedIndex = tabIndex;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        /// <summary>
        /// Detaches the handlers ShowPage attached before clearing the pages, so clearing does not
        /// run SetNewLeaf; removing a handler that was never attached does nothing.
        /// </summary>
        internal void HideCurrentNode(IDBTreeNodeLeaf newLeafNode, bool switchCaste)
        {
            tcLeaves_.SelectedIndexChanged -= new EventHandler(tcLeaves_SelectedIndexChanged);
            tcLeaves_.KeyUp -= new KeyEventHandler(tcLeaves__KeyUp);
            // Only when switchCaste is true is the shown control hidden and currentLeaf_ cleared;
            // otherwise the control stays shown and the next SetNewLeaf hides it.
            if (switchCaste && currentLeaf_ != null)
            {
                Type typeOfOldControl = currentLeaf_ != null ? currentLeaf_.Root.IDBAspect.GetType() : null;
                Type typeOfNewControl = newLeafNode != null ? newLeafNode.Root.IDBAspect.GetType() : null;
                // Same aspect type on both sides calls the two-argument Hide with the new leaf.
                // DestroyNodes passes null, so the new type is null, the types differ and the
                // one-argument Hide is used.
                if (typeOfOldControl == typeOfNewControl)
                    currentLeaf_.IDBControl.Hide(currentLeaf_, newLeafNode); 
                else
                    currentLeaf_.IDBControl.Hide(currentLeaf_);
                currentLeaf_ = null;
            }
            tcLeaves_.TabPages.Clear();
        }
        /// <summary>
        /// Hides the shown leaf, clears the tabs and then removes every menu item.
        /// </summary>
        internal void DestroyNodes()
        {
            HideCurrentNode(null, true);
            CasteButton_.DropDownItems.Clear();
        }

        /// <summary>
        /// Depth-first search of the menu: each item's Tag leaf list is checked by reference, then
        /// its child items are searched. Returns the first item holding the leaf and sets leafIndex
        /// to its position there; exceptions are logged and give null.
        /// </summary>
        private ToolStripDropDownItem FindLeafContainer(IDBTreeNodeLeaf leafNode, ToolStripDropDownItem dropDownContainer, ref int leafIndex)
        {
            try
            {
                if (leafNode == null)
                    LogMessages.ReportNullArgumentAndThrowException("leafNode");
                if (dropDownContainer == null)
                    LogMessages.ReportNullArgumentAndThrowException("dropDownContainer");
                // Reset on every call, so a recursive search that finds nothing leaves leafIndex
                // at -1.
                leafIndex = -1;
                foreach (ToolStripItem item in dropDownContainer.DropDownItems)
                {
                    ToolStripDropDownItem menuItem = item as ToolStripDropDownItem;
                    if (menuItem != null)
                    {
                        List<IDBTreeNodeLeaf> leaves = null;
                        if (menuItem.Tag != null)
                            leaves = menuItem.Tag as List<IDBTreeNodeLeaf>;
                        if (leaves != null)
                            for (int ix = 0; ix < leaves.Count; ix++) if (leaves[ix] == leafNode)
                                {
                                    leafIndex = ix;
                                    return menuItem;
                                }
                        ToolStripDropDownItem resultItem = FindLeafContainer(leafNode, menuItem, ref leafIndex);
                        if (resultItem != null)
                            return resultItem;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return null;
        }
        /// <summary>
        /// Searches the whole menu depth-first for an item whose Name equals the sub node's
        /// TreeText, returning the first match; exceptions are logged and give null.
        /// </summary>
        private ToolStripDropDownItem FindSubByName(IDBTreeNodeSub subNode, ToolStripDropDownItem dropDownContainer)
        {
            try
            {
                if (subNode == null)
                    LogMessages.ReportNullArgumentAndThrowException("subNode");
                if (dropDownContainer == null)
                    LogMessages.ReportNullArgumentAndThrowException("dropDownContainer");
                foreach (ToolStripItem item in dropDownContainer.DropDownItems)
                {
                    ToolStripDropDownItem menuItem = item as ToolStripDropDownItem;
                    if (menuItem != null)
                    {
                        // String.Equals here is ordinal and case-sensitive. Leaf items are named
                        // by Selection, so a leaf item whose Selection equals this text also
                        // matches.
                        if (menuItem.Name.Equals(subNode.TreeText))
                            return menuItem;
                        ToolStripDropDownItem resultItem = FindSubByName(subNode, menuItem);
                        if (resultItem != null)
                            return resultItem;
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return null;
        }
        /// <summary>
        /// Adds menu entries for the showable nodes of parentNode under dropDownContainer; nodes
        /// that are neither leaves nor sub nodes are ignored.
        /// </summary>
        private void AddNodes(IDBTreeNodeParent parentNode, ToolStripDropDownItem dropDownContainer)
        {
            if (parentNode == null)
                LogMessages.ReportNullArgumentAndThrowException("parentNode");
            if (dropDownContainer == null)
                LogMessages.ReportNullArgumentAndThrowException("dropDownContainer");
            foreach (IDBTreeNode node in parentNode.AllNodes) if (node.Showable)
                {
                    IDBTreeNodeLeaf leafNode = node as IDBTreeNodeLeaf;
                    IDBTreeNodeSub subNode = node as IDBTreeNodeSub;
                    if (leafNode != null || subNode != null)
                    {
                        if (leafNode != null)
                            AddLeaf(leafNode, dropDownContainer);
                        else if (subNode != null)
                        {
                            IDBTreeNodeLeaf visibleLeaf = null;
                            bool hasLeaf = false;
                            // Every child of a sub node is cast to a leaf, so a sub node's
                            // children must all be leaves for this loop to run.
                            foreach (IDBTreeNode child in subNode.AllNodes)
                            {
                                visibleLeaf = (IDBTreeNodeLeaf)child;
                                if (visibleLeaf.Showable)
                                {
                                    hasLeaf = true;
                                    break;
                                }
                            }
                            // A sub node with no showable leaf gets no menu item at all.
                            if (hasLeaf)
                            {
                                // The search starts at the top button, so a sub node whose text
                                // matches an item anywhere in the menu reuses that item; for
                                // example two roots each holding a sub node with the same text
                                // both put their leaves into one menu item.
                                ToolStripDropDownItem newSubNodeItem = FindSubByName(subNode, CasteButton_);
                                if (newSubNodeItem == null)
                                    newSubNodeItem = AddSub(subNode, dropDownContainer);
                                AddNodes(subNode, newSubNodeItem);
                            }
                        }
                    }
                }
        }
        /// <summary>
        /// Under the top button a leaf gets its own menu item holding a one-leaf list; under a sub
        /// item the leaf is appended to that item's list, so all leaves of a sub node become tabs
        /// of one menu item.
        /// </summary>
        private void AddLeaf(IDBTreeNodeLeaf leafNode, ToolStripDropDownItem dropDownContainer)
        {
            if (leafNode == null)
                LogMessages.ReportNullArgumentAndThrowException("leafNode");
            if (dropDownContainer == null)
                LogMessages.ReportNullArgumentAndThrowException("dropDownContainer");
            if (dropDownContainer is ToolStripDropDownButton)
            {
                ToolStripMenuItem rootMenuItem = new ToolStripMenuItem();
                // Leaf items are named by Selection, not TreeText.
                rootMenuItem.Name = leafNode.Selection;
                if (HideFromUI.True == leafNode.HiddenFromUI)
                    rootMenuItem.Visible = false;
                // Doubling '&' keeps it shown as a character instead of marking a mnemonic key.
                rootMenuItem.Text = String_RealToMnemonic(leafNode.TreeText);
                rootMenuItem.Image = leafNode.TreeIcon != null ? leafNode.TreeIcon.ToBitmap() : DBFormI_.DefaultNodeImage;
                rootMenuItem.Click += new EventHandler(tbCaste_MenuItemClicked);
                dropDownContainer.DropDownItems.Add(rootMenuItem);
                dropDownContainer = rootMenuItem;
            }

            // The leaf list is created the first time a leaf is added to this item and reused for
            // the later ones.
            List<IDBTreeNodeLeaf> leaves = null;
            if (dropDownContainer.Tag != null)
                leaves = dropDownContainer.Tag as List<IDBTreeNodeLeaf>;
            if (leaves == null)
            {
                leaves = new List<IDBTreeNodeLeaf>();
                dropDownContainer.Tag = leaves;
            }
            leaves.Add(leafNode);
        }
        /// <summary>
        /// Creates a menu item named by the sub node's TreeText under dropDownContainer and returns
        /// it so AddNodes can put the sub node's leaves into it.
        /// </summary>
        private ToolStripDropDownItem AddSub(IDBTreeNodeSub subNode, ToolStripDropDownItem dropDownContainer)
        {
            if (subNode == null)
                LogMessages.ReportNullArgumentAndThrowException("subNode");
            if (dropDownContainer == null)
                LogMessages.ReportNullArgumentAndThrowException("dropDownContainer");
            ToolStripMenuItem subMenuItem = new ToolStripMenuItem();
            subMenuItem.Name = subNode.TreeText;
            subMenuItem.Text = String_RealToMnemonic(subNode.TreeText);
            subMenuItem.Image = subNode.TreeIcon != null ? subNode.TreeIcon.ToBitmap() : DBFormI_.DefaultNodeImage;
            if (HideFromUI.True == subNode.HiddenFromUI)
                subMenuItem.Visible = false;
            subMenuItem.Click += new EventHandler(tbCaste_MenuItemClicked);
            // The container's drop-down gets the opacity when its first child item is added.
            if (dropDownContainer.DropDownItems.Count == 0 && dropDownContainer.DropDown != null)
                dropDownContainer.DropDown.Opacity = Opacity_;
            dropDownContainer.DropDownItems.Add(subMenuItem);
            return subMenuItem;
        }
        /// <summary>
        /// Adds a label to the drop-down when a logo image or link is set. The link is stored in
        /// the label's Tag, and its click goes through tbCaste_MenuItemClicked to ShowPage, which
        /// opens it in the browser.
        /// </summary>
        private void AddLogo()
        {
            try
            {
                if (logoURL_ != null || logoImage_ != null)
                {
                    ToolStripLabel logoLabel = new ToolStripLabel();
                    logoLabel.Name = CasteButton_.Name + "_logo";
                    if (logoImage_ != null)
                    {
                        logoLabel.Image = logoImage_;
                        logoLabel.AutoSize = false;
                        // No scaling and a size equal to the image keep the logo at its own pixel
                        // size.
                        logoLabel.ImageScaling = ToolStripItemImageScaling.None;
                        logoLabel.Size = logoLabel.Image.Size;
                    }
                    if (logoURL_ != null)
                    {
                        logoLabel.IsLink = true;
                        logoLabel.Tag = logoURL_;
                        // Without an image the tooltip text, or else the link, becomes the visible
                        // label text; with an image the same text becomes the tooltip.
                        if (logoLabel.Image == null)
                            logoLabel.Text = logoToolTip_ != null ? logoToolTip_ : logoURL_;
                        else
                            logoLabel.ToolTipText = logoToolTip_ != null ? logoToolTip_ : logoURL_;
                        logoLabel.Click += new EventHandler(tbCaste_MenuItemClicked);
                    }
                    CasteButton_.DropDownItems.Add(logoLabel);
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "tbSettings_MenuItemClicked event failed ");
            }
        }
        /// <summary>
        /// Menu items pass the first leaf of their list; labels and items without a leaf list pass
        /// null, and ShowPage sorts out which case it has.
        /// </summary>
        private void tbCaste_MenuItemClicked(object sender, EventArgs e)
        {
            IDBTreeNodeLeaf selectedLeaf = null;
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            if (menuItem != null)
            {
                if (menuItem.Tag != null)
                {
                    List<IDBTreeNodeLeaf> leaves = menuItem.Tag as List<IDBTreeNodeLeaf>;
                    if (leaves != null && leaves.Count > 0)
                        selectedLeaf = leaves[0];
                }
            }
            ShowPage(sender, selectedLeaf);
        }
        /// <summary>
        /// Handles either a logo label, opening its link, or a menu item, building one tab page per
        /// leaf in its list. It then shows the leaf of the selected tab through
        /// tcLeaves_SelectedIndexChanged; failures are logged.
        /// </summary>
        void ShowPage(object sender, IDBTreeNodeLeaf newLeafNode)
        {
            try
            {
                ToolStripLabel label = sender as ToolStripLabel;
                if (label != null)
                {
                    // The link is whatever AddLogo put in the label's Tag; an empty link opens
                    // nothing.
                    string link = label.Tag.ToString();
                    if (link != null && link != String.Empty)
                    {
                        Utilities.Browse(link);
                        label.LinkVisited = true;
                    }
                    return;
                }
                ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
                if (menuItem == null)
                    LogMessages.ReportErrorAndThrowException("Not from drop down menu item!!");

                List<IDBTreeNodeLeaf> leaves = null;
                if (menuItem.Tag != null)
                    leaves = menuItem.Tag as List<IDBTreeNodeLeaf>;
                // An item without a leaf list returns here, before the form or tabs are changed.
                if (leaves == null)
                    return;
                DBFormI_.PrepareNewNode(CasteButton_.Name, newLeafNode);

                tcLeaves_.Multiline = true;
                // The tab control's Tag holds the item text with the '&' escaping undone;
                // SetNewLeaf passes it to SetBanner as the title.
                tcLeaves_.Tag = String_MnemonicToReal(menuItem.Text);
                int longestTitle = 0;
                foreach (IDBTreeNodeLeaf leaf in leaves)
                    if (leaf != null)
                    {
                        string leafTitle = leaf.BannerText;
                        if (leafTitle.Length > longestTitle)
                            longestTitle = leafTitle.Length;
                        // Each page's Tag holds its leaf, which tcLeaves_SelectedIndexChanged
                        // reads back to know which leaf to show.
                        TabPage newPage = new TabPage(leafTitle);
                        newPage.ToolTipText = leaf.TreeText;
                        newPage.Name = leaf.InstanceName;
                        newPage.Tag = leaf;
                        newPage.BorderStyle = BorderStyle.Fixed3D;
                        newPage.BackColor = Color.Azure;
                        newPage.ForeColor = Color.BlueViolet;
                        tcLeaves_.TabPages.Add(newPage);
                        if (selectedLeaf_ != null && selectedLeaf_.Equals(leaf))
                            tcLeaves_.SelectedTab = newPage;
                    }
                // Starts two characters below the longest title. With a longest title of 20,
                // titles are cut to 18, 16, 14, 12, 10 and 8 while there is more than one row,
                // then the tab control goes single-row.
                PreventLeavesFromOverflow(longestTitle - 2);
                // A single page hides the tab control, and the selection and key handlers are
                // attached only when there is more than one page to move between.
                tcLeaves_.Visible = tcLeaves_.TabPages.Count > 1;
                if (tcLeaves_.TabPages.Count > 1)
                {
                    tcLeaves_.SelectedIndexChanged += new EventHandler(tcLeaves_SelectedIndexChanged);
                    tcLeaves_.KeyUp += new KeyEventHandler(tcLeaves__KeyUp);
                }
                // Called directly so the leaf of the selected tab is shown even when the selection
                // did not change.
                tcLeaves_SelectedIndexChanged(null, null);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "tbSettings_MenuItemClicked event failed ");
            }
        }
        /// <summary>
        /// Left and Right move the selection one tab, clamped at the first and last tab; any other
        /// key sets the same index again.
        /// </summary>
        private void tcLeaves__KeyUp(object sender, KeyEventArgs e)
        {
            int ctrlPageIx = tcLeaves_.SelectedIndex;
            if (e.KeyCode == Keys.Left)
            {
                ctrlPageIx -= 1;
                if (ctrlPageIx < 0)
                    ctrlPageIx = 0;
            }
            else if (e.KeyCode == Keys.Right)
            {
                ctrlPageIx += 1;
                if (ctrlPageIx >= tcLeaves_.TabCount)
                    ctrlPageIx = tcLeaves_.TabCount - 1;
            }
            tcLeaves_.SelectedIndex = ctrlPageIx;
        }
        /// <summary>
        /// Repeatedly cuts page titles to maxTitleLength and lowers it by 2 while the tabs take
        /// more than one row. When the limit drops below MIN_TABPAGE_TEXT_LENGTH the tab control
        /// becomes single-row, which ends the loop.
        /// </summary>
        private void PreventLeavesFromOverflow(int maxTitleLength)
        {
            while (tcLeaves_.RowCount > 1)
            {
                foreach (TabPage page in tcLeaves_.TabPages)
                {
                    if (page.Text.Length > maxTitleLength)
                        page.Text = page.Text.Substring(0, maxTitleLength);
                }
                maxTitleLength -= 2;
                if (maxTitleLength < MIN_TABPAGE_TEXT_LENGTH)
                {
                    tcLeaves_.Multiline = false;
                    break;
                }
            }
        }
        /// <summary>
        /// The selected page must carry a leaf in its Tag; otherwise an error is reported and
        /// logged instead of switching leaves.
        /// </summary>
        private void tcLeaves_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                TabPage selectedPage = tcLeaves_.SelectedTab;
                if (selectedPage == null || selectedPage.Tag == null || !(selectedPage.Tag is IDBTreeNodeLeaf))
                    LogMessages.ReportErrorAndThrowException("Not from a known tab page!!");
                SetNewLeaf(selectedPage.Tag as IDBTreeNodeLeaf);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "tbSettings_MenuItemClicked event failed ");
            }
        }
        /// <summary>
        /// Hides the current leaf's control and shows newLeaf's, then makes newLeaf current and
        /// updates the form's leaf, aspect, banner and button states.
        /// </summary>
        private void SetNewLeaf(IDBTreeNodeLeaf newLeaf)
        {
            try
            {
                if (newLeaf == null)
                    LogMessages.ReportNullArgumentAndThrowException("newLeaf");

                selectedLeaf_ = newLeaf;
                Type typeOfOldControl = currentLeaf_ != null ? currentLeaf_.Root.IDBAspect.GetType() : null;
                Type typeOfNewControl = selectedLeaf_ != null ? selectedLeaf_.Root.IDBAspect.GetType() : null;
                // When both leaves belong to aspects of the same type, the two-argument Hide and
                // Show tell each control about the other leaf. On the first switch currentLeaf_ is
                // null, its type is null, and the one-argument Show is used.
                if (typeOfOldControl == typeOfNewControl)
                {
                    // Hide and Show each have their own try, so a failing Hide still lets the new
                    // leaf be shown.
                    try
                    {
                        if (currentLeaf_ != null)
                            currentLeaf_.IDBControl.Hide(currentLeaf_, selectedLeaf_);
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex, "Hide 2: " + currentLeaf_.PersistentID);
                    }
                    try
                    {
                        selectedLeaf_.IDBControl.Show(selectedLeaf_, currentLeaf_);
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex, "Show 2: " + selectedLeaf_.PersistentID);
                    }
                }
                else
                {
                    try
                    {
                        if (currentLeaf_ != null)
                            currentLeaf_.IDBControl.Hide(currentLeaf_);
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex, "Hide 1: " + currentLeaf_.PersistentID);
                    }
                    try
                    {
                        selectedLeaf_.IDBControl.Show(selectedLeaf_);
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex, "Show 1: " + selectedLeaf_.PersistentID);
                    }
                }
                // The form is updated only after the controls are switched, so the current leaf
                // matches what is on screen.
                currentLeaf_ = selectedLeaf_;
                // Records this leaf as the last one visited under its parent.
                currentLeaf_.Parent.LastVisitedChild = currentLeaf_;
                DBFormI_.LeafItem = currentLeaf_;
                DBFormI_.PrivLeafName = currentLeaf_.InstanceName;
                // The aspect is looked up again by persistent ID in the form's aspect list; if
                // none matches, the stored aspect name is left as it was.
                DBFormI_.AspectItem = FindAspect(currentLeaf_.Root.IDBAspect.PersistentID);
                if (DBFormI_.AspectItem != null)
                    DBFormI_.PrivAspectName = DBFormI_.AspectItem.PersistentID;
                DBFormI_.SetHomeButtonState(currentLeaf_);
                DBFormI_.SetBanner(newLeaf.BannerBitmap != null ? newLeaf.BannerBitmap : DBFormI_.DefaultBannerImage, newLeaf.BannerIcon, tcLeaves_.Tag as string);
                DBFormI_.SetDefaultButtonState(currentLeaf_);
                DBFormI_.SetAdapterListState(currentLeaf_);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }
        /// <summary>
        /// Returns the first aspect in the form's list whose persistent ID matches,
        /// case-sensitively and culture-invariantly; a null name, no match or an exception gives
        /// null.
        /// </summary>
        IDBTreeNodeRoot FindAspect(string aspectName)
        {
            try
            {
                if (aspectName != null)
                {
                    List<IDBTreeNodeRoot> aspects = DBFormI_.AspectItems;
                    foreach (IDBTreeNodeRoot aspect in aspects)
                        if (aspect != null)
                            if (String.Compare(aspectName, aspect.IDBAspect.PersistentID, false, CultureInfo.InvariantCulture) == 0)
                                return aspect;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
            return null;
        }
        /// <summary>
        /// Doubles every '&amp;', so "A &amp; B" becomes "A &amp;&amp; B" and is shown as a literal
        /// ampersand in menu text.
        /// </summary>
        static string String_RealToMnemonic(string RealString)
        {
            return RealString.Replace("&", "&&");
        }
        /// <summary>
        /// Undoes String_RealToMnemonic: "A &amp;&amp; B" becomes "A &amp; B" again.
        /// </summary>
        static string String_MnemonicToReal(string MnemonicString)
        {
            return MnemonicString.Replace("&&", "&");
        }
}
}
