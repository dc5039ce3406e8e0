/*
 * Fills a wizard page that shows one or two display pictures with a label each, and under them a
 * resolution drop-down plus refresh-rate and colour-depth text. The constructor prepares images
 * and tooltips and leaves the control hidden. Populate binds a DisplaysManagerTask, sets the
 * description for the selected mode, runs InitDisplays for display 0 and display 1, then shows the
 * page. InitDisplays chooses the adapter index, visibility and placement, then calls LoadDisplays
 * for label text and pictures and BuildModeStrings for mode text and the resolution list. When the
 * user commits a resolution, the new size is written into the adapter's requested mode and sent
 * back through its IAdapter, unless the task's bPopulating flag is set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
    /// <summary>
    /// Holds two fixed sets of controls, suffixed 1 and 2, and switches between them by display
    /// index rather than creating controls at run time.
    /// </summary>
    internal sealed class WZ_DisplaysManagerFormDisplaySettings : UserControl
    {
        #region Variables / Members / Properties

        /// <summary>
        /// Source of localized strings and shared images: many labels and picture boxes here take
        /// their Text or Image from the matching member of this holder.
        /// </summary>
        internal StringHolder s;
        /// <summary>
        /// Set by Populate and cleared by Destroy; InitDisplays, LoadDisplays, BuildModeStrings and
        /// the selection handler all read it, so they need Populate to have run first.
        /// </summary>
        DisplaysManagerTask iTask;
        /// <summary>
        /// Left edge of the first display label as laid out by the designer and resources; used as
        /// the left column when two displays sit side by side, undoing earlier centering.
        /// </summary>
        int baseLeft;
        #endregion

        #region Constructors
        /// <summary>
        /// Every step runs inside one try block, so a failure is only logged and leaves the control
        /// partly prepared.
        /// </summary>
        internal WZ_DisplaysManagerFormDisplaySettings(StringHolder stringHolder_)
        {
            try
            {
                InitializeComponent();
                // Resources are applied before baseLeft is read, so the saved left edge reflects
                // the localized layout.
                ResourceManager.ApplyResources(this);
                // Must be assigned before the image steps below, since they read picture boxes
                // from this holder.
                s = stringHolder_;							//  StringResources
                baseLeft = lblDisplay1.Left;
                #region InitializeComponent
                // Images in a control are currently using the STransparent color.
                // MakeTransparent will replace the STransparent color with the color set in the bitmap.
                ((Bitmap)s.pbCRT.Image).MakeTransparent(System.Drawing.Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(s.pbCRT);

                ((Bitmap)s.pbTV.Image).MakeTransparent(System.Drawing.Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(s.pbTV);

                ((Bitmap)s.pbLCD.Image).MakeTransparent(System.Drawing.Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(s.pbLCD);

                ((Bitmap)s.pbDFP.Image).MakeTransparent(System.Drawing.Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(s.pbDFP);

                ((Bitmap)s.pbCV.Image).MakeTransparent(System.Drawing.Color.Yellow);
                WZUI.IWZForm.ReSkinPictureBox(s.pbCV);

                // The two display picture boxes of this control are only reskinned; the
                // transparency step is applied to the shared images in the holder.
                WZUI.IWZForm.ReSkinPictureBox(pbDisplay1);
                WZUI.IWZForm.ReSkinPictureBox(pbDisplay2);

                // Each image-list entry is made transparent on yellow and stored back at the same
                // index, because the ImageList indexer hands out a separate bitmap rather than the
                // stored one.
                for (int n = 0; n < ilContent.Images.Count; n++)
                {
                    Bitmap b = ilContent.Images[n] as Bitmap;
                    if (b != null)
                        b.MakeTransparent(System.Drawing.Color.Yellow);
                    ilContent.Images[n] = b;
                }

                // Same transparency pass for the two stretch-mode content images.
                for (int n = 0; n < ilStretchMode.Images.Count; n++)
                {
                    Bitmap b = ilStretchMode.Images[n] as Bitmap;
                    if (b != null)
                        b.MakeTransparent(System.Drawing.Color.Yellow);
                    ilStretchMode.Images[n] = b;
                }

                #endregion InitializeComponent

                // Both resolution drop-downs share one tooltip text.
                WZUI.IWZForm.AddToolTip(cbResolution1, s.lblStrTTDesktopArea.Text);
                WZUI.IWZForm.AddToolTip(cbResolution2, s.lblStrTTDesktopArea.Text);

                // The page fills its parent but stays hidden until Populate shows it.
                Dock = DockStyle.Fill;
                Hide();
            }
            catch (Exception ex_)
            {
                // Exceptions are logged and not rethrown, so the caller receives a constructed
                // control even after a failure.
                LogMessages.Exception(ex_);
            }
        }
        #endregion

        #region public interface

        /// <summary>
        /// Requires a non-null task; the null check reports and throws before anything else runs.
        /// isEasyTask_ only changes the description text in Extend mode.
        /// </summary>
        internal void Populate(ITask iTask_, bool isEasyTask_)
        {
            if (iTask_ == null)
                LogMessages.ReportNullArgumentAndThrowException("iTask");

            iTask = iTask_ as DisplaysManagerTask;

            try
            {
                // While this flag is true, cb_SelectionChangeCommitted returns at once, so filling
                // the drop-downs never writes a mode back to an adapter.
                iTask.bPopulating = true;

                // Extend picks between two texts by isEasyTask_; None and any unlisted mode both
                // use the single-display text.
                switch (iTask.SelectedMode)
                {
                    case Mannerism.Extend:
                        if (isEasyTask_)
                            lblDescription1.Text = s.lblStrDescription1ExtendEasy.Text;
                        else
                            lblDescription1.Text = s.lblStrDescription1ExtendQuick.Text;
                        break;
                    case Mannerism.Clone:
                        lblDescription1.Text = s.lblStrDescription1Clone.Text;
                        break;
                    case Mannerism.Stretch_Horizontal:
                        lblDescription1.Text = s.lblStrDescription1HStretch.Text;
                        break;
                    case Mannerism.None:
                    default:
                        lblDescription1.Text = s.lblStrDescription1Single.Text;
                        break;
                }

                // Both calls receive the current mode and the selected mode; InitDisplays uses the
                // selected mode for visibility and layout, and the current mode for label text and
                // content images.
                InitDisplays(0, iTask.FirstSelectedDisplay, iTask.currMode, iTask.SelectedMode);
                InitDisplays(1, iTask.SecondSelectedDisplay, iTask.currMode, iTask.SelectedMode);

                // The page is shown only after both displays are set up, and the flag is cleared
                // last.
                BringToFront();
                Show();
                iTask.bPopulating = false;
            }
            catch (Exception ex_)
            {
                LogMessages.Exception(ex_);
            }
        }

        /// <summary>
        /// Hides the page and drops the task; Populate must run again before the page or its
        /// handler is used.
        /// </summary>
        internal void Destroy()
        {
            Hide();
            iTask = null;
        }
        #endregion

        /// <summary>
        /// The designer container owns the image lists, so disposing it releases them together with
        /// the control.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (isDisposing_ && components != null)
                components.Dispose();
            base.Dispose(isDisposing_);
        }

        /// <summary>
        /// displayIndex_ 0 uses the controls ending in 1; any other value uses those ending in 2.
        /// </summary>
        void InitDisplays(int displayIndex_, DisplayInfo displayInfo_, Mannerism currMode_, Mannerism selectedMode_)
        {
            Label lblDisplay;
            PictureBox pbDisplay;
            PictureBox pbContent;
            Label lblResolution;
            ComboBox cbResolution;
            Label lblRefreshRate;
            Label lblColorDepth;

            if (displayIndex_ == 0)
            {
                lblDisplay = lblDisplay1;
                pbDisplay = pbDisplay1;
                pbContent = pbContent1;
                lblResolution = lblResolution1;
                cbResolution = cbResolution1;
                lblRefreshRate = lblRefreshRate1;
                lblColorDepth = lbColorDepth1;
            }
            else
            {
                lblDisplay = lblDisplay2;
                pbDisplay = pbDisplay2;
                pbContent = pbContent2;
                lblResolution = lblResolution2;
                cbResolution = cbResolution2;
                lblRefreshRate = lblRefreshRate2;
                lblColorDepth = lbColorDepth2;
            }

            // reset all labels to not visible
            lblDisplay.Visible = false;
            // Every control starts hidden, so nothing left over from an earlier Populate in a
            // different mode stays on screen.
            pbDisplay.Visible = false;
            pbContent.Visible = false;
            lblResolution.Visible = false;
            cbResolution.Visible = false;
            lblRefreshRate.Visible = false;
            lblColorDepth.Visible = false;

            // first of all, we need identify the display's physical adpter's index in the current control or rect,
            // so we can assigned them to the displayinfo, which will be used in the CCAA in the wizardview.
            if (Mannerism.Extend != selectedMode_)
                displayInfo_.AdapterIndex = iTask.currentSelectiveIndex;
            else if (iTask.currentSelectiveIndex != displayInfo_.AdapterIndex)
            {
                // Outside Extend the display always gets currentSelectiveIndex. In Extend, only
                // when its index differs from that, the first enabled cousin of the aspect's
                // adapter is used; for example cousins [3, 5] give 3, while an empty list, or no
                // graphics adapter, falls back to currentSelectiveIndex.
                IGraphicsAdapter iGA = ((iTask.IWZAspect.Adapter.SAdapter as SGraphicsAdapter).IAdapter as IGraphicsAdapter);
                List<int> cousinIndexes = new List<int>();
                if (iGA != null)
                    cousinIndexes = iGA.GetEnabledCousins();

                if (0 < cousinIndexes.Count)
                    displayInfo_.AdapterIndex = cousinIndexes[0];
                else
                    displayInfo_.AdapterIndex = iTask.currentSelectiveIndex;
            }

            // If it is first display or (in case of Clone) then enable monitor picture box
            if (displayIndex_ == 0 || selectedMode_ != Mannerism.None)
            {
                // The picture and label appear for display 0 in every mode, and for display 1 in
                // every mode except None.
                lblDisplay.Visible = true;
                pbDisplay.Visible = true;
                pbContent.Visible = true;

                // center it
                if (selectedMode_ == Mannerism.None)
                {
                    // Centering uses x = (Width − width) / 2; for example a 400-pixel page and a
                    // 120-pixel label give x = 140.
                    lblDisplay.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    lblDisplay.Location = new System.Drawing.Point((Width - lblDisplay.Width) / 2, lblDisplay.Top);
                    pbDisplay.Location = new System.Drawing.Point((Width - pbDisplay.Width) / 2, pbDisplay.Top);
                }
                else if (displayIndex_ == 0)
                {
                    // In two-display modes display 0 returns to the left column; display 1 keeps
                    // its designer position.
                    lblDisplay.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                    lblDisplay.Location = new System.Drawing.Point(baseLeft, lblDisplay.Top);
                    pbDisplay.Location = new System.Drawing.Point(baseLeft, pbDisplay.Top);
                }
            }

            // Label text and pictures are filled even for hidden controls, so display 1 in None
            // mode is still processed here.
            LoadDisplays(displayIndex_, ref pbDisplay, ref pbContent, ref lblDisplay, displayInfo_, iTask.currMode);

            // Mode settings appear for display 0 always, and for display 1 only in Extend, where
            // each desktop has its own resolution.
            if (displayIndex_ == 0 || Mannerism.Extend == selectedMode_)
            {
                lblResolution.Visible = true;
                cbResolution.Visible = true;
                lblRefreshRate.Visible = true;
                lblColorDepth.Visible = true;
                // center it
                if (Mannerism.Extend != selectedMode_)
                {
                    // Outside Extend only display 0's settings are shown, so they are centered
                    // under the single picture.
                    lblResolution.Location = new System.Drawing.Point((Width - lblResolution.Width) / 2, lblResolution.Top);
                    cbResolution.Location = new System.Drawing.Point((Width - cbResolution.Width) / 2, cbResolution.Top);
                    lblRefreshRate.Location = new System.Drawing.Point((Width - lblRefreshRate.Width) / 2, lblRefreshRate.Top);
                    lblColorDepth.Location = new System.Drawing.Point((Width - lblColorDepth.Width) / 2, lblColorDepth.Top);
                }
                else if (displayIndex_ == 0)
                {
                    lblResolution.Location = new System.Drawing.Point(baseLeft, lblResolution.Top);
                    cbResolution.Location = new System.Drawing.Point(baseLeft, cbResolution.Top);
                    lblRefreshRate.Location = new System.Drawing.Point(baseLeft, lblRefreshRate.Top);
                    lblColorDepth.Location = new System.Drawing.Point(baseLeft, lblColorDepth.Top);
                }

                // Mode data comes from the adapter chosen above by AdapterIndex, so that
                // assignment must happen before this lookup.
                SGraphicsAdapter sPA = (iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter);
                DisplaysManagerInfo displaysManagerInfo = sPA.DisplaysManagerInfo;
                ModeInfo modeInfoRequested = displaysManagerInfo.Mode.Control.Requested;
                BuildModeStrings(ref cbResolution, ref lblRefreshRate, ref lblColorDepth, modeInfoRequested, displaysManagerInfo.GetModeList(), currMode_, selectedMode_);
            }
        }

        /// <summary>
        /// Fills the refresh and depth labels from the requested mode, then lists the resolutions
        /// of every mode in modeList_ that shares its refresh rate, mode flag and colour depth, and
        /// selects the requested one.
        /// </summary>
        void BuildModeStrings(ref ComboBox cbResolution_, ref Label refreshRate_, ref Label colorDepth_, ModeInfo modeInfo_, ReadOnlyCollection<ModeInfo> modeList_, Mannerism currMode_, Mannerism selectedMode_)
        {
            int minXRes = 0;
            int minYRes = 0;
            int minRefreshWidth = 0;

            // The minimums are computed once from the requested mode and the full list and passed
            // to every BuildResolutionStrings call, so each entry is built from the same values.
            ModesGeneration.GetMinMaxResXYRefreshWidths(modeInfo_.XRes, modeInfo_.YRes, modeInfo_.RefreshRate, modeList_, ref minXRes, ref minYRes, ref minRefreshWidth);

            // For any display mode, including stretched, to be matched on the selective adapter,
            // must have the same Refresh Rate as long as when before trying to process
            // we have found a mode with the exact XRes & YRes.
            if (modeInfo_.ModeFlag == 0)
            {
                // A zero ModeFlag prints the plain rate; any other value puts "i" between the
                // number and the unit, for example 60 becomes "60i" followed by the unit text.
                refreshRate_.Text = s.lblStrRefreshRate.Text + " " + modeInfo_.RefreshRate.ToString() + s.lblstrHZ.Text;
            }
            else
            {
                refreshRate_.Text = s.lblStrRefreshRate.Text + " " + modeInfo_.RefreshRate.ToString() + "i" + s.lblstrHZ.Text;
            }

            colorDepth_.Text = s.lblstrColorDepth.Text + " ";
            switch (modeInfo_.ColourDepth)
            {
                // Low, Medium and High get localized words; any other depth shows the enum value's
                // own name.
                case Bpp.Medium: //16:
                    colorDepth_.Text += s.lblstrMedium.Text;
                    break;
                case Bpp.Low: //8:
                    colorDepth_.Text += s.lblstrLow.Text;
                    break;
                case Bpp.High: //32:
                    colorDepth_.Text += s.lblstrHigh.Text;
                    break;
                default:
                    colorDepth_.Text += modeInfo_.ColourDepth.ToString();
                    break;
            }

            // BeginUpdate and EndUpdate bracket the clear and refill, so the drop-down redraws
            // once.
            cbResolution_.BeginUpdate();
            cbResolution_.Items.Clear();

            string modeXRes = string.Empty;
            List<string> listResolutions = new List<string>();

            for (int i = 0; i < modeList_.Count; i++)
            {
                ModeInfo mode = modeList_[i];
                // The orientation test passes true for 90 or 270 degrees, so rotated modes are
                // built with that flag set; duplicates are skipped by comparing finished strings.
                modeXRes = ModesGeneration.BuildResolutionStrings(mode.XRes, mode.YRes, minXRes, minYRes, (int)modeInfo_.Orientation == 270 || modeInfo_.Orientation == Angle.Angle90);
                if (!listResolutions.Contains(modeXRes)
                    && modeInfo_.RefreshRate == mode.RefreshRate
                    && modeInfo_.ModeFlag == mode.ModeFlag
                    && modeInfo_.ColourDepth == mode.ColourDepth)
                {
                    listResolutions.Add(modeXRes);
                }
            }
            // The requested mode's own string is added even when no list entry matched it, so it
            // can always be selected; modeXRes keeps this value for the IndexOf below.
            modeXRes = ModesGeneration.BuildResolutionStrings(modeInfo_.XRes, modeInfo_.YRes, minXRes, minYRes, (int)modeInfo_.Orientation == 270 || modeInfo_.Orientation == Angle.Angle90);
            if (!listResolutions.Contains(modeXRes))
                listResolutions.Add(modeXRes);
            // Sort compares the strings as text, not as numbers, so the order depends on how
            // BuildResolutionStrings formats each entry.
            listResolutions.Sort();
            // The caste setting can flip the sorted order to descending.
            if (iTask.sGraphicsCaste.UsabilityReverseModeList.VisibleToPRIRETIA)
            {
                listResolutions.Reverse();
            }

            cbResolution_.Items.AddRange(listResolutions.ToArray());
            // Always finds an entry, since the requested string was added above.
            cbResolution_.SelectedIndex = cbResolution_.Items.IndexOf(modeXRes);

            cbResolution_.EndUpdate();
        }

        /// <summary>
        /// Sets the display label from the mode and display index plus a name or a default type
        /// text, chooses the monitor picture by display type, and places a content image over it.
        /// </summary>
        void LoadDisplays(int displayIndex_, ref PictureBox pbDisplay_, ref PictureBox pbContent_, ref Label lblDisplay_, DisplayInfo displayInfo_, Mannerism currMode_)
        {
            try
            {
                SGraphicsAdapter sPhysicalAdapter;
                switch (currMode_)
                {
                    // Extend labels carry the adapter's OS index. In Clone, display 1 uses the
                    // duplicate text when Generations.Version is 2 or more, otherwise this
                    // control's own lblstrClone text.
                    case Mannerism.Extend:
                        sPhysicalAdapter = iTask.sAdapters[displayInfo_.AdapterIndex] as SGraphicsAdapter;
                        lblDisplay_.Text = s.lblstrDesktop.Text + " " + sPhysicalAdapter.OSAdapterIndex.ToString() + ": ";
                        break;
                    case Mannerism.Clone:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        else
                        {
                            if (2 <= Generations.Version)
                                lblDisplay_.Text = s.lblstrDuplicate.Text + " ";
                            else
                                lblDisplay_.Text = lblstrClone.Text + " ";
                        }
                        break;
                    case Mannerism.Stretch_Horizontal:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrMain.Text + " ";
                        else
                            lblDisplay_.Text = s.lblstrRightmost.Text + " ";
                        break;
                    case Mannerism.None:
                        if (displayIndex_ == 0)
                            lblDisplay_.Text = s.lblstrDesktop.Text + ": ";
                        break;
                    default:
                        break;
                }

                // A null or empty name, or "default" in any letter case, is replaced by a default
                // text for the display type; unlisted types show the enum name.
                if (displayInfo_.DisplayName == null || displayInfo_.DisplayName.Equals(string.Empty) || displayInfo_.DisplayName.ToUpper(CultureInfo.InvariantCulture).Equals("DEFAULT"))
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
                    lblDisplay_.Text += displayInfo_.DisplayName;

                // A CRT is drawn as an integrated LCD when the task flags one; a type matching
                // none of these branches leaves the previous image.
                if (DisplayType.CRT == displayInfo_.DisplayShowType)
                    pbDisplay_.Image = iTask.bIntegratedLCD ? s.pbIntegratedLCD.Image : s.pbCRT.Image;
                else if (DisplayType.TV == displayInfo_.DisplayShowType)
                    pbDisplay_.Image = s.pbTV.Image;
                else if (DisplayType.LCD == displayInfo_.DisplayShowType)
                    pbDisplay_.Image = s.pbLCD.Image;
                else if (DisplayType.DFP == displayInfo_.DisplayShowType)
                    pbDisplay_.Image = s.pbDFP.Image;
                else if (DisplayType.CV == displayInfo_.DisplayShowType)
                    pbDisplay_.Image = s.pbCV.Image;

                int dpiX = (int)CreateGraphics().DpiX;
                // The offsets 30 and 9 are pixels at 96 dpi, scaled by the horizontal DPI for both
                // axes; at 144 dpi they become 45 and 13, since integer division drops the half.
                pbContent_.Location = new System.Drawing.Point(pbDisplay_.Left + 30 * dpiX / 96, pbDisplay_.Top + 9 * dpiX / 96);
                // Display 1 in Extend gets content image 2, Horizontal stretch uses the two
                // stretch images for left and right, and every other listed case uses content
                // image 0.
                switch (currMode_)
                {
                    case Mannerism.None:
                        pbContent_.Image = ilContent.Images[0];
                        break;
                    case Mannerism.Extend:
                        if (displayIndex_ == 0)
                            pbContent_.Image = ilContent.Images[0];
                        else
                            pbContent_.Image = ilContent.Images[2];
                        break;
                    case Mannerism.Clone:
                        pbContent_.Image = ilContent.Images[0];
                        break;
                    case Mannerism.Stretch_Horizontal:
                        if (displayIndex_ == 0)
                            pbContent_.Image = ilStretchMode.Images[0];
                        else
                            pbContent_.Image = ilStretchMode.Images[1];
                        break;
                    default:
                        break;
                }
                WZUI.IWZForm.ReSkinPictureBox(pbContent_);
                // Brought to the front so the content image sits above the monitor picture it
                // overlaps.
                pbContent_.BringToFront();
            }
            catch (Exception ex_)
            {
                LogMessages.Exception(ex_);
            }
        }

        private void cb_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Returns while Populate is filling the drop-downs.
            if (iTask.bPopulating)
                return;

            ComboBox cbObj = sender as ComboBox;
            int index = 0;
            // The drop-down is matched by its Name: "cbResolution1" maps to the first display's
            // adapter, anything else to the second.
            if (cbObj.Name.Equals("cbResolution1"))
                index = iTask.FirstSelectedDisplay.AdapterIndex;
            else
                index = iTask.SecondSelectedDisplay.AdapterIndex;
            SGraphicsAdapter sE = iTask.sAdapters[index] as SGraphicsAdapter;
            DisplaysManagerInfo mI = sE.DisplaysManagerInfo;
            ModeInfo m = mI.Mode.Control.Requested;
            // Width and height start as the current requested values and are passed by reference
            // to the parser, which uses the same 90 or 270 degree flag as BuildModeStrings.
            int xRes = m.XRes, yRes = m.YRes;
            ModesGeneration.ResolutionFromString(cbObj.SelectedItem as string, ref xRes, ref yRes, (int)mI.Mode.Control.Requested.Orientation == 270 || mI.Mode.Control.Requested.Orientation == Angle.Angle90);
            m.XRes = xRes;
            m.YRes = yRes;
            // The changed mode is stored back into Requested before the adapter object is handed
            // to its IAdapter's Put.
            mI.Mode.Control.Requested = m;
            sE.IAdapter.Put(sE);
        }
        #region Designer stuff
        private System.Windows.Forms.Label lblDescription1;
        private System.Windows.Forms.Label lblDisplay1;
        private System.Windows.Forms.Label lblResolution1;
        private System.Windows.Forms.Label lbColorDepth1;
        private System.Windows.Forms.Label lbColorDepth2;
        private System.Windows.Forms.Label lblDisplay2;
        private System.Windows.Forms.PictureBox pbDisplay1;
        private System.Windows.Forms.PictureBox pbDisplay2;
        private System.Windows.Forms.PictureBox pbContent1;
        private System.Windows.Forms.PictureBox pbContent2;
        /// <summary>
        /// Never shown on the page; LoadDisplays reads its Text as the Clone label when
        /// Generations.Version is below 2.
        /// </summary>
        private System.Windows.Forms.Label lblstrClone;
        private System.Windows.Forms.Label lblResolution2;
        private System.Windows.Forms.ImageList ilDevice;
        private System.Windows.Forms.ImageList ilStretchMode;
        private System.Windows.Forms.Label lblRefreshRate1;
        private System.Windows.Forms.Label lblRefreshRate2;
        private System.Windows.Forms.ComboBox cbResolution1;
        private System.Windows.Forms.ComboBox cbResolution2;
        /// <summary>
        /// Holds three content images, indexed 0 to 2 by LoadDisplays.
        /// </summary>
        private System.Windows.Forms.ImageList ilContent;
        private System.Windows.Forms.Label lblDescription2;

        /// <summary>
        /// Owns the image lists created with it; released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Designer-generated layout: both drop-downs use DropDownList style, so only listed
        /// resolutions can be picked, and both feed the same handler.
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
            // WZ_DisplaysManagerFormDisplaySettings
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
#endregion
    }
}
