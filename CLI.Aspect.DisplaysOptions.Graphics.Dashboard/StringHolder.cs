/*
 * A WinForms user control that stores localized display-option strings and images in its labels,
 * picture boxes and image list. Callers read them back through getters. The constructor first
 * builds the controls and fills each one from the class's resource file, then passes the finished
 * control to ResourceManager.ApplyResources. Each getter returns a label's current Text or an
 * image. The two enum getters choose a label by mode and fall back to a default.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysOptions.Graphics.Dashboard
{
    internal sealed class StringHolder : UserControl
    {

        #region Controls
        private System.Windows.Forms.GroupBox imageBox1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lblDisplayOptionsTitle;
        private System.Windows.Forms.PictureBox bannerPictureBox1;
        private System.Windows.Forms.PictureBox iconPictureBox1;
        private System.Windows.Forms.GroupBox panningGroupBox2;
        private System.Windows.Forms.Label lblNoPanning;
        private System.Windows.Forms.Label lblAllowPanning;
        private System.Windows.Forms.Label lblAllPossiblePanning;
        private System.Windows.Forms.GroupBox RefreshgroupBox2;
        private System.Windows.Forms.Label lblDisabled;
        private System.Windows.Forms.Label lblSameAsDesktop;
        private System.Windows.Forms.Label lblHz;
        private System.Windows.Forms.GroupBox toolTipBox2;
        private System.Windows.Forms.Label lblRefreshToolTip;
        private System.Windows.Forms.Label lblDispDetectToolTipAuto;
        private System.Windows.Forms.Label lblDispDetectToolTipManual;
        private System.Windows.Forms.Label lblForceTvToolTip;
        private System.Windows.Forms.Label lblMouseToolTip;
        private System.Windows.Forms.Label lblPanningToolTip;
        private System.Windows.Forms.Label lblForceCvToolTip;
        /// <summary>
        /// These three labels are internal and have no getter, so other code in the assembly can
        /// read their Text directly.
        /// </summary>
        internal System.Windows.Forms.Label lblDispDetectToolTipAuto_CCCPro;
        internal System.Windows.Forms.Label lblDispDetect_CCCPro;
        internal System.Windows.Forms.Label lblAutoDetect_CCCPro;
        private System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Container that owns the imageList, because the list is created with this container.
        /// Dispose releases the container.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor/Deconstructor

        internal StringHolder()
        {
            // The controls must exist and hold their resource values before the whole control tree
            // is passed to ResourceManager.ApplyResources.
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// Returns the Banner Image for the Section
        /// </summary>
        /// <returns></returns>
        internal System.Drawing.Image GetBannerImage()
        {
            // Returns whatever image the resources put into bannerPictureBox1, which may be null
            // if none was set.
            return this.bannerPictureBox1.Image;
        }

        /// <summary>
        /// Returns the Icon Image for the Section
        /// </summary>
        /// <returns></returns>
        internal System.Drawing.Image GetIconImage()
        {
            // The icon comes from the image list, not from iconPictureBox1. Index 0 is the entry
            // keyed "menuIconDisplayOptions.bmp" during initialization, so the image stream must
            // hold at least one image.
            return this.imageList.Images[0];
        }

        /// <summary>
        /// Returns the English Name for the Panning Text 
        /// </summary>
        /// <returns></returns>
        internal string GetPanningModeText(PanningMode pm_)
        {
            // Starting with the no-panning text means any PanningMode value not named in the
            // switch also returns lblNoPanning's text.
            string pmStr = lblNoPanning.Text;
            switch (pm_)
            {
                case PanningMode.No_Panning:
                    pmStr = lblNoPanning.Text;
                    break;
                // The mapping is: At_Least_One_No_Panning returns lblAllowPanning's text, and
                // Allow_Panning returns lblAllPossiblePanning's text.
                case PanningMode.At_Least_One_No_Panning:
                    pmStr = lblAllowPanning.Text;
                    break;
                case PanningMode.Allow_Panning:
                    pmStr = lblAllPossiblePanning.Text;
                    break;
            }
            return pmStr;
        }

        /// <summary>
        /// Returns the English Text for the Section Title
        /// </summary>
        /// <returns></returns>
        internal string GetTitleMenuText()
        {
            return lblDisplayOptionsTitle.Text;
        }

        /// <summary>
        /// Returns the English text for the same as desktop option
        /// </summary>
        /// <returns></returns>
        internal string GetSameAsDesktop()
        {
            return lblSameAsDesktop.Text;
        }

        /// <summary>
        /// Returns the English Text for Disabled
        /// </summary>
        /// <returns></returns>
        internal string GetDisabled()
        {
            return lblDisabled.Text;
        }

        /// <summary>
        /// Returns the units for Hertz on the display
        /// </summary>
        /// <returns></returns>
        internal string GetHz()
        {
            return lblHz.Text;
        }

        /// <summary>
        /// Returns the English translation for the Refresh Rate ToolTip text
        /// </summary>
        /// <returns></returns>
        internal string GetRefreshToolTip()
        {
            return lblRefreshToolTip.Text;
        }

        /// <summary>
        /// Returns the English translation for the Display Detection text
        /// </summary>
        /// <returns></returns>
        internal string GetDisplayDetectionToolTip(DisplayDetection ddMode_)
        {
			// Starting with the automatic text means any DisplayDetection value other than Manual
			// returns lblDispDetectToolTipAuto's text.
			string ddStr = this.lblDispDetectToolTipAuto.Text;
			switch(ddMode_)
			{
				case DisplayDetection.Automatic:
					ddStr = lblDispDetectToolTipAuto.Text;
					break;
				case DisplayDetection.Manual:
					ddStr = lblDispDetectToolTipManual.Text;
					break;
			}
			return ddStr;
        }

        /// <summary>
        /// Returns the English translation for the Force TV text
        /// </summary>
        /// <returns></returns>
        internal string GetForceTVToolTip()
        {
            return lblForceTvToolTip.Text;
        }

        /// <summary>
        /// Returns the English translation for the Force CV text
        /// </summary>
        /// <returns></returns>
        internal string GetForceCVToolTip()
        {
            return lblForceCvToolTip.Text;
        }

        /// <summary>
        /// English translation for the mouse tracking activation
        /// </summary>
        /// <returns></returns>
        internal string GetMouseTracksToolTip()
        {
            return lblMouseToolTip.Text;
        }

        /// <summary>
        /// English translation for the panning options
        /// </summary>
        /// <returns></returns>
        internal string GetPanningToolTip()
        {
            return lblPanningToolTip.Text;
        }
        #endregion
        #region Deconstructor
        /// <summary>
        /// When disposing_ is true, the components container is released, and with it the
        /// imageList. When it is false, only the base class cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing_);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Layout and ISupportInitialize are suspended on the picture boxes and group boxes before
        /// their properties are set, and resumed at the end. Each control is filled by
        /// ComponentResourceManager.ApplyResources, using a key equal to its field name, and
        /// "$this" for the control itself. Renaming a field therefore also means renaming its
        /// resource entries, or that control keeps its default values. The image list is loaded
        /// from the "imageList.ImageStream" resource.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
			this.imageBox1 = new System.Windows.Forms.GroupBox();
			this.iconPictureBox1 = new System.Windows.Forms.PictureBox();
			this.bannerPictureBox1 = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblDisplayOptionsTitle = new System.Windows.Forms.Label();
			this.panningGroupBox2 = new System.Windows.Forms.GroupBox();
			this.lblAllPossiblePanning = new System.Windows.Forms.Label();
			this.lblAllowPanning = new System.Windows.Forms.Label();
			this.lblNoPanning = new System.Windows.Forms.Label();
			this.RefreshgroupBox2 = new System.Windows.Forms.GroupBox();
			this.lblHz = new System.Windows.Forms.Label();
			this.lblSameAsDesktop = new System.Windows.Forms.Label();
			this.lblDisabled = new System.Windows.Forms.Label();
			this.toolTipBox2 = new System.Windows.Forms.GroupBox();
			this.lblAutoDetect_CCCPro = new System.Windows.Forms.Label();
			this.lblDispDetectToolTipAuto_CCCPro = new System.Windows.Forms.Label();
			this.lblDispDetect_CCCPro = new System.Windows.Forms.Label();
			this.lblForceCvToolTip = new System.Windows.Forms.Label();
			this.lblPanningToolTip = new System.Windows.Forms.Label();
			this.lblMouseToolTip = new System.Windows.Forms.Label();
			this.lblForceTvToolTip = new System.Windows.Forms.Label();
			this.lblDispDetectToolTipManual = new System.Windows.Forms.Label();
			this.lblDispDetectToolTipAuto = new System.Windows.Forms.Label();
			this.lblRefreshToolTip = new System.Windows.Forms.Label();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.imageBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.panningGroupBox2.SuspendLayout();
			this.RefreshgroupBox2.SuspendLayout();
			this.toolTipBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageBox1
			// 
			this.imageBox1.Controls.Add(this.iconPictureBox1);
			this.imageBox1.Controls.Add(this.bannerPictureBox1);
			resources.ApplyResources(this.imageBox1, "imageBox1");
			this.imageBox1.Name = "imageBox1";
			this.imageBox1.TabStop = false;
			// 
			// iconPictureBox1
			// 
			resources.ApplyResources(this.iconPictureBox1, "iconPictureBox1");
			this.iconPictureBox1.Name = "iconPictureBox1";
			this.iconPictureBox1.TabStop = false;
			// 
			// bannerPictureBox1
			// 
			resources.ApplyResources(this.bannerPictureBox1, "bannerPictureBox1");
			this.bannerPictureBox1.Name = "bannerPictureBox1";
			this.bannerPictureBox1.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.lblDisplayOptionsTitle);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lblDisplayOptionsTitle
			// 
			resources.ApplyResources(this.lblDisplayOptionsTitle, "lblDisplayOptionsTitle");
			this.lblDisplayOptionsTitle.Name = "lblDisplayOptionsTitle";
			// 
			// panningGroupBox2
			// 
			this.panningGroupBox2.Controls.Add(this.lblAllPossiblePanning);
			this.panningGroupBox2.Controls.Add(this.lblAllowPanning);
			this.panningGroupBox2.Controls.Add(this.lblNoPanning);
			resources.ApplyResources(this.panningGroupBox2, "panningGroupBox2");
			this.panningGroupBox2.Name = "panningGroupBox2";
			this.panningGroupBox2.TabStop = false;
			// 
			// lblAllPossiblePanning
			// 
			resources.ApplyResources(this.lblAllPossiblePanning, "lblAllPossiblePanning");
			this.lblAllPossiblePanning.Name = "lblAllPossiblePanning";
			// 
			// lblAllowPanning
			// 
			resources.ApplyResources(this.lblAllowPanning, "lblAllowPanning");
			this.lblAllowPanning.Name = "lblAllowPanning";
			// 
			// lblNoPanning
			// 
			resources.ApplyResources(this.lblNoPanning, "lblNoPanning");
			this.lblNoPanning.Name = "lblNoPanning";
			// 
			// RefreshgroupBox2
			// 
			this.RefreshgroupBox2.Controls.Add(this.lblHz);
			this.RefreshgroupBox2.Controls.Add(this.lblSameAsDesktop);
			this.RefreshgroupBox2.Controls.Add(this.lblDisabled);
			resources.ApplyResources(this.RefreshgroupBox2, "RefreshgroupBox2");
			this.RefreshgroupBox2.Name = "RefreshgroupBox2";
			this.RefreshgroupBox2.TabStop = false;
			// 
			// lblHz
			// 
			resources.ApplyResources(this.lblHz, "lblHz");
			this.lblHz.Name = "lblHz";
			// 
			// lblSameAsDesktop
			// 
			resources.ApplyResources(this.lblSameAsDesktop, "lblSameAsDesktop");
			this.lblSameAsDesktop.Name = "lblSameAsDesktop";
			// 
			// lblDisabled
			// 
			resources.ApplyResources(this.lblDisabled, "lblDisabled");
			this.lblDisabled.Name = "lblDisabled";
			// 
			// toolTipBox2
			// 
			this.toolTipBox2.Controls.Add(this.lblAutoDetect_CCCPro);
			this.toolTipBox2.Controls.Add(this.lblDispDetectToolTipAuto_CCCPro);
			this.toolTipBox2.Controls.Add(this.lblDispDetect_CCCPro);
			this.toolTipBox2.Controls.Add(this.lblForceCvToolTip);
			this.toolTipBox2.Controls.Add(this.lblPanningToolTip);
			this.toolTipBox2.Controls.Add(this.lblMouseToolTip);
			this.toolTipBox2.Controls.Add(this.lblForceTvToolTip);
			this.toolTipBox2.Controls.Add(this.lblDispDetectToolTipManual);
			this.toolTipBox2.Controls.Add(this.lblDispDetectToolTipAuto);
			this.toolTipBox2.Controls.Add(this.lblRefreshToolTip);
			resources.ApplyResources(this.toolTipBox2, "toolTipBox2");
			this.toolTipBox2.Name = "toolTipBox2";
			this.toolTipBox2.TabStop = false;
			// 
			// lblForceCvToolTip
			// 
			resources.ApplyResources(this.lblForceCvToolTip, "lblForceCvToolTip");
			this.lblForceCvToolTip.Name = "lblForceCvToolTip";
			// 
			// lblPanningToolTip
			// 
			resources.ApplyResources(this.lblPanningToolTip, "lblPanningToolTip");
			this.lblPanningToolTip.Name = "lblPanningToolTip";
			// 
			// lblMouseToolTip
			// 
			resources.ApplyResources(this.lblMouseToolTip, "lblMouseToolTip");
			this.lblMouseToolTip.Name = "lblMouseToolTip";
			// 
			// lblForceTvToolTip
			// 
			resources.ApplyResources(this.lblForceTvToolTip, "lblForceTvToolTip");
			this.lblForceTvToolTip.Name = "lblForceTvToolTip";
			// 
			// lblDispDetectToolTipManual
			// 
			resources.ApplyResources(this.lblDispDetectToolTipManual, "lblDispDetectToolTipManual");
			this.lblDispDetectToolTipManual.Name = "lblDispDetectToolTipManual";
			// 
			// lblDispDetectToolTipAuto
			// 
			resources.ApplyResources(this.lblDispDetectToolTipAuto, "lblDispDetectToolTipAuto");
			this.lblDispDetectToolTipAuto.Name = "lblDispDetectToolTipAuto";
			// 
			// lblRefreshToolTip
			// 
			resources.ApplyResources(this.lblRefreshToolTip, "lblRefreshToolTip");
			this.lblRefreshToolTip.Name = "lblRefreshToolTip";
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList.Images.SetKeyName(0, "menuIconDisplayOptions.bmp");
			// 
			// lblDispDetect_CCCPro
			// 
			this.lblDispDetect_CCCPro.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblDispDetect_CCCPro, "lblDispDetect_CCCPro");
			this.lblDispDetect_CCCPro.Name = "lblDispDetect_CCCPro";
			// 
			// lblDispDetectToolTipAuto_CCCPro
			// 
			resources.ApplyResources(this.lblDispDetectToolTipAuto_CCCPro, "lblDispDetectToolTipAuto_CCCPro");
			this.lblDispDetectToolTipAuto_CCCPro.Name = "lblDispDetectToolTipAuto_CCCPro";
			// 
			// lblAutoDetect_CCCPro
			// 
			resources.ApplyResources(this.lblAutoDetect_CCCPro, "lblAutoDetect_CCCPro");
			this.lblAutoDetect_CCCPro.Name = "lblAutoDetect_CCCPro";
			// 
			// StringHolder
			// 
			this.Controls.Add(this.toolTipBox2);
			this.Controls.Add(this.RefreshgroupBox2);
			this.Controls.Add(this.panningGroupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.imageBox1);
			resources.ApplyResources(this, "$this");
			this.Name = "StringHolder";
			this.imageBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.iconPictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bannerPictureBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.panningGroupBox2.ResumeLayout(false);
			this.RefreshgroupBox2.ResumeLayout(false);
			this.toolTipBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }
}
