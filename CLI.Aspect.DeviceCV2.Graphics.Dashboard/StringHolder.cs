/*
 * Holds localized display text and images: the control exists so its labels and picture boxes can
 * be loaded from the type's resources, and other code reads them back through read-only
 * properties. The constructor runs InitializeComponent, which creates each control, fills its Text
 * or Image, font, position and size from the ResourceManager, and nests the controls in three
 * group boxes. Each property returns the current Text of one label or the Image of one picture
 * box. Dispose releases the designer container before the base control.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DeviceCV2.Graphics.Dashboard
{
	/// <summary>
	/// Internal, so it can only be created inside this assembly. No property has a setter, so the
	/// held strings change only if the labels themselves are changed.
	/// </summary>
	internal sealed class StringHolder : UserControl
	{
		/// <summary>
		/// The group boxes only arrange child controls, and no property reads them.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label lblAspectTitle;
		private System.Windows.Forms.Label lblAdjustments;
		private System.Windows.Forms.Label lblFormats;
		private System.Windows.Forms.Label lblAdvancedTimings;
		private System.Windows.Forms.PictureBox bannerPictureBox;
		private System.Windows.Forms.PictureBox iconPictureBox;
		private System.Windows.Forms.Label lblHz;
		private System.Windows.Forms.Label lblAddModeWarning;
		private System.Windows.Forms.Label lblMenuText;
		private System.Windows.Forms.Label lblStandard;
		private System.Windows.Forms.Label lblOptimized;
		private System.Windows.Forms.Label lblCustom;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label lblUseCustomSettingsTooltip;
        private System.Windows.Forms.Label lblCustomSettingsTooltip;
        private System.Windows.Forms.Label lblBrightnessSliderTooltip;
        private System.Windows.Forms.Label lblConstrastSliderTooltip;
        private System.Windows.Forms.Label lblSaturationSliderTooltip;
        private System.Windows.Forms.Label lblAddButtonTooltip;
        private System.Windows.Forms.Label lblRemoveButtonTooltip;
        private System.Windows.Forms.Label lblApplyFormatTooltip;
        private System.Windows.Forms.Label lblCustomDConnectorTooltip;
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Reads the label's live Text rather than a cached copy. It therefore returns the resource
        /// entry keyed by the label's name, loaded for the current UI culture when the control was
        /// built.
        /// </summary>
        internal string UseCustomSettingsTooltipText
        {
            get{return this.lblUseCustomSettingsTooltip.Text;}
        }//UseCustomSettingsTooltipText


        internal string CustomSettingsTooltip
        {
            get { return this.lblCustomSettingsTooltip.Text; }
        }//CustomSettingsTooltip


        internal string BrightnessSliderTooltip
        {
            get { return this.lblBrightnessSliderTooltip.Text; }
        }//BrightnessSliderTooltip


        internal string ConstrastSliderTooltip
        {
            get { return this.lblConstrastSliderTooltip.Text; }
        }//ConstrastSliderTooltip


        internal string SaturationSliderTooltip
        {
            get { return this.lblSaturationSliderTooltip.Text; }
        }//SaturationSliderTooltip


        internal string AddButtonTooltip
        {
            get { return this.lblAddButtonTooltip.Text; }
        }//AddButtonTooltip


        internal string RemoveButtonTooltip
        {
            get { return this.lblRemoveButtonTooltip.Text; }
        }//RemoveButtonTooltip


        internal string ApplyFormatTooltip
        {
            get { return this.lblApplyFormatTooltip.Text; }
        }//ApplyFormatTooltip


        internal string AspectTitle
        {
            get{return this.lblAspectTitle.Text;}
        }//AspectTitle


        internal string MenuText
        {
            get{return this.lblMenuText.Text;}
        }//MenuText


        internal string AdjustmentsItemText
        {
			get{return this.lblAdjustments.Text;}
        }//AdjustmentsItemText


		internal string FormatsItemText
		{
			get{return this.lblFormats.Text;}
		}//FormatsItemText

		
		internal string AdvancedTimingsItemText
		{
			get{return this.lblAdvancedTimings.Text;}
		}//AdvancedTimingsItemText

		
		/// <summary>
		/// The unit text comes from resources rather than a literal, so it is localized like the
		/// other labels.
		/// </summary>
		internal string Hz
		{
			get{return this.lblHz.Text;}
		}//Hz


		internal string AddModeWarningText
		{
			get{return this.lblAddModeWarning.Text;}
		}//AddModeWarningText

		
		internal string StandardFormatText
		{
			get{return this.lblStandard.Text;}
		}//StandardFormatText

		
		internal string CustomFormatText
		{
			get{return this.lblCustom.Text;}
		}//CustomFormatText

		
		internal string OptimizedFormatText
		{
			get{return this.lblOptimized.Text;}
		}//OptimizedFormatText

        
        /// <summary>
        /// Backed by a label in the third group box, like the other tooltip properties.
        /// </summary>
        internal string CustomDConnectorTooptip
        {
            get { return this.lblCustomDConnectorTooltip.Text; }
        }//CustomDConnectorTooptip

		
		/// <summary>
		/// Both image properties return whatever Image the picture box currently holds, which is
		/// the object loaded from resources in InitializeComponent.
		/// </summary>
		internal Image BannerImage
		{
			get{return this.bannerPictureBox.Image;}
		}//BannerImage

		
		internal Image MenuNodeImage
		{
			get{return this.iconPictureBox.Image;}
		}//MenuNodeImage


		#region Component Designer generated code

		
		/// <summary>
		/// Every backing field stays null until InitializeComponent runs, so it has to run before
		/// any property is read.
		/// </summary>
		internal StringHolder()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components in the designer container are released only on an explicit Dispose, not
			// on the finalizer path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Base disposal runs in both cases, so the control's own handle and its child controls
			// are still released.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.iconPictureBox = new System.Windows.Forms.PictureBox();
			this.bannerPictureBox = new System.Windows.Forms.PictureBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lblCustom = new System.Windows.Forms.Label();
			this.lblOptimized = new System.Windows.Forms.Label();
			this.lblStandard = new System.Windows.Forms.Label();
			this.lblMenuText = new System.Windows.Forms.Label();
			this.lblAddModeWarning = new System.Windows.Forms.Label();
			this.lblHz = new System.Windows.Forms.Label();
			this.lblAdvancedTimings = new System.Windows.Forms.Label();
			this.lblFormats = new System.Windows.Forms.Label();
			this.lblAdjustments = new System.Windows.Forms.Label();
			this.lblAspectTitle = new System.Windows.Forms.Label();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.lblCustomDConnectorTooltip = new System.Windows.Forms.Label();
			this.lblApplyFormatTooltip = new System.Windows.Forms.Label();
			this.lblRemoveButtonTooltip = new System.Windows.Forms.Label();
			this.lblAddButtonTooltip = new System.Windows.Forms.Label();
			this.lblSaturationSliderTooltip = new System.Windows.Forms.Label();
			this.lblConstrastSliderTooltip = new System.Windows.Forms.Label();
			this.lblBrightnessSliderTooltip = new System.Windows.Forms.Label();
			this.lblCustomSettingsTooltip = new System.Windows.Forms.Label();
			this.lblUseCustomSettingsTooltip = new System.Windows.Forms.Label();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.iconPictureBox);
			this.groupBox1.Controls.Add(this.bannerPictureBox);
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			// 
			// iconPictureBox
			// 
			this.iconPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("iconPictureBox.Font")));
			this.iconPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("iconPictureBox.Image")));
			this.iconPictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.iconPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("iconPictureBox.Location")));
			this.iconPictureBox.Name = "iconPictureBox";
			this.iconPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("iconPictureBox.RightToLeft")));
			this.iconPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("iconPictureBox.Size")));
			this.iconPictureBox.TabIndex = 1;
			this.iconPictureBox.TabStop = false;
			this.iconPictureBox.Text = resources.GetString("iconPictureBox.Text");
			// 
			// bannerPictureBox
			// 
			this.bannerPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("bannerPictureBox.Font")));
			this.bannerPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("bannerPictureBox.Image")));
			this.bannerPictureBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.bannerPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("bannerPictureBox.Location")));
			this.bannerPictureBox.Name = "bannerPictureBox";
			this.bannerPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("bannerPictureBox.RightToLeft")));
			this.bannerPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("bannerPictureBox.Size")));
			this.bannerPictureBox.TabIndex = 0;
			this.bannerPictureBox.TabStop = false;
			this.bannerPictureBox.Text = resources.GetString("bannerPictureBox.Text");
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lblCustom);
			this.groupBox2.Controls.Add(this.lblOptimized);
			this.groupBox2.Controls.Add(this.lblStandard);
			this.groupBox2.Controls.Add(this.lblMenuText);
			this.groupBox2.Controls.Add(this.lblAddModeWarning);
			this.groupBox2.Controls.Add(this.lblHz);
			this.groupBox2.Controls.Add(this.lblAdvancedTimings);
			this.groupBox2.Controls.Add(this.lblFormats);
			this.groupBox2.Controls.Add(this.lblAdjustments);
			this.groupBox2.Controls.Add(this.lblAspectTitle);
			this.groupBox2.Font = ((System.Drawing.Font)(resources.GetObject("groupBox2.Font")));
			this.groupBox2.Location = ((System.Drawing.Point)(resources.GetObject("groupBox2.Location")));
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox2.RightToLeft")));
			this.groupBox2.Size = ((System.Drawing.Size)(resources.GetObject("groupBox2.Size")));
			this.groupBox2.TabIndex = 1;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = resources.GetString("groupBox2.Text");
			// 
			// lblCustom
			// 
			this.lblCustom.Font = ((System.Drawing.Font)(resources.GetObject("lblCustom.Font")));
			this.lblCustom.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCustom.Location = ((System.Drawing.Point)(resources.GetObject("lblCustom.Location")));
			this.lblCustom.Name = "lblCustom";
			this.lblCustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCustom.RightToLeft")));
			this.lblCustom.Size = ((System.Drawing.Size)(resources.GetObject("lblCustom.Size")));
			this.lblCustom.TabIndex = 9;
			this.lblCustom.Text = resources.GetString("lblCustom.Text");
			this.lblCustom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCustom.TextAlign")));
			// 
			// lblOptimized
			// 
			this.lblOptimized.Font = ((System.Drawing.Font)(resources.GetObject("lblOptimized.Font")));
			this.lblOptimized.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblOptimized.Location = ((System.Drawing.Point)(resources.GetObject("lblOptimized.Location")));
			this.lblOptimized.Name = "lblOptimized";
			this.lblOptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblOptimized.RightToLeft")));
			this.lblOptimized.Size = ((System.Drawing.Size)(resources.GetObject("lblOptimized.Size")));
			this.lblOptimized.TabIndex = 8;
			this.lblOptimized.Text = resources.GetString("lblOptimized.Text");
			this.lblOptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblOptimized.TextAlign")));
			// 
			// lblStandard
			// 
			this.lblStandard.Font = ((System.Drawing.Font)(resources.GetObject("lblStandard.Font")));
			this.lblStandard.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblStandard.Location = ((System.Drawing.Point)(resources.GetObject("lblStandard.Location")));
			this.lblStandard.Name = "lblStandard";
			this.lblStandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblStandard.RightToLeft")));
			this.lblStandard.Size = ((System.Drawing.Size)(resources.GetObject("lblStandard.Size")));
			this.lblStandard.TabIndex = 7;
			this.lblStandard.Text = resources.GetString("lblStandard.Text");
			this.lblStandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblStandard.TextAlign")));
			// 
			// lblMenuText
			// 
			this.lblMenuText.Font = ((System.Drawing.Font)(resources.GetObject("lblMenuText.Font")));
			this.lblMenuText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblMenuText.Location = ((System.Drawing.Point)(resources.GetObject("lblMenuText.Location")));
			this.lblMenuText.Name = "lblMenuText";
			this.lblMenuText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblMenuText.RightToLeft")));
			this.lblMenuText.Size = ((System.Drawing.Size)(resources.GetObject("lblMenuText.Size")));
			this.lblMenuText.TabIndex = 6;
			this.lblMenuText.Text = resources.GetString("lblMenuText.Text");
			this.lblMenuText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblMenuText.TextAlign")));
			// 
			// lblAddModeWarning
			// 
			this.lblAddModeWarning.Font = ((System.Drawing.Font)(resources.GetObject("lblAddModeWarning.Font")));
			this.lblAddModeWarning.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAddModeWarning.Location = ((System.Drawing.Point)(resources.GetObject("lblAddModeWarning.Location")));
			this.lblAddModeWarning.Name = "lblAddModeWarning";
			this.lblAddModeWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAddModeWarning.RightToLeft")));
			this.lblAddModeWarning.Size = ((System.Drawing.Size)(resources.GetObject("lblAddModeWarning.Size")));
			this.lblAddModeWarning.TabIndex = 5;
			this.lblAddModeWarning.Text = resources.GetString("lblAddModeWarning.Text");
			this.lblAddModeWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAddModeWarning.TextAlign")));
			// 
			// lblHz
			// 
			this.lblHz.Font = ((System.Drawing.Font)(resources.GetObject("lblHz.Font")));
			this.lblHz.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblHz.Location = ((System.Drawing.Point)(resources.GetObject("lblHz.Location")));
			this.lblHz.Name = "lblHz";
			this.lblHz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHz.RightToLeft")));
			this.lblHz.Size = ((System.Drawing.Size)(resources.GetObject("lblHz.Size")));
			this.lblHz.TabIndex = 4;
			this.lblHz.Text = resources.GetString("lblHz.Text");
			this.lblHz.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHz.TextAlign")));
			// 
			// lblAdvancedTimings
			// 
			this.lblAdvancedTimings.Font = ((System.Drawing.Font)(resources.GetObject("lblAdvancedTimings.Font")));
			this.lblAdvancedTimings.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAdvancedTimings.Location = ((System.Drawing.Point)(resources.GetObject("lblAdvancedTimings.Location")));
			this.lblAdvancedTimings.Name = "lblAdvancedTimings";
			this.lblAdvancedTimings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAdvancedTimings.RightToLeft")));
			this.lblAdvancedTimings.Size = ((System.Drawing.Size)(resources.GetObject("lblAdvancedTimings.Size")));
			this.lblAdvancedTimings.TabIndex = 3;
			this.lblAdvancedTimings.Text = resources.GetString("lblAdvancedTimings.Text");
			this.lblAdvancedTimings.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdvancedTimings.TextAlign")));
			// 
			// lblFormats
			// 
			this.lblFormats.Font = ((System.Drawing.Font)(resources.GetObject("lblFormats.Font")));
			this.lblFormats.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblFormats.Location = ((System.Drawing.Point)(resources.GetObject("lblFormats.Location")));
			this.lblFormats.Name = "lblFormats";
			this.lblFormats.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblFormats.RightToLeft")));
			this.lblFormats.Size = ((System.Drawing.Size)(resources.GetObject("lblFormats.Size")));
			this.lblFormats.TabIndex = 2;
			this.lblFormats.Text = resources.GetString("lblFormats.Text");
			this.lblFormats.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblFormats.TextAlign")));
			// 
			// lblAdjustments
			// 
			this.lblAdjustments.Font = ((System.Drawing.Font)(resources.GetObject("lblAdjustments.Font")));
			this.lblAdjustments.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAdjustments.Location = ((System.Drawing.Point)(resources.GetObject("lblAdjustments.Location")));
			this.lblAdjustments.Name = "lblAdjustments";
			this.lblAdjustments.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAdjustments.RightToLeft")));
			this.lblAdjustments.Size = ((System.Drawing.Size)(resources.GetObject("lblAdjustments.Size")));
			this.lblAdjustments.TabIndex = 1;
			this.lblAdjustments.Text = resources.GetString("lblAdjustments.Text");
			this.lblAdjustments.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAdjustments.TextAlign")));
			// 
			// lblAspectTitle
			// 
			this.lblAspectTitle.Font = ((System.Drawing.Font)(resources.GetObject("lblAspectTitle.Font")));
			this.lblAspectTitle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAspectTitle.Location = ((System.Drawing.Point)(resources.GetObject("lblAspectTitle.Location")));
			this.lblAspectTitle.Name = "lblAspectTitle";
			this.lblAspectTitle.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAspectTitle.RightToLeft")));
			this.lblAspectTitle.Size = ((System.Drawing.Size)(resources.GetObject("lblAspectTitle.Size")));
			this.lblAspectTitle.TabIndex = 0;
			this.lblAspectTitle.Text = resources.GetString("lblAspectTitle.Text");
			this.lblAspectTitle.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAspectTitle.TextAlign")));
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.lblCustomDConnectorTooltip);
			this.groupBox3.Controls.Add(this.lblApplyFormatTooltip);
			this.groupBox3.Controls.Add(this.lblRemoveButtonTooltip);
			this.groupBox3.Controls.Add(this.lblAddButtonTooltip);
			this.groupBox3.Controls.Add(this.lblSaturationSliderTooltip);
			this.groupBox3.Controls.Add(this.lblConstrastSliderTooltip);
			this.groupBox3.Controls.Add(this.lblBrightnessSliderTooltip);
			this.groupBox3.Controls.Add(this.lblCustomSettingsTooltip);
			this.groupBox3.Controls.Add(this.lblUseCustomSettingsTooltip);
			this.groupBox3.Font = ((System.Drawing.Font)(resources.GetObject("groupBox3.Font")));
			this.groupBox3.Location = ((System.Drawing.Point)(resources.GetObject("groupBox3.Location")));
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox3.RightToLeft")));
			this.groupBox3.Size = ((System.Drawing.Size)(resources.GetObject("groupBox3.Size")));
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = resources.GetString("groupBox3.Text");
			// 
			// lblCustomDConnectorTooltip
			// 
			this.lblCustomDConnectorTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblCustomDConnectorTooltip.Font")));
			this.lblCustomDConnectorTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCustomDConnectorTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblCustomDConnectorTooltip.Location")));
			this.lblCustomDConnectorTooltip.Name = "lblCustomDConnectorTooltip";
			this.lblCustomDConnectorTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCustomDConnectorTooltip.RightToLeft")));
			this.lblCustomDConnectorTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblCustomDConnectorTooltip.Size")));
			this.lblCustomDConnectorTooltip.TabIndex = 8;
			this.lblCustomDConnectorTooltip.Text = resources.GetString("lblCustomDConnectorTooltip.Text");
			this.lblCustomDConnectorTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCustomDConnectorTooltip.TextAlign")));
			// 
			// lblApplyFormatTooltip
			// 
			this.lblApplyFormatTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblApplyFormatTooltip.Font")));
			this.lblApplyFormatTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblApplyFormatTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblApplyFormatTooltip.Location")));
			this.lblApplyFormatTooltip.Name = "lblApplyFormatTooltip";
			this.lblApplyFormatTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblApplyFormatTooltip.RightToLeft")));
			this.lblApplyFormatTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblApplyFormatTooltip.Size")));
			this.lblApplyFormatTooltip.TabIndex = 7;
			this.lblApplyFormatTooltip.Text = resources.GetString("lblApplyFormatTooltip.Text");
			this.lblApplyFormatTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblApplyFormatTooltip.TextAlign")));
			// 
			// lblRemoveButtonTooltip
			// 
			this.lblRemoveButtonTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblRemoveButtonTooltip.Font")));
			this.lblRemoveButtonTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblRemoveButtonTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblRemoveButtonTooltip.Location")));
			this.lblRemoveButtonTooltip.Name = "lblRemoveButtonTooltip";
			this.lblRemoveButtonTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRemoveButtonTooltip.RightToLeft")));
			this.lblRemoveButtonTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblRemoveButtonTooltip.Size")));
			this.lblRemoveButtonTooltip.TabIndex = 6;
			this.lblRemoveButtonTooltip.Text = resources.GetString("lblRemoveButtonTooltip.Text");
			this.lblRemoveButtonTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRemoveButtonTooltip.TextAlign")));
			// 
			// lblAddButtonTooltip
			// 
			this.lblAddButtonTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblAddButtonTooltip.Font")));
			this.lblAddButtonTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblAddButtonTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblAddButtonTooltip.Location")));
			this.lblAddButtonTooltip.Name = "lblAddButtonTooltip";
			this.lblAddButtonTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblAddButtonTooltip.RightToLeft")));
			this.lblAddButtonTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblAddButtonTooltip.Size")));
			this.lblAddButtonTooltip.TabIndex = 5;
			this.lblAddButtonTooltip.Text = resources.GetString("lblAddButtonTooltip.Text");
			this.lblAddButtonTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblAddButtonTooltip.TextAlign")));
			// 
			// lblSaturationSliderTooltip
			// 
			this.lblSaturationSliderTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblSaturationSliderTooltip.Font")));
			this.lblSaturationSliderTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblSaturationSliderTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblSaturationSliderTooltip.Location")));
			this.lblSaturationSliderTooltip.Name = "lblSaturationSliderTooltip";
			this.lblSaturationSliderTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblSaturationSliderTooltip.RightToLeft")));
			this.lblSaturationSliderTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblSaturationSliderTooltip.Size")));
			this.lblSaturationSliderTooltip.TabIndex = 4;
			this.lblSaturationSliderTooltip.Text = resources.GetString("lblSaturationSliderTooltip.Text");
			this.lblSaturationSliderTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblSaturationSliderTooltip.TextAlign")));
			// 
			// lblConstrastSliderTooltip
			// 
			this.lblConstrastSliderTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblConstrastSliderTooltip.Font")));
			this.lblConstrastSliderTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblConstrastSliderTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblConstrastSliderTooltip.Location")));
			this.lblConstrastSliderTooltip.Name = "lblConstrastSliderTooltip";
			this.lblConstrastSliderTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblConstrastSliderTooltip.RightToLeft")));
			this.lblConstrastSliderTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblConstrastSliderTooltip.Size")));
			this.lblConstrastSliderTooltip.TabIndex = 3;
			this.lblConstrastSliderTooltip.Text = resources.GetString("lblConstrastSliderTooltip.Text");
			this.lblConstrastSliderTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblConstrastSliderTooltip.TextAlign")));
			// 
			// lblBrightnessSliderTooltip
			// 
			this.lblBrightnessSliderTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblBrightnessSliderTooltip.Font")));
			this.lblBrightnessSliderTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblBrightnessSliderTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblBrightnessSliderTooltip.Location")));
			this.lblBrightnessSliderTooltip.Name = "lblBrightnessSliderTooltip";
			this.lblBrightnessSliderTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblBrightnessSliderTooltip.RightToLeft")));
			this.lblBrightnessSliderTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblBrightnessSliderTooltip.Size")));
			this.lblBrightnessSliderTooltip.TabIndex = 2;
			this.lblBrightnessSliderTooltip.Text = resources.GetString("lblBrightnessSliderTooltip.Text");
			this.lblBrightnessSliderTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblBrightnessSliderTooltip.TextAlign")));
			// 
			// lblCustomSettingsTooltip
			// 
			this.lblCustomSettingsTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblCustomSettingsTooltip.Font")));
			this.lblCustomSettingsTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblCustomSettingsTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblCustomSettingsTooltip.Location")));
			this.lblCustomSettingsTooltip.Name = "lblCustomSettingsTooltip";
			this.lblCustomSettingsTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblCustomSettingsTooltip.RightToLeft")));
			this.lblCustomSettingsTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblCustomSettingsTooltip.Size")));
			this.lblCustomSettingsTooltip.TabIndex = 1;
			this.lblCustomSettingsTooltip.Text = resources.GetString("lblCustomSettingsTooltip.Text");
			this.lblCustomSettingsTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblCustomSettingsTooltip.TextAlign")));
			// 
			// lblUseCustomSettingsTooltip
			// 
			this.lblUseCustomSettingsTooltip.Font = ((System.Drawing.Font)(resources.GetObject("lblUseCustomSettingsTooltip.Font")));
			this.lblUseCustomSettingsTooltip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.lblUseCustomSettingsTooltip.Location = ((System.Drawing.Point)(resources.GetObject("lblUseCustomSettingsTooltip.Location")));
			this.lblUseCustomSettingsTooltip.Name = "lblUseCustomSettingsTooltip";
			this.lblUseCustomSettingsTooltip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblUseCustomSettingsTooltip.RightToLeft")));
			this.lblUseCustomSettingsTooltip.Size = ((System.Drawing.Size)(resources.GetObject("lblUseCustomSettingsTooltip.Size")));
			this.lblUseCustomSettingsTooltip.TabIndex = 0;
			this.lblUseCustomSettingsTooltip.Text = resources.GetString("lblUseCustomSettingsTooltip.Text");
			this.lblUseCustomSettingsTooltip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblUseCustomSettingsTooltip.TextAlign")));
			// 
			// StringHolder
			// 
			this.AutoScrollMargin = new System.Drawing.Size(0, 0);
			this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Enabled = true;
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "StringHolder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
