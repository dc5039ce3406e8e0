/*
 * Builds a user control holding twelve labels whose text and other properties are loaded from the
 * control's resources by name, so other code can read localized strings through the internal label
 * fields. The constructor runs InitializeComponent first and applies the shared resource manager
 * afterwards, so that pass sees every label already created and added as a child control.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Dashboard
{
    sealed class StringHolder : System.Windows.Forms.UserControl
    {
        #region HelperComponents

        internal System.Windows.Forms.Label lblstrTTMultiVPUFeature;
        internal System.Windows.Forms.Label lblstrWarning_OK;
        internal System.Windows.Forms.Label lblstrWarning_NOINTERCONNECT;
        internal System.Windows.Forms.Label lblstrWarning_3DACTIVE;
        internal System.Windows.Forms.Label lblstrWarning_DOWNGRADEMEM;
        internal System.Windows.Forms.Label lblstrWarning_REVERSERECOMMENDED;
        internal System.Windows.Forms.Label lblstrWarning_MEMISDOWNGRADED;
        internal System.Windows.Forms.Label lblstrWarning_ERRORGETTINGSTATUS;
        internal System.Windows.Forms.Label lblstrWarning_NODISPLAYCONNECT;
        internal System.Windows.Forms.Label lblstrWarning_PEERTOPEERFAIL;
        internal System.Windows.Forms.Label lblstrWarning_LESSTHAN8LANEMASTER;
        internal System.Windows.Forms.Label lblstrWarning_LESSTHAN8LANESLAVE;
        /// <summary>
        /// Created empty in InitializeComponent and no label is added to it; the labels are
        /// released through the base Dispose as child controls instead.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion HelperComponents

        #region Constructors
        internal StringHolder()
        {
            InitializeComponent();
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);
        }
        #endregion Constructors
        
        #region UserCode

        protected override void Dispose(bool disposing_)
        {
            if (disposing_ && components != null)
                components.Dispose();            
            base.Dispose(disposing_);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblstrTTMultiVPUFeature = new System.Windows.Forms.Label();
            this.lblstrWarning_OK = new System.Windows.Forms.Label();
            this.lblstrWarning_NOINTERCONNECT = new System.Windows.Forms.Label();
            this.lblstrWarning_3DACTIVE = new System.Windows.Forms.Label();
            this.lblstrWarning_DOWNGRADEMEM = new System.Windows.Forms.Label();
            this.lblstrWarning_REVERSERECOMMENDED = new System.Windows.Forms.Label();
            this.lblstrWarning_MEMISDOWNGRADED = new System.Windows.Forms.Label();
            this.lblstrWarning_ERRORGETTINGSTATUS = new System.Windows.Forms.Label();
            this.lblstrWarning_NODISPLAYCONNECT = new System.Windows.Forms.Label();
            this.lblstrWarning_PEERTOPEERFAIL = new System.Windows.Forms.Label();
            this.lblstrWarning_LESSTHAN8LANEMASTER = new System.Windows.Forms.Label();
            this.lblstrWarning_LESSTHAN8LANESLAVE = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblstrTTMultiVPUFeature
            // 
            resources.ApplyResources(this.lblstrTTMultiVPUFeature, "lblstrTTMultiVPUFeature");
            this.lblstrTTMultiVPUFeature.Name = "lblstrTTMultiVPUFeature";
            // 
            // lblstrWarning_OK
            // 
            resources.ApplyResources(this.lblstrWarning_OK, "lblstrWarning_OK");
            this.lblstrWarning_OK.Name = "lblstrWarning_OK";
            // 
            // lblstrWarning_NOINTERCONNECT
            // 
            resources.ApplyResources(this.lblstrWarning_NOINTERCONNECT, "lblstrWarning_NOINTERCONNECT");
            this.lblstrWarning_NOINTERCONNECT.Name = "lblstrWarning_NOINTERCONNECT";
            // 
            // lblstrWarning_3DACTIVE
            // 
            resources.ApplyResources(this.lblstrWarning_3DACTIVE, "lblstrWarning_3DACTIVE");
            this.lblstrWarning_3DACTIVE.Name = "lblstrWarning_3DACTIVE";
            // 
            // lblstrWarning_DOWNGRADEMEM
            // 
            resources.ApplyResources(this.lblstrWarning_DOWNGRADEMEM, "lblstrWarning_DOWNGRADEMEM");
            this.lblstrWarning_DOWNGRADEMEM.Name = "lblstrWarning_DOWNGRADEMEM";
            // 
            // lblstrWarning_REVERSERECOMMENDED
            // 
            resources.ApplyResources(this.lblstrWarning_REVERSERECOMMENDED, "lblstrWarning_REVERSERECOMMENDED");
            this.lblstrWarning_REVERSERECOMMENDED.Name = "lblstrWarning_REVERSERECOMMENDED";
            // 
            // lblstrWarning_MEMISDOWNGRADED
            // 
            resources.ApplyResources(this.lblstrWarning_MEMISDOWNGRADED, "lblstrWarning_MEMISDOWNGRADED");
            this.lblstrWarning_MEMISDOWNGRADED.Name = "lblstrWarning_MEMISDOWNGRADED";
            // 
            // lblstrWarning_ERRORGETTINGSTATUS
            // 
            resources.ApplyResources(this.lblstrWarning_ERRORGETTINGSTATUS, "lblstrWarning_ERRORGETTINGSTATUS");
            this.lblstrWarning_ERRORGETTINGSTATUS.Name = "lblstrWarning_ERRORGETTINGSTATUS";
            // 
            // lblstrWarning_NODISPLAYCONNECT
            // 
            resources.ApplyResources(this.lblstrWarning_NODISPLAYCONNECT, "lblstrWarning_NODISPLAYCONNECT");
            this.lblstrWarning_NODISPLAYCONNECT.Name = "lblstrWarning_NODISPLAYCONNECT";
            // 
            // lblstrWarning_PEERTOPEERFAIL
            // 
            resources.ApplyResources(this.lblstrWarning_PEERTOPEERFAIL, "lblstrWarning_PEERTOPEERFAIL");
            this.lblstrWarning_PEERTOPEERFAIL.Name = "lblstrWarning_PEERTOPEERFAIL";
            // 
            // lblstrWarning_LESSTHAN8LANEMASTER
            // 
            resources.ApplyResources(this.lblstrWarning_LESSTHAN8LANEMASTER, "lblstrWarning_LESSTHAN8LANEMASTER");
            this.lblstrWarning_LESSTHAN8LANEMASTER.Name = "lblstrWarning_LESSTHAN8LANEMASTER";
            // 
            // lblstrWarning_LESSTHAN8LANESLAVE
            // 
            resources.ApplyResources(this.lblstrWarning_LESSTHAN8LANESLAVE, "lblstrWarning_LESSTHAN8LANESLAVE");
            this.lblstrWarning_LESSTHAN8LANESLAVE.Name = "lblstrWarning_LESSTHAN8LANESLAVE";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.lblstrWarning_LESSTHAN8LANESLAVE);
            this.Controls.Add(this.lblstrWarning_LESSTHAN8LANEMASTER);
            this.Controls.Add(this.lblstrWarning_PEERTOPEERFAIL);
            this.Controls.Add(this.lblstrWarning_NODISPLAYCONNECT);
            this.Controls.Add(this.lblstrWarning_ERRORGETTINGSTATUS);
            this.Controls.Add(this.lblstrWarning_MEMISDOWNGRADED);
            this.Controls.Add(this.lblstrWarning_REVERSERECOMMENDED);
            this.Controls.Add(this.lblstrWarning_DOWNGRADEMEM);
            this.Controls.Add(this.lblstrWarning_3DACTIVE);
            this.Controls.Add(this.lblstrWarning_NOINTERCONNECT);
            this.Controls.Add(this.lblstrWarning_OK);
            this.Controls.Add(this.lblstrTTMultiVPUFeature);
            resources.ApplyResources(this, "$this");
            this.Name = "StringHolder";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion UserCode
    }
}
