using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Drawing;

namespace VELVIVEX.CLI.Foundation.Controls
{
    /// <summary>
    /// Explanation:
    /// MSDN claims setting the DropDownWidth will cause the dropdown window to resize to whichever is the larger value DropDownWidth and ComboBox.Width 
    /// MSDN claims if the DropDownWidth is to small to fit the contents the rightmost portion of the dropdown will be cut off. But un fortunately this bug pops up when the combobox is not located in the primary screen. 
    /// 
    /// We analyzed Spy++ log and found that: When dropdown window is gonna be created the procedure of window "#32768( Apparently it is a desktop(white) window with no implementation)" will catch CB_GETDROPPEDSTATE message and replace the coordinates of expected dropdown window.  
    /// Oddly, the window procedure of "#32769(Apparently it is a dialog window with no implementation )" will handle WM_GETMINMAXINFO message and define the size for it. 
    /// 
    /// The solution here is to respond to the message of WM_CTLCOLOR*** sent from the combobox's child. In its handling procedure (WndProc) we move the window's position to the expected one 
    /// </summary>
    public class AutoComboBox : ComboBox
    {
        private const int SWP_NOSIZE = 0x0001;
        private const uint WM_CTLCOLORLISTBOX = 0x0134;

        private bool autoDropdownWidth = false;

        private System.ComponentModel.IContainer components;

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [Description("True means increase the dropdown window width to widest combobox item")]
        public bool AutoDropdownWidth
        {
            get { return this.autoDropdownWidth; }
            set { this.autoDropdownWidth = value; }
        }

        
        /// <summary>
        /// This is a hack. We catch the control's command to set the window's coordinate
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            // WM_CTLCOLORLISTBOX comes from the drop-down list while it is being prepared for
            // display, and its lParam is the list box window. That makes it the point to move the
            // list after the system has positioned it.
            if (m.Msg == WM_CTLCOLORLISTBOX)
            {
                // The screen is picked from the control's top-left corner, so on a multi-monitor
                // setup the check uses the monitor the combo box is on. It compares against that
                // monitor's working area, not its full bounds.
                Rectangle parentLocation = this.RectangleToScreen(this.ClientRectangle);
                Screen mainScreen = Screen.FromPoint(parentLocation.Location);

                // Dectect whether the dropdown window will be cut off
                if(parentLocation.X + this.DropDownWidth > mainScreen.WorkingArea.X+mainScreen.WorkingArea.Width)
                {
                    // Calculate the expected height of the dropped window
                    int droppedWindowHeight = 0;
                    int newDropdownTop = 0;
                    int newDropdownRight = 0;
                    // This estimate counts one ItemHeight per visible row, capped at
                    // MaxDropDownItems. With 20 items, MaxDropDownItems 8 and ItemHeight 15, that
                    // gives 120 px. Borders are not counted.
                    for (int i = 0; i < this.Items.Count && i < this.MaxDropDownItems; i++)
                    {
                        droppedWindowHeight += this.ItemHeight;
                    }
                    // Adjust the dropdown windows to make it go on top of parentLocation when it reachs the screen bottom
                    if (parentLocation.Y + parentLocation.Height + droppedWindowHeight > mainScreen.WorkingArea.Y+mainScreen.WorkingArea.Height)
                    {
                        // The list opens above the control, with 2 extra pixels of gap, when there
                        // is no room below it.
                        newDropdownTop = parentLocation.Top - droppedWindowHeight - 2;
                    }
                    else
                    {
                        newDropdownTop = parentLocation.Bottom;
                    }

                    // Slide to right to show the whole window
                    newDropdownRight = mainScreen.Bounds.X + mainScreen.WorkingArea.Width - this.DropDownWidth;
                    // SWP_NOSIZE keeps the size the list already has, so the zero cx and cy are
                    // ignored and only the position changes.
                    SetWindowPos(m.LParam, IntPtr.Zero, newDropdownRight, newDropdownTop, 0, 0, SWP_NOSIZE);
                
                }
            }
            // The base handler always runs, so the combo box still answers the message as usual
            // after the move.
            base.WndProc(ref m);
        }

        protected override void OnDropDown(EventArgs e)
        {
            // The width is recomputed before the base raises DropDown, so the list opens at the
            // new width even if items changed since the last drop.
            UpdateDropDownWidth();
            base.OnDropDown(e);
        }

        /// <summary>
        /// Adjust the width of dropdown
        /// We must monitor event of DropDown to do this because the list of items may be changed anytime
        /// </summary>
        private void UpdateDropDownWidth()
        {
            if (this.AutoDropdownWidth == false)
            {
                return;
            }
            Graphics g = this.CreateGraphics();
            // This resets to the control width on every drop, so a shorter item list shrinks the
            // drop-down back.
            this.DropDownWidth = this.Width;                                                      // default value    

            // Room for the scroll bar is reserved only when there are more items than rows shown.
            int vertScrollBarWidth = (this.Items.Count > this.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0; // width of vertical scroll bar
            // The item with the most characters is measured, which is not always the widest in
            // pixels. Seven extra letters are added as margin.
            int newWidth = (int)g.MeasureString(getMaxString() + "AAAAAAA", this.Font).Width + vertScrollBarWidth; // width of widest item

            // The width is capped at the working area width of the screen holding the control.
            if (newWidth > Screen.GetWorkingArea(this).Width)
            {
                newWidth = Screen.GetWorkingArea(this).Width;                                    // item may just as wide as screen
            }
            // The drop-down is never narrower than the control itself.
            if (newWidth > this.Width)
            {
                this.DropDownWidth = newWidth;                                                   // get value of new width
            }
            g.Dispose();
        }

        /// <summary>
        /// It seems no property and method provided to get the list in combobox so we will loop all of the items to find out the longest one
        /// </summary>
        /// <returns></returns>
        private string getMaxString()
        {
            // An empty list yields "", so the width comes from the padding alone.
            string maxString = "";
            foreach (object item in this.Items)
            {
                // Strictly greater, so among items of equal length the first one wins.
                if (item.ToString().Length > maxString.Length)
                {
                    maxString = item.ToString();
                }
            }
            return maxString;
        } // getMaxString

        #region Component Designer generated code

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

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        public AutoComboBox()
        {
            InitializeComponent();
        }

    }
}
