/*
 * Holds a WinForms user control that lists graphics adapter, display mode and version details as
 * label and value rows in a list view. Show captures the aspect, adapter and caste from the page,
 * makes the control visible and subscribes to the adapter's ValueUpdated event. Each notification
 * stores the new adapter snapshot and, while the control is showing, rebuilds the list through
 * Populate. Hide and Dispose go through Reset, which clears the fields and unsubscribes using
 * saved references. The showing flag ties subscribe and unsubscribe together, so the handler is
 * attached at most once per Show.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Security.Permissions;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.LOG.Foundation;

namespace  VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for GUI_Std.
	/// </summary>
	internal class GUI_Std : System.Windows.Forms.UserControl, IDBPageForm
    {
        private const string FORM_NAME = "GUI_Std";

        /// <summary>
        /// Two columns: the localized label from the string holder, and the value.
        /// </summary>
        private System.Windows.Forms.ListView listViewData;
        private System.Windows.Forms.ColumnHeader headerItem;
        private System.Windows.Forms.ColumnHeader headerValue;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

        private IDBAspect iDBAspect;
        private IDBAdapter iDBAdapter;
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is used for both += and
        /// -=.
        /// </summary>
        private NotifyCCAA myNotifyAdapterValueUpdated;
        /// <summary>
        /// Set only by AdapterValueUpdated, never by Show, so the list is filled after the first
        /// notification and not when the page opens. Reset does not clear it.
        /// </summary>
        private SGraphicsAdapter sGraphicsAdapter;
        private IDBForm iDBForm;
        private bool showing;
        SGraphicsCaste sGraphicsCaste;
        ICaste iCaste;

        bool disposed;

        internal GUI_Std()
		{
            iDBForm = DBUI.IDBForm;
            showing = false;
            myNotifyAdapterValueUpdated = new NotifyCCAA(AdapterValueUpdated);
			InitializeComponent();
            ResourceManager.ApplyResources(this);
            Hide();
		}

        private void Reset()
        {
            Hide();

            IDBAspect myIDBAspect = iDBAspect;
            // Both references are saved before clearing, because the unsubscribe needs the adapter
            // that was subscribed.
            IDBAdapter myIDBAdapter = iDBAdapter;

            iDBAspect = null;
            iDBAdapter = null;
            sGraphicsCaste = null;
            iCaste = null;

            if (showing)
            {
                // Uses the saved locals, since the fields are already null at this point.
                DBAspectDisconnect(myIDBAspect, myIDBAdapter);
            }
        }


		/// <summary> 
		/// Clean up any resources being used. Don't call IDisposable.Dispose, instead call RemoveClient() on IDBForm to invoke Dispose();
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			// Guards against a second disposal, which would call Reset and the base again.
			if (!disposed) // only dispose once
			{
				disposed = true;
				try
				{
					if (disposing)
					{
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
				}
				finally
				{
					base.Dispose( disposing );
				}
			}
		}


        #region IDBForm Implementation


        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            iDBAspect = pageToShow.IDBAspect;
            // The adapter is taken from the page's aspect each time, so showing a different page
            // switches which adapter's events are received.
            iDBAdapter = iDBAspect.Adapter as IDBAdapter;
            sGraphicsCaste = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            iCaste = sGraphicsCaste.ICaste;

            Show();
            // The subscription is added after the control is visible. Throws if it is already
            // showing, because only Reset clears the flag.
            DBAspectConnect(iDBAspect, iDBAdapter);
        }

        /// <summary>
        /// pageToHide is not used; only the page to show is checked and shown.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }
            
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            Reset();
        }

        /// <summary>
        /// pageToShow is not used; the call only hides pageToHide.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            Hide(pageToHide);
        }

        /// <summary>
        /// Does nothing beyond the disposal check.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            return;
        }

        #endregion


        #region IDBPageForm Methods

        /// <summary>
        /// Always false for this page.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        #endregion

        /// <summary>
        /// Rebuilds every row from the stored adapter snapshot, the caste's version data and the
        /// current display mode. Any exception is logged, not thrown, so a failing update leaves
        /// the earlier rows in place instead of breaking the notification.
        /// </summary>
        private void Populate()
        {
            try
            {
                if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

                IDBForm iDBForm_ = DBUI.IDBForm;
                StringHolder stringHolder_ = DB_TutorialInfoCentre.stringHolder;

                // Without the dashboard form or the string holder, the list is left as it is.
                if ((iDBForm_ != null) && (stringHolder_ != null))
                {
                    // A default-constructed instance is kept when the caste does not expose
                    // IGraphicsCaste, so the driver rows are still added.
                    GraphicsCasteVersions graphicsCasteVersions = new GraphicsCasteVersions();
                    IGraphicsCaste iGraphicsCaste = sGraphicsCaste.ICaste as IGraphicsCaste;
                    if (iGraphicsCaste != null)
                    {
                        graphicsCasteVersions = iGraphicsCaste.GetGraphicsCasteVersions();
                    }

                    // The same applies to the adapter: if the cast fails, the BIOS, sub-vendor and
                    // driver package rows show the default values.
                    GraphicsAdapterVersions adapterVersions = new GraphicsAdapterVersions();
                    IGraphicsAdapter iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                    if (iGraphicsAdapter != null)
                    {
                        adapterVersions = iGraphicsAdapter.GetGraphicsAdapterVersions();
                    }

                    // Checked again after the version queries and before the list is touched.
                    if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

                    VELVIVEX.LOG.Foundation.LogMessages.LogError(sGraphicsAdapter.AdapterName);
                    // BeginUpdate and EndUpdate batch the redraw, and Clear makes each call
                    // rebuild the whole list rather than append to it.
                    listViewData.BeginUpdate();
                    listViewData.Items.Clear();

                    // Top Level Adapter Values
                    ListViewItem li = new ListViewItem(stringHolder_.lblstrChipSet.Text);
                    li.SubItems.Add(sGraphicsAdapter.AdapterName);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrDeviceID.Text);
                    li.SubItems.Add(sGraphicsAdapter.DeviceID);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrSubVendorID.Text);
                    li.SubItems.Add(adapterVersions.SubSystemVendorID.ToString());
                    listViewData.Items.Add(li);

                    // An item with empty text serves as a blank separator row between groups.
                    listViewData.Items.Add("");

                    // Display Manager Values
                    li = new ListViewItem(stringHolder_.lblstrDesktopArea.Text);
                    string s;
                    // Gives the desktop area as width and height, for example XRes 1920 and YRes
                    // 1080 give "1920 x 1080".
                    s = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes.ToString() + " x ";
                    s += sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes.ToString();
                    li.SubItems.Add(s);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrColourDepth.Text);
                    // The colour depth enum is shown as its integer, for example 32, followed by a
                    // space and the lblstrbpp label text.
                    s = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.ColourDepth).ToString();
                    s += " " + DB_TutorialInfoCentre.stringHolder.lblstrbpp.Text;
                    li.SubItems.Add(s);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrRefreshRate.Text);
                    // The refresh rate is followed by a space and the lblstrHz label text.
                    s = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.RefreshRate.ToString();
                    s += " " + DB_TutorialInfoCentre.stringHolder.lblstrHz.Text;
                    li.SubItems.Add(s);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrRotation.Text);
                    // The orientation is shown as its raw integer value, not as a name.
                    s = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.Orientation).ToString();
                    li.SubItems.Add(s);
                    listViewData.Items.Add(li);

                    listViewData.Items.Add("");

                    li = new ListViewItem(stringHolder_.lblstrBIOSVersion.Text);
                    li.SubItems.Add(adapterVersions.BIOSVersion);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrBIOSDate.Text);
                    li.SubItems.Add(adapterVersions.BIOSDate);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrBIOSPartNum.Text);
                    li.SubItems.Add(adapterVersions.BIOSPartNumber);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrDriverVersion.Text);
                    li.SubItems.Add(graphicsCasteVersions.DisplayDriverVersion);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrCatalystVersion.Text);
                    li.SubItems.Add(graphicsCasteVersions.CatalystControlCentreVersion);
                    listViewData.Items.Add(li);

                    li = new ListViewItem(stringHolder_.lblstrDriverPackageVersion.Text);
                    li.SubItems.Add(adapterVersions.DriverRelease);
                    listViewData.Items.Add(li);

                    listViewData.EndUpdate();
                    // Invalidate asks for a repaint after the batched update.
                    listViewData.Invalidate();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Sets the flag and attaches the handler in one step, so the event is subscribed exactly
        /// while showing is true.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
        {
            if (showing)
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            else
            {
                showing = true;
                // From here on, adapter updates reach AdapterValueUpdated.
                myIDBAdapter.ValueUpdated += myNotifyAdapterValueUpdated;
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
        {
            if (showing)
            {
                showing = false;
                // Detaches the same delegate instance that was attached in DBAspectConnect.
                myIDBAdapter.ValueUpdated -= myNotifyAdapterValueUpdated;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Called through the adapter's ValueUpdated event. Throws on a disposed control or a null
        /// snapshot.
        /// </summary>
        private void AdapterValueUpdated(SCCAA newSCCAA_)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (newSCCAA_ == null) { LogMessages.ReportNullArgumentAndThrowException("newSAdapter"); }

            // The snapshot is stored even when not showing, so the latest one is kept.
            sGraphicsAdapter = newSCCAA_ as SGraphicsAdapter;

            // The list is rebuilt only while connected, so updates arriving after Hide change no
            // rows.
            if (showing)
            {
                Populate();
            }
        }


		#region Windows Forms Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GUI_Std));
            this.listViewData = new System.Windows.Forms.ListView();
            this.headerItem = new System.Windows.Forms.ColumnHeader();
            this.headerValue = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // listViewData
            // 
            this.listViewData.AccessibleDescription = resources.GetString("listViewData.AccessibleDescription");
            this.listViewData.AccessibleName = resources.GetString("listViewData.AccessibleName");
            this.listViewData.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewData.Alignment")));
            this.listViewData.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewData.Anchor")));
            this.listViewData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewData.BackgroundImage")));
            this.listViewData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                            this.headerItem,
                                                                                            this.headerValue});
            this.listViewData.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewData.Dock")));
            this.listViewData.Enabled = ((bool)(resources.GetObject("listViewData.Enabled")));
            this.listViewData.Font = ((System.Drawing.Font)(resources.GetObject("listViewData.Font")));
            this.listViewData.FullRowSelect = true;
            this.listViewData.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewData.ImeMode")));
            this.listViewData.LabelWrap = ((bool)(resources.GetObject("listViewData.LabelWrap")));
            this.listViewData.Location = ((System.Drawing.Point)(resources.GetObject("listViewData.Location")));
            this.listViewData.Name = "listViewData";
            this.listViewData.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewData.RightToLeft")));
            this.listViewData.Size = ((System.Drawing.Size)(resources.GetObject("listViewData.Size")));
            this.listViewData.TabIndex = ((int)(resources.GetObject("listViewData.TabIndex")));
            this.listViewData.Text = resources.GetString("listViewData.Text");
            this.listViewData.View = System.Windows.Forms.View.Details;
            this.listViewData.Visible = ((bool)(resources.GetObject("listViewData.Visible")));
            // 
            // headerItem
            // 
            this.headerItem.Text = resources.GetString("headerItem.Text");
            this.headerItem.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerItem.TextAlign")));
            this.headerItem.Width = ((int)(resources.GetObject("headerItem.Width")));
            // 
            // headerValue
            // 
            this.headerValue.Text = resources.GetString("headerValue.Text");
            this.headerValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("headerValue.TextAlign")));
            this.headerValue.Width = ((int)(resources.GetObject("headerValue.Width")));
            // 
            // GUI_Std
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.listViewData);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "GUI_Std";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.ResumeLayout(false);
        }
        #endregion
    }
}
