/*
 * Shows a topmost yes/no warning dialog that answers No by itself when its countdown runs out. The
 * constructor turns each literal backslash-n pair in the message into a real line break and fills
 * the button texts from the resource handle. Load shows the remaining seconds and starts a
 * one-second timer. Each tick stops the timer and counts down. At zero the dialog closes as No;
 * otherwise the tick refreshes the label and restarts the timer.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Summary description for TimerWarningDlg.
    /// </summary>
    public class TimerWarningDlg : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lbWarningMessage;
        private System.Windows.Forms.Button btnNo;
        private System.Windows.Forms.Button btnYes;
        private System.Windows.Forms.Label lbTimerMessage;
        private System.Windows.Forms.Timer timerClose;
        private System.Windows.Forms.PictureBox pbWarning;
        /// <summary>
        /// This is the two-character text backslash followed by n, not a newline character; it is
        /// the form in which incoming messages mark line breaks.
        /// </summary>
        private const string NEWLINE_SPERATOR = "\\n";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Seconds left before the dialog answers No on its own; one is taken off per timer tick.
        /// </summary>
        private int timerSeconds;
        private ResServerHandle resHandle;
        public TimerWarningDlg(string Title, string WarningMessageIn, int timerSecondsInput, ResServerHandle resHandleIn)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            
            this.Text = Title;
            this.timerSeconds = timerSecondsInput;
            // The result stays No unless the Yes button replaces it.
            this.DialogResult = DialogResult.No;
            resHandle = resHandleIn;
            btnYes.Text = (string)resHandle.GetObject("strYes");
            btnNo.Text = (string)resHandle.GetObject("strNo");
            string messageStingLeft = WarningMessageIn;
            lbWarningMessage.Text = "";
            try
            {
                int length;
                while(true)
                {
                    //if message contains any newline sequence, pharse it out and separate it as a line
                    length = messageStingLeft.IndexOf(NEWLINE_SPERATOR, 0, messageStingLeft.Length);
                    if (-1 == length) //no newline sequence 
                    {
                        lbWarningMessage.Text += messageStingLeft;
                        break; //no more newline,  break
                    }
                    lbWarningMessage.Text += messageStingLeft.Substring(0, length);
                    lbWarningMessage.Text += "\n"; //deal with this newline__"real" newline will be filtered by .Net, we shall have our way
                    // Skips both characters of the separator so the remainder starts right after
                    // it.
                    length += NEWLINE_SPERATOR.Length;
                    messageStingLeft = messageStingLeft.Substring(length, messageStingLeft.Length - length);
                }
            }
            catch(Exception ex)
            {
                // If splitting fails, the failure is reported and the label keeps whatever text
                // was built so far.
                Services.Exception(ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TimerWarningDlg));
            this.lbWarningMessage = new System.Windows.Forms.Label();
            this.btnNo = new System.Windows.Forms.Button();
            this.btnYes = new System.Windows.Forms.Button();
            this.lbTimerMessage = new System.Windows.Forms.Label();
            this.timerClose = new System.Windows.Forms.Timer(this.components);
            this.pbWarning = new System.Windows.Forms.PictureBox();
            this.SuspendLayout();
            // 
            // lbWarningMessage
            // 
            this.lbWarningMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbWarningMessage.Location = new System.Drawing.Point(64, 16);
            this.lbWarningMessage.Name = "lbWarningMessage";
            this.lbWarningMessage.Size = new System.Drawing.Size(304, 32);
            this.lbWarningMessage.TabIndex = 1;
            this.lbWarningMessage.Text = "lbWarningMessage";
            // 
            // btnNo
            // 
            this.btnNo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnNo.Location = new System.Drawing.Point(288, 64);
            this.btnNo.Name = "btnNo";
            this.btnNo.TabIndex = 3;
            this.btnNo.Text = "&No";
            this.btnNo.Click += new System.EventHandler(this.btnNo_Click);
            // 
            // btnYes
            // 
            this.btnYes.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnYes.Location = new System.Drawing.Point(200, 64);
            this.btnYes.Name = "btnYes";
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "&Yes";
            this.btnYes.Click += new System.EventHandler(this.btnYes_Click);
            // 
            // lbTimerMessage
            // 
            this.lbTimerMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lbTimerMessage.Location = new System.Drawing.Point(24, 64);
            this.lbTimerMessage.Name = "lbTimerMessage";
            this.lbTimerMessage.Size = new System.Drawing.Size(160, 24);
            this.lbTimerMessage.TabIndex = 2;
            // 
            // timerClose
            // 
            this.timerClose.Interval = 1000;
            this.timerClose.Tick += new System.EventHandler(this.TimerEventProcessor);
            // 
            // pbWarning
            // 
            this.pbWarning.Image = ((System.Drawing.Image)(resources.GetObject("pbWarning.Image")));
            this.pbWarning.Location = new System.Drawing.Point(16, 16);
            this.pbWarning.Name = "pbWarning";
            this.pbWarning.Size = new System.Drawing.Size(32, 32);
            this.pbWarning.TabIndex = 5;
            this.pbWarning.TabStop = false;
            // 
            // TimerWarningDlg
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(418, 192);
            this.Controls.Add(this.pbWarning);
            this.Controls.Add(this.lbTimerMessage);
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.btnYes);
            this.Controls.Add(this.lbWarningMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TimerWarningDlg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TimerWarningDlg";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.TimerWarningDlg_Load);
            this.Closed += new System.EventHandler(this.TimerWarningDlg_Closed);
            this.ResumeLayout(false);

        }
        #endregion

        private void btnYes_Click(object sender, System.EventArgs e)
        {
            // The timer is stopped first so no later tick can update the label or close the dialog
            // a second time.
            timerClose.Stop();
            this.DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnNo_Click(object sender, System.EventArgs e)
        {
            timerClose.Stop();
            this.DialogResult = DialogResult.No;
            this.Close();
        }

        private void TimerWarningDlg_Load(object sender, System.EventArgs e)
        {
            string timerMsg = (string)resHandle.GetObject("strRevert") + " " + timerSeconds.ToString() + " " + (string)resHandle.GetObject("strSeconds");
            lbTimerMessage.Text = timerMsg;

            User32API.ShowWindow(this.Handle, (int)WINDOW_CMD.SW_MINIMIZE);
            User32API.ShowWindow(this.Handle, (int)WINDOW_CMD.SW_RESTORE);
  
            timerClose.Start();
        }

        private void TimerEventProcessor(Object myObject,
                                         EventArgs myEventArgs)
        {
            // The timer is stopped while the tick is handled and restarted only at the end, so a
            // tick that closes the dialog leaves no timer running.
            timerClose.Stop();

            timerSeconds--;
            // Example: starting from 3, the ticks leave 2, then 1, then 0, which closes the dialog
            // as No about three seconds after Load.
            if(timerSeconds == 0)
            {
                // Reuses the No button path to stop the timer, set the No result and close.
                btnNo_Click(null, null);
                return;
            }
            lbTimerMessage.Text = (string)resHandle.GetObject("strRevert") + " " + timerSeconds.ToString() + " " + (string)resHandle.GetObject("strSeconds");

            timerClose.Start();
        }

        private void TimerWarningDlg_Closed(object sender, System.EventArgs e)
        {
            // Stops the timer however the window was closed, including through the title-bar close
            // box.
            timerClose.Stop();
        }
    }
}
