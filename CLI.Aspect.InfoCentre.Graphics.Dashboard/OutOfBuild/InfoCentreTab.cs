/*
 * A user control showing a two-column item/value list whose context menu copies rows to the
 * clipboard as tab-separated text. The constructor builds the controls from the resource file,
 * then replaces both column header texts with the strings stored for the two title labels. Other
 * code reaches the list through GetListView and fills it. The first menu entry copies only the
 * selected rows; the second copies every row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	public class InfoCentreTab : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ListView lstvwInfoCentre;
		private System.Windows.Forms.ColumnHeader colItem;
		private System.Windows.Forms.ColumnHeader colValue;
		private System.Windows.Forms.Label lblstrInfoCentreValueTitle;
		private System.Windows.Forms.Label lblstrInfoCentreItemTitle;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem menuItem2;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ListView GetListView()
		{
			return lstvwInfoCentre;
		}

		public InfoCentreTab()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();						
			// Must run after InitializeComponent, because it writes to colItem and colValue, which
			// are null until then. Its false result on failure is ignored here.
			LoadResources();
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Private Methods
		
		private bool LoadResources()
		{
			try
			{
				ResourceManager	resources = new ResourceManager(typeof(InfoCentreTab));

				// The headers take the title label strings, overriding the colItem.Text and
				// colValue.Text resources set during InitializeComponent. Any exception is logged,
				// and the headers keep whatever was already assigned.
				colItem.Text			= resources.GetString("lblstrInfoCentreItemTitle.Text");
				colValue.Text			= resources.GetString("lblstrInfoCentreValueTitle.Text");
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
				return false;
			}

			return true;
		}
	

		#endregion // Private Methods

		#region Component Designer generated code
		/// <summary> 
		/// Required method for designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InfoCentreTab));
			this.lstvwInfoCentre = new System.Windows.Forms.ListView();
			this.colItem = new System.Windows.Forms.ColumnHeader();
			this.colValue = new System.Windows.Forms.ColumnHeader();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.lblstrInfoCentreValueTitle = new System.Windows.Forms.Label();
			this.lblstrInfoCentreItemTitle = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lstvwInfoCentre
			// 
			this.lstvwInfoCentre.AccessibleDescription = resources.GetString("lstvwInfoCentre.AccessibleDescription");
			this.lstvwInfoCentre.AccessibleName = resources.GetString("lstvwInfoCentre.AccessibleName");
			this.lstvwInfoCentre.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstvwInfoCentre.Alignment")));
			this.lstvwInfoCentre.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstvwInfoCentre.Anchor")));
			this.lstvwInfoCentre.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstvwInfoCentre.BackgroundImage")));
			this.lstvwInfoCentre.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.colItem,
																							   this.colValue});
			this.lstvwInfoCentre.ContextMenu = this.contextMenu1;
			this.lstvwInfoCentre.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstvwInfoCentre.Dock")));
			this.lstvwInfoCentre.Enabled = ((bool)(resources.GetObject("lstvwInfoCentre.Enabled")));
			this.lstvwInfoCentre.Font = ((System.Drawing.Font)(resources.GetObject("lstvwInfoCentre.Font")));
			this.lstvwInfoCentre.FullRowSelect = true;
			this.lstvwInfoCentre.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstvwInfoCentre.HideSelection = false;
			this.lstvwInfoCentre.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstvwInfoCentre.ImeMode")));
			this.lstvwInfoCentre.LabelWrap = ((bool)(resources.GetObject("lstvwInfoCentre.LabelWrap")));
			this.lstvwInfoCentre.Location = ((System.Drawing.Point)(resources.GetObject("lstvwInfoCentre.Location")));
			this.lstvwInfoCentre.Name = "lstvwInfoCentre";
			this.lstvwInfoCentre.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstvwInfoCentre.RightToLeft")));
			this.lstvwInfoCentre.Size = ((System.Drawing.Size)(resources.GetObject("lstvwInfoCentre.Size")));
			this.lstvwInfoCentre.TabIndex = ((int)(resources.GetObject("lstvwInfoCentre.TabIndex")));
			this.lstvwInfoCentre.Text = resources.GetString("lstvwInfoCentre.Text");
			this.lstvwInfoCentre.View = System.Windows.Forms.View.Details;
			this.lstvwInfoCentre.Visible = ((bool)(resources.GetObject("lstvwInfoCentre.Visible")));
			// 
			// colItem
			// 
			this.colItem.Text = resources.GetString("colItem.Text");
			this.colItem.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colItem.TextAlign")));
			this.colItem.Width = ((int)(resources.GetObject("colItem.Width")));
			// 
			// colValue
			// 
			this.colValue.Text = resources.GetString("colValue.Text");
			this.colValue.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colValue.TextAlign")));
			this.colValue.Width = ((int)(resources.GetObject("colValue.Width")));
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItem1,
																						 this.menuItem2});
			this.contextMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			// 
			// menuItem1
			// 
			this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
			this.menuItem1.Index = 0;
			this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
			this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
			this.menuItem1.Text = resources.GetString("menuItem1.Text");
			this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
			this.menuItem1.Click += new System.EventHandler(this.menuItem1_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Enabled = ((bool)(resources.GetObject("menuItem2.Enabled")));
			this.menuItem2.Index = 1;
			this.menuItem2.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem2.Shortcut")));
			this.menuItem2.ShowShortcut = ((bool)(resources.GetObject("menuItem2.ShowShortcut")));
			this.menuItem2.Text = resources.GetString("menuItem2.Text");
			this.menuItem2.Visible = ((bool)(resources.GetObject("menuItem2.Visible")));
			this.menuItem2.Click += new System.EventHandler(this.menuItem2_Click);
			// 
			// lblstrInfoCentreValueTitle
			// 
			this.lblstrInfoCentreValueTitle.AccessibleDescription = resources.GetString("lblstrInfoCentreValueTitle.AccessibleDescription");
			this.lblstrInfoCentreValueTitle.AccessibleName = resources.GetString("lblstrInfoCentreValueTitle.AccessibleName");
			this.lblstrInfoCentreValueTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrInfoCentreValueTitle.Anchor")));
			this.lblstrInfoCentreValueTitle.AutoSize = ((bool)(resources.GetObject("lblstrInfoCentreValueTitle.AutoSize")));
			this.lblstrInfoCentreValueTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrInfoCentreValueTitle.Dock")));
			this.lblstrInfoCentreValueTitle.Enabled = ((bool)(resources.GetObject("lblstrInfoCentreValueTitle.Enabled")));
			this.lblstrInfoCentreValueTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblstrInfoCentreValueTitle.Font")));
			this.lblstrInfoCentreValueTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblstrInfoCentreValueTitle.Image")));
			this.lblstrInfoCentreValueTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrInfoCentreValueTitle.ImageAlign")));
			this.lblstrInfoCentreValueTitle.ImageIndex = ((int)(resources.GetObject("lblstrInfoCentreValueTitle.ImageIndex")));
			this.lblstrInfoCentreValueTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrInfoCentreValueTitle.ImeMode")));
			this.lblstrInfoCentreValueTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblstrInfoCentreValueTitle.Location")));
			this.lblstrInfoCentreValueTitle.Name = "lblstrInfoCentreValueTitle";
			this.lblstrInfoCentreValueTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrInfoCentreValueTitle.RightToLeft")));
			this.lblstrInfoCentreValueTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblstrInfoCentreValueTitle.Size")));
			this.lblstrInfoCentreValueTitle.TabIndex = ((int)(resources.GetObject("lblstrInfoCentreValueTitle.TabIndex")));
			this.lblstrInfoCentreValueTitle.Text = resources.GetString("lblstrInfoCentreValueTitle.Text");
			this.lblstrInfoCentreValueTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrInfoCentreValueTitle.TextAlign")));
			this.lblstrInfoCentreValueTitle.Visible = ((bool)(resources.GetObject("lblstrInfoCentreValueTitle.Visible")));
			// 
			// lblstrInfoCentreItemTitle
			// 
			this.lblstrInfoCentreItemTitle.AccessibleDescription = resources.GetString("lblstrInfoCentreItemTitle.AccessibleDescription");
			this.lblstrInfoCentreItemTitle.AccessibleName = resources.GetString("lblstrInfoCentreItemTitle.AccessibleName");
			this.lblstrInfoCentreItemTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrInfoCentreItemTitle.Anchor")));
			this.lblstrInfoCentreItemTitle.AutoSize = ((bool)(resources.GetObject("lblstrInfoCentreItemTitle.AutoSize")));
			this.lblstrInfoCentreItemTitle.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrInfoCentreItemTitle.Dock")));
			this.lblstrInfoCentreItemTitle.Enabled = ((bool)(resources.GetObject("lblstrInfoCentreItemTitle.Enabled")));
			this.lblstrInfoCentreItemTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblstrInfoCentreItemTitle.Font")));
			this.lblstrInfoCentreItemTitle.Image = ((System.Drawing.Image)(resources.GetObject("lblstrInfoCentreItemTitle.Image")));
			this.lblstrInfoCentreItemTitle.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrInfoCentreItemTitle.ImageAlign")));
			this.lblstrInfoCentreItemTitle.ImageIndex = ((int)(resources.GetObject("lblstrInfoCentreItemTitle.ImageIndex")));
			this.lblstrInfoCentreItemTitle.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrInfoCentreItemTitle.ImeMode")));
			this.lblstrInfoCentreItemTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblstrInfoCentreItemTitle.Location")));
			this.lblstrInfoCentreItemTitle.Name = "lblstrInfoCentreItemTitle";
			this.lblstrInfoCentreItemTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrInfoCentreItemTitle.RightToLeft")));
			this.lblstrInfoCentreItemTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblstrInfoCentreItemTitle.Size")));
			this.lblstrInfoCentreItemTitle.TabIndex = ((int)(resources.GetObject("lblstrInfoCentreItemTitle.TabIndex")));
			this.lblstrInfoCentreItemTitle.Text = resources.GetString("lblstrInfoCentreItemTitle.Text");
			this.lblstrInfoCentreItemTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrInfoCentreItemTitle.TextAlign")));
			this.lblstrInfoCentreItemTitle.Visible = ((bool)(resources.GetObject("lblstrInfoCentreItemTitle.Visible")));
			// 
			// InfoCentreTab
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblstrInfoCentreItemTitle);
			this.Controls.Add(this.lblstrInfoCentreValueTitle);
			this.Controls.Add(this.lstvwInfoCentre);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "InfoCentreTab";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);

		}
		#endregion
		private void menuItem1_Click(object sender, System.EventArgs e)
		{
			this.CopyToClipboard(true);
		}

		private void menuItem2_Click(object sender, System.EventArgs e)
		{
			this.CopyToClipboard(false);
		}

		/// <summary>
		/// Each included row becomes its sub-item texts, each followed by a tab, and then a
		/// newline. For example, a row "CPU", "2400 MHz" becomes "CPU\t2400 MHz\t\n". SelectedOnly
		/// false includes every row regardless of selection.
		/// </summary>
		private void CopyToClipboard(bool SelectedOnly)
		{
			string strBuffer = "";

			ListView.ListViewItemCollection listViewItemCol;
			listViewItemCol = this.lstvwInfoCentre.Items;
			for (int X = 0; X < listViewItemCol.Count; X++)
			{
				if (SelectedOnly == false || listViewItemCol[X].Selected == true)
				{
					ListViewItem.ListViewSubItemCollection listViewSubItemCol;
					listViewSubItemCol = listViewItemCol[X].SubItems;
					for (int Y = 0; Y < listViewSubItemCol.Count;Y++)
					{
						strBuffer += listViewSubItemCol[Y].Text;
						strBuffer += "\t";
					}
					strBuffer += "\n";
				}
			}
			
			// With no rows, or nothing selected, the buffer stays empty and the clipboard is left
			// untouched. Passing true to SetDataObject keeps the text on the clipboard after the
			// application exits.
			if (strBuffer.Length > 0)
				Clipboard.SetDataObject(strBuffer, true);
		}
	}
}
