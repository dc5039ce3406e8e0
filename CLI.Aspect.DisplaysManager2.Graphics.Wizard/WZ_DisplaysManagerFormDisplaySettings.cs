/*
 * Shows a wizard page with a preview of one or two displays for the task's current arrangement
 * (Mannerism), plus labels for the display name, refresh rate and colour depth and a resolution
 * combo for each desktop shown. The constructor prepares the shared device images held by the
 * StringHolder and the local image lists. Populate then binds a DisplaysManagerTask once and sets
 * the description text. It calls InitDisplays, which uses LoadDisplays for each row's label and
 * pictures and BuildModeStrings to fill its combo. A committed combo choice is parsed back into a
 * width and height and written into the adapter's requested mode, while the task's bPopulating
 * flag makes that handler do nothing during a fill. Destroy hides the page and drops the task, so
 * the next Populate binds again.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

#pragma warning disable SA1601 // Partial elements should be documented

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Wizard
{
    internal sealed class WZ_DisplaysManagerFormDisplaySettings : UserControl
    {
        /// <summary>
        /// Supplies the localized label texts and the shared device images; every method reads from
        /// it.
        /// </summary>
        internal StringHolder s;

        /// <summary>
        /// Stays null until the first Populate; while it is set, later Populate calls do nothing.
        /// Destroy clears it.
        /// </summary>
        private DisplaysManagerTask iTask;

        private int baseLeft;

        private System.Windows.Forms.Label lbColorDepth1;
        private System.Windows.Forms.Label lbColorDepth2;
        private System.Windows.Forms.PictureBox pbDisplay1;
        private System.Windows.Forms.PictureBox pbDisplay2;
        private System.Windows.Forms.PictureBox pbContent1;
        private System.Windows.Forms.PictureBox pbContent2;
        /// <summary>
        /// Its text is the cloned-display prefix used by LoadDisplays when Generations.Version is
        /// below 2.
        /// </summary>
        private System.Windows.Forms.Label lblstrClone;
        private System.Windows.Forms.ImageList ilDevice;
        /// <summary>
        /// Holds two images for horizontal stretch mode: index 0 for the main display and index 1
        /// for the rightmost.
        /// </summary>
        private System.Windows.Forms.ImageList ilStretchMode;
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblDisplay1;
        private System.Windows.Forms.Label lblResolution1;
        private System.Windows.Forms.Label lblDisplay2;
        private System.Windows.Forms.Label lblResolution2;
        private System.Windows.Forms.Label lblRefreshRate1;
        private System.Windows.Forms.Label lblRefreshRate2;
        private System.Windows.Forms.ComboBox cbResolution1;
        private System.Windows.Forms.ComboBox cbResolution2;
        /// <summary>
        /// Holds three content images: index 0 for the first or only desktop and index 2 for the
        /// second extended desktop.
        /// </summary>
        private System.Windows.Forms.ImageList ilContent;
        private System.Windows.Forms.Label lblDescription2;
        /// <summary>
        /// Owns the three image lists created in InitializeComponent; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Initializes a new instance of the WZ_DisplaysManagerFormDisplaySettings class.
        /// </summary>
        internal WZ_DisplaysManagerFormDisplaySettings(StringHolder stringHolder_)
        {
            // Any failure below is logged and swallowed, so a construction error leaves the page
            // partly set up instead of throwing.
            try
            {
                this.InitializeComponent();
                // Runs after InitializeComponent so that the controls it works on already exist.
                ResourceManager.ApplyResources(this);

                this.s = stringHolder_;

                this.baseLeft = this.lblDisplay1.Left;

                // Each shared device bitmap in s has its yellow pixels made transparent in place
                // before reskinning. Because these bitmaps belong to the StringHolder, the change
                // is seen wherever else they are used.
                IWZForm wzForm = WZUI.IWZForm;
                ((Bitmap)s.pbCRT.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbCRT);

                ((Bitmap)s.pbTV.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbTV);

                ((Bitmap)s.pbLCD.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbLCD);

                ((Bitmap)s.pbDFP.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbDFP);

                ((Bitmap)s.pbCV.Image).MakeTransparent(Color.Yellow);
                wzForm.ReSkinPictureBox(s.pbCV);

                // The per-row display pictures are reskinned once here; their images are replaced
                // later by LoadDisplays.
                wzForm.ReSkinPictureBox(this.pbDisplay1);
                wzForm.ReSkinPictureBox(this.pbDisplay2);

                // The ImageList indexer hands back a copy of the stored image, so each modified
                // bitmap must be written back into the list for its transparency to persist.
                for (int i = 0; i < this.ilContent.Images.Count; ++i)
                {
                    Bitmap contentTemp = this.ilContent.Images[i] as Bitmap;

                    if (contentTemp != null)
                    {
                        contentTemp.MakeTransparent(Color.Yellow);
                    }

                    this.ilContent.Images[i] = contentTemp;
                }

                // Same transparency pass for the stretch-mode images, with the same write-back.
                for (int i = 0; i < this.ilStretchMode.Images.Count; ++i)
                {
                    Bitmap contentTemp = this.ilStretchMode.Images[i] as Bitmap;

                    if (contentTemp != null)
                    {
                        contentTemp.MakeTransparent(Color.Yellow);
                    }

                    this.ilStretchMode.Images[i] = contentTemp;
                }

                // Both resolution combos share one tooltip text.
                WZUI.IWZForm.AddToolTip(this.cbResolution1, this.s.lblStrTTDesktopArea.Text);
                WZUI.IWZForm.AddToolTip(this.cbResolution2, this.s.lblStrTTDesktopArea.Text);

                // The page fills its parent but starts hidden; Populate shows it once it has been
                // filled.
                this.Dock = DockStyle.Fill;
                this.Hide();
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        internal void Populate(ITask iTask_, bool isEasyTask_)
        {
            // This check runs outside the try block, so the exception it throws reaches the caller
            // instead of being logged.
            if (iTask_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iTask");
            }

            try
            {
                // Only the first call after construction or Destroy does any work; a later call
                // with another task is ignored until Destroy runs.
                if (this.iTask == null)
                {
                    // A task of another type leaves iTask null, so the next line throws, the
                    // exception is logged, and iTask stays null.
                    this.iTask = iTask_ as DisplaysManagerTask;

                    // Set before any combo is filled so cb_SelectionChangeCommitted returns early
                    // during the fill; it is cleared at the end of the try block.
                    this.iTask.bPopulating = true;

                    // Called before any display info or mode info is read from the task.
                    this.iTask.UpdateRuntimeConnector();

                    // Extended picks between two texts depending on isEasyTask_, and Single or any
                    // unlisted value falls back to the Single text.
                    switch (this.iTask.CurrentManner_)
                    {
                        case Mannerism.Extended:
                            if (isEasyTask_)
                            {
                                this.lblDescription1.Text = this.s.lblStrDescription1ExtendEasy.Text;
                            }
                            else
                            {
                                this.lblDescription1.Text = this.s.lblStrDescription1ExtendQuick.Text;
                            }

                            break;

                        case Mannerism.Cloned:
                            this.lblDescription1.Text = this.s.lblStrDescription1Clone.Text;
                            break;

                        case Mannerism.HStretch:
                            this.lblDescription1.Text = this.s.lblStrDescription1HStretch.Text;
                            break;

                        case Mannerism.Single:
                        default:
                            this.lblDescription1.Text = this.s.lblStrDescription1Single.Text;
                            break;
                    }

                    this.InitDisplays();

                    // Shown only after both rows have been filled, so the user never sees a
                    // half-built page.
                    this.BringToFront();
                    this.Show();

                    this.iTask.bPopulating = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        internal void Destroy()
        {
            // Dropping the task re-arms Populate; the labels and combos keep their old contents
            // until the next fill.
            this.Hide();
            this.iTask = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="isDisposing_">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool isDisposing_)
        {
            // The image lists were created with components as their container, so they are
            // released here.
            if (isDisposing_ && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// The first row is always shown and filled. The second row is hidden first and then shown
        /// again according to the mode: Extended shows the whole row with its own mode list, Cloned
        /// shows only the label and pictures, and Single or HStretch leave it hidden.
        /// </summary>
        private void InitDisplays()
        {
            this.lblDisplay1.Visible = true;
            this.pbDisplay1.Visible = true;
            this.pbContent1.Visible = true;
            this.lblResolution1.Visible = true;
            this.cbResolution1.Visible = true;
            this.lblRefreshRate1.Visible = true;
            this.lbColorDepth1.Visible = true;
            this.LoadDisplays(0, ref this.pbDisplay1, ref this.pbContent1, ref this.lblDisplay1, this.iTask.CurrentFirstDisplayInfo, this.iTask.CurrentManner_);

            // The adapter for the first display supplies the mode list that becomes the first
            // combo's choices.
            SGraphicsAdapter adapter = this.iTask.IDisplayManagerCCAAContext_.GetAdapter(this.iTask.CurrentFirstDisplayInfo);
            this.BuildModeStrings(ref this.cbResolution1, ref this.lblRefreshRate1, ref this.lbColorDepth1, this.iTask.FirstDisplayModeInfo_, adapter.DisplaysManagerInfo.GetModeList(), this.iTask.CurrentManner_);

            this.lblDisplay2.Visible = false;
            this.pbDisplay2.Visible = false;
            this.pbContent2.Visible = false;
            this.lblResolution2.Visible = false;
            this.cbResolution2.Visible = false;
            this.lblRefreshRate2.Visible = false;
            this.lbColorDepth2.Visible = false;

            if (this.iTask.CurrentManner_ == Mannerism.Extended)
            {
                this.lblDisplay2.Visible = true;
                this.pbDisplay2.Visible = true;
                this.pbContent2.Visible = true;
                this.lblResolution2.Visible = true;
                this.cbResolution2.Visible = true;
                this.lblRefreshRate2.Visible = true;
                this.lbColorDepth2.Visible = true;
                this.LoadDisplays(1, ref this.pbDisplay2, ref this.pbContent2, ref this.lblDisplay2, this.iTask.CurrentSecondDisplayInfo, this.iTask.CurrentManner_);
                adapter = this.iTask.IDisplayManagerCCAAContext_.GetAdapter(this.iTask.CurrentSecondDisplayInfo);
                this.BuildModeStrings(ref this.cbResolution2, ref this.lblRefreshRate2, ref this.lbColorDepth2, this.iTask.SecondDisplayModeInfo_, adapter.DisplaysManagerInfo.GetModeList(), this.iTask.CurrentManner_);
            }
            else if (this.iTask.CurrentManner_ == Mannerism.Cloned)
            {
                this.lblDisplay2.Visible = true;
                this.pbDisplay2.Visible = true;
                this.pbContent2.Visible = true;
                this.LoadDisplays(1, ref this.pbDisplay2, ref this.pbContent2, ref this.lblDisplay2, this.iTask.CurrentSecondDisplayInfo, this.iTask.CurrentManner_);
            }
        }

        /// <summary>
        /// Fills the refresh and colour-depth labels from modeInfo_ and the combo with the
        /// resolutions that share modeInfo_'s refresh rate, mode flag and colour depth, then
        /// selects the current resolution.
        /// </summary>
        private void BuildModeStrings(ref ComboBox cbResolution_, ref Label refreshRate_, ref Label colorDepth_, ModeInfo modeInfo_, ReadOnlyCollection<ModeInfo> modeList_, Mannerism currMode_)
        {
            // ModesGeneration computes these bounds once from the current mode and the whole list,
            // so every resolution string is built against the same bounds.
            int minWidth = 0;
            int maxWidth = 0;
            int desiredWidth = 0;
            ModesGeneration.GetMinMaxResXYRefreshWidths(modeInfo_.XRes, modeInfo_.YRes, modeInfo_.RefreshRate, modeList_, ref minWidth, ref maxWidth, ref desiredWidth);

            // A ModeFlag of 0 shows the rate plainly; any other value puts "i" between the number
            // and the Hz text. For example, 60 with a nonzero flag gives the label text, a space,
            // "60i" and then the Hz text.
            if (modeInfo_.ModeFlag == 0)
            {
                refreshRate_.Text = this.s.lblStrRefreshRate.Text + " " + modeInfo_.RefreshRate.ToString() + this.s.lblstrHZ.Text;
            }
            else
            {
                refreshRate_.Text = this.s.lblStrRefreshRate.Text + " " + modeInfo_.RefreshRate.ToString() + "i" + this.s.lblstrHZ.Text;
            }

            colorDepth_.Text = this.s.lblstrColorDepth.Text + " ";
            // 8, 16 and 32 bpp map to the low, medium and high texts; any other depth shows the
            // enum value's name.
            switch (modeInfo_.ColourDepth)
            {
                case Bpp.Bpp16:
                    colorDepth_.Text += this.s.lblstrMedium.Text;
                    break;
                case Bpp.Bpp8:
                    colorDepth_.Text += this.s.lblstrLow.Text;
                    break;
                case Bpp.Bpp32:
                    colorDepth_.Text += this.s.lblstrHigh.Text;
                    break;
                default:
                    colorDepth_.Text += modeInfo_.ColourDepth.ToString();
                    break;
            }

            // build resolution strings
            cbResolution_.BeginUpdate();
            cbResolution_.Items.Clear();
            List<string> list = new List<string>();
            string strTemp = string.Empty;
            // Only modes matching the current refresh rate, flag and depth are kept, and a
            // duplicate string is dropped. The rotation test is true for 90 or 270 degrees.
            for (int i = 0; i < modeList_.Count; ++i)
            {
                var info = modeList_[i];
                strTemp = ModesGeneration.BuildResolutionStrings(info.XRes, info.YRes, minWidth, maxWidth, (modeInfo_.Orientation == Angle.Rotate270) || (modeInfo_.Orientation == Angle.Rotate90));

                if (!list.Contains(strTemp) && modeInfo_.RefreshRate == info.RefreshRate && modeInfo_.ModeFlag == info.ModeFlag && modeInfo_.ColourDepth == info.ColourDepth)
                {
                    list.Add(strTemp);
                }
            }

            // The current mode's string is added even if the filter skipped it, and strTemp keeps
            // this value for the selection at the end.
            strTemp = ModesGeneration.BuildResolutionStrings(modeInfo_.XRes, modeInfo_.YRes, minWidth, maxWidth, (modeInfo_.Orientation == Angle.Rotate270) || (modeInfo_.Orientation == Angle.Rotate90));

            if (!list.Contains(strTemp))
            {
                list.Add(strTemp);
            }

            // this sorts the resulting combo contents
            list.Sort();

            if (this.iTask.sGraphicsCaste.UsabilityReverseModeList.VisibleToPRIRETIA)
            {
                list.Reverse();
            }

            cbResolution_.Items.AddRange(list.ToArray());
            // This always finds an entry, because the current mode's string was added above.
            cbResolution_.SelectedIndex = cbResolution_.Items.IndexOf(strTemp);

            cbResolution_.EndUpdate();
        }

        /// <summary>
        /// Sets the row's label to a mode-specific prefix plus the display name, picks the device
        /// picture by display type, and places and chooses the content image drawn over it.
        /// </summary>
        private void LoadDisplays(int displayIndex_, ref PictureBox pbDisplay_, ref PictureBox pbContent_, ref Label lblDisplay_, DisplayInfo displayInfo_, Mannerism currMode_)
        {
            try
            {
                int scale;

                // Extended uses the desktop text with the OS adapter index; Cloned and HStretch
                // use main for index 0 and duplicate, clone or rightmost for index 1. Single sets
                // a prefix only for index 0.
                switch (currMode_)
                {
                    case Mannerism.Extended:
                        SGraphicsAdapter adapter = this.iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter;
                        lblDisplay_.Text = this.s.lblstrDesktop.Text + " " + adapter.OSAdapterIndex.ToString() + ": ";
                        break;
                    case Mannerism.Cloned:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = this.s.lblstrMain.Text + " ";
                        }
                        else
                        {
                            if (Generations.Version >= 2)
                            {
                                lblDisplay_.Text = this.s.lblstrDuplicate.Text + " ";
                            }
                            else
                            {
                                lblDisplay_.Text = this.lblstrClone.Text + " ";
                            }
                        }

                        break;
                    case Mannerism.HStretch:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = this.s.lblstrMain.Text + " ";
                        }
                        else
                        {
                            lblDisplay_.Text = this.s.lblstrRightmost.Text + " ";
                        }

                        break;
                    case Mannerism.Single:
                        if (displayIndex_ == 0)
                        {
                            lblDisplay_.Text = this.s.lblstrDesktop.Text + ": ";
                        }

                        break;
                }

                // A null or empty name, or "default" in any case, is replaced by the localized
                // default text for the display type; an unlisted type shows its enum name.
                if (displayInfo_.DisplayName == null || displayInfo_.DisplayName.Equals(string.Empty) || displayInfo_.DisplayName.ToUpper(System.Globalization.CultureInfo.InvariantCulture).Equals("DEFAULT"))
                {
                    if (DisplayType.CRT == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += this.s.lblstrDefaultCRT.Text;
                    }
                    else if (DisplayType.TV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += this.s.lblstrDefaultTV.Text;
                    }
                    else if (DisplayType.LCD == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += this.s.lblstrDefaultLCD.Text;
                    }
                    else if (DisplayType.CV == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += this.s.lblstrDefaultCV.Text;
                    }
                    else if (DisplayType.DFP == displayInfo_.DisplayShowType)
                    {
                        lblDisplay_.Text += this.s.lblstrDefaultDFP.Text;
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

                // CRT shows the integrated-LCD image when the task's bIntegratedLCD is set. A
                // display type not listed here leaves the picture unchanged.
                if (DisplayType.CRT == displayInfo_.DisplayShowType)
                {
                    pbDisplay_.Image = this.iTask.bIntegratedLCD ? this.s.pbIntegratedLCD.Image : this.s.pbCRT.Image;
                }
                else if (DisplayType.TV == displayInfo_.DisplayShowType)
                {
                    pbDisplay_.Image = this.s.pbTV.Image;
                }
                else if (DisplayType.LCD == displayInfo_.DisplayShowType)
                {
                    pbDisplay_.Image = this.s.pbLCD.Image;
                }
                else if (DisplayType.DFP == displayInfo_.DisplayShowType)
                {
                    pbDisplay_.Image = this.s.pbDFP.Image;
                }
                else if (DisplayType.CV == displayInfo_.DisplayShowType)
                {
                    pbDisplay_.Image = this.s.pbCV.Image;
                }

                // The offsets of 30 and 9 are scaled from 96 DPI by the current DPI. At 144 DPI
                // this gives 30*144/96 = 45 and 9*144/96 = 13, because integer division drops the
                // 0.5.
                scale = (int)(this.CreateGraphics().DpiX);
                pbContent_.Location = new Point(pbDisplay_.Left + ((30 * scale) / 96), pbDisplay_.Top + ((9 * scale) / 96));

                switch (currMode_)
                {
                    case Mannerism.Single:
                        pbContent_.Image = this.ilContent.Images[0];
                        break;
                    case Mannerism.Extended:
                        if (displayIndex_ == 0)
                        {
                            pbContent_.Image = this.ilContent.Images[0];
                        }
                        else
                        {
                            pbContent_.Image = this.ilContent.Images[2];
                        }

                        break;
                    case Mannerism.Cloned:
                        pbContent_.Image = this.ilContent.Images[0];
                        break;
                    case Mannerism.HStretch:
                        if (displayIndex_ == 0)
                        {
                            pbContent_.Image = this.ilStretchMode.Images[0];
                        }
                        else
                        {
                            pbContent_.Image = this.ilStretchMode.Images[1];
                        }

                        break;
                }

                // Brought to front after reskinning so the content picture sits on top of the
                // display picture it overlaps.
                WZUI.IWZForm.ReSkinPictureBox(pbContent_);
                pbContent_.BringToFront();
            }
            catch (System.Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Writes the chosen resolution into the requested mode of the adapter behind the combo;
        /// refresh rate and colour depth are left as they are.
        /// </summary>
        private void cb_SelectionChangeCommitted(object sender_, EventArgs e_)
        {
            // ignore changes made while populating
            if (this.iTask.bPopulating)
            {
                return;
            }

            ComboBox cb = sender_ as ComboBox;

            int adapterIndex;
            // Any combo other than cbResolution1 is treated as belonging to the second display.
            if (cb.Name.Equals("cbResolution1"))
            {
                adapterIndex = this.iTask.CurrentFirstDisplayInfo.AdapterIndex;
            }
            else
            {
                adapterIndex = this.iTask.CurrentSecondDisplayInfo.AdapterIndex;
            }

            SGraphicsAdapter adapter = this.iTask.sAdapters[adapterIndex] as SGraphicsAdapter;
            DisplaysManagerInfo dm = adapter.DisplaysManagerInfo;
            // The requested mode is read into a local, changed, and then assigned back to
            // Requested at the end.
            var requested = dm.Mode.Control.Requested;
            int xRes = requested.XRes, yRes = requested.YRes;
            // The parse starts from the current requested width and height passed by ref, and uses
            // the same 90/270 rotation test as BuildModeStrings.
            ModesGeneration.ResolutionFromString(cb.SelectedItem as string, ref xRes, ref yRes, (dm.Mode.Control.Requested.Orientation == Angle.Rotate270) || (dm.Mode.Control.Requested.Orientation == Angle.Rotate90));
            requested.XRes = xRes;
            requested.YRes = yRes;
            dm.Mode.Control.Requested = requested;
        }

        /// <summary>
        /// Both combos are drop-down lists, so only listed strings can be committed, and they share
        /// one handler that tells them apart by Name. Each image list is built with components as
        /// its container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DisplaysManagerFormDisplaySettings));
            this.lblDescription1 = new System.Windows.Forms.Label();
            this.lblDisplay1 = new System.Windows.Forms.Label();
            this.lblResolution1 = new System.Windows.Forms.Label();
            this.lbColorDepth1 = new System.Windows.Forms.Label();
            this.lbColorDepth2 = new System.Windows.Forms.Label();
            this.lblDisplay2 = new System.Windows.Forms.Label();
            this.pbContent1 = new System.Windows.Forms.PictureBox();
            this.pbContent2 = new System.Windows.Forms.PictureBox();
            this.lblstrClone = new System.Windows.Forms.Label();
            this.lblResolution2 = new System.Windows.Forms.Label();
            this.ilDevice = new System.Windows.Forms.ImageList(this.components);
            this.ilContent = new System.Windows.Forms.ImageList(this.components);
            this.ilStretchMode = new System.Windows.Forms.ImageList(this.components);
            this.lblRefreshRate1 = new System.Windows.Forms.Label();
            this.lblRefreshRate2 = new System.Windows.Forms.Label();
            this.cbResolution1 = new System.Windows.Forms.ComboBox();
            this.cbResolution2 = new System.Windows.Forms.ComboBox();
            this.lblDescription2 = new System.Windows.Forms.Label();
            this.pbDisplay1 = new System.Windows.Forms.PictureBox();
            this.pbDisplay2 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbContent1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContent2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay2)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDescription1
            // 
            this.lblDescription1.BackColor = System.Drawing.SystemColors.Control;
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
            this.lblResolution1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblResolution1, "lblResolution1");
            this.lblResolution1.Name = "lblResolution1";
            // 
            // lbColorDepth1
            // 
            this.lbColorDepth1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbColorDepth1, "lbColorDepth1");
            this.lbColorDepth1.Name = "lbColorDepth1";
            // 
            // lbColorDepth2
            // 
            this.lbColorDepth2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbColorDepth2, "lbColorDepth2");
            this.lbColorDepth2.Name = "lbColorDepth2";
            // 
            // lblDisplay2
            // 
            this.lblDisplay2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDisplay2, "lblDisplay2");
            this.lblDisplay2.Name = "lblDisplay2";
            // 
            // pbContent1
            // 
            resources.ApplyResources(this.pbContent1, "pbContent1");
            this.pbContent1.Name = "pbContent1";
            this.pbContent1.TabStop = false;
            // 
            // pbContent2
            // 
            resources.ApplyResources(this.pbContent2, "pbContent2");
            this.pbContent2.Name = "pbContent2";
            this.pbContent2.TabStop = false;
            // 
            // lblstrClone
            // 
            resources.ApplyResources(this.lblstrClone, "lblstrClone");
            this.lblstrClone.Name = "lblstrClone";
            // 
            // lblResolution2
            // 
            this.lblResolution2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblResolution2, "lblResolution2");
            this.lblResolution2.Name = "lblResolution2";
            // 
            // ilDevice
            // 
            this.ilDevice.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilDevice.ImageStream")));
            this.ilDevice.TransparentColor = System.Drawing.Color.Transparent;
            this.ilDevice.Images.SetKeyName(0, "");
            this.ilDevice.Images.SetKeyName(1, "");
            this.ilDevice.Images.SetKeyName(2, "");
            this.ilDevice.Images.SetKeyName(3, "");
            this.ilDevice.Images.SetKeyName(4, "");
            // 
            // ilContent
            // 
            this.ilContent.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilContent.ImageStream")));
            this.ilContent.TransparentColor = System.Drawing.Color.Transparent;
            this.ilContent.Images.SetKeyName(0, "");
            this.ilContent.Images.SetKeyName(1, "");
            this.ilContent.Images.SetKeyName(2, "");
            // 
            // ilStretchMode
            // 
            this.ilStretchMode.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStretchMode.ImageStream")));
            this.ilStretchMode.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStretchMode.Images.SetKeyName(0, "");
            this.ilStretchMode.Images.SetKeyName(1, "");
            // 
            // lblRefreshRate1
            // 
            this.lblRefreshRate1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblRefreshRate1, "lblRefreshRate1");
            this.lblRefreshRate1.Name = "lblRefreshRate1";
            // 
            // lblRefreshRate2
            // 
            this.lblRefreshRate2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblRefreshRate2, "lblRefreshRate2");
            this.lblRefreshRate2.Name = "lblRefreshRate2";
            // 
            // cbResolution1
            // 
            resources.ApplyResources(this.cbResolution1, "cbResolution1");
            this.cbResolution1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolution1.Name = "cbResolution1";
            this.cbResolution1.SelectionChangeCommitted += new System.EventHandler(this.cb_SelectionChangeCommitted);
            // 
            // cbResolution2
            // 
            resources.ApplyResources(this.cbResolution2, "cbResolution2");
            this.cbResolution2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbResolution2.Name = "cbResolution2";
            this.cbResolution2.SelectionChangeCommitted += new System.EventHandler(this.cb_SelectionChangeCommitted);
            // 
            // lblDescription2
            // 
            this.lblDescription2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblDescription2, "lblDescription2");
            this.lblDescription2.Name = "lblDescription2";
            // 
            // pbDisplay1
            // 
            resources.ApplyResources(this.pbDisplay1, "pbDisplay1");
            this.pbDisplay1.Name = "pbDisplay1";
            this.pbDisplay1.TabStop = false;
            // 
            // pbDisplay2
            // 
            resources.ApplyResources(this.pbDisplay2, "pbDisplay2");
            this.pbDisplay2.Name = "pbDisplay2";
            this.pbDisplay2.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pbDisplay2);
            this.Controls.Add(this.pbDisplay1);
            this.Controls.Add(this.lblDescription2);
            this.Controls.Add(this.cbResolution2);
            this.Controls.Add(this.cbResolution1);
            this.Controls.Add(this.lblRefreshRate2);
            this.Controls.Add(this.lblRefreshRate1);
            this.Controls.Add(this.lblResolution2);
            this.Controls.Add(this.lblstrClone);
            this.Controls.Add(this.pbContent2);
            this.Controls.Add(this.pbContent1);
            this.Controls.Add(this.lbColorDepth2);
            this.Controls.Add(this.lblDisplay2);
            this.Controls.Add(this.lbColorDepth1);
            this.Controls.Add(this.lblResolution1);
            this.Controls.Add(this.lblDisplay1);
            this.Controls.Add(this.lblDescription1);
            this.Name = "WZ_DisplaysManagerFormDisplaySettings";
            ((System.ComponentModel.ISupportInitialize)(this.pbContent1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbContent2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbDisplay2)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
