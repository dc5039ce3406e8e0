/*
 * A WinForms user control shows an instruction label with optional Abort, Next, Arrange-action and
 * Finish-arrange-action buttons and a notification arrow. Host code drives it through setters that
 * change button visibility, enablement and text. Each Show setter also resizes the label so it
 * ends at the left edge of the button being shown, or reaches the control's right edge when that
 * button is hidden. Button clicks are passed through private events, and each subscriber is called
 * on its own with its exception logged, so a failing handler does not stop the others. The
 * constructor must run InitializeComponent before ResourceManager.ApplyResources, because it
 * measures the Next-to-Abort gap in between.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class CanvasInstructionArea : UserControl
    {
        /// <summary>
        /// These backing fields hold the last value given to each property; only the Enable and
        /// Text getters read them back.
        /// </summary>
        bool ShowAbortButton_;
        bool ShowNextButton_;
        bool ShowFinishArrangeActionBtn_;
        bool ShowArrangeBtnAction_;
        bool EnableNextButton_;
        bool EnableFinishArrangeBtnAction_;
        bool EnableArrangeBtnAction_;
        string ArrangeActionBtnText_;
        string FinishArrangeActionBtnText_;
        StringHolder1 StringHolder_;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblCIA;
        private System.Windows.Forms.Button btnCIAAbort;
        private System.Windows.Forms.PictureBox pbNotifyArrow;
        private System.Windows.Forms.Button btnCIANext;
        private System.Windows.Forms.Button btnCIAArrangeAction;
        private System.Windows.Forms.Button btnCIAFinishArrangeAction;

        public delegate void AbortPressedDelegate();
        public delegate void NextPressedDelegate();
        public delegate void FinishArrangeActionPressedDelegate();
        public delegate void ArrangeActionPressedDelegate();

        /// <summary>
        /// Each public event only forwards add and remove to a matching private event, which the
        /// click handlers below raise.
        /// </summary>
        public event AbortPressedDelegate AbortPressed
        {
            add { AbortPressed_ += value; }
            remove { AbortPressed_ -= value; }
        }

        public event NextPressedDelegate NextPressed
        {
            add { NextPressed_ += value; }
            remove { NextPressed_ -= value; }
        }

        public event FinishArrangeActionPressedDelegate FinishArrangeACtionPressed
        {
            add { FinishArrangeActionPressed_ += value; }
            remove { FinishArrangeActionPressed_ -= value; }
        }

        public event ArrangeActionPressedDelegate ArrangeActionPressed
        {
            add { ArrangeActionPressed_ += value; }
            remove { ArrangeActionPressed_ -= value; }
        }

        /// <summary>
        /// The label is sized from value rather than from Visible, which reads false while this
        /// panel or a parent is hidden.
        /// </summary>
        public bool ShowAbortButton
        {
            set
            {
                btnCIAAbort.Visible = value;
                ShowAbortButton_ = value;

                // With lblCIA.Left at 10 and btnCIAAbort.Left at 400, the label becomes 390 wide;
                // hiding the button on a 500-wide control makes it 490.
                if (value)
                {
                    lblCIA.Width = btnCIAAbort.Left - lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - lblCIA.Left;
                }
            }
        }

        /// <summary>
        /// The Show setters each recompute lblCIA.Width without looking at the other buttons, so
        /// the last one called sets the label's width.
        /// </summary>
        public bool ShowNextButton
        {
            set
            {
                btnCIANext.Visible = value;
                ShowNextButton_ = value;

                if (value)
                {
                    lblCIA.Width = btnCIANext.Left - lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - lblCIA.Left;
                }
            }
        }

        /// <summary>
        /// The getter returns the cached field, not btnCIANext.Enabled, so it reports what was last
        /// set here.
        /// </summary>
        public bool EnableNextButton
        {
            set
            {
                btnCIANext.Enabled = value;
                EnableNextButton_ = value;
            }
            get
            {
                return EnableNextButton_;
            }
        }

        public bool ShowFinishArrangeActionButton
        {
            set
            {
                btnCIAFinishArrangeAction.Visible = value;
                ShowFinishArrangeActionBtn_ = value;

                if (value)
                {
                    lblCIA.Width = btnCIAFinishArrangeAction.Left - lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - lblCIA.Left;
                }
            }
        }

        public bool EnableFinishArrangeActionButton
        {
            set
            {
                btnCIAFinishArrangeAction.Enabled = value;
                EnableFinishArrangeBtnAction_ = value;
            }
            get
            {
                return EnableFinishArrangeBtnAction_;
            }
        }

        public bool ShowArrangeActionButton
        {
            set
            {
                btnCIAArrangeAction.Visible = value;
                ShowArrangeBtnAction_ = value;

                if (value)
                {
                    lblCIA.Width = btnCIAArrangeAction.Left - lblCIA.Left;
                }
                else
                {
                    lblCIA.Width = this.Width - lblCIA.Left;
                }
            }
        }

        public bool EnableArrangeActionButton
        {
            set
            {
                btnCIAArrangeAction.Enabled = value;
                EnableArrangeBtnAction_ = value;
            }
            get
            {
                return EnableArrangeBtnAction_;
            }
        }

        /// <summary>
        /// The text is stored and also pushed to the button, so the getter returns the last string
        /// assigned even if the button text changes elsewhere.
        /// </summary>
        public string ArrangeActionButtonText
        {
            set
            {
                btnCIAArrangeAction.Text = value;
                ArrangeActionBtnText_ = value;
            }
            get
            {
                return ArrangeActionBtnText_;
            }
        }

        public string FinishArrangeActionButtonText
        {
            set
            {
                btnCIAFinishArrangeAction.Text = value;
                FinishArrangeActionBtnText_ = value;
            }
            get
            {
                return FinishArrangeActionBtnText_;
            }
        }

        /// <summary>
        /// Write-only; ShowDefaultText reads lblCIADefaultText from this holder, so it must be
        /// assigned first.
        /// </summary>
        public StringHolder1 StringHolder
        {
            set
            {
                StringHolder_ = value;
            }
        }

        /// <summary>
        /// The arrow starts hidden because the constructor clears it after resources are applied.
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
            InitializeComponent();
            // The designer gap is measured before ApplyResources can move the buttons. For
            // example, with btnCIANext.Right at 300 and btnCIAAbort.Left at 310, the gap is 10.
            int left_to_center = btnCIAAbort.Left - btnCIANext.Right;

            ResourceManager.ApplyResources(this);
            // If resources leave Abort at 305, the gap of 5 is less than 10, so Abort is moved
            // back to 310. A gap that grew is left as it is, so this only ever widens the spacing.
            if ((btnCIAAbort.Left - btnCIANext.Right) < left_to_center)
            {
                btnCIAAbort.Left = btnCIANext.Right + left_to_center;
            }
            pbNotifyArrow.Visible = false;
        }
        #region Events Handler

        /// <summary>
        /// Walking GetInvocationList lets each subscriber run inside its own try block. A multicast
        /// call would stop at the first exception. The other three click handlers follow the same
        /// pattern.
        /// </summary>
        private void btnCIAAbort_Click(object sender, EventArgs e)
        {
            if (AbortPressed_ != null)
            {
                foreach (AbortPressedDelegate del in AbortPressed_.GetInvocationList())
                {
                    try
                    {
                        del();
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
            if (NextPressed_ != null)
            {
                foreach (NextPressedDelegate del in NextPressed_.GetInvocationList())
                {
                    try
                    {
                        del();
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
            if (FinishArrangeActionPressed_ != null)
            {
                foreach (FinishArrangeActionPressedDelegate del in FinishArrangeActionPressed_.GetInvocationList())
                {
                    try
                    {
                        del();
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
            if (ArrangeActionPressed_ != null)
            {
                foreach (ArrangeActionPressedDelegate del in ArrangeActionPressed_.GetInvocationList())
                {
                    try
                    {
                        del();
                    }
                    catch (Exception ex)
                    {
                        LogMessages.Exception(ex);
                    }
                }
            }
        }

        #endregion

        #region Event Members

        /// <summary>
        /// The private events hold the real subscriber lists; the null check in each handler covers
        /// the case where nobody has subscribed.
        /// </summary>
        private event AbortPressedDelegate AbortPressed_;

        private event NextPressedDelegate NextPressed_;

        private event FinishArrangeActionPressedDelegate FinishArrangeActionPressed_;

        private event ArrangeActionPressedDelegate ArrangeActionPressed_;

        #endregion

        /// <summary>
        /// The text is written directly; the label width stays as the most recent Show setter left
        /// it.
        /// </summary>
        public void ShowText(string text)
        {
            lblCIA.Text = text;
        }

        /// <summary>
        /// With no StringHolder assigned, the label keeps whatever text it already shows.
        /// </summary>
        public void ShowDefaultText()
        {
            if (StringHolder_ != null)
            {
                ShowText(StringHolder_.lblCIADefaultText.Text);
            }
        }

        /// <summary>
        /// The components container is disposed only on explicit disposal, not from the finalizer
        /// path.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Resources are applied to each child before the control itself. Layout is suspended until
        /// every child has been added. Each button's Click is wired here to its handler above.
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
