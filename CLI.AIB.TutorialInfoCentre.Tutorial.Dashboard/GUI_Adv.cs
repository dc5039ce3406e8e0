/*
 * A docked WinForms page with a label and a checkbox that carries a tooltip, shown and hidden as
 * its dashboard tree node is activated. Show takes the aspect and graphics caste from the node's
 * root, makes the control visible and sets the showing flag through DBAspectConnect. Hide and
 * Dispose both go through Reset, which hides the control, drops those references and clears the
 * flag through DBAspectDisconnect. Show and Hide are meant to alternate, since a second Show while
 * showing reaches the error report in DBAspectConnect.
 */
using System;
using System.ComponentModel;


using System.Drawing;
using System.Resources;

using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
namespace VELVIVEX.CLI.AIB.TutorialInfoCentre.Tutorial.Dashboard
{
	/// <summary>
	/// Summary description for GUIAdv.
	/// </summary>
	internal class GUI_Adv : UserControl
	{
   		#region Data
		private const string FORM_NAME = "GUI_Adv";
		private System.Windows.Forms.Label lblstrAdvancedTutorialPage;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.CheckBox checkBoxToolTipTest;

		private readonly StringHolder      stringHolder;

		private IDBAspect               iDBAspect;

		private IDBForm                 iDBForm;

		/// <summary>
		/// True between a DBAspectConnect and the matching DBAspectDisconnect; Reset reads it to
		/// decide whether a disconnect is due.
		/// </summary>
		private bool                    showing;

		private SGraphicsCaste          sGraphicsCaste;
		private ICaste                  iCaste;

		/// <summary>
		/// Set once by Dispose; Show, Hide and SetDefaults check it and throw
		/// ObjectDisposedException once it is set.
		/// </summary>
		private bool                    disposed;
		#endregion Data

		#region Construction
        internal GUI_Adv(StringHolder inStringHolder)
		{
			if (inStringHolder == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("inStringHolder");
			}

			stringHolder = inStringHolder;

            iDBForm      = DBUI.IDBForm;

			showing      = false;

			InitializeComponent();

			// Must follow InitializeComponent, which is what creates checkBoxToolTipTest.
			iDBForm.AddToolTip(checkBoxToolTipTest, stringHolder.lblstrToolTip.Text);

			Dock = DockStyle.Fill;

			// The page starts hidden and becomes visible only through Show.
			base.Hide();
		}

        #endregion Construction

		#region Tear Up/Tear Down
		private void Reset()
		{
			base.Hide();

			// The old aspect is captured before the field is cleared so the disconnect still
			// receives it.
			IDBAspect           oiDBAspect           = iDBAspect;

			iDBAspect                                = null;

			sGraphicsCaste                           = null;
			iCaste                                   = null;

			// Skipped when Show never connected, so Hide or Dispose on a page that was never shown
			// reaches no error report.
			if (showing)
			{
				DBAspectDisconnect (oiDBAspect);
			}
		}

		protected override void Dispose (bool disposing)
		{
			if (!disposed)
			{
				// Set before any cleanup so a second Dispose call does nothing.
				disposed = true;

				try
				{
					if (disposing)
					{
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
					// In finally so the base control is released even if Reset reports an error.
					base.Dispose (disposing);
				}
			}
		}
        #endregion Tear Up/Tear Down

		#region IUserControl
		/// <summary>
		/// Called when the tree node is activated.
		/// </summary>
		internal void Show (IDBTreeNodeLeaf nodeToShow)
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}

			if (nodeToShow == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("nodeToShow");
			}

			iDBAspect    = nodeToShow.Root.IDBAspect;
			
			// Precondition: the adapter's caste must hold an SGraphicsCaste; otherwise the cast
			// yields null and reading ICaste on the next line throws.
			sGraphicsCaste                           = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
			iCaste                                   = sGraphicsCaste.ICaste;

			base.Show();

			// Runs after base.Show, so the control is already visible when the showing flag is
			// set.
			DBAspectConnect (iDBAspect);
		}

