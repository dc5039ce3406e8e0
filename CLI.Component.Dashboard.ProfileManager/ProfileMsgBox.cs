/*
 * Shows a modal Yes/No dialog about a profile, picking its title and message from a MessageOption.
 * The constructor loads every caption and warning into label controls through the resource manager
 * and localizes the form. It then copies one caption/warning pair into the form title and lblMsg.
 * Show builds the dialog, runs it modally over the owner and returns the result set by the button
 * pressed.
 */
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Dashboard.ProfileManager
{
 internal sealed class ProfileMsgBox : Form
   {
      /// <summary>
      /// The package and file name are passed together to the branding lookup that supplies the
      /// window icon.
      /// </summary>
      private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
      private static readonly string BRANDING_ICON_PACKAGE   = "Core-Static";

      private System.ComponentModel.Container components = null;
      private System.Windows.Forms.Label lblProfileNameWarning;
      private System.Windows.Forms.Label lblProfileNameCaption;
      private System.Windows.Forms.Label lblProfileActivationWarning;
      private System.Windows.Forms.Label lblProfileActivationCaption;
      private System.Windows.Forms.Label lblProfileHotKeyWarning;
      private System.Windows.Forms.Label lblProfileHotKeyCaption;
      private System.Windows.Forms.Button btnYes;
      private System.Windows.Forms.Button btnNo;
      /// <summary>
      /// Receives the chosen message; the caption and warning labels act as the sources for its
      /// text and for the form title.
      /// </summary>
      private System.Windows.Forms.Label lblMsg;
      private System.Windows.Forms.Label lblProfileWarning;
      private System.Windows.Forms.Label lblProfileCaption;
      private System.Windows.Forms.Label lblProfileCloseWarning;
      private System.Windows.Forms.Label lblProfileCloseCaption;
      private System.Windows.Forms.Label lblProfileDeleteWarning;
      private System.Windows.Forms.Label lblProfileDeleteCaption;

      /// <summary>
      /// Provides identifiers for the kind of message to display.
      /// </summary>
      internal enum MessageOption
      {
         ProfileWarning = -1,
         ProfileNameWarning,
         ProfileHotKeyWarning,
         ProfileActivationWarning,
         /// <summary>
         /// ActivationWarning is 2, counting on from ProfileWarning = -1, so CloseWarning is 3 and
         /// DeleteWarning is 4 even though they are listed in the other order.
         /// </summary>
         ProfileDeleteWarning = 4,
         ProfileCloseWarning = 3
      }

      #region Contructors

      /// <summary>
      /// Creates an instance of this class.
      /// </summary>
      /// <param name="option">Indicates which message to display</param>
      private ProfileMsgBox(MessageOption option) : base()
      {
         //
         // Required for Designer support
         //
         InitializeComponent();

         //
         // Localize the form
         //
         LOCALIZATION.Foundation.Private.Localization.Localize(this);

         //
         // Set the branded Icon
         //
         Icon = LOG.Foundation.Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);

         // Runs after InitializeComponent and localization, so it copies whatever text those steps
         // left on the labels. There is no default case: a value outside the enum leaves the title
         // and lblMsg as the resources set them.
         switch (option)
         {
            case MessageOption.ProfileWarning:
               Text = lblProfileCaption.Text;
               lblMsg.Text = lblProfileWarning.Text;
               break;

            case MessageOption.ProfileNameWarning:
               Text = lblProfileNameCaption.Text;
               lblMsg.Text = lblProfileNameWarning.Text;
               break;

            case MessageOption.ProfileHotKeyWarning:
               Text = lblProfileHotKeyCaption.Text;
               lblMsg.Text = lblProfileHotKeyWarning.Text;
               break;

            case MessageOption.ProfileActivationWarning:
               Text = lblProfileActivationCaption.Text;
               lblMsg.Text = lblProfileActivationWarning.Text;
               break;

            case MessageOption.ProfileCloseWarning:
               Text = lblProfileCloseCaption.Text;
               lblMsg.Text = lblProfileCloseWarning.Text;
               break;

            case MessageOption.ProfileDeleteWarning:
               Text = lblProfileDeleteCaption.Text;
               lblMsg.Text = lblProfileDeleteWarning.Text;
               break;
         }
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         // Called whether or not disposing is true, so the base Form always releases its own
         // controls and handle.
         base.Dispose(disposing);
      }

      #endregion

      #region Methods

      /// <summary>
      /// Shows the message.
      /// </summary>
      /// <param name="owner">Windows where this MessageBox was created</param>
      /// <param name="option">
      /// Indicates which message to display
      /// </param>
      internal static DialogResult Show(Form owner, MessageOption option)
      {
         ProfileMsgBox profileMsgBox = new ProfileMsgBox(option);
         // ShowDialog blocks until the form closes. btnYes and btnNo carry DialogResult.Yes and
         // No, while closing through the title bar gives Cancel.
         profileMsgBox.ShowDialog(owner);
         return profileMsgBox.DialogResult;
      }

      #endregion

      #region Component Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProfileMsgBox));
         this.btnYes = new System.Windows.Forms.Button();
         this.btnNo = new System.Windows.Forms.Button();
         this.lblProfileNameWarning = new System.Windows.Forms.Label();
         this.lblProfileNameCaption = new System.Windows.Forms.Label();
         this.lblProfileHotKeyWarning = new System.Windows.Forms.Label();
         this.lblProfileHotKeyCaption = new System.Windows.Forms.Label();
         this.lblProfileActivationWarning = new System.Windows.Forms.Label();
         this.lblProfileActivationCaption = new System.Windows.Forms.Label();
         this.lblMsg = new System.Windows.Forms.Label();
         this.lblProfileWarning = new System.Windows.Forms.Label();
         this.lblProfileCaption = new System.Windows.Forms.Label();
         this.lblProfileCloseWarning = new System.Windows.Forms.Label();
         this.lblProfileCloseCaption = new System.Windows.Forms.Label();
         this.lblProfileDeleteWarning = new System.Windows.Forms.Label();
         this.lblProfileDeleteCaption = new System.Windows.Forms.Label();
         this.SuspendLayout();
         //
         // btnYes
         //
         this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
         resources.ApplyResources(this.btnYes, "btnYes");
         this.btnYes.Name = "btnYes";
         //
         // btnNo
         //
         this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
         resources.ApplyResources(this.btnNo, "btnNo");
         this.btnNo.Name = "btnNo";
         //
         // lblProfileNameWarning
         //
         resources.ApplyResources(this.lblProfileNameWarning, "lblProfileNameWarning");
         this.lblProfileNameWarning.Name = "lblProfileNameWarning";
         //
         // lblProfileNameCaption
         //
         resources.ApplyResources(this.lblProfileNameCaption, "lblProfileNameCaption");
         this.lblProfileNameCaption.Name = "lblProfileNameCaption";
         //
         // lblProfileHotKeyWarning
         //
         resources.ApplyResources(this.lblProfileHotKeyWarning, "lblProfileHotKeyWarning");
         this.lblProfileHotKeyWarning.Name = "lblProfileHotKeyWarning";
         //
         // lblProfileHotKeyCaption
         //
         resources.ApplyResources(this.lblProfileHotKeyCaption, "lblProfileHotKeyCaption");
         this.lblProfileHotKeyCaption.Name = "lblProfileHotKeyCaption";
         //
         // lblProfileActivationWarning
         //
         resources.ApplyResources(this.lblProfileActivationWarning, "lblProfileActivationWarning");
         this.lblProfileActivationWarning.Name = "lblProfileActivationWarning";
         //
         // lblProfileActivationCaption
         //
         resources.ApplyResources(this.lblProfileActivationCaption, "lblProfileActivationCaption");
         this.lblProfileActivationCaption.Name = "lblProfileActivationCaption";
         //
         // lblMsg
         //
         this.lblMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
         resources.ApplyResources(this.lblMsg, "lblMsg");
         this.lblMsg.Name = "lblMsg";
         //
         // lblProfileWarning
         //
         resources.ApplyResources(this.lblProfileWarning, "lblProfileWarning");
         this.lblProfileWarning.Name = "lblProfileWarning";
         //
         // lblProfileCaption
         //
         resources.ApplyResources(this.lblProfileCaption, "lblProfileCaption");
         this.lblProfileCaption.Name = "lblProfileCaption";
         //
         // lblProfileCloseWarning
         //
         resources.ApplyResources(this.lblProfileCloseWarning, "lblProfileCloseWarning");
         this.lblProfileCloseWarning.Name = "lblProfileCloseWarning";
         //
         // lblProfileCloseCaption
         //
         resources.ApplyResources(this.lblProfileCloseCaption, "lblProfileCloseCaption");
         this.lblProfileCloseCaption.Name = "lblProfileCloseCaption";
         //
         // lblProfileDeleteWarning
         //
         resources.ApplyResources(this.lblProfileDeleteWarning, "lblProfileDeleteWarning");
         this.lblProfileDeleteWarning.Name = "lblProfileDeleteWarning";
         //
         // lblProfileDeleteCaption
         //
         resources.ApplyResources(this.lblProfileDeleteCaption, "lblProfileDeleteCaption");
         this.lblProfileDeleteCaption.Name = "lblProfileDeleteCaption";
         //
         // ProfileMsgBox
         //
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
         this.Controls.Add(this.lblProfileDeleteCaption);
         this.Controls.Add(this.lblProfileDeleteWarning);
         this.Controls.Add(this.lblProfileCloseCaption);
         this.Controls.Add(this.lblProfileCloseWarning);
         this.Controls.Add(this.lblProfileCaption);
         this.Controls.Add(this.lblProfileWarning);
         this.Controls.Add(this.lblProfileActivationCaption);
         this.Controls.Add(this.lblProfileActivationWarning);
         this.Controls.Add(this.lblProfileHotKeyCaption);
         this.Controls.Add(this.lblProfileHotKeyWarning);
         this.Controls.Add(this.lblProfileNameCaption);
         this.Controls.Add(this.lblProfileNameWarning);
         this.Controls.Add(this.btnNo);
         this.Controls.Add(this.btnYes);
         this.Controls.Add(this.lblMsg);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "ProfileMsgBox";
         this.ShowInTaskbar = false;
         this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
         this.ResumeLayout(false);
      }

      #endregion
   }
}
