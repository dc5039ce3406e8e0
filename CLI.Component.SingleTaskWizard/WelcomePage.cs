/*
 * Provides the first wizard step, a UserControl that WizardForm shows inside its own client area.
 * On load it sets the customer welcome image when branding calls for it, adds tooltips from the
 * form's string holder, selects the basic option and hides the adapter text. The checked radio
 * button decides the next step: basic leads to the form's SelStep and advanced gives none. Showing
 * the step adds it to the form and rearranges the form's buttons so only Next and Exit appear.
 * Clicking the checkbox writes the HideWelcomePage setting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Wizard.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.SingleTaskWizard
{
    internal sealed partial class WelcomePage : UserControl, IStep
    {
        internal WelcomePage(WizardForm mainForm_)
        {
            // ApplyResources runs after InitializeComponent so the localized strings land on
            // controls that already exist.
            InitializeComponent();

            // Setup localized strings
            ResourceManager.ApplyResources(this);

            MainForm_ = mainForm_;
        }

        /// <summary>
        /// One fixed name backs InstanceName, name and PersistentName; the PersistentName setter
        /// discards its value.
        /// </summary>
        private string _Name = "WelcomePage";
        public string InstanceName
        {
            get { return _Name; }
        }
        public string name
        {
            get { return _Name; }
        }
        public string PersistentName
        {
            get { return _Name; }
            set { }
        }
        private String PersistentID_ = String.Empty;
        public string PersistentID
        {
            get { return PersistentID_; }
            set { PersistentID_ = value; }
        }

        private WizardForm MainForm_;

        #region IStep

        public bool HasBackButton
        {
            get { return false; }
        }
        public bool HasNextButton
        {
            get { return true; }
        }
        public bool HasAdvancedButton
        {
            get { return false; }
        }
        public bool HasFinishButton
        {
            get { return false; }
        }
        public bool HasExitButton
        {
            get { return true; }
        }
        public bool HasStartOverButton
        {
            get { return false; }
        }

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
        public string[] Description
        {
            get { return null; }
        }
        public System.Drawing.Image Banner
        {
            get { return null; }
        }
        /// <summary>
        /// Basic leads to the form's SelStep; with the advanced option checked this returns null.
        /// </summary>
        public IStep NextStep
        {
            get
            {
                if (rdBtnBasic.Checked)
                    return MainForm_.SelStep;
                else
                    return null;
            }
        }
        public bool NextStepIsAvailable
        {
            get { return true; }
        }
        public IStep PrevStep
        {
            get { return null; }
        }

        /// <summary>
        /// Adds the page to the form and brings it to the front on every visit, then resets the
        /// buttons so they match this page whatever step came before.
        /// </summary>
        public void ShowStep(ITask iTask)
        {
            MainForm_.Controls.Add(this);
            this.BringToFront();
            this.Show();
            UpdateButtonStatus();
        }
        /// <summary>
        /// Hides the page and takes it out of the form's controls; ShowStep adds it again on the
        /// next visit.
        /// </summary>
        public void HideStep(ITask iTask, bool movingForward)
        {
            this.Controls.Remove(this);
            this.Hide();
            MainForm_.Controls.Remove(this);
        }

        #endregion
        private void WelcomePage_Load(object sender, System.EventArgs e)
        {
            Initialize();
        }

        /// <summary>
        /// Right-aligns Next 10 pixels from the form's right edge and puts Exit 5 pixels to its
        /// left. For example, with a form width of 500 and buttons 75 wide, Next starts at x 415
        /// and Exit at x 335.
        /// </summary>
        private void UpdateButtonStatus()
        {
            if (MainForm_ != null)
            {
                MainForm_.btnAdvanced.Visible = false;
	            MainForm_.btnFinish.Visible = false;
	            MainForm_.btnBack.Visible = false;
                MainForm_.btnStartOver.Visible = false;

	            MainForm_.btnExit.Visible = true;
	            MainForm_.btnNext.Visible = true;
	            MainForm_.btnNext.Location = new Point(MainForm_.Width-MainForm_.btnNext.Width-10, MainForm_.btnNext.Top );
                MainForm_.btnExit.Location = new Point(MainForm_.btnNext.Left - MainForm_.btnExit.Width - 5, MainForm_.btnExit.Top);
            }
        }

        /// <summary>
        /// Only customer branding replaces the designer image, and only when Brandings supplies
        /// wzWelcomeImage; otherwise pbWelcome keeps its resource image.
        /// </summary>
        private void SetupImages()
        {
            System.Drawing.Image image;

            if (BrandingType.CustomerBranding == MainForm_.WZ_.BrandingType)
            {
                if (Brandings.TryGetImage(out image, "wzWelcomeImage"))
                {
                    this.pbWelcome.Image = image;
                }
            }
        }

        private void Initialize()
        {
            SetupImages();
            SetupToolTips();
            UpdateButtonStatus();

            // Basic is selected on every load, so NextStep leads to SelStep unless the user picks
            // the advanced option.
            rdBtnBasic.Checked = true;
            rdBtnAdv.Checked = !rdBtnBasic.Checked;

            if (MainForm_ != null)
                MainForm_.HideAdapterText(true);
        }

        private void SetupToolTips()
        {
            if (MainForm_ != null)
            {
                MainForm_.AddToolTip(rdBtnBasic, MainForm_.StringHolder.lblBasicRadioTT.Text);
                MainForm_.AddToolTip(rdBtnAdv, MainForm_.StringHolder.lblAdvRadioTT.Text);
                MainForm_.AddToolTip(cbHide, MainForm_.StringHolder.lblHideCBTT.Text);
            }
        }

        /// <summary>
        /// Writes the checkbox state as the text of a bool under the wizard prefixes on every
        /// click, so the stored value follows each toggle.
        /// </summary>
        private void cbDontShow_Click(object sender, System.EventArgs e)
        {
            Settings.WriteSetting(WizardForm.Wizard_Prefixes, "HideWelcomePage", cbHide.Checked.ToString());
        }
    }
}