		/// <summary>
		/// Called when any other tree node is activated.
		/// </summary>
		internal void Hide (IDBTreeNodeLeaf nodeToHide)
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}

			if (nodeToHide == null)
			{
				LogMessages.ReportNullArgumentAndThrowException ("nodeToHide");
			}

            Reset();
		}

		/// <summary>
		/// Called when the page is to display the configuration status.
		/// </summary>
		internal void SetDefaults()
		{
			if (disposed)
			{
				throw new ObjectDisposedException (FORM_NAME);
			}
		}

        private void Populate()
		{
			try
			{
				if (disposed)
				{
					throw new ObjectDisposedException (FORM_NAME);
				}
			}
			catch (Exception e)
			{
				LogMessages.Exception (e);
			}
		}

		private void  DBAspectConnect (IDBAspect myIDBAspect)
		{
			if (!showing)
			{
				showing = true;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException ("Attempted to connect more than once");
			}
		}

		private void  DBAspectDisconnect (IDBAspect myIDBAspect)
		{
			if (showing)
			{
				showing = false;
			}
			else
			{
				LogMessages.ReportErrorAndThrowException ("Attempted to connect more than once");
			}
		}
        #endregion IUserControl

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(GUI_Adv));
			this.lblstrAdvancedTutorialPage = new System.Windows.Forms.Label();
			this.checkBoxToolTipTest = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// lblstrAdvancedTutorialPage
			// 
			this.lblstrAdvancedTutorialPage.AccessibleDescription = resources.GetString("lblstrAdvancedTutorialPage.AccessibleDescription");
			this.lblstrAdvancedTutorialPage.AccessibleName = resources.GetString("lblstrAdvancedTutorialPage.AccessibleName");
			this.lblstrAdvancedTutorialPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrAdvancedTutorialPage.Anchor")));
			this.lblstrAdvancedTutorialPage.AutoSize = ((bool)(resources.GetObject("lblstrAdvancedTutorialPage.AutoSize")));
			this.lblstrAdvancedTutorialPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrAdvancedTutorialPage.Dock")));
			this.lblstrAdvancedTutorialPage.Enabled = ((bool)(resources.GetObject("lblstrAdvancedTutorialPage.Enabled")));
			this.lblstrAdvancedTutorialPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lblstrAdvancedTutorialPage.Font = ((System.Drawing.Font)(resources.GetObject("lblstrAdvancedTutorialPage.Font")));
			this.lblstrAdvancedTutorialPage.Image = ((System.Drawing.Image)(resources.GetObject("lblstrAdvancedTutorialPage.Image")));
			this.lblstrAdvancedTutorialPage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrAdvancedTutorialPage.ImageAlign")));
			this.lblstrAdvancedTutorialPage.ImageIndex = ((int)(resources.GetObject("lblstrAdvancedTutorialPage.ImageIndex")));
			this.lblstrAdvancedTutorialPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrAdvancedTutorialPage.ImeMode")));
			this.lblstrAdvancedTutorialPage.Location = ((System.Drawing.Point)(resources.GetObject("lblstrAdvancedTutorialPage.Location")));
			this.lblstrAdvancedTutorialPage.Name = "lblstrAdvancedTutorialPage";
			this.lblstrAdvancedTutorialPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrAdvancedTutorialPage.RightToLeft")));
			this.lblstrAdvancedTutorialPage.Size = ((System.Drawing.Size)(resources.GetObject("lblstrAdvancedTutorialPage.Size")));
			this.lblstrAdvancedTutorialPage.TabIndex = ((int)(resources.GetObject("lblstrAdvancedTutorialPage.TabIndex")));
			this.lblstrAdvancedTutorialPage.Text = resources.GetString("lblstrAdvancedTutorialPage.Text");
			this.lblstrAdvancedTutorialPage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrAdvancedTutorialPage.TextAlign")));
			this.lblstrAdvancedTutorialPage.Visible = ((bool)(resources.GetObject("lblstrAdvancedTutorialPage.Visible")));
			// 
			// checkBoxToolTipTest
			// 
			this.checkBoxToolTipTest.AccessibleDescription = resources.GetString("checkBoxToolTipTest.AccessibleDescription");
			this.checkBoxToolTipTest.AccessibleName = resources.GetString("checkBoxToolTipTest.AccessibleName");
			this.checkBoxToolTipTest.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("checkBoxToolTipTest.Anchor")));
			this.checkBoxToolTipTest.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("checkBoxToolTipTest.Appearance")));
			this.checkBoxToolTipTest.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("checkBoxToolTipTest.BackgroundImage")));
			this.checkBoxToolTipTest.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxToolTipTest.CheckAlign")));
			this.checkBoxToolTipTest.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("checkBoxToolTipTest.Dock")));
			this.checkBoxToolTipTest.Enabled = ((bool)(resources.GetObject("checkBoxToolTipTest.Enabled")));
			this.checkBoxToolTipTest.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("checkBoxToolTipTest.FlatStyle")));
			this.checkBoxToolTipTest.Font = ((System.Drawing.Font)(resources.GetObject("checkBoxToolTipTest.Font")));
			this.checkBoxToolTipTest.Image = ((System.Drawing.Image)(resources.GetObject("checkBoxToolTipTest.Image")));
			this.checkBoxToolTipTest.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxToolTipTest.ImageAlign")));
			this.checkBoxToolTipTest.ImageIndex = ((int)(resources.GetObject("checkBoxToolTipTest.ImageIndex")));
			this.checkBoxToolTipTest.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("checkBoxToolTipTest.ImeMode")));
			this.checkBoxToolTipTest.Location = ((System.Drawing.Point)(resources.GetObject("checkBoxToolTipTest.Location")));
			this.checkBoxToolTipTest.Name = "checkBoxToolTipTest";
			this.checkBoxToolTipTest.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("checkBoxToolTipTest.RightToLeft")));
			this.checkBoxToolTipTest.Size = ((System.Drawing.Size)(resources.GetObject("checkBoxToolTipTest.Size")));
			this.checkBoxToolTipTest.TabIndex = ((int)(resources.GetObject("checkBoxToolTipTest.TabIndex")));
			this.checkBoxToolTipTest.Text = resources.GetString("checkBoxToolTipTest.Text");
			this.checkBoxToolTipTest.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("checkBoxToolTipTest.TextAlign")));
			this.checkBoxToolTipTest.Visible = ((bool)(resources.GetObject("checkBoxToolTipTest.Visible")));
			// 
			// GUI_Adv
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.checkBoxToolTipTest);
			this.Controls.Add(this.lblstrAdvancedTutorialPage);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "GUI_Adv";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.ResumeLayout(false);
		}
		#endregion
	}
}
