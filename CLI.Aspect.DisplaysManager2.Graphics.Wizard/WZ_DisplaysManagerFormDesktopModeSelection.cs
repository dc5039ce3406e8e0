/*
 * Provides a wizard page where the user picks how two displays are used: extended, clone,
 * horizontal stretch or single. The constructor builds the controls, prepares the mode images and
 * tooltips, and leaves the page hidden. Populate binds a DisplaysManagerTask once and refreshes
 * its runtime connector while keeping the current first and second display info. Initialize then
 * shows only the modes the first display's adapter makes visible and checks the current manner.
 * The task's bPopulating flag is held true during this, so the click and check handlers ignore
 * events raised while the page is being filled in.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    /// <summary>
    /// WZ_DisplaysManagerFormDesktopModeSelection
    /// </summary>
    internal sealed class WZ_DisplaysManagerFormDesktopModeSelection : UserControl
    {
        #region New Structures

        internal StringHolder s;

        #endregion

        #region Private Member Data

        /// <summary>
        /// Null until the first Populate and cleared by Destroy; Populate binds only while it is
        /// null, and both event handlers dereference it.
        /// </summary>
        DisplaysManagerTask iTask;

        /// <summary>
        /// Copies taken in Populate so the display info can be written back after
        /// UpdateRuntimeConnector.
        /// </summary>
        DisplayInfo SecondDisplayInfo;
        DisplayInfo FirstDisplayInfo;

        private RadioButton rbExtend;
        private RadioButton rbClone;
        private PictureBox pbExtend;
        private PictureBox pbClone;
        private Label lblSelectMode;
        private Label lblExpExtend;
        private Label lblExpClone;
        internal CheckBox cbVideoMode;
        private RadioButton rbHStretch;
        private Label lblExpHStretch;
        private PictureBox pbHStretch;
        private PictureBox pbSingle;
        private RadioButton rbSingle;
        private Label lblCurrentMode;
        private Label lblExpSingle;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Construction

        /// <summary>
        /// Any exception here is logged and not rethrown, so a failure leaves a partly prepared
        /// control behind.
        /// </summary>
        internal WZ_DisplaysManagerFormDesktopModeSelection(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                ResourceManager.ApplyResources(this);

                s = stringHolder_;
                // Each mode image is cast to Bitmap, so the resources must supply bitmaps; its
                // yellow pixels are made transparent before the form reskins the picture box.
                IWZForm form = WZUI.IWZForm;

                ((Bitmap)(pbExtend.Image)).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(pbExtend);

                ((Bitmap)(pbClone.Image)).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(pbClone);

                ((Bitmap)(pbHStretch.Image)).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(pbHStretch);

                ((Bitmap)(pbSingle.Image)).MakeTransparent(Color.Yellow);
                form.ReSkinPictureBox(pbSingle);

                // Only the radio button's caption changes; its tooltip below still uses the clone
                // text.
                if (Generations.Version >= 2)
                {
                    // Renaming Clone to Duplicate
                    rbClone.Text = s.lblDuplicate.Text;
                }

                // add tip comment.
                WZUI.IWZForm.AddToolTip( rbExtend, s.lblExtendedDesktop.Text );
                WZUI.IWZForm.AddToolTip( rbClone, s.lblClone.Text);
                WZUI.IWZForm.AddToolTip( rbHStretch, s.lblHorizontalStretch.Text );
                WZUI.IWZForm.AddToolTip( cbVideoMode, s.lblVideo.Text );
                WZUI.IWZForm.AddToolTip( rbSingle, s.lblSingleDisplay.Text );

                // The page fills its parent and starts hidden; Populate shows it once a task is
                // bound.
                Dock = DockStyle.Fill;
                Hide();
            }
            catch ( Exception exception )
            {
                LogMessages.Exception ( exception );
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Populate
        /// </summary>
        internal void Populate(ITask iTask_, bool isEasyTask_)
        {
            // This check sits outside the try, so a null task throws to the caller, while failures
            // inside the try are only logged.
            if ( null == iTask_ ) LogMessages.ReportNullArgumentAndThrowException ( "iTask" );

            try
            {
                // A second call while a task is bound does nothing, so the page is not refreshed
                // until Destroy clears the task.
                if ( null == iTask )
                {
                    iTask = iTask_ as DisplaysManagerTask;

                    // store FirstDisplayInfo and SecondDisplayInfo
                    iTask.bPopulating = true;

                    // Whatever UpdateRuntimeConnector leaves in the current display info is
                    // replaced by the values read here.
                    FirstDisplayInfo = iTask.CurrentFirstDisplayInfo;
                    SecondDisplayInfo = iTask.CurrentSecondDisplayInfo;

                    iTask.UpdateRuntimeConnector();

                    iTask.CurrentFirstDisplayInfo = FirstDisplayInfo;
                    iTask.CurrentSecondDisplayInfo = SecondDisplayInfo;

                    // Initialize looks up the adapter through CurrentFirstDisplayInfo, so the
                    // restore above must happen first.
                    Initialize(isEasyTask_);

                    BringToFront();
                    Show();

                    // If an exception is thrown before this line, the flag stays true and iTask
                    // stays bound.
                    iTask.bPopulating = false;
                }
            }
            catch (Exception exception)
            {
                LogMessages.Exception(exception);
            }
        }

        /// <summary>
        /// Destroy
        /// </summary>
        internal void Destroy()
        {
            Hide();
            // Clearing the task lets the next Populate bind and initialise again.
            iTask = null;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            // Managed resources are released only on an explicit dispose, not from a finalizer.
            if(isDisposing_ && (null != components) )
            {
                components.Dispose();
            }

            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Populate Form using Current Setting
        /// </summary>
        void Initialize(bool isEasyTask_)
        {
            bool is_extend_available = false;
            bool is_clone_available = false;
            bool is_stretch_available = false;

            // Setting Checked raises CheckedChanged, but bPopulating is true during Populate, so
            // the handler does not write the value back. The checkbox is disabled while the
            // current manner is Stretch_.
            if (isEasyTask_)
            {
                cbVideoMode.Checked = (iTask as WZ_DisplaysManagerTaskE_EasySetup).bMMVideoSettingRequested;
                cbVideoMode.Enabled = !(Mannerism.Stretch_ == iTask.CurrentManner_);
            }

            // Availability comes from the adapter of the first display only. A mode counts as
            // available only when VisibleToPRIRETIA is true.
            var adapter = iTask.IDisplayManagerCCAAContext_.GetAdapter(iTask.CurrentFirstDisplayInfo);

            // Get Usabilities
            var usability_extend = adapter.UsabilityDisplaysManagerExtended;
            is_extend_available = (usability_extend.VisibleToPRIRETIA == true);

            var usability_clone = adapter.UsabilityDisplaysManagerClone;
            is_clone_available = (usability_clone.VisibleToPRIRETIA == true);

            var usability_stretch = adapter.UsabilityDisplaysManagerStretch;
            is_stretch_available = (usability_stretch.VisibleToPRIRETIA == true);

            // Show only the Manners available according to Usability
            pbExtend.Visible = is_extend_available;
            rbExtend.Visible = is_extend_available;
            lblExpExtend.Visible = is_extend_available;

            pbClone.Visible = is_clone_available;
            rbClone.Visible = is_clone_available;
            lblExpClone.Visible = is_clone_available;

            pbHStretch.Visible = is_stretch_available;
            rbHStretch.Visible = is_stretch_available;
            lblExpHStretch.Visible = is_stretch_available;

            // The single-display option appears only outside the easy setup task.
            pbSingle.Visible = !isEasyTask_;
            rbSingle.Visible = !isEasyTask_;
            lblExpSingle.Visible = !isEasyTask_;

            // video mode option only in Easy Setup when step5 exists
            cbVideoMode.Visible = isEasyTask_ && (null != (iTask as WZ_DisplaysManagerTaskE_EasySetup).step5);

            // reset all radio button
            rbExtend.Checked = false;
            rbClone.Checked = false;
            rbHStretch.Checked = false;
            rbSingle.Checked = false;

            // hide all mode label
            lblCurrentMode.Visible = false;

            // select current manner.
            switch (iTask.CurrentManner_)
            {
                // The current-mode label goes 4 pixels right of the chosen radio button at the
                // same top; with rbExtend.Right 120 and Top 40 it lands at (124, 40).
                case Mannerism.Extended_:
                    lblCurrentMode.Visible = true;
                    lblCurrentMode.Location = new Point(rbExtend.Right + 4, rbExtend.Top);
                    rbExtend.Checked = true;
                    break;

                case Mannerism.Clone_:
                    lblCurrentMode.Visible = true;
                    lblCurrentMode.Location = new Point(rbClone.Right + 4, rbClone.Top);
                    rbClone.Checked = true;
                    break;

                case Mannerism.Stretch_:
                    lblCurrentMode.Visible = true;
                    lblCurrentMode.Location = new Point(rbHStretch.Right + 4, rbHStretch.Top);
                    rbHStretch.Checked = true;
                    break;

                // No radio button is checked, not even rbSingle, and the current-mode label stays
                // hidden.
                case Mannerism.Single_: //no rb to check
                    break;

                // For any other manner, the first available mode in the order extend, clone,
                // stretch is checked; if none is available nothing is checked. RequestedManner_ is
                // not changed here.
                default:
                    lblCurrentMode.Visible = false;
                    if (is_extend_available)
                    {
                        rbExtend.Checked = true;
                    }
                    else if (is_clone_available)
                    {
                        rbClone.Checked = true;
                    }
                    else if (is_stretch_available)
                    {
                        rbHStretch.Checked = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// Mirrors the checkbox into the easy setup task's bMMVideoSettingRequested, but only once
        /// population has finished.
        /// </summary>
        private void cbVideoMode_CheckedChanged(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
                return;

            (iTask as WZ_DisplaysManagerTaskE_EasySetup).bMMVideoSettingRequested = cbVideoMode.Checked;
        }

        /// <summary>
        /// Shared Click handler for all four radio buttons. It picks the manner by the control's
        /// Name string, so renaming a control sends it to the default branch. A click that leaves
        /// the button unchecked does not change RequestedManner_.
        /// </summary>
        void RadioButton_Clicked(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
                return;

            RadioButton rb = sender as RadioButton;

            switch (rb.Name)
            {
                case "rbExtend":
                    if (rb.Checked)
                    {
                        iTask.RequestedManner_ = Mannerism.Extended_;
                    }
                    break;

                case "rbClone":
                    if (rb.Checked)
                    {
                        iTask.RequestedManner_ = Mannerism.Clone_;
                    }
                    break;

                case "rbSingle":
                    if (rb.Checked)
                    {
                        iTask.RequestedManner_ = Mannerism.Single_;
                    }
                    break;

                case "rbHStretch":
                    if (rb.Checked)
                    {
                        iTask.RequestedManner_ = Mannerism.Stretch_;
                        // Unchecking raises CheckedChanged, and since bPopulating is false here,
                        // bMMVideoSettingRequested is set to false as well.
                        cbVideoMode.Checked = false;
                    }
                    break;

                default:
                    break;
            }
            // Runs on every click, so the checkbox is re-enabled as soon as any manner other than
            // Stretch_ is requested.
            cbVideoMode.Enabled = !(iTask.RequestedManner_ == Mannerism.Stretch_);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the controls, applies texts, positions and images from the resource file, and
        /// wires the Click handlers of the radio buttons and the CheckedChanged handler of the
        /// checkbox, with layout suspended until all are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysManagerFormDesktopModeSelection));
            this.lblSelectMode = new System.Windows.Forms.Label();
            this.lblExpExtend = new System.Windows.Forms.Label();
            this.rbExtend = new System.Windows.Forms.RadioButton();
            this.rbClone = new System.Windows.Forms.RadioButton();
            this.lblExpClone = new System.Windows.Forms.Label();
            this.rbHStretch = new System.Windows.Forms.RadioButton();
            this.lblExpHStretch = new System.Windows.Forms.Label();
            this.pbExtend = new System.Windows.Forms.PictureBox();
            this.pbClone = new System.Windows.Forms.PictureBox();
            this.pbHStretch = new System.Windows.Forms.PictureBox();
            this.cbVideoMode = new System.Windows.Forms.CheckBox();
            this.pbSingle = new System.Windows.Forms.PictureBox();
            this.rbSingle = new System.Windows.Forms.RadioButton();
            this.lblCurrentMode = new System.Windows.Forms.Label();
            this.lblExpSingle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbExtend)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClone)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHStretch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSingle)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSelectMode
            // 
            this.lblSelectMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblSelectMode, "lblSelectMode");
            this.lblSelectMode.Name = "lblSelectMode";
            // 
            // lblExpExtend
            // 
            this.lblExpExtend.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblExpExtend, "lblExpExtend");
            this.lblExpExtend.Name = "lblExpExtend";
            // 
            // rbExtend
            // 
            resources.ApplyResources(this.rbExtend, "rbExtend");
            this.rbExtend.Name = "rbExtend";
            this.rbExtend.Click += new System.EventHandler(this.RadioButton_Clicked);
            // 
            // rbClone
            // 
            resources.ApplyResources(this.rbClone, "rbClone");
            this.rbClone.Name = "rbClone";
            this.rbClone.Click += new System.EventHandler(this.RadioButton_Clicked);
            // 
            // lblExpClone
            // 
            this.lblExpClone.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblExpClone, "lblExpClone");
            this.lblExpClone.Name = "lblExpClone";
            // 
            // rbHStretch
            // 
            resources.ApplyResources(this.rbHStretch, "rbHStretch");
            this.rbHStretch.Name = "rbHStretch";
            this.rbHStretch.Click += new System.EventHandler(this.RadioButton_Clicked);
            // 
            // lblExpHStretch
            // 
            this.lblExpHStretch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblExpHStretch, "lblExpHStretch");
            this.lblExpHStretch.Name = "lblExpHStretch";
            // 
            // pbExtend
            // 
            resources.ApplyResources(this.pbExtend, "pbExtend");
            this.pbExtend.Name = "pbExtend";
            this.pbExtend.TabStop = false;
            // 
            // pbClone
            // 
            resources.ApplyResources(this.pbClone, "pbClone");
            this.pbClone.Name = "pbClone";
            this.pbClone.TabStop = false;
            // 
            // pbHStretch
            // 
            resources.ApplyResources(this.pbHStretch, "pbHStretch");
            this.pbHStretch.Name = "pbHStretch";
            this.pbHStretch.TabStop = false;
            // 
            // cbVideoMode
            // 
            resources.ApplyResources(this.cbVideoMode, "cbVideoMode");
            this.cbVideoMode.Name = "cbVideoMode";
            this.cbVideoMode.CheckedChanged += new System.EventHandler(this.cbVideoMode_CheckedChanged);
            // 
            // pbSingle
            // 
            resources.ApplyResources(this.pbSingle, "pbSingle");
            this.pbSingle.Name = "pbSingle";
            this.pbSingle.TabStop = false;
            // 
            // rbSingle
            // 
            resources.ApplyResources(this.rbSingle, "rbSingle");
            this.rbSingle.Name = "rbSingle";
            this.rbSingle.Click += new System.EventHandler(this.RadioButton_Clicked);
            // 
            // lblCurrentMode
            // 
            this.lblCurrentMode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblCurrentMode, "lblCurrentMode");
            this.lblCurrentMode.Name = "lblCurrentMode";
            // 
            // lblExpSingle
            // 
            this.lblExpSingle.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblExpSingle, "lblExpSingle");
            this.lblExpSingle.Name = "lblExpSingle";
            // 
            // WZ_DisplaysManagerFormDesktopModeSelection
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblExpSingle);
            this.Controls.Add(this.lblCurrentMode);
            this.Controls.Add(this.rbSingle);
            this.Controls.Add(this.pbSingle);
            this.Controls.Add(this.cbVideoMode);
            this.Controls.Add(this.pbHStretch);
            this.Controls.Add(this.pbClone);
            this.Controls.Add(this.pbExtend);
            this.Controls.Add(this.rbHStretch);
            this.Controls.Add(this.lblExpHStretch);
            this.Controls.Add(this.rbClone);
            this.Controls.Add(this.lblExpClone);
            this.Controls.Add(this.rbExtend);
            this.Controls.Add(this.lblExpExtend);
            this.Controls.Add(this.lblSelectMode);
            this.Name = "WZ_DisplaysManagerFormDesktopModeSelection";
            ((System.ComponentModel.ISupportInitialize)(this.pbExtend)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbClone)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHStretch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbSingle)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }// WZ_DisplaysManagerFormDesktopModeSelection
}
