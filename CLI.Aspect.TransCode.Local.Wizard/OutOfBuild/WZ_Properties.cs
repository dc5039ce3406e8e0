/*
 * Runs a wizard page where the user picks an output video format, a target bitrate on a slider and
 * an output file name for a transcode held in a TC_Component. Populate must run first: it stores
 * the component and step, then selects the saved format, which raises
 * cbFormat_SelectedIndexChanged when the selection changes. That handler re-initialises the
 * parameters through AddFile, saves the format and rebuilds the output name. Slider moves write
 * TargetBitrate and refill the property list through UC_FileProperties. Both GetOutputFileName
 * overloads overwrite EncodingDestination as a side effect, and PrepareEncoding later rebuilds it
 * from that folder, the text box and the format's extension.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;

using C = VELVIVEX.CLI;

using atixCLib;
using atixCLib.Interop;
using atixCLib.Impl;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Types;

using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.CLI.Aspect.TransCode.Local.Shared;


namespace VELVIVEX.CLI.Aspect.TransCode.Local.Wizard
{
	public class WZ_Properties : UserControl
	{
		private System.Windows.Forms.ComboBox cbFormat;
		private System.Windows.Forms.Label lblFormat;
		private System.Windows.Forms.TrackBar tbQuality;
		private System.Windows.Forms.Label lblQuality;
		private System.Windows.Forms.Label lblHighQuality;
		private System.Windows.Forms.Label lblLowQuality;
		private System.Windows.Forms.Label lblFormatDescription;
		private System.Windows.Forms.ListView lvwProperties;
		private System.Windows.Forms.ColumnHeader chProperty;
		private System.Windows.Forms.ColumnHeader chInput;
		private System.Windows.Forms.ColumnHeader chOutput;
		private System.Windows.Forms.Label lblOutoutFile;
		private System.Windows.Forms.TextBox txtOutputFile;
		/// <summary>
		/// Shared by every handler below and null until Populate sets it, so no handler may run
		/// before Populate.
		/// </summary>
		private TC_Component _tcCom = null;
		private WZ_PropertyStep _step = null;

		/// <summary>
		/// Stays -1 until Populate. It is passed to the property list on each refresh, so the input
		/// side keeps the source format after a new format is chosen.
		/// </summary>
		private int _sourceEncodingStandard = -1;
		
		/// <summary>
		/// Names for this format are built as this prefix plus a five-digit number, such as
		/// "M4V00001".
		/// </summary>
		private const string PSP_FILE_NAME_PREFIX = "M4V";

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public WZ_Properties()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The combo holds only aliases; the handlers map the selected text back with
			// TC_FileType.GetInstance.
			foreach(TC_FileType type in TC_FileType.GetInstances())
			{
				cbFormat.Items.Add(type.Alias);
			}
		}
		
		internal void Populate(VELVIVEX.CLI.Aspect.TransCode.Local.Shared.TC_Component tc_Com, WZ_PropertyStep step)
		{
			_tcCom = tc_Com;
			// These fields must be set before SelectedItem changes below, because that raises
			// cbFormat_SelectedIndexChanged, which uses _tcCom.
			_step = step;
			// Captured before the format selection re-initialises the parameters through AddFile.
			_sourceEncodingStandard = (int)_tcCom.EncodingParam.dwEncodingStandard;
			
			// A stored standard with no matching file type falls back to the default type, so an
			// alias is always selected.
			TC_FileType file = TC_FileType.GetInstance(_tcCom.EncodingStandard);
			if(file == null)
			{
				file = TC_FileType.Default;
			}
			cbFormat.SelectedItem = file.Alias;
			
			tbQuality.SetRange(_tcCom.MinBitrate, _tcCom.MaxBitrate);
			tbQuality.LargeChange = _tcCom.StepBitrate;
			// A step below 5 gives a SmallChange of 0.
			tbQuality.SmallChange = _tcCom.StepBitrate/5;
			// A target outside the range falls back to the maximum bitrate rather than being
			// clamped to the nearest end.
			tbQuality.Value = ((_tcCom.MinBitrate > _tcCom.TargetBitrate) || 
							   (_tcCom.MaxBitrate < _tcCom.TargetBitrate) ? 
							   _tcCom.MaxBitrate : _tcCom.TargetBitrate);

			// Pushes the initial slider value into TargetBitrate and fills the property list.
			tbQuality_Scroll(null, null);

			// The PSP format gets a numbered prefix name; every other format is named after the
			// source file.
			if(file.EncodingStandard == (int)C.ENCODING_STANDARD.M1E_ENCODING_MPEG4_PSP)
			{
				txtOutputFile.Text = GetOutputFileName(PSP_FILE_NAME_PREFIX);
			}
			else
			{
				txtOutputFile.Text = GetOutputFileName(_tcCom.EncodingSource, true);
			}
			this.BringToFront();
			this.Show();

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WZ_Properties));
			this.cbFormat = new System.Windows.Forms.ComboBox();
			this.lblFormat = new System.Windows.Forms.Label();
			this.tbQuality = new System.Windows.Forms.TrackBar();
			this.lblQuality = new System.Windows.Forms.Label();
			this.lblHighQuality = new System.Windows.Forms.Label();
			this.lblLowQuality = new System.Windows.Forms.Label();
			this.lblFormatDescription = new System.Windows.Forms.Label();
			this.lvwProperties = new System.Windows.Forms.ListView();
			this.chProperty = new System.Windows.Forms.ColumnHeader();
			this.chInput = new System.Windows.Forms.ColumnHeader();
			this.chOutput = new System.Windows.Forms.ColumnHeader();
			this.txtOutputFile = new System.Windows.Forms.TextBox();
			this.lblOutoutFile = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.tbQuality)).BeginInit();
			this.SuspendLayout();
			// 
			// cbFormat
			// 
			this.cbFormat.AccessibleDescription = resources.GetString("cbFormat.AccessibleDescription");
			this.cbFormat.AccessibleName = resources.GetString("cbFormat.AccessibleName");
			this.cbFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbFormat.Anchor")));
			this.cbFormat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbFormat.BackgroundImage")));
			this.cbFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbFormat.Dock")));
			this.cbFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbFormat.Enabled = ((bool)(resources.GetObject("cbFormat.Enabled")));
			this.cbFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cbFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbFormat.ImeMode")));
			this.cbFormat.IntegralHeight = ((bool)(resources.GetObject("cbFormat.IntegralHeight")));
			this.cbFormat.ItemHeight = ((int)(resources.GetObject("cbFormat.ItemHeight")));
			this.cbFormat.Location = ((System.Drawing.Point)(resources.GetObject("cbFormat.Location")));
			this.cbFormat.MaxDropDownItems = ((int)(resources.GetObject("cbFormat.MaxDropDownItems")));
			this.cbFormat.MaxLength = ((int)(resources.GetObject("cbFormat.MaxLength")));
			this.cbFormat.Name = "cbFormat";
			this.cbFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbFormat.RightToLeft")));
			this.cbFormat.Size = ((System.Drawing.Size)(resources.GetObject("cbFormat.Size")));
			this.cbFormat.TabIndex = ((int)(resources.GetObject("cbFormat.TabIndex")));
			this.cbFormat.Text = resources.GetString("cbFormat.Text");
			this.cbFormat.Visible = ((bool)(resources.GetObject("cbFormat.Visible")));
			this.cbFormat.SelectedIndexChanged += new System.EventHandler(this.cbFormat_SelectedIndexChanged);
			// 
			// lblFormat
			// 
			this.lblFormat.AccessibleDescription = resources.GetString("lblFormat.AccessibleDescription");
			this.lblFormat.AccessibleName = resources.GetString("lblFormat.AccessibleName");
			this.lblFormat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFormat.Anchor")));
			this.lblFormat.AutoSize = ((bool)(resources.GetObject("lblFormat.AutoSize")));
			this.lblFormat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFormat.Dock")));
			this.lblFormat.Enabled = ((bool)(resources.GetObject("lblFormat.Enabled")));
			this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFormat.Image = ((System.Drawing.Image)(resources.GetObject("lblFormat.Image")));
			this.lblFormat.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFormat.ImageAlign")));
			this.lblFormat.ImageIndex = ((int)(resources.GetObject("lblFormat.ImageIndex")));
			this.lblFormat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFormat.ImeMode")));
			this.lblFormat.Location = ((System.Drawing.Point)(resources.GetObject("lblFormat.Location")));
			this.lblFormat.Name = "lblFormat";
			this.lblFormat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFormat.RightToLeft")));
			this.lblFormat.Size = ((System.Drawing.Size)(resources.GetObject("lblFormat.Size")));
			this.lblFormat.TabIndex = ((int)(resources.GetObject("lblFormat.TabIndex")));
			this.lblFormat.Text = resources.GetString("lblFormat.Text");
			this.lblFormat.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFormat.TextAlign")));
			this.lblFormat.Visible = ((bool)(resources.GetObject("lblFormat.Visible")));
			// 
			// tbQuality
			// 
			this.tbQuality.AccessibleDescription = resources.GetString("tbQuality.AccessibleDescription");
			this.tbQuality.AccessibleName = resources.GetString("tbQuality.AccessibleName");
			this.tbQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbQuality.Anchor")));
			this.tbQuality.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbQuality.BackgroundImage")));
			this.tbQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbQuality.Dock")));
			this.tbQuality.Enabled = ((bool)(resources.GetObject("tbQuality.Enabled")));
			this.tbQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.tbQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbQuality.ImeMode")));
			this.tbQuality.Location = ((System.Drawing.Point)(resources.GetObject("tbQuality.Location")));
			this.tbQuality.Maximum = 2088;
			this.tbQuality.Minimum = 1044;
			this.tbQuality.Name = "tbQuality";
			this.tbQuality.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbQuality.Orientation")));
			this.tbQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbQuality.RightToLeft")));
			this.tbQuality.Size = ((System.Drawing.Size)(resources.GetObject("tbQuality.Size")));
			this.tbQuality.TabIndex = ((int)(resources.GetObject("tbQuality.TabIndex")));
			this.tbQuality.Text = resources.GetString("tbQuality.Text");
			this.tbQuality.TickStyle = System.Windows.Forms.TickStyle.None;
			this.tbQuality.Value = 1044;
			this.tbQuality.Visible = ((bool)(resources.GetObject("tbQuality.Visible")));
			this.tbQuality.Scroll += new System.EventHandler(this.tbQuality_Scroll);
			// 
			// lblQuality
			// 
			this.lblQuality.AccessibleDescription = resources.GetString("lblQuality.AccessibleDescription");
			this.lblQuality.AccessibleName = resources.GetString("lblQuality.AccessibleName");
			this.lblQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblQuality.Anchor")));
			this.lblQuality.AutoSize = ((bool)(resources.GetObject("lblQuality.AutoSize")));
			this.lblQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblQuality.Dock")));
			this.lblQuality.Enabled = ((bool)(resources.GetObject("lblQuality.Enabled")));
			this.lblQuality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblQuality.Image = ((System.Drawing.Image)(resources.GetObject("lblQuality.Image")));
			this.lblQuality.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuality.ImageAlign")));
			this.lblQuality.ImageIndex = ((int)(resources.GetObject("lblQuality.ImageIndex")));
			this.lblQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblQuality.ImeMode")));
			this.lblQuality.Location = ((System.Drawing.Point)(resources.GetObject("lblQuality.Location")));
			this.lblQuality.Name = "lblQuality";
			this.lblQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblQuality.RightToLeft")));
			this.lblQuality.Size = ((System.Drawing.Size)(resources.GetObject("lblQuality.Size")));
			this.lblQuality.TabIndex = ((int)(resources.GetObject("lblQuality.TabIndex")));
			this.lblQuality.Text = resources.GetString("lblQuality.Text");
			this.lblQuality.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblQuality.TextAlign")));
			this.lblQuality.Visible = ((bool)(resources.GetObject("lblQuality.Visible")));
			// 
			// lblHighQuality
			// 
			this.lblHighQuality.AccessibleDescription = resources.GetString("lblHighQuality.AccessibleDescription");
			this.lblHighQuality.AccessibleName = resources.GetString("lblHighQuality.AccessibleName");
			this.lblHighQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHighQuality.Anchor")));
			this.lblHighQuality.AutoSize = ((bool)(resources.GetObject("lblHighQuality.AutoSize")));
			this.lblHighQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHighQuality.Dock")));
			this.lblHighQuality.Enabled = ((bool)(resources.GetObject("lblHighQuality.Enabled")));
			this.lblHighQuality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblHighQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHighQuality.Image = ((System.Drawing.Image)(resources.GetObject("lblHighQuality.Image")));
			this.lblHighQuality.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHighQuality.ImageAlign")));
			this.lblHighQuality.ImageIndex = ((int)(resources.GetObject("lblHighQuality.ImageIndex")));
			this.lblHighQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHighQuality.ImeMode")));
			this.lblHighQuality.Location = ((System.Drawing.Point)(resources.GetObject("lblHighQuality.Location")));
			this.lblHighQuality.Name = "lblHighQuality";
			this.lblHighQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHighQuality.RightToLeft")));
			this.lblHighQuality.Size = ((System.Drawing.Size)(resources.GetObject("lblHighQuality.Size")));
			this.lblHighQuality.TabIndex = ((int)(resources.GetObject("lblHighQuality.TabIndex")));
			this.lblHighQuality.Text = resources.GetString("lblHighQuality.Text");
			this.lblHighQuality.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHighQuality.TextAlign")));
			this.lblHighQuality.Visible = ((bool)(resources.GetObject("lblHighQuality.Visible")));
			// 
			// lblLowQuality
			// 
			this.lblLowQuality.AccessibleDescription = resources.GetString("lblLowQuality.AccessibleDescription");
			this.lblLowQuality.AccessibleName = resources.GetString("lblLowQuality.AccessibleName");
			this.lblLowQuality.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLowQuality.Anchor")));
			this.lblLowQuality.AutoSize = ((bool)(resources.GetObject("lblLowQuality.AutoSize")));
			this.lblLowQuality.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLowQuality.Dock")));
			this.lblLowQuality.Enabled = ((bool)(resources.GetObject("lblLowQuality.Enabled")));
			this.lblLowQuality.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblLowQuality.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblLowQuality.Image = ((System.Drawing.Image)(resources.GetObject("lblLowQuality.Image")));
			this.lblLowQuality.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLowQuality.ImageAlign")));
			this.lblLowQuality.ImageIndex = ((int)(resources.GetObject("lblLowQuality.ImageIndex")));
			this.lblLowQuality.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLowQuality.ImeMode")));
			this.lblLowQuality.Location = ((System.Drawing.Point)(resources.GetObject("lblLowQuality.Location")));
			this.lblLowQuality.Name = "lblLowQuality";
			this.lblLowQuality.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLowQuality.RightToLeft")));
			this.lblLowQuality.Size = ((System.Drawing.Size)(resources.GetObject("lblLowQuality.Size")));
			this.lblLowQuality.TabIndex = ((int)(resources.GetObject("lblLowQuality.TabIndex")));
			this.lblLowQuality.Text = resources.GetString("lblLowQuality.Text");
			this.lblLowQuality.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLowQuality.TextAlign")));
			this.lblLowQuality.Visible = ((bool)(resources.GetObject("lblLowQuality.Visible")));
			// 
			// lblFormatDescription
			// 
			this.lblFormatDescription.AccessibleDescription = resources.GetString("lblFormatDescription.AccessibleDescription");
			this.lblFormatDescription.AccessibleName = resources.GetString("lblFormatDescription.AccessibleName");
			this.lblFormatDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblFormatDescription.Anchor")));
			this.lblFormatDescription.AutoSize = ((bool)(resources.GetObject("lblFormatDescription.AutoSize")));
			this.lblFormatDescription.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblFormatDescription.Dock")));
			this.lblFormatDescription.Enabled = ((bool)(resources.GetObject("lblFormatDescription.Enabled")));
			this.lblFormatDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblFormatDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblFormatDescription.Image = ((System.Drawing.Image)(resources.GetObject("lblFormatDescription.Image")));
			this.lblFormatDescription.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFormatDescription.ImageAlign")));
			this.lblFormatDescription.ImageIndex = ((int)(resources.GetObject("lblFormatDescription.ImageIndex")));
			this.lblFormatDescription.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblFormatDescription.ImeMode")));
			this.lblFormatDescription.Location = ((System.Drawing.Point)(resources.GetObject("lblFormatDescription.Location")));
			this.lblFormatDescription.Name = "lblFormatDescription";
			this.lblFormatDescription.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFormatDescription.RightToLeft")));
			this.lblFormatDescription.Size = ((System.Drawing.Size)(resources.GetObject("lblFormatDescription.Size")));
			this.lblFormatDescription.TabIndex = ((int)(resources.GetObject("lblFormatDescription.TabIndex")));
			this.lblFormatDescription.Text = resources.GetString("lblFormatDescription.Text");
			this.lblFormatDescription.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFormatDescription.TextAlign")));
			this.lblFormatDescription.Visible = ((bool)(resources.GetObject("lblFormatDescription.Visible")));
			// 
			// lvwProperties
			// 
			this.lvwProperties.AccessibleDescription = resources.GetString("lvwProperties.AccessibleDescription");
			this.lvwProperties.AccessibleName = resources.GetString("lvwProperties.AccessibleName");
			this.lvwProperties.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lvwProperties.Alignment")));
			this.lvwProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lvwProperties.Anchor")));
			this.lvwProperties.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lvwProperties.BackgroundImage")));							  				   
			this.lvwProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.chProperty,
																							this.chInput,
																							this.chOutput});
			this.lvwProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lvwProperties.Dock")));
			this.lvwProperties.Enabled = ((bool)(resources.GetObject("lvwProperties.Enabled")));
			this.lvwProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lvwProperties.FullRowSelect = true;
			this.lvwProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lvwProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lvwProperties.ImeMode")));
			this.lvwProperties.LabelWrap = ((bool)(resources.GetObject("lvwProperties.LabelWrap")));
			this.lvwProperties.Location = ((System.Drawing.Point)(resources.GetObject("lvwProperties.Location")));
			this.lvwProperties.Name = "lvwProperties";
			this.lvwProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lvwProperties.RightToLeft")));
			this.lvwProperties.Size = ((System.Drawing.Size)(resources.GetObject("lvwProperties.Size")));
			this.lvwProperties.TabIndex = ((int)(resources.GetObject("lvwProperties.TabIndex")));
			this.lvwProperties.Text = resources.GetString("lvwProperties.Text");
			this.lvwProperties.View = System.Windows.Forms.View.Details;
			this.lvwProperties.Visible = ((bool)(resources.GetObject("lvwProperties.Visible")));
			// 
			// chProperty
			// 
			this.chProperty.Text = resources.GetString("chProperty.Text");
			this.chProperty.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chProperty.TextAlign")));
			this.chProperty.Width = ((int)(resources.GetObject("chProperty.Width")));
			// 
			// chInput
			// 
			this.chInput.Text = resources.GetString("chInput.Text");
			this.chInput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chInput.TextAlign")));
			this.chInput.Width = ((int)(resources.GetObject("chInput.Width")));
			// 
			// chOutput
			// 
			this.chOutput.Text = resources.GetString("chOutput.Text");
			this.chOutput.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("chOutput.TextAlign")));
			this.chOutput.Width = ((int)(resources.GetObject("chOutput.Width")));
			// 
			// txtOutputFile
			// 
			this.txtOutputFile.AccessibleDescription = resources.GetString("txtOutputFile.AccessibleDescription");
			this.txtOutputFile.AccessibleName = resources.GetString("txtOutputFile.AccessibleName");
			this.txtOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtOutputFile.Anchor")));
			this.txtOutputFile.AutoSize = ((bool)(resources.GetObject("txtOutputFile.AutoSize")));
			this.txtOutputFile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtOutputFile.BackgroundImage")));
			this.txtOutputFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtOutputFile.Dock")));
			this.txtOutputFile.Enabled = ((bool)(resources.GetObject("txtOutputFile.Enabled")));
			this.txtOutputFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.txtOutputFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtOutputFile.ImeMode")));
			this.txtOutputFile.Location = ((System.Drawing.Point)(resources.GetObject("txtOutputFile.Location")));
			this.txtOutputFile.MaxLength = ((int)(resources.GetObject("txtOutputFile.MaxLength")));
			this.txtOutputFile.Multiline = ((bool)(resources.GetObject("txtOutputFile.Multiline")));
			this.txtOutputFile.Name = "txtOutputFile";
			this.txtOutputFile.PasswordChar = ((char)(resources.GetObject("txtOutputFile.PasswordChar")));
			this.txtOutputFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtOutputFile.RightToLeft")));
			this.txtOutputFile.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtOutputFile.ScrollBars")));
			this.txtOutputFile.Size = ((System.Drawing.Size)(resources.GetObject("txtOutputFile.Size")));
			this.txtOutputFile.TabIndex = ((int)(resources.GetObject("txtOutputFile.TabIndex")));
			this.txtOutputFile.Text = resources.GetString("txtOutputFile.Text");
			this.txtOutputFile.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtOutputFile.TextAlign")));
			this.txtOutputFile.Visible = ((bool)(resources.GetObject("txtOutputFile.Visible")));
			this.txtOutputFile.WordWrap = ((bool)(resources.GetObject("txtOutputFile.WordWrap")));
			// 
			// lblOutoutFile
			// 
			this.lblOutoutFile.AccessibleDescription = resources.GetString("lblOutoutFile.AccessibleDescription");
			this.lblOutoutFile.AccessibleName = resources.GetString("lblOutoutFile.AccessibleName");
			this.lblOutoutFile.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblOutoutFile.Anchor")));
			this.lblOutoutFile.AutoSize = ((bool)(resources.GetObject("lblOutoutFile.AutoSize")));
			this.lblOutoutFile.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblOutoutFile.Dock")));
			this.lblOutoutFile.Enabled = ((bool)(resources.GetObject("lblOutoutFile.Enabled")));
			this.lblOutoutFile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.lblOutoutFile.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblOutoutFile.Image = ((System.Drawing.Image)(resources.GetObject("lblOutoutFile.Image")));
			this.lblOutoutFile.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOutoutFile.ImageAlign")));
			this.lblOutoutFile.ImageIndex = ((int)(resources.GetObject("lblOutoutFile.ImageIndex")));
			this.lblOutoutFile.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblOutoutFile.ImeMode")));
			this.lblOutoutFile.Location = ((System.Drawing.Point)(resources.GetObject("lblOutoutFile.Location")));
			this.lblOutoutFile.Name = "lblOutoutFile";
			this.lblOutoutFile.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOutoutFile.RightToLeft")));
			this.lblOutoutFile.Size = ((System.Drawing.Size)(resources.GetObject("lblOutoutFile.Size")));
			this.lblOutoutFile.TabIndex = ((int)(resources.GetObject("lblOutoutFile.TabIndex")));
			this.lblOutoutFile.Text = resources.GetString("lblOutoutFile.Text");
			this.lblOutoutFile.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOutoutFile.TextAlign")));
			this.lblOutoutFile.Visible = ((bool)(resources.GetObject("lblOutoutFile.Visible")));
			// 
			// WZ_Properties
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.txtOutputFile,
																		  this.lblOutoutFile,
																		  this.lvwProperties,
																		  this.lblFormatDescription,
																		  this.lblHighQuality,
																		  this.lblLowQuality,
																		  this.tbQuality,
																		  this.lblQuality,
																		  this.cbFormat,
																		  this.lblFormat});
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "WZ_Properties";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			((System.ComponentModel.ISupportInitialize)(this.tbQuality)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Any exception is caught and reported as false.
		/// </summary>
		private bool AddFile(int encodingStandard)
		{
			bool result = true;
			
			try
			{
				// Rebuilds the component's parameters for the chosen type from the same source,
				// which can change the bitrate range read afterwards.
				_tcCom.InitParam(_tcCom.EncodingSource, TC_FileType.GetInstance(encodingStandard));

				UC_FileProperties ucProperty = new UC_FileProperties();
				ucProperty.PopulateDestinationProperty(_tcCom, _sourceEncodingStandard, lvwProperties);

				result = true;

			}
			catch
			{
				result = false;
			}

			return result;
		}
		
		
		private void cbFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// An alias with no match falls back to the default, so the steps below always have a
			// file type.
			TC_FileType file = TC_FileType.GetInstance((string)cbFormat.SelectedItem);
			if(file == null)
			{
				file = TC_FileType.Default;
			}
			// The standard is set before AddFile so that the re-initialisation and the saved
			// format both see the new choice.
			_tcCom.EncodingStandard = file.EncodingStandard;
		
			AddFile(file.EncodingStandard);
			TC_Config.WriteVideoFormat(_tcCom.EncodingStandard);

			lblFormatDescription.Text = file.Description;
			
			if (file.EncodingStandard == (int)ENCODING_STANDARD.M1E_ENCODING_MPEG4_PSP)
			{
				txtOutputFile.Text = GetOutputFileName(PSP_FILE_NAME_PREFIX);
			}
			else
			{
				txtOutputFile.Text = GetOutputFileName(_tcCom.EncodingSource, true);
			}

			// The range is re-read after AddFile has re-initialised the parameters for the new
			// format.
			tbQuality.SetRange(_tcCom.MinBitrate, _tcCom.MaxBitrate);
			tbQuality.Value = ((_tcCom.MinBitrate > _tcCom.TargetBitrate) || 
							   (_tcCom.MaxBitrate < _tcCom.TargetBitrate) ? 
							   _tcCom.MaxBitrate : _tcCom.TargetBitrate);
			tbQuality_Scroll(null, null);
		}

		/// <summary>
		/// Builds the suggested name and stores it, without extension, as EncodingDestination in
		/// the current destination folder, returning only the file part. With auto-numbering, the
		/// count of files in that folder starting with the base name is appended, so "clip.avi"
		/// with 2 matching files gives "clip2", or the next number no "clip&lt;n&gt;.*" file has yet. A
		/// leading dot, as in ".avi", is kept because only a dot after the first character is cut.
		/// </summary>
		internal string GetOutputFileName(string sourceName, bool fix)
		{
			string result = string.Empty;
			
			//create output file name.
			try
			{	

				string strInputFile = Path.GetFileName(sourceName);
				// The last dot is used, so "clip.part.avi" becomes "clip.part".
				int indexOfDot = strInputFile.LastIndexOf(".");
				if(indexOfDot > 0)
				{
					strInputFile = strInputFile.Substring(0,indexOfDot);
				}
				
				string dir = Path.GetDirectoryName(_tcCom.EncodingDestination);				
				// Adds a separator only when the folder lacks one, so "C:\out" and "C:\out\" both
				// give "C:\out\clip".
				result = dir + (dir.EndsWith("\\") ? "" : "\\") + strInputFile;
				if(_tcCom != null)
				{
					if(_tcCom.GenerateAutoNumberedFile)
					{
						// The count includes any name that merely starts with the base, such as
						// "clip_old.avi". If the folder holds "clip.avi" and "clip2.avi", the
						// count is 2, "clip2.*" exists, and the loop moves on to "clip3".
						string[] aFiles = Directory.GetFiles(dir,strInputFile + "*");
						int number = aFiles.Length;
						while (Directory.GetFiles(dir, strInputFile + number.ToString() + ".*").Length > 0)
						{
							number++;
						}
						result += number.ToString();
					}
				}
				// Stored without extension; PrepareEncoding adds it later from the selected
				// format.
				_tcCom.EncodingDestination = result;
			}
			catch(Exception ex)
			{
				// Errors are reported and not rethrown, so the caller still gets the file part of
				// whatever was built so far.
				Services.Exception(ex);
			}	
			return Path.GetFileName(result);
		}

		/// <summary>
		/// Numbers the prefix with the count of matching files plus one, padded to five digits, so
		/// 3 files starting with "M4V" give "M4V00004".
		/// </summary>
		private string GetOutputFileName(string inputName)
		{
			string result = string.Empty;
			try
			{	
				string dir = Path.GetDirectoryName(_tcCom.EncodingDestination);				
				dir += ((dir.EndsWith("\\") ? "" : "\\"));

				string[] aFiles = Directory.GetFiles(dir, inputName + "*");
				// Starts one past the count; the loop skips padded numbers already taken, so with
				// "M4V00004.mp4" present and 3 matches the result is "M4V00005".
				int number = aFiles.Length + 1;
				while (Directory.GetFiles(dir, inputName + number.ToString().PadLeft(5, '0') + ".*").Length > 0)
				{
					number++;
				}
				result = number.ToString();
				result = inputName + result.PadLeft(5, '0');
				_tcCom.EncodingDestination = dir + result;
			}
			catch(Exception ex)
			{
				Services.Exception(ex);
			}
			
			return result;
		}			   
		
		private void tbQuality_Scroll(object sender, System.EventArgs e)
		{
			// Every slider move rewrites the target bitrate and rebuilds the whole property list.
			_tcCom.TargetBitrate = tbQuality.Value;
			
			UC_FileProperties ucProperty = new UC_FileProperties();
			ucProperty.PopulateDestinationProperty(_tcCom, _sourceEncodingStandard, lvwProperties);
		}

		internal  void PrepareEncoding()
		{
			TC_FileType file = TC_FileType.GetInstance((string)cbFormat.SelectedItem);
			string destPath = Path.GetDirectoryName(_tcCom.EncodingDestination);
			// The separator is added only when missing, as in the name builders above.
			destPath = destPath.EndsWith("\\") ? destPath : destPath + "\\";
			// Keeps only the folder of the stored destination; the extension comes from the
			// selected format.
			_tcCom.EncodingDestination = destPath + txtOutputFile.Text + "." + file.Extension;
		}

		internal void UpdateStatus()
		{
			// Lets the hosting wizard form re-evaluate the current step after changes on this
			// page.
			WZUI.iWZForm.UpdateStep();
		}

	}
}
