/*
 * A docked WinForms page that lists graphics adapter, display mode and version details in a
 * two-column ListView and keeps them current while its tree node is active. Show takes the aspect,
 * its adapter and the graphics caste from the node's root, then DBAspectConnect subscribes
 * AdapterValueUpdated to the adapter's ValueUpdated event. Each update stores the new value as the
 * current SGraphicsAdapter and, while showing, Populate rebuilds the rows from it and from version
 * data queried through the caste and adapter interfaces. Hide and Dispose run Reset, which
 * unsubscribes using references captured before they are cleared.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;


using System.Drawing;
using System.Resources;

using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard
{
	/// <summary>
	/// Summary description for GUIStd.
	/// </summary>
	internal class GUI_Std : UserControl
	{
   		#region Data
		private const string FORM_NAME = "GUI_Std";
		private ListView listViewData;
		private ColumnHeader headerItem;
		private ColumnHeader headerValue;
		private System.ComponentModel.Container components;

		private readonly StringHolder      stringHolder;

		private IDBAspect               iDBAspect;
		private IDBAdapter              iDBAdapter;
		/// <summary>
		/// One delegate instance created in the constructor, so the handler added in
		/// DBAspectConnect is the same object removed in DBAspectDisconnect.
		/// </summary>
		private NotifyCCAA              myNotifyAdapterValueUpdated;

		/// <summary>
		/// Latest adapter value received by AdapterValueUpdated; Populate reads it, and Reset
		/// leaves it in place.
		/// </summary>
		private SGraphicsAdapter        sGraphicsAdapter;

		private IDBForm                 iDBForm;

		/// <summary>
		/// True while subscribed to ValueUpdated; Reset and AdapterValueUpdated both test it.
		/// </summary>
		private bool                    showing;

		private SGraphicsCaste          sGraphicsCaste;
		private ICaste                  iCaste;

		private bool                    disposed;
		#endregion Data

		#region Construction
        internal GUI_Std(StringHolder inStringHolder)
		{
			if (inStringHolder == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("inStringHolder");
			}

			stringHolder                    = inStringHolder;

            iDBForm                         = DBUI.IDBForm;

			showing                         = false;

			myNotifyAdapterValueUpdated     = new NotifyCCAA (AdapterValueUpdated);

			InitializeComponent();

			Dock = DockStyle.Fill;

			base.Hide();
 		}

        #endregion Construction

		#region Tear Up/Tear Down
		private void Reset()
		{
			base.Hide();

			IDBAspect           oiDBAspect           = iDBAspect;
			// Both references are captured before clearing because DBAspectDisconnect needs the
			// adapter to remove the handler.
			IDBAdapter          oiDBAdapter          = iDBAdapter;

			iDBAspect                                = null;
			iDBAdapter                               = null;

			sGraphicsCaste                           = null;
			iCaste                                   = null;

			// Only unsubscribes if Show connected, so hiding a page that was never shown reaches
			// no error report.
			if (showing)
			{
				DBAspectDisconnect (oiDBAspect, oiDBAdapter);
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (!disposed)
			{
				// Set before cleanup so repeated Dispose calls do nothing.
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
					base.Dispose (disposing);
				}
			}
		}
        #endregion Tear Up/Tear Down

		#region IUserControl
		/// <summary>
		/// Called when the tree node is activated.
		/// </summary>
		internal void Show (IDBTreeNodeLeaf nodeToShow)
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}

			if (nodeToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("nodeToShow");
			}

			iDBAspect    = nodeToShow.Root.IDBAspect;
			// The adapter comes from the same aspect; its ValueUpdated event is what drives
			// Populate.
			iDBAdapter   = nodeToShow.Root.IDBAspect.Adapter as IDBAdapter;

			sGraphicsCaste                           = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
			iCaste                                   = sGraphicsCaste.ICaste;

			base.Show();

			// The handler is attached only after iCaste is set and the control is visible, both of
			// which Populate relies on.
			DBAspectConnect (iDBAspect, iDBAdapter);
		}

		/// <summary>
		/// Called when any other tree node is activated.
		/// </summary>
		internal void Hide (IDBTreeNodeLeaf nodeToHide)
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}

			if (nodeToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("nodeToHide");
			}

            Reset();
		}

		/// <summary>
		/// Called when the page is to display the configuration status.
		/// </summary>
		internal void SetDefaults()
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}
		}

        private void Populate()
		{
			try
			{
				// Keeps its default value when the caste does not implement IGraphicsCaste, and
				// the version rows below read from whatever value this holds.
				GraphicsCasteVersions   iGraphicsCasteVersions  = default(GraphicsCasteVersions);
				IGraphicsCaste          iGraphicsCaste = iCaste as IGraphicsCaste;
				if (iGraphicsCaste != null)
				{
					iGraphicsCasteVersions  = iGraphicsCaste.GetGraphicsCasteVersions();
				}

				GraphicsAdapterVersions iGraphicsAdapterVersions = default(GraphicsAdapterVersions);
				// Likewise, adapter versions are queried only when the stored adapter's IAdapter
				// implements IGraphicsAdapter.
				IGraphicsAdapter        iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
				if (iGraphicsAdapter != null)
				{
					iGraphicsAdapterVersions   = iGraphicsAdapter.GetGraphicsAdapterVersions();
				}


				if (disposed)
				{
					throw new ObjectDisposedException (FORM_NAME);
				}

                LogMessages.LogError(sGraphicsAdapter.AdapterName);

				// BeginUpdate suspends redraw while Clear and the rows below rebuild the list from
				// scratch, so each update replaces the rows instead of appending to them.
				listViewData.BeginUpdate();
				listViewData.Items.Clear();

				ListViewItem item;

				item = new ListViewItem (stringHolder.lblstrChipSet.Text);
				item.SubItems.Add (sGraphicsAdapter.AdapterName);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrDeviceID.Text);
				item.SubItems.Add (sGraphicsAdapter.DeviceID);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrSubVendorID.Text);
				item.SubItems.Add (iGraphicsAdapterVersions.SubSystemVendorID.ToString());
				listViewData.Items.Add (item);

				// An empty item serves as a blank separator row between the adapter identity rows
				// and the display mode rows.
				listViewData.Items.Add ("");

				item = new ListViewItem (stringHolder.lblstrDesktopArea.Text);
				// The desktop area joins the current resolution; for example XRes 1920 and YRes
				// 1080 give "1920 x 1080".
				string val = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.XRes.ToString();
				val += " x ";
				val += sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.YRes.ToString();
				item.SubItems.Add (val);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrColourDepth.Text);
				// Colour depth, and orientation below, are cast to int so the numeric value is
				// shown; a depth of 32 becomes "32", a space, then the lblstrbpp text.
				val = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.ColourDepth).ToString();
				val += " ";
				val += stringHolder.lblstrbpp.Text;
				item.SubItems.Add (val);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrRefreshRate.Text);
				val = sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.RefreshRate.ToString();
				val += " ";
				val += stringHolder.lblstrHz.Text;
				item.SubItems.Add (val);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrRotation.Text);
				val = ((int)sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current.Orientation).ToString();
				item.SubItems.Add (val);
				listViewData.Items.Add (item);

				// Second separator row, before the BIOS, driver and package version rows.
				listViewData.Items.Add ("");

				item = new ListViewItem (stringHolder.lblstrBIOSVersion.Text);
				item.SubItems.Add (iGraphicsAdapterVersions.BIOSVersion);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrBIOSDate.Text);
				item.SubItems.Add (iGraphicsAdapterVersions.BIOSDate);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrBIOSPartNum.Text);
				item.SubItems.Add (iGraphicsAdapterVersions.BIOSPartNumber);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrDriverVersion.Text);
				item.SubItems.Add (iGraphicsCasteVersions.DisplayDriverVersion);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrCatalystVersion.Text);
				item.SubItems.Add (iGraphicsCasteVersions.CatalystControlCentreVersion);
				listViewData.Items.Add (item);

				item = new ListViewItem (stringHolder.lblstrDriverPackageVersion.Text);
				item.SubItems.Add (iGraphicsAdapterVersions.DriverRelease);
				listViewData.Items.Add (item);

				listViewData.EndUpdate();
				listViewData.Invalidate();
			}
			catch (Exception e)
			{
				// Any exception, including the ObjectDisposedException thrown above, is logged
				// here and not passed back to the code that raised ValueUpdated.
				LogMessages.Exception (e);
			}
		}

		private void  DBAspectConnect (IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
		{
			if (!showing)
			{
				showing = true;

				// The handler is added only on the first connect; a second connect without a
				// disconnect goes to the error report instead.
				myIDBAdapter.ValueUpdated += myNotifyAdapterValueUpdated;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException ("Attempted to connect more than once");
			}
		}

		private void  DBAspectDisconnect (IDBAspect myIDBAspect, IDBAdapter myIDBAdapter)
		{
			if (showing)
			{
				showing = false;

				myIDBAdapter.ValueUpdated -= myNotifyAdapterValueUpdated;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException ("Attempted to connect more than once");
			}
		}

		private void  AdapterValueUpdated (INamed sender, SCCAA newSCCAA_)
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}

			if (newSCCAA_ == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("newSAdapter");
			}

			// Stash new adapter away for use by populate
			sGraphicsAdapter    = newSCCAA_ as SGraphicsAdapter;

			// The list is rebuilt only while connected; the stored adapter is kept either way.
			if (showing)
			{
				Populate();
			}
		}
		#endregion IUserControl

		#region Component Designer generated code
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
