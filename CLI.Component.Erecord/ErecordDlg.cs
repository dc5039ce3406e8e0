/*
 * Shows a topmost, fixed-size dialog with a warning picture, a message, a clickable link label, a
 * discard check box, an OK button and an Event Viewer button. The constructor fills in the texts
 * and records the link target in a LinkInfo. Clicking the link either browses to that target or,
 * for a non-web link, runs a Control Panel display command through WinExec. OK copies the check
 * box state into hideMessage and closes with DialogResult.OK, so a caller reads hideMessage after
 * the dialog returns. The helpers catch every exception and log it through LogMessages.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;



namespace VELVIVEX.CLI.Component.Erecord
{
    /// <summary>
    /// Summary description for ErecordDlg.
    /// </summary>
    internal sealed class ErecordDlg : System.Windows.Forms.Form
    {    
        /// <summary>
        /// Icon file and package passed to Brandings.GetIcon in the constructor.
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Link target and whether it is a web address; set in the constructor and read by
        /// lbLink_Click.
        /// </summary>
        private LinkInfo Link;
        private System.Drawing.Size OriginalSize;
        /// <summary>
        /// True only when the user ticked cbDisardable and then pressed OK; the constructor resets
        /// it and btnOK_Click is the code that sets it.
        /// </summary>
        internal bool hideMessage;
        /// <summary>
        /// Error and Warning Pictures.
        /// </summary>
        private System.Windows.Forms.PictureBox pbWarning;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnEventViewer;
        private System.Windows.Forms.CheckBox cbDisardable;
        private System.Windows.Forms.Label lbLink;
        private System.Windows.Forms.Label lbMessage;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;



        /// <summary>
        /// Order matters here. InitializeComponent creates the controls, and ApplyResources then
        /// loads localized values. The texts assigned after that override any resource text for the
        /// title, message and link. linkText_ is both the visible link text and the link target.
        /// </summary>
        internal ErecordDlg(string title_, string messages_, string linkText_, bool webLink_)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

	        this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            this.Text = title_;
            lbMessage.Text = messages_;            
            lbLink.Text = linkText_;

            this.OriginalSize = this.Size;
            this.Link = new LinkInfo();
            this.Link.linkLocation = linkText_;
            this.Link.isWebLink = webLink_;

            List<PictureBox> pictureBoxes = new List<PictureBox>();
            pictureBoxes.Add(this.pbWarning);

            // Starts as Cancel; btnOK_Click is the code that changes it to OK.
            this.DialogResult = DialogResult.Cancel;
            this.hideMessage = false;
        }       


        /// <summary>
        /// Stacks the link, check box and buttons under the measured message and resizes the form
        /// to fit; returns false if anything throws. Example: a measured height of 40 becomes 48,
        /// and the link goes 48 below the message top. With a 13-pixel link, 17-pixel check box and
        /// 23-pixel OK button, the check box sits 23 below the link and the buttons 27 below that.
        /// The form height becomes 48+13+17+23+85 = 186.
        /// </summary>
        private bool RePositionUI()
        {
            bool retVal = false;

            try 
            {
                Graphics graphics = Graphics.FromHwnd(this.lbMessage.Handle);
                // Passing the label width makes MeasureString wrap the text, so the height covers
                // every wrapped line.
                SizeF v = graphics.MeasureString(this.lbMessage.Text, this.lbMessage.Font, this.lbMessage.Width);
                int height = Convert.ToInt32(v.Height) + 8;
               
                //Starting point of X and Y
                int startingX = this.lbMessage.Left;
                int startingY = this.lbMessage.Top + height;

                int startingY2 = startingY + this.lbLink.Height + 10;
                int startingY3 = startingY2 + this.cbDisardable.Height + 10;
                this.Height = height + this.lbLink.Height + this.cbDisardable.Height + this.btnOK.Height + 85;
                    
                this.lbMessage.Height = height;
                    
                //Setting new Locations
                this.lbLink.Left = startingX; 
                this.cbDisardable.Left = startingX; 
                this.btnOK.Left = startingX;
                this.btnEventViewer.Left = startingX + 100;

                //Setting new topss
                this.lbLink.Top = startingY;
                this.cbDisardable.Top = startingY2;
                this.btnOK.Top = startingY3;
                this.btnEventViewer.Top = startingY3;
                graphics.Dispose();
                retVal = true;
            } 
            catch (Exception exc) 
            {
                LogMessages.Exception(exc);
            }

            return retVal;
        }


        /// <summary>
        /// Returns true only when WinExec returns a value above 31, which Win32 uses to signal
        /// success. OS version 5.0 gets a different argument string from all other versions.
        /// </summary>
        private bool LaunchDisplayProperties()
        {
            bool retVal = false;

            try 
            {
                if (System.Environment.OSVersion.Version.Major.ToString() == "5" && System.Environment.OSVersion.Version.Minor.ToString() == "0")
                {
                    if (Kernel32.WinExec("rundll32 shell32.dll,Control_RunDLL desk.cpl,display,3", 5) <= 31)
                        return retVal;
                    else 
                        retVal = true;
                } 
                else 
                {
                    if (Kernel32.WinExec("rundll32 shell32.dll,Control_RunDLL desk.cpl,@0,4", 5) > 31)
                        retVal = true;
                }
            } 
            catch (Exception exc) 
            {
                LogMessages.Exception(exc);
            }

            return retVal;
        }


        private void btnOK_Click(object sender_, System.EventArgs e)
        {
            this.hideMessage = this.cbDisardable.Checked;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }


        /// <summary>
        /// Any failure to start eventvwr.exe from the system directory is logged and shown to the
        /// user in a warning box instead of propagating.
        /// </summary>
        private void btnEventViewer_Click(object sender_, System.EventArgs e)
        {
            string evLocation = null;

            try 
            {
                evLocation = System.IO.Path.Combine(System.Environment.SystemDirectory.ToString(), "eventvwr.exe");
                Process.Start(evLocation);
            }
            catch (Exception exc) 
            {
                LogMessages.Exception(exc);
                MessageBox.Show("Unable to locate Event Viewer!", "Application Not Found", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Web links open through Utilities.Browse. For any other link, a non-empty location only
        /// acts as a switch: LaunchDisplayProperties runs its fixed command and ignores the text.
        /// An empty location does nothing, and a null one throws inside the try and is logged.
        /// </summary>
        private void lbLink_Click(object sender_, System.EventArgs e)
        {
            try 
            {
                if (this.Link.isWebLink) 
                {
                    VELVIVEX.LOG.Foundation.Private.Utilities.Browse(Link.linkLocation);
                    return;
                }

                if (this.Link.linkLocation.Length > 0) 
                    if (false == this.LaunchDisplayProperties())
                        LogMessages.LogError("Cannot launch Display Properties!"); 
            } 
            catch (Exception exc) 
            {
                LogMessages.Exception(exc);
            }
        }


        private void ErecordDlg_OK_STOP_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Designer components are released only on explicit disposal; the base call then
            // disposes the form itself.
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErecordDlg));
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnEventViewer = new System.Windows.Forms.Button();
            this.cbDisardable = new System.Windows.Forms.CheckBox();
            this.lbLink = new System.Windows.Forms.Label();
            this.lbMessage = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pbWarning
            // 
            resources.ApplyResources(this.pbWarning, "pbWarning");
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.TabStop = false;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnEventViewer
            // 
            resources.ApplyResources(this.btnEventViewer, "btnEventViewer");
            this.btnEventViewer.Name = "btnEventViewer";
            this.btnEventViewer.Click += new System.EventHandler(this.btnEventViewer_Click);
            // 
            // cbDisardable
            // 
            resources.ApplyResources(this.cbDisardable, "cbDisardable");
            this.cbDisardable.Name = "cbDisardable";
            // 
            // lbLink
            // 
            resources.ApplyResources(this.lbLink, "lbLink");
            this.lbLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lbLink.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbLink.ForeColor = System.Drawing.Color.Blue;
            this.lbLink.Name = "lbLink";
            this.lbLink.Click += new System.EventHandler(this.lbLink_Click);
            // 
            // lbMessage
            // 
            resources.ApplyResources(this.lbMessage, "lbMessage");
            this.lbMessage.MaximumSize = new System.Drawing.Size(350, 0);
            this.lbMessage.Name = "lbMessage";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.cbDisardable, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lbLink, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lbMessage, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pbWarning, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Controls.Add(this.btnEventViewer);
            this.panel1.Controls.Add(this.btnOK);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // ErecordDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErecordDlg";
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ErecordDlg_OK_STOP_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pbWarning)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
