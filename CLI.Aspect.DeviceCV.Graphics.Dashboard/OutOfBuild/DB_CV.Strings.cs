/*
 * Holds localized display strings in a user control made of labels. InitializeComponent creates
 * each label and loads its text and layout from the control's resources, keyed by the control's
 * name, and then ResourceManager.ApplyResources runs over the whole control. Read-only properties
 * return each label's current Text, and three labels are exposed as internal fields instead. The
 * group boxes only parent the labels, and Dispose releases the components container before the
 * base control disposes the rest.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;


using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI.Controls;


namespace VELVIVEX.CLI.Aspect.DeviceCV.Graphics.Dashboard
{
    /// <summary>
    /// Both the class and its constructor are internal, so it can only be created inside this
    /// assembly. Its strings are ready to read once the constructor has finished both resource
    /// passes.
    /// </summary>
    internal sealed class StringHolder : UserControl 
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblAspectTitle;
        private System.Windows.Forms.Label lblAdjustments;
        private System.Windows.Forms.Label lblFormats;
        private System.Windows.Forms.Label lblAdvancedTimings;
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
        private System.Windows.Forms.Label lblColorAdjustments;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These three labels have no property wrapper, so any caller reads their Text through the
        /// field itself.
        /// </summary>
        internal System.Windows.Forms.Label lblDisplayScaling;
        internal System.Windows.Forms.Label lblNTSC;
        internal System.Windows.Forms.Label lblPAL;

        /// <summary>
        /// InitializeComponent must run first because it creates every label. ApplyResources
        /// afterwards can only reach labels that already exist.
        /// </summary>
        internal StringHolder()
        {
            InitializeComponent();

            // Applying the correct resources to all controls 
            ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Each getter reads the label's Text at call time and caches nothing. It returns whatever
        /// the last resource pass, or any later assignment, left there.
        /// </summary>
        internal string UseCustomSettingsTooltipText
        {
            get { return lblUseCustomSettingsTooltip.Text; }
        }

        internal string CustomSettingsTooltip
        {
            get { return lblCustomSettingsTooltip.Text; }
        }

        internal string BrightnessSliderTooltip
        {
            get { return lblBrightnessSliderTooltip.Text; }
        }

        internal string ConstrastSliderTooltip
        {
            get { return lblConstrastSliderTooltip.Text; }
        }

        internal string SaturationSliderTooltip
        {
            get { return lblSaturationSliderTooltip.Text; }
        }

        internal string AddButtonTooltip
        {
            get { return lblAddButtonTooltip.Text; }
        }

        internal string RemoveButtonTooltip
        {
            get { return lblRemoveButtonTooltip.Text; }
        }

        internal string ApplyFormatTooltip
        {
            get { return lblApplyFormatTooltip.Text; }
        }

        #region Caption

        internal string AspectTitle
        {
            get
            {
                return lblAspectTitle.Text;
            }
        }

        internal string MenuText
        {
            get { return lblMenuText.Text; }
        }

        internal string AdjustmentsItemText
        {
            get { return lblAdjustments.Text; }
        }
        internal string ColorAdjustmentsItemText
        {
            get { return lblColorAdjustments.Text; }
        }

        internal string DisplayScalingItemText
        {
            get { return lblDisplayScaling.Text; }
        }

        internal string FormatsItemText
        {
            get { return lblFormats.Text; }
        }

        internal string AdvancedTimingsItemText
        {
            get { return lblAdvancedTimings.Text; }
        }

        #endregion

        #region Leaf Node

        /// <summary>
        /// Returns the text of lblHz exactly as loaded; no number or formatting is combined with it
        /// here.
        /// </summary>
        internal string Hz
        {
            get { return lblHz.Text; }
        }

        internal string AddModeWarningText
        {
            get { return lblAddModeWarning.Text; }
        }

        internal string StandardFormatText
        {
            get { return lblStandard.Text; }
        }

        internal string CustomFormatText
        {
            get { return lblCustom.Text; }
        }

        internal string OptimizedFormatText
        {
            get { return lblOptimized.Text; }
        }

        internal string CustomDConnectorTooptip
        {
            get { return lblCustomDConnectorTooltip.Text; }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// The components container is released only on an explicit dispose. base.Dispose then
        /// disposes the child controls, which include every label the properties read from, so no
        /// property should be read after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout on both filled group boxes and on the control itself stops each
        /// Controls.Add and ApplyResources call from triggering layout. ResumeLayout(false) at the
        /// end lifts that without forcing an immediate layout pass. Each control's resource key is
        /// its own name, and "$this" is the key for the StringHolder itself.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.lblNTSC = new System.Windows.Forms.Label();
            this.lblPAL = new System.Windows.Forms.Label();
            this.lblDisplayScaling = new System.Windows.Forms.Label();
            this.lblColorAdjustments = new System.Windows.Forms.Label();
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
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lblNTSC);
            this.groupBox2.Controls.Add(this.lblPAL);
            this.groupBox2.Controls.Add(this.lblDisplayScaling);
            this.groupBox2.Controls.Add(this.lblColorAdjustments);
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
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // lblNTSC
            // 
            resources.ApplyResources(this.lblNTSC, "lblNTSC");
            this.lblNTSC.Name = "lblNTSC";
            // 
            // lblPAL
            // 
            resources.ApplyResources(this.lblPAL, "lblPAL");
            this.lblPAL.Name = "lblPAL";
            // 
            // lblDisplayScaling
            // 
            resources.ApplyResources(this.lblDisplayScaling, "lblDisplayScaling");
            this.lblDisplayScaling.Name = "lblDisplayScaling";
            // 
            // lblColorAdjustments
            // 
            resources.ApplyResources(this.lblColorAdjustments, "lblColorAdjustments");
            this.lblColorAdjustments.Name = "lblColorAdjustments";
            // 
            // lblCustom
            // 
            resources.ApplyResources(this.lblCustom, "lblCustom");
            this.lblCustom.Name = "lblCustom";
            // 
            // lblOptimized
            // 
            resources.ApplyResources(this.lblOptimized, "lblOptimized");
            this.lblOptimized.Name = "lblOptimized";
            // 
            // lblStandard
            // 
            resources.ApplyResources(this.lblStandard, "lblStandard");
            this.lblStandard.Name = "lblStandard";
            // 
            // lblMenuText
            // 
            resources.ApplyResources(this.lblMenuText, "lblMenuText");
            this.lblMenuText.Name = "lblMenuText";
            // 
            // lblAddModeWarning
            // 
            resources.ApplyResources(this.lblAddModeWarning, "lblAddModeWarning");
            this.lblAddModeWarning.Name = "lblAddModeWarning";
            // 
            // lblHz
            // 
            resources.ApplyResources(this.lblHz, "lblHz");
            this.lblHz.Name = "lblHz";
            // 
            // lblAdvancedTimings
            // 
            resources.ApplyResources(this.lblAdvancedTimings, "lblAdvancedTimings");
            this.lblAdvancedTimings.Name = "lblAdvancedTimings";
            // 
            // lblFormats
            // 
            resources.ApplyResources(this.lblFormats, "lblFormats");
            this.lblFormats.Name = "lblFormats";
            // 
            // lblAdjustments
            // 
            resources.ApplyResources(this.lblAdjustments, "lblAdjustments");
            this.lblAdjustments.Name = "lblAdjustments";
            // 
            // lblAspectTitle
            // 
            resources.ApplyResources(this.lblAspectTitle, "lblAspectTitle");
            this.lblAspectTitle.Name = "lblAspectTitle";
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
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // lblCustomDConnectorTooltip
            // 
            resources.ApplyResources(this.lblCustomDConnectorTooltip, "lblCustomDConnectorTooltip");
            this.lblCustomDConnectorTooltip.Name = "lblCustomDConnectorTooltip";
            // 
            // lblApplyFormatTooltip
            // 
            resources.ApplyResources(this.lblApplyFormatTooltip, "lblApplyFormatTooltip");
            this.lblApplyFormatTooltip.Name = "lblApplyFormatTooltip";
            // 
            // lblRemoveButtonTooltip
            // 
            resources.ApplyResources(this.lblRemoveButtonTooltip, "lblRemoveButtonTooltip");
            this.lblRemoveButtonTooltip.Name = "lblRemoveButtonTooltip";
            // 
            // lblAddButtonTooltip
            // 
            resources.ApplyResources(this.lblAddButtonTooltip, "lblAddButtonTooltip");
            this.lblAddButtonTooltip.Name = "lblAddButtonTooltip";
            // 
            // lblSaturationSliderTooltip
            // 
            resources.ApplyResources(this.lblSaturationSliderTooltip, "lblSaturationSliderTooltip");
            this.lblSaturationSliderTooltip.Name = "lblSaturationSliderTooltip";
            // 
            // lblConstrastSliderTooltip
            // 
            resources.ApplyResources(this.lblConstrastSliderTooltip, "lblConstrastSliderTooltip");
            this.lblConstrastSliderTooltip.Name = "lblConstrastSliderTooltip";
            // 
            // lblBrightnessSliderTooltip
            // 
            resources.ApplyResources(this.lblBrightnessSliderTooltip, "lblBrightnessSliderTooltip");
            this.lblBrightnessSliderTooltip.Name = "lblBrightnessSliderTooltip";
            // 
            // lblCustomSettingsTooltip
            // 
            resources.ApplyResources(this.lblCustomSettingsTooltip, "lblCustomSettingsTooltip");
            this.lblCustomSettingsTooltip.Name = "lblCustomSettingsTooltip";
            // 
            // lblUseCustomSettingsTooltip
            // 
            resources.ApplyResources(this.lblUseCustomSettingsTooltip, "lblUseCustomSettingsTooltip");
            this.lblUseCustomSettingsTooltip.Name = "lblUseCustomSettingsTooltip";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
