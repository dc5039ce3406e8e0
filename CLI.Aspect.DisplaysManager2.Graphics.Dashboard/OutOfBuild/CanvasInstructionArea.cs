/*
 * A WinForms strip that shows an instruction text in a label, next to up to four buttons (Abort,
 * Next, Arrange action, Finish arrange action) and a notification arrow picture. Owners set each
 * button's visibility, enabled state and text through properties, and subscribe through four
 * public events whose add and remove accessors forward to private backing events. Each button's
 * Click handler, wired in InitializeComponent, calls the subscribers of its event one at a time,
 * so an exception from one is logged and the rest still run. Showing or hiding a button also
 * resizes the label so it ends at that button's left edge or at the control's right edge.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;


namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class CanvasInstructionArea : UserControl
    {
        /// <summary>
        /// Parameterless delegate used both by the public AbortPressed event and by its private
        /// backing event; the other three delegate types have the same shape.
        /// </summary>
        public delegate void AbortPressedDelegate();
        /// <summary>
        /// Backing event read by btnCIAAbort_Click; outside code reaches it only through the
        /// AbortPressed accessors.
        /// </summary>
        private event AbortPressedDelegate AbortPressed_;

        public delegate void NextPressedDelegate();
        private event NextPressedDelegate NextPressed_;

        public delegate void FinishArrangeActionPressedDelegate();
        private event FinishArrangeActionPressedDelegate FinishArrangeActionPressed_;

        public delegate void ArrangeActionPressedDelegate();
        private event ArrangeActionPressedDelegate ArrangeActionPressed_;

        private StringHolder1 StringHolder_;
        /// <summary>
        /// Write-only holder for the default instruction text; until it is set, ShowDefaultText
        /// does nothing.
        /// </summary>
        public StringHolder1 StringHolder
        {
            set { StringHolder_ = value; }
        }

        public event AbortPressedDelegate AbortPressed
        {
            add
            {
                this.AbortPressed_ += value;
            }
            remove
            {
                this.AbortPressed_ -= value;
            }
        }
        public event NextPressedDelegate NextPressed
        {
            add
            {
                this.NextPressed_ += value;
            }
            remove
            {
                this.NextPressed_ -= value;
            }
        }

        /// <summary>
        /// Subscribers use the name FinishArrangeACtionPressed exactly as written; it forwards to
        /// FinishArrangeActionPressed_, which btnCIAFinishArrangeAction_Click raises.
        /// </summary>
        public event FinishArrangeActionPressedDelegate FinishArrangeACtionPressed
        {
            add
            {
                this.FinishArrangeActionPressed_ += value;
            }
            remove
            {
                this.FinishArrangeActionPressed_ -= value;
            }
        }

        public event ArrangeActionPressedDelegate ArrangeActionPressed
        {
            add
            {
                this.ArrangeActionPressed_ += value;
            }
            remove
            {
                this.ArrangeActionPressed_ -= value;
            }
        }

		private bool ShowAbortButton_;
		/// <summary>
		/// Each of the four Show*Button setters sets lblCIA.Width on its own, so the last setter
		/// called decides the width. For example, with lblCIA.Left at 8 and btnCIAAbort.Left at
		/// 300, showing Abort gives a width of 292, but a later ShowNextButton = false stretches
		/// the label back to this.Width - 8.
		/// </summary>
		public bool ShowAbortButton
		{
			set
			{
                this.btnCIAAbort.Visible = value;
                ShowAbortButton_ = value;
                // value is read rather than Visible, which reads back false while this control or
                // one of its parents is hidden.
                if (value)
                {
                    lblCIA.Width = this.btnCIAAbort.Left - this.lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - this.lblCIA.Left;
                }
			}
		}

        private bool ShowNextButton_;
        public bool ShowNextButton
        {
            set
            {
                this.btnCIANext.Visible = value;
                ShowNextButton_ = value;
                if (value)
                {
                    lblCIA.Width = this.btnCIANext.Left - this.lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - this.lblCIA.Left;
                }
            }
        }

        private bool EnableNextButton_;
        /// <summary>
        /// The getter returns the stored field, which is false until first set, not
        /// btnCIANext.Enabled; enabled-state changes made directly on the button are not seen here.
        /// </summary>
        public bool EnableNextButton
        {
            get
            {
                return EnableNextButton_;
            }
            set
            {
                this.btnCIANext.Enabled = value;
                EnableNextButton_ = value;
            }
        }

        private bool ShowFinishArrangeActionBtn_;
        public bool ShowFinishArrangeActionButton
        {
            set
            {
                this.btnCIAFinishArrangeAction.Visible = value;
                ShowFinishArrangeActionBtn_ = value;
                if (value)
                {
                    lblCIA.Width = this.btnCIAFinishArrangeAction.Left - this.lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - this.lblCIA.Left;
                }
            }
        }

        private bool EnableFinishArrangeBtnAction_;
        public bool EnableFinishArrangeActionButton
        {
            get
            {
                return EnableFinishArrangeBtnAction_;
            }
            set
            {
                this.btnCIAFinishArrangeAction.Enabled = value;
                EnableFinishArrangeBtnAction_ = value;
            }
        }

        private bool ShowArrangeBtnAction_;
        public bool ShowArrangeActionButton
        {
            set
            {
                this.btnCIAArrangeAction.Visible = value;
                ShowArrangeBtnAction_ = value;
                if (value)
                {
                    lblCIA.Width = this.btnCIAArrangeAction.Left - this.lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - this.lblCIA.Left;
                }
            }
        }

        private bool EnableArrangeBtnAction_;
        public bool EnableArrangeActionButton
        {
            get
            {
                return EnableArrangeBtnAction_;
            }
            set
            {
                this.btnCIAArrangeAction.Enabled = value;
                EnableArrangeBtnAction_ = value;
            }
        }

        private string ArrangeActionBtnText_;
        /// <summary>
        /// The getter returns the stored field, which is null until set, even though the button
        /// shows the text it received from resources.
        /// </summary>
        public string ArrangeActionButtonText
        {
            get
            {
                return ArrangeActionBtnText_;
            }
            set
            {
                btnCIAArrangeAction.Text = value;
                ArrangeActionBtnText_ = value;
            }
        }
        private string FinishArrangeActionBtnText_;
        public string FinishArrangeActionButtonText
        {
            get
            {
                return FinishArrangeActionBtnText_;
            }
            set
            {
                btnCIAFinishArrangeAction.Text = value;
                FinishArrangeActionBtnText_ = value;
            }
        }
        
        /// <summary>
        /// Toggles only the arrow picture; the constructor starts it hidden.
        /// </summary>
        public bool ShowNotification
        {
            set
            {
                pbNotifyArrow.Visible = value;
            }
        }

        public CanvasInstructionArea()
        {
            this.InitializeComponent();

            // Gap between Next's right edge and Abort's left edge as InitializeComponent laid them
            // out, measured before ResourceManager.ApplyResources runs so it can be compared with
            // the gap afterwards.
            int buttonDistance = btnCIAAbort.Left -btnCIANext.Right;
            
            ResourceManager.ApplyResources(this);

            // This only ever widens the gap back to the designer value. For example, if Next.Right
            // is 200 and Abort.Left is 210, the gap is 10; if Next.Right becomes 215, the gap is
            // -5, so Abort moves to 225. A larger gap is left alone.
            if (btnCIAAbort.Left - btnCIANext.Right < buttonDistance)
            {
                btnCIAAbort.Left = btnCIANext.Right + buttonDistance;
            }

            // Runs after resources are applied, so the arrow starts hidden whatever they set.
            pbNotifyArrow.Visible = false;
        }

        private void btnCIAAbort_Click(object sender, EventArgs e)
        {
            if (this.AbortPressed_ != null)
            {
                // GetInvocationList returns a snapshot array, so handlers added or removed while
                // it runs do not change this round; each call has its own try/catch so one failing
                // subscriber cannot block the rest.
                foreach (AbortPressedDelegate abortPressed in this.AbortPressed_.GetInvocationList())
                {
                    try
                    {
                        abortPressed();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void btnCIANext_Click(object sender, EventArgs e)
        {
            if (this.NextPressed_ != null)
            {
                // Same per-subscriber isolation as the Abort handler: an exception is logged and
                // the loop goes on to the next subscriber.
                foreach (NextPressedDelegate nextPressed in this.NextPressed_.GetInvocationList())
                {
                    try
                    {
                        nextPressed();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void btnCIAFinishArrangeAction_Click(object sender, EventArgs e)
        {
            if (this.FinishArrangeActionPressed_ != null)
            {
                foreach (FinishArrangeActionPressedDelegate finishArrangeActionPressed in FinishArrangeActionPressed_.GetInvocationList())
                {
                    try
                    {
                        finishArrangeActionPressed();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        private void btnCIAArrangeAction_Click(object sender, EventArgs e)
        {
            if (this.ArrangeActionPressed_ != null)
            {
                foreach (ArrangeActionPressedDelegate arrangeActionPressed in this.ArrangeActionPressed_.GetInvocationList())
                {
                    try
                    {
                        arrangeActionPressed();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Replaces the label text only; the label's width stays whatever the last Show*Button
        /// setter made it.
        /// </summary>
        public void ShowText(string text)
        {
            this.lblCIA.Text = text;
        }

        public void ShowDefaultText()
        {
            if (StringHolder_ != null)
            {
                // Reads the text from StringHolder_.lblCIADefaultText at call time, so later
                // changes to that label's text are picked up.
                ShowText(StringHolder_.lblCIADefaultText.Text);
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The label whose width the Show*Button setters keep in step with the visible button.
        /// </summary>
        private Label lblCIA;
        private Button btnCIAAbort;
        /// <summary>
        /// Arrow picture toggled by ShowNotification.
        /// </summary>
        private PictureBox pbNotifyArrow;
        private Button btnCIANext;
        private Button btnCIAArrangeAction;
        private Button btnCIAFinishArrangeAction;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child controls live in Controls and are disposed by base.Dispose; components is
            // disposed only when disposing is true and the container exists.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CanvasInstructionArea));
            this.lblCIA = new System.Windows.Forms.Label();
            this.btnCIAAbort = new System.Windows.Forms.Button();
            this.pbNotifyArrow = new System.Windows.Forms.PictureBox();
            this.btnCIANext = new System.Windows.Forms.Button();
            this.btnCIAArrangeAction = new System.Windows.Forms.Button();
            this.btnCIAFinishArrangeAction = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbNotifyArrow)).BeginInit();
            this.SuspendLayout();
            // 
            // lblCIA
            // 
            resources.ApplyResources(this.lblCIA, "lblCIA");
            this.lblCIA.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblCIA.Name = "lblCIA";
            // 
            // btnCIAAbort
            // 
            resources.ApplyResources(this.btnCIAAbort, "btnCIAAbort");
            this.btnCIAAbort.Name = "btnCIAAbort";
            this.btnCIAAbort.UseVisualStyleBackColor = true;
            this.btnCIAAbort.Click += new System.EventHandler(this.btnCIAAbort_Click);
            // 
            // pbNotifyArrow
            // 
            resources.ApplyResources(this.pbNotifyArrow, "pbNotifyArrow");
            this.pbNotifyArrow.Name = "pbNotifyArrow";
            this.pbNotifyArrow.TabStop = false;
            // 
            // btnCIANext
            // 
            resources.ApplyResources(this.btnCIANext, "btnCIANext");
            this.btnCIANext.Name = "btnCIANext";
            this.btnCIANext.UseVisualStyleBackColor = true;
            this.btnCIANext.Click += new System.EventHandler(this.btnCIANext_Click);
            // 
            // btnCIAArrangeAction
            // 
            resources.ApplyResources(this.btnCIAArrangeAction, "btnCIAArrangeAction");
            this.btnCIAArrangeAction.Name = "btnCIAArrangeAction";
            this.btnCIAArrangeAction.UseVisualStyleBackColor = true;
            this.btnCIAArrangeAction.Click += new System.EventHandler(this.btnCIAArrangeAction_Click);
            // 
            // btnCIAFinishArrangeAction
            // 
            resources.ApplyResources(this.btnCIAFinishArrangeAction, "btnCIAFinishArrangeAction");
            this.btnCIAFinishArrangeAction.Name = "btnCIAFinishArrangeAction";
            this.btnCIAFinishArrangeAction.UseVisualStyleBackColor = true;
            this.btnCIAFinishArrangeAction.Click += new System.EventHandler(this.btnCIAFinishArrangeAction_Click);
            // 
            // CanvasInstructionArea
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnCIAFinishArrangeAction);
            this.Controls.Add(this.btnCIAArrangeAction);
            this.Controls.Add(this.btnCIANext);
            this.Controls.Add(this.btnCIAAbort);
            this.Controls.Add(this.pbNotifyArrow);
            this.Controls.Add(this.lblCIA);
            this.Name = "CanvasInstructionArea";
            ((System.ComponentModel.ISupportInitialize)(this.pbNotifyArrow)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
