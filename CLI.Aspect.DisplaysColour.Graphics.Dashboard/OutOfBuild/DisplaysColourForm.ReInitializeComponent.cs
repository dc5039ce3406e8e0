/*
 * Reloads each control's layout, font and text from the form's resources inside suspended layout,
 * logging any failure instead of throwing.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DisplaysColour.Graphics.Dashboard
{
    public partial class DisplaysColourForm : UserControl
    {
        /// <summary>
        /// Controls must already exist; fixed ranges such as brightness -100 to 104 are set here,
        /// not read from resources.
        /// </summary>
        private void ReInitializeComponent()
        {
            try
            {
                System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(DisplaysColourForm));
                this.gbColourCorrection.SuspendLayout();
                this.gbColourAdjustments.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).BeginInit();
                this.SuspendLayout();
                // 
                // gbColourCorrection
                // 
                this.gbColourCorrection.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("gbColourCorrection.Anchor")));
                this.gbColourCorrection.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("gbColourCorrection.Dock")));
                this.gbColourCorrection.Enabled = ((bool)(res.GetObject("gbColourCorrection.Enabled")));
                this.gbColourCorrection.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.gbColourCorrection.Font = ((System.Drawing.Font)(res.GetObject("gbColourCorrection.Font")));
                this.gbColourCorrection.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("gbColourCorrection.ImeMode")));
                this.gbColourCorrection.Location = ((System.Drawing.Point)(res.GetObject("gbColourCorrection.Location")));
                this.gbColourCorrection.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("gbColourCorrection.RightToLeft")));
                this.gbColourCorrection.Size = ((System.Drawing.Size)(res.GetObject("gbColourCorrection.Size")));
                this.gbColourCorrection.TabIndex = ((int)(res.GetObject("gbColourCorrection.TabIndex")));
                this.gbColourCorrection.TabStop = false;
                this.gbColourCorrection.Text = res.GetString("gbColourCorrection.Text");
                // 
                // lbPicPreview
                // 
                this.lbPicPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbPicPreview.Anchor")));
                this.lbPicPreview.AutoSize = ((bool)(res.GetObject("lbPicPreview.AutoSize")));
                this.lbPicPreview.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbPicPreview.Dock")));
                this.lbPicPreview.Enabled = ((bool)(res.GetObject("lbPicPreview.Enabled")));
                this.lbPicPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbPicPreview.Font = ((System.Drawing.Font)(res.GetObject("lbPicPreview.Font")));
                this.lbPicPreview.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbPicPreview.ImageAlign")));
                this.lbPicPreview.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbPicPreview.ImeMode")));
                this.lbPicPreview.Location = ((System.Drawing.Point)(res.GetObject("lbPicPreview.Location")));
                this.lbPicPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbPicPreview.RightToLeft")));
                this.lbPicPreview.Size = ((System.Drawing.Size)(res.GetObject("lbPicPreview.Size")));
                this.lbPicPreview.TabIndex = ((int)(res.GetObject("lbPicPreview.TabIndex")));
                this.lbPicPreview.Text = res.GetString("lbPicPreview.Text");
                this.lbPicPreview.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbPicPreview.TextAlign")));
                // 
                // pbCurveDesktop
                // 
                this.pbCurveDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("pbCurveDesktop.Anchor")));
                this.pbCurveDesktop.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("pbCurveDesktop.Dock")));
                this.pbCurveDesktop.Enabled = ((bool)(res.GetObject("pbCurveDesktop.Enabled")));
                this.pbCurveDesktop.Font = ((System.Drawing.Font)(res.GetObject("pbCurveDesktop.Font")));
                this.pbCurveDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("pbCurveDesktop.ImeMode")));
                this.pbCurveDesktop.Location = ((System.Drawing.Point)(res.GetObject("pbCurveDesktop.Location")));
                this.pbCurveDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("pbCurveDesktop.RightToLeft")));
                this.pbCurveDesktop.Size = ((System.Drawing.Size)(res.GetObject("pbCurveDesktop.Size")));
                this.pbCurveDesktop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(res.GetObject("pbCurveDesktop.SizeMode")));
                this.pbCurveDesktop.TabIndex = ((int)(res.GetObject("pbCurveDesktop.TabIndex")));
                this.pbCurveDesktop.TabStop = false;
                this.pbCurveDesktop.Text = res.GetString("pbCurveDesktop.Text");
                // 
                // pbPreviewDesktop
                // 
                this.pbPreviewDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("pbPreviewDesktop.Anchor")));
                this.pbPreviewDesktop.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("pbPreviewDesktop.Dock")));
                this.pbPreviewDesktop.Enabled = ((bool)(res.GetObject("pbPreviewDesktop.Enabled")));
                this.pbPreviewDesktop.Font = ((System.Drawing.Font)(res.GetObject("pbPreviewDesktop.Font")));
                this.pbPreviewDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("pbPreviewDesktop.ImeMode")));
                this.pbPreviewDesktop.Location = ((System.Drawing.Point)(res.GetObject("pbPreviewDesktop.Location")));
                this.pbPreviewDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("pbPreviewDesktop.RightToLeft")));
                this.pbPreviewDesktop.Size = ((System.Drawing.Size)(res.GetObject("pbPreviewDesktop.Size")));
                this.pbPreviewDesktop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(res.GetObject("pbPreviewDesktop.SizeMode")));
                this.pbPreviewDesktop.TabIndex = ((int)(res.GetObject("pbPreviewDesktop.TabIndex")));
                this.pbPreviewDesktop.TabStop = false;
                this.pbPreviewDesktop.Text = res.GetString("pbPreviewDesktop.Text");
                // 
                // lbPicCurve
                // 
                this.lbPicCurve.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbPicCurve.Anchor")));
                this.lbPicCurve.AutoSize = ((bool)(res.GetObject("lbPicCurve.AutoSize")));
                this.lbPicCurve.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbPicCurve.Dock")));
                this.lbPicCurve.Enabled = ((bool)(res.GetObject("lbPicCurve.Enabled")));
                this.lbPicCurve.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbPicCurve.Font = ((System.Drawing.Font)(res.GetObject("lbPicCurve.Font")));
                this.lbPicCurve.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbPicCurve.ImageAlign")));
                this.lbPicCurve.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbPicCurve.ImeMode")));
                this.lbPicCurve.Location = ((System.Drawing.Point)(res.GetObject("lbPicCurve.Location")));
                this.lbPicCurve.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbPicCurve.RightToLeft")));
                this.lbPicCurve.Size = ((System.Drawing.Size)(res.GetObject("lbPicCurve.Size")));
                this.lbPicCurve.TabIndex = ((int)(res.GetObject("lbPicCurve.TabIndex")));
                this.lbPicCurve.Text = res.GetString("lbPicCurve.Text");
                this.lbPicCurve.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbPicCurve.TextAlign")));
                // 
                // pbCurve3D
                // 
                this.pbCurve3D.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("pbCurve3D.Anchor")));
                this.pbCurve3D.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("pbCurve3D.Dock")));
                this.pbCurve3D.Enabled = ((bool)(res.GetObject("pbCurve3D.Enabled")));
                this.pbCurve3D.Font = ((System.Drawing.Font)(res.GetObject("pbCurve3D.Font")));
                this.pbCurve3D.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("pbCurve3D.ImeMode")));
                this.pbCurve3D.Location = ((System.Drawing.Point)(res.GetObject("pbCurve3D.Location")));
                this.pbCurve3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("pbCurve3D.RightToLeft")));
                this.pbCurve3D.Size = ((System.Drawing.Size)(res.GetObject("pbCurve3D.Size")));
                this.pbCurve3D.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(res.GetObject("pbCurve3D.SizeMode")));
                this.pbCurve3D.TabIndex = ((int)(res.GetObject("pbCurve3D.TabIndex")));
                this.pbCurve3D.TabStop = false;
                this.pbCurve3D.Text = res.GetString("pbCurve3D.Text");
                // 
                // pbPreview3D
                // 
                this.pbPreview3D.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("pbPreview3D.Anchor")));
                this.pbPreview3D.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("pbPreview3D.Dock")));
                this.pbPreview3D.Enabled = ((bool)(res.GetObject("pbPreview3D.Enabled")));
                this.pbPreview3D.Font = ((System.Drawing.Font)(res.GetObject("pbPreview3D.Font")));
                this.pbPreview3D.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("pbPreview3D.ImeMode")));
                this.pbPreview3D.Location = ((System.Drawing.Point)(res.GetObject("pbPreview3D.Location")));
                this.pbPreview3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("pbPreview3D.RightToLeft")));
                this.pbPreview3D.Size = ((System.Drawing.Size)(res.GetObject("pbPreview3D.Size")));
                this.pbPreview3D.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(res.GetObject("pbPreview3D.SizeMode")));
                this.pbPreview3D.TabIndex = ((int)(res.GetObject("pbPreview3D.TabIndex")));
                this.pbPreview3D.TabStop = false;
                this.pbPreview3D.Text = res.GetString("pbPreview3D.Text");
                // 
                // gbColourAdjustments
                // 
                this.gbColourAdjustments.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("gbColourAdjustments.Anchor")));
                this.gbColourAdjustments.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("gbColourAdjustments.Dock")));
                this.gbColourAdjustments.Enabled = ((bool)(res.GetObject("gbColourAdjustments.Enabled")));
                this.gbColourAdjustments.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.gbColourAdjustments.Font = ((System.Drawing.Font)(res.GetObject("gbColourAdjustments.Font")));
                this.gbColourAdjustments.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("gbColourAdjustments.ImeMode")));
                this.gbColourAdjustments.Location = ((System.Drawing.Point)(res.GetObject("gbColourAdjustments.Location")));
                this.gbColourAdjustments.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("gbColourAdjustments.RightToLeft")));
                this.gbColourAdjustments.Size = ((System.Drawing.Size)(res.GetObject("gbColourAdjustments.Size")));
                this.gbColourAdjustments.TabIndex = ((int)(res.GetObject("gbColourAdjustments.TabIndex")));
                this.gbColourAdjustments.TabStop = false;
                this.gbColourAdjustments.Text = res.GetString("gbColourAdjustments.Text");
                // 
                // cbColourModeSelection3D
                // 
                this.cbColourModeSelection3D.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("cbColourModeSelection3D.Anchor")));
                this.cbColourModeSelection3D.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("cbColourModeSelection3D.Dock")));
                this.cbColourModeSelection3D.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbColourModeSelection3D.Font = ((System.Drawing.Font)(res.GetObject("cbColourModeSelection3D.Font")));
                this.cbColourModeSelection3D.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("cbColourModeSelection3D.ImeMode")));
                this.cbColourModeSelection3D.IntegralHeight = ((bool)(res.GetObject("cbColourModeSelection3D.IntegralHeight")));
                this.cbColourModeSelection3D.ItemHeight = ((int)(res.GetObject("cbColourModeSelection3D.ItemHeight")));
                this.cbColourModeSelection3D.Location = ((System.Drawing.Point)(res.GetObject("cbColourModeSelection3D.Location")));
                this.cbColourModeSelection3D.MaxDropDownItems = ((int)(res.GetObject("cbColourModeSelection3D.MaxDropDownItems")));
                this.cbColourModeSelection3D.MaxLength = ((int)(res.GetObject("cbColourModeSelection3D.MaxLength")));
                this.cbColourModeSelection3D.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("cbColourModeSelection3D.RightToLeft")));
                this.cbColourModeSelection3D.Size = ((System.Drawing.Size)(res.GetObject("cbColourModeSelection3D.Size")));
                this.cbColourModeSelection3D.TabIndex = ((int)(res.GetObject("cbColourModeSelection3D.TabIndex")));
                this.cbColourModeSelection3D.Text = res.GetString("cbColourModeSelection3D.Text");
                // 
                // sbContrast
                // 
                this.sbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("sbContrast.Anchor")));
                this.sbContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("sbContrast.Dock")));
                this.sbContrast.Enabled = ((bool)(res.GetObject("sbContrast.Enabled")));
                this.sbContrast.Font = ((System.Drawing.Font)(res.GetObject("sbContrast.Font")));
                this.sbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("sbContrast.ImeMode")));
                this.sbContrast.LargeChange = 5;
                this.sbContrast.Location = ((System.Drawing.Point)(res.GetObject("sbContrast.Location")));
                this.sbContrast.Maximum = 204;
                this.sbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("sbContrast.RightToLeft")));
                this.sbContrast.Size = ((System.Drawing.Size)(res.GetObject("sbContrast.Size")));
                this.sbContrast.TabIndex = ((int)(res.GetObject("sbContrast.TabIndex")));
                this.sbContrast.TabStop = true;
                // 
                // txtContrast
                // 
                this.txtContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("txtContrast.Anchor")));
                this.txtContrast.AutoSize = ((bool)(res.GetObject("txtContrast.AutoSize")));
                this.txtContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("txtContrast.Dock")));
                this.txtContrast.Enabled = ((bool)(res.GetObject("txtContrast.Enabled")));
                this.txtContrast.Font = ((System.Drawing.Font)(res.GetObject("txtContrast.Font")));
                this.txtContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("txtContrast.ImeMode")));
                this.txtContrast.Location = ((System.Drawing.Point)(res.GetObject("txtContrast.Location")));
                this.txtContrast.MaxLength = ((int)(res.GetObject("txtContrast.MaxLength")));
                this.txtContrast.Multiline = ((bool)(res.GetObject("txtContrast.Multiline")));
                this.txtContrast.PasswordChar = ((char)(res.GetObject("txtContrast.PasswordChar")));
                this.txtContrast.ReadOnly = true;
                this.txtContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("txtContrast.RightToLeft")));
                this.txtContrast.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("txtContrast.ScrollBars")));
                this.txtContrast.Size = ((System.Drawing.Size)(res.GetObject("txtContrast.Size")));
                this.txtContrast.TabIndex = ((int)(res.GetObject("txtContrast.TabIndex")));
                this.txtContrast.TabStop = false;
                this.txtContrast.Text = res.GetString("txtContrast.Text");
                this.txtContrast.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("txtContrast.TextAlign")));
                this.txtContrast.WordWrap = ((bool)(res.GetObject("txtContrast.WordWrap")));
                // 
                // sbBrightness
                // 
                this.sbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("sbBrightness.Anchor")));
                this.sbBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("sbBrightness.Dock")));
                this.sbBrightness.Enabled = ((bool)(res.GetObject("sbBrightness.Enabled")));
                this.sbBrightness.Font = ((System.Drawing.Font)(res.GetObject("sbBrightness.Font")));
                this.sbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("sbBrightness.ImeMode")));
                this.sbBrightness.LargeChange = 5;
                this.sbBrightness.Location = ((System.Drawing.Point)(res.GetObject("sbBrightness.Location")));
                this.sbBrightness.Maximum = 104;
                this.sbBrightness.Minimum = -100;
                this.sbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("sbBrightness.RightToLeft")));
                this.sbBrightness.Size = ((System.Drawing.Size)(res.GetObject("sbBrightness.Size")));
                this.sbBrightness.TabIndex = ((int)(res.GetObject("sbBrightness.TabIndex")));
                this.sbBrightness.TabStop = true;
                // 
                // txtBrightness
                // 
                this.txtBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("txtBrightness.Anchor")));
                this.txtBrightness.AutoSize = ((bool)(res.GetObject("txtBrightness.AutoSize")));
                this.txtBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("txtBrightness.Dock")));
                this.txtBrightness.Enabled = ((bool)(res.GetObject("txtBrightness.Enabled")));
                this.txtBrightness.Font = ((System.Drawing.Font)(res.GetObject("txtBrightness.Font")));
                this.txtBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("txtBrightness.ImeMode")));
                this.txtBrightness.Location = ((System.Drawing.Point)(res.GetObject("txtBrightness.Location")));
                this.txtBrightness.MaxLength = ((int)(res.GetObject("txtBrightness.MaxLength")));
                this.txtBrightness.Multiline = ((bool)(res.GetObject("txtBrightness.Multiline")));
                this.txtBrightness.PasswordChar = ((char)(res.GetObject("txtBrightness.PasswordChar")));
                this.txtBrightness.ReadOnly = true;
                this.txtBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("txtBrightness.RightToLeft")));
                this.txtBrightness.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("txtBrightness.ScrollBars")));
                this.txtBrightness.Size = ((System.Drawing.Size)(res.GetObject("txtBrightness.Size")));
                this.txtBrightness.TabIndex = ((int)(res.GetObject("txtBrightness.TabIndex")));
                this.txtBrightness.TabStop = false;
                this.txtBrightness.Text = res.GetString("txtBrightness.Text");
                this.txtBrightness.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("txtBrightness.TextAlign")));
                this.txtBrightness.WordWrap = ((bool)(res.GetObject("txtBrightness.WordWrap")));
                // 
                // sbGamma
                // 
                this.sbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("sbGamma.Anchor")));
                this.sbGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("sbGamma.Dock")));
                this.sbGamma.Enabled = ((bool)(res.GetObject("sbGamma.Enabled")));
                this.sbGamma.Font = ((System.Drawing.Font)(res.GetObject("sbGamma.Font")));
                this.sbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("sbGamma.ImeMode")));
                this.sbGamma.LargeChange = 5;
                this.sbGamma.Location = ((System.Drawing.Point)(res.GetObject("sbGamma.Location")));
                this.sbGamma.Maximum = 64;
                this.sbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("sbGamma.RightToLeft")));
                this.sbGamma.Size = ((System.Drawing.Size)(res.GetObject("sbGamma.Size")));
                this.sbGamma.TabIndex = ((int)(res.GetObject("sbGamma.TabIndex")));
                this.sbGamma.TabStop = true;
                // 
                // txtGamma
                // 
                this.txtGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("txtGamma.Anchor")));
                this.txtGamma.AutoSize = ((bool)(res.GetObject("txtGamma.AutoSize")));
                this.txtGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("txtGamma.Dock")));
                this.txtGamma.Enabled = ((bool)(res.GetObject("txtGamma.Enabled")));
                this.txtGamma.Font = ((System.Drawing.Font)(res.GetObject("txtGamma.Font")));
                this.txtGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("txtGamma.ImeMode")));
                this.txtGamma.Location = ((System.Drawing.Point)(res.GetObject("txtGamma.Location")));
                this.txtGamma.MaxLength = ((int)(res.GetObject("txtGamma.MaxLength")));
                this.txtGamma.Multiline = ((bool)(res.GetObject("txtGamma.Multiline")));
                this.txtGamma.PasswordChar = ((char)(res.GetObject("txtGamma.PasswordChar")));
                this.txtGamma.ReadOnly = true;
                this.txtGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("txtGamma.RightToLeft")));
                this.txtGamma.ScrollBars = ((System.Windows.Forms.ScrollBars)(res.GetObject("txtGamma.ScrollBars")));
                this.txtGamma.Size = ((System.Drawing.Size)(res.GetObject("txtGamma.Size")));
                this.txtGamma.TabIndex = ((int)(res.GetObject("txtGamma.TabIndex")));
                this.txtGamma.TabStop = false;
                this.txtGamma.Text = res.GetString("txtGamma.Text");
                this.txtGamma.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(res.GetObject("txtGamma.TextAlign")));
                this.txtGamma.WordWrap = ((bool)(res.GetObject("txtGamma.WordWrap")));
                // 
                // bResetBrightness
                // 
                this.bResetBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("bResetBrightness.Anchor")));
                this.bResetBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("bResetBrightness.Dock")));
                this.bResetBrightness.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("bResetBrightness.FlatStyle")));
                this.bResetBrightness.Font = ((System.Drawing.Font)(res.GetObject("bResetBrightness.Font")));
                this.bResetBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetBrightness.ImageAlign")));
                this.bResetBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("bResetBrightness.ImeMode")));
                this.bResetBrightness.Location = ((System.Drawing.Point)(res.GetObject("bResetBrightness.Location")));
                this.bResetBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("bResetBrightness.RightToLeft")));
                this.bResetBrightness.Size = ((System.Drawing.Size)(res.GetObject("bResetBrightness.Size")));
                this.bResetBrightness.TabIndex = ((int)(res.GetObject("bResetBrightness.TabIndex")));
                this.bResetBrightness.Text = res.GetString("bResetBrightness.Text");
                this.bResetBrightness.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetBrightness.TextAlign")));
                this.bResetBrightness.Visible = ((bool)(res.GetObject("bResetBrightness.Visible")));
                // 
                // bResetContrast
                // 
                this.bResetContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("bResetContrast.Anchor")));
                this.bResetContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("bResetContrast.Dock")));
                this.bResetContrast.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("bResetContrast.FlatStyle")));
                this.bResetContrast.Font = ((System.Drawing.Font)(res.GetObject("bResetContrast.Font")));
                this.bResetContrast.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetContrast.ImageAlign")));
                this.bResetContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("bResetContrast.ImeMode")));
                this.bResetContrast.Location = ((System.Drawing.Point)(res.GetObject("bResetContrast.Location")));
                this.bResetContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("bResetContrast.RightToLeft")));
                this.bResetContrast.Size = ((System.Drawing.Size)(res.GetObject("bResetContrast.Size")));
                this.bResetContrast.TabIndex = ((int)(res.GetObject("bResetContrast.TabIndex")));
                this.bResetContrast.Text = res.GetString("bResetContrast.Text");
                this.bResetContrast.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetContrast.TextAlign")));
                // 
                // bResetGamma
                // 
                this.bResetGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("bResetGamma.Anchor")));
                this.bResetGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("bResetGamma.Dock")));
                this.bResetGamma.Enabled = ((bool)(res.GetObject("bResetGamma.Enabled")));
                this.bResetGamma.FlatStyle = ((System.Windows.Forms.FlatStyle)(res.GetObject("bResetGamma.FlatStyle")));
                this.bResetGamma.Font = ((System.Drawing.Font)(res.GetObject("bResetGamma.Font")));
                this.bResetGamma.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetGamma.ImageAlign")));
                this.bResetGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("bResetGamma.ImeMode")));
                this.bResetGamma.Location = ((System.Drawing.Point)(res.GetObject("bResetGamma.Location")));
                this.bResetGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("bResetGamma.RightToLeft")));
                this.bResetGamma.Size = ((System.Drawing.Size)(res.GetObject("bResetGamma.Size")));
                this.bResetGamma.TabIndex = ((int)(res.GetObject("bResetGamma.TabIndex")));
                this.bResetGamma.Text = res.GetString("bResetGamma.Text");
                this.bResetGamma.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("bResetGamma.TextAlign")));
                // 
                // lbReset
                // 
                this.lbReset.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbReset.Anchor")));
                this.lbReset.AutoSize = ((bool)(res.GetObject("lbReset.AutoSize")));
                this.lbReset.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbReset.Dock")));
                this.lbReset.Enabled = ((bool)(res.GetObject("lbReset.Enabled")));
                this.lbReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbReset.Font = ((System.Drawing.Font)(res.GetObject("lbReset.Font")));
                this.lbReset.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbReset.ImageAlign")));
                this.lbReset.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbReset.ImeMode")));
                this.lbReset.Location = ((System.Drawing.Point)(res.GetObject("lbReset.Location")));
                this.lbReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbReset.RightToLeft")));
                this.lbReset.Size = ((System.Drawing.Size)(res.GetObject("lbReset.Size")));
                this.lbReset.TabIndex = ((int)(res.GetObject("lbReset.TabIndex")));
                this.lbReset.Text = res.GetString("lbReset.Text");
                this.lbReset.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbReset.TextAlign")));
                // 
                // lbMaxContrast
                // 
                this.lbMaxContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMaxContrast.Anchor")));
                this.lbMaxContrast.AutoSize = ((bool)(res.GetObject("lbMaxContrast.AutoSize")));
                this.lbMaxContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMaxContrast.Dock")));
                this.lbMaxContrast.Enabled = ((bool)(res.GetObject("lbMaxContrast.Enabled")));
                this.lbMaxContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMaxContrast.Font = ((System.Drawing.Font)(res.GetObject("lbMaxContrast.Font")));
                this.lbMaxContrast.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxContrast.ImageAlign")));
                this.lbMaxContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMaxContrast.ImeMode")));
                this.lbMaxContrast.Location = ((System.Drawing.Point)(res.GetObject("lbMaxContrast.Location")));
                this.lbMaxContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMaxContrast.RightToLeft")));
                this.lbMaxContrast.Size = ((System.Drawing.Size)(res.GetObject("lbMaxContrast.Size")));
                this.lbMaxContrast.TabIndex = ((int)(res.GetObject("lbMaxContrast.TabIndex")));
                this.lbMaxContrast.Text = res.GetString("lbMaxContrast.Text");
                this.lbMaxContrast.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxContrast.TextAlign")));
                // 
                // lbMaxBrightness
                // 
                this.lbMaxBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMaxBrightness.Anchor")));
                this.lbMaxBrightness.AutoSize = ((bool)(res.GetObject("lbMaxBrightness.AutoSize")));
                this.lbMaxBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMaxBrightness.Dock")));
                this.lbMaxBrightness.Enabled = ((bool)(res.GetObject("lbMaxBrightness.Enabled")));
                this.lbMaxBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMaxBrightness.Font = ((System.Drawing.Font)(res.GetObject("lbMaxBrightness.Font")));
                this.lbMaxBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxBrightness.ImageAlign")));
                this.lbMaxBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMaxBrightness.ImeMode")));
                this.lbMaxBrightness.Location = ((System.Drawing.Point)(res.GetObject("lbMaxBrightness.Location")));
                this.lbMaxBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMaxBrightness.RightToLeft")));
                this.lbMaxBrightness.Size = ((System.Drawing.Size)(res.GetObject("lbMaxBrightness.Size")));
                this.lbMaxBrightness.TabIndex = ((int)(res.GetObject("lbMaxBrightness.TabIndex")));
                this.lbMaxBrightness.Text = res.GetString("lbMaxBrightness.Text");
                this.lbMaxBrightness.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxBrightness.TextAlign")));
                // 
                // lbMaxGamma
                // 
                this.lbMaxGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMaxGamma.Anchor")));
                this.lbMaxGamma.AutoSize = ((bool)(res.GetObject("lbMaxGamma.AutoSize")));
                this.lbMaxGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMaxGamma.Dock")));
                this.lbMaxGamma.Enabled = ((bool)(res.GetObject("lbMaxGamma.Enabled")));
                this.lbMaxGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMaxGamma.Font = ((System.Drawing.Font)(res.GetObject("lbMaxGamma.Font")));
                this.lbMaxGamma.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxGamma.ImageAlign")));
                this.lbMaxGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMaxGamma.ImeMode")));
                this.lbMaxGamma.Location = ((System.Drawing.Point)(res.GetObject("lbMaxGamma.Location")));
                this.lbMaxGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMaxGamma.RightToLeft")));
                this.lbMaxGamma.Size = ((System.Drawing.Size)(res.GetObject("lbMaxGamma.Size")));
                this.lbMaxGamma.TabIndex = ((int)(res.GetObject("lbMaxGamma.TabIndex")));
                this.lbMaxGamma.Text = res.GetString("lbMaxGamma.Text");
                this.lbMaxGamma.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMaxGamma.TextAlign")));
                // 
                // tbContrast
                // 
                this.tbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("tbContrast.Anchor")));
                this.tbContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("tbContrast.Dock")));
                this.tbContrast.Enabled = ((bool)(res.GetObject("tbContrast.Enabled")));
                this.tbContrast.Font = ((System.Drawing.Font)(res.GetObject("tbContrast.Font")));
                this.tbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("tbContrast.ImeMode")));
                this.tbContrast.Location = ((System.Drawing.Point)(res.GetObject("tbContrast.Location")));
                this.tbContrast.Maximum = 200;
                this.tbContrast.Orientation = ((System.Windows.Forms.Orientation)(res.GetObject("tbContrast.Orientation")));
                this.tbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("tbContrast.RightToLeft")));
                this.tbContrast.Size = ((System.Drawing.Size)(res.GetObject("tbContrast.Size")));
                this.tbContrast.TabIndex = ((int)(res.GetObject("tbContrast.TabIndex")));
                this.tbContrast.Text = res.GetString("tbContrast.Text");
                this.tbContrast.TickStyle = System.Windows.Forms.TickStyle.None;
                // 
                // tbBrightness
                // 
                this.tbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("tbBrightness.Anchor")));
                this.tbBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("tbBrightness.Dock")));
                this.tbBrightness.Enabled = ((bool)(res.GetObject("tbBrightness.Enabled")));
                this.tbBrightness.Font = ((System.Drawing.Font)(res.GetObject("tbBrightness.Font")));
                this.tbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("tbBrightness.ImeMode")));
                this.tbBrightness.Location = ((System.Drawing.Point)(res.GetObject("tbBrightness.Location")));
                this.tbBrightness.Orientation = ((System.Windows.Forms.Orientation)(res.GetObject("tbBrightness.Orientation")));
                this.tbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("tbBrightness.RightToLeft")));
                this.tbBrightness.Size = ((System.Drawing.Size)(res.GetObject("tbBrightness.Size")));
                this.tbBrightness.TabIndex = ((int)(res.GetObject("tbBrightness.TabIndex")));
                this.tbBrightness.Text = res.GetString("tbBrightness.Text");
                this.tbBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
                // 
                // tbGamma
                // 
                this.tbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("tbGamma.Anchor")));
                this.tbGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("tbGamma.Dock")));
                this.tbGamma.Enabled = ((bool)(res.GetObject("tbGamma.Enabled")));
                this.tbGamma.Font = ((System.Drawing.Font)(res.GetObject("tbGamma.Font")));
                this.tbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("tbGamma.ImeMode")));
                this.tbGamma.Location = ((System.Drawing.Point)(res.GetObject("tbGamma.Location")));
                this.tbGamma.Orientation = ((System.Windows.Forms.Orientation)(res.GetObject("tbGamma.Orientation")));
                this.tbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("tbGamma.RightToLeft")));
                this.tbGamma.Size = ((System.Drawing.Size)(res.GetObject("tbGamma.Size")));
                this.tbGamma.TabIndex = ((int)(res.GetObject("tbGamma.TabIndex")));
                this.tbGamma.Text = res.GetString("tbGamma.Text");
                this.tbGamma.TickStyle = System.Windows.Forms.TickStyle.None;
                // 
                // lbMinContrast
                // 
                this.lbMinContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMinContrast.Anchor")));
                this.lbMinContrast.AutoSize = ((bool)(res.GetObject("lbMinContrast.AutoSize")));
                this.lbMinContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMinContrast.Dock")));
                this.lbMinContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMinContrast.Font = ((System.Drawing.Font)(res.GetObject("lbMinContrast.Font")));
                this.lbMinContrast.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinContrast.ImageAlign")));
                this.lbMinContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMinContrast.ImeMode")));
                this.lbMinContrast.Location = ((System.Drawing.Point)(res.GetObject("lbMinContrast.Location")));
                this.lbMinContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMinContrast.RightToLeft")));
                this.lbMinContrast.Size = ((System.Drawing.Size)(res.GetObject("lbMinContrast.Size")));
                this.lbMinContrast.TabIndex = ((int)(res.GetObject("lbMinContrast.TabIndex")));
                this.lbMinContrast.Text = res.GetString("lbMinContrast.Text");
                this.lbMinContrast.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinContrast.TextAlign")));
                // 
                // lbMinGamma
                // 
                this.lbMinGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMinGamma.Anchor")));
                this.lbMinGamma.AutoSize = ((bool)(res.GetObject("lbMinGamma.AutoSize")));
                this.lbMinGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMinGamma.Dock")));
                this.lbMinGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMinGamma.Font = ((System.Drawing.Font)(res.GetObject("lbMinGamma.Font")));
                this.lbMinGamma.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinGamma.ImageAlign")));
                this.lbMinGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMinGamma.ImeMode")));
                this.lbMinGamma.Location = ((System.Drawing.Point)(res.GetObject("lbMinGamma.Location")));
                this.lbMinGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMinGamma.RightToLeft")));
                this.lbMinGamma.Size = ((System.Drawing.Size)(res.GetObject("lbMinGamma.Size")));
                this.lbMinGamma.TabIndex = ((int)(res.GetObject("lbMinGamma.TabIndex")));
                this.lbMinGamma.Text = res.GetString("lbMinGamma.Text");
                this.lbMinGamma.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinGamma.TextAlign")));
                // 
                // lbMinBrightness
                // 
                this.lbMinBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbMinBrightness.Anchor")));
                this.lbMinBrightness.AutoSize = ((bool)(res.GetObject("lbMinBrightness.AutoSize")));
                this.lbMinBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbMinBrightness.Dock")));
                this.lbMinBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbMinBrightness.Font = ((System.Drawing.Font)(res.GetObject("lbMinBrightness.Font")));
                this.lbMinBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinBrightness.ImageAlign")));
                this.lbMinBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbMinBrightness.ImeMode")));
                this.lbMinBrightness.Location = ((System.Drawing.Point)(res.GetObject("lbMinBrightness.Location")));
                this.lbMinBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbMinBrightness.RightToLeft")));
                this.lbMinBrightness.Size = ((System.Drawing.Size)(res.GetObject("lbMinBrightness.Size")));
                this.lbMinBrightness.TabIndex = ((int)(res.GetObject("lbMinBrightness.TabIndex")));
                this.lbMinBrightness.Text = res.GetString("lbMinBrightness.Text");
                this.lbMinBrightness.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbMinBrightness.TextAlign")));
                // 
                // lbBrightness
                // 
                this.lbBrightness.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbBrightness.Anchor")));
                this.lbBrightness.AutoSize = ((bool)(res.GetObject("lbBrightness.AutoSize")));
                this.lbBrightness.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbBrightness.Dock")));
                this.lbBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbBrightness.Font = ((System.Drawing.Font)(res.GetObject("lbBrightness.Font")));
                this.lbBrightness.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbBrightness.ImageAlign")));
                this.lbBrightness.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbBrightness.ImeMode")));
                this.lbBrightness.Location = ((System.Drawing.Point)(res.GetObject("lbBrightness.Location")));
                this.lbBrightness.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbBrightness.RightToLeft")));
                this.lbBrightness.Size = ((System.Drawing.Size)(res.GetObject("lbBrightness.Size")));
                this.lbBrightness.TabIndex = ((int)(res.GetObject("lbBrightness.TabIndex")));
                this.lbBrightness.Text = res.GetString("lbBrightness.Text");
                this.lbBrightness.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbBrightness.TextAlign")));
                // 
                // lbContrast
                // 
                this.lbContrast.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbContrast.Anchor")));
                this.lbContrast.AutoSize = ((bool)(res.GetObject("lbContrast.AutoSize")));
                this.lbContrast.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbContrast.Dock")));
                this.lbContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbContrast.Font = ((System.Drawing.Font)(res.GetObject("lbContrast.Font")));
                this.lbContrast.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbContrast.ImageAlign")));
                this.lbContrast.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbContrast.ImeMode")));
                this.lbContrast.Location = ((System.Drawing.Point)(res.GetObject("lbContrast.Location")));
                this.lbContrast.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbContrast.RightToLeft")));
                this.lbContrast.Size = ((System.Drawing.Size)(res.GetObject("lbContrast.Size")));
                this.lbContrast.TabIndex = ((int)(res.GetObject("lbContrast.TabIndex")));
                this.lbContrast.Text = res.GetString("lbContrast.Text");
                this.lbContrast.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbContrast.TextAlign")));
                // 
                // lbGamma
                // 
                this.lbGamma.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbGamma.Anchor")));
                this.lbGamma.AutoSize = ((bool)(res.GetObject("lbGamma.AutoSize")));
                this.lbGamma.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbGamma.Dock")));
                this.lbGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbGamma.Font = ((System.Drawing.Font)(res.GetObject("lbGamma.Font")));
                this.lbGamma.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbGamma.ImageAlign")));
                this.lbGamma.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbGamma.ImeMode")));
                this.lbGamma.Location = ((System.Drawing.Point)(res.GetObject("lbGamma.Location")));
                this.lbGamma.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbGamma.RightToLeft")));
                this.lbGamma.Size = ((System.Drawing.Size)(res.GetObject("lbGamma.Size")));
                this.lbGamma.TabIndex = ((int)(res.GetObject("lbGamma.TabIndex")));
                this.lbGamma.Text = res.GetString("lbGamma.Text");
                this.lbGamma.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbGamma.TextAlign")));
                // 
                // cbColourModeSelectionDesktop
                // 
                this.cbColourModeSelectionDesktop.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("cbColourModeSelectionDesktop.Anchor")));
                this.cbColourModeSelectionDesktop.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("cbColourModeSelectionDesktop.Dock")));
                this.cbColourModeSelectionDesktop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbColourModeSelectionDesktop.Font = ((System.Drawing.Font)(res.GetObject("cbColourModeSelectionDesktop.Font")));
                this.cbColourModeSelectionDesktop.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("cbColourModeSelectionDesktop.ImeMode")));
                this.cbColourModeSelectionDesktop.IntegralHeight = ((bool)(res.GetObject("cbColourModeSelectionDesktop.IntegralHeight")));
                this.cbColourModeSelectionDesktop.ItemHeight = ((int)(res.GetObject("cbColourModeSelectionDesktop.ItemHeight")));
                this.cbColourModeSelectionDesktop.Location = ((System.Drawing.Point)(res.GetObject("cbColourModeSelectionDesktop.Location")));
                this.cbColourModeSelectionDesktop.MaxDropDownItems = ((int)(res.GetObject("cbColourModeSelectionDesktop.MaxDropDownItems")));
                this.cbColourModeSelectionDesktop.MaxLength = ((int)(res.GetObject("cbColourModeSelectionDesktop.MaxLength")));
                this.cbColourModeSelectionDesktop.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("cbColourModeSelectionDesktop.RightToLeft")));
                this.cbColourModeSelectionDesktop.Size = ((System.Drawing.Size)(res.GetObject("cbColourModeSelectionDesktop.Size")));
                this.cbColourModeSelectionDesktop.TabIndex = ((int)(res.GetObject("cbColourModeSelectionDesktop.TabIndex")));
                this.cbColourModeSelectionDesktop.Text = res.GetString("cbColourModeSelectionDesktop.Text");
                this.cbColourModeSelectionDesktop.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Changed);
                // 
                // cbDisplaySelection
                // 
                this.cbDisplaySelection.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("cbDisplaySelection.Anchor")));
                this.cbDisplaySelection.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("cbDisplaySelection.Dock")));
                this.cbDisplaySelection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.cbDisplaySelection.Font = ((System.Drawing.Font)(res.GetObject("cbDisplaySelection.Font")));
                this.cbDisplaySelection.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("cbDisplaySelection.ImeMode")));
                this.cbDisplaySelection.IntegralHeight = ((bool)(res.GetObject("cbDisplaySelection.IntegralHeight")));
                this.cbDisplaySelection.ItemHeight = ((int)(res.GetObject("cbDisplaySelection.ItemHeight")));
                this.cbDisplaySelection.Location = ((System.Drawing.Point)(res.GetObject("cbDisplaySelection.Location")));
                this.cbDisplaySelection.MaxDropDownItems = ((int)(res.GetObject("cbDisplaySelection.MaxDropDownItems")));
                this.cbDisplaySelection.MaxLength = ((int)(res.GetObject("cbDisplaySelection.MaxLength")));
                this.cbDisplaySelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("cbDisplaySelection.RightToLeft")));
                this.cbDisplaySelection.Size = ((System.Drawing.Size)(res.GetObject("cbDisplaySelection.Size")));
                this.cbDisplaySelection.TabIndex = ((int)(res.GetObject("cbDisplaySelection.TabIndex")));
                this.cbDisplaySelection.Text = res.GetString("cbDisplaySelection.Text");
                this.cbDisplaySelection.SelectedIndexChanged += new System.EventHandler(this.ComboBox_Changed);
                // 
                // lbColourSelection
                // 
                this.lbColourSelection.Anchor = ((System.Windows.Forms.AnchorStyles)(res.GetObject("lbColourSelection.Anchor")));
                this.lbColourSelection.AutoSize = ((bool)(res.GetObject("lbColourSelection.AutoSize")));
                this.lbColourSelection.Dock = ((System.Windows.Forms.DockStyle)(res.GetObject("lbColourSelection.Dock")));
                this.lbColourSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
                this.lbColourSelection.Font = ((System.Drawing.Font)(res.GetObject("lbColourSelection.Font")));
                this.lbColourSelection.ImageAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbColourSelection.ImageAlign")));
                this.lbColourSelection.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("lbColourSelection.ImeMode")));
                this.lbColourSelection.Location = ((System.Drawing.Point)(res.GetObject("lbColourSelection.Location")));
                this.lbColourSelection.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("lbColourSelection.RightToLeft")));
                this.lbColourSelection.Size = ((System.Drawing.Size)(res.GetObject("lbColourSelection.Size")));
                this.lbColourSelection.TabIndex = ((int)(res.GetObject("lbColourSelection.TabIndex")));
                this.lbColourSelection.Text = res.GetString("lbColourSelection.Text");
                this.lbColourSelection.TextAlign = ((System.Drawing.ContentAlignment)(res.GetObject("lbColourSelection.TextAlign")));
                // 
                // imgDesktopPreview
                // 
                this.imgDesktopPreview.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
                this.imgDesktopPreview.ImageSize = ((System.Drawing.Size)(res.GetObject("imgDesktopPreview.ImageSize")));
                this.imgDesktopPreview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(res.GetObject("imgDesktopPreview.ImageStream")));
                this.imgDesktopPreview.TransparentColor = System.Drawing.Color.Transparent;
                // 
                // DisplaysColourForm
                // 
                this.AutoScroll = ((bool)(res.GetObject("$this.AutoScroll")));
                this.AutoScrollMargin = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMargin")));
                this.AutoScrollMinSize = ((System.Drawing.Size)(res.GetObject("$this.AutoScrollMinSize")));
                this.Enabled = ((bool)(res.GetObject("$this.Enabled")));
                this.Font = ((System.Drawing.Font)(res.GetObject("$this.Font")));
                this.ImeMode = ((System.Windows.Forms.ImeMode)(res.GetObject("$this.ImeMode")));
                this.Location = ((System.Drawing.Point)(res.GetObject("$this.Location")));
                this.RightToLeft = ((System.Windows.Forms.RightToLeft)(res.GetObject("$this.RightToLeft")));
                this.Size = ((System.Drawing.Size)(res.GetObject("$this.Size")));
                this.gbColourCorrection.ResumeLayout(false);
                this.gbColourAdjustments.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.tbContrast)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.tbBrightness)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.tbGamma)).EndInit();
                this.ResumeLayout(false);
            }
            catch (Exception exc)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(exc);
            }
        }
    }
}
