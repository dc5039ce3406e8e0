/*
 * Designer part of the detection panel: creates the two description labels and the main and second
 * display panels, each holding a title label, and loads their properties from the class resources.
 * AutoScaleMode.Dpi scales the layout with screen DPI. The constructor must call
 * InitializeComponent before reading panelMainDisplays.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// Class for the Panel the Displays Manager_E_ Easy Setup panel for Detection.
    /// </summary>
    internal partial class WZ_DisplaysManagerFormDetection
    {
        /// <summary>
        /// Stores the label for description in order for translation.
        /// </summary>
        private Label lblDescription1;
        private Label lblDescription2;
        private Label lblMainPanelTitle;
        private Label lblSecondPanelTitle;

        // A panel to hold the displays on the main group.
        private Panel panelMainDisplays;

        // A panel to hold the displays on the second group.
        private Panel panelSecondDisplays;

        /// <summary>
        /// Container for the designer components.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Creates and lays out the designer controls.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WZ_DisplaysManagerFormDetection));
            this.lblDescription1 = new Label();
            this.lblDescription2 = new Label();
            this.panelMainDisplays = new Panel();
            this.lblMainPanelTitle = new Label();
            this.panelSecondDisplays = new Panel();
            this.lblSecondPanelTitle = new Label();
            this.panelMainDisplays.SuspendLayout();
            this.panelSecondDisplays.SuspendLayout();
            this.SuspendLayout();
            //
            // lblDescription1
            //
            this.lblDescription1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            //
            // lblDescription2
            //
            this.lblDescription2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            //
            // panelMainDisplays
            //
            resources.ApplyResources(this.panelMainDisplays, "panelMainDisplays");
            this.panelMainDisplays.Controls.Add(this.lblMainPanelTitle);
            this.panelMainDisplays.Name = "panelMainDisplays";
            //
            // lblMainPanelTitle
            //
            this.lblMainPanelTitle.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblMainPanelTitle, "lblMainPanelTitle");
            this.lblMainPanelTitle.Name = "lblMainPanelTitle";
            //
            // panelSecondDisplays
            //
            resources.ApplyResources(this.panelSecondDisplays, "panelSecondDisplays");
            this.panelSecondDisplays.Controls.Add(this.lblSecondPanelTitle);
            this.panelSecondDisplays.Name = "panelSecondDisplays";
            //
            // lblSecondPanelTitle
            //
            this.lblSecondPanelTitle.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblSecondPanelTitle, "lblSecondPanelTitle");
            this.lblSecondPanelTitle.Name = "lblSecondPanelTitle";
            //
            // WZ_DisplaysManagerFormDetection
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.panelSecondDisplays);
            this.Controls.Add(this.panelMainDisplays);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysManagerFormDetection";
            this.panelMainDisplays.ResumeLayout(false);
            this.panelSecondDisplays.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
