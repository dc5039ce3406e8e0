using System;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Shared;
using VELVIVEX.SYBEFEN.Graphics.VideoOverlay.Shared;

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
    internal sealed class OverlayForm : UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The dashboard aspect this form belongs to
        /// </summary>
        readonly IDBAspect iDBAspect;
        /// <summary>
        /// The dashboard form interface
        /// </summary>
        readonly IDBForm iDBForm;
        /// <summary>
        /// Whether the form is connected to the aspect value changes
        /// </summary>
        bool showing;

        /// <summary>
        /// The notify changes
        /// </summary>
        readonly NotifyCCAA OverlayNotifyAspectValueChanges;

        /// <summary>
        /// The newly selected Overlay SAspect holding all display/vidpn objects with different input source names
        /// </summary>
        SAspect newSAspect;
        /// <summary>
        /// To determine the currently active vidpn is
        ///   adjustable or non adjustable. 
        /// </summary>
        bool isAdjustable;
        /// <summary>
        /// Remember the currently SAspect active
        /// </summary>
        SVideoOverlay sVideoOverlay;
        /// <summary>
        /// Remember the currently tree node leaf created
        /// </summary>
        IDBTreeNodeLeaf currTreeNodeLeaf;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverlayForm));
            this.grpboxAdjustment = new System.Windows.Forms.GroupBox();
            this.pnlSettings = new System.Windows.Forms.Panel();
            this.lblReset = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.bttnVideoFilter = new System.Windows.Forms.Button();
            this.bttnInvGamma = new System.Windows.Forms.Button();
            this.bttnGamma = new System.Windows.Forms.Button();
            this.bttnHue = new System.Windows.Forms.Button();
            this.bttnSaturation = new System.Windows.Forms.Button();
            this.bttnContrast = new System.Windows.Forms.Button();
            this.bttnBrightness = new System.Windows.Forms.Button();
            this.lblVideoFilterMax = new System.Windows.Forms.Label();
            this.lblVideoFilterMin = new System.Windows.Forms.Label();
            this.lblVideoFilter = new System.Windows.Forms.Label();
            this.lblInvGammaMax = new System.Windows.Forms.Label();
            this.lblInvGammaMin = new System.Windows.Forms.Label();
            this.lblGammaMax = new System.Windows.Forms.Label();
            this.lblGammaMin = new System.Windows.Forms.Label();
            this.lblHueMax = new System.Windows.Forms.Label();
            this.lblHueMin = new System.Windows.Forms.Label();
            this.lblHue = new System.Windows.Forms.Label();
            this.lblSaturationMax = new System.Windows.Forms.Label();
            this.lblSaturationMin = new System.Windows.Forms.Label();
            this.lblSaturation = new System.Windows.Forms.Label();
            this.lblContrastMax = new System.Windows.Forms.Label();
            this.lblContrastMin = new System.Windows.Forms.Label();
            this.lblContrast = new System.Windows.Forms.Label();
            this.lblBrightnessMax = new System.Windows.Forms.Label();
            this.lblInvGamma = new System.Windows.Forms.Label();
            this.lblBrightnessMin = new System.Windows.Forms.Label();
            this.lblBrightness = new System.Windows.Forms.Label();
            this.trkbarHue = new System.Windows.Forms.TrackBar();
            this.trkbarSaturation = new System.Windows.Forms.TrackBar();
            this.trkbarContrast = new System.Windows.Forms.TrackBar();
            this.lblGamma = new System.Windows.Forms.Label();
            this.trkbarBrightness = new System.Windows.Forms.TrackBar();
            this.trkbarGamma = new System.Windows.Forms.TrackBar();
            this.trkbarVideoFilter = new System.Windows.Forms.TrackBar();
            this.trkbarInvGamma = new System.Windows.Forms.TrackBar();
            this.chkboxAppDecide = new System.Windows.Forms.CheckBox();
            this.imglistStaticPicture = new System.Windows.Forms.ImageList(this.components);
            this.grpboxAdjustment.SuspendLayout();
            this.pnlSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarHue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarSaturation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarVideoFilter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarInvGamma)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxAdjustment
            // 
            this.grpboxAdjustment.BackColor = System.Drawing.SystemColors.Control;
            this.grpboxAdjustment.Controls.Add(this.pnlSettings);
            this.grpboxAdjustment.Controls.Add(this.chkboxAppDecide);
            this.grpboxAdjustment.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpboxAdjustment, "grpboxAdjustment");
            this.grpboxAdjustment.Name = "grpboxAdjustment";
            this.grpboxAdjustment.TabStop = false;
            // 
            // pnlSettings
            // 
            this.pnlSettings.Controls.Add(this.lblReset);
            this.pnlSettings.Controls.Add(this.lblDescription);
            this.pnlSettings.Controls.Add(this.bttnVideoFilter);
            this.pnlSettings.Controls.Add(this.bttnInvGamma);
            this.pnlSettings.Controls.Add(this.bttnGamma);
            this.pnlSettings.Controls.Add(this.bttnHue);
            this.pnlSettings.Controls.Add(this.bttnSaturation);
            this.pnlSettings.Controls.Add(this.bttnContrast);
            this.pnlSettings.Controls.Add(this.bttnBrightness);
            this.pnlSettings.Controls.Add(this.lblVideoFilterMax);
            this.pnlSettings.Controls.Add(this.lblVideoFilterMin);
            this.pnlSettings.Controls.Add(this.lblVideoFilter);
            this.pnlSettings.Controls.Add(this.lblInvGammaMax);
            this.pnlSettings.Controls.Add(this.lblInvGammaMin);
            this.pnlSettings.Controls.Add(this.lblGammaMax);
            this.pnlSettings.Controls.Add(this.lblGammaMin);
            this.pnlSettings.Controls.Add(this.lblHueMax);
            this.pnlSettings.Controls.Add(this.lblHueMin);
            this.pnlSettings.Controls.Add(this.lblHue);
            this.pnlSettings.Controls.Add(this.lblSaturationMax);
            this.pnlSettings.Controls.Add(this.lblSaturationMin);
            this.pnlSettings.Controls.Add(this.lblSaturation);
            this.pnlSettings.Controls.Add(this.lblContrastMax);
            this.pnlSettings.Controls.Add(this.lblContrastMin);
            this.pnlSettings.Controls.Add(this.lblContrast);
            this.pnlSettings.Controls.Add(this.lblBrightnessMax);
            this.pnlSettings.Controls.Add(this.lblInvGamma);
            this.pnlSettings.Controls.Add(this.lblBrightnessMin);
            this.pnlSettings.Controls.Add(this.lblBrightness);
            this.pnlSettings.Controls.Add(this.trkbarHue);
            this.pnlSettings.Controls.Add(this.trkbarSaturation);
            this.pnlSettings.Controls.Add(this.trkbarContrast);
            this.pnlSettings.Controls.Add(this.lblGamma);
            this.pnlSettings.Controls.Add(this.trkbarBrightness);
            this.pnlSettings.Controls.Add(this.trkbarGamma);
            this.pnlSettings.Controls.Add(this.trkbarVideoFilter);
            this.pnlSettings.Controls.Add(this.trkbarInvGamma);
            resources.ApplyResources(this.pnlSettings, "pnlSettings");
            this.pnlSettings.Name = "pnlSettings";
            // 
            // lblReset
            // 
            this.lblReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblReset, "lblReset");
            this.lblReset.Name = "lblReset";
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // bttnVideoFilter
            // 
            resources.ApplyResources(this.bttnVideoFilter, "bttnVideoFilter");
            this.bttnVideoFilter.Name = "bttnVideoFilter";
            this.bttnVideoFilter.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnInvGamma
            // 
            resources.ApplyResources(this.bttnInvGamma, "bttnInvGamma");
            this.bttnInvGamma.Name = "bttnInvGamma";
            this.bttnInvGamma.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnGamma
            // 
            resources.ApplyResources(this.bttnGamma, "bttnGamma");
            this.bttnGamma.Name = "bttnGamma";
            this.bttnGamma.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnHue
            // 
            resources.ApplyResources(this.bttnHue, "bttnHue");
            this.bttnHue.Name = "bttnHue";
            this.bttnHue.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnSaturation
            // 
            resources.ApplyResources(this.bttnSaturation, "bttnSaturation");
            this.bttnSaturation.Name = "bttnSaturation";
            this.bttnSaturation.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnContrast
            // 
            resources.ApplyResources(this.bttnContrast, "bttnContrast");
            this.bttnContrast.Name = "bttnContrast";
            this.bttnContrast.Click += new System.EventHandler(this.button_Click);
            // 
            // bttnBrightness
            // 
            resources.ApplyResources(this.bttnBrightness, "bttnBrightness");
            this.bttnBrightness.Name = "bttnBrightness";
            this.bttnBrightness.Click += new System.EventHandler(this.button_Click);
            // 
            // lblVideoFilterMax
            // 
            this.lblVideoFilterMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVideoFilterMax, "lblVideoFilterMax");
            this.lblVideoFilterMax.Name = "lblVideoFilterMax";
            // 
            // lblVideoFilterMin
            // 
            this.lblVideoFilterMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVideoFilterMin, "lblVideoFilterMin");
            this.lblVideoFilterMin.Name = "lblVideoFilterMin";
            // 
            // lblVideoFilter
            // 
            this.lblVideoFilter.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblVideoFilter, "lblVideoFilter");
            this.lblVideoFilter.Name = "lblVideoFilter";
            // 
            // lblInvGammaMax
            // 
            this.lblInvGammaMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblInvGammaMax, "lblInvGammaMax");
            this.lblInvGammaMax.Name = "lblInvGammaMax";
            // 
            // lblInvGammaMin
            // 
            this.lblInvGammaMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblInvGammaMin, "lblInvGammaMin");
            this.lblInvGammaMin.Name = "lblInvGammaMin";
            // 
            // lblGammaMax
            // 
            this.lblGammaMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblGammaMax, "lblGammaMax");
            this.lblGammaMax.Name = "lblGammaMax";
            // 
            // lblGammaMin
            // 
            this.lblGammaMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblGammaMin, "lblGammaMin");
            this.lblGammaMin.Name = "lblGammaMin";
            // 
            // lblHueMax
            // 
            this.lblHueMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblHueMax, "lblHueMax");
            this.lblHueMax.Name = "lblHueMax";
            // 
            // lblHueMin
            // 
            this.lblHueMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblHueMin, "lblHueMin");
            this.lblHueMin.Name = "lblHueMin";
            // 
            // lblHue
            // 
            this.lblHue.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblHue, "lblHue");
            this.lblHue.Name = "lblHue";
            // 
            // lblSaturationMax
            // 
            this.lblSaturationMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSaturationMax, "lblSaturationMax");
            this.lblSaturationMax.Name = "lblSaturationMax";
            // 
            // lblSaturationMin
            // 
            this.lblSaturationMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSaturationMin, "lblSaturationMin");
            this.lblSaturationMin.Name = "lblSaturationMin";
            // 
            // lblSaturation
            // 
            this.lblSaturation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSaturation, "lblSaturation");
            this.lblSaturation.Name = "lblSaturation";
            // 
            // lblContrastMax
            // 
            this.lblContrastMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblContrastMax, "lblContrastMax");
            this.lblContrastMax.Name = "lblContrastMax";
            // 
            // lblContrastMin
            // 
            this.lblContrastMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblContrastMin, "lblContrastMin");
            this.lblContrastMin.Name = "lblContrastMin";
            // 
            // lblContrast
            // 
            this.lblContrast.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblContrast, "lblContrast");
            this.lblContrast.Name = "lblContrast";
            this.lblContrast.Click += new System.EventHandler(this.lblContrast_Click);
            // 
            // lblBrightnessMax
            // 
            this.lblBrightnessMax.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblBrightnessMax, "lblBrightnessMax");
            this.lblBrightnessMax.Name = "lblBrightnessMax";
            // 
            // lblInvGamma
            // 
            this.lblInvGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblInvGamma, "lblInvGamma");
            this.lblInvGamma.Name = "lblInvGamma";
            // 
            // lblBrightnessMin
            // 
            this.lblBrightnessMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblBrightnessMin, "lblBrightnessMin");
            this.lblBrightnessMin.Name = "lblBrightnessMin";
            // 
            // lblBrightness
            // 
            this.lblBrightness.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblBrightness, "lblBrightness");
            this.lblBrightness.Name = "lblBrightness";
            // 
            // trkbarHue
            // 
            resources.ApplyResources(this.trkbarHue, "trkbarHue");
            this.trkbarHue.LargeChange = 20;
            this.trkbarHue.Maximum = 300;
            this.trkbarHue.Minimum = -300;
            this.trkbarHue.Name = "trkbarHue";
            this.trkbarHue.SmallChange = 10;
            this.trkbarHue.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarHue.MouseDown += new System.Windows.Forms.MouseEventHandler(mouse_Down);
            this.trkbarHue.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trkbarHue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyUp);
            this.trkbarHue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trkbar_KeyPress);
            this.trkbarHue.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.trkbarHue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyDown);
            // 
            // trkbarSaturation
            // 
            resources.ApplyResources(this.trkbarSaturation, "trkbarSaturation");
            this.trkbarSaturation.LargeChange = 10;
            this.trkbarSaturation.Maximum = 200;
            this.trkbarSaturation.Name = "trkbarSaturation";
            this.trkbarSaturation.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarSaturation.MouseDown += new System.Windows.Forms.MouseEventHandler(mouse_Down);
            this.trkbarSaturation.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trkbarSaturation.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyUp);
            this.trkbarSaturation.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trkbar_KeyPress);
            this.trkbarSaturation.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.trkbarSaturation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyDown);
            // 
            // trkbarContrast
            // 
            resources.ApplyResources(this.trkbarContrast, "trkbarContrast");
            this.trkbarContrast.LargeChange = 10;
            this.trkbarContrast.Maximum = 200;
            this.trkbarContrast.Name = "trkbarContrast";
            this.trkbarContrast.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarContrast.Value = 100;
            this.trkbarContrast.MouseDown += new System.Windows.Forms.MouseEventHandler(mouse_Down);
            this.trkbarContrast.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trkbarContrast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyUp);
            this.trkbarContrast.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trkbar_KeyPress);
            this.trkbarContrast.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.trkbarContrast.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyDown);
            // 
            // lblGamma
            // 
            this.lblGamma.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblGamma, "lblGamma");
            this.lblGamma.Name = "lblGamma";
            // 
            // trkbarBrightness
            // 
            resources.ApplyResources(this.trkbarBrightness, "trkbarBrightness");
            this.trkbarBrightness.LargeChange = 10;
            this.trkbarBrightness.Maximum = 100;
            this.trkbarBrightness.Minimum = -100;
            this.trkbarBrightness.Name = "trkbarBrightness";
            this.trkbarBrightness.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarBrightness.MouseDown += new System.Windows.Forms.MouseEventHandler(mouse_Down);
            this.trkbarBrightness.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trkbarBrightness.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyUp);
            this.trkbarBrightness.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trkbar_KeyPress);
            this.trkbarBrightness.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.trkbarBrightness.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyDown);
            // 
            // trkbarGamma
            // 
            resources.ApplyResources(this.trkbarGamma, "trkbarGamma");
            this.trkbarGamma.LargeChange = 1;
            this.trkbarGamma.Maximum = 7;
            this.trkbarGamma.Name = "trkbarGamma";
            this.trkbarGamma.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarGamma.Value = 7;
            this.trkbarGamma.MouseDown += new System.Windows.Forms.MouseEventHandler(mouse_Down);
            this.trkbarGamma.Scroll += new System.EventHandler(this.trackBar_Scroll);
            this.trkbarGamma.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyUp);
            this.trkbarGamma.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.trkbar_KeyPress);
            this.trkbarGamma.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mouse_Up);
            this.trkbarGamma.KeyDown += new System.Windows.Forms.KeyEventHandler(this.trkbar_KeyDown);
            // 
            // trkbarVideoFilter
            // 
            resources.ApplyResources(this.trkbarVideoFilter, "trkbarVideoFilter");
            this.trkbarVideoFilter.Name = "trkbarVideoFilter";
            this.trkbarVideoFilter.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarVideoFilter.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // trkbarInvGamma
            // 
            resources.ApplyResources(this.trkbarInvGamma, "trkbarInvGamma");
            this.trkbarInvGamma.Maximum = 250;
            this.trkbarInvGamma.Minimum = 85;
            this.trkbarInvGamma.Name = "trkbarInvGamma";
            this.trkbarInvGamma.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trkbarInvGamma.Value = 250;
            this.trkbarInvGamma.Scroll += new System.EventHandler(this.trackBar_Scroll);
            // 
            // chkboxAppDecide
            // 
            resources.ApplyResources(this.chkboxAppDecide, "chkboxAppDecide");
            this.chkboxAppDecide.Name = "chkboxAppDecide";
            this.chkboxAppDecide.TabStop = false;
            // 
            // imglistStaticPicture
            // 
            this.imglistStaticPicture.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            resources.ApplyResources(this.imglistStaticPicture, "imglistStaticPicture");
            this.imglistStaticPicture.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OverlayForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grpboxAdjustment);
            this.Name = "OverlayForm";
            this.MouseEnter += new System.EventHandler(this.OverlayForm_MouseEnter);
            this.grpboxAdjustment.ResumeLayout(false);
            this.pnlSettings.ResumeLayout(false);
            this.pnlSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarHue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarSaturation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarVideoFilter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trkbarInvGamma)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// The panel object
        /// </summary>
        private System.Windows.Forms.Panel pnlSettings;
        /// <summary>
        /// The check box application decide
        /// </summary>
        private System.Windows.Forms.CheckBox chkboxAppDecide;
        /// <summary>
        /// The Grp box adjustment
        /// </summary>
        private System.Windows.Forms.GroupBox grpboxAdjustment;

        /// <summary>
        /// The inv gamma track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarInvGamma;
        /// <summary>
        /// The video filter track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarVideoFilter;
        /// <summary>
        /// The gamma track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarGamma;
        /// <summary>
        /// The brightness track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarBrightness;
        /// <summary>
        /// The contrast track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarContrast;
        /// <summary>
        /// The saturation track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarSaturation;
        /// <summary>
        /// The hue track bar object
        /// </summary>
        private System.Windows.Forms.TrackBar trkbarHue;

        /// <summary>
        /// The brightness label object
        /// </summary>
        private System.Windows.Forms.Label lblBrightness;
        /// <summary>
        /// The min brightness label object
        /// </summary>
        private System.Windows.Forms.Label lblBrightnessMin;
        /// <summary>
        /// The max brightness label object
        /// </summary>
        private System.Windows.Forms.Label lblBrightnessMax;
        /// <summary>
        /// The gamma label object
        /// </summary>
        private System.Windows.Forms.Label lblGamma;
        /// <summary>
        /// The contrast label object
        /// </summary>
        private System.Windows.Forms.Label lblContrast;
        /// <summary>
        /// The min contrast label object
        /// </summary>
        private System.Windows.Forms.Label lblContrastMin;
        /// <summary>
        /// The max contrast label object
        /// </summary>
        private System.Windows.Forms.Label lblContrastMax;
        /// <summary>
        /// The saturation label object
        /// </summary>
        private System.Windows.Forms.Label lblSaturation;
        /// <summary>
        /// The min saturation label object
        /// </summary>
        private System.Windows.Forms.Label lblSaturationMin;
        /// <summary>
        /// The max saturation label object
        /// </summary>
        private System.Windows.Forms.Label lblSaturationMax;
        /// <summary>
        /// The hue label object
        /// </summary>
        private System.Windows.Forms.Label lblHue;
        /// <summary>
        /// the min hue label
        /// </summary>
        private System.Windows.Forms.Label lblHueMin;
        /// <summary>
        /// The max hue label 
        /// </summary>
        private System.Windows.Forms.Label lblHueMax;
        /// <summary>
        /// The min gamma label
        /// </summary>
        private System.Windows.Forms.Label lblGammaMin;
        /// <summary>
        /// The max gamma label
        /// </summary>
        private System.Windows.Forms.Label lblGammaMax;
        /// <summary>
        /// The inv gamma label
        /// </summary>
        private System.Windows.Forms.Label lblInvGamma;
        /// <summary>
        /// The inv gamma min label
        /// </summary>
        private System.Windows.Forms.Label lblInvGammaMin;
        /// <summary>
        /// The inv gamma max label
        /// </summary>
        private System.Windows.Forms.Label lblInvGammaMax;
        /// <summary>
        /// The video filter label
        /// </summary>
        private System.Windows.Forms.Label lblVideoFilter;
        /// <summary>
        /// The video min filter label
        /// </summary>
        private System.Windows.Forms.Label lblVideoFilterMin;
        /// <summary>
        /// The video max filter label
        /// </summary>
        private System.Windows.Forms.Label lblVideoFilterMax;

        /// <summary>
        /// The brightness button
        /// </summary>
        private System.Windows.Forms.Button bttnBrightness;
        /// <summary>
        /// The contrast button
        /// </summary>
        private System.Windows.Forms.Button bttnContrast;
        /// <summary>
        /// The saturation button
        /// </summary>
        private System.Windows.Forms.Button bttnSaturation;
        /// <summary>
        /// The hue button
        /// </summary>
        private System.Windows.Forms.Button bttnHue;
        /// <summary>
        /// The gamma button
        /// </summary>
        private System.Windows.Forms.Button bttnGamma;
        /// <summary>
        /// the inv gamma button
        /// </summary>
        private System.Windows.Forms.Button bttnInvGamma;
        /// <summary>
        /// The video filter button
        /// </summary>
        private System.Windows.Forms.Button bttnVideoFilter;
        /// <summary>
        /// The static picture image list object
        /// </summary>
        private System.Windows.Forms.ImageList imglistStaticPicture;

        /// <summary>
        /// The description label object
        /// </summary>
        private System.Windows.Forms.Label lblDescription;

        /// <summary>
        /// The reset label object
        /// </summary>
        private System.Windows.Forms.Label lblReset;

        /// <summary>
        /// Whether the track bar values may be overwritten from the SAspect
        /// </summary>
        bool isNotified = true;

        /// <summary>
        /// Creates the overlay form for the given dashboard aspect
        /// </summary>
        /// <param name="inIDBAspect">The dashboard aspect</param>
        internal OverlayForm(IDBAspect inIDBAspect)
        {
            try
            {
                iDBAspect = inIDBAspect;
                iDBForm = DBUI.iDBForm;
                DBUI.iDBForm.form.Activated += new EventHandler(OnGetFocus);
                newSAspect = iDBAspect.sAspect;
                sVideoOverlay = newSAspect as SVideoOverlay;
                OverlayNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
                showing = false;
                InitializeComponent();
                LoadResources();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                //Disassociate from event queuing system (if non-null)
                DBAspectDisconnect();

                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handles the Scroll event of the trackBar control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void trackBar_Scroll(object sender, EventArgs e)
        {
            isNotified = true;
            TrackBar temp = (TrackBar)sender;
            try
            {
                IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
                switch (temp.Name)
                {
                    case "trkbarGamma":
                        aspect.SetTempOverlayItem(OVERLAYITEMS.GAMMA, temp.Value);
                        bttnGamma.Text = ((SVideoOverlay) newSAspect).overlayFeature.gamma.GUIValue[temp.Value].ToString("F");
                        break;
                    case "trkbarBrightness":
                        aspect.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, temp.Value);
                        bttnBrightness.Text = temp.Value.ToString();
                        break;
                    case "trkbarContrast":
                        aspect.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, temp.Value);
                        bttnContrast.Text = temp.Value.ToString();
                        break;
                    case "trkbarSaturation":
                        aspect.SetTempOverlayItem(OVERLAYITEMS.SATURATION, temp.Value);
                        bttnSaturation.Text = temp.Value.ToString();
                        break;
                    case "trkbarHue":
                        aspect.SetTempOverlayItem(OVERLAYITEMS.HUE, temp.Value);
                        float huetemp = (float)temp.Value / 10;
                        bttnHue.Text = huetemp.ToString("0.0");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Services.LogError("OverlayForm::trachBar_Scroll Failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Handles the Click event of the button control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void button_Click(object sender, EventArgs e)
        {
            Button temp = (Button)sender;
            try
            {
                IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
                SVideoOverlay localSVideoOverlay = (SVideoOverlay)newSAspect;
                switch (temp.Name)
                {
                    case "bttnBrightness":
                        trkbarBrightness.Value = localSVideoOverlay.overlayFeature.brightness.DbBrightness.Current;
                        aspect.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, trkbarBrightness.Value);
                        bttnBrightness.Text = trkbarBrightness.Value.ToString();
                        break;
                    case "bttnContrast":
                        trkbarContrast.Value = localSVideoOverlay.overlayFeature.contrast.DbContrast.Current;
                        aspect.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, trkbarContrast.Value);
                        bttnContrast.Text = trkbarContrast.Value.ToString();
                        break;
                    case "bttnSaturation":
                        trkbarSaturation.Value = localSVideoOverlay.overlayFeature.saturation.DbSaturation.Current;
                        aspect.SetTempOverlayItem(OVERLAYITEMS.SATURATION, trkbarSaturation.Value);
                        bttnSaturation.Text = trkbarSaturation.Value.ToString();
                        break;
                    case "bttnGamma":
                        trkbarGamma.Value = localSVideoOverlay.overlayFeature.gamma.DbGamma.Current;
                        aspect.SetTempOverlayItem(OVERLAYITEMS.GAMMA, trkbarGamma.Value);
                        bttnGamma.Text = ((SVideoOverlay) newSAspect).overlayFeature.gamma.GUIValue[trkbarGamma.Value].ToString("F");
                        break;
                    case "bttnHue":
                        trkbarHue.Value = localSVideoOverlay.overlayFeature.hue.DbHue.Current;
                        aspect.SetTempOverlayItem(OVERLAYITEMS.HUE, trkbarHue.Value);
                        float temp1 = (float) trkbarHue.Value/10;
                        bttnHue.Text = temp1.ToString("0.0");
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                Services.LogError("OverlayForm::button_Click Failed:" + ex.Message);
            }
        }

        /// <summary>
        /// Events of the track bar components
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void trkbar_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void trkbar_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void trkbar_KeyPress(object sender, KeyPressEventArgs e)
        {
            trackBar_Scroll(sender, EventArgs.Empty);
        }

        private void mouse_Down(object sender, MouseEventArgs e)
        {
        }


        private void mouse_Up(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Updates the UI. This method will specifically check to see if track bar values
        /// are different from the values from the SAspect. If they are different from the SAspect
        /// the requested values will be set so that the track bar values get over written.
        /// If the track bar values originated from the GUI, there will be no change happening 
        /// since the SAspect would be the same as the track bar values. 
        /// </summary>
        internal void UpdateUI()
        {
            if (!isNotified)
            {
                if(!isAdjustable)
                {
                    AdjustableGUI(false);
                }
                else
                {
                    AdjustableGUI(true);
                }
                isNotified = true;
                return;
            }

            if (isAdjustable)
            {
                if (!CheckDefaults())
                {
                    DefaultButton = true;
                }
                AdjustableGUI(true);
            }
            else
            {
                DefaultButton = false;
                AdjustableGUI(false);
            }
            
            //Assigning values on form from the selected radio button SAspect
            if (trkbarBrightness.Value != sVideoOverlay.overlayFeature.brightness.DbBrightness.Requested)
            {
                trkbarBrightness.Value = sVideoOverlay.overlayFeature.brightness.DbBrightness.Requested;
                bttnBrightness.Text = trkbarBrightness.Value.ToString();
            }
            if (trkbarContrast.Value != sVideoOverlay.overlayFeature.contrast.DbContrast.Requested)
            {
                trkbarContrast.Value = sVideoOverlay.overlayFeature.contrast.DbContrast.Requested;
                bttnContrast.Text = trkbarContrast.Value.ToString();
            }
            if (trkbarSaturation.Value != sVideoOverlay.overlayFeature.saturation.DbSaturation.Requested)
            {
                trkbarSaturation.Value = sVideoOverlay.overlayFeature.saturation.DbSaturation.Requested;
                bttnSaturation.Text = trkbarSaturation.Value.ToString();
            }
            if (trkbarGamma.Value != sVideoOverlay.overlayFeature.gamma.DbGamma.Requested)
            {
                trkbarGamma.Value = sVideoOverlay.overlayFeature.gamma.DbGamma.Requested;
                bttnGamma.Text = sVideoOverlay.overlayFeature.gamma.GUIValue[trkbarGamma.Value].ToString("F");
            }
            if (trkbarHue.Value != sVideoOverlay.overlayFeature.hue.DbHue.Requested)
            {
                trkbarHue.Value = sVideoOverlay.overlayFeature.hue.DbHue.Requested;
                float temp2 = (float) trkbarHue.Value / 10;
                bttnHue.Text = temp2.ToString("0.0");
            }
        }


        /// <summary>
        /// Received focus handle for Video Overlay form
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="eventArgs">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        internal void OnGetFocus(object sender, EventArgs eventArgs)
        {
            if (currTreeNodeLeaf == null)
            {
                return;
            }
            IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
            isAdjustable = aspect.GetHardwareOverlayAdjustable();
            UpdateUI();
        }

        /// <summary>
        /// Sets the state of enable or disable for track bar items and
        /// buttons
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        private void AdjustableGUI(bool enable)
        {
            trkbarBrightness.Enabled = enable;
            bttnBrightness.Enabled = enable;
            trkbarContrast.Enabled = enable;
            bttnContrast.Enabled = enable;
            trkbarSaturation.Enabled = enable;
            bttnSaturation.Enabled = enable;
            trkbarGamma.Enabled = enable;
            bttnGamma.Enabled = enable;
            trkbarHue.Enabled = enable;
            bttnHue.Enabled = enable;
        }

        /// <summary>
        /// Initialize Overlay Feature database with the Min,Max values. The minimum and maximum values required from 
        /// SAspect would be set for all available vidpns
        /// </summary>
        private void InitializeOverlayFeatureDB()
        {
            IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
            aspect.SetGUIMinMax(OVERLAYITEMS.BRIGHTNESS, trkbarBrightness.Minimum, trkbarBrightness.Maximum, false);
            aspect.SetGUIMinMax(OVERLAYITEMS.CONTRAST, trkbarContrast.Minimum, trkbarContrast.Maximum, false);
            aspect.SetGUIMinMax(OVERLAYITEMS.SATURATION, trkbarSaturation.Minimum, trkbarSaturation.Maximum, false);
            aspect.SetGUIMinMax(OVERLAYITEMS.GAMMA, trkbarGamma.Minimum, trkbarGamma.Maximum, false);
            aspect.SetGUIMinMax(OVERLAYITEMS.HUE, trkbarHue.Minimum, trkbarHue.Maximum, true);
        }

        /// <summary>
        /// Loads the resources. Localization of strings and tool tips.
        /// </summary>
        private void LoadResources()
        {
            iDBForm.AddToolTip(trkbarBrightness, DB_VideoOverlay.stringHolder.lblstrTTBrightnessAdjust.Text);
            iDBForm.AddToolTip(trkbarContrast, DB_VideoOverlay.stringHolder.lblstrTTContrastAdjust.Text);
            iDBForm.AddToolTip(trkbarSaturation, DB_VideoOverlay.stringHolder.lblstrTTSaturationAdjust.Text);
            iDBForm.AddToolTip(trkbarGamma, DB_VideoOverlay.stringHolder.lblstrTTGammaAdjust.Text);
            iDBForm.AddToolTip(trkbarHue, DB_VideoOverlay.stringHolder.lblstrTTHueAdjust.Text);
            iDBForm.AddToolTip(bttnBrightness, DB_VideoOverlay.stringHolder.lblstrTTBrightnessReset.Text);
            iDBForm.AddToolTip(bttnContrast, DB_VideoOverlay.stringHolder.lblstrTTContrastReset.Text);
            iDBForm.AddToolTip(bttnSaturation, DB_VideoOverlay.stringHolder.lblstrTTSaturationReset.Text);
            iDBForm.AddToolTip(bttnGamma, DB_VideoOverlay.stringHolder.lblstrTTGammaReset.Text);
            iDBForm.AddToolTip(bttnHue, DB_VideoOverlay.stringHolder.lblstrTTHueReset.Text);
        }

        private void lblContrast_Click(object sender, EventArgs e)
        {
        }
        #region OverlayForm Connect Disconnect
        /// <summary>
        /// Connect OverlayForm to Aspect CCAAs if not already connected.
        /// </summary>
        private void DBAspectConnect()
        {
            if (!showing)
            {
                iDBAspect.ValueChanges += OverlayNotifyAspectValueChanges;
                showing = true;
            }
        }

        /// <summary>
        /// Disconnect OverlayForm from Aspect CCAAs if we are being shown.
        /// Must be showing!
        /// </summary>
        private void DBAspectDisconnect()
        {
            if (showing)
            {
                iDBAspect.ValueChanges -= OverlayNotifyAspectValueChanges;
                showing = false;
            }
        }

        /// <summary>
        /// Aspect value changes.
        /// </summary>
        /// <param name="newSCCAA">The newly updated SCCAA value</param>
        private void AspectValueChanges(SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            if (showing)
            {
                Populate(newSAspect, false);                
            }
        }

        /// <summary>
        /// Override the form aspect with the new form SAspect and 
        /// populate the display and vidpn infomation. This method will compare the current
        /// SAspect and the new one being fed. If the SAspects are the same we discard the
        /// SAspect unless it is forced.
        /// </summary>
        /// <param name="newSAspect">The new SAspect being passed in.</param>
        /// <param name="isForced">If set to <c>true</c> [is forced].</param>
        private void Populate(SAspect newSAspect, bool isForced)
        {
            SVideoOverlay svideo = newSAspect as SVideoOverlay;
            {
                if (svideo == null)
                {
                    Services.LogError("Invalid sVideoOverlay Aspect");
                    return;
                }
            }
            if (!svideo.IsNewerThan(sVideoOverlay) && !isForced)
            {
                return;
            }

            sVideoOverlay = svideo;
            this.newSAspect = newSAspect;
            IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
            isAdjustable = aspect.GetHardwareOverlayAdjustable();
            UpdateUI();
        }

        /// <summary>
        /// Destroys the form
        /// </summary>
        internal void Destroy()
        {
        }

        /// <summary>
        /// When the mouse enters the screen to adjust the video
        /// make it better.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OverlayForm_MouseEnter(object sender, EventArgs e)
        {
            IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
            isAdjustable = aspect.GetHardwareOverlayAdjustable();
            UpdateUI();
        }
        #endregion

        /// <summary>
        /// Sets the default on the form
        /// </summary>
        internal void SetDefaults()
        {
            IVideoOverlayAspect aspect = newSAspect.iAspect as IVideoOverlayAspect;
            SVideoOverlay svideoOverlay = (SVideoOverlay)newSAspect;
            if (svideoOverlay.overlayFeature.brightness.DbBrightness.Default != trkbarBrightness.Value)
            {              
                aspect.SetTempOverlayItem(OVERLAYITEMS.BRIGHTNESS, svideoOverlay.overlayFeature.brightness.DbBrightness.Default);
                trkbarBrightness.Value = svideoOverlay.overlayFeature.brightness.DbBrightness.Default;
                bttnBrightness.Text = trkbarBrightness.Value.ToString();
            }
            if (svideoOverlay.overlayFeature.contrast.DbContrast.Default != trkbarContrast.Value)
            {                
                aspect.SetTempOverlayItem(OVERLAYITEMS.CONTRAST, svideoOverlay.overlayFeature.contrast.DbContrast.Default);
                trkbarContrast.Value = svideoOverlay.overlayFeature.contrast.DbContrast.Default;
                bttnContrast.Text = trkbarContrast.Value.ToString();
            }
            if (svideoOverlay.overlayFeature.saturation.DbSaturation.Default != trkbarSaturation.Value)
            {               
                aspect.SetTempOverlayItem(OVERLAYITEMS.SATURATION, svideoOverlay.overlayFeature.saturation.DbSaturation.Default);
                trkbarSaturation.Value = svideoOverlay.overlayFeature.saturation.DbSaturation.Default;
                bttnSaturation.Text = trkbarSaturation.Value.ToString();
            }
            if (svideoOverlay.overlayFeature.gamma.DbGamma.Default != trkbarGamma.Value)
            {
                aspect.SetTempOverlayItem(OVERLAYITEMS.GAMMA, svideoOverlay.overlayFeature.gamma.DbGamma.Default);
                trkbarGamma.Value = svideoOverlay.overlayFeature.gamma.DbGamma.Default;
                bttnGamma.Text = svideoOverlay.overlayFeature.gamma.GUIValue[trkbarGamma.Value].ToString("F");
            }
            if (svideoOverlay.overlayFeature.hue.DbHue.Default != trkbarHue.Value)
            {
                aspect.SetTempOverlayItem(OVERLAYITEMS.HUE, svideoOverlay.overlayFeature.hue.DbHue.Default);
                trkbarHue.Value = svideoOverlay.overlayFeature.hue.DbHue.Default;
                float temp = (float)trkbarHue.Value / 10;
                bttnHue.Text = temp.ToString("0.0");
            }
            DefaultButton = false;
        }

        #region CheckDefaults
        /// <summary>
        /// Checks the defaults on the video screen
        /// </summary>
        /// <returns></returns> 
        private bool CheckDefaults()
        {
            bool result = false;
            result = 
                (  sVideoOverlay.overlayFeature.brightness.DbBrightness.Default == trkbarBrightness.Value
                && sVideoOverlay.overlayFeature.contrast.DbContrast.Default == trkbarContrast.Value
                && sVideoOverlay.overlayFeature.saturation.DbSaturation.Default == trkbarSaturation.Value
                && sVideoOverlay.overlayFeature.gamma.DbGamma.Default == trkbarGamma.Value
                && sVideoOverlay.overlayFeature.hue.DbHue.Default == trkbarHue.Value);
            return result;
        }
        #endregion

        /// <summary>
        /// Setter Property for setting up the Defaults button on the left tree of the dashboard
        /// </summary>
        bool DefaultButton { set { currTreeNodeLeaf.ShowDefaultsButton = value; } }

        /// <summary>
        /// Show the form
        /// </summary>
        /// <param name="nodeToShow">Show the node</param>
        /// <param name="nodeToHide">Hide the node</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            base.Show();

            newSAspect = nodeToShow.Root.IDBAspect.sAspect;
            currTreeNodeLeaf = nodeToShow;
            sVideoOverlay = newSAspect as SVideoOverlay;
            Populate(newSAspect, true);

            DBAspectConnect();
        }

        /// <summary>
        /// Shows the form
        /// </summary>
        /// <param name="nodeToShow">Node selected from the tree</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            base.Show();

            newSAspect = nodeToShow.Root.IDBAspect.sAspect;
            currTreeNodeLeaf = nodeToShow;
            sVideoOverlay = newSAspect as SVideoOverlay;
            Populate(newSAspect, true);

            DBAspectConnect();
        }

        /// <summary>
        /// Hides the IDBtreeNodeLeaf object
        /// </summary>
        /// <param name="nodeToHide">Node to be hidden</param>
        /// <param name="nodeToShow">Node to be shown</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            DBAspectDisconnect();
            base.Hide();
        }

        /// <summary>
        /// Hides the form
        /// </summary>
        /// <param name="nodeToHide">The Node that needs to be hidden</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            DBAspectDisconnect();
            base.Hide();
        }
    }
}
