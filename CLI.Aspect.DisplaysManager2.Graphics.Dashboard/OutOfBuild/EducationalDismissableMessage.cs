/*
 * A fixed-size modal notice with an exclamation picture, auto-sized text, a dismiss checkbox, an
 * OK button and an optional help button. A nested custom layout engine places these controls
 * instead of anchoring. When it is built with a StringHolder1, the form fills a table of localized
 * messages keyed by EducationalMessageId, and Show copies one entry's title, text, help URL and
 * default checkbox state into the controls before opening as a topmost dialog. The other
 * constructors take the text directly and skip the table. The checkbox state is mirrored into
 * MessageDismissed so the caller can read it after the dialog closes.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
    using VELVIVEX.CLI.Foundation.Client.Controls;
    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.PCKGHLP.Foundation.Private;
    using VELVIVEX.ResourceManagement.Foundation.Private;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Layout;

    public class EducationalDismissableMessage : Form
    {
        /// <summary>
        /// Sizes the whole form from its children, using a top row of picture plus text and a
        /// bottom row of checkbox plus buttons, then gives every child absolute bounds.
        /// </summary>
        private class EducationalDismissableDialogLayout : LayoutEngine
        {
            /// <summary>
            /// The container must be an EducationalDismissableMessage, because the private child
            /// controls are read from it directly.
            /// </summary>
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                EducationalDismissableMessage containerAsDlg = container as EducationalDismissableMessage;

                // As result of my interpretation of MSDN guidelines and independently examaning of dlg's we arrive to next
                // new layout rule: dlgs can have maximum 2 buttons(not 3 as it was in the past), so the tricky thing with resize
                // of OK/Cancel/Help buttons will no longer exists. Another simplification, autosize message box is used.

                int width = containerAsDlg.Width;
                // Border and caption thickness, added back at the end so the computed client size
                // becomes the outer form size.
                int deltaWidth = width - containerAsDlg.ClientRectangle.Width;

                int height = containerAsDlg.Height;
                int deltaHeight = height - containerAsDlg.ClientRectangle.Height;

                // get references to dialog's children
                Button okButton = containerAsDlg.okButton;
                Button helpButton = containerAsDlg.helpButton;
                CheckBox cbDismissable = containerAsDlg.cbDisardable;
                PictureBox pbExclamation = containerAsDlg.pbExclamation;
                AutoSizeText autosizeText = containerAsDlg.autoSizeText1;

                // The text's preferred size drives both the form width and the top row height, so
                // a longer message makes the whole form wider or taller.
                Size preferredTextSize = autosizeText.GetPreferredSize(autosizeText.Size);

                int buttonsWidth = okButton.Margin.Left + okButton.Width;
                if (helpButton.Visible)
                {
                    buttonsWidth += helpButton.Margin.Right + helpButton.Width;
                }

                // Example: padding of 10 per side, a 32-wide picture, margins of 3 and 200-wide
                // text give 10+32+3+3+200+10 = 258. A 120-wide checkbox with a 3 margin and one
                // 75-wide button with a 3 left margin give 10+120+3+78+10 = 221, so clientWidth is
                // 258.
                int topRowWidth = containerAsDlg.Padding.Left + pbExclamation.Width + pbExclamation.Margin.Right
                    + autosizeText.Margin.Left + preferredTextSize.Width + containerAsDlg.Padding.Right;
                int bottomRowWidth = containerAsDlg.Padding.Left + cbDismissable.Width + cbDismissable.Margin.Right
                    + buttonsWidth + containerAsDlg.Padding.Right;
                int clientWidth = Math.Max(topRowWidth, bottomRowWidth);

                // Each row takes the taller of its two items, so short text still leaves room for
                // the full picture, and a small picture still leaves room for tall text.
                int topRowHeight = containerAsDlg.Padding.Top + Math.Max(pbExclamation.Height, preferredTextSize.Height) + pbExclamation.Margin.Bottom;
                int bottomRowHeight = cbDismissable.Margin.Top + Math.Max(cbDismissable.Height, okButton.Height) + containerAsDlg.Padding.Bottom;

                width = clientWidth;
                height = topRowHeight + bottomRowHeight;

                // adjust by border
                width += deltaWidth;
                height += deltaHeight;

                // set positions
                Rectangle rectPicture = new Rectangle();

                rectPicture.X = containerAsDlg.Padding.Left;
                rectPicture.Y = containerAsDlg.Padding.Top;
                rectPicture.Width = pbExclamation.Width;
                rectPicture.Height = pbExclamation.Height;

                Rectangle rectText = new Rectangle();

                rectText.X = rectPicture.Right + pbExclamation.Margin.Right + autosizeText.Margin.Left;
                rectText.Y = rectPicture.Top;
                rectText.Width = preferredTextSize.Width;
                rectText.Height = preferredTextSize.Height;

                Rectangle rectDismissable = new Rectangle();

                rectDismissable.X = containerAsDlg.Padding.Left;
                // The bottom row starts below the top row, and the checkbox and buttons share this
                // Y so they line up.
                rectDismissable.Y = topRowHeight + cbDismissable.Margin.Top;
                rectDismissable.Width = cbDismissable.Width;
                rectDismissable.Height = cbDismissable.Height;

                Rectangle rectOkButton = new Rectangle();

                // The right-hand button slot, flush against the right padding.
                rectOkButton.X = clientWidth - containerAsDlg.Padding.Right - okButton.Width;
                rectOkButton.Y = rectDismissable.Top;
                rectOkButton.Width = okButton.Width;
                rectOkButton.Height = okButton.Height;

                Rectangle rectHelpButton = new Rectangle();
                // The second slot sits one OK width plus OK's horizontal margins to the left of
                // the first, and both slots reuse OK's size.
                rectHelpButton.X = rectOkButton.Left - okButton.Margin.Left - okButton.Margin.Right - okButton.Width;
                rectHelpButton.Y = rectDismissable.Top;
                rectHelpButton.Width = okButton.Width;
                rectHelpButton.Height = okButton.Height;

                // apply layout
                containerAsDlg.Size = new Size(width, height);
                pbExclamation.Bounds = rectPicture;
                autosizeText.Bounds = rectText;
                cbDismissable.Bounds = rectDismissable;
                // With help shown, the help button takes the right slot and OK moves to the left
                // slot; otherwise OK keeps the right slot.
                if(helpButton.Visible)
                {
                    helpButton.Bounds = rectOkButton;
                    okButton.Bounds = rectHelpButton;
                }
                else
                {
                    // there is no help button avaialble so we need to shift further the "OK" button
                    okButton.Bounds = rectOkButton;
                }

                // Per the LayoutEngine contract, false tells WinForms that the parent does not
                // need another layout pass.
                return false;
            }
        }

        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

        /// <summary>
        /// Keys for Show. NONE has no table entry, so passing it makes the dictionary lookup throw
        /// KeyNotFoundException.
        /// </summary>
        public enum EducationalMessageId
        {
            NONE = -1,  // for internal use only

            MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE = 0,
            MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED,
            MESSAGE_CANT_GO_FROM_SLS_TO_CLONED,
            MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED,
            MESSAGE_CANT_GO_TO_CLONED_ALL_SLS,
        }

        /// <summary>
        /// Read-only bundle of one message's text, title, help URL and initial checkbox state,
        /// stored per id in MessagesData.
        /// </summary>
        struct EducationalMessageData
        {
            private string Text_;
            private string HelpUrl_;
            private string Title_;
            private bool DefaultDismissable_;

            public bool DefaultDismissable
            {
                get { return DefaultDismissable_; }
            }

            public string Title
            {
                get { return Title_; }
            }

            public string HelpUrl
            {
                get { return HelpUrl_; }
            }

            public string Text
            {
                get { return Text_; }
            }

            public EducationalMessageData(string text, string title, string helpUrl, bool defaultDismissable)
            {
                Text_ = text;
                Title_ = title;
                HelpUrl_ = helpUrl;
                DefaultDismissable_ = defaultDismissable;
            }
        }

        /// <summary>
        /// Filled only by the StringHolder1 constructor through FillMessagesIndex;
        /// Show(EducationalMessageId) reads from it.
        /// </summary>
        Dictionary<EducationalMessageId, EducationalMessageData> MessagesData;


        private string HelpUrl_;
        private string CultureCode_;

        /// <summary>
        /// Changed only by cbDisardable_CheckedChanged, so it follows the checkbox.
        /// </summary>
        private bool MessageDismissed_;

        VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 StringHolder_;

        private IContainer components;
        private PictureBox pbExclamation;
        private AutoSizeText autoSizeText1;
        private Button helpButton;
        private Button okButton;
        private CheckBox cbDisardable;
        
        public bool MessageDismissed
        {
            get { return MessageDismissed_; }
        }

        public string HelpUrl
        {
            // Null hides the help button, which also makes the layout engine give its slot to OK;
            // any non-null string shows the button.
            set 
            { 
                HelpUrl_ = value;
                helpButton.Visible = HelpUrl_ != null ? true : false;
            }            
        }

        /// <summary>
        /// A field initializer runs before the constructor body, so this engine already exists when
        /// InitializeComponent triggers layout.
        /// </summary>
        private EducationalDismissableDialogLayout Layout_ = new EducationalDismissableDialogLayout();

        public override LayoutEngine LayoutEngine
        {
            get
            {
                return Layout_;
            }
        }

        public EducationalDismissableMessage(VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared.StringHolder1 stringHolder, string cultureCode)
        {
            InitializeComponent();

            ResourceManager.ApplyResources(this);

            this.Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            (pbExclamation.Image as Bitmap).MakeTransparent(System.Drawing.Color.Red);

            // Must be assigned before FillMessagesIndex, which reads the label texts from it.
            StringHolder_ = stringHolder;
            CultureCode_ = cultureCode;

            FillMessagesIndex();
        }

        /// <summary>
        /// Chains to the text constructor and then overrides the checkbox. Any change to Checked
        /// here also updates MessageDismissed through CheckedChanged.
        /// </summary>
        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, bool defaultDismissableState)
            : this(text, helpUrl, cultureCode)
        {
            cbDisardable.Checked = defaultDismissableState;
        }

        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, string title, bool defaultDismissableState)
            : this(text, helpUrl, cultureCode, title)
        {            
            cbDisardable.Checked = defaultDismissableState;
        }

        /// <summary>
        /// The title becomes the form caption.
        /// </summary>
        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, string title)
            : this(text, helpUrl, cultureCode)
        {
            this.Text = title;
        }

        /// <summary>
        /// Does not fill MessagesData, apply the resource manager or load the branding icon, so
        /// forms built this way are used with their given text rather than through
        /// Show(EducationalMessageId).
        /// </summary>
        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode)
        {
            InitializeComponent();

            autoSizeText1.Text = text;
            // Goes through the HelpUrl property so the help button's visibility matches the URL.
            HelpUrl = helpUrl;
            CultureCode_ = cultureCode;
        }

        public void Show(EducationalMessageId messageId)
        {
            // Throws KeyNotFoundException for NONE or for any id without an entry.
            EducationalMessageData data = MessagesData[messageId];

            // A null title keeps the caption that is already set.
            if(data.Title != null)
            {
                this.Text = data.Title;
            }
                        
            // Set before ShowDialog. Whenever this differs from the current state, CheckedChanged
            // updates MessageDismissed to the message's default.
            cbDisardable.Checked = data.DefaultDismissable;
            HelpUrl = data.HelpUrl;
            autoSizeText1.Text = data.Text;

            TopMost = true;
            // Blocks until the dialog closes. OK closes it, and Esc also closes it because
            // okButton is the CancelButton.
            ShowDialog();
        }

        private void FillMessagesIndex()
        {
            MessagesData = new Dictionary<EducationalMessageId, EducationalMessageData>();
            // All five entries share one title and have no help URL, so the help button stays
            // hidden and the checkbox starts checked.
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSingleToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSLSToExtended.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_CLONED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSLSToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromExtendedPrimaryToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_TO_CLONED_ALL_SLS] = new EducationalMessageData(StringHolder_.lblEducationalCantGoToClonedAllSls.Text, StringHolder_.lblEducationalTitle.Text, null, true);   
        }

        private void cbDisardable_CheckedChanged(object sender, EventArgs e)
        {
            // The only writer of MessageDismissed_, so the property reflects the final checkbox
            // state when the dialog closes.
            MessageDismissed_ = cbDisardable.Checked;
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            // Opens help for the stored culture with this form as owner; nothing happens when no
            // URL is set.
            if (HelpUrl_ != null)
            {
                PckgWorker.ShowHelp(HelpUrl_, CultureCode_, true, this /* owner */);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // OK's DialogResult of Cancel already ends a modal dialog, and Close also covers a
            // form shown without ShowDialog.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EducationalDismissableMessage));
            this.pbExclamation = new System.Windows.Forms.PictureBox();
            this.autoSizeText1 = new VELVIVEX.CLI.Foundation.Client.Controls.AutoSizeText(this.components);
            this.helpButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cbDisardable = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pbExclamation)).BeginInit();
            this.SuspendLayout();
            // 
            // pbExclamation
            // 
            resources.ApplyResources(this.pbExclamation, "pbExclamation");
            this.pbExclamation.Name = "pbExclamation";
            this.pbExclamation.TabStop = false;
            // 
            // autoSizeText1
            // 
            this.autoSizeText1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.autoSizeText1, "autoSizeText1");
            this.autoSizeText1.MaximumSize = new System.Drawing.Size(400, 400);
            this.autoSizeText1.MinimumSize = new System.Drawing.Size(100, 50);
            this.autoSizeText1.Name = "autoSizeText1";
            // 
            // helpButton
            // 
            resources.ApplyResources(this.helpButton, "helpButton");
            this.helpButton.Name = "helpButton";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cbDisardable
            // 
            resources.ApplyResources(this.cbDisardable, "cbDisardable");
            this.cbDisardable.Name = "cbDisardable";
            this.cbDisardable.UseVisualStyleBackColor = true;
            this.cbDisardable.CheckedChanged += new System.EventHandler(this.cbDisardable_CheckedChanged);
            // 
            // EducationalDismissableMessage
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.cbDisardable);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.autoSizeText1);
            this.Controls.Add(this.pbExclamation);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EducationalDismissableMessage";
            ((System.ComponentModel.ISupportInitialize)(this.pbExclamation)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
