/*
 * Holds a set of labels whose texts and layout come from the control's localized resources,
 * applied in InitializeComponent through ComponentResourceManager and then again through
 * ResourceManager.ApplyResources. The labels are internal, so other types in the assembly can
 * reach them, and the control itself has no behavior beyond hosting them.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using VELVIVEX.ResourceManagement.Foundation.Private;
namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Dashboard
{
    /// <summary>
    /// This is a STringHolder User Control for CRT Aspect
    ///  
    /// </summary>
    internal sealed class StringHolder : UserControl
    {
        //Winform Controls in this aspect
        internal Label lblSupported;
        internal Label lblNotSupported;
        internal Label lblEDIDTooltip;
        internal Label lblMaxResTooltip;
        internal Label lblMaxRefRateTooltip;
        internal Label lblHorizAdjTooltiip;
        internal Label lblVertAdjTooltip;
        internal Label lblCompositeSyncTooltip;
        internal Label lblAdd;
        internal Label lblInDispManager;
        internal Label lblPAL;
        internal Label lblNTSC;
        internal Label tt_HDTVModes;
        
        /// <summary>
        /// InitializeComponent runs first because it creates the labels and gives them their
        /// resource values before the second resource pass.
        /// </summary>
        internal StringHolder()
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        
        #region Component Designer generated code
        /// <summary>
        /// This method inilatizes the components of CRT component
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StringHolder));
            this.lblSupported = new System.Windows.Forms.Label();
            this.lblNotSupported = new System.Windows.Forms.Label();
            this.lblEDIDTooltip = new System.Windows.Forms.Label();
            this.lblMaxResTooltip = new System.Windows.Forms.Label();
            this.lblMaxRefRateTooltip = new System.Windows.Forms.Label();
            this.lblHorizAdjTooltiip = new System.Windows.Forms.Label();
            this.lblVertAdjTooltip = new System.Windows.Forms.Label();
            this.lblCompositeSyncTooltip = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.lblInDispManager = new System.Windows.Forms.Label();
            this.lblPAL = new System.Windows.Forms.Label();
            this.lblNTSC = new System.Windows.Forms.Label();
            this.tt_HDTVModes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSupported
            // 
            resources.ApplyResources(this.lblSupported, "lblSupported");
            this.lblSupported.Name = "lblSupported";
            // 
            // lblNotSupported
            // 
            resources.ApplyResources(this.lblNotSupported, "lblNotSupported");
            this.lblNotSupported.Name = "lblNotSupported";
            // 
            // lblEDIDTooltip
            // 
            resources.ApplyResources(this.lblEDIDTooltip, "lblEDIDTooltip");
            this.lblEDIDTooltip.Name = "lblEDIDTooltip";
            // 
            // lblMaxResTooltip
            // 
            resources.ApplyResources(this.lblMaxResTooltip, "lblMaxResTooltip");
            this.lblMaxResTooltip.Name = "lblMaxResTooltip";
            // 
            // lblMaxRefRateTooltip
            // 
            resources.ApplyResources(this.lblMaxRefRateTooltip, "lblMaxRefRateTooltip");
            this.lblMaxRefRateTooltip.Name = "lblMaxRefRateTooltip";
            // 
            // lblHorizAdjTooltiip
            // 
            resources.ApplyResources(this.lblHorizAdjTooltiip, "lblHorizAdjTooltiip");
            this.lblHorizAdjTooltiip.Name = "lblHorizAdjTooltiip";
            // 
            // lblVertAdjTooltip
            // 
            resources.ApplyResources(this.lblVertAdjTooltip, "lblVertAdjTooltip");
            this.lblVertAdjTooltip.Name = "lblVertAdjTooltip";
            // 
            // lblCompositeSyncTooltip
            // 
            resources.ApplyResources(this.lblCompositeSyncTooltip, "lblCompositeSyncTooltip");
            this.lblCompositeSyncTooltip.Name = "lblCompositeSyncTooltip";
            // 
            // lblAdd
            // 
            resources.ApplyResources(this.lblAdd, "lblAdd");
            this.lblAdd.Name = "lblAdd";
            // 
            // lblInDispManager
            // 
            resources.ApplyResources(this.lblInDispManager, "lblInDispManager");
            this.lblInDispManager.Name = "lblInDispManager";
            // 
            // lblPAL
            // 
            resources.ApplyResources(this.lblPAL, "lblPAL");
            this.lblPAL.Name = "lblPAL";
            // 
            // lblNTSC
            // 
            resources.ApplyResources(this.lblNTSC, "lblNTSC");
            this.lblNTSC.Name = "lblNTSC";
            // 
            // tt_HDTVModes
            // 
            resources.ApplyResources(this.tt_HDTVModes, "tt_HDTVModes");
            this.tt_HDTVModes.Name = "tt_HDTVModes";
            // 
            // StringHolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tt_HDTVModes);
            this.Controls.Add(this.lblNTSC);
            this.Controls.Add(this.lblPAL);
            this.Controls.Add(this.lblInDispManager);
            this.Controls.Add(this.lblAdd);
            this.Controls.Add(this.lblCompositeSyncTooltip);
            this.Controls.Add(this.lblVertAdjTooltip);
            this.Controls.Add(this.lblHorizAdjTooltiip);
            this.Controls.Add(this.lblMaxRefRateTooltip);
            this.Controls.Add(this.lblMaxResTooltip);
            this.Controls.Add(this.lblEDIDTooltip);
            this.Controls.Add(this.lblNotSupported);
            this.Controls.Add(this.lblSupported);
            this.Name = "StringHolder";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
