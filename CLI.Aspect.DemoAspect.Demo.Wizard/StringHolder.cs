/*
 * Keeps the wizard's display texts as Label controls set in the designer. The task and step
 * classes read only each label's Text, as titles and description lines. The positions and sizes
 * matter only on the design surface.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Wizard
{
    internal sealed class StringHolder : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// These fields are internal so that the task and step classes in this assembly can read
        /// their Text.
        /// </summary>
        internal System.Windows.Forms.Label l_DAW_MenuText;
        internal System.Windows.Forms.Label l_DAW_ET_Everything_Description3;
        internal System.Windows.Forms.Label l_DAW_ET_Everything_Title;
        internal System.Windows.Forms.Label l_DAW_QT_ChooseSSandP_Description1;
        internal System.Windows.Forms.Label l_DAW_QT_ChooseSSandP_Description2;
        internal System.Windows.Forms.Label l_DAW_QT_ChooseSSandP_Title;
        internal System.Windows.Forms.Label l_DAW_S_ThankYou_Title;
        internal System.Windows.Forms.Label l_DAW_S_ChooseSS_Title;
        internal System.Windows.Forms.Label l_DAW_S_ChooseSS_Description1;
        internal System.Windows.Forms.Label l_DAW_S_ChooseSS_Description2;
        internal System.Windows.Forms.Label l_DAW_S_ChooseWP_Title;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// InitializeComponent must run here, because the labels are null and have no Text until it
        /// does.
        /// </summary>
        internal StringHolder()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Contained components are disposed only on an explicit Dispose, not during
            // finalization, and then the base control is disposed.
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

    #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.l_DAW_MenuText = new System.Windows.Forms.Label();
            this.l_DAW_QT_ChooseSSandP_Description1 = new System.Windows.Forms.Label();
            this.l_DAW_QT_ChooseSSandP_Description2 = new System.Windows.Forms.Label();
            this.l_DAW_ET_Everything_Description3 = new System.Windows.Forms.Label();
            this.l_DAW_QT_ChooseSSandP_Title = new System.Windows.Forms.Label();
            this.l_DAW_ET_Everything_Title = new System.Windows.Forms.Label();
            this.l_DAW_S_ChooseSS_Title = new System.Windows.Forms.Label();
            this.l_DAW_S_ChooseSS_Description1 = new System.Windows.Forms.Label();
            this.l_DAW_S_ChooseSS_Description2 = new System.Windows.Forms.Label();
            this.l_DAW_S_ThankYou_Title = new System.Windows.Forms.Label();
            this.l_DAW_S_ChooseWP_Title = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // l_DAW_MenuText
            // 
            this.l_DAW_MenuText.Location = new System.Drawing.Point(24, 32);
            this.l_DAW_MenuText.Name = "l_DAW_MenuText";
            this.l_DAW_MenuText.TabIndex = 0;
            this.l_DAW_MenuText.Text = "Demo";
            // 
            // l_DAW_QT_ChooseSSandP_Description1
            // 
            this.l_DAW_QT_ChooseSSandP_Description1.Location = new System.Drawing.Point(64, 400);
            this.l_DAW_QT_ChooseSSandP_Description1.Name = "l_DAW_QT_ChooseSSandP_Description1";
            this.l_DAW_QT_ChooseSSandP_Description1.Size = new System.Drawing.Size(224, 23);
            this.l_DAW_QT_ChooseSSandP_Description1.TabIndex = 2;
            this.l_DAW_QT_ChooseSSandP_Description1.Text = "Choose the ScreenSaver you want.";
            // 
            // l_DAW_QT_ChooseSSandP_Description2
            // 
            this.l_DAW_QT_ChooseSSandP_Description2.Location = new System.Drawing.Point(48, 480);
            this.l_DAW_QT_ChooseSSandP_Description2.Name = "l_DAW_QT_ChooseSSandP_Description2";
            this.l_DAW_QT_ChooseSSandP_Description2.Size = new System.Drawing.Size(384, 23);
            this.l_DAW_QT_ChooseSSandP_Description2.TabIndex = 3;
            this.l_DAW_QT_ChooseSSandP_Description2.Text = "and select whether or not a password is needed on resume.";
            // 
            // l_DAW_ET_Everything_Description3
            // 
            this.l_DAW_ET_Everything_Description3.Location = new System.Drawing.Point(64, 432);
            this.l_DAW_ET_Everything_Description3.Name = "l_DAW_ET_Everything_Description3";
            this.l_DAW_ET_Everything_Description3.Size = new System.Drawing.Size(304, 23);
            this.l_DAW_ET_Everything_Description3.TabIndex = 4;
            this.l_DAW_ET_Everything_Description3.Text = "get a happy message,";
            // 
            // l_DAW_QT_ChooseSSandP_Title
            // 
            this.l_DAW_QT_ChooseSSandP_Title.Location = new System.Drawing.Point(40, 216);
            this.l_DAW_QT_ChooseSSandP_Title.Name = "l_DAW_QT_ChooseSSandP_Title";
            this.l_DAW_QT_ChooseSSandP_Title.Size = new System.Drawing.Size(256, 23);
            this.l_DAW_QT_ChooseSSandP_Title.TabIndex = 5;
            this.l_DAW_QT_ChooseSSandP_Title.Text = "Choose ScreenSaver and Password option";
            // 
            // l_DAW_ET_Everything_Title
            // 
            this.l_DAW_ET_Everything_Title.Location = new System.Drawing.Point(40, 160);
            this.l_DAW_ET_Everything_Title.Name = "l_DAW_ET_Everything_Title";
            this.l_DAW_ET_Everything_Title.Size = new System.Drawing.Size(256, 23);
            this.l_DAW_ET_Everything_Title.TabIndex = 6;
            this.l_DAW_ET_Everything_Title.Text = "Modify and test all ScreenSaver settings";
            // 
            // l_DAW_S_ChooseSS_Title
            // 
            this.l_DAW_S_ChooseSS_Title.Location = new System.Drawing.Point(392, 40);
            this.l_DAW_S_ChooseSS_Title.Name = "l_DAW_S_ChooseSS_Title";
            this.l_DAW_S_ChooseSS_Title.Size = new System.Drawing.Size(328, 24);
            this.l_DAW_S_ChooseSS_Title.TabIndex = 7;
            this.l_DAW_S_ChooseSS_Title.Text = "Choose a Screen Saver";
            // 
            // l_DAW_S_ChooseSS_Description1
            // 
            this.l_DAW_S_ChooseSS_Description1.Location = new System.Drawing.Point(392, 64);
            this.l_DAW_S_ChooseSS_Description1.Name = "l_DAW_S_ChooseSS_Description1";
            this.l_DAW_S_ChooseSS_Description1.Size = new System.Drawing.Size(304, 23);
            this.l_DAW_S_ChooseSS_Description1.TabIndex = 8;
            this.l_DAW_S_ChooseSS_Description1.Text = "Select the desired screensaver, or none.";
            // 
            // l_DAW_S_ChooseSS_Description2
            // 
            this.l_DAW_S_ChooseSS_Description2.Location = new System.Drawing.Point(392, 88);
            this.l_DAW_S_ChooseSS_Description2.Name = "l_DAW_S_ChooseSS_Description2";
            this.l_DAW_S_ChooseSS_Description2.Size = new System.Drawing.Size(416, 23);
            this.l_DAW_S_ChooseSS_Description2.TabIndex = 9;
            this.l_DAW_S_ChooseSS_Description2.Text = "On resume from screensaver, choose whether a password is needed or not.";
            // 
            // l_DAW_S_ThankYou_Title
            // 
            this.l_DAW_S_ThankYou_Title.Location = new System.Drawing.Point(384, 160);
            this.l_DAW_S_ThankYou_Title.Name = "l_DAW_S_ThankYou_Title";
            this.l_DAW_S_ThankYou_Title.Size = new System.Drawing.Size(256, 16);
            this.l_DAW_S_ThankYou_Title.TabIndex = 10;
            this.l_DAW_S_ThankYou_Title.Text = "Thanks a bunch!";
            // 
            // l_DAW_S_ChooseWP_Title
            // 
            this.l_DAW_S_ChooseWP_Title.Location = new System.Drawing.Point(392, 224);
            this.l_DAW_S_ChooseWP_Title.Name = "l_DAW_S_ChooseWP_Title";
            this.l_DAW_S_ChooseWP_Title.Size = new System.Drawing.Size(248, 23);
            this.l_DAW_S_ChooseWP_Title.TabIndex = 11;
            this.l_DAW_S_ChooseWP_Title.Text = "Choose Windows Password Options";
            // 
            // StringHolder
            // 
            this.Controls.Add(this.l_DAW_S_ChooseWP_Title);
            this.Controls.Add(this.l_DAW_S_ThankYou_Title);
            this.Controls.Add(this.l_DAW_S_ChooseSS_Description2);
            this.Controls.Add(this.l_DAW_S_ChooseSS_Description1);
            this.Controls.Add(this.l_DAW_S_ChooseSS_Title);
            this.Controls.Add(this.l_DAW_ET_Everything_Title);
            this.Controls.Add(this.l_DAW_QT_ChooseSSandP_Title);
            this.Controls.Add(this.l_DAW_ET_Everything_Description3);
            this.Controls.Add(this.l_DAW_QT_ChooseSSandP_Description2);
            this.Controls.Add(this.l_DAW_QT_ChooseSSandP_Description1);
            this.Controls.Add(this.l_DAW_MenuText);
            this.Name = "StringHolder";
            this.Size = new System.Drawing.Size(832, 664);
            this.ResumeLayout(false);
        }
    #endregion
    }
}
