using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using FoundationMF = VELVIVEX.CLI.Foundation;
using LoggingMF = VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
	/// <summary>
	/// This class implements ViewStyle Interface to Display Standard Menus on the Panel
	/// </summary>
	internal class TreePanelFlatViewStyle:NoDoubleLeftClickTreeView, ITreePanelViewStyle 
	{
		internal delegate void SelectionChanged(object sender, MenuPanelEventArgs e);

		/// <summary>
		/// Raised once for each click that lands on a standard item, carrying that item's ID, its
		/// name and a subID of -1.
		/// </summary>
		internal event SelectionChanged menuSelChanged;

		//Panel hosting the menu items
		private TreePanel parentPanel;

		//Standard Vertical Scroll Bar
		private readonly VScrollBar vScrollBar = new VScrollBar();

		//Standard Horizontal Scroll Bar
		private readonly HScrollBar hScrollBar = new HScrollBar();

		//Indenting of Labels from the left
		private readonly int labelIndent = 10;

		//Standard Node Vertical Spacing
		private const int NODE_SPACING_VERTICAL = 0;

		//Standard Height of Each Node Panel
		private const int NODE_HEIGHT_DEFAULT = 30;

		//Standard Indenting of Labels from the left
		private const int LABEL_INDENT = 10;

		//Starting font size for the fitted menu font
		private const float STD_DRAW_FONT_SIZE = 9.25f;

		//Margins used when fitting and drawing the menu text
		private const int STD_START_POINT_X = 6;
		private const int STD_START_POINT_Y = 6;

		//Unique ID's
		private int menuID = 0;

		//Collection of MenuNodes
		private ArrayList menuItems = new ArrayList();

		//Spacing between 2 Items
		private int itemSpace = 0;

		//Height of all the Menu Items						
		private int _itemHeight;

		//Defines the Height of each menu Panel						
		private int _nodeHeight = NODE_HEIGHT_DEFAULT;	

		//Currently selected menu node
		private MenuNode _currentSel = null;
 
		//Colors to use; Initialized in FlatPanelView.DisplayStyle.set()
		private Color _FlatMenuColorUp;
		private Color _FlatFontColorUp;

		private Color _FlatFontColorDown;
		private Color _FlatMenuColorDown;

		//Set the overall hieght of all MenuPanels
		private int itemHeight 
		{
			get 
			{
				return _itemHeight;
			}
			set 
			{
				_itemHeight = value;
				if (menuItems != null) 
				{
					for (int itr = 0; itr < menuItems.Count; itr++) 
					{
						((Panel)((MenuNode)menuItems[itr]).menuPanel).Top = itr * (itemHeight+itemSpace);
						((Panel)((MenuNode)menuItems[itr]).menuPanel).Height = itemHeight;
					}
				}
			}
		}

		//Set the Height of Each Node
		private int nodeHeight 
		{
			get 
			{
				return _nodeHeight;
			}
			set 
			{
				_nodeHeight = value;
				if (menuItems != null) 
				{
					for (int itr = 0; itr < menuItems.Count; itr++) 
					{
						((Panel)((MenuNode)menuItems[itr]).menuPanel).Top = itr*nodeHeight;
						((Panel)((MenuNode)menuItems[itr]).menuPanel).Height = nodeHeight;
					}
				}
			}
		}

		// Initializes some default behavior; Scrollbars
		private void Initialize() 
		{
			BackColor = Color.Red;

			vScrollBar.Dock = DockStyle.Right;
			vScrollBar.SmallChange = 1;
			// Height is read before any items exist, so LargeChange here is only a starting value
			// until SetupScrollBar updates it.
			vScrollBar.LargeChange = Height;
			vScrollBar.Minimum = 0;
			vScrollBar.Maximum = 0;
			vScrollBar.Enabled = false;

			hScrollBar.Dock = DockStyle.Bottom;
			hScrollBar.SmallChange   = 1;
			hScrollBar.LargeChange = Width;
			hScrollBar.Minimum = 0;
			hScrollBar.Maximum = 0;
			hScrollBar.Hide();
			hScrollBar.Enabled = false;

			parentPanel.Paint+=new PaintEventHandler(TreePanel_Paint);
			parentPanel.MouseDown+= new MouseEventHandler(TreePanel_MouseDown);
			parentPanel.MouseHover+= new EventHandler(TreePanel_MouseHover);
		}

		//Set the current Selected Node
		private MenuNode CurrentSel 
		{
			get 
			{
				return _currentSel;
			}
			set 
			{
				// Assigning the same node again does nothing. Otherwise the previous node gets its
				// normal colours back before the new one takes the selected colours.
				if (_currentSel != value) 
				{
					if (_currentSel != null) 
					{
						((Panel)_currentSel.menuPanel).ForeColor = this.FlatFontColorUp;
						((Panel)_currentSel.menuPanel).BackColor = this.FlatMenuColorUp;
					}

					this._currentSel = value;

					if (_currentSel != null) 
					{
						((Panel)_currentSel.menuPanel).ForeColor = this._FlatFontColorDown;
						((Panel)_currentSel.menuPanel).BackColor = this._FlatMenuColorDown;
					}
				}
			}
		}

		private int stdItemCount 
		{
			get 
			{
				int count = 0;
				foreach (MenuNode item in menuItems) 
				{
					if (item.stdMenu == true) 
						count++;
				}
				return count;
			}
		}
		
		private int itemCount 
		{
			get {return menuItems.Count;}
		}


		/// <summary>
		/// Contructor 
		/// </summary>
		/// <param name="inParentPanel"> parentPanel</param>
		internal TreePanelFlatViewStyle(TreePanel inParentPanel) 
		{
			// The null check comes before any handler is hooked up. Initialize must run after
			// parentPanel is set because it subscribes to the host's events.
			if(inParentPanel==null)
			{
				LoggingMF.Services.LogError("Null Parameters: inParentPanel");
				throw new ArgumentNullException("inParentPanel");
			}
			this.parentPanel=inParentPanel;
			vScrollBar.Scroll+= new ScrollEventHandler(vScrollBar_Scroll);
			parentPanel.vScrollBar = vScrollBar;

			hScrollBar.Scroll+= new ScrollEventHandler(hScrollBar_Scroll);
			parentPanel.hScrollBar = hScrollBar;
			Initialize();
		}

		/// <summary>
		/// Add a Leaf as a Standard Menu Item
		/// </summary>
		/// <param name="node"> Leaf to add</param>
		/// <param name="parent"> Parent of the Leaf</param>
		public void AddLeaf(IDBTreeNodeLeaf node, IDBTreeNodeParent parent) 
		{
			// Only showable leaves take an ID, so IDs stay consecutive across the shown items.
			if (node.showable) 
			{
				AddStandardMenuItem(node.treeText, menuID);
				menuID++;
			}
		}

		/// <summary>
		/// Add all Leaves of a Sub Node as Standard Menu Items
		/// </summary>
		/// <param name="node"> Sub Node to add</param>
		/// <param name="parent"> Parent of the Sub Node</param>
		public void AddSub(IDBTreeNodeSub node, IDBTreeNodeParent parent) 
		{
			if (node != null) 
			{
				// Every leaf of a sub node is added, whatever its showable flag, and it is
				// labelled by name rather than treeText.
				foreach (IDBTreeNodeLeaf leaf in node.leafNodes) 
				{
					AddStandardMenuItem(leaf.name, menuID);
					menuID++;
				}
			}
		}

		/// <summary>
		/// Remove all Standard Menu Items
		/// </summary>
		/// <returns>Returns bool value indicating success</returns> 
		internal bool RemoveAllMenuItems() 
		{
			try 
			{
				while (menuItems.Count > 0) 
				{
					MenuNode item = (MenuNode)menuItems[0];
					this.parentPanel.Controls.Remove(item.menuPanel);
					menuItems.Remove(item);
				}
				// Resetting the counter makes the next added leaf start again at ID 0.
				menuID = 0;
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
				return false;
			}
			
			return true;
		}
		
		/// <summary>
		/// Add Standard Menu Items
		/// </summary>
		/// <param name="menuName"> Menu Name</param>
		/// <param name="menuID"> Menu ID</param>
		/// <returns>Returns bool value indicating success</returns> 
		internal bool AddStandardMenuItem(string menuName,int menuID) 
		{
			try 
			{
				MenuNode newNode = GetMenuItem(menuID);
				bool addNode = false;
				// A node whose ID already exists is reused. Its menuName and panel Name keep their
				// first values, and only the label text takes the new name.
				if (newNode == null) 
				{
					newNode = new MenuNode(this.parentPanel);
					newNode.menuID=menuID;
					newNode.menuName=menuName;
					newNode.stdMenu=false; 
					newNode.menuPanel.Name = menuName;	
					newNode.menuPanel.MouseHover+= new EventHandler(TreePanel_MouseHover);
					newNode.menuPanel.Paint+= new PaintEventHandler(menuItem_Paint);	
					menuItems.Add(newNode);
				}

				// The Click handler is attached only when the panel is newly added to the host.
				// Adding the same ID again therefore does not subscribe it twice.
				if ( !this.parentPanel.Contains(newNode.menuPanel)) 
				{
					this.parentPanel.Controls.Add(newNode.menuPanel); 
					addNode = true;
				}
				
				// Marking the node as standard before positioning it is what lets stdItemCount
				// place it below the earlier items.
				newNode.stdMenu = true;
				newNode.menuPanel.Height = nodeHeight; 
				newNode.menuPanel.Width  = this.parentPanel.Width;
				if (this.vScrollBar.Enabled) 
					newNode.menuPanel.Width -= this.vScrollBar.Width; 

				// This must follow the stdMenu flag being set above, so that the count includes
				// this node. With nodeHeight 30, the third standard item gets Top (3-1)*30 = 60.
				newNode.menuPanel.Top = (this.stdItemCount-1)*nodeHeight;
				newNode.menuPanel.Left = 0;   
				newNode.menuLabel.Text = menuName; 
				newNode.menuPanel.BackColor = Color.FromArgb (147,200,223);
				newNode.menuPanel.ForeColor = this.FlatFontColorUp;   
				if (addNode) 
				{
					newNode.menuPanel.Click+= new EventHandler(PanelBtn_Click);
				}

				newNode.menuLabel.Font = this.Font;
				newNode.menuLabel.Left = this.labelIndent;
				newNode.menuLabel.Top = (int)(newNode.menuPanel.Height - newNode.menuLabel.Font.GetHeight())/2;  
				SetupScrollBar();
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
				return false;
			}

			return true;
		}
		
		/// <summary>
		/// Get the Menu Item 
		/// </summary>
		/// <param name="menuID"> Menu ID</param>
		/// <returns>Returns MenuNode</returns> 
		private MenuNode GetMenuItem(int menuID) 
		{
			try 
			{
				foreach (MenuNode item in menuItems) 
				{
					if (item.menuID == menuID)
						return item;
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
				return null;
			}

			return null;
		}
		
		/// <summary>
		/// Set the Selection Mode 
		/// </summary>
		/// <param name="selectedLeaf"> Leaf Passed</param>
		internal void SetSelection(IDBTreeNodeLeaf selectedLeaf) 
		{
            
			try 
			{
				foreach (MenuNode item in menuItems) 
				{
					if (item.menuName == selectedLeaf.treeText) 
					{
						// The match is made by display text, and the first equal name wins. The
						// click path then marks the item active and raises the selection event. A
						// null leaf throws here, and the exception is caught and logged below.
						_currentSel = item;
						this.PanelBtn_Click(item.menuPanel,new EventArgs());
						return; 
					}
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}
		
		/// <summary>
		/// Setup Scrollbars
		/// </summary>
		private void SetupScrollBar() 
		{
			try 
			{
				// The scroll bar is only ever shown here and is not hidden again when items are
				// removed. Example: 10 items at 30 px in a 200 px view give Maximum 300-200+5 =
				// 105.
				if (stdItemCount*nodeHeight>parentPanel.Height) 
				{	
					vScrollBar.Show();
					vScrollBar.Minimum = 0;
					vScrollBar.Maximum = (itemCount*nodeHeight)-this.Height + 5;
					vScrollBar.LargeChange = this.Height;
					vScrollBar.SmallChange = NODE_HEIGHT_DEFAULT;
				}
			}
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}
		
		/// <summary>
		/// Handler for TreePanel_MouseDown
		/// </summary>
		private void TreePanel_MouseDown(object sender, MouseEventArgs e)
		{
			try 
			{
				Point pos = new Point(e.X, e.Y);
				Panel panel=(Panel)sender;
				foreach (MenuNode item in menuItems) 
				{
					if (item.stdMenu ) 
					{
						Rectangle rect = new Rectangle(item.menuPanel.Left,item.menuPanel.Top,
							item.menuPanel.Width,item.menuPanel.Height);
						if (rect.Contains(pos)) 
						{
							this.PanelBtn_Click(item.menuPanel,new EventArgs());
							break;
						}
					}
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}
		
		/// <summary>
		/// Handler for TreePanel_MouseHover
		/// </summary>
		private void TreePanel_MouseHover(object sender, EventArgs e) 
		{
			try 
			{
				this.parentPanel.Invalidate();
			}
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}
		
		/// <summary>
		/// Get a font that fits in the current panel size
		/// </summary>
		/// <param name="menuItems"> Menu Items Collection</param>
		/// <param name="startFontSize"> Required Font Size</param>
		/// <param name="startPointX"> X Coordinate of start</param>
		/// <param name="startPointY"> Y Coordinate of start</param>
		/// <returns> Font Class</returns>
		private Font GetStandardFittedFont(ArrayList menuItems, 
			float startFontSize, int startPointX, int startPointY ) 
		{
			Font retFont = null;
			try 
			{
				bool allFit = false;
				float fontSize = startFontSize;

				StringFormat drawFormat = new StringFormat();
				drawFormat.Alignment = StringAlignment.Near;

				// Margins are doubled to cover both sides: with 6 on each side, a 200×30 panel
				// leaves a 188×18 layout box.
				int extraMarginX = startPointX * 2 ;
				int extraMarginY = startPointY *2;
				// Each pass builds a font 0.25 px smaller until every standard item's name fits on
				// one line. Only the font from the last pass is returned. For example, a 9.25 px
				// start that needs three shrinks ends at 8.5 px. The loop ends only once all names
				// fit.
				while (!allFit) 
				{
					allFit = true;
					retFont = new Font ("Microsoft Sans Serif",fontSize,
						FontStyle.Bold, GraphicsUnit.Pixel,0);
					foreach (MenuNode item in menuItems) 
					{
						if (item.stdMenu) 
						{
							SizeF layoutSize = new SizeF (item.menuPanel.Width-extraMarginX, 
								item.menuPanel.Height-extraMarginY);
							Graphics g = Graphics.FromHwnd(item.menuPanel.Handle);
							int charactersFitted = 0;
							int numLines = 0;
							g.MeasureString(item.menuName,retFont,
								layoutSize, drawFormat, out charactersFitted,
								out numLines);
							g.Dispose();

							// A name fails if it is cut short or wraps onto a second line; one
							// failure is enough to shrink the font for all items.
							if (charactersFitted < item.menuName.Length || numLines !=1) 
							{
								allFit = false;
								break;
							}
						}
					}
					if (!allFit) 
						fontSize -= 0.25f;
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}

			return retFont;
		}
		
		/// <summary>
		/// Provide Custom painting for menu Items
		/// </summary>
		/// <param name="sender"> Sender in object</param>
		/// <param name="e">Paint Event Args in PaintEventArgs</param>
		private void menuItem_Paint(Object sender, PaintEventArgs e) 
		{
			// Any repaint of a child panel invalidates the whole host, so the host-drawn text is
			// redrawn on top of it.
			this.parentPanel.Invalidate();
		}
		
		
		/// <summary>
		/// Provide Custom Painting for the Panel
		/// </summary>
		/// <param name="sender"> Sender in object</param>
		/// <param name="e"> PaintEventArgs e</param>
		private void TreePanel_Paint(Object sender, PaintEventArgs e) 
		{
			IntPtr hDC = new IntPtr();
			
			try 
			{
				Panel activePanel = (Panel)sender;
				hDC = User32API.GetDC((activePanel as TreePanel).Handle);

				// Returning here skips font creation and all drawing for this paint pass.
				if (hDC.Equals(IntPtr.Zero)) 
				{
					LoggingMF.Services.LogError("Getting HDC failed!");
					return;
				}
			
				//get the fitted font for the items
				Font menuFont = GetStandardFittedFont(menuItems,STD_DRAW_FONT_SIZE ,
					STD_START_POINT_X, STD_START_POINT_Y);

				LinearGradientBrush menuBackBrush;
				SolidBrush menuNameBrush = new SolidBrush (Color.White);
				PointF menuStart = new PointF (labelIndent, labelIndent/2) ;
				RectangleF bounds;
			
				//a skinned display overrides the standard painting
				if ( this.parentPanel.parentForm.skinFactory != null && 
					this.parentPanel.parentForm.skinFactory.IsSkinned) 
				{
					foreach (MenuNode item in menuItems) 
					{
						if (item.stdMenu) 
						{
							item.menuPanel.Visible = false;
						}
					}

					// The HDC taken from e.Graphics must be released before e.Graphics is used
					// again, which is why DrawString comes only after ReleaseHdc.
					IntPtr hDCFromGraphics = e.Graphics.GetHdc();

					this.parentPanel.parentForm.skinFactory.DrawCustomSkin(-1,0,0,
						this.parentPanel.Width, this.parentPanel.Height,
						1, 17, 
						hDCFromGraphics.ToInt32(), hDCFromGraphics.ToInt32());

					e.Graphics.ReleaseHdc(hDCFromGraphics);


					foreach (MenuNode item in menuItems) 
					{
						if (item.stdMenu) 
						{							
							menuStart= new Point (item.menuPanel.Left + labelIndent/2,
								item.menuPanel.Top + labelIndent/2);

							// Only inactive items reset the text brush to white. An active item
							// reuses whatever brush the previous item left.
							if ( !item.isActive ) 
							{
								menuNameBrush = new SolidBrush (Color.White);
								this.parentPanel.parentForm.skinFactory.DrawCustomSkin(-1,
									item.menuPanel.Left  - 2, item.menuPanel.Top,
									item.menuPanel.Width + 5, 
									item.menuPanel.Top + item.menuPanel.Height,
									1, 0, 
									hDC.ToInt32(), hDC.ToInt32());
							} 
							else 
							{
								this.parentPanel.parentForm.skinFactory.DrawCustomSkin(-1,
									item.menuPanel.Left  - 2, item.menuPanel.Top,
									item.menuPanel.Width + 5, 
									item.menuPanel.Top + item.menuPanel.Height,
									2, 0, 
									hDC.ToInt32(), hDC.ToInt32());

							}
							
							e.Graphics.DrawString(item.menuName,menuFont, 
								menuNameBrush, menuStart);
						} 
					} 
				} 
				else 
				{
					foreach (MenuNode item in menuItems) 
					{
						if (item.stdMenu) 
						{
							item.menuPanel.Visible = true;

							if (item.isActive) 
							{
								menuNameBrush = new SolidBrush (Color.DarkBlue);
							} 
							else 
							{
								menuNameBrush = new SolidBrush (Color.White);
							}

							// The text is drawn through each item panel's own handle, so the Y
							// position is a fixed margin from the panel's top edge, not the
							// host's.
							menuStart= new Point (item.menuPanel.Left + STD_START_POINT_X,STD_START_POINT_Y);
							Graphics g = Graphics.FromHwnd(item.menuPanel.Handle);
							g.DrawString(item.menuName,menuFont, menuNameBrush, menuStart);
							g.Dispose();
						} 
					} 
				} 
				menuFont.Dispose();
				menuNameBrush.Dispose();
				if (User32API.ReleaseDC(parentPanel.Handle, hDC) == 0) 
				{
					LoggingMF.Services.LogError("HDC was not released yet!");
				}
				hDC = IntPtr.Zero;
			
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
			finally
			{
				if (!hDC.Equals(IntPtr.Zero))
				{
					User32API.ReleaseDC(parentPanel.Handle, hDC);
				}
			}
		}

		/// <summary>
		/// Vertical ScrollBar Scroll Handler
		/// </summary>
		/// <param name="sender"> Sender in object</param>
		/// <param name="e"> ScrollEventArgs e</param>
		private void vScrollBar_Scroll(object sender, ScrollEventArgs e) 
		{
			try 
			{
				for (int itr = 0 ; itr < itemCount ; itr ++) 
				{
					// Item itr spans itr*nodeHeight to (itr+1)*nodeHeight. It is hidden when it
					// lies wholly above the scroll offset or starts below the visible bottom.
					// Otherwise it is shifted up by the offset. With nodeHeight 30 and NewValue
					// 45, item 0 (ending at 30) is hidden, and item 1 is shown with Top 30-45 =
					// -15.
					if ((itr+1) * nodeHeight < e.NewValue)
						((MenuNode)menuItems[itr]).menuPanel.Hide();
					else if (itr * nodeHeight > (e.NewValue + Height))
						((MenuNode)menuItems[itr]).menuPanel.Hide();
					else 
					{
						Panel curPanel=((MenuNode)menuItems[itr]).menuPanel;
						curPanel.Show();
						curPanel.Top = itr*nodeHeight - e.NewValue;
					}
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}

		/// <summary>
		/// Horizontal ScrollBar Scroll Handler
		/// </summary>
		/// <param name="sender"> Sender in object</param>
		/// <param name="e"> ScrollEventArgs e</param>
		private void hScrollBar_Scroll(object sender, ScrollEventArgs e) 
		{
			if (menuItems != null) 
			{          
				foreach (MenuNode item in menuItems) 
				{
					if (vScrollBar.Enabled)
						item.menuPanel.Width = this.Width - vScrollBar.Width - 5;
					else
						item.menuPanel.Width = this.Width - 5;
				}
			}        
		}	

		/// <summary>
		/// Invokes menuSelChanged
		/// </summary>
		/// <param name="e">MenuPanelEventArgs e</param>
		protected virtual void OnSelectionChanged(MenuPanelEventArgs e) 
		{
			if (menuSelChanged != null)
				menuSelChanged(this, e);
		}
		
		/// <summary>
		/// Panel Button Click Handler
		/// </summary>
		/// <param name="sender"> Sender in object</param>
		/// <param name="e"> EventArgs e</param>
		internal void PanelBtn_Click(object sender,EventArgs e) 
		{
			try 
			{
				// After the loop, exactly the clicked standard item is active and every other
				// standard item is cleared. The event is raised inside the loop, so items after
				// the clicked one are still uncleared when listeners run.
				foreach (MenuNode item in menuItems) 
				{
					if (item.stdMenu) 
					{
						if (item.menuPanel == sender) 
						{
							item.isActive = true;
							_currentSel=item;
							MenuPanelEventArgs mpe = new MenuPanelEventArgs();
							mpe.menuID=item.menuID;
							mpe.subID=-1;
							mpe.menuName=item.menuName;
                            this.OnSelectionChanged(mpe);
						} 
						else 
						{
							item.isActive = false;
						}

						// Only each standard item's rectangle on the host is invalidated, so the
						// repaint redraws the text with the new active state.
						this.parentPanel.Invalidate(new Rectangle (new System.Drawing.Point(item.menuPanel.Left,
							item.menuPanel.Top), new System.Drawing.Size(item.menuPanel.Width,item.menuPanel.Height)));
					}
				}
			} 
			catch (Exception ex) 
			{
				LoggingMF.Services.Exception(ex);
			}
		}
		
		/// <summary>
		/// Provides Color for the Menu Background
		/// </summary>
		internal Color FlatBackColor 
		{
			get 
			{	
				return BackColor;
			}
			set 
			{
				BackColor = value;
			}
		}

		/// <summary>
		/// Provides Color for the Menu Back Color
		/// </summary>
		internal Color FlatMenuColorUp 
		{
			get {return  _FlatMenuColorUp;}
			set 
			{
				_FlatMenuColorUp = value;
			
				//set the color on all the menu items
				foreach (MenuNode item in menuItems) 
				{
					(item.menuPanel).BackColor = _FlatMenuColorUp; 
				}
			}
		}

		/// <summary>
		/// Provides Color for the Menu Font
		/// </summary>
		internal Color FlatFontColorUp 
		{
			get {return _FlatFontColorUp;}
			set 
			{
				_FlatFontColorUp = value;
				foreach (MenuNode item in menuItems) 
				{
					item.menuLabel.ForeColor = _FlatFontColorUp; 
				}
			}
		}
		
		/// <summary>
		/// Provides Color for the Menu Font when selected
		/// </summary>
		internal Color FlatFontColorDown 
		{
			get {return _FlatFontColorDown;}
			set 
			{
				// The selected colours are applied only to the current selection; other items pick
				// them up when they become selected.
				_FlatFontColorDown = value;
				if (_currentSel != null) 
				{
					(_currentSel.menuPanel).ForeColor = _FlatFontColorDown;
				}
			}
		}

		/// <summary>
		/// Provides Color for the Menu When Selected
		/// </summary>
		internal Color FlatMenuColorDown 
		{
			get {return  _FlatMenuColorDown;}
			set 
			{
				_FlatMenuColorDown = value;
			
				if (_currentSel != null) 
				{
					(_currentSel.menuPanel).BackColor = _FlatMenuColorDown;
				}
			}
		}

		private class MenuNode 
		{
			/// <summary>
			/// MenuNode
			/// </summary>
			public int menuID;
			public string menuName;
			public Panel menuPanel;
			public Label menuLabel;
			public bool stdMenu = false;
			public bool isActive = false;
			public TreePanel parentPanel = null;  
			public int imageIndex = -1; 

			public MenuNode () 
				: base() 
			{
				// A node always needs its host panel, so the parameterless constructor is blocked.
				throw new Exception("Not allowed to use default constructor!");
			}      
      
			public MenuNode(Panel pPanel):base() 
			{
				try 
				{
					// A host that is not a TreePanel throws here. The exception is logged and
					// menuPanel and menuLabel stay null.
					parentPanel = (TreePanel)pPanel;
					menuPanel = new Panel (); 
					menuPanel.BorderStyle = BorderStyle.FixedSingle;
					menuLabel = new Label(); 
					stdMenu = false;
				} 
				catch (Exception ex) 
				{
					LoggingMF.Services.Exception(ex);
				}
			} 

		}

	}

}
