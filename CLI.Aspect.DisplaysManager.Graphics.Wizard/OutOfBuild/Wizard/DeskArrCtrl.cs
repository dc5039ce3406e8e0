#region CLASS_DOCUMENTATIONS
///<summary>
///<para>Project			: DisplaysMan</para>
///<para>Class			: DeskArrCtrl</para>
///<para>Description		: This control represents the area where all the desktops are arranged.</para>
///<para>Instructions	: </para>
///<para>Instantiate it.
///      Must call Populate method </para>
///</summary>
#endregion
#region USING_DIRECTIVES

using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Threading;

#endregion
namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// Summary description for DeskArrCtrl.
	/// </summary>
	internal sealed class DeskArrCtrl : System.Windows.Forms.UserControl
	{
		#region Private vars
		private const string DISPLAY = "Display";			// default label of display
		private const int IDENTIFY_TIME = 2000;				// number of millisec. to identify display

		/// <summary>
		/// These three redraw flags are OR-ed together in the identify handler and passed to
		/// RedrawWindow with a null window handle after the pause, so every window is invalidated
		/// and erased and the painted digits are cleared.
		/// </summary>
		private const uint RDW_INVALIDATE = 0x0001;			// redraw flag: invalidate the region
		private const uint RDW_ERASE = 0x0004;				// redraw flag: erase the background
		private const uint RDW_ALLCHILDREN = 0x0080;		// redraw flag: include the child windows

		private int _Tolerance = 200;						// tolerance when browsing displays

		internal const int MIN_NODE_WIDTH = 40;				// minimal width of display node when scaling is applied
		internal const int MIN_NODE_HEIGHT = 30;			// minimal height of display node when scaling is applied
		/// <summary>
		/// Besides the margin Populate keeps around a scrollable arrangement, this is also the edge
		/// band that triggers auto-scrolling in the Scroll* methods and the amount held back from
		/// the scrollbar maximum when ScrollX or ScrollY clamp.
		/// </summary>
		private const int GAP_SPACE = 20;					// minimal gap around the arrangement
		/// <summary>
		/// Each mouse-move event during a drag scrolls by this many pixels at most, so the drag
		/// pans at the rate the mouse-move events arrive.
		/// </summary>
		internal const int SCROLL_DISTANCE = 1;				// (for mouse) distance of automatic scrolling
		internal const int SCROLL_GAP_SPACE = 0;			// additional gap for scrolling

		private bool enableScrollbars = true;				// if true, allow the arrangement to be scrollable (readonly)

        private event System.EventHandler dataChangedEvent;
        /// <summary>
        /// The public add and remove accessors only forward to the private event field. The
        /// constructor subscribes this control's own handlers first, so on each raise the internal
        /// handler runs before any handler added from outside.
        /// </summary>
        public event EventHandler dataChanged
        {
            add
            {
                dataChangedEvent += value;
            }
            remove
            {
                dataChangedEvent -= value;
            }
        }
        private event System.EventHandler dispPrimaryChangedEvent;
        public event EventHandler dispPrimaryChanged
        {
            add
            {
                dispPrimaryChangedEvent += value;
            }
            remove
            {
                dispPrimaryChangedEvent -= value;
            }
        }
        private event System.EventHandler dispEnabledChangedEvent;
        public event EventHandler dispEnabledChanged
        {
            add
            {
                dispEnabledChangedEvent += value;
            }
            remove
            {
                dispEnabledChangedEvent -= value;
            }
        }
        private event System.EventHandler dispIdentifyEvent;
        public event EventHandler dispIdentify
        {
            add
            {
                dispIdentifyEvent += value;
            }
            remove
            {
                dispIdentifyEvent -= value;
            }
        }

        /// <summary>
        /// All four On* raisers use the same pattern: check for subscribers, then invoke them
        /// synchronously with sender set to this control. The internal handlers then turn the UI
        /// change into requests to the graphics caste.
        /// </summary>
        internal void OnDataChanged()
        {
            if (this.dataChangedEvent != null)
                this.dataChangedEvent(this, new EventArgs());
        }
        internal void OnDispEnabledChanged()
        {
            if (this.dispEnabledChangedEvent != null)
                this.dispEnabledChangedEvent(this, new EventArgs());
        }
        internal void OnDispPrimaryChanged()
        {
            if (this.dispPrimaryChangedEvent != null)
                this.dispPrimaryChangedEvent(this, new EventArgs());
        }
        internal void OnIdentfiy()
        {
            if (this.dispIdentifyEvent != null)
                this.dispIdentifyEvent(this, new EventArgs());
        }

        private readonly StringHolder stringHolder;					// control
        private readonly IDisplaysManagerGenericForm iDMForm;		// iDM form

        private Mannerism currentManner;
		private int _selDisplay;							// id of currently selected display
		/// <summary>
		/// Populate fills this list in a fixed order: primary node first, then the active nodes,
		/// then the inactive ones. CurrentSettings and the first-node seeds in the bounding-box
		/// helpers depend on that order.
		/// </summary>
		private ArrayList dispNodes;						// a class that holds all display nodes (of type UIDisplayNode)
		private UIDisplayNode primaryDisplay;				// pointer to node to be primary

		/// <summary>
		/// Set on mouse-up of an active node. CurrentSettings marks this node's DM_INFO as the one
		/// just moved.
		/// </summary>
		private UIDisplayNode changedNode;					// node just being moved

		private int offsetX;								// mouse x position when down
		private int offsetY;								// mouse y position when down
		/// <summary>
		/// Written on every drag step with the node position before the move is applied. No other
		/// code in this class reads these two fields.
		/// </summary>
		private int lastX;									// last x position of reactive display node
		private int lastY;									// last y position of reactive display node

		private Cursor pointCross;							// crosshair cursor
		private Cursor pointRC;								// rotation cursor (used when display node is deactivated)

		/// <summary>
		/// Recomputed on mouse-down and then kept current by ScrollX and ScrollY, which shift it by
		/// the same distance as the nodes. ScrollNorth, ScrollSouth, ScrollEast and ScrollWest test
		/// it to decide whether further panning is useful.
		/// </summary>
		private Rectangle boundingBox;						// the encapsulating box of the entire arrangement (readonly)

		/// <summary>
		/// SetInitialSize stores these values. Populate shrinks Width and Height from them when a
		/// scrollbar is shown, so SetInitialSize must run before Populate reaches that branch.
		/// </summary>
		private int initialWidth;							// initial width of this control
		private int initialHeight;							// initial height of this control

        private System.Windows.Forms.HScrollBar hScrollbar;	// reference to the external horizontal scrollbar 

        private System.Windows.Forms.VScrollBar vScrollbar;	// reference to the external vertical scrollbar

		private System.ComponentModel.Container components = null;		// generated controls container
		#endregion

		#region Properties
		// the tolerance property
		private int Tolerance
		{
			get { return _Tolerance; }
			set { _Tolerance = value;}
		}

		// currently selected display id
		private int SelectedDisplay
		{
			get { return _selDisplay; }
			// The old node is deselected before the id changes, so at most one node stays marked.
			// An id with no node simply leaves nothing selected. Invalidate(true) repaints the
			// child nodes as well.
			set
			{
				// deselect current node
				UIDisplayNode tNode = GetNode(_selDisplay);
				if (tNode != null) tNode.Selected = false;

				_selDisplay = value;

				// select new node
				tNode = GetNode(_selDisplay);
				if (tNode != null) tNode.Selected = true;
				this.Invalidate(true);
			}
		}

		//The current settings, the first parameter is the id of the primary display
		private ArrayList CurrentSettings
		{
			// Builds a flat list: element 0 is the static primary id, then one triple per node in
			// dispNodes order (id, active flag, DM_INFO). With two nodes the list has 1 + 2×3 = 7
			// entries, and the handlers walk it from index 1 in steps of 3.
			get
			{
				ArrayList res = new ArrayList();
                res.Add(UIDisplayNode.primaryID);
				
				ModeInfo tModeInfo;
				bool tIsJustMoved;
				bool tIsPrimaryDisp;
				foreach (UIDisplayNode node in dispNodes)
				{
					tIsJustMoved = node == changedNode;
					tIsPrimaryDisp = primaryDisplay == node;

					res.Add(node.id);
					res.Add(node.Active);

					tModeInfo = node.ModeInfo;
					// The DM_INFO carries the node's current ModeInfo, so a position written on
					// mouse-up reaches the caste through this entry.
					res.Add(new DM_INFO(node.id,node.Active,tIsPrimaryDisp, tModeInfo, tIsJustMoved));
				}
				return res;
			}
		}
		#endregion

		#region Constructor
		internal DeskArrCtrl(IDisplaysManagerGenericForm iDMFormIn_, StringHolder stringHolderIn_)
		{
			try
			{
				iDMForm = iDMFormIn_;

                stringHolder = stringHolderIn_;
                // The crosshair comes from a resource embedded next to this type. The rotation
                // cursor is loaded from a file through Win32, and when that load returns a zero
                // handle the crosshair is reused so pointRC is never left unset.
                pointCross = new Cursor(this.GetType(), "pointCross.cur");

                IntPtr newCursor = User32API.LoadCursorFromFile("pRC.ico");
                if (IntPtr.Zero.Equals(newCursor))
                    pointRC = pointCross;
                else
                    pointRC = new System.Windows.Forms.Cursor(newCursor);

                InitializeComponent();
				dispNodes = new ArrayList();

				// The control listens to its own events. A node action therefore raises the event,
				// and the matching deskArrCtrl_* handler performs the caste request.
				dispIdentify += new EventHandler(this.deskArrCtrl_identify);
                dataChanged += new EventHandler(this.deskArrCtrl_dataChanged);
                dispPrimaryChanged += new EventHandler(this.deskArrCtrl_dispPrimaryChanged);
                dispEnabledChanged += new EventHandler(this.deskArrCtrl_dispEnabledChanged);

				UIDisplayNode.messagesOff = false;

                // The scrollbars belong to the hosting form. This control only positions, sizes
                // and shows them.
                this.hScrollbar = iDMFormIn_.hScrollbar; 
                this.vScrollbar = iDMFormIn_.vScrollbar;
            }      
			catch(Exception ex)
			{
                // Any exception here is logged and swallowed, so construction can finish with some
                // fields still unset.
                Services.Exception(ex);
			}
		} // Constructor
		#endregion

		#region Dispose
		protected override void Dispose( bool isDisposing_ )
		{
			if ( isDisposing_ )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( isDisposing_ );
		} // Dispose(bool)
		#endregion
		
		#region Public other methods
		// builds the drawing according to the information given in the iDM_Form
		internal void Populate()
		{
			try
			{
                // Nothing is rebuilt unless the form reports both a current adapter and its
                // DM_INFO. Otherwise the existing nodes stay as they are.
                SGraphicsAdapter sca = iDMForm.GetCurrentSelectiveSGraphicsAdapter();
                if (sca != null)
                {
                    DM_INFO dminfo = iDMForm.GetCurrentSelectiveDM_INFO();
                    if (dminfo != null)
                    {
                        this.currentManner =  dminfo.MappingInfo.LinkInfo.Manner;
                        // Node messages are muted while nodes are recreated. They are switched
                        // back on before the selection and scaling steps.
                        UIDisplayNode.messagesOff = true;
                        dispNodes.Clear();
                        this.Controls.Clear();

                        // The backing field is written directly to skip the setter's deselect,
                        // select and repaint; the selection is applied once all nodes exist.
                        this._selDisplay = iDMForm.currentSelectiveIndex;

                        // infos[0] is the primary adapter index, followed by (index, active,
                        // ModeInfo) triples in the order the form supplies them.
                        ArrayList infos = BuildArrangementList(iDMForm.dminfos);
                        UIDisplayNode.primaryID = (int)infos[0];
                        //Initializing monitors
                        UIDisplayNode refnodeDisplay = null;
                        ModeInfo mi;
                        // This reads the primary's triple by assuming triple n belongs to adapter
                        // n. For example, primary id 2 gives index 7, so infos[7], [8] and [9]
                        // hold its id, active flag and mode.
                        int pIndChange = UIDisplayNode.primaryID * 3 + 1;
                        mi = (ModeInfo)infos[pIndChange + 2];
                        AddDisplayNode((int)infos[pIndChange], (bool)infos[pIndChange + 1], mi);
                        refnodeDisplay = (UIDisplayNode)dispNodes[dispNodes.Count - 1];

                        // The two passes that follow add the remaining active displays and then
                        // the inactive ones, skipping the primary, so dispNodes ends up primary,
                        // active, inactive.
                        for (int i = 1; i < infos.Count; i += 3)
                        {
                            mi = (ModeInfo)infos[i + 2];
                            if ((bool)infos[i + 1] && ((int)infos[i] != UIDisplayNode.primaryID))
                            {
                                AddDisplayNode((int)infos[i], (bool)infos[i + 1], mi);
                            }
                        }
                        for (int i = 1; i < infos.Count; i += 3)
                        {
                            mi = (ModeInfo)infos[i + 2];
                            if ((!(bool)infos[i + 1]) && ((int)infos[i] != UIDisplayNode.primaryID))
                            {
                                AddDisplayNode((int)infos[i], (bool)infos[i + 1], mi);
                            }
                        }
                        // this will prevent user to have all the display inactive
                        refnodeDisplay.primaryDispMI.Checked = true;
                        refnodeDisplay.primaryDispMI.Enabled = false;
                        refnodeDisplay.enableDispMI.Enabled = false;

                        UIDisplayNode.messagesOff = false;
                        UIDisplayNode selectedNode = this.GetNode(this._selDisplay);
                        if (selectedNode != null)
                        {
                            selectedNode.Selected = true;
                        }
                        // AddDisplayNode already sets primaryDisplay for the matching id. The
                        // fallback to the first node covers a primary id that no node carries.
                        this.primaryDisplay = GetNode(UIDisplayNode.primaryID);
                        if (this.primaryDisplay == null)
                        {
                            this.primaryDisplay = refnodeDisplay;
                        }
                        // The nodes are first fitted into the current control size. The code below
                        // only scales further when that fit makes a node too small to use.
                        UIDispArrCalc.ScaleToScreenSpace(ref dispNodes, this.Width, this.Height);
                        if (this.enableScrollbars)
                        {
                            this.hScrollbar.Visible = false;
                            this.vScrollbar.Visible = false;

                            // The nodes are enlarged by whichever factor brings the smallest node
                            // up to the minimum in both directions. A 20×20 node gives width
                            // factor 40/20 = 2 and height factor 30/20 = 1.5, and the larger
                            // value, 2, is used.
                            UIDisplayNode smallestNode = this.FindSmallestNode();
                            bool widenScale = smallestNode.Width < MIN_NODE_WIDTH;
                            bool heightScale = smallestNode.Height < MIN_NODE_HEIGHT;
                            if (widenScale || heightScale)
                            {

                                float factor = 1;
                                if (widenScale && heightScale)
                                {
                                    factor = (float)MIN_NODE_WIDTH / (float)smallestNode.Width;
                                    float factor2 = (float)MIN_NODE_HEIGHT / (float)smallestNode.Height;
                                    if (factor2 > factor)
                                        factor = factor2;
                                }
                                else if (widenScale)
                                {
                                    factor = (float)MIN_NODE_WIDTH / (float)smallestNode.Width;
                                }
                                else
                                {
                                    factor = (float)MIN_NODE_HEIGHT / (float)smallestNode.Height;
                                }

                                Rectangle scaledBoundingBox = this.ScaleAllNodesAndFindBoundingBox(factor);
                                // show scroll bar if necessary
                                widenScale = scaledBoundingBox.Width > this.Width - MIN_NODE_WIDTH;
                                heightScale = scaledBoundingBox.Height > this.Height - MIN_NODE_WIDTH;                                               

                                if (widenScale || heightScale)
                                {
                                    // find the translation factors
                                    int dx = 0;
                                    int dy = 0;

                                    if (widenScale && heightScale)
                                    {
                                        // When a bar is shown, the control gives up that bar's
                                        // thickness from its initial size. The range is the
                                        // overflow plus 2×MIN_NODE_HEIGHT. For example, an
                                        // arrangement 900 wide in a 600-wide control gives Maximum
                                        // 900 − 600 + 60 = 360.
                                        this.Width = initialWidth - this.vScrollbar.Width;
                                        this.Height = initialHeight - this.hScrollbar.Height;

                                        this.hScrollbar.Width = initialWidth - this.vScrollbar.Width;
                                        this.hScrollbar.Maximum = scaledBoundingBox.Width - this.Width + 2*MIN_NODE_HEIGHT;
                                        this.hScrollbar.Value = 0;
                                        this.hScrollbar.Visible = true;

                                        this.vScrollbar.Height = initialHeight - this.hScrollbar.Height;
                                        this.vScrollbar.Maximum = scaledBoundingBox.Height - this.Height + 2*MIN_NODE_HEIGHT;
                                        this.vScrollbar.Value = 0;
                                        this.vScrollbar.Visible = true;

                                        // On a scrolling axis the arrangement's leading edge is
                                        // moved to GAP_SPACE. On a non-scrolling axis it is
                                        // centred, for example (400 − 300) / 2 − top.
                                        dx = GAP_SPACE - scaledBoundingBox.Left;
                                        dy = GAP_SPACE - scaledBoundingBox.Top;
                                    }
                                    else if (widenScale)
                                    {
                                        this.Width = initialWidth;
                                        this.Height = initialHeight - this.hScrollbar.Height;

                                        this.hScrollbar.Width = initialWidth;
                                        this.hScrollbar.Maximum = scaledBoundingBox.Width - this.Width + 2*MIN_NODE_HEIGHT;
                                        this.hScrollbar.Value = 0;
                                        this.hScrollbar.Visible = true;

                                        dx = GAP_SPACE - scaledBoundingBox.Left;
                                        dy = (this.Height - scaledBoundingBox.Height) / 2 - scaledBoundingBox.Top;
                                    }
                                    else if (heightScale)
                                    {
                                        this.Width = initialWidth - this.vScrollbar.Width;
                                        this.Height = initialHeight;

                                        this.vScrollbar.Height = initialHeight;
                                        this.vScrollbar.Maximum = scaledBoundingBox.Height - this.Height + 2*MIN_NODE_HEIGHT;
                                        this.vScrollbar.Value = 0;
                                        this.vScrollbar.Visible = true;

                                        dx = (this.Width - scaledBoundingBox.Width) / 2 - scaledBoundingBox.Left;
                                        dy = GAP_SPACE - scaledBoundingBox.Top;
                                    }

                                    this.TranslateAllNodes(dx, dy);

                                    // The scrollbars were just reset to 0, so ScrollX(node.Left −
                                    // 0 − GAP_SPACE) moves the selected node to 20 pixels from the
                                    // leading edge, unless ScrollX clamps the distance at the
                                    // scrollbar maximum.
                                    if (widenScale || heightScale)
                                    {
                                        // then, scroll to current selected display
                                        UIDisplayNode node = this.GetNode(this.SelectedDisplay);
                                        if (node != null)
                                        {
                                            if (widenScale && heightScale)
                                            {
                                                ScrollX(node.Left - this.hScrollbar.Value - GAP_SPACE);
                                                ScrollY(node.Top - this.vScrollbar.Value - GAP_SPACE);
                                            }
                                            else if (widenScale)
                                            {
                                                ScrollX(node.Left - this.hScrollbar.Value - GAP_SPACE);
                                            }
                                            else if (heightScale)
                                            {
                                                ScrollY(node.Top - this.vScrollbar.Value - GAP_SPACE);
                                            }
                                        }
                                    }

                                }
                            }
                        }

                        // redraw everything
                        this.Invalidate(true);
                    }
                }
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);			
			}
		} // Populate()
		#endregion

		#region Private methods
		/// <summary>
		/// This only moves node positions. Scrollbar values and boundingBox are left as they are.
		/// </summary>
		private void TranslateAllNodes(int dx_, int dy_)
		{
			foreach ( UIDisplayNode node in dispNodes )
			{
				node.Left += dx_;
				node.Top += dy_;
			}
		}

		/// <summary>
		/// Size and position are scaled together about the origin, so the nodes keep their layout.
		/// The int casts truncate, so a node at left 15 and width 25 scaled by 1.5 becomes left 22
		/// and width 37. The union rectangle is returned so Populate can size the scrollbars. There
		/// must be at least one node.
		/// </summary>
		private Rectangle ScaleAllNodesAndFindBoundingBox(float factor_)
		{
			UIDisplayNode firstNode = dispNodes[0] as UIDisplayNode;

			firstNode.Width = (int)(factor_ * firstNode.Width );
			firstNode.Height = (int)(factor_ * firstNode.Height );
			firstNode.Left = (int)(factor_ * firstNode.Left );
			firstNode.Top = (int)(factor_ * firstNode.Top );
			int minX = firstNode.Left;
			int minY = firstNode.Top;
			int maxX = minX + firstNode.Width;
			int maxY = minY + firstNode.Height;
			for (int i =1; i < dispNodes.Count; i++)
			{
                UIDisplayNode node = dispNodes[i] as UIDisplayNode;
				node.Width = (int)(factor_ * node.Width );
				node.Height = (int)(factor_ * node.Height );
				node.Left = (int)(factor_ * node.Left );
				node.Top = (int)(factor_ * node.Top );

				if (minX > node.Left) 
					minX = node.Left;
				if (minY > node.Top) 
					minY = node.Top;
				if (maxX < node.Left + node.Width) 
					maxX = node.Left + node.Width;
				if (maxY < node.Top + node.Height) 
					maxY = node.Top + node.Height;
			}
			return new Rectangle(minX, minY, maxX - minX, maxY - minY);

		}

        /// <summary>
        /// This method finds the encapsulating box of the entire arrangement. 
        /// </summary>
        private Rectangle FindBoundingBox()
        {
            // The first node seeds the extremes. The loop also visits it again, which leaves the
            // result unchanged.
            UIDisplayNode firstNode = dispNodes[0] as UIDisplayNode;

            int minX = firstNode.Left;
            int minY = firstNode.Top;
            int maxX = minX + firstNode.Width;
            int maxY = minY + firstNode.Height;
            foreach (UIDisplayNode node in dispNodes)
            {
                if (minX > node.Left)
                    minX = node.Left;
                if (minY > node.Top)
                    minY = node.Top;
                if (maxX < node.Left + node.Width)
                    maxX = node.Left + node.Width;
                if (maxY < node.Top + node.Height)
                    maxY = node.Top + node.Height;
            }
            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

		/// <summary>
		/// The thresholds start at the control size. A node is taken when it is narrower or shorter
		/// than the current pick, and it then replaces both thresholds. With nodes 50×10 and 30×40
		/// the result is 30×40. When no node is smaller than the control in either direction, the
		/// method returns null.
		/// </summary>
		private UIDisplayNode FindSmallestNode()
		{
			int minWidth = this.Width;
			int minHeight = this.Height;

			UIDisplayNode smallestNode = null;
			foreach ( UIDisplayNode node in dispNodes )
			{
				if (node.Width < minWidth || node.Height < minHeight)
				{
					minWidth = node.Width;
					minHeight = node.Height;
					smallestNode = node;
				}
			}
			return smallestNode;

		}
        #endregion

		// scrolls X
		internal void ScrollX(int distance_)
		{
			// Nodes move opposite to the scroll value. A positive distance raises Value and shifts
			// every node and boundingBox left by that many pixels.
			int value = this.hScrollbar.Value + distance_;

			if (value < this.hScrollbar.Minimum)
			{
				distance_ = this.hScrollbar.Value - this.hScrollbar.Minimum;
				value = this.hScrollbar.Minimum;
			}
			else if (value > this.hScrollbar.Maximum)
			{
				// Past the maximum, the move is cut to stop GAP_SPACE short of it. For example,
				// Maximum 100, Value 70 and distance 50 give distance 10 and Value 80.
				distance_ = this.hScrollbar.Maximum - this.hScrollbar.Value - GAP_SPACE;
				value = this.hScrollbar.Maximum - GAP_SPACE;
			}

			foreach(UIDisplayNode node in dispNodes)
			{
				node.Left -= distance_;
			}

			this.boundingBox.X -= distance_;

			this.hScrollbar.Value = value;
		}
		
		// scrolls Y
		internal void ScrollY(int distance_)
		{
			int value = this.vScrollbar.Value + distance_;

			if (value < this.vScrollbar.Minimum)
			{
				distance_ = this.vScrollbar.Value - this.vScrollbar.Minimum;
				value = this.vScrollbar.Minimum;
			}
			else if (value > this.vScrollbar.Maximum)
			{
				distance_ = this.vScrollbar.Maximum - this.vScrollbar.Value - GAP_SPACE;
				value = this.vScrollbar.Maximum - GAP_SPACE;
			}

			foreach(UIDisplayNode node in dispNodes)
			{
				node.Top -= distance_;
			}

			this.boundingBox.Y -= distance_;

			this.vScrollbar.Value = value;
		}

		#region scroll when mouse goes outside control
		internal void ScrollNorth()
		{
            // Each direction scrolls one step only while the arrangement still reaches into the
            // GAP_SPACE band at that edge, so panning stops once the arrangement's edge has come
            // inside the margin. An empty list never scrolls.
            if (dispNodes.Count > 0 && this.boundingBox.Top < GAP_SPACE)
                this.ScrollY(-SCROLL_DISTANCE);
		}
		internal void ScrollSouth()
		{
			if (dispNodes.Count > 0 && this.boundingBox.Bottom >= this.Height - GAP_SPACE)
				this.ScrollY(SCROLL_DISTANCE);		}
		internal void ScrollEast()
		{
			if ( dispNodes.Count > 0 && this.boundingBox.Right >= this.Width - GAP_SPACE)
				this.ScrollX(SCROLL_DISTANCE);
		}
		internal void ScrollWest()
		{
            if (dispNodes.Count > 0 && this.boundingBox.Left < GAP_SPACE)
                this.ScrollX(-SCROLL_DISTANCE);
		}
		#endregion

        #region Set width and height of the control when initialized first time
		// set initial width and height so that width and height can be lowered down during scaling
		internal void SetInitialSize(int width_, int height_)
		{
			// The scrollbars are laid out inside the initial rectangle, using this control's own
			// Left and Top, so they must share its parent coordinates. The horizontal bar runs
			// along the bottom edge, short of the vertical bar's width, and the vertical bar runs
			// down the right edge, short of the horizontal bar's height.
			initialWidth = width_;
			initialHeight = height_;

			this.hScrollbar.Visible = false;
			this.vScrollbar.Visible = false;

			this.hScrollbar.Left = this.Left;
			this.hScrollbar.Top = this.Top + initialHeight - this.hScrollbar.Height;
			this.hScrollbar.Width = initialWidth - this.vScrollbar.Width;

			this.vScrollbar.Left = this.Left + initialWidth - this.vScrollbar.Width;
			this.vScrollbar.Top = this.Top;
			this.vScrollbar.Height = initialHeight - this.hScrollbar.Height;
		}
		#endregion
        #region privates method for control the panels
        private ArrayList BuildArrangementList(DM_INFO[] dmInfos_)
		{
            //Put the primary display at the beginning of the arrays, followed by the active ones and by the non active at the end
            ArrayList res = new ArrayList();
            try
            {
                // Only the first DM_INFO flagged primary is used. Inserting at 0 puts its index
                // ahead of any triples already added, and its own triple is still appended in
                // input order. An empty input gives an empty list.
                bool hasPDone = false;
                foreach (DM_INFO tDMInfo in dmInfos_)
                {
                    if (!hasPDone && tDMInfo.IsPrimary)
                    {
                        res.Insert(0, tDMInfo.DEMAdapterIndex);
                        hasPDone = true;
                    }
                    res.Add(tDMInfo.DEMAdapterIndex);
                    res.Add(tDMInfo.IsActive);
                    res.Add(tDMInfo.ModeInfo);
                }
            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
            }
            return res;
		}
        private bool AddDisplayNode(int id_, bool enabled_, ModeInfo mode_)
        {

            UIDisplayNode node;
            try
            {
                // Each node reports menu actions through the three handlers wired below and mouse
                // input through the drag handlers. This control owns both the node's place in
                // Controls and its place in dispNodes.
                node = new UIDisplayNode(this.stringHolder, false);

                node.AddActiveHandler(new System.EventHandler(this.DispNode_activeChange));
                node.AddPrimaryHandler(new System.EventHandler(this.DispNode_primaryChange));
                node.AddIdentifyHandler(new System.EventHandler(this.DispNode_identify));

                node.id = id_;
                // Ids count from zero while names count from one, so id 0 is named Display1.
                node.Name = DISPLAY + (id_ + 1).ToString();


                if (id_ == UIDisplayNode.primaryID)
                {
                    primaryDisplay = node;
                }

                node.ModeInfo = mode_;
                // The mode is assigned before the active flag. The set-primary item is enabled
                // only for an active node that the caste reports can become primary. Inactive
                // nodes always have it disabled.
                node.Active = enabled_;

                if (node.primaryDispMI != null)
                {
                    if (node.Active)
                    {
                        node.primaryDispMI.Enabled = (this.iDMForm.iGraphicsCaste.IsSetToPrimaryAvailable(id_));
                    }
                    else
                    {
                        node.primaryDispMI.Enabled = false;
                    }
                }

                this.Controls.Add(node);

                node.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PB_MDown);
                node.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PB_MMove);
                node.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PB_MUp);

                //sets the friendly name of the display

                SGraphicsAdapter sgai = this.iDMForm.GetSGraphicsAdapter(id_);
                if (sgai != null)
                {
                    // The default CRT, TV, LCD, CV and DFP labels from the string holder are
                    // passed along with the adapter's friendly name to build the node text. The
                    // tooltip repeats that text. Both are skipped when the form has no adapter for
                    // this id.
                    node.Text = ModesGeneration.GetCurrentFriendlyName(sgai.friendlyName, this.stringHolder.lblstrDefaultCRT.Text, this.stringHolder.lblstrDefaultTV.Text, this.stringHolder.lblstrDefaultLCD.Text, this.stringHolder.lblstrDefaultCV.Text, this.stringHolder.lblstrDefaultDFP.Text);
                    //Add tool tip for the node
                    WZUI.IWZForm.AddToolTip(node, node.Text);
                }

                // set mouse pointer
                if (node.Active)
                {
                    node.Cursor = pointCross;
                }
                else
                {
                    node.Cursor = pointRC;
                }
                // The node joins dispNodes only after every step above succeeds. An exception
                // logs, returns false, and leaves the node out of the list.
                dispNodes.Add(node);

            }
            catch (Exception ex)
            {
                LOG.Foundation.Services.Exception(ex);
                return false;
            }
            return true;
        }
		// find the node in the list
		private UIDisplayNode GetNode(UIDisplayNode toSearch)
		{
			foreach( UIDisplayNode node in dispNodes)
			{
				if (node == toSearch)
				{
					return node;
				}
			}			
			return null;
		}
		
		// find the node in the list
		private UIDisplayNode GetNode(int id)
		{

			foreach( UIDisplayNode node in dispNodes )
			{
				if (node.id  == id)
				{
					return node;
				}
			}
			return null;
		}

		// find the node using a pointer to the menu in the node
		private UIDisplayNode GetNode(System.Windows.Forms.Menu toSearch)
		{
			foreach( UIDisplayNode node in dispNodes )
			{
				if (node.ContextMenu == toSearch)
				{
					return node;
				}
			}			
			return null;
		}
		#endregion
        private void ChangeAdapterIfDifferent()
		{
            // This runs when the caste rejects a recalculated arrangement. If the selected node is
            // a different adapter from the form's current one and is active, the form switches to
            // it first. In every case the form repopulates.
            UIDisplayNode currentNode = GetNode(this._selDisplay);

            if (this._selDisplay != this.iDMForm.currentSelectiveIndex && currentNode.Active == true)
            {
                this.iDMForm.ChangeAdapter(this._selDisplay);
                this.iDMForm.Populate();
            }
            else
            {
                this.iDMForm.Populate();
            }
		}
		#region Mouse events
		// mouse actions on each display
		private void PB_MDown(object sender, MouseEventArgs e)
		{
			try
			{
				//our own handling, as we only allow display with left button to be active.
				if (e.Button != MouseButtons.Left)
					return;

				#region code inserted
				UIDisplayNode node=(UIDisplayNode) sender;

				//get the starting point of the display node
				offsetX = e.X;
				// The press point in node coordinates is kept for the whole drag. PB_MMove uses it
				// to keep the same spot under the cursor.
				offsetY = e.Y;

				// Bringing the node to the front makes the dragged node paint over its siblings.
				// The bounding box is taken at this moment so the edge-scroll tests work on the
				// arrangement as it was when the drag began.
				node.BringToFront();

				boundingBox = FindBoundingBox();

				// The first press on an unselected node only selects it. Only a press on the node
				// that is already selected captures the mouse and starts a drag.
				if (SelectedDisplay != node.id)
				{
				    //when a mouse is detected down, make it selected
				    SelectedDisplay = node.id;
				    return;
                }
				else
				{
					node.Capture = true;
				}
				#endregion 
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
			this.Invalidate();
		}

		private void PB_MMove(object sender, MouseEventArgs e)
		{
			try
			{
				//our own handling, as we only allow display with left button to be active
				if (e.Button != MouseButtons.Left)
					return;

				UIDisplayNode node= (UIDisplayNode) sender;
				if (node == null)
					return;

				// Movement only happens while the node holds capture, so the first selecting click
				// never moves anything.
				if (node.Capture)
				{
					// These flags test whether the node has left the visible area entirely. For
					// example, outsideRight is true when the node's right edge is left of 0, and
					// that case pans west.
					bool outsideRight = node.Right < 0;
					bool outsideLeft = node.Left >= this.Width;
					bool outsideTop = node.Bottom < 0;
					bool outsideBottom = node.Top >= this.Height;

					if (outsideTop)
					{
						if (outsideLeft)
						{
							node.Cursor = Cursors.PanNE;
							this.ScrollNorth();
							this.ScrollEast();
						}
						else if (outsideRight)
						{
							node.Cursor = Cursors.PanNW;
							this.ScrollNorth();
							this.ScrollWest();
						}
						else
						{
							node.Cursor = Cursors.PanNorth;
							this.ScrollNorth();

						}
					}
					else if (outsideBottom)
					{
						if (outsideLeft)
						{
							node.Cursor = Cursors.PanSE;
							this.ScrollSouth();
							this.ScrollEast();
						}
						else if (outsideRight)
						{
							node.Cursor = Cursors.PanSW;
							this.ScrollSouth();
							this.ScrollWest();
						}
						else
						{
							node.Cursor = Cursors.PanSouth;
							this.ScrollSouth();
						}
					}
					else if (outsideLeft)
					{
						node.Cursor = Cursors.PanEast;
						this.ScrollEast();
					}
					else if (outsideRight)
					{
						node.Cursor = Cursors.PanWest;
						this.ScrollWest();
					}
					else if (node.Active==true)
					{
						node.Cursor = pointCross;
					}
					else
					{
						node.Cursor = pointRC;
					}

                    //register the last displaynode x and y
                    this.lastX = node.Left;
                    this.lastY = node.Top;

                    //find how far the display node is from the starting point,so that when moving we can realize where the display node is.
					System.Drawing.Point origin = new Point(node.Left - offsetX, node.Top - offsetY);
					node.Left = e.X + origin.X;
					node.Top = e.Y + origin.Y;
					node.CtrlBoundingBox.X = e.X + (node.CtrlBoundingBox.X - offsetX);
					node.CtrlBoundingBox.Y = e.Y + (node.CtrlBoundingBox.Y - offsetY);
					this.Invalidate();
				}
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
		private void PB_MUp(object sender, MouseEventArgs e)
		{
			try
			{
				// The dialog strings come from this control's own resources.
				System.Resources.ResourceManager rmr = new ResourceManager (typeof(DeskArrCtrl));

				if (e.Button != MouseButtons.Left)
					return;

				UIDisplayNode node = (UIDisplayNode) sender;

				// Capture is released before any dialog, so the message box receives normal input.
				node.Capture = false;

				#region based upon the types, allow movement

				#region active
				//if display node is not active, then try to activate any display if possible and if deemed possible.
				if (node.Active == false)
				{
					DialogResult dr;
                    // A manner of 0 or MIRRORED_STRECHED picks the first enable prompt, and every
                    // other manner picks the second. Both prompts use the same caption.
                    if (currentManner == 0 || Mannerism.MIRRORED_STRECHED == currentManner)
                    {
                        dr = MessageBox.Show(this, rmr.GetString("lblstrErrEnableDisp.Text"), rmr.GetString("lblstrErrEnable.Text"), MessageBoxButtons.YesNo);
                    }
                    else
                    {
                        dr = MessageBox.Show(this, rmr.GetString("lblstrErrEnableDisp2.Text"), rmr.GetString("lblstrErrEnable.Text"), MessageBoxButtons.YesNo);
                    }

					if (dr == DialogResult.Yes)
                    {
                        // Answering Yes marks the node active and raises enabled-changed, which
                        // queues the activation with the caste and calls AutoApply. Answering No
                        // repopulates the form.
                        node.Active = true;
                        this.OnDispEnabledChanged();

                    }
                    else
                    {
                        this.iDMForm.Populate();
                    }

                }
                #endregion
                else
				#region active
				{
					// display node active, take actions.
					changedNode = node;
					// The drop position goes from control space back to desktop space by dividing
					// by the current scale ratio. With ratio 0.1, a CtrlBoundingBox.X of 120
					// becomes XPos 1200. The value is read from CtrlBoundingBox, which ScrollX and
					// ScrollY do not shift.
					double mediaRatio = UIDispArrCalc.ComputeScaleRatio(dispNodes, this.Width, this.Height);
                    ModeInfo tModeInfo = node.ModeInfo;
                    tModeInfo.XPos = (int)(node.CtrlBoundingBox.X / mediaRatio);
                    tModeInfo.YPos = (int)(node.CtrlBoundingBox.Y / mediaRatio);
                    // The edited copy is written back through the property, so the node receives
                    // the new position before data-changed builds CurrentSettings from it.
                    node.ModeInfo = tModeInfo;
                    this.OnDataChanged();
				}
                #endregion
				#endregion
				
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
		#endregion

		#region Display node menu actions
		// when the active/inactive state is changed by the display node
		private void DispNode_activeChange(object sender, EventArgs e)
		{
			try
			{
				this.OnDispEnabledChanged();
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
		
		//when the display is changed by the displaynode primary dispaly item
		private void DispNode_primaryChange(object sender, EventArgs e)
		{
			try
			{
				// The static primary id is read again so the stored reference follows whichever
				// node was just made primary.
				this.primaryDisplay = this.GetNode(UIDisplayNode.primaryID);
                this.OnDispPrimaryChanged();

			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
		private void DispNode_identify(object sender, EventArgs e)
		{
			try
			{
				OnIdentfiy();
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
        #endregion

		#region DeskArrCtrl event actions
		// when user wants to identify all currently viewable display adapters
		private void deskArrCtrl_identify(object sender, EventArgs e)
		{
			try
			{
				IntPtr hDC;
				IntPtr hFont;
				IntPtr hLargeFont;
				IntPtr hOldFont;
				int clrprev;
				int val;
				

				User32API.DEVMODE dm=new User32API.DEVMODE();
				Gdi32API.SIZE stringSize=new Gdi32API.SIZE();

				int index = 0;
				try
				{
					// Every active display gets its adapter index plus one drawn at the centre of
					// its own screen, directly through a device context created for that adapter's
					// device name.
					foreach (VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared.DM_INFO dminfo in this.iDMForm.dminfos)
					{
						if (dminfo.IsActive)
						{
							index = dminfo.DEMAdapterIndex + 1;
							SGraphicsAdapter sga = this.iDMForm.GetSGraphicsAdapter(dminfo.DEMAdapterIndex);
							hDC=Gdi32API.CreateDC(null,sga.DispDeviceName,null,ref dm);
							if (hDC != (IntPtr)0)
							{
								Gdi32API.SetBkMode(hDC,Gdi32API.TRANSPARENT);

								// The glyph is 7/8 of the vertical resolution tall, weight 700,
								// with the width in a 15/36 ratio. For YRes 1080 this gives height
								// 945 and width 945 × 15 / 36 = 393, using integer division.
								hFont=Gdi32API.CreateFont((dminfo.ModeInfo.YRes * 7) / 8,(dminfo.ModeInfo.YRes * 7) / 8 * 15/36,0,0,700,0,0,0,1,0,0,0,0,"Arial");
								hOldFont=Gdi32API.SelectObject(hDC,hFont);

								val = 0;
								clrprev=Gdi32API.SetTextColor(hDC,val);
								Gdi32API.GetTextExtentPoint32(hDC,index.ToString(),1,ref stringSize);
								// A black pass goes down first. A font 10 units smaller then draws
								// the same digit at the same centre in the colour with red 255,
								// green 255 and blue 128, so the black rim of the larger glyph
								// shows around the lighter one.
								Gdi32API.TextOut(hDC,(dminfo.ModeInfo.XRes - stringSize.cx) / 2,(dminfo.ModeInfo.YRes - stringSize.cy) / 2,index.ToString(),1);

								hLargeFont = hFont;
								hFont = Gdi32API.CreateFont((dminfo.ModeInfo.YRes * 7) / 8 - 10,(dminfo.ModeInfo.YRes * 7) / 8 * 15/36 - 10,0,0,700,0,0,0,1,0,0,0,0,"Arial");
								Gdi32API.SelectObject(hDC,hFont);
								// The larger font is deleted only after the smaller one replaces
								// it in the DC. Later, the original font, text colour and
								// background mode are restored before the DC is deleted.
								Gdi32API.DeleteObject(hLargeFont);

								val = 255 + (255 << 8) + (128 << 16);
								Gdi32API.SetTextColor(hDC,val);
								Gdi32API.GetTextExtentPoint32(hDC,index.ToString(),1,ref stringSize);
								Gdi32API.TextOut(hDC,(dminfo.ModeInfo.XRes - stringSize.cx) / 2,(dminfo.ModeInfo.YRes - stringSize.cy) / 2,index.ToString(),1);
							
								Gdi32API.SelectObject(hDC,hOldFont);
								Gdi32API.DeleteObject(hFont);
								Gdi32API.SetTextColor(hDC,clrprev);
						
								Gdi32API.SetBkMode(hDC,Gdi32API.OPAQUE);
						
								Gdi32API.DeleteDC(hDC);
							}
							else
							{
								// One failed CreateDC ends the whole identify pass, which skips
								// the pause and the redraw.
								Services.LogError("CreateDC Failed");
								return;
							}
								
						}
                    }

					// This sleep blocks the calling thread, which is the UI thread when the event
					// comes from a node menu, for the whole display time. Afterwards every window
					// is repainted to remove the digits.
					System.Threading.Thread.Sleep(IDENTIFY_TIME);
					
                    //force redraw
                    User32API.RedrawWindow((IntPtr)0,(IntPtr)0,(IntPtr)0,RDW_INVALIDATE | RDW_ERASE | RDW_ALLCHILDREN);
				}
				catch(Exception ex)
				{
					Services.Exception(ex);
				}
			}
			catch(Exception ex)
			{
				Services.Exception(ex);
			}
		}

		// primarily the result of changes in any display node
		private void deskArrCtrl_dataChanged(object sender, EventArgs e)
		{
			try
			{
				ArrayList dispSetting = this.CurrentSettings;

				List<DM_INFO> setting = new List<DM_INFO>();
				List<DM_INFO> recalculatedSetting = null;
				// Only the DM_INFO entry from each (id, active, DM_INFO) triple is collected, in
				// dispNodes order.
				for (int i = 1; i < dispSetting.Count;i+=3)
				{
					int id = (int)dispSetting[i];
					SGraphicsAdapter sgai = this.iDMForm.GetSGraphicsAdapter(id);
					if (dispSetting[i+2] is DM_INFO)
						setting.Add((DM_INFO)dispSetting[i+2]);
				}
				#region ifs
                // The caste is asked to validate and recalculate the new arrangement. When it
                // refuses, the form is repopulated, which can also switch adapters. When it
                // accepts, nothing more is done here.
                if (!this.iDMForm.iGraphicsCaste.RequestRecalculateDisplayArrangement(setting, ref recalculatedSetting, true))
                {
                    this.ChangeAdapterIfDifferent();      
				}
				#endregion
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}

		//when the primary display  is changed, make the function call for the caste.
		private void deskArrCtrl_dispPrimaryChanged(object sender, EventArgs e)
		{
			try
			{
				ArrayList dispSetting = this.CurrentSettings;
				// Element 0 of CurrentSettings is the static primary id. It is queued as the new
				// primary and applied through the form's AutoApply.
				int pdsIndex = (int)dispSetting[0];

				this.iDMForm.iGraphicsCaste.RequestSetPrimaryLater(pdsIndex);

                this.iDMForm.AutoApply();
			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}

		//when the active/inactive status of the displaynode is changed
		private void deskArrCtrl_dispEnabledChanged(object sender, EventArgs e)
		{
			try
			{
				ArrayList dispSetting = this.CurrentSettings;
				// Each node's active flag is compared with the adapter's current state. Only the
				// differences are queued as activate or deactivate requests, and they are applied
				// together by a single AutoApply call.
				for (int i = 1; i < dispSetting.Count;i+=3)
				{
					int id = (int)dispSetting[i];
                    SGraphicsAdapter sgai = this.iDMForm.GetSGraphicsAdapter(id);
                    if (sgai.active != (bool)dispSetting[i+1])
                    {
                        if ((bool)dispSetting[i + 1])
                        {
                            this.iDMForm.iGraphicsCaste.RequestActivateLater(id);
                        }
                        else
                        {
                            this.iDMForm.iGraphicsCaste.RequestDeactivateLater(id);
                        }
                            
                    }
				}
                this.iDMForm.AutoApply();

			}
			catch(Exception ex)
			{
				LOG.Foundation.Services.Exception(ex);
			}
		}
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeskArrCtrl));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Gray;
            this.Name = "DeskArrCtrl";
            this.ResumeLayout(false);

        }
		#endregion
	}
}
