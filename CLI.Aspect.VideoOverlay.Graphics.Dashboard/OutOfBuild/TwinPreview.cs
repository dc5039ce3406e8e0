/*
 * Shows two images side by side, each in a bordered picture box with a caption label, all grouped
 * inside one group box. InitializeComponent creates the controls and applies localized layout and
 * text from the control's resources. ReInitializeComponent later re-reads the same properties one
 * by one, with layout suspended, so the view can be restored before it is filled again.
 * AssignPictureBoxPreviews then puts an image in each half.
 */
#region Using Directives

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion Using Directives

namespace VELVIVEX.CLI.Aspect.VideoOverlay.Graphics.Dashboard
{
    /// <summary>
    /// Control to showing a preview of Graphics having two non-seamless 720p graphics
    /// houses on the left and the right halves of the screen.
    /// </summary>
    public class TwinPreview : System.Windows.Forms.UserControl
    {
        #region Private Fields

        /// <summary>
        /// Container for designer components; InitializeComponent never fills it, so it stays null
        /// unless other code sets it.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #endregion Private Fields

        #region Controls

        /// <summary>
        /// The two labels and two picture boxes are children of grpboxPreview, which is the only
        /// control added directly to this one.
        /// </summary>
        private System.Windows.Forms.Label lblLeftView;
        private System.Windows.Forms.Label lblRightView;
        private System.Windows.Forms.GroupBox grpboxPreview;
        private PictureBox picboxRightView;
        private PictureBox picboxLeftView;

        #endregion Controls

        #region Public Constructor

