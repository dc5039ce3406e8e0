/*
 * Implements the wizard page where the user picks a desktop mode for a graphics adapter's displays
 * (Extended, Clone, Stretch or Single) and, in the easy setup, whether to request the video
 * setting. The constructor builds, skins and hides the control; Populate then binds a
 * DisplaysManagerTask, shows the options the adapter allows and preselects one. The two
 * CheckedChanged handlers write the user's later choices back into that task, and they read the
 * task that Populate stored. While Populate sets checked states itself, the task's bPopulating
 * flag makes those handlers return early. Destroy hides the page and drops the task.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    internal sealed class WZ_DisplaysManagerFormDesktopModeSelection : UserControl
    {
        /// <summary>
        /// Any exception during setup is logged and not rethrown, so the control can be left partly
        /// initialized.
        /// </summary>
        internal WZ_DisplaysManagerFormDesktopModeSelection(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                // Runs after InitializeComponent so that the controls it works on already exist.
                ResourceManager.ApplyResources(this);

                // Stored before the tooltip calls below, which read label texts from it.
                s = stringHolder_;
                IWZForm wzForm = WZUI.IWZForm;
                ((Bitmap)pbExtend.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(pbExtend);
                ((Bitmap)pbClone.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(pbClone);
                ((Bitmap)pbHStretch.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(pbHStretch);
                ((Bitmap)pbSingle.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(pbSingle);

                // Tooltip texts reuse the localized label strings from the string holder.
                WZUI.IWZForm.AddToolTip(rbExtend, s.lblExtendedDesktop.Text);
                WZUI.IWZForm.AddToolTip(rbClone, s.lblClone.Text);
                WZUI.IWZForm.AddToolTip(rbHStretch, s.lblHorizontalStretch.Text);
                WZUI.IWZForm.AddToolTip(cbVideoMode, s.lblVideo.Text);
                WZUI.IWZForm.AddToolTip(rbSingle, s.lblSingleDisplay.Text);

                // When Generations.Version is 2 or more, the Clone option shows the lblDuplicate
                // text instead.
                if (Generations.Version >= 2)
                {
                    rbClone.Text = s.lblDuplicate.Text;
                }

                // The control fills its host and stays hidden until Populate shows it.
                Dock = DockStyle.Fill;
                Hide();
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        internal void Populate(ITask iTask_, bool isEasyTask_)
        {
            if (null == iTask_)
            {
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            }
            // The events raised by the Checked assignments below reach the handlers, which check
            // this field's bPopulating flag.
            iTask = iTask_ as DisplaysManagerTask;

            try
            {
                // Setting the Checked and Visible properties below raises CheckedChanged. With
                // this flag set, the handlers return early and cannot overwrite SelectedMode or
                // the video flag.
                iTask.bPopulating = true;
                bool isExtendedDesktopVisible = false;
                bool isCloneVisible = false;
                bool isStretchVisible = false;

                if (isEasyTask_)
                {
                    // Only the easy setup restores the checkbox from the task's saved request.
                    cbVideoMode.Checked = (iTask as WZ_DisplaysManagerTaskE_EasySetup).bMMVideoSettingRequested;

                    // Both branches read visibility from the adapter at currentSelectiveIndex.
                    SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[iTask.currentSelectiveIndex] as SGraphicsAdapter;
                    isExtendedDesktopVisible = sGraphicsAdapter.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA;
                    isCloneVisible = sGraphicsAdapter.UsabilityDisplaysManagerClone.VisibleToPRIRETIA;
                    isStretchVisible = sGraphicsAdapter.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA;
                }
                else
                {
                    SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[iTask.currentSelectiveIndex] as SGraphicsAdapter;
                    DisplaysManagerInfo sDisplaysManager = sGraphicsAdapter.DisplaysManagerInfo;
                    isExtendedDesktopVisible = sGraphicsAdapter.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA;
                    isCloneVisible = sGraphicsAdapter.UsabilityDisplaysManagerClone.VisibleToPRIRETIA;
                    isStretchVisible = sGraphicsAdapter.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA;
                }

                pbExtend.Visible = isExtendedDesktopVisible;
                rbExtend.Visible = isExtendedDesktopVisible;
                lblExpExtend.Visible = isExtendedDesktopVisible;
                pbClone.Visible = isCloneVisible;
                rbClone.Visible = isCloneVisible;
                lblExpClone.Visible = isCloneVisible;
                pbHStretch.Visible = isStretchVisible;
                rbHStretch.Visible = isStretchVisible;
                lblExpHStretch.Visible = isStretchVisible;

                // Single is offered only outside the easy setup. The video checkbox is offered
                // only in the easy setup, and only when the task's step5 is not null.
                pbSingle.Visible = !isEasyTask_;
                rbSingle.Visible = !isEasyTask_;
                lblExpSingle.Visible = !isEasyTask_;
                cbVideoMode.Visible = isEasyTask_ && null != (iTask as WZ_DisplaysManagerTaskE_EasySetup).step5;

                // All four options are cleared first. If the default case below finds no visible
                // mode, none stays checked and SelectedMode keeps its previous value.
                rbExtend.Checked = false;
                rbClone.Checked = false;
                rbHStretch.Checked = false;
                rbSingle.Checked = false;
                lblCurrentMode.Visible = true;

                // The active mode is checked, and lblCurrentMode is placed 4 pixels right of its
                // radio button, top-aligned. For example, rbClone.Right 200 and Top 60 put the
                // label at (204, 60). Single and any other mode fall to the default case, which
                // hides the label and picks the first visible of Extended, Clone and Stretch.
                switch (iTask.currMode)
                {
                    case Mannerism.Extended:
                        lblCurrentMode.Location = new Point(rbExtend.Right + 4, rbExtend.Top);
                        rbExtend.Checked = true;
                        iTask.SelectedMode = Mannerism.Extended;
                        break;
                    case Mannerism.Clone:
                        lblCurrentMode.Location = new Point(rbClone.Right + 4, rbClone.Top);
                        rbClone.Checked = true;
                        iTask.SelectedMode = Mannerism.Clone;
                        break;
                    case Mannerism.Stretch:
                        lblCurrentMode.Location = new Point(rbHStretch.Right + 4, rbHStretch.Top);
                        rbHStretch.Checked = true;
                        iTask.SelectedMode = Mannerism.Stretch;
                        break;
                    default:
                        lblCurrentMode.Visible = false;
                        if (isExtendedDesktopVisible)
                        {
                            rbExtend.Checked = true;
                            iTask.SelectedMode = Mannerism.Extended;
                        }
                        else if (isCloneVisible)
                        {
                            rbClone.Checked = true;
                            iTask.SelectedMode = Mannerism.Clone;
                        }
                        else if (isStretchVisible)
                        {
                            rbHStretch.Checked = true;
                            iTask.SelectedMode = Mannerism.Stretch;
                        }
                        break;
                }
                if (isEasyTask_)
                {
                    // Stretch disables the video checkbox and clears both the box and the task's
                    // request. For example, currMode Stretch leaves the box unchecked and the flag
                    // false.
                    cbVideoMode.Enabled = (Mannerism.Stretch != iTask.SelectedMode);
                    if (!cbVideoMode.Enabled)
                    {
                        cbVideoMode.Checked = false;
                        (iTask as WZ_DisplaysManagerTaskE_EasySetup).bMMVideoSettingRequested = false;
                    }
                }
                // Brought to front before showing, so this page sits above any sibling pages in
                // the same host.
                BringToFront();
                Show();
                iTask.bPopulating = false;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Hides the page and releases the task. Populate has to bind a task again before the page
        /// is used.
        /// </summary>
        internal void Destroy()
        {
            Hide();
            iTask = null;
        }

        protected override void Dispose(bool isDisposing_)
        {
            if ((isDisposing_) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Shared by all four radio buttons and told apart by the Name values set in
        /// InitializeComponent. CheckedChanged fires both for the button being unchecked and for
        /// the one being checked, so only the checked one writes SelectedMode.
        /// </summary>
        private void radioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
            {
                return;
            }

            RadioButton rb = sender as RadioButton;
            switch (rb.Name)
            {
                case "rbExtend":
                    if (rb.Checked) iTask.SelectedMode = Mannerism.Extended;
                    break;
                case "rbClone":
                    if (rb.Checked) iTask.SelectedMode = Mannerism.Clone;
                    break;
                case "rbHStretch":
                    if (rb.Checked)
                    {
                        iTask.SelectedMode = Mannerism.Stretch;
                        // Unchecking the box here raises cbVideoMode_CheckedChanged, which clears
                        // the task's video request.
                        cbVideoMode.Checked = false;
                    }
                    break;
                case "rbSingle":
                    if (rb.Checked) 
                    {
                        iTask.SelectedMode = Mannerism.Single;
                    }
                    break;
            }
            
            // Recomputed after every change, so the checkbox is enabled again when the user leaves
            // Stretch.
            cbVideoMode.Enabled = (iTask.SelectedMode != Mannerism.Stretch);
        }

        /// <summary>
        /// Copies the checkbox state into the easy setup task. During Populate it is skipped, and
        /// Populate writes that flag directly.
        /// </summary>
        private void cbVideoMode_CheckedChanged(object sender, EventArgs e)
        {
            if (iTask.bPopulating)
            {
                return;
            }
            (iTask as WZ_DisplaysManagerTaskE_EasySetup).bMMVideoSettingRequested = cbVideoMode.Checked;
        }

        /// <summary>
        /// Localized label strings, used for the tooltips and the Duplicate caption.
        /// </summary>
        internal StringHolder s;
        /// <summary>
        /// Set by Populate and cleared by Destroy.
        /// </summary>
        private DisplaysManagerTask iTask;

        // --- UI Related ---
        private RadioButton rbExtend;
        private RadioButton rbClone;
        private PictureBox pbExtend;
        private PictureBox pbClone;
        private Label lblSelectMode;
        private Label lblExpExtend;
        private Label lblExpClone;
        internal CheckBox cbVideoMode;
        private System.Windows.Forms.RadioButton rbHStretch;
        private System.Windows.Forms.Label lblExpHStretch;
        private System.Windows.Forms.PictureBox pbHStretch;
        private System.Windows.Forms.PictureBox pbSingle;
        private System.Windows.Forms.RadioButton rbSingle;
        private System.Windows.Forms.Label lblCurrentMode;
        private System.Windows.Forms.Label lblExpSingle;
        /// <summary>
        /// Stays null unless components are added to it, which is why Dispose checks it first.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the controls and applies each one's layout and text from the resources stored
        /// under its Name. It wires the four radio buttons to one shared handler and the checkbox
        /// to its own. Layout is suspended until every control has been added.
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
            this.rbExtend.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbClone
            // 
            resources.ApplyResources(this.rbClone, "rbClone");
            this.rbClone.Name = "rbClone";
            this.rbClone.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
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
            this.rbHStretch.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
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
            this.rbSingle.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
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
            // $this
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
    }
}
