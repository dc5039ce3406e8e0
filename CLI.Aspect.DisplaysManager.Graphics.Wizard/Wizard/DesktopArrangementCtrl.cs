/*
 * Shows each present display as a draggable UIDisplayNode child control, then turns the user's
 * moves, enables, primary changes and identify requests into requests on the host form's graphics
 * caste. Populate flattens the host's DMInfo array through BuildArrangementList and creates nodes
 * in a set order: the primary first, then the active secondaries, then on older generations the
 * inactive ones. It then scales the nodes to the panel, enlarging and scrolling them when the
 * smallest one is too small. The mouse handlers select a node, drag it, scroll at the panel edges
 * and, on release, write its position back into its ModeInfo. The four events are raised through
 * the On methods, and the constructor subscribes this control's own handlers to them; those
 * handlers rebuild the flat list from CurrentSettings and call the caste and host. State shared
 * across calls lives in dispNodes, _selDisplay, primaryDisplay, boundingBox and the static
 * UIDisplayNode.primaryID and messagesOff.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;


using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using LogMessages = VELVIVEX.LOG.Foundation.LogMessages;
using static VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.CLI.Caste.Graphics.Wizard.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.Common;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Wizard
{
	/// <summary>
	/// This control manages the desktop arrangement. It displays all the displays
	/// of the system and if more than one, all the active and inactive displays. 
	/// For each display a right-click context menu is provided. All known layout
	/// provisions are accounted for within the algo.
	/// </summary>
	internal sealed class DesktopArrangementCtrl : System.Windows.Forms.UserControl
	{

		/// <summary>
		/// Prefix for each node's Name, followed by the OS adapter index, so OS index 2 gives the
		/// name Display2.
		/// </summary>
		private const string DISPLAY = "Display";
		/// <summary>
		/// Time in milliseconds that the identify forms stay up; the UI thread sleeps for this
		/// whole time.
		/// </summary>
		private const int    IDENTIFY_TIME = 2000;
		/// <summary>
		/// Smallest node width and height, in pixels, allowed after scaling; Populate enlarges
		/// every node until the smallest one reaches both.
		/// </summary>
		internal const int   MIN_NODE_WIDTH = 40;
		internal const int   MIN_NODE_HEIGHT = 30;
		/// <summary>
		/// Margin kept between the nodes and the panel edges; it also pads the scroll maximum, by
		/// three gaps, and the upper clamp in ScrollX and ScrollY.
		/// </summary>
		private const int    GAP_SPACE = 20;
		/// <summary>
		/// Pixels moved by each edge scroll step, and one step is taken for each mouse move event
		/// while a dragged node is outside the panel.
		/// </summary>
		internal const int SCROLL_DISTANCE     = 1;
		internal const int   SCROLL_GAP_SPACE = 0;

		/// <summary>
		/// Cursor resource name, loaded from the assembly's embedded resources in the namespace of
		/// this control's type.
		/// </summary>
		static readonly string pointCross_Name = "pointCross.cur";

		private int _Tolerance = 200;

		#region Events

		/// <summary>
		/// Each event is raised through its On method, and the constructor subscribes this
		/// control's own handlers, so raising one always starts the matching caste request.
		/// </summary>
		public event EventHandler dataChanged;
		public event EventHandler dispPrimaryChanged;
		public event EventHandler dispEnabledChanged;
		public event EventHandler dispIdentify;

		internal void OnDataChanged()
		{
			if (dataChanged != null)
			{
				EventArgs ea = new EventArgs();
				dataChanged(this, ea);
			}
		}

		internal void OnDispEnabledChanged()
		{
			if (dispEnabledChanged != null)
				dispEnabledChanged(this, new EventArgs() );
		}

		internal void OnDispPrimaryChanged()
		{
			if (dispPrimaryChanged != null)
				dispPrimaryChanged(this, new EventArgs() );
		}

		internal void OnIdentfiy()
		{
			if (dispIdentify != null)
				dispIdentify(this, new EventArgs() );
		}

		#endregion

		/// <summary>
		/// Supplies the localized label texts for node names, tooltips and message boxes.
		/// </summary>
		readonly StringHolder stringHolder;
		readonly IDisplaysManagerGenericForm iDMForm;
		/// <summary>
		/// Taken from the current DMInfo's MapInfo in Populate; PB_MUp uses it to choose between
		/// two enable prompts.
		/// </summary>
		private Mannerism currentManner;
		/// <summary>
		/// Holds the DEM adapter id of the selected node, not its position in dispNodes.
		/// </summary>
		private int _selDisplay;

		#region member menbers
		/// <summary>
		/// UIDisplayNode objects in creation order, so the primary node is first; the scale and
		/// bounding-box helpers seed from index 0 and need at least one node.
		/// </summary>
		private ArrayList dispNodes;
		private UIDisplayNode primaryDisplay;
		/// <summary>
		/// The node dropped most recently; CurrentSettings marks it as changed in its DMInfo.
		/// </summary>
		private UIDisplayNode changedNode;
		/// <summary>
		/// Pointer position inside the node at mouse down, used during a drag to keep the grab
		/// point under the pointer.
		/// </summary>
		private int offsetX, offsetY;
		/// <summary>
		/// Node position just before the latest drag step.
		/// </summary>
		private int lastX, lastY;
		private Cursor pointCross;
		/// <summary>
		/// Extent of all nodes, computed at mouse down and then shifted by ScrollX and ScrollY, so
		/// the edge tests in the Scroll methods work without recomputing it.
		/// </summary>
		private Rectangle boundingBox;
		/// <summary>
		/// Full panel size from SetInitialSize; Populate shrinks the control from these values by
		/// the thickness of any scrollbar it shows.
		/// </summary>
		private int initialWidth;
		private int initialHeight;
		/// <summary>
		/// These scrollbars belong to the host form and are fetched in the constructor.
		/// </summary>
		private HScrollBar hScrollbar;
		private VScrollBar vScrollbar;
		private bool enableScrollbars = true;
		private System.ComponentModel.Container components;
		#endregion

		#region Tolerance Selection Dispatch Properties
		private int Tolerance 
		{
			get
			{
				return _Tolerance;
			}
			set
			{
				_Tolerance = value;
			}
		}

		/// <summary>
		/// Switching selection clears the flag on the old node and sets it on the new one, both
		/// looked up by id. An unknown id is still stored, but then no node shows as selected.
		/// Invalidate(true) repaints the child nodes as well.
		/// </summary>
		private int SelectedDisplay
		{
			get{ return _selDisplay; }
			set
			{
				// unselect this one
				UIDisplayNode node = GetNode(_selDisplay);
				if (node != null)
					node.Selected = false;
				_selDisplay = value;

				// select this one
				node = GetNode(_selDisplay);
				if (node != null)
					node.Selected = true;

				this.Invalidate(true);
			}
		}

		/// <summary>
		/// Flat list: index 0 is the primary id, then three entries for each node in dispNodes
		/// order (id, Active, DMInfo). With two nodes it holds 7 entries, with the second node at
		/// 4..6, so readers loop from 1 in steps of 3.
		/// </summary>
		private ArrayList CurrentSettings
		{
			get
			{
				ArrayList settings = new ArrayList();

				// first add Primary ID
				settings.Add(UIDisplayNode.primaryID);

				foreach (UIDisplayNode node in dispNodes)
				{
					// Only the node most recently dropped by PB_MUp is flagged as changed.
					bool isChanged = (node == changedNode);
					bool isPrimary = (primaryDisplay == node);

					settings.Add(node.id);
					settings.Add(node.Active);
					ModeInfo mode = node.ModeInfo;
					settings.Add( new DMInfo(node.id, node.OSAdapterIndex,
					    node.Present, node.Active, isPrimary, mode, isChanged) );

				}
				return settings;
			}


		}
		#endregion 

		internal DesktopArrangementCtrl(IDisplaysManagerGenericForm iDMFormIn_, StringHolder stringHolderIn_)
		{
			// Any exception is logged and swallowed, so the steps after the failing one do not run
			// and their fields stay unset.
			try
			{
				iDMForm = iDMFormIn_;
				stringHolder = stringHolderIn_;
				pointCross = new Cursor(this.GetType(), pointCross_Name);
				//
				// Required for Windows Form Designer support
				//
				InitializeComponent();

				ResourceManager.ApplyResources(this); 


				dispNodes = new ArrayList();

				// The control subscribes to its own events, so OnDataChanged and the other On
				// methods lead straight to the deskArrCtrl handlers.
				dispIdentify += new EventHandler(deskArrCtrl_identify);
				dataChanged += new EventHandler(deskArrCtrl_dataChanged);
				dispPrimaryChanged += new EventHandler(deskArrCtrl_dispPrimaryChanged);
				dispEnabledChanged += new EventHandler(deskArrCtrl_dispEnabledChanged);

				// Lets the nodes show message boxes again; Populate switches them off while it
				// builds nodes.
				UIDisplayNode.messagesOff = false;

				hScrollbar = iDMFormIn_.hScrollbar;
				vScrollbar = iDMFormIn_.vScrollbar;
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool isDisposing_ )
		{
			if( isDisposing_ )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose( isDisposing_ );
		}

		// calls internally and externally
		internal void Populate()
		{
			// Rebuilds every node from the host's DMInfo list, then scales them to fit the panel.
			// It does nothing unless the host has both a current adapter and a current DMInfo, and
			// host actions such as ChangeAdapterIfDifferent call it again. Exceptions are logged,
			// which can leave the panel part-built.
			try
			{
				SGraphicsAdapter sGraphicsAdapter = iDMForm.GetCurrentSelectiveSGraphicsAdapter();
				if (sGraphicsAdapter != null)
				{   	
					// check the option for this sAdapter first before opening its settings,
					// individual settings cannot be moved if merge is enabled
					DMInfo dmInfo = iDMForm.GetCurrentSelectiveDM_INFO();
					if (dmInfo != null)
					{
						currentManner = dmInfo.MapInfo.Manner;

						// don't want message boxes on the start
						UIDisplayNode.messagesOff = true;

						// remove all previous nodes
						dispNodes.Clear();

						// need this because if we populate while in individual mode, and then
						// populate while in merge - there is an issue
						this.Controls.Clear();

						// convenience variable
						_selDisplay = iDMForm.currentSelectiveIndex;

						// there should be SELDev DispLayer objects in the vector
						ArrayList arrangement = BuildArrangementList(iDMForm.dminfos);
						// BuildArrangementList puts the primary's DEM index at position 0, and the
						// five-entry records start at 1: id, active, mode, present, OS index.
						UIDisplayNode.primaryID = (int)arrangement[0];
						int numDisplays = 0;
						UIDisplayNode lastNode = null;

						/*** STEP 1 ***/
						// Add the primayry display, start arrangement OS index at 0
						{
								// This assumes that the primary's DEM index equals its position in
								// dminfos; for example, primaryID 2 reads the record that starts
								// at index 11.
								int i = UIDisplayNode.primaryID * 5 + 1;
							ModeInfo modeInfo = (ModeInfo) arrangement[i+2];

							AddDisplayNode((int)arrangement[i], (bool)arrangement[i+1], modeInfo,
							    (bool)arrangement[i+3], (int)arrangement[i+4]);

							// lastNode is set only here, so it stays the node added for the
							// primary for the rest of Populate.
							lastNode = (UIDisplayNode)dispNodes[dispNodes.Count-1];
							numDisplays++;
						}

						/*** STEP 2 ***/
						//add the secondaries
						int arraysize = arrangement.Count;
						// Step 2 adds only the active displays other than the primary, in dminfos
						// order.
						for (int i = 1; i < arraysize; i += 5)
						{
							ModeInfo modeInfo = (ModeInfo) arrangement[i+2];
							
							if( (bool)arrangement[i+1] && (int)arrangement[i] != UIDisplayNode.primaryID)
							{
								

								AddDisplayNode((int)arrangement[i], (bool)arrangement[i+1], modeInfo,
								    (bool)arrangement[i+3], (int)arrangement[i+4]);
								if ((bool)arrangement[i+1])
									numDisplays++;
							}
						}

						/*** STEP 3 ***/
						if (VELVIVEX.LOG.Foundation.Generations.Version < 2) // so as to not do this repeatedly for v2
						{
							//add the non-activated displays last
							for (int i = 1; i < arraysize; i += 5)
							{
								// Step 3 runs only on generation versions below 2, and it appends
								// the inactive non-primary displays after all the active ones.
								ModeInfo modeInfo = (ModeInfo) arrangement[i+2];

								if( !(bool)arrangement[i+1] && (int)arrangement[i] != UIDisplayNode.primaryID)
								{
									AddDisplayNode((int)arrangement[i], (bool)arrangement[i+1], modeInfo,
									    (bool)arrangement[i+3], (int)arrangement[i+4]);
								}
							}
						}

						// On the primary node the Primary item is checked and greyed, and the
						// Enable item is greyed, so that display can neither be made primary again
						// nor be disabled.
						lastNode.primaryDispMI.Checked = true;
						lastNode.primaryDispMI.Enabled = false;
						lastNode.enableDispMI.Enabled  = false;

						UIDisplayNode.messagesOff = false;

						// select previous
						UIDisplayNode node = GetNode(_selDisplay);
						// _selDisplay was assigned directly rather than through SelectedDisplay,
						// so the selection flag is set here by hand.
						if (node != null)
							node.Selected = true;

						// not necessary if we are storing pointers, but we are storing indices,
						// primary may not be selective
						primaryDisplay = GetNode(UIDisplayNode.primaryID);
						// Falls back to the first node added when no node carries the primary id.
						if (primaryDisplay == null)
							primaryDisplay = lastNode;

						// Find the bounding box - all these nodes must be visible
						// if enough to space to scroll, allow it
						// else, forget it - not enough space
						UIDispArrCalc.ScaleToScreenSpace(ref dispNodes, 
						    this.Width, this.Height);

						// Both scrollbars are hidden first, then shown again only for an axis
						// whose enlarged layout overflows.
						if (enableScrollbars)
						{
							hScrollbar.Visible = false;
							vScrollbar.Visible = false;
							UIDisplayNode smallest = FindSmallestNode();
							bool smallerNodeWidth = (smallest.Width < MIN_NODE_WIDTH);
							bool smallerNodeHeight = (smallest.Height < MIN_NODE_HEIGHT);

							// The larger ratio is used so that both minimums hold. For example, a
							// 20x20 node gives 40/20 = 2.0 and 30/20 = 1.5, so 2.0 is used and the
							// node becomes 40x40.
							if (smallerNodeWidth || smallerNodeHeight)
							{
								float ratioFactor = 1.0f;
								if (smallerNodeWidth && smallerNodeHeight)
								{
									ratioFactor = ((float)MIN_NODE_WIDTH / (float)smallest.Width);	
									float ratioFactorHeight = ((float)MIN_NODE_HEIGHT / (float)smallest.Height);
									if (ratioFactorHeight > ratioFactor)
										ratioFactor = ratioFactorHeight;
								}
								else if (smallerNodeWidth)
								{
									ratioFactor = ((float)MIN_NODE_WIDTH / (float)smallest.Width);
								}
								else
								{
									ratioFactor = ((float)MIN_NODE_HEIGHT / (float)smallest.Height);
								}

								// This local variable hides the boundingBox field, so the field is
								// not updated here.
								Rectangle boundingBox = ScaleAllNodesAndFindBoundingBox(ratioFactor);

								// The two flags are reused to mean that the enlarged layout is too
								// wide or too tall for the panel, less a margin of MIN_NODE_WIDTH.
								smallerNodeWidth = (boundingBox.Width > this.Width - MIN_NODE_WIDTH);
								smallerNodeHeight = (boundingBox.Height > this.Height - MIN_NODE_WIDTH);

								if (smallerNodeWidth || smallerNodeHeight)
								{
									int  deltaX = 0;
									int deltaY = 0;

									// The scroll range is the overflow plus three gaps; for
									// example, a 900-pixel box in a 600-pixel control gives
									// Maximum = 900 - 600 + 60 = 360.
									if (smallerNodeWidth && smallerNodeHeight)
									{
										this.Width  = initialWidth - vScrollbar.Width;
										this.Height = initialHeight - hScrollbar.Height;
										hScrollbar.Width = initialWidth - vScrollbar.Width;
										hScrollbar.Maximum = boundingBox.Width - this.Width + GAP_SPACE*3;
										hScrollbar.Value = 0;
										hScrollbar.Visible = true;
										vScrollbar.Height = initialHeight - hScrollbar.Height;
										vScrollbar.Maximum = boundingBox.Height - this.Height + GAP_SPACE*3;
										vScrollbar.Value = 0;
										vScrollbar.Visible = true;
										// Moves the box's top-left corner to GAP_SPACE so
										// scrolling starts from the left and top edges.
										deltaX = GAP_SPACE - boundingBox.Left;
										deltaY = GAP_SPACE - boundingBox.Top;
									}
									else if (smallerNodeWidth)
									{
										this.Width  = initialWidth;
										this.Height = initialHeight - hScrollbar.Height;									
										hScrollbar.Width = initialWidth;
										hScrollbar.Maximum = boundingBox.Width - this.Width + GAP_SPACE*3;
										hScrollbar.Value = 0;
										hScrollbar.Visible = true;
										deltaX = GAP_SPACE - boundingBox.Left;
										// The axis that fits is centered; for example, a panel
										// height of 300, a box height of 200 and a top of 30 give
										// deltaY = 50 - 30 = 20.
										deltaY = (this.Height - boundingBox.Height) / 2 - boundingBox.Top;
									}
									else if (smallerNodeHeight)
									{
										this.Width = initialWidth - vScrollbar.Width;
										this.Height = initialHeight ;									
										vScrollbar.Height = initialHeight;
										vScrollbar.Maximum = boundingBox.Height - this.Height + GAP_SPACE*3;
										vScrollbar.Value = 0;
										vScrollbar.Visible = true;
										deltaX = (this.Width - boundingBox.Width) / 2 - boundingBox.Left;
										deltaY = GAP_SPACE - boundingBox.Top;
									}
									TranslateAllNodes(deltaX, deltaY);
									if (smallerNodeWidth || smallerNodeHeight)
									{
										// Scrolls so the selected node sits GAP_SPACE from the
										// visible top-left corner, within the clamp that ScrollX
										// and ScrollY apply.
										UIDisplayNode selectedNode = GetNode(SelectedDisplay);
										if (selectedNode != null)
										{
											if (smallerNodeWidth && smallerNodeHeight)
											{
												ScrollX(selectedNode.Left - hScrollbar.Value - GAP_SPACE);
												ScrollY(selectedNode.Top - vScrollbar.Value - GAP_SPACE);
											}
											else if (smallerNodeWidth)
											{
												ScrollX(selectedNode.Left - hScrollbar.Value - GAP_SPACE);
											}
											else if (smallerNodeHeight)
											{
												ScrollY(selectedNode.Top - vScrollbar.Value - GAP_SPACE);
											}
										}
									}
								}
							}
						}
						this.Invalidate(true);
					}
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		/// <summary>
		/// Moves every node by the same amount; callers shift only nodes this way, so the
		/// boundingBox field is not adjusted here.
		/// </summary>
		private void TranslateAllNodes(int dx_, int dy_)
		{
			foreach (UIDisplayNode node in dispNodes)
			{
				node.Left += dx_;
				node.Top  += dy_;
			}
		}

		/// <summary>
		/// Multiplies each node's size and position by the factor and truncates to int, growing the
		/// box from node 0. For example, with factor 2 a node at Left 15 with Width 25 becomes Left
		/// 30 with Width 50.
		/// </summary>
		private Rectangle ScaleAllNodesAndFindBoundingBox(float factor_)
		{
			UIDisplayNode node = dispNodes[0] as UIDisplayNode;
			node.Width = (int)(factor_ * node.Width);
			node.Height = (int)(factor_ * node.Height);
			node.Left = (int)(factor_ * node.Left);
			node.Top = (int)(factor_ * node.Top);
			int left = node.Left;
			int top = node.Top;
			int right = left + node.Width;
			int bottom = top + node.Height;

			for (int i = 1; i < dispNodes.Count; i ++)
			{
				UIDisplayNode n = dispNodes[i] as UIDisplayNode;
				n.Width = (int)(factor_ * n.Width);
				n.Height = (int)(factor_ * n.Height);
				n.Left = (int)(factor_ * n.Left);
				n.Top = (int)(factor_ * n.Top);

				if (left > n.Left)
					left = n.Left;
				if (top > n.Top)
					top = n.Top;
				if (right < n.Left+n.Width)
					right = n.Left+n.Width;
				if (bottom < n.Top+n.Height)
					bottom = n.Top+n.Height;
			}
			return new Rectangle(left, top, right-left, bottom-top);
		}

		/// <summary>
		/// Union of all node rectangles, seeded from node 0, which the loop then visits again
		/// without changing the result.
		/// </summary>
		private Rectangle FindBoundingBox()
		{
			UIDisplayNode node = dispNodes[0] as UIDisplayNode;
			int left = node.Left;
			int top = node.Top;
			int right = left + node.Width;
			int bottom = top + node.Height;


			foreach (UIDisplayNode n in dispNodes)
			{
				if (left > n.Left)
					left = n.Left;
				if (top > n.Top)
					top = n.Top;
				if (right < n.Left+n.Width)
					right = n.Left+n.Width;
				if (bottom < n.Top+n.Height)
					bottom = n.Top+n.Height;
			}
			return new Rectangle(left, top, right-left, bottom-top);
		}

		/// <summary>
		/// A node replaces the current choice when either its width or its height is smaller, so
		/// the result need not have the least area. For example, 50x10 then 20x40 picks 20x40. The
		/// result is null when no node is smaller than the control in either dimension.
		/// </summary>
		private UIDisplayNode FindSmallestNode()
		{
			int minWidth = this.Width;
			int minHeight = this.Height;
			UIDisplayNode smallest = null;
			foreach (UIDisplayNode n in dispNodes)
			{
				if (n.Width < minWidth || n.Height < minHeight)
				{
					minWidth = n.Width;
					minHeight = n.Height;
					smallest = n;
				}
			}
			return smallest;
		}

		/// <summary>
		/// Places the host's scrollbars, hidden, along the bottom and right edges of the given
		/// area. Populate sizes the control from these values, so this must be called first.
		/// </summary>
		internal void SetInitialSize(int width_, int height_)
		{
			initialWidth = width_;
			initialHeight = height_;
			hScrollbar.Visible = false;
			vScrollbar.Visible = false;
			hScrollbar.Left = this.Left;
			hScrollbar.Top = this.Top + initialHeight - hScrollbar.Height;
			hScrollbar.Width = initialWidth - vScrollbar.Width;
			vScrollbar.Left = this.Left + initialWidth - vScrollbar.Width;
			vScrollbar.Top = this.Top;
			vScrollbar.Height = initialHeight - hScrollbar.Height;
		}

		/// <summary>
		/// Scrolls the view by moving every node the opposite way, clamping the value to Minimum
		/// and to Maximum - GAP_SPACE. For example, with Value 350, Maximum 360 and distance 20,
		/// the new value 370 clamps to 340 and distance becomes -10, so the nodes move 10 pixels
		/// right.
		/// </summary>
		internal void ScrollX(int distance_)
		{
			int newValue = hScrollbar.Value + distance_;
			if (newValue < hScrollbar.Minimum)
			{
				distance_ = hScrollbar.Value - hScrollbar.Minimum;
				newValue = hScrollbar.Minimum;
			}
			else if (newValue > hScrollbar.Maximum)
			{
				distance_ = hScrollbar.Maximum - hScrollbar.Value - GAP_SPACE;
				newValue = hScrollbar.Maximum - GAP_SPACE;
			}
			foreach (UIDisplayNode node in dispNodes)
			{
				node.Left -= distance_;
			}
			boundingBox.X -= distance_;
			hScrollbar.Value = newValue;
		}

		/// <summary>
		/// The vertical twin of ScrollX, with the same clamping, moving nodes by Top and the
		/// vertical bar's value.
		/// </summary>
		internal void ScrollY(int distance_)
		{
			int newValue = vScrollbar.Value + distance_;
			if (newValue < vScrollbar.Minimum)
			{
				distance_ = vScrollbar.Value - vScrollbar.Minimum;
				newValue = vScrollbar.Minimum;
			}
			else if (newValue > vScrollbar.Maximum)
			{
				distance_ = vScrollbar.Maximum - vScrollbar.Value - GAP_SPACE;
				newValue = vScrollbar.Maximum - GAP_SPACE;
			}
			foreach (UIDisplayNode node in dispNodes)
			{
				node.Top -= distance_;
			}
			boundingBox.Y -= distance_;
			vScrollbar.Value = newValue;
		}

		/// <summary>
		/// Scrolls one step only while the tracked box still sticks out past the top margin; the
		/// other three methods test the bottom, right and left edges in the same way.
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


		#region UIDisplayNode maintenence 

		/// <summary>
		/// Builds a vector of DEM indices that corresponds to the arrangement
		/// of "secondaty" (non-DefaultVGA devices) from left to right.
		/// </summary>
		/// <param name="dmInfos_">
		/// the DMInfo collection that is the basis of the arrangement build
		/// </param>
		/// <returns>
		/// a list that is the physical arrangement of the non-primaries
		/// </returns>
		private ArrayList BuildArrangementList(DMInfo[] dmInfos_)
		{
			// Layout: index 0 holds the DEM index of the first present primary, then five entries
			// follow for each DMInfo. Inserting at 0 shifts any records already added, so the
			// records always start at index 1. With no present primary nothing is inserted, and
			// index 0 holds the first record's id. On an exception the partial list is returned.
			ArrayList arrangement = new ArrayList();
			try
			{
				bool primAdded = false;
				foreach (DMInfo dmInfo in dmInfos_)
				{
					if (dmInfo.IsPresent && !primAdded && dmInfo.IsPrimary)
					{
						arrangement.Insert(0, dmInfo.DEMAdapterIndex );
						primAdded = true;
					}

					arrangement.Add(dmInfo.DEMAdapterIndex );
					arrangement.Add(dmInfo.IsActive );
					arrangement.Add(dmInfo.ModeInfo);
					arrangement.Add(dmInfo.IsPresent);
					arrangement.Add(dmInfo.OSAdapterIndex);
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
			return arrangement;
		}

		/// <summary>
		/// Creates and wires a node only for a present display, and returns false only when an
		/// exception occurs. A node whose adapter is not found is still added to dispNodes, but not
		/// to Controls, and gets no mouse handlers, text or tooltip.
		/// </summary>
		private bool AddDisplayNode(int id_, bool enabled_, ModeInfo mode_,
		    bool present, int osAdapterIndex)
		{
			try
			{
				if (present)
				{
					UIDisplayNode newDisplayNode = new UIDisplayNode(stringHolder, false);
					newDisplayNode.AddActiveHandler(
					    new EventHandler(DispNode_activeChange));
					newDisplayNode.AddPrimaryHandler(
					    new EventHandler(DispNode_primaryChange ));
					newDisplayNode.AddIdentifyHandler( 
					    new EventHandler(DispNode_identify) );

					//record the sAdapter id's as the Display id's
					newDisplayNode.id = id_;
					newDisplayNode.Name = DISPLAY + osAdapterIndex.ToString();
					newDisplayNode.Present = present;
					newDisplayNode.OSAdapterIndex = osAdapterIndex;

					// store primary display so we don't have to search for it
					if (id_ == UIDisplayNode.primaryID)
						primaryDisplay = newDisplayNode;

					newDisplayNode.ModeInfo = mode_;
					newDisplayNode.Active = enabled_;

					SGraphicsAdapter sAdapter = iDMForm.GetSGraphicsAdapter(id_);
					if (sAdapter != null)
					{
						// Make Primary is enabled only on an active node, and then follows the
						// adapter's DisplaysManagerInfo.Primary.Active.
						if (newDisplayNode.primaryDispMI != null)
						{
							if (newDisplayNode.Active)
								newDisplayNode.primaryDispMI.Enabled = sAdapter.DisplaysManagerInfo.Primary.Active;
							else
								newDisplayNode.primaryDispMI.Enabled = false;
						}

						this.Controls.Add(newDisplayNode);

						// Not in the control just add more handers to it.
						newDisplayNode.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PB_MDown);			
						newDisplayNode.MouseMove += new System.Windows.Forms.MouseEventHandler(this.PB_MMove);
						newDisplayNode.MouseUp += new System.Windows.Forms.MouseEventHandler(this.PB_MUp);

						// Node text is the adapter's friendly name, with the localized default
						// CRT, TV, LCD, CV and DFP labels passed in; the tooltip repeats it.
						newDisplayNode.Text = ModesGeneration.GetCurrentFriendlyName(sAdapter.FriendlyName,
						    stringHolder.lblstrDefaultCRT.Text, 
						    stringHolder.lblstrDefaultTV.Text, stringHolder.lblstrDefaultLCD.Text,
						    stringHolder.lblstrDefaultCV.Text,
						    stringHolder.lblstrDefaultDFP.Text
						    );
						IWZForm.AddToolTip(newDisplayNode, newDisplayNode.Text);
	
					}

					newDisplayNode.Cursor = this.pointCross;
					dispNodes.Add(newDisplayNode);
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Three lookups over dispNodes, by reference, by id and by context menu; each returns the
		/// first match, or null if there is none.
		/// </summary>
		private UIDisplayNode GetNode(UIDisplayNode toSearch)
		{
			foreach (UIDisplayNode node in dispNodes)
			{
				if (node == toSearch)
				{
					return node;
				}
			}
			return null;
		}

		private UIDisplayNode GetNode(int id)
		{
			foreach (UIDisplayNode node in dispNodes)
			{
				if (node.id == id)
				{
					return node;
				}

			}

			return null;
		}

		private UIDisplayNode GetNode(System.Windows.Forms.Menu toSearch)
		{
			foreach (UIDisplayNode node in dispNodes)
			{
				if (node.ContextMenu == toSearch)
					return node;
			}
			return null;
		}

		private void ChangeAdapterIfDifferent()
		{
			// Switches the host to the selected display's adapter when it differs and that node is
			// active; either path ends with the host's Populate.
			UIDisplayNode tempNode = GetNode(_selDisplay);

			// if Selected Display has changed, switch to that dev's cpl			
			if (_selDisplay != iDMForm.currentSelectiveIndex && tempNode.Active == true)
			{
				// change display device or adapter - changes Title, tabs, etc.
				// in this new tabview
				iDMForm.ChangeAdapter(_selDisplay);
				iDMForm.Populate();
				return; // onpopulate will call populatearrangemnt
			}
			// alway refresh the display 
			iDMForm.Populate();
		}
		#endregion 

		#region EH's
		/// <summary>
		/// The first left press on a node only selects it and returns before the repaint. A press
		/// on the node that is already selected captures the mouse to start a drag. The grab offset
		/// and boundingBox are recorded for PB_MMove and the Scroll methods.
		/// </summary>
		private void PB_MDown(object sender, MouseEventArgs e)
		{
			try 
			{
				if (e.Button != MouseButtons.Left)
					return;
				UIDisplayNode currentNode = (UIDisplayNode)sender;
				offsetX = e.X;
				offsetY = e.Y;
				currentNode.BringToFront();
				boundingBox = FindBoundingBox();

				// if it has been selected then start dragging it
				if (SelectedDisplay != currentNode.id)
				{
					// it's not the selected one, so select it
					SelectedDisplay = currentNode.id;
					return;
				}
				else
				{
					// the node has been selected already, so go ahead 
					// and start dragging it
					currentNode.Capture = true;
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
			this.Invalidate();
		}

		/// <summary>
		/// Acts only while a node holds the capture with the left button down. A node that is
		/// wholly outside the panel switches to a pan cursor and scrolls one step toward that side.
		/// </summary>
		private void PB_MMove(object sender, MouseEventArgs e)
		{
			try
			{
				if (e.Button != MouseButtons.Left)
					return;
				UIDisplayNode currentNode = (UIDisplayNode)sender;
				if (currentNode == null)
					return;


				if (currentNode.Capture)
				{
					bool tooFarW = currentNode.Right < 0;
					bool tooFarE = currentNode.Left >= this.Width;
					bool tooFarN = currentNode.Bottom < 0;
					bool tooFarS = currentNode.Top >= this.Height;
					if (tooFarN)
					{
						if (tooFarE)
						{
							currentNode.Cursor = Cursors.PanNE;
							ScrollNorth();
							ScrollEast();
						}
						else if (tooFarW)
						{
							currentNode.Cursor = Cursors.PanNW;
							ScrollNorth();
							ScrollWest();
						}
						else
						{
							currentNode.Cursor = Cursors.PanNorth;
							ScrollNorth();
						}
					}
					else if (tooFarS)
					{
						if (tooFarE)
						{
							currentNode.Cursor = Cursors.PanSE;
							ScrollSouth();
							ScrollEast();
						}
						else if (tooFarW)
						{
							currentNode.Cursor = Cursors.PanSW;
							ScrollSouth();
							ScrollWest();
						}
						else
						{
							currentNode.Cursor = Cursors.PanSouth;
							ScrollSouth();
						}
					}
					else if (tooFarE)
					{
						currentNode.Cursor = Cursors.PanEast;
						ScrollEast();
					}
					else if (tooFarW)
					{
						currentNode.Cursor = Cursors.PanWest;
						ScrollWest();
					}
					lastX = currentNode.Left;
					lastY = currentNode.Top;
					// e.X is relative to the node, so Left = e.X + Left - offsetX moves it by the
					// pointer's shift; with offsetX 10 and e.X 15 the node moves 5 right.
					// CtrlBoundingBox moves by the same amount.
					Point offset = new Point(currentNode.Left-offsetX, currentNode.Top-offsetY);
					currentNode.Left = e.X + offset.X;
					currentNode.Top = e.Y + offset.Y;
					currentNode.CtrlBoundingBox.X = e.X + (currentNode.CtrlBoundingBox.X - offsetX);
					currentNode.CtrlBoundingBox.Y = e.Y + (currentNode.CtrlBoundingBox.Y - offsetY);	
					this.Invalidate();

				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		/// <summary>
		/// Ends a drag. For an inactive node it asks whether to enable the display: Yes activates
		/// it and raises the enabled event, while No repopulates so the node returns to its place.
		/// For an active node it stores the new position and raises the data event.
		/// </summary>
		private void PB_MUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				ResourceManager.GetLocalizedStrings(this);

				if (e.Button != MouseButtons.Left)
					return;

				UIDisplayNode dispNode = (UIDisplayNode)sender;
				dispNode.Capture = false;

				// Not active, undo move to active position
				if (!dispNode.Active)
				{
					DialogResult result;
					if (currentManner == Mannerism.Desktop)
					{
						result = System.Windows.Forms.MessageBox.Show(this,
						    stringHolder.lblstrErrEnableDisp.Text, 
						    stringHolder.lblstrErrEnable.Text, MessageBoxButtons.YesNo);
					}
					else
					{
						result = System.Windows.Forms.MessageBox.Show(this,
						    stringHolder.lblstrErrEnableDisp2.Text, 
						    stringHolder.lblstrErrEnable.Text, MessageBoxButtons.YesNo);
					}

					if (result == DialogResult.Yes)
					{
						dispNode.Active = true;
						OnDispEnabledChanged();
					}
					else
						iDMForm.Populate();

				}
				else
				{
					changedNode = dispNode;
					double scale = UIDispArrCalc.ComputeScaleRatio(dispNodes, this.Width, this.Height);
					ModeInfo mode = dispNode.ModeInfo;
					// Converts panel pixels back to desktop coordinates; with a scale of 0.1 a box
					// X of 128 gives an XPos of 1280.
					mode.XPos = (int)((double)dispNode.CtrlBoundingBox.X/scale);
					mode.YPos = (int)((double)dispNode.CtrlBoundingBox.Y/scale);
					dispNode.ModeInfo = mode;
					OnDataChanged();
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		private void DispNode_activeChange(object sender, EventArgs e)
		{
			try
			{
				OnDispEnabledChanged();
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		private void DispNode_primaryChange(object sender, EventArgs e)
		{
			try
			{
				// Looks the primary node up again by the static primaryID before raising the
				// event.
				primaryDisplay = GetNode(UIDisplayNode.primaryID);
				OnDispPrimaryChanged();
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		private void DispNode_identify(object sender, EventArgs e)
		{
			try
			{
				OnIdentfiy();
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		/// <summary>
		/// Lengths that match need an exact match. A longer screen name must start with the adapter
		/// name and must not continue with a digit, so a name ending in 1 does not match one ending
		/// in 12.
		/// </summary>
		private bool IsDisplayNameEqual(Screen screen, int adapterIndex)
		{
			bool retVal = false;
			string screenDeviceName = screen.DeviceName;
			string adapterDeviceName = iDMForm.GetSGraphicsAdapter(adapterIndex).DispDeviceName;

			if (screenDeviceName.Length == adapterDeviceName.Length)
			{
				retVal = screenDeviceName.Equals(adapterDeviceName);
			}
			else if ((screenDeviceName.Length > adapterDeviceName.Length)
			    && screenDeviceName.StartsWith(adapterDeviceName))
			{
				if (Char.IsNumber(screenDeviceName[adapterDeviceName.Length]) )
					retVal = false;
				else
					retVal = true;
			}
			else
				retVal = false;

			return retVal;
		}


		private void deskArrCtrl_identify(object sender, EventArgs e)
		{
			try
			{
				// One form is made for each active DMInfo, but only forms whose adapter matches a
				// screen are collected, sized to that screen and labelled with the OS index.
				List<IdentifyForm> identifyForms = new List<IdentifyForm>();
				IdentifyForm identifyForm = null;

				foreach (DMInfo dmInfo in iDMForm.dminfos)
				{
					if (dmInfo.IsActive)
					{
						int demIndex = dmInfo.DEMAdapterIndex;
						int osIndex = dmInfo.OSAdapterIndex;

						identifyForm = new IdentifyForm();

						foreach (Screen screen in Screen.AllScreens)
						{
							if (IsDisplayNameEqual(screen, demIndex))
							{
								identifyForm.Bounds = screen.Bounds;
								identifyForm.ShownText = osIndex.ToString();
								identifyForms.Add(identifyForm);
								break;
							}
						}
					}
				}

				foreach (IdentifyForm idform in identifyForms)
				{
					idform.Show();
					// DoEvents lets each form paint before the blocking sleep that follows.
					Application.DoEvents();
				}

				// The UI thread sleeps here, so the control does not respond until the forms
				// close.
				Thread.Sleep(IDENTIFY_TIME);

				foreach (IdentifyForm idform in identifyForms)
				{
					idform.Close();
				}

				identifyForms.Clear();
				identifyForms = null;
			}
			catch (Exception exc)
			{
				LogMessages.Exception(exc);
			}
		}


		private void deskArrCtrl_dataChanged(object sender, EventArgs e)
		{
			try
			{
				// build a bunch of DMInfos
				ArrayList settings = CurrentSettings;

				// Picks the DMInfo at offset 2 of each three-entry record from CurrentSettings.
				List<DMInfo> dmInfos = new List<DMInfo>();
				for (int i = 1; i < settings.Count; i += 3)
				{
					DMInfo dmInfo;
					dmInfo  = settings[i+2] as DMInfo; 
					dmInfos.Add(dmInfo);
				} 

				// suggest a change to the caste
				List<DMInfo> messages;
				// When the caste does not accept the recalculation request, the host switches
				// adapter if needed and repopulates.
				if
				    (!iDMForm.iGraphicsCaste.RequestRecalculateDisplayArrangement(dmInfos, out messages, true) )
				{
					ChangeAdapterIfDifferent();
				}
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}
		private void deskArrCtrl_dispPrimaryChanged(object sender, EventArgs e)
		{
			try
			{
				// get data for red box dev
				ArrayList settings = CurrentSettings;

				// primary always at 0, that node should be enabled
				int primId = (int)settings[0];

				iDMForm.iGraphicsCaste.RequestSetPrimaryLater(primId);
				iDMForm.AutoApply();
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}
	
		// get data for all the nodes and request activation changes
		private void deskArrCtrl_dispEnabledChanged(object sender, EventArgs e)
		{
			try
			{
				// Queues an activate or deactivate only for nodes whose Active flag differs from
				// their adapter's, then calls AutoApply once for the whole batch.
				ArrayList settings = CurrentSettings;
				for (int i = 1; i < settings.Count; i += 3)
				{
					int demAdapterIndex = (int)settings[i];
					SGraphicsAdapter sAdapter = iDMForm.GetSGraphicsAdapter(demAdapterIndex);
					if (sAdapter.Active != (bool)settings[i+1])
					{
						if ((bool)settings[i+1])
						{
							iDMForm.iGraphicsCaste.RequestActivateLater(demAdapterIndex);
						}
						else
							iDMForm.iGraphicsCaste.RequestDeactivateLater(demAdapterIndex);
					}
				}

				iDMForm.AutoApply();
			}
			catch(Exception exc) 
			{
				LogMessages.Exception(exc);
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Applies the designer resources, DPI scaling and the grey background that shows behind
		/// the nodes.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources =
			    new ComponentResourceManager(typeof(DesktopArrangementCtrl));
			this.SuspendLayout();
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.Gray;
			this.Name = "DesktopArrangementCtrl";
			this.ResumeLayout(false);
		}
		#endregion Component designer generated code

	}
}
