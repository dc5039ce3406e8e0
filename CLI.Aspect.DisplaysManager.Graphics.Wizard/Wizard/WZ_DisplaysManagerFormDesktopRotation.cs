/*
 * Shows a wizard page with up to two display previews, each with landscape and portrait rotation
 * choices. The constructor prepares the shared preview bitmaps held in the StringHolder, picks the
 * angle that counts as portrait, adds tooltips and decides whether the second description is
 * shown. Populate sets the task's bPopulating flag and fills both display slots through
 * InitDisplays. InitDisplays positions each slot and calls LoadDisplays, which sets the label
 * text, the preview image and the radio buttons from the adapter's requested orientation. When the
 * user checks a radio button, rb_CheckedChanged writes the chosen orientation back to that
 * display's adapter, so Populate must run before any click is handled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Each display slot has a label, a preview PictureBox and a panel holding its two rotation
    /// radio buttons; slot 0 uses the controls ending in 1 and slot 1 uses those ending in 2.
    /// </summary>
    internal sealed class WZ_DisplaysManagerFormDesktopRotation : UserControl
    {
        private Label lbColorDepth1;
        private Label lbColorDepth2;
        private PictureBox pbDisplay2;
        private PictureBox pbDisplay1;
        private Label lblstrColorDepth;
        private Label lblstrHigh;
        private Label lblstrLow;
        private Label lblstrMedium;
        private Label lblDescription1Video;
        private Label lblDescription1;
        private Label lblDisplay1;
        private Label lblResolution1;
        private Label lblDisplay2;
        private Label lblResolution2;
        private Label lblstrHZ;
        private Label lblRefreshRate1;
        private Label lblStrRefreshRate;
        private Label lblRefreshRate2;
        private ComboBox cbResolution1;
        private ComboBox cbResolution2;
        private Label lblDescription1DesktopArea;
        private Label lblDescription2;
        private RadioButton rbLandscape1;
        private RadioButton rbLandscape2;
        private RadioButton rbPortrait2;
        private RadioButton rbPortrait1;
        private Label lblRotate1;
        private Label lblRotate2;
        private Panel panel1;
        private Panel panel2;
        private IContainer components;

        /// <summary>
        /// Supplies the localized strings and shared preview images that every method reads;
        /// assigned once in the constructor.
        /// </summary>
        internal StringHolder s;
        /// <summary>
        /// Set by Populate and cleared by Destroy; LoadDisplays and rb_CheckedChanged dereference
        /// it, so they rely on Populate having run first.
        /// </summary>
        private DisplaysManagerTask iTask;
        /// <summary>
        /// Captured before InitDisplays can centre anything, so slot 0 can be moved back to its
        /// designed left edge when leaving Single mode.
        /// </summary>
        private int baseLeft;
        /// <summary>
        /// Compared with the adapter's orientation to decide whether a display counts as landscape,
        /// and written back when a landscape button is checked.
        /// </summary>
        private readonly Angle AngleLandscape;
        /// <summary>
        /// Assigned once in the constructor according to Generations.Version; all portrait checks
        /// and writes use this value.
        /// </summary>
        private readonly Angle AnglePortrait;

        /// <summary>
        /// Name of the settings package whose Location decides whether lblDescription2 is visible.
        /// </summary>
        private static readonly string Core_Static_Name = "Core-Static";

        /// <summary>
        /// Builds the child controls and applies their layout and text from resources. Each pair of
        /// rotation buttons sits in its own panel, so the two pairs work as separate radio groups.
        /// All four buttons share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WZ_DisplaysManagerFormDesktopRotation));
            this.lblDescription1 = new Label();
            this.lblDisplay1 = new Label();
            this.lblResolution1 = new Label();
            this.lbColorDepth1 = new Label();
            this.lbColorDepth2 = new Label();
            this.lblDisplay2 = new Label();
            this.lblstrColorDepth = new Label();
            this.lblstrHigh = new Label();
            this.lblstrMedium = new Label();
            this.lblstrLow = new Label();
            this.lblResolution2 = new Label();
            this.lblstrHZ = new Label();
            this.lblDescription1Video = new Label();
            this.lblRefreshRate1 = new Label();
            this.lblStrRefreshRate = new Label();
            this.lblRefreshRate2 = new Label();
            this.cbResolution1 = new ComboBox();
            this.cbResolution2 = new ComboBox();
            this.lblDescription1DesktopArea = new Label();
            this.lblDescription2 = new Label();
            this.pbDisplay2 = new PictureBox();
            this.pbDisplay1 = new PictureBox();
            this.rbLandscape1 = new RadioButton();
            this.rbLandscape2 = new RadioButton();
            this.rbPortrait2 = new RadioButton();
            this.rbPortrait1 = new RadioButton();
            this.lblRotate1 = new Label();
            this.lblRotate2 = new Label();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            ((ISupportInitialize)(this.pbDisplay2)).BeginInit();
            ((ISupportInitialize)(this.pbDisplay1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            // 
            // lblDisplay1
            // 
            this.lblDisplay1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDisplay1, "lblDisplay1");
            this.lblDisplay1.Name = "lblDisplay1";
            // 
            // lblResolution1
            // 
            resources.ApplyResources(this.lblResolution1, "lblResolution1");
            this.lblResolution1.FlatStyle = FlatStyle.System;
            this.lblResolution1.Name = "lblResolution1";
            // 
            // lbColorDepth1
            // 
            resources.ApplyResources(this.lbColorDepth1, "lbColorDepth1");
            this.lbColorDepth1.FlatStyle = FlatStyle.System;
            this.lbColorDepth1.Name = "lbColorDepth1";
            // 
            // lbColorDepth2
            // 
            resources.ApplyResources(this.lbColorDepth2, "lbColorDepth2");
            this.lbColorDepth2.FlatStyle = FlatStyle.System;
            this.lbColorDepth2.Name = "lbColorDepth2";
            // 
            // lblDisplay2
            // 
            this.lblDisplay2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDisplay2, "lblDisplay2");
            this.lblDisplay2.Name = "lblDisplay2";
            // 
            // lblstrColorDepth
            // 
            resources.ApplyResources(this.lblstrColorDepth, "lblstrColorDepth");
            this.lblstrColorDepth.Name = "lblstrColorDepth";
            // 
            // lblstrHigh
            // 
            resources.ApplyResources(this.lblstrHigh, "lblstrHigh");
            this.lblstrHigh.Name = "lblstrHigh";
            // 
            // lblstrMedium
            // 
            resources.ApplyResources(this.lblstrMedium, "lblstrMedium");
            this.lblstrMedium.Name = "lblstrMedium";
            // 
            // lblstrLow
            // 
            resources.ApplyResources(this.lblstrLow, "lblstrLow");
            this.lblstrLow.Name = "lblstrLow";
            // 
            // lblResolution2
            // 
            resources.ApplyResources(this.lblResolution2, "lblResolution2");
            this.lblResolution2.FlatStyle = FlatStyle.System;
            this.lblResolution2.Name = "lblResolution2";
            // 
            // lblstrHZ
            // 
            resources.ApplyResources(this.lblstrHZ, "lblstrHZ");
            this.lblstrHZ.Name = "lblstrHZ";
            // 
            // lblDescription1Video
            // 
            resources.ApplyResources(this.lblDescription1Video, "lblDescription1Video");
            this.lblDescription1Video.FlatStyle = FlatStyle.System;
            this.lblDescription1Video.Name = "lblDescription1Video";
            // 
            // lblRefreshRate1
            // 
            resources.ApplyResources(this.lblRefreshRate1, "lblRefreshRate1");
            this.lblRefreshRate1.FlatStyle = FlatStyle.System;
            this.lblRefreshRate1.Name = "lblRefreshRate1";
            // 
            // lblStrRefreshRate
            // 
            resources.ApplyResources(this.lblStrRefreshRate, "lblStrRefreshRate");
            this.lblStrRefreshRate.FlatStyle = FlatStyle.System;
            this.lblStrRefreshRate.Name = "lblStrRefreshRate";
            // 
            // lblRefreshRate2
            // 
            resources.ApplyResources(this.lblRefreshRate2, "lblRefreshRate2");
            this.lblRefreshRate2.FlatStyle = FlatStyle.System;
            this.lblRefreshRate2.Name = "lblRefreshRate2";
            // 
            // cbResolution1
            // 
            resources.ApplyResources(this.cbResolution1, "cbResolution1");
            this.cbResolution1.Name = "cbResolution1";
            // 
            // cbResolution2
            // 
            resources.ApplyResources(this.cbResolution2, "cbResolution2");
            this.cbResolution2.Name = "cbResolution2";
            // 
            // lblDescription1DesktopArea
            // 
            resources.ApplyResources(this.lblDescription1DesktopArea, "lblDescription1DesktopArea");
            this.lblDescription1DesktopArea.FlatStyle = FlatStyle.System;
            this.lblDescription1DesktopArea.Name = "lblDescription1DesktopArea";
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // pbDisplay2
            // 
            resources.ApplyResources(this.pbDisplay2, "pbDisplay2");
            this.pbDisplay2.Name = "pbDisplay2";
            this.pbDisplay2.TabStop = false;
            // 
            // pbDisplay1
            // 
            resources.ApplyResources(this.pbDisplay1, "pbDisplay1");
            this.pbDisplay1.Name = "pbDisplay1";
            this.pbDisplay1.TabStop = false;
            // 
            // rbLandscape1
            // 
            resources.ApplyResources(this.rbLandscape1, "rbLandscape1");
            this.rbLandscape1.Name = "rbLandscape1";
            this.rbLandscape1.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbLandscape2
            // 
            resources.ApplyResources(this.rbLandscape2, "rbLandscape2");
            this.rbLandscape2.Name = "rbLandscape2";
            this.rbLandscape2.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbPortrait2
            // 
            resources.ApplyResources(this.rbPortrait2, "rbPortrait2");
            this.rbPortrait2.Name = "rbPortrait2";
            this.rbPortrait2.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // rbPortrait1
            // 
            resources.ApplyResources(this.rbPortrait1, "rbPortrait1");
            this.rbPortrait1.Name = "rbPortrait1";
            this.rbPortrait1.CheckedChanged += new EventHandler(this.rb_CheckedChanged);
            // 
            // lblRotate1
            // 
            this.lblRotate1.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblRotate1, "lblRotate1");
            this.lblRotate1.Name = "lblRotate1";
            // 
            // lblRotate2
            // 
            this.lblRotate2.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblRotate2, "lblRotate2");
            this.lblRotate2.Name = "lblRotate2";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblRotate1);
            this.panel1.Controls.Add(this.rbLandscape1);
            this.panel1.Controls.Add(this.rbPortrait1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblRotate2);
            this.panel2.Controls.Add(this.rbLandscape2);
            this.panel2.Controls.Add(this.rbPortrait2);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // WZ_DisplaysManagerFormDesktopRotation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblDescription1);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pbDisplay2);
            this.Controls.Add(this.pbDisplay1);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.lblDescription1DesktopArea);
            this.Controls.Add(this.cbResolution2);
            this.Controls.Add(this.cbResolution1);
            this.Controls.Add(this.lblRefreshRate2);
            this.Controls.Add(this.lblStrRefreshRate);
            this.Controls.Add(this.lblRefreshRate1);
            this.Controls.Add(this.lblDescription1Video);
            this.Controls.Add(this.lblstrHZ);
            this.Controls.Add(this.lblResolution2);
            this.Controls.Add(this.lblstrLow);
            this.Controls.Add(this.lblstrMedium);
            this.Controls.Add(this.lblstrHigh);
            this.Controls.Add(this.lblstrColorDepth);
            this.Controls.Add(this.lbColorDepth2);
            this.Controls.Add(this.lblDisplay2);
            this.Controls.Add(this.lbColorDepth1);
            this.Controls.Add(this.lblResolution1);
            this.Controls.Add(this.lblDisplay1);
            this.Name = "WZ_DisplaysManagerFormDesktopRotation";
            ((ISupportInitialize)(this.pbDisplay2)).EndInit();
            ((ISupportInitialize)(this.pbDisplay1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal WZ_DisplaysManagerFormDesktopRotation(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                // Runs after InitializeComponent so that the controls already exist when the
                // program's own resources are applied.
                ResourceManager.ApplyResources(this);
                s = stringHolder_;
                // Read after resources are applied so that the captured value is the final
                // designed position.
                baseLeft = lblDisplay1.Left;

                IWZForm wzForm = WZUI.IWZForm;
                ((Bitmap)s.pbPrimary0.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbPrimary0);
                ((Bitmap)s.pbPrimary90.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbPrimary90);
                ((Bitmap)s.pbSecondary0.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbSecondary0);
                ((Bitmap)s.pbSecondary90.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbSecondary90);
                wzForm.ReSkinPictureBox(pbDisplay1);
                wzForm.ReSkinPictureBox(pbDisplay2);

                // For example, Version 3 gives Degrees270 and Version 2 gives Degrees90. The
                // portrait button is shown only if the adapter allows this exact angle.
                if (Generations.Version > 2)
                {
                    AnglePortrait = Angle.Degrees270;
                }
                else
                {
                    AnglePortrait = Angle.Degrees90;
                }

                WZUI.IWZForm.AddToolTip(rbLandscape1, s.lblStrTTLandscape.Text);
                WZUI.IWZForm.AddToolTip(rbLandscape2, s.lblStrTTLandscape.Text);
                WZUI.IWZForm.AddToolTip(rbPortrait1, s.lblStrTTPortrait.Text);
                WZUI.IWZForm.AddToolTip(rbPortrait2, s.lblStrTTPortrait.Text);

                // Null and empty Location both hide lblDescription2; any other value shows it.
                PackageInfo packageInfo = Settings.ReadPackage(Core_Static_Name);
                if (packageInfo.Location != null && !packageInfo.Location.Equals(string.Empty))
                {
                    lblDescription2.Visible = true;
                }
                else
                {
                    lblDescription2.Visible = false;
                }

                // Fills the wizard area but stays hidden until Populate calls Show.
                this.Dock = DockStyle.Fill;
                this.Hide();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so a failure can leave the page partly
                // set up.
                LogMessages.Exception(ex);
            }
        }

        internal void Populate(ITask iTask_, bool showControls_)
        {
            if (iTask_ == null)
            {
                // A null task is reported and thrown before the try block, so the caller sees that
                // exception.
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            }
            // If the task is not a DisplaysManagerTask, iTask becomes null, and the exception that
            // follows inside the try is logged instead of thrown.
            iTask = iTask_ as DisplaysManagerTask;
            try
            {
                // Setting Checked in LoadDisplays raises rb_CheckedChanged. The flag makes the
                // handler return early, so merely showing the current state writes nothing back to
                // the adapters.
                iTask.bPopulating = true;
                // Both slots are filled from the same mode; slot 1 is hidden again by InitDisplays
                // when the mode is Single.
                InitDisplays(0, iTask.FirstSelectedDisplay, iTask.currMode);
                InitDisplays(1, iTask.SecondSelectedDisplay, iTask.currMode);
                this.BringToFront();
                this.Show();
                iTask.bPopulating = false;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Hides the page and drops the task; Populate must be called again before the buttons can
        /// act.
        /// </summary>
        internal void Destroy()
        {
            this.Hide();
            iTask = null;
        }

        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && components != null)
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// Picks the control set for the slot, hides all of it, then shows only what the mode
        /// allows. In Single mode only slot 0 becomes visible.
        /// </summary>
        private void InitDisplays(int displayIndex_, DisplayInfo displayInfo_, Mannerism currMode_)
        {
            Label lblDisplay;
            PictureBox pbDisplay;
            Panel panel;
            RadioButton rbLandscape, rbPortrait;
            if (displayIndex_ == 0)
            {
                lblDisplay = lblDisplay1;
                pbDisplay = pbDisplay1;
                panel = panel1;
                rbLandscape = rbLandscape1;
                rbPortrait = rbPortrait1;
            }
            else
            {
                lblDisplay = lblDisplay2;
                pbDisplay = pbDisplay2;
                panel = panel2;
                rbLandscape = rbLandscape2;
                rbPortrait = rbPortrait2;
            }

            lblDisplay.Visible = false;
            pbDisplay.Visible = false;
            panel.Visible = false;

            if (displayIndex_ == 0 || currMode_ != Mannerism.Single)
            {
                lblDisplay.Visible = true;
                pbDisplay.Visible = true;
                if (currMode_ == Mannerism.Single)
                {
                    // Centres horizontally; for example, with Width 400 and a label width of 100
                    // the left edge becomes 150.
                    lblDisplay.Location = new Point((this.Width - lblDisplay.Width) / 2, lblDisplay.Top);
                    pbDisplay.Location = new Point((this.Width - pbDisplay.Width) / 2, pbDisplay.Top);
                }
                else if (displayIndex_ == 0)
                {
                    // Restores the designed left edge in case an earlier Single-mode pass centred
                    // slot 0; slot 1 keeps its designed position.
                    lblDisplay.Location = new Point(baseLeft, lblDisplay.Top);
                    pbDisplay.Location = new Point(baseLeft, pbDisplay.Top);
                }

                // The displayed orientation comes from the requested mode of the adapter that
                // drives this display.
                SGraphicsAdapter adapter = iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter;
                DisplaysManagerInfo displaysManagerInfo = adapter.DisplaysManagerInfo;
                ModeInfo modeInfo = displaysManagerInfo.Mode.Control.Requested;
                LoadDisplays(displayIndex_, ref lblDisplay, ref pbDisplay, ref rbLandscape, ref rbPortrait, displayInfo_, currMode_, modeInfo.Orientation);

                // The rotation panel is shown for slot 0 in every mode, but for slot 1 only in
                // Extended. In Clone and the stretch modes the panel is centred and the method
                // returns early. In Clone this leaves the panel centred while the label and
                // preview stay at baseLeft.
                if (displayIndex_ == 0 || Mannerism.Extended == currMode_)
                {
                    panel.Visible = true;
                    if (Mannerism.Extended != currMode_)
                    {
                        panel.Location = new Point((this.Width - panel.Width) / 2, panel.Top);
                        return;
                    }
                    if (displayIndex_ == 0)
                    {
                        panel.Location = new Point(baseLeft, panel.Top);
                    }
                }
            }
        }

        /// <summary>
        /// Takes the controls by ref, though it only changes their properties. Any exception is
        /// logged and leaves the controls as far as they had been set.
        /// </summary>
        private void LoadDisplays(int displayIndex_, ref Label lblDisplay_, ref PictureBox pbDisplay_, ref RadioButton rbLandscape_, ref RadioButton rbPortrait_, DisplayInfo displayInfo_, Mannerism currMode_, Angle currAngle_)
        {
            try
            {
                SGraphicsAdapter adapter;
                List<Angle> allowableRotations;
                switch (currMode_)
                {
                    case Mannerism.Extended:
                        adapter = iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter;
                        // For example, an OSAdapterIndex of 2 gives the lblstrDesktop text
                        // followed by " 2: ".
                        lblDisplay_.Text = s.lblstrDesktop.Text + " " + adapter.OSAdapterIndex.ToString() + ": ";
                        break;
                    case Mannerism.Clone:
                        // For slot 1 the threshold is Version >= 2, while the constructor uses >
                        // 2. So Version 2 shows the duplicate text but uses Degrees90 for
                        // portrait.
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        }
                        else if (Generations.Version >= 2)
                        {
                            lblDisplay_.Text = s.lblstrDuplicate.Text + " ";
                        }
                        else
                        {
                            lblDisplay_.Text = s.lblstrClone.Text + " ";
                        }
                        break;
                    case Mannerism.Single:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrDesktop.Text + ": ";
                        }
                        break;
                    case Mannerism.HorizontalStretch:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        }
                        else
                        {
                            lblDisplay_.Text = s.lblstrRightmost.Text + " ";
                        }
                        break;
                    case Mannerism.VerticalStretch:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        }
                        else
                        {
                            lblDisplay_.Text = s.lblstrLower.Text + " ";
                        }
                        break;
                }

                // A name that is null, empty or "DEFAULT" in any letter case, compared in
                // invariant culture, is replaced by the default text for the display type. Types
                // without a text of their own fall back to the enum name.
                if (displayInfo_.DisplayName == null || displayInfo_.DisplayName.Equals(string.Empty) || displayInfo_.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                {
                    if (DisplayType.CRT == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultCRT.Text;
                    }
                    else if (DisplayType.TV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultTV.Text;
                    }
                    else if (DisplayType.LCD == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultLCD.Text;
                    }
                    else if (DisplayType.CV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultCV.Text;
                    }
                    else if (DisplayType.DFP == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultDFP.Text;
                    }
                    else
                    {
                        lblDisplay_.Text += displayInfo_.DisplayShowType.ToString();
                    }
                }
                else
                {
                    lblDisplay_.Text += displayInfo_.DisplayName;
                }

                // In HorizontalStretch the stretch images are used, and any angle other than
                // AngleLandscape gets the rotated stretch image.
                if (currMode_ == Mannerism.HorizontalStretch)
                {
                    if (AngleLandscape == currAngle_)
                    {
                        if (displayIndex_ == 0)
                        {
                            pbDisplay_.Image = s.pbPrimaryStretch0.Image;
                        }
                        else
                        {
                            pbDisplay_.Image = s.pbSecondaryStretch0.Image;
                        }
                    }
                    else if (displayIndex_ == 0)
                    {
                        pbDisplay_.Image = s.pbPrimaryStretch90.Image;
                    }
                    else
                    {
                        pbDisplay_.Image = s.pbSecondaryStretch90.Image;
                    }
                }
                else if (AngleLandscape == currAngle_)
                {
                    if (displayIndex_ == 0)
                    {
                        pbDisplay_.Image = s.pbPrimary0.Image;
                    }
                    else if (Mannerism.Clone == currMode_)
                    {
                        pbDisplay_.Image = s.pbPrimary0.Image;
                    }
                    else if (Mannerism.Extended == currMode_)
                    {
                        pbDisplay_.Image = s.pbSecondary0.Image;
                    }
                }
                else if (displayIndex_ == 0)
                {
                    pbDisplay_.Image = s.pbPrimary90.Image;
                }
                else if (Mannerism.Clone == currMode_)
                {
                    pbDisplay_.Image = s.pbPrimary90.Image;
                }
                else if (Mannerism.Extended == currMode_)
                {
                    pbDisplay_.Image = s.pbSecondary90.Image;
                }

                // If the angle matches neither value, both buttons end up unchecked. These
                // assignments raise the handler, which bPopulating silences.
                rbLandscape_.Checked = AngleLandscape == currAngle_;
                rbPortrait_.Checked = AnglePortrait == currAngle_;

                // Requires the task to be a WZ_DisplaysManagerTaskQ_DesktopRotation. A rotation
                // missing from the list hides its button, even if that button was just checked.
                allowableRotations = (iTask as WZ_DisplaysManagerTaskQ_DesktopRotation).GetAllowableRotations(displayInfo_.AdapterIndex);
                rbLandscape_.Visible = allowableRotations.Contains(AngleLandscape);
                rbPortrait_.Visible = allowableRotations.Contains(AnglePortrait);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Runs for both the button that becomes unchecked and the one that becomes checked; only
        /// the checked one acts, so each switch writes once.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // Ignores the Checked changes that LoadDisplays makes while populating.
            if (iTask.bPopulating)
            {
                return;
            }
            RadioButton radioButton = sender as RadioButton;
            Angle angle = AngleLandscape;
            int adapterIndex = -1;
            if (radioButton.Checked)
            {
                // Matches the designer Name to pick the display, the angle and the preview. In
                // Clone the first display's choice is also mirrored into pbDisplay2, because both
                // slots show the primary image.
                switch (radioButton.Name)
                {
                    case "rbLandscape1":
                        adapterIndex = iTask.FirstSelectedDisplay.AdapterIndex;
                        angle = AngleLandscape;
                        pbDisplay1.Image = s.pbPrimary0.Image;
                        if (Mannerism.Clone == iTask.currMode)
                        {
                            pbDisplay2.Image = s.pbPrimary0.Image;
                        }
                        break;
                    case "rbPortrait1":
                        adapterIndex = iTask.FirstSelectedDisplay.AdapterIndex;
                        angle = AnglePortrait;
                        pbDisplay1.Image = s.pbPrimary90.Image;
                        if (Mannerism.Clone == iTask.currMode)
                        {
                            pbDisplay2.Image = s.pbPrimary90.Image;
                        }
                        break;
                    case "rbLandscape2":
                        adapterIndex = iTask.SecondSelectedDisplay.AdapterIndex;
                        angle = AngleLandscape;
                        pbDisplay2.Image = s.pbSecondary0.Image;
                        break;
                    case "rbPortrait2":
                        adapterIndex = iTask.SecondSelectedDisplay.AdapterIndex;
                        angle = AnglePortrait;
                        pbDisplay2.Image = s.pbSecondary90.Image;
                        break;
                    default:
                        break;
                }

                // Read-modify-write of the requested mode: the ModeInfo is copied, its Orientation
                // changed and the value assigned back, so the change is kept even when ModeInfo is
                // a value type.
                SGraphicsAdapter adapter = iTask.sAdapters[adapterIndex] as SGraphicsAdapter;
                DisplaysManagerInfo displaysManagerInfo = adapter.DisplaysManagerInfo;
                ModeInfo modeInfo = displaysManagerInfo.Mode.Control.Requested;
                modeInfo.Orientation = angle;
                displaysManagerInfo.Mode.Control.Requested = modeInfo;
                // Hands the updated adapter to its IAdapter through Put; the wizard's other code
                // decides when the requested mode is applied.
                adapter.IAdapter.Put(adapter);
            }
        }
    }
}
