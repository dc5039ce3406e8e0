using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation.Clients;


namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    internal sealed partial class DB_DisplaysColourForm : UserControl
    {
        #region Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DB_DisplaysColourForm));
            this.gbColourCorrection = new System.Windows.Forms.GroupBox();
            this.lblstrTTColourModeDesktop = new System.Windows.Forms.Label();
            this.lblstrTTColourMode3D = new System.Windows.Forms.Label();
            this.lblstrTTDisplaySelection = new System.Windows.Forms.Label();
            this.strTTDisplaySelection = new System.Windows.Forms.Label();
            this.lblstrTTBrightAdjust = new System.Windows.Forms.Label();
            this.lblstrTTContrastAdjust = new System.Windows.Forms.Label();
            this.lblstrTTBrightReset = new System.Windows.Forms.Label();
            this.lblstrTTContrastReset = new System.Windows.Forms.Label();
            this.lblstrTTGamaReset = new System.Windows.Forms.Label();
            this.lblstrTTGamaAdjust = new System.Windows.Forms.Label();
            this.lblstrTTContrastSlider = new System.Windows.Forms.Label();
            this.lblstrTTBrightSlider = new System.Windows.Forms.Label();
            this.lblstrTTGamaSlider = new System.Windows.Forms.Label();
            this.lblstrTTDesktopPreview = new System.Windows.Forms.Label();
            this.lblstrAllChannels = new System.Windows.Forms.Label();
            this.lblstrRed = new System.Windows.Forms.Label();
            this.lblstrGreen = new System.Windows.Forms.Label();
            this.lblstrBlue = new System.Windows.Forms.Label();
            this.lbPicPreview = new System.Windows.Forms.Label();
            this.pbCurveDesktop = new System.Windows.Forms.PictureBox();
            this.pbPreviewDesktop = new System.Windows.Forms.PictureBox();
            this.lbPicCurve = new System.Windows.Forms.Label();
            this.pbCurve3D = new System.Windows.Forms.PictureBox();
            this.pbPreview3D = new System.Windows.Forms.PictureBox();
            this.gbColourAdjustments = new System.Windows.Forms.GroupBox();
            this.lblstrFullScreen3D = new System.Windows.Forms.Label();
            this.lblstrDesktop = new System.Windows.Forms.Label();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.cbColourModeSelection3D = new System.Windows.Forms.ComboBox();
            this.sbContrast = new System.Windows.Forms.VScrollBar();
            this.txtContrast = new System.Windows.Forms.TextBox();
            this.sbBrightness = new System.Windows.Forms.VScrollBar();
            this.txtBrightness = new System.Windows.Forms.TextBox();
            this.sbGamma = new System.Windows.Forms.VScrollBar();
            this.txtGamma = new System.Windows.Forms.TextBox();
            this.bResetBrightness = new System.Windows.Forms.Button();
            this.bResetContrast = new System.Windows.Forms.Button();
            this.bResetGamma = new System.Windows.Forms.Button();
            this.lbReset = new System.Windows.Forms.Label();
            this.lbMaxContrast = new System.Windows.Forms.Label();
            this.lbMaxBrightness = new System.Windows.Forms.Label();
            this.lbMaxGamma = new System.Windows.Forms.Label();
            this.tbContrast = new System.Windows.Forms.TrackBar();
            this.tbBrightness = new System.Windows.Forms.TrackBar();
            this.tbGamma = new System.Windows.Forms.TrackBar();
            this.lbMinContrast = new System.Windows.Forms.Label();
            this.lbMinGamma = new System.Windows.Forms.Label();
            this.lbMinBrightness = new System.Windows.Forms.Label();
            this.lbBrightness = new System.Windows.Forms.Label();
            this.lbContrast = new System.Windows.Forms.Label();
            this.lbGamma = new System.Windows.Forms.Label();
            this.cbColourModeSelectionDesktop = new System.Windows.Forms.ComboBox();
            this.cbDisplaySelection = new System.Windows.Forms.ComboBox();
            this.lbColourSelection = new System.Windows.Forms.Label();
            this.imgDesktopPreview = new System.Windows.Forms.ImageList(this.components);
            this.gbColourCorrection.SuspendLayout();
            this.gbColourAdjustments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).BeginInit();
            this.SuspendLayout();
            // 
            // gbColourCorrection
            // 
            this.gbColourCorrection.AccessibleDescription = resources.GetString("gbColourCorrection.AccessibleDescription");
            this.gbColourCorrection.AccessibleName = resources.GetString("gbColourCorrection.AccessibleName");
            this.gbColourCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbColourCorrection.Anchor")));
            this.gbColourCorrection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbColourCorrection.BackgroundImage")));
            this.gbColourCorrection.Controls.Add(this.lblstrTTColourModeDesktop);
            this.gbColourCorrection.Controls.Add(this.lblstrTTColourMode3D);
            this.gbColourCorrection.Controls.Add(this.lblstrTTDisplaySelection);
            this.gbColourCorrection.Controls.Add(this.strTTDisplaySelection);
            this.gbColourCorrection.Controls.Add(this.lblstrTTBrightAdjust);
            this.gbColourCorrection.Controls.Add(this.lblstrTTContrastAdjust);
            this.gbColourCorrection.Controls.Add(this.lblstrTTBrightReset);
            this.gbColourCorrection.Controls.Add(this.lblstrTTContrastReset);
            this.gbColourCorrection.Controls.Add(this.lblstrTTGamaReset);
            this.gbColourCorrection.Controls.Add(this.lblstrTTGamaAdjust);
            this.gbColourCorrection.Controls.Add(this.lblstrTTContrastSlider);
            this.gbColourCorrection.Controls.Add(this.lblstrTTBrightSlider);
            this.gbColourCorrection.Controls.Add(this.lblstrTTGamaSlider);
            this.gbColourCorrection.Controls.Add(this.lblstrTTDesktopPreview);
            this.gbColourCorrection.Controls.Add(this.lblstrAllChannels);
            this.gbColourCorrection.Controls.Add(this.lblstrRed);
            this.gbColourCorrection.Controls.Add(this.lblstrGreen);
            this.gbColourCorrection.Controls.Add(this.lblstrBlue);
            this.gbColourCorrection.Controls.Add(this.lbPicPreview);
            this.gbColourCorrection.Controls.Add(this.pbCurveDesktop);
            this.gbColourCorrection.Controls.Add(this.pbPreviewDesktop);
            this.gbColourCorrection.Controls.Add(this.lbPicCurve);
            this.gbColourCorrection.Controls.Add(this.pbCurve3D);
            this.gbColourCorrection.Controls.Add(this.pbPreview3D);
            this.gbColourCorrection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbColourCorrection.Dock")));
            this.gbColourCorrection.Enabled = ((bool)(resources.GetObject("gbColourCorrection.Enabled")));
            this.gbColourCorrection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbColourCorrection.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gbColourCorrection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbColourCorrection.ImeMode")));
            this.gbColourCorrection.Location = ((System.Drawing.Point)(resources.GetObject("gbColourCorrection.Location")));
            this.gbColourCorrection.Name = "gbColourCorrection";
            this.gbColourCorrection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbColourCorrection.RightToLeft")));
            this.gbColourCorrection.Size = ((System.Drawing.Size)(resources.GetObject("gbColourCorrection.Size")));
            this.gbColourCorrection.TabIndex = ((int)(resources.GetObject("gbColourCorrection.TabIndex")));
            this.gbColourCorrection.TabStop = false;
            this.gbColourCorrection.Text = resources.GetString("gbColourCorrection.Text");
            this.gbColourCorrection.Visible = ((bool)(resources.GetObject("gbColourCorrection.Visible")));
            // 
            // lblstrTTColourModeDesktop
            // 
            this.lblstrTTColourModeDesktop.AccessibleDescription = resources.GetString("lblstrTTColourModeDesktop.AccessibleDescription");
            this.lblstrTTColourModeDesktop.AccessibleName = resources.GetString("lblstrTTColourModeDesktop.AccessibleName");
            this.lblstrTTColourModeDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTColourModeDesktop.Anchor")));
            this.lblstrTTColourModeDesktop.AutoSize = ((bool)(resources.GetObject("lblstrTTColourModeDesktop.AutoSize")));
            this.lblstrTTColourModeDesktop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTColourModeDesktop.Dock")));
            this.lblstrTTColourModeDesktop.Enabled = ((bool)(resources.GetObject("lblstrTTColourModeDesktop.Enabled")));
            this.lblstrTTColourModeDesktop.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTColourModeDesktop.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTColourModeDesktop.Image")));
            this.lblstrTTColourModeDesktop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTColourModeDesktop.ImageAlign")));
            this.lblstrTTColourModeDesktop.ImageIndex = ((int)(resources.GetObject("lblstrTTColourModeDesktop.ImageIndex")));
            this.lblstrTTColourModeDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTColourModeDesktop.ImeMode")));
            this.lblstrTTColourModeDesktop.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTColourModeDesktop.Location")));
            this.lblstrTTColourModeDesktop.Name = "lblstrTTColourModeDesktop";
            this.lblstrTTColourModeDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTColourModeDesktop.RightToLeft")));
            this.lblstrTTColourModeDesktop.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTColourModeDesktop.Size")));
            this.lblstrTTColourModeDesktop.TabIndex = ((int)(resources.GetObject("lblstrTTColourModeDesktop.TabIndex")));
            this.lblstrTTColourModeDesktop.Text = resources.GetString("lblstrTTColourModeDesktop.Text");
            this.lblstrTTColourModeDesktop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTColourModeDesktop.TextAlign")));
            this.lblstrTTColourModeDesktop.Visible = ((bool)(resources.GetObject("lblstrTTColourModeDesktop.Visible")));
            // 
            // lblstrTTColourMode3D
            // 
            this.lblstrTTColourMode3D.AccessibleDescription = resources.GetString("lblstrTTColourMode3D.AccessibleDescription");
            this.lblstrTTColourMode3D.AccessibleName = resources.GetString("lblstrTTColourMode3D.AccessibleName");
            this.lblstrTTColourMode3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTColourMode3D.Anchor")));
            this.lblstrTTColourMode3D.AutoSize = ((bool)(resources.GetObject("lblstrTTColourMode3D.AutoSize")));
            this.lblstrTTColourMode3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTColourMode3D.Dock")));
            this.lblstrTTColourMode3D.Enabled = ((bool)(resources.GetObject("lblstrTTColourMode3D.Enabled")));
            this.lblstrTTColourMode3D.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTColourMode3D.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTColourMode3D.Image")));
            this.lblstrTTColourMode3D.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTColourMode3D.ImageAlign")));
            this.lblstrTTColourMode3D.ImageIndex = ((int)(resources.GetObject("lblstrTTColourMode3D.ImageIndex")));
            this.lblstrTTColourMode3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTColourMode3D.ImeMode")));
            this.lblstrTTColourMode3D.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTColourMode3D.Location")));
            this.lblstrTTColourMode3D.Name = "lblstrTTColourMode3D";
            this.lblstrTTColourMode3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTColourMode3D.RightToLeft")));
            this.lblstrTTColourMode3D.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTColourMode3D.Size")));
            this.lblstrTTColourMode3D.TabIndex = ((int)(resources.GetObject("lblstrTTColourMode3D.TabIndex")));
            this.lblstrTTColourMode3D.Text = resources.GetString("lblstrTTColourMode3D.Text");
            this.lblstrTTColourMode3D.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTColourMode3D.TextAlign")));
            this.lblstrTTColourMode3D.Visible = ((bool)(resources.GetObject("lblstrTTColourMode3D.Visible")));
            // 
            // lblstrTTDisplaySelection
            // 
            this.lblstrTTDisplaySelection.AccessibleDescription = resources.GetString("lblstrTTDisplaySelection.AccessibleDescription");
            this.lblstrTTDisplaySelection.AccessibleName = resources.GetString("lblstrTTDisplaySelection.AccessibleName");
            this.lblstrTTDisplaySelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTDisplaySelection.Anchor")));
            this.lblstrTTDisplaySelection.AutoSize = ((bool)(resources.GetObject("lblstrTTDisplaySelection.AutoSize")));
            this.lblstrTTDisplaySelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTDisplaySelection.Dock")));
            this.lblstrTTDisplaySelection.Enabled = ((bool)(resources.GetObject("lblstrTTDisplaySelection.Enabled")));
            this.lblstrTTDisplaySelection.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTDisplaySelection.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTDisplaySelection.Image")));
            this.lblstrTTDisplaySelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTDisplaySelection.ImageAlign")));
            this.lblstrTTDisplaySelection.ImageIndex = ((int)(resources.GetObject("lblstrTTDisplaySelection.ImageIndex")));
            this.lblstrTTDisplaySelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTDisplaySelection.ImeMode")));
            this.lblstrTTDisplaySelection.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTDisplaySelection.Location")));
            this.lblstrTTDisplaySelection.Name = "lblstrTTDisplaySelection";
            this.lblstrTTDisplaySelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTDisplaySelection.RightToLeft")));
            this.lblstrTTDisplaySelection.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTDisplaySelection.Size")));
            this.lblstrTTDisplaySelection.TabIndex = ((int)(resources.GetObject("lblstrTTDisplaySelection.TabIndex")));
            this.lblstrTTDisplaySelection.Text = resources.GetString("lblstrTTDisplaySelection.Text");
            this.lblstrTTDisplaySelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTDisplaySelection.TextAlign")));
            this.lblstrTTDisplaySelection.Visible = ((bool)(resources.GetObject("lblstrTTDisplaySelection.Visible")));
            // 
            // strTTDisplaySelection
            // 
            this.strTTDisplaySelection.AccessibleDescription = resources.GetString("strTTDisplaySelection.AccessibleDescription");
            this.strTTDisplaySelection.AccessibleName = resources.GetString("strTTDisplaySelection.AccessibleName");
            this.strTTDisplaySelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("strTTDisplaySelection.Anchor")));
            this.strTTDisplaySelection.AutoSize = ((bool)(resources.GetObject("strTTDisplaySelection.AutoSize")));
            this.strTTDisplaySelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("strTTDisplaySelection.Dock")));
            this.strTTDisplaySelection.Enabled = ((bool)(resources.GetObject("strTTDisplaySelection.Enabled")));
            this.strTTDisplaySelection.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.strTTDisplaySelection.Image = ((System.Drawing.Image)(resources.GetObject("strTTDisplaySelection.Image")));
            this.strTTDisplaySelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTDisplaySelection.ImageAlign")));
            this.strTTDisplaySelection.ImageIndex = ((int)(resources.GetObject("strTTDisplaySelection.ImageIndex")));
            this.strTTDisplaySelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("strTTDisplaySelection.ImeMode")));
            this.strTTDisplaySelection.Location = ((System.Drawing.Point)(resources.GetObject("strTTDisplaySelection.Location")));
            this.strTTDisplaySelection.Name = "strTTDisplaySelection";
            this.strTTDisplaySelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("strTTDisplaySelection.RightToLeft")));
            this.strTTDisplaySelection.Size = ((System.Drawing.Size)(resources.GetObject("strTTDisplaySelection.Size")));
            this.strTTDisplaySelection.TabIndex = ((int)(resources.GetObject("strTTDisplaySelection.TabIndex")));
            this.strTTDisplaySelection.Text = resources.GetString("strTTDisplaySelection.Text");
            this.strTTDisplaySelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTDisplaySelection.TextAlign")));
            this.strTTDisplaySelection.Visible = ((bool)(resources.GetObject("strTTDisplaySelection.Visible")));
            // 
            // lblstrTTBrightAdjust
            // 
            this.lblstrTTBrightAdjust.AccessibleDescription = resources.GetString("lblstrTTBrightAdjust.AccessibleDescription");
            this.lblstrTTBrightAdjust.AccessibleName = resources.GetString("lblstrTTBrightAdjust.AccessibleName");
            this.lblstrTTBrightAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTBrightAdjust.Anchor")));
            this.lblstrTTBrightAdjust.AutoSize = ((bool)(resources.GetObject("lblstrTTBrightAdjust.AutoSize")));
            this.lblstrTTBrightAdjust.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTBrightAdjust.Dock")));
            this.lblstrTTBrightAdjust.Enabled = ((bool)(resources.GetObject("lblstrTTBrightAdjust.Enabled")));
            this.lblstrTTBrightAdjust.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTBrightAdjust.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTBrightAdjust.Image")));
            this.lblstrTTBrightAdjust.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightAdjust.ImageAlign")));
            this.lblstrTTBrightAdjust.ImageIndex = ((int)(resources.GetObject("lblstrTTBrightAdjust.ImageIndex")));
            this.lblstrTTBrightAdjust.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTBrightAdjust.ImeMode")));
            this.lblstrTTBrightAdjust.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTBrightAdjust.Location")));
            this.lblstrTTBrightAdjust.Name = "lblstrTTBrightAdjust";
            this.lblstrTTBrightAdjust.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTBrightAdjust.RightToLeft")));
            this.lblstrTTBrightAdjust.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTBrightAdjust.Size")));
            this.lblstrTTBrightAdjust.TabIndex = ((int)(resources.GetObject("lblstrTTBrightAdjust.TabIndex")));
            this.lblstrTTBrightAdjust.Text = resources.GetString("lblstrTTBrightAdjust.Text");
            this.lblstrTTBrightAdjust.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightAdjust.TextAlign")));
            this.lblstrTTBrightAdjust.Visible = ((bool)(resources.GetObject("lblstrTTBrightAdjust.Visible")));
            // 
            // lblstrTTContrastAdjust
            // 
            this.lblstrTTContrastAdjust.AccessibleDescription = resources.GetString("lblstrTTContrastAdjust.AccessibleDescription");
            this.lblstrTTContrastAdjust.AccessibleName = resources.GetString("lblstrTTContrastAdjust.AccessibleName");
            this.lblstrTTContrastAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTContrastAdjust.Anchor")));
            this.lblstrTTContrastAdjust.AutoSize = ((bool)(resources.GetObject("lblstrTTContrastAdjust.AutoSize")));
            this.lblstrTTContrastAdjust.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTContrastAdjust.Dock")));
            this.lblstrTTContrastAdjust.Enabled = ((bool)(resources.GetObject("lblstrTTContrastAdjust.Enabled")));
            this.lblstrTTContrastAdjust.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTContrastAdjust.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTContrastAdjust.Image")));
            this.lblstrTTContrastAdjust.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastAdjust.ImageAlign")));
            this.lblstrTTContrastAdjust.ImageIndex = ((int)(resources.GetObject("lblstrTTContrastAdjust.ImageIndex")));
            this.lblstrTTContrastAdjust.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTContrastAdjust.ImeMode")));
            this.lblstrTTContrastAdjust.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTContrastAdjust.Location")));
            this.lblstrTTContrastAdjust.Name = "lblstrTTContrastAdjust";
            this.lblstrTTContrastAdjust.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTContrastAdjust.RightToLeft")));
            this.lblstrTTContrastAdjust.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTContrastAdjust.Size")));
            this.lblstrTTContrastAdjust.TabIndex = ((int)(resources.GetObject("lblstrTTContrastAdjust.TabIndex")));
            this.lblstrTTContrastAdjust.Text = resources.GetString("lblstrTTContrastAdjust.Text");
            this.lblstrTTContrastAdjust.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastAdjust.TextAlign")));
            this.lblstrTTContrastAdjust.Visible = ((bool)(resources.GetObject("lblstrTTContrastAdjust.Visible")));
            // 
            // lblstrTTBrightReset
            // 
            this.lblstrTTBrightReset.AccessibleDescription = resources.GetString("lblstrTTBrightReset.AccessibleDescription");
            this.lblstrTTBrightReset.AccessibleName = resources.GetString("lblstrTTBrightReset.AccessibleName");
            this.lblstrTTBrightReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTBrightReset.Anchor")));
            this.lblstrTTBrightReset.AutoSize = ((bool)(resources.GetObject("lblstrTTBrightReset.AutoSize")));
            this.lblstrTTBrightReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTBrightReset.Dock")));
            this.lblstrTTBrightReset.Enabled = ((bool)(resources.GetObject("lblstrTTBrightReset.Enabled")));
            this.lblstrTTBrightReset.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTBrightReset.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTBrightReset.Image")));
            this.lblstrTTBrightReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightReset.ImageAlign")));
            this.lblstrTTBrightReset.ImageIndex = ((int)(resources.GetObject("lblstrTTBrightReset.ImageIndex")));
            this.lblstrTTBrightReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTBrightReset.ImeMode")));
            this.lblstrTTBrightReset.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTBrightReset.Location")));
            this.lblstrTTBrightReset.Name = "lblstrTTBrightReset";
            this.lblstrTTBrightReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTBrightReset.RightToLeft")));
            this.lblstrTTBrightReset.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTBrightReset.Size")));
            this.lblstrTTBrightReset.TabIndex = ((int)(resources.GetObject("lblstrTTBrightReset.TabIndex")));
            this.lblstrTTBrightReset.Text = resources.GetString("lblstrTTBrightReset.Text");
            this.lblstrTTBrightReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightReset.TextAlign")));
            this.lblstrTTBrightReset.Visible = ((bool)(resources.GetObject("lblstrTTBrightReset.Visible")));
            // 
            // lblstrTTContrastReset
            // 
            this.lblstrTTContrastReset.AccessibleDescription = resources.GetString("lblstrTTContrastReset.AccessibleDescription");
            this.lblstrTTContrastReset.AccessibleName = resources.GetString("lblstrTTContrastReset.AccessibleName");
            this.lblstrTTContrastReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTContrastReset.Anchor")));
            this.lblstrTTContrastReset.AutoSize = ((bool)(resources.GetObject("lblstrTTContrastReset.AutoSize")));
            this.lblstrTTContrastReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTContrastReset.Dock")));
            this.lblstrTTContrastReset.Enabled = ((bool)(resources.GetObject("lblstrTTContrastReset.Enabled")));
            this.lblstrTTContrastReset.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTContrastReset.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTContrastReset.Image")));
            this.lblstrTTContrastReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastReset.ImageAlign")));
            this.lblstrTTContrastReset.ImageIndex = ((int)(resources.GetObject("lblstrTTContrastReset.ImageIndex")));
            this.lblstrTTContrastReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTContrastReset.ImeMode")));
            this.lblstrTTContrastReset.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTContrastReset.Location")));
            this.lblstrTTContrastReset.Name = "lblstrTTContrastReset";
            this.lblstrTTContrastReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTContrastReset.RightToLeft")));
            this.lblstrTTContrastReset.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTContrastReset.Size")));
            this.lblstrTTContrastReset.TabIndex = ((int)(resources.GetObject("lblstrTTContrastReset.TabIndex")));
            this.lblstrTTContrastReset.Text = resources.GetString("lblstrTTContrastReset.Text");
            this.lblstrTTContrastReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastReset.TextAlign")));
            this.lblstrTTContrastReset.Visible = ((bool)(resources.GetObject("lblstrTTContrastReset.Visible")));
            // 
            // lblstrTTGamaReset
            // 
            this.lblstrTTGamaReset.AccessibleDescription = resources.GetString("lblstrTTGamaReset.AccessibleDescription");
            this.lblstrTTGamaReset.AccessibleName = resources.GetString("lblstrTTGamaReset.AccessibleName");
            this.lblstrTTGamaReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTGamaReset.Anchor")));
            this.lblstrTTGamaReset.AutoSize = ((bool)(resources.GetObject("lblstrTTGamaReset.AutoSize")));
            this.lblstrTTGamaReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTGamaReset.Dock")));
            this.lblstrTTGamaReset.Enabled = ((bool)(resources.GetObject("lblstrTTGamaReset.Enabled")));
            this.lblstrTTGamaReset.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTGamaReset.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTGamaReset.Image")));
            this.lblstrTTGamaReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaReset.ImageAlign")));
            this.lblstrTTGamaReset.ImageIndex = ((int)(resources.GetObject("lblstrTTGamaReset.ImageIndex")));
            this.lblstrTTGamaReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTGamaReset.ImeMode")));
            this.lblstrTTGamaReset.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTGamaReset.Location")));
            this.lblstrTTGamaReset.Name = "lblstrTTGamaReset";
            this.lblstrTTGamaReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTGamaReset.RightToLeft")));
            this.lblstrTTGamaReset.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTGamaReset.Size")));
            this.lblstrTTGamaReset.TabIndex = ((int)(resources.GetObject("lblstrTTGamaReset.TabIndex")));
            this.lblstrTTGamaReset.Text = resources.GetString("lblstrTTGamaReset.Text");
            this.lblstrTTGamaReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaReset.TextAlign")));
            this.lblstrTTGamaReset.Visible = ((bool)(resources.GetObject("lblstrTTGamaReset.Visible")));
            // 
            // lblstrTTGamaAdjust
            // 
            this.lblstrTTGamaAdjust.AccessibleDescription = resources.GetString("lblstrTTGamaAdjust.AccessibleDescription");
            this.lblstrTTGamaAdjust.AccessibleName = resources.GetString("lblstrTTGamaAdjust.AccessibleName");
            this.lblstrTTGamaAdjust.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTGamaAdjust.Anchor")));
            this.lblstrTTGamaAdjust.AutoSize = ((bool)(resources.GetObject("lblstrTTGamaAdjust.AutoSize")));
            this.lblstrTTGamaAdjust.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTGamaAdjust.Dock")));
            this.lblstrTTGamaAdjust.Enabled = ((bool)(resources.GetObject("lblstrTTGamaAdjust.Enabled")));
            this.lblstrTTGamaAdjust.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTGamaAdjust.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTGamaAdjust.Image")));
            this.lblstrTTGamaAdjust.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaAdjust.ImageAlign")));
            this.lblstrTTGamaAdjust.ImageIndex = ((int)(resources.GetObject("lblstrTTGamaAdjust.ImageIndex")));
            this.lblstrTTGamaAdjust.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTGamaAdjust.ImeMode")));
            this.lblstrTTGamaAdjust.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTGamaAdjust.Location")));
            this.lblstrTTGamaAdjust.Name = "lblstrTTGamaAdjust";
            this.lblstrTTGamaAdjust.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTGamaAdjust.RightToLeft")));
            this.lblstrTTGamaAdjust.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTGamaAdjust.Size")));
            this.lblstrTTGamaAdjust.TabIndex = ((int)(resources.GetObject("lblstrTTGamaAdjust.TabIndex")));
            this.lblstrTTGamaAdjust.Text = resources.GetString("lblstrTTGamaAdjust.Text");
            this.lblstrTTGamaAdjust.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaAdjust.TextAlign")));
            this.lblstrTTGamaAdjust.Visible = ((bool)(resources.GetObject("lblstrTTGamaAdjust.Visible")));
            // 
            // lblstrTTContrastSlider
            // 
            this.lblstrTTContrastSlider.AccessibleDescription = resources.GetString("lblstrTTContrastSlider.AccessibleDescription");
            this.lblstrTTContrastSlider.AccessibleName = resources.GetString("lblstrTTContrastSlider.AccessibleName");
            this.lblstrTTContrastSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTContrastSlider.Anchor")));
            this.lblstrTTContrastSlider.AutoSize = ((bool)(resources.GetObject("lblstrTTContrastSlider.AutoSize")));
            this.lblstrTTContrastSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTContrastSlider.Dock")));
            this.lblstrTTContrastSlider.Enabled = ((bool)(resources.GetObject("lblstrTTContrastSlider.Enabled")));
            this.lblstrTTContrastSlider.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTContrastSlider.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTContrastSlider.Image")));
            this.lblstrTTContrastSlider.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastSlider.ImageAlign")));
            this.lblstrTTContrastSlider.ImageIndex = ((int)(resources.GetObject("lblstrTTContrastSlider.ImageIndex")));
            this.lblstrTTContrastSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTContrastSlider.ImeMode")));
            this.lblstrTTContrastSlider.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTContrastSlider.Location")));
            this.lblstrTTContrastSlider.Name = "lblstrTTContrastSlider";
            this.lblstrTTContrastSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTContrastSlider.RightToLeft")));
            this.lblstrTTContrastSlider.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTContrastSlider.Size")));
            this.lblstrTTContrastSlider.TabIndex = ((int)(resources.GetObject("lblstrTTContrastSlider.TabIndex")));
            this.lblstrTTContrastSlider.Text = resources.GetString("lblstrTTContrastSlider.Text");
            this.lblstrTTContrastSlider.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTContrastSlider.TextAlign")));
            this.lblstrTTContrastSlider.Visible = ((bool)(resources.GetObject("lblstrTTContrastSlider.Visible")));
            // 
            // lblstrTTBrightSlider
            // 
            this.lblstrTTBrightSlider.AccessibleDescription = resources.GetString("lblstrTTBrightSlider.AccessibleDescription");
            this.lblstrTTBrightSlider.AccessibleName = resources.GetString("lblstrTTBrightSlider.AccessibleName");
            this.lblstrTTBrightSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTBrightSlider.Anchor")));
            this.lblstrTTBrightSlider.AutoSize = ((bool)(resources.GetObject("lblstrTTBrightSlider.AutoSize")));
            this.lblstrTTBrightSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTBrightSlider.Dock")));
            this.lblstrTTBrightSlider.Enabled = ((bool)(resources.GetObject("lblstrTTBrightSlider.Enabled")));
            this.lblstrTTBrightSlider.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTBrightSlider.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTBrightSlider.Image")));
            this.lblstrTTBrightSlider.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightSlider.ImageAlign")));
            this.lblstrTTBrightSlider.ImageIndex = ((int)(resources.GetObject("lblstrTTBrightSlider.ImageIndex")));
            this.lblstrTTBrightSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTBrightSlider.ImeMode")));
            this.lblstrTTBrightSlider.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTBrightSlider.Location")));
            this.lblstrTTBrightSlider.Name = "lblstrTTBrightSlider";
            this.lblstrTTBrightSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTBrightSlider.RightToLeft")));
            this.lblstrTTBrightSlider.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTBrightSlider.Size")));
            this.lblstrTTBrightSlider.TabIndex = ((int)(resources.GetObject("lblstrTTBrightSlider.TabIndex")));
            this.lblstrTTBrightSlider.Text = resources.GetString("lblstrTTBrightSlider.Text");
            this.lblstrTTBrightSlider.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTBrightSlider.TextAlign")));
            this.lblstrTTBrightSlider.Visible = ((bool)(resources.GetObject("lblstrTTBrightSlider.Visible")));
            // 
            // lblstrTTGamaSlider
            // 
            this.lblstrTTGamaSlider.AccessibleDescription = resources.GetString("lblstrTTGamaSlider.AccessibleDescription");
            this.lblstrTTGamaSlider.AccessibleName = resources.GetString("lblstrTTGamaSlider.AccessibleName");
            this.lblstrTTGamaSlider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTGamaSlider.Anchor")));
            this.lblstrTTGamaSlider.AutoSize = ((bool)(resources.GetObject("lblstrTTGamaSlider.AutoSize")));
            this.lblstrTTGamaSlider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTGamaSlider.Dock")));
            this.lblstrTTGamaSlider.Enabled = ((bool)(resources.GetObject("lblstrTTGamaSlider.Enabled")));
            this.lblstrTTGamaSlider.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTGamaSlider.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTGamaSlider.Image")));
            this.lblstrTTGamaSlider.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaSlider.ImageAlign")));
            this.lblstrTTGamaSlider.ImageIndex = ((int)(resources.GetObject("lblstrTTGamaSlider.ImageIndex")));
            this.lblstrTTGamaSlider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTGamaSlider.ImeMode")));
            this.lblstrTTGamaSlider.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTGamaSlider.Location")));
            this.lblstrTTGamaSlider.Name = "lblstrTTGamaSlider";
            this.lblstrTTGamaSlider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTGamaSlider.RightToLeft")));
            this.lblstrTTGamaSlider.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTGamaSlider.Size")));
            this.lblstrTTGamaSlider.TabIndex = ((int)(resources.GetObject("lblstrTTGamaSlider.TabIndex")));
            this.lblstrTTGamaSlider.Text = resources.GetString("lblstrTTGamaSlider.Text");
            this.lblstrTTGamaSlider.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTGamaSlider.TextAlign")));
            this.lblstrTTGamaSlider.Visible = ((bool)(resources.GetObject("lblstrTTGamaSlider.Visible")));
            // 
            // lblstrTTDesktopPreview
            // 
            this.lblstrTTDesktopPreview.AccessibleDescription = resources.GetString("lblstrTTDesktopPreview.AccessibleDescription");
            this.lblstrTTDesktopPreview.AccessibleName = resources.GetString("lblstrTTDesktopPreview.AccessibleName");
            this.lblstrTTDesktopPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTDesktopPreview.Anchor")));
            this.lblstrTTDesktopPreview.AutoSize = ((bool)(resources.GetObject("lblstrTTDesktopPreview.AutoSize")));
            this.lblstrTTDesktopPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTDesktopPreview.Dock")));
            this.lblstrTTDesktopPreview.Enabled = ((bool)(resources.GetObject("lblstrTTDesktopPreview.Enabled")));
            this.lblstrTTDesktopPreview.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrTTDesktopPreview.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTDesktopPreview.Image")));
            this.lblstrTTDesktopPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTDesktopPreview.ImageAlign")));
            this.lblstrTTDesktopPreview.ImageIndex = ((int)(resources.GetObject("lblstrTTDesktopPreview.ImageIndex")));
            this.lblstrTTDesktopPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTDesktopPreview.ImeMode")));
            this.lblstrTTDesktopPreview.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTDesktopPreview.Location")));
            this.lblstrTTDesktopPreview.Name = "lblstrTTDesktopPreview";
            this.lblstrTTDesktopPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTDesktopPreview.RightToLeft")));
            this.lblstrTTDesktopPreview.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTDesktopPreview.Size")));
            this.lblstrTTDesktopPreview.TabIndex = ((int)(resources.GetObject("lblstrTTDesktopPreview.TabIndex")));
            this.lblstrTTDesktopPreview.Tag = "";
            this.lblstrTTDesktopPreview.Text = resources.GetString("lblstrTTDesktopPreview.Text");
            this.lblstrTTDesktopPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTDesktopPreview.TextAlign")));
            this.lblstrTTDesktopPreview.Visible = ((bool)(resources.GetObject("lblstrTTDesktopPreview.Visible")));
            // 
            // lblstrAllChannels
            // 
            this.lblstrAllChannels.AccessibleDescription = resources.GetString("lblstrAllChannels.AccessibleDescription");
            this.lblstrAllChannels.AccessibleName = resources.GetString("lblstrAllChannels.AccessibleName");
            this.lblstrAllChannels.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrAllChannels.Anchor")));
            this.lblstrAllChannels.AutoSize = ((bool)(resources.GetObject("lblstrAllChannels.AutoSize")));
            this.lblstrAllChannels.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrAllChannels.Dock")));
            this.lblstrAllChannels.Enabled = ((bool)(resources.GetObject("lblstrAllChannels.Enabled")));
            this.lblstrAllChannels.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrAllChannels.Image = ((System.Drawing.Image)(resources.GetObject("lblstrAllChannels.Image")));
            this.lblstrAllChannels.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrAllChannels.ImageAlign")));
            this.lblstrAllChannels.ImageIndex = ((int)(resources.GetObject("lblstrAllChannels.ImageIndex")));
            this.lblstrAllChannels.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrAllChannels.ImeMode")));
            this.lblstrAllChannels.Location = ((System.Drawing.Point)(resources.GetObject("lblstrAllChannels.Location")));
            this.lblstrAllChannels.Name = "lblstrAllChannels";
            this.lblstrAllChannels.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrAllChannels.RightToLeft")));
            this.lblstrAllChannels.Size = ((System.Drawing.Size)(resources.GetObject("lblstrAllChannels.Size")));
            this.lblstrAllChannels.TabIndex = ((int)(resources.GetObject("lblstrAllChannels.TabIndex")));
            this.lblstrAllChannels.Text = resources.GetString("lblstrAllChannels.Text");
            this.lblstrAllChannels.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrAllChannels.TextAlign")));
            this.lblstrAllChannels.Visible = ((bool)(resources.GetObject("lblstrAllChannels.Visible")));
            // 
            // lblstrRed
            // 
            this.lblstrRed.AccessibleDescription = resources.GetString("lblstrRed.AccessibleDescription");
            this.lblstrRed.AccessibleName = resources.GetString("lblstrRed.AccessibleName");
            this.lblstrRed.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrRed.Anchor")));
            this.lblstrRed.AutoSize = ((bool)(resources.GetObject("lblstrRed.AutoSize")));
            this.lblstrRed.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrRed.Dock")));
            this.lblstrRed.Enabled = ((bool)(resources.GetObject("lblstrRed.Enabled")));
            this.lblstrRed.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrRed.Image = ((System.Drawing.Image)(resources.GetObject("lblstrRed.Image")));
            this.lblstrRed.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRed.ImageAlign")));
            this.lblstrRed.ImageIndex = ((int)(resources.GetObject("lblstrRed.ImageIndex")));
            this.lblstrRed.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrRed.ImeMode")));
            this.lblstrRed.Location = ((System.Drawing.Point)(resources.GetObject("lblstrRed.Location")));
            this.lblstrRed.Name = "lblstrRed";
            this.lblstrRed.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrRed.RightToLeft")));
            this.lblstrRed.Size = ((System.Drawing.Size)(resources.GetObject("lblstrRed.Size")));
            this.lblstrRed.TabIndex = ((int)(resources.GetObject("lblstrRed.TabIndex")));
            this.lblstrRed.Text = resources.GetString("lblstrRed.Text");
            this.lblstrRed.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrRed.TextAlign")));
            this.lblstrRed.Visible = ((bool)(resources.GetObject("lblstrRed.Visible")));
            // 
            // lblstrGreen
            // 
            this.lblstrGreen.AccessibleDescription = resources.GetString("lblstrGreen.AccessibleDescription");
            this.lblstrGreen.AccessibleName = resources.GetString("lblstrGreen.AccessibleName");
            this.lblstrGreen.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGreen.Anchor")));
            this.lblstrGreen.AutoSize = ((bool)(resources.GetObject("lblstrGreen.AutoSize")));
            this.lblstrGreen.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGreen.Dock")));
            this.lblstrGreen.Enabled = ((bool)(resources.GetObject("lblstrGreen.Enabled")));
            this.lblstrGreen.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrGreen.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGreen.Image")));
            this.lblstrGreen.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGreen.ImageAlign")));
            this.lblstrGreen.ImageIndex = ((int)(resources.GetObject("lblstrGreen.ImageIndex")));
            this.lblstrGreen.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGreen.ImeMode")));
            this.lblstrGreen.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGreen.Location")));
            this.lblstrGreen.Name = "lblstrGreen";
            this.lblstrGreen.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGreen.RightToLeft")));
            this.lblstrGreen.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGreen.Size")));
            this.lblstrGreen.TabIndex = ((int)(resources.GetObject("lblstrGreen.TabIndex")));
            this.lblstrGreen.Text = resources.GetString("lblstrGreen.Text");
            this.lblstrGreen.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGreen.TextAlign")));
            this.lblstrGreen.Visible = ((bool)(resources.GetObject("lblstrGreen.Visible")));
            // 
            // lblstrBlue
            // 
            this.lblstrBlue.AccessibleDescription = resources.GetString("lblstrBlue.AccessibleDescription");
            this.lblstrBlue.AccessibleName = resources.GetString("lblstrBlue.AccessibleName");
            this.lblstrBlue.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBlue.Anchor")));
            this.lblstrBlue.AutoSize = ((bool)(resources.GetObject("lblstrBlue.AutoSize")));
            this.lblstrBlue.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBlue.Dock")));
            this.lblstrBlue.Enabled = ((bool)(resources.GetObject("lblstrBlue.Enabled")));
            this.lblstrBlue.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrBlue.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBlue.Image")));
            this.lblstrBlue.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBlue.ImageAlign")));
            this.lblstrBlue.ImageIndex = ((int)(resources.GetObject("lblstrBlue.ImageIndex")));
            this.lblstrBlue.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBlue.ImeMode")));
            this.lblstrBlue.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBlue.Location")));
            this.lblstrBlue.Name = "lblstrBlue";
            this.lblstrBlue.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBlue.RightToLeft")));
            this.lblstrBlue.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBlue.Size")));
            this.lblstrBlue.TabIndex = ((int)(resources.GetObject("lblstrBlue.TabIndex")));
            this.lblstrBlue.Text = resources.GetString("lblstrBlue.Text");
            this.lblstrBlue.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBlue.TextAlign")));
            this.lblstrBlue.Visible = ((bool)(resources.GetObject("lblstrBlue.Visible")));
            // 
            // lbPicPreview
            // 
            this.lbPicPreview.AccessibleDescription = resources.GetString("lbPicPreview.AccessibleDescription");
            this.lbPicPreview.AccessibleName = resources.GetString("lbPicPreview.AccessibleName");
            this.lbPicPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbPicPreview.Anchor")));
            this.lbPicPreview.AutoSize = ((bool)(resources.GetObject("lbPicPreview.AutoSize")));
            this.lbPicPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbPicPreview.Dock")));
            this.lbPicPreview.Enabled = ((bool)(resources.GetObject("lbPicPreview.Enabled")));
            this.lbPicPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbPicPreview.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbPicPreview.Image = ((System.Drawing.Image)(resources.GetObject("lbPicPreview.Image")));
            this.lbPicPreview.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbPicPreview.ImageAlign")));
            this.lbPicPreview.ImageIndex = ((int)(resources.GetObject("lbPicPreview.ImageIndex")));
            this.lbPicPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbPicPreview.ImeMode")));
            this.lbPicPreview.Location = ((System.Drawing.Point)(resources.GetObject("lbPicPreview.Location")));
            this.lbPicPreview.Name = "lbPicPreview";
            this.lbPicPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbPicPreview.RightToLeft")));
            this.lbPicPreview.Size = ((System.Drawing.Size)(resources.GetObject("lbPicPreview.Size")));
            this.lbPicPreview.TabIndex = ((int)(resources.GetObject("lbPicPreview.TabIndex")));
            this.lbPicPreview.Text = resources.GetString("lbPicPreview.Text");
            this.lbPicPreview.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbPicPreview.TextAlign")));
            this.lbPicPreview.Visible = ((bool)(resources.GetObject("lbPicPreview.Visible")));
            // 
            // pbCurveDesktop
            // 
            this.pbCurveDesktop.AccessibleDescription = resources.GetString("pbCurveDesktop.AccessibleDescription");
            this.pbCurveDesktop.AccessibleName = resources.GetString("pbCurveDesktop.AccessibleName");
            this.pbCurveDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbCurveDesktop.Anchor")));
            this.pbCurveDesktop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCurveDesktop.BackgroundImage")));
            this.pbCurveDesktop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbCurveDesktop.Dock")));
            this.pbCurveDesktop.Enabled = ((bool)(resources.GetObject("pbCurveDesktop.Enabled")));
            this.pbCurveDesktop.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.pbCurveDesktop.Image = ((System.Drawing.Image)(resources.GetObject("pbCurveDesktop.Image")));
            this.pbCurveDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbCurveDesktop.ImeMode")));
            this.pbCurveDesktop.Location = ((System.Drawing.Point)(resources.GetObject("pbCurveDesktop.Location")));
            this.pbCurveDesktop.Name = "pbCurveDesktop";
            this.pbCurveDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbCurveDesktop.RightToLeft")));
            this.pbCurveDesktop.Size = ((System.Drawing.Size)(resources.GetObject("pbCurveDesktop.Size")));
            this.pbCurveDesktop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbCurveDesktop.SizeMode")));
            this.pbCurveDesktop.TabIndex = ((int)(resources.GetObject("pbCurveDesktop.TabIndex")));
            this.pbCurveDesktop.TabStop = false;
            this.pbCurveDesktop.Text = resources.GetString("pbCurveDesktop.Text");
            this.pbCurveDesktop.Visible = ((bool)(resources.GetObject("pbCurveDesktop.Visible")));
            this.pbCurveDesktop.Paint += new PaintEventHandler(this.RePaintCurves);
            // 
            // pbPreviewDesktop
            // 
            this.pbPreviewDesktop.AccessibleDescription = resources.GetString("pbPreviewDesktop.AccessibleDescription");
            this.pbPreviewDesktop.AccessibleName = resources.GetString("pbPreviewDesktop.AccessibleName");
            this.pbPreviewDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbPreviewDesktop.Anchor")));
            this.pbPreviewDesktop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbPreviewDesktop.BackgroundImage")));
            this.pbPreviewDesktop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbPreviewDesktop.Dock")));
            this.pbPreviewDesktop.Enabled = ((bool)(resources.GetObject("pbPreviewDesktop.Enabled")));
            this.pbPreviewDesktop.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.pbPreviewDesktop.Image = ((System.Drawing.Image)(resources.GetObject("pbPreviewDesktop.Image")));
            this.pbPreviewDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbPreviewDesktop.ImeMode")));
            this.pbPreviewDesktop.Location = ((System.Drawing.Point)(resources.GetObject("pbPreviewDesktop.Location")));
            this.pbPreviewDesktop.Name = "pbPreviewDesktop";
            this.pbPreviewDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbPreviewDesktop.RightToLeft")));
            this.pbPreviewDesktop.Size = ((System.Drawing.Size)(resources.GetObject("pbPreviewDesktop.Size")));
            this.pbPreviewDesktop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbPreviewDesktop.SizeMode")));
            this.pbPreviewDesktop.TabIndex = ((int)(resources.GetObject("pbPreviewDesktop.TabIndex")));
            this.pbPreviewDesktop.TabStop = false;
            this.pbPreviewDesktop.Text = resources.GetString("pbPreviewDesktop.Text");
            this.pbPreviewDesktop.Visible = ((bool)(resources.GetObject("pbPreviewDesktop.Visible")));
            this.pbPreviewDesktop.Click += new EventHandler(this.pbPreviewDesktop_Click);
            // 
            // lbPicCurve
            // 
            this.lbPicCurve.AccessibleDescription = resources.GetString("lbPicCurve.AccessibleDescription");
            this.lbPicCurve.AccessibleName = resources.GetString("lbPicCurve.AccessibleName");
            this.lbPicCurve.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbPicCurve.Anchor")));
            this.lbPicCurve.AutoSize = ((bool)(resources.GetObject("lbPicCurve.AutoSize")));
            this.lbPicCurve.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbPicCurve.Dock")));
            this.lbPicCurve.Enabled = ((bool)(resources.GetObject("lbPicCurve.Enabled")));
            this.lbPicCurve.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbPicCurve.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbPicCurve.Image = ((System.Drawing.Image)(resources.GetObject("lbPicCurve.Image")));
            this.lbPicCurve.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbPicCurve.ImageAlign")));
            this.lbPicCurve.ImageIndex = ((int)(resources.GetObject("lbPicCurve.ImageIndex")));
            this.lbPicCurve.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbPicCurve.ImeMode")));
            this.lbPicCurve.Location = ((System.Drawing.Point)(resources.GetObject("lbPicCurve.Location")));
            this.lbPicCurve.Name = "lbPicCurve";
            this.lbPicCurve.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbPicCurve.RightToLeft")));
            this.lbPicCurve.Size = ((System.Drawing.Size)(resources.GetObject("lbPicCurve.Size")));
            this.lbPicCurve.TabIndex = ((int)(resources.GetObject("lbPicCurve.TabIndex")));
            this.lbPicCurve.Text = resources.GetString("lbPicCurve.Text");
            this.lbPicCurve.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbPicCurve.TextAlign")));
            this.lbPicCurve.Visible = ((bool)(resources.GetObject("lbPicCurve.Visible")));
            // 
            // pbCurve3D
            // 
            this.pbCurve3D.AccessibleDescription = resources.GetString("pbCurve3D.AccessibleDescription");
            this.pbCurve3D.AccessibleName = resources.GetString("pbCurve3D.AccessibleName");
            this.pbCurve3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbCurve3D.Anchor")));
            this.pbCurve3D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbCurve3D.BackgroundImage")));
            this.pbCurve3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbCurve3D.Dock")));
            this.pbCurve3D.Enabled = ((bool)(resources.GetObject("pbCurve3D.Enabled")));
            this.pbCurve3D.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.pbCurve3D.Image = ((System.Drawing.Image)(resources.GetObject("pbCurve3D.Image")));
            this.pbCurve3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbCurve3D.ImeMode")));
            this.pbCurve3D.Location = ((System.Drawing.Point)(resources.GetObject("pbCurve3D.Location")));
            this.pbCurve3D.Name = "pbCurve3D";
            this.pbCurve3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbCurve3D.RightToLeft")));
            this.pbCurve3D.Size = ((System.Drawing.Size)(resources.GetObject("pbCurve3D.Size")));
            this.pbCurve3D.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbCurve3D.SizeMode")));
            this.pbCurve3D.TabIndex = ((int)(resources.GetObject("pbCurve3D.TabIndex")));
            this.pbCurve3D.TabStop = false;
            this.pbCurve3D.Text = resources.GetString("pbCurve3D.Text");
            this.pbCurve3D.Visible = ((bool)(resources.GetObject("pbCurve3D.Visible")));
            this.pbCurve3D.Paint += new PaintEventHandler(this.RePaintCurves);
            // 
            // pbPreview3D
            // 
            this.pbPreview3D.AccessibleDescription = resources.GetString("pbPreview3D.AccessibleDescription");
            this.pbPreview3D.AccessibleName = resources.GetString("pbPreview3D.AccessibleName");
            this.pbPreview3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbPreview3D.Anchor")));
            this.pbPreview3D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbPreview3D.BackgroundImage")));
            this.pbPreview3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbPreview3D.Dock")));
            this.pbPreview3D.Enabled = ((bool)(resources.GetObject("pbPreview3D.Enabled")));
            this.pbPreview3D.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.pbPreview3D.Image = ((System.Drawing.Image)(resources.GetObject("pbPreview3D.Image")));
            this.pbPreview3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbPreview3D.ImeMode")));
            this.pbPreview3D.Location = ((System.Drawing.Point)(resources.GetObject("pbPreview3D.Location")));
            this.pbPreview3D.Name = "pbPreview3D";
            this.pbPreview3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbPreview3D.RightToLeft")));
            this.pbPreview3D.Size = ((System.Drawing.Size)(resources.GetObject("pbPreview3D.Size")));
            this.pbPreview3D.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbPreview3D.SizeMode")));
            this.pbPreview3D.TabIndex = ((int)(resources.GetObject("pbPreview3D.TabIndex")));
            this.pbPreview3D.TabStop = false;
            this.pbPreview3D.Text = resources.GetString("pbPreview3D.Text");
            this.pbPreview3D.Visible = ((bool)(resources.GetObject("pbPreview3D.Visible")));
            this.pbPreview3D.DoubleClick += new EventHandler(this.pbPreview3D_DoubleClick);
            this.pbPreview3D.Paint += new PaintEventHandler(this.RePaintPreviews);
            // 
            // gbColourAdjustments
            // 
            this.gbColourAdjustments.AccessibleDescription = resources.GetString("gbColourAdjustments.AccessibleDescription");
            this.gbColourAdjustments.AccessibleName = resources.GetString("gbColourAdjustments.AccessibleName");
            this.gbColourAdjustments.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbColourAdjustments.Anchor")));
            this.gbColourAdjustments.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbColourAdjustments.BackgroundImage")));
            this.gbColourAdjustments.Controls.Add(this.lblstrFullScreen3D);
            this.gbColourAdjustments.Controls.Add(this.lblstrDesktop);
            this.gbColourAdjustments.Controls.Add(this.lblstrMenuName);
            this.gbColourAdjustments.Controls.Add(this.cbColourModeSelection3D);
            this.gbColourAdjustments.Controls.Add(this.sbContrast);
            this.gbColourAdjustments.Controls.Add(this.txtContrast);
            this.gbColourAdjustments.Controls.Add(this.sbBrightness);
            this.gbColourAdjustments.Controls.Add(this.txtBrightness);
            this.gbColourAdjustments.Controls.Add(this.sbGamma);
            this.gbColourAdjustments.Controls.Add(this.txtGamma);
            this.gbColourAdjustments.Controls.Add(this.bResetBrightness);
            this.gbColourAdjustments.Controls.Add(this.bResetContrast);
            this.gbColourAdjustments.Controls.Add(this.bResetGamma);
            this.gbColourAdjustments.Controls.Add(this.lbReset);
            this.gbColourAdjustments.Controls.Add(this.lbMaxContrast);
            this.gbColourAdjustments.Controls.Add(this.lbMaxBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbMaxGamma);
            this.gbColourAdjustments.Controls.Add(this.tbContrast);
            this.gbColourAdjustments.Controls.Add(this.tbBrightness);
            this.gbColourAdjustments.Controls.Add(this.tbGamma);
            this.gbColourAdjustments.Controls.Add(this.lbMinContrast);
            this.gbColourAdjustments.Controls.Add(this.lbMinGamma);
            this.gbColourAdjustments.Controls.Add(this.lbMinBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbBrightness);
            this.gbColourAdjustments.Controls.Add(this.lbContrast);
            this.gbColourAdjustments.Controls.Add(this.lbGamma);
            this.gbColourAdjustments.Controls.Add(this.cbColourModeSelectionDesktop);
            this.gbColourAdjustments.Controls.Add(this.cbDisplaySelection);
            this.gbColourAdjustments.Controls.Add(this.lbColourSelection);
            this.gbColourAdjustments.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbColourAdjustments.Dock")));
            this.gbColourAdjustments.Enabled = ((bool)(resources.GetObject("gbColourAdjustments.Enabled")));
            this.gbColourAdjustments.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gbColourAdjustments.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.gbColourAdjustments.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbColourAdjustments.ImeMode")));
            this.gbColourAdjustments.Location = ((System.Drawing.Point)(resources.GetObject("gbColourAdjustments.Location")));
            this.gbColourAdjustments.Name = "gbColourAdjustments";
            this.gbColourAdjustments.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbColourAdjustments.RightToLeft")));
            this.gbColourAdjustments.Size = ((System.Drawing.Size)(resources.GetObject("gbColourAdjustments.Size")));
            this.gbColourAdjustments.TabIndex = ((int)(resources.GetObject("gbColourAdjustments.TabIndex")));
            this.gbColourAdjustments.TabStop = false;
            this.gbColourAdjustments.Text = resources.GetString("gbColourAdjustments.Text");
            this.gbColourAdjustments.Visible = ((bool)(resources.GetObject("gbColourAdjustments.Visible")));
            // 
            // lblstrFullScreen3D
            // 
            this.lblstrFullScreen3D.AccessibleDescription = resources.GetString("lblstrFullScreen3D.AccessibleDescription");
            this.lblstrFullScreen3D.AccessibleName = resources.GetString("lblstrFullScreen3D.AccessibleName");
            this.lblstrFullScreen3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrFullScreen3D.Anchor")));
            this.lblstrFullScreen3D.AutoSize = ((bool)(resources.GetObject("lblstrFullScreen3D.AutoSize")));
            this.lblstrFullScreen3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrFullScreen3D.Dock")));
            this.lblstrFullScreen3D.Enabled = ((bool)(resources.GetObject("lblstrFullScreen3D.Enabled")));
            this.lblstrFullScreen3D.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrFullScreen3D.Image = ((System.Drawing.Image)(resources.GetObject("lblstrFullScreen3D.Image")));
            this.lblstrFullScreen3D.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrFullScreen3D.ImageAlign")));
            this.lblstrFullScreen3D.ImageIndex = ((int)(resources.GetObject("lblstrFullScreen3D.ImageIndex")));
            this.lblstrFullScreen3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrFullScreen3D.ImeMode")));
            this.lblstrFullScreen3D.Location = ((System.Drawing.Point)(resources.GetObject("lblstrFullScreen3D.Location")));
            this.lblstrFullScreen3D.Name = "lblstrFullScreen3D";
            this.lblstrFullScreen3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrFullScreen3D.RightToLeft")));
            this.lblstrFullScreen3D.Size = ((System.Drawing.Size)(resources.GetObject("lblstrFullScreen3D.Size")));
            this.lblstrFullScreen3D.TabIndex = ((int)(resources.GetObject("lblstrFullScreen3D.TabIndex")));
            this.lblstrFullScreen3D.Text = resources.GetString("lblstrFullScreen3D.Text");
            this.lblstrFullScreen3D.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrFullScreen3D.TextAlign")));
            this.lblstrFullScreen3D.Visible = ((bool)(resources.GetObject("lblstrFullScreen3D.Visible")));
            // 
            // lblstrDesktop
            // 
            this.lblstrDesktop.AccessibleDescription = resources.GetString("lblstrDesktop.AccessibleDescription");
            this.lblstrDesktop.AccessibleName = resources.GetString("lblstrDesktop.AccessibleName");
            this.lblstrDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDesktop.Anchor")));
            this.lblstrDesktop.AutoSize = ((bool)(resources.GetObject("lblstrDesktop.AutoSize")));
            this.lblstrDesktop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDesktop.Dock")));
            this.lblstrDesktop.Enabled = ((bool)(resources.GetObject("lblstrDesktop.Enabled")));
            this.lblstrDesktop.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrDesktop.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDesktop.Image")));
            this.lblstrDesktop.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDesktop.ImageAlign")));
            this.lblstrDesktop.ImageIndex = ((int)(resources.GetObject("lblstrDesktop.ImageIndex")));
            this.lblstrDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDesktop.ImeMode")));
            this.lblstrDesktop.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDesktop.Location")));
            this.lblstrDesktop.Name = "lblstrDesktop";
            this.lblstrDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDesktop.RightToLeft")));
            this.lblstrDesktop.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDesktop.Size")));
            this.lblstrDesktop.TabIndex = ((int)(resources.GetObject("lblstrDesktop.TabIndex")));
            this.lblstrDesktop.Text = resources.GetString("lblstrDesktop.Text");
            this.lblstrDesktop.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDesktop.TextAlign")));
            this.lblstrDesktop.Visible = ((bool)(resources.GetObject("lblstrDesktop.Visible")));
            // 
            // lblstrMenuName
            // 
            this.lblstrMenuName.AccessibleDescription = resources.GetString("lblstrMenuName.AccessibleDescription");
            this.lblstrMenuName.AccessibleName = resources.GetString("lblstrMenuName.AccessibleName");
            this.lblstrMenuName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMenuName.Anchor")));
            this.lblstrMenuName.AutoSize = ((bool)(resources.GetObject("lblstrMenuName.AutoSize")));
            this.lblstrMenuName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMenuName.Dock")));
            this.lblstrMenuName.Enabled = ((bool)(resources.GetObject("lblstrMenuName.Enabled")));
            this.lblstrMenuName.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblstrMenuName.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMenuName.Image")));
            this.lblstrMenuName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.ImageAlign")));
            this.lblstrMenuName.ImageIndex = ((int)(resources.GetObject("lblstrMenuName.ImageIndex")));
            this.lblstrMenuName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMenuName.ImeMode")));
            this.lblstrMenuName.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuName.Location")));
            this.lblstrMenuName.Name = "lblstrMenuName";
            this.lblstrMenuName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuName.RightToLeft")));
            this.lblstrMenuName.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuName.Size")));
            this.lblstrMenuName.TabIndex = ((int)(resources.GetObject("lblstrMenuName.TabIndex")));
            this.lblstrMenuName.Text = resources.GetString("lblstrMenuName.Text");
            this.lblstrMenuName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.TextAlign")));
            this.lblstrMenuName.Visible = ((bool)(resources.GetObject("lblstrMenuName.Visible")));
            // 
            // cbColourModeSelection3D
            // 
            this.cbColourModeSelection3D.AccessibleDescription = resources.GetString("cbColourModeSelection3D.AccessibleDescription");
            this.cbColourModeSelection3D.AccessibleName = resources.GetString("cbColourModeSelection3D.AccessibleName");
            this.cbColourModeSelection3D.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbColourModeSelection3D.Anchor")));
            this.cbColourModeSelection3D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbColourModeSelection3D.BackgroundImage")));
            this.cbColourModeSelection3D.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbColourModeSelection3D.Dock")));
            this.cbColourModeSelection3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColourModeSelection3D.Enabled = ((bool)(resources.GetObject("cbColourModeSelection3D.Enabled")));
            this.cbColourModeSelection3D.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbColourModeSelection3D.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbColourModeSelection3D.ImeMode")));
            this.cbColourModeSelection3D.IntegralHeight = ((bool)(resources.GetObject("cbColourModeSelection3D.IntegralHeight")));
            this.cbColourModeSelection3D.ItemHeight = ((int)(resources.GetObject("cbColourModeSelection3D.ItemHeight")));
            this.cbColourModeSelection3D.Location = ((System.Drawing.Point)(resources.GetObject("cbColourModeSelection3D.Location")));
            this.cbColourModeSelection3D.MaxDropDownItems = ((int)(resources.GetObject("cbColourModeSelection3D.MaxDropDownItems")));
            this.cbColourModeSelection3D.MaxLength = ((int)(resources.GetObject("cbColourModeSelection3D.MaxLength")));
            this.cbColourModeSelection3D.Name = "cbColourModeSelection3D";
            this.cbColourModeSelection3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbColourModeSelection3D.RightToLeft")));
            this.cbColourModeSelection3D.Size = ((System.Drawing.Size)(resources.GetObject("cbColourModeSelection3D.Size")));
            this.cbColourModeSelection3D.TabIndex = ((int)(resources.GetObject("cbColourModeSelection3D.TabIndex")));
            this.cbColourModeSelection3D.Text = resources.GetString("cbColourModeSelection3D.Text");
            this.cbColourModeSelection3D.Visible = ((bool)(resources.GetObject("cbColourModeSelection3D.Visible")));
            // 
            // sbContrast
            // 
            this.sbContrast.AccessibleDescription = resources.GetString("sbContrast.AccessibleDescription");
            this.sbContrast.AccessibleName = resources.GetString("sbContrast.AccessibleName");
            this.sbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sbContrast.Anchor")));
            this.sbContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sbContrast.BackgroundImage")));
            this.sbContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sbContrast.Dock")));
            this.sbContrast.Enabled = ((bool)(resources.GetObject("sbContrast.Enabled")));
            this.sbContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.sbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sbContrast.ImeMode")));
            this.sbContrast.LargeChange = 5;
            this.sbContrast.Location = ((System.Drawing.Point)(resources.GetObject("sbContrast.Location")));
            this.sbContrast.Maximum = 204;
            this.sbContrast.Name = "sbContrast";
            this.sbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sbContrast.RightToLeft")));
            this.sbContrast.Size = ((System.Drawing.Size)(resources.GetObject("sbContrast.Size")));
            this.sbContrast.TabIndex = ((int)(resources.GetObject("sbContrast.TabIndex")));
            this.sbContrast.TabStop = true;
            this.sbContrast.Value = 100;
            this.sbContrast.Visible = ((bool)(resources.GetObject("sbContrast.Visible")));
            this.sbContrast.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.sbContrast.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbContrast.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            // 
            // txtContrast
            // 
            this.txtContrast.AccessibleDescription = resources.GetString("txtContrast.AccessibleDescription");
            this.txtContrast.AccessibleName = resources.GetString("txtContrast.AccessibleName");
            this.txtContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtContrast.Anchor")));
            this.txtContrast.AutoSize = ((bool)(resources.GetObject("txtContrast.AutoSize")));
            this.txtContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtContrast.BackgroundImage")));
            this.txtContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtContrast.Dock")));
            this.txtContrast.Enabled = ((bool)(resources.GetObject("txtContrast.Enabled")));
            this.txtContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtContrast.ImeMode")));
            this.txtContrast.Location = ((System.Drawing.Point)(resources.GetObject("txtContrast.Location")));
            this.txtContrast.MaxLength = ((int)(resources.GetObject("txtContrast.MaxLength")));
            this.txtContrast.Multiline = ((bool)(resources.GetObject("txtContrast.Multiline")));
            this.txtContrast.Name = "txtContrast";
            this.txtContrast.PasswordChar = ((char)(resources.GetObject("txtContrast.PasswordChar")));
            this.txtContrast.ReadOnly = true;
            this.txtContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtContrast.RightToLeft")));
            this.txtContrast.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtContrast.ScrollBars")));
            this.txtContrast.Size = ((System.Drawing.Size)(resources.GetObject("txtContrast.Size")));
            this.txtContrast.TabIndex = ((int)(resources.GetObject("txtContrast.TabIndex")));
            this.txtContrast.TabStop = false;
            this.txtContrast.Text = resources.GetString("txtContrast.Text");
            this.txtContrast.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtContrast.TextAlign")));
            this.txtContrast.Visible = ((bool)(resources.GetObject("txtContrast.Visible")));
            this.txtContrast.WordWrap = ((bool)(resources.GetObject("txtContrast.WordWrap")));
            // 
            // sbBrightness
            // 
            this.sbBrightness.AccessibleDescription = resources.GetString("sbBrightness.AccessibleDescription");
            this.sbBrightness.AccessibleName = resources.GetString("sbBrightness.AccessibleName");
            this.sbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sbBrightness.Anchor")));
            this.sbBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sbBrightness.BackgroundImage")));
            this.sbBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sbBrightness.Dock")));
            this.sbBrightness.Enabled = ((bool)(resources.GetObject("sbBrightness.Enabled")));
            this.sbBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.sbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sbBrightness.ImeMode")));
            this.sbBrightness.LargeChange = 5;
            this.sbBrightness.Location = ((System.Drawing.Point)(resources.GetObject("sbBrightness.Location")));
            this.sbBrightness.Maximum = 104;
            this.sbBrightness.Minimum = -100;
            this.sbBrightness.Name = "sbBrightness";
            this.sbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sbBrightness.RightToLeft")));
            this.sbBrightness.Size = ((System.Drawing.Size)(resources.GetObject("sbBrightness.Size")));
            this.sbBrightness.TabIndex = ((int)(resources.GetObject("sbBrightness.TabIndex")));
            this.sbBrightness.TabStop = true;
            this.sbBrightness.Visible = ((bool)(resources.GetObject("sbBrightness.Visible")));
            this.sbBrightness.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.sbBrightness.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbBrightness.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            // 
            // txtBrightness
            // 
            this.txtBrightness.AccessibleDescription = resources.GetString("txtBrightness.AccessibleDescription");
            this.txtBrightness.AccessibleName = resources.GetString("txtBrightness.AccessibleName");
            this.txtBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtBrightness.Anchor")));
            this.txtBrightness.AutoSize = ((bool)(resources.GetObject("txtBrightness.AutoSize")));
            this.txtBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtBrightness.BackgroundImage")));
            this.txtBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtBrightness.Dock")));
            this.txtBrightness.Enabled = ((bool)(resources.GetObject("txtBrightness.Enabled")));
            this.txtBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtBrightness.ImeMode")));
            this.txtBrightness.Location = ((System.Drawing.Point)(resources.GetObject("txtBrightness.Location")));
            this.txtBrightness.MaxLength = ((int)(resources.GetObject("txtBrightness.MaxLength")));
            this.txtBrightness.Multiline = ((bool)(resources.GetObject("txtBrightness.Multiline")));
            this.txtBrightness.Name = "txtBrightness";
            this.txtBrightness.PasswordChar = ((char)(resources.GetObject("txtBrightness.PasswordChar")));
            this.txtBrightness.ReadOnly = true;
            this.txtBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtBrightness.RightToLeft")));
            this.txtBrightness.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtBrightness.ScrollBars")));
            this.txtBrightness.Size = ((System.Drawing.Size)(resources.GetObject("txtBrightness.Size")));
            this.txtBrightness.TabIndex = ((int)(resources.GetObject("txtBrightness.TabIndex")));
            this.txtBrightness.TabStop = false;
            this.txtBrightness.Text = resources.GetString("txtBrightness.Text");
            this.txtBrightness.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtBrightness.TextAlign")));
            this.txtBrightness.Visible = ((bool)(resources.GetObject("txtBrightness.Visible")));
            this.txtBrightness.WordWrap = ((bool)(resources.GetObject("txtBrightness.WordWrap")));
            // 
            // sbGamma
            // 
            this.sbGamma.AccessibleDescription = resources.GetString("sbGamma.AccessibleDescription");
            this.sbGamma.AccessibleName = resources.GetString("sbGamma.AccessibleName");
            this.sbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("sbGamma.Anchor")));
            this.sbGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("sbGamma.BackgroundImage")));
            this.sbGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("sbGamma.Dock")));
            this.sbGamma.Enabled = ((bool)(resources.GetObject("sbGamma.Enabled")));
            this.sbGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.sbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("sbGamma.ImeMode")));
            this.sbGamma.LargeChange = 5;
            this.sbGamma.Location = ((System.Drawing.Point)(resources.GetObject("sbGamma.Location")));
            this.sbGamma.Maximum = 64;
            this.sbGamma.Name = "sbGamma";
            this.sbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("sbGamma.RightToLeft")));
            this.sbGamma.Size = ((System.Drawing.Size)(resources.GetObject("sbGamma.Size")));
            this.sbGamma.TabIndex = ((int)(resources.GetObject("sbGamma.TabIndex")));
            this.sbGamma.TabStop = true;
            this.sbGamma.Value = 10;
            this.sbGamma.Visible = ((bool)(resources.GetObject("sbGamma.Visible")));
            this.sbGamma.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.sbGamma.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.sbGamma.Scroll += new ScrollEventHandler(this.scrollBar_Scroll);
            // 
            // txtGamma
            // 
            this.txtGamma.AccessibleDescription = resources.GetString("txtGamma.AccessibleDescription");
            this.txtGamma.AccessibleName = resources.GetString("txtGamma.AccessibleName");
            this.txtGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtGamma.Anchor")));
            this.txtGamma.AutoSize = ((bool)(resources.GetObject("txtGamma.AutoSize")));
            this.txtGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtGamma.BackgroundImage")));
            this.txtGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtGamma.Dock")));
            this.txtGamma.Enabled = ((bool)(resources.GetObject("txtGamma.Enabled")));
            this.txtGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.txtGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtGamma.ImeMode")));
            this.txtGamma.Location = ((System.Drawing.Point)(resources.GetObject("txtGamma.Location")));
            this.txtGamma.MaxLength = ((int)(resources.GetObject("txtGamma.MaxLength")));
            this.txtGamma.Multiline = ((bool)(resources.GetObject("txtGamma.Multiline")));
            this.txtGamma.Name = "txtGamma";
            this.txtGamma.PasswordChar = ((char)(resources.GetObject("txtGamma.PasswordChar")));
            this.txtGamma.ReadOnly = true;
            this.txtGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtGamma.RightToLeft")));
            this.txtGamma.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtGamma.ScrollBars")));
            this.txtGamma.Size = ((System.Drawing.Size)(resources.GetObject("txtGamma.Size")));
            this.txtGamma.TabIndex = ((int)(resources.GetObject("txtGamma.TabIndex")));
            this.txtGamma.TabStop = false;
            this.txtGamma.Text = resources.GetString("txtGamma.Text");
            this.txtGamma.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtGamma.TextAlign")));
            this.txtGamma.Visible = ((bool)(resources.GetObject("txtGamma.Visible")));
            this.txtGamma.WordWrap = ((bool)(resources.GetObject("txtGamma.WordWrap")));
            // 
            // bResetBrightness
            // 
            this.bResetBrightness.AccessibleDescription = resources.GetString("bResetBrightness.AccessibleDescription");
            this.bResetBrightness.AccessibleName = resources.GetString("bResetBrightness.AccessibleName");
            this.bResetBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bResetBrightness.Anchor")));
            this.bResetBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bResetBrightness.BackgroundImage")));
            this.bResetBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bResetBrightness.Dock")));
            this.bResetBrightness.Enabled = ((bool)(resources.GetObject("bResetBrightness.Enabled")));
            this.bResetBrightness.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bResetBrightness.FlatStyle")));
            this.bResetBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.bResetBrightness.Image = ((System.Drawing.Image)(resources.GetObject("bResetBrightness.Image")));
            this.bResetBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetBrightness.ImageAlign")));
            this.bResetBrightness.ImageIndex = ((int)(resources.GetObject("bResetBrightness.ImageIndex")));
            this.bResetBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bResetBrightness.ImeMode")));
            this.bResetBrightness.Location = ((System.Drawing.Point)(resources.GetObject("bResetBrightness.Location")));
            this.bResetBrightness.Name = "bResetBrightness";
            this.bResetBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bResetBrightness.RightToLeft")));
            this.bResetBrightness.Size = ((System.Drawing.Size)(resources.GetObject("bResetBrightness.Size")));
            this.bResetBrightness.TabIndex = ((int)(resources.GetObject("bResetBrightness.TabIndex")));
            this.bResetBrightness.Text = resources.GetString("bResetBrightness.Text");
            this.bResetBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetBrightness.TextAlign")));
            this.bResetBrightness.Visible = ((bool)(resources.GetObject("bResetBrightness.Visible")));
            this.bResetBrightness.Click += new EventHandler(this.ResetButton_Click);
            // 
            // bResetContrast
            // 
            this.bResetContrast.AccessibleDescription = resources.GetString("bResetContrast.AccessibleDescription");
            this.bResetContrast.AccessibleName = resources.GetString("bResetContrast.AccessibleName");
            this.bResetContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bResetContrast.Anchor")));
            this.bResetContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bResetContrast.BackgroundImage")));
            this.bResetContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bResetContrast.Dock")));
            this.bResetContrast.Enabled = ((bool)(resources.GetObject("bResetContrast.Enabled")));
            this.bResetContrast.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bResetContrast.FlatStyle")));
            this.bResetContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.bResetContrast.Image = ((System.Drawing.Image)(resources.GetObject("bResetContrast.Image")));
            this.bResetContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetContrast.ImageAlign")));
            this.bResetContrast.ImageIndex = ((int)(resources.GetObject("bResetContrast.ImageIndex")));
            this.bResetContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bResetContrast.ImeMode")));
            this.bResetContrast.Location = ((System.Drawing.Point)(resources.GetObject("bResetContrast.Location")));
            this.bResetContrast.Name = "bResetContrast";
            this.bResetContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bResetContrast.RightToLeft")));
            this.bResetContrast.Size = ((System.Drawing.Size)(resources.GetObject("bResetContrast.Size")));
            this.bResetContrast.TabIndex = ((int)(resources.GetObject("bResetContrast.TabIndex")));
            this.bResetContrast.Text = resources.GetString("bResetContrast.Text");
            this.bResetContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetContrast.TextAlign")));
            this.bResetContrast.Visible = ((bool)(resources.GetObject("bResetContrast.Visible")));
            this.bResetContrast.Click += new EventHandler(this.ResetButton_Click);
            // 
            // bResetGamma
            // 
            this.bResetGamma.AccessibleDescription = resources.GetString("bResetGamma.AccessibleDescription");
            this.bResetGamma.AccessibleName = resources.GetString("bResetGamma.AccessibleName");
            this.bResetGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("bResetGamma.Anchor")));
            this.bResetGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("bResetGamma.BackgroundImage")));
            this.bResetGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("bResetGamma.Dock")));
            this.bResetGamma.Enabled = ((bool)(resources.GetObject("bResetGamma.Enabled")));
            this.bResetGamma.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("bResetGamma.FlatStyle")));
            this.bResetGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.bResetGamma.Image = ((System.Drawing.Image)(resources.GetObject("bResetGamma.Image")));
            this.bResetGamma.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetGamma.ImageAlign")));
            this.bResetGamma.ImageIndex = ((int)(resources.GetObject("bResetGamma.ImageIndex")));
            this.bResetGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("bResetGamma.ImeMode")));
            this.bResetGamma.Location = ((System.Drawing.Point)(resources.GetObject("bResetGamma.Location")));
            this.bResetGamma.Name = "bResetGamma";
            this.bResetGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bResetGamma.RightToLeft")));
            this.bResetGamma.Size = ((System.Drawing.Size)(resources.GetObject("bResetGamma.Size")));
            this.bResetGamma.TabIndex = ((int)(resources.GetObject("bResetGamma.TabIndex")));
            this.bResetGamma.Text = resources.GetString("bResetGamma.Text");
            this.bResetGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("bResetGamma.TextAlign")));
            this.bResetGamma.Visible = ((bool)(resources.GetObject("bResetGamma.Visible")));
            this.bResetGamma.Click += new EventHandler(this.ResetButton_Click);
            // 
            // lbReset
            // 
            this.lbReset.AccessibleDescription = resources.GetString("lbReset.AccessibleDescription");
            this.lbReset.AccessibleName = resources.GetString("lbReset.AccessibleName");
            this.lbReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbReset.Anchor")));
            this.lbReset.AutoSize = ((bool)(resources.GetObject("lbReset.AutoSize")));
            this.lbReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbReset.Dock")));
            this.lbReset.Enabled = ((bool)(resources.GetObject("lbReset.Enabled")));
            this.lbReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbReset.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbReset.Image = ((System.Drawing.Image)(resources.GetObject("lbReset.Image")));
            this.lbReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbReset.ImageAlign")));
            this.lbReset.ImageIndex = ((int)(resources.GetObject("lbReset.ImageIndex")));
            this.lbReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbReset.ImeMode")));
            this.lbReset.Location = ((System.Drawing.Point)(resources.GetObject("lbReset.Location")));
            this.lbReset.Name = "lbReset";
            this.lbReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbReset.RightToLeft")));
            this.lbReset.Size = ((System.Drawing.Size)(resources.GetObject("lbReset.Size")));
            this.lbReset.TabIndex = ((int)(resources.GetObject("lbReset.TabIndex")));
            this.lbReset.Text = resources.GetString("lbReset.Text");
            this.lbReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbReset.TextAlign")));
            this.lbReset.Visible = ((bool)(resources.GetObject("lbReset.Visible")));
            // 
            // lbMaxContrast
            // 
            this.lbMaxContrast.AccessibleDescription = resources.GetString("lbMaxContrast.AccessibleDescription");
            this.lbMaxContrast.AccessibleName = resources.GetString("lbMaxContrast.AccessibleName");
            this.lbMaxContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMaxContrast.Anchor")));
            this.lbMaxContrast.AutoSize = ((bool)(resources.GetObject("lbMaxContrast.AutoSize")));
            this.lbMaxContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMaxContrast.Dock")));
            this.lbMaxContrast.Enabled = ((bool)(resources.GetObject("lbMaxContrast.Enabled")));
            this.lbMaxContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMaxContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMaxContrast.Image = ((System.Drawing.Image)(resources.GetObject("lbMaxContrast.Image")));
            this.lbMaxContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxContrast.ImageAlign")));
            this.lbMaxContrast.ImageIndex = ((int)(resources.GetObject("lbMaxContrast.ImageIndex")));
            this.lbMaxContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMaxContrast.ImeMode")));
            this.lbMaxContrast.Location = ((System.Drawing.Point)(resources.GetObject("lbMaxContrast.Location")));
            this.lbMaxContrast.Name = "lbMaxContrast";
            this.lbMaxContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMaxContrast.RightToLeft")));
            this.lbMaxContrast.Size = ((System.Drawing.Size)(resources.GetObject("lbMaxContrast.Size")));
            this.lbMaxContrast.TabIndex = ((int)(resources.GetObject("lbMaxContrast.TabIndex")));
            this.lbMaxContrast.Text = resources.GetString("lbMaxContrast.Text");
            this.lbMaxContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxContrast.TextAlign")));
            this.lbMaxContrast.Visible = ((bool)(resources.GetObject("lbMaxContrast.Visible")));
            // 
            // lbMaxBrightness
            // 
            this.lbMaxBrightness.AccessibleDescription = resources.GetString("lbMaxBrightness.AccessibleDescription");
            this.lbMaxBrightness.AccessibleName = resources.GetString("lbMaxBrightness.AccessibleName");
            this.lbMaxBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMaxBrightness.Anchor")));
            this.lbMaxBrightness.AutoSize = ((bool)(resources.GetObject("lbMaxBrightness.AutoSize")));
            this.lbMaxBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMaxBrightness.Dock")));
            this.lbMaxBrightness.Enabled = ((bool)(resources.GetObject("lbMaxBrightness.Enabled")));
            this.lbMaxBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMaxBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMaxBrightness.Image = ((System.Drawing.Image)(resources.GetObject("lbMaxBrightness.Image")));
            this.lbMaxBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxBrightness.ImageAlign")));
            this.lbMaxBrightness.ImageIndex = ((int)(resources.GetObject("lbMaxBrightness.ImageIndex")));
            this.lbMaxBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMaxBrightness.ImeMode")));
            this.lbMaxBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lbMaxBrightness.Location")));
            this.lbMaxBrightness.Name = "lbMaxBrightness";
            this.lbMaxBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMaxBrightness.RightToLeft")));
            this.lbMaxBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lbMaxBrightness.Size")));
            this.lbMaxBrightness.TabIndex = ((int)(resources.GetObject("lbMaxBrightness.TabIndex")));
            this.lbMaxBrightness.Text = resources.GetString("lbMaxBrightness.Text");
            this.lbMaxBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxBrightness.TextAlign")));
            this.lbMaxBrightness.Visible = ((bool)(resources.GetObject("lbMaxBrightness.Visible")));
            // 
            // lbMaxGamma
            // 
            this.lbMaxGamma.AccessibleDescription = resources.GetString("lbMaxGamma.AccessibleDescription");
            this.lbMaxGamma.AccessibleName = resources.GetString("lbMaxGamma.AccessibleName");
            this.lbMaxGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMaxGamma.Anchor")));
            this.lbMaxGamma.AutoSize = ((bool)(resources.GetObject("lbMaxGamma.AutoSize")));
            this.lbMaxGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMaxGamma.Dock")));
            this.lbMaxGamma.Enabled = ((bool)(resources.GetObject("lbMaxGamma.Enabled")));
            this.lbMaxGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMaxGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMaxGamma.Image = ((System.Drawing.Image)(resources.GetObject("lbMaxGamma.Image")));
            this.lbMaxGamma.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxGamma.ImageAlign")));
            this.lbMaxGamma.ImageIndex = ((int)(resources.GetObject("lbMaxGamma.ImageIndex")));
            this.lbMaxGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMaxGamma.ImeMode")));
            this.lbMaxGamma.Location = ((System.Drawing.Point)(resources.GetObject("lbMaxGamma.Location")));
            this.lbMaxGamma.Name = "lbMaxGamma";
            this.lbMaxGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMaxGamma.RightToLeft")));
            this.lbMaxGamma.Size = ((System.Drawing.Size)(resources.GetObject("lbMaxGamma.Size")));
            this.lbMaxGamma.TabIndex = ((int)(resources.GetObject("lbMaxGamma.TabIndex")));
            this.lbMaxGamma.Text = resources.GetString("lbMaxGamma.Text");
            this.lbMaxGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMaxGamma.TextAlign")));
            this.lbMaxGamma.Visible = ((bool)(resources.GetObject("lbMaxGamma.Visible")));
            // 
            // tbContrast
            // 
            this.tbContrast.AccessibleDescription = resources.GetString("tbContrast.AccessibleDescription");
            this.tbContrast.AccessibleName = resources.GetString("tbContrast.AccessibleName");
            this.tbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbContrast.Anchor")));
            this.tbContrast.AutoSize = false;
            this.tbContrast.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbContrast.BackgroundImage")));
            this.tbContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbContrast.Dock")));
            this.tbContrast.Enabled = ((bool)(resources.GetObject("tbContrast.Enabled")));
            this.tbContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbContrast.ImeMode")));
            this.tbContrast.Location = ((System.Drawing.Point)(resources.GetObject("tbContrast.Location")));
            this.tbContrast.Maximum = 200;
            this.tbContrast.Name = "tbContrast";
            this.tbContrast.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbContrast.Orientation")));
            this.tbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbContrast.RightToLeft")));
            this.tbContrast.Size = ((System.Drawing.Size)(resources.GetObject("tbContrast.Size")));
            this.tbContrast.TabIndex = ((int)(resources.GetObject("tbContrast.TabIndex")));
            this.tbContrast.Text = resources.GetString("tbContrast.Text");
            this.tbContrast.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbContrast.Value = 100;
            this.tbContrast.Visible = ((bool)(resources.GetObject("tbContrast.Visible")));
            this.tbContrast.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbContrast.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbContrast.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbContrast.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.tbContrast.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbContrast.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // tbBrightness
            // 
            this.tbBrightness.AccessibleDescription = resources.GetString("tbBrightness.AccessibleDescription");
            this.tbBrightness.AccessibleName = resources.GetString("tbBrightness.AccessibleName");
            this.tbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbBrightness.Anchor")));
            this.tbBrightness.AutoSize = false;
            this.tbBrightness.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbBrightness.BackgroundImage")));
            this.tbBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbBrightness.Dock")));
            this.tbBrightness.Enabled = ((bool)(resources.GetObject("tbBrightness.Enabled")));
            this.tbBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbBrightness.ImeMode")));
            this.tbBrightness.Location = ((System.Drawing.Point)(resources.GetObject("tbBrightness.Location")));
            this.tbBrightness.Maximum = 100;
            this.tbBrightness.Minimum = -100;
            this.tbBrightness.Name = "tbBrightness";
            this.tbBrightness.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbBrightness.Orientation")));
            this.tbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbBrightness.RightToLeft")));
            this.tbBrightness.Size = ((System.Drawing.Size)(resources.GetObject("tbBrightness.Size")));
            this.tbBrightness.TabIndex = ((int)(resources.GetObject("tbBrightness.TabIndex")));
            this.tbBrightness.Text = resources.GetString("tbBrightness.Text");
            this.tbBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbBrightness.Visible = ((bool)(resources.GetObject("tbBrightness.Visible")));
            this.tbBrightness.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbBrightness.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbBrightness.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbBrightness.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.tbBrightness.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbBrightness.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // tbGamma
            // 
            this.tbGamma.AccessibleDescription = resources.GetString("tbGamma.AccessibleDescription");
            this.tbGamma.AccessibleName = resources.GetString("tbGamma.AccessibleName");
            this.tbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tbGamma.Anchor")));
            this.tbGamma.AutoSize = false;
            this.tbGamma.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tbGamma.BackgroundImage")));
            this.tbGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tbGamma.Dock")));
            this.tbGamma.Enabled = ((bool)(resources.GetObject("tbGamma.Enabled")));
            this.tbGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.tbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tbGamma.ImeMode")));
            this.tbGamma.Location = ((System.Drawing.Point)(resources.GetObject("tbGamma.Location")));
            this.tbGamma.Maximum = 60;
            this.tbGamma.Name = "tbGamma";
            this.tbGamma.Orientation = ((System.Windows.Forms.Orientation)(resources.GetObject("tbGamma.Orientation")));
            this.tbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tbGamma.RightToLeft")));
            this.tbGamma.Size = ((System.Drawing.Size)(resources.GetObject("tbGamma.Size")));
            this.tbGamma.TabIndex = ((int)(resources.GetObject("tbGamma.TabIndex")));
            this.tbGamma.Text = resources.GetString("tbGamma.Text");
            this.tbGamma.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbGamma.Value = 20;
            this.tbGamma.Visible = ((bool)(resources.GetObject("tbGamma.Visible")));
            this.tbGamma.KeyPress += new KeyPressEventHandler(this.trackbar_KeyPress);
            this.tbGamma.KeyUp += new KeyEventHandler(this.trackBar_KeyUp);
            this.tbGamma.KeyDown += new KeyEventHandler(this.trackBar_KeyDown);
            this.tbGamma.MouseUp += new MouseEventHandler(this.trackBar_MouseUp);
            this.tbGamma.MouseDown += new MouseEventHandler(this.trackBar_MouseDown);
            this.tbGamma.Scroll += new EventHandler(this.trackBar_Scroll);
            // 
            // lbMinContrast
            // 
            this.lbMinContrast.AccessibleDescription = resources.GetString("lbMinContrast.AccessibleDescription");
            this.lbMinContrast.AccessibleName = resources.GetString("lbMinContrast.AccessibleName");
            this.lbMinContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMinContrast.Anchor")));
            this.lbMinContrast.AutoSize = ((bool)(resources.GetObject("lbMinContrast.AutoSize")));
            this.lbMinContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMinContrast.Dock")));
            this.lbMinContrast.Enabled = ((bool)(resources.GetObject("lbMinContrast.Enabled")));
            this.lbMinContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMinContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMinContrast.Image = ((System.Drawing.Image)(resources.GetObject("lbMinContrast.Image")));
            this.lbMinContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinContrast.ImageAlign")));
            this.lbMinContrast.ImageIndex = ((int)(resources.GetObject("lbMinContrast.ImageIndex")));
            this.lbMinContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMinContrast.ImeMode")));
            this.lbMinContrast.Location = ((System.Drawing.Point)(resources.GetObject("lbMinContrast.Location")));
            this.lbMinContrast.Name = "lbMinContrast";
            this.lbMinContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMinContrast.RightToLeft")));
            this.lbMinContrast.Size = ((System.Drawing.Size)(resources.GetObject("lbMinContrast.Size")));
            this.lbMinContrast.TabIndex = ((int)(resources.GetObject("lbMinContrast.TabIndex")));
            this.lbMinContrast.Text = resources.GetString("lbMinContrast.Text");
            this.lbMinContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinContrast.TextAlign")));
            this.lbMinContrast.Visible = ((bool)(resources.GetObject("lbMinContrast.Visible")));
            // 
            // lbMinGamma
            // 
            this.lbMinGamma.AccessibleDescription = resources.GetString("lbMinGamma.AccessibleDescription");
            this.lbMinGamma.AccessibleName = resources.GetString("lbMinGamma.AccessibleName");
            this.lbMinGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMinGamma.Anchor")));
            this.lbMinGamma.AutoSize = ((bool)(resources.GetObject("lbMinGamma.AutoSize")));
            this.lbMinGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMinGamma.Dock")));
            this.lbMinGamma.Enabled = ((bool)(resources.GetObject("lbMinGamma.Enabled")));
            this.lbMinGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMinGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMinGamma.Image = ((System.Drawing.Image)(resources.GetObject("lbMinGamma.Image")));
            this.lbMinGamma.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinGamma.ImageAlign")));
            this.lbMinGamma.ImageIndex = ((int)(resources.GetObject("lbMinGamma.ImageIndex")));
            this.lbMinGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMinGamma.ImeMode")));
            this.lbMinGamma.Location = ((System.Drawing.Point)(resources.GetObject("lbMinGamma.Location")));
            this.lbMinGamma.Name = "lbMinGamma";
            this.lbMinGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMinGamma.RightToLeft")));
            this.lbMinGamma.Size = ((System.Drawing.Size)(resources.GetObject("lbMinGamma.Size")));
            this.lbMinGamma.TabIndex = ((int)(resources.GetObject("lbMinGamma.TabIndex")));
            this.lbMinGamma.Text = resources.GetString("lbMinGamma.Text");
            this.lbMinGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinGamma.TextAlign")));
            this.lbMinGamma.Visible = ((bool)(resources.GetObject("lbMinGamma.Visible")));
            // 
            // lbMinBrightness
            // 
            this.lbMinBrightness.AccessibleDescription = resources.GetString("lbMinBrightness.AccessibleDescription");
            this.lbMinBrightness.AccessibleName = resources.GetString("lbMinBrightness.AccessibleName");
            this.lbMinBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMinBrightness.Anchor")));
            this.lbMinBrightness.AutoSize = ((bool)(resources.GetObject("lbMinBrightness.AutoSize")));
            this.lbMinBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMinBrightness.Dock")));
            this.lbMinBrightness.Enabled = ((bool)(resources.GetObject("lbMinBrightness.Enabled")));
            this.lbMinBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbMinBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbMinBrightness.Image = ((System.Drawing.Image)(resources.GetObject("lbMinBrightness.Image")));
            this.lbMinBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinBrightness.ImageAlign")));
            this.lbMinBrightness.ImageIndex = ((int)(resources.GetObject("lbMinBrightness.ImageIndex")));
            this.lbMinBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMinBrightness.ImeMode")));
            this.lbMinBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lbMinBrightness.Location")));
            this.lbMinBrightness.Name = "lbMinBrightness";
            this.lbMinBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMinBrightness.RightToLeft")));
            this.lbMinBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lbMinBrightness.Size")));
            this.lbMinBrightness.TabIndex = ((int)(resources.GetObject("lbMinBrightness.TabIndex")));
            this.lbMinBrightness.Text = resources.GetString("lbMinBrightness.Text");
            this.lbMinBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMinBrightness.TextAlign")));
            this.lbMinBrightness.Visible = ((bool)(resources.GetObject("lbMinBrightness.Visible")));
            // 
            // lbBrightness
            // 
            this.lbBrightness.AccessibleDescription = resources.GetString("lbBrightness.AccessibleDescription");
            this.lbBrightness.AccessibleName = resources.GetString("lbBrightness.AccessibleName");
            this.lbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbBrightness.Anchor")));
            this.lbBrightness.AutoSize = ((bool)(resources.GetObject("lbBrightness.AutoSize")));
            this.lbBrightness.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbBrightness.Dock")));
            this.lbBrightness.Enabled = ((bool)(resources.GetObject("lbBrightness.Enabled")));
            this.lbBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbBrightness.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbBrightness.Image = ((System.Drawing.Image)(resources.GetObject("lbBrightness.Image")));
            this.lbBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbBrightness.ImageAlign")));
            this.lbBrightness.ImageIndex = ((int)(resources.GetObject("lbBrightness.ImageIndex")));
            this.lbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbBrightness.ImeMode")));
            this.lbBrightness.Location = ((System.Drawing.Point)(resources.GetObject("lbBrightness.Location")));
            this.lbBrightness.Name = "lbBrightness";
            this.lbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbBrightness.RightToLeft")));
            this.lbBrightness.Size = ((System.Drawing.Size)(resources.GetObject("lbBrightness.Size")));
            this.lbBrightness.TabIndex = ((int)(resources.GetObject("lbBrightness.TabIndex")));
            this.lbBrightness.Text = resources.GetString("lbBrightness.Text");
            this.lbBrightness.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbBrightness.TextAlign")));
            this.lbBrightness.Visible = ((bool)(resources.GetObject("lbBrightness.Visible")));
            // 
            // lbContrast
            // 
            this.lbContrast.AccessibleDescription = resources.GetString("lbContrast.AccessibleDescription");
            this.lbContrast.AccessibleName = resources.GetString("lbContrast.AccessibleName");
            this.lbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbContrast.Anchor")));
            this.lbContrast.AutoSize = ((bool)(resources.GetObject("lbContrast.AutoSize")));
            this.lbContrast.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbContrast.Dock")));
            this.lbContrast.Enabled = ((bool)(resources.GetObject("lbContrast.Enabled")));
            this.lbContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbContrast.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbContrast.Image = ((System.Drawing.Image)(resources.GetObject("lbContrast.Image")));
            this.lbContrast.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbContrast.ImageAlign")));
            this.lbContrast.ImageIndex = ((int)(resources.GetObject("lbContrast.ImageIndex")));
            this.lbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbContrast.ImeMode")));
            this.lbContrast.Location = ((System.Drawing.Point)(resources.GetObject("lbContrast.Location")));
            this.lbContrast.Name = "lbContrast";
            this.lbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbContrast.RightToLeft")));
            this.lbContrast.Size = ((System.Drawing.Size)(resources.GetObject("lbContrast.Size")));
            this.lbContrast.TabIndex = ((int)(resources.GetObject("lbContrast.TabIndex")));
            this.lbContrast.Text = resources.GetString("lbContrast.Text");
            this.lbContrast.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbContrast.TextAlign")));
            this.lbContrast.Visible = ((bool)(resources.GetObject("lbContrast.Visible")));
            // 
            // lbGamma
            // 
            this.lbGamma.AccessibleDescription = resources.GetString("lbGamma.AccessibleDescription");
            this.lbGamma.AccessibleName = resources.GetString("lbGamma.AccessibleName");
            this.lbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbGamma.Anchor")));
            this.lbGamma.AutoSize = ((bool)(resources.GetObject("lbGamma.AutoSize")));
            this.lbGamma.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbGamma.Dock")));
            this.lbGamma.Enabled = ((bool)(resources.GetObject("lbGamma.Enabled")));
            this.lbGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbGamma.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbGamma.Image = ((System.Drawing.Image)(resources.GetObject("lbGamma.Image")));
            this.lbGamma.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbGamma.ImageAlign")));
            this.lbGamma.ImageIndex = ((int)(resources.GetObject("lbGamma.ImageIndex")));
            this.lbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbGamma.ImeMode")));
            this.lbGamma.Location = ((System.Drawing.Point)(resources.GetObject("lbGamma.Location")));
            this.lbGamma.Name = "lbGamma";
            this.lbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbGamma.RightToLeft")));
            this.lbGamma.Size = ((System.Drawing.Size)(resources.GetObject("lbGamma.Size")));
            this.lbGamma.TabIndex = ((int)(resources.GetObject("lbGamma.TabIndex")));
            this.lbGamma.Text = resources.GetString("lbGamma.Text");
            this.lbGamma.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbGamma.TextAlign")));
            this.lbGamma.Visible = ((bool)(resources.GetObject("lbGamma.Visible")));
            // 
            // cbColourModeSelectionDesktop
            // 
            this.cbColourModeSelectionDesktop.AccessibleDescription = resources.GetString("cbColourModeSelectionDesktop.AccessibleDescription");
            this.cbColourModeSelectionDesktop.AccessibleName = resources.GetString("cbColourModeSelectionDesktop.AccessibleName");
            this.cbColourModeSelectionDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbColourModeSelectionDesktop.Anchor")));
            this.cbColourModeSelectionDesktop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbColourModeSelectionDesktop.BackgroundImage")));
            this.cbColourModeSelectionDesktop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbColourModeSelectionDesktop.Dock")));
            this.cbColourModeSelectionDesktop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbColourModeSelectionDesktop.Enabled = ((bool)(resources.GetObject("cbColourModeSelectionDesktop.Enabled")));
            this.cbColourModeSelectionDesktop.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbColourModeSelectionDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbColourModeSelectionDesktop.ImeMode")));
            this.cbColourModeSelectionDesktop.IntegralHeight = ((bool)(resources.GetObject("cbColourModeSelectionDesktop.IntegralHeight")));
            this.cbColourModeSelectionDesktop.ItemHeight = ((int)(resources.GetObject("cbColourModeSelectionDesktop.ItemHeight")));
            this.cbColourModeSelectionDesktop.Location = ((System.Drawing.Point)(resources.GetObject("cbColourModeSelectionDesktop.Location")));
            this.cbColourModeSelectionDesktop.MaxDropDownItems = ((int)(resources.GetObject("cbColourModeSelectionDesktop.MaxDropDownItems")));
            this.cbColourModeSelectionDesktop.MaxLength = ((int)(resources.GetObject("cbColourModeSelectionDesktop.MaxLength")));
            this.cbColourModeSelectionDesktop.Name = "cbColourModeSelectionDesktop";
            this.cbColourModeSelectionDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbColourModeSelectionDesktop.RightToLeft")));
            this.cbColourModeSelectionDesktop.Size = ((System.Drawing.Size)(resources.GetObject("cbColourModeSelectionDesktop.Size")));
            this.cbColourModeSelectionDesktop.TabIndex = ((int)(resources.GetObject("cbColourModeSelectionDesktop.TabIndex")));
            this.cbColourModeSelectionDesktop.Text = resources.GetString("cbColourModeSelectionDesktop.Text");
            this.cbColourModeSelectionDesktop.Visible = ((bool)(resources.GetObject("cbColourModeSelectionDesktop.Visible")));
            this.cbColourModeSelectionDesktop.SelectedIndexChanged += new EventHandler(this.ComboBox_Changed);
            // 
            // cbDisplaySelection
            // 
            this.cbDisplaySelection.AccessibleDescription = resources.GetString("cbDisplaySelection.AccessibleDescription");
            this.cbDisplaySelection.AccessibleName = resources.GetString("cbDisplaySelection.AccessibleName");
            this.cbDisplaySelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbDisplaySelection.Anchor")));
            this.cbDisplaySelection.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbDisplaySelection.BackgroundImage")));
            this.cbDisplaySelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbDisplaySelection.Dock")));
            this.cbDisplaySelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDisplaySelection.Enabled = ((bool)(resources.GetObject("cbDisplaySelection.Enabled")));
            this.cbDisplaySelection.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.cbDisplaySelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbDisplaySelection.ImeMode")));
            this.cbDisplaySelection.IntegralHeight = ((bool)(resources.GetObject("cbDisplaySelection.IntegralHeight")));
            this.cbDisplaySelection.ItemHeight = ((int)(resources.GetObject("cbDisplaySelection.ItemHeight")));
            this.cbDisplaySelection.Location = ((System.Drawing.Point)(resources.GetObject("cbDisplaySelection.Location")));
            this.cbDisplaySelection.MaxDropDownItems = ((int)(resources.GetObject("cbDisplaySelection.MaxDropDownItems")));
            this.cbDisplaySelection.MaxLength = ((int)(resources.GetObject("cbDisplaySelection.MaxLength")));
            this.cbDisplaySelection.Name = "cbDisplaySelection";
            this.cbDisplaySelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbDisplaySelection.RightToLeft")));
            this.cbDisplaySelection.Size = ((System.Drawing.Size)(resources.GetObject("cbDisplaySelection.Size")));
            this.cbDisplaySelection.TabIndex = ((int)(resources.GetObject("cbDisplaySelection.TabIndex")));
            this.cbDisplaySelection.Text = resources.GetString("cbDisplaySelection.Text");
            this.cbDisplaySelection.Visible = ((bool)(resources.GetObject("cbDisplaySelection.Visible")));
            this.cbDisplaySelection.SelectedIndexChanged += new EventHandler(this.ComboBox_Changed);
            // 
            // lbColourSelection
            // 
            this.lbColourSelection.AccessibleDescription = resources.GetString("lbColourSelection.AccessibleDescription");
            this.lbColourSelection.AccessibleName = resources.GetString("lbColourSelection.AccessibleName");
            this.lbColourSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbColourSelection.Anchor")));
            this.lbColourSelection.AutoSize = ((bool)(resources.GetObject("lbColourSelection.AutoSize")));
            this.lbColourSelection.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbColourSelection.Dock")));
            this.lbColourSelection.Enabled = ((bool)(resources.GetObject("lbColourSelection.Enabled")));
            this.lbColourSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbColourSelection.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lbColourSelection.Image = ((System.Drawing.Image)(resources.GetObject("lbColourSelection.Image")));
            this.lbColourSelection.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbColourSelection.ImageAlign")));
            this.lbColourSelection.ImageIndex = ((int)(resources.GetObject("lbColourSelection.ImageIndex")));
            this.lbColourSelection.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbColourSelection.ImeMode")));
            this.lbColourSelection.Location = ((System.Drawing.Point)(resources.GetObject("lbColourSelection.Location")));
            this.lbColourSelection.Name = "lbColourSelection";
            this.lbColourSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbColourSelection.RightToLeft")));
            this.lbColourSelection.Size = ((System.Drawing.Size)(resources.GetObject("lbColourSelection.Size")));
            this.lbColourSelection.TabIndex = ((int)(resources.GetObject("lbColourSelection.TabIndex")));
            this.lbColourSelection.Text = resources.GetString("lbColourSelection.Text");
            this.lbColourSelection.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbColourSelection.TextAlign")));
            this.lbColourSelection.Visible = ((bool)(resources.GetObject("lbColourSelection.Visible")));
            // 
            // imgDesktopPreview
            // 
            this.imgDesktopPreview.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imgDesktopPreview.ImageSize = ((System.Drawing.Size)(resources.GetObject("imgDesktopPreview.ImageSize")));
            this.imgDesktopPreview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgDesktopPreview.ImageStream")));
            this.imgDesktopPreview.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // DB_DisplaysColourForm
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.gbColourAdjustments);
            this.Controls.Add(this.gbColourCorrection);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = new Font("Microsoft Sans Serif", 11F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = FORM_NAME;
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

            
            this.gbColourCorrection.ResumeLayout(false);
            this.gbColourAdjustments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
