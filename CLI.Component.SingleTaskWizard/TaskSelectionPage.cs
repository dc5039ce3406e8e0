/*
 * Shows the wizard's first page, where the user picks a task from an easy-task list, from quick
 * tasks grouped under aspects, or from an information centre tab, and then hands control to the
 * chosen task's first step. BuildAspectTree turns the main form's caste, adapter and aspect tree
 * into AspectListOnPhyAdapter_, one slot per aspect position, and keeps aspects at the same
 * position on other adapters as cousins. BuildEasyTaskTree and BuildQuickTaskTree read that list
 * to fill the task trees, adding an adapter suffix to titles when cousins have tasks. Selecting a
 * node maps its text back to a task, discontinues the main form's previous task, prepares the new
 * one and stores it in CurTask_ and MainForm_.CurTask. Go or a double-click then runs GoTask,
 * which hides this page and shows the task's first step. Rebuilds on show, on an adapter change
 * from the bitmap button's menu and from SetForceShowView call MainForm_.FindAspect,
 * BuildAspectTree and BuildEasyTaskTree in that order.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    /// <summary>
    /// This is the first wizard page. The user can select aspects or task here.
    /// </summary>
    internal sealed class TaskSelectionPage : UserControl, IStep, INamed
    {
        /// <summary>
        /// Index of info centre aspect
        /// </summary>
        private int InfoCenterAspectIdx_ = -1;

        /// <summary>
        /// Instance names of the aspects shown in the aspect tree.
        /// </summary>
        private readonly List<string> TVAspectNames = new List<string>();

        /// <summary>
        /// Virtical gap between the widgets.
        /// </summary>
        private static readonly int VERTICAL_GAP = 8;

        /// <summary>
        /// Index of arrow image in image list.
        /// </summary>
        private static readonly int ARROW_IMAGE_INDEX_IN_IMAGELIST = 1;

        /// <summary>Original height of easy task tree.</summary>
        private int OriHeightForEasyTree_;

        /// <summary>Current physical adapter index.</summary>
        private int CurPhyAdapterIdx_;

        /// <summary>Flag indicates of multi adapter exists.</summary>
        private bool MultiAdapter_;

        /// <summary>Flag indicates of information center is showing.</summary>
        private bool IsInfoCenterShowing_;

        /// <summary>Flag indicates of current Task Selection Page is loaded.</summary>
        private bool PageLoaded_;

        /// <summary>Store the Quick Tasks/Easy Tasks that show on the tree view at the time</summary>
        private AspectItem[] AspectListOnPhyAdapter_;

        /// <summary>Main wizard form.</summary>
        private WizardForm MainForm_;

        /// <summary>Persistent ID.</summary>
        private string PersistentID_ = string.Empty;

        /// <summary>Menu item array.</summary>
        private MenuItem[] MenuItems_;

        /// <summary>Selected aspect</summary>
        private AspectItem SelectedAspect_;

        /// <summary>Current task.</summary>
        private ITask CurTask_;

        /// <summary>Current selected Aspect.</summary>
        private TreeNode CurSelAspectNode_;

        /// <summary>Adapter Selection Button.</summary>
        private System.Windows.Forms.Button BmpBtn_;

        /// <summary>
        /// Controls created and laid out by InitializeComponent. The three tree views are cleared
        /// and refilled at run time, and SetFocus removes a tab page by its Name key when the
        /// content behind it is empty.
        /// </summary>
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.PictureBox pbForAction;
        private System.Windows.Forms.Label lblAnswer;
        private System.Windows.Forms.Label lblQuestion;
        private System.Windows.Forms.ImageList iLAspect;
        private System.Windows.Forms.ImageList iLTask;
        private System.Windows.Forms.Label lblChooseWizard;
        private System.Windows.Forms.Label lblChooseSettings;
        private System.Windows.Forms.Button btnForEasyTaskGo;
        private System.Windows.Forms.Button btnForQuickTaskGo;
        private System.Windows.Forms.PictureBox pbForTask;
        private System.Windows.Forms.Label lblDescriptionForEasyTask;
        private System.Windows.Forms.Label lblDescritionForQuickTask;
        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.TreeView tvEasyTask;
        private System.Windows.Forms.TreeView tvAspect;
        private System.Windows.Forms.TreeView tvQuickTask;
        private System.Windows.Forms.PictureBox pbAnimatedTip;
        private System.Windows.Forms.TabPage tabPageEasySetup;
        private System.Windows.Forms.TabPage tabPageQSettings;
        /// <summary>
        /// These three controls are internal, so other code in the assembly can reach the info
        /// centre tab, the tab control and the plug-in panel; the rest are private.
        /// </summary>
        internal System.Windows.Forms.TabPage tabPageInfoCenter;
        private System.Windows.Forms.Label lblQuickSettings;
        internal System.Windows.Forms.TabControl tabControl;
        internal System.Windows.Forms.Panel plugInPanel;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label lblChooseWizard2;
        /// <summary>
        /// Container that owns the two image lists; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components; 

        /// <summary>
        /// Show/Hide information centre.
        /// </summary>
        /// <param name="show">True to show the information centre, false to hide it.</param>
        private void ShowInfoCenter(bool show)
        {
            // Acts only once BuildAspectTree has produced a non-empty aspect list; before that the
            // call changes nothing.
            if ((AspectListOnPhyAdapter_ != null) && (AspectListOnPhyAdapter_.Length > 0))
            {
                // InfoCenterAspectIdx_ stays -1 until BuildAspectTree meets an aspect whose
                // instance name is "InfoCentre". The info centre's task is the first quick task of
                // the aspect in that slot; if it has none, CurTask_ keeps the task chosen last on
                // another tab.
                if ((InfoCenterAspectIdx_ != -1) && (AspectListOnPhyAdapter_[InfoCenterAspectIdx_] != null))
                {
                    if (!AspectListOnPhyAdapter_[InfoCenterAspectIdx_].Aspect.QuickTasks.Length.Equals(0))
                    {
                        CurTask_ = AspectListOnPhyAdapter_[InfoCenterAspectIdx_].Aspect.QuickTasks[0];
                    }
                }

                // With no info centre task and no earlier selection, CurTask_ is null and nothing
                // happens.
                if (CurTask_ != null)
                {
                    // Showing first discontinues the task the main form holds, then prepares the
                    // info centre task, so only one task is active at a time.
                    if (show)
                    {
                        if (MainForm_.CurTask != null)
                        {
                            MainForm_.CurTask.DiscontinueTask();
                        }

                        if (CurTask_ != null)
                        {
                            CurTask_.PrepareTask();
                        }
                        // The first step is prepared before it is shown, the same order GoTask
                        // uses.
                        if (CurTask_.FirstStep != null)
                        {
                            CurTask_.FirstStep.PrepareStep();
                            CurTask_.FirstStep.ShowStep(CurTask_);
                        }
                    }
                    else
                    {
                        // Hiding passes true for movingForward, as GoTask does when it leaves this
                        // page.
                        CurTask_.FirstStep.HideStep(CurTask_, true);
                    }

                    // The main form records CurTask_ whether the info centre was shown or hidden.
                    MainForm_.CurTask = CurTask_;
                }
            }
        }

        /// <summary>
        /// The task workflow.
        /// </summary>
        private void GoTask()
        {
            // Any exception from the step changes is caught below, so a failing step leaves the
            // page rather than the form in an error state.
            try
            {
                // PerformingTask is set before any step changes. This method resets it only on
                // failure; ShowStep clears it when the page shows again.
                MainForm_.PerformingTask = true;
                // Steps change only when a task has been chosen; otherwise only PerformingTask is
                // set.
                if (CurTask_ != null && MainForm_ != null)
                {
                    // The current step, normally this page, is recorded as the previous step and
                    // hidden, moving forward.
                    MainForm_.PrevStep = MainForm_.CurStep;
                    MainForm_.PrevStep.HideStep(CurTask_, true);

                    // The task's first step becomes the current step and is prepared, then shown
                    // with the task.
                    MainForm_.CurStep = CurTask_.FirstStep;
                    MainForm_.CurStep.PrepareStep();

                    if (MainForm_.CurStep != null)
                    {
                        MainForm_.CurStep.ShowStep(CurTask_);
                    }

                    // After the step change the main form's top area and buttons are refreshed for
                    // the new current step.
                    MainForm_.SetupTopArea();
                    MainForm_.UpdateButtonStatus(MainForm_.CurStep);
                }
            }
            catch (Exception ex)
            {
                // On failure PerformingTask is cleared and the exception is logged; step fields
                // already changed above stay changed.
                MainForm_.PerformingTask = false;
                LogMessages.Exception(ex);
            }
        }

        /// <summary>Get adapter menu.</summary>
        /// <returns>Adapter menu.</returns>
        private MenuItem[] GetAdapterListMenu()
        {
            // Create menu item array.
            for (int i = 0; i < MainForm_.PhyAdapterNum; i++)
            {
                // For each physical adapter index i, the first adapter item of the main form's
                // caste whose physical index is i gives the menu text. With SAdapter.Index 0, 1, 2
                // and PhyAdapterIdx [0, 0, 1], slot 0 takes adapter 0's name and slot 1 takes
                // adapter 2's name. MenuItems_ must have at least PhyAdapterNum slots.
                foreach (WizardForm.AdapterItem adapter in MainForm_.WZCasteItem.AdapterItems)
                {
                    if (i == MainForm_.PhyAdapterIdx[((HAdapter)adapter.IWZAdapter).SAdapter.Index])
                    {
                        MenuItems_[i] = new MenuItem(((HAdapter)adapter.IWZAdapter).SAdapter.InstanceName);
                        // Each call makes new MenuItem objects with their own click handler; a
                        // slot whose index matches no adapter keeps its item from an earlier call,
                        // or null.
                        MenuItems_[i].Click += new EventHandler(ButtonMenuSelection_Click);
                        // Only the item for the current physical adapter is checked; the break
                        // leaves the adapter loop once slot i is filled.
                        if (CurPhyAdapterIdx_ == i)
                        {
                            MenuItems_[i].Checked = true;
                            break;
                        }
                        MenuItems_[i].Checked = false;
                        break;
                    }
                }
            }
            // Returns the shared array, which may hold null slots; bmpBtn_Click skips them.
            return MenuItems_;
        }

        /// <summary>Event handler of handling adapter selection.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void ButtonMenuSelection_Click(object sender, EventArgs e)
        {
            // Adapter changes are ignored until the page has a main form.
            if (MainForm_ != null)
            {
                // Get adapter via menu item index.
                CurPhyAdapterIdx_ = (sender as MenuItem).Index;

                // Update main form.
                MainForm_.HandleAdapterSelChanged(CurPhyAdapterIdx_);

                // When the info centre tab is showing, its step is hidden before the rebuild and
                // shown again after, so it follows the new adapter.
                if (IsInfoCenterShowing_)
                {
                    ShowInfoCenter(false);
                }

                // Build adapter, aspect and task tree.
                MainForm_.FindAspect();
                // FindAspect refreshes the main form's tree, BuildAspectTree fills
                // AspectListOnPhyAdapter_ from it and BuildEasyTaskTree reads that list, so the
                // three must run in this order.
                BuildAspectTree(CurPhyAdapterIdx_);
                BuildEasyTaskTree(CurPhyAdapterIdx_);

                if (IsInfoCenterShowing_)
                {
                    ShowInfoCenter(true);
                }
                else
                {
                    // SetFocus reselects a node on the current tab, which runs the task lookup
                    // against the rebuilt lists.
                    SetFocus();
                }
            }
        }
        
        /// <summary>Set focus to corresponding control according to current selected tab.</summary>
        private void SetFocus()
        {
            // With no selected tab there is nothing to focus.
            if (tabControl.SelectedTab == null)
            {
                return;
            }

            // A tab page is removed by its Name key when the content behind it is empty. No code
            // in this class adds a page back, so a removed page stays removed for the life of the
            // page.
            if (tvEasyTask.Nodes.Count == 0 && tabControl.TabPages.ContainsKey("tabPageEasySetup"))
            {
                tabControl.TabPages.RemoveByKey("tabPageEasySetup");
            }

            if (tvAspect.Nodes.Count == 0 && tabControl.TabPages.ContainsKey("tabPageQSettings"))
            {
                tabControl.TabPages.RemoveByKey("tabPageQSettings");
            }

            // The info centre tab is removed when no "InfoCentre" aspect has been recorded.
            if (InfoCenterAspectIdx_ == -1 && tabControl.TabPages.ContainsKey("tabPageInfoCenter"))
            {
                tabControl.TabPages.RemoveByKey("tabPageInfoCenter");
            }

            // Removing the selected page can leave no tab selected, so the test is repeated.
            if (tabControl.SelectedTab == null)
            {
                return;
            }

            // Tab names are compared ignoring case here.
            if (string.Equals("tabPageEasySetup", tabControl.SelectedTab.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                if (tvEasyTask.SelectedNode == null)
                {
                    // The easy task tab is present only when its tree has nodes, so Nodes[0]
                    // exists.
                    tvEasyTask.SelectedNode = tvEasyTask.Nodes[0];
                }
                else
                {
                    // Clearing the selection and setting the node again makes the tree select it
                    // anew, so AfterSelect runs the task lookup and CurTask_ matches this tab.
                    TreeNode node = tvEasyTask.SelectedNode;
                    tvEasyTask.SelectedNode = null;
                    tvEasyTask.SelectedNode = node;
                }
                tvEasyTask.Focus();
            }
            else if (string.Equals("tabPageQSettings", tabControl.SelectedTab.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                // With no aspect selected, the first aspect is selected, which builds the quick
                // task list through tvAspect_AfterSelect. Otherwise the selected quick task node
                // is reselected to run its lookup again; focus goes to tvQuickTask either way.
                if (tvAspect.SelectedNode == null)
                {
                    tvAspect.SelectedNode = tvAspect.Nodes[0];
                }
                else
                {
                    TreeNode node = tvQuickTask.SelectedNode;
                    tvQuickTask.SelectedNode = null;
                    tvQuickTask.SelectedNode = node;
                }
                tvQuickTask.Focus();
            }
            else if (string.Equals("tabPageInfoCenter", tabControl.SelectedTab.Name, StringComparison.InvariantCultureIgnoreCase))
            {
                // The info centre tab has no tree; ShowInfoCenter shows its task instead.
                ShowInfoCenter(true);
            }
        }

        /// <summary>Create a context menu containning a list of adapters.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void bmpBtn_Click(object sender, System.EventArgs e)
        {
            // A new context menu is built on every click from the current adapter list.
            ContextMenu cm = new ContextMenu();
            if (cm != null)
            {
                MenuItem[] amLocalAdapterListMenu = GetAdapterListMenu();
                foreach (MenuItem item in amLocalAdapterListMenu)
                {
                    if (item != null)
                    {
                        cm.MenuItems.Add(item);
                    }
                }

                // The menu opens at the centre of the button, in the button's own coordinates.
                Point loc = new Point(BmpBtn_.Width / 2, BmpBtn_.Height / 2);

                cm.Show(BmpBtn_, loc);
            }
            else
            {
                LogMessages.LogError("Creating adapter list menu failed!");
            }
        }

        /// <summary>Show animation in top panel</summary>
        private void ShowAnimation()
        {
            // Runs only for several adapters while the picture box is still in panelTop; removing
            // and adding it puts it at the end of the panel's control collection.
            if (this.MultiAdapter_ && this.panelTop.Controls.Contains(this.pbAnimatedTip))
            {
                this.panelTop.Controls.Remove(this.pbAnimatedTip);
                this.panelTop.Controls.Add(this.pbAnimatedTip);
                this.pbAnimatedTip.Visible = true;
            }
        }

        /// <summary>Create adapter seletion button</summary>
        private void CreateBmpButton()
        {
            // The button is created once; later calls find it in the panel and do nothing.
            if (!this.panelTop.Controls.Contains(this.BmpBtn_))
            {
                // Design coordinates are scaled by the page width over 596. A 894-pixel-wide page
                // gives 1.5: size (int)(49 × 1.5 + 0.5) = 74, location (810, 3), or (3, 3) for
                // right-to-left.
                float fZoomRatio = (float)(this.Width) / 596;

                BmpBtn_ = new BitmapButton();
                BmpBtn_.Name = "AdapterSelectionButton";
                // Adding 0.5 rounds the size to the nearest pixel; the locations are truncated.
                BmpBtn_.Size = new Size((int)(49f * fZoomRatio + 0.5f),
                                       (int)(49f * fZoomRatio + 0.5f));

                // Right-to-left layouts put the button at the left edge, others near the right
                // edge.
                if (RightToLeft.Yes == this.RightToLeft)
                {
                    BmpBtn_.Location = new Point((int)(2f * fZoomRatio),
                                                (int)(2f * fZoomRatio));
                }
                else
                {
                    BmpBtn_.Location = new Point((int)(540 * fZoomRatio),
                                                (int)(2f * fZoomRatio));
                }
                BmpBtn_.TabIndex = 0;
                // new Bitmap makes a copy, so later changes to the button image leave the holder's
                // picture box untouched.
                BmpBtn_.Image = new Bitmap(MainForm_.StringHolder.pbBtnBmp.Image);
                BmpBtn_.Click += new System.EventHandler(this.bmpBtn_Click);

                this.panelTop.Controls.Add(BmpBtn_);
                // Child index 0 puts the button in front of the panel's other controls.
                this.panelTop.Controls.SetChildIndex(BmpBtn_, 0);
            }
        }

        /// <summary>Update the button status of main form.</summary>
        private void UpdateButtonStatus()
        {
            // Sets the main form's buttons for this page: Next, Finish and Start Over hidden, Exit
            // and Back visible.
            if (MainForm_ != null)
            {
                // Update advanced button.
                MainForm_.btnAdvanced.Visible = !MainForm_.HideAdvancedButton;

                MainForm_.btnFinish.Visible = false;

                // Update back button.
                if (MainForm_.PrevStep == null)
                {
                    // The Back state set here from PrevStep is overwritten below; the WelStep test
                    // decides the final value, matching the PrevStep property of this page.
                    MainForm_.btnBack.Enabled = false;
                }
                else
                {
                    MainForm_.btnBack.Enabled = true;
                }
                MainForm_.btnBack.Visible = true;

                MainForm_.btnStartOver.Visible = false;

                MainForm_.btnExit.Visible = true;

                if (MainForm_.WelStep != null)
                {
                    MainForm_.btnBack.Enabled = true;
                }
                else
                {
                    MainForm_.btnBack.Enabled = false;
                }

                // Update next button.
                MainForm_.btnNext.Visible = false;

                // Reset position of buttons.
                MainForm_.btnExit.Location = new System.Drawing.Point(MainForm_.Width - MainForm_.btnExit.Width - 10, MainForm_.btnExit.Top);
                // Exit sits 10 pixels from the form's right edge, Next in the same place while
                // hidden, Back 5 pixels left of Exit. With a 600-wide form and 75-wide buttons,
                // Exit's left is 515 and Back's left is 435.
                MainForm_.btnNext.Location = new System.Drawing.Point(MainForm_.Width - MainForm_.btnNext.Width - 10, MainForm_.btnNext.Top);
                MainForm_.btnBack.Location = new System.Drawing.Point(MainForm_.btnExit.Left - MainForm_.btnBack.Width - 5, MainForm_.btnBack.Top);

                // Update current adapter.
                MainForm_.lblCurAdapterName.Visible = MultiAdapter_;
                // The adapter name label is shown only with several adapters, and then the main
                // form is pointed at the index of its current adapter item.
                if (MultiAdapter_)
                {
                    MainForm_.SetCurAdapter(((HAdapter)MainForm_.WZAdapterItem.IWZAdapter).SAdapter.Index);
                }
            }
        }

        /// <summary>Setup images.</summary>
        private void SetupImages()
        {
            // Setup manufacturer's banner image and adapter selection bitmap button's image via the current profile type.
            if (BrandingType.CustomerBranding == MainForm_.WZ_.BrandingType)
            {
                // Branding images are applied only for customer branding; other branding types
                // keep the designer images.
                Image image;

                // Square button image holder.
                if (Brandings.TryGetImage(out image, "wzBannerImage"))
                {
                    // A found banner image replaces the holder's banner picture whether or not the
                    // picture box is placed below.
                    if (image != null)
                    {
                        MainForm_.StringHolder.pbBanner.Image = image;
                        if (!panelTop.Controls.Contains(MainForm_.StringHolder.pbBanner))
                        {
                            // The banner is added to panelTop only on a single-adapter page.
                            // MultiAdapter_ here is the value from Load or an earlier PopulateUI,
                            // because PopulateUI sets it after calling this method.
                            if (!MultiAdapter_)
                            {
                                panelTop.Controls.Add(MainForm_.StringHolder.pbBanner);
                                // The banner takes the position of the main form's own banner and
                                // is brought to the front of the panel.
                                MainForm_.StringHolder.pbBanner.Location = MainForm_.pbBanner.Location;
                                MainForm_.StringHolder.pbBanner.BringToFront();
                            }
                        }
                    }
                }

                // Adapter selection bitmap button's image holder.
                if (Brandings.TryGetImage(out image, "wzBmpBtnImage"))
                {
                    // BmpBtn_ is set only by CreateBmpButton; PopulateUI runs that first, so the
                    // branded image replaces the copied default.
                    if (BmpBtn_ != null)
                    {
                        BmpBtn_.Image = image;
                    }
                }
            }
        }

        /// <summary>Setup controls' tooltips.</summary>
        private void SetupToolTips()
        {
            // Tooltip texts come from labels on the main form's StringHolder.
            if (MainForm_ != null)
            {
                MainForm_.AddToolTip(btnForEasyTaskGo, MainForm_.StringHolder.lblEasyGoBtnTT.Text);
                MainForm_.AddToolTip(btnForQuickTaskGo, MainForm_.StringHolder.lblQSGoBtnTT.Text);
                // Load calls this, and BmpBtn_ is created only later in PopulateUI, so the null
                // test covers the button not yet existing.
                if (BmpBtn_ != null)
                {
                    MainForm_.AddToolTip(BmpBtn_, MainForm_.StringHolder.lblBmpBtnTT.Text);
                }
            }
        }

        /// <summary>
        /// Event handler of Load of TaskSelectionPage.
        /// </summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void TaskSelectionPage_Load(object sender, EventArgs e)
        {
            try
            {
                // PageLoaded_ is set only after the setup below succeeds, so the setup runs at
                // most once to completion.
                if (PageLoaded_)
                {
                    return;
                }

                // Setup tooltips
                SetupToolTips();

                // The page loads when it is first added to the form, before ShowStep finds the adapter.
                MainForm_.FindAspect();

                // Initialize current physical adapter.
                if (MainForm_.GetNumOfPhysicalAdapter() > 1)
                {
                    MultiAdapter_ = true;
                }
                else
                {
                    MultiAdapter_ = false;
                }

                // Points the main form at the index of its current adapter item.
                MainForm_.SetCurAdapter(((HAdapter)MainForm_.WZAdapterItem.IWZAdapter).SAdapter.Index);

                PageLoaded_ = true;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and the page stays usable; PageLoaded_ stays false in that
                // case.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>Build easy task tree.</summary>
        private void BuildEasyTaskTree(int phyAIdx)
        {
            try
            {
                // AfterSelect is detached while nodes are cleared and added, so no task lookup
                // runs mid-rebuild; it is attached again at the end. An exception before that
                // leaves it detached until the next rebuild.
                tvEasyTask.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvEasyTask_AfterSelect);

                // Clean up easy task tree.
                tvEasyTask.Nodes.Clear();
                if (!tvEasyTask.Scrollable)
                {
                    tvEasyTask.Scrollable = true;
                }

                ITask[] easyTasks;
                string extText;
                int gpuIndex;

                // Reads the list filled by BuildAspectTree, which must run first; a null list
                // throws and the exception is logged.
                foreach (AspectItem aspectItem in AspectListOnPhyAdapter_)
                {
                    if (aspectItem != null && aspectItem.Aspect != null)
                    {
                        easyTasks = aspectItem.Aspect.EasyTasks;
                        if (easyTasks != null)
                        {
                            if (!easyTasks.Length.Equals(0))
                            {
                                // The primary aspect's easy task titles get a suffix only when
                                // some cousin has easy tasks. The suffix is a space plus the
                                // primary adapter's friendly name from its first "[": "Adapter
                                // [0]" gives " [0]", so "Display" becomes "Display [0]".
                                extText = null;
                                foreach (IWZAspect cousin in aspectItem.Cousin)
                                {
                                    if (cousin != null && cousin.EasyTasks != null)
                                    {
                                        if (!cousin.EasyTasks.Length.Equals(0))
                                        {
                                            // A friendly name without "[" gives -1, and Substring
                                            // then throws; the catch logs it and the tree keeps
                                            // the nodes added so far.
                                            gpuIndex = ((HAspect)aspectItem.Aspect).Adapter.SAdapter.FriendlyName.IndexOf("[");
                                            extText = " " + ((HAspect)aspectItem.Aspect).Adapter.SAdapter.FriendlyName.Substring(gpuIndex);
                                            MainForm_.ReplaceUnlocalizedDefaultName(ref extText);
                                            break;
                                        }
                                    }
                                }
                                AddTaskToTree(tvEasyTask, easyTasks, extText);

                                // Each non-null cousin's easy tasks follow, each with its own
                                // adapter's suffix, so the tree lists the primary's tasks first
                                // and then cousins in Cousin order. Cousin arrays are created
                                // together with each slot in BuildAspectTree, so no null test is
                                // needed here.
                                foreach (IWZAspect aspect in aspectItem.Cousin)
                                {
                                    if (aspect != null)
                                    {
                                        easyTasks = aspect.EasyTasks;
                                        gpuIndex = ((HAspect)aspect).Adapter.SAdapter.FriendlyName.IndexOf("[");
                                        extText = " " + ((HAspect)aspect).Adapter.SAdapter.FriendlyName.Substring(gpuIndex);
                                        MainForm_.ReplaceUnlocalizedDefaultName(ref extText);
                                        AddTaskToTree(tvEasyTask, easyTasks, extText);
                                    }
                                }
                            }
                        }
                    }
                }

                // Refresh easy task tree.
                int iEasyTaskHeight = tvEasyTask.ItemHeight * tvEasyTask.Nodes.Count;
                int iTmpEasyTaskHeight = iEasyTaskHeight > OriHeightForEasyTree_ ? OriHeightForEasyTree_ : iEasyTaskHeight;

                tvEasyTask.Size = new Size(tvEasyTask.Width, iTmpEasyTaskHeight);
                tvEasyTask.Scrollable = iEasyTaskHeight > OriHeightForEasyTree_ ? true : false;

                // The description and picture move to 16 pixels (2 × VERTICAL_GAP) below the
                // tree's new bottom.
                lblDescriptionForEasyTask.Location = new Point(lblDescriptionForEasyTask.Left, tvEasyTask.Bottom + 2 * VERTICAL_GAP);
                pbForTask.Location = new Point(pbForTask.Left, tvEasyTask.Bottom + 2 * VERTICAL_GAP);

                // lblChooseWizard is shown for exactly one node and lblChooseWizard2 for any other
                // count, zero included.
                if (tvEasyTask.Nodes.Count.Equals(1))
                {
                    lblChooseWizard.Visible = true;
                    lblChooseWizard2.Visible = false;
                }
                else
                {
                    lblChooseWizard.Visible = false;
                    lblChooseWizard2.Visible = true;
                }

                // Go is disabled when the tree is empty; when nodes exist it is enabled by the
                // AfterSelect lookup, not here.
                if (tvEasyTask.Nodes.Count.Equals(0))
                {
                    btnForEasyTaskGo.Enabled = false;
                }
                else
                {
                    if (tvEasyTask.Nodes.Count.Equals(1))
                    {
                        // With a single node its selected image is its own icon instead of the
                        // arrow.
                        tvEasyTask.Nodes[0].SelectedImageIndex = tvEasyTask.Nodes[0].ImageIndex;
                    }

                    // This selection happens while AfterSelect is detached, so no lookup runs
                    // here; SetFocus or a tab change reselects the node later with the handler
                    // attached.
                    if (tvEasyTask.SelectedNode == null)
                    {
                        if (0 < tvEasyTask.Nodes.Count)
                        {
                            tvEasyTask.SelectedNode = tvEasyTask.Nodes[0];
                        }
                    }
                    else
                    {
                        TreeNode node = tvEasyTask.SelectedNode;
                        tvEasyTask.SelectedNode = null;
                        tvEasyTask.SelectedNode = node;
                    }
                }

                // Focus moves only when the easy task tab is current; this name test is
                // case-sensitive, unlike the one in SetFocus.
                if ("tabPageEasySetup" == tabControl.SelectedTab.Name)
                {
                    tvEasyTask.Focus();
                }

                tvEasyTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvEasyTask_AfterSelect);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>Build quick task tree.</summary>
        private void BuildQuickTaskTree(AspectItem selAspect)
        {
            try
            {
                // As in BuildEasyTaskTree, AfterSelect is detached while the list is cleared and
                // refilled.
                tvQuickTask.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvQuickTask_AfterSelect);

                tvQuickTask.Nodes.Clear();

                // The selected aspect is recorded even when null, which leaves an empty list.
                SelectedAspect_ = selAspect;
                if (SelectedAspect_ != null)
                {
                    ITask[] quickTasks = selAspect.Aspect.QuickTasks;
                    string extText = null;

                    int gpuIndex;

                    // The primary aspect's quick tasks get its adapter suffix only when a cousin
                    // has quick tasks; otherwise extText stays null and titles are added
                    // unchanged.
                    if (selAspect.Cousin != null)
                    {
                        gpuIndex = ((HAspect)selAspect.Aspect).Adapter.SAdapter.FriendlyName.IndexOf("[");
                        foreach (IWZAspect cousin in selAspect.Cousin)
                        {
                            if (cousin != null && cousin.QuickTasks != null)
                            {
                                if (!cousin.QuickTasks.Length.Equals(0))
                                {
                                    extText = " " + ((HAspect)selAspect.Aspect).Adapter.SAdapter.FriendlyName.Substring(gpuIndex);
                                    MainForm_.ReplaceUnlocalizedDefaultName(ref extText);
                                    break;
                                }
                            }
                        }
                    }
                    AddTaskToTree(tvQuickTask, quickTasks, extText);

                    // Each non-null cousin's quick tasks follow with that cousin's own suffix.
                    // GetCurQuickTask depends on this order, with the primary's tasks first and
                    // then cousins in Cousin order.
                    if (selAspect.Cousin != null)
                    {
                        if (!selAspect.Cousin.Length.Equals(0))
                        {
                            foreach (IWZAspect aspect in selAspect.Cousin)
                            {
                                if (aspect != null)
                                {
                                    quickTasks = aspect.QuickTasks;
                                    gpuIndex = ((HAspect)aspect).Adapter.SAdapter.FriendlyName.IndexOf("[");

                                    extText = " " + ((HAspect)aspect).Adapter.SAdapter.FriendlyName.Substring(gpuIndex);
                                    MainForm_.ReplaceUnlocalizedDefaultName(ref extText);

                                    AddTaskToTree(tvQuickTask, quickTasks, extText);
                                }
                            }
                        }
                    }
                }
                // The handler is attached again before the first node is selected, so unlike the
                // easy tree the quick task lookup runs at once for Nodes[0].
                tvQuickTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvQuickTask_AfterSelect);
                if (tvQuickTask.Nodes.Count.Equals(0))
                {
                    // An empty list disables Go; a non-empty one leaves enabling to the lookup
                    // started by the selection below.
                    btnForQuickTaskGo.Enabled = false;
                }
                else
                {
                    tvQuickTask.SelectedNode = tvQuickTask.Nodes[0];
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Add quick/easy task items to corresponding node.
        /// </summary>
        /// <param name="tv">Tree view to add the tasks to.</param>
        /// <param name="taskList">Task list.</param>
        /// <param name="extText">Text appended to each task title.</param>
        private void AddTaskToTree(TreeView tv, ITask[] taskList, string extText)
        {
            // A null task array adds nothing.
            if (taskList != null)
            {
                for (int iTaskIdx = 0; iTaskIdx < taskList.Length; iTaskIdx++)
                {
                    Image image = null;
                    if (taskList[iTaskIdx].MenuIcon == null)
                    {
                        // Tasks without a menu icon use the default icon from the main form's
                        // StringHolder.
                        image = MainForm_.StringHolder.pbDefMenuIcon.Image;
                    }
                    else
                    {
                        image = taskList[iTaskIdx].MenuIcon;
                    }

                    // The icon is appended to iLTask with white as its transparent color, and the
                    // returned index is the new image's position. Appending a null extText to the
                    // title adds nothing.
                    int nImageIndex = iLTask.Images.Add(image, Color.White);
                    // The selected image is the arrow at index 1 of the designer image list.
                    TreeNode node = new TreeNode(taskList[iTaskIdx].Title + extText, nImageIndex, ARROW_IMAGE_INDEX_IN_IMAGELIST);
                    tv.Nodes.Add(node);
                }
            }
        }

        /// <summary>
        /// Gives the slot count for AspectListOnPhyAdapter_: for each caste, the largest
        /// AspectItems count of any of its adapters, summed over castes. A caste whose adapters
        /// have 3 and 5 aspects plus a caste with 2 gives 7. All adapters are counted regardless of
        /// the physical adapter filter, and null aspect entries count too, so the result covers
        /// every slot BuildAspectTree can use.
        /// </summary>
        private int GetMaxAspectCount()
        {
            int count = 0;

            int adapterCount;
            foreach (WizardForm.CasteItem casteItem in MainForm_.Tree)
            {
                if (casteItem != null)
                {
                    adapterCount = 0;
                    foreach (WizardForm.AdapterItem adapterItem in casteItem.AdapterItems)
                    {
                        if (adapterCount < adapterItem.AspectItems.Count)
                        {
                            adapterCount = adapterItem.AspectItems.Count;
                        }
                    }
                    count += adapterCount;
                }
            }

            return count;
        }

        /// <summary>Build aspect tree.</summary>
        private void BuildAspectTree(int phyAIdx)
        {
            try
            {
                // The list is rebuilt from scratch and stays null when the main form's tree has no
                // non-null caste.
                AspectListOnPhyAdapter_ = null;

                // The handler is attached again before any node is added; TVAspectNames is cleared
                // with the nodes, keeping both index-aligned.
                tvAspect.AfterSelect -= new System.Windows.Forms.TreeViewEventHandler(this.tvAspect_AfterSelect);

                tvAspect.Nodes.Clear();
                TVAspectNames.Clear();

                tvAspect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvAspect_AfterSelect);

                // Each caste gets a block of slots from beginIdx. Within a block an aspect's slot
                // is its position among the non-null aspects of its adapter, so the k-th aspect of
                // every included adapter shares slot beginIdx + k.
                int beginIdx = 0;
                int endIdx = 0;
                int totalAspectCount = GetMaxAspectCount();

                bool isGraphicsCaste = false;

                // Enumerate caste
                foreach (WizardForm.CasteItem casteItem in MainForm_.Tree)
                {
                    if (casteItem != null)
                    {
                        if (AspectListOnPhyAdapter_ == null)
                        {
                            AspectListOnPhyAdapter_ = new AspectItem[totalAspectCount];
                        }

                        isGraphicsCaste = false;
                        if (((HCaste)casteItem.IWZCaste).SCaste != null)
                        {
                            // The caste's persistent ID is compared exactly with "Graphics"; only
                            // that caste's adapters are filtered by physical adapter, and other
                            // castes include all of theirs.
                            isGraphicsCaste = GRAPHICS == ((HCaste)casteItem.IWZCaste).SCaste.PersistentID;

                            // adapterIndex counts only the included adapters and indexes Cousin,
                            // which has one entry per adapter of the main form's current caste
                            // item. With phyAIdx 0 and PhyAdapterIdx [0, 1], only the adapter with
                            // SAdapter.Index 0 is included in the Graphics caste.
                            int adapterIndex = 0;
                            // Enumerate adapter
                            foreach (WizardForm.AdapterItem adapterItem in casteItem.AdapterItems)
                            {
                                int aspectIndex = 0;
                                if (adapterItem != null)
                                {
                                    // Only show the aspects on with the selected physical adapter for Graphics Caste
                                    if (!isGraphicsCaste || phyAIdx == MainForm_.PhyAdapterIdx[((HAdapter)adapterItem.IWZAdapter).SAdapter.Index])
                                    {
                                        // Enumerate aspect
                                        foreach (IWZAspect asp in adapterItem.AspectItems)
                                        {
                                            // Load aspect icon
                                            if (asp != null)
                                            {
                                                Image image = null;
                                                if (asp.MenuIcon == null)
                                                {
                                                    image = MainForm_.StringHolder.pbDefMenuIcon.Image;
                                                }
                                                else
                                                {
                                                    image = asp.MenuIcon;
                                                }

                                                // Add aspect icon to image list.
                                                int iImgIndex = iLAspect.Images.Add(image, Color.White);

                                                TreeNode tnAspectNode = new TreeNode(asp.MenuText, iImgIndex, ARROW_IMAGE_INDEX_IN_IMAGELIST);

                                                // Aspects are matched to existing nodes by menu text
                                                // alone.
                                                bool isNodeFound = false;
                                                foreach (TreeNode node in tvAspect.Nodes)
                                                {
                                                    if (tnAspectNode.Text == node.Text)
                                                    {
                                                        isNodeFound = true;
                                                        break;
                                                    }
                                                }

                                                // A slot is created on first use with an empty
                                                // Cousin array.
                                                if (AspectListOnPhyAdapter_[aspectIndex + beginIdx] == null)
                                                {
                                                    AspectListOnPhyAdapter_[aspectIndex + beginIdx] = new AspectItem();
                                                    AspectListOnPhyAdapter_[aspectIndex + beginIdx].Cousin = new IWZAspect[MainForm_.WZCasteItem.AdapterItems.Count];
                                                }

                                                // For new text, an "InfoCentre" aspect records its
                                                // slot and gets no node. Other aspects get a node
                                                // only when they have quick tasks, and their
                                                // instance name goes into TVAspectNames at the same
                                                // position.
                                                if (!isNodeFound)
                                                {
                                                    // Special case for information centre.
                                                    if ("InfoCentre" == ((INamed)asp).InstanceName)
                                                    {
                                                        InfoCenterAspectIdx_ = aspectIndex + beginIdx;
                                                    }
                                                    else
                                                    {
                                                        if (asp.QuickTasks != null)
                                                        {
                                                            if (!asp.QuickTasks.Length.Equals(0))
                                                            {
                                                                tvAspect.Nodes.Add(tnAspectNode);
                                                                TVAspectNames.Add(((INamed)asp).InstanceName);
                                                            }
                                                        }
                                                    }

                                                    // The first aspect met for a slot becomes its
                                                    // Aspect; a later one becomes a cousin only if it
                                                    // has quick or easy tasks.
                                                    if (AspectListOnPhyAdapter_[aspectIndex + beginIdx].Aspect == null)
                                                    {
                                                        AspectListOnPhyAdapter_[aspectIndex + beginIdx].Aspect = asp;
                                                    }
                                                    else
                                                    {
                                                        if ((asp.QuickTasks != null && !asp.QuickTasks.Length.Equals(0)) ||
                                                            (asp.EasyTasks != null && !asp.EasyTasks.Length.Equals(0)))
                                                        {
                                                            AspectListOnPhyAdapter_[aspectIndex + beginIdx].Cousin[adapterIndex] = asp;
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // For text already in the tree, the aspect is stored
                                                    // as a cousin in the slot at its own position, and
                                                    // only when it has quick tasks, even if the matching
                                                    // node came from another slot.
                                                    AspectItem existedAspect = AspectListOnPhyAdapter_[aspectIndex + beginIdx];
                                                    if (asp.QuickTasks != null)
                                                    {
                                                        if (!asp.QuickTasks.Length.Equals(0))
                                                        {
                                                            existedAspect.Cousin[adapterIndex] = asp;
                                                        }
                                                    }
                                                }

                                                // Counts only non-null aspects, so null entries take
                                                // no slot.
                                                aspectIndex++;
                                            }
                                        }

                                        // endIdx is past the slots of this caste's included
                                        // adapter with the most aspects. The next caste's slots
                                        // start there.
                                        if (endIdx < aspectIndex + beginIdx)
                                        {
                                            endIdx = aspectIndex + beginIdx;
                                        }
                                        adapterIndex++;
                                    }
                                }
                            }

                            // The next caste's block starts after the widest included adapter of
                            // this one.
                            beginIdx = endIdx;
                        }
                    }
                }

                // With no aspect nodes the quick Go button is disabled and any quick tasks from an
                // earlier build are cleared. When aspects exist, the quick task list is left as it
                // was until an aspect selection rebuilds it.
                if (tvAspect.Nodes.Count.Equals(0))
                {
                    btnForQuickTaskGo.Enabled = false;
                }

                if (tvAspect.Nodes.Count.Equals(0))
                {
                    if (!tvQuickTask.Nodes.Count.Equals(0))
                    {
                        tvQuickTask.Nodes.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the list and tree keep whatever was filled before it.
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Release unmanaged resources and optionally managed resources.
        /// </summary>
        /// <param name="disposing">True is releases both the managed and unmanaged resources; 
        /// otherwise, False.</param>
        protected override void Dispose(bool disposing)
        {
            // The component container, which owns the image lists, is disposed only on an explicit
            // dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Constructor. 
        /// Creates an instance of TaskSelectionPage.
        /// </summary>
        /// <param name="mainForm">Main form.</param>
        internal TaskSelectionPage(WizardForm mainForm)
        {
            // The designer layout is built first and then resources are applied to it by the
            // project's ResourceManager.
            InitializeComponent();

            ResourceManager.ApplyResources(this);

            // Set main form.
            MainForm_ = mainForm;

            // Initialize original height of easy task tree.
            OriHeightForEasyTree_ = tvEasyTask.Height;

            // Create menu item array.
            MenuItems_ = new MenuItem[((HCaste)mainForm.WZCasteItem.IWZCaste).AdapterList.Count];

            // Make Pictures transparent.
            Bitmap bmp = pbForAction.Image as Bitmap;
            // Yellow pixels become transparent in the designer's pictures; an image that is not a
            // Bitmap gives null and is left as it is.
            if (bmp != null)
            {
                bmp.MakeTransparent(Color.Yellow);
            }

            bmp = pbForTask.Image as Bitmap;
            if (bmp != null)
            {
                bmp.MakeTransparent(Color.Yellow);
            }
        }

        /// <summary>Event handler of handling quick task double-click action.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void tvQuickTask_DoubleClick(object sender, EventArgs e)
        {
            // As with the Go button, only a task with a first step is started.
            if (btnForQuickTaskGo.Enabled)
            {
                GoTask();
            }
        }

        /// <summary>Event handler of handling easy task double-click action.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void tvEasyTask_DoubleClick(object sender, EventArgs e)
        {
            // As with the Go button, only a task with a first step is started.
            if (btnForEasyTaskGo.Enabled)
            {
                GoTask();
            }
        }

        /// <summary>Event handler of handling easy task tree view selection event.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">TreeViewEventArgs that contains the event data.</param>        
        private void tvEasyTask_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // GetCurEasyTask both switches the current task and reports whether that task has a
            // first step, which decides if Go is enabled.
            if (GetCurEasyTask(e.Node.Text))
            {
                btnForEasyTaskGo.Enabled = true;
            }
            else
            {
                btnForEasyTaskGo.Enabled = false;
            }

            // CurTask_ is the matched task, or the one chosen before when no title matched; with
            // neither, the description is left as it is.
            if (CurTask_ != null)
            {
                // Only the first line of the task's description is shown, so Description needs at
                // least one entry.
                lblDescriptionForEasyTask.Text = CurTask_.Description[0];
            }
        }

        /// <summary> Get selected easy task.</summary>
        /// <param name="text">Task text of easy task.</param>
        /// <returns>Flag to indicate if a valid task is selected.</returns>
        private bool GetCurEasyTask(string text)
        {
            // Aspects are searched in slot order and the first title match wins. A match switches
            // CurTask_ and MainForm_.CurTask even when the task has no first step; the method then
            // returns false and Go stays disabled.
            bool isTaskFound = false;

            string tmpText;
            int gpuIndex;
            bool hasMultipleGPU;
            string tobeReplaceText;
            int startIndex;

            foreach (AspectItem aspectItem in AspectListOnPhyAdapter_)
            {
                if (aspectItem != null && aspectItem.Aspect != null && aspectItem.Aspect.EasyTasks != null)
                {
                    if (!aspectItem.Aspect.EasyTasks.Length.Equals(0))
                    {
                        //handle case of multi graphics card.
                        //firstly check if the value of item.Cousin field is null,then check if its child item is null or has no easy task
                        //if the cousin field and its child items not null, then the tree node is multi nodes with
                        //same text, so just chose the first one when find the same one
                        tmpText = text;
                        gpuIndex = 0;
                        hasMultipleGPU = false;
                        // As in BuildEasyTaskTree, only a cousin with easy tasks counts as the
                        // multi-adapter case, and then the primary adapter's suffix is removed
                        // before titles are compared.
                        if (aspectItem.Cousin != null)
                        {
                            foreach (IWZAspect cousin in aspectItem.Cousin)
                            {
                                if (cousin != null && cousin.EasyTasks != null && !cousin.EasyTasks.Length.Equals(0))
                                {
                                    hasMultipleGPU = true;
                                    break;
                                }
                            }
                        }

                        if (hasMultipleGPU)
                        {
                            // Only the primary aspect's easy tasks are searched. A cousin's node
                            // is mapped to the primary's task of the same title by cutting the
                            // primary's suffix length from the end: with primary suffix " [0]",
                            // "Display [1]" has length 11, startIndex 7, and becomes "Display".
                            gpuIndex = ((HAspect)aspectItem.Aspect).Adapter.SAdapter.FriendlyName.IndexOf("[");//get the substr to add to text
                            tobeReplaceText = " " + ((HAspect)aspectItem.Aspect).Adapter.SAdapter.FriendlyName.Substring(gpuIndex);
                            MainForm_.ReplaceUnlocalizedDefaultName(ref tobeReplaceText);

                            startIndex = text.Length - tobeReplaceText.Length;
                            // When the text is no longer than the suffix, it is compared as it is.
                            if (0 < startIndex)
                            {
                                tmpText = text.Remove(startIndex, tobeReplaceText.Length);
                            }
                        }

                        for (int i = 0; i < aspectItem.Aspect.EasyTasks.Length; i++)
                        {
                            if (aspectItem.Aspect.EasyTasks[i].Title == tmpText)
                            {
                                CurTask_ = aspectItem.Aspect.EasyTasks[i];

                                // Failures of the previous task's DiscontinueTask are logged and
                                // do not stop the switch.
                                try
                                {
                                    if (MainForm_.CurTask != null)
                                    {
                                        MainForm_.CurTask.DiscontinueTask();
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    LogMessages.Exception(ex, "Calling DiscontinueTask method of previous task failed!");
                                }

                                MainForm_.CurTask = CurTask_;

                                // A failing PrepareTask is logged; the task still becomes current
                                // and is judged only by its first step.
                                try
                                {
                                    MainForm_.CurTask.PrepareTask();
                                }
                                catch (System.Exception ex)
                                {
                                    LogMessages.Exception(ex, "Calling PrepareTask method of currently selected task failed!");
                                }

                                if (MainForm_.CurTask.FirstStep != null)
                                {
                                    isTaskFound = true;
                                }
                                break;
                            }

                            if (isTaskFound)
                            {
                                break;
                            }
                        }

                        if (isTaskFound)
                        {
                            break;
                        }
                    }
                }
            }

            return isTaskFound;
        }

        /// <summary>Event handler of handling aspect tree view selection event.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">TreeViewEventArgs that contains the event data.</param>
        private void tvAspect_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The quick task list is rebuilt only when the node's text matches an aspect;
            // otherwise it keeps its old tasks.
            if (GetCurrentAspect(e))
            {
                BuildQuickTaskTree(SelectedAspect_);
            }
        }

        /// <summary> Get selected aspect .</summary>
        /// <param name="e">TreeViewEventArgs that contains the event data.</param>
        /// <returns>Flag to indicate if a valid aspect is selected.</returns>
        private bool GetCurrentAspect(TreeViewEventArgs e)
        {
            // Matches the node's text against each slot's primary MenuText; the first matching
            // slot wins and its item becomes SelectedAspect_.
            bool isAspectFound = false;
            foreach (AspectItem aspectItem in AspectListOnPhyAdapter_)
            {
                if (aspectItem != null && aspectItem.Aspect != null && aspectItem.Aspect.MenuText == e.Node.Text)
                {
                    SelectedAspect_ = aspectItem;
                    // Records the node that is selected in the aspect tree at this moment.
                    CurSelAspectNode_ = tvAspect.SelectedNode;

                    isAspectFound = true;
                    break;
                }
            }

            return isAspectFound;
        }

        /// <summary> Seek the selected quick task.</summary>
        /// <param name="aspect">Current selected aspect.</param>
        /// <param name="node">TreeView node of the aspect.</param>
        /// <returns>Validation result of Enabled state.</returns>
        private bool GetCurQuickTask(AspectItem aspect, TreeNode node)
        {
            // With no aspect, no task is looked up and CurTask_ is left as it is.
            bool isTaskFound = false;
            if (aspect == null)
            {
                return isTaskFound;
            }

            IWZAspect CurSelAspect = aspect.Aspect;
            // The node text is used unchanged when no cousin has quick tasks, because the list
            // then has no suffixes.
            string tmpText = node.Text;
            bool foundInCousin = false;
            if (aspect.Cousin != null)
            {
                // As in BuildQuickTaskTree, only a cousin with quick tasks counts as the
                // multi-adapter case, where every node has an adapter suffix. The clicked node is
                // taken as the index-th such cousin's task, index being the count of earlier nodes
                // with its base title.
                int cousinCount = 0;
                foreach (IWZAspect cousin in aspect.Cousin)
                {
                    if (cousin != null && cousin.QuickTasks != null && !cousin.QuickTasks.Length.Equals(0))
                    {
                        int index = 0;
                        for (int i = 0; i < tvQuickTask.Nodes.Count; i++)
                        {
                            // Node texts are compared without their "[" suffix, and index counts
                            // earlier nodes with the same base title. Because the primary's tasks
                            // are listed first, the clicked node is taken as a cousin's when
                            // another node with its base title comes before it. Every node text
                            // contains "[" here, as Remove needs.
                            if (tvQuickTask.Nodes[i].Text.Remove(tvQuickTask.Nodes[i].Text.IndexOf("["),
                                tvQuickTask.Nodes[i].Text.Length - (tvQuickTask.Nodes[i].Text.IndexOf("["))) ==
                           node.Text.Remove(node.Text.IndexOf("["), node.Text.Length - (node.Text.IndexOf("["))))
                            {
                                if (tvQuickTask.Nodes[i].Text == node.Text)
                                {
                                    if (index > 0)
                                    {
                                        foundInCousin = true;
                                        break;
                                    }
                                    else
                                    {
                                        foundInCousin = false;
                                        break;
                                    }

                                }
                                index++;
                            }
                        }

                        // The n-th later occurrence of a base title picks the n-th cousin with
                        // quick tasks. With nodes "Tune [0]", "Tune [1]" and "Tune [2]", clicking
                        // "Tune [2]" gives index 2; the first such cousin is skipped (1 < 2) and
                        // the second is chosen, while "Tune [0]" gives index 0 and the primary
                        // aspect.
                        if (foundInCousin && ++cousinCount < index)
                        {
                            continue;
                        }

                        CurSelAspect = foundInCousin ? cousin : aspect.Aspect;
                        // The base title ends before the space in front of "[": "Tune [2]" has "["
                        // at 5, so 4 characters remain, "Tune".
                        int nStartIndex = node.Text.IndexOf("[") - 1;
                        if (0 < nStartIndex)
                        {
                            tmpText = node.Text.Remove(nStartIndex, node.Text.Length - nStartIndex);
                        }

                        break;
                    }
                }
            }

            // The title is then looked up among the quick tasks of the chosen aspect or cousin.
            if (FindQuickTask(CurSelAspect, tmpText))
            {
                isTaskFound = true;
            }

            return isTaskFound;
        }

        /// <summary>Find the quick task with the given title and make it the current task.</summary>
        /// <param name="aspect">Aspect holding the quick tasks.</param>
        /// <param name="text">Title of the quick task.</param>
        /// <returns>Validation result of Enabled state.</returns>
        private bool FindQuickTask(IWZAspect aspect, string text)
        {
            bool isTaskFound = false;
            // aspect.QuickTasks must not be null here. The first task whose title equals the text
            // wins.
            for (int i = 0; i < aspect.QuickTasks.Length; i++)
            {
                if (aspect.QuickTasks[i].Title == text)
                {
                    // The task becomes current even without a first step, in which case the method
                    // returns false.
                    CurTask_ = aspect.QuickTasks[i];

                    try
                    {
                        // As in GetCurEasyTask, failures of DiscontinueTask and PrepareTask are
                        // logged and the switch goes on.
                        if (MainForm_.CurTask != null)
                        {
                            MainForm_.CurTask.DiscontinueTask();
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogMessages.Exception(ex, "Calling DiscontinueTask method of previous task failed!");
                    }

                    MainForm_.CurTask = CurTask_;

                    try
                    {
                        MainForm_.CurTask.PrepareTask();
                    }
                    catch (System.Exception ex)
                    {
                        LogMessages.Exception(ex, "Calling PrepareTask method of currently selected task failed!");
                    }

                    if (MainForm_.CurTask.FirstStep != null)
                    {
                        isTaskFound = true;
                    }
                    break;
                }
            }

            return isTaskFound;
        }

        /// <summary>Event handler of handling quick task tree view selection event.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">TreeViewEventArgs that contains the event data.</param>
        private void tvQuickTask_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Get current selected quick task.
            if (!GetCurQuickTask(SelectedAspect_, e.Node))
            {
                // With no usable task Go is disabled and the action picture shows the holder's
                // pbAniInfo image.
                if (btnForQuickTaskGo.Enabled)
                {
                    btnForQuickTaskGo.Enabled = false;
                }
                pbForAction.Image = MainForm_.StringHolder.pbAniInfo.Image;
            }
            else
            {
                // Enabled is written only when it changes.
                if (!btnForQuickTaskGo.Enabled)
                {
                    btnForQuickTaskGo.Enabled = true;
                }

                // object.Equals compares references, so the shared info image is not processed
                // again on every selection (the picture box has no image before the first).
                // MakeTransparent changes the holder's bitmap itself, so every user of pbInfo sees
                // the transparency.
                if (!object.Equals(pbForAction.Image, MainForm_.StringHolder.pbInfo.Image))
                {
                    Bitmap bmp = MainForm_.StringHolder.pbInfo.Image as Bitmap;

                    if (bmp != null)
                    {
                        bmp.MakeTransparent(Color.Yellow);
                    }

                    pbForAction.Image = bmp;
                }
            }

            // CurTask_ may still be the previously selected task when the lookup found no match;
            // with none chosen before, the description is left as it is.
            if (CurTask_ != null)
            {
                lblDescritionForQuickTask.Text = CurTask_.Description[0];
            }
        }

        /// <summary>Event handler of handling go button in easy task tab.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void btnForEasyTaskGo_Click(object sender, EventArgs e)
        {
            // Both Go buttons start CurTask_, the task set by the latest lookup on any tab; tab
            // changes reselect a node, so the lookup for the visible tab runs first.
            GoTask();
        }

        /// <summary>Event handler of handling go button in quick settings tab.</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void btnForQuickGo_Click(object sender, EventArgs e)
        {
            GoTask();
        }

        /// <summary>This function will be called by outer components.</summary>
        internal void PopulateUI()
        {
            try
            {
                // Works only while the page is visible; ShowStep calls Show before it calls this.
                if (Visible)
                {
                    // Create Adapter Selection BitmapButton
                    CreateBmpButton();

                    // Setup images
                    SetupImages();

                    // Initialize current physical adapter.
                    if (MainForm_.GetNumOfPhysicalAdapter() > 1)
                    {
                        // CreateBmpButton has just run, so BmpBtn_ is set in this branch; the
                        // adapter text is shown, the multi-adapter description used and the button
                        // enabled.
                        MultiAdapter_ = true;

                        MainForm_.HideAdapterText(!MultiAdapter_);
                        lblAnswer.Text = MainForm_.StringHolder.lblMultiAdapterDescription.Text;

                        BmpBtn_.Enabled = MultiAdapter_;

                        ShowAnimation();
                        pbAnimatedTip.Visible = MultiAdapter_;
                    }
                    else
                    {
                        // For one adapter the button is disabled if it exists, the tip hidden and
                        // the adapter text hidden.
                        MultiAdapter_ = false;
                        if (BmpBtn_ != null)
                        {
                            BmpBtn_.Enabled = MultiAdapter_;
                        }
                        lblAnswer.Text = MainForm_.StringHolder.lblSingleAdapterDescription.Text;

                        pbAnimatedTip.Visible = MultiAdapter_;
                        MainForm_.HideAdapterText(!MultiAdapter_);
                    }

                    // This uses the same rebuild order as an adapter change. SetFocus then removes
                    // empty tabs and reselects a node, which runs the task lookup skipped during
                    // the rebuild; the user starts CurTask_ with Go.
                    MainForm_.FindAspect();
                    BuildAspectTree(CurPhyAdapterIdx_);
                    BuildEasyTaskTree(CurPhyAdapterIdx_);

                    SetFocus();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>Set on which the subsequent view should force to show.</summary>
        /// <param name="adapterIndex">Adapter index.</param>
        /// <param name="aspectName">Aspect name.</param>
        internal void SetForceShowView(int adapterIndex, string aspectName)
        {
            // adapterIndex indexes PhyAdapterIdx; out-of-range values skip the adapter change, and
            // an adapter that maps to the current physical adapter causes no rebuild.
            if (0 <= adapterIndex && adapterIndex < MainForm_.PhyAdapterIdx.Count)
            {
                if (CurPhyAdapterIdx_ != MainForm_.PhyAdapterIdx[adapterIndex])
                {
                    CurPhyAdapterIdx_ = MainForm_.PhyAdapterIdx[adapterIndex];

                    // Update main form.
                    MainForm_.HandleAdapterSelChanged(CurPhyAdapterIdx_);

                    // Same sequence as ButtonMenuSelection_Click: hide the info centre step,
                    // rebuild in order, then show it again or reselect through SetFocus.
                    if (IsInfoCenterShowing_)
                    {
                        ShowInfoCenter(false);
                    }

                    // Build adapter, aspect and task tree.
                    MainForm_.FindAspect();
                    BuildAspectTree(CurPhyAdapterIdx_);
                    BuildEasyTaskTree(CurPhyAdapterIdx_);

                    if (IsInfoCenterShowing_)
                    {
                        ShowInfoCenter(true);
                    }
                    else
                    {
                        SetFocus();
                    }
                }
            }

            // aspectName must not be null; an empty name leaves the tab selection as it is.
            if (!aspectName.Equals(string.Empty, StringComparison.InvariantCultureIgnoreCase))
            {
                // The tabs are picked by page, not by index, as SetFocus may have removed some.
                if (aspectName.Equals("InfoCentre", StringComparison.InvariantCultureIgnoreCase) && tabControl.TabPages.Contains(tabPageInfoCenter))
                {
                    // The info centre is chosen without touching the aspect selection.
                    tabControl.SelectedTab = tabPageInfoCenter;
                    return;
                }

                // The name is matched case-insensitively against TVAspectNames, which is
                // index-aligned with tvAspect.Nodes. Setting the node raises AfterSelect, which
                // builds the quick task list.
                if (tabControl.TabPages.Contains(tabPageQSettings))
                {
                    tabControl.SelectedTab = tabPageQSettings;
                    // A name found nowhere in TVAspectNames leaves the quick settings tab with its
                    // current aspect.
                    for (int i = 0; i < TVAspectNames.Count; i++)
                    {
                        if (TVAspectNames[i].Equals(aspectName, System.StringComparison.InvariantCultureIgnoreCase))
                        {
                            tvAspect.SelectedNode = tvAspect.Nodes[i];
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>Event handler of handling updating current step.</summary>
        #region IStep Members
        public void UpdateStep()
        {
        }

        /// <summary>The step prepares the user interface.</summary>
        public void PrepareStep()
        {
        }

        /// <summary>
        /// The page supplies no title, description or banner of its own.
        /// </summary>
        public string Title
        {
            get { return null; }
        }

        public string[] Description
        {
            get { return null; }
        }

        public Image Banner
        {
            get { return null; }
        }

        /// <value>
        /// The next step after the user completes the task.
        /// </value>
        public IStep NextStep
        {
            // The page has no next step; it moves on through GoTask, and UpdateButtonStatus hides
            // the Next button.
            get { return null; }
        }

        /// <value>
        /// The previous step. Returns null if there is no previous step.
        /// </value>
        public IStep PrevStep
        {
            // Back returns to the main form's welcome step.
            get { return MainForm_.WelStep; }
        }

        /// <value>
        /// Set to true if the next step is available to the user, 
        /// False if it is not.
        /// </value>
        public bool NextStepIsAvailable
        {
            // Reports true even though this page has no next step.
            get { return true; }
        }

        /// <summary>
        /// Show this step.
        /// The Wizard will call this method to show this step.
        /// </summary>
        /// <param name="iTask">Current running task.</param>
        public void ShowStep(ITask iTask)
        {
            // Adding the page to the main form raises Load on the first add; it is brought to the
            // front and shown before any rebuild, so PopulateUI sees it as visible.
            MainForm_.Controls.Add(this);
            this.BringToFront();
            this.Show();

            // A pending refresh does the full population and clears the flag, so later calls take
            // the lighter path.
            if (MainForm_.RefreshLater)
            {
                PopulateUI();
                MainForm_.RefreshLater = false;
            }
            else
            {
                // Without a task the lists are rebuilt in the usual order; with one, the existing
                // trees are kept and SetFocus only reselects, which reruns the lookup.
                if (iTask == null)
                {
                    MainForm_.FindAspect();
                    BuildAspectTree(CurPhyAdapterIdx_);
                    BuildEasyTaskTree(CurPhyAdapterIdx_);
                }

                SetFocus();
            }

            // Buttons and animation are updated after the trees.
            UpdateButtonStatus();

            ShowAnimation();

            // The page waits for the user's choice (Go or a double-click); no task is performed meanwhile.
            MainForm_.PerformingTask = false;
        }

        /// <summary>
        /// Hide this step; it will clean up something.
        /// The Wizard will call this method to hide this step.
        /// </summary>
        /// <param name="iTask">Current running task.</param>
        /// <param name="movingForward">The direction of moving step.</param>
        public void HideStep(ITask iTask, bool movingForward)
        {
            this.Controls.Remove(this);
            this.Hide();
            // The page is hidden and detached from the main form; ShowStep adds it again.
            MainForm_.Controls.Remove(this);
        }
        #endregion

        /// <summary>Event handler of handling selection change</summary>
        /// <param name="sender">The object which raises the event.</param>
        /// <param name="e">EventArgs that contains the event data.</param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The flag is cleared first, so it is true only while the info centre tab is the
            // selected one.
            IsInfoCenterShowing_ = false;
            if (tabControl.SelectedTab == null)
            {
                return;
            }

            switch (tabControl.SelectedTab.Name)
            {
                case "tabPageEasySetup":
                    {
                        // An empty tree leaves the selection and focus alone.
                        int nRowCount = tvEasyTask.Nodes.Count;
                        if (nRowCount.Equals(0))
                        {
                            break;
                        }

                        if (tvEasyTask.SelectedNode == null)
                        {
                            tvEasyTask.SelectedNode = tvEasyTask.Nodes[0];
                        }
                        else
                        {
                            // As in SetFocus, clearing and resetting the selection makes
                            // AfterSelect run the lookup again for this tab.
                            TreeNode node = tvEasyTask.SelectedNode;
                            tvEasyTask.SelectedNode = null;
                            tvEasyTask.SelectedNode = node;
                        }
                        tvEasyTask.Focus();
                    }
                    break;

                case "tabPageQSettings":
                    // Mirrors SetFocus: with no aspects nothing happens; with no aspect selected
                    // the first is selected, otherwise the quick task node is reselected.
                    if (tvAspect.Nodes.Count.Equals(0))
                    {
                        break;
                    }

                    if (tvAspect.SelectedNode == null)
                    {
                        tvAspect.SelectedNode = tvAspect.Nodes[0];
                    }
                    else
                    {
                        TreeNode node = tvQuickTask.SelectedNode;
                        tvQuickTask.SelectedNode = null;
                        tvQuickTask.SelectedNode = node;
                    }
                    tvQuickTask.Focus();
                    break;

                case "tabPageInfoCenter":
                    // ShowInfoCenter runs before the flag is set, so inside that call
                    // IsInfoCenterShowing_ is still false.
                    ShowInfoCenter(true);
                    IsInfoCenterShowing_ = true;
                    break;

                default:
                    break;
            }
        }

        #region INamed Members

        /// <value>
        /// The instance name of current wizard.
        /// </value>
        public string InstanceName
        {
            get
            {
                // InstanceName, name and PersistentName all return the control's Name, set to
                // "TaskSelectionPage" by the designer code.
                return this.Name;
            }
        }

        public string name
        {
            get
            {
                return this.Name;
            }
        }

        /// <value>
        /// The persitent name of the current wizard.
        /// </value>
        public string PersistentName
        {
            get
            {
                return this.Name;
            }

            // Values assigned to PersistentName are discarded.
            set { }
        }

        /// <value>
        /// Gets a value indicating whether this task is visible.
        /// </value>
        public bool IsTaskInfoAvailable
        {
            // True while any tab remains; SetFocus removes the tabs whose content is empty.
            get { return tabControl.TabCount > 0; }
        }

        /// <value>
        /// The persistent ID.
        /// </value>
        public string PersistentID
        {
            // PersistentID is kept as given and starts as an empty string.
            get
            {
                return PersistentID_;
            }

            set
            {
                PersistentID_ = value;
            }
        }
        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskSelectionPage));
            this.label5 = new System.Windows.Forms.Label();
            this.lblDescritionForQuickTask = new System.Windows.Forms.Label();
            this.pbForAction = new System.Windows.Forms.PictureBox();
            this.lblAnswer = new System.Windows.Forms.Label();
            this.lblQuestion = new System.Windows.Forms.Label();
            this.iLAspect = new System.Windows.Forms.ImageList(this.components);
            this.iLTask = new System.Windows.Forms.ImageList(this.components);
            this.lblChooseWizard = new System.Windows.Forms.Label();
            this.lblChooseSettings = new System.Windows.Forms.Label();
            this.btnForEasyTaskGo = new System.Windows.Forms.Button();
            this.btnForQuickTaskGo = new System.Windows.Forms.Button();
            this.pbForTask = new System.Windows.Forms.PictureBox();
            this.lblDescriptionForEasyTask = new System.Windows.Forms.Label();
            this.panelTop = new System.Windows.Forms.Panel();
            this.pbAnimatedTip = new System.Windows.Forms.PictureBox();
            this.tvEasyTask = new System.Windows.Forms.TreeView();
            this.tvAspect = new System.Windows.Forms.TreeView();
            this.tvQuickTask = new System.Windows.Forms.TreeView();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageEasySetup = new System.Windows.Forms.TabPage();
            this.lblChooseWizard2 = new System.Windows.Forms.Label();
            this.tabPageQSettings = new System.Windows.Forms.TabPage();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.lblQuickSettings = new System.Windows.Forms.Label();
            this.tabPageInfoCenter = new System.Windows.Forms.TabPage();
            this.plugInPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbForAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForTask)).BeginInit();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimatedTip)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPageEasySetup.SuspendLayout();
            this.tabPageQSettings.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.tabPageInfoCenter.SuspendLayout();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // lblDescritionForQuickTask
            // 
            this.lblDescritionForQuickTask.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDescritionForQuickTask, "lblDescritionForQuickTask");
            this.lblDescritionForQuickTask.Name = "lblDescritionForQuickTask";
            // 
            // pbForAction
            // 
            resources.ApplyResources(this.pbForAction, "pbForAction");
            this.pbForAction.Name = "pbForAction";
            this.pbForAction.TabStop = false;
            // 
            // lblAnswer
            // 
            this.lblAnswer.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblAnswer, "lblAnswer");
            this.lblAnswer.Name = "lblAnswer";
            // 
            // lblQuestion
            // 
            this.lblQuestion.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblQuestion, "lblQuestion");
            this.lblQuestion.Name = "lblQuestion";
            // 
            // iLAspect
            // 
            this.iLAspect.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLAspect.ImageStream")));
            this.iLAspect.TransparentColor = System.Drawing.Color.Transparent;
            this.iLAspect.Images.SetKeyName(0, "");
            this.iLAspect.Images.SetKeyName(1, "");
            // 
            // iLTask
            // 
            this.iLTask.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLTask.ImageStream")));
            this.iLTask.TransparentColor = System.Drawing.Color.Transparent;
            this.iLTask.Images.SetKeyName(0, "");
            this.iLTask.Images.SetKeyName(1, "");
            // 
            // lblChooseWizard
            // 
            this.lblChooseWizard.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblChooseWizard, "lblChooseWizard");
            this.lblChooseWizard.Name = "lblChooseWizard";
            // 
            // lblChooseSettings
            // 
            this.lblChooseSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblChooseSettings, "lblChooseSettings");
            this.lblChooseSettings.Name = "lblChooseSettings";
            // 
            // btnForEasyTaskGo
            // 
            resources.ApplyResources(this.btnForEasyTaskGo, "btnForEasyTaskGo");
            this.btnForEasyTaskGo.Name = "btnForEasyTaskGo";
            this.btnForEasyTaskGo.Click += new System.EventHandler(this.btnForEasyTaskGo_Click);
            // 
            // btnForQuickTaskGo
            // 
            resources.ApplyResources(this.btnForQuickTaskGo, "btnForQuickTaskGo");
            this.btnForQuickTaskGo.Name = "btnForQuickTaskGo";
            this.btnForQuickTaskGo.Click += new System.EventHandler(this.btnForQuickGo_Click);
            // 
            // pbForTask
            // 
            resources.ApplyResources(this.pbForTask, "pbForTask");
            this.pbForTask.Name = "pbForTask";
            this.pbForTask.TabStop = false;
            // 
            // lblDescriptionForEasyTask
            // 
            this.lblDescriptionForEasyTask.BackColor = System.Drawing.SystemColors.Control;
            this.lblDescriptionForEasyTask.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDescriptionForEasyTask, "lblDescriptionForEasyTask");
            this.lblDescriptionForEasyTask.Name = "lblDescriptionForEasyTask";
            // 
            // panelTop
            // 
            this.panelTop.BackColor = System.Drawing.SystemColors.Window;
            this.panelTop.Controls.Add(this.pbAnimatedTip);
            this.panelTop.Controls.Add(this.lblQuestion);
            this.panelTop.Controls.Add(this.lblAnswer);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // pbAnimatedTip
            // 
            this.pbAnimatedTip.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.pbAnimatedTip, "pbAnimatedTip");
            this.pbAnimatedTip.Name = "pbAnimatedTip";
            this.pbAnimatedTip.TabStop = false;
            // 
            // tvEasyTask
            // 
            this.tvEasyTask.BackColor = System.Drawing.SystemColors.Window;
            this.tvEasyTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tvEasyTask, "tvEasyTask");
            this.tvEasyTask.ImageList = this.iLTask;
            this.tvEasyTask.Name = "tvEasyTask";
            this.tvEasyTask.ShowLines = false;
            this.tvEasyTask.ShowPlusMinus = false;
            this.tvEasyTask.ShowRootLines = false;
            this.tvEasyTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvEasyTask_AfterSelect);
            this.tvEasyTask.DoubleClick += new System.EventHandler(this.tvEasyTask_DoubleClick);
            // 
            // tvAspect
            // 
            this.tvAspect.BackColor = System.Drawing.SystemColors.Window;
            this.tvAspect.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.tvAspect, "tvAspect");
            this.tvAspect.ImageList = this.iLAspect;
            this.tvAspect.Name = "tvAspect";
            this.tvAspect.ShowLines = false;
            this.tvAspect.ShowPlusMinus = false;
            this.tvAspect.ShowRootLines = false;
            this.tvAspect.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvAspect_AfterSelect);
            // 
            // tvQuickTask
            // 
            this.tvQuickTask.BackColor = System.Drawing.SystemColors.Window;
            this.tvQuickTask.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tvQuickTask.HideSelection = false;
            resources.ApplyResources(this.tvQuickTask, "tvQuickTask");
            this.tvQuickTask.Name = "tvQuickTask";
            this.tvQuickTask.ShowLines = false;
            this.tvQuickTask.ShowPlusMinus = false;
            this.tvQuickTask.ShowRootLines = false;
            this.tvQuickTask.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvQuickTask_AfterSelect);
            this.tvQuickTask.DoubleClick += new System.EventHandler(this.tvQuickTask_DoubleClick);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageEasySetup);
            this.tabControl.Controls.Add(this.tabPageQSettings);
            this.tabControl.Controls.Add(this.tabPageInfoCenter);
            resources.ApplyResources(this.tabControl, "tabControl");
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageEasySetup
            // 
            this.tabPageEasySetup.Controls.Add(this.tvEasyTask);
            this.tabPageEasySetup.Controls.Add(this.pbForTask);
            this.tabPageEasySetup.Controls.Add(this.lblDescriptionForEasyTask);
            this.tabPageEasySetup.Controls.Add(this.btnForEasyTaskGo);
            this.tabPageEasySetup.Controls.Add(this.lblChooseWizard2);
            this.tabPageEasySetup.Controls.Add(this.lblChooseWizard);
            resources.ApplyResources(this.tabPageEasySetup, "tabPageEasySetup");
            this.tabPageEasySetup.Name = "tabPageEasySetup";
            // 
            // lblChooseWizard2
            // 
            this.lblChooseWizard2.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblChooseWizard2, "lblChooseWizard2");
            this.lblChooseWizard2.Name = "lblChooseWizard2";
            // 
            // tabPageQSettings
            // 
            this.tabPageQSettings.Controls.Add(this.groupBox);
            this.tabPageQSettings.Controls.Add(this.lblQuickSettings);
            this.tabPageQSettings.Controls.Add(this.tvAspect);
            this.tabPageQSettings.Controls.Add(this.lblChooseSettings);
            resources.ApplyResources(this.tabPageQSettings, "tabPageQSettings");
            this.tabPageQSettings.Name = "tabPageQSettings";
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add(this.tvQuickTask);
            this.groupBox.Controls.Add(this.pbForAction);
            this.groupBox.Controls.Add(this.lblDescritionForQuickTask);
            this.groupBox.Controls.Add(this.btnForQuickTaskGo);
            this.groupBox.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBox, "groupBox");
            this.groupBox.Name = "groupBox";
            this.groupBox.TabStop = false;
            // 
            // lblQuickSettings
            // 
            this.lblQuickSettings.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblQuickSettings, "lblQuickSettings");
            this.lblQuickSettings.Name = "lblQuickSettings";
            // 
            // tabPageInfoCenter
            // 
            this.tabPageInfoCenter.Controls.Add(this.plugInPanel);
            resources.ApplyResources(this.tabPageInfoCenter, "tabPageInfoCenter");
            this.tabPageInfoCenter.Name = "tabPageInfoCenter";
            // 
            // plugInPanel
            // 
            resources.ApplyResources(this.plugInPanel, "plugInPanel");
            this.plugInPanel.Name = "plugInPanel";
            // 
            // TaskSelectionPage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.label5);
            this.Name = "TaskSelectionPage";
            this.Load += new System.EventHandler(this.TaskSelectionPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbForAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbForTask)).EndInit();
            this.panelTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbAnimatedTip)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPageEasySetup.ResumeLayout(false);
            this.tabPageQSettings.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.tabPageInfoCenter.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>The helper class to store aspect information.</summary>
        public class AspectItem
        {
            /// <summary>
            /// The first aspect met for this slot; its menu text names the node in the aspect tree.
            /// </summary>
            public IWZAspect Aspect;

            /// <summary>
            /// Aspects at the same slot on other included adapters, indexed by adapter position; an
            /// entry stays null when that adapter's aspect has no tasks.
            /// </summary>
            public IWZAspect[] Cousin;

            /// <summary>
            /// Fields are filled by BuildAspectTree after construction.
            /// </summary>
            public AspectItem()
            {
            }
        }

        /// <summary>
        /// Persistent ID of the caste whose adapters BuildAspectTree filters by the selected
        /// physical adapter.
        /// </summary>
        private static readonly string GRAPHICS = "Graphics";
    }
}
