/*
 * Shows a modal, resizable-by-content notice that has an exclamation picture, a message, an
 * optional help button, an OK button and a checkbox the user ticks to dismiss such notices in
 * future. One constructor builds a table of predefined messages from a StringHolder1, and
 * Show(messageId) copies one entry into the controls before calling ShowDialog. The other
 * constructors take the text, help link and title directly and skip that table, so they suit
 * callers that show the form themselves. A custom layout engine sizes the form to its text and
 * places every control each time WinForms lays the form out. Callers read MessageDismissed after
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Layout;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.PCKGHLP.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;


namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{

    public class EducationalDismissableMessage : Form
    {
        #region call Show With Table

        #region struct messageId
        /// <summary>
        /// NONE has no entry in MessagesData, so passing it to Show throws KeyNotFoundException
        /// from the dictionary indexer.
        /// </summary>
        public enum EducationalMessageId
        {
            NONE = -1,
            MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE = 0,
            MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED = 1,
            MESSAGE_CANT_GO_FROM_SLS_TO_CLONED = 2,
            MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED = 3,
            MESSAGE_CANT_GO_TO_CLONED_ALL_SLS = 4,
        };

        /// <summary>
        /// Read-only bundle of what Show copies into the dialog for one message id; the fields are
        /// set only by the constructor.
        /// </summary>
        private struct EducationalMessageData
        {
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

            private string Text_;
            private string HelpUrl_;
            private string Title_;
            private bool DefaultDismissable_;

            public EducationalMessageData(string text, string title, string helpUrl, bool defaultDismissable)
            {
                Text_ = text;
                Title_ = title;
                HelpUrl_ = helpUrl;
                DefaultDismissable_ = defaultDismissable;
            }
        }

        #endregion

        private string HelpUrl_;
        private string CultureCode_;
        /// <summary>
        /// Kept equal to cbDisardable.Checked by cbDisardable_CheckedChanged, so it holds the
        /// checkbox state when the dialog is closed.
        /// </summary>
        private bool MessageDismissed_;
        private StringHolder1 StringHolder_;

        /// <summary>
        /// Filled only by FillMessagesIndex, which runs only in the StringHolder1 constructor; with
        /// the other constructors it stays null.
        /// </summary>
        Dictionary<EducationalMessageId, EducationalMessageData> MessagesData;

        #region IsMessageDismissed
        public bool MessageDismissed
        {
            get { return MessageDismissed_; }
        }
        #endregion

        #region HelpUrl
        public string HelpUrl
        {
            // Needs InitializeComponent to have run first, since it touches helpButton; a null
            // link hides the help button.
            set
            {
                HelpUrl_ = value;
                helpButton.Visible = (HelpUrl_ != null);
            }
        }
        #endregion

        #region Layout
        /// <summary>
        /// Returning this engine makes WinForms call EducationalDismissableDialogLayout.Layout
        /// instead of the default anchor and dock layout.
        /// </summary>
        public override LayoutEngine LayoutEngine
        {
            get { return Layout_; }
        }

        private EducationalDismissableDialogLayout Layout_ = new EducationalDismissableDialogLayout();
        #endregion

        #region Layout
        private class EducationalDismissableDialogLayout : LayoutEngine
        {
            #region Layout
            /// <summary>
            /// Sizes the form from the text's preferred size and places the controls in two rows,
            /// the picture and text on top and the checkbox and buttons below. For example, with
            /// padding 10, a 32-pixel picture, margins of 3, text preferring 200 by 60, a 120 by 17
            /// checkbox and 75 by 23 buttons with help shown, the top row needs 258 and the bottom
            /// row 299, so the client area is 299 wide; the height is 73 for the top row plus 36
            /// for the bottom, 109 in all.
            /// </summary>
            public override bool Layout(object container, LayoutEventArgs layoutEventArgs)
            {
                EducationalDismissableMessage dialog = container as EducationalDismissableMessage;
                // Width and height of the border and caption, added back later so the client area,
                // not the outer form, gets the computed size.
                int edgeHorzDist = dialog.Width - dialog.ClientRectangle.Width;
                int edgeVertDist = dialog.Height - dialog.ClientRectangle.Height;

                Button okBtn = dialog.okButton;
                Button helpBtn = dialog.helpButton;
                CheckBox dismissCheckBox = dialog.cbDisardable;
                PictureBox exclamationPic = dialog.pbExclamation;
                AutoSizeText autoSizeText1 = dialog.autoSizeText1;
                Size autoSizeText1PreferredSize = autoSizeText1.GetPreferredSize(autoSizeText1.Size);

                // The OK button always counts toward the bottom row; the help button adds its
                // margin and width only when visible.
                int buttonRowWidth = okBtn.Margin.Left + okBtn.Width;

                if (helpBtn.Visible)
                {
                    buttonRowWidth += helpBtn.Margin.Right + helpBtn.Width;
                }

                int text1AndPicRowWidth = dialog.Padding.Left + exclamationPic.Width + exclamationPic.Margin.Right + autoSizeText1.Margin.Left + autoSizeText1PreferredSize.Width + dialog.Padding.Right;
                int buttonsAndCheckboxRowWidth = dialog.Padding.Left + dismissCheckBox.Width + dismissCheckBox.Margin.Right + buttonRowWidth + dialog.Padding.Right;
                int actualWidth = Math.Max(text1AndPicRowWidth, buttonsAndCheckboxRowWidth);
                int suggestedWidth = actualWidth + edgeHorzDist;

                int text1AndPicRowHeight = Math.Max(exclamationPic.Height, autoSizeText1PreferredSize.Height);
                int patRowBottom = dialog.Padding.Top + text1AndPicRowHeight + exclamationPic.Margin.Bottom;

                int buttonsAndDismissCheckboxRowHeight = Math.Max(dismissCheckBox.Height, okBtn.Height);
                // Spans only the bottom row, from the checkbox's top margin down through the
                // bottom padding; patRowBottom is added to it later to give the full height.
                int buttonsAndDismissCheckboxRowBottom = dismissCheckBox.Margin.Top + buttonsAndDismissCheckboxRowHeight + dialog.Padding.Bottom;

                int actualHeight = patRowBottom + buttonsAndDismissCheckboxRowBottom;
                int suggestedHeight = actualHeight + edgeVertDist;

                Rectangle pbExclamationRectangle = new Rectangle();
                pbExclamationRectangle.X = dialog.Padding.Left;
                pbExclamationRectangle.Y = dialog.Padding.Top;
                pbExclamationRectangle.Width = exclamationPic.Width;
                pbExclamationRectangle.Height = exclamationPic.Height;

                Rectangle autoSizeText1Rectangle = new Rectangle();
                autoSizeText1Rectangle.X = pbExclamationRectangle.Right + exclamationPic.Margin.Right + autoSizeText1.Margin.Left;
                autoSizeText1Rectangle.Y = pbExclamationRectangle.Top;
                autoSizeText1Rectangle.Width = autoSizeText1PreferredSize.Width;
                autoSizeText1Rectangle.Height = autoSizeText1PreferredSize.Height;

                Rectangle cbDissmisableRectangle = new Rectangle();
                cbDissmisableRectangle.X = dialog.Padding.Left;
                cbDissmisableRectangle.Y = patRowBottom + dismissCheckBox.Margin.Top;
                cbDissmisableRectangle.Width = dismissCheckBox.Width;
                cbDissmisableRectangle.Height = dismissCheckBox.Height;

                Rectangle okButtonRectangle = new Rectangle();
                // Right-aligns in client coordinates; in the example above, 299 minus 10 minus 75
                // puts the button at X 214.
                okButtonRectangle.X = actualWidth - dialog.Padding.Right - okBtn.Width;
                okButtonRectangle.Y = cbDissmisableRectangle.Top;
                okButtonRectangle.Width = okBtn.Width;
                okButtonRectangle.Height = okBtn.Height;

                Rectangle helpButtonRectangle = new Rectangle();
                // One button width plus both OK margins to the left of the right-hand slot; in the
                // example, 214 - 3 - 3 - 75 gives X 133. It borrows the OK button's width and
                // height.
                helpButtonRectangle.X = okButtonRectangle.Left - okBtn.Margin.Left - okBtn.Margin.Right - okBtn.Width;
                helpButtonRectangle.Y = cbDissmisableRectangle.Top;
                helpButtonRectangle.Width = okBtn.Width;
                helpButtonRectangle.Height = okBtn.Height;

                dialog.Size = new Size(suggestedWidth, suggestedHeight);

                exclamationPic.Bounds = pbExclamationRectangle;
                autoSizeText1.Bounds = autoSizeText1Rectangle;
                dismissCheckBox.Bounds = cbDissmisableRectangle;

                // When help is visible the help button takes the rightmost slot and OK moves into
                // the slot to its left; otherwise OK sits at the right.
                if (helpBtn.Visible)
                {
                    helpBtn.Bounds = okButtonRectangle;
                    okBtn.Bounds = helpButtonRectangle;
                }
                else
                {
                    okBtn.Bounds = okButtonRectangle;
                }

                // False tells the parent container it does not need to lay out again.
                return false;
            }
            #endregion
        }
        #endregion

        #endregion

        #region K&R

        /// <summary>
        /// StringHolder_ must be set before FillMessagesIndex, which reads its labels. Only this
        /// constructor loads the branding icon and applies resources.
        /// </summary>
        public EducationalDismissableMessage(StringHolder1 stringHolder, string cultureCode)
        {
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

            ((Bitmap)pbExclamation.Image).MakeTransparent(Color.Red);
            StringHolder_ = stringHolder;
            CultureCode_ = cultureCode;

            FillMessagesIndex();
        }

        #region EducationalDismissableMessage

        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, bool defaultDismissableState)
            : this(text, helpUrl, cultureCode)
        {
            // The checkbox handler is already wired by InitializeComponent, so changing Checked
            // here also updates MessageDismissed_.
            this.cbDisardable.Checked = defaultDismissableState;
        }

        #endregion

        #region EducationalDismissableMessage

        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, string title, bool defaultDismissableState)
            : this(text, helpUrl, cultureCode, title)
        {
            this.cbDisardable.Checked = defaultDismissableState;
        }
        #endregion

        #region EducationalDismissableMessage

        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode, string title)
            : this(text, helpUrl, cultureCode)
        {
            this.Text = title;
        }
        #endregion

        #region EducationalDismissableMessage

        /// <summary>
        /// Does not fill MessagesData, so forms made through this chain must be shown with
        /// ShowDialog or Show() rather than Show(messageId).
        /// </summary>
        public EducationalDismissableMessage(string text, string helpUrl, string cultureCode)
        {
            InitializeComponent();
            autoSizeText1.Text = text;
            HelpUrl = helpUrl;
            CultureCode_ = cultureCode;
        }
        #endregion

        #endregion

        #region Show
        /// <summary>
        /// Title is replaced only when the entry has one; every entry built by FillMessagesIndex
        /// has one. A null HelpUrl hides the help button. ShowDialog blocks until the form closes,
        /// after which MessageDismissed holds the checkbox state.
        /// </summary>
        public void Show(EducationalMessageId messageId)
        {
            EducationalMessageData messageData = MessagesData[messageId];

            if (messageData.Title != null)
            {
                Text = messageData.Title;
            }

            cbDisardable.Checked = messageData.DefaultDismissable;
            HelpUrl = messageData.HelpUrl;
            autoSizeText1.Text = messageData.Text;
            TopMost = true;
            this.ShowDialog();
        }
        #endregion

        #region FillMessagesIndex
        /// <summary>
        /// Every entry shares the same title, has no help link and starts with the dismiss box
        /// ticked.
        /// </summary>
        private void FillMessagesIndex()
        {
            MessagesData = new Dictionary<EducationalMessageId, EducationalMessageData>();

            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SINGLE_TO_CLONE] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSingleToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_EXTENDED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSLSToExtended.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_SLS_TO_CLONED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromSLSToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_FROM_EXTENDED_PRIMARY_TO_CLONED] = new EducationalMessageData(StringHolder_.lblEducationalCantGoFromExtendedPrimaryToCloned.Text, StringHolder_.lblEducationalTitle.Text, null, true);
            MessagesData[EducationalMessageId.MESSAGE_CANT_GO_TO_CLONED_ALL_SLS] = new EducationalMessageData(StringHolder_.lblEducationalCantGoToClonedAllSls.Text, StringHolder_.lblEducationalTitle.Text, null, true);

        }
        #endregion

        #region cbDisardable_CheckedChanged
        private void cbDisardable_CheckedChanged(object sender, EventArgs e)
        {
            MessageDismissed_ = cbDisardable.Checked;
        }
        #endregion

        #region helpButton_Click
        /// <summary>
        /// The button is hidden when HelpUrl_ is null, and this check also keeps a null link from
        /// reaching PckgWorker.ShowHelp.
        /// </summary>
        private void helpButton_Click(object sender, EventArgs e)
        {
            if (HelpUrl_ != null)
            {
                PckgWorker.ShowHelp(HelpUrl_, CultureCode_, true, this);
            }
        }
        #endregion

        #region okButton_Click
        /// <summary>
        /// okButton is also the form's CancelButton with DialogResult.Cancel, so Escape closes the
        /// dialog the same way.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            Close();
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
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
            this.autoSizeText1.BackColor = global::System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.autoSizeText1, "autoSizeText1");
            this.autoSizeText1.MaximumSize = new global::System.Drawing.Size(400, 400);
            this.autoSizeText1.MinimumSize = new global::System.Drawing.Size(100, 50);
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

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pbExclamation;
        private VELVIVEX.CLI.Foundation.Client.Controls.AutoSizeText autoSizeText1;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.CheckBox cbDisardable;
        #endregion

        /// <summary>
        /// Constants
        /// </summary>
        private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
        /// <summary>
        /// Package and file name passed to Brandings.GetIcon by the StringHolder1 constructor.
        /// </summary>
        private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";
    };
}
