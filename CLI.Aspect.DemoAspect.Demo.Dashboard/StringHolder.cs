/*
 * A user control that puts seven labels in three group boxes and loads their text, font, position,
 * size and alignment from StringHolder's embedded resources. Other classes in the assembly can
 * reach that text through the internal label fields.
 */
using System.Drawing;
using System.Xml.XPath;
using System.Windows.Forms;
using System.ComponentModel;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Dashboard{
    internal sealed class StringHolder : System.Windows.Forms.UserControl {
        internal System.Windows.Forms.Label lblstrDemoAspectScreenSaverToolTip;
        internal System.Windows.Forms.Label lblstrDemoAspectWaitTimeToolTip;
        internal System.Windows.Forms.Label lblstrDemoAspectPasswordToolTip;
        internal System.Windows.Forms.Label lblstrDemoAspectMenuNodeText;
        internal System.Windows.Forms.Label lblstrDemoAspectBannerText;
        internal System.Windows.Forms.Label HK_DisableScreenSavers;
        internal System.Windows.Forms.Label lblstrDemoAspectName;
        GroupBox groupBoxAspectStrings;
        GroupBox groupBoxToolTips;
        GroupBox groupBoxHotKeyText;
        /// <summary>
        /// Nothing here assigns components, so Dispose skips it while it is null.
        /// </summary>
        System.ComponentModel.Container components = null;

        internal StringHolder() {
            InitializeComponent();
        }
        protected override void Dispose( bool disposing )  {
            if( disposing ) {
                if (components != null)  {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }


        /// <summary>
        /// Each resource key is a control's Name plus a property, with $this meaning the control
        /// itself. Layout stays suspended until every child is set.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(StringHolder));
            this.groupBoxAspectStrings = new System.Windows.Forms.GroupBox();
            this.lblstrDemoAspectName = new System.Windows.Forms.Label();
            this.lblstrDemoAspectBannerText = new System.Windows.Forms.Label();
            this.lblstrDemoAspectMenuNodeText = new System.Windows.Forms.Label();
            this.groupBoxToolTips = new System.Windows.Forms.GroupBox();
            this.lblstrDemoAspectPasswordToolTip = new System.Windows.Forms.Label();
            this.lblstrDemoAspectWaitTimeToolTip = new System.Windows.Forms.Label();
            this.lblstrDemoAspectScreenSaverToolTip = new System.Windows.Forms.Label();
            this.groupBoxHotKeyText = new System.Windows.Forms.GroupBox();
            this.HK_DisableScreenSavers = new System.Windows.Forms.Label();
            this.groupBoxAspectStrings.SuspendLayout();
            this.groupBoxToolTips.SuspendLayout();
            this.groupBoxHotKeyText.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxAspectStrings
            // 
            this.groupBoxAspectStrings.Controls.Add(this.lblstrDemoAspectName);
            this.groupBoxAspectStrings.Controls.Add(this.lblstrDemoAspectBannerText);
            this.groupBoxAspectStrings.Controls.Add(this.lblstrDemoAspectMenuNodeText);
            this.groupBoxAspectStrings.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxAspectStrings.Font")));
            this.groupBoxAspectStrings.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxAspectStrings.Location")));
            this.groupBoxAspectStrings.Name = "groupBoxAspectStrings";
            this.groupBoxAspectStrings.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxAspectStrings.RightToLeft")));
            this.groupBoxAspectStrings.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxAspectStrings.Size")));
            this.groupBoxAspectStrings.TabIndex = 0;
            this.groupBoxAspectStrings.TabStop = false;
            this.groupBoxAspectStrings.Text = resources.GetString("groupBoxAspectStrings.Text");
            // 
            // lblstrDemoAspectName
            // 
            this.lblstrDemoAspectName.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectName.Font")));
            this.lblstrDemoAspectName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectName.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectName.Location")));
            this.lblstrDemoAspectName.Name = "lblstrDemoAspectName";
            this.lblstrDemoAspectName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectName.RightToLeft")));
            this.lblstrDemoAspectName.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectName.Size")));
            this.lblstrDemoAspectName.TabIndex = 4;
            this.lblstrDemoAspectName.Text = resources.GetString("lblstrDemoAspectName.Text");
            this.lblstrDemoAspectName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectName.TextAlign")));
            // 
            // lblstrDemoAspectBannerText
            // 
            this.lblstrDemoAspectBannerText.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectBannerText.Font")));
            this.lblstrDemoAspectBannerText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectBannerText.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectBannerText.Location")));
            this.lblstrDemoAspectBannerText.Name = "lblstrDemoAspectBannerText";
            this.lblstrDemoAspectBannerText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectBannerText.RightToLeft")));
            this.lblstrDemoAspectBannerText.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectBannerText.Size")));
            this.lblstrDemoAspectBannerText.TabIndex = 3;
            this.lblstrDemoAspectBannerText.Text = resources.GetString("lblstrDemoAspectBannerText.Text");
            this.lblstrDemoAspectBannerText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectBannerText.TextAlign")));
            // 
            // lblstrDemoAspectMenuNodeText
            // 
            this.lblstrDemoAspectMenuNodeText.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectMenuNodeText.Font")));
            this.lblstrDemoAspectMenuNodeText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectMenuNodeText.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectMenuNodeText.Location")));
            this.lblstrDemoAspectMenuNodeText.Name = "lblstrDemoAspectMenuNodeText";
            this.lblstrDemoAspectMenuNodeText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectMenuNodeText.RightToLeft")));
            this.lblstrDemoAspectMenuNodeText.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectMenuNodeText.Size")));
            this.lblstrDemoAspectMenuNodeText.TabIndex = 2;
            this.lblstrDemoAspectMenuNodeText.Text = resources.GetString("lblstrDemoAspectMenuNodeText.Text");
            this.lblstrDemoAspectMenuNodeText.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectMenuNodeText.TextAlign")));
            // 
            // groupBoxToolTips
            // 
            this.groupBoxToolTips.Controls.Add(this.lblstrDemoAspectPasswordToolTip);
            this.groupBoxToolTips.Controls.Add(this.lblstrDemoAspectWaitTimeToolTip);
            this.groupBoxToolTips.Controls.Add(this.lblstrDemoAspectScreenSaverToolTip);
            this.groupBoxToolTips.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxToolTips.Font")));
            this.groupBoxToolTips.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxToolTips.Location")));
            this.groupBoxToolTips.Name = "groupBoxToolTips";
            this.groupBoxToolTips.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxToolTips.RightToLeft")));
            this.groupBoxToolTips.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxToolTips.Size")));
            this.groupBoxToolTips.TabIndex = 1;
            this.groupBoxToolTips.TabStop = false;
            this.groupBoxToolTips.Text = resources.GetString("groupBoxToolTips.Text");
            // 
            // lblstrDemoAspectPasswordToolTip
            // 
            this.lblstrDemoAspectPasswordToolTip.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectPasswordToolTip.Font")));
            this.lblstrDemoAspectPasswordToolTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectPasswordToolTip.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectPasswordToolTip.Location")));
            this.lblstrDemoAspectPasswordToolTip.Name = "lblstrDemoAspectPasswordToolTip";
            this.lblstrDemoAspectPasswordToolTip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectPasswordToolTip.RightToLeft")));
            this.lblstrDemoAspectPasswordToolTip.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectPasswordToolTip.Size")));
            this.lblstrDemoAspectPasswordToolTip.TabIndex = 2;
            this.lblstrDemoAspectPasswordToolTip.Text = resources.GetString("lblstrDemoAspectPasswordToolTip.Text");
            this.lblstrDemoAspectPasswordToolTip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectPasswordToolTip.TextAlign")));
            // 
            // lblstrDemoAspectWaitTimeToolTip
            // 
            this.lblstrDemoAspectWaitTimeToolTip.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectWaitTimeToolTip.Font")));
            this.lblstrDemoAspectWaitTimeToolTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectWaitTimeToolTip.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectWaitTimeToolTip.Location")));
            this.lblstrDemoAspectWaitTimeToolTip.Name = "lblstrDemoAspectWaitTimeToolTip";
            this.lblstrDemoAspectWaitTimeToolTip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectWaitTimeToolTip.RightToLeft")));
            this.lblstrDemoAspectWaitTimeToolTip.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectWaitTimeToolTip.Size")));
            this.lblstrDemoAspectWaitTimeToolTip.TabIndex = 1;
            this.lblstrDemoAspectWaitTimeToolTip.Text = resources.GetString("lblstrDemoAspectWaitTimeToolTip.Text");
            this.lblstrDemoAspectWaitTimeToolTip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectWaitTimeToolTip.TextAlign")));
            // 
            // lblstrDemoAspectScreenSaverToolTip
            // 
            this.lblstrDemoAspectScreenSaverToolTip.Font = ((System.Drawing.Font)(resources.GetObject("lblstrDemoAspectScreenSaverToolTip.Font")));
            this.lblstrDemoAspectScreenSaverToolTip.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblstrDemoAspectScreenSaverToolTip.Location = ((System.Drawing.Point)(resources.GetObject("lblstrDemoAspectScreenSaverToolTip.Location")));
            this.lblstrDemoAspectScreenSaverToolTip.Name = "lblstrDemoAspectScreenSaverToolTip";
            this.lblstrDemoAspectScreenSaverToolTip.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrDemoAspectScreenSaverToolTip.RightToLeft")));
            this.lblstrDemoAspectScreenSaverToolTip.Size = ((System.Drawing.Size)(resources.GetObject("lblstrDemoAspectScreenSaverToolTip.Size")));
            this.lblstrDemoAspectScreenSaverToolTip.TabIndex = 0;
            this.lblstrDemoAspectScreenSaverToolTip.Text = resources.GetString("lblstrDemoAspectScreenSaverToolTip.Text");
            this.lblstrDemoAspectScreenSaverToolTip.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrDemoAspectScreenSaverToolTip.TextAlign")));
            // 
            // groupBoxHotKeyText
            // 
            this.groupBoxHotKeyText.Controls.Add(this.HK_DisableScreenSavers);
            this.groupBoxHotKeyText.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxHotKeyText.Font")));
            this.groupBoxHotKeyText.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxHotKeyText.Location")));
            this.groupBoxHotKeyText.Name = "groupBoxHotKeyText";
            this.groupBoxHotKeyText.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxHotKeyText.RightToLeft")));
            this.groupBoxHotKeyText.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxHotKeyText.Size")));
            this.groupBoxHotKeyText.TabIndex = 2;
            this.groupBoxHotKeyText.TabStop = false;
            this.groupBoxHotKeyText.Text = resources.GetString("groupBoxHotKeyText.Text");
            // 
            // HK_DisableScreenSavers
            // 
            this.HK_DisableScreenSavers.Font = ((System.Drawing.Font)(resources.GetObject("HK_DisableScreenSavers.Font")));
            this.HK_DisableScreenSavers.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.HK_DisableScreenSavers.Location = ((System.Drawing.Point)(resources.GetObject("HK_DisableScreenSavers.Location")));
            this.HK_DisableScreenSavers.Name = "HK_DisableScreenSavers";
            this.HK_DisableScreenSavers.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("HK_DisableScreenSavers.RightToLeft")));
            this.HK_DisableScreenSavers.Size = ((System.Drawing.Size)(resources.GetObject("HK_DisableScreenSavers.Size")));
            this.HK_DisableScreenSavers.TabIndex = 0;
            this.HK_DisableScreenSavers.Text = resources.GetString("HK_DisableScreenSavers.Text");
            this.HK_DisableScreenSavers.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("HK_DisableScreenSavers.TextAlign")));
            // 
            // StringHolder
            // 
            this.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.Controls.Add(this.groupBoxHotKeyText);
            this.Controls.Add(this.groupBoxToolTips);
            this.Controls.Add(this.groupBoxAspectStrings);
            this.Enabled = true;
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "StringHolder";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.groupBoxAspectStrings.ResumeLayout(false);
            this.groupBoxToolTips.ResumeLayout(false);
            this.groupBoxHotKeyText.ResumeLayout(false);
            this.ResumeLayout(false);

        }

    }
}
