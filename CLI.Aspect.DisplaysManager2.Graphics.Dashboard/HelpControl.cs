/*
 * Shows paged help text in a popup panel. SetHelpContent stores a title and an array of pages and
 * shows the first page. The Next and Prev picture boxes step a page index through the array and
 * switch their own visibility at each end. ShowHelpContent places the popup above a point and
 * pulls it back inside the right edge of the given bounds. Hiding the control resets it to the
 * first page and reapplies the stored content.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    public partial class HelpControl : UserControl
    {
        #region Constructor

        public HelpControl()
        {
            InitializeComponent();

            // Runs after InitializeComponent, which creates the panel whose region is copied here.
            Region = this.customToolTipPanel1.Region;
        }
        #endregion

        public void ShowHelpContent(Point location, Rectangle bounds)
        {
            //set the location of the help control pops showing the mouse pointer
            //as the tip corner
            
            this.Location = new Point(location.X, location.Y - ClientRectangle.Height);

            int overRightBorder = 0;
            // Take location (500,300), a 380x200 control and bounds 800 wide at X 0: Location
            // becomes (500,100) and overRightBorder is 80, so X moves to 420 and the tip corner
            // moves to (80,200). A zero bounds width skips this step, and the corner is only set
            // when the control overflows.
            if (bounds.Width != 0)
            {
                overRightBorder = this.Location.X + ClientRectangle.Width - (bounds.X + bounds.Width);

                if (overRightBorder > 0)
                {
                    this.Location = new Point(this.Location.X - overRightBorder, this.Location.Y);

                    this.customToolTipPanel1.CornerLocation =
                        new Point(overRightBorder, ClientRectangle.Height);
                }   
            }
        }

        public void SetHelpContent(string helpTitle, params string[] helpPages)
        {
            try
            {
                //set the title
                if (helpTitle != null)
                {
                    lblHelpTitle.Text = helpTitle;
                    HelpTitle_ = helpTitle;
                }

                //set the panel content
                if (helpPages != null)
                {
                    //set the default panel
                    HelpPages_ = helpPages;

                    // An empty array is stored but leaves the page label unchanged, and Next shows
                    // only for two or more pages. Pages_ and Prev are not reset here; the
                    // VisibleChanged handler does that.
                    if (HelpPages_.Length > 0)
                    {
                        lblHelpPage.Text = HelpPages_.GetValue(0) as string;

                        if (HelpPages_.Length > 1)
                        {
                            pbNext.Visible = true;
                        }
                    }
                }
            }
            catch (Exception)
            {
                LogMessages.LogError("Failed to set the help contents");
            }
        }

        private void pbNext_Click(object sender, EventArgs e)
        {
            if (Pages_ + 1 < HelpPages_.Length)
            {
                lblHelpPage.Text = HelpPages_.GetValue(++Pages_) as string;

                if (Pages_ == HelpPages_.Length - 1)
                {
                    pbPrev.Visible = true;
                    pbNext.Visible = false;
                }
                else
                {
                    pbPrev.Visible = true;
                    pbNext.Visible = true;
                }
            }
        }

        private void pbPrev_Click(object sender, EventArgs e)
        {
            if (Pages_ != 0)
            {
                lblHelpPage.Text = HelpPages_.GetValue(--Pages_) as string;

                if (Pages_ == 0)
                {
                    pbPrev.Visible = false;
                    pbNext.Visible = true;
                }
                else
                {
                    pbPrev.Visible = true;
                    pbNext.Visible = true;
                }
            }
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            Visible = false;
        }

        private void HelpControl_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                // The arrows are hidden and the index reset before SetHelpContent runs, so it
                // shows the first page again and re-enables Next when there are more pages.
                Pages_ = 0;
                pbNext.Visible = false;
                pbPrev.Visible = false;

                SetHelpContent(HelpTitle_, HelpPages_);
            }
        }
    }
}
