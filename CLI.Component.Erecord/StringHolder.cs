/*
 * Builds a user control whose eleven labels take their texts and layout entirely from resources.
 * Values come first from the designer resource file in InitializeComponent and then from
 * ResourceManager.ApplyResources in the constructor. The labels are internal fields, so code in
 * the same assembly can read their localized Text values. The control has no event handlers or
 * behavior of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.ResourceManagement.Foundation.Private;



namespace VELVIVEX.CLI.Component.Erecord
{
    /// <summary>
    /// Summary description for StringHolder.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        internal System.Windows.Forms.Label lbMessage1;
        internal System.Windows.Forms.Label lbMessage2;
        internal System.Windows.Forms.Label lbMessage3;
        internal System.Windows.Forms.Label lbMessage4;
        internal System.Windows.Forms.Label lbMessage5;
        internal System.Windows.Forms.Label lbMessage6;
        internal System.Windows.Forms.Label lbMessage7;
        internal System.Windows.Forms.Label lbMessage8;
        internal System.Windows.Forms.Label lbTitle;
        internal System.Windows.Forms.Label DisplayPropertiesLinkLabel;
        internal System.Windows.Forms.Label lbMessage9;
    
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first so that the labels exist before ApplyResources sets
        /// their values.
        /// </summary>
        internal StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal; the base call then
            // handles the control and its labels.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


		#region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lbMessage1 = new System.Windows.Forms.Label();
            this.lbMessage2 = new System.Windows.Forms.Label();
            this.lbMessage3 = new System.Windows.Forms.Label();
            this.lbMessage4 = new System.Windows.Forms.Label();
            this.lbMessage5 = new System.Windows.Forms.Label();
            this.lbMessage6 = new System.Windows.Forms.Label();
            this.lbMessage7 = new System.Windows.Forms.Label();
            this.lbMessage8 = new System.Windows.Forms.Label();
            this.lbMessage9 = new System.Windows.Forms.Label();
            this.lbTitle = new System.Windows.Forms.Label();
            this.DisplayPropertiesLinkLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbMessage1
            // 
            resources.ApplyResources(this.lbMessage1, "lbMessage1");
            this.lbMessage1.Name = "lbMessage1";
            // 
            // lbMessage2
            // 
            resources.ApplyResources(this.lbMessage2, "lbMessage2");
            this.lbMessage2.Name = "lbMessage2";
            // 
            // lbMessage3
            // 
            resources.ApplyResources(this.lbMessage3, "lbMessage3");
            this.lbMessage3.Name = "lbMessage3";
            // 
            // lbMessage4
            // 
            resources.ApplyResources(this.lbMessage4, "lbMessage4");
            this.lbMessage4.Name = "lbMessage4";
            // 
            // lbMessage5
            // 
            resources.ApplyResources(this.lbMessage5, "lbMessage5");
            this.lbMessage5.Name = "lbMessage5";
            // 
            // lbMessage6
            // 
            resources.ApplyResources(this.lbMessage6, "lbMessage6");
            this.lbMessage6.Name = "lbMessage6";
            // 
            // lbMessage7
            // 
            resources.ApplyResources(this.lbMessage7, "lbMessage7");
            this.lbMessage7.Name = "lbMessage7";
            // 
            // lbMessage8
            // 
            resources.ApplyResources(this.lbMessage8, "lbMessage8");
            this.lbMessage8.Name = "lbMessage8";
            // 
            // lbMessage9
            // 
            resources.ApplyResources(this.lbMessage9, "lbMessage9");
            this.lbMessage9.Name = "lbMessage9";
            // 
            // lbTitle
            // 
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.Name = "lbTitle";
            // 
            // DisplayPropertiesLinkLabel
            // 
            resources.ApplyResources(this.DisplayPropertiesLinkLabel, "DisplayPropertiesLinkLabel");
            this.DisplayPropertiesLinkLabel.Name = "DisplayPropertiesLinkLabel";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.DisplayPropertiesLinkLabel);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.lbMessage9);
            this.Controls.Add(this.lbMessage8);
            this.Controls.Add(this.lbMessage7);
            this.Controls.Add(this.lbMessage6);
            this.Controls.Add(this.lbMessage5);
            this.Controls.Add(this.lbMessage4);
            this.Controls.Add(this.lbMessage3);
            this.Controls.Add(this.lbMessage2);
            this.Controls.Add(this.lbMessage1);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);

        }
		#endregion
    }
}
