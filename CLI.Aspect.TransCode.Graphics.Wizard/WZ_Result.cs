/*
 * User control for the wizard's last page. After an encoding that was not cancelled, it shows the
 * output path and a list of properties. Its buttons open the output folder or the file, and for
 * some encoding standards a help page on uploading. Populate keeps the shared TC_Component for the
 * button handlers. A cancelled encoding leaves the earlier display unchanged.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.PCKGHLP.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	/// <summary>
	/// Summary description for WZ_Result.
	/// </summary>
	internal sealed class WZ_Result : System.Windows.Forms.UserControl
	{
		private const string DefaultLanguage = "en-US";
		private const string VERSION = "Version=";
		private const string HELP_URL = "mre1149861516290";
		private string					_SaveText;
		private TC_Component			_TcCom;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label			lblCreated;
		private System.Windows.Forms.TextBox		txtCreatedFile;
		private System.Windows.Forms.ListView		lvwProperties;
		private System.Windows.Forms.ColumnHeader	chProperty;
		private System.Windows.Forms.ColumnHeader	chValue;
		private System.Windows.Forms.Button			btnOpenFolder;
		private System.Windows.Forms.Button			btnPlayFile;
        private System.Windows.Forms.Button btnHowToUpload;

		public WZ_Result()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			ResourceManager.ApplyResources( this );
			
			_SaveText = btnHowToUpload.Text;
		}
		// Public Methods
		// --------------
		internal void Populate(TC_Component tc_Com_)
		{
			// Set the result file created.
			if (!tc_Com_.EncodingCancelled)
			{
				txtCreatedFile.Text = tc_Com_.EncodingDestination;
				UC_FileProperties cUC_FileProperties = new UC_FileProperties();
				cUC_FileProperties.PopulateResultProperty(tc_Com_, lvwProperties);
      			// The assignment sits inside the condition: Visible becomes true only for
      			// standards 8, 10 and 11, and that value also gates Enabled; for any other
      			// standard the button is hidden and Enabled is left as it was.
      			if (btnHowToUpload.Visible = (tc_Com_.EncodingStandard == 8 || tc_Com_.EncodingStandard == 10 || tc_Com_.EncodingStandard == 11))
				{
          			btnHowToUpload.Enabled = true;
				}

    		}

			// Stored even after a cancel, so the buttons act on the latest component.
			_TcCom = tc_Com_;

			this.BringToFront();
			this.Show();
		}
		// Private Methods
		// ---------------
		private void btnOpenFolder_Click(object sender, System.EventArgs e)
		{
            // Opens the folder taken from the destination path, not the file itself.
            Utilities.Open(Path.GetDirectoryName(_TcCom.EncodingDestination));
		}

		private void btnPlayFile_Click(object sender, System.EventArgs e)
		{
			try
			{
                Utilities.Open(_TcCom.EncodingDestination);
			}
			catch
			{
				UC_StringHolder holder = new UC_StringHolder();
				using (MessageBox cMessageBox = new MessageBox(holder.lblNoAssociatePlayer.Text, holder.lblNoAssociatePlayerDesp.Text, MessageBoxType.OK))
				{
					cMessageBox.ShowDialog( Parent );
				}
			}
		}

		private void btnHowToUpload_Click(object sender, System.EventArgs e)
		{
			ShowHelp();
		}

		//helper
		private void ShowHelp()
		{
      try
      {
			string lang;
			// Uses the wizard's language code, falling back to en-US when that code is empty.
			if(!WZUI.Runtime.Language.Code.Equals(string.Empty))
				lang = WZUI.Runtime.Language.Code;
			else
				lang = DefaultLanguage;
      			PckgWorker.ShowHelp(HELP_URL, lang, true, this);
      }
      catch (System.Exception exception)
      {
        // Help failures are only logged, so a click never throws.
        LogMessages.Exception(exception);
      }
		}
	
		#region Component Designer generated code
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

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_Result));
			this.lblCreated = new System.Windows.Forms.Label();
			this.txtCreatedFile = new System.Windows.Forms.TextBox();
			this.lvwProperties = new System.Windows.Forms.ListView();
			this.chProperty = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.btnOpenFolder = new System.Windows.Forms.Button();
			this.btnPlayFile = new System.Windows.Forms.Button();
			this.btnHowToUpload = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblCreated
			// 
			this.lblCreated.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
			resources.ApplyResources(this.lblCreated, "lblCreated");
			this.lblCreated.Name = "lblCreated";
			// 
			// txtCreatedFile
			// 
			resources.ApplyResources(this.txtCreatedFile, "txtCreatedFile");
			this.txtCreatedFile.Name = "txtCreatedFile";
			this.txtCreatedFile.ReadOnly = true;
			// 
			// lvwProperties
			// 
			resources.ApplyResources(this.lvwProperties, "lvwProperties");
			this.lvwProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chProperty,
            this.chValue});
			this.lvwProperties.FullRowSelect = true;
			this.lvwProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwProperties.Name = "lvwProperties";
			this.lvwProperties.UseCompatibleStateImageBehavior = false;
			this.lvwProperties.View = System.Windows.Forms.View.Details;
			// 
			// chProperty
			// 
			resources.ApplyResources(this.chProperty, "chProperty");
			// 
			// chValue
			// 
			resources.ApplyResources(this.chValue, "chValue");
			// 
			// btnOpenFolder
			// 
			resources.ApplyResources(this.btnOpenFolder, "btnOpenFolder");
			this.btnOpenFolder.Name = "btnOpenFolder";
			this.btnOpenFolder.Click += new System.EventHandler(this.btnOpenFolder_Click);
			// 
			// btnPlayFile
			// 
			resources.ApplyResources(this.btnPlayFile, "btnPlayFile");
			this.btnPlayFile.Name = "btnPlayFile";
			this.btnPlayFile.Click += new System.EventHandler(this.btnPlayFile_Click);
			// 
			// btnHowToUpload
			// 
			resources.ApplyResources(this.btnHowToUpload, "btnHowToUpload");
			this.btnHowToUpload.Name = "btnHowToUpload";
			this.btnHowToUpload.Click += new System.EventHandler(this.btnHowToUpload_Click);
			// 
			// WZ_Result
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.btnHowToUpload);
			this.Controls.Add(this.btnPlayFile);
			this.Controls.Add(this.btnOpenFolder);
			this.Controls.Add(this.lvwProperties);
			this.Controls.Add(this.txtCreatedFile);
			this.Controls.Add(this.lblCreated);
			this.Name = "WZ_Result";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
