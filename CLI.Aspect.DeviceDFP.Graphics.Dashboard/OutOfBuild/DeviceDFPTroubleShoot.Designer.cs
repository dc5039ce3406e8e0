using System;
using System.ComponentModel;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using System.Drawing;
using System.Resources;


namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    internal sealed partial class DeviceDFPTroubleShoot : UserControl, IDBPageForm
    {
        private System.Windows.Forms.Label lblForceWarning;
        private System.Windows.Forms.GroupBox groupBoxTroubleshooting;
        private System.Windows.Forms.CheckedListBox checkedListBox_HDTVModes;
        private System.Windows.Forms.Label lblTitleWarning;
        private System.ComponentModel.Container components;   //required for MS windows form designer support
        private System.Windows.Forms.GroupBox groupBoxPreCustomFormats;
        private System.Windows.Forms.Label lblPreCustDes1;
        private System.Windows.Forms.Label lblPreCustDes2;
        private System.Windows.Forms.ListBox lbPreCustFormats;
        private System.Windows.Forms.Button btnAddFormat;
        private System.Windows.Forms.Button btnRemoveFormat;
        private System.Windows.Forms.Button btnApplyFormat;

        private System.Windows.Forms.GroupBox gpBoxDisconnected;
        private System.Windows.Forms.Label labelDisconnected;


        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPTroubleShoot));
            this.lblForceWarning = new System.Windows.Forms.Label();
            this.groupBoxTroubleshooting = new System.Windows.Forms.GroupBox();
            this.checkedListBox_HDTVModes = new System.Windows.Forms.CheckedListBox();
            this.lblTitleWarning = new System.Windows.Forms.Label();
            this.groupBoxPreCustomFormats = new System.Windows.Forms.GroupBox();
            this.btnApplyFormat = new System.Windows.Forms.Button();
            this.btnRemoveFormat = new System.Windows.Forms.Button();
            this.btnAddFormat = new System.Windows.Forms.Button();
            this.lbPreCustFormats = new System.Windows.Forms.ListBox();
            this.lblPreCustDes2 = new System.Windows.Forms.Label();
            this.lblPreCustDes1 = new System.Windows.Forms.Label();
            this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
            this.labelDisconnected = new System.Windows.Forms.Label();
            this.groupBoxTroubleshooting.SuspendLayout();
            this.groupBoxPreCustomFormats.SuspendLayout();
            this.gpBoxDisconnected.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblForceWarning
            // 
            resources.ApplyResources(this.lblForceWarning, "lblForceWarning");
            this.lblForceWarning.Name = "lblForceWarning";
            // 
            // groupBoxTroubleshooting
            // 
            this.groupBoxTroubleshooting.Controls.Add(this.checkedListBox_HDTVModes);
            this.groupBoxTroubleshooting.Controls.Add(this.lblTitleWarning);
            resources.ApplyResources(this.groupBoxTroubleshooting, "groupBoxTroubleshooting");
            this.groupBoxTroubleshooting.Name = "groupBoxTroubleshooting";
            this.groupBoxTroubleshooting.TabStop = false;
            // 
            // checkedListBox_HDTVModes
            // 
            resources.ApplyResources(this.checkedListBox_HDTVModes, "checkedListBox_HDTVModes");
            this.checkedListBox_HDTVModes.FormattingEnabled = true;
            this.checkedListBox_HDTVModes.Name = "checkedListBox_HDTVModes";
            this.checkedListBox_HDTVModes.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.checkedListBoxHDTVModes_ItemCheck);
            // 
            // lblTitleWarning
            // 
            resources.ApplyResources(this.lblTitleWarning, "lblTitleWarning");
            this.lblTitleWarning.Name = "lblTitleWarning";
            // 
            // groupBoxPreCustomFormats
            // 
            this.groupBoxPreCustomFormats.Controls.Add(this.btnApplyFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.btnRemoveFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.btnAddFormat);
            this.groupBoxPreCustomFormats.Controls.Add(this.lbPreCustFormats);
            this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes2);
            this.groupBoxPreCustomFormats.Controls.Add(this.lblPreCustDes1);
            resources.ApplyResources(this.groupBoxPreCustomFormats, "groupBoxPreCustomFormats");
            this.groupBoxPreCustomFormats.Name = "groupBoxPreCustomFormats";
            this.groupBoxPreCustomFormats.TabStop = false;
            // 
            // btnApplyFormat
            // 
            resources.ApplyResources(this.btnApplyFormat, "btnApplyFormat");
            this.btnApplyFormat.Name = "btnApplyFormat";
            this.btnApplyFormat.Click += new System.EventHandler(this.btnApplyFormat_Click);
            // 
            // btnRemoveFormat
            // 
            resources.ApplyResources(this.btnRemoveFormat, "btnRemoveFormat");
            this.btnRemoveFormat.Name = "btnRemoveFormat";
            this.btnRemoveFormat.Click += new System.EventHandler(this.btnRemoveFormat_Click);
            // 
            // btnAddFormat
            // 
            resources.ApplyResources(this.btnAddFormat, "btnAddFormat");
            this.btnAddFormat.Name = "btnAddFormat";
            this.btnAddFormat.Click += new System.EventHandler(this.btnAddFormat_Click);
            // 
            // lbPreCustFormats
            // 
            resources.ApplyResources(this.lbPreCustFormats, "lbPreCustFormats");
            this.lbPreCustFormats.Name = "lbPreCustFormats";
            this.lbPreCustFormats.SelectedIndexChanged += new System.EventHandler(this.lbPreCustFormats_SelectedIndexChanged);
            // 
            // lblPreCustDes2
            // 
            resources.ApplyResources(this.lblPreCustDes2, "lblPreCustDes2");
            this.lblPreCustDes2.Name = "lblPreCustDes2";
            // 
            // lblPreCustDes1
            // 
            resources.ApplyResources(this.lblPreCustDes1, "lblPreCustDes1");
            this.lblPreCustDes1.Name = "lblPreCustDes1";
            // 
            // gpBoxDisconnected
            // 
            this.gpBoxDisconnected.Controls.Add(this.labelDisconnected);
            resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
            this.gpBoxDisconnected.Name = "gpBoxDisconnected";
            this.gpBoxDisconnected.TabStop = false;
            // 
            // labelDisconnected
            // 
            resources.ApplyResources(this.labelDisconnected, "labelDisconnected");
            this.labelDisconnected.Name = "labelDisconnected";
            // 
            // DeviceDFPTroubleShoot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gpBoxDisconnected);
            this.Controls.Add(this.groupBoxPreCustomFormats);
            this.Controls.Add(this.lblForceWarning);
            this.Controls.Add(this.groupBoxTroubleshooting);
            this.Name = FORM_NAME;
            this.groupBoxTroubleshooting.ResumeLayout(false);
            this.groupBoxPreCustomFormats.ResumeLayout(false);
            this.gpBoxDisconnected.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
