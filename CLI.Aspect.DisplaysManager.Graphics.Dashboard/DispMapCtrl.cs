/*
 * Windows Forms user control that draws the display mapping of the selected graphics adapter and
 * lets the user change it through clicks, right-click menus and drag and drop. Populate rebuilds
 * three panels from adapter data. pbDisp1 and pbDisp2 hold a picture for each display on
 * controller 0 and 1, and pnlAddDisp holds available displays that have no adapter; each picture
 * carries an int[4] Tag. Mouse and drag handlers record the chosen display in the leftClick,
 * rightClick and rightClickAdd fields and build menus from the adapter's usability flags, and the
 * menu handlers read those fields when an item is clicked. Every change goes through
 * MappingsGeneration, or through a requested map or mode followed by IAdapter.Put, and then
 * iDMGenericForm.AutoApply runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.ResourceManagement.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Controls;

using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// graphical mapping control class
    /// </summary>
    sealed class DispMapCtrl : UserControl
    {
        /// <summary>
        /// Padding in pixels for pictures in the available-displays panel. It is added to each
        /// picture's height and width and to the first row and column offset; the layout is worked
        /// through in Mapping_Populate.
        /// </summary>
        private static readonly int HEIGHT_OFFSET = 3;
        private static readonly int WIDTH_OFFSET = 3;
        /// <summary>
        /// Number of display types that have pictures here. The available-displays path of
        /// Mapping_Populate shows a display only when its show type is below this value, which
        /// matches the five image slots per state filled in InitializeResources.
        /// </summary>
        private static readonly int NUM_DISPLAY_TYPE = 5;
        /// <summary>
        /// Slots in displayMode, one per mapping manner. Manner_Populate maps a Mannerism value to
        /// one of these slots to choose the manner picture, and InitializeResources fills slot n
        /// from image n of the image list.
        /// </summary>
        private static readonly int MANNER_SINGLE_PICTURE_ID = 0;
        private static readonly int MANNER_CLONE_PICTURE_ID = 1;
        private static readonly int MANNER_HSTRETCH_PICTURE_ID = 2;
        private static readonly int MANNER_VSTRETCH_PICTURE_ID = 3;
        private static readonly int MANNER_EXTENDED_PICTURE_ID = 4;
        /// <summary>
        /// Resource names for the two cursors loaded in the constructor. The first is read as an
        /// embedded resource beside this type; the second is looked up through Brandings under
        /// Core_Static_Name.
        /// </summary>
        private static readonly string pointCross_Name = "pointCross.cur";
        private static readonly string pRC_Name = "pRC.ani";
        private static readonly string Core_Static_Name = "Core-Static";

        /// <summary>
        /// Source of every localized label and menu text used here. Some of these texts are copied
        /// once, at construction, into displayTypeLocalizedStr and into the menu items.
        /// </summary>
        private readonly Graphics.StringHolder stringHolder;
        /// <summary>
        /// Host form that owns the adapter collections (sAdapters, dminfos), the selected index
        /// (currentSelectiveIndex), iGraphicsCaste and AutoApply; each handler reads and changes
        /// state through it.
        /// </summary>
        private readonly IDisplaysManagerGenericForm iDMGenericForm;

        /// <summary>
        /// Pictures indexed by display type. displayType is for a display on a controller whose
        /// status is true, displayOnNotConnectedType for a display on a controller whose status is
        /// false, and displayNotConnectedType for entries in the available-displays panel.
        /// displayMode is indexed by the MANNER_* slots instead.
        /// </summary>
        private Image[] displayType;
        private Image[] displayOnNotConnectedType;
        private Image[] displayNotConnectedType;
        private Image[] displayMode;
        /// <summary>
        /// displayTypeStr gives the short tag used in picture names, so an LCD with display index 3
        /// is named "lcd3". displayTypeLocalizedStr gives the text appended after a space to menu
        /// items.
        /// </summary>
        private String[] displayTypeStr;
        private String[] displayTypeLocalizedStr;

        /// <summary>
        /// Menu items reused for every right-clicked mapped display. disp_Right_MouseDown sets
        /// their Enabled flags and adds them to dispNodeMenu again on each press. The handlers tell
        /// the rotation and swap items apart by comparing the sender with these fields.
        /// </summary>
        private MenuItem rotateMenuItem;
        private MenuItem rotate0SubMenuItem;
        private MenuItem rotate90SubMenuItem;
        private MenuItem rotate180SubMenuItem;
        private MenuItem rotate270SubMenuItem;
        private MenuItem disableMenuItem;
        private MenuItem swapMenuItem;
        private MenuItem swapExtendedMenuItem;
        private MenuItem swapExtendedMappingMenuItem;
        private MenuItem swapExtendedSettingsMenuItem;

        /// <summary>
        /// Display picked by the last right click on a mapped display, together with its adapter;
        /// -1 means none. Menu_RotateDisplay, Menu_DisableDisplay, Menu_SwapDisplay and the
        /// manner-switch handlers act on these values.
        /// </summary>
        private int rightClickMenuSelectedAdapterIndex;
        private int rightClickMenuSelectedControllerIndex;
        private int rightClickMenuSelectedDisplayIndex;
        private int rightClickMenuSelectedDisplayType;

        /// <summary>
        /// Display picked for a drag. During the drag the controller index also marks where the
        /// drag started: -1 means the available-displays panel, and 0 or 1 means a controller
        /// panel. pbDisp_DragDrop then overwrites it with the target controller, and
        /// pnlAddDisp_DragDrop with the source one, before the drag menu handlers read it.
        /// </summary>
        private int leftClickMenuSelectedControllerIndex;
        private int leftClickMenuSelectedDisplayIndex;
        private int leftClickMenuSelectedDisplayType;

        /// <summary>
        /// Empty controller slot and available display picked by the last right click in the
        /// available-displays panel; the Menu_RightClickAddMake handlers read them.
        /// ResetAllEventsIndex leaves these three fields unchanged.
        /// </summary>
        private int rightClickAddMenuSelectedControllerIndex;
        private int rightClickAddMenuSelectedDisplayIndex;
        private int rightClickAddMenuSelectedDisplayType;

        /// <summary>
        /// pointCross is always loaded. pointRC falls back to pointCross when no branded cursor is
        /// found, and it is the cursor set on every display picture.
        /// </summary>
        private Cursor pointCross;
        private Cursor pointRC;

        /// <summary>
        /// Controls created in InitializeComponent. pnlAddDisp lists available displays. pbDisp1
        /// and pbDisp2 are panels for controller 0 and 1 that get pictures as children. pbMode
        /// shows the manner picture, and imageList holds the twenty pictures that
        /// InitializeResources splits up.
        /// </summary>
        private Panel pnlAddDisp;
        private Panel pbDisp1;
        private ImageList imageList;
        private PictureBox pbMode;
        private Panel pbDisp2;
        private Label lblstrVerStretchMain;
        private AutoLabel lblstrAddDisp;
        private AutoLabel lblstrDisp2;
        private AutoLabel lblstrDisp1;
        /// <summary>
        /// One context menu shared by all display pictures. Its items are cleared and rebuilt on
        /// each right press, and the menu is then assigned as the ContextMenu of the picture that
        /// was pressed.
        /// </summary>
        private ContextMenu dispNodeMenu;
        private IContainer components;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="iDMGenericFormIn"></param>
        /// <param name="stringHolderIn"></param>
        public DispMapCtrl(IDisplaysManagerGenericForm iDMGenericFormIn, Graphics.StringHolder stringHolderIn)
        {
            // All construction steps run under one try. An exception is logged and leaves the
            // control partly built; if InitializeResources throws, for example, no menus are
            // created.
            try
            {
                iDMGenericForm = iDMGenericFormIn;
                stringHolder = stringHolderIn;

                Cursor tempCursor = null;

                // load cursor
                pointCross = new Cursor(this.GetType(), pointCross_Name);
                // pointRC starts as the embedded cross so it is never null, and it is replaced
                // only when Brandings returns a cursor.
                pointRC = pointCross;
                tempCursor = Brandings.GetCursor(Core_Static_Name, pRC_Name);
                if (null != tempCursor)
                {
                    pointRC = tempCursor;
                }

                // InitializeComponent must run first because it creates imageList and the panels
                // that InitializeResources and ResetAllEventsIndex read.
                InitializeComponent();

                ResourceManager.ApplyResources(this);

                InitializeResources();
                // Menus are built after stringHolder is stored, because every item text comes from
                // it.
                InitializeMenus();

                // Sets AllowDrop on the three panels and puts every selection field at -1 or
                // DisplayType.Generic before any mouse or drag event can arrive.
                ResetAllEventsIndex();

                // tooltips
                DBUI.IDBForm.AddToolTip(pbMode, stringHolderIn.lbstrTTManner.Text);
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// load images and labels
        /// </summary>
        private void InitializeResources()
        {
            // Arrays are sized by DisplayType.NUM_DISPLAY_TYPE and filled from fixed positions in
            // imageList. Images 0 to 4 are manner pictures. The next three blocks of five are
            // connected (5 to 9), on a controller but not connected (10 to 14), and available (15
            // to 19), each block in CRT, TV, LCD, DFP, CV order. Reordering the image list changes
            // which picture each state shows.
            displayType = new Image[DisplayType.NUM_DISPLAY_TYPE];
            displayOnNotConnectedType = new Image[DisplayType.NUM_DISPLAY_TYPE];
            displayNotConnectedType = new Image[DisplayType.NUM_DISPLAY_TYPE];
            displayMode = new Image[DisplayType.NUM_DISPLAY_TYPE];

            displayTypeStr = new String[DisplayType.NUM_DISPLAY_TYPE];
            displayTypeLocalizedStr = new String[DisplayType.NUM_DISPLAY_TYPE];

            // Image n goes to the displayMode slot whose MANNER_* constant is n.
            displayMode[DispMapCtrl.MANNER_SINGLE_PICTURE_ID] = imageList.Images[0];
            displayMode[DispMapCtrl.MANNER_CLONE_PICTURE_ID] = imageList.Images[1];
            displayMode[DispMapCtrl.MANNER_HSTRETCH_PICTURE_ID] = imageList.Images[2];
            displayMode[DispMapCtrl.MANNER_VSTRETCH_PICTURE_ID] = imageList.Images[3];
            displayMode[DispMapCtrl.MANNER_EXTENDED_PICTURE_ID] = imageList.Images[4];

            // For example, an LCD on a controller with status true uses image 7. The same display
            // with status false uses image 12, and in the available panel it uses image 17.
            displayType[DisplayType.CRT] = imageList.Images[5];
            displayType[DisplayType.TV] = imageList.Images[6];
            displayType[DisplayType.LCD] = imageList.Images[7];
            displayType[DisplayType.DFP] = imageList.Images[8];
            displayType[DisplayType.CV] = imageList.Images[9];

            displayOnNotConnectedType[DisplayType.CRT] = imageList.Images[10];
            displayOnNotConnectedType[DisplayType.TV] = imageList.Images[11];
            displayOnNotConnectedType[DisplayType.LCD] = imageList.Images[12];
            displayOnNotConnectedType[DisplayType.DFP] = imageList.Images[13];
            displayOnNotConnectedType[DisplayType.CV] = imageList.Images[14];

            displayNotConnectedType[DisplayType.CRT] = imageList.Images[15];
            displayNotConnectedType[DisplayType.TV] = imageList.Images[16];
            displayNotConnectedType[DisplayType.LCD] = imageList.Images[17];
            displayNotConnectedType[DisplayType.DFP] = imageList.Images[18];
            displayNotConnectedType[DisplayType.CV] = imageList.Images[19];

            // These lowercase tags only build picture names in Mapping_Populate; they are not
            // shown to the user.
            displayTypeStr[DisplayType.CRT] = "crt";
            displayTypeStr[DisplayType.TV] = "tv";
            displayTypeStr[DisplayType.LCD] = "lcd";
            displayTypeStr[DisplayType.DFP] = "dfp";
            displayTypeStr[DisplayType.CV] = "cv";

            // The CV slot takes the HDTV label text.
            displayTypeLocalizedStr[DisplayType.CRT] = stringHolder.lblstrCRT.Text; // Input expectation
            displayTypeLocalizedStr[DisplayType.TV] = stringHolder.lblstrTV.Text; // Input expectation
            displayTypeLocalizedStr[DisplayType.LCD] = stringHolder.lblstrLCD.Text; // Input expectation
            displayTypeLocalizedStr[DisplayType.DFP] = stringHolder.lblstrDFP.Text; // Input expectation
            displayTypeLocalizedStr[DisplayType.CV] = stringHolder.lblstrHDTV.Text; // Input expectation
        }

        /// <summary>
        /// load right menu items
        /// </summary>
        private void InitializeMenus()
        {
            // Only constructs the items and the two submenus. Nothing is added to dispNodeMenu
            // here, because disp_Right_MouseDown chooses on each press which items go in.
            dispNodeMenu = new ContextMenu();

            rotateMenuItem = new MenuItem(stringHolder.lblstrRotate.Text);
            // The four rotation items share Menu_RotateDisplay, which picks the angle by comparing
            // its sender with these fields.
            rotate0SubMenuItem = new MenuItem(stringHolder.lblstrLandscape.Text, Menu_RotateDisplay);
            rotate90SubMenuItem = new MenuItem(stringHolder.lblstrRotateRight.Text, Menu_RotateDisplay);
            rotate180SubMenuItem = new MenuItem(stringHolder.lblstrInvertedLandscape.Text, Menu_RotateDisplay);
            rotate270SubMenuItem = new MenuItem(stringHolder.lblstrRotateLeft.Text, Menu_RotateDisplay);

            disableMenuItem = new MenuItem(stringHolder.lblstrDisable.Text, Menu_DisableDisplay);

            // swapMenuItem and swapExtendedMappingMenuItem both lead to a mapping-only swap in
            // Menu_SwapDisplay, while swapExtendedSettingsMenuItem swaps mapping and settings.
            // swapExtendedMenuItem has no handler and only holds the two submenu items.
            swapMenuItem = new MenuItem(stringHolder.lblstrSwapDisplayMapping.Text, Menu_SwapDisplay);
            swapExtendedMenuItem = new MenuItem(stringHolder.lblstrSwapDisplay.Text);
            swapExtendedSettingsMenuItem = new MenuItem(stringHolder.lblstrMappingModes.Text, Menu_SwapDisplay);
            swapExtendedMappingMenuItem = new MenuItem(stringHolder.lblstrMappingOnly.Text, Menu_SwapDisplay);

            rotateMenuItem.MenuItems.Add(rotate0SubMenuItem);
            rotateMenuItem.MenuItems.Add(rotate90SubMenuItem);
            rotateMenuItem.MenuItems.Add(rotate180SubMenuItem);
            rotateMenuItem.MenuItems.Add(rotate270SubMenuItem);

            swapExtendedMenuItem.MenuItems.Add(swapExtendedSettingsMenuItem);
            swapExtendedMenuItem.MenuItems.Add(swapExtendedMappingMenuItem);
        }

        /// <summary>
        /// This method is for disposing unused components.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container, which owns imageList, and then lets the base class
            // dispose the control and its children.
            if (disposing && (null != components))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// populate interface
        /// </summary>
        internal void Populate()
        {
            // Called by the host to redraw. It clears the recorded selection and rebuilds only
            // when both the selected adapter and its DMInfo exist; otherwise the earlier pictures
            // stay on screen.
            try
            {
                ResetAllEventsIndex();

                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();
                    if (null != dminfo)
                    {
                        // Layout is suspended while Mapping_Populate replaces the pictures and
                        // Manner_Populate recolors the panels and labels, so the controls are laid
                        // out once at ResumeLayout.
                        this.SuspendLayout();
                        Mapping_Populate(iDMGenericForm.currentSelectiveIndex, sga, dminfo);
                        Manner_Populate(iDMGenericForm.currentSelectiveIndex, sga, dminfo);
                        this.ResumeLayout();
                    }
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// populate mapping
        /// </summary>
        /// <param name="adapterIndex"></param>
        /// <param name="sga"></param>
        /// <param name="dminfo"></param>
        private void Mapping_Populate(int adapterIndex, SGraphicsAdapter sga, DMInfo dminfo)
        {
            // Rebuilds every display picture from sga.DisplaysManagerInfo. A display with status
            // true and adapter index -1 goes to pnlAddDisp, but only if its show type has a
            // picture. Otherwise a display on controller 0 or 1 goes to pbDisp1 or pbDisp2, and
            // any other display is not drawn.
            try
            {
                DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                IDBForm dbfrm = DBUI.IDBForm;

                // Clearing first keeps each panel's Controls.Count equal to the number of pictures
                // placed so far in this pass, which the position arithmetic below relies on.
                pbDisp1.Controls.Clear(); // clear old disps
                pbDisp2.Controls.Clear(); // clear old disps
                pnlAddDisp.Controls.Clear(); // clear old disps

                // No matter what display type, add all availabe disps to addDisp panel, then remove from it when it is assigned to 
                // disp1 or disp2
                ReadOnlyCollection<DisplayInfo> availableDisps = dmInfo.GetAvailableDisplays();
                for (int dispIndex = 0; dispIndex < availableDisps.Count; dispIndex++)
                {
                    DisplayInfo disp = availableDisps[dispIndex];

                    // if not connected
                    if (disp.DisplayStatus && -1 == disp.AdapterIndex)
                    {
                        // Generic displays, and show types at or above NUM_DISPLAY_TYPE, have no
                        // picture in the arrays and are skipped.
                        if (DisplayType.Generic != disp.DisplayShowType && NUM_DISPLAY_TYPE > disp.DisplayShowType)
                        {
                            PictureBox PB = new PictureBox();

                            PB.SizeMode = PictureBoxSizeMode.Normal;

                            dbfrm.ReSkinPictureBox(PB);

                            // The name is the type tag followed by the display index, such as
                            // "crt0".
                            PB.Name = displayTypeStr[disp.DisplayShowType] + disp.DisplayIndex.ToString();
                            // The picture is added before its position is computed, so
                            // Controls.Count already counts it.
                            pnlAddDisp.Controls.Add(PB);

                            // Yellow pixels become transparent. The size adds HEIGHT_OFFSET and
                            // WIDTH_OFFSET so that neighbouring pictures are spaced apart.
                            PB.Image = Get_displayNotConnectedType_Image(disp.DisplayShowType);
                            ((Bitmap)PB.Image).MakeTransparent(System.Drawing.Color.Yellow);
                            PB.Height = PB.Image.Height + DispMapCtrl.HEIGHT_OFFSET;
                            PB.Width = PB.Image.Width + DispMapCtrl.WIDTH_OFFSET;

                            // no controller, displayindex, displaytype, adapter index
                            PB.Tag = new int[] { -1, disp.DisplayIndex, disp.DisplayShowType, disp.AdapterIndex };

                            // A controller index of -1 in the Tag marks a display from this panel.
                            // For such a display, disp_MouseDown starts a drag whatever adapter is
                            // selected, and disp_Right_MouseDown builds the add menu.
                            PB.MouseDown += new MouseEventHandler(disp_MouseDown);
                            PB.Cursor = pointRC;

                            // widthNum is the number of columns: panel width divided by picture
                            // width, minus one. A 200-pixel panel with 40-pixel pictures gives 200
                            // / 40 - 1 = 4 columns. The panel must be at least two pictures wide
                            // for this to be positive.
                            int widthNum = pnlAddDisp.Width / PB.Image.Width - 1;

                            // With k = Controls.Count - 1 as this picture's zero-based position,
                            // the row is k / widthNum and the column is k % widthNum. With 4
                            // columns, the sixth picture (k = 5) lands in row 1, column 1, at Top
                            // = Height + 3 and Left = Width + 3.
                            PB.Top = (pnlAddDisp.Controls.Count - 1) / widthNum * PB.Height + DispMapCtrl.HEIGHT_OFFSET; ;
                            PB.Left = (pnlAddDisp.Controls.Count - 1) % widthNum * PB.Width + DispMapCtrl.WIDTH_OFFSET;

                            DBUI.IDBForm.AddToolTip(PB, stringHolder.lblstrTTAdditionalDisplays.Text);
                        }                        
                    }
                    else if (0 == disp.ControllerIndex || 1 == disp.ControllerIndex)
                    {
                        // Display already on a controller. No padding is added here, and the Tag
                        // keeps the real controller and adapter index.
                        PictureBox PB = new PictureBox();

                        PB.SizeMode = PictureBoxSizeMode.Normal;
                        dbfrm.ReSkinPictureBox(PB);

                        PB.Name = displayTypeStr[disp.DisplayShowType] + disp.DisplayIndex.ToString();

                        // Starts as pbDisp1; the else-if condition above limits ControllerIndex to
                        // 0 or 1.
                        Panel destinationPanel = pbDisp1;
                        switch (disp.ControllerIndex)
                        {
                            case 0: destinationPanel = pbDisp1; break;
                            case 1: destinationPanel = pbDisp2; break;
                        }

                        destinationPanel.Controls.Add(PB);

                        // DisplayStatus picks either the connected picture or the
                        // on-controller-not-connected picture.
                        if (disp.DisplayStatus)
                        {
                            PB.Image = Get_displayType_Image(disp.DisplayShowType);
                        }
                        else
                        {
                            PB.Image = Get_displayOnNotConnectedType_Image(disp.DisplayShowType);
                        }

                        ((Bitmap)PB.Image).MakeTransparent(System.Drawing.Color.Yellow);
                        PB.Height = PB.Image.Height;
                        PB.Width = PB.Image.Width;

                        // controllerindex, displayindex, displaytype, adapter index are the same
                        PB.Tag = new int[] { disp.ControllerIndex, disp.DisplayIndex, disp.DisplayShowType, disp.AdapterIndex };

                        // Every picture shares disp_MouseDown, which reads the Tag to tell the
                        // kinds of picture apart.
                        PB.MouseDown += new MouseEventHandler(disp_MouseDown);
                        PB.Cursor = pointRC;
                        // Pictures in a controller panel form one row at Top 3. The first sits at
                        // Left 2, and each later one sits one picture width further, so the second
                        // is at 2 + 1 * 48 = 50 for 48-pixel pictures.
                        PB.Left = 2;
                        PB.Top = 3;

                        if (destinationPanel.Controls.Count > 1)
                        {
                            PB.Left = 2 + (destinationPanel.Controls.Count - 1) * PB.Image.Width;
                        }
                    }
                }                
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// populate manner
        /// </summary>
        /// <param name="adapterIndex"></param>
        /// <param name="sga"></param>
        /// <param name="dminfo"></param>
        private void Manner_Populate(int adapterIndex, SGraphicsAdapter sga, DMInfo dminfo)
        {
            // Sets the manner picture and, for each manner, which controller panels are
            // highlighted in white and what the two labels say.
            try
            {
                IDBForm dbfrm = DBUI.IDBForm;

                pbMode.Controls.Clear();

                // decide mode image
                int theMannerID = -1;

                // Only the five mannerisms with a picture set theMannerID. Any other value leaves
                // it at -1 and skips the image update, so pbMode keeps its previous picture.
                switch (dminfo.MapInfo.Manner)
                {
                    case Mannerism.Single: theMannerID = MANNER_SINGLE_PICTURE_ID; break;
                    case Mannerism.Extended: theMannerID = MANNER_EXTENDED_PICTURE_ID; break;
                    case Mannerism.Clone: theMannerID = MANNER_CLONE_PICTURE_ID; break;
                    case Mannerism.HStretch: theMannerID = MANNER_HSTRETCH_PICTURE_ID; break;
                    case Mannerism.VStretch: theMannerID = MANNER_VSTRETCH_PICTURE_ID; break;
                }
                if (theMannerID != -1)
                {
                    // pbMode gets the bitmap stored in displayMode itself, so making yellow
                    // transparent alters that stored bitmap for later uses as well.
                    pbMode.Image = displayMode[theMannerID];
                    dbfrm.ReSkinPictureBox(pbMode);
                    ((Bitmap)pbMode.Image).MakeTransparent(System.Drawing.Color.Yellow);
                }

                // decide disp1 & disp2 highlight
                switch (dminfo.MapInfo.Manner)
                {
                    // Extended: the panel whose controller's DEM adapter index equals the adapter
                    // being shown turns white, and the other panel gets the control color. Both
                    // labels name a desktop by OS adapter index, so indices 1 and 2 give "<desktop
                    // text> 1:" and "<desktop text> 2:". If neither index matches, the colors stay
                    // as they were.
                    case Mannerism.Extended:
                        {
                            // ControllerDEMAdapterIndexList gives the adapter index for controller
                            // 0 and 1, which iDMGenericForm can look up; both entries are read, so
                            // the list must hold two.
                            int osAdapterIndexOne = iDMGenericForm.GetSGraphicsAdapter(sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]).OSAdapterIndex;
                            int osAdapterIndexTwo = iDMGenericForm.GetSGraphicsAdapter(sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]).OSAdapterIndex;

                            if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] == adapterIndex)
                            {
                                pbDisp1.BackColor = System.Drawing.Color.White;
                                pbDisp2.BackColor = SystemColors.Control;
                            }
                            else if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1] == adapterIndex)
                            {
                                pbDisp1.BackColor = SystemColors.Control;
                                pbDisp2.BackColor = System.Drawing.Color.White;
                            }

                            lblstrDisp1.Text = stringHolder.lblstrDesktop.Text + " " + osAdapterIndexOne + ":"; // Input Expectation
                            lblstrDisp2.Text = stringHolder.lblstrDesktop.Text + " " + osAdapterIndexTwo + ":"; // Input Expectation
                        }
                        break;
                    case Mannerism.Clone:
                        // Clone: both panels are white, and the labels read main and clone.
                        pbDisp1.BackColor = System.Drawing.Color.White;
                        pbDisp2.BackColor = System.Drawing.Color.White;

                        lblstrDisp1.Text = stringHolder.lblstrMain.Text + ":"; // Input Expectation
                        lblstrDisp2.Text = stringHolder.lblstrClone.Text + ":"; // Input Expectation
                        break;
                    case Mannerism.Single:
                        // Single: ndx is -1, the value of an empty slot. If controller 1's slot is
                        // empty, panel 1 is white and labelled main; otherwise, if controller 0's
                        // slot is empty, panel 2 is. When neither slot is empty, colors and labels
                        // stay unchanged.
                        int ndx = -1;

                        if (ndx == dminfo.MapInfo.DisplayIDList[1].DisplayIndex)
                        {
                            pbDisp1.BackColor = System.Drawing.Color.White;
                            pbDisp2.BackColor = SystemColors.Control;
                            lblstrDisp1.Text = stringHolder.lblstrMain.Text + ":"; // Input Expectation
                            lblstrDisp2.Text = " ";
                        }
                        else if (ndx == dminfo.MapInfo.DisplayIDList[0].DisplayIndex)
                        {
                            pbDisp1.BackColor = SystemColors.Control;
                            pbDisp2.BackColor = System.Drawing.Color.White;
                            lblstrDisp1.Text = " ";
                            lblstrDisp2.Text = stringHolder.lblstrMain.Text + ":"; // Input Expectation
                        }
                        break;
                    // The stretch manners highlight both panels. The second label reads rightmost
                    // for HStretch and lower for VStretch.
                    case Mannerism.HStretch:
                        pbDisp1.BackColor = System.Drawing.Color.White;
                        pbDisp2.BackColor = System.Drawing.Color.White;
                        lblstrDisp1.Text = stringHolder.lblstrMain.Text + ":"; // Input Expectation
                        lblstrDisp2.Text = stringHolder.lblstrRightmost.Text + ":"; // Input Expectation
                        break;
                    case Mannerism.VStretch:
                        pbDisp1.BackColor = System.Drawing.Color.White;
                        pbDisp2.BackColor = System.Drawing.Color.White;
                        lblstrDisp1.Text = stringHolder.lblstrMain.Text + ":"; // Input Expectation
                        lblstrDisp2.Text = stringHolder.lblstrLower.Text + ":"; // Input Expectation
                        break;
                    default:
                        // Any other manner greys both panels and labels them by OS adapter index,
                        // as Extended does.
                        int osAdapterIndexNotSupported = iDMGenericForm.GetSGraphicsAdapter(sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0]).OSAdapterIndex;
                        int osAdapterIndexOneNotSupported = iDMGenericForm.GetSGraphicsAdapter(sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1]).OSAdapterIndex;

                        pbDisp1.BackColor = System.Drawing.SystemColors.Control;
                        pbDisp2.BackColor = System.Drawing.SystemColors.Control;

                        lblstrDisp1.Text = stringHolder.lblstrDesktop.Text + " " + osAdapterIndexNotSupported + ":"; // Input Expectation
                        lblstrDisp2.Text = stringHolder.lblstrDesktop.Text + " " + osAdapterIndexOneNotSupported + ":"; // Input Expectation

                        break;
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// disp mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disp_MouseDown(object sender, MouseEventArgs e)
        {
            // Shared MouseDown for every display picture. The selection is reset first, so nothing
            // from an earlier click carries over. A left press starts a drag only when the picture
            // belongs to the adapter being shown, or is an available display with adapter -1. A
            // left press on another adapter's picture makes that adapter current instead, and a
            // right press builds the context menu.
            try
            {
                ResetAllEventsIndex();

                PictureBox thePB = (PictureBox)sender;

                thePB.SizeMode = PictureBoxSizeMode.Normal;

                int[] controllerDisplayTypeArray = (int[])thePB.Tag;

                if (e.Button == MouseButtons.Left)
                {
                    if (controllerDisplayTypeArray[3] == iDMGenericForm.currentSelectiveIndex || controllerDisplayTypeArray[3] == -1)
                    {
                        disp_Left_MouseDown(sender, e);
                    }
                    else
                    {
                        // ChangeAdapter switches the host's selection, and no drag starts in this
                        // case.
                        iDMGenericForm.ChangeAdapter(controllerDisplayTypeArray[3]);
                    }
                }
                else if (e.Button == MouseButtons.Right)
                {
                    disp_Right_MouseDown(sender, e);
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the mouse left button click event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disp_Left_MouseDown(object sender, MouseEventArgs e)
        {
            // Records the dragged display's controller, index and type, then starts a copy drag
            // that carries the whole int[4] Tag. Because ResetAllEventsIndex ran just before, the
            // recorded controller is -1 for an available display and 0 or 1 for a mapped one. The
            // DragEnter handlers use this to tell where the drag began.
            try
            {
                PictureBox thePB = (PictureBox)sender;

                thePB.SizeMode = PictureBoxSizeMode.Normal;

                int[] controllerDisplayTypeArray = (int[])thePB.Tag;

                leftClickMenuSelectedControllerIndex = controllerDisplayTypeArray[0];
                leftClickMenuSelectedDisplayIndex = controllerDisplayTypeArray[1];
                leftClickMenuSelectedDisplayType = controllerDisplayTypeArray[2];

                // DoDragDrop returns only when the drag ends, so the DragEnter and DragDrop
                // handlers run while the fields above still hold this display.
                thePB.DoDragDrop(thePB.Tag, DragDropEffects.Copy);
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the mouse right button down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void disp_Right_MouseDown(object sender, MouseEventArgs e)
        {
            // Builds dispNodeMenu for the pressed picture and assigns it as that picture's
            // ContextMenu. A picture with controller -1 gets the add menu, which offers manners
            // for putting this available display on an empty controller slot. A mapped picture
            // gets rotate, swap, disable and manner-switch items according to its own adapter's
            // manner and usability flags.
            try
            {
                PictureBox thePB = (PictureBox)sender;

                thePB.SizeMode = PictureBoxSizeMode.Normal;

                // 0 - controller index
                // 1 - display index
                // 2 - display type
                // 3 - adapter index
                int[] controllerDisplayTypeArray = (int[])thePB.Tag;

                // get CD type clicked
                int displayShowType = controllerDisplayTypeArray[2];

                // Available display: the handler works on the adapter being shown, because the
                // Tag's adapter index is -1 here.
                if (-1 == controllerDisplayTypeArray[0])
                {
                    SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                    if (null != sga)
                    {
                        DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                        if (null != dminfo)
                        {
                            DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                            MapInfo mapInfo = dminfo.MapInfo;
                            bool isPrimary = dminfo.IsPrimary;

                            // controller index to be added display
                            int controllerIndex = controllerDisplayTypeArray[1];
                            // controllerIndex holds Tag[1], the pressed picture's display index.
                            // dualControllerIndex becomes the first controller slot whose
                            // DisplayIndex is -1, or stays -1 when both slots are used, in which
                            // case no menu is built.
                            int dualControllerIndex = -1;
                            List<int> controllerMappedList = new List<int>();
                            controllerMappedList.Add(-1);
                            controllerMappedList.Add(-1);

                            ReadOnlyCollection<Int32> possibleMappings = null;

                            bool swapOrAddAllowed = false;

                            // Slot 0 is tested first, so when both slots are empty the display is
                            // offered for controller 0.
                            if (-1 == mapInfo.DisplayIDList[0].DisplayIndex)
                            {
                                dualControllerIndex = 0;
                            }
                            else if (-1 == mapInfo.DisplayIDList[1].DisplayIndex)
                            {
                                dualControllerIndex = 1;
                            }

                            if (-1 != dualControllerIndex)
                            {
                                // controllerMappedList gets the chosen slot's current entry, which
                                // is -1 because the slot was found empty. possibleMappings lists
                                // the displays that controller accepts.
                                switch (dualControllerIndex)
                                {
                                    case 1:
                                        controllerMappedList[1] = dminfo.MapInfo.DisplayIDList[1].DisplayIndex;
                                        possibleMappings = dmInfo.GetOneControllerPossibleMappingList(1);
                                        break;
                                    case 0:
                                    default:
                                        controllerMappedList[0] = dminfo.MapInfo.DisplayIDList[0].DisplayIndex;
                                        possibleMappings = dmInfo.GetOneControllerPossibleMappingList(0);
                                        break;
                                }

                                bool cloneAllow = false;
                                bool stretchAllow = false;
                                bool extendedAllow = false;

                                // The three usability flags decide which items are listed and in
                                // which combination.
                                cloneAllow = sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA;
                                stretchAllow = sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA;
                                extendedAllow = sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA;

                                // Sets swapOrAddAllowed to true only when the display index
                                // appears in possibleMappings; the return value is the same flag.
                                CheckDoubleUpOrSwappedOrAddedAllowed(dualControllerIndex, controllerIndex, controllerMappedList, possibleMappings, cloneAllow, stretchAllow, extendedAllow, ref swapOrAddAllowed);

                                if (swapOrAddAllowed)
                                {
                                    // Stored for the Menu_RightClickAddMake handlers, which run
                                    // after this method has returned, when the user picks an item.
                                    rightClickAddMenuSelectedControllerIndex = dualControllerIndex;
                                    rightClickAddMenuSelectedDisplayIndex = controllerIndex;
                                    rightClickAddMenuSelectedDisplayType = displayShowType;

                                    // string conversions
                                    string dispTypeStr = displayTypeLocalizedStr[rightClickAddMenuSelectedDisplayType];

                                    // The shared menu is emptied before new items go in, which
                                    // also detaches items added on an earlier press.
                                    dispNodeMenu.MenuItems.Clear();

                                    // This holds here, since the slot was chosen for being empty.
                                    if (-1 == controllerMappedList[dualControllerIndex])
                                    {
                                        if (swapOrAddAllowed)
                                        {
                                            // Items follow the flags. All three flags give
                                            // Extended, Clone, HStretch and VStretch; with clone
                                            // false but stretch and extended true, the list is
                                            // Extended, HStretch, VStretch. Stretch always adds
                                            // both directions. With no flag set, the menu stays
                                            // empty but is still assigned.
                                            if (cloneAllow && stretchAllow && extendedAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeExtended));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeClone));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeHStretch));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeVStretch));
                                            }
                                            else if (cloneAllow && stretchAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeClone));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeHStretch));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeVStretch));
                                            }
                                            else if (stretchAllow && extendedAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeExtended));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeHStretch));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeVStretch));
                                            }
                                            else if (cloneAllow && extendedAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeExtended));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeClone));
                                            }
                                            else if (cloneAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeClone));
                                            }
                                            else if (stretchAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeHStretch));
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeVStretch));
                                            }
                                            else if (extendedAllow)
                                            {
                                                dispNodeMenu.MenuItems.Add(new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_RightClickAddMakeExtended));
                                            }

                                            // Assigned during the press, so the context menu that
                                            // opens for this right click shows the items just
                                            // built.
                                            thePB.ContextMenu = dispNodeMenu;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Mapped display: the handler uses the adapter stored in the Tag, which may
                    // not be the adapter being shown.
                    SGraphicsAdapter sga = iDMGenericForm.GetSGraphicsAdapter(controllerDisplayTypeArray[3]);

                    if (null != sga)
                    {
                        DMInfo dminfo = iDMGenericForm.GetDM_INFO(controllerDisplayTypeArray[3]);

                        if (null != dminfo)
                        {
                            DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                            MapInfo mapInfo = dminfo.MapInfo;
                            bool isPrimary = dminfo.IsPrimary;

                            // Kept for the menu handlers, which read these fields when an item is
                            // clicked.
                            rightClickMenuSelectedControllerIndex = controllerDisplayTypeArray[0];
                            rightClickMenuSelectedDisplayIndex = controllerDisplayTypeArray[1];
                            rightClickMenuSelectedDisplayType = controllerDisplayTypeArray[2];
                            rightClickMenuSelectedAdapterIndex = controllerDisplayTypeArray[3];

                            // The Enabled flags of the reused items are set first; the code below
                            // uses them both to choose items and as they appear. Single and
                            // ExtShutoff never enable disable, Extended enables it only on a
                            // non-primary adapter, and every other manner enables it.
                            switch (mapInfo.Manner)
                            {
                                case Mannerism.Single:
                                case Mannerism.ExtShutoff:
                                    swapMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                                    disableMenuItem.Enabled = false;
                                    break;
                                case Mannerism.Extended:
                                    swapMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                                    swapExtendedMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                                    swapExtendedSettingsMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                                    swapExtendedMappingMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDeviceMaintainOrder.VisibleToPRIRETIA;
                                    disableMenuItem.Enabled = !isPrimary;
                                    break;
                                default:
                                    swapMenuItem.Enabled = sga.DisplaysManagerInfo.UsabilitySwapDevice.VisibleToPRIRETIA;
                                    disableMenuItem.Enabled = true;
                                    break;
                            }

                            // rotation menu fields
                            rotateMenuItem.Enabled = false;
                            // All rotation items start disabled, and only the angles that
                            // GetAllowableRotations lists for this adapter are enabled. An empty
                            // list also leaves the parent item disabled.
                            rotate0SubMenuItem.Enabled = false;
                            rotate90SubMenuItem.Enabled = false;
                            rotate180SubMenuItem.Enabled = false;
                            rotate270SubMenuItem.Enabled = false;

                            List<Angle> rotations = iDMGenericForm.GetAllowableRotations(rightClickMenuSelectedAdapterIndex);

                            if (0 < rotations.Count)
                            {
                                rotateMenuItem.Enabled = true;
                                if (rotations.Contains(Angle.Landscape)) { rotate0SubMenuItem.Enabled = true; }
                                if (rotations.Contains(Angle.Portrait)) { rotate90SubMenuItem.Enabled = true; }
                                if (rotations.Contains(Angle.PackedLandscape)) { rotate180SubMenuItem.Enabled = true; }
                                if (rotations.Contains(Angle.PackedPortrait)) { rotate270SubMenuItem.Enabled = true; }
                            }

                            // Clear detaches the reused items from an earlier build before they
                            // are added again.
                            dispNodeMenu.MenuItems.Clear();

                            // When the adapter reports a device not connected, every swap item is
                            // disabled and the menu holds at most the disable item.
                            if (sga.DisplaysManagerInfo.OnDeviceNotConnected)
                            {
                                swapMenuItem.Enabled = false;
                                swapExtendedMenuItem.Enabled = false;
                                swapExtendedSettingsMenuItem.Enabled = false;
                                swapExtendedMappingMenuItem.Enabled = false;
                                
                                if (disableMenuItem.Enabled)
                                {
                                    dispNodeMenu.MenuItems.Add(disableMenuItem);
                                }
                            }
                            else
                            {
                                string dispTypeStr = displayTypeLocalizedStr[rightClickMenuSelectedDisplayType];

                                // Items are assembled per manner. Items added with Enabled false
                                // still appear, greyed, and in most manners swap and disable are
                                // added whatever their flags.
                                switch (mapInfo.Manner)
                                {
                                    case Mannerism.Extended: // extended
                                        // In Extended with either controller not connected, the
                                        // menu is limited to disable (if enabled) and rotate.
                                        // Rotate is left out when the pressed display appears in
                                        // GetUnconnectedDisplays, and the break leaves the whole
                                        // switch.
                                        if (sga.DisplaysManagerInfo.ControllerOnDeviceNotConnectedList[0] || sga.DisplaysManagerInfo.ControllerOnDeviceNotConnectedList[1])
                                        {
                                            swapMenuItem.Enabled = false;
                                            swapExtendedMenuItem.Enabled = false;
                                            swapExtendedSettingsMenuItem.Enabled = false;
                                            swapExtendedMappingMenuItem.Enabled = false;

                                            if (disableMenuItem.Enabled)
                                            {
                                                dispNodeMenu.MenuItems.Add(disableMenuItem);
                                            }

                                            if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                            {                                                
                                                bool alreadyOn = false;
                                                int[] unconnectedDisplays = sga.DisplaysManagerInfo.GetUnconnectedDisplays();
                                                for (int k = 0; k < unconnectedDisplays.Length; k++)
                                                {
                                                    if (rightClickMenuSelectedDisplayIndex == unconnectedDisplays[k])
                                                    {
                                                        alreadyOn = true;
                                                        break;
                                                    }
                                                }

                                                if (!alreadyOn)
                                                {
                                                    dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                                }
                                            }

                                            break;
                                        }                                        

                                        if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                        {
                                            dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                        }

                                        // the other device extended to clone on this mirror need mapping starting at 0,0
                                        if (2 <= sga.ControllerCount && !isPrimary && 0 != rightClickMenuSelectedAdapterIndex)
                                        {
                                            // Reached only with two or more controllers, a
                                            // non-primary adapter and an adapter index other than
                                            // 0. Only the first associated adapter is used. An
                                            // empty list logs an error and ends the switch before
                                            // the swap and disable items below are added.
                                            int[] assocSets = sga.GetAssociatedAllAdapters();

                                            if (assocSets.Length <= 0)
                                            {
                                                LogMessages.LogError("No associated display is found");
                                                break;
                                            }

                                            int associatedNdx = assocSets[0];

                                            // The clone and stretch items are offered when the
                                            // associated adapter is primary or the pressed display
                                            // is not on controller 0.
                                            if (iDMGenericForm.GetDM_INFO(associatedNdx).IsPrimary || 0 != controllerDisplayTypeArray[0])
                                            {
                                                SGraphicsAdapter associatedSga = iDMGenericForm.GetSGraphicsAdapter(associatedNdx);

                                                int osAdapterIndex = associatedSga.OSAdapterIndex;
                                                string osAdapterIndexStr = osAdapterIndex.ToString();

                                                if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA)
                                                {
                                                    string str = stringHolder.lblstrCloneWith.Text;
                                                    // Percent_s in the localized text is replaced by the
                                                    // associated adapter's OS index. With OS index 2,
                                                    // the placeholder becomes "2", and a space and the
                                                    // display type follow.
                                                    str = str.Replace(Graphics.StringHolder.Percent_s, osAdapterIndexStr);

                                                    MenuItem tempClone = new MenuItem(str + " " + dispTypeStr, Menu_OnExtendedToClone);
                                                    dispNodeMenu.MenuItems.Add(tempClone);
                                                }

                                                if (sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA)
                                                {
                                                    string strhstretch = stringHolder.lblstrHorStretchOnto.Text;
                                                    strhstretch = strhstretch.Replace(Graphics.StringHolder.Percent_s, osAdapterIndexStr);
                                                    MenuItem tempHStretch = new MenuItem(strhstretch + " " + dispTypeStr, Menu_OnExtendedToHStretch);

                                                    string strvstretch = stringHolder.lblstrVerStretchOnto.Text;
                                                    strvstretch = strvstretch.Replace(Graphics.StringHolder.Percent_s, osAdapterIndexStr);
                                                    MenuItem tempVStretch = new MenuItem(strvstretch + " " + dispTypeStr, Menu_OnExtendedToVStretch);

                                                    dispNodeMenu.MenuItems.Add(tempHStretch);
                                                    dispNodeMenu.MenuItems.Add(tempVStretch);
                                                }
                                            }
                                        }

                                        // swapExtendedMenuItem carries its two submenu items,
                                        // which Menu_SwapDisplay tells apart by sender.
                                        dispNodeMenu.MenuItems.Add(swapExtendedMenuItem);
                                        dispNodeMenu.MenuItems.Add(disableMenuItem);

                                        break;
                                    case Mannerism.Clone: // clone
                                        if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                        {
                                            dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                        }

                                        // cannot switch at primary
                                        if (0 != rightClickMenuSelectedControllerIndex)
                                        {
                                            // From Clone, a switch to HStretch or VStretch needs
                                            // the stretch flag, and a switch to Extended needs the
                                            // extended flag.
                                            if (sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA)
                                            {
                                                MenuItem hstretch = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_switchCloneToHStretch);
                                                MenuItem vstretch = new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_switchCloneToVStretch);

                                                dispNodeMenu.MenuItems.Add(hstretch);
                                                dispNodeMenu.MenuItems.Add(vstretch);
                                            }
                                            if (sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                            {
                                                MenuItem extended = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_switchCloneStretchToExtended);

                                                dispNodeMenu.MenuItems.Add(extended);
                                            }
                                        }

                                        // In Clone, the swap item is listed only for adapters with
                                        // at least two controllers.
                                        if (2 <= sga.ControllerCount)
                                        {
                                            dispNodeMenu.MenuItems.Add(swapMenuItem);
                                        }
                                        dispNodeMenu.MenuItems.Add(disableMenuItem);
                                        break;
                                    case Mannerism.HStretch: // hstretch
                                        if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                        {
                                            dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                        }

                                        // cannot switch primary
                                        if (0 != rightClickMenuSelectedControllerIndex)
                                        {
                                            // From HStretch, the clone item needs the clone flag,
                                            // while the switch to VStretch is always offered.
                                            // Menu_switchCloneStretchToExtended serves Clone,
                                            // HStretch and VStretch alike.
                                            if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA)
                                            {
                                                MenuItem clone = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_switchHStretchToClone);
                                                dispNodeMenu.MenuItems.Add(clone);
                                            }

                                            MenuItem vstretch = new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_switchHStretchToVStretch);
                                            dispNodeMenu.MenuItems.Add(vstretch);

                                            if (sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                            {
                                                MenuItem extended = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_switchCloneStretchToExtended);
                                                dispNodeMenu.MenuItems.Add(extended);
                                            }
                                        }
                                        dispNodeMenu.MenuItems.Add(swapMenuItem);
                                        dispNodeMenu.MenuItems.Add(disableMenuItem);
                                        break;
                                    case Mannerism.VStretch: // vstretch
                                        if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                        {
                                            dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                        }

                                        // cannot switch primary
                                        if (0 != rightClickMenuSelectedControllerIndex)
                                        {
                                            // Same as the HStretch case, with the two directions
                                            // exchanged.
                                            if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA)
                                            {
                                                MenuItem clone = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_switchVStretchToClone);
                                                dispNodeMenu.MenuItems.Add(clone);
                                            }

                                            MenuItem hstretch = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_switchVStretchToHStretch);
                                            dispNodeMenu.MenuItems.Add(hstretch);

                                            if (sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                            {
                                                MenuItem extended = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_switchCloneStretchToExtended);
                                                dispNodeMenu.MenuItems.Add(extended);
                                            }
                                        }
                                        dispNodeMenu.MenuItems.Add(swapMenuItem);
                                        dispNodeMenu.MenuItems.Add(disableMenuItem);
                                        break;
                                    default:
                                        // Any other manner lists rotate if allowed, then swap and
                                        // disable.
                                        if (sga.UsabilityDisplaysManagerRotation.VisibleToPRIRETIA)
                                        {
                                            dispNodeMenu.MenuItems.Add(rotateMenuItem);
                                        }
                                        dispNodeMenu.MenuItems.Add(swapMenuItem);
                                        dispNodeMenu.MenuItems.Add(disableMenuItem);
                                        break;
                                }
                            }

                            // Assigned in every mapped case, even when the menu holds only the
                            // disable item or nothing.
                            thePB.ContextMenu = dispNodeMenu;
                        }
                    }
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the method when the rotate item is clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_RotateDisplay(object sender, EventArgs e)
        {
            // Applies the chosen angle to the adapter recorded at the right click. The four
            // submenu items map in order to Landscape, Portrait, PackedLandscape and
            // PackedPortrait. A sender matching none of them leaves the orientation unchanged, but
            // the mode is still written and applied.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetSGraphicsAdapter(rightClickMenuSelectedAdapterIndex);

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetDM_INFO(rightClickMenuSelectedAdapterIndex);

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        ModeInfo modeInfo = dminfo.ModeInfo;

                        if (rotate0SubMenuItem == sender)
                        {
                            modeInfo.Orientation = Angle.Landscape;
                        }
                        else if (rotate90SubMenuItem == sender)
                        {
                            modeInfo.Orientation = Angle.Portrait;
                        }
                        else if (rotate180SubMenuItem == sender)
                        {
                            modeInfo.Orientation = Angle.PackedLandscape;
                        }
                        else if (rotate270SubMenuItem == sender)
                        {
                            modeInfo.Orientation = Angle.PackedPortrait;
                        }

                        // Requested is set before Put so the write carries the new mode, and
                        // AutoApply follows the write.
                        dmInfo.Mode.Control.Requested = modeInfo;

                        sga.IAdapter.Put(sga);

                        iDMGenericForm.AutoApply();
                    }
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the method to disable a display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DisableDisplay(object sender, EventArgs e)
        {
            // Disables the right-clicked display through MappingsGeneration, using the recorded
            // adapter, controller and display index; AutoApply runs only when that call reports
            // success. The ref argument starts at the recorded adapter index and lets the call
            // report a different one.
            int newSelectedAdapterIndex = rightClickMenuSelectedAdapterIndex;
            if (MappingsGeneration.DisableDevices(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex,
                                                    rightClickMenuSelectedControllerIndex, rightClickMenuSelectedDisplayIndex, ref newSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// the method to swap displays
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_SwapDisplay(object sender, EventArgs e)
        {
            // Chooses the swap by sender: swapMenuItem and swapExtendedMappingMenuItem swap only
            // the mapping, and swapExtendedSettingsMenuItem swaps mapping and settings. Any other
            // sender leaves success false, and nothing is applied.
            bool success = false;

            if ((swapMenuItem == sender) || (swapExtendedMappingMenuItem == sender))
            {
                success = MappingsGeneration.SwapDevicesMapping(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex);
            }
            else if (swapExtendedSettingsMenuItem == sender)
            {
                success = MappingsGeneration.SwapDevicesMappingAndSettings(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex);
            }

            if (success)
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Switches the right-clicked adapter from Extended to Clone for the recorded controller,
        /// applying only on success. It is reached from the clone-with item built for a non-primary
        /// extended adapter.
        /// </summary>
        private void Menu_OnExtendedToClone(object sender, EventArgs e)
        {
            int newSetectedAdapterIndex = rightClickMenuSelectedAdapterIndex;
            if (MappingsGeneration.ChangeMannerFromExtendedToClone(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex, rightClickMenuSelectedControllerIndex, ref newSetectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Same as Menu_OnExtendedToClone, but switching to a horizontal stretch.
        /// </summary>
        private void Menu_OnExtendedToHStretch(object sender, EventArgs e)
        {
            int newSetectedAdapterIndex = rightClickMenuSelectedAdapterIndex;
            if (MappingsGeneration.ChangeMannerFromExtendedToHStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex, rightClickMenuSelectedControllerIndex, ref newSetectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Same as Menu_OnExtendedToClone, but switching to a vertical stretch.
        /// </summary>
        private void Menu_OnExtendedToVStretch(object sender, EventArgs e)
        {
            int newSetectedAdapterIndex = rightClickMenuSelectedAdapterIndex;
            if (MappingsGeneration.ChangeMannerFromExtendedToVStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex, rightClickMenuSelectedControllerIndex, ref newSetectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Switches the recorded adapter from Clone to HStretch. Unlike the switches out of
        /// Extended, this call takes no iGraphicsCaste and no controller index.
        /// </summary>
        private void Menu_switchCloneToHStretch(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromCloneToHStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Clone to VStretch, in the same way as Menu_switchCloneToHStretch.
        /// </summary>
        private void Menu_switchCloneToVStretch(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromCloneToVStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Shared by the Clone, HStretch and VStretch menus to move to Extended; this call also
        /// passes iGraphicsCaste.
        /// </summary>
        private void Menu_switchCloneStretchToExtended(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromCloneStretchToExtended(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// HStretch to Clone for the recorded adapter, applied only on success.
        /// </summary>
        private void Menu_switchHStretchToClone(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromHStretchToClone(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// VStretch to Clone for the recorded adapter, applied only on success.
        /// </summary>
        private void Menu_switchVStretchToClone(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromVStretchToClone(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// HStretch to VStretch; reached from the item that HStretch offers whatever the flags.
        /// </summary>
        private void Menu_switchHStretchToVStretch(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromHStretchToVStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// VStretch to HStretch; reached from the item that VStretch offers whatever the flags.
        /// </summary>
        private void Menu_switchVStretchToHStretch(object sender, EventArgs e)
        {
            if (MappingsGeneration.ChangeMannerFromVStretchToHStretch(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, rightClickMenuSelectedAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// Runs from the Remove item shown after a drop on the available-displays panel. It uses
        /// the adapter being shown and the source controller and display recorded by
        /// pnlAddDisp_DragDrop, not the right-click fields.
        /// </summary>
        private void Menu_DragDisableDisplay(object sender, EventArgs e)
        {
            int newAdapterIndex = iDMGenericForm.currentSelectiveIndex;
            if (MappingsGeneration.DisableDevices(iDMGenericForm.sAdapters, iDMGenericForm.dminfos, iDMGenericForm.iGraphicsCaste, iDMGenericForm.currentSelectiveIndex,
                                                  leftClickMenuSelectedControllerIndex, leftClickMenuSelectedDisplayIndex, ref newAdapterIndex))
            {
                iDMGenericForm.AutoApply();
            }
        }

        /// <summary>
        /// the method to add display as clone format
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DragMakeClone(object sender, EventArgs e)
        {
            // Runs from the drop menu over a controller panel.
            // leftClickMenuSelectedControllerIndex is the target panel (0 or 1) set by
            // pbDisp_DragDrop. The dragged display index goes into that slot of a new MapInfo
            // built from the current map, the manner becomes Clone, and the map is requested,
            // written and applied.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        // A controller index other than 0 or 1 leaves okToRequest false, and
                        // nothing is written.
                        switch (leftClickMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            mapInfo.Manner = Mannerism.Clone;

                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch (Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the method to add display as horizontal stretch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DragMakeHStretch(object sender, EventArgs e)
        {
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (leftClickMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            // The horizontal item picks the stretch relative to the current
                            // orientation: in Portrait or PackedPortrait the manner becomes
                            // VStretch, otherwise HStretch. A display at Portrait whose user picks
                            // horizontal stretch therefore gets VStretch.
                            if (Angle.PackedPortrait == dminfo.ModeInfo.Orientation || Angle.Portrait == dminfo.ModeInfo.Orientation)
                            {
                                mapInfo.Manner = Mannerism.VStretch;
                            }
                            else
                            {
                                mapInfo.Manner = Mannerism.HStretch;
                            }
                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch(Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to add display as vertical stretch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DragMakeVStretch(object sender, EventArgs e)
        {
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (leftClickMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            // The opposite of Menu_DragMakeHStretch: portrait orientations give
                            // HStretch, and all others give VStretch.
                            if (Angle.PackedPortrait == dminfo.ModeInfo.Orientation || Angle.Portrait == dminfo.ModeInfo.Orientation)
                            {
                                mapInfo.Manner = Mannerism.HStretch;
                            }
                            else
                            {
                                mapInfo.Manner = Mannerism.VStretch;
                            }
                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch(Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to add display as extended type
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DragMakeExtended(object sender, EventArgs e)
        {
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (leftClickMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            // For Extended, the map is not written through IAdapter.Put. Instead,
                            // the first cousin adapter whose Active.Control.Current is false gets
                            // a DMInfo marked active, and the shown adapter gets one with its own
                            // flags. Both carry the new map and are sent together through
                            // RequestDisplaysManagerMultipleAssign.
                            mapInfo.Manner = Mannerism.Extended;

                            List<int> totalCousins = null;

                            // GetAllCousins returns a count, and with no cousins nothing is
                            // requested or applied. With cousins that are all active, no request
                            // is sent, yet AutoApply still runs.
                            if (0 < iDMGenericForm.iGraphicsCaste.GetAllCousins(iDMGenericForm.currentSelectiveIndex, out totalCousins))
                            {
                                for (int cousinsIndex = 0; cousinsIndex < totalCousins.Count; cousinsIndex++)
                                {
                                    int cousin = totalCousins[cousinsIndex];
                                    SGraphicsAdapter cousinsga = iDMGenericForm.GetSGraphicsAdapter(cousin);
                                    DMInfo cousinsdminfo = iDMGenericForm.GetDM_INFO(cousin);
                                    DisplaysManagerInfo cousinsdmInfo = cousinsga.DisplaysManagerInfo;

                                    if (!cousinsdmInfo.Active.Control.Current)
                                    {
                                        List<DMInfo> dminfos = new System.Collections.Generic.List<DMInfo>();
                                        DMInfo tempDMI = null;

                                        tempDMI = new DMInfo(cousin, cousinsga.OSAdapterIndex,
                                                            cousinsga.Present,
                                                            cousinsdminfo.IsActive, cousinsdminfo.IsPrimary, cousinsdminfo.ModeInfo, mapInfo, false);

                                        // The cousin is marked active in its request, while the
                                        // shown adapter keeps its own IsActive and IsPrimary.
                                        tempDMI.IsActive = true;

                                        dminfos.Add(tempDMI);

                                        tempDMI = new DMInfo(iDMGenericForm.currentSelectiveIndex, iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter().OSAdapterIndex,
                                                             iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter().Present,
                                                             dminfo.IsActive, dminfo.IsPrimary, dminfo.ModeInfo, mapInfo, false);

                                        dminfos.Add(tempDMI);

                                        tempDMI = null;

                                        iDMGenericForm.iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dminfos);
                                        // Only the first inactive cousin is used.
                                        break;
                                    }
                                 }

                                iDMGenericForm.AutoApply();
                            }

                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to do the swapping job when user drags a display to another display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_DragMakeSwap(object sender, EventArgs e)
        {
            // Writes the dragged display into the target slot without changing the manner. The map
            // comes from the lower of the two controllers' DEM adapter indexes, so [3, 1] gives 1,
            // and that adapter is looked up when it is not the one being shown. A missing adapter
            // ends the handler.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    int thisNdx;

                    if (sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0] < sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1])
                    {
                        thisNdx = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[0];
                    }
                    else
                    {
                        thisNdx = sga.DisplaysManagerInfo.ControllerDEMAdapterIndexList[1];
                    }

                    if (thisNdx != iDMGenericForm.currentSelectiveIndex)
                    {
                        sga = iDMGenericForm.GetSGraphicsAdapter(thisNdx);

                        if (null == sga)
                        {
                            return;
                        }
                    }

                    DMInfo dminfo = iDMGenericForm.GetDM_INFO(thisNdx);

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (leftClickMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, leftClickMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to make display as clone
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_RightClickAddMakeClone(object sender, EventArgs e)
        {
            // Same as Menu_DragMakeClone, but the slot and display come from the rightClickAdd
            // fields set in disp_Right_MouseDown.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (rightClickAddMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            mapInfo.Manner = Mannerism.Clone;

                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to stretch display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_RightClickAddMakeHStretch(object sender, EventArgs e)
        {
            // Same steps as Menu_DragMakeHStretch, but using the rightClickAdd slot and display.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (rightClickAddMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            // Portrait orientations turn the horizontal request into VStretch, as
                            // in Menu_DragMakeHStretch.
                            if (Angle.PackedPortrait == dminfo.ModeInfo.Orientation || Angle.Portrait == dminfo.ModeInfo.Orientation)
                            {
                                mapInfo.Manner = Mannerism.VStretch;
                            }
                            else
                            {
                                mapInfo.Manner = Mannerism.HStretch;
                            }
                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method to make display as vertical stretch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_RightClickAddMakeVStretch(object sender, EventArgs e)
        {
            // Same steps as Menu_DragMakeVStretch, but using the rightClickAdd slot and display.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (rightClickAddMenuSelectedControllerIndex)
                        {
                            case 0:
                                    SetDisplayIDList(0, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                    okToRequest = true;
                                    break;
                            case 1:
                                    SetDisplayIDList(1, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                    okToRequest = true;
                                    break;
                        }

                        if (okToRequest)
                        {
                            // Portrait orientations turn the vertical request into HStretch.
                            if (Angle.PackedPortrait == dminfo.ModeInfo.Orientation || Angle.Portrait == dminfo.ModeInfo.Orientation)
                            {
                                mapInfo.Manner = Mannerism.HStretch;
                            }
                            else
                            {
                                mapInfo.Manner = Mannerism.VStretch;
                            }
                            dmInfo.Mapping.Control.Requested = mapInfo;
                            sga.IAdapter.Put(sga);

                            iDMGenericForm.AutoApply();
                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// method to make display as extended
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_RightClickAddMakeExtended(object sender, EventArgs e)
        {
            // Same as Menu_DragMakeExtended, but using the rightClickAdd slot and display.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                        MapInfo mapInfo = new MapInfo(dminfo.MapInfo);

                        bool okToRequest = false;
                        switch (rightClickAddMenuSelectedControllerIndex)
                        {
                            case 0:
                                SetDisplayIDList(0, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                            case 1:
                                SetDisplayIDList(1, rightClickAddMenuSelectedDisplayIndex, ref mapInfo);
                                okToRequest = true;
                                break;
                        }

                        if (okToRequest)
                        {
                            // Extended goes through RequestDisplaysManagerMultipleAssign for the
                            // first inactive cousin and the shown adapter, and AutoApply runs
                            // whenever any cousin exists.
                            mapInfo.Manner = Mannerism.Extended;

                            List<int> totalCousins = null;

                            if (0 < iDMGenericForm.iGraphicsCaste.GetAllCousins(iDMGenericForm.currentSelectiveIndex, out totalCousins))
                            {
                                for (int cousinsIndex = 0; cousinsIndex < totalCousins.Count; cousinsIndex++)
                                {
                                    int cousin = totalCousins[cousinsIndex];
                                    SGraphicsAdapter cousinsga = iDMGenericForm.GetSGraphicsAdapter(cousin);
                                    DMInfo cousinsdminfo = iDMGenericForm.GetDM_INFO(cousin);
                                    DisplaysManagerInfo cousinsdmInfo = cousinsga.DisplaysManagerInfo;

                                    if (!cousinsdmInfo.Active.Control.Current)
                                    {
                                        List<DMInfo> dminfos = new System.Collections.Generic.List<DMInfo>();
                                        DMInfo tempDMI = null;

                                        tempDMI = new DMInfo(cousin, cousinsga.OSAdapterIndex,
                                                            cousinsga.Present,
                                                            cousinsdminfo.IsActive, cousinsdminfo.IsPrimary, cousinsdminfo.ModeInfo, mapInfo, false);

                                        tempDMI.IsActive = true;

                                        dminfos.Add(tempDMI);

                                        tempDMI = new DMInfo(iDMGenericForm.currentSelectiveIndex, iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter().OSAdapterIndex,
                                                             iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter().Present,
                                                             dminfo.IsActive, dminfo.IsPrimary, dminfo.ModeInfo, mapInfo, false);

                                        dminfos.Add(tempDMI);

                                        tempDMI = null;

                                        iDMGenericForm.iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dminfos);
                                        break;
                                    }
                                }

                                iDMGenericForm.AutoApply();
                            }
                        }
                    }
                }
            }
            catch (Exception error)
            { LogMessages.Exception(error); }
        }

        /// <summary>
        /// the method when a display is about to drag
        /// </summary>
        /// <param name="targetControllerIndex"></param>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private bool pbDisp_DragEnter(int targetControllerIndex, object sender, DragEventArgs e)
        {
            // Checks whether the dragged display may be placed on targetControllerIndex of the
            // shown adapter. The drag data is read back as the int[] Tag given to DoDragDrop,
            // where index 1 is the display index and index 2 the type. Returns false when the
            // adapter or its DMInfo is missing, or when anything throws.
            bool allowed = false;

            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        int[] dispInfoArray = (int[])e.Data.GetData(new int[2].GetType());
                        int draggedDisplayIndex = dispInfoArray[1];
                        int draggedDisplayShowType = dispInfoArray[2];

                        List<int> controllerMappedList = new List<int>();
                        controllerMappedList.Add(-1);
                        controllerMappedList.Add(-1);
                        ReadOnlyCollection<Int32> possibleMappings = null;

                        bool swapping = false;

                        // Only the target slot's entry and possible mappings are filled, and any
                        // index other than 1 is treated as controller 0.
                        switch (targetControllerIndex)
                        {
                            case 1:
                                controllerMappedList[1] = dminfo.MapInfo.DisplayIDList[1].DisplayIndex;
                                possibleMappings = dmInfo.GetOneControllerPossibleMappingList(1);
                                break;
                            case 0:
                            default:
                                controllerMappedList[0] = dminfo.MapInfo.DisplayIDList[0].DisplayIndex;
                                possibleMappings = dmInfo.GetOneControllerPossibleMappingList(0);
                                break;
                        }
                        // True when the dragged display is among the target controller's possible
                        // mappings.
                        allowed = CheckDoubleUpOrSwappedOrAddedAllowed(targetControllerIndex, draggedDisplayIndex, controllerMappedList, possibleMappings, sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA, sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA, sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA, ref swapping);
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }

            return allowed;
        }

        /// <summary>
        /// the method to do drag drop operation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbDisp_DragDrop(object sender, DragEventArgs e)
        {
            // Shows the choice menu after a drop on pbDisp1 or pbDisp2. It records the target
            // panel as leftClickMenuSelectedControllerIndex (0 or 1), and the dragged display and
            // type from the data. It offers manner items when the target slot is empty and a swap
            // item when the slot is filled; both need the display to be in the target's possible
            // mappings.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                    if (null != dminfo)
                    {
                        DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;
                        ContextMenu choiceMenu = new ContextMenu();
                        Panel packedPB = (Panel)sender;
                        int[] dispInfoArray = (int[])e.Data.GetData(new int[2].GetType());
                        List<int> controllerMappedList = new List<int>();
                        controllerMappedList.Add(-1);
                        controllerMappedList.Add(-1);
                        ReadOnlyCollection<Int32> possibleMappings = null;
                        // Stays -1 when sender is neither panel, and then no menu is shown.
                        leftClickMenuSelectedControllerIndex = -1;

                        int theCtlIndex = 0;

                        if (pbDisp1 == packedPB)
                        {
                            leftClickMenuSelectedControllerIndex = 0;

                            controllerMappedList[0] = dminfo.MapInfo.DisplayIDList[0].DisplayIndex;
                            possibleMappings = dmInfo.GetOneControllerPossibleMappingList(0);

                            theCtlIndex = 0;
                        }
                        else if (pbDisp2 == packedPB)
                        {
                            leftClickMenuSelectedControllerIndex = 1;

                            controllerMappedList[1] = dminfo.MapInfo.DisplayIDList[1].DisplayIndex;
                            possibleMappings = dmInfo.GetOneControllerPossibleMappingList(1);

                            theCtlIndex = 1;
                        }

                        if (-1 != leftClickMenuSelectedControllerIndex)
                        {
                            leftClickMenuSelectedDisplayIndex = dispInfoArray[1];
                            leftClickMenuSelectedDisplayType = dispInfoArray[2];

                            string dispTypeStr = displayTypeLocalizedStr[leftClickMenuSelectedDisplayType];

                            bool swapping = false;

                            CheckDoubleUpOrSwappedOrAddedAllowed(leftClickMenuSelectedControllerIndex, leftClickMenuSelectedDisplayIndex, controllerMappedList, possibleMappings, sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA, sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA, sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA, ref swapping);

                            MenuItem[] menus = null;
                            int numMenuItems = 0;

                            // Empty target slot with an allowed display: offer manners.
                            // numMenuItems counts 1 for extended, 1 for clone and 2 for stretch,
                            // which matches how many items each branch fills; clone plus stretch
                            // alone gives 3 items: Clone, HStretch, VStretch.
                            if (-1 == controllerMappedList[theCtlIndex] &&
                                false != swapping)
                            {                               
                                {
                                    if (sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                    {
                                        numMenuItems += 1;
                                    }
                                    if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA)
                                    {
                                        numMenuItems += 1;
                                    }
                                    if (sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA)
                                    {
                                        numMenuItems += 2;
                                    }

                                    if (0 != numMenuItems)
                                    {
                                        menus = new MenuItem[numMenuItems];

                                        if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA && sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA && sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_DragMakeExtended);
                                            menus[1] = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_DragMakeClone);
                                            menus[2] = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_DragMakeHStretch);
                                            menus[3] = new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_DragMakeVStretch);
                                        }
                                        else if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA && sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_DragMakeClone);
                                            menus[1] = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_DragMakeHStretch);
                                            menus[2] = new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_DragMakeVStretch);
                                        }
                                        else if (sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA && sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_DragMakeExtended);
                                            menus[1] = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_DragMakeHStretch);
                                            menus[2] = new MenuItem(stringHolder.lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_DragMakeVStretch);
                                        }
                                        else if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA && sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_DragMakeExtended);
                                            menus[1] = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_DragMakeClone);
                                        }
                                        else if (sga.UsabilityDisplaysManagerClone.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrCloneMain.Text + " " + dispTypeStr, Menu_DragMakeClone);
                                        }
                                        else if (sga.UsabilityDisplaysManagerStretch.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrHorStretchMain.Text + " " + dispTypeStr, Menu_DragMakeHStretch);
                                            menus[1] = new MenuItem(lblstrVerStretchMain.Text + " " + dispTypeStr, Menu_DragMakeVStretch);
                                        }
                                        else if (sga.UsabilityDisplaysManagerExtended.VisibleToPRIRETIA)
                                        {
                                            menus[0] = new MenuItem(stringHolder.lblstrExtendedMain.Text + " " + dispTypeStr, Menu_DragMakeExtended);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Filled target slot: only the swap item is offered, and only when
                                // allowed; otherwise numMenuItems stays 0 and no menu appears.
                                if (swapping)
                                {
                                    numMenuItems = 1;

                                    if (0 != numMenuItems)
                                    {
                                        menus = new MenuItem[numMenuItems];
                                    }

                                    menus[0] = new MenuItem(stringHolder.lblstrSwapDevices.Text, Menu_DragMakeSwap);
                                }
                            }

                            if (0 != numMenuItems)
                            {
                                for (int i = 0; i < numMenuItems; i++)
                                {
                                    choiceMenu.MenuItems.Add(menus[i]);
                                }

                                // The menu opens at the panel's top-left corner. Its items call
                                // the Menu_Drag handlers, which read the fields set above.
                                choiceMenu.Show(packedPB, new Point(0, 0));
                            }
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// the method to allow for draging on the other panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbDisp1_DragEnter(object sender, DragEventArgs e)
        {
            // Drops on controller 0's panel are considered only for drags that began in the
            // available-displays panel (recorded controller -1); any other drag sets AllowDrop to
            // false. The effect is always set to Copy.
            bool allowed = false;

            try
            {
                if (-1 == leftClickMenuSelectedControllerIndex)
                {
                    allowed = pbDisp_DragEnter(0, sender, e);
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }

            pbDisp1.AllowDrop = allowed;
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// the method to allow for draging on the other panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbDisp2_DragEnter(object sender, DragEventArgs e)
        {
            bool allowed = false;

            try
            {
                // Works like pbDisp1_DragEnter for controller 1, and also needs the shown adapter
                // to have at least two controllers.
                if (-1 == leftClickMenuSelectedControllerIndex)
                {
                    SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                    if (2 <= sga.ControllerCount)
                    {
                        allowed = pbDisp_DragEnter(1, sender, e);
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }

            pbDisp2.AllowDrop = allowed;
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// the method to allow for draging display onto the displays available pane
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAddDisp_DragEnter(object sender, DragEventArgs e)
        {
            // Drops on the available-displays panel are considered only for drags from a
            // controller panel (recorded controller 0 or 1). Invalid refuses, and Single allows
            // only displays listed by GetUnconnectedDisplays. Extended refuses when the source
            // controller's adapter is primary, and every other manner allows the drop.
            bool allowed = false;
            int osIndex = 0;

            try
            {
                if (-1 != leftClickMenuSelectedControllerIndex)
                {
                    SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                    if (null != sga)
                    {
                        DMInfo dminfo = iDMGenericForm.GetCurrentSelectiveDM_INFO();

                        if (null != dminfo)
                        {
                            DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                            switch (dminfo.MapInfo.Manner)
                            {
                                case Mannerism.Invalid:
                                    break;
                                case Mannerism.Single:
                                    allowed = false;

                                    int[] unconnectedDisplays = dmInfo.GetUnconnectedDisplays();

                                    for (int disp = 0; disp < unconnectedDisplays.Length; disp++)
                                    {
                                        if (leftClickMenuSelectedDisplayIndex == unconnectedDisplays[disp])
                                        {
                                            allowed = true;
                                            break;
                                        }
                                    }
                                    break;
                                case Mannerism.Extended:
                                    {
                                        // osIndex starts at the shown adapter and becomes the DEM
                                        // adapter of the source controller. dminfo is replaced by
                                        // that adapter's info before IsPrimary is read.
                                        osIndex = iDMGenericForm.currentSelectiveIndex;

                                        switch (leftClickMenuSelectedControllerIndex)
                                        {
                                            case 0:
                                                osIndex = dmInfo.ControllerDEMAdapterIndexList[0];
                                                break;
                                            case 1:
                                                osIndex = dmInfo.ControllerDEMAdapterIndexList[1];
                                                break;
                                        }

                                        dminfo = iDMGenericForm.GetDM_INFO(osIndex);

                                        if (dminfo.IsPrimary)
                                        {
                                            break;
                                        }
                                        else
                                        {
                                            allowed = true;
                                        }
                                    }
                                    break;
                                default:
                                    allowed = true;
                                    break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);

                // On an exception, the handler returns before setting AllowDrop or Effect.
                return;
            }

            pnlAddDisp.AllowDrop = allowed;
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// the method to do drag drop operation on the displays available panel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAddDisp_DragDrop(object sender, DragEventArgs e)
        {
            // Records the source controller, display and type from the dropped Tag, then shows a
            // one-item Remove menu at the panel's corner; that item's handler disables the
            // display.
            ContextMenu choiceMenu = new ContextMenu();
            Panel packedPB = (Panel)sender;
            int[] dispInfoArray = (int[])e.Data.GetData(new int[2].GetType());

            // controller index
            leftClickMenuSelectedControllerIndex = dispInfoArray[0];
            // display index
            leftClickMenuSelectedDisplayIndex = dispInfoArray[1];
            // display type
            leftClickMenuSelectedDisplayType = dispInfoArray[2];

            MenuItem tempMenuItem = new MenuItem(stringHolder.lblstrRemove.Text, Menu_DragDisableDisplay);

            choiceMenu.MenuItems.Add(tempMenuItem);

            choiceMenu.Show(packedPB, new Point(0, 0));
        }

        /// <summary>
        /// click on display 1 to switch to that display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbDisp1_MouseClick(object sender, MouseEventArgs e)
        {
            // A click on controller 0's panel clears the selection and, when that controller's DEM
            // adapter is not the one being shown, asks the host to show it.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (null != sga)
                {
                    ResetAllEventsIndex();

                    DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                    if (dmInfo.ControllerDEMAdapterIndexList[0] != iDMGenericForm.currentSelectiveIndex)
                    {
                        iDMGenericForm.ChangeAdapter(dmInfo.ControllerDEMAdapterIndexList[0]);
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// click on display 2 to switch to that display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pbDisp2_MouseClick(object sender, MouseEventArgs e)
        {
            // Same as pbDisp1_MouseClick, for controller 1.
            try
            {
                SGraphicsAdapter sga = iDMGenericForm.GetCurrentSelectiveSGraphicsAdapter();

                if (sga != null)
                {
                    ResetAllEventsIndex();

                    DisplaysManagerInfo dmInfo = sga.DisplaysManagerInfo;

                    if (dmInfo.ControllerDEMAdapterIndexList[1] != iDMGenericForm.currentSelectiveIndex)
                    {
                        iDMGenericForm.ChangeAdapter(dmInfo.ControllerDEMAdapterIndexList[1]);
                    }
                }
            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }
        }

        /// <summary>
        /// method to handle panel click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlAddDisp_Click(object sender, EventArgs e)
        {
            // A click on the available panel's background only clears the recorded selection.
            ResetAllEventsIndex();
        }

        /// <summary>
        /// set display id list
        /// </summary>
        /// <param name="displayIndex"></param>
        /// <param name="newDisplayIndex"></param>
        /// <param name="dmInfo"></param>
        private static void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref DMInfo dmInfo)
        {
            // Reads the slot's entry, sets its DisplayIndex and stores it back, so the change
            // holds whether the list hands out copies or shared entries.
            DisplayIDInfo displayIDInfo = dmInfo.MapInfo.DisplayIDList[displayIndex];

            displayIDInfo.DisplayIndex = newDisplayIndex;

            dmInfo.MapInfo.DisplayIDList[displayIndex] = displayIDInfo;
        }

        /// <summary>
        /// set display id list
        /// </summary>
        /// <param name="displayIndex"></param>
        /// <param name="newDisplayIndex"></param>
        /// <param name="mapInfo"></param>
        private static void SetDisplayIDList(int displayIndex, int newDisplayIndex, ref MapInfo mapInfo)
        {
            // Writes newDisplayIndex into slot displayIndex (0 or 1 in every call here) of the
            // given map. The drag and add handlers call this on the MapInfo that they then set as
            // the requested mapping.
            DisplayIDInfo displayIDInfo = mapInfo.DisplayIDList[displayIndex];

            displayIDInfo.DisplayIndex = newDisplayIndex;

            mapInfo.DisplayIDList[displayIndex] = displayIDInfo;
        }

        /// <summary>
        /// reset all event inputs
        /// </summary>
        private void ResetAllEventsIndex()
        {
            // Turns dropping back on for all three panels, since the DragEnter handlers may have
            // turned it off. It also puts the right-click and drag selection back to -1 and
            // DisplayType.Generic.
            pnlAddDisp.AllowDrop = true;
            pbDisp1.AllowDrop = true;
            pbDisp2.AllowDrop = true;

            // reset rightclick
            rightClickMenuSelectedAdapterIndex = -1;
            rightClickMenuSelectedControllerIndex = -1;
            rightClickMenuSelectedDisplayIndex = -1;
            rightClickMenuSelectedDisplayType = DisplayType.Generic;

            // reset startat
            leftClickMenuSelectedControllerIndex = -1;
            leftClickMenuSelectedDisplayIndex = -1;
            leftClickMenuSelectedDisplayType = DisplayType.Generic;
        }

        /// <summary>
        /// the method to check before a double up operation
        /// </summary>
        /// <param name="targetControllerIndex"></param>
        /// <param name="targetDisplayIndex"></param>
        /// <param name="controllerMappedList"></param>
        /// <param name="possibleMappings"></param>
        /// <param name="cloneAllow"></param>
        /// <param name="stretchAllow"></param>
        /// <param name="extendedAllow"></param>
        /// <param name="swapOrAddAllowed"></param>
        /// <returns></returns>
        private bool CheckDoubleUpOrSwappedOrAddedAllowed(int targetControllerIndex, int targetDisplayIndex, List<int> controllerMappedList, 
                                                 ReadOnlyCollection<Int32>possibleMappings, bool cloneAllow, bool stretchAllow, bool extendedAllow, ref bool swapOrAddAllowed)
        {
            // Decides whether targetDisplayIndex may go on targetControllerIndex by scanning
            // possibleMappings for an equal entry. The first match sets swapOrAddAllowed, and the
            // same flag is returned. With possibleMappings [2, 5] and display 5, the match comes
            // at i = 1 and the result is true; an empty list returns false. An exception is
            // logged, and false is returned with the flag false.
            bool success = false;
            swapOrAddAllowed = false;

            try
            {
                List<int> combineMappedList = new List<int>();

                foreach (int dispIndex in controllerMappedList)
                {
                    if (dispIndex != -1)
                    {
                        combineMappedList.Add(dispIndex);
                    }
                }

                combineMappedList.Add(targetDisplayIndex);

                combineMappedList.Sort(0, combineMappedList.Count, null);

                // Each entry is wrapped in a one-element list and compared, and the loop stops at
                // the first match.
                for (int i = 0; i < possibleMappings.Count; i++)
                {
                    List<int> possibleMap = new List<int>();

                    possibleMap.Add(possibleMappings[i]);

                    if (!swapOrAddAllowed)
                    {
                        if (1 == possibleMap.Count && possibleMap[0] == targetDisplayIndex)
                        {
                            swapOrAddAllowed = true;
                        }
                    }

                    if (swapOrAddAllowed)
                    {
                        break;
                    }
                }

                if (swapOrAddAllowed)
                {
                    success = true;
                }

            }
            catch (System.Exception error)
            {
                LogMessages.Exception(error);
            }

            return success;
        }

        /// <summary>
        /// the method to get connected display type
        /// </summary>
        /// <param name="inputDisplayType"></param>
        /// <returns></returns>
        private Image Get_displayType_Image(int inputDisplayType)
        {
            // Indexes by display type with no range check, so a type outside 0 to 4 throws.
            Image outputImg = displayType[inputDisplayType];            
            return outputImg;
        }

        /// <summary>
        /// the method to get not connected display type
        /// </summary>
        /// <param name="inputDisplayType"></param>
        /// <returns></returns>
        private Image Get_displayOnNotConnectedType_Image(int inputDisplayType)
        {
            // Picture for a display on a controller whose status is false, indexed the same way.
            Image outputImg = displayOnNotConnectedType[inputDisplayType];
            return outputImg;
        }

        /// <summary>
        /// the method to get disconnected display type
        /// </summary>
        /// <param name="inputDisplayType"></param>
        /// <returns></returns>
        private Image Get_displayNotConnectedType_Image(int inputDisplayType)
        {
            // Picture for an available display in pnlAddDisp, indexed the same way.
            Image outputImg = displayNotConnectedType[inputDisplayType];
            return outputImg;
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DispMapCtrl));
            this.pnlAddDisp = new System.Windows.Forms.Panel();
            this.pbDisp1 = new System.Windows.Forms.Panel();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pbMode = new System.Windows.Forms.PictureBox();
            this.pbDisp2 = new System.Windows.Forms.Panel();
            this.lblstrVerStretchMain = new System.Windows.Forms.Label();
            this.lblstrDisp1 = new VELVIVEX.CLI.Foundation.Controls.AutoLabel();
            this.lblstrDisp2 = new VELVIVEX.CLI.Foundation.Controls.AutoLabel();
            this.lblstrAddDisp = new VELVIVEX.CLI.Foundation.Controls.AutoLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbMode)).BeginInit();
            this.pbDisp2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlAddDisp
            // 
            this.pnlAddDisp.AllowDrop = true;
            this.pnlAddDisp.BackColor = System.Drawing.SystemColors.Control;
            this.pnlAddDisp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pnlAddDisp, "pnlAddDisp");
            this.pnlAddDisp.Name = "pnlAddDisp";
            this.pnlAddDisp.Click += new System.EventHandler(this.pnlAddDisp_Click);
            this.pnlAddDisp.DragDrop += new System.Windows.Forms.DragEventHandler(this.pnlAddDisp_DragDrop);
            this.pnlAddDisp.DragEnter += new System.Windows.Forms.DragEventHandler(this.pnlAddDisp_DragEnter);
            // 
            // pbDisp1
            // 
            this.pbDisp1.AllowDrop = true;
            this.pbDisp1.BackColor = System.Drawing.SystemColors.Control;
            this.pbDisp1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pbDisp1, "pbDisp1");
            this.pbDisp1.Name = "pbDisp1";
            this.pbDisp1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbDisp1_MouseClick);
            this.pbDisp1.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbDisp_DragDrop);
            this.pbDisp1.DragEnter += new System.Windows.Forms.DragEventHandler(this.pbDisp1_DragEnter);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            // 
            // pbMode
            // 
            this.pbMode.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.pbMode, "pbMode");
            this.pbMode.Name = "pbMode";
            this.pbMode.TabStop = false;
            // 
            // pbDisp2
            // 
            this.pbDisp2.AllowDrop = true;
            this.pbDisp2.BackColor = System.Drawing.SystemColors.Control;
            this.pbDisp2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbDisp2.Controls.Add(this.lblstrVerStretchMain);
            resources.ApplyResources(this.pbDisp2, "pbDisp2");
            this.pbDisp2.Name = "pbDisp2";
            this.pbDisp2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pbDisp2_MouseClick);
            this.pbDisp2.DragDrop += new System.Windows.Forms.DragEventHandler(this.pbDisp_DragDrop);
            this.pbDisp2.DragEnter += new System.Windows.Forms.DragEventHandler(this.pbDisp2_DragEnter);
            // 
            // lblstrVerStretchMain
            // 
            resources.ApplyResources(this.lblstrVerStretchMain, "lblstrVerStretchMain");
            this.lblstrVerStretchMain.Name = "lblstrVerStretchMain";
            // 
            // lblstrDisp1
            // 
            this.lblstrDisp1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDisp1, "lblstrDisp1");
            this.lblstrDisp1.Name = "lblstrDisp1";
            // 
            // lblstrDisp2
            // 
            this.lblstrDisp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrDisp2, "lblstrDisp2");
            this.lblstrDisp2.Name = "lblstrDisp2";
            // 
            // lblstrAddDisp
            // 
            this.lblstrAddDisp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lblstrAddDisp, "lblstrAddDisp");
            this.lblstrAddDisp.Name = "lblstrAddDisp";
            // 
            // DispMapCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.lblstrAddDisp);
            this.Controls.Add(this.lblstrDisp2);
            this.Controls.Add(this.lblstrDisp1);
            this.Controls.Add(this.pnlAddDisp);
            this.Controls.Add(this.pbDisp1);
            this.Controls.Add(this.pbMode);
            this.Controls.Add(this.pbDisp2);
            this.Name = "DispMapCtrl";
            ((System.ComponentModel.ISupportInitialize)(this.pbMode)).EndInit();
            this.pbDisp2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
