namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    partial class WelcomePage
    {
        /// &lt;summary&gt; 
        /// Required designer variable.
        /// &lt;/summary&gt;
        private System.ComponentModel.Container components = null;

        /// &lt;summary&gt; 
        /// Clean up any resources being used.
        /// &lt;/summary&gt;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// &lt;summary&gt; 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// &lt;/summary&gt;
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.lblClickNext = new System.Windows.Forms.Label();
            this.cbHide = new System.Windows.Forms.CheckBox();
            this.rdBtnAdv = new System.Windows.Forms.RadioButton();
            this.rdBtnBasic = new System.Windows.Forms.RadioButton();
            this.lblChooseOption = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pbWelcome = new System.Windows.Forms.PictureBox();
            this.lblDecriptionForEasySetup = new System.Windows.Forms.Label();
            this.lblDesriptionForAdvancedView = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).BeginInit();
            this.SuspendLayout();
            // 
            // lblClickNext
            // 
            this.lblClickNext.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblClickNext, "lblClickNext");
            this.lblClickNext.Name = "lblClickNext";
            // 
            // cbHide
            // 
            resources.ApplyResources(this.cbHide, "cbHide");
            this.cbHide.Name = "cbHide";
            this.cbHide.Click += new System.EventHandler(this.cbDontShow_Click);
            // 
            // rdBtnAdv
            // 
            resources.ApplyResources(this.rdBtnAdv, "rdBtnAdv");
            this.rdBtnAdv.Name = "rdBtnAdv";
            // 
            // rdBtnBasic
            // 
            resources.ApplyResources(this.rdBtnBasic, "rdBtnBasic");
            this.rdBtnBasic.Name = "rdBtnBasic";
            // 
            // lblChooseOption
            // 
            this.lblChooseOption.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblChooseOption, "lblChooseOption");
            this.lblChooseOption.Name = "lblChooseOption";
            // 
            // lblTitle
            // 
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // pbWelcome
            // 
            resources.ApplyResources(this.pbWelcome, "pbWelcome");
            this.pbWelcome.Name = "pbWelcome";
            this.pbWelcome.TabStop = false;
            // 
            // lblDecriptionForEasySetup
            // 
            this.lblDecriptionForEasySetup.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDecriptionForEasySetup, "lblDecriptionForEasySetup");
            this.lblDecriptionForEasySetup.Name = "lblDecriptionForEasySetup";
            // 
            // lblDesriptionForAdvancedView
            // 
            this.lblDesriptionForAdvancedView.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDesriptionForAdvancedView, "lblDesriptionForAdvancedView");
            this.lblDesriptionForAdvancedView.Name = "lblDesriptionForAdvancedView";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // WelcomePage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblDesriptionForAdvancedView);
            this.Controls.Add(this.lblDecriptionForEasySetup);
            this.Controls.Add(this.lblClickNext);
            this.Controls.Add(this.cbHide);
            this.Controls.Add(this.rdBtnAdv);
            this.Controls.Add(this.rdBtnBasic);
            this.Controls.Add(this.lblChooseOption);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.pbWelcome);
            this.Name = "WelcomePage";
            this.Load += new System.EventHandler(this.WelcomePage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbWelcome)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblClickNext;
        private System.Windows.Forms.Label lblChooseOption;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDecriptionForEasySetup;
        private System.Windows.Forms.Label lblDesriptionForAdvancedView;
        private System.Windows.Forms.PictureBox pbWelcome;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox cbHide;
        private System.Windows.Forms.RadioButton rdBtnAdv;
        private System.Windows.Forms.RadioButton rdBtnBasic;


    }
}
