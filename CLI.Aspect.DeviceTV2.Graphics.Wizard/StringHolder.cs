/*
 * Acts as a hidden container of localizable text and images. InitializeComponent loads each
 * label's Text and each picture box's Image from the class's resource file, using the key string
 * passed to ApplyResources. Other classes in the wizard read these internal fields, for example
 * lblStrMenuText.Text or iMenuIcon.Image, and never display the control itself.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Wizard
{
    /// <summary>
    /// StringHolder class is a place holder for localizable strings.
    /// </summary>
    internal sealed class StringHolder
        : UserControl
    {
        /// <summary>
        /// Handles container of designer generated objects.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Each of these fields gets its value from the resource key written beside it in
        /// InitializeComponent, so renaming a field does not change which resource it loads.
        /// </summary>
        internal System.Windows.Forms.PictureBox pbLogo;
        internal System.Windows.Forms.Label lblStrMenuText;
        internal System.Windows.Forms.Label lblStrContentViewingStepTitle;
        internal System.Windows.Forms.Label lblStrContentViewingStepDescription;
        internal System.Windows.Forms.Label lblStrContentViewingTaskTitle;
        internal System.Windows.Forms.Label lblStrContentViewingTaskDescription;
        internal System.Windows.Forms.PictureBox iMenuIcon;
        internal System.Windows.Forms.Label lblStrContentViewingTaskUnavailable;

        // Help strings
        internal System.Windows.Forms.Label lblStrTTHelp;

        /// <summary>
        /// Constructs instances of StringHolder class objects.
        /// </summary>
        internal StringHolder()
        {
            // This call is required by the Windows Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Disposes components that implement the IDisposable interface.
        /// </summary>
        /// <param name="disposing_"></param>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && (components != null))
            {
                components.Dispose();
            }
            // The base UserControl also disposes the child controls added to Controls in
            // InitializeComponent.
            base.Dispose(disposing_);
        }

        /// <summary>
        /// DO NOT MODIFY CONTENTS OF THIS METHOD
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblStrContentViewingStepTitle = new System.Windows.Forms.Label();
            this.lblStrContentViewingTaskTitle = new System.Windows.Forms.Label();
            this.lblStrContentViewingStepDescription = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.lblStrMenuText = new System.Windows.Forms.Label();
            this.iMenuIcon = new System.Windows.Forms.PictureBox();
            this.lblStrContentViewingTaskDescription = new System.Windows.Forms.Label();
            this.lblStrContentViewingTaskUnavailable = new System.Windows.Forms.Label();
            this.lblStrTTHelp = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMenuIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // lblStrContentViewingStepTitle
            // 
            resources.ApplyResources(this.lblStrContentViewingStepTitle, "lblStrContentViewingStepTitle");
            this.lblStrContentViewingStepTitle.Name = "lblStrContentViewingStepTitle";
            // 
            // lblStrContentViewingTaskTitle
            // 
            resources.ApplyResources(this.lblStrContentViewingTaskTitle, "lblStrContentViewingTaskTitle");
            this.lblStrContentViewingTaskTitle.Name = "lblStrContentViewingTaskTitle";
            // 
            // lblStrContentViewingStepDescription
            // 
            resources.ApplyResources(this.lblStrContentViewingStepDescription, "lblStrContentViewingStepDescription");
            this.lblStrContentViewingStepDescription.Name = "lblStrContentViewingStepDescription";
            // 
            // pbLogo
            // 
            resources.ApplyResources(this.pbLogo, "pbLogo");
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.TabStop = false;
            // 
            // lblStrMenuText
            // 
            resources.ApplyResources(this.lblStrMenuText, "lblStrMenuText");
            this.lblStrMenuText.Name = "lblStrMenuText";
            // 
            // iMenuIcon
            // 
            resources.ApplyResources(this.iMenuIcon, "iMenuIcon");
            this.iMenuIcon.Name = "iMenuIcon";
            this.iMenuIcon.TabStop = false;
            // 
            // lblStrContentViewingTaskDescription
            // 
            resources.ApplyResources(this.lblStrContentViewingTaskDescription, "lblStrContentViewingTaskDescription");
            this.lblStrContentViewingTaskDescription.Name = "lblStrContentViewingTaskDescription";
            // 
            // lblStrContentViewingTaskUnavailable
            // 
            resources.ApplyResources(this.lblStrContentViewingTaskUnavailable, "lblStrContentViewingTaskUnavailable");
            this.lblStrContentViewingTaskUnavailable.Name = "lblStrContentViewingTaskUnavailable";
            // 
            // lblStrTTHelp
            // 
            resources.ApplyResources(this.lblStrTTHelp, "lblStrTTHelp");
            this.lblStrTTHelp.Name = "lblStrTTHelp";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblStrTTHelp);
            this.Controls.Add(this.lblStrContentViewingTaskUnavailable);
            this.Controls.Add(this.lblStrContentViewingTaskDescription);
            this.Controls.Add(this.iMenuIcon);
            this.Controls.Add(this.lblStrMenuText);
            this.Controls.Add(this.pbLogo);
            this.Controls.Add(this.lblStrContentViewingStepDescription);
            this.Controls.Add(this.lblStrContentViewingStepTitle);
            this.Controls.Add(this.lblStrContentViewingTaskTitle);
            this.Name = "StringHolder";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.iMenuIcon)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
