/*
 * Builds a hidden WinForms user control whose child labels, banner picture box and image list take
 * every property from the resources of the StringHolder type, so the satellite assembly for the
 * current UI culture decides their text, font, layout and visibility. The constructor runs
 * InitializeComponent once. It creates every control, sets each one from resource keys named after
 * the field (for example "lblstrCCC.Text"), adds the labels and picture box to Controls, and
 * resumes layout. The fields are internal, so any code in the assembly can read the localized
 * strings from them. BSlash_BSlash_n is the two characters backslash and n, while BSlash_n is a
 * single newline character, so the two differ even though they look alike in source.
 */
using System;
using System.Resources;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Summary description for StringHolder.
    /// To Parse Internationlization string
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        #region StringHolder constants
        /// <summary>
        /// string "\\n"
        /// </summary>
        internal const string BSlash_BSlash_n = "\\n";
        /// <summary>
        /// string "\n"
        /// </summary>
        internal const string BSlash_n = "\n";
        #endregion
        /// <summary>
        /// banner text string
        /// </summary>
        internal System.Windows.Forms.Label lblstrBannerText;
        /// <summary>
        /// Menu name
        /// </summary>
        internal System.Windows.Forms.Label lblstrMenuName;
        /// <summary>
        /// picture box to hold startup picture
        /// </summary>
        internal System.Windows.Forms.PictureBox pbBannerImage;
        /// <summary>
        /// Container created first in InitializeComponent. The image list is built with it as
        /// owner, so disposing this container in Dispose also disposes the image list. The labels
        /// are not in it; they are children in Controls and go with the base disposal.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Error message for disable all display
        /// </summary>
        internal System.Windows.Forms.Label lblstrErrPrimaryAdapterDisable;
        /// <summary>
        /// CCC label
        /// </summary>
        internal System.Windows.Forms.Label lblstrCCC;
        /// <summary>
        /// "Primary" Label
        /// </summary>
        internal Label lblstrPrimary;
        /// <summary>
        /// Strings of "Enable"
        /// </summary>
        internal Label lblstrEnable;
        /// <summary>
        /// device Type label
        /// </summary>
        internal System.Windows.Forms.Label lblstrIdentify;
        /// <summary>
        /// hdtv mode label
        /// </summary>
        internal System.Windows.Forms.Label lbHDTVMode;
        /// <summary>
        /// string of "1280x720 @ 60"
        /// </summary>
        internal System.Windows.Forms.Label lb_1280_720_60;
        /// <summary>
        /// string of "1920x1080 @ 30"
        /// </summary>
        internal System.Windows.Forms.Label lb_1920_1080_30;
        /// <summary>
        /// String of "Rotation 0"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_Rotate0;
        /// <summary>
        /// String of "Rotation 90"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_Rotate90;
        /// <summary>
        /// string of "Rotation 180"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_Rotate180;
        /// <summary>
        /// String of "Rotation 270"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_Rotate270;
        /// <summary>
        /// string of "Toggle Rotation 0/180"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_ToggleRotation0_180;
        /// <summary>
        /// string of "Swap Display Mapping"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_SwapDisplayMapping;
        /// <summary>
        /// string of "Switch Amongst Display"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_SwitchAmongstDisplay;
        /// <summary>
        /// string of "Disabled All Non-primary Display"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_DisableAllNonPrimary;
        /// <summary>
        /// String of "Enable Clone"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_EnableClone;
        /// <summary>
        ///  string of "480i Standard"
        /// </summary>
        internal System.Windows.Forms.Label lbl480istandard;
        /// <summary>
        /// string of "480i Optimized"
        /// </summary>
        internal System.Windows.Forms.Label lbl480ioptimized;
        /// <summary>
        /// /string of "480p Standard"
        /// </summary>
        internal System.Windows.Forms.Label lbl480pstandard;
        /// <summary>
        /// string of "720p Optimized"
        /// </summary>
        internal System.Windows.Forms.Label lbl720poptimized;
        /// <summary>
        /// string of "720p Standard"
        /// </summary>
        internal System.Windows.Forms.Label lbl720pstandard;
        /// <summary>
        /// string of "720p Custom"
        /// </summary>
        internal System.Windows.Forms.Label lbl720pcustom;
        /// <summary>
        /// string of "1080i Custom"
        /// </summary>
        internal System.Windows.Forms.Label lbl1080icustom;
        /// <summary>
        /// string of "1080i Optimized"
        /// </summary>
        internal System.Windows.Forms.Label lbl1080ioptimized;
        /// <summary>
        /// string of "1080i Standard"
        /// </summary>
        internal System.Windows.Forms.Label lbl1080istandard;
        /// <summary>
        /// string of "480p Optimized"
        /// </summary>
        internal System.Windows.Forms.Label lbl480poptimized;
        /// <summary>
        /// image list for hotkey input window
        /// </summary>
        internal System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// string of "1080p Standard"
        /// </summary>
        internal System.Windows.Forms.Label lbl1080pstandard;
        /// <summary>
        /// string of "1920x1080 @ 60"
        /// </summary>
        internal System.Windows.Forms.Label lb_1920_1080_60;
        /// <summary>
        /// string of "Switch Amongst Panel Scaling Modes"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_SwitchAmongstPanelScalingModes;
        /// <summary>
        /// warning label for "CTRL + ALT + ARROWDOWN"
        /// </summary>
        internal Label lbWarningMessage_revertdm;
        /// <summary>
        /// Label of "TVout attached manner" 
        /// </summary>
        internal Label lbstrTTManner;
        /// <summary>
        /// Label of "Desktop dispay extension" 
        /// </summary>
        internal System.Windows.Forms.Label lblstrTTAdditionalDisplays;
        /// <summary>
        /// Default CRT Label.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultCRT;
        /// <summary>
        /// Default CV Label.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultCV;
        /// <summary>
        /// Default DFP Label.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultDFP;
        /// <summary>
        /// Default LCD Label.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultLCD;
        /// <summary>
        /// Default TV Label.
        /// </summary>
        internal System.Windows.Forms.Label lblstrDefaultTV;
        /// <summary>
        /// String of "%IPC_LABEL_HOTKEY_TOGGLE_POSSIBLE_MODES%"
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_TogglePossibleModes;
        /// <summary>
        /// Like the documented labels, this one is set only from resource keys that begin with its
        /// field name, such as "lblHotkey_PC_Standard_black_white.Text". Renaming the field without
        /// renaming those keys leaves the properties unset or breaks the casts.
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_PC_Standard_black_white;
        /// <summary>
        /// Set from keys that begin with "lblHotkey_Microsoft_MCE_black_white.". It is the first
        /// label added to Controls, so it sits first in the child collection, but it has no code of
        /// its own here.
        /// </summary>
        internal System.Windows.Forms.Label lblHotkey_Microsoft_MCE_black_white;

        /// <summary>
        /// Internal, so only this assembly can create the control. All setup happens in
        /// InitializeComponent, and a missing resource for a value-typed property fails there.
        /// GetObject returns null for an absent key, and unboxing null to bool, int or an enum
        /// throws NullReferenceException before the constructor returns. A missing string key only
        /// leaves that text null.
        /// </summary>
        internal StringHolder()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // True when Dispose is called explicitly and false when called from a finalizer.
            // Managed members such as the container must be touched only in the true case, because
            // during finalization they may already have been collected.
            if (disposing)
            {
                // Guards against a null container, for example when InitializeComponent threw
                // before assigning it.
                if (components != null)
                {
                    // Releases the image list and any other component registered with the
                    // container.
                    components.Dispose();
                }
            }
            // Always runs, on both paths, so the base control can dispose its child controls and
            // release its window handle.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
			this.lblstrBannerText = new System.Windows.Forms.Label();
			this.lblstrMenuName = new System.Windows.Forms.Label();
			this.pbBannerImage = new System.Windows.Forms.PictureBox();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.lblstrErrPrimaryAdapterDisable = new System.Windows.Forms.Label();
			this.lblstrCCC = new System.Windows.Forms.Label();
			this.lblstrPrimary = new System.Windows.Forms.Label();
			this.lblstrEnable = new System.Windows.Forms.Label();
			this.lblstrIdentify = new System.Windows.Forms.Label();
            this.lbHDTVMode = new System.Windows.Forms.Label();
			this.lb_1280_720_60 = new System.Windows.Forms.Label();
			this.lb_1920_1080_30 = new System.Windows.Forms.Label();
			this.lblHotkey_Rotate0 = new System.Windows.Forms.Label();
			this.lblHotkey_Rotate90 = new System.Windows.Forms.Label();
			this.lblHotkey_Rotate180 = new System.Windows.Forms.Label();
			this.lblHotkey_Rotate270 = new System.Windows.Forms.Label();
			this.lblHotkey_SwapDisplayMapping = new System.Windows.Forms.Label();
			this.lblHotkey_SwitchAmongstDisplay = new System.Windows.Forms.Label();
			this.lblHotkey_DisableAllNonPrimary = new System.Windows.Forms.Label();
			this.lblHotkey_EnableClone = new System.Windows.Forms.Label();
			this.lbl480istandard = new System.Windows.Forms.Label();
			this.lbl480ioptimized = new System.Windows.Forms.Label();
			this.lbl480poptimized = new System.Windows.Forms.Label();
			this.lbl480pstandard = new System.Windows.Forms.Label();
			this.lbl720poptimized = new System.Windows.Forms.Label();
			this.lbl720pstandard = new System.Windows.Forms.Label();
			this.lbl720pcustom = new System.Windows.Forms.Label();
			this.lbl1080icustom = new System.Windows.Forms.Label();
			this.lbl1080ioptimized = new System.Windows.Forms.Label();
			this.lbl1080istandard = new System.Windows.Forms.Label();
			this.lblHotkey_SwitchAmongstPanelScalingModes = new System.Windows.Forms.Label();
			this.lb_1920_1080_60 = new System.Windows.Forms.Label();
			this.lbl1080pstandard = new System.Windows.Forms.Label();
			this.lbWarningMessage_revertdm = new System.Windows.Forms.Label();
			this.lbstrTTManner = new System.Windows.Forms.Label();
			this.lblstrTTAdditionalDisplays = new System.Windows.Forms.Label();
			this.lblstrDefaultCRT = new System.Windows.Forms.Label();
			this.lblstrDefaultCV = new System.Windows.Forms.Label();
			this.lblstrDefaultDFP = new System.Windows.Forms.Label();
			this.lblstrDefaultLCD = new System.Windows.Forms.Label();
			this.lblstrDefaultTV = new System.Windows.Forms.Label();
			this.lblHotkey_ToggleRotation0_180 = new System.Windows.Forms.Label();
			this.lblHotkey_TogglePossibleModes = new System.Windows.Forms.Label();
			this.lblHotkey_PC_Standard_black_white = new System.Windows.Forms.Label();
			this.lblHotkey_Microsoft_MCE_black_white = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblstrBannerText
			// 
			this.lblstrBannerText.AccessibleDescription = resources.GetString("lblstrBannerText.AccessibleDescription");
			this.lblstrBannerText.AccessibleName = resources.GetString("lblstrBannerText.AccessibleName");
			this.lblstrBannerText.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrBannerText.Anchor")));
			this.lblstrBannerText.AutoSize = ((bool)(resources.GetObject("lblstrBannerText.AutoSize")));
			this.lblstrBannerText.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrBannerText.Dock")));
			this.lblstrBannerText.Enabled = ((bool)(resources.GetObject("lblstrBannerText.Enabled")));
			this.lblstrBannerText.Font = ((System.Drawing.Font)(resources.GetObject("lblstrBannerText.Font")));
			this.lblstrBannerText.Image = ((System.Drawing.Image)(resources.GetObject("lblstrBannerText.Image")));
			this.lblstrBannerText.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBannerText.ImageAlign")));
			this.lblstrBannerText.ImageIndex = ((int)(resources.GetObject("lblstrBannerText.ImageIndex")));
			this.lblstrBannerText.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrBannerText.ImeMode")));
			this.lblstrBannerText.Location = ((System.Drawing.Point)(resources.GetObject("lblstrBannerText.Location")));
			this.lblstrBannerText.Name = "lblstrBannerText";
			this.lblstrBannerText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrBannerText.RightToLeft")));
			this.lblstrBannerText.Size = ((System.Drawing.Size)(resources.GetObject("lblstrBannerText.Size")));
			this.lblstrBannerText.TabIndex = ((int)(resources.GetObject("lblstrBannerText.TabIndex")));
			this.lblstrBannerText.Text = resources.GetString("lblstrBannerText.Text");
			this.lblstrBannerText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrBannerText.TextAlign")));
			this.lblstrBannerText.Visible = ((bool)(resources.GetObject("lblstrBannerText.Visible")));
			// 
			// lblstrMenuName
			// 
			this.lblstrMenuName.AccessibleDescription = resources.GetString("lblstrMenuName.AccessibleDescription");
			this.lblstrMenuName.AccessibleName = resources.GetString("lblstrMenuName.AccessibleName");
			this.lblstrMenuName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMenuName.Anchor")));
			this.lblstrMenuName.AutoSize = ((bool)(resources.GetObject("lblstrMenuName.AutoSize")));
			this.lblstrMenuName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMenuName.Dock")));
			this.lblstrMenuName.Enabled = ((bool)(resources.GetObject("lblstrMenuName.Enabled")));
			this.lblstrMenuName.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMenuName.Font")));
			this.lblstrMenuName.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMenuName.Image")));
			this.lblstrMenuName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.ImageAlign")));
			this.lblstrMenuName.ImageIndex = ((int)(resources.GetObject("lblstrMenuName.ImageIndex")));
			this.lblstrMenuName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMenuName.ImeMode")));
			this.lblstrMenuName.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMenuName.Location")));
			this.lblstrMenuName.Name = "lblstrMenuName";
			this.lblstrMenuName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMenuName.RightToLeft")));
			this.lblstrMenuName.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMenuName.Size")));
			this.lblstrMenuName.TabIndex = ((int)(resources.GetObject("lblstrMenuName.TabIndex")));
			this.lblstrMenuName.Text = resources.GetString("lblstrMenuName.Text");
			this.lblstrMenuName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMenuName.TextAlign")));
			this.lblstrMenuName.Visible = ((bool)(resources.GetObject("lblstrMenuName.Visible")));
			// 
			// pbBannerImage
			// 
			this.pbBannerImage.AccessibleDescription = resources.GetString("pbBannerImage.AccessibleDescription");
			this.pbBannerImage.AccessibleName = resources.GetString("pbBannerImage.AccessibleName");
			this.pbBannerImage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pbBannerImage.Anchor")));
			this.pbBannerImage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pbBannerImage.BackgroundImage")));
			this.pbBannerImage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pbBannerImage.Dock")));
			this.pbBannerImage.Enabled = ((bool)(resources.GetObject("pbBannerImage.Enabled")));
			this.pbBannerImage.Font = ((System.Drawing.Font)(resources.GetObject("pbBannerImage.Font")));
			this.pbBannerImage.Image = ((System.Drawing.Image)(resources.GetObject("pbBannerImage.Image")));
			this.pbBannerImage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pbBannerImage.ImeMode")));
			this.pbBannerImage.Location = ((System.Drawing.Point)(resources.GetObject("pbBannerImage.Location")));
			this.pbBannerImage.Name = "pbBannerImage";
			this.pbBannerImage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pbBannerImage.RightToLeft")));
			this.pbBannerImage.Size = ((System.Drawing.Size)(resources.GetObject("pbBannerImage.Size")));
			this.pbBannerImage.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pbBannerImage.SizeMode")));
			this.pbBannerImage.TabIndex = ((int)(resources.GetObject("pbBannerImage.TabIndex")));
			this.pbBannerImage.TabStop = false;
			this.pbBannerImage.Text = resources.GetString("pbBannerImage.Text");
			this.pbBannerImage.Visible = ((bool)(resources.GetObject("pbBannerImage.Visible")));
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList.ImageSize")));
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblstrErrPrimaryAdapterDisable
			// 
			this.lblstrErrPrimaryAdapterDisable.AccessibleDescription = resources.GetString("lblstrErrPrimaryAdapterDisable.AccessibleDescription");
			this.lblstrErrPrimaryAdapterDisable.AccessibleName = resources.GetString("lblstrErrPrimaryAdapterDisable.AccessibleName");
			this.lblstrErrPrimaryAdapterDisable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Anchor")));
			this.lblstrErrPrimaryAdapterDisable.AutoSize = ((bool)(resources.GetObject("lblstrErrPrimaryAdapterDisable.AutoSize")));
			this.lblstrErrPrimaryAdapterDisable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Dock")));
			this.lblstrErrPrimaryAdapterDisable.Enabled = ((bool)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Enabled")));
			this.lblstrErrPrimaryAdapterDisable.Font = ((System.Drawing.Font)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Font")));
			this.lblstrErrPrimaryAdapterDisable.Image = ((System.Drawing.Image)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Image")));
			this.lblstrErrPrimaryAdapterDisable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrErrPrimaryAdapterDisable.ImageAlign")));
			this.lblstrErrPrimaryAdapterDisable.ImageIndex = ((int)(resources.GetObject("lblstrErrPrimaryAdapterDisable.ImageIndex")));
			this.lblstrErrPrimaryAdapterDisable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrErrPrimaryAdapterDisable.ImeMode")));
			this.lblstrErrPrimaryAdapterDisable.Location = ((System.Drawing.Point)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Location")));
			this.lblstrErrPrimaryAdapterDisable.Name = "lblstrErrPrimaryAdapterDisable";
			this.lblstrErrPrimaryAdapterDisable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrErrPrimaryAdapterDisable.RightToLeft")));
			this.lblstrErrPrimaryAdapterDisable.Size = ((System.Drawing.Size)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Size")));
			this.lblstrErrPrimaryAdapterDisable.TabIndex = ((int)(resources.GetObject("lblstrErrPrimaryAdapterDisable.TabIndex")));
			this.lblstrErrPrimaryAdapterDisable.Text = resources.GetString("lblstrErrPrimaryAdapterDisable.Text");
			this.lblstrErrPrimaryAdapterDisable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrErrPrimaryAdapterDisable.TextAlign")));
			this.lblstrErrPrimaryAdapterDisable.Visible = ((bool)(resources.GetObject("lblstrErrPrimaryAdapterDisable.Visible")));
			// 
			// lblstrCCC
			// 
			this.lblstrCCC.AccessibleDescription = resources.GetString("lblstrCCC.AccessibleDescription");
			this.lblstrCCC.AccessibleName = resources.GetString("lblstrCCC.AccessibleName");
			this.lblstrCCC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrCCC.Anchor")));
			this.lblstrCCC.AutoSize = ((bool)(resources.GetObject("lblstrCCC.AutoSize")));
			this.lblstrCCC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrCCC.Dock")));
			this.lblstrCCC.Enabled = ((bool)(resources.GetObject("lblstrCCC.Enabled")));
			this.lblstrCCC.Font = ((System.Drawing.Font)(resources.GetObject("lblstrCCC.Font")));
			this.lblstrCCC.Image = ((System.Drawing.Image)(resources.GetObject("lblstrCCC.Image")));
			this.lblstrCCC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrCCC.ImageAlign")));
			this.lblstrCCC.ImageIndex = ((int)(resources.GetObject("lblstrCCC.ImageIndex")));
			this.lblstrCCC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrCCC.ImeMode")));
			this.lblstrCCC.Location = ((System.Drawing.Point)(resources.GetObject("lblstrCCC.Location")));
			this.lblstrCCC.Name = "lblstrCCC";
			this.lblstrCCC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrCCC.RightToLeft")));
			this.lblstrCCC.Size = ((System.Drawing.Size)(resources.GetObject("lblstrCCC.Size")));
			this.lblstrCCC.TabIndex = ((int)(resources.GetObject("lblstrCCC.TabIndex")));
			this.lblstrCCC.Text = resources.GetString("lblstrCCC.Text");
			this.lblstrCCC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrCCC.TextAlign")));
			this.lblstrCCC.Visible = ((bool)(resources.GetObject("lblstrCCC.Visible")));
			// 
			// lblstrPrimary
			// 
			this.lblstrPrimary.AccessibleDescription = resources.GetString("lblstrPrimary.AccessibleDescription");
			this.lblstrPrimary.AccessibleName = resources.GetString("lblstrPrimary.AccessibleName");
			this.lblstrPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrPrimary.Anchor")));
			this.lblstrPrimary.AutoSize = ((bool)(resources.GetObject("lblstrPrimary.AutoSize")));
			this.lblstrPrimary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrPrimary.Dock")));
			this.lblstrPrimary.Enabled = ((bool)(resources.GetObject("lblstrPrimary.Enabled")));
			this.lblstrPrimary.Font = ((System.Drawing.Font)(resources.GetObject("lblstrPrimary.Font")));
			this.lblstrPrimary.Image = ((System.Drawing.Image)(resources.GetObject("lblstrPrimary.Image")));
			this.lblstrPrimary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrPrimary.ImageAlign")));
			this.lblstrPrimary.ImageIndex = ((int)(resources.GetObject("lblstrPrimary.ImageIndex")));
			this.lblstrPrimary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrPrimary.ImeMode")));
			this.lblstrPrimary.Location = ((System.Drawing.Point)(resources.GetObject("lblstrPrimary.Location")));
			this.lblstrPrimary.Name = "lblstrPrimary";
			this.lblstrPrimary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrPrimary.RightToLeft")));
			this.lblstrPrimary.Size = ((System.Drawing.Size)(resources.GetObject("lblstrPrimary.Size")));
			this.lblstrPrimary.TabIndex = ((int)(resources.GetObject("lblstrPrimary.TabIndex")));
			this.lblstrPrimary.Text = resources.GetString("lblstrPrimary.Text");
			this.lblstrPrimary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrPrimary.TextAlign")));
			this.lblstrPrimary.Visible = ((bool)(resources.GetObject("lblstrPrimary.Visible")));
			// 
			// lblstrEnable
			// 
			this.lblstrEnable.AccessibleDescription = resources.GetString("lblstrEnable.AccessibleDescription");
			this.lblstrEnable.AccessibleName = resources.GetString("lblstrEnable.AccessibleName");
			this.lblstrEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrEnable.Anchor")));
			this.lblstrEnable.AutoSize = ((bool)(resources.GetObject("lblstrEnable.AutoSize")));
			this.lblstrEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrEnable.Dock")));
			this.lblstrEnable.Enabled = ((bool)(resources.GetObject("lblstrEnable.Enabled")));
			this.lblstrEnable.Font = ((System.Drawing.Font)(resources.GetObject("lblstrEnable.Font")));
			this.lblstrEnable.Image = ((System.Drawing.Image)(resources.GetObject("lblstrEnable.Image")));
			this.lblstrEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrEnable.ImageAlign")));
			this.lblstrEnable.ImageIndex = ((int)(resources.GetObject("lblstrEnable.ImageIndex")));
			this.lblstrEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrEnable.ImeMode")));
			this.lblstrEnable.Location = ((System.Drawing.Point)(resources.GetObject("lblstrEnable.Location")));
			this.lblstrEnable.Name = "lblstrEnable";
			this.lblstrEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrEnable.RightToLeft")));
			this.lblstrEnable.Size = ((System.Drawing.Size)(resources.GetObject("lblstrEnable.Size")));
			this.lblstrEnable.TabIndex = ((int)(resources.GetObject("lblstrEnable.TabIndex")));
			this.lblstrEnable.Text = resources.GetString("lblstrEnable.Text");
			this.lblstrEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrEnable.TextAlign")));
			this.lblstrEnable.Visible = ((bool)(resources.GetObject("lblstrEnable.Visible")));
			// 
			// lblstrIdentify
			// 
			this.lblstrIdentify.AccessibleDescription = resources.GetString("lblstrIdentify.AccessibleDescription");
			this.lblstrIdentify.AccessibleName = resources.GetString("lblstrIdentify.AccessibleName");
			this.lblstrIdentify.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrIdentify.Anchor")));
			this.lblstrIdentify.AutoSize = ((bool)(resources.GetObject("lblstrIdentify.AutoSize")));
			this.lblstrIdentify.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrIdentify.Dock")));
			this.lblstrIdentify.Enabled = ((bool)(resources.GetObject("lblstrIdentify.Enabled")));
			this.lblstrIdentify.Font = ((System.Drawing.Font)(resources.GetObject("lblstrIdentify.Font")));
			this.lblstrIdentify.Image = ((System.Drawing.Image)(resources.GetObject("lblstrIdentify.Image")));
			this.lblstrIdentify.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrIdentify.ImageAlign")));
			this.lblstrIdentify.ImageIndex = ((int)(resources.GetObject("lblstrIdentify.ImageIndex")));
			this.lblstrIdentify.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrIdentify.ImeMode")));
			this.lblstrIdentify.Location = ((System.Drawing.Point)(resources.GetObject("lblstrIdentify.Location")));
			this.lblstrIdentify.Name = "lblstrIdentify";
			this.lblstrIdentify.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrIdentify.RightToLeft")));
			this.lblstrIdentify.Size = ((System.Drawing.Size)(resources.GetObject("lblstrIdentify.Size")));
			this.lblstrIdentify.TabIndex = ((int)(resources.GetObject("lblstrIdentify.TabIndex")));
			this.lblstrIdentify.Text = resources.GetString("lblstrIdentify.Text");
			this.lblstrIdentify.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrIdentify.TextAlign")));
			this.lblstrIdentify.Visible = ((bool)(resources.GetObject("lblstrIdentify.Visible")));
			// 
			// lbHDTVMode
			// 
			this.lbHDTVMode.AccessibleDescription = resources.GetString("lbHDTVMode.AccessibleDescription");
			this.lbHDTVMode.AccessibleName = resources.GetString("lbHDTVMode.AccessibleName");
			this.lbHDTVMode.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbHDTVMode.Anchor")));
			this.lbHDTVMode.AutoSize = ((bool)(resources.GetObject("lbHDTVMode.AutoSize")));
			this.lbHDTVMode.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbHDTVMode.Dock")));
			this.lbHDTVMode.Enabled = ((bool)(resources.GetObject("lbHDTVMode.Enabled")));
			this.lbHDTVMode.Font = ((System.Drawing.Font)(resources.GetObject("lbHDTVMode.Font")));
			this.lbHDTVMode.Image = ((System.Drawing.Image)(resources.GetObject("lbHDTVMode.Image")));
			this.lbHDTVMode.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbHDTVMode.ImageAlign")));
			this.lbHDTVMode.ImageIndex = ((int)(resources.GetObject("lbHDTVMode.ImageIndex")));
			this.lbHDTVMode.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbHDTVMode.ImeMode")));
			this.lbHDTVMode.Location = ((System.Drawing.Point)(resources.GetObject("lbHDTVMode.Location")));
			this.lbHDTVMode.Name = "lbHDTVMode";
			this.lbHDTVMode.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbHDTVMode.RightToLeft")));
			this.lbHDTVMode.Size = ((System.Drawing.Size)(resources.GetObject("lbHDTVMode.Size")));
			this.lbHDTVMode.TabIndex = ((int)(resources.GetObject("lbHDTVMode.TabIndex")));
			this.lbHDTVMode.Text = resources.GetString("lbHDTVMode.Text");
			this.lbHDTVMode.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbHDTVMode.TextAlign")));
			this.lbHDTVMode.Visible = ((bool)(resources.GetObject("lbHDTVMode.Visible")));
			// 
			// lb_1280_720_60
			// 
			this.lb_1280_720_60.AccessibleDescription = resources.GetString("lb_1280_720_60.AccessibleDescription");
			this.lb_1280_720_60.AccessibleName = resources.GetString("lb_1280_720_60.AccessibleName");
			this.lb_1280_720_60.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lb_1280_720_60.Anchor")));
			this.lb_1280_720_60.AutoSize = ((bool)(resources.GetObject("lb_1280_720_60.AutoSize")));
			this.lb_1280_720_60.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lb_1280_720_60.Dock")));
			this.lb_1280_720_60.Enabled = ((bool)(resources.GetObject("lb_1280_720_60.Enabled")));
			this.lb_1280_720_60.Font = ((System.Drawing.Font)(resources.GetObject("lb_1280_720_60.Font")));
			this.lb_1280_720_60.Image = ((System.Drawing.Image)(resources.GetObject("lb_1280_720_60.Image")));
			this.lb_1280_720_60.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1280_720_60.ImageAlign")));
			this.lb_1280_720_60.ImageIndex = ((int)(resources.GetObject("lb_1280_720_60.ImageIndex")));
			this.lb_1280_720_60.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lb_1280_720_60.ImeMode")));
			this.lb_1280_720_60.Location = ((System.Drawing.Point)(resources.GetObject("lb_1280_720_60.Location")));
			this.lb_1280_720_60.Name = "lb_1280_720_60";
			this.lb_1280_720_60.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lb_1280_720_60.RightToLeft")));
			this.lb_1280_720_60.Size = ((System.Drawing.Size)(resources.GetObject("lb_1280_720_60.Size")));
			this.lb_1280_720_60.TabIndex = ((int)(resources.GetObject("lb_1280_720_60.TabIndex")));
			this.lb_1280_720_60.Text = resources.GetString("lb_1280_720_60.Text");
			this.lb_1280_720_60.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1280_720_60.TextAlign")));
			this.lb_1280_720_60.Visible = ((bool)(resources.GetObject("lb_1280_720_60.Visible")));
			// 
			// lb_1920_1080_30
			// 
			this.lb_1920_1080_30.AccessibleDescription = resources.GetString("lb_1920_1080_30.AccessibleDescription");
			this.lb_1920_1080_30.AccessibleName = resources.GetString("lb_1920_1080_30.AccessibleName");
			this.lb_1920_1080_30.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lb_1920_1080_30.Anchor")));
			this.lb_1920_1080_30.AutoSize = ((bool)(resources.GetObject("lb_1920_1080_30.AutoSize")));
			this.lb_1920_1080_30.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lb_1920_1080_30.Dock")));
			this.lb_1920_1080_30.Enabled = ((bool)(resources.GetObject("lb_1920_1080_30.Enabled")));
			this.lb_1920_1080_30.Font = ((System.Drawing.Font)(resources.GetObject("lb_1920_1080_30.Font")));
			this.lb_1920_1080_30.Image = ((System.Drawing.Image)(resources.GetObject("lb_1920_1080_30.Image")));
			this.lb_1920_1080_30.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1920_1080_30.ImageAlign")));
			this.lb_1920_1080_30.ImageIndex = ((int)(resources.GetObject("lb_1920_1080_30.ImageIndex")));
			this.lb_1920_1080_30.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lb_1920_1080_30.ImeMode")));
			this.lb_1920_1080_30.Location = ((System.Drawing.Point)(resources.GetObject("lb_1920_1080_30.Location")));
			this.lb_1920_1080_30.Name = "lb_1920_1080_30";
			this.lb_1920_1080_30.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lb_1920_1080_30.RightToLeft")));
			this.lb_1920_1080_30.Size = ((System.Drawing.Size)(resources.GetObject("lb_1920_1080_30.Size")));
			this.lb_1920_1080_30.TabIndex = ((int)(resources.GetObject("lb_1920_1080_30.TabIndex")));
			this.lb_1920_1080_30.Text = resources.GetString("lb_1920_1080_30.Text");
			this.lb_1920_1080_30.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1920_1080_30.TextAlign")));
			this.lb_1920_1080_30.Visible = ((bool)(resources.GetObject("lb_1920_1080_30.Visible")));
			// 
			// lblHotkey_Rotate0
			// 
			this.lblHotkey_Rotate0.AccessibleDescription = resources.GetString("lblHotkey_Rotate0.AccessibleDescription");
			this.lblHotkey_Rotate0.AccessibleName = resources.GetString("lblHotkey_Rotate0.AccessibleName");
			this.lblHotkey_Rotate0.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_Rotate0.Anchor")));
			this.lblHotkey_Rotate0.AutoSize = ((bool)(resources.GetObject("lblHotkey_Rotate0.AutoSize")));
			this.lblHotkey_Rotate0.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_Rotate0.Dock")));
			this.lblHotkey_Rotate0.Enabled = ((bool)(resources.GetObject("lblHotkey_Rotate0.Enabled")));
			this.lblHotkey_Rotate0.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_Rotate0.Font")));
			this.lblHotkey_Rotate0.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_Rotate0.Image")));
			this.lblHotkey_Rotate0.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate0.ImageAlign")));
			this.lblHotkey_Rotate0.ImageIndex = ((int)(resources.GetObject("lblHotkey_Rotate0.ImageIndex")));
			this.lblHotkey_Rotate0.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_Rotate0.ImeMode")));
			this.lblHotkey_Rotate0.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_Rotate0.Location")));
			this.lblHotkey_Rotate0.Name = "lblHotkey_Rotate0";
			this.lblHotkey_Rotate0.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_Rotate0.RightToLeft")));
			this.lblHotkey_Rotate0.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_Rotate0.Size")));
			this.lblHotkey_Rotate0.TabIndex = ((int)(resources.GetObject("lblHotkey_Rotate0.TabIndex")));
			this.lblHotkey_Rotate0.Text = resources.GetString("lblHotkey_Rotate0.Text");
			this.lblHotkey_Rotate0.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate0.TextAlign")));
			this.lblHotkey_Rotate0.Visible = ((bool)(resources.GetObject("lblHotkey_Rotate0.Visible")));
			// 
			// lblHotkey_Rotate90
			// 
			this.lblHotkey_Rotate90.AccessibleDescription = resources.GetString("lblHotkey_Rotate90.AccessibleDescription");
			this.lblHotkey_Rotate90.AccessibleName = resources.GetString("lblHotkey_Rotate90.AccessibleName");
			this.lblHotkey_Rotate90.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_Rotate90.Anchor")));
			this.lblHotkey_Rotate90.AutoSize = ((bool)(resources.GetObject("lblHotkey_Rotate90.AutoSize")));
			this.lblHotkey_Rotate90.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_Rotate90.Dock")));
			this.lblHotkey_Rotate90.Enabled = ((bool)(resources.GetObject("lblHotkey_Rotate90.Enabled")));
			this.lblHotkey_Rotate90.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_Rotate90.Font")));
			this.lblHotkey_Rotate90.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_Rotate90.Image")));
			this.lblHotkey_Rotate90.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate90.ImageAlign")));
			this.lblHotkey_Rotate90.ImageIndex = ((int)(resources.GetObject("lblHotkey_Rotate90.ImageIndex")));
			this.lblHotkey_Rotate90.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_Rotate90.ImeMode")));
			this.lblHotkey_Rotate90.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_Rotate90.Location")));
			this.lblHotkey_Rotate90.Name = "lblHotkey_Rotate90";
			this.lblHotkey_Rotate90.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_Rotate90.RightToLeft")));
			this.lblHotkey_Rotate90.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_Rotate90.Size")));
			this.lblHotkey_Rotate90.TabIndex = ((int)(resources.GetObject("lblHotkey_Rotate90.TabIndex")));
			this.lblHotkey_Rotate90.Text = resources.GetString("lblHotkey_Rotate90.Text");
			this.lblHotkey_Rotate90.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate90.TextAlign")));
			this.lblHotkey_Rotate90.Visible = ((bool)(resources.GetObject("lblHotkey_Rotate90.Visible")));
			// 
			// lblHotkey_Rotate180
			// 
			this.lblHotkey_Rotate180.AccessibleDescription = resources.GetString("lblHotkey_Rotate180.AccessibleDescription");
			this.lblHotkey_Rotate180.AccessibleName = resources.GetString("lblHotkey_Rotate180.AccessibleName");
			this.lblHotkey_Rotate180.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_Rotate180.Anchor")));
			this.lblHotkey_Rotate180.AutoSize = ((bool)(resources.GetObject("lblHotkey_Rotate180.AutoSize")));
			this.lblHotkey_Rotate180.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_Rotate180.Dock")));
			this.lblHotkey_Rotate180.Enabled = ((bool)(resources.GetObject("lblHotkey_Rotate180.Enabled")));
			this.lblHotkey_Rotate180.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_Rotate180.Font")));
			this.lblHotkey_Rotate180.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_Rotate180.Image")));
			this.lblHotkey_Rotate180.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate180.ImageAlign")));
			this.lblHotkey_Rotate180.ImageIndex = ((int)(resources.GetObject("lblHotkey_Rotate180.ImageIndex")));
			this.lblHotkey_Rotate180.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_Rotate180.ImeMode")));
			this.lblHotkey_Rotate180.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_Rotate180.Location")));
			this.lblHotkey_Rotate180.Name = "lblHotkey_Rotate180";
			this.lblHotkey_Rotate180.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_Rotate180.RightToLeft")));
			this.lblHotkey_Rotate180.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_Rotate180.Size")));
			this.lblHotkey_Rotate180.TabIndex = ((int)(resources.GetObject("lblHotkey_Rotate180.TabIndex")));
			this.lblHotkey_Rotate180.Text = resources.GetString("lblHotkey_Rotate180.Text");
			this.lblHotkey_Rotate180.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate180.TextAlign")));
			this.lblHotkey_Rotate180.Visible = ((bool)(resources.GetObject("lblHotkey_Rotate180.Visible")));
			// 
			// lblHotkey_Rotate270
			// 
			this.lblHotkey_Rotate270.AccessibleDescription = resources.GetString("lblHotkey_Rotate270.AccessibleDescription");
			this.lblHotkey_Rotate270.AccessibleName = resources.GetString("lblHotkey_Rotate270.AccessibleName");
			this.lblHotkey_Rotate270.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_Rotate270.Anchor")));
			this.lblHotkey_Rotate270.AutoSize = ((bool)(resources.GetObject("lblHotkey_Rotate270.AutoSize")));
			this.lblHotkey_Rotate270.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_Rotate270.Dock")));
			this.lblHotkey_Rotate270.Enabled = ((bool)(resources.GetObject("lblHotkey_Rotate270.Enabled")));
			this.lblHotkey_Rotate270.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_Rotate270.Font")));
			this.lblHotkey_Rotate270.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_Rotate270.Image")));
			this.lblHotkey_Rotate270.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate270.ImageAlign")));
			this.lblHotkey_Rotate270.ImageIndex = ((int)(resources.GetObject("lblHotkey_Rotate270.ImageIndex")));
			this.lblHotkey_Rotate270.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_Rotate270.ImeMode")));
			this.lblHotkey_Rotate270.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_Rotate270.Location")));
			this.lblHotkey_Rotate270.Name = "lblHotkey_Rotate270";
			this.lblHotkey_Rotate270.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_Rotate270.RightToLeft")));
			this.lblHotkey_Rotate270.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_Rotate270.Size")));
			this.lblHotkey_Rotate270.TabIndex = ((int)(resources.GetObject("lblHotkey_Rotate270.TabIndex")));
			this.lblHotkey_Rotate270.Text = resources.GetString("lblHotkey_Rotate270.Text");
			this.lblHotkey_Rotate270.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Rotate270.TextAlign")));
			this.lblHotkey_Rotate270.Visible = ((bool)(resources.GetObject("lblHotkey_Rotate270.Visible")));
			// 
			// lblHotkey_SwapDisplayMapping
			// 
			this.lblHotkey_SwapDisplayMapping.AccessibleDescription = resources.GetString("lblHotkey_SwapDisplayMapping.AccessibleDescription");
			this.lblHotkey_SwapDisplayMapping.AccessibleName = resources.GetString("lblHotkey_SwapDisplayMapping.AccessibleName");
			this.lblHotkey_SwapDisplayMapping.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_SwapDisplayMapping.Anchor")));
			this.lblHotkey_SwapDisplayMapping.AutoSize = ((bool)(resources.GetObject("lblHotkey_SwapDisplayMapping.AutoSize")));
			this.lblHotkey_SwapDisplayMapping.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_SwapDisplayMapping.Dock")));
			this.lblHotkey_SwapDisplayMapping.Enabled = ((bool)(resources.GetObject("lblHotkey_SwapDisplayMapping.Enabled")));
			this.lblHotkey_SwapDisplayMapping.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_SwapDisplayMapping.Font")));
			this.lblHotkey_SwapDisplayMapping.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_SwapDisplayMapping.Image")));
			this.lblHotkey_SwapDisplayMapping.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwapDisplayMapping.ImageAlign")));
			this.lblHotkey_SwapDisplayMapping.ImageIndex = ((int)(resources.GetObject("lblHotkey_SwapDisplayMapping.ImageIndex")));
			this.lblHotkey_SwapDisplayMapping.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_SwapDisplayMapping.ImeMode")));
			this.lblHotkey_SwapDisplayMapping.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_SwapDisplayMapping.Location")));
			this.lblHotkey_SwapDisplayMapping.Name = "lblHotkey_SwapDisplayMapping";
			this.lblHotkey_SwapDisplayMapping.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_SwapDisplayMapping.RightToLeft")));
			this.lblHotkey_SwapDisplayMapping.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_SwapDisplayMapping.Size")));
			this.lblHotkey_SwapDisplayMapping.TabIndex = ((int)(resources.GetObject("lblHotkey_SwapDisplayMapping.TabIndex")));
			this.lblHotkey_SwapDisplayMapping.Text = resources.GetString("lblHotkey_SwapDisplayMapping.Text");
			this.lblHotkey_SwapDisplayMapping.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwapDisplayMapping.TextAlign")));
			this.lblHotkey_SwapDisplayMapping.Visible = ((bool)(resources.GetObject("lblHotkey_SwapDisplayMapping.Visible")));
			// 
			// lblHotkey_SwitchAmongstDisplay
			// 
			this.lblHotkey_SwitchAmongstDisplay.AccessibleDescription = resources.GetString("lblHotkey_SwitchAmongstDisplay.AccessibleDescription");
			this.lblHotkey_SwitchAmongstDisplay.AccessibleName = resources.GetString("lblHotkey_SwitchAmongstDisplay.AccessibleName");
			this.lblHotkey_SwitchAmongstDisplay.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Anchor")));
			this.lblHotkey_SwitchAmongstDisplay.AutoSize = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.AutoSize")));
			this.lblHotkey_SwitchAmongstDisplay.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Dock")));
			this.lblHotkey_SwitchAmongstDisplay.Enabled = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Enabled")));
			this.lblHotkey_SwitchAmongstDisplay.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Font")));
			this.lblHotkey_SwitchAmongstDisplay.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Image")));
			this.lblHotkey_SwitchAmongstDisplay.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.ImageAlign")));
			this.lblHotkey_SwitchAmongstDisplay.ImageIndex = ((int)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.ImageIndex")));
			this.lblHotkey_SwitchAmongstDisplay.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.ImeMode")));
			this.lblHotkey_SwitchAmongstDisplay.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Location")));
			this.lblHotkey_SwitchAmongstDisplay.Name = "lblHotkey_SwitchAmongstDisplay";
			this.lblHotkey_SwitchAmongstDisplay.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.RightToLeft")));
			this.lblHotkey_SwitchAmongstDisplay.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Size")));
			this.lblHotkey_SwitchAmongstDisplay.TabIndex = ((int)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.TabIndex")));
			this.lblHotkey_SwitchAmongstDisplay.Text = resources.GetString("lblHotkey_SwitchAmongstDisplay.Text");
			this.lblHotkey_SwitchAmongstDisplay.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.TextAlign")));
			this.lblHotkey_SwitchAmongstDisplay.Visible = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstDisplay.Visible")));
			// 
			// lblHotkey_DisableAllNonPrimary
			// 
			this.lblHotkey_DisableAllNonPrimary.AccessibleDescription = resources.GetString("lblHotkey_DisableAllNonPrimary.AccessibleDescription");
			this.lblHotkey_DisableAllNonPrimary.AccessibleName = resources.GetString("lblHotkey_DisableAllNonPrimary.AccessibleName");
			this.lblHotkey_DisableAllNonPrimary.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Anchor")));
			this.lblHotkey_DisableAllNonPrimary.AutoSize = ((bool)(resources.GetObject("lblHotkey_DisableAllNonPrimary.AutoSize")));
			this.lblHotkey_DisableAllNonPrimary.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Dock")));
			this.lblHotkey_DisableAllNonPrimary.Enabled = ((bool)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Enabled")));
			this.lblHotkey_DisableAllNonPrimary.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Font")));
			this.lblHotkey_DisableAllNonPrimary.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Image")));
			this.lblHotkey_DisableAllNonPrimary.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_DisableAllNonPrimary.ImageAlign")));
			this.lblHotkey_DisableAllNonPrimary.ImageIndex = ((int)(resources.GetObject("lblHotkey_DisableAllNonPrimary.ImageIndex")));
			this.lblHotkey_DisableAllNonPrimary.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_DisableAllNonPrimary.ImeMode")));
			this.lblHotkey_DisableAllNonPrimary.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Location")));
			this.lblHotkey_DisableAllNonPrimary.Name = "lblHotkey_DisableAllNonPrimary";
			this.lblHotkey_DisableAllNonPrimary.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_DisableAllNonPrimary.RightToLeft")));
			this.lblHotkey_DisableAllNonPrimary.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Size")));
			this.lblHotkey_DisableAllNonPrimary.TabIndex = ((int)(resources.GetObject("lblHotkey_DisableAllNonPrimary.TabIndex")));
			this.lblHotkey_DisableAllNonPrimary.Text = resources.GetString("lblHotkey_DisableAllNonPrimary.Text");
			this.lblHotkey_DisableAllNonPrimary.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_DisableAllNonPrimary.TextAlign")));
			this.lblHotkey_DisableAllNonPrimary.Visible = ((bool)(resources.GetObject("lblHotkey_DisableAllNonPrimary.Visible")));
			// 
			// lblHotkey_EnableClone
			// 
			this.lblHotkey_EnableClone.AccessibleDescription = resources.GetString("lblHotkey_EnableClone.AccessibleDescription");
			this.lblHotkey_EnableClone.AccessibleName = resources.GetString("lblHotkey_EnableClone.AccessibleName");
			this.lblHotkey_EnableClone.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_EnableClone.Anchor")));
			this.lblHotkey_EnableClone.AutoSize = ((bool)(resources.GetObject("lblHotkey_EnableClone.AutoSize")));
			this.lblHotkey_EnableClone.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_EnableClone.Dock")));
			this.lblHotkey_EnableClone.Enabled = ((bool)(resources.GetObject("lblHotkey_EnableClone.Enabled")));
			this.lblHotkey_EnableClone.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_EnableClone.Font")));
			this.lblHotkey_EnableClone.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_EnableClone.Image")));
			this.lblHotkey_EnableClone.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_EnableClone.ImageAlign")));
			this.lblHotkey_EnableClone.ImageIndex = ((int)(resources.GetObject("lblHotkey_EnableClone.ImageIndex")));
			this.lblHotkey_EnableClone.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_EnableClone.ImeMode")));
			this.lblHotkey_EnableClone.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_EnableClone.Location")));
			this.lblHotkey_EnableClone.Name = "lblHotkey_EnableClone";
			this.lblHotkey_EnableClone.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_EnableClone.RightToLeft")));
			this.lblHotkey_EnableClone.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_EnableClone.Size")));
			this.lblHotkey_EnableClone.TabIndex = ((int)(resources.GetObject("lblHotkey_EnableClone.TabIndex")));
			this.lblHotkey_EnableClone.Text = resources.GetString("lblHotkey_EnableClone.Text");
			this.lblHotkey_EnableClone.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_EnableClone.TextAlign")));
			this.lblHotkey_EnableClone.Visible = ((bool)(resources.GetObject("lblHotkey_EnableClone.Visible")));
			// 
			// lbl480istandard
			// 
			this.lbl480istandard.AccessibleDescription = resources.GetString("lbl480istandard.AccessibleDescription");
			this.lbl480istandard.AccessibleName = resources.GetString("lbl480istandard.AccessibleName");
			this.lbl480istandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl480istandard.Anchor")));
			this.lbl480istandard.AutoSize = ((bool)(resources.GetObject("lbl480istandard.AutoSize")));
			this.lbl480istandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl480istandard.Dock")));
			this.lbl480istandard.Enabled = ((bool)(resources.GetObject("lbl480istandard.Enabled")));
			this.lbl480istandard.Font = ((System.Drawing.Font)(resources.GetObject("lbl480istandard.Font")));
			this.lbl480istandard.Image = ((System.Drawing.Image)(resources.GetObject("lbl480istandard.Image")));
			this.lbl480istandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480istandard.ImageAlign")));
			this.lbl480istandard.ImageIndex = ((int)(resources.GetObject("lbl480istandard.ImageIndex")));
			this.lbl480istandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl480istandard.ImeMode")));
			this.lbl480istandard.Location = ((System.Drawing.Point)(resources.GetObject("lbl480istandard.Location")));
			this.lbl480istandard.Name = "lbl480istandard";
			this.lbl480istandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl480istandard.RightToLeft")));
			this.lbl480istandard.Size = ((System.Drawing.Size)(resources.GetObject("lbl480istandard.Size")));
			this.lbl480istandard.TabIndex = ((int)(resources.GetObject("lbl480istandard.TabIndex")));
			this.lbl480istandard.Text = resources.GetString("lbl480istandard.Text");
			this.lbl480istandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480istandard.TextAlign")));
			this.lbl480istandard.Visible = ((bool)(resources.GetObject("lbl480istandard.Visible")));
			// 
			// lbl480ioptimized
			// 
			this.lbl480ioptimized.AccessibleDescription = resources.GetString("lbl480ioptimized.AccessibleDescription");
			this.lbl480ioptimized.AccessibleName = resources.GetString("lbl480ioptimized.AccessibleName");
			this.lbl480ioptimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl480ioptimized.Anchor")));
			this.lbl480ioptimized.AutoSize = ((bool)(resources.GetObject("lbl480ioptimized.AutoSize")));
			this.lbl480ioptimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl480ioptimized.Dock")));
			this.lbl480ioptimized.Enabled = ((bool)(resources.GetObject("lbl480ioptimized.Enabled")));
			this.lbl480ioptimized.Font = ((System.Drawing.Font)(resources.GetObject("lbl480ioptimized.Font")));
			this.lbl480ioptimized.Image = ((System.Drawing.Image)(resources.GetObject("lbl480ioptimized.Image")));
			this.lbl480ioptimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480ioptimized.ImageAlign")));
			this.lbl480ioptimized.ImageIndex = ((int)(resources.GetObject("lbl480ioptimized.ImageIndex")));
			this.lbl480ioptimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl480ioptimized.ImeMode")));
			this.lbl480ioptimized.Location = ((System.Drawing.Point)(resources.GetObject("lbl480ioptimized.Location")));
			this.lbl480ioptimized.Name = "lbl480ioptimized";
			this.lbl480ioptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl480ioptimized.RightToLeft")));
			this.lbl480ioptimized.Size = ((System.Drawing.Size)(resources.GetObject("lbl480ioptimized.Size")));
			this.lbl480ioptimized.TabIndex = ((int)(resources.GetObject("lbl480ioptimized.TabIndex")));
			this.lbl480ioptimized.Text = resources.GetString("lbl480ioptimized.Text");
			this.lbl480ioptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480ioptimized.TextAlign")));
			this.lbl480ioptimized.Visible = ((bool)(resources.GetObject("lbl480ioptimized.Visible")));
			// 
			// lbl480poptimized
			// 
			this.lbl480poptimized.AccessibleDescription = resources.GetString("lbl480poptimized.AccessibleDescription");
			this.lbl480poptimized.AccessibleName = resources.GetString("lbl480poptimized.AccessibleName");
			this.lbl480poptimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl480poptimized.Anchor")));
			this.lbl480poptimized.AutoSize = ((bool)(resources.GetObject("lbl480poptimized.AutoSize")));
			this.lbl480poptimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl480poptimized.Dock")));
			this.lbl480poptimized.Enabled = ((bool)(resources.GetObject("lbl480poptimized.Enabled")));
			this.lbl480poptimized.Font = ((System.Drawing.Font)(resources.GetObject("lbl480poptimized.Font")));
			this.lbl480poptimized.Image = ((System.Drawing.Image)(resources.GetObject("lbl480poptimized.Image")));
			this.lbl480poptimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480poptimized.ImageAlign")));
			this.lbl480poptimized.ImageIndex = ((int)(resources.GetObject("lbl480poptimized.ImageIndex")));
			this.lbl480poptimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl480poptimized.ImeMode")));
			this.lbl480poptimized.Location = ((System.Drawing.Point)(resources.GetObject("lbl480poptimized.Location")));
			this.lbl480poptimized.Name = "lbl480poptimized";
			this.lbl480poptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl480poptimized.RightToLeft")));
			this.lbl480poptimized.Size = ((System.Drawing.Size)(resources.GetObject("lbl480poptimized.Size")));
			this.lbl480poptimized.TabIndex = ((int)(resources.GetObject("lbl480poptimized.TabIndex")));
			this.lbl480poptimized.Text = resources.GetString("lbl480poptimized.Text");
			this.lbl480poptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480poptimized.TextAlign")));
			this.lbl480poptimized.Visible = ((bool)(resources.GetObject("lbl480poptimized.Visible")));
			// 
			// lbl480pstandard
			// 
			this.lbl480pstandard.AccessibleDescription = resources.GetString("lbl480pstandard.AccessibleDescription");
			this.lbl480pstandard.AccessibleName = resources.GetString("lbl480pstandard.AccessibleName");
			this.lbl480pstandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl480pstandard.Anchor")));
			this.lbl480pstandard.AutoSize = ((bool)(resources.GetObject("lbl480pstandard.AutoSize")));
			this.lbl480pstandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl480pstandard.Dock")));
			this.lbl480pstandard.Enabled = ((bool)(resources.GetObject("lbl480pstandard.Enabled")));
			this.lbl480pstandard.Font = ((System.Drawing.Font)(resources.GetObject("lbl480pstandard.Font")));
			this.lbl480pstandard.Image = ((System.Drawing.Image)(resources.GetObject("lbl480pstandard.Image")));
			this.lbl480pstandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480pstandard.ImageAlign")));
			this.lbl480pstandard.ImageIndex = ((int)(resources.GetObject("lbl480pstandard.ImageIndex")));
			this.lbl480pstandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl480pstandard.ImeMode")));
			this.lbl480pstandard.Location = ((System.Drawing.Point)(resources.GetObject("lbl480pstandard.Location")));
			this.lbl480pstandard.Name = "lbl480pstandard";
			this.lbl480pstandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl480pstandard.RightToLeft")));
			this.lbl480pstandard.Size = ((System.Drawing.Size)(resources.GetObject("lbl480pstandard.Size")));
			this.lbl480pstandard.TabIndex = ((int)(resources.GetObject("lbl480pstandard.TabIndex")));
			this.lbl480pstandard.Text = resources.GetString("lbl480pstandard.Text");
			this.lbl480pstandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl480pstandard.TextAlign")));
			this.lbl480pstandard.Visible = ((bool)(resources.GetObject("lbl480pstandard.Visible")));
			// 
			// lbl720poptimized
			// 
			this.lbl720poptimized.AccessibleDescription = resources.GetString("lbl720poptimized.AccessibleDescription");
			this.lbl720poptimized.AccessibleName = resources.GetString("lbl720poptimized.AccessibleName");
			this.lbl720poptimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl720poptimized.Anchor")));
			this.lbl720poptimized.AutoSize = ((bool)(resources.GetObject("lbl720poptimized.AutoSize")));
			this.lbl720poptimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl720poptimized.Dock")));
			this.lbl720poptimized.Enabled = ((bool)(resources.GetObject("lbl720poptimized.Enabled")));
			this.lbl720poptimized.Font = ((System.Drawing.Font)(resources.GetObject("lbl720poptimized.Font")));
			this.lbl720poptimized.Image = ((System.Drawing.Image)(resources.GetObject("lbl720poptimized.Image")));
			this.lbl720poptimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720poptimized.ImageAlign")));
			this.lbl720poptimized.ImageIndex = ((int)(resources.GetObject("lbl720poptimized.ImageIndex")));
			this.lbl720poptimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl720poptimized.ImeMode")));
			this.lbl720poptimized.Location = ((System.Drawing.Point)(resources.GetObject("lbl720poptimized.Location")));
			this.lbl720poptimized.Name = "lbl720poptimized";
			this.lbl720poptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl720poptimized.RightToLeft")));
			this.lbl720poptimized.Size = ((System.Drawing.Size)(resources.GetObject("lbl720poptimized.Size")));
			this.lbl720poptimized.TabIndex = ((int)(resources.GetObject("lbl720poptimized.TabIndex")));
			this.lbl720poptimized.Text = resources.GetString("lbl720poptimized.Text");
			this.lbl720poptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720poptimized.TextAlign")));
			this.lbl720poptimized.Visible = ((bool)(resources.GetObject("lbl720poptimized.Visible")));
			// 
			// lbl720pstandard
			// 
			this.lbl720pstandard.AccessibleDescription = resources.GetString("lbl720pstandard.AccessibleDescription");
			this.lbl720pstandard.AccessibleName = resources.GetString("lbl720pstandard.AccessibleName");
			this.lbl720pstandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl720pstandard.Anchor")));
			this.lbl720pstandard.AutoSize = ((bool)(resources.GetObject("lbl720pstandard.AutoSize")));
			this.lbl720pstandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl720pstandard.Dock")));
			this.lbl720pstandard.Enabled = ((bool)(resources.GetObject("lbl720pstandard.Enabled")));
			this.lbl720pstandard.Font = ((System.Drawing.Font)(resources.GetObject("lbl720pstandard.Font")));
			this.lbl720pstandard.Image = ((System.Drawing.Image)(resources.GetObject("lbl720pstandard.Image")));
			this.lbl720pstandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720pstandard.ImageAlign")));
			this.lbl720pstandard.ImageIndex = ((int)(resources.GetObject("lbl720pstandard.ImageIndex")));
			this.lbl720pstandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl720pstandard.ImeMode")));
			this.lbl720pstandard.Location = ((System.Drawing.Point)(resources.GetObject("lbl720pstandard.Location")));
			this.lbl720pstandard.Name = "lbl720pstandard";
			this.lbl720pstandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl720pstandard.RightToLeft")));
			this.lbl720pstandard.Size = ((System.Drawing.Size)(resources.GetObject("lbl720pstandard.Size")));
			this.lbl720pstandard.TabIndex = ((int)(resources.GetObject("lbl720pstandard.TabIndex")));
			this.lbl720pstandard.Text = resources.GetString("lbl720pstandard.Text");
			this.lbl720pstandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720pstandard.TextAlign")));
			this.lbl720pstandard.Visible = ((bool)(resources.GetObject("lbl720pstandard.Visible")));
			// 
			// lbl720pcustom
			// 
			this.lbl720pcustom.AccessibleDescription = resources.GetString("lbl720pcustom.AccessibleDescription");
			this.lbl720pcustom.AccessibleName = resources.GetString("lbl720pcustom.AccessibleName");
			this.lbl720pcustom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl720pcustom.Anchor")));
			this.lbl720pcustom.AutoSize = ((bool)(resources.GetObject("lbl720pcustom.AutoSize")));
			this.lbl720pcustom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl720pcustom.Dock")));
			this.lbl720pcustom.Enabled = ((bool)(resources.GetObject("lbl720pcustom.Enabled")));
			this.lbl720pcustom.Font = ((System.Drawing.Font)(resources.GetObject("lbl720pcustom.Font")));
			this.lbl720pcustom.Image = ((System.Drawing.Image)(resources.GetObject("lbl720pcustom.Image")));
			this.lbl720pcustom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720pcustom.ImageAlign")));
			this.lbl720pcustom.ImageIndex = ((int)(resources.GetObject("lbl720pcustom.ImageIndex")));
			this.lbl720pcustom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl720pcustom.ImeMode")));
			this.lbl720pcustom.Location = ((System.Drawing.Point)(resources.GetObject("lbl720pcustom.Location")));
			this.lbl720pcustom.Name = "lbl720pcustom";
			this.lbl720pcustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl720pcustom.RightToLeft")));
			this.lbl720pcustom.Size = ((System.Drawing.Size)(resources.GetObject("lbl720pcustom.Size")));
			this.lbl720pcustom.TabIndex = ((int)(resources.GetObject("lbl720pcustom.TabIndex")));
			this.lbl720pcustom.Text = resources.GetString("lbl720pcustom.Text");
			this.lbl720pcustom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl720pcustom.TextAlign")));
			this.lbl720pcustom.Visible = ((bool)(resources.GetObject("lbl720pcustom.Visible")));
			// 
			// lbl1080icustom
			// 
			this.lbl1080icustom.AccessibleDescription = resources.GetString("lbl1080icustom.AccessibleDescription");
			this.lbl1080icustom.AccessibleName = resources.GetString("lbl1080icustom.AccessibleName");
			this.lbl1080icustom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1080icustom.Anchor")));
			this.lbl1080icustom.AutoSize = ((bool)(resources.GetObject("lbl1080icustom.AutoSize")));
			this.lbl1080icustom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1080icustom.Dock")));
			this.lbl1080icustom.Enabled = ((bool)(resources.GetObject("lbl1080icustom.Enabled")));
			this.lbl1080icustom.Font = ((System.Drawing.Font)(resources.GetObject("lbl1080icustom.Font")));
			this.lbl1080icustom.Image = ((System.Drawing.Image)(resources.GetObject("lbl1080icustom.Image")));
			this.lbl1080icustom.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080icustom.ImageAlign")));
			this.lbl1080icustom.ImageIndex = ((int)(resources.GetObject("lbl1080icustom.ImageIndex")));
			this.lbl1080icustom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1080icustom.ImeMode")));
			this.lbl1080icustom.Location = ((System.Drawing.Point)(resources.GetObject("lbl1080icustom.Location")));
			this.lbl1080icustom.Name = "lbl1080icustom";
			this.lbl1080icustom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1080icustom.RightToLeft")));
			this.lbl1080icustom.Size = ((System.Drawing.Size)(resources.GetObject("lbl1080icustom.Size")));
			this.lbl1080icustom.TabIndex = ((int)(resources.GetObject("lbl1080icustom.TabIndex")));
			this.lbl1080icustom.Text = resources.GetString("lbl1080icustom.Text");
			this.lbl1080icustom.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080icustom.TextAlign")));
			this.lbl1080icustom.Visible = ((bool)(resources.GetObject("lbl1080icustom.Visible")));
			// 
			// lbl1080ioptimized
			// 
			this.lbl1080ioptimized.AccessibleDescription = resources.GetString("lbl1080ioptimized.AccessibleDescription");
			this.lbl1080ioptimized.AccessibleName = resources.GetString("lbl1080ioptimized.AccessibleName");
			this.lbl1080ioptimized.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1080ioptimized.Anchor")));
			this.lbl1080ioptimized.AutoSize = ((bool)(resources.GetObject("lbl1080ioptimized.AutoSize")));
			this.lbl1080ioptimized.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1080ioptimized.Dock")));
			this.lbl1080ioptimized.Enabled = ((bool)(resources.GetObject("lbl1080ioptimized.Enabled")));
			this.lbl1080ioptimized.Font = ((System.Drawing.Font)(resources.GetObject("lbl1080ioptimized.Font")));
			this.lbl1080ioptimized.Image = ((System.Drawing.Image)(resources.GetObject("lbl1080ioptimized.Image")));
			this.lbl1080ioptimized.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080ioptimized.ImageAlign")));
			this.lbl1080ioptimized.ImageIndex = ((int)(resources.GetObject("lbl1080ioptimized.ImageIndex")));
			this.lbl1080ioptimized.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1080ioptimized.ImeMode")));
			this.lbl1080ioptimized.Location = ((System.Drawing.Point)(resources.GetObject("lbl1080ioptimized.Location")));
			this.lbl1080ioptimized.Name = "lbl1080ioptimized";
			this.lbl1080ioptimized.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1080ioptimized.RightToLeft")));
			this.lbl1080ioptimized.Size = ((System.Drawing.Size)(resources.GetObject("lbl1080ioptimized.Size")));
			this.lbl1080ioptimized.TabIndex = ((int)(resources.GetObject("lbl1080ioptimized.TabIndex")));
			this.lbl1080ioptimized.Text = resources.GetString("lbl1080ioptimized.Text");
			this.lbl1080ioptimized.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080ioptimized.TextAlign")));
			this.lbl1080ioptimized.Visible = ((bool)(resources.GetObject("lbl1080ioptimized.Visible")));
			// 
			// lbl1080istandard
			// 
			this.lbl1080istandard.AccessibleDescription = resources.GetString("lbl1080istandard.AccessibleDescription");
			this.lbl1080istandard.AccessibleName = resources.GetString("lbl1080istandard.AccessibleName");
			this.lbl1080istandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1080istandard.Anchor")));
			this.lbl1080istandard.AutoSize = ((bool)(resources.GetObject("lbl1080istandard.AutoSize")));
			this.lbl1080istandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1080istandard.Dock")));
			this.lbl1080istandard.Enabled = ((bool)(resources.GetObject("lbl1080istandard.Enabled")));
			this.lbl1080istandard.Font = ((System.Drawing.Font)(resources.GetObject("lbl1080istandard.Font")));
			this.lbl1080istandard.Image = ((System.Drawing.Image)(resources.GetObject("lbl1080istandard.Image")));
			this.lbl1080istandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080istandard.ImageAlign")));
			this.lbl1080istandard.ImageIndex = ((int)(resources.GetObject("lbl1080istandard.ImageIndex")));
			this.lbl1080istandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1080istandard.ImeMode")));
			this.lbl1080istandard.Location = ((System.Drawing.Point)(resources.GetObject("lbl1080istandard.Location")));
			this.lbl1080istandard.Name = "lbl1080istandard";
			this.lbl1080istandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1080istandard.RightToLeft")));
			this.lbl1080istandard.Size = ((System.Drawing.Size)(resources.GetObject("lbl1080istandard.Size")));
			this.lbl1080istandard.TabIndex = ((int)(resources.GetObject("lbl1080istandard.TabIndex")));
			this.lbl1080istandard.Text = resources.GetString("lbl1080istandard.Text");
			this.lbl1080istandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080istandard.TextAlign")));
			this.lbl1080istandard.Visible = ((bool)(resources.GetObject("lbl1080istandard.Visible")));
			// 
			// lblHotkey_SwitchAmongstPanelScalingModes
			// 
			this.lblHotkey_SwitchAmongstPanelScalingModes.AccessibleDescription = resources.GetString("lblHotkey_SwitchAmongstPanelScalingModes.AccessibleDescription");
			this.lblHotkey_SwitchAmongstPanelScalingModes.AccessibleName = resources.GetString("lblHotkey_SwitchAmongstPanelScalingModes.AccessibleName");
			this.lblHotkey_SwitchAmongstPanelScalingModes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Anchor")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.AutoSize = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.AutoSize")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Dock")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Enabled = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Enabled")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Font")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Image")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.ImageAlign")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.ImageIndex = ((int)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.ImageIndex")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.ImeMode")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Location")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Name = "lblHotkey_SwitchAmongstPanelScalingModes";
			this.lblHotkey_SwitchAmongstPanelScalingModes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.RightToLeft")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Size")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.TabIndex = ((int)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.TabIndex")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Text = resources.GetString("lblHotkey_SwitchAmongstPanelScalingModes.Text");
			this.lblHotkey_SwitchAmongstPanelScalingModes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.TextAlign")));
			this.lblHotkey_SwitchAmongstPanelScalingModes.Visible = ((bool)(resources.GetObject("lblHotkey_SwitchAmongstPanelScalingModes.Visible")));
			// 
			// lb_1920_1080_60
			// 
			this.lb_1920_1080_60.AccessibleDescription = resources.GetString("lb_1920_1080_60.AccessibleDescription");
			this.lb_1920_1080_60.AccessibleName = resources.GetString("lb_1920_1080_60.AccessibleName");
			this.lb_1920_1080_60.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lb_1920_1080_60.Anchor")));
			this.lb_1920_1080_60.AutoSize = ((bool)(resources.GetObject("lb_1920_1080_60.AutoSize")));
			this.lb_1920_1080_60.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lb_1920_1080_60.Dock")));
			this.lb_1920_1080_60.Enabled = ((bool)(resources.GetObject("lb_1920_1080_60.Enabled")));
			this.lb_1920_1080_60.Font = ((System.Drawing.Font)(resources.GetObject("lb_1920_1080_60.Font")));
			this.lb_1920_1080_60.Image = ((System.Drawing.Image)(resources.GetObject("lb_1920_1080_60.Image")));
			this.lb_1920_1080_60.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1920_1080_60.ImageAlign")));
			this.lb_1920_1080_60.ImageIndex = ((int)(resources.GetObject("lb_1920_1080_60.ImageIndex")));
			this.lb_1920_1080_60.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lb_1920_1080_60.ImeMode")));
			this.lb_1920_1080_60.Location = ((System.Drawing.Point)(resources.GetObject("lb_1920_1080_60.Location")));
			this.lb_1920_1080_60.Name = "lb_1920_1080_60";
			this.lb_1920_1080_60.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lb_1920_1080_60.RightToLeft")));
			this.lb_1920_1080_60.Size = ((System.Drawing.Size)(resources.GetObject("lb_1920_1080_60.Size")));
			this.lb_1920_1080_60.TabIndex = ((int)(resources.GetObject("lb_1920_1080_60.TabIndex")));
			this.lb_1920_1080_60.Text = resources.GetString("lb_1920_1080_60.Text");
			this.lb_1920_1080_60.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_1920_1080_60.TextAlign")));
			this.lb_1920_1080_60.Visible = ((bool)(resources.GetObject("lb_1920_1080_60.Visible")));
			// 
			// lbl1080pstandard
			// 
			this.lbl1080pstandard.AccessibleDescription = resources.GetString("lbl1080pstandard.AccessibleDescription");
			this.lbl1080pstandard.AccessibleName = resources.GetString("lbl1080pstandard.AccessibleName");
			this.lbl1080pstandard.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbl1080pstandard.Anchor")));
			this.lbl1080pstandard.AutoSize = ((bool)(resources.GetObject("lbl1080pstandard.AutoSize")));
			this.lbl1080pstandard.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbl1080pstandard.Dock")));
			this.lbl1080pstandard.Enabled = ((bool)(resources.GetObject("lbl1080pstandard.Enabled")));
			this.lbl1080pstandard.Font = ((System.Drawing.Font)(resources.GetObject("lbl1080pstandard.Font")));
			this.lbl1080pstandard.Image = ((System.Drawing.Image)(resources.GetObject("lbl1080pstandard.Image")));
			this.lbl1080pstandard.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080pstandard.ImageAlign")));
			this.lbl1080pstandard.ImageIndex = ((int)(resources.GetObject("lbl1080pstandard.ImageIndex")));
			this.lbl1080pstandard.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbl1080pstandard.ImeMode")));
			this.lbl1080pstandard.Location = ((System.Drawing.Point)(resources.GetObject("lbl1080pstandard.Location")));
			this.lbl1080pstandard.Name = "lbl1080pstandard";
			this.lbl1080pstandard.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbl1080pstandard.RightToLeft")));
			this.lbl1080pstandard.Size = ((System.Drawing.Size)(resources.GetObject("lbl1080pstandard.Size")));
			this.lbl1080pstandard.TabIndex = ((int)(resources.GetObject("lbl1080pstandard.TabIndex")));
			this.lbl1080pstandard.Text = resources.GetString("lbl1080pstandard.Text");
			this.lbl1080pstandard.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbl1080pstandard.TextAlign")));
			this.lbl1080pstandard.Visible = ((bool)(resources.GetObject("lbl1080pstandard.Visible")));
			// 
			// lbWarningMessage_revertdm
			// 
			this.lbWarningMessage_revertdm.AccessibleDescription = resources.GetString("lbWarningMessage_revertdm.AccessibleDescription");
			this.lbWarningMessage_revertdm.AccessibleName = resources.GetString("lbWarningMessage_revertdm.AccessibleName");
			this.lbWarningMessage_revertdm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_revertdm.Anchor")));
			this.lbWarningMessage_revertdm.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_revertdm.AutoSize")));
			this.lbWarningMessage_revertdm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_revertdm.Dock")));
			this.lbWarningMessage_revertdm.Enabled = ((bool)(resources.GetObject("lbWarningMessage_revertdm.Enabled")));
			this.lbWarningMessage_revertdm.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_revertdm.Font")));
			this.lbWarningMessage_revertdm.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_revertdm.Image")));
			this.lbWarningMessage_revertdm.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertdm.ImageAlign")));
			this.lbWarningMessage_revertdm.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_revertdm.ImageIndex")));
			this.lbWarningMessage_revertdm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_revertdm.ImeMode")));
			this.lbWarningMessage_revertdm.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_revertdm.Location")));
			this.lbWarningMessage_revertdm.Name = "lbWarningMessage_revertdm";
			this.lbWarningMessage_revertdm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_revertdm.RightToLeft")));
			this.lbWarningMessage_revertdm.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_revertdm.Size")));
			this.lbWarningMessage_revertdm.TabIndex = ((int)(resources.GetObject("lbWarningMessage_revertdm.TabIndex")));
			this.lbWarningMessage_revertdm.Text = resources.GetString("lbWarningMessage_revertdm.Text");
			this.lbWarningMessage_revertdm.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertdm.TextAlign")));
			this.lbWarningMessage_revertdm.Visible = ((bool)(resources.GetObject("lbWarningMessage_revertdm.Visible")));
			// 
			// lbstrTTManner
			// 
			this.lbstrTTManner.AccessibleDescription = resources.GetString("lbstrTTManner.AccessibleDescription");
			this.lbstrTTManner.AccessibleName = resources.GetString("lbstrTTManner.AccessibleName");
			this.lbstrTTManner.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbstrTTManner.Anchor")));
			this.lbstrTTManner.AutoSize = ((bool)(resources.GetObject("lbstrTTManner.AutoSize")));
			this.lbstrTTManner.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbstrTTManner.Dock")));
			this.lbstrTTManner.Enabled = ((bool)(resources.GetObject("lbstrTTManner.Enabled")));
			this.lbstrTTManner.Font = ((System.Drawing.Font)(resources.GetObject("lbstrTTManner.Font")));
			this.lbstrTTManner.Image = ((System.Drawing.Image)(resources.GetObject("lbstrTTManner.Image")));
			this.lbstrTTManner.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrTTManner.ImageAlign")));
			this.lbstrTTManner.ImageIndex = ((int)(resources.GetObject("lbstrTTManner.ImageIndex")));
			this.lbstrTTManner.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbstrTTManner.ImeMode")));
			this.lbstrTTManner.Location = ((System.Drawing.Point)(resources.GetObject("lbstrTTManner.Location")));
			this.lbstrTTManner.Name = "lbstrTTManner";
			this.lbstrTTManner.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbstrTTManner.RightToLeft")));
			this.lbstrTTManner.Size = ((System.Drawing.Size)(resources.GetObject("lbstrTTManner.Size")));
			this.lbstrTTManner.TabIndex = ((int)(resources.GetObject("lbstrTTManner.TabIndex")));
			this.lbstrTTManner.Text = resources.GetString("lbstrTTManner.Text");
			this.lbstrTTManner.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbstrTTManner.TextAlign")));
			this.lbstrTTManner.Visible = ((bool)(resources.GetObject("lbstrTTManner.Visible")));
			// 
			// lblstrTTAdditionalDisplays
			// 
			this.lblstrTTAdditionalDisplays.AccessibleDescription = resources.GetString("lblstrTTAdditionalDisplays.AccessibleDescription");
			this.lblstrTTAdditionalDisplays.AccessibleName = resources.GetString("lblstrTTAdditionalDisplays.AccessibleName");
			this.lblstrTTAdditionalDisplays.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTAdditionalDisplays.Anchor")));
			this.lblstrTTAdditionalDisplays.AutoSize = ((bool)(resources.GetObject("lblstrTTAdditionalDisplays.AutoSize")));
			this.lblstrTTAdditionalDisplays.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTAdditionalDisplays.Dock")));
			this.lblstrTTAdditionalDisplays.Enabled = ((bool)(resources.GetObject("lblstrTTAdditionalDisplays.Enabled")));
			this.lblstrTTAdditionalDisplays.Font = ((System.Drawing.Font)(resources.GetObject("lblstrTTAdditionalDisplays.Font")));
			this.lblstrTTAdditionalDisplays.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTAdditionalDisplays.Image")));
			this.lblstrTTAdditionalDisplays.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTAdditionalDisplays.ImageAlign")));
			this.lblstrTTAdditionalDisplays.ImageIndex = ((int)(resources.GetObject("lblstrTTAdditionalDisplays.ImageIndex")));
			this.lblstrTTAdditionalDisplays.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTAdditionalDisplays.ImeMode")));
			this.lblstrTTAdditionalDisplays.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTAdditionalDisplays.Location")));
			this.lblstrTTAdditionalDisplays.Name = "lblstrTTAdditionalDisplays";
			this.lblstrTTAdditionalDisplays.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTAdditionalDisplays.RightToLeft")));
			this.lblstrTTAdditionalDisplays.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTAdditionalDisplays.Size")));
			this.lblstrTTAdditionalDisplays.TabIndex = ((int)(resources.GetObject("lblstrTTAdditionalDisplays.TabIndex")));
			this.lblstrTTAdditionalDisplays.Text = resources.GetString("lblstrTTAdditionalDisplays.Text");
			this.lblstrTTAdditionalDisplays.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTAdditionalDisplays.TextAlign")));
			this.lblstrTTAdditionalDisplays.Visible = ((bool)(resources.GetObject("lblstrTTAdditionalDisplays.Visible")));
			// 
			// lblstrDefaultCRT
			// 
			this.lblstrDefaultCRT.AccessibleDescription = resources.GetString("lblstrDefaultCRT.AccessibleDescription");
			this.lblstrDefaultCRT.AccessibleName = resources.GetString("lblstrDefaultCRT.AccessibleName");
			this.lblstrDefaultCRT.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDefaultCRT.Anchor")));
			this.lblstrDefaultCRT.AutoSize = ((bool)(resources.GetObject("lblstrDefaultCRT.AutoSize")));
			this.lblstrDefaultCRT.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDefaultCRT.Dock")));
			this.lblstrDefaultCRT.Enabled = ((bool)(resources.GetObject("lblstrDefaultCRT.Enabled")));
			this.lblstrDefaultCRT.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDefaultCRT.Font")));
			this.lblstrDefaultCRT.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDefaultCRT.Image")));
			this.lblstrDefaultCRT.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultCRT.ImageAlign")));
			this.lblstrDefaultCRT.ImageIndex = ((int)(resources.GetObject("lblstrDefaultCRT.ImageIndex")));
			this.lblstrDefaultCRT.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDefaultCRT.ImeMode")));
			this.lblstrDefaultCRT.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDefaultCRT.Location")));
			this.lblstrDefaultCRT.Name = "lblstrDefaultCRT";
			this.lblstrDefaultCRT.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDefaultCRT.RightToLeft")));
			this.lblstrDefaultCRT.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDefaultCRT.Size")));
			this.lblstrDefaultCRT.TabIndex = ((int)(resources.GetObject("lblstrDefaultCRT.TabIndex")));
			this.lblstrDefaultCRT.Text = resources.GetString("lblstrDefaultCRT.Text");
			this.lblstrDefaultCRT.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultCRT.TextAlign")));
			this.lblstrDefaultCRT.Visible = ((bool)(resources.GetObject("lblstrDefaultCRT.Visible")));
			// 
			// lblstrDefaultCV
			// 
			this.lblstrDefaultCV.AccessibleDescription = resources.GetString("lblstrDefaultCV.AccessibleDescription");
			this.lblstrDefaultCV.AccessibleName = resources.GetString("lblstrDefaultCV.AccessibleName");
			this.lblstrDefaultCV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDefaultCV.Anchor")));
			this.lblstrDefaultCV.AutoSize = ((bool)(resources.GetObject("lblstrDefaultCV.AutoSize")));
			this.lblstrDefaultCV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDefaultCV.Dock")));
			this.lblstrDefaultCV.Enabled = ((bool)(resources.GetObject("lblstrDefaultCV.Enabled")));
			this.lblstrDefaultCV.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDefaultCV.Font")));
			this.lblstrDefaultCV.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDefaultCV.Image")));
			this.lblstrDefaultCV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultCV.ImageAlign")));
			this.lblstrDefaultCV.ImageIndex = ((int)(resources.GetObject("lblstrDefaultCV.ImageIndex")));
			this.lblstrDefaultCV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDefaultCV.ImeMode")));
			this.lblstrDefaultCV.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDefaultCV.Location")));
			this.lblstrDefaultCV.Name = "lblstrDefaultCV";
			this.lblstrDefaultCV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDefaultCV.RightToLeft")));
			this.lblstrDefaultCV.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDefaultCV.Size")));
			this.lblstrDefaultCV.TabIndex = ((int)(resources.GetObject("lblstrDefaultCV.TabIndex")));
			this.lblstrDefaultCV.Text = resources.GetString("lblstrDefaultCV.Text");
			this.lblstrDefaultCV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultCV.TextAlign")));
			this.lblstrDefaultCV.Visible = ((bool)(resources.GetObject("lblstrDefaultCV.Visible")));
			// 
			// lblstrDefaultDFP
			// 
			this.lblstrDefaultDFP.AccessibleDescription = resources.GetString("lblstrDefaultDFP.AccessibleDescription");
			this.lblstrDefaultDFP.AccessibleName = resources.GetString("lblstrDefaultDFP.AccessibleName");
			this.lblstrDefaultDFP.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDefaultDFP.Anchor")));
			this.lblstrDefaultDFP.AutoSize = ((bool)(resources.GetObject("lblstrDefaultDFP.AutoSize")));
			this.lblstrDefaultDFP.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDefaultDFP.Dock")));
			this.lblstrDefaultDFP.Enabled = ((bool)(resources.GetObject("lblstrDefaultDFP.Enabled")));
			this.lblstrDefaultDFP.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDefaultDFP.Font")));
			this.lblstrDefaultDFP.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDefaultDFP.Image")));
			this.lblstrDefaultDFP.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultDFP.ImageAlign")));
			this.lblstrDefaultDFP.ImageIndex = ((int)(resources.GetObject("lblstrDefaultDFP.ImageIndex")));
			this.lblstrDefaultDFP.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDefaultDFP.ImeMode")));
			this.lblstrDefaultDFP.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDefaultDFP.Location")));
			this.lblstrDefaultDFP.Name = "lblstrDefaultDFP";
			this.lblstrDefaultDFP.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDefaultDFP.RightToLeft")));
			this.lblstrDefaultDFP.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDefaultDFP.Size")));
			this.lblstrDefaultDFP.TabIndex = ((int)(resources.GetObject("lblstrDefaultDFP.TabIndex")));
			this.lblstrDefaultDFP.Text = resources.GetString("lblstrDefaultDFP.Text");
			this.lblstrDefaultDFP.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultDFP.TextAlign")));
			this.lblstrDefaultDFP.Visible = ((bool)(resources.GetObject("lblstrDefaultDFP.Visible")));
			// 
			// lblstrDefaultLCD
			// 
			this.lblstrDefaultLCD.AccessibleDescription = resources.GetString("lblstrDefaultLCD.AccessibleDescription");
			this.lblstrDefaultLCD.AccessibleName = resources.GetString("lblstrDefaultLCD.AccessibleName");
			this.lblstrDefaultLCD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDefaultLCD.Anchor")));
			this.lblstrDefaultLCD.AutoSize = ((bool)(resources.GetObject("lblstrDefaultLCD.AutoSize")));
			this.lblstrDefaultLCD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDefaultLCD.Dock")));
			this.lblstrDefaultLCD.Enabled = ((bool)(resources.GetObject("lblstrDefaultLCD.Enabled")));
			this.lblstrDefaultLCD.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDefaultLCD.Font")));
			this.lblstrDefaultLCD.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDefaultLCD.Image")));
			this.lblstrDefaultLCD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultLCD.ImageAlign")));
			this.lblstrDefaultLCD.ImageIndex = ((int)(resources.GetObject("lblstrDefaultLCD.ImageIndex")));
			this.lblstrDefaultLCD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDefaultLCD.ImeMode")));
			this.lblstrDefaultLCD.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDefaultLCD.Location")));
			this.lblstrDefaultLCD.Name = "lblstrDefaultLCD";
			this.lblstrDefaultLCD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDefaultLCD.RightToLeft")));
			this.lblstrDefaultLCD.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDefaultLCD.Size")));
			this.lblstrDefaultLCD.TabIndex = ((int)(resources.GetObject("lblstrDefaultLCD.TabIndex")));
			this.lblstrDefaultLCD.Text = resources.GetString("lblstrDefaultLCD.Text");
			this.lblstrDefaultLCD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultLCD.TextAlign")));
			this.lblstrDefaultLCD.Visible = ((bool)(resources.GetObject("lblstrDefaultLCD.Visible")));
			// 
			// lblstrDefaultTV
			// 
			this.lblstrDefaultTV.AccessibleDescription = resources.GetString("lblstrDefaultTV.AccessibleDescription");
			this.lblstrDefaultTV.AccessibleName = resources.GetString("lblstrDefaultTV.AccessibleName");
			this.lblstrDefaultTV.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrDefaultTV.Anchor")));
			this.lblstrDefaultTV.AutoSize = ((bool)(resources.GetObject("lblstrDefaultTV.AutoSize")));
			this.lblstrDefaultTV.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrDefaultTV.Dock")));
			this.lblstrDefaultTV.Enabled = ((bool)(resources.GetObject("lblstrDefaultTV.Enabled")));
			this.lblstrDefaultTV.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDefaultTV.Font")));
			this.lblstrDefaultTV.Image = ((System.Drawing.Image)(resources.GetObject("lblstrDefaultTV.Image")));
			this.lblstrDefaultTV.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultTV.ImageAlign")));
			this.lblstrDefaultTV.ImageIndex = ((int)(resources.GetObject("lblstrDefaultTV.ImageIndex")));
			this.lblstrDefaultTV.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrDefaultTV.ImeMode")));
			this.lblstrDefaultTV.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDefaultTV.Location")));
			this.lblstrDefaultTV.Name = "lblstrDefaultTV";
			this.lblstrDefaultTV.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDefaultTV.RightToLeft")));
			this.lblstrDefaultTV.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDefaultTV.Size")));
			this.lblstrDefaultTV.TabIndex = ((int)(resources.GetObject("lblstrDefaultTV.TabIndex")));
			this.lblstrDefaultTV.Text = resources.GetString("lblstrDefaultTV.Text");
			this.lblstrDefaultTV.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDefaultTV.TextAlign")));
			this.lblstrDefaultTV.Visible = ((bool)(resources.GetObject("lblstrDefaultTV.Visible")));
			// 
			// lblHotkey_ToggleRotation0_180
			// 
			this.lblHotkey_ToggleRotation0_180.AccessibleDescription = resources.GetString("lblHotkey_ToggleRotation0_180.AccessibleDescription");
			this.lblHotkey_ToggleRotation0_180.AccessibleName = resources.GetString("lblHotkey_ToggleRotation0_180.AccessibleName");
			this.lblHotkey_ToggleRotation0_180.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_ToggleRotation0_180.Anchor")));
			this.lblHotkey_ToggleRotation0_180.AutoSize = ((bool)(resources.GetObject("lblHotkey_ToggleRotation0_180.AutoSize")));
			this.lblHotkey_ToggleRotation0_180.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_ToggleRotation0_180.Dock")));
			this.lblHotkey_ToggleRotation0_180.Enabled = ((bool)(resources.GetObject("lblHotkey_ToggleRotation0_180.Enabled")));
			this.lblHotkey_ToggleRotation0_180.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_ToggleRotation0_180.Font")));
			this.lblHotkey_ToggleRotation0_180.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_ToggleRotation0_180.Image")));
			this.lblHotkey_ToggleRotation0_180.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_ToggleRotation0_180.ImageAlign")));
			this.lblHotkey_ToggleRotation0_180.ImageIndex = ((int)(resources.GetObject("lblHotkey_ToggleRotation0_180.ImageIndex")));
			this.lblHotkey_ToggleRotation0_180.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_ToggleRotation0_180.ImeMode")));
			this.lblHotkey_ToggleRotation0_180.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_ToggleRotation0_180.Location")));
			this.lblHotkey_ToggleRotation0_180.Name = "lblHotkey_ToggleRotation0_180";
			this.lblHotkey_ToggleRotation0_180.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_ToggleRotation0_180.RightToLeft")));
			this.lblHotkey_ToggleRotation0_180.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_ToggleRotation0_180.Size")));
			this.lblHotkey_ToggleRotation0_180.TabIndex = ((int)(resources.GetObject("lblHotkey_ToggleRotation0_180.TabIndex")));
			this.lblHotkey_ToggleRotation0_180.Text = resources.GetString("lblHotkey_ToggleRotation0_180.Text");
			this.lblHotkey_ToggleRotation0_180.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_ToggleRotation0_180.TextAlign")));
			this.lblHotkey_ToggleRotation0_180.Visible = ((bool)(resources.GetObject("lblHotkey_ToggleRotation0_180.Visible")));
			// 
			// lblHotkey_TogglePossibleModes
			// 
			this.lblHotkey_TogglePossibleModes.AccessibleDescription = resources.GetString("lblHotkey_TogglePossibleModes.AccessibleDescription");
			this.lblHotkey_TogglePossibleModes.AccessibleName = resources.GetString("lblHotkey_TogglePossibleModes.AccessibleName");
			this.lblHotkey_TogglePossibleModes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_TogglePossibleModes.Anchor")));
			this.lblHotkey_TogglePossibleModes.AutoSize = ((bool)(resources.GetObject("lblHotkey_TogglePossibleModes.AutoSize")));
			this.lblHotkey_TogglePossibleModes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_TogglePossibleModes.Dock")));
			this.lblHotkey_TogglePossibleModes.Enabled = ((bool)(resources.GetObject("lblHotkey_TogglePossibleModes.Enabled")));
			this.lblHotkey_TogglePossibleModes.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_TogglePossibleModes.Font")));
			this.lblHotkey_TogglePossibleModes.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_TogglePossibleModes.Image")));
			this.lblHotkey_TogglePossibleModes.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_TogglePossibleModes.ImageAlign")));
			this.lblHotkey_TogglePossibleModes.ImageIndex = ((int)(resources.GetObject("lblHotkey_TogglePossibleModes.ImageIndex")));
			this.lblHotkey_TogglePossibleModes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_TogglePossibleModes.ImeMode")));
			this.lblHotkey_TogglePossibleModes.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_TogglePossibleModes.Location")));
			this.lblHotkey_TogglePossibleModes.Name = "lblHotkey_TogglePossibleModes";
			this.lblHotkey_TogglePossibleModes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_TogglePossibleModes.RightToLeft")));
			this.lblHotkey_TogglePossibleModes.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_TogglePossibleModes.Size")));
			this.lblHotkey_TogglePossibleModes.TabIndex = ((int)(resources.GetObject("lblHotkey_TogglePossibleModes.TabIndex")));
			this.lblHotkey_TogglePossibleModes.Text = resources.GetString("lblHotkey_TogglePossibleModes.Text");
			this.lblHotkey_TogglePossibleModes.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_TogglePossibleModes.TextAlign")));
			this.lblHotkey_TogglePossibleModes.Visible = ((bool)(resources.GetObject("lblHotkey_TogglePossibleModes.Visible")));
			// 
			// lblHotkey_PC_Standard_black_white
			// 
			this.lblHotkey_PC_Standard_black_white.AccessibleDescription = resources.GetString("lblHotkey_PC_Standard_black_white.AccessibleDescription");
			this.lblHotkey_PC_Standard_black_white.AccessibleName = resources.GetString("lblHotkey_PC_Standard_black_white.AccessibleName");
			this.lblHotkey_PC_Standard_black_white.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_PC_Standard_black_white.Anchor")));
			this.lblHotkey_PC_Standard_black_white.AutoSize = ((bool)(resources.GetObject("lblHotkey_PC_Standard_black_white.AutoSize")));
			this.lblHotkey_PC_Standard_black_white.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_PC_Standard_black_white.Dock")));
			this.lblHotkey_PC_Standard_black_white.Enabled = ((bool)(resources.GetObject("lblHotkey_PC_Standard_black_white.Enabled")));
			this.lblHotkey_PC_Standard_black_white.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_PC_Standard_black_white.Font")));
			this.lblHotkey_PC_Standard_black_white.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_PC_Standard_black_white.Image")));
			this.lblHotkey_PC_Standard_black_white.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_PC_Standard_black_white.ImageAlign")));
			this.lblHotkey_PC_Standard_black_white.ImageIndex = ((int)(resources.GetObject("lblHotkey_PC_Standard_black_white.ImageIndex")));
			this.lblHotkey_PC_Standard_black_white.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_PC_Standard_black_white.ImeMode")));
			this.lblHotkey_PC_Standard_black_white.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_PC_Standard_black_white.Location")));
			this.lblHotkey_PC_Standard_black_white.Name = "lblHotkey_PC_Standard_black_white";
			this.lblHotkey_PC_Standard_black_white.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_PC_Standard_black_white.RightToLeft")));
			this.lblHotkey_PC_Standard_black_white.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_PC_Standard_black_white.Size")));
			this.lblHotkey_PC_Standard_black_white.TabIndex = ((int)(resources.GetObject("lblHotkey_PC_Standard_black_white.TabIndex")));
			this.lblHotkey_PC_Standard_black_white.Text = resources.GetString("lblHotkey_PC_Standard_black_white.Text");
			this.lblHotkey_PC_Standard_black_white.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_PC_Standard_black_white.TextAlign")));
			this.lblHotkey_PC_Standard_black_white.Visible = ((bool)(resources.GetObject("lblHotkey_PC_Standard_black_white.Visible")));
			// 
			// lblHotkey_Microsoft_MCE_black_white
			// 
			this.lblHotkey_Microsoft_MCE_black_white.AccessibleDescription = resources.GetString("lblHotkey_Microsoft_MCE_black_white.AccessibleDescription");
			this.lblHotkey_Microsoft_MCE_black_white.AccessibleName = resources.GetString("lblHotkey_Microsoft_MCE_black_white.AccessibleName");
			this.lblHotkey_Microsoft_MCE_black_white.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Anchor")));
			this.lblHotkey_Microsoft_MCE_black_white.AutoSize = ((bool)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.AutoSize")));
			this.lblHotkey_Microsoft_MCE_black_white.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Dock")));
			this.lblHotkey_Microsoft_MCE_black_white.Enabled = ((bool)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Enabled")));
			this.lblHotkey_Microsoft_MCE_black_white.Font = ((System.Drawing.Font)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Font")));
			this.lblHotkey_Microsoft_MCE_black_white.Image = ((System.Drawing.Image)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Image")));
			this.lblHotkey_Microsoft_MCE_black_white.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.ImageAlign")));
			this.lblHotkey_Microsoft_MCE_black_white.ImageIndex = ((int)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.ImageIndex")));
			this.lblHotkey_Microsoft_MCE_black_white.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.ImeMode")));
			this.lblHotkey_Microsoft_MCE_black_white.Location = ((System.Drawing.Point)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Location")));
			this.lblHotkey_Microsoft_MCE_black_white.Name = "lblHotkey_Microsoft_MCE_black_white";
			this.lblHotkey_Microsoft_MCE_black_white.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.RightToLeft")));
			this.lblHotkey_Microsoft_MCE_black_white.Size = ((System.Drawing.Size)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Size")));
			this.lblHotkey_Microsoft_MCE_black_white.TabIndex = ((int)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.TabIndex")));
			this.lblHotkey_Microsoft_MCE_black_white.Text = resources.GetString("lblHotkey_Microsoft_MCE_black_white.Text");
			this.lblHotkey_Microsoft_MCE_black_white.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.TextAlign")));
			this.lblHotkey_Microsoft_MCE_black_white.Visible = ((bool)(resources.GetObject("lblHotkey_Microsoft_MCE_black_white.Visible")));
			// 
			// StringHolder
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblHotkey_Microsoft_MCE_black_white);
			this.Controls.Add(this.lblHotkey_PC_Standard_black_white);
			this.Controls.Add(this.lblHotkey_TogglePossibleModes);
			this.Controls.Add(this.lblHotkey_ToggleRotation0_180);
			this.Controls.Add(this.lblstrDefaultTV);
			this.Controls.Add(this.lblstrDefaultLCD);
			this.Controls.Add(this.lblstrDefaultDFP);
			this.Controls.Add(this.lblstrDefaultCV);
			this.Controls.Add(this.lblstrDefaultCRT);
			this.Controls.Add(this.lblstrTTAdditionalDisplays);
			this.Controls.Add(this.lbstrTTManner);
			this.Controls.Add(this.lbWarningMessage_revertdm);
			this.Controls.Add(this.lbl1080pstandard);
			this.Controls.Add(this.lb_1920_1080_60);
			this.Controls.Add(this.lblHotkey_SwitchAmongstPanelScalingModes);
			this.Controls.Add(this.lbl1080icustom);
			this.Controls.Add(this.lbl1080ioptimized);
			this.Controls.Add(this.lbl1080istandard);
			this.Controls.Add(this.lbl720pcustom);
			this.Controls.Add(this.lbl720poptimized);
			this.Controls.Add(this.lbl720pstandard);
			this.Controls.Add(this.lbl480poptimized);
			this.Controls.Add(this.lbl480pstandard);
			this.Controls.Add(this.lbl480ioptimized);
			this.Controls.Add(this.lbl480istandard);
			this.Controls.Add(this.lblHotkey_EnableClone);
			this.Controls.Add(this.lblHotkey_DisableAllNonPrimary);
			this.Controls.Add(this.lblHotkey_SwitchAmongstDisplay);
			this.Controls.Add(this.lblHotkey_SwapDisplayMapping);
			this.Controls.Add(this.lblHotkey_Rotate270);
			this.Controls.Add(this.lblHotkey_Rotate180);
			this.Controls.Add(this.lblHotkey_Rotate90);
			this.Controls.Add(this.lblHotkey_Rotate0);
			this.Controls.Add(this.lb_1920_1080_30);
			this.Controls.Add(this.lb_1280_720_60);
			this.Controls.Add(this.lbHDTVMode);
			this.Controls.Add(this.lblstrIdentify);
			this.Controls.Add(this.lblstrEnable);
			this.Controls.Add(this.lblstrPrimary);
			this.Controls.Add(this.lblstrCCC);
			this.Controls.Add(this.lblstrErrPrimaryAdapterDisable);
			this.Controls.Add(this.pbBannerImage);
			this.Controls.Add(this.lblstrMenuName);
			this.Controls.Add(this.lblstrBannerText);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "StringHolder";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion

    }
}
