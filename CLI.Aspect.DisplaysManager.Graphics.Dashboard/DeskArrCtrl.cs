/*
 * Lays out the machine's displays as draggable rectangles inside a Windows Forms control, so the
 * user can rearrange them, pick the primary display, enable displays and flash an identify overlay
 * on each screen. Populate reads the form's DMInfo list, packs it into a flat arrangement list,
 * creates one UIDisplayNode per present display, scales the nodes to the control and shows
 * scrollbars when a minimum node size forces the layout past the visible area. Mouse handlers on
 * each node select it, drag it and scroll the view while it sits past an edge. On release they
 * turn the node's position back into desktop coordinates. Node events and the control's own events
 * feed one flow: each On* method raises a public event whose first handler is a private method
 * wired in the constructor. That handler builds the flat CurrentSettings list and asks the form's
 * graphics object to recalculate, queue changes or auto-apply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.Common;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    internal sealed class DeskArrCtrl : UserControl
    {
        #region Private Database
        /// <summary>
        /// Prefix for each node's Name; the node's OS adapter index is appended, so index 3 gives
        /// "Display3".
        /// </summary>
        private static readonly string DISPLAY = "Display";
        /// <summary>
        /// How long, in milliseconds, the identify overlays stay up. The UI thread sleeps for this
        /// time in deskArrCtrl_identify.
        /// </summary>
        private static readonly int IDENTIFY_TIME = 2000;
        /// <summary>
        /// After scaling to screen space, Populate enlarges every node until the smallest one is at
        /// least this wide or MIN_NODE_HEIGHT high, whichever needs the larger factor.
        /// </summary>
        internal static readonly int MIN_NODE_WIDTH = 32;
        internal static readonly int MIN_NODE_HEIGHT = 24;
        /// <summary>
        /// Margin in pixels kept between the node layout and the control's edges. It is also taken
        /// off the scrollbar maximum when a scroll is clamped.
        /// </summary>
        private static readonly int GAP_SPACE = 10;
        private static readonly string pointCross_Name = "pointCross.cur";
        private static readonly string pRC_Name = "pRC.ani";
        private static readonly string Core_Static_Name = "Core-Static";
        /// <summary>
        /// Pixels moved per scroll step while a dragged node sits past an edge; one step is taken
        /// per mouse-move event.
        /// </summary>
        internal static readonly int SCROLL_DISTANCE = 1;
        /// <summary>
        /// How far past an edge a dragged node must be before scrolling starts. At zero the node
        /// has to be fully outside the control.
        /// </summary>
        internal static readonly int SCROLL_GAP_SPACE = 0;

        private readonly Graphics.StringHolder stringHolder;
        private readonly IDisplaysManagerGenericForm iDMForm;
        /// <summary>
        /// Manner of the currently selected display, taken from its MapInfo in Populate. PB_MUp
        /// uses it to choose which enable prompt to show.
        /// </summary>
        private Mannerism currentManner;
        /// <summary>
        /// Id (DEM adapter index) of the selected display, not a position in dispNodes. Set it
        /// through SelectedDisplay so the Selected flags stay in step.
        /// </summary>
        private int _selDisplay;
        /// <summary>
        /// Holds the UIDisplayNode objects in the order Populate added them, with the primary
        /// first. Every GetNode lookup and bounding-box pass walks this list.
        /// </summary>
        private ArrayList dispNodes;
        private UIDisplayNode primaryDisplay;
        /// <summary>
        /// Last node dropped while active. CurrentSettings flags its DMInfo as changed.
        /// </summary>
        private UIDisplayNode changedNode;
        /// <summary>
        /// Mouse position inside the node when the drag began. PB_MMove moves the node by the
        /// difference between the current mouse position and this point.
        /// </summary>
        private int offsetX;
        private int offsetY;
        private int lastX;
        private int lastY;
        private Cursor pointCross;
        private Cursor pointRC;
        /// <summary>
        /// Union of all node rectangles. It is recomputed on mouse down and shifted by
        /// ScrollX/ScrollY, so the Scroll* edge checks work on the current layout without walking
        /// the nodes again.
        /// </summary>
        private Rectangle boundingBox;
        /// <summary>
        /// Size the control was given through SetInitialSize. When scrollbars are shown, Populate
        /// shrinks the control from this size by the scrollbar thickness.
        /// </summary>
        private int initialWidth;
        private int initialHeight;
        private HScrollBar hScrollbar;
        private VScrollBar vScrollbar;
        private Container components;
        private int _Tolerance = 200;
        private bool enableScrollbars = true;
        #endregion

        #region Events
        public event EventHandler dataChanged;
        public event EventHandler dispPrimaryChanged;
        public event EventHandler dispEnabledChanged;
        public event EventHandler dispIdentify;

        /// <summary>
        /// Raised after an active node is dropped. The constructor subscribes
        /// deskArrCtrl_dataChanged first, and it sends the new arrangement off for recalculation.
        /// </summary>
        internal void OnDataChanged()
        {
            if (dataChanged != null)
            {
                EventArgs args = new EventArgs();
                dataChanged(this, args);
            }
        }

        internal void OnDispEnabledChanged()
        {
            if (dispEnabledChanged != null)
            {
                dispEnabledChanged(this, new EventArgs());
            }
        }

        internal void OnDispPrimaryChanged()
        {
            if (dispPrimaryChanged != null)
            {
                dispPrimaryChanged(this, new EventArgs());
            }
        }

        internal void OnIdentfiy()
        {
            if (dispIdentify != null)
            {
                dispIdentify(this, new EventArgs());
            }
        }
        #endregion

        #region Aggregated Data
        /// <summary>
        /// Keeps the host form and string holder, loads the crosshair cursor from an embedded
        /// resource and uses it for inactive nodes unless a branded cursor is found. It then
        /// subscribes its own handlers to its four events and borrows the form's two scrollbars.
        /// Any exception is logged, which leaves the control only partly built.
        /// </summary>
        public DeskArrCtrl(IDisplaysManagerGenericForm iDMFormIn, Graphics.StringHolder stringHolderIn)
        {
            try
            {
                iDMForm = iDMFormIn;
                stringHolder = stringHolderIn;
                pointCross = new Cursor(this.GetType(), pointCross_Name);
                // Inactive nodes fall back to the crosshair unless branding supplies its own
                // cursor.
                pointRC = pointCross;
                Cursor brandedCursor = Brandings.GetCursor(Core_Static_Name, pRC_Name);
                if (null != brandedCursor)
                {
                    pointRC = brandedCursor;
                }
                InitializeComponent();
                ResourceManager.ApplyResources(this);
                dispNodes = new ArrayList();
                dispIdentify += new EventHandler(deskArrCtrl_identify);
                dataChanged += new EventHandler(deskArrCtrl_dataChanged);
                dispPrimaryChanged += new EventHandler(deskArrCtrl_dispPrimaryChanged);
                dispEnabledChanged += new EventHandler(deskArrCtrl_dispEnabledChanged);
                // Static flag shared by all UIDisplayNode instances. Populate sets it true while
                // it builds nodes and resets it here and at the end of the build.
                UIDisplayNode.messagesOff = false;
                hScrollbar = iDMFormIn.hScrollbar;
                vScrollbar = iDMFormIn.vScrollbar;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Properties
        private int Tolerance
        {
            get { return _Tolerance; }
            set { _Tolerance = value; }
        }

        /// <summary>
        /// Setting this clears Selected on the old node, sets it on the node whose id matches the
        /// new value and repaints the control with its children. An id with no node just leaves
        /// nothing selected.
        /// </summary>
        private int SelectedDisplay
        {
            get { return _selDisplay; }
            set
            {
                UIDisplayNode node = GetNode(_selDisplay);
                if (node != null)
                {
                    node.Selected = false;
                }
                _selDisplay = value;
                node = GetNode(_selDisplay);
                if (node != null)
                {
                    node.Selected = true;
                }
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Flat list read by the three private event handlers. Element 0 is
        /// UIDisplayNode.primaryID, followed by one triple per node: id, Active flag, then a fresh
        /// DMInfo. Readers therefore start at index 1 and step by 3. With two nodes the list has 7
        /// entries, and the second node's DMInfo sits at index 6.
        /// </summary>
        private ArrayList CurrentSettings
        {
            get
            {
                ArrayList settings = new ArrayList();
                settings.Add(UIDisplayNode.primaryID);
                foreach (UIDisplayNode node in dispNodes)
                {
                    bool isChanged = node == changedNode;
                    bool isPrimary = primaryDisplay == node;
                    settings.Add(node.id);
                    settings.Add(node.Active);
                    ModeInfo modeInfo = node.ModeInfo;
                    settings.Add(new DMInfo(node.id, node.OSAdapterIndex, node.Present, node.Active, isPrimary, modeInfo, isChanged));
                }
                return settings;
            }
        }
        #endregion

        #region Scrolling
        /// <summary>
        /// Moves the view horizontally by distance. It clamps the scrollbar value to Minimum, or to
        /// Maximum minus GAP_SPACE, and shifts every node and boundingBox the opposite way by the
        /// amount actually scrolled. For example, with Value 5, Minimum 0 and distance -8, the new
        /// value -3 is clamped, so distance becomes 5 and Value becomes 0.
        /// </summary>
        internal void ScrollX(int distance)
        {
            int newValue = hScrollbar.Value + distance;
            if (newValue < hScrollbar.Minimum)
            {
                distance = hScrollbar.Value - hScrollbar.Minimum;
                newValue = hScrollbar.Minimum;
            }
            else if (newValue > hScrollbar.Maximum)
            {
                distance = hScrollbar.Maximum - hScrollbar.Value - GAP_SPACE;
                newValue = hScrollbar.Maximum - GAP_SPACE;
            }
            foreach (UIDisplayNode node in dispNodes)
            {
                node.Left -= distance;
            }
            boundingBox.X -= distance;
            hScrollbar.Value = newValue;
        }

        /// <summary>
        /// Vertical counterpart of ScrollX: it clamps vScrollbar the same way and shifts node tops
        /// and boundingBox by the amount actually scrolled.
        /// </summary>
        internal void ScrollY(int distance)
        {
            int newValue = vScrollbar.Value + distance;
            if (newValue < vScrollbar.Minimum)
            {
                distance = vScrollbar.Value - vScrollbar.Minimum;
                newValue = vScrollbar.Minimum;
            }
            else if (newValue > vScrollbar.Maximum)
            {
                distance = vScrollbar.Maximum - vScrollbar.Value - GAP_SPACE;
                newValue = vScrollbar.Maximum - GAP_SPACE;
            }
            foreach (UIDisplayNode node in dispNodes)
            {
                node.Top -= distance;
            }
            boundingBox.Y -= distance;
            vScrollbar.Value = newValue;
        }

        /// <summary>
        /// Scrolls up one step only while some node lies above the top margin, so the view stops
        /// once the layout's top edge is back inside GAP_SPACE. ScrollSouth, ScrollEast and
        /// ScrollWest apply the same test to their own edges.
        /// </summary>
        internal void ScrollNorth()
        {
            if (dispNodes.Count > 0 && boundingBox.Top < GAP_SPACE)
            {
                ScrollY(-SCROLL_DISTANCE);
            }
        }

        internal void ScrollSouth()
        {
            if (dispNodes.Count > 0 && boundingBox.Bottom >= this.Height - GAP_SPACE)
            {
                ScrollY(SCROLL_DISTANCE);
            }
        }

        internal void ScrollEast()
        {
            if (dispNodes.Count > 0 && boundingBox.Right >= this.Width - GAP_SPACE)
            {
                ScrollX(SCROLL_DISTANCE);
            }
        }

        internal void ScrollWest()
        {
            if (dispNodes.Count > 0 && boundingBox.Left < GAP_SPACE)
            {
                ScrollX(-SCROLL_DISTANCE);
            }
        }
        #endregion

        #region Public Behavior
        /// <summary>
        /// Rebuilds the whole layout from the form's DMInfo array. It does nothing unless the form
        /// reports a current adapter and a current DMInfo. All exceptions are logged and swallowed,
        /// so a failed rebuild can leave the node list partly filled.
        /// </summary>
        internal void Populate()
        {
            try
            {
                SGraphicsAdapter currentAdapter = iDMForm.GetCurrentSelectiveSGraphicsAdapter();
                if (currentAdapter != null)
                {
                    DMInfo currentInfo = iDMForm.GetCurrentSelectiveDM_INFO();
                    if (currentInfo != null)
                    {
                        currentManner = currentInfo.MapInfo.Manner;
                        // Held true until the first node's menu items are set, then reset.
                        UIDisplayNode.messagesOff = true;
                        dispNodes.Clear();
                        this.Controls.Clear();
                        _selDisplay = iDMForm.currentSelectiveIndex;
                        // The primary id is the first present display flagged primary. If none
                        // is, element 0 is the first display's id, and primaryID then receives
                        // that value.
                        ArrayList arrangement = BuildArrangementList(iDMForm.dminfos);
                        UIDisplayNode.primaryID = (int)arrangement[0];
                        UIDisplayNode firstNode = null;
                        // Each display takes five entries after the leading primary id, so the
                        // primary's group starts at primaryID * 5 + 1. This relies on display ids
                        // matching their position in dminfos. Example: primaryID 2 gives index 11,
                        // with id, active, mode, present and OS index at indexes 11 to 15.
                        int primaryIndex = UIDisplayNode.primaryID * 5 + 1;
                        ModeInfo mode = (ModeInfo)arrangement[primaryIndex + 2];
                        AddDisplayNode((int)arrangement[primaryIndex], (bool)arrangement[primaryIndex + 1], mode, (bool)arrangement[primaryIndex + 3], (int)arrangement[primaryIndex + 4]);
                        // Null when the primary display is not present, since AddDisplayNode only
                        // creates nodes for present displays.
                        firstNode = (UIDisplayNode)dispNodes[dispNodes.Count - 1];

                        // Adds the remaining active displays. Presence is checked inside
                        // AddDisplayNode.
                        for (int index = 1; index < arrangement.Count; index += 5)
                        {
                            mode = (ModeInfo)arrangement[index + 2];
                            if ((bool)arrangement[index + 1] && (int)arrangement[index] != UIDisplayNode.primaryID)
                            {
                                AddDisplayNode((int)arrangement[index], (bool)arrangement[index + 1], mode, (bool)arrangement[index + 3], (int)arrangement[index + 4]);
                            }
                        }

                        // On older generations inactive displays are added as well, after all
                        // active ones. Otherwise inactive displays get no node at all.
                        if (Generations.Version < 2)
                        {
                            for (int index = 1; index < arrangement.Count; index += 5)
                            {
                                mode = (ModeInfo)arrangement[index + 2];
                                if (!(bool)arrangement[index + 1] && (int)arrangement[index] != UIDisplayNode.primaryID)
                                {
                                    AddDisplayNode((int)arrangement[index], (bool)arrangement[index + 1], mode, (bool)arrangement[index + 3], (int)arrangement[index + 4]);
                                }
                            }
                        }

                        // The primary's node shows its primary item as checked and cannot be made
                        // primary again or disabled from its menu.
                        firstNode.primaryDispMI.Checked = true;
                        firstNode.primaryDispMI.Enabled = false;
                        firstNode.enableDispMI.Enabled = false;
                        UIDisplayNode.messagesOff = false;

                        // _selDisplay was set directly earlier to avoid the SelectedDisplay
                        // setter, which looks up nodes. Selected is applied here once the nodes
                        // exist.
                        UIDisplayNode selectedNode = GetNode(_selDisplay);
                        if (selectedNode != null)
                        {
                            selectedNode.Selected = true;
                        }
                        primaryDisplay = GetNode(UIDisplayNode.primaryID);
                        if (primaryDisplay == null)
                        {
                            primaryDisplay = firstNode;
                        }

                        // Fits the node rectangles into the control's current size before the
                        // minimum-size check below.
                        UIDispArrCalc.ScaleToScreenSpace(ref dispNodes, this.Width, this.Height);

                        if (enableScrollbars)
                        {
                            hScrollbar.Visible = false;
                            vScrollbar.Visible = false;
                            // The smallest node sets the enlargement factor. When both sides are
                            // too small, the larger of the two ratios is used so both minimums are
                            // met.
                            UIDisplayNode smallestNode = FindSmallestNode();
                            bool tooNarrow = smallestNode.Width < MIN_NODE_WIDTH;
                            bool tooLow = smallestNode.Height < MIN_NODE_HEIGHT;
                            if (tooNarrow || tooLow)
                            {
                                float factor = 1f;
                                if (tooNarrow && tooLow)
                                {
                                    // Example: a 16x20 node gives a width factor of 32/16 = 2 and
                                    // a height factor of 24/20 = 1.2, so the factor is 2 and the
                                    // node becomes 32x40.
                                    factor = (float)MIN_NODE_WIDTH / (float)smallestNode.Width;
                                    float heightFactor = (float)MIN_NODE_HEIGHT / (float)smallestNode.Height;
                                    if (heightFactor > factor)
                                    {
                                        factor = heightFactor;
                                    }
                                }
                                else if (tooNarrow)
                                {
                                    factor = (float)MIN_NODE_WIDTH / (float)smallestNode.Width;
                                }
                                else if (tooLow)
                                {
                                    factor = (float)MIN_NODE_HEIGHT / (float)smallestNode.Height;
                                }

                                Rectangle bounds = ScaleAllNodesAndFindBoundingBox(factor);
                                // The layout needs a scrollbar on an axis only when its scaled
                                // extent no longer fits inside the control less a GAP_SPACE margin
                                // on both sides.
                                bool needHScroll = bounds.Width > this.Width - 2 * GAP_SPACE;
                                bool needVScroll = bounds.Height > this.Height - 2 * GAP_SPACE;
                                if (needHScroll || needVScroll)
                                {
                                    int dx = 0;
                                    int dy = 0;
                                    // When both scrollbars are shown, each takes space from the
                                    // other's length and from the control. The scroll maximum is
                                    // the overflow plus three margins, so a 500-pixel layout in a
                                    // 400-pixel control gives a Maximum of 130.
                                    if (needHScroll && needVScroll)
                                    {
                                        this.Width = initialWidth - vScrollbar.Width;
                                        this.Height = initialHeight - hScrollbar.Height;
                                        hScrollbar.Width = initialWidth - vScrollbar.Width;
                                        hScrollbar.Maximum = bounds.Width - this.Width + 3 * GAP_SPACE;
                                        hScrollbar.Value = 0;
                                        hScrollbar.Visible = true;
                                        vScrollbar.Height = initialHeight - hScrollbar.Height;
                                        vScrollbar.Maximum = bounds.Height - this.Height + 3 * GAP_SPACE;
                                        vScrollbar.Value = 0;
                                        vScrollbar.Visible = true;
                                        // Puts the top-left of the layout at GAP_SPACE on each
                                        // scrolling axis. On an axis that does not scroll, the
                                        // layout is centered instead, as the single-bar branches
                                        // below do.
                                        dx = GAP_SPACE - bounds.Left;
                                        dy = GAP_SPACE - bounds.Top;
                                    }
                                    else if (needHScroll)
                                    {
                                        this.Width = initialWidth;
                                        this.Height = initialHeight - hScrollbar.Height;
                                        hScrollbar.Width = initialWidth;
                                        hScrollbar.Maximum = bounds.Width - this.Width + 3 * GAP_SPACE;
                                        hScrollbar.Value = 0;
                                        hScrollbar.Visible = true;
                                        dx = GAP_SPACE - bounds.Left;
                                        dy = (this.Height - bounds.Height) / 2 - bounds.Top;
                                    }
                                    else if (needVScroll)
                                    {
                                        this.Width = initialWidth - vScrollbar.Width;
                                        this.Height = initialHeight;
                                        vScrollbar.Height = initialHeight;
                                        vScrollbar.Maximum = bounds.Height - this.Height + 3 * GAP_SPACE;
                                        vScrollbar.Value = 0;
                                        vScrollbar.Visible = true;
                                        dx = (this.Width - bounds.Width) / 2 - bounds.Left;
                                        dy = GAP_SPACE - bounds.Top;
                                    }
                                    TranslateAllNodes(dx, dy);

                                    // Scrollbar values are 0 at this point, so each Scroll call
                                    // brings the selected node to the top-left margin. ScrollX and
                                    // ScrollY clamp the move to the scrollbar range.
                                    UIDisplayNode node = GetNode(SelectedDisplay);
                                    if (node != null)
                                    {
                                        if (needHScroll && needVScroll)
                                        {
                                            ScrollX(node.Left - hScrollbar.Value - GAP_SPACE);
                                            ScrollY(node.Top - vScrollbar.Value - GAP_SPACE);
                                        }
                                        else if (needHScroll)
                                        {
                                            ScrollX(node.Left - hScrollbar.Value - GAP_SPACE);
                                        }
                                        else if (needVScroll)
                                        {
                                            ScrollY(node.Top - vScrollbar.Value - GAP_SPACE);
                                        }
                                    }
                                }
                            }
                        }
                        this.Invalidate(true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Stores the area available to the control and places the borrowed scrollbars along its
        /// bottom and right edges, hidden. Populate reads initialWidth and initialHeight when it
        /// has to show scrollbars.
        /// </summary>
        internal void SetInitialSize(int width, int height)
        {
            initialWidth = width;
            initialHeight = height;
            hScrollbar.Visible = false;
            vScrollbar.Visible = false;
            hScrollbar.Left = this.Left;
            hScrollbar.Top = this.Top + initialHeight - hScrollbar.Height;
            hScrollbar.Width = initialWidth - vScrollbar.Width;
            vScrollbar.Left = this.Left + initialWidth - vScrollbar.Width;
            vScrollbar.Top = this.Top;
            vScrollbar.Height = initialHeight - hScrollbar.Height;
        }
        #endregion

        #region Non-Public Behavior
        /// <summary>
        /// Shifts every node by the same offset. Populate uses it to move the scaled layout to the
        /// margin or to the center.
        /// </summary>
        private void TranslateAllNodes(int dx, int dy)
        {
            foreach (UIDisplayNode node in dispNodes)
            {
                node.Left += dx;
                node.Top += dy;
            }
        }

        /// <summary>
        /// Multiplies every node's size and position by factor, truncating each to an int, and
        /// returns the union of the scaled rectangles. The first node seeds the bounds, so the list
        /// must not be empty.
        /// </summary>
        private Rectangle ScaleAllNodesAndFindBoundingBox(float factor)
        {
            UIDisplayNode first = dispNodes[0] as UIDisplayNode;
            first.Width = (int)(factor * first.Width);
            first.Height = (int)(factor * first.Height);
            first.Left = (int)(factor * first.Left);
            first.Top = (int)(factor * first.Top);
            int left = first.Left;
            int top = first.Top;
            int right = left + first.Width;
            int bottom = top + first.Height;
            for (int index = 1; index < dispNodes.Count; index++)
            {
                UIDisplayNode node = dispNodes[index] as UIDisplayNode;
                node.Width = (int)(factor * node.Width);
                node.Height = (int)(factor * node.Height);
                node.Left = (int)(factor * node.Left);
                node.Top = (int)(factor * node.Top);
                if (left > node.Left)
                    left = node.Left;
                if (top > node.Top)
                    top = node.Top;
                if (right < node.Left + node.Width)
                    right = node.Left + node.Width;
                if (bottom < node.Top + node.Height)
                    bottom = node.Top + node.Height;
            }
            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Returns the union of all node rectangles. The first node seeds the bounds and is visited
        /// again by the loop without changing them. An empty list throws at the indexer.
        /// </summary>
        private Rectangle FindBoundingBox()
        {
            UIDisplayNode first = dispNodes[0] as UIDisplayNode;
            int left = first.Left;
            int top = first.Top;
            int right = left + first.Width;
            int bottom = top + first.Height;
            foreach (UIDisplayNode node in dispNodes)
            {
                if (left > node.Left)
                    left = node.Left;
                if (top > node.Top)
                    top = node.Top;
                if (right < node.Left + node.Width)
                    right = node.Left + node.Width;
                if (bottom < node.Top + node.Height)
                    bottom = node.Top + node.Height;
            }
            return new Rectangle(left, top, right - left, bottom - top);
        }

        /// <summary>
        /// Starts from the control's own size and takes any node that is narrower or lower than the
        /// current pick, so this is not an area comparison. Nodes 100x50 then 80x60 give the 80x60
        /// node. It returns null when no node is smaller than the control in either dimension.
        /// </summary>
        private UIDisplayNode FindSmallestNode()
        {
            int width = this.Width;
            int height = this.Height;
            UIDisplayNode smallest = null;
            foreach (UIDisplayNode node in dispNodes)
            {
                if (node.Width < width || node.Height < height)
                {
                    width = node.Width;
                    height = node.Height;
                    smallest = node;
                }
            }
            return smallest;
        }

        /// <summary>
        /// Packs each DMInfo into five entries: DEM adapter index, active flag, ModeInfo, present
        /// flag and OS adapter index. The id of the first present primary is inserted at the front.
        /// Example: displays A and B with B primary give [idB, idA, activeA, modeA, presentA, osA,
        /// idB, ...]. Errors are logged and whatever list has been built so far is returned.
        /// </summary>
        private ArrayList BuildArrangementList(DMInfo[] dmInfos)
        {
            ArrayList arrangement = new ArrayList();
            try
            {
                bool primaryFound = false;
                foreach (DMInfo info in dmInfos)
                {
                    if (info.IsPresent && !primaryFound && info.IsPrimary)
                    {
                        arrangement.Insert(0, info.DEMAdapterIndex);
                        primaryFound = true;
                    }
                    arrangement.Add(info.DEMAdapterIndex);
                    arrangement.Add(info.IsActive);
                    arrangement.Add(info.ModeInfo);
                    arrangement.Add(info.IsPresent);
                    arrangement.Add(info.OSAdapterIndex);
                }
                // With no present primary, element 0 (the first display's id) is duplicated at the
                // front so the list keeps its leading primary slot.
                if (!primaryFound && arrangement.Count > 0)
                {
                    arrangement.Insert(0, arrangement[0]);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return arrangement;
        }

        /// <summary>
        /// Builds and wires a node for a present display and returns true. A display that is not
        /// present is skipped and also returns true. It returns false only when an exception was
        /// logged. Nodes whose adapter the form cannot find still join dispNodes but are not added
        /// to Controls, get no mouse handlers and get no text.
        /// </summary>
        private bool AddDisplayNode(int id, bool enabled, ModeInfo mode, bool present, int osAdapterIndex)
        {
            try
            {
                if (present)
                {
                    UIDisplayNode node = new UIDisplayNode(stringHolder, true);
                    node.AddActiveHandler(new EventHandler(DispNode_activeChange));
                    node.AddPrimaryHandler(new EventHandler(DispNode_primaryChange));
                    node.AddIdentifyHandler(new EventHandler(DispNode_identify));
                    node.id = id;
                    node.Name = DISPLAY + osAdapterIndex.ToString();
                    node.Present = present;
                    node.OSAdapterIndex = osAdapterIndex;
                    if (id == UIDisplayNode.primaryID)
                    {
                        primaryDisplay = node;
                    }
                    node.ModeInfo = mode;
                    node.Active = enabled;

                    SGraphicsAdapter adapter = iDMForm.GetSGraphicsAdapter(id);
                    if (adapter != null)
                    {
                        // The primary menu item is enabled only for an active node, and only when
                        // the adapter reports its primary as active.
                        if (node.primaryDispMI != null)
                        {
                            if (node.Active)
                                node.primaryDispMI.Enabled = adapter.DisplaysManagerInfo.Primary.Active;
                            else
                                node.primaryDispMI.Enabled = false;
                        }
                        this.Controls.Add(node);
                        node.MouseDown += new MouseEventHandler(PB_MDown);
                        node.MouseMove += new MouseEventHandler(PB_MMove);
                        node.MouseUp += new MouseEventHandler(PB_MUp);
                        node.Text = ModesGeneration.GetCurrentFriendlyName(adapter.FriendlyName, stringHolder.lblstrDefaultCRT.Text, stringHolder.lblstrDefaultTV.Text, stringHolder.lblstrDefaultLCD.Text, stringHolder.lblstrDefaultCV.Text, stringHolder.lblstrDefaultDFP.Text);
                        DBUI.IDBForm.AddToolTip(node, node.Text);
                    }

                    // Active nodes show the move cursor. Inactive ones show the cursor loaded in
                    // the constructor, branded if one was found.
                    if (node.Active)
                        node.Cursor = pointCross;
                    else
                        node.Cursor = pointRC;

                    dispNodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The three GetNode overloads search dispNodes by reference, by id or by context menu, and
        /// return the first match or null.
        /// </summary>
        private UIDisplayNode GetNode(UIDisplayNode toSearch)
        {
            foreach (UIDisplayNode node in dispNodes)
            {
                if (node == toSearch)
                    return node;
            }
            return null;
        }

        private UIDisplayNode GetNode(int id)
        {
            foreach (UIDisplayNode node in dispNodes)
            {
                if (node.id == id)
                    return node;
            }
            return null;
        }

        private UIDisplayNode GetNode(Menu toSearch)
        {
            foreach (UIDisplayNode node in dispNodes)
            {
                if (node.ContextMenu == toSearch)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Switches the form to the selected adapter when it differs from the form's current one
        /// and its node is active. Otherwise it asks the form to repopulate. Called when a
        /// recalculation request is refused.
        /// </summary>
        private void ChangeAdapterIfDifferent()
        {
            UIDisplayNode node = GetNode(_selDisplay);
            if (_selDisplay != iDMForm.currentSelectiveIndex && node.Active)
            {
                iDMForm.ChangeAdapter(_selDisplay);
                return;
            }
            iDMForm.Populate();
        }

        /// <summary>
        /// Only the left button acts. The first press on an unselected node just selects it. A
        /// press on the already selected node captures the mouse, which is what PB_MMove checks
        /// before dragging.
        /// </summary>
        private void PB_MDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                UIDisplayNode node = (UIDisplayNode)sender;
                offsetX = e.X;
                offsetY = e.Y;
                node.BringToFront();
                // Recomputed before any drag so the edge tests in ScrollNorth and the others start
                // from the current layout.
                boundingBox = FindBoundingBox();
                if (SelectedDisplay != node.id)
                {
                    SelectedDisplay = node.id;
                    return;
                }
                node.Capture = true;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            this.Invalidate();
        }

        /// <summary>
        /// While the node holds the capture, it picks a pan cursor and scrolls one step toward any
        /// edge the node has fully passed. It then moves the node, and its CtrlBoundingBox, by the
        /// mouse offset from the grab point.
        /// </summary>
        private void PB_MMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                UIDisplayNode node = (UIDisplayNode)sender;
                if (node == null)
                    return;

                if (node.Capture)
                {
                    bool atWest = node.Right < SCROLL_GAP_SPACE;
                    bool atEast = node.Left >= this.Width - SCROLL_GAP_SPACE;
                    bool atNorth = node.Bottom < SCROLL_GAP_SPACE;
                    bool atSouth = node.Top >= this.Height - SCROLL_GAP_SPACE;

                    if (atNorth)
                    {
                        if (atEast)
                        {
                            node.Cursor = Cursors.PanNE;
                            ScrollNorth();
                            ScrollEast();
                        }
                        else if (atWest)
                        {
                            node.Cursor = Cursors.PanNW;
                            ScrollNorth();
                            ScrollWest();
                        }
                        else
                        {
                            node.Cursor = Cursors.PanNorth;
                            ScrollNorth();
                        }
                    }
                    else if (atSouth)
                    {
                        if (atEast)
                        {
                            node.Cursor = Cursors.PanSE;
                            ScrollSouth();
                            ScrollEast();
                        }
                        else if (atWest)
                        {
                            node.Cursor = Cursors.PanSW;
                            ScrollSouth();
                            ScrollWest();
                        }
                        else
                        {
                            node.Cursor = Cursors.PanSouth;
                            ScrollSouth();
                        }
                    }
                    else if (atEast)
                    {
                        node.Cursor = Cursors.PanEast;
                        ScrollEast();
                    }
                    else if (atWest)
                    {
                        node.Cursor = Cursors.PanWest;
                        ScrollWest();
                    }
                    else if (node.Active)
                    {
                        node.Cursor = pointCross;
                    }
                    else
                    {
                        node.Cursor = pointRC;
                    }

                    lastX = node.Left;
                    lastY = node.Top;
                    // e.X is relative to the node, so the node moves by e.X minus offsetX. Grabbed
                    // at 10 with the mouse now at 15, the node moves 5 pixels right.
                    Point origin = new Point(node.Left - offsetX, node.Top - offsetY);
                    node.Left = e.X + origin.X;
                    node.Top = e.Y + origin.Y;
                    node.CtrlBoundingBox.X = e.X + (node.CtrlBoundingBox.X - offsetX);
                    node.CtrlBoundingBox.Y = e.Y + (node.CtrlBoundingBox.Y - offsetY);
                    this.Invalidate();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// On left-button release it ends the drag. An inactive node prompts to enable the display:
        /// Yes raises the enabled-changed event, No repopulates, which puts the node back. An
        /// active node has its position converted into desktop coordinates and raises data-changed.
        /// </summary>
        private void PB_MUp(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Left)
                    return;

                UIDisplayNode node = (UIDisplayNode)sender;
                node.Capture = false;
                if (!node.Active)
                {
                    DialogResult result;
                    if (currentManner == Mannerism.Standard)
                        result = MessageBox.Show(this, stringHolder.lblstrErrEnableDisp.Text, stringHolder.lblstrErrEnable.Text, MessageBoxButtons.YesNo);
                    else
                        result = MessageBox.Show(this, stringHolder.lblstrErrEnableDisp2.Text, stringHolder.lblstrErrEnable.Text, MessageBoxButtons.YesNo);

                    if (result == DialogResult.Yes)
                    {
                        node.Active = true;
                        OnDispEnabledChanged();
                    }
                    else
                    {
                        iDMForm.Populate();
                    }
                }
                else
                {
                    changedNode = node;
                    ModeInfo modeInfo = node.ModeInfo;
                    // Dividing by the ratio used to scale to the control maps the node back to
                    // desktop pixels. X 120 at a ratio of 0.1 becomes an XPos of 1200.
                    double scaleRatio = UIDispArrCalc.ComputeScaleRatio(dispNodes, this.Width, this.Height);
                    modeInfo.XPos = (int)(node.CtrlBoundingBox.X / scaleRatio);
                    modeInfo.YPos = (int)(node.CtrlBoundingBox.Y / scaleRatio);
                    node.ModeInfo = modeInfo;
                    OnDataChanged();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void DispNode_activeChange(object sender, EventArgs e)
        {
            try
            {
                OnDispEnabledChanged();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Runs after a node reports a primary change. It re-reads the primary node by the shared
        /// static id before raising the control's own event.
        /// </summary>
        private void DispNode_primaryChange(object sender, EventArgs e)
        {
            try
            {
                primaryDisplay = GetNode(UIDisplayNode.primaryID);
                OnDispPrimaryChanged();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void DispNode_identify(object sender, EventArgs e)
        {
            try
            {
                OnIdentfiy();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Matches a Screen to an adapter by device name: either an exact match, or the screen name
        /// starts with the adapter name and the next character is not a digit. With adapter name
        /// "X1", the screen "X10" is rejected, so one adapter's name cannot match a longer-numbered
        /// screen.
        /// </summary>
        private bool IsDisplayNameEqual(Screen screen, int adapterIndex)
        {
            bool isEqual = false;
            string screenName = screen.DeviceName;
            string adapterName = iDMForm.GetSGraphicsAdapter(adapterIndex).DispDeviceName;
            if (screenName.Length == adapterName.Length)
            {
                isEqual = screenName.Equals(adapterName);
            }
            else if (screenName.Length > adapterName.Length)
            {
                if (screenName.StartsWith(adapterName))
                {
                    if (char.IsNumber(screenName[adapterName.Length]))
                        isEqual = false;
                    else
                        isEqual = true;
                }
                else
                {
                    isEqual = false;
                }
            }
            else
            {
                isEqual = false;
            }
            return isEqual;
        }

        /// <summary>
        /// Shows a borderless number on every screen that belongs to an active display, then closes
        /// them all. DoEvents lets each form paint before the UI thread sleeps for IDENTIFY_TIME,
        /// so the control does not respond during that time. Active displays with no matching
        /// screen get no overlay.
        /// </summary>
        private void deskArrCtrl_identify(object sender, EventArgs e)
        {
            try
            {
                List<IdentifyForm> identifyForms = new List<IdentifyForm>();
                IdentifyForm identifyForm = null;
                foreach (DMInfo info in iDMForm.dminfos)
                {
                    if (info.IsActive)
                    {
                        int adapterIndex = info.DEMAdapterIndex;
                        int osAdapterIndex = info.OSAdapterIndex;
                        identifyForm = new IdentifyForm();
                        foreach (Screen screen in Screen.AllScreens)
                        {
                            if (IsDisplayNameEqual(screen, adapterIndex))
                            {
                                identifyForm.Bounds = screen.Bounds;
                                identifyForm.ShownText = osAdapterIndex.ToString();
                                identifyForms.Add(identifyForm);
                                break;
                            }
                        }
                    }
                }
                foreach (IdentifyForm form in identifyForms)
                {
                    form.Show();
                    Application.DoEvents();
                }
                Thread.Sleep(IDENTIFY_TIME);
                foreach (IdentifyForm form in identifyForms)
                {
                    form.Close();
                }
                identifyForms.Clear();
                identifyForms = null;
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Collects the DMInfo from every settings triple (index + 2, stepping by 3) and asks the
        /// graphics object to recalculate the arrangement. When that returns false, it falls back
        /// to ChangeAdapterIfDifferent.
        /// </summary>
        private void deskArrCtrl_dataChanged(object sender, EventArgs e)
        {
            try
            {
                ArrayList settings = CurrentSettings;
                List<DMInfo> dmInfos = new List<DMInfo>();
                for (int index = 1; index < settings.Count; index += 3)
                {
                    DMInfo info = settings[index + 2] as DMInfo;
                    dmInfos.Add(info);
                }
                List<DMInfo> recalculated = null;
                if (!iDMForm.iGraphicsCaste.RequestRecalculateDisplayArrangement(dmInfos, out recalculated, true))
                {
                    ChangeAdapterIfDifferent();
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// settings[0] is the shared primary id. The change is queued and then handed to the form's
        /// AutoApply.
        /// </summary>
        private void deskArrCtrl_dispPrimaryChanged(object sender, EventArgs e)
        {
            try
            {
                ArrayList settings = CurrentSettings;
                int primaryId = (int)settings[0];
                iDMForm.iGraphicsCaste.RequestSetPrimaryLater(primaryId);
                iDMForm.AutoApply();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Compares each node's Active flag with its adapter's and queues an activate or deactivate
        /// only where they differ, then calls AutoApply once for all of them.
        /// </summary>
        private void deskArrCtrl_dispEnabledChanged(object sender, EventArgs e)
        {
            try
            {
                ArrayList settings = CurrentSettings;
                for (int index = 1; index < settings.Count; index += 3)
                {
                    int adapterId = (int)settings[index];
                    SGraphicsAdapter adapter = iDMForm.GetSGraphicsAdapter(adapterId);
                    if (adapter.Active != (bool)settings[index + 1])
                    {
                        if ((bool)settings[index + 1])
                            iDMForm.iGraphicsCaste.RequestActivateLater(adapterId);
                        else
                            iDMForm.iGraphicsCaste.RequestDeactivateLater(adapterId);
                    }
                }
                iDMForm.AutoApply();
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        /// <summary>
        /// Applies the designer resources, DPI scaling and a gray background.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DeskArrCtrl));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Gray;
            this.Name = "DeskArrCtrl";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
