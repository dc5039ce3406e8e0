/*
 * Owner-drawn ListView that stays in details view with full-row selection and lets rows of type
 * EXListViewItem be disabled. A disabled row is blocked at several points: WndProc drops mouse
 * clicks over it, OnItemCheck skips its ItemCheck event, the SelectedIndexChanged handler moves
 * the selection off it, and DrawSubItem paints it grayed. DrawSubItem hands each cell to
 * EXListViewSubItem.DoDraw, which returns the x where drawing stopped. That width is stored in
 * EXColumnHeader.AutoWidth, which the ColumnContent resize methods and OnColumnWidthChanging read
 * back. Item tool tips come from a balloon tool tip driven by ItemMouseHover.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Runtime.InteropServices;

namespace VELVIVEX.CLI.Foundation.Client.Controls
{
    /// <summary>
    /// The designer and toolbox attributes reuse the stock ListView designer and bitmap, so in the
    /// designer this control appears as an ordinary ListView.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [DefaultEvent("SelectedIndexChanged")]
    [DefaultProperty("Items")]
    [Designer("System.Windows.Forms.Design.ListViewDesigner, System.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [Docking(DockingBehavior.Ask)]
    [ToolboxBitmap(typeof(ListView))]
    public class DetailListView : ListView
    {
        #region Consts
        /// <summary>
        /// Raw Win32 SendMessage; in this class it is called only from ScrollMe, always with the
        /// control's own handle.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, uint m, int wParam, int lParam);

        /// <summary>
        /// Pixel padding placed before the first element drawn in a cell and after each image drawn
        /// by EXListViewSubItem.DoDraw. It is static, so changing it affects every DetailListView.
        /// </summary>
        internal static int GapBetweenControls = 5;
        #endregion

        #region Fields
        /// <summary>
        /// Fill used for a selected row while the list has focus; when null, DrawSubItem falls back
        /// to SystemBrushes.Highlight.
        /// </summary>
        Brush _highlightbrush;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Shows an item's ToolTipText when ShowItemToolTips is on; the native item tool tips stay
        /// disabled.
        /// </summary>
        private BallonToolTip ballonToolTip1;

        /// <summary>
        /// Set by WndProc when one of two header notification codes arrives, then read and cleared
        /// by the next OnColumnWidthChanging.
        /// </summary>
        bool _autoResizing = false;

        /// <summary>
        /// Re-entrancy guard: cleared while the selection handler changes Selected itself, so the
        /// SelectedIndexChanged events raised by those changes are ignored.
        /// </summary>
        bool _selectedItemChanged = true;

        /// <summary>
        /// Index of the last enabled item that was selected, or -1 if none is known; it decides
        /// which way to skip past a disabled item.
        /// </summary>
        int _lastSelectedIndex = -1;
        #endregion


        #region Constructor
        public DetailListView()
        {
            // Must run first, because it creates ballonToolTip1, which the hover handler and the
            // ShowItemToolTips setter use.
            InitializeComponent();

            // Goes through the hiding OwnerDraw property, which always sets the base to true;
            // owner draw is what makes DrawColumnHeader and DrawSubItem fire.
            OwnerDraw = true;

            this.View = View.Details;

            this.FullRowSelect = true;

            // Reduce flicker with double buffering (enabling DoubleBuffered sets 
            // the appropriate ControlStyles flags)
            this.DoubleBuffered = true;

            // Written to the base directly, because the hiding ShowItemToolTips property only
            // tracks the balloon tips.
            base.ShowItemToolTips = false;

            // use ControlStyles flags for better performance:
            this.SetStyle(
               ControlStyles.Opaque |
               ControlStyles.AllPaintingInWmPaint |
               ControlStyles.OptimizedDoubleBuffer, true);

            // listen to notification messages:
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);

            // ControlStyles.ResizeRedraw:
            // Controls the redrawing of the control when it is resized.
            // If true, the control is redrawn when it is resized. 
            // If false, the existing image is used.
            this.SetStyle(ControlStyles.ResizeRedraw, true);

            // The hover handler is only stored here, not subscribed; the ShowItemToolTips setter
            // adds or removes it. Since _showItemToolTips starts false, hover tips stay off until
            // that property is set to true.
            _listViewItemMouseHoverEventHandler = DetailListView_ItemMouseHover;
            this.SelectedIndexChanged += DetailListView_SelectedIndexChanged;
            this.DrawColumnHeader += DetailListView_DrawColumnHeader;
            this.MouseDown += this_MouseDown;
            this.DrawSubItem += this_DrawSubItem;
        }
        #endregion

        #region Override Method

        protected override void WndProc(ref Message m)
        {
            int msg = m.Msg;

            // Messages 276, 277 and 522 skip the checks below and only focus the control before
            // default processing.
            if (msg != 276 && msg != 277 && msg != 522)
            {
                if (msg == 78) // WM_NOTIFY
                {
                    WindowsAPINotification.NMHEADER header = WindowsAPINotification.NMHEADER.GetNotificationHeader(m);

                    // Either of these two header notification codes sets _autoResizing, so that
                    // the next column width change is checked against AutoWidth.
                    if (header.code == -305 || header.code == -325)
                    {
                        _autoResizing = true;
                    }
                }
                else if (msg == 513 || msg == 515 || msg == 516 || msg == 518)
                {
                    // LParam packs x in the low 16 bits and y in the high 16 bits; the short casts
                    // keep the sign. For example, 0x00320010 gives x = 16 and y = 50.
                    short x = (short)((int)m.LParam);
                    short y = (short)((int)m.LParam >> 16);

                    // GetItemAt returns null away from any row, and the cast gives null for a
                    // plain ListViewItem, so those clicks go on to base processing.
                    EXListViewItem item = this.GetItemAt(x, y) as EXListViewItem;
                    if (item != null && !item.Enabled)
                    {
                        // Returning without calling base.WndProc drops the click, so a disabled
                        // row cannot be selected or toggled with the mouse.
                        return;
                    }
                }
            }
            else
            {
                this.Focus();
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Hides the base method. In ColumnContent mode an EXColumnHeader takes the width measured
        /// during painting, and any other column is left unchanged. Until the column has been
        /// custom painted, AutoWidth is still -1, which a ColumnHeader treats as size-to-content.
        /// Other modes use the base behavior.
        /// </summary>
        public void AutoResizeColumn(int columnIndex, ColumnHeaderAutoResizeStyle headerAutoResize)
        {
            if (headerAutoResize == ColumnHeaderAutoResizeStyle.ColumnContent)
            {
                if (this.Columns[columnIndex] is EXColumnHeader)
                {
                    ((EXColumnHeader)this.Columns[columnIndex]).Width =
                        ((EXColumnHeader)this.Columns[columnIndex]).AutoWidth;
                }
            }
            else
            {
                base.AutoResizeColumn(columnIndex, headerAutoResize);
            }
        }

        public void AutoResizeColumns(ColumnHeaderAutoResizeStyle headerAutoResize)
        {
            if (headerAutoResize == ColumnHeaderAutoResizeStyle.ColumnContent)
            {
                // Column 0 uses the base measurement, because enabled rows in that column are
                // drawn by default and never update its AutoWidth.
                base.AutoResizeColumn(0, headerAutoResize);

                for (int index = 1; index < this.Columns.Count; index++)
                {
                    if (this.Columns[index] is EXColumnHeader)
                    {
                        ((EXColumnHeader)this.Columns[index]).Width = ((EXColumnHeader)this.Columns[index]).AutoWidth;
                    }
                }
            }
            else
            {
                base.AutoResizeColumns(headerAutoResize);
            }
        }

        /// <summary>
        /// Disabled rows return without calling base, so ItemCheck subscribers are not told of a
        /// change on them; rows that are not EXListViewItem always pass through.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (this.Items[ice.Index] is EXListViewItem)
            {
                EXListViewItem item = this.Items[ice.Index] as EXListViewItem;
                if (!item.Enabled)
                {
                    return;
                }
            }

            base.OnItemCheck(ice);
        }

        protected override void OnNotifyMessage(Message m)
        {
            // This runs only because the constructor sets ControlStyles.EnableNotifyMessage.
            if (m.Msg == 0x14)
            {
                // Suppress WM_ERASEBKGND.
                m.Msg = 0x0000;
            }

            base.OnNotifyMessage(m);
        }

        protected override void OnColumnWidthChanging(ColumnWidthChangingEventArgs e)
        {
            // Temporary hack:
            // When autoresize is set, prevent width from being 
            // set smaller than required to show all
            // column data, at least until autoresize maintains
            // this automatically.
            if (_autoResizing)
            {
                // The flag is cleared before the check, so only the first width change after a
                // header notification is guarded. For example, with AutoWidth 120 a request for 80
                // is raised to 120 and cancelled, while 150 goes through.
                _autoResizing = false;

                if (this.Columns[e.ColumnIndex] is EXColumnHeader &&
                    e.NewWidth < ((EXColumnHeader)this.Columns[e.ColumnIndex]).AutoWidth)
                {
                    // Prevent size smaller than autoresize setting.
                    // Pre - Framework 2.0 this will prevent 
                    // resizing the column on screen.
                    e.NewWidth = ((EXColumnHeader)this.Columns[e.ColumnIndex]).AutoWidth;
                    e.Cancel = true; // Framework 2.0 needs this
                }
            }

            base.OnColumnWidthChanging(e);
        }

        #endregion

        #region Property

        [DefaultValue(View.Details)]
        [Category("Appearance")]
        [Browsable(false)]
        public new View View
        {
            // Always reports Details, and the setter ignores its value, so code typed as
            // DetailListView cannot switch views.
            get { return View.Details; }
            set { base.View = View.Details; }
        }

        [Browsable(false)]
        public Brush HighlightBrush
        {
            // Not owned by the control; the caller keeps the brush alive while the list is
            // painted.
            get { return _highlightbrush; }
            set { _highlightbrush = value; }
        }

        [Browsable(false)]
        [Category("Behavior")]
        [DefaultValue(true)]
        public new bool OwnerDraw
        {
            // Like View, fixed to true whatever value is assigned, because all the disabled-row
            // painting depends on owner draw.
            get { return true; }
            set { base.OwnerDraw = true; }
        }

        [Category("Behavior")]
        [DefaultValue(true)]
        [Browsable(false)]
        public new bool FullRowSelect
        {
            get { return true; }
            set { base.FullRowSelect = true; }
        }

        /// <summary>
        /// Backing value for the balloon-tip mode; the Windows item tool tip stays off whatever
        /// this holds.
        /// </summary>
        bool _showItemToolTips = false;
        ListViewItemMouseHoverEventHandler _listViewItemMouseHoverEventHandler;
        [DefaultValue(true)]
        [Browsable(false)]
        [Category("Behavior")]
        public new bool ShowItemToolTips
        {
            get { return _showItemToolTips; }
            set
            {
                // Acting only on an actual change keeps the hover handler from being subscribed
                // twice.
                if (_showItemToolTips != value)
                {
                    _showItemToolTips = value;

                    //NOT use test windows control ToolTip, use ItemMouseHover instead
                    base.ShowItemToolTips = false;
                    if (_showItemToolTips)
                    {
                        if (_listViewItemMouseHoverEventHandler != null)
                        {
                            this.ItemMouseHover += _listViewItemMouseHoverEventHandler;
                        }
                    }
                    else
                    {
                        if (_listViewItemMouseHoverEventHandler != null)
                        {
                            this.ItemMouseHover -= _listViewItemMouseHoverEventHandler;
                            // Clears any balloon text left from the last hover, so a stale tip
                            // does not linger after tips are turned off.
                            ballonToolTip1.SetToolTip(this, string.Empty);
                        }
                    }

                }
            }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Keeps the selection off disabled rows. If the newly selected item is disabled, it is
        /// deselected and the scan moves the same way the user moved, to the nearest enabled item.
        /// For example, with items 0 to 4, item 3 disabled and _lastSelectedIndex 2, selecting 3
        /// scans from 4 upward. Moving from 4 to 3 scans from 2 down to 0. If nothing is found, the
        /// last enabled item is reselected if it still exists and is enabled; otherwise the memory
        /// is reset to -1. Only the first selected item is checked.
        /// </summary>
        void DetailListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_selectedItemChanged && this.SelectedItems.Count > 0)
            {
                EXListViewItem item = this.SelectedItems[0] as EXListViewItem;
                if (item != null)
                {
                    if (!item.Enabled)
                    {
                        // Setting Selected below raises SelectedIndexChanged again, and this guard
                        // makes that nested call do nothing.
                        _selectedItemChanged = false;

                        // Read before deselecting, because SelectedIndices changes once Selected
                        // is set to false.
                        int index = this.SelectedIndices[0];
                        item.Selected = false;

                        // With no remembered index, as when the first selection made is a disabled
                        // row, the row is simply deselected and nothing else is selected.
                        if (_lastSelectedIndex != -1)
                        {
                            bool bFind = false;
                            if (index > _lastSelectedIndex)
                            {
                                index++;
                                if (index < this.Items.Count)
                                {
                                    for (int i = index; i < this.Items.Count; i++)
                                    {
                                        if ((this.Items[i] as EXListViewItem).Enabled)
                                        {
                                            this.Items[i].Focused = true;
                                            this.Items[i].Selected = true;
                                            _lastSelectedIndex = i;
                                            bFind = true;
                                            break;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                index--;
                                if (index >= 0)
                                {
                                    for (int i = index; i >= 0; i--)
                                    {
                                        if ((this.Items[i] as EXListViewItem).Enabled)
                                        {
                                            this.Items[i].Focused = true;
                                            this.Items[i].Selected = true;
                                            _lastSelectedIndex = i;
                                            bFind = true;
                                            break;
                                        }
                                    }
                                }
                            }

                            if (!bFind)
                            {
                                // The bound check covers items removed since _lastSelectedIndex
                                // was recorded.
                                if (_lastSelectedIndex < this.Items.Count && (this.Items[_lastSelectedIndex] as EXListViewItem).Enabled)
                                {
                                    this.Items[_lastSelectedIndex].Focused = true;
                                    this.Items[_lastSelectedIndex].Selected = true;
                                }
                                else
                                {
                                    _lastSelectedIndex = -1;
                                }
                            }
                        }

                        _selectedItemChanged = true;
                    }
                    else
                    {
                        // Only an enabled selection is remembered, so the skip direction is always
                        // measured from a row the user could select.
                        _lastSelectedIndex = this.SelectedIndices[0];
                    }
                }
            }
        }

        void DetailListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            // Column headers are always drawn by the system; only cells are custom drawn.
            e.DrawDefault = true;
        }


        /// <summary>
        /// When the clicked cell starts left of the visible area, its negative left edge, for
        /// example -40, is passed to ScrollMe as the x argument. Clicks that hit no sub-item are
        /// ignored.
        /// </summary>
        void this_MouseDown(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hti = this.HitTest(e.X, e.Y);
            ListViewItem.ListViewSubItem subItem = hti.SubItem;
            if(subItem == null)
            {
                return;
            }

            int left = subItem.Bounds.Left;
            if (left < 0)
            {
                this.ScrollMe(left, 0);
            }
        }

        void DetailListView_ItemMouseHover(object sender, ListViewItemMouseHoverEventArgs e)
        {
            // Checked again even though the handler is only subscribed while tips are on. A plain
            // ListViewItem leaves the previous balloon text in place.
            if (_showItemToolTips)
            {
                
                EXListViewItem tagListViewItem = e.Item as EXListViewItem;
                if (tagListViewItem != null)
                {
                    ballonToolTip1.SetToolTip(this, tagListViewItem.ToolTipText);
                }
            }

        }

        /// <summary>
        /// Enabled rows in column 0 use default drawing. Every other cell is painted here: the
        /// background, then the selection fill, then a check box for column 0, then the sub-item's
        /// images and text. The x where drawing stopped widens the column's AutoWidth. For example,
        /// with Bounds.X 100, x starts at 105; a 13-wide check box takes it to 118, a 16-wide image
        /// plus the gap to 139, and 40 pixels of text to 179, so AutoWidth becomes at least 79.
        /// </summary>
        void this_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            EXListViewItem item = e.Item as EXListViewItem;
            if (item == null)
            {
                return;
            }

            if (e.ColumnIndex == 0 && item.Enabled)
            {
                e.DrawDefault = true;
                return;
            }

            e.DrawBackground();

            int x = e.Bounds.X + GapBetweenControls;

            EXListViewSubItem subItem = null;

            EXColumnHeader columnHeader = this.Columns[e.ColumnIndex] as EXColumnHeader;



            if (!item.Enabled)
            {
                // A disabled row is forced out of focus and selection while it is painted, so the
                // highlight below never appears on it.
                item.Focused = false;
                item.Selected = false;
            }

            if (item.Selected)
            {
                // A selected row in a list without focus gets ButtonFace, so the selection stays
                // visible but muted.
                if (item.ListView != null && !item.ListView.Focused)
                {
                    e.Graphics.FillRectangle(SystemBrushes.ButtonFace, e.Bounds);
                }
                else
                {
                    if (_highlightbrush != null)
                    {
                        e.Graphics.FillRectangle(_highlightbrush, e.Bounds);
                    }
                    else
                    {
                        e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
                    }
                }
            }

            if (e.ColumnIndex == 0)
            {
                // Enabled rows returned earlier for column 0, so here the row is always disabled
                // and the state ends as CheckedDisabled or UncheckedDisabled.
                if (this.CheckBoxes)
                {
                    // Draw check box
                    CheckBoxState cbstateNeedCheck = CheckBoxState.UncheckedNormal;
                    if (!item.Enabled)
                    {
                        if (item.Checked)
                        {
                            cbstateNeedCheck = CheckBoxState.CheckedDisabled;
                        }
                        else
                        {
                            cbstateNeedCheck = CheckBoxState.UncheckedDisabled;
                        }
                    }

                    CheckBoxRenderer.RenderMatchingApplicationState = true;

                    Point pTickImageLocation = new Point();
                    Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(e.Graphics, cbstateNeedCheck);
                    pTickImageLocation.X = x;
                    // Centres the glyph vertically; for example, Bounds.Y 40, height 20 and a
                    // 13-pixel glyph give 40 + 10 - 6 = 44.
                    pTickImageLocation.Y = e.Bounds.Location.Y + (e.Bounds.Height / 2) - (checkBoxSize.Height / 2);

                    CheckBoxRenderer.DrawCheckBox(e.Graphics, pTickImageLocation, cbstateNeedCheck);
                    x += checkBoxSize.Width;
                }

                // Column 0 has no EXListViewSubItem of its own, so a temporary one is built from
                // the row's text, enabled state and ImageList image on every paint.
                subItem = new EXListViewSubItem(e.Item as EXListViewItem);

            }
            else
            {
                // Other columns are custom drawn only when their sub-item is an EXListViewSubItem.
                subItem = e.SubItem as EXListViewSubItem;
            }



            if (subItem == null)
            {
                // Not an EXListViewSubItem, use default drawing
                e.DrawDefault = true;

            }
            else
            {
                // Copies the row state, so a sub-item is grayed whenever its row is disabled,
                // whatever its own flag held.
                subItem.Enabled = item.Enabled;

                x = subItem.DoDraw(e, x, this.Columns[e.ColumnIndex] as EXColumnHeader);
            }

            if (columnHeader != null)
            {
                // AutoWidth only grows: content that gets narrower, or rows that are removed,
                // never shrink it.
                columnHeader.AutoWidth = Math.Max(columnHeader.AutoWidth, (x - e.Bounds.X));
            }
        }

        void ScrollMe(int x, int y)
        {
            // Sends message 0x1014 synchronously to this control, with x as wParam and y as
            // lParam.
            SendMessage(this.Handle, 0x1014, x, y);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ballonToolTip1 = new VELVIVEX.CLI.Foundation.Client.Controls.BallonToolTip(this.components);
            this.SuspendLayout();
            this.ResumeLayout(false);

        }
        #endregion


        #endregion

    }
}
