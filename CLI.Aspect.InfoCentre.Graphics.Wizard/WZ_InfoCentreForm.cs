/*
 * A user control with two tabs: graphics software at tab index 0 and graphics hardware at index 1.
 * Each tab is a two-column list drawn from InfoCentreInformation objects made by
 * InformationFactory. Populate stores the aspect and reads the OS type. It then rebuilds both
 * information lists and redraws the selected tab. The software list always describes only the
 * aspect's own adapter. The hardware list can instead cover every displayable adapter, grouped by
 * association and sorted by state. A context menu copies selected or all rows of the visible tab
 * to the clipboard as tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

using WIZARDControl = VELVIVEX.CLI.Component.Wizard.Shared.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    /// <summary>
    /// UI class for the Information Centre.
    /// </summary>
    public sealed class WZ_InfoCentreForm : UserControl
    {
    #region "DATA MEMBERS"
        private const string FORM_NAME = "WZ_InformationCentreForm";
        private readonly StringHolder stringHolder;
        private IWZAspect iWZAspect;
        /// <summary>
        /// Both lists are cleared and refilled on every Populate and are read again on each tab
        /// change.
        /// </summary>
        List<InfoCentreInformation> hwInfoList = new List<InfoCentreInformation>();
        List<InfoCentreInformation> swInfoList = new List<InfoCentreInformation>();
        static readonly string Dashboard_Name = "Dashboard";
        static readonly string ShowAllAdapters_Name = "ShowAllAdapters";
        /// <summary>
        /// Decided once in the constructor; when true, the hardware tab lists every displayable
        /// adapter instead of just this aspect's one.
        /// </summary>
        private bool showAllAdapters;

        bool disposed = false;

        /// <summary>
        /// Set in Populate before FillUIInfo, because IsDisplayableAdapter reads it to reclassify
        /// disabled adapters.
        /// </summary>
        bool OsVista;

        private System.ComponentModel.Container components = null;
        private TabControl tabControlInfoType;
        private TabPage GraphicsSoftwareTabPage;
        private TabPage GraphicsHardwareTabPage;
        private ListView lstviewSoftware;
        private ColumnHeader colItemSotware;
        private ColumnHeader colValueSoftware;
        private ListView lstvwHardware;
        private ColumnHeader colItemHardware;
        private ColumnHeader colValuehardware;
        private ContextMenu contextMenuListView;
        private MenuItem CopySelected;
        private MenuItem CopyAll;
    #endregion

        /// <summary>
        /// Construction
        /// </summary>
        public WZ_InfoCentreForm(StringHolder stringHolderInput)
        {
            if (null == stringHolderInput)
                LogMessages.ReportNullArgumentAndThrowException("stringHolderInput");

            // Failures here are logged and not rethrown, so the caller can get a control whose
            // setup stopped partway.
            try
            {
                stringHolder = stringHolderInput;
                disposed = false;
                InitializeComponent();
                ResourceManager.ApplyResources(this);
                // From version 2 on, all adapters are always shown. Below that, the setting
                // ShowAllAdapters under the Dashboard/caste/Info Centre path is read, and all
                // adapters are shown unless Services.FALSE reports it as false.
                if (Generations.Version >= 2)
                {
                    showAllAdapters = true;
                }
                else
                {
                    string[] Dashboard_Show_All = new string[] { Dashboard_Name, SGraphicsCaste.CasteName, SGraphicsCaste.InfoCentre_Name };
                    showAllAdapters = !(Services.FALSE(Settings.ReadSetting(Dashboard_Show_All, ShowAllAdapters_Name)));
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, ".ctor failed to construct!");
            }
        }

        /// <summary>
        /// Asks the caste for its current adapters, whereas the other overload uses the adapters
        /// passed with a caste update. If the caste has no IGraphicsCaste, only an error is logged,
        /// and the control is still shown with its previous lists.
        /// </summary>
        internal void Populate(IWZAspect _iWZAspect, bool showControls)
        {
            // Must be set before FillUIInfo, which uses it to find this aspect's adapter index.
            iWZAspect = _iWZAspect;
            SGraphicsCaste sgc = iWZAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            IGraphicsCaste igc = sgc.ICaste as IGraphicsCaste;
            if (null == igc)
            {
                LogMessages.LogError("newSCaste is not of type SGraphicsCaste!!");
            }
            else
            {
                OsVista = igc.IsOSTypeVistaOrAbove();
                SAdapter[] sAdapters = igc.GetSAdapters();
                FillUIInfo(sgc, sAdapters);
            }

            BringToFront();
            Show();
            PopulateUI();
        }

        /// <summary>
        /// Fills the UI with the information of the given caste and adapters.
        /// </summary>
        internal void Populate(IWZAspect _iWZAspect, bool showControls, SCaste newSCaste, SAdapter[] newSAdapters)
        {
            iWZAspect = _iWZAspect;
            SGraphicsCaste sgc = newSCaste as SGraphicsCaste;
            IGraphicsCaste igc = sgc.ICaste as IGraphicsCaste;
            if (null == igc)
            {
                LogMessages.LogError("newSCaste is not of type SGraphicsCaste!!");
            }
            else
            {
                OsVista = igc.IsOSTypeVistaOrAbove();
                FillUIInfo(sgc, newSAdapters);
            }

            BringToFront();
            Show();
            PopulateUI();
        }

        /// <summary>
        /// Only hides the control and drops the aspect; the control stays in the panel and can be
        /// populated again.
        /// </summary>
        internal void Destroy()
        {
            Hide();

            iWZAspect = null;
        }

        /// <summary>
        /// Releases the resources used by this control.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls do nothing, and base.Dispose still runs if
            // releasing components throws.
            if (false == disposed)
            {
                disposed = true;
                {
                    try
                    {
                        if (true == disposing)
                        {
                            if (components != null)
                            {
                                components.Dispose();
                                components = null;
                            }
                        }
                    }
                    // release base class resources
                    finally
                    {
                        base.Dispose(disposing);
                    }
                }
            }
        }

        private void FillUIInfo(SGraphicsCaste sgc, SAdapter[] sAdapters)
        {
            // Software is filled first, then hardware. Each call clears its own list, so these two
            // calls never mix entries.
            FillUIInfo(sgc, sAdapters, swInfoList, InformationType.GraphicsSoftware);
            FillUIInfo(sgc, sAdapters, hwInfoList, InformationType.GraphicsHardware);
        }

        private void FillUIInfo(SGraphicsCaste sgc, SAdapter[] sAdapters, List<InfoCentreInformation> informationList, InformationType infoType)
        {
            if ( null == sgc)
                LogMessages.ReportNullArgumentAndThrowException("sgc");

            informationList.Clear();
            // Software always takes this branch. Hardware takes it only when showAllAdapters is
            // false, giving one entry for the adapter at the aspect's SAdapter.Index in sAdapters.
            if (false == showAllAdapters || InformationType.GraphicsHardware != infoType)
            {
                SGraphicsAdapter sga = sAdapters[iWZAspect.Adapter.SAdapter.Index] as SGraphicsAdapter;
                InfoCentreInformation info = InformationFactory.NewInfoCentreInformation(infoType);
                info.Initialize(sgc, sga, stringHolder, InformationFormatType.ListOneInstance, InfoCentreAdapterType.NotPresent);
                informationList.Add(info);
            }
            else
            {
                // Keyed by an adapter index. Each key stands for one group of associated adapters
                // and holds the best-ranked adapter seen for that group.
                Dictionary<int, InfoCentreAdapterItem> tempMap = new Dictionary<int, InfoCentreAdapterItem>();
                for (int i = 0; i < sAdapters.Length; i++)
                {
                    SGraphicsAdapter sga = sAdapters[i] as SGraphicsAdapter;
                    InfoCentreAdapterType ad = InfoCentreAdapterType.NotPresent;
                    if (null != sga)
                    {
                        IGraphicsAdapter iga = sga.IAdapter as IGraphicsAdapter;
                        if (null != iga && IsDisplayableAdapter(sga, iga.GetGraphicsAdapterVersions(), ref ad))
                        {
                            InfoCentreAdapterItem item = new InfoCentreAdapterItem(sga, ad);

                            List<int> associatedAdapters = new List<int>(sga.GetAssociatedAllAdapters());

                            bool found = false;
                            // The first associated index that is already a key decides the group.
                            // Example: adapter 3 lists 1 as associated and key 1 holds adapter 1.
                            // Adapter 3 then replaces it only if its AdapterType compares greater,
                            // and no new key is added either way.
                            foreach (int index in associatedAdapters)
                            {
                                if (tempMap.ContainsKey(index))
                                {
                                    if (item.AdapterType > tempMap[index].AdapterType)
                                    {
                                        tempMap[index] = item;
                                    }
                                    found = true;
                                    break;
                                }
                            }
                            // No associated adapter is in the map yet, so this adapter starts a
                            // new group under its own index.
                            if (false == found)
                            {
                                tempMap.Add(sga.Index, item); 
                            }
                        }
                    }
                }

                List<InfoCentreAdapterItem> tempList = new List<InfoCentreAdapterItem>(tempMap.Values);
                // Dictionary order is not used; the final order comes only from
                // AdapterItemCompare.
                tempList.Sort(AdapterItemCompare);
                foreach (InfoCentreAdapterItem item in tempList)
                {
                    InfoCentreInformation info = InformationFactory.NewInfoCentreInformation(infoType);
                    info.Initialize(sgc, item.SGA, stringHolder, InformationFormatType.ListMultiples, item.AdapterType);
                    informationList.Add(info);
                }
            }
        }

        /// <summary>
        /// Compares item2 with item1, so larger types come first (descending order), with Enabled
        /// and Linked swapped first.
        /// </summary>
        private int AdapterItemCompare(InfoCentreAdapterItem item1, InfoCentreAdapterItem item2)
        {
            return SwapAdaterTypeForCompare(item2.AdapterType).CompareTo(SwapAdaterTypeForCompare(item1.AdapterType));
        }


        /// <summary>
        /// Makes Enabled rank where Linked would and Linked rank where Enabled would. All other
        /// types keep their own value.
        /// </summary>
        private InfoCentreAdapterType SwapAdaterTypeForCompare(InfoCentreAdapterType adType)
        {
            switch (adType)
            {
                case InfoCentreAdapterType.Enabled:
                    return InfoCentreAdapterType.Linked;
                case InfoCentreAdapterType.Linked:
                    return InfoCentreAdapterType.Enabled;
                default:
                    return adType;
            }
        }


        /// <summary>
        /// Sets adapterType and returns true unless it ends as NotPresent.
        /// </summary>
        private bool IsDisplayableAdapter(SGraphicsAdapter sga, GraphicsAdapterVersions gaVersions, ref InfoCentreAdapterType adapterType)
        {
            if (null == sga)
                LogMessages.ReportNullArgumentAndThrowException("sga");

            // Checked in order: Primary if the primary display's control is current; else Enabled
            // if active; else Linked if linked; else Disabled if present; otherwise NotPresent.
            adapterType = sga.DisplaysManagerInfo.Primary.Control.Current ? InfoCentreAdapterType.Primary
                          : !sga.Active ? !sga.Linked ? sga.Present && !sga.Active && !sga.Linked ? InfoCentreAdapterType.Disabled : InfoCentreAdapterType.NotPresent : InfoCentreAdapterType.Linked : InfoCentreAdapterType.Enabled;

            // On Vista or later, a disabled adapter whose BIOS version is null or blank is treated
            // as not present, which drops it from the list.
            if ((OsVista) && (InfoCentreAdapterType.Disabled == adapterType))
            {
                if ((null == gaVersions.BIOSVersion) || (0 >= gaVersions.BIOSVersion.Trim().Length))
                {
                    adapterType = InfoCentreAdapterType.NotPresent;
                }
            }
            return !(InfoCentreAdapterType.NotPresent == adapterType);
        }

        /// <summary>
        /// Reuses the tab-change handler with null arguments to redraw whichever tab is selected;
        /// the handler ignores its arguments.
        /// </summary>
        private void PopulateUI()
        {
            try
            {
                tabControlInfoType_SelectedIndexChanged(null, null);
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "PopulateUI failed!!");
            }
        }

        /// <summary>
        /// Called when Tabs are changed between Hardware and Software.
        /// </summary>
        private void tabControlInfoType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabControlInfoType.SelectedIndex == 0)
                ShowInfo(lstviewSoftware, swInfoList);
            else
                ShowInfo(lstvwHardware, hwInfoList);
        }

        /// <summary>
        /// Rebuilds the list from scratch inside BeginUpdate and EndUpdate, so the control redraws
        /// once. Errors are logged and not rethrown.
        /// </summary>
        private void ShowInfo(ListView lstView, List<InfoCentreInformation> infoList)
        {
            try
            {
                lstView.BeginUpdate();
                lstView.Items.Clear();
                bool newtabs = false;
                foreach (InfoCentreInformation info in infoList)
                {
                    if (null != info)
                    {
                        // Once any entry has produced rows, every later non-null entry adds two
                        // blank rows first, even if it then adds no rows of its own.
                        if (newtabs == true)
                        {
                            for (int i = 0; i < 2; i++)
                            {
                                ListViewItem lviTabs = new ListViewItem(string.Empty);
                                lstView.Items.Add(lviTabs);
                            }
                        }
                        List<OneInfoItem> items = info.GetInfoItems();
                        if (null != items && 0 < items.Count)
                        {
                            foreach (OneInfoItem item in items)
                            {
                                ListViewItem lvi = null;
                                // A new-group item gets one blank row before its own row.
                                if (ItemType.itemNewGroup == item.itemType)
                                {
                                    lvi = new ListViewItem(string.Empty);
                                    lstView.Items.Add(lvi);
                                }

                                // The label goes in the first column and the value in the second,
                                // as a sub-item.
                                lvi = new ListViewItem(item.itemLabel);
                                if (ItemType.ItemHeadline == item.itemType)
                                {
                                    System.Drawing.Font font = new System.Drawing.Font(lvi.Font, System.Drawing.FontStyle.Bold);
                                    lvi.Font = font;
                                }
                                lvi.SubItems.Add(item.itemValue);
                                lstView.Items.Add(lvi);
                            }
                            newtabs = true;
                        }
                    }
                }
                lstView.EndUpdate();
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception, "ShowInfo failed!!");
            }
        }

        /// <summary>
        /// Copy all items to the clipboard
        /// </summary>
        private void CopyAll_Click(object sender, EventArgs e)
        {
            CopyToClipboard(false);
        }

        /// <summary>
        /// Copy selected items to the clipboard
        /// </summary>
        private void CopySelected_Click(object sender, EventArgs e)
        {
            CopyToClipboard(true);
        }

        /// <summary>
        /// Copy selected(or all) items to the clipboard
        /// </summary>
        /// <param name="SelectedOnly">Copy selected only if true, copy all items in list if false</param>
        private void CopyToClipboard(bool SelectedOnly)
        {
            // Only the visible tab's list is copied. Each copied row ends every cell with a tab
            // and ends with a newline: a row with cells Label and Value becomes
            // "Label\tValue\t\n".
            string strClipboard = "";
            ListView.ListViewItemCollection lviItems =
                (tabControlInfoType.SelectedIndex == 0) ?
                lstviewSoftware.Items : lstvwHardware.Items;

            for (int i = 0; i < lviItems.Count; i++)
            {
                ListViewItem lvi = lviItems[i];
                if (!SelectedOnly || lvi.Selected)
                {
                    ListViewItem.ListViewSubItemCollection lvsi = lvi.SubItems;
                    for (int j = 0; j < lvsi.Count; j++)
                    {
                        strClipboard += lvsi[j].Text;
                        strClipboard += "\t";
                    }
                    strClipboard += "\n";
                }
            }
            // Nothing is placed on the clipboard when no rows were copied. With the copy flag
            // true, the text stays on the clipboard after the application exits. Clipboard
            // failures are logged.
            if (strClipboard.Length > 0)
            {
                try
                {
                    Clipboard.SetDataObject(strClipboard, true);
                }
                catch (Exception exception)
                {
                    LogMessages.Exception(exception, "Copy to Clipboard failed");
                }
            }
        }

        /// <summary>
        /// Required method for Designer support. None of the code should be modifed
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager rm = new ComponentResourceManager(typeof(WZ_InfoCentreForm));
            this.tabControlInfoType = new System.Windows.Forms.TabControl();
            this.contextMenuListView = new System.Windows.Forms.ContextMenu();
            this.CopySelected = new System.Windows.Forms.MenuItem();
            this.CopyAll = new System.Windows.Forms.MenuItem();
            this.GraphicsSoftwareTabPage = new System.Windows.Forms.TabPage();
            this.lstviewSoftware = new System.Windows.Forms.ListView();
            this.colItemSotware = new System.Windows.Forms.ColumnHeader();
            this.colValueSoftware = new System.Windows.Forms.ColumnHeader();
            this.GraphicsHardwareTabPage = new System.Windows.Forms.TabPage();
            this.lstvwHardware = new System.Windows.Forms.ListView();
            this.colItemHardware = new System.Windows.Forms.ColumnHeader();
            this.colValuehardware = new System.Windows.Forms.ColumnHeader();
            this.tabControlInfoType.SuspendLayout();
            this.GraphicsSoftwareTabPage.SuspendLayout();
            this.GraphicsHardwareTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlInfoType
            // 
            this.tabControlInfoType.ContextMenu = this.contextMenuListView;
            this.tabControlInfoType.Controls.Add(this.GraphicsSoftwareTabPage);
            this.tabControlInfoType.Controls.Add(this.GraphicsHardwareTabPage);
            rm.ApplyResources(this.tabControlInfoType, "tabControlInfoType");
            this.tabControlInfoType.Name = "tabControlInfoType";
            this.tabControlInfoType.SelectedIndex = 0;
            this.tabControlInfoType.SelectedIndexChanged += new System.EventHandler(this.tabControlInfoType_SelectedIndexChanged);
            // 
            // contextMenuListView
            // 
            this.contextMenuListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.CopySelected,
            this.CopyAll});
            // 
            // CopySelected
            // 
            this.CopySelected.Index = 0;
            rm.ApplyResources(this.CopySelected, "CopySelected");
            this.CopySelected.Click += new System.EventHandler(this.CopySelected_Click);
            // 
            // CopyAll
            // 
            this.CopyAll.Index = 1;
            rm.ApplyResources(this.CopyAll, "CopyAll");
            this.CopyAll.Click += new System.EventHandler(this.CopyAll_Click);
            // 
            // GraphicsSoftwareTabPage
            // 
            this.GraphicsSoftwareTabPage.Controls.Add(this.lstviewSoftware);
            rm.ApplyResources(this.GraphicsSoftwareTabPage, "GraphicsSoftwareTabPage");
            this.GraphicsSoftwareTabPage.Name = "GraphicsSoftwareTabPage";
            // 
            // lstviewSoftware
            // 
            this.lstviewSoftware.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItemSotware,
            this.colValueSoftware});
            this.lstviewSoftware.FullRowSelect = true;
            this.lstviewSoftware.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            rm.ApplyResources(this.lstviewSoftware, "lstviewSoftware");
            this.lstviewSoftware.Name = "lstviewSoftware";
            this.lstviewSoftware.UseCompatibleStateImageBehavior = false;
            this.lstviewSoftware.View = System.Windows.Forms.View.Details;
            // 
            // colItemSotware
            // 
            rm.ApplyResources(this.colItemSotware, "colItemSotware");
            // 
            // colValueSoftware
            // 
            rm.ApplyResources(this.colValueSoftware, "colValueSoftware");
            // 
            // GraphicsHardwareTabPage
            // 
            this.GraphicsHardwareTabPage.Controls.Add(this.lstvwHardware);
            rm.ApplyResources(this.GraphicsHardwareTabPage, "GraphicsHardwareTabPage");
            this.GraphicsHardwareTabPage.Name = "GraphicsHardwareTabPage";
            // 
            // lstvwHardware
            // 
            this.lstvwHardware.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItemHardware,
            this.colValuehardware});
            this.lstvwHardware.FullRowSelect = true;
            this.lstvwHardware.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvwHardware.HideSelection = false;
            rm.ApplyResources(this.lstvwHardware, "lstvwHardware");
            this.lstvwHardware.Name = "lstvwHardware";
            this.lstvwHardware.UseCompatibleStateImageBehavior = false;
            this.lstvwHardware.View = System.Windows.Forms.View.Details;
            // 
            // colItemHardware
            // 
            rm.ApplyResources(this.colItemHardware, "colItemHardware");
            // 
            // colValuehardware
            // 
            rm.ApplyResources(this.colValuehardware, "colValuehardware");
            // 
            // WZ_InfoCentreForm
            // 
            rm.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tabControlInfoType);
            this.Name = "WZ_InfoCentreForm";
            this.tabControlInfoType.ResumeLayout(false);
            this.GraphicsSoftwareTabPage.ResumeLayout(false);
            this.GraphicsHardwareTabPage.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }


    /// <summary>
    /// Pairs an adapter with the type IsDisplayableAdapter gave it. It is the grouping map's value
    /// and the sort key in FillUIInfo.
    /// </summary>
    internal struct InfoCentreAdapterItem
    {
        private SGraphicsAdapter SGA_;
        private InfoCentreAdapterType AdapterType_;

        public InfoCentreAdapterItem(SGraphicsAdapter sga, InfoCentreAdapterType adType)
        {
            SGA_ = sga;
            AdapterType_ = adType;
        }

        public SGraphicsAdapter SGA
        {
            get { return SGA_; }
        }

        public InfoCentreAdapterType AdapterType
        {
            get { return AdapterType_; }
        }

    }
}
