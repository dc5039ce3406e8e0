/*
 * A wizard's opening page: a user control where the user picks a basic or an alternative path with
 * two radio buttons, and can tick a box to hide the page. The owning wizard form is passed to the
 * constructor and used throughout. It supplies button visibility and placement, tooltip strings
 * and branding, and it is the container the page adds itself to in ShowStep and removes itself
 * from in HideStep. On Load, Initialize sets the image, the tooltips and the buttons, then selects
 * the basic option. NextStep turns that choice into the form's SelStep or null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.CLI.Foundation;
namespace VELVIVEX.CLI.Component.Wizard
{
    internal sealed class WelcomePage : UserControl, IStep, INamed
    {
        /// <summary>
        /// Owning wizard form, set once in the constructor. Several methods check it for null
        /// before touching the form.
        /// </summary>
        private WizardForm MainForm_;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Label lblClickNext;
        private System.Windows.Forms.Label lblChooseOption;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDecriptionForEasySetup;
        private System.Windows.Forms.Label lblDesriptionForAdvancedView;
        private System.Windows.Forms.PictureBox pbWelcome;
        private Label label1;
        private CheckBox cbHide;
        private RadioButton rdBtnAdv;
        private RadioButton rdBtnBasic;

        private void WelcomePage_Load(object sender, EventArgs e)
        {
            this.Initialize();
        }

        // Update button status
        private void UpdateButtonStatus()
        {
            if (null != MainForm_)
            {
                MainForm_.btnAdvanced.Visible = false;
                MainForm_.btnFinish.Visible = false;
                MainForm_.btnBack.Visible = false;
                MainForm_.btnStartOver.Visible = false;
                MainForm_.btnExit.Visible = true;
                MainForm_.btnNext.Visible = true;

                // Next is right-aligned 10 pixels inside the form's width, and Exit sits 5 pixels
                // to its left. For a 600-wide form with 75-wide buttons, Next.Left is 515 and
                // Exit.Left is 435. Next must be moved first because Exit's position is computed
                // from Next.Left.
                MainForm_.btnNext.Location = new System.Drawing.Point(MainForm_.Width - MainForm_.btnNext.Width - 10, MainForm_.btnNext.Top);
                MainForm_.btnExit.Location = new System.Drawing.Point(MainForm_.btnNext.Left - MainForm_.btnExit.Width - 5, MainForm_.btnExit.Top);

            }
        }

        private void SetupImages() 
        {
            Image img;
            // The branded image replaces the designer image only under customer branding, and only
            // when the lookup succeeds. Otherwise the resource image stays.
            if (BrandingType.CustomerBranding == MainForm_.WZ_.BrandingType)
            {
                if (Brandings.TryGetImage(out img, "wzWelcomeImage"))
                    this.pbWelcome.Image = img;
            }
        }

        private void Initialize()
        {
            SetupImages();
            SetupToolTips();
            this.UpdateButtonStatus();

            // Each run of Initialize resets the choice to the basic option.
            rdBtnBasic.Checked = true;
            rdBtnAdv.Checked = !rdBtnBasic.Checked;
            if (null != MainForm_) 
            {
                MainForm_.HideAdapterText(true);
            }
        }

        private void SetupToolTips()
        {
            if (null != MainForm_)
            {
                // One product type gets its own title text and its own tooltip strings from the
                // form's string holder. All other types keep the resource title and use the
                // general tooltips.
                if (Generations.ProductType == AppProductType.CCCPro)
                {
                    lblTitle.Text = MainForm_.StringHolder.lblCCCProTitle.Text;
                    MainForm_.AddToolTip(rdBtnBasic, MainForm_.StringHolder.lblCCCProBasicRadioTT.Text);
                    MainForm_.AddToolTip(rdBtnAdv, MainForm_.StringHolder.lblCCCProAdvRadioTT.Text);
                    MainForm_.AddToolTip(cbHide, MainForm_.StringHolder.lblCCCProHideCBTT.Text);
                }
                else
                {
                    MainForm_.AddToolTip(rdBtnBasic, MainForm_.StringHolder.lblBasicRadioTT.Text);
                    MainForm_.AddToolTip(rdBtnAdv, MainForm_.StringHolder.lblAdvRadioTT.Text);
                    MainForm_.AddToolTip(cbHide, MainForm_.StringHolder.lblHideCBTT.Text);
                }
            }
        }

        private void cbDontShow_Click(Object sender, System.EventArgs e)
        {
            // Runs on every click and stores the checkbox state as "True" or "False" under the
            // wizard prefix, so the last click wins.
            Settings.WriteSetting(WizardForm.Wizard_Prefixes, "HideWelcomePage", cbHide.Checked.ToString());
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region INamed Members
        /// <summary>
        /// Fixed value returned by name, InstanceName and PersistentName alike.
        /// </summary>
        private string _Name = "WelcomePage";
        /// <summary>
        /// Backing value for PersistentID. It starts empty until the owner assigns one.
        /// </summary>
        private string PersistentID_ = string.Empty;

        #endregion

        internal WelcomePage(WizardForm mainForm_)
        {
            // Required for Windows Form Designer support
            InitializeComponent();
            
            // Runs after InitializeComponent, so every child control already exists when these
            // resources are applied.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            MainForm_ = mainForm_;
        }

        #region IStep Members
        /// <summary>
        /// Together these flags describe a page with only Next and Exit. This matches the
        /// visibility that UpdateButtonStatus sets on the form.
        /// </summary>
        public Boolean HasBackButton
        {
            get { return false; }
        }

        public Boolean HasNextButton
        {
            get { return true; }
        }

        public Boolean HasAdvancedButton
        {
            get { return false; }
        }

        public Boolean HasFinishButton
        {
            get { return false; }
        }

        public Boolean HasExitButton
        {
            get { return true; }
        }

        public Boolean HasStartOverButton
        {
            get { return false; }
        }


        /// <summary>
        /// Left empty: the page's setup runs from the Load handler through Initialize.
        /// </summary>
        public void UpdateStep()
        {
        }

        public void PrepareStep()
        {
        }

        public string Title
        {
            get { return null; }
        }

        public String[] Description
        {
            get { return null; }
        }

        public System.Drawing.Image Banner
        {
            get { return null; }
        }

        public IStep NextStep
        {
            get { 
                // The basic option leads to the form's SelStep. The other option yields null, and
                // the form decides what to do with that.
                if(this.rdBtnBasic.Checked)
                    return this.MainForm_.SelStep;
                else
                    return null;
            }
        }

        /// <summary>
        /// Always true, so neither radio choice ever blocks moving on.
        /// </summary>
        public Boolean NextStepIsAvailable
        {
            get 
            {
                return true;
            }
        }

        public IStep PrevStep
        {
            // No previous step, which is consistent with HasBackButton being false.
            get { return null; }
        }

        public void ShowStep(ITask iTask)
        {
            // The page attaches itself to the form on every visit and re-applies the button layout
            // each time it is shown.
            MainForm_.Controls.Add(this);
            BringToFront();
            Show();
            UpdateButtonStatus();
        }

        public void HideStep(ITask iTask, Boolean movingForward)
        {

            this.Controls.Remove(this);
            this.Hide();
            // Detaching from the form's controls undoes the Add in ShowStep, so the next ShowStep
            // can add the page again.
            this.MainForm_.Controls.Remove(this);
        }

        #endregion

        #region INamed Members

        public string name
        {
            get { return _Name; }
        }

        public string InstanceName
        {
            get
            {
                return _Name;
            }
        }

        public string PersistentName
        {
            get { return _Name; }
            // Assignments are ignored, so PersistentName always reads the fixed name.
            set
            {
                // Do nothing.
            }
        }

        public string PersistentID
        {
            get { return PersistentID_; }
            set { PersistentID_ = value; }
        }

        #endregion

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.lblClickNext.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblChooseOption.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblChooseOption, "lblChooseOption");
            this.lblChooseOption.Name = "lblChooseOption";
            // 
            // lblTitle
            // 
            this.lblTitle.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblDecriptionForEasySetup.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDecriptionForEasySetup, "lblDecriptionForEasySetup");
            this.lblDecriptionForEasySetup.Name = "lblDecriptionForEasySetup";
            // 
            // lblDesriptionForAdvancedView
            // 
            this.lblDesriptionForAdvancedView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDesriptionForAdvancedView, "lblDesriptionForAdvancedView");
            this.lblDesriptionForAdvancedView.Name = "lblDesriptionForAdvancedView";
            // 
            // label1
            // 
            this.label1.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
    }
}
