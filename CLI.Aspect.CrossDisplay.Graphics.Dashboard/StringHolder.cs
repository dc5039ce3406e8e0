/*
 * A hidden WinForms user control that keeps localizable strings and images as designer resources.
 * InitializeComponent loads two tooltip labels, four picture boxes and an image list from the
 * resource file. The constructor then passes the whole control to ResourceManager.ApplyResources.
 * DB_CrossDisplay keeps one shared instance, which its stringHolder property creates on first read
 * and disposes when set to null.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.CrossDisplay.Graphics.Dashboard
{
    /// <summary>
    /// A hidden container which serves as a holder for static strings.
    /// This contains automatically localizable strings.
    /// The intention is to store strings here in order that these can
    /// be easily located and placed correctly for localization.
    /// </summary>
    internal sealed class StringHolder : UserControl
    {
        #region Controls

        internal System.Windows.Forms.ImageList imageList;
        /// <summary>
        /// Owns the image list and is disposed with the control.
        /// </summary>
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.Label lblstrCrossDisplayBtnToolTip;
        internal System.Windows.Forms.PictureBox pbXDModeOnDesktop;
        internal System.Windows.Forms.PictureBox pbMDModeOnMobile;
        internal System.Windows.Forms.PictureBox pbMDModeOnDesktop;
        internal System.Windows.Forms.PictureBox pbXDModeOnMobile;
        internal System.Windows.Forms.Label lblstrMultipleDisplayBtnToolTip;

        #endregion

		#region Constructors

        /// <summary>
        /// Constructor for the Control.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        internal StringHolder()
        {
            // Must run first so the labels and picture boxes exist when ApplyResources updates
            // them.
            this.InitializeComponent();

            // Ensure any internal resources (like label texts) controlled by this UI are updated
            ResourceManager.ApplyResources(this);
        }

		#endregion

		#region Dispose the control

        /// <summary>
        /// Disposes components only when disposing is true, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components!=null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

		#region InitializeComponent

		/// <summary>
        /// Builds the layout of the control.
        /// </summary>
        [DebuggerStepThrough]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.lblstrCrossDisplayBtnToolTip = new System.Windows.Forms.Label();
            this.pbXDModeOnDesktop = new System.Windows.Forms.PictureBox();
            this.pbMDModeOnMobile = new System.Windows.Forms.PictureBox();
            this.pbMDModeOnDesktop = new System.Windows.Forms.PictureBox();
            this.pbXDModeOnMobile = new System.Windows.Forms.PictureBox();
            this.lblstrMultipleDisplayBtnToolTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbXDModeOnDesktop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMDModeOnMobile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMDModeOnDesktop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXDModeOnMobile)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            // 
            // lblstrCrossDisplayBtnToolTip
            // 
            resources.ApplyResources(this.lblstrCrossDisplayBtnToolTip, "lblstrCrossDisplayBtnToolTip");
            this.lblstrCrossDisplayBtnToolTip.Name = "lblstrCrossDisplayBtnToolTip";
            // 
            // pbXDModeOnDesktop
            // 
            resources.ApplyResources(this.pbXDModeOnDesktop, "pbXDModeOnDesktop");
            this.pbXDModeOnDesktop.Name = "pbXDModeOnDesktop";
            this.pbXDModeOnDesktop.TabStop = false;
            // 
            // pbMDModeOnMobile
            // 
            resources.ApplyResources(this.pbMDModeOnMobile, "pbMDModeOnMobile");
            this.pbMDModeOnMobile.Name = "pbMDModeOnMobile";
            this.pbMDModeOnMobile.TabStop = false;
            // 
            // pbMDModeOnDesktop
            // 
            resources.ApplyResources(this.pbMDModeOnDesktop, "pbMDModeOnDesktop");
            this.pbMDModeOnDesktop.Name = "pbMDModeOnDesktop";
            this.pbMDModeOnDesktop.TabStop = false;
            // 
            // pbXDModeOnMobile
            // 
            resources.ApplyResources(this.pbXDModeOnMobile, "pbXDModeOnMobile");
            this.pbXDModeOnMobile.Name = "pbXDModeOnMobile";
            this.pbXDModeOnMobile.TabStop = false;
            // 
            // lblstrMultipleDisplayBtnToolTip
            // 
            resources.ApplyResources(this.lblstrMultipleDisplayBtnToolTip, "lblstrMultipleDisplayBtnToolTip");
            this.lblstrMultipleDisplayBtnToolTip.Name = "lblstrMultipleDisplayBtnToolTip";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.pbXDModeOnMobile);
            this.Controls.Add(this.pbMDModeOnDesktop);
            this.Controls.Add(this.pbMDModeOnMobile);
            this.Controls.Add(this.pbXDModeOnDesktop);
            this.Controls.Add(this.lblstrCrossDisplayBtnToolTip);
            this.Controls.Add(this.lblstrMultipleDisplayBtnToolTip);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            ((System.ComponentModel.ISupportInitialize)(this.pbXDModeOnDesktop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMDModeOnMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbMDModeOnDesktop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbXDModeOnMobile)).EndInit();
            this.ResumeLayout(false);

        }

		#endregion
		
        #region Predefined Language independent strings

        /// <summary>
        /// A literal backslash followed by n, two characters, unlike BSlash_n, which is a single
        /// newline character.
        /// </summary>
        internal static readonly string BSlash_BSlash_n = @"\n";
        internal static readonly string BSlash_n = "\n";
        internal static readonly string Percent_s = "%s";

        #endregion
    }
}
