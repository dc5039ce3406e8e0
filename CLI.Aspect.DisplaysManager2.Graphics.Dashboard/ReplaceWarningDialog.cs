 /*
  * Shows a fixed-size warning with a picture, a note and two buttons, with every text supplied by
  * the caller. Replace closes the dialog with Yes, Cancel closes it with Cancel, and Abort lets
  * other code close it with Abort.
  */
 using System;
 using System.ComponentModel;
 using System.Drawing;
 using System.Windows.Forms;
 using VELVIVEX.CLI.Caste.Graphics.Dashboard;
 using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
 using VELVIVEX.LOG.Foundation;
 using VELVIVEX.ResourceManagement.Foundation.Private;

 namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
 {
     public class ReplaceWarningDialog : Form
     {
         private static readonly string BRANDING_ICON_FILE_NAME = "branding.ico";
         private static readonly string BRANDING_ICON_PACKAGE = "Core-Static";

         private Button btnReplace;
         private Button btnCancel;
         private Label lblNote;
         private IContainer components;
         private PictureBox pbWarning;

         #region Constructors

         /// <summary>
         /// Controls are created in InitializeComponent, so the caller's strings can only be
         /// assigned after it runs; they replace the designer defaults.
         /// </summary>
         public ReplaceWarningDialog(string titleText, string noteText, string buttonText, string cancelButtonText)
         {
            // Init
            InitializeComponent();
            
            // Setup the dialogs strings
            this.Text = titleText;
            lblNote.Text = noteText;
            btnReplace.Text = buttonText;
            btnCancel.Text = cancelButtonText;

            ResourceManager.ApplyResources( this);

            // Red pixels of the warning picture become transparent; the cast requires the resource
            // image to be a Bitmap.
            Icon = Brandings.GetIcon(BRANDING_ICON_PACKAGE, BRANDING_ICON_FILE_NAME);
            ((Bitmap)pbWarning.Image).MakeTransparent(System.Drawing.Color.Red);
         }
         
         #endregion

         #region Public

         public void Abort()
         {
             DialogResult = DialogResult.Abort;
             Close();
         }
         #endregion
         #region Events

         /// <summary>
         /// Replace confirms with Yes, so callers must test for Yes.
         /// </summary>
         private void btnReplace_Click(object sender, EventArgs e)
         {
             DialogResult = DialogResult.Yes;
             Close();
         }

         private void btnCancel_Click(object sender, EventArgs e)
         {
             DialogResult = DialogResult.Cancel;
             Close();
         }
         #endregion

         protected override void Dispose(bool disposing)
         {
             if (disposing && components != null)
             {
                 components.Dispose();
             }
             base.Dispose(disposing);
         }

         private void InitializeComponent()
         {
             ComponentResourceManager resources = new ComponentResourceManager(typeof(ReplaceWarningDialog));
             this.btnReplace = new Button();
             this.btnCancel = new Button();
             this.lblNote = new Label();
             this.pbWarning = new PictureBox();
             ((ISupportInitialize)this.pbWarning).BeginInit();
             this.SuspendLayout();
             // 
             // btnReplace
             // 
             this.btnReplace.FlatStyle = FlatStyle.Standard;
             this.btnReplace.ImeMode = ImeMode.NoControl;
             this.btnReplace.Location = new Point(138, 69);
             this.btnReplace.Name = "btnReplace";
             this.btnReplace.Size = new Size(102, 24);
             this.btnReplace.TabIndex = 13;
             this.btnReplace.Text = "Replace";
             this.btnReplace.Click += new EventHandler(this.btnReplace_Click);
             // 
             // btnCancel
             // 
             this.btnCancel.FlatStyle = FlatStyle.Standard;
             this.btnCancel.ImeMode = ImeMode.NoControl;
             this.btnCancel.Location = new Point(246, 69);
             this.btnCancel.Name = "btnCancel";
             this.btnCancel.Size = new Size(102, 24);
             this.btnCancel.TabIndex = 14;
             this.btnCancel.Text = "Cancel";
             this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
             // 
             // lblNote
             // 
             this.lblNote.FlatStyle = FlatStyle.Standard;
             this.lblNote.ImeMode = ImeMode.NoControl;
             this.lblNote.Location = new Point(56, 9);
             this.lblNote.Name = "lblNote";
             this.lblNote.Size = new Size(281, 55);
             this.lblNote.TabIndex = 15;
             this.lblNote.Text = "You need to replace one of existing displays! ";
             // 
             // pbWarning
             // 
             this.pbWarning.Image = (Image)resources.GetObject("pbWarning.Image");
             this.pbWarning.ImeMode = ImeMode.NoControl;
             this.pbWarning.Location = new Point(8, 8);
             this.pbWarning.Name = "pbWarning";
             this.pbWarning.Size = new Size(32, 32);
             this.pbWarning.SizeMode = PictureBoxSizeMode.StretchImage;
             this.pbWarning.TabIndex = 22;
             this.pbWarning.TabStop = false;
             // 
             // ReplaceWarningDialog
             // 
             this.AutoScaleDimensions = new SizeF(96F, 96F);
             this.AutoScaleMode = AutoScaleMode.Dpi;
             this.ClientSize = new Size(360, 98);
             this.Controls.Add(this.pbWarning);
             this.Controls.Add(this.lblNote);
             this.Controls.Add(this.btnCancel);
             this.Controls.Add(this.btnReplace);
             this.FormBorderStyle = FormBorderStyle.FixedSingle;
             this.MaximizeBox = false;
             this.MinimizeBox = false;
             this.Name = "ReplaceWarningDialog";
             this.ShowInTaskbar = false;
             this.StartPosition = FormStartPosition.CenterParent;
             this.Text = "Replace Warning Dialog";
             this.TopMost = true;
             ((ISupportInitialize)this.pbWarning).EndInit();
             this.ResumeLayout(false);
         }
     }
 }
