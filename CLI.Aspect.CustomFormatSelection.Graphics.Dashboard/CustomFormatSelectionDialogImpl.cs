/*
 * Runs a full-screen, borderless, topmost picker that lets the user shrink or grow a custom
 * display format inside the current mode's area. The caller must call Initialize first. Initialize
 * sizes the form and the inner modeSizePanel to the current mode and restores the saved
 * aspect-ratio choice. Each resize button builds a CustomModeInfo from the panel's size and passes
 * it to ChangeTimingDimension, which steps and clamps it until the validator accepts it. The
 * result is then written back to the panel, which stays centred. After the dialog closes,
 * GetAcceptedCustomFormat reads the chosen size straight from the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using ResourceManager = VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager;

namespace VELVIVEX.CLI.Aspect.CustomFormatSelection.Graphics.Dashboard
{
    internal sealed partial class CustomFormatSelectionDialogImpl : System.Windows.Forms.Form, ICustomFormatSelectionDialog
    {

        private enum ChangeType
        {
            Increase,
            Decrease
        }
        private enum DimensionChangeType
        {
            Width,
            Height
        }

        private const string MAINTAIN_ASPECT_RATIO_KEY = "MaintainAspectRatio";

        private const string  MAR_FALSE="0";
        private const string MAR_TRUE = "1";
        /// <summary>
        /// Step sizes for one button press: 4 pixels in height, 16 in width. Decrease presses
        /// negate them.
        /// </summary>
        private const int HEIGHT_INC = 4;
        private const int WIDTH_INC = 16;


        /// <summary>
        /// The mode the dialog was opened for. Its resolution is both the upper bound for the size
        /// and the base whose ratio is kept.
        /// </summary>
        private ModeInfo CurrMode;

        private CustomFormatSelectionDialogArgs PopUIArgs;

        /// <summary>
        /// Snapshot of the size at the start of a step and of each size the validator accepts. When
        /// stepping runs into a limit, the search restores this snapshot.
        /// </summary>
        private CustomModeInfo LastGood;

        /// <summary>
        /// Set when Initialize finds the starting mode invalid; ChangeTimingDimension then leaves
        /// the size unchanged.
        /// </summary>
        private bool InvalidBaseMode;

        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";


        /// <summary>
        /// Lower bounds copied from the args in Initialize and cast to uint.
        /// EnforceBoundaryConditions clamps to these values.
        /// </summary>
        private uint MIN_HEIGHT;
        private Label lblMaintainAspectRatioTooltip;
        private uint MIN_WIDTH;

        private Panel ctrlPanel;
        private PictureBox sizePictureBox;
        private Button IncVert;
        private Button btnDecHoriz;
        private Button btnDecVert;
        private Button btnIncHoriz;
        private Label lblHeight;
        private Label lblWidth;
        private Panel modeSizePanel;
        private System.ComponentModel.Container components;
        private CheckBox chbAspect;
        private TextBox tbHeight;
        private TextBox tbWidth;
        private Button btnCancel;
        private Button btnAccept;

        public CustomFormatSelectionDialogImpl()
        {
            InitializeComponent();

            ResourceManager.ApplyResources(this);
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            LastGood = new CustomModeInfo();
            InvalidBaseMode = false;

            // Each size box grows by 10 pixels and moves left by 5, so its centre stays where the
            // layout put it.
            tbWidth.Width += 10;
            tbWidth.Location = new System.Drawing.Point(tbWidth.Location.X - 5, tbWidth.Location.Y);
            tbHeight.Width += 10;
            tbHeight.Location = new System.Drawing.Point(tbHeight.Location.X - 5, tbHeight.Location.Y);

            // The boxes only display the size; the buttons are the only way to change it.
            tbWidth.ReadOnly = true;
            tbHeight.ReadOnly = true;

            if (DBUI.IDBForm != null)
            {
                DBUI.IDBForm.AddToolTip(chbAspect, lblMaintainAspectRatioTooltip.Text);
            }

        }

        /// <summary>
        /// The result is built from the panel's current size and the base mode. If Initialize never
        /// set CurrMode, the exception is logged and a default CustomModeInfo is returned.
        /// </summary>
        public CustomModeInfo GetAcceptedCustomFormat()
        {
            CustomModeInfo customModeInfo = new CustomModeInfo();
            try
            {
                customModeInfo.BaseModeWidth = CurrMode.XRes;
                customModeInfo.BaseModeHeight = CurrMode.YRes;

                customModeInfo.ModeWidth = modeSizePanel.Width;
                customModeInfo.ModeHeight = modeSizePanel.Height;

                customModeInfo.RefreshRate = CurrMode.RefreshRate;
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return customModeInfo;

        }

        public DialogResult ShowFormatSelectionDialog()
        {
            return ShowDialog();
        }

        public void ForceClose()
        {
            DialogResult = DialogResult.Cancel;
            WriteMaintainAspectRatioKey(chbAspect.Checked);
            Close();
        }

        /// <summary>
        /// Must run before the dialog is shown. Any exception, including a deliberate one, is
        /// logged and stops the remaining steps.
        /// </summary>
        public void Initialize(CustomFormatSelectionDialogArgs args)
        {

            try
            {
                PopUIArgs = args;
                CurrMode = PopUIArgs.CurrentMode;
                chbAspect.Checked = ReadMaintainAspectRatioKey();

                // The form covers the current mode's screen area exactly, and the size panel
                // starts at the full resolution.
                Location = new Point(CurrMode.XPos, CurrMode.YPos);
                ClientSize = new Size(CurrMode.XRes, CurrMode.YRes);

                modeSizePanel.ClientSize = new Size(CurrMode.XRes, CurrMode.YRes);

                // Centres the control panel in the form, using integer halves.
                ctrlPanel.Location = new Point(ClientSize.Width / 2 - ctrlPanel.Width / 2, ClientSize.Height / 2 - ctrlPanel.Height / 2);
                ValidateModeSizePanelPos();

                UpdateSizeTextBoxes();
                ctrlPanel.BringToFront();


                (sizePictureBox.Image as Bitmap).MakeTransparent(Color.Yellow);
                // The minimums are stored here and not checked against the resolution.
                MIN_WIDTH = (uint)PopUIArgs.MinWidth;
                MIN_HEIGHT = (uint)PopUIArgs.MinHeight;
                CustomModeInfo baseModeInfo = new CustomModeInfo();
                baseModeInfo.BaseModeWidth = baseModeInfo.ModeWidth = args.CurrentMode.XRes;
                baseModeInfo.BaseModeHeight = baseModeInfo.ModeHeight = args.CurrentMode.YRes;
                baseModeInfo.RefreshRate = args.CurrentMode.RefreshRate;

                // The full-size base mode is checked first. If the validator rejects it, the
                // buttons are disabled in effect, and the throw only routes control to the logging
                // catch.
                if (!PopUIArgs.iCustomFormatValidator.IsCustomFormatValid(baseModeInfo))
                {
                    InvalidBaseMode = true;
                    throw new Exception("Invalid base mode passed to Initialize");
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }

        public void FosrceClose()
        {
            DialogResult = DialogResult.Cancel;
            WriteMaintainAspectRatioKey(chbAspect.Checked);
            Close();
        }

        /// <summary>
        /// Each of the four button handlers follows the same pattern. It reads the panel size,
        /// steps it, writes it back to the panel, refreshes the text boxes and recentres the panel.
        /// </summary>
        private void btnIncHoriz_Click(object sender, EventArgs e)
        {

            CustomModeInfo modeInfo = GetCurrentMode();

            ChangeTimingDimension(ref modeInfo, ChangeType.Increase, DimensionChangeType.Width, chbAspect.Checked);

            modeSizePanel.Width = modeInfo.ModeWidth;
            modeSizePanel.Height = modeInfo.ModeHeight;
            UpdateSizeTextBoxes();
            ValidateModeSizePanelPos();


            
        }

        private void btnDecVert_Click(object sender, EventArgs e)
        {
            CustomModeInfo modeInfo = GetCurrentMode();

            ChangeTimingDimension(ref modeInfo, ChangeType.Decrease, DimensionChangeType.Height, chbAspect.Checked);

            modeSizePanel.Width = modeInfo.ModeWidth;
            modeSizePanel.Height = modeInfo.ModeHeight;
            UpdateSizeTextBoxes();
            ValidateModeSizePanelPos();
        }

     
        private void btnDecHoriz_Click(object sender, EventArgs e)
        {
            CustomModeInfo modeInfo = GetCurrentMode();

            ChangeTimingDimension(ref modeInfo, ChangeType.Decrease,DimensionChangeType.Width,chbAspect.Checked);

            modeSizePanel.Width = modeInfo.ModeWidth;
            modeSizePanel.Height = modeInfo.ModeHeight;
            UpdateSizeTextBoxes();
            ValidateModeSizePanelPos();
        }

        private void IncVert_Click(object sender, EventArgs e)
        {
            CustomModeInfo modeInfo = GetCurrentMode();

            ChangeTimingDimension(ref modeInfo, ChangeType.Increase,DimensionChangeType.Height,chbAspect.Checked);

            modeSizePanel.Width = modeInfo.ModeWidth;
            modeSizePanel.Height = modeInfo.ModeHeight;
            UpdateSizeTextBoxes();
            ValidateModeSizePanelPos();

        }

        /// <summary>
        /// Accept and Cancel both save the checkbox state before closing; only the DialogResult
        /// differs.
        /// </summary>
        private void btnAccept_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            WriteMaintainAspectRatioKey(chbAspect.Checked);
            Close();
            
        }

       
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            WriteMaintainAspectRatioKey(chbAspect.Checked);
            Close();
        }

        /// <summary>
        /// Moves one dimension by a step, optionally keeps the base ratio, clamps, and asks the
        /// validator. Rejected sizes are skipped by stepping again in the same direction. Example
        /// with base 1920x1080, ratio kept, decrease width from full size: width 1904, height
        /// 1904*1080/1920 = 1071. If the validator rejects that, the next pass tries 1888x1062.
        /// </summary>
        private void ChangeTimingDimension(ref CustomModeInfo modeInfo,ChangeType ctype,DimensionChangeType dtype, bool maintainRatio)
        {

            int heightOffset = HEIGHT_INC;
            int widthOffset = WIDTH_INC;
            bool validated = false;
            bool force = false;

            if (InvalidBaseMode)
            {
                return;
            }

            // Records the starting size so it can be restored if a limit is reached with no valid
            // size found.
            LastGood.Clone(modeInfo);

            if (ChangeType.Decrease == ctype)
            {
                heightOffset = -1 * heightOffset;
                widthOffset = -1*widthOffset;
            }

            double rate = (double)modeInfo.BaseModeWidth/(double)modeInfo.BaseModeHeight;
                
             // Loops until the validator accepts a size. Once a restore has happened, the restored
             // size is simply clamped and validated again.
             while (validated == false)
             {
                 if (DimensionChangeType.Height == dtype && (force==false))
                 {
                     modeInfo.ModeHeight += heightOffset;
                     if (maintainRatio)
                     {
                         // The other dimension comes from the base ratio in integer-truncating
                         // arithmetic. Example: height 1084 on 1920x1080 gives width 1927, which
                         // the clamp then brings back to 1920x1080.
                         modeInfo.ModeWidth = (int)((double)(modeInfo.ModeHeight * modeInfo.BaseModeWidth) / (double)modeInfo.BaseModeHeight);
                         if (ChangeType.Increase == ctype)
                         {
                            if (modeInfo.ModeWidth < PopUIArgs.MinWidth)
                            {
                                RaiseWidthAboveMinForMaintainAspect(ref modeInfo,heightOffset);
                            }
                         }
                     }

                 }
                 else if (DimensionChangeType.Width == dtype && (force==false))
                 {
                     modeInfo.ModeWidth += widthOffset;
                     if (maintainRatio)
                     {
                         modeInfo.ModeHeight = (int)((double)(modeInfo.ModeWidth * modeInfo.BaseModeHeight) / (double)modeInfo.BaseModeWidth);
                         if (ChangeType.Increase == ctype)
                         {
                             if (modeInfo.ModeHeight < PopUIArgs.MinHeight)
                             {
                                 RaiseHeightAboveMinForMaintainAspect(ref modeInfo, widthOffset);
                             }
                         }
                     }
                     
                 }


                 // Force only skips stepping for a single pass after a restore.
                 force = false;

                 EnforceBoundaryConditions(ref modeInfo,maintainRatio);

                 validated = PopUIArgs.iCustomFormatValidator.IsCustomFormatValid(modeInfo);
                 if (false == validated)
                 {
                     // A rejected size that sits at the minimum or at the base resolution, in the
                     // dimension being changed, cannot step further. The search falls back to the
                     // snapshot instead.
                     if (modeInfo.ModeHeight == MIN_HEIGHT && DimensionChangeType.Height == dtype)
                     {
                         modeInfo.Clone(LastGood);
                         force = true;
                     }
                     else if (modeInfo.ModeWidth == MIN_WIDTH && DimensionChangeType.Width == dtype)
                     {
                         modeInfo.Clone(LastGood);
                         force = true;
                     }
                     else if (modeInfo.ModeHeight == modeInfo.BaseModeHeight && DimensionChangeType.Height == dtype)
                     {
                         modeInfo.Clone(LastGood);
                         force=true;
                     }
                     else if (modeInfo.ModeWidth == modeInfo.BaseModeWidth && DimensionChangeType.Width == dtype)
                     {
                         modeInfo.Clone(LastGood);
                         force=true;
                     }

                 }
                 else
                 {
                     // An accepted size becomes the new snapshot before the loop exits.
                     LastGood.Clone(modeInfo);
                 }
                    
             }
 
            

        }

        /// <summary>
        /// Clamps height to MIN_HEIGHT..YRes and width to MIN_WIDTH..XRes. With the ratio kept, a
        /// width at either bound forces the matching height bound. Otherwise a height at a bound
        /// forces the matching width bound, so the two extremes stay paired.
        /// </summary>
        void EnforceBoundaryConditions(ref CustomModeInfo modeInfo,bool maintainRatio)
        {

            if (modeInfo.ModeHeight > CurrMode.YRes)
            {
                modeInfo.ModeHeight = CurrMode.YRes;
            }
            else if (modeInfo.ModeHeight < MIN_HEIGHT)
            {
                modeInfo.ModeHeight = (int)MIN_HEIGHT;
            }

            if (modeInfo.ModeWidth < MIN_WIDTH)
            {
                modeInfo.ModeWidth = (int)MIN_WIDTH;
            }
            else if (modeInfo.ModeWidth > CurrMode.XRes)
            {
                modeInfo.ModeWidth = CurrMode.XRes;
            }

            if (maintainRatio)
            {
                bool match = false;
                if (modeInfo.ModeWidth == (uint)CurrMode.XRes)
                {
                    modeInfo.ModeHeight = CurrMode.YRes;
                    match=true;
                }
                else if (MIN_WIDTH == modeInfo.ModeWidth)
                {
                    modeInfo.ModeHeight = (int)MIN_HEIGHT;
                    match = true;
                }

                if (!match)
                {

                    if (modeInfo.ModeHeight == (uint)CurrMode.YRes)
                    {
                        modeInfo.ModeWidth = CurrMode.XRes;
                    }
                    else if (MIN_HEIGHT == modeInfo.ModeHeight)
                    {
                        modeInfo.ModeWidth = (int)MIN_WIDTH;
                    }
                }
            }

        }


        /// <summary>
        /// Gets the current Mode
        /// </summary>
        /// <returns></returns>
        private CustomModeInfo GetCurrentMode()
        {
            // Base values come from CurrMode, and the current size comes from the panel.
            return new CustomModeInfo() { BaseModeHeight = CurrMode.YRes, BaseModeWidth = CurrMode.XRes, ModeHeight = modeSizePanel.Height, ModeWidth = modeSizePanel.Width, RefreshRate = CurrMode.RefreshRate };
        }


        /// <summary>
        /// Updates the Mode Sizer textboxes
        /// </summary>
        private void UpdateSizeTextBoxes()
        {
            tbHeight.Text = modeSizePanel.Height.ToString();
            tbWidth.Text = modeSizePanel.Width.ToString();
        }

        private void ValidateModeSizePanelPos()
        {
            // Recentres the size panel in the form after every size change.
            modeSizePanel.Location = new Point(ClientSize.Width / 2 - modeSizePanel.Width / 2, ClientSize.Height / 2 - modeSizePanel.Height / 2);
        }

        /// <summary>
        /// Reads the MaintainAspectRatio key if it exist or writes the key with a default of false
        /// </summary>
        private bool ReadMaintainAspectRatioKey()
        {
            // The default is false. If the setting is missing or empty, "False" is written back
            // first. A value that bool.Parse rejects is logged and treated as false.
            bool keyVal = false;

            try
            {
                string keyStr = Settings.ReadSetting(PopUIArgs.RegistryPrefixes, MAINTAIN_ASPECT_RATIO_KEY);
                if ((keyStr == null) || (keyStr.Length == 0))
                {
                    keyStr = keyVal.ToString();
                    Settings.WriteSetting(PopUIArgs.RegistryPrefixes, MAINTAIN_ASPECT_RATIO_KEY, keyStr);
                }

                keyVal = bool.Parse(keyStr);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return keyVal;
        }

        /// <summary>
        /// Stores the value as bool.ToString text, so ReadMaintainAspectRatioKey can parse it back.
        /// Failures are logged only.
        /// </summary>
        private void WriteMaintainAspectRatioKey(bool val)
        {
            try
            {
                string keyStr = val.ToString();
                Settings.WriteSetting(PopUIArgs.RegistryPrefixes, MAINTAIN_ASPECT_RATIO_KEY, keyStr);
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

        }

        /// <summary>
        /// Keeps widening by the step and recomputing height from the base ratio until height
        /// reaches MinHeight.
        /// </summary>
        private void RaiseHeightAboveMinForMaintainAspect(ref CustomModeInfo modeInfo, int w_offSet)
        {
            while (PopUIArgs.MinHeight > modeInfo.ModeHeight)
            {
                modeInfo.ModeWidth = modeInfo.ModeWidth + w_offSet; // calc new width
                modeInfo.ModeHeight = (int)((double)(modeInfo.ModeWidth * modeInfo.BaseModeHeight) / (double)modeInfo.BaseModeWidth); // calc height

            }
       
        }

        /// <summary>
        /// The mirror of the height helper. Example: base 1920x1080, MinWidth 640, height 352 gives
        /// width 625. Height 356 gives 632, and height 360 gives 640, where the loop stops.
        /// </summary>
        private void RaiseWidthAboveMinForMaintainAspect(ref CustomModeInfo modeInfo, int h_offSet)
        {
            while (PopUIArgs.MinWidth > modeInfo.ModeWidth)
            {
                modeInfo.ModeHeight = modeInfo.ModeHeight + h_offSet; // calc new height
                modeInfo.ModeWidth = (int)((double)(modeInfo.ModeHeight * modeInfo.BaseModeWidth) / (double)modeInfo.BaseModeHeight); // calc width

            }
         
        }





        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region

        /// <summary>
        /// Builds the controls from localized resources and wires the four resize buttons and
        /// Accept and Cancel. The control panel is added before the size panel, which places it in
        /// front.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomFormatSelectionDialogImpl));
            this.ctrlPanel = new System.Windows.Forms.Panel();
            this.chbAspect = new System.Windows.Forms.CheckBox();
            this.sizePictureBox = new System.Windows.Forms.PictureBox();
            this.IncVert = new System.Windows.Forms.Button();
            this.btnDecHoriz = new System.Windows.Forms.Button();
            this.btnDecVert = new System.Windows.Forms.Button();
            this.btnIncHoriz = new System.Windows.Forms.Button();
            this.lblHeight = new System.Windows.Forms.Label();
            this.lblWidth = new System.Windows.Forms.Label();
            this.tbHeight = new System.Windows.Forms.TextBox();
            this.tbWidth = new System.Windows.Forms.TextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnAccept = new System.Windows.Forms.Button();
            this.modeSizePanel = new System.Windows.Forms.Panel();
            this.lblMaintainAspectRatioTooltip = new System.Windows.Forms.Label();
            this.ctrlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizePictureBox)).BeginInit();
            this.modeSizePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctrlPanel
            // 
            this.ctrlPanel.BackColor = System.Drawing.SystemColors.Control;
            this.ctrlPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlPanel.Controls.Add(this.chbAspect);
            this.ctrlPanel.Controls.Add(this.sizePictureBox);
            this.ctrlPanel.Controls.Add(this.IncVert);
            this.ctrlPanel.Controls.Add(this.btnDecHoriz);
            this.ctrlPanel.Controls.Add(this.btnDecVert);
            this.ctrlPanel.Controls.Add(this.btnIncHoriz);
            this.ctrlPanel.Controls.Add(this.lblHeight);
            this.ctrlPanel.Controls.Add(this.lblWidth);
            this.ctrlPanel.Controls.Add(this.tbHeight);
            this.ctrlPanel.Controls.Add(this.tbWidth);
            this.ctrlPanel.Controls.Add(this.btnCancel);
            this.ctrlPanel.Controls.Add(this.btnAccept);
            resources.ApplyResources(this.ctrlPanel, "ctrlPanel");
            this.ctrlPanel.Name = "ctrlPanel";
            // 
            // chbAspect
            // 
            resources.ApplyResources(this.chbAspect, "chbAspect");
            this.chbAspect.Name = "chbAspect";
            this.chbAspect.UseVisualStyleBackColor = true;
            // 
            // sizePictureBox
            // 
            resources.ApplyResources(this.sizePictureBox, "sizePictureBox");
            this.sizePictureBox.Name = "sizePictureBox";
            this.sizePictureBox.TabStop = false;
            // 
            // IncVert
            // 
            resources.ApplyResources(this.IncVert, "IncVert");
            this.IncVert.Name = "IncVert";
            this.IncVert.Click += new System.EventHandler(this.IncVert_Click);
            // 
            // btnDecHoriz
            // 
            resources.ApplyResources(this.btnDecHoriz, "btnDecHoriz");
            this.btnDecHoriz.Name = "btnDecHoriz";
            this.btnDecHoriz.Click += new System.EventHandler(this.btnDecHoriz_Click);
            // 
            // btnDecVert
            // 
            resources.ApplyResources(this.btnDecVert, "btnDecVert");
            this.btnDecVert.Name = "btnDecVert";
            this.btnDecVert.Click += new System.EventHandler(this.btnDecVert_Click);
            // 
            // btnIncHoriz
            // 
            resources.ApplyResources(this.btnIncHoriz, "btnIncHoriz");
            this.btnIncHoriz.Name = "btnIncHoriz";
            this.btnIncHoriz.Click += new System.EventHandler(this.btnIncHoriz_Click);
            // 
            // lblHeight
            // 
            this.lblHeight.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblHeight, "lblHeight");
            this.lblHeight.Name = "lblHeight";
            // 
            // lblWidth
            // 
            this.lblWidth.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblWidth, "lblWidth");
            this.lblWidth.Name = "lblWidth";
            // 
            // tbHeight
            // 
            resources.ApplyResources(this.tbHeight, "tbHeight");
            this.tbHeight.Name = "tbHeight";
            // 
            // tbWidth
            // 
            resources.ApplyResources(this.tbWidth, "tbWidth");
            this.tbWidth.Name = "tbWidth";
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnAccept
            // 
            resources.ApplyResources(this.btnAccept, "btnAccept");
            this.btnAccept.Name = "btnAccept";
            this.btnAccept.Click += new System.EventHandler(this.btnAccept_Click);
            // 
            // modeSizePanel
            // 
            this.modeSizePanel.BackColor = System.Drawing.SystemColors.Control;
            this.modeSizePanel.Controls.Add(this.lblMaintainAspectRatioTooltip);
            resources.ApplyResources(this.modeSizePanel, "modeSizePanel");
            this.modeSizePanel.Name = "modeSizePanel";
            // 
            // lblMaintainAspectRatioTooltip
            // 
            resources.ApplyResources(this.lblMaintainAspectRatioTooltip, "lblMaintainAspectRatioTooltip");
            this.lblMaintainAspectRatioTooltip.Name = "lblMaintainAspectRatioTooltip";
            // 
            // CustomFormatSelectionDialogImpl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.Controls.Add(this.ctrlPanel);
            this.Controls.Add(this.modeSizePanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "CustomFormatSelectionDialogImpl";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.ctrlPanel.ResumeLayout(false);
            this.ctrlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.sizePictureBox)).EndInit();
            this.modeSizePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
