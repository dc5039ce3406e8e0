/*
 * Holds a WinForms user control for the advanced tutorial page, with one label and one checkbox.
 * Show reads the aspect and caste from the page, registers the tooltip text on the checkbox, makes
 * the control visible and then marks it connected. Hide and Dispose both go through Reset, which
 * hides the control, clears the captured references and marks it disconnected. The showing flag
 * forces connect and disconnect to alternate. A second connect throws, and so does a disconnect
 * while not showing, so Reset only disconnects when the flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.TutorialInfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Summary description for GUI_Adv.
	/// </summary>
	internal class GUI_Adv : System.Windows.Forms.UserControl, IDBPageForm
    {
        private const string FORM_NAME = "GUI_Adv";

        private Label lblstrAdvancedTutorialPage;
 
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
        private CheckBox checkBoxToolTipTest;

        // DO NOT hold references to any child windows here to support their garbage collection
        private IDBAspect iDBAspect;
        /// <summary>
        /// Set once in the constructor. Show reads DBUI.IDBForm again rather than using this field.
        /// </summary>
        private IDBForm iDBForm;
        /// <summary>
        /// True between a connect and the matching disconnect; guards against connecting twice.
        /// </summary>
        private bool showing;
        SGraphicsCaste sGraphicsCaste;
        ICaste iCaste;

        /// <summary>
        /// Once set, Show, Hide and SetDefaults throw ObjectDisposedException.
        /// </summary>
        bool disposed;

		internal GUI_Adv()
		{
            iDBForm = DBUI.IDBForm;
            showing = false;
			InitializeComponent();
            ResourceManager.ApplyResources(this);
            // The control starts hidden and only becomes visible through Show(IDBTreePage).
            Hide();
		}

        private void Reset()
        {
            Hide();

            // Saved before the fields are cleared, so the disconnect below still receives the
            // aspect that was connected.
            IDBAspect myIDBAspect = iDBAspect;

            iDBAspect = null;
            sGraphicsCaste = null;
            iCaste = null;

            // Skipped when the control was never shown or was already hidden, because
            // DBAspectDisconnect throws when not showing.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }


		/// <summary> 
		/// Clean up any resources being used. Don't call IDisposable.Dispose, instead call RemoveClient() on IDBForm to invoke Dispose();
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (!disposed) // only dispose once
			{
				disposed = true;
				try
				{
					if (disposing)
					{
                        // Reset runs only for explicit disposal, because it touches managed
                        // objects and the control's visibility.
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
				}
				finally
				{
					// In finally so the base control is always disposed, even if Reset throws from
					// the disconnect check.
					base.Dispose( disposing );
				}
			}
		}
		

        #region IDBForm Implementation


        public void Show(IDBTreePage pageToShow)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }

            IDBForm iDBForm_ = DBUI.IDBForm;
            StringHolder stringHolder_ = DB_TutorialInfoCentre.stringHolder;
            // The tooltip is registered only when both the dashboard form and the shared string
            // holder exist; otherwise the checkbox shows without one.
            if ((iDBForm_ != null) && (stringHolder_ != null))
            {
                iDBForm_.AddToolTip(checkBoxToolTipTest, stringHolder_.lblstrToolTip.Text);
            }

            // The aspect and caste are captured before the control is shown and connected, so they
            // are in place when the showing flag turns true.
            iDBAspect = pageToShow.IDBAspect;

            sGraphicsCaste = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            iCaste = sGraphicsCaste.ICaste;

            Show();
            
            
            // Throws if the control is already showing, because only Reset clears the flag; a
            // second Show needs a Hide in between.
            DBAspectConnect(iDBAspect);
        }

        /// <summary>
        /// pageToHide is not used; only the page to show is checked and shown.
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            if (pageToShow == null) { LogMessages.ReportNullArgumentAndThrowException("pageToShow"); }
            
            Show(pageToShow);
        }

        public void Hide(IDBTreePage pageToHide)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            Reset();
        }

        /// <summary>
        /// pageToShow is not used; the call only hides pageToHide.
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            if (pageToHide == null) { LogMessages.ReportNullArgumentAndThrowException("pageToHide"); }

            Hide(pageToHide);
        }

        /// <summary>
        /// Does nothing beyond the disposal check; there are no defaults to apply.
        /// </summary>
        public void SetDefaults()
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            return;
        }

        #endregion

        /// <summary>
        /// Any exception, including the disposal check, is logged rather than passed to the caller.
        /// </summary>
        private void Populate()
        {
            try
            {
                if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }

        #region IDBPageForm Methods

        /// <summary>
        /// Always false for this page.
        /// </summary>
        public bool ShowDefault()
        {
            return false;
        }

        #endregion

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (showing)
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
            else
            {
                showing = true;
               
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (showing)
            {
                showing = false;
               
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }   

		#region Windows Forms Designer Generated Code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_Adv));
            this.lblstrAdvancedTutorialPage = new System.Windows.Forms.Label();
            this.checkBoxToolTipTest = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();

            // 
            // lblstrAdvancedTutorialPage
            // 

            this.lblstrAdvancedTutorialPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrAdvancedTutorialPage, "lblstrAdvancedTutorialPage");
            this.lblstrAdvancedTutorialPage.Name = "lblstrAdvancedTutorialPage";
            
            // 
            // checkBoxToolTipTest
            // 

            resources.ApplyResources(this.checkBoxToolTipTest, "checkBoxToolTipTest");
            this.checkBoxToolTipTest.Name = "checkBoxToolTipTest";
            this.Controls.Add(this.checkBoxToolTipTest);
            
            // 
            // GUI_Adv
            // 
            this.Controls.Add(this.lblstrAdvancedTutorialPage);
            resources.ApplyResources(this, "$this");
            this.Name = "GUI_Adv";

            this.Load += new System.EventHandler(this.GUI_Adv_Load);
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Wired to Load in InitializeComponent, but does nothing.
        /// </summary>
        private void GUI_Adv_Load(object sender, EventArgs e)
        {
            
        }

	
	}
}
