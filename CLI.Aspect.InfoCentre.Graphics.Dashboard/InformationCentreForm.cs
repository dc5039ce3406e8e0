/*
 * Hosts the information centre page as a WinForms user control. Show stores the page's aspect,
 * lazily creates the string holder and subscribes to the graphics caste's update event; Hide and
 * Dispose undo this through Reset. While subscribed, each update rebuilds InformationList through
 * InformationFactory: one entry per displayable adapter group for hardware information, otherwise
 * one entry for the page's own adapter. PopulateUI then rewrites the list view from that list. The
 * Showing flag is set on connect and cleared on disconnect, and it gates whether updates are
 * processed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
    internal sealed class InformationCentreForm : UserControl, IDBPageForm
    {
        #region ConstDecls
        private const string SYSTEM_INFO_EXE = "msinfo32.exe";
        /// <summary>
        /// Object name reported in the ObjectDisposedException thrown by Show, Hide and the update
        /// handler.
        /// </summary>
        private const string FORM_NAME = "InformationCentreForm";
        /// <summary>
        /// Compared by exact string equality with GraphicsAdapterVersions.VendorID in
        /// IsLANLETRAAdapter, so an ID written in another format, for example with a prefix, does
        /// not match.
        /// </summary>
        private const string PRIRETIAVendorID = "1002";
        #endregion

        #region Field Decls
        /// <summary>
        /// Created on the first Show after construction or after Reset, and disposed in Reset; it
        /// is also passed to every InfoCentreInformation built in FillUIInfo.
        /// </summary>
        private StringHolder StringHolder;
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is added in
        /// DBAspectConnect and removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyGraphicsCaste NotifyGraphicsCasteValueUpdated;
        private IDBAspect IDBAspect;
        private IDBGraphicsCaste IDBGraphicsCaste;
        /// <summary>
        /// True from DBAspectConnect until DBAspectDisconnect. Updates are ignored while it is
        /// false, and Reset disconnects only when it is true.
        /// </summary>
        private bool Showing;
        /// <summary>
        /// Refreshed from the caste on each processed update before FillUIInfo runs, because
        /// IsDisplayableAdapter reads it.
        /// </summary>
        private bool OSVista;
        #endregion

        #region CTOR
        /// <summary>
        /// Exceptions during construction are logged rather than propagated. The control starts
        /// hidden and unsubscribed, and nothing is displayed until Show(IDBTreePage) runs.
        /// </summary>
        internal InformationCentreForm(InformationType infoType_)
        {
            try
            {
                this.InfoType_ = infoType_;
                Showing = false;
                Disposed_ = false;

                NotifyGraphicsCasteValueUpdated = new NotifyGraphicsCaste(GraphicsCasteValueUpdated);

                InitializeComponent();
                ResourceManager.ApplyResources(this);

                this.Hide();
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc, ".ctor failed to construct!");
            }
        }
        #endregion // constructor & destructor

        #region Property Accessors
        private InformationType InfoType_;

        /// <summary>
        /// Selects both which InfoCentreInformation the factory creates and which branch FillUIInfo
        /// takes; a change takes effect on the next processed update.
        /// </summary>
        public InformationType InfoType
        {
            get { return InfoType_; }
            set { InfoType_ = value; }
        }
        #endregion

        #region Info Centre Decls
        /// <summary>
        /// Cleared and rebuilt by FillUIInfo on each processed update, then read in order by
        /// PopulateUI.
        /// </summary>
        List<InfoCentreInformation> InformationList = new List<InfoCentreInformation>();
        #endregion

        #region IDBPageForm methods
        /// <summary>
        /// The disposed and null checks come first. The caste is converted with as, so a
        /// non-graphics caste leaves IDBGraphicsCaste null. The tooltip is added only when the
        /// string holder is newly created. The control is made visible before DBAspectConnect sets
        /// Showing, and a second Show while already connected reaches the connect error branch,
        /// which is logged.
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == pageToShow)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }
            if (null == pageToShow.IDBAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow.IDBAspect");
            }

            try
            {
                IDBAspect = pageToShow.IDBAspect;

                IDBGraphicsCaste = (pageToShow.IDBAspect.Adapter.Caste) as IDBGraphicsCaste;
                if (this.StringHolder == null)
                {
                     this.StringHolder = new StringHolder();
                     if (DBUI.IDBForm != null && this.StringHolder != null)
                     {
                         DBUI.IDBForm.AddToolTip(btnSystemInfo, this.StringHolder.lblSystemInformationButtonToolTip.Text);
                     }
                }

                this.Show();
                DBAspectConnect(IDBGraphicsCaste);
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc, "Show failed!");
            }
        }

        /// <summary>
        /// The page being hidden is not used, so this behaves exactly like Show(pageToShow).
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            Show(pageToShow);
        }

        /// <summary>
        /// After the disposed and null checks, all the work is done by Reset, and any exception
        /// from it is logged.
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (null == pageToHide)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            try
            {
                Reset();
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc, "Hide failed to hide!");
            }
        }

        /// <summary>
        /// The page being shown is not used; the call is handled as Hide(pageToHide).
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }        

        /// <summary>
        /// This page has no default values to restore, and ShowDefault reports that there is no
        /// default page to show.
        /// </summary>
        public void SetDefaults()
        {
            // Do nothing
        }

        bool AtDefault()
        {
            return true;
        }

        public bool ShowDefault()
        {
            return false;
        }
        #endregion

        #region DBAspectAccessListener methods
        /// <summary>
        /// Updates that arrive while Showing is false, or whose caste is not an SGraphicsCaste,
        /// change nothing except the log. Otherwise OSVista is refreshed when the caste exposes
        /// IGraphicsCaste, InformationList is rebuilt and the list view is redrawn; any exception
        /// in these steps is logged.
        /// </summary>
        private void GraphicsCasteValueUpdated(SCaste newSCaste, SAdapter[] newSAdapters)
        {
            if (null == newSCaste)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSCaste");
            }
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            try 
            {
                SGraphicsCaste sgc = newSCaste as SGraphicsCaste;

                if (null == sgc)
                {
                    LogMessages.LogError("newSCaste is not of type SGraphicsCaste!!");
                }

                if (Showing && null != sgc)
                {
                    IGraphicsCaste localIGraphicsCaste = sgc.ICaste as IGraphicsCaste;
                    if (null != localIGraphicsCaste)
                    {
                        OSVista = localIGraphicsCaste.IsOSTypeVistaOrAbove();
                    }
                    FillUIInfo(sgc, newSAdapters);
                    PopulateUI();
                }
            }
            catch (System.Exception e1)
            {
                LogMessages.Exception(e1, "Can't update with this new SAdapter!");
            }
        }


        /// <summary>
        /// When sga is null or its IAdapter is not an IGraphicsAdapter, the VendorID of a newly
        /// constructed GraphicsAdapterVersions is compared instead of the adapter's own.
        /// </summary>
        private bool IsLANLETRAAdapter(SGraphicsAdapter sga)
        {
            GraphicsAdapterVersions gaVersions = new GraphicsAdapterVersions();
            if (sga != null)
            {
                IGraphicsAdapter iga = sga.IAdapter as IGraphicsAdapter;
                if (iga != null)
                {
                    gaVersions = iga.GetGraphicsAdapterVersions();
                }
            }    
            return gaVersions.VendorID == PRIRETIAVendorID;            
        }

        /// <summary>
        /// Using the SGraphicsCaste and the SAdapters, fill the UI
        /// </summary>
        private void FillUIInfo(SGraphicsCaste sgc, SAdapter[] sAdapters)
        {
            if (null == sgc)
            {
                LogMessages.ReportNullArgumentAndThrowException("sgc");
            }

            InformationList.Clear();                               

            // Hardware information gets one entry per adapter group; every other information type
            // gets a single entry for the page's own adapter in the else branch.
            if (InformationType.GraphicsHardware == InfoType_)
            {               
                // Short circuit this for non-LANLETRA adapters
                Dictionary<int, InfoCentreAdapterItem> cleanList = new Dictionary<int, InfoCentreAdapterItem>();
                // sAdapters is walked by position, and adapters that fail IsLANLETRAAdapter or
                // IsDisplayableAdapter are skipped.
                for (int i = 0; i < sAdapters.Length; i++)
                {
                    SGraphicsAdapter sga = sAdapters[i] as SGraphicsAdapter;
                    if (IsLANLETRAAdapter(sga))
                    {                        
                        InfoCentreAdapterType adType = InfoCentreAdapterType.NotPresent;

                        if (sga != null)
                        {
                            IGraphicsAdapter iga = sga.IAdapter as IGraphicsAdapter;
                            if ((iga != null) && (IsDisplayableAdapter(sga, iga.GetGraphicsAdapterVersions(), ref adType)))
                            {

                                // List contains a record for each adapter - some of these though are linked together into the same actual adapter. (XFire, Hydra, etc)
                                // using GetAssociatedAllAdapters() we generate a list of adapters that should be reported together instead of separately.
                                // We return a single section for the entire group with all of the information for the adapters in the group included
                                // (HW Tree page does this same optimization)
                                // Since some of the adapters might be disabled or not present, a Dictionary holds all SGraphicsAdapters that we want to display.
                                // For each displayable adapter the associated adapter list is computed and checked against the Dictionary.
                                // If one of the associated adapters already has a record, that record is kept, and replaced when this adapter has a better status.
                                // Otherwise a new record is added. After this loop we are left with
                                // a single, cleaned up list to use to generate the group listing we want.
                                InfoCentreAdapterItem keepMe = new InfoCentreAdapterItem(sga, adType);                               
                                // Grouping works only if the associated list includes the index
                                // that an earlier record is keyed by. Example: adapter 0 is added
                                // under key 0. Adapter 1, with associated list [0, 1], finds key 0
                                // and replaces that record only if its AdapterType compares
                                // greater, so no key 1 is created. The key keeps the first
                                // adapter's index even after its record is replaced.
                                List<int> assocAdapters = new List<int>(sga.GetAssociatedAllAdapters());
                                bool bFoundAdapter = false;
                                foreach (int assocAdapter in assocAdapters)
                                {
                                    
                                    if (cleanList.ContainsKey(assocAdapter))
                                    {
                                        // if this adapter has a better status than the existing record, replace it.
                                       if (keepMe.AdapterType > cleanList[assocAdapter].AdapterType)
                                       {
                                           cleanList[assocAdapter] = keepMe;
                                       }
                                        // Note: if more than one in the associated list is already represented, the second one (and beyond) will just get lumped with the first one.
                                        bFoundAdapter = true;
                                        break;
                                    }
                                }
                                // if we didn't find any existing records, add as a new one.
                                if (!bFoundAdapter)
                                {
                                        cleanList.Add(sga.Index, keepMe);
                                }
                            }
                        } // sga != null
                    } // IsLANLETRAAdapter
                } 

                {
                    // Sorting so that Primary gets added to the Info Centre first, to avoid listing 
                    // GFX before SYS (and secondary after tertiary, etc), in the Info Centre.
                   List<InfoCentreAdapterItem> cleanList2 = new List<InfoCentreAdapterItem>(cleanList.Values);
                   // List.Sort is not stable, so items whose swapped types are equal may come out
                   // in any order.
                   cleanList2.Sort(AdapterItemCompare);

                   foreach (InfoCentreAdapterItem kvp in cleanList2)
                   {
                       // Each group gets its own information object, initialized with the kept
                       // adapter and its type in the ListMultiples format.
                       InfoCentreInformation infoCentre = InformationFactory.NewInfoCentreInformation(InfoType_);
                       infoCentre.Initialize(sgc, kvp.SGA, StringHolder, InformationFormatType.ListMultiples, kvp.AdapterType);
                       InformationList.Add(infoCentre);
                   }
                }
            }
            else
            {
                // Picks the page's own adapter by its Index, so sAdapters must reach that index.
                // An entry that is not an SGraphicsAdapter gives Initialize a null sga, and the
                // adapter type passed is NotPresent.
                SGraphicsAdapter sga = sAdapters[IDBAspect.Adapter.SAdapter.Index] as SGraphicsAdapter;
                InfoCentreInformation infoCentre = InformationFactory.NewInfoCentreInformation(InfoType_);
                infoCentre.Initialize(sgc, sga, StringHolder, InformationFormatType.ListOneInstance, InfoCentreAdapterType.NotPresent);
                InformationList.Add(infoCentre);
            }
        }

        // short circuit to assign the adapter types that equate in quality.  Primary is preferred to secondary which is better than tertiary, etc.
        private int AdapterItemCompare(InfoCentreAdapterItem item1, InfoCentreAdapterItem item2)
        {
            // The arguments are reversed, so the sort is descending by the swapped type and types
            // with higher enum values come first.
            return SwapAdaterTypeForCompare(item2.AdapterType).CompareTo(SwapAdaterTypeForCompare(item1.AdapterType));
        }

        /// <summary>
        /// Exchanges Enabled and Linked and returns every other type unchanged, so for sorting
        /// these two take each other's place in the enum order.
        /// </summary>
        private InfoCentreAdapterType SwapAdaterTypeForCompare(InfoCentreAdapterType adType)
        {
            switch (adType)
            {
                case InfoCentreAdapterType.Enabled:
                    return InfoCentreAdapterType.Linked;
                case InfoCentreAdapterType.Linked:
                    return InfoCentreAdapterType.Enabled;
            }
            return adType;
        }

        /// <summary>
        /// Determines the adapter type and whether the adapter is to be displayed
        /// </summary>
        private bool IsDisplayableAdapter(SGraphicsAdapter sga, GraphicsAdapterVersions gaVersions, ref InfoCentreAdapterType adapterType)
        {
            if (null == sga)
            {
                LogMessages.ReportNullArgumentAndThrowException("sga");
            }

            // The first matching test wins: current primary display, then Active, then Linked,
            // then Present. Reaching the Present test already implies not Active and not Linked,
            // so a present adapter there becomes Disabled and anything else becomes NotPresent.
            adapterType =
                (sga.DisplaysManagerInfo.Primary.Control.Current)                             ? InfoCentreAdapterType.Primary
                    : (sga.Active)                                                            ? InfoCentreAdapterType.Enabled
                        : (sga.Linked)                                                        ? InfoCentreAdapterType.Linked
                            : ((sga.Present) && (!sga.Active) && (!sga.Linked))               ? InfoCentreAdapterType.Disabled
                                : InfoCentreAdapterType.NotPresent;
            // On Vista or later, a Disabled adapter whose BIOSVersion is null or only whitespace,
            // for example "  ", is treated as NotPresent and therefore is not displayed.
            if ((OSVista) && (InfoCentreAdapterType.Disabled == adapterType))
            {
                if ((gaVersions.BIOSVersion == null) ||
                    (gaVersions.BIOSVersion.Trim().Length <= 0))
                {
                    // Vista doesn't tell that there are other Graphics Cards plugged in if there is
                    // not PRIRETIA graphics card plugged in and active.
                    adapterType = InfoCentreAdapterType.NotPresent;
                }
            }
            // adapterType is written through ref even when false is returned.
            return (InfoCentreAdapterType.NotPresent == adapterType) ? false : true;
        }

        /// <summary>
        /// Once we have all the information, populate the Windows Controls
        /// </summary>
        private void PopulateUI()
        {
            try
            {
                // BeginUpdate and EndUpdate batch the list changes so that the view repaints once
                // for the whole rebuild.
                lstvwInfoCentre.BeginUpdate();  // begin updating list
                lstvwInfoCentre.Items.Clear();

                // Stays false until the first information object with items has been written.
                // Until then each object sets the title; each later object with items is preceded
                // by two blank rows.
                bool bNewGroup = false; // whether we need to start a new group in UI
                foreach (InfoCentreInformation infoCentre in InformationList)
                {
                    if (infoCentre != null)
                    {
                        if (!bNewGroup)
                        {
                            lblTitle.Text = infoCentre.Title;
                        }

                        if (bNewGroup)
                        {                            
                            // need to add a blank line
                            for (int i = 0; i < 2; ++i)
                            {
   								ListViewItem emptyItem = new ListViewItem(String.Empty);
								lstvwInfoCentre.Items.Add(emptyItem);
							}
                        }

                        // for each Info Item, need to add a line
                        List<OneInfoItem> infoItems = infoCentre.GetInfoItems();
                        if (null != infoItems && 0 < infoItems.Count)
                        {                            
                            foreach (OneInfoItem item in infoItems)
                            {

                                ListViewItem data = null;
                                // A new-group item gets one blank row above it and a headline item
                                // is drawn bold. Every item puts its label in the first column and
                                // its value in the second.
                                if (ItemType.itemNewGroup == item.itemType)
                                {
									ListViewItem emptyItem = new ListViewItem(String.Empty);
									lstvwInfoCentre.Items.Add(emptyItem);
                                }
								data = new ListViewItem(item.itemLabel);
                                if (ItemType.ItemHeadline == item.itemType)
                                {
									Font boldFont = new Font(data.Font, FontStyle.Bold);
									data.Font = boldFont;
								}
                                data.SubItems.Add(item.itemValue);
                                lstvwInfoCentre.Items.Add(data);
                            }
                            bNewGroup = true;
                        }
                    }
                }
                lstvwInfoCentre.EndUpdate();    // end updating list
            }
            catch (System.Exception curExp)
            {
                LogMessages.Exception(curExp, "PopulateUI failed!!");
            }
        }
        #endregion

        #region Flow methods
        private void btnSystemInfo_Click(object sender, EventArgs e)
        {
            // Close releases this Process object's resources; the started program keeps running.
            System.Diagnostics.Process proc = System.Diagnostics.Process.Start(SYSTEM_INFO_EXE);
            proc.Close();
        }


        /// <summary>
        /// Reset
        /// </summary>
        private void Reset()
        {
            // This is the parameterless Control.Hide, which hides the control itself rather than
            // calling the page overload.
            Hide();

            // The caste reference is saved before the fields are cleared, so the disconnect still
            // has it.
            IDBGraphicsCaste savedIDBGraphicCaste = this.IDBGraphicsCaste;
            IDBAspect = null;
            IDBAspect = null;
            // Disconnecting only when Showing keeps a second Reset, such as Hide followed by
            // Dispose, out of the error branch in DBAspectDisconnect.
            if (Showing)
            {
                DBAspectDisconnect(savedIDBGraphicCaste);
            }
            if (this.StringHolder != null)
            {
                // Disposing the holder and clearing the field makes the next Show create a new one
                // and add the tooltip again.
                this.StringHolder.Dispose();
                this.StringHolder = null;
            }
        }

        #region IDisposable methods and variables
        /// <summary>
        /// Set at the start of Dispose; from then on Show, Hide and the update handler throw
        /// ObjectDisposedException.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Calls base.Dispose() as recommended by Microsoft")]
        private bool Disposed_ = false;
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "Calls base.Dispose() as recommended by Microsoft")]
        protected override void Dispose(bool disposing)
        {
            if (!Disposed_)      // prevents redundant Dispose calls
            {
                Disposed_ = true;  // prevents redundant Dispose calls
                try
                {
                    // Reset runs before the components are released, so the event subscription is
                    // removed first. base.Dispose runs in finally, so it still runs if Reset
                    // throws.
                    if (disposing)
                    {
                        Reset();
                        // Release managed resources here.
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        #region DBAspectConnectorDefinition methods
        /// <summary>
        /// connect checks to see if we are already showing or not
        /// and connect to IGraphicsASPECT and subscribe to events
        /// </summary>
        private void DBAspectConnect(IDBGraphicsCaste myIDBGraphicsCaste)
        {
            try
            {
                // The subscription uses the IDBGraphicsCaste field set by Show. A second connect
                // raises its error inside the try, so it ends up only in the log.
                if (!Showing)
                {
                    Showing = true;
                    IDBGraphicsCaste.GraphicsCasteValueUpdated
                        += NotifyGraphicsCasteValueUpdated;
                }
                else
                {
                  LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
                }
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }

        /// <summary>
        /// disconnect checks to see if we are showing and
        /// disconnect from IGraphicsASPECT and unsubscribe
        /// from events
        /// </summary>
        private void DBAspectDisconnect(IDBGraphicsCaste myIDBGraphicsCaste)
        {
            try
            {
                // Mirrors DBAspectConnect by clearing Showing and removing the same delegate from
                // the field's event. A call made while not Showing goes to the logged error
                // branch.
                if (Showing)
                {
                    Showing = false;
                    IDBGraphicsCaste.GraphicsCasteValueUpdated
                        -= NotifyGraphicsCasteValueUpdated;
                }
                else
                {
                    LogMessages.ReportErrorAndThrowException(
                        "Attempted to connect more than once");
                }
            }
            catch (System.Exception exc)
            {
                LogMessages.Exception(exc);
            }
        }
        #endregion
        #endregion

        #region ContextMenu Copy to Clipboard
        private void menuItemListViewCopySel_Click(object sender, System.EventArgs e)
        {
            CopyToClipboard(true);
        }

        private void menuItemListViewCopyAll_Click(object sender, System.EventArgs e)
        {
            CopyToClipboard(false);
        }

        /// <summary>
        /// Each chosen row contributes the text of each of its cells followed by a tab, then a
        /// newline. For example, a Provider/X row gives "Provider\tX\t\n" and a blank spacer row
        /// gives "\t\n". With no rows chosen the clipboard is left untouched, and passing true
        /// keeps the data after the application exits.
        /// </summary>
        private void CopyToClipboard(bool selectedOnly_)
        {
            string strForClipboard = "";
            ListView.ListViewItemCollection items = lstvwInfoCentre.Items;
            for (int i = 0; i < items.Count; i++)
            {
                ListViewItem lvItem = items[i];
                if (!selectedOnly_ || lvItem.Selected)
                {
                    ListViewItem.ListViewSubItemCollection subItems = lvItem.SubItems;
                    for (int j = 0; j < subItems.Count; j++)
                    {
                        strForClipboard += subItems[j].Text;
                        strForClipboard += "\t";
                    }
                    strForClipboard += "\n";
                }
            }
            if (0 < strForClipboard.Length)
            {
                try
                {
                    Clipboard.SetDataObject(strForClipboard, true);
                }
                catch (System.Exception ex)
                {
                    LogMessages.Exception(ex, "Copy to Clipboard failed");
                }
            }
        }
        #endregion

        #region Windows designer-generated Initialization code

		private Label lblstrInfoCentreItemTitle;
		private Label lblstrInfoCentreValueTitle;
		/// <summary>
		/// Details view with item and value columns; FullRowSelect is on and HideSelection is off,
		/// so selected rows stay visible for the copy menu.
		/// </summary>
		private ListView lstvwInfoCentre;
		private ColumnHeader colItem;
		private ColumnHeader colValue;
		private Label lblTitle;
		private Button btnSystemInfo;
		private ContextMenu contextMenuListView;
		private MenuItem menuItemListViewCopySel;
		private MenuItem menuItemListViewCopyAll;

		private Container components = null;

		/// <summary>
		/// Creates the controls, wires the copy menu and button click handlers, and applies layout
		/// and text from the form's resources; the constructor then also calls
		/// ResourceManager.ApplyResources on the control.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InformationCentreForm));
            this.lblstrInfoCentreItemTitle = new System.Windows.Forms.Label();
            this.lblstrInfoCentreValueTitle = new System.Windows.Forms.Label();
            this.lstvwInfoCentre = new System.Windows.Forms.ListView();
            this.colItem = new System.Windows.Forms.ColumnHeader();
            this.colValue = new System.Windows.Forms.ColumnHeader();
            this.contextMenuListView = new System.Windows.Forms.ContextMenu();
            this.menuItemListViewCopySel = new System.Windows.Forms.MenuItem();
            this.menuItemListViewCopyAll = new System.Windows.Forms.MenuItem();
            this.lblTitle = new System.Windows.Forms.Label();
            this.btnSystemInfo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblstrInfoCentreItemTitle
            // 
            resources.ApplyResources(this.lblstrInfoCentreItemTitle, "lblstrInfoCentreItemTitle");
            this.lblstrInfoCentreItemTitle.Name = "lblstrInfoCentreItemTitle";
            // 
            // lblstrInfoCentreValueTitle
            // 
            resources.ApplyResources(this.lblstrInfoCentreValueTitle, "lblstrInfoCentreValueTitle");
            this.lblstrInfoCentreValueTitle.Name = "lblstrInfoCentreValueTitle";
            // 
            // lstvwInfoCentre
            // 
            this.lstvwInfoCentre.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colItem,
            this.colValue});
            this.lstvwInfoCentre.ContextMenu = this.contextMenuListView;
            this.lstvwInfoCentre.FullRowSelect = true;
            this.lstvwInfoCentre.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstvwInfoCentre.HideSelection = false;
            resources.ApplyResources(this.lstvwInfoCentre, "lstvwInfoCentre");
            this.lstvwInfoCentre.Name = "lstvwInfoCentre";
            this.lstvwInfoCentre.UseCompatibleStateImageBehavior = false;
            this.lstvwInfoCentre.View = System.Windows.Forms.View.Details;
            // 
            // colItem
            // 
            resources.ApplyResources(this.colItem, "colItem");
            // 
            // colValue
            // 
            resources.ApplyResources(this.colValue, "colValue");
            // 
            // contextMenuListView
            // 
            this.contextMenuListView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuItemListViewCopySel,
            this.menuItemListViewCopyAll});
            // 
            // menuItemListViewCopySel
            // 
            this.menuItemListViewCopySel.Index = 0;
            resources.ApplyResources(this.menuItemListViewCopySel, "menuItemListViewCopySel");
            this.menuItemListViewCopySel.Click += new System.EventHandler(this.menuItemListViewCopySel_Click);
            // 
            // menuItemListViewCopyAll
            // 
            this.menuItemListViewCopyAll.Index = 1;
            resources.ApplyResources(this.menuItemListViewCopyAll, "menuItemListViewCopyAll");
            this.menuItemListViewCopyAll.Click += new System.EventHandler(this.menuItemListViewCopyAll_Click);
            // 
            // lblTitle
            // 
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // btnSystemInfo
            // 
            resources.ApplyResources(this.btnSystemInfo, "btnSystemInfo");
            this.btnSystemInfo.Name = "btnSystemInfo";
            this.btnSystemInfo.Click += new System.EventHandler(this.btnSystemInfo_Click);
            // 
            // InformationCentreForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSystemInfo);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblstrInfoCentreItemTitle);
            this.Controls.Add(this.lblstrInfoCentreValueTitle);
            this.Controls.Add(this.lstvwInfoCentre);
            this.Name = "InformationCentreForm";
            this.ResumeLayout(false);

        }
        #endregion
    }   
} // end of namespace
