/*
 * A Windows Forms user control that holds localizable text: InitializeComponent builds labels and
 * two picture boxes and reads nearly every property, Text included, from the resources embedded
 * for this class, so the shown strings follow the current UI culture. The fields are internal, so
 * code in this assembly can read them once the constructor has run. Dispose releases the designer
 * container before the base control cleans up.
 */
#region using directives 

using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

#endregion



namespace VELVIVEX.CLI.Component.Reverting
{
    /// <summary>
    /// Sealed, with an internal constructor, so only this assembly can create it.
    /// </summary>
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        #region Constants

        /// <summary>
        /// Two characters, a backslash then n, unlike BSlash_n, which holds one real newline
        /// character.
        /// </summary>
        internal const string BSlash_BSlash_n = "\\n";
        internal const string BSlash_n = "\n";
        /// <summary>
        /// A two-character placeholder token, percent then s.
        /// </summary>
        internal const string Percent_s = "%s";

        #endregion
        
        #region VS.Net Generated Fields and Mathods

        /// <summary>
        /// Each control's resource keys are string literals such as "lbTitle_revertdm.Text" in
        /// InitializeComponent, so they must match entries in the resource file.
        /// </summary>
        internal System.Windows.Forms.Label lbTitle_revertdm;
        internal System.Windows.Forms.Label lbWarningMessage_revertdm;
        internal System.Windows.Forms.Label lbTitle_revertod3;
        internal System.Windows.Forms.Label lbWarningMessage_revertod3;
        internal System.Windows.Forms.Label lbWarningMessage_1;
        internal System.Windows.Forms.Label lbWarningMessage_10;
        internal System.Windows.Forms.Label lbTitle_SystemSettingsChange;
        internal System.Windows.Forms.Label lbTitle_PRIRETIADisplayProperties;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.Label lbWarningMessage_2;
        internal System.Windows.Forms.Label lbTitle_WARNING;
        internal System.Windows.Forms.Label lbWarningMessage_3;
        internal System.Windows.Forms.Label lbWarningMessage_4;
        internal System.Windows.Forms.PictureBox pictureBox2;
        internal System.Windows.Forms.Label lbWarningMessage_5;
        internal System.Windows.Forms.Label lbWarningMessage_PP2_1;
        internal System.Windows.Forms.Label lbWarningMessage_PP2_2;
        internal System.Windows.Forms.Label lbWarningMessage_PP3_1;
        internal System.Windows.Forms.Label lbWarningMessage_PP3_2;
        internal System.Windows.Forms.Label lbWarningMessage_PP3_3;
        internal System.Windows.Forms.Label lbWarningMessage_9;
        internal System.Windows.Forms.Label lbTitle_FlatPanelWarning;
        internal System.Windows.Forms.Label lbWarningMessage_11;
        internal System.Windows.Forms.Label lbWarningMessage_12;
        internal System.Windows.Forms.Label lbWarningMessage_13;
        internal System.Windows.Forms.Label lbWarningMessage_16;
        internal System.Windows.Forms.Label lbWarningMessage_17;
        internal System.Windows.Forms.Label lbTitle_PowerPlayWarning;
        internal System.Windows.Forms.Label lbWarningMessage_revertmvpu;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal StringHolder()
        {
            // The label fields stay null until this call assigns them, so nothing may read them
            // earlier.
            InitializeComponent();
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Managed components are released only on an explicit Dispose; the finalizer path
            // passes false and skips them.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            // The base call also disposes the child controls added to Controls.
            base.Dispose( disposing );
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
            this.lbWarningMessage_revertdm = new System.Windows.Forms.Label();
            this.lbTitle_revertdm = new System.Windows.Forms.Label();
            this.lbWarningMessage_1 = new System.Windows.Forms.Label();
            this.lbTitle_SystemSettingsChange = new System.Windows.Forms.Label();
            this.lbWarningMessage_10 = new System.Windows.Forms.Label();
            this.lbWarningMessage_revertod3 = new System.Windows.Forms.Label();
            this.lbTitle_revertod3 = new System.Windows.Forms.Label();
            this.lbTitle_PRIRETIADisplayProperties = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbWarningMessage_2 = new System.Windows.Forms.Label();
            this.lbTitle_WARNING = new System.Windows.Forms.Label();
            this.lbWarningMessage_3 = new System.Windows.Forms.Label();
            this.lbWarningMessage_4 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.lbWarningMessage_5 = new System.Windows.Forms.Label();
            this.lbTitle_PowerPlayWarning = new System.Windows.Forms.Label();
            this.lbWarningMessage_PP2_1 = new System.Windows.Forms.Label();
            this.lbWarningMessage_PP2_2 = new System.Windows.Forms.Label();
            this.lbWarningMessage_PP3_1 = new System.Windows.Forms.Label();
            this.lbWarningMessage_PP3_2 = new System.Windows.Forms.Label();
            this.lbWarningMessage_PP3_3 = new System.Windows.Forms.Label();
            this.lbWarningMessage_9 = new System.Windows.Forms.Label();
            this.lbTitle_FlatPanelWarning = new System.Windows.Forms.Label();
            this.lbWarningMessage_11 = new System.Windows.Forms.Label();
            this.lbWarningMessage_12 = new System.Windows.Forms.Label();
            this.lbWarningMessage_13 = new System.Windows.Forms.Label();
            this.lbWarningMessage_16 = new System.Windows.Forms.Label();
            this.lbWarningMessage_17 = new System.Windows.Forms.Label();
            this.lbWarningMessage_revertmvpu = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbWarningMessage_revertdm
            // 
            this.lbWarningMessage_revertdm.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_revertdm.AccessibleDescription")));
            this.lbWarningMessage_revertdm.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_revertdm.AccessibleName")));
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
            // lbTitle_revertdm
            // 
            this.lbTitle_revertdm.AccessibleDescription = ((string)(resources.GetObject("lbTitle_revertdm.AccessibleDescription")));
            this.lbTitle_revertdm.AccessibleName = ((string)(resources.GetObject("lbTitle_revertdm.AccessibleName")));
            this.lbTitle_revertdm.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_revertdm.Anchor")));
            this.lbTitle_revertdm.AutoSize = ((bool)(resources.GetObject("lbTitle_revertdm.AutoSize")));
            this.lbTitle_revertdm.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_revertdm.Dock")));
            this.lbTitle_revertdm.Enabled = ((bool)(resources.GetObject("lbTitle_revertdm.Enabled")));
            this.lbTitle_revertdm.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_revertdm.Font")));
            this.lbTitle_revertdm.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_revertdm.Image")));
            this.lbTitle_revertdm.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_revertdm.ImageAlign")));
            this.lbTitle_revertdm.ImageIndex = ((int)(resources.GetObject("lbTitle_revertdm.ImageIndex")));
            this.lbTitle_revertdm.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_revertdm.ImeMode")));
            this.lbTitle_revertdm.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_revertdm.Location")));
            this.lbTitle_revertdm.Name = "lbTitle_revertdm";
            this.lbTitle_revertdm.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_revertdm.RightToLeft")));
            this.lbTitle_revertdm.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_revertdm.Size")));
            this.lbTitle_revertdm.TabIndex = ((int)(resources.GetObject("lbTitle_revertdm.TabIndex")));
            this.lbTitle_revertdm.Text = resources.GetString("lbTitle_revertdm.Text");
            this.lbTitle_revertdm.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_revertdm.TextAlign")));
            this.lbTitle_revertdm.Visible = ((bool)(resources.GetObject("lbTitle_revertdm.Visible")));
            // 
            // lbWarningMessage_1
            // 
            this.lbWarningMessage_1.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_1.AccessibleDescription")));
            this.lbWarningMessage_1.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_1.AccessibleName")));
            this.lbWarningMessage_1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_1.Anchor")));
            this.lbWarningMessage_1.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_1.AutoSize")));
            this.lbWarningMessage_1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_1.Dock")));
            this.lbWarningMessage_1.Enabled = ((bool)(resources.GetObject("lbWarningMessage_1.Enabled")));
            this.lbWarningMessage_1.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_1.Font")));
            this.lbWarningMessage_1.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_1.Image")));
            this.lbWarningMessage_1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_1.ImageAlign")));
            this.lbWarningMessage_1.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_1.ImageIndex")));
            this.lbWarningMessage_1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_1.ImeMode")));
            this.lbWarningMessage_1.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_1.Location")));
            this.lbWarningMessage_1.Name = "lbWarningMessage_1";
            this.lbWarningMessage_1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_1.RightToLeft")));
            this.lbWarningMessage_1.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_1.Size")));
            this.lbWarningMessage_1.TabIndex = ((int)(resources.GetObject("lbWarningMessage_1.TabIndex")));
            this.lbWarningMessage_1.Text = resources.GetString("lbWarningMessage_1.Text");
            this.lbWarningMessage_1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_1.TextAlign")));
            this.lbWarningMessage_1.Visible = ((bool)(resources.GetObject("lbWarningMessage_1.Visible")));
            // 
            // lbTitle_SystemSettingsChange
            // 
            this.lbTitle_SystemSettingsChange.AccessibleDescription = ((string)(resources.GetObject("lbTitle_SystemSettingsChange.AccessibleDescription")));
            this.lbTitle_SystemSettingsChange.AccessibleName = ((string)(resources.GetObject("lbTitle_SystemSettingsChange.AccessibleName")));
            this.lbTitle_SystemSettingsChange.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_SystemSettingsChange.Anchor")));
            this.lbTitle_SystemSettingsChange.AutoSize = ((bool)(resources.GetObject("lbTitle_SystemSettingsChange.AutoSize")));
            this.lbTitle_SystemSettingsChange.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_SystemSettingsChange.Dock")));
            this.lbTitle_SystemSettingsChange.Enabled = ((bool)(resources.GetObject("lbTitle_SystemSettingsChange.Enabled")));
            this.lbTitle_SystemSettingsChange.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_SystemSettingsChange.Font")));
            this.lbTitle_SystemSettingsChange.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_SystemSettingsChange.Image")));
            this.lbTitle_SystemSettingsChange.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_SystemSettingsChange.ImageAlign")));
            this.lbTitle_SystemSettingsChange.ImageIndex = ((int)(resources.GetObject("lbTitle_SystemSettingsChange.ImageIndex")));
            this.lbTitle_SystemSettingsChange.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_SystemSettingsChange.ImeMode")));
            this.lbTitle_SystemSettingsChange.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_SystemSettingsChange.Location")));
            this.lbTitle_SystemSettingsChange.Name = "lbTitle_SystemSettingsChange";
            this.lbTitle_SystemSettingsChange.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_SystemSettingsChange.RightToLeft")));
            this.lbTitle_SystemSettingsChange.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_SystemSettingsChange.Size")));
            this.lbTitle_SystemSettingsChange.TabIndex = ((int)(resources.GetObject("lbTitle_SystemSettingsChange.TabIndex")));
            this.lbTitle_SystemSettingsChange.Text = resources.GetString("lbTitle_SystemSettingsChange.Text");
            this.lbTitle_SystemSettingsChange.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_SystemSettingsChange.TextAlign")));
            this.lbTitle_SystemSettingsChange.Visible = ((bool)(resources.GetObject("lbTitle_SystemSettingsChange.Visible")));
            // 
            // lbWarningMessage_10
            // 
            this.lbWarningMessage_10.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_10.AccessibleDescription")));
            this.lbWarningMessage_10.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_10.AccessibleName")));
            this.lbWarningMessage_10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_10.Anchor")));
            this.lbWarningMessage_10.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_10.AutoSize")));
            this.lbWarningMessage_10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_10.Dock")));
            this.lbWarningMessage_10.Enabled = ((bool)(resources.GetObject("lbWarningMessage_10.Enabled")));
            this.lbWarningMessage_10.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_10.Font")));
            this.lbWarningMessage_10.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_10.Image")));
            this.lbWarningMessage_10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_10.ImageAlign")));
            this.lbWarningMessage_10.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_10.ImageIndex")));
            this.lbWarningMessage_10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_10.ImeMode")));
            this.lbWarningMessage_10.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_10.Location")));
            this.lbWarningMessage_10.Name = "lbWarningMessage_10";
            this.lbWarningMessage_10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_10.RightToLeft")));
            this.lbWarningMessage_10.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_10.Size")));
            this.lbWarningMessage_10.TabIndex = ((int)(resources.GetObject("lbWarningMessage_10.TabIndex")));
            this.lbWarningMessage_10.Text = resources.GetString("lbWarningMessage_10.Text");
            this.lbWarningMessage_10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_10.TextAlign")));
            this.lbWarningMessage_10.Visible = ((bool)(resources.GetObject("lbWarningMessage_10.Visible")));
            // 
            // lbWarningMessage_revertod3
            // 
            this.lbWarningMessage_revertod3.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_revertod3.AccessibleDescription")));
            this.lbWarningMessage_revertod3.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_revertod3.AccessibleName")));
            this.lbWarningMessage_revertod3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_revertod3.Anchor")));
            this.lbWarningMessage_revertod3.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_revertod3.AutoSize")));
            this.lbWarningMessage_revertod3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_revertod3.Dock")));
            this.lbWarningMessage_revertod3.Enabled = ((bool)(resources.GetObject("lbWarningMessage_revertod3.Enabled")));
            this.lbWarningMessage_revertod3.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_revertod3.Font")));
            this.lbWarningMessage_revertod3.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_revertod3.Image")));
            this.lbWarningMessage_revertod3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertod3.ImageAlign")));
            this.lbWarningMessage_revertod3.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_revertod3.ImageIndex")));
            this.lbWarningMessage_revertod3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_revertod3.ImeMode")));
            this.lbWarningMessage_revertod3.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_revertod3.Location")));
            this.lbWarningMessage_revertod3.Name = "lbWarningMessage_revertod3";
            this.lbWarningMessage_revertod3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_revertod3.RightToLeft")));
            this.lbWarningMessage_revertod3.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_revertod3.Size")));
            this.lbWarningMessage_revertod3.TabIndex = ((int)(resources.GetObject("lbWarningMessage_revertod3.TabIndex")));
            this.lbWarningMessage_revertod3.Text = resources.GetString("lbWarningMessage_revertod3.Text");
            this.lbWarningMessage_revertod3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertod3.TextAlign")));
            this.lbWarningMessage_revertod3.Visible = ((bool)(resources.GetObject("lbWarningMessage_revertod3.Visible")));
            // 
            // lbTitle_revertod3
            // 
            this.lbTitle_revertod3.AccessibleDescription = ((string)(resources.GetObject("lbTitle_revertod3.AccessibleDescription")));
            this.lbTitle_revertod3.AccessibleName = ((string)(resources.GetObject("lbTitle_revertod3.AccessibleName")));
            this.lbTitle_revertod3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_revertod3.Anchor")));
            this.lbTitle_revertod3.AutoSize = ((bool)(resources.GetObject("lbTitle_revertod3.AutoSize")));
            this.lbTitle_revertod3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_revertod3.Dock")));
            this.lbTitle_revertod3.Enabled = ((bool)(resources.GetObject("lbTitle_revertod3.Enabled")));
            this.lbTitle_revertod3.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_revertod3.Font")));
            this.lbTitle_revertod3.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_revertod3.Image")));
            this.lbTitle_revertod3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_revertod3.ImageAlign")));
            this.lbTitle_revertod3.ImageIndex = ((int)(resources.GetObject("lbTitle_revertod3.ImageIndex")));
            this.lbTitle_revertod3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_revertod3.ImeMode")));
            this.lbTitle_revertod3.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_revertod3.Location")));
            this.lbTitle_revertod3.Name = "lbTitle_revertod3";
            this.lbTitle_revertod3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_revertod3.RightToLeft")));
            this.lbTitle_revertod3.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_revertod3.Size")));
            this.lbTitle_revertod3.TabIndex = ((int)(resources.GetObject("lbTitle_revertod3.TabIndex")));
            this.lbTitle_revertod3.Text = resources.GetString("lbTitle_revertod3.Text");
            this.lbTitle_revertod3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_revertod3.TextAlign")));
            this.lbTitle_revertod3.Visible = ((bool)(resources.GetObject("lbTitle_revertod3.Visible")));
            // 
            // lbTitle_PRIRETIADisplayProperties
            // 
            this.lbTitle_PRIRETIADisplayProperties.AccessibleDescription = ((string)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.AccessibleDescription")));
            this.lbTitle_PRIRETIADisplayProperties.AccessibleName = ((string)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.AccessibleName")));
            this.lbTitle_PRIRETIADisplayProperties.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Anchor")));
            this.lbTitle_PRIRETIADisplayProperties.AutoSize = ((bool)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.AutoSize")));
            this.lbTitle_PRIRETIADisplayProperties.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Dock")));
            this.lbTitle_PRIRETIADisplayProperties.Enabled = ((bool)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Enabled")));
            this.lbTitle_PRIRETIADisplayProperties.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Font")));
            this.lbTitle_PRIRETIADisplayProperties.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Image")));
            this.lbTitle_PRIRETIADisplayProperties.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.ImageAlign")));
            this.lbTitle_PRIRETIADisplayProperties.ImageIndex = ((int)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.ImageIndex")));
            this.lbTitle_PRIRETIADisplayProperties.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.ImeMode")));
            this.lbTitle_PRIRETIADisplayProperties.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Location")));
            this.lbTitle_PRIRETIADisplayProperties.Name = "lbTitle_PRIRETIADisplayProperties";
            this.lbTitle_PRIRETIADisplayProperties.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.RightToLeft")));
            this.lbTitle_PRIRETIADisplayProperties.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Size")));
            this.lbTitle_PRIRETIADisplayProperties.TabIndex = ((int)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.TabIndex")));
            this.lbTitle_PRIRETIADisplayProperties.Text = resources.GetString("lbTitle_PRIRETIADisplayProperties.Text");
            this.lbTitle_PRIRETIADisplayProperties.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.TextAlign")));
            this.lbTitle_PRIRETIADisplayProperties.Visible = ((bool)(resources.GetObject("lbTitle_PRIRETIADisplayProperties.Visible")));
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = ((string)(resources.GetObject("pictureBox1.AccessibleDescription")));
            this.pictureBox1.AccessibleName = ((string)(resources.GetObject("pictureBox1.AccessibleName")));
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
            this.pictureBox1.BackColor = System.Drawing.SystemColors.ControlText;
            this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
            this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
            this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
            this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
            this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
            this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
            this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
            this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
            this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
            // 
            // lbWarningMessage_2
            // 
            this.lbWarningMessage_2.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_2.AccessibleDescription")));
            this.lbWarningMessage_2.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_2.AccessibleName")));
            this.lbWarningMessage_2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_2.Anchor")));
            this.lbWarningMessage_2.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_2.AutoSize")));
            this.lbWarningMessage_2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_2.Dock")));
            this.lbWarningMessage_2.Enabled = ((bool)(resources.GetObject("lbWarningMessage_2.Enabled")));
            this.lbWarningMessage_2.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_2.Font")));
            this.lbWarningMessage_2.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_2.Image")));
            this.lbWarningMessage_2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_2.ImageAlign")));
            this.lbWarningMessage_2.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_2.ImageIndex")));
            this.lbWarningMessage_2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_2.ImeMode")));
            this.lbWarningMessage_2.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_2.Location")));
            this.lbWarningMessage_2.Name = "lbWarningMessage_2";
            this.lbWarningMessage_2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_2.RightToLeft")));
            this.lbWarningMessage_2.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_2.Size")));
            this.lbWarningMessage_2.TabIndex = ((int)(resources.GetObject("lbWarningMessage_2.TabIndex")));
            this.lbWarningMessage_2.Text = resources.GetString("lbWarningMessage_2.Text");
            this.lbWarningMessage_2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_2.TextAlign")));
            this.lbWarningMessage_2.Visible = ((bool)(resources.GetObject("lbWarningMessage_2.Visible")));
            // 
            // lbTitle_WARNING
            // 
            this.lbTitle_WARNING.AccessibleDescription = ((string)(resources.GetObject("lbTitle_WARNING.AccessibleDescription")));
            this.lbTitle_WARNING.AccessibleName = ((string)(resources.GetObject("lbTitle_WARNING.AccessibleName")));
            this.lbTitle_WARNING.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_WARNING.Anchor")));
            this.lbTitle_WARNING.AutoSize = ((bool)(resources.GetObject("lbTitle_WARNING.AutoSize")));
            this.lbTitle_WARNING.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_WARNING.Dock")));
            this.lbTitle_WARNING.Enabled = ((bool)(resources.GetObject("lbTitle_WARNING.Enabled")));
            this.lbTitle_WARNING.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_WARNING.Font")));
            this.lbTitle_WARNING.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_WARNING.Image")));
            this.lbTitle_WARNING.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_WARNING.ImageAlign")));
            this.lbTitle_WARNING.ImageIndex = ((int)(resources.GetObject("lbTitle_WARNING.ImageIndex")));
            this.lbTitle_WARNING.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_WARNING.ImeMode")));
            this.lbTitle_WARNING.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_WARNING.Location")));
            this.lbTitle_WARNING.Name = "lbTitle_WARNING";
            this.lbTitle_WARNING.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_WARNING.RightToLeft")));
            this.lbTitle_WARNING.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_WARNING.Size")));
            this.lbTitle_WARNING.TabIndex = ((int)(resources.GetObject("lbTitle_WARNING.TabIndex")));
            this.lbTitle_WARNING.Text = resources.GetString("lbTitle_WARNING.Text");
            this.lbTitle_WARNING.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_WARNING.TextAlign")));
            this.lbTitle_WARNING.Visible = ((bool)(resources.GetObject("lbTitle_WARNING.Visible")));
            // 
            // lbWarningMessage_3
            // 
            this.lbWarningMessage_3.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_3.AccessibleDescription")));
            this.lbWarningMessage_3.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_3.AccessibleName")));
            this.lbWarningMessage_3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_3.Anchor")));
            this.lbWarningMessage_3.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_3.AutoSize")));
            this.lbWarningMessage_3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_3.Dock")));
            this.lbWarningMessage_3.Enabled = ((bool)(resources.GetObject("lbWarningMessage_3.Enabled")));
            this.lbWarningMessage_3.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_3.Font")));
            this.lbWarningMessage_3.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_3.Image")));
            this.lbWarningMessage_3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_3.ImageAlign")));
            this.lbWarningMessage_3.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_3.ImageIndex")));
            this.lbWarningMessage_3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_3.ImeMode")));
            this.lbWarningMessage_3.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_3.Location")));
            this.lbWarningMessage_3.Name = "lbWarningMessage_3";
            this.lbWarningMessage_3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_3.RightToLeft")));
            this.lbWarningMessage_3.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_3.Size")));
            this.lbWarningMessage_3.TabIndex = ((int)(resources.GetObject("lbWarningMessage_3.TabIndex")));
            this.lbWarningMessage_3.Text = resources.GetString("lbWarningMessage_3.Text");
            this.lbWarningMessage_3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_3.TextAlign")));
            this.lbWarningMessage_3.Visible = ((bool)(resources.GetObject("lbWarningMessage_3.Visible")));
            // 
            // lbWarningMessage_4
            // 
            this.lbWarningMessage_4.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_4.AccessibleDescription")));
            this.lbWarningMessage_4.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_4.AccessibleName")));
            this.lbWarningMessage_4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_4.Anchor")));
            this.lbWarningMessage_4.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_4.AutoSize")));
            this.lbWarningMessage_4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_4.Dock")));
            this.lbWarningMessage_4.Enabled = ((bool)(resources.GetObject("lbWarningMessage_4.Enabled")));
            this.lbWarningMessage_4.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_4.Font")));
            this.lbWarningMessage_4.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_4.Image")));
            this.lbWarningMessage_4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_4.ImageAlign")));
            this.lbWarningMessage_4.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_4.ImageIndex")));
            this.lbWarningMessage_4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_4.ImeMode")));
            this.lbWarningMessage_4.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_4.Location")));
            this.lbWarningMessage_4.Name = "lbWarningMessage_4";
            this.lbWarningMessage_4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_4.RightToLeft")));
            this.lbWarningMessage_4.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_4.Size")));
            this.lbWarningMessage_4.TabIndex = ((int)(resources.GetObject("lbWarningMessage_4.TabIndex")));
            this.lbWarningMessage_4.Text = resources.GetString("lbWarningMessage_4.Text");
            this.lbWarningMessage_4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_4.TextAlign")));
            this.lbWarningMessage_4.Visible = ((bool)(resources.GetObject("lbWarningMessage_4.Visible")));
            // 
            // pictureBox2
            // 
            this.pictureBox2.AccessibleDescription = ((string)(resources.GetObject("pictureBox2.AccessibleDescription")));
            this.pictureBox2.AccessibleName = ((string)(resources.GetObject("pictureBox2.AccessibleName")));
            this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
            this.pictureBox2.BackColor = System.Drawing.SystemColors.ControlText;
            this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
            this.pictureBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock")));
            this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
            this.pictureBox2.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox2.Font")));
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
            this.pictureBox2.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox2.Location")));
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
            this.pictureBox2.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox2.Size")));
            this.pictureBox2.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
            this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
            this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
            // 
            // lbWarningMessage_5
            // 
            this.lbWarningMessage_5.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_5.AccessibleDescription")));
            this.lbWarningMessage_5.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_5.AccessibleName")));
            this.lbWarningMessage_5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_5.Anchor")));
            this.lbWarningMessage_5.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_5.AutoSize")));
            this.lbWarningMessage_5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_5.Dock")));
            this.lbWarningMessage_5.Enabled = ((bool)(resources.GetObject("lbWarningMessage_5.Enabled")));
            this.lbWarningMessage_5.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_5.Font")));
            this.lbWarningMessage_5.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_5.Image")));
            this.lbWarningMessage_5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_5.ImageAlign")));
            this.lbWarningMessage_5.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_5.ImageIndex")));
            this.lbWarningMessage_5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_5.ImeMode")));
            this.lbWarningMessage_5.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_5.Location")));
            this.lbWarningMessage_5.Name = "lbWarningMessage_5";
            this.lbWarningMessage_5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_5.RightToLeft")));
            this.lbWarningMessage_5.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_5.Size")));
            this.lbWarningMessage_5.TabIndex = ((int)(resources.GetObject("lbWarningMessage_5.TabIndex")));
            this.lbWarningMessage_5.Text = resources.GetString("lbWarningMessage_5.Text");
            this.lbWarningMessage_5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_5.TextAlign")));
            this.lbWarningMessage_5.Visible = ((bool)(resources.GetObject("lbWarningMessage_5.Visible")));
            // 
            // lbTitle_PowerPlayWarning
            // 
            this.lbTitle_PowerPlayWarning.AccessibleDescription = ((string)(resources.GetObject("lbTitle_PowerPlayWarning.AccessibleDescription")));
            this.lbTitle_PowerPlayWarning.AccessibleName = ((string)(resources.GetObject("lbTitle_PowerPlayWarning.AccessibleName")));
            this.lbTitle_PowerPlayWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_PowerPlayWarning.Anchor")));
            this.lbTitle_PowerPlayWarning.AutoSize = ((bool)(resources.GetObject("lbTitle_PowerPlayWarning.AutoSize")));
            this.lbTitle_PowerPlayWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_PowerPlayWarning.Dock")));
            this.lbTitle_PowerPlayWarning.Enabled = ((bool)(resources.GetObject("lbTitle_PowerPlayWarning.Enabled")));
            this.lbTitle_PowerPlayWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_PowerPlayWarning.Font")));
            this.lbTitle_PowerPlayWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_PowerPlayWarning.Image")));
            this.lbTitle_PowerPlayWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_PowerPlayWarning.ImageAlign")));
            this.lbTitle_PowerPlayWarning.ImageIndex = ((int)(resources.GetObject("lbTitle_PowerPlayWarning.ImageIndex")));
            this.lbTitle_PowerPlayWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_PowerPlayWarning.ImeMode")));
            this.lbTitle_PowerPlayWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_PowerPlayWarning.Location")));
            this.lbTitle_PowerPlayWarning.Name = "lbTitle_PowerPlayWarning";
            this.lbTitle_PowerPlayWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_PowerPlayWarning.RightToLeft")));
            this.lbTitle_PowerPlayWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_PowerPlayWarning.Size")));
            this.lbTitle_PowerPlayWarning.TabIndex = ((int)(resources.GetObject("lbTitle_PowerPlayWarning.TabIndex")));
            this.lbTitle_PowerPlayWarning.Text = resources.GetString("lbTitle_PowerPlayWarning.Text");
            this.lbTitle_PowerPlayWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_PowerPlayWarning.TextAlign")));
            this.lbTitle_PowerPlayWarning.Visible = ((bool)(resources.GetObject("lbTitle_PowerPlayWarning.Visible")));
            // 
            // lbWarningMessage_PP2_1
            // 
            this.lbWarningMessage_PP2_1.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_PP2_1.AccessibleDescription")));
            this.lbWarningMessage_PP2_1.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_PP2_1.AccessibleName")));
            this.lbWarningMessage_PP2_1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_PP2_1.Anchor")));
            this.lbWarningMessage_PP2_1.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_PP2_1.AutoSize")));
            this.lbWarningMessage_PP2_1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_PP2_1.Dock")));
            this.lbWarningMessage_PP2_1.Enabled = ((bool)(resources.GetObject("lbWarningMessage_PP2_1.Enabled")));
            this.lbWarningMessage_PP2_1.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_PP2_1.Font")));
            this.lbWarningMessage_PP2_1.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_PP2_1.Image")));
            this.lbWarningMessage_PP2_1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP2_1.ImageAlign")));
            this.lbWarningMessage_PP2_1.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_PP2_1.ImageIndex")));
            this.lbWarningMessage_PP2_1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_PP2_1.ImeMode")));
            this.lbWarningMessage_PP2_1.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_PP2_1.Location")));
            this.lbWarningMessage_PP2_1.Name = "lbWarningMessage_PP2_1";
            this.lbWarningMessage_PP2_1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_PP2_1.RightToLeft")));
            this.lbWarningMessage_PP2_1.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_PP2_1.Size")));
            this.lbWarningMessage_PP2_1.TabIndex = ((int)(resources.GetObject("lbWarningMessage_PP2_1.TabIndex")));
            this.lbWarningMessage_PP2_1.Text = resources.GetString("lbWarningMessage_PP2_1.Text");
            this.lbWarningMessage_PP2_1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP2_1.TextAlign")));
            this.lbWarningMessage_PP2_1.Visible = ((bool)(resources.GetObject("lbWarningMessage_PP2_1.Visible")));
            // 
            // lbWarningMessage_PP2_2
            // 
            this.lbWarningMessage_PP2_2.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_PP2_2.AccessibleDescription")));
            this.lbWarningMessage_PP2_2.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_PP2_2.AccessibleName")));
            this.lbWarningMessage_PP2_2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_PP2_2.Anchor")));
            this.lbWarningMessage_PP2_2.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_PP2_2.AutoSize")));
            this.lbWarningMessage_PP2_2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_PP2_2.Dock")));
            this.lbWarningMessage_PP2_2.Enabled = ((bool)(resources.GetObject("lbWarningMessage_PP2_2.Enabled")));
            this.lbWarningMessage_PP2_2.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_PP2_2.Font")));
            this.lbWarningMessage_PP2_2.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_PP2_2.Image")));
            this.lbWarningMessage_PP2_2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP2_2.ImageAlign")));
            this.lbWarningMessage_PP2_2.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_PP2_2.ImageIndex")));
            this.lbWarningMessage_PP2_2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_PP2_2.ImeMode")));
            this.lbWarningMessage_PP2_2.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_PP2_2.Location")));
            this.lbWarningMessage_PP2_2.Name = "lbWarningMessage_PP2_2";
            this.lbWarningMessage_PP2_2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_PP2_2.RightToLeft")));
            this.lbWarningMessage_PP2_2.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_PP2_2.Size")));
            this.lbWarningMessage_PP2_2.TabIndex = ((int)(resources.GetObject("lbWarningMessage_PP2_2.TabIndex")));
            this.lbWarningMessage_PP2_2.Text = resources.GetString("lbWarningMessage_PP2_2.Text");
            this.lbWarningMessage_PP2_2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP2_2.TextAlign")));
            this.lbWarningMessage_PP2_2.Visible = ((bool)(resources.GetObject("lbWarningMessage_PP2_2.Visible")));
            // 
            // lbWarningMessage_PP3_1
            // 
            this.lbWarningMessage_PP3_1.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_PP3_1.AccessibleDescription")));
            this.lbWarningMessage_PP3_1.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_PP3_1.AccessibleName")));
            this.lbWarningMessage_PP3_1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_PP3_1.Anchor")));
            this.lbWarningMessage_PP3_1.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_PP3_1.AutoSize")));
            this.lbWarningMessage_PP3_1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_PP3_1.Dock")));
            this.lbWarningMessage_PP3_1.Enabled = ((bool)(resources.GetObject("lbWarningMessage_PP3_1.Enabled")));
            this.lbWarningMessage_PP3_1.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_PP3_1.Font")));
            this.lbWarningMessage_PP3_1.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_PP3_1.Image")));
            this.lbWarningMessage_PP3_1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_1.ImageAlign")));
            this.lbWarningMessage_PP3_1.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_1.ImageIndex")));
            this.lbWarningMessage_PP3_1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_PP3_1.ImeMode")));
            this.lbWarningMessage_PP3_1.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_PP3_1.Location")));
            this.lbWarningMessage_PP3_1.Name = "lbWarningMessage_PP3_1";
            this.lbWarningMessage_PP3_1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_PP3_1.RightToLeft")));
            this.lbWarningMessage_PP3_1.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_PP3_1.Size")));
            this.lbWarningMessage_PP3_1.TabIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_1.TabIndex")));
            this.lbWarningMessage_PP3_1.Text = resources.GetString("lbWarningMessage_PP3_1.Text");
            this.lbWarningMessage_PP3_1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_1.TextAlign")));
            this.lbWarningMessage_PP3_1.Visible = ((bool)(resources.GetObject("lbWarningMessage_PP3_1.Visible")));
            // 
            // lbWarningMessage_PP3_2
            // 
            this.lbWarningMessage_PP3_2.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_PP3_2.AccessibleDescription")));
            this.lbWarningMessage_PP3_2.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_PP3_2.AccessibleName")));
            this.lbWarningMessage_PP3_2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_PP3_2.Anchor")));
            this.lbWarningMessage_PP3_2.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_PP3_2.AutoSize")));
            this.lbWarningMessage_PP3_2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_PP3_2.Dock")));
            this.lbWarningMessage_PP3_2.Enabled = ((bool)(resources.GetObject("lbWarningMessage_PP3_2.Enabled")));
            this.lbWarningMessage_PP3_2.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_PP3_2.Font")));
            this.lbWarningMessage_PP3_2.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_PP3_2.Image")));
            this.lbWarningMessage_PP3_2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_2.ImageAlign")));
            this.lbWarningMessage_PP3_2.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_2.ImageIndex")));
            this.lbWarningMessage_PP3_2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_PP3_2.ImeMode")));
            this.lbWarningMessage_PP3_2.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_PP3_2.Location")));
            this.lbWarningMessage_PP3_2.Name = "lbWarningMessage_PP3_2";
            this.lbWarningMessage_PP3_2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_PP3_2.RightToLeft")));
            this.lbWarningMessage_PP3_2.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_PP3_2.Size")));
            this.lbWarningMessage_PP3_2.TabIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_2.TabIndex")));
            this.lbWarningMessage_PP3_2.Text = resources.GetString("lbWarningMessage_PP3_2.Text");
            this.lbWarningMessage_PP3_2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_2.TextAlign")));
            this.lbWarningMessage_PP3_2.Visible = ((bool)(resources.GetObject("lbWarningMessage_PP3_2.Visible")));
            // 
            // lbWarningMessage_PP3_3
            // 
            this.lbWarningMessage_PP3_3.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_PP3_3.AccessibleDescription")));
            this.lbWarningMessage_PP3_3.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_PP3_3.AccessibleName")));
            this.lbWarningMessage_PP3_3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_PP3_3.Anchor")));
            this.lbWarningMessage_PP3_3.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_PP3_3.AutoSize")));
            this.lbWarningMessage_PP3_3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_PP3_3.Dock")));
            this.lbWarningMessage_PP3_3.Enabled = ((bool)(resources.GetObject("lbWarningMessage_PP3_3.Enabled")));
            this.lbWarningMessage_PP3_3.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_PP3_3.Font")));
            this.lbWarningMessage_PP3_3.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_PP3_3.Image")));
            this.lbWarningMessage_PP3_3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_3.ImageAlign")));
            this.lbWarningMessage_PP3_3.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_3.ImageIndex")));
            this.lbWarningMessage_PP3_3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_PP3_3.ImeMode")));
            this.lbWarningMessage_PP3_3.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_PP3_3.Location")));
            this.lbWarningMessage_PP3_3.Name = "lbWarningMessage_PP3_3";
            this.lbWarningMessage_PP3_3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_PP3_3.RightToLeft")));
            this.lbWarningMessage_PP3_3.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_PP3_3.Size")));
            this.lbWarningMessage_PP3_3.TabIndex = ((int)(resources.GetObject("lbWarningMessage_PP3_3.TabIndex")));
            this.lbWarningMessage_PP3_3.Text = resources.GetString("lbWarningMessage_PP3_3.Text");
            this.lbWarningMessage_PP3_3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_PP3_3.TextAlign")));
            this.lbWarningMessage_PP3_3.Visible = ((bool)(resources.GetObject("lbWarningMessage_PP3_3.Visible")));
            // 
            // lbWarningMessage_9
            // 
            this.lbWarningMessage_9.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_9.AccessibleDescription")));
            this.lbWarningMessage_9.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_9.AccessibleName")));
            this.lbWarningMessage_9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_9.Anchor")));
            this.lbWarningMessage_9.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_9.AutoSize")));
            this.lbWarningMessage_9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_9.Dock")));
            this.lbWarningMessage_9.Enabled = ((bool)(resources.GetObject("lbWarningMessage_9.Enabled")));
            this.lbWarningMessage_9.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_9.Font")));
            this.lbWarningMessage_9.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_9.Image")));
            this.lbWarningMessage_9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_9.ImageAlign")));
            this.lbWarningMessage_9.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_9.ImageIndex")));
            this.lbWarningMessage_9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_9.ImeMode")));
            this.lbWarningMessage_9.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_9.Location")));
            this.lbWarningMessage_9.Name = "lbWarningMessage_9";
            this.lbWarningMessage_9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_9.RightToLeft")));
            this.lbWarningMessage_9.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_9.Size")));
            this.lbWarningMessage_9.TabIndex = ((int)(resources.GetObject("lbWarningMessage_9.TabIndex")));
            this.lbWarningMessage_9.Text = resources.GetString("lbWarningMessage_9.Text");
            this.lbWarningMessage_9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_9.TextAlign")));
            this.lbWarningMessage_9.Visible = ((bool)(resources.GetObject("lbWarningMessage_9.Visible")));
            // 
            // lbTitle_FlatPanelWarning
            // 
            this.lbTitle_FlatPanelWarning.AccessibleDescription = ((string)(resources.GetObject("lbTitle_FlatPanelWarning.AccessibleDescription")));
            this.lbTitle_FlatPanelWarning.AccessibleName = ((string)(resources.GetObject("lbTitle_FlatPanelWarning.AccessibleName")));
            this.lbTitle_FlatPanelWarning.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbTitle_FlatPanelWarning.Anchor")));
            this.lbTitle_FlatPanelWarning.AutoSize = ((bool)(resources.GetObject("lbTitle_FlatPanelWarning.AutoSize")));
            this.lbTitle_FlatPanelWarning.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbTitle_FlatPanelWarning.Dock")));
            this.lbTitle_FlatPanelWarning.Enabled = ((bool)(resources.GetObject("lbTitle_FlatPanelWarning.Enabled")));
            this.lbTitle_FlatPanelWarning.Font = ((System.Drawing.Font)(resources.GetObject("lbTitle_FlatPanelWarning.Font")));
            this.lbTitle_FlatPanelWarning.Image = ((System.Drawing.Image)(resources.GetObject("lbTitle_FlatPanelWarning.Image")));
            this.lbTitle_FlatPanelWarning.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_FlatPanelWarning.ImageAlign")));
            this.lbTitle_FlatPanelWarning.ImageIndex = ((int)(resources.GetObject("lbTitle_FlatPanelWarning.ImageIndex")));
            this.lbTitle_FlatPanelWarning.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbTitle_FlatPanelWarning.ImeMode")));
            this.lbTitle_FlatPanelWarning.Location = ((System.Drawing.Point)(resources.GetObject("lbTitle_FlatPanelWarning.Location")));
            this.lbTitle_FlatPanelWarning.Name = "lbTitle_FlatPanelWarning";
            this.lbTitle_FlatPanelWarning.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbTitle_FlatPanelWarning.RightToLeft")));
            this.lbTitle_FlatPanelWarning.Size = ((System.Drawing.Size)(resources.GetObject("lbTitle_FlatPanelWarning.Size")));
            this.lbTitle_FlatPanelWarning.TabIndex = ((int)(resources.GetObject("lbTitle_FlatPanelWarning.TabIndex")));
            this.lbTitle_FlatPanelWarning.Text = resources.GetString("lbTitle_FlatPanelWarning.Text");
            this.lbTitle_FlatPanelWarning.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbTitle_FlatPanelWarning.TextAlign")));
            this.lbTitle_FlatPanelWarning.Visible = ((bool)(resources.GetObject("lbTitle_FlatPanelWarning.Visible")));
            // 
            // lbWarningMessage_11
            // 
            this.lbWarningMessage_11.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_11.AccessibleDescription")));
            this.lbWarningMessage_11.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_11.AccessibleName")));
            this.lbWarningMessage_11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_11.Anchor")));
            this.lbWarningMessage_11.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_11.AutoSize")));
            this.lbWarningMessage_11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_11.Dock")));
            this.lbWarningMessage_11.Enabled = ((bool)(resources.GetObject("lbWarningMessage_11.Enabled")));
            this.lbWarningMessage_11.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_11.Font")));
            this.lbWarningMessage_11.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_11.Image")));
            this.lbWarningMessage_11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_11.ImageAlign")));
            this.lbWarningMessage_11.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_11.ImageIndex")));
            this.lbWarningMessage_11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_11.ImeMode")));
            this.lbWarningMessage_11.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_11.Location")));
            this.lbWarningMessage_11.Name = "lbWarningMessage_11";
            this.lbWarningMessage_11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_11.RightToLeft")));
            this.lbWarningMessage_11.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_11.Size")));
            this.lbWarningMessage_11.TabIndex = ((int)(resources.GetObject("lbWarningMessage_11.TabIndex")));
            this.lbWarningMessage_11.Text = resources.GetString("lbWarningMessage_11.Text");
            this.lbWarningMessage_11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_11.TextAlign")));
            this.lbWarningMessage_11.Visible = ((bool)(resources.GetObject("lbWarningMessage_11.Visible")));
            // 
            // lbWarningMessage_12
            // 
            this.lbWarningMessage_12.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_12.AccessibleDescription")));
            this.lbWarningMessage_12.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_12.AccessibleName")));
            this.lbWarningMessage_12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_12.Anchor")));
            this.lbWarningMessage_12.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_12.AutoSize")));
            this.lbWarningMessage_12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_12.Dock")));
            this.lbWarningMessage_12.Enabled = ((bool)(resources.GetObject("lbWarningMessage_12.Enabled")));
            this.lbWarningMessage_12.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_12.Font")));
            this.lbWarningMessage_12.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_12.Image")));
            this.lbWarningMessage_12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_12.ImageAlign")));
            this.lbWarningMessage_12.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_12.ImageIndex")));
            this.lbWarningMessage_12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_12.ImeMode")));
            this.lbWarningMessage_12.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_12.Location")));
            this.lbWarningMessage_12.Name = "lbWarningMessage_12";
            this.lbWarningMessage_12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_12.RightToLeft")));
            this.lbWarningMessage_12.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_12.Size")));
            this.lbWarningMessage_12.TabIndex = ((int)(resources.GetObject("lbWarningMessage_12.TabIndex")));
            this.lbWarningMessage_12.Text = resources.GetString("lbWarningMessage_12.Text");
            this.lbWarningMessage_12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_12.TextAlign")));
            this.lbWarningMessage_12.Visible = ((bool)(resources.GetObject("lbWarningMessage_12.Visible")));
            // 
            // lbWarningMessage_13
            // 
            this.lbWarningMessage_13.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_13.AccessibleDescription")));
            this.lbWarningMessage_13.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_13.AccessibleName")));
            this.lbWarningMessage_13.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_13.Anchor")));
            this.lbWarningMessage_13.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_13.AutoSize")));
            this.lbWarningMessage_13.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_13.Dock")));
            this.lbWarningMessage_13.Enabled = ((bool)(resources.GetObject("lbWarningMessage_13.Enabled")));
            this.lbWarningMessage_13.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_13.Font")));
            this.lbWarningMessage_13.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_13.Image")));
            this.lbWarningMessage_13.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_13.ImageAlign")));
            this.lbWarningMessage_13.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_13.ImageIndex")));
            this.lbWarningMessage_13.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_13.ImeMode")));
            this.lbWarningMessage_13.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_13.Location")));
            this.lbWarningMessage_13.Name = "lbWarningMessage_13";
            this.lbWarningMessage_13.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_13.RightToLeft")));
            this.lbWarningMessage_13.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_13.Size")));
            this.lbWarningMessage_13.TabIndex = ((int)(resources.GetObject("lbWarningMessage_13.TabIndex")));
            this.lbWarningMessage_13.Text = resources.GetString("lbWarningMessage_13.Text");
            this.lbWarningMessage_13.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_13.TextAlign")));
            this.lbWarningMessage_13.Visible = ((bool)(resources.GetObject("lbWarningMessage_13.Visible")));
            // 
            // lbWarningMessage_16
            // 
            this.lbWarningMessage_16.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_16.AccessibleDescription")));
            this.lbWarningMessage_16.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_16.AccessibleName")));
            this.lbWarningMessage_16.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_16.Anchor")));
            this.lbWarningMessage_16.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_16.AutoSize")));
            this.lbWarningMessage_16.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_16.Dock")));
            this.lbWarningMessage_16.Enabled = ((bool)(resources.GetObject("lbWarningMessage_16.Enabled")));
            this.lbWarningMessage_16.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_16.Font")));
            this.lbWarningMessage_16.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_16.Image")));
            this.lbWarningMessage_16.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_16.ImageAlign")));
            this.lbWarningMessage_16.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_16.ImageIndex")));
            this.lbWarningMessage_16.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_16.ImeMode")));
            this.lbWarningMessage_16.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_16.Location")));
            this.lbWarningMessage_16.Name = "lbWarningMessage_16";
            this.lbWarningMessage_16.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_16.RightToLeft")));
            this.lbWarningMessage_16.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_16.Size")));
            this.lbWarningMessage_16.TabIndex = ((int)(resources.GetObject("lbWarningMessage_16.TabIndex")));
            this.lbWarningMessage_16.Text = resources.GetString("lbWarningMessage_16.Text");
            this.lbWarningMessage_16.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_16.TextAlign")));
            this.lbWarningMessage_16.Visible = ((bool)(resources.GetObject("lbWarningMessage_16.Visible")));
            // 
            // lbWarningMessage_17
            // 
            this.lbWarningMessage_17.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_17.AccessibleDescription")));
            this.lbWarningMessage_17.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_17.AccessibleName")));
            this.lbWarningMessage_17.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_17.Anchor")));
            this.lbWarningMessage_17.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_17.AutoSize")));
            this.lbWarningMessage_17.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_17.Dock")));
            this.lbWarningMessage_17.Enabled = ((bool)(resources.GetObject("lbWarningMessage_17.Enabled")));
            this.lbWarningMessage_17.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_17.Font")));
            this.lbWarningMessage_17.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_17.Image")));
            this.lbWarningMessage_17.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_17.ImageAlign")));
            this.lbWarningMessage_17.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_17.ImageIndex")));
            this.lbWarningMessage_17.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_17.ImeMode")));
            this.lbWarningMessage_17.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_17.Location")));
            this.lbWarningMessage_17.Name = "lbWarningMessage_17";
            this.lbWarningMessage_17.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_17.RightToLeft")));
            this.lbWarningMessage_17.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_17.Size")));
            this.lbWarningMessage_17.TabIndex = ((int)(resources.GetObject("lbWarningMessage_17.TabIndex")));
            this.lbWarningMessage_17.Text = resources.GetString("lbWarningMessage_17.Text");
            this.lbWarningMessage_17.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_17.TextAlign")));
            this.lbWarningMessage_17.Visible = ((bool)(resources.GetObject("lbWarningMessage_17.Visible")));
            // 
            // lbWarningMessage_revertmvpu
            // 
            this.lbWarningMessage_revertmvpu.AccessibleDescription = ((string)(resources.GetObject("lbWarningMessage_revertmvpu.AccessibleDescription")));
            this.lbWarningMessage_revertmvpu.AccessibleName = ((string)(resources.GetObject("lbWarningMessage_revertmvpu.AccessibleName")));
            this.lbWarningMessage_revertmvpu.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbWarningMessage_revertmvpu.Anchor")));
            this.lbWarningMessage_revertmvpu.AutoSize = ((bool)(resources.GetObject("lbWarningMessage_revertmvpu.AutoSize")));
            this.lbWarningMessage_revertmvpu.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbWarningMessage_revertmvpu.Dock")));
            this.lbWarningMessage_revertmvpu.Enabled = ((bool)(resources.GetObject("lbWarningMessage_revertmvpu.Enabled")));
            this.lbWarningMessage_revertmvpu.Font = ((System.Drawing.Font)(resources.GetObject("lbWarningMessage_revertmvpu.Font")));
            this.lbWarningMessage_revertmvpu.Image = ((System.Drawing.Image)(resources.GetObject("lbWarningMessage_revertmvpu.Image")));
            this.lbWarningMessage_revertmvpu.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertmvpu.ImageAlign")));
            this.lbWarningMessage_revertmvpu.ImageIndex = ((int)(resources.GetObject("lbWarningMessage_revertmvpu.ImageIndex")));
            this.lbWarningMessage_revertmvpu.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbWarningMessage_revertmvpu.ImeMode")));
            this.lbWarningMessage_revertmvpu.Location = ((System.Drawing.Point)(resources.GetObject("lbWarningMessage_revertmvpu.Location")));
            this.lbWarningMessage_revertmvpu.Name = "lbWarningMessage_revertmvpu";
            this.lbWarningMessage_revertmvpu.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbWarningMessage_revertmvpu.RightToLeft")));
            this.lbWarningMessage_revertmvpu.Size = ((System.Drawing.Size)(resources.GetObject("lbWarningMessage_revertmvpu.Size")));
            this.lbWarningMessage_revertmvpu.TabIndex = ((int)(resources.GetObject("lbWarningMessage_revertmvpu.TabIndex")));
            this.lbWarningMessage_revertmvpu.Text = resources.GetString("lbWarningMessage_revertmvpu.Text");
            this.lbWarningMessage_revertmvpu.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbWarningMessage_revertmvpu.TextAlign")));
            this.lbWarningMessage_revertmvpu.Visible = ((bool)(resources.GetObject("lbWarningMessage_revertmvpu.Visible")));
            // 
            // StringHolder
            // 
            this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
            this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lbWarningMessage_revertmvpu);
            this.Controls.Add(this.lbWarningMessage_17);
            this.Controls.Add(this.lbWarningMessage_16);
            this.Controls.Add(this.lbWarningMessage_13);
            this.Controls.Add(this.lbWarningMessage_12);
            this.Controls.Add(this.lbWarningMessage_11);
            this.Controls.Add(this.lbTitle_FlatPanelWarning);
            this.Controls.Add(this.lbWarningMessage_9);
            this.Controls.Add(this.lbWarningMessage_PP3_3);
            this.Controls.Add(this.lbWarningMessage_PP3_2);
            this.Controls.Add(this.lbWarningMessage_PP3_1);
            this.Controls.Add(this.lbWarningMessage_PP2_2);
            this.Controls.Add(this.lbWarningMessage_PP2_1);
            this.Controls.Add(this.lbTitle_PowerPlayWarning);
            this.Controls.Add(this.lbWarningMessage_5);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.lbWarningMessage_4);
            this.Controls.Add(this.lbWarningMessage_3);
            this.Controls.Add(this.lbTitle_WARNING);
            this.Controls.Add(this.lbWarningMessage_2);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.lbTitle_PRIRETIADisplayProperties);
            this.Controls.Add(this.lbTitle_revertod3);
            this.Controls.Add(this.lbWarningMessage_revertod3);
            this.Controls.Add(this.lbWarningMessage_10);
            this.Controls.Add(this.lbWarningMessage_1);
            this.Controls.Add(this.lbTitle_SystemSettingsChange);
            this.Controls.Add(this.lbWarningMessage_revertdm);
            this.Controls.Add(this.lbTitle_revertdm);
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
