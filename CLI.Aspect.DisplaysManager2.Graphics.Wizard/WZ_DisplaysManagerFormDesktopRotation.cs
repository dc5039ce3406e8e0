/*
 * Shows a wizard page where the user sets landscape or portrait orientation for one or two
 * displays, each with a label, a picture and a pair of radio buttons. The constructor builds the
 * controls, prepares the shared images and tooltips from the StringHolder and leaves the page
 * hidden. Populate binds a DisplaysManagerTask once, fills the display rows through InitDisplays
 * and LoadDisplays, then shows the page; Destroy hides it and clears the task so a later Populate
 * fills it again. While filling, the task's bPopulating flag is set, so rb_CheckedChanged ignores
 * checks made by code and only user clicks ask the context to rotate an adapter.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

#endregion

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    internal sealed class WZ_DisplaysManagerFormDesktopRotation : UserControl
    {
        #region Private methods

        /// <summary>
        /// Each display's two radio buttons sit in their own panel, so each pair is a separate
        /// group: checking portrait on display 1 unchecks only display 1's landscape button. All
        /// four buttons share one CheckedChanged handler that tells them apart by Name, so the Name
        /// strings set here must match the case labels in rb_CheckedChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysManagerFormDesktopRotation));
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblDisplay1 = new System.Windows.Forms.Label();
            this.lblResolution1 = new System.Windows.Forms.Label();
            this.lbColorDepth1 = new System.Windows.Forms.Label();
            this.lbColorDepth2 = new System.Windows.Forms.Label();
            this.lblDisplay2 = new System.Windows.Forms.Label();
            this.lblstrColorDepth = new System.Windows.Forms.Label();
            this.lblstrHigh = new System.Windows.Forms.Label();
            this.lblstrMedium = new System.Windows.Forms.Label();
            this.lblstrLow = new System.Windows.Forms.Label();
            this.lblResolution2 = new System.Windows.Forms.Label();
            this.lblstrHZ = new System.Windows.Forms.Label();
            this.lblDescription1Video = new System.Windows.Forms.Label();
            this.lblRefreshRate1 = new System.Windows.Forms.Label();
            this.lblStrRefreshRate = new System.Windows.Forms.Label();
            this.lblRefreshRate2 = new System.Windows.Forms.Label();
            this.cbResolution1 = new System.Windows.Forms.ComboBox();
            this.cbResolution2 = new System.Windows.Forms.ComboBox();
            this.lblDescription1DesktopArea = new System.Windows.Forms.Label();
            this.lblDescription2 = new System.Windows.Forms.Label();

            this.pbDisplay2 = new System.Windows.Forms.PictureBox();
            this.pbDisplay1 = new System.Windows.Forms.PictureBox();
            this.rbLandscape1 = new System.Windows.Forms.RadioButton();
            this.rbLandscape2 = new System.Windows.Forms.RadioButton();
            this.rbPortrait2 = new System.Windows.Forms.RadioButton();
            this.rbPortrait1 = new System.Windows.Forms.RadioButton();
            this.lblRotate1 = new System.Windows.Forms.Label();
            this.lblRotate2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription1
            //
            this.lblDescription1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription1, "lblDescription1");
            this.lblDescription1.Name = "lblDescription1";
            //
            // lblDisplay1
            //
            this.lblDisplay1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplay1, "lblDisplay1");
            this.lblDisplay1.Name = "lblDisplay1";
            //
            // lblResolution1
            //
            resources.ApplyResources(this.lblResolution1, "lblResolution1");
            this.lblResolution1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblResolution1.Name = "lblResolution1";
            //
            // lbColorDepth1
            //
            resources.ApplyResources(this.lbColorDepth1, "lbColorDepth1");
            this.lbColorDepth1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbColorDepth1.Name = "lbColorDepth1";
            //
            // lbColorDepth2
            //
            resources.ApplyResources(this.lbColorDepth2, "lbColorDepth2");
            this.lbColorDepth2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbColorDepth2.Name = "lbColorDepth2";
            //
            // lblDisplay2
            //
            this.lblDisplay2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblResolution2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblDescription1Video.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription1Video.Name = "lblDescription1Video";
            //
            // lblRefreshRate1
            //
            resources.ApplyResources(this.lblRefreshRate1, "lblRefreshRate1");
            this.lblRefreshRate1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRefreshRate1.Name = "lblRefreshRate1";
            //
            // lblStrRefreshRate
            //
            resources.ApplyResources(this.lblStrRefreshRate, "lblStrRefreshRate");
            this.lblStrRefreshRate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblStrRefreshRate.Name = "lblStrRefreshRate";
            //
            // lblRefreshRate2
            //
            resources.ApplyResources(this.lblRefreshRate2, "lblRefreshRate2");
            this.lblRefreshRate2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.lblDescription1DesktopArea.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblDescription1DesktopArea.Name = "lblDescription1DesktopArea";
            //
            // lblDescription2
            //
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.rbLandscape1.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // rbLandscape2
            //
            resources.ApplyResources(this.rbLandscape2, "rbLandscape2");
            this.rbLandscape2.Name = "rbLandscape2";
            this.rbLandscape2.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // rbPortrait2
            //
            resources.ApplyResources(this.rbPortrait2, "rbPortrait2");
            this.rbPortrait2.Name = "rbPortrait2";
            this.rbPortrait2.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // rbPortrait1
            //
            resources.ApplyResources(this.rbPortrait1, "rbPortrait1");
            this.rbPortrait1.Name = "rbPortrait1";
            this.rbPortrait1.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            //
            // lblRotate1
            //
            this.lblRotate1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblRotate1, "lblRotate1");
            this.lblRotate1.Name = "lblRotate1";
            //
            // lblRotate2
            //
            this.lblRotate2.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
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
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Private fields

        private Label            lbColorDepth1;
        private Label            lbColorDepth2;
        private PictureBox       pbDisplay2;
        private PictureBox       pbDisplay1;
        private Label            lblstrColorDepth;          
        private Label            lblstrHigh;
        private Label            lblstrLow;
        private Label            lblstrMedium;
        private Label            lblDescription1Video;
        private Label            lblDescription1;
        private Label            lblDisplay1;
        private Label            lblResolution1;
        private Label            lblDisplay2;
        private Label            lblResolution2;
        private Label            lblstrHZ;
        private Label            lblRefreshRate1;
        private Label            lblStrRefreshRate;
        private Label            lblRefreshRate2;
        private ComboBox         cbResolution1;
        private ComboBox         cbResolution2;
        private Label            lblDescription1DesktopArea;
        private Label            lblDescription2;
        /// <summary>
        /// These names are matched as strings in rb_CheckedChanged; renaming a button without
        /// updating that switch leaves its clicks unhandled.
        /// </summary>
        private RadioButton      rbLandscape1;
        private RadioButton      rbLandscape2;
        private RadioButton      rbPortrait2;
        private RadioButton      rbPortrait1;
        private Label            lblRotate1;
        private Label            lblRotate2;
        private Panel            panel1;
        private Panel            panel2;
        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Supplies the localized strings and the source images (primary, secondary and stretch, at
        /// 0 and 90 degrees) that the labels and pictures copy from.
        /// </summary>
        internal StringHolder s;
        /// <summary>
        /// Null until Populate runs and again after Destroy; Populate does its work only while this
        /// is null.
        /// </summary>
        private DisplaysManagerTask iTask;

        private int baseLeft;
        /// <summary>
        /// Not assigned in the constructor, so it keeps the default value of Angle; it is compared
        /// against each display's orientation and against the supported rotation list.
        /// </summary>
        private readonly Angle AngleLandscape;
        /// <summary>
        /// Set once in the constructor from Generations.Version: above 2 it is Portrait_270,
        /// otherwise Portrait_90. The portrait buttons, the checked state and the Rotate call all
        /// use this one value.
        /// </summary>
        private readonly Angle AnglePortrait;
        /// <summary>
        /// Package whose Location decides whether lblDescription2 is shown.
        /// </summary>
        private static readonly string Core_Static_Name = "Core-Static";
        #endregion

        #region Internal constructors

        internal WZ_DisplaysManagerFormDesktopRotation(StringHolder stringHolder_)
        {
            try
            {
                // The controls must exist before ApplyResources and before the control references
                // below.
                InitializeComponent();

                ResourceManager.ApplyResources(this);

                s = stringHolder_;

                baseLeft = lblDisplay1.Left;
                
                // The four shared bitmaps are made transparent where yellow and reskinned once
                // here; LoadDisplays and rb_CheckedChanged later assign these same Image objects
                // to pbDisplay1 and pbDisplay2.
                IWZForm IWZForm = WZUI.IWZForm;

                ((Bitmap)s.pbPrimary0.Image).MakeTransparent(Color.Yellow);
                IWZForm.ReSkinPictureBox(s.pbPrimary0);

                ((Bitmap)s.pbPrimary90.Image).MakeTransparent(Color.Yellow);
                IWZForm.ReSkinPictureBox(s.pbPrimary90);

                ((Bitmap)s.pbSecondary0.Image).MakeTransparent(Color.Yellow);
                IWZForm.ReSkinPictureBox(s.pbSecondary0);

                ((Bitmap)s.pbSecondary90.Image).MakeTransparent(Color.Yellow);
                IWZForm.ReSkinPictureBox(s.pbSecondary90);

                IWZForm.ReSkinPictureBox(pbDisplay1);
                IWZForm.ReSkinPictureBox(pbDisplay2);

                if (Generations.Version > 2)
                    AnglePortrait = Angle.Portrait_270;
                else
                    AnglePortrait = Angle.Portrait_90;


                WZUI.IWZForm.AddToolTip(rbLandscape1, s.lblStrTTLandscape.Text);
                WZUI.IWZForm.AddToolTip(rbLandscape2, s.lblStrTTLandscape.Text);
                WZUI.IWZForm.AddToolTip(rbPortrait1, s.lblStrTTPortrait.Text);
                WZUI.IWZForm.AddToolTip(rbPortrait2, s.lblStrTTPortrait.Text);

                // Both a null and an empty Location hide lblDescription2.
                PackageInfo pack = Settings.ReadPackage(Core_Static_Name);
                if (pack.Location != null && !pack.Location.Equals(string.Empty))
                    lblDescription2.Visible = true;
                else
                    lblDescription2.Visible = false;


                Dock = DockStyle.Fill;

                // The page starts hidden; Populate shows it once the rows are filled.
                Hide();
            }
            catch (Exception exceptionObject)
            {
                // Failures during construction are logged and swallowed, so the caller still gets
                // an instance even if later steps such as the tooltips or the package check did
                // not run.
                LogMessages.Exception(exceptionObject);
            }
        }

        #endregion

        #region Internal methods

        internal void Populate(ITask iTask_, bool showControls_)
        {
            // The null check sits outside the try, so whatever that reporting call raises is not
            // caught by the handler below.
            if (null == iTask_)
                LogMessages.ReportNullArgumentAndThrowException("iTask");

            try
            {
                // A second Populate without Destroy in between does nothing, keeping the current
                // radio states and images.
                if (null == iTask)
                {
                    iTask = iTask_ as DisplaysManagerTask;
                    // bPopulating stays set while InitDisplays assigns Checked values, so the
                    // CheckedChanged events raised by those assignments return early instead of
                    // calling Rotate with the angle the display already has.
                    iTask.bPopulating = true;
                    iTask.UpdateRuntimeConnector();
                    InitDisplays();
                    BringToFront();
                    Show();
                    iTask.bPopulating = false;
                }
            }
            catch (Exception exceptionObject)
            {
                LogMessages.Exception(exceptionObject);
            }
        }

        internal void Destroy()
        {
            // Clearing iTask lets the next Populate rebuild the rows from the task's current
            // state.
            Hide();
            iTask = null;
        }

        #endregion

        #region Protected methods

        protected override void Dispose(bool isDisposing_)
        {
            // components is disposed only on an explicit Dispose and only when it is not null.
            if (isDisposing_ && (null != components))
                components.Dispose();

            base.Dispose(isDisposing_);
        }

        #endregion

        #region Private methods

        private void InitDisplays()
        {
            // Display 1's row is always shown; display 2's row is hidden first and shown only when
            // the task uses a second display.
            lblDisplay1.Visible = true;
            pbDisplay1.Visible = true;
            panel1.Visible = true;
            LoadDisplays(0, ref lblDisplay1, ref pbDisplay1, ref rbLandscape1, ref rbPortrait1, iTask.CurrentFirstDisplayInfo, iTask.CurrentManner_, iTask.FirstDisplayModeInfo_.Orientation);

            lblDisplay2.Visible = false;
            pbDisplay2.Visible = false;
            panel2.Visible = false;
            if (iTask.UseSecondSelectedDisplay)
            {
                LoadDisplays(1, ref lblDisplay2, ref pbDisplay2, ref rbLandscape2, ref rbPortrait2, iTask.CurrentSecondDisplayInfo, iTask.CurrentManner_, iTask.SecondDisplayModeInfo_.Orientation);
                lblDisplay2.Visible = true;
                pbDisplay2.Visible = true;
                // The second display gets its own rotation buttons only in Independent mode; in
                // other modes its picture is shown without a panel and, in EyefinityPro, follows
                // display 1's rotation in rb_CheckedChanged.
                if (Mannerism.Independent == iTask.CurrentManner_)
                {
                    panel2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Fills one display row: displayIndex_ 0 is the first display and 1 the second. The ref
        /// parameters are only read through and never reassigned.
        /// </summary>
        private void LoadDisplays(int displayIndex_, ref Label lblDisplay_, ref PictureBox pbDisplay_, 
                                  ref RadioButton rbLandscape_, ref RadioButton rbPortrait_, DisplayInfo displayInfo_, 
                                  Mannerism currMode_, Angle currAngle_)
        {
            try
            {
                // The label prefix depends on mode and position. In Independent mode it names the
                // OS adapter index, e.g. index 2 gives the desktop string, a space, then "2: ".
                // Other modes use the main, duplicate or clone, rightmost or lower strings, and
                // Standard sets no prefix for the second display.
                switch (currMode_)
                {
                    case Mannerism.Independent:
                        SGraphicsAdapter adp = (iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter);
                        lblDisplay_.Text = s.lblstrDesktop.Text + " " + adp.OSAdapterIndex.ToString() + ": ";
                        break;
                    case Mannerism.EyefinityPro:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        else if (Generations.Version >= 2)
                            lblDisplay_.Text = s.lblstrDuplicate.Text + " ";
                        else
                            lblDisplay_.Text = s.lblstrClone.Text + " ";
                        break;
                    case Mannerism.Standard:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrDesktop.Text + ": ";
                        break;
                    case Mannerism.CatalystVision:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        else
                            lblDisplay_.Text = s.lblstrRightmost.Text + " ";
                        break;
                    case Mannerism.CatalystPlex:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        else
                            lblDisplay_.Text = s.lblstrLower.Text + " ";
                        break;
                }                
                // A null, empty or "DEFAULT" name, compared without regard to case, is replaced by
                // a type-specific default string; an unlisted type falls back to the enum member's
                // name.
                if (displayInfo_.DisplayName == null || displayInfo_.DisplayName.Equals(string.Empty) ||  displayInfo_.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
                {
                    if (DisplayType.CRT == displayInfo_.DisplayShowType)
                        lblDisplay_.Text += s.lblstrDefaultCRT.Text;
                    else if (DisplayType.TV == displayInfo_.DisplayShowType)
                        lblDisplay_.Text += s.lblstrDefaultTV.Text;
                    else if (DisplayType.LCD == displayInfo_.DisplayShowType)
                        lblDisplay_.Text += s.lblstrDefaultLCD.Text;
                    else if (DisplayType.CV == displayInfo_.DisplayShowType)
                        lblDisplay_.Text += s.lblstrDefaultCV.Text;
                    else if (DisplayType.DFP == displayInfo_.DisplayShowType)
                        lblDisplay_.Text += s.lblstrDefaultDFP.Text;
                    else
                        lblDisplay_.Text += displayInfo_.DisplayShowType.ToString();
                }
                else
                {
                    lblDisplay_.Text += displayInfo_.DisplayName;                    
                }

                // Any angle other than AngleLandscape selects the 90 degree image, not only
                // AnglePortrait. CatalystVision uses stretched images. For the second display in
                // the other modes, only EyefinityPro (which repeats the primary image) and
                // Independent set a picture.
                if (currMode_ == Mannerism.CatalystVision)
                {
                    if (AngleLandscape == currAngle_)
                    {
                        if (displayIndex_ == 0)
                            pbDisplay_.Image = s.pbPrimaryStretch0.Image;
                        else
                            pbDisplay_.Image = s.pbSecondaryStretch0.Image;
                    }
                    else
                    {
                        if (displayIndex_ == 0)
                            pbDisplay_.Image = s.pbPrimaryStretch90.Image;
                        else
                            pbDisplay_.Image = s.pbSecondaryStretch90.Image;
                    }
                }
                else
                {
                    if (AngleLandscape == currAngle_)
                    {
                        if (displayIndex_ == 0)
                            pbDisplay_.Image = s.pbPrimary0.Image;
                        else
                        {
                            if (Mannerism.EyefinityPro == currMode_)
                                pbDisplay_.Image = s.pbPrimary0.Image;
                            else if (Mannerism.Independent == currMode_)
                                pbDisplay_.Image = s.pbSecondary0.Image;
                        }
                    }
                    else
                    {
                        if (displayIndex_ == 0)
                            pbDisplay_.Image = s.pbPrimary90.Image;
                        else
                        {
                            if (Mannerism.EyefinityPro == currMode_)
                                pbDisplay_.Image = s.pbPrimary90.Image;
                            else if (Mannerism.Independent == currMode_)
                                pbDisplay_.Image = s.pbSecondary90.Image;
                        }
                    }
                }
                // An angle that matches neither field leaves both buttons unchecked.
                rbLandscape_.Checked = (AngleLandscape == currAngle_);
                rbPortrait_.Checked  = (AnglePortrait == currAngle_); 
       
                // The task is cast to WZ_DisplaysManagerTaskQ_DesktopRotation to get the adapter's
                // supported rotations, and buttons for rotations not in that list are hidden.
                List<Angle> sra = (iTask as WZ_DisplaysManagerTaskQ_DesktopRotation).GetSupportedRotations(iTask.IDisplayManagerCCAAContext_.GetAdapter(displayInfo_));
                rbLandscape_.Visible = sra.Contains(AngleLandscape);
                rbPortrait_.Visible = sra.Contains(AnglePortrait);                
            }
            catch (Exception exceptionObject)
            {
                // An error here is logged and leaves the row partly filled.
                LogMessages.Exception(exceptionObject);
            }           
        }

        private void rb_CheckedChanged(object sender, System.EventArgs e)
        {
            // Checks made during InitDisplays are ignored here.
            if (iTask.bPopulating)
                return;
            RadioButton rb = sender as RadioButton;
            Angle ang = AngleLandscape;
            DisplayInfo displayInfo = new DisplayInfo();
            // Selecting a button raises CheckedChanged on both buttons of its pair. Only the newly
            // checked one acts, so one click leads to one Rotate call.
            if (rb.Checked)
            {
                switch (rb.Name)
                {
                    case "rbLandscape1":
                        displayInfo = iTask.CurrentFirstDisplayInfo;
                        ang = AngleLandscape;
                        pbDisplay1.Image = s.pbPrimary0.Image;
                        // When the second display is active and its adapter runs in EyefinityPro
                        // mode, its picture copies display 1's, because that mode has no separate
                        // buttons for display 2.
                        if (iTask.CurrentSecondDisplayInfo.DisplayStatus &&
                            Mannerism.EyefinityPro == iTask.IDisplayManagerCCAAContext_.GetManner(iTask.IDisplayManagerCCAAContext_.GetAdapter(iTask.CurrentSecondDisplayInfo)))
                            pbDisplay2.Image = s.pbPrimary0.Image;
                        break;
                    case "rbPortrait1":
                        displayInfo = iTask.CurrentFirstDisplayInfo;
                        ang = AnglePortrait;
                        pbDisplay1.Image = s.pbPrimary90.Image;
                        if (iTask.CurrentSecondDisplayInfo.DisplayStatus && 
                            Mannerism.EyefinityPro == iTask.IDisplayManagerCCAAContext_.GetManner(iTask.IDisplayManagerCCAAContext_.GetAdapter(iTask.CurrentSecondDisplayInfo)))
                            pbDisplay2.Image = s.pbPrimary90.Image;
                        break;
                    case "rbLandscape2":
                        displayInfo = iTask.CurrentSecondDisplayInfo;
                        ang = AngleLandscape;
                        pbDisplay2.Image = s.pbSecondary0.Image;
                        break;
                    case "rbPortrait2":
                        displayInfo = iTask.CurrentSecondDisplayInfo;
                        ang = AnglePortrait;
                        pbDisplay2.Image = s.pbSecondary90.Image;
                        break;
                }
                // The adapter driving the chosen display is rotated to the selected angle; the
                // picture changes above happen before this call.
                SGraphicsAdapter adpt = iTask.IDisplayManagerCCAAContext_.GetAdapter(displayInfo);
                iTask.IDisplayManagerCCAAContext_.Rotate(adpt, ang);
            }
        }
        #endregion        
    }
}
