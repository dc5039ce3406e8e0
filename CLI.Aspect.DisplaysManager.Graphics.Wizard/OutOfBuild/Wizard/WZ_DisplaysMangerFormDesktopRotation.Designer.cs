using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// This is the WZ_DisplaysMangerFormDesktopRotation class used to change the orientation (landscape or portrait) of the active displays.
    /// </summary>
    sealed internal partial class WZ_DisplaysMangerFormDesktopRotation : UserControl
    {

        #region Private Class Data Members

        private System.Windows.Forms.Label lbColorDepth1;
        private System.Windows.Forms.Label lbColorDepth2;
        private System.Windows.Forms.PictureBox pbDisplay2;
        private System.Windows.Forms.PictureBox pbDisplay1;
        private System.Windows.Forms.Label lblstrColorDepth;
        private System.Windows.Forms.Label lblstrHigh;
        private System.Windows.Forms.Label lblstrLow;
        private System.Windows.Forms.Label lblstrMedium;
        private System.Windows.Forms.Label lblDescription1Video;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblDisplay1;
        private System.Windows.Forms.Label lblResolution1;
        private System.Windows.Forms.Label lblDisplay2;
        private System.Windows.Forms.Label lblResolution2;
        private System.Windows.Forms.Label lblstrHZ;
        private System.Windows.Forms.Label lblRefreshRate1;
        private System.Windows.Forms.Label lblStrRefreshRate;
        private System.Windows.Forms.Label lblRefreshRate2;
        private System.Windows.Forms.ComboBox cbResolution1;
        private System.Windows.Forms.ComboBox cbResolution2;
        private System.Windows.Forms.Label lblDescription1DesktopArea;
        private System.Windows.Forms.Label lblDescription2;

        private System.Windows.Forms.RadioButton rbLandscape1;
        private System.Windows.Forms.RadioButton rbLandscape2;
        private System.Windows.Forms.RadioButton rbPortrait2;
        private System.Windows.Forms.RadioButton rbPortrait1;
        private System.Windows.Forms.Label lblRotate1;
        private System.Windows.Forms.Label lblRotate2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Public Class Data Members
        internal StringHolder s;
        #endregion

        #region Private Attributes
        private DisplaysManagerTask iTask;
        private int baseLeft;
        private CLI.Caste.Graphics.Shared.DisplayInfo firstDisplay;
        private CLI.Caste.Graphics.Shared.DisplayInfo secondDisplay;
        private ACE.Graphics.DisplaysManager.Shared.Mannerism currMode;
        #endregion
        #region Class Methods

        //---------------------------------------------------------------------------

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysMangerFormDesktopRotation));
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
            // WZ_DisplaysMangerFormDesktopRotation
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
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
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysMangerFormDesktopRotation";
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        internal WZ_DisplaysMangerFormDesktopRotation(
            StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                s = stringHolder_;
                baseLeft = lblDisplay1.Left;
                ((Bitmap)s.pbPrimary0.Image).MakeTransparent(System.Drawing.Color.Yellow);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(s.pbPrimary0);
                ((Bitmap)s.pbPrimary90.Image).MakeTransparent(System.Drawing.Color.Yellow);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(s.pbPrimary90);
                ((Bitmap)s.pbSecondary0.Image).MakeTransparent(System.Drawing.Color.Yellow);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(s.pbSecondary0);
                ((Bitmap)s.pbSecondary90.Image).MakeTransparent(System.Drawing.Color.Yellow);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(s.pbSecondary90);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(pbDisplay1);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.ReSkinPictureBox(pbDisplay2);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.AddToolTip(rbLandscape1, s.lblStrTTLandscape.Text);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.AddToolTip(rbLandscape2, s.lblStrTTLandscape.Text);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.AddToolTip(rbPortrait1, s.lblStrTTPortrait.Text);
                CLI.Component.Wizard.Shared.WZUI.IWZForm.AddToolTip(rbPortrait2, s.lblStrTTPortrait.Text);
                Dock = DockStyle.Fill;
                Hide();
            }
            catch (System.Exception exception)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(exception);
            }
        }

        internal void Populate(
            CLI.Component.Wizard.Shared.ITask iTask_,
            bool showControls_
            )
        {
            if (null == iTask_)
                VELVIVEX.LOG.Foundation.Services.ReportNullArgumentAndThrowException("iTask");
            iTask = iTask_ as DisplaysManagerTask;
            try
            {
                this.iTask.bPopulating = true;
                CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[
                        iTask.currentSelectiveIndex] as CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                CLI.Caste.Graphics.Shared.DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;

                displaysManagerInfo.Mapping.Control.Client = displaysManagerInfo.Mapping.Control.Requested;
                ACE.Graphics.DisplaysManager.Shared.MappingInfo mappingInfo = new ACE.Graphics.DisplaysManager.Shared.MappingInfo();
                mappingInfo.CloneInfo(displaysManagerInfo.Mapping.Control.Client);
                currMode = mappingInfo.LinkInfo.Manner;
                bool boolean1 = false;
                bool boolean2 = false;
                System.Collections.ObjectModel.ReadOnlyCollection<CLI.Caste.Graphics.Shared.DisplayInfo> myDis = displaysManagerInfo.GetAvailableDisplays();
                for (int idx = 0; idx < myDis.Count; ++idx)
                {
                    CLI.Caste.Graphics.Shared.DisplayInfo myDisplayInfo = myDis[idx];
                    if (myDisplayInfo.DisplayStatus
                        && (-1 != myDisplayInfo.AdapterIndex))
                    {
                        if ((0 == myDisplayInfo.ControllerIndex)
                            || (1 == myDisplayInfo.ControllerIndex))
                        {
                            if (!boolean1)
                            {
                                firstDisplay = myDisplayInfo;
                                boolean1 = true;
                            }
                            else
                            {
                                if ((myDisplayInfo.AdapterIndex < firstDisplay.AdapterIndex)
                                    || ((myDisplayInfo.AdapterIndex == firstDisplay.AdapterIndex)
                                        && (myDisplayInfo.ControllerIndex < firstDisplay.ControllerIndex)))
                                {
                                    firstDisplay = myDisplayInfo;
                                    boolean1 = true;
                                }
                            }

                            if (ACE.Graphics.DisplaysManager.Shared.Mannerism.Null != currMode)
                            {
                                if (!boolean2)
                                {
                                    secondDisplay = myDisplayInfo;
                                    boolean2 = true;
                                }
                                else
                                {
                                    if ((myDisplayInfo.AdapterIndex > secondDisplay.AdapterIndex)
                                        || ((myDisplayInfo.AdapterIndex == secondDisplay.AdapterIndex)
                                            && (myDisplayInfo.ControllerIndex > secondDisplay.ControllerIndex)))
                                    {
                                        secondDisplay = myDisplayInfo;
                                        boolean2 = true;
                                    }
                                }
                            }
                        }
                    }
                }

                InitDisplays(0, firstDisplay, currMode);
                if (ACE.Graphics.DisplaysManager.Shared.Mannerism.Null != currMode)
                {
                    InitDisplays(1, secondDisplay, currMode);
                }
                else
                {
                    lblDisplay2.Visible = false;
                    pbDisplay2.Visible = false;
                    panel2.Visible = false;
                }

                BringToFront();
                Show();
            }
            catch (System.Exception exception)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(exception);
            }
            finally
            {
                if (null != iTask)
                    iTask.bPopulating = false;
            }
        }

        internal void Destroy()
        {
            Hide();
            iTask = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(isDisposing_);
        }

        private void InitDisplays(int displayIndex_, CLI.Caste.Graphics.Shared.DisplayInfo displayInfo_,  ACE.Graphics.DisplaysManager.Shared.Mannerism currMode_)
        {

            Label lblDisplay;
            PictureBox pbDisplay;
            Panel panel;
            RadioButton rbLandscape; 
            RadioButton rbPortrait;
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
            lblDisplay.Visible = true;
            pbDisplay.Visible = true;
            if (currMode == ACE.Graphics.DisplaysManager.Shared.Mannerism.Null)
            {
                lblDisplay.Location = new System.Drawing.Point((this.Width - lblDisplay.Width )/2, lblDisplay.Top);
                pbDisplay.Location = new System.Drawing.Point((this.Width - pbDisplay.Width )/2, pbDisplay.Top);

            }
            else 
            {
                if (displayIndex_ == 0)
                {
                    lblDisplay.Location = new System.Drawing.Point(baseLeft, lblDisplay.Top);
                    pbDisplay.Location = new System.Drawing.Point(baseLeft, pbDisplay.Top);
                }
            }
            CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[
                displayInfo_.AdapterIndex] as CLI.Caste.Graphics.Shared.SGraphicsAdapter;
            CLI.Caste.Graphics.Shared.DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;

            displaysManagerInfo.Mode.Control.Client = displaysManagerInfo.Mode.Control.Requested;
            
            LoadDisplays(displayIndex_, ref lblDisplay, ref pbDisplay, ref rbLandscape, ref rbPortrait, displayInfo_, currMode, displaysManagerInfo.Mode.Control.Client.Orientation);

            if (displayIndex_ == 0 || ACE.Graphics.DisplaysManager.Shared.Mannerism.Extended == currMode_)
            {
                panel.Visible = true;
                if (ACE.Graphics.DisplaysManager.Shared.Mannerism.Extended != currMode)
                {
                    panel.Location = new System.Drawing.Point((this.Width - panel.Width) / 2, panel.Top);
                }
                else
                {
                    if (displayIndex_ == 0)
                    {
                        panel.Location = new System.Drawing.Point(baseLeft, panel.Top);
                    }
                }
            }
        }

        private void LoadDisplays(
            int displayIndex_,
            ref Label lblDisplay_,
            ref PictureBox pbDisplay_,
            ref RadioButton rbLandscape_,
            ref RadioButton rbPortrait_,
            CLI.Caste.Graphics.Shared.DisplayInfo displayInfo_,
            ACE.Graphics.DisplaysManager.Shared.Mannerism currMode_,
            ACE.Graphics.DisplaysManager.Shared.Angle currAngle_)
        {
            try
            {
                switch (currMode)
                {
                    case ACE.Graphics.DisplaysManager.Shared.Mannerism.Extended:
                        lblDisplay_.Text = s.lblstrDesktop.Text + " " + (displayInfo_.AdapterIndex+1).ToString() + ": ";
                        break;
                    case ACE.Graphics.DisplaysManager.Shared.Mannerism.Cloned:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrMain.Text; 
                        }
                        else
                        {
                            lblDisplay_.Text = s.lblstrClone.Text;
                        }
                        break;
                    case ACE.Graphics.DisplaysManager.Shared.Mannerism.Null:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = s.lblstrDesktop.Text + ": ";
                        }
                        break;
                }
                if (displayInfo_.DisplayName == null || displayInfo_.DisplayName.Equals("") || displayInfo_.DisplayName.ToUpper().Equals("DEFAULT"))
                {
                    if (ACE.Graphics.DisplaysManager.Shared.DisplayType.CRT ==displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultCRT.Text;
                    }
                    else if (ACE.Graphics.DisplaysManager.Shared.DisplayType.TV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultTV.Text;
                    }
                    else if (ACE.Graphics.DisplaysManager.Shared.DisplayType.LCD == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultLCD.Text;
                    }
                    else if (ACE.Graphics.DisplaysManager.Shared.DisplayType.CV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += s.lblstrDefaultCV.Text;
                    }
                    else if (ACE.Graphics.DisplaysManager.Shared.DisplayType.DFP == displayInfo_.DisplayShowType)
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
                if (ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0 == currAngle_)
                {
                    if (displayIndex_ == 0)
                    {
                        pbDisplay_.Image = s.pbPrimary0.Image;
                    }
                    else
                    {
                        pbDisplay_.Image = s.pbSecondary0.Image;
                    }
                }
                else 
                {
                    if (displayIndex_ == 0)
                    {
                        pbDisplay_.Image = s.pbPrimary90.Image;
                    }
                    else
                    {
                        pbDisplay_.Image = s.pbSecondary90.Image;
                    }
                }
                rbLandscape_.Checked = (ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0 == currAngle_);
                rbPortrait_.Checked = (ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_90 == currAngle_);
                
                // Find out supported angle
                List<ACE.Graphics.DisplaysManager.Shared.Angle> supportedAngle = GetAllowableRotations(displayInfo_.AdapterIndex);
                rbLandscape_.Enabled = supportedAngle.Contains(ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0);
                rbPortrait_.Enabled = supportedAngle.Contains(ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_90);

            }
            catch (System.Exception exception)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(exception);
            }
        }
        /// <summary>
        /// Get all allowable orientation/angle we can use for this adapter
        /// this is used to determine which orientation we can select from
        /// the radio button
        /// </summary>
        /// <param name="adapterIndex_"></param>
        /// <returns></returns>
        private List<ACE.Graphics.DisplaysManager.Shared.Angle> GetAllowableRotations(int adapterIndex_)
        {
            List<ACE.Graphics.DisplaysManager.Shared.Angle> angleList = 
                new List<ACE.Graphics.DisplaysManager.Shared.Angle>();

            try
            {
                CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[
                    adapterIndex_] as CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                CLI.Caste.Graphics.Shared.DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;
                ACE.Graphics.DisplaysManager.Shared.DM_INFO dm_info = iTask.DMinfos[adapterIndex_];
                ModesGeneration generation = new ModesGeneration("", "", "", "", "Angle0", "Angle90", "Angle180", "Angle270");
                bool rotationSupported = true;

                if (sGraphicsAdapter.PRIRETIASpecific && sGraphicsAdapter.active)
                {
                    if (sGraphicsAdapter.DisplaysManagerRotationSupported && !sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected)
                        rotationSupported = true;
                    else
                        rotationSupported = false;
                }
                else
                {
                    rotationSupported = sGraphicsAdapter.GDIRotationSupported && sGraphicsAdapter.DisplaysManagerRotationSupported;
                }

                if (rotationSupported && displaysManagerInfo != null && dm_info != null)
                {
                    List<string> all0;
                    List<string> allSmall;
                    List<string> all32;
                    List<string> allOrient;
                    int hz = -1;
                    int X = -1;
                    int Y = -1;

                    generation.FetchCurrentModeList(
                                                    dm_info.ModeInfo,
                                                    displaysManagerInfo.GetModeList(),
                                                    rotationSupported,
                                                    ref hz, ref X, ref Y,
                                                    out allSmall, out all32, out all0, out allOrient);
                    foreach (string orientString in allOrient)
                    {
                        angleList.Add(generation.OrientationfromString(orientString));
                    }
                }
                

            }
            catch (Exception e)
            {
                VELVIVEX.LOG.Foundation.Services.Exception(e);
            }
            return angleList;
        }

        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            if (iTask.bPopulating) return;
            RadioButton self = sender as RadioButton;
            ACE.Graphics.DisplaysManager.Shared.Angle tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0;
            int index = -1;
            if (self.Checked)
            {
                switch (self.Name)
                {
                    case "rbLandscape1":
                        index = firstDisplay.AdapterIndex;
                        tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0;
                        pbDisplay1.Image = s.pbPrimary0.Image;
                        if (ACE.Graphics.DisplaysManager.Shared.Mannerism.Cloned == currMode)
                        {
                            index = secondDisplay.AdapterIndex;
                            tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0;
                            pbDisplay2.Image = s.pbSecondary0.Image;
                        }
                        break;
                    case "rbPortrait1":
                        index = firstDisplay.AdapterIndex;
                        tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_90;
                        pbDisplay1.Image = s.pbPrimary90.Image;

                        if (ACE.Graphics.DisplaysManager.Shared.Mannerism.Cloned == currMode)
                        {
                            index = secondDisplay.AdapterIndex;
                            tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_90;
                            pbDisplay2.Image = s.pbSecondary90.Image;
                        }
                        break;
                    case "rbLandscape2":
                        index = secondDisplay.AdapterIndex;
                        tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_0;
                        pbDisplay2.Image = s.pbSecondary0.Image;
                        break;
                    case "rbPortrait2":
                        index = secondDisplay.AdapterIndex;
                        tempAngle = ACE.Graphics.DisplaysManager.Shared.Angle.Degrees_90;
                        pbDisplay2.Image = s.pbSecondary90.Image;
                        break;
                }
                CLI.Caste.Graphics.Shared.SGraphicsAdapter sGraphicsAdapter = iTask.sAdapters[
                    index] as CLI.Caste.Graphics.Shared.SGraphicsAdapter;
                CLI.Caste.Graphics.Shared.DisplaysManagerInfo displaysManagerInfo = sGraphicsAdapter.DisplaysManagerInfo;
                displaysManagerInfo.Mode.Control.Client = displaysManagerInfo.Mode.Control.Requested;
                displaysManagerInfo.Mode.Control.Client.Orientation = tempAngle;
                displaysManagerInfo.Mode.Control.Requested = displaysManagerInfo.Mode.Control.Client;
                sGraphicsAdapter.iAdapter.Put(sGraphicsAdapter);
            }

        }
        #endregion
    }
}