        /// <summary>
        /// Constructor for this Control to show a preview of Graphics having two non-seamless 720p graphics
        /// houses on the left and the right halves of the screen.
        /// </summary>
        internal TwinPreview()
        {
            // InitializeComponent is for initializing any
            // controls added using the Visual Designer
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for this Control to show a preview of Graphics having two non-seamless 720p Graphics
        /// layouts on the left and the right halves of the screen, where screen is, in turn, divided into three
        /// equal portions, wherein there are two graphics houses on the left and right half portions of the view
        /// screen and a blank area on the middle.
        /// </summary>
        internal TwinPreview(string previewTxt, string leftTxt, string rightTxt)
        {
            // InitializeComponent is for initializing any
            // controls added using the Visual Designer
            InitializeComponent();
        }

        #endregion Public Constructor

        #region Public Methods

        /// <summary>
        /// This method should be called before repopulation of the controls
        /// of this control to show the suspended form.
        /// </summary>
        internal void ReInitializeComponent()
        {
            System.Resources.ResourceManager resources =
                new System.Resources.ResourceManager(typeof(TwinPreview));
            this.grpboxPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpboxPreview
            // 
            this.grpboxPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpboxPreview.Anchor")));
            this.grpboxPreview.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpboxPreview.Dock")));
            this.grpboxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.grpboxPreview.Font = ((System.Drawing.Font)(resources.GetObject("grpboxPreview.Font")));
            this.grpboxPreview.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpboxPreview.ImeMode")));
            this.grpboxPreview.Location = ((System.Drawing.Point)(resources.GetObject("grpboxPreview.Location")));
            this.grpboxPreview.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpboxPreview.RightToLeft")));
            this.grpboxPreview.Size = ((System.Drawing.Size)(resources.GetObject("grpboxPreview.Size")));
            this.grpboxPreview.TabIndex = ((int)(resources.GetObject("grpboxPreview.TabIndex")));
            this.grpboxPreview.TabStop = false;
            this.grpboxPreview.Text = resources.GetString("grpboxPreview.Text");
            // 
            // lblRightView
            // 
            this.lblRightView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblRightView.Anchor")));
            this.lblRightView.AutoSize = ((bool)(resources.GetObject("lblRightView.AutoSize")));
            this.lblRightView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblRightView.Dock")));
            this.lblRightView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblRightView.Font = ((System.Drawing.Font)(resources.GetObject("lblRightView.Font")));
            this.lblRightView.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightView.ImageAlign")));
            this.lblRightView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblRightView.ImeMode")));
            this.lblRightView.Location = ((System.Drawing.Point)(resources.GetObject("lblRightView.Location")));
            this.lblRightView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblRightView.RightToLeft")));
            this.lblRightView.Size = ((System.Drawing.Size)(resources.GetObject("lblRightView.Size")));
            this.lblRightView.TabIndex = ((int)(resources.GetObject("lblRightView.TabIndex")));
            this.lblRightView.Text = resources.GetString("lblRightView.Text");
            this.lblRightView.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblRightView.TextAlign")));
            // 
            // lblLeftView
            // 
            this.lblLeftView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblLeftView.Anchor")));
            this.lblLeftView.AutoSize = ((bool)(resources.GetObject("lblLeftView.AutoSize")));
            this.lblLeftView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblLeftView.Dock")));
            this.lblLeftView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblLeftView.Font = ((System.Drawing.Font)(resources.GetObject("lblLeftView.Font")));
            this.lblLeftView.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftView.ImageAlign")));
            this.lblLeftView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblLeftView.ImeMode")));
            this.lblLeftView.Location = ((System.Drawing.Point)(resources.GetObject("lblLeftView.Location")));
            this.lblLeftView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblLeftView.RightToLeft")));
            this.lblLeftView.Size = ((System.Drawing.Size)(resources.GetObject("lblLeftView.Size")));
            this.lblLeftView.TabIndex = ((int)(resources.GetObject("lblLeftView.TabIndex")));
            this.lblLeftView.Text = resources.GetString("lblLeftView.Text");
            this.lblLeftView.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblLeftView.TextAlign")));
            // 
            // picboxRightView
            // 
            this.picboxRightView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picboxRightView.Anchor")));
            this.picboxRightView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picboxRightView.Dock")));
            this.picboxRightView.Enabled = ((bool)(resources.GetObject("picboxRightView.Enabled")));
            this.picboxRightView.Font = ((System.Drawing.Font)(resources.GetObject("picboxRightView.Font")));
            this.picboxRightView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picboxRightView.ImeMode")));
            this.picboxRightView.Location = ((System.Drawing.Point)(resources.GetObject("picboxRightView.Location")));
            this.picboxRightView.Name = "picboxRightView";
            this.picboxRightView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picboxRightView.RightToLeft")));
            this.picboxRightView.Size = ((System.Drawing.Size)(resources.GetObject("picboxRightView.Size")));
            this.picboxRightView.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picboxRightView.SizeMode")));
            this.picboxRightView.TabIndex = ((int)(resources.GetObject("picboxRightView.TabIndex")));
            this.picboxRightView.TabStop = false;
            this.picboxRightView.Text = resources.GetString("picboxRightView.Text");
            // 
            // picboxLeftView
            // 
            this.picboxLeftView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("picboxLeftView.Anchor")));
            this.picboxLeftView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("picboxLeftView.Dock")));
            this.picboxLeftView.Font = ((System.Drawing.Font)(resources.GetObject("picboxLeftView.Font")));
            this.picboxLeftView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("picboxLeftView.ImeMode")));
            this.picboxLeftView.Location = ((System.Drawing.Point)(resources.GetObject("picboxLeftView.Location")));
            this.picboxLeftView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("picboxLeftView.RightToLeft")));
            this.picboxLeftView.Size = ((System.Drawing.Size)(resources.GetObject("picboxLeftView.Size")));
            this.picboxLeftView.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("picboxLeftView.SizeMode")));
            this.picboxLeftView.TabIndex = ((int)(resources.GetObject("picboxLeftView.TabIndex")));
            this.picboxLeftView.TabStop = false;
            this.picboxLeftView.Text = resources.GetString("picboxLeftView.Text");
            // 
            // $this
            // 
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));

            this.grpboxPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        protected override void Dispose( bool disposing )
        {
            // Managed members are released only on an explicit Dispose, not from the finalizer
            // path.
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            // Runs in every case so the base control can release its window handle and child
            // controls.
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(TwinPreview));
            this.grpboxPreview = new System.Windows.Forms.GroupBox();
            this.lblRightView = new System.Windows.Forms.Label();
            this.lblLeftView = new System.Windows.Forms.Label();
            this.picboxRightView = new System.Windows.Forms.PictureBox();
            this.picboxLeftView = new System.Windows.Forms.PictureBox();
            this.grpboxPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picboxRightView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLeftView)).BeginInit();
            this.SuspendLayout();
            // 
            // grpboxPreview
            // 
            this.grpboxPreview.Controls.Add(this.lblRightView);
            this.grpboxPreview.Controls.Add(this.lblLeftView);
            this.grpboxPreview.Controls.Add(this.picboxRightView);
            this.grpboxPreview.Controls.Add(this.picboxLeftView);
            this.grpboxPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.grpboxPreview, "grpboxPreview");
            this.grpboxPreview.Name = "grpboxPreview";
            this.grpboxPreview.TabStop = false;
            // 
            // lblRightView
            // 
            this.lblRightView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblRightView, "lblRightView");
            this.lblRightView.Name = "lblRightView";
            // 
            // lblLeftView
            // 
            this.lblLeftView.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblLeftView, "lblLeftView");
            this.lblLeftView.Name = "lblLeftView";
            // 
            // picboxRightView
            // 
            this.picboxRightView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picboxRightView, "picboxRightView");
            this.picboxRightView.Name = "picboxRightView";
            this.picboxRightView.TabStop = false;
            // 
            // picboxLeftView
            // 
            this.picboxLeftView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.picboxLeftView, "picboxLeftView");
            this.picboxLeftView.Name = "picboxLeftView";
            this.picboxLeftView.TabStop = false;
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.grpboxPreview);
            this.Name = "TwinPreview";
            this.grpboxPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picboxRightView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picboxLeftView)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The picture boxes show the given Image objects as passed; a null argument leaves that
        /// side blank.
        /// </summary>
        internal void AssignPictureBoxPreviews(Image leftImage, Image rightImage)
        {
            this.picboxLeftView.Image = leftImage;
            this.picboxRightView.Image = rightImage;
        }

        #endregion Public Methods
    }
}
