/*
 * A Windows Forms panel that shows an OverDrive aspect's temperature, core clock and memory clock
 * as twelve-step picture gauges with text readouts, and a checkbox bound to the aspect's enabled
 * flag. Construction runs InitializeComponent to build the designer controls from resources,
 * shifts the layout for "Mobile" chips, and calls LoadResources to create twelve stacked picture
 * boxes per gauge, skin them through the dashboard and hide them. ArrangeUI then reads the
 * SOverDrive3 state, shows one step per gauge and writes the readouts; it is public and can be
 * called again to refresh. The cur*Level fields carry the shown step from one ArrangeUI call to
 * the next, and bInitialize keeps the checkbox handler from writing to the aspect until the
 * constructor ends.
 */
namespace VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Dashboard
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using VELVIVEX.CLI.Component.Dashboard;
	using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
	using VELVIVEX.CLI.Foundation;
	using VELVIVEX.LOG.Foundation;


	/// <summary>
	/// Summary description for OverDrive3Status.
	/// </summary>
	public class OverDrive3Status : System.Windows.Forms.UserControl
	{
		#region ------------------------------ Member ------------------------------

		//Private
		private System.Windows.Forms.ToolTip	odToolTip;
		private System.Windows.Forms.CheckBox	cbEnable;
		private System.Windows.Forms.GroupBox	gbProcessStatus;
		private System.Windows.Forms.Label		lbCurrentTemp;
		private System.Windows.Forms.Label		lbProcessorLevel;
		private System.Windows.Forms.Label		lbMemoryLevel;
		private System.Windows.Forms.Label		lbNumTemp;
		private System.Windows.Forms.Label		lbNumCoreClock;
		private System.Windows.Forms.Label		lbNumMemoryClock;
		private System.Windows.Forms.GroupBox	gbMemoryStatus;

		/// <summary>
		/// Supplies every reading through sAspect cast to SOverDrive3, and receives the checkbox's
		/// enabled state and the preview reset.
		/// </summary>
		private DB_OverDrive3	dbOverDrive3;
		/// <summary>
		/// Receives each created picture box through PassPictureBoxForSkin before its gauge image
		/// is set.
		/// </summary>
		private IDB	dbRef;

		/// <summary>
		/// These labels come from the designer; LoadResources reads the tooltip texts straight from
		/// resources by key instead of from these controls.
		/// </summary>
		private Label	lblstrTTEnableOverDrive;
		private Label	strTTCurrentCoreClock;
		private Label	strTTCurrentMemoryClock;
		private Label	lblstrstrTTCurrentTemp;
		private ImageList ilStatus;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The texts of these twelve labels, copied in order by LoadResources, are the readouts
		/// shown for gears 1 to 12.
		/// </summary>
		private Label lblstrGear1;
		private Label lblstrGear2;
		private Label lblstrGear3;
		private Label lblstrGear4;
		private Label lblstrGear5;
		private Label lblstrGear6;
		private Label lblstrGear7;
		private Label lblstrGear8;
		private Label lblstrGear9;
		private Label lblstrGear10;
		private Label lblstrGear11;
		private Label lblstrGear12;
		private Label lblstrMHz;
		private Label lblstrC;
		/// <summary>
		/// Twelve picture boxes per gauge, one per step; all boxes of one array share a single
		/// location, so visibility alone decides which step is seen.
		/// </summary>
		private PictureBox[]	pbProcessorStatus = new PictureBox[12];
		private PictureBox[]	pbCurrentTemp = new PictureBox[12];
		private PictureBox[]	pbMemoryStatus = new PictureBox[12];

		/// <summary>
		/// Gear readout strings, with gear N at index N-1; cleared and refilled by LoadResources.
		/// </summary>
		private ArrayList	alStatus = new ArrayList();
		/// <summary>
		/// Set by the gear branch of ArrangeUI to "strGear" followed by the gear number.
		/// </summary>
		private string strGear = "";
		/// <summary>
		/// True until the constructor has run ArrangeUI once; cbEnable_CheckedChanged ignores
		/// changes while it is set.
		/// </summary>
		private bool bInitialize = true;
		/// <summary>
		/// Step index currently shown on each gauge, -1 meaning none yet. The desktop branch stores
		/// 0..11; the gear branch stores the core clock level as 1..12.
		/// </summary>
		int	curTemperatureLevel = -1;
		int curCoreClockLevel = -1;
		int curMemoryClockLevel = -1;

		#endregion
		/// <summary>
		/// Creates its own tooltip inside the components container, so the tooltip is disposed
		/// together with that container.
		/// </summary>
		public OverDrive3Status(DB_OverDrive3 aspect, IDB dashboard, ResServerHandle resHandle)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			dbOverDrive3 = aspect;
			dbRef = dashboard;
			// Mobile chips show gears only, so the memory gauge is hidden and the remaining panels
			// shift to fill the space.
			if ( "Mobile" == ((SPropertyStatus_String)(dbOverDrive3.sAspect as SOverDrive3).AsicType).R )
			{
				// The memory group is hidden, the process group moves 100 pixels right, and the
				// checkbox moves 5 pixels up.
				gbMemoryStatus.Visible = false;
				gbProcessStatus.Location = new Point(gbProcessStatus.Left + 100, gbProcessStatus.Top);
				this.cbEnable.Location = new Point(cbEnable.Left, cbEnable.Top-5);
			}

			odToolTip = new System.Windows.Forms.ToolTip(this.components);

			// LoadResources must run before ArrangeUI, which indexes the picture box arrays it
			// fills.
			LoadResources();
			ArrangeUI();
			// Cleared only after the first ArrangeUI so its checkbox update is not treated as a
			// user change.
			bInitialize = false;
		}

		/// <summary>
		/// Uses the caller's tooltip instead of creating one; otherwise the setup matches the first
		/// constructor step for step.
		/// </summary>
		public OverDrive3Status(DB_OverDrive3 aspect, IDB dashboard, ResServerHandle resHandle, System.Windows.Forms.ToolTip ttIn)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			dbOverDrive3 = aspect;
			dbRef = dashboard;

			// Same mobile layout shift as the first constructor.
			if ( "Mobile" == ((SPropertyStatus_String)(dbOverDrive3.sAspect as SOverDrive3).AsicType).R )
			{
				gbMemoryStatus.Visible = false;
				gbProcessStatus.Location = new Point(gbProcessStatus.Left + 100, gbProcessStatus.Top);
				this.cbEnable.Location = new Point(cbEnable.Left, cbEnable.Top-5);
			}

			odToolTip = ttIn;

			// Same order as the first constructor: resources, then the first refresh, then the
			// flag is cleared.
			LoadResources();
			ArrangeUI();
			bInitialize = false;
		}

		#region ------------------------- UI -------------------------		

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OverDrive3Status));
			this.cbEnable = new System.Windows.Forms.CheckBox();
			this.gbProcessStatus = new System.Windows.Forms.GroupBox();
			this.lblstrC = new System.Windows.Forms.Label();
			this.lblstrMHz = new System.Windows.Forms.Label();
			this.lblstrstrTTCurrentTemp = new System.Windows.Forms.Label();
			this.lblstrTTEnableOverDrive = new System.Windows.Forms.Label();
			this.strTTCurrentMemoryClock = new System.Windows.Forms.Label();
			this.strTTCurrentCoreClock = new System.Windows.Forms.Label();
			this.lbNumCoreClock = new System.Windows.Forms.Label();
			this.lbProcessorLevel = new System.Windows.Forms.Label();
			this.lbCurrentTemp = new System.Windows.Forms.Label();
			this.lbNumTemp = new System.Windows.Forms.Label();
			this.gbMemoryStatus = new System.Windows.Forms.GroupBox();
			this.lblstrGear12 = new System.Windows.Forms.Label();
			this.lblstrGear11 = new System.Windows.Forms.Label();
			this.lblstrGear10 = new System.Windows.Forms.Label();
			this.lblstrGear9 = new System.Windows.Forms.Label();
			this.lblstrGear6 = new System.Windows.Forms.Label();
			this.lblstrGear5 = new System.Windows.Forms.Label();
			this.lblstrGear4 = new System.Windows.Forms.Label();
			this.lblstrGear3 = new System.Windows.Forms.Label();
			this.lblstrGear2 = new System.Windows.Forms.Label();
			this.lblstrGear1 = new System.Windows.Forms.Label();
			this.lbNumMemoryClock = new System.Windows.Forms.Label();
			this.lbMemoryLevel = new System.Windows.Forms.Label();
			this.ilStatus = new System.Windows.Forms.ImageList(this.components);
			this.lblstrGear7 = new System.Windows.Forms.Label();
			this.lblstrGear8 = new System.Windows.Forms.Label();
			this.gbProcessStatus.SuspendLayout();
			this.gbMemoryStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbEnable
			// 
			this.cbEnable.AccessibleDescription = resources.GetString("cbEnable.AccessibleDescription");
			this.cbEnable.AccessibleName = resources.GetString("cbEnable.AccessibleName");
			this.cbEnable.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("cbEnable.Anchor")));
			this.cbEnable.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("cbEnable.Appearance")));
			this.cbEnable.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("cbEnable.BackgroundImage")));
			this.cbEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.CheckAlign")));
			this.cbEnable.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("cbEnable.Dock")));
			this.cbEnable.Enabled = ((bool)(resources.GetObject("cbEnable.Enabled")));
			this.cbEnable.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("cbEnable.FlatStyle")));
			this.cbEnable.Font = ((System.Drawing.Font)(resources.GetObject("cbEnable.Font")));
			this.cbEnable.Image = ((System.Drawing.Image)(resources.GetObject("cbEnable.Image")));
			this.cbEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.ImageAlign")));
			this.cbEnable.ImageIndex = ((int)(resources.GetObject("cbEnable.ImageIndex")));
			this.cbEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbEnable.ImeMode")));
			this.cbEnable.Location = ((System.Drawing.Point)(resources.GetObject("cbEnable.Location")));
			this.cbEnable.Name = "cbEnable";
			this.cbEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbEnable.RightToLeft")));
			this.cbEnable.Size = ((System.Drawing.Size)(resources.GetObject("cbEnable.Size")));
			this.cbEnable.TabIndex = ((int)(resources.GetObject("cbEnable.TabIndex")));
			this.cbEnable.Text = resources.GetString("cbEnable.Text");
			this.cbEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.TextAlign")));
			this.cbEnable.Visible = ((bool)(resources.GetObject("cbEnable.Visible")));
			this.cbEnable.CheckedChanged += new System.EventHandler(this.cbEnable_CheckedChanged);
			// 
			// gbProcessStatus
			// 
			this.gbProcessStatus.AccessibleDescription = resources.GetString("gbProcessStatus.AccessibleDescription");
			this.gbProcessStatus.AccessibleName = resources.GetString("gbProcessStatus.AccessibleName");
			this.gbProcessStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbProcessStatus.Anchor")));
			this.gbProcessStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbProcessStatus.BackgroundImage")));
			this.gbProcessStatus.Controls.Add(this.lblstrC);
			this.gbProcessStatus.Controls.Add(this.lblstrMHz);
			this.gbProcessStatus.Controls.Add(this.lblstrstrTTCurrentTemp);
			this.gbProcessStatus.Controls.Add(this.lblstrTTEnableOverDrive);
			this.gbProcessStatus.Controls.Add(this.strTTCurrentMemoryClock);
			this.gbProcessStatus.Controls.Add(this.strTTCurrentCoreClock);
			this.gbProcessStatus.Controls.Add(this.lbNumCoreClock);
			this.gbProcessStatus.Controls.Add(this.lbProcessorLevel);
			this.gbProcessStatus.Controls.Add(this.lbCurrentTemp);
			this.gbProcessStatus.Controls.Add(this.lbNumTemp);
			this.gbProcessStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbProcessStatus.Dock")));
			this.gbProcessStatus.Enabled = ((bool)(resources.GetObject("gbProcessStatus.Enabled")));
			this.gbProcessStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbProcessStatus.Font = ((System.Drawing.Font)(resources.GetObject("gbProcessStatus.Font")));
			this.gbProcessStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbProcessStatus.ImeMode")));
			this.gbProcessStatus.Location = ((System.Drawing.Point)(resources.GetObject("gbProcessStatus.Location")));
			this.gbProcessStatus.Name = "gbProcessStatus";
			this.gbProcessStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbProcessStatus.RightToLeft")));
			this.gbProcessStatus.Size = ((System.Drawing.Size)(resources.GetObject("gbProcessStatus.Size")));
			this.gbProcessStatus.TabIndex = ((int)(resources.GetObject("gbProcessStatus.TabIndex")));
			this.gbProcessStatus.TabStop = false;
			this.gbProcessStatus.Text = resources.GetString("gbProcessStatus.Text");
			this.gbProcessStatus.Visible = ((bool)(resources.GetObject("gbProcessStatus.Visible")));
			// 
			// lblstrC
			// 
			this.lblstrC.AccessibleDescription = resources.GetString("lblstrC.AccessibleDescription");
			this.lblstrC.AccessibleName = resources.GetString("lblstrC.AccessibleName");
			this.lblstrC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrC.Anchor")));
			this.lblstrC.AutoSize = ((bool)(resources.GetObject("lblstrC.AutoSize")));
			this.lblstrC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrC.Dock")));
			this.lblstrC.Enabled = ((bool)(resources.GetObject("lblstrC.Enabled")));
			this.lblstrC.Font = ((System.Drawing.Font)(resources.GetObject("lblstrC.Font")));
			this.lblstrC.Image = ((System.Drawing.Image)(resources.GetObject("lblstrC.Image")));
			this.lblstrC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrC.ImageAlign")));
			this.lblstrC.ImageIndex = ((int)(resources.GetObject("lblstrC.ImageIndex")));
			this.lblstrC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrC.ImeMode")));
			this.lblstrC.Location = ((System.Drawing.Point)(resources.GetObject("lblstrC.Location")));
			this.lblstrC.Name = "lblstrC";
			this.lblstrC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrC.RightToLeft")));
			this.lblstrC.Size = ((System.Drawing.Size)(resources.GetObject("lblstrC.Size")));
			this.lblstrC.TabIndex = ((int)(resources.GetObject("lblstrC.TabIndex")));
			this.lblstrC.Text = resources.GetString("lblstrC.Text");
			this.lblstrC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrC.TextAlign")));
			this.lblstrC.Visible = ((bool)(resources.GetObject("lblstrC.Visible")));
			// 
			// lblstrMHz
			// 
			this.lblstrMHz.AccessibleDescription = resources.GetString("lblstrMHz.AccessibleDescription");
			this.lblstrMHz.AccessibleName = resources.GetString("lblstrMHz.AccessibleName");
			this.lblstrMHz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMHz.Anchor")));
			this.lblstrMHz.AutoSize = ((bool)(resources.GetObject("lblstrMHz.AutoSize")));
			this.lblstrMHz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMHz.Dock")));
			this.lblstrMHz.Enabled = ((bool)(resources.GetObject("lblstrMHz.Enabled")));
			this.lblstrMHz.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMHz.Font")));
			this.lblstrMHz.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMHz.Image")));
			this.lblstrMHz.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMHz.ImageAlign")));
			this.lblstrMHz.ImageIndex = ((int)(resources.GetObject("lblstrMHz.ImageIndex")));
			this.lblstrMHz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMHz.ImeMode")));
			this.lblstrMHz.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMHz.Location")));
			this.lblstrMHz.Name = "lblstrMHz";
			this.lblstrMHz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMHz.RightToLeft")));
			this.lblstrMHz.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMHz.Size")));
			this.lblstrMHz.TabIndex = ((int)(resources.GetObject("lblstrMHz.TabIndex")));
			this.lblstrMHz.Text = resources.GetString("lblstrMHz.Text");
			this.lblstrMHz.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMHz.TextAlign")));
			this.lblstrMHz.Visible = ((bool)(resources.GetObject("lblstrMHz.Visible")));
			// 
			// lblstrstrTTCurrentTemp
			// 
			this.lblstrstrTTCurrentTemp.AccessibleDescription = resources.GetString("lblstrstrTTCurrentTemp.AccessibleDescription");
			this.lblstrstrTTCurrentTemp.AccessibleName = resources.GetString("lblstrstrTTCurrentTemp.AccessibleName");
			this.lblstrstrTTCurrentTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrstrTTCurrentTemp.Anchor")));
			this.lblstrstrTTCurrentTemp.AutoSize = ((bool)(resources.GetObject("lblstrstrTTCurrentTemp.AutoSize")));
			this.lblstrstrTTCurrentTemp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrstrTTCurrentTemp.Dock")));
			this.lblstrstrTTCurrentTemp.Enabled = ((bool)(resources.GetObject("lblstrstrTTCurrentTemp.Enabled")));
			this.lblstrstrTTCurrentTemp.Font = ((System.Drawing.Font)(resources.GetObject("lblstrstrTTCurrentTemp.Font")));
			this.lblstrstrTTCurrentTemp.Image = ((System.Drawing.Image)(resources.GetObject("lblstrstrTTCurrentTemp.Image")));
			this.lblstrstrTTCurrentTemp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrstrTTCurrentTemp.ImageAlign")));
			this.lblstrstrTTCurrentTemp.ImageIndex = ((int)(resources.GetObject("lblstrstrTTCurrentTemp.ImageIndex")));
			this.lblstrstrTTCurrentTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrstrTTCurrentTemp.ImeMode")));
			this.lblstrstrTTCurrentTemp.Location = ((System.Drawing.Point)(resources.GetObject("lblstrstrTTCurrentTemp.Location")));
			this.lblstrstrTTCurrentTemp.Name = "lblstrstrTTCurrentTemp";
			this.lblstrstrTTCurrentTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrstrTTCurrentTemp.RightToLeft")));
			this.lblstrstrTTCurrentTemp.Size = ((System.Drawing.Size)(resources.GetObject("lblstrstrTTCurrentTemp.Size")));
			this.lblstrstrTTCurrentTemp.TabIndex = ((int)(resources.GetObject("lblstrstrTTCurrentTemp.TabIndex")));
			this.lblstrstrTTCurrentTemp.Text = resources.GetString("lblstrstrTTCurrentTemp.Text");
			this.lblstrstrTTCurrentTemp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrstrTTCurrentTemp.TextAlign")));
			this.lblstrstrTTCurrentTemp.Visible = ((bool)(resources.GetObject("lblstrstrTTCurrentTemp.Visible")));
			// 
			// lblstrTTEnableOverDrive
			// 
			this.lblstrTTEnableOverDrive.AccessibleDescription = resources.GetString("lblstrTTEnableOverDrive.AccessibleDescription");
			this.lblstrTTEnableOverDrive.AccessibleName = resources.GetString("lblstrTTEnableOverDrive.AccessibleName");
			this.lblstrTTEnableOverDrive.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrTTEnableOverDrive.Anchor")));
			this.lblstrTTEnableOverDrive.AutoSize = ((bool)(resources.GetObject("lblstrTTEnableOverDrive.AutoSize")));
			this.lblstrTTEnableOverDrive.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrTTEnableOverDrive.Dock")));
			this.lblstrTTEnableOverDrive.Enabled = ((bool)(resources.GetObject("lblstrTTEnableOverDrive.Enabled")));
			this.lblstrTTEnableOverDrive.Font = ((System.Drawing.Font)(resources.GetObject("lblstrTTEnableOverDrive.Font")));
			this.lblstrTTEnableOverDrive.Image = ((System.Drawing.Image)(resources.GetObject("lblstrTTEnableOverDrive.Image")));
			this.lblstrTTEnableOverDrive.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTEnableOverDrive.ImageAlign")));
			this.lblstrTTEnableOverDrive.ImageIndex = ((int)(resources.GetObject("lblstrTTEnableOverDrive.ImageIndex")));
			this.lblstrTTEnableOverDrive.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrTTEnableOverDrive.ImeMode")));
			this.lblstrTTEnableOverDrive.Location = ((System.Drawing.Point)(resources.GetObject("lblstrTTEnableOverDrive.Location")));
			this.lblstrTTEnableOverDrive.Name = "lblstrTTEnableOverDrive";
			this.lblstrTTEnableOverDrive.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrTTEnableOverDrive.RightToLeft")));
			this.lblstrTTEnableOverDrive.Size = ((System.Drawing.Size)(resources.GetObject("lblstrTTEnableOverDrive.Size")));
			this.lblstrTTEnableOverDrive.TabIndex = ((int)(resources.GetObject("lblstrTTEnableOverDrive.TabIndex")));
			this.lblstrTTEnableOverDrive.Text = resources.GetString("lblstrTTEnableOverDrive.Text");
			this.lblstrTTEnableOverDrive.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrTTEnableOverDrive.TextAlign")));
			this.lblstrTTEnableOverDrive.Visible = ((bool)(resources.GetObject("lblstrTTEnableOverDrive.Visible")));
			// 
			// strTTCurrentMemoryClock
			// 
			this.strTTCurrentMemoryClock.AccessibleDescription = resources.GetString("strTTCurrentMemoryClock.AccessibleDescription");
			this.strTTCurrentMemoryClock.AccessibleName = resources.GetString("strTTCurrentMemoryClock.AccessibleName");
			this.strTTCurrentMemoryClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("strTTCurrentMemoryClock.Anchor")));
			this.strTTCurrentMemoryClock.AutoSize = ((bool)(resources.GetObject("strTTCurrentMemoryClock.AutoSize")));
			this.strTTCurrentMemoryClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("strTTCurrentMemoryClock.Dock")));
			this.strTTCurrentMemoryClock.Enabled = ((bool)(resources.GetObject("strTTCurrentMemoryClock.Enabled")));
			this.strTTCurrentMemoryClock.Font = ((System.Drawing.Font)(resources.GetObject("strTTCurrentMemoryClock.Font")));
			this.strTTCurrentMemoryClock.Image = ((System.Drawing.Image)(resources.GetObject("strTTCurrentMemoryClock.Image")));
			this.strTTCurrentMemoryClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentMemoryClock.ImageAlign")));
			this.strTTCurrentMemoryClock.ImageIndex = ((int)(resources.GetObject("strTTCurrentMemoryClock.ImageIndex")));
			this.strTTCurrentMemoryClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("strTTCurrentMemoryClock.ImeMode")));
			this.strTTCurrentMemoryClock.Location = ((System.Drawing.Point)(resources.GetObject("strTTCurrentMemoryClock.Location")));
			this.strTTCurrentMemoryClock.Name = "strTTCurrentMemoryClock";
			this.strTTCurrentMemoryClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("strTTCurrentMemoryClock.RightToLeft")));
			this.strTTCurrentMemoryClock.Size = ((System.Drawing.Size)(resources.GetObject("strTTCurrentMemoryClock.Size")));
			this.strTTCurrentMemoryClock.TabIndex = ((int)(resources.GetObject("strTTCurrentMemoryClock.TabIndex")));
			this.strTTCurrentMemoryClock.Text = resources.GetString("strTTCurrentMemoryClock.Text");
			this.strTTCurrentMemoryClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentMemoryClock.TextAlign")));
			this.strTTCurrentMemoryClock.Visible = ((bool)(resources.GetObject("strTTCurrentMemoryClock.Visible")));
			// 
			// strTTCurrentCoreClock
			// 
			this.strTTCurrentCoreClock.AccessibleDescription = resources.GetString("strTTCurrentCoreClock.AccessibleDescription");
			this.strTTCurrentCoreClock.AccessibleName = resources.GetString("strTTCurrentCoreClock.AccessibleName");
			this.strTTCurrentCoreClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("strTTCurrentCoreClock.Anchor")));
			this.strTTCurrentCoreClock.AutoSize = ((bool)(resources.GetObject("strTTCurrentCoreClock.AutoSize")));
			this.strTTCurrentCoreClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("strTTCurrentCoreClock.Dock")));
			this.strTTCurrentCoreClock.Enabled = ((bool)(resources.GetObject("strTTCurrentCoreClock.Enabled")));
			this.strTTCurrentCoreClock.Font = ((System.Drawing.Font)(resources.GetObject("strTTCurrentCoreClock.Font")));
			this.strTTCurrentCoreClock.Image = ((System.Drawing.Image)(resources.GetObject("strTTCurrentCoreClock.Image")));
			this.strTTCurrentCoreClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentCoreClock.ImageAlign")));
			this.strTTCurrentCoreClock.ImageIndex = ((int)(resources.GetObject("strTTCurrentCoreClock.ImageIndex")));
			this.strTTCurrentCoreClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("strTTCurrentCoreClock.ImeMode")));
			this.strTTCurrentCoreClock.Location = ((System.Drawing.Point)(resources.GetObject("strTTCurrentCoreClock.Location")));
			this.strTTCurrentCoreClock.Name = "strTTCurrentCoreClock";
			this.strTTCurrentCoreClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("strTTCurrentCoreClock.RightToLeft")));
			this.strTTCurrentCoreClock.Size = ((System.Drawing.Size)(resources.GetObject("strTTCurrentCoreClock.Size")));
			this.strTTCurrentCoreClock.TabIndex = ((int)(resources.GetObject("strTTCurrentCoreClock.TabIndex")));
			this.strTTCurrentCoreClock.Text = resources.GetString("strTTCurrentCoreClock.Text");
			this.strTTCurrentCoreClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentCoreClock.TextAlign")));
			this.strTTCurrentCoreClock.Visible = ((bool)(resources.GetObject("strTTCurrentCoreClock.Visible")));
			// 
			// lbNumCoreClock
			// 
			this.lbNumCoreClock.AccessibleDescription = resources.GetString("lbNumCoreClock.AccessibleDescription");
			this.lbNumCoreClock.AccessibleName = resources.GetString("lbNumCoreClock.AccessibleName");
			this.lbNumCoreClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNumCoreClock.Anchor")));
			this.lbNumCoreClock.AutoSize = ((bool)(resources.GetObject("lbNumCoreClock.AutoSize")));
			this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbNumCoreClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNumCoreClock.Dock")));
			this.lbNumCoreClock.Enabled = ((bool)(resources.GetObject("lbNumCoreClock.Enabled")));
			this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbNumCoreClock.Font = ((System.Drawing.Font)(resources.GetObject("lbNumCoreClock.Font")));
			this.lbNumCoreClock.Image = ((System.Drawing.Image)(resources.GetObject("lbNumCoreClock.Image")));
			this.lbNumCoreClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumCoreClock.ImageAlign")));
			this.lbNumCoreClock.ImageIndex = ((int)(resources.GetObject("lbNumCoreClock.ImageIndex")));
			this.lbNumCoreClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumCoreClock.ImeMode")));
			this.lbNumCoreClock.Location = ((System.Drawing.Point)(resources.GetObject("lbNumCoreClock.Location")));
			this.lbNumCoreClock.Name = "lbNumCoreClock";
			this.lbNumCoreClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumCoreClock.RightToLeft")));
			this.lbNumCoreClock.Size = ((System.Drawing.Size)(resources.GetObject("lbNumCoreClock.Size")));
			this.lbNumCoreClock.TabIndex = ((int)(resources.GetObject("lbNumCoreClock.TabIndex")));
			this.lbNumCoreClock.Text = resources.GetString("lbNumCoreClock.Text");
			this.lbNumCoreClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumCoreClock.TextAlign")));
			this.lbNumCoreClock.Visible = ((bool)(resources.GetObject("lbNumCoreClock.Visible")));
			// 
			// lbProcessorLevel
			// 
			this.lbProcessorLevel.AccessibleDescription = resources.GetString("lbProcessorLevel.AccessibleDescription");
			this.lbProcessorLevel.AccessibleName = resources.GetString("lbProcessorLevel.AccessibleName");
			this.lbProcessorLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbProcessorLevel.Anchor")));
			this.lbProcessorLevel.AutoSize = ((bool)(resources.GetObject("lbProcessorLevel.AutoSize")));
			this.lbProcessorLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbProcessorLevel.Dock")));
			this.lbProcessorLevel.Enabled = ((bool)(resources.GetObject("lbProcessorLevel.Enabled")));
			this.lbProcessorLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbProcessorLevel.Font = ((System.Drawing.Font)(resources.GetObject("lbProcessorLevel.Font")));
			this.lbProcessorLevel.Image = ((System.Drawing.Image)(resources.GetObject("lbProcessorLevel.Image")));
			this.lbProcessorLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbProcessorLevel.ImageAlign")));
			this.lbProcessorLevel.ImageIndex = ((int)(resources.GetObject("lbProcessorLevel.ImageIndex")));
			this.lbProcessorLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbProcessorLevel.ImeMode")));
			this.lbProcessorLevel.Location = ((System.Drawing.Point)(resources.GetObject("lbProcessorLevel.Location")));
			this.lbProcessorLevel.Name = "lbProcessorLevel";
			this.lbProcessorLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbProcessorLevel.RightToLeft")));
			this.lbProcessorLevel.Size = ((System.Drawing.Size)(resources.GetObject("lbProcessorLevel.Size")));
			this.lbProcessorLevel.TabIndex = ((int)(resources.GetObject("lbProcessorLevel.TabIndex")));
			this.lbProcessorLevel.Text = resources.GetString("lbProcessorLevel.Text");
			this.lbProcessorLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbProcessorLevel.TextAlign")));
			this.lbProcessorLevel.Visible = ((bool)(resources.GetObject("lbProcessorLevel.Visible")));
			// 
			// lbCurrentTemp
			// 
			this.lbCurrentTemp.AccessibleDescription = resources.GetString("lbCurrentTemp.AccessibleDescription");
			this.lbCurrentTemp.AccessibleName = resources.GetString("lbCurrentTemp.AccessibleName");
			this.lbCurrentTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbCurrentTemp.Anchor")));
			this.lbCurrentTemp.AutoSize = ((bool)(resources.GetObject("lbCurrentTemp.AutoSize")));
			this.lbCurrentTemp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbCurrentTemp.Dock")));
			this.lbCurrentTemp.Enabled = ((bool)(resources.GetObject("lbCurrentTemp.Enabled")));
			this.lbCurrentTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbCurrentTemp.Font = ((System.Drawing.Font)(resources.GetObject("lbCurrentTemp.Font")));
			this.lbCurrentTemp.Image = ((System.Drawing.Image)(resources.GetObject("lbCurrentTemp.Image")));
			this.lbCurrentTemp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCurrentTemp.ImageAlign")));
			this.lbCurrentTemp.ImageIndex = ((int)(resources.GetObject("lbCurrentTemp.ImageIndex")));
			this.lbCurrentTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCurrentTemp.ImeMode")));
			this.lbCurrentTemp.Location = ((System.Drawing.Point)(resources.GetObject("lbCurrentTemp.Location")));
			this.lbCurrentTemp.Name = "lbCurrentTemp";
			this.lbCurrentTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCurrentTemp.RightToLeft")));
			this.lbCurrentTemp.Size = ((System.Drawing.Size)(resources.GetObject("lbCurrentTemp.Size")));
			this.lbCurrentTemp.TabIndex = ((int)(resources.GetObject("lbCurrentTemp.TabIndex")));
			this.lbCurrentTemp.Text = resources.GetString("lbCurrentTemp.Text");
			this.lbCurrentTemp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCurrentTemp.TextAlign")));
			this.lbCurrentTemp.Visible = ((bool)(resources.GetObject("lbCurrentTemp.Visible")));
			// 
			// lbNumTemp
			// 
			this.lbNumTemp.AccessibleDescription = resources.GetString("lbNumTemp.AccessibleDescription");
			this.lbNumTemp.AccessibleName = resources.GetString("lbNumTemp.AccessibleName");
			this.lbNumTemp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNumTemp.Anchor")));
			this.lbNumTemp.AutoSize = ((bool)(resources.GetObject("lbNumTemp.AutoSize")));
			this.lbNumTemp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbNumTemp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNumTemp.Dock")));
			this.lbNumTemp.Enabled = ((bool)(resources.GetObject("lbNumTemp.Enabled")));
			this.lbNumTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbNumTemp.Font = ((System.Drawing.Font)(resources.GetObject("lbNumTemp.Font")));
			this.lbNumTemp.Image = ((System.Drawing.Image)(resources.GetObject("lbNumTemp.Image")));
			this.lbNumTemp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumTemp.ImageAlign")));
			this.lbNumTemp.ImageIndex = ((int)(resources.GetObject("lbNumTemp.ImageIndex")));
			this.lbNumTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumTemp.ImeMode")));
			this.lbNumTemp.Location = ((System.Drawing.Point)(resources.GetObject("lbNumTemp.Location")));
			this.lbNumTemp.Name = "lbNumTemp";
			this.lbNumTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumTemp.RightToLeft")));
			this.lbNumTemp.Size = ((System.Drawing.Size)(resources.GetObject("lbNumTemp.Size")));
			this.lbNumTemp.TabIndex = ((int)(resources.GetObject("lbNumTemp.TabIndex")));
			this.lbNumTemp.Text = resources.GetString("lbNumTemp.Text");
			this.lbNumTemp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumTemp.TextAlign")));
			this.lbNumTemp.Visible = ((bool)(resources.GetObject("lbNumTemp.Visible")));
			// 
			// gbMemoryStatus
			// 
			this.gbMemoryStatus.AccessibleDescription = resources.GetString("gbMemoryStatus.AccessibleDescription");
			this.gbMemoryStatus.AccessibleName = resources.GetString("gbMemoryStatus.AccessibleName");
			this.gbMemoryStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbMemoryStatus.Anchor")));
			this.gbMemoryStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gbMemoryStatus.BackgroundImage")));
			this.gbMemoryStatus.Controls.Add(this.lblstrGear12);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear11);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear10);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear9);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear6);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear5);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear4);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear3);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear2);
			this.gbMemoryStatus.Controls.Add(this.lblstrGear1);
			this.gbMemoryStatus.Controls.Add(this.lbNumMemoryClock);
			this.gbMemoryStatus.Controls.Add(this.lbMemoryLevel);
			this.gbMemoryStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbMemoryStatus.Dock")));
			this.gbMemoryStatus.Enabled = ((bool)(resources.GetObject("gbMemoryStatus.Enabled")));
			this.gbMemoryStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.gbMemoryStatus.Font = ((System.Drawing.Font)(resources.GetObject("gbMemoryStatus.Font")));
			this.gbMemoryStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbMemoryStatus.ImeMode")));
			this.gbMemoryStatus.Location = ((System.Drawing.Point)(resources.GetObject("gbMemoryStatus.Location")));
			this.gbMemoryStatus.Name = "gbMemoryStatus";
			this.gbMemoryStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbMemoryStatus.RightToLeft")));
			this.gbMemoryStatus.Size = ((System.Drawing.Size)(resources.GetObject("gbMemoryStatus.Size")));
			this.gbMemoryStatus.TabIndex = ((int)(resources.GetObject("gbMemoryStatus.TabIndex")));
			this.gbMemoryStatus.TabStop = false;
			this.gbMemoryStatus.Text = resources.GetString("gbMemoryStatus.Text");
			this.gbMemoryStatus.Visible = ((bool)(resources.GetObject("gbMemoryStatus.Visible")));
			// 
			// lblstrGear12
			// 
			this.lblstrGear12.AccessibleDescription = resources.GetString("lblstrGear12.AccessibleDescription");
			this.lblstrGear12.AccessibleName = resources.GetString("lblstrGear12.AccessibleName");
			this.lblstrGear12.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear12.Anchor")));
			this.lblstrGear12.AutoSize = ((bool)(resources.GetObject("lblstrGear12.AutoSize")));
			this.lblstrGear12.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear12.Dock")));
			this.lblstrGear12.Enabled = ((bool)(resources.GetObject("lblstrGear12.Enabled")));
			this.lblstrGear12.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear12.Font")));
			this.lblstrGear12.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear12.Image")));
			this.lblstrGear12.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear12.ImageAlign")));
			this.lblstrGear12.ImageIndex = ((int)(resources.GetObject("lblstrGear12.ImageIndex")));
			this.lblstrGear12.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear12.ImeMode")));
			this.lblstrGear12.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear12.Location")));
			this.lblstrGear12.Name = "lblstrGear12";
			this.lblstrGear12.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear12.RightToLeft")));
			this.lblstrGear12.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear12.Size")));
			this.lblstrGear12.TabIndex = ((int)(resources.GetObject("lblstrGear12.TabIndex")));
			this.lblstrGear12.Text = resources.GetString("lblstrGear12.Text");
			this.lblstrGear12.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear12.TextAlign")));
			this.lblstrGear12.Visible = ((bool)(resources.GetObject("lblstrGear12.Visible")));
			// 
			// lblstrGear11
			// 
			this.lblstrGear11.AccessibleDescription = resources.GetString("lblstrGear11.AccessibleDescription");
			this.lblstrGear11.AccessibleName = resources.GetString("lblstrGear11.AccessibleName");
			this.lblstrGear11.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear11.Anchor")));
			this.lblstrGear11.AutoSize = ((bool)(resources.GetObject("lblstrGear11.AutoSize")));
			this.lblstrGear11.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear11.Dock")));
			this.lblstrGear11.Enabled = ((bool)(resources.GetObject("lblstrGear11.Enabled")));
			this.lblstrGear11.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear11.Font")));
			this.lblstrGear11.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear11.Image")));
			this.lblstrGear11.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear11.ImageAlign")));
			this.lblstrGear11.ImageIndex = ((int)(resources.GetObject("lblstrGear11.ImageIndex")));
			this.lblstrGear11.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear11.ImeMode")));
			this.lblstrGear11.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear11.Location")));
			this.lblstrGear11.Name = "lblstrGear11";
			this.lblstrGear11.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear11.RightToLeft")));
			this.lblstrGear11.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear11.Size")));
			this.lblstrGear11.TabIndex = ((int)(resources.GetObject("lblstrGear11.TabIndex")));
			this.lblstrGear11.Text = resources.GetString("lblstrGear11.Text");
			this.lblstrGear11.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear11.TextAlign")));
			this.lblstrGear11.Visible = ((bool)(resources.GetObject("lblstrGear11.Visible")));
			// 
			// lblstrGear10
			// 
			this.lblstrGear10.AccessibleDescription = resources.GetString("lblstrGear10.AccessibleDescription");
			this.lblstrGear10.AccessibleName = resources.GetString("lblstrGear10.AccessibleName");
			this.lblstrGear10.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear10.Anchor")));
			this.lblstrGear10.AutoSize = ((bool)(resources.GetObject("lblstrGear10.AutoSize")));
			this.lblstrGear10.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear10.Dock")));
			this.lblstrGear10.Enabled = ((bool)(resources.GetObject("lblstrGear10.Enabled")));
			this.lblstrGear10.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear10.Font")));
			this.lblstrGear10.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear10.Image")));
			this.lblstrGear10.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear10.ImageAlign")));
			this.lblstrGear10.ImageIndex = ((int)(resources.GetObject("lblstrGear10.ImageIndex")));
			this.lblstrGear10.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear10.ImeMode")));
			this.lblstrGear10.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear10.Location")));
			this.lblstrGear10.Name = "lblstrGear10";
			this.lblstrGear10.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear10.RightToLeft")));
			this.lblstrGear10.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear10.Size")));
			this.lblstrGear10.TabIndex = ((int)(resources.GetObject("lblstrGear10.TabIndex")));
			this.lblstrGear10.Text = resources.GetString("lblstrGear10.Text");
			this.lblstrGear10.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear10.TextAlign")));
			this.lblstrGear10.Visible = ((bool)(resources.GetObject("lblstrGear10.Visible")));
			// 
			// lblstrGear9
			// 
			this.lblstrGear9.AccessibleDescription = resources.GetString("lblstrGear9.AccessibleDescription");
			this.lblstrGear9.AccessibleName = resources.GetString("lblstrGear9.AccessibleName");
			this.lblstrGear9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear9.Anchor")));
			this.lblstrGear9.AutoSize = ((bool)(resources.GetObject("lblstrGear9.AutoSize")));
			this.lblstrGear9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear9.Dock")));
			this.lblstrGear9.Enabled = ((bool)(resources.GetObject("lblstrGear9.Enabled")));
			this.lblstrGear9.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear9.Font")));
			this.lblstrGear9.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear9.Image")));
			this.lblstrGear9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear9.ImageAlign")));
			this.lblstrGear9.ImageIndex = ((int)(resources.GetObject("lblstrGear9.ImageIndex")));
			this.lblstrGear9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear9.ImeMode")));
			this.lblstrGear9.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear9.Location")));
			this.lblstrGear9.Name = "lblstrGear9";
			this.lblstrGear9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear9.RightToLeft")));
			this.lblstrGear9.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear9.Size")));
			this.lblstrGear9.TabIndex = ((int)(resources.GetObject("lblstrGear9.TabIndex")));
			this.lblstrGear9.Text = resources.GetString("lblstrGear9.Text");
			this.lblstrGear9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear9.TextAlign")));
			this.lblstrGear9.Visible = ((bool)(resources.GetObject("lblstrGear9.Visible")));
			// 
			// lblstrGear6
			// 
			this.lblstrGear6.AccessibleDescription = resources.GetString("lblstrGear6.AccessibleDescription");
			this.lblstrGear6.AccessibleName = resources.GetString("lblstrGear6.AccessibleName");
			this.lblstrGear6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear6.Anchor")));
			this.lblstrGear6.AutoSize = ((bool)(resources.GetObject("lblstrGear6.AutoSize")));
			this.lblstrGear6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear6.Dock")));
			this.lblstrGear6.Enabled = ((bool)(resources.GetObject("lblstrGear6.Enabled")));
			this.lblstrGear6.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear6.Font")));
			this.lblstrGear6.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear6.Image")));
			this.lblstrGear6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear6.ImageAlign")));
			this.lblstrGear6.ImageIndex = ((int)(resources.GetObject("lblstrGear6.ImageIndex")));
			this.lblstrGear6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear6.ImeMode")));
			this.lblstrGear6.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear6.Location")));
			this.lblstrGear6.Name = "lblstrGear6";
			this.lblstrGear6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear6.RightToLeft")));
			this.lblstrGear6.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear6.Size")));
			this.lblstrGear6.TabIndex = ((int)(resources.GetObject("lblstrGear6.TabIndex")));
			this.lblstrGear6.Text = resources.GetString("lblstrGear6.Text");
			this.lblstrGear6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear6.TextAlign")));
			this.lblstrGear6.Visible = ((bool)(resources.GetObject("lblstrGear6.Visible")));
			// 
			// lblstrGear5
			// 
			this.lblstrGear5.AccessibleDescription = resources.GetString("lblstrGear5.AccessibleDescription");
			this.lblstrGear5.AccessibleName = resources.GetString("lblstrGear5.AccessibleName");
			this.lblstrGear5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear5.Anchor")));
			this.lblstrGear5.AutoSize = ((bool)(resources.GetObject("lblstrGear5.AutoSize")));
			this.lblstrGear5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear5.Dock")));
			this.lblstrGear5.Enabled = ((bool)(resources.GetObject("lblstrGear5.Enabled")));
			this.lblstrGear5.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear5.Font")));
			this.lblstrGear5.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear5.Image")));
			this.lblstrGear5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear5.ImageAlign")));
			this.lblstrGear5.ImageIndex = ((int)(resources.GetObject("lblstrGear5.ImageIndex")));
			this.lblstrGear5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear5.ImeMode")));
			this.lblstrGear5.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear5.Location")));
			this.lblstrGear5.Name = "lblstrGear5";
			this.lblstrGear5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear5.RightToLeft")));
			this.lblstrGear5.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear5.Size")));
			this.lblstrGear5.TabIndex = ((int)(resources.GetObject("lblstrGear5.TabIndex")));
			this.lblstrGear5.Text = resources.GetString("lblstrGear5.Text");
			this.lblstrGear5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear5.TextAlign")));
			this.lblstrGear5.Visible = ((bool)(resources.GetObject("lblstrGear5.Visible")));
			// 
			// lblstrGear4
			// 
			this.lblstrGear4.AccessibleDescription = resources.GetString("lblstrGear4.AccessibleDescription");
			this.lblstrGear4.AccessibleName = resources.GetString("lblstrGear4.AccessibleName");
			this.lblstrGear4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear4.Anchor")));
			this.lblstrGear4.AutoSize = ((bool)(resources.GetObject("lblstrGear4.AutoSize")));
			this.lblstrGear4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear4.Dock")));
			this.lblstrGear4.Enabled = ((bool)(resources.GetObject("lblstrGear4.Enabled")));
			this.lblstrGear4.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear4.Font")));
			this.lblstrGear4.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear4.Image")));
			this.lblstrGear4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear4.ImageAlign")));
			this.lblstrGear4.ImageIndex = ((int)(resources.GetObject("lblstrGear4.ImageIndex")));
			this.lblstrGear4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear4.ImeMode")));
			this.lblstrGear4.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear4.Location")));
			this.lblstrGear4.Name = "lblstrGear4";
			this.lblstrGear4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear4.RightToLeft")));
			this.lblstrGear4.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear4.Size")));
			this.lblstrGear4.TabIndex = ((int)(resources.GetObject("lblstrGear4.TabIndex")));
			this.lblstrGear4.Text = resources.GetString("lblstrGear4.Text");
			this.lblstrGear4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear4.TextAlign")));
			this.lblstrGear4.Visible = ((bool)(resources.GetObject("lblstrGear4.Visible")));
			// 
			// lblstrGear3
			// 
			this.lblstrGear3.AccessibleDescription = resources.GetString("lblstrGear3.AccessibleDescription");
			this.lblstrGear3.AccessibleName = resources.GetString("lblstrGear3.AccessibleName");
			this.lblstrGear3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear3.Anchor")));
			this.lblstrGear3.AutoSize = ((bool)(resources.GetObject("lblstrGear3.AutoSize")));
			this.lblstrGear3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear3.Dock")));
			this.lblstrGear3.Enabled = ((bool)(resources.GetObject("lblstrGear3.Enabled")));
			this.lblstrGear3.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear3.Font")));
			this.lblstrGear3.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear3.Image")));
			this.lblstrGear3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear3.ImageAlign")));
			this.lblstrGear3.ImageIndex = ((int)(resources.GetObject("lblstrGear3.ImageIndex")));
			this.lblstrGear3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear3.ImeMode")));
			this.lblstrGear3.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear3.Location")));
			this.lblstrGear3.Name = "lblstrGear3";
			this.lblstrGear3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear3.RightToLeft")));
			this.lblstrGear3.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear3.Size")));
			this.lblstrGear3.TabIndex = ((int)(resources.GetObject("lblstrGear3.TabIndex")));
			this.lblstrGear3.Text = resources.GetString("lblstrGear3.Text");
			this.lblstrGear3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear3.TextAlign")));
			this.lblstrGear3.Visible = ((bool)(resources.GetObject("lblstrGear3.Visible")));
			// 
			// lblstrGear2
			// 
			this.lblstrGear2.AccessibleDescription = resources.GetString("lblstrGear2.AccessibleDescription");
			this.lblstrGear2.AccessibleName = resources.GetString("lblstrGear2.AccessibleName");
			this.lblstrGear2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear2.Anchor")));
			this.lblstrGear2.AutoSize = ((bool)(resources.GetObject("lblstrGear2.AutoSize")));
			this.lblstrGear2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear2.Dock")));
			this.lblstrGear2.Enabled = ((bool)(resources.GetObject("lblstrGear2.Enabled")));
			this.lblstrGear2.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear2.Font")));
			this.lblstrGear2.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear2.Image")));
			this.lblstrGear2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear2.ImageAlign")));
			this.lblstrGear2.ImageIndex = ((int)(resources.GetObject("lblstrGear2.ImageIndex")));
			this.lblstrGear2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear2.ImeMode")));
			this.lblstrGear2.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear2.Location")));
			this.lblstrGear2.Name = "lblstrGear2";
			this.lblstrGear2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear2.RightToLeft")));
			this.lblstrGear2.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear2.Size")));
			this.lblstrGear2.TabIndex = ((int)(resources.GetObject("lblstrGear2.TabIndex")));
			this.lblstrGear2.Text = resources.GetString("lblstrGear2.Text");
			this.lblstrGear2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear2.TextAlign")));
			this.lblstrGear2.Visible = ((bool)(resources.GetObject("lblstrGear2.Visible")));
			// 
			// lblstrGear1
			// 
			this.lblstrGear1.AccessibleDescription = resources.GetString("lblstrGear1.AccessibleDescription");
			this.lblstrGear1.AccessibleName = resources.GetString("lblstrGear1.AccessibleName");
			this.lblstrGear1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear1.Anchor")));
			this.lblstrGear1.AutoSize = ((bool)(resources.GetObject("lblstrGear1.AutoSize")));
			this.lblstrGear1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear1.Dock")));
			this.lblstrGear1.Enabled = ((bool)(resources.GetObject("lblstrGear1.Enabled")));
			this.lblstrGear1.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear1.Font")));
			this.lblstrGear1.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear1.Image")));
			this.lblstrGear1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear1.ImageAlign")));
			this.lblstrGear1.ImageIndex = ((int)(resources.GetObject("lblstrGear1.ImageIndex")));
			this.lblstrGear1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear1.ImeMode")));
			this.lblstrGear1.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear1.Location")));
			this.lblstrGear1.Name = "lblstrGear1";
			this.lblstrGear1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear1.RightToLeft")));
			this.lblstrGear1.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear1.Size")));
			this.lblstrGear1.TabIndex = ((int)(resources.GetObject("lblstrGear1.TabIndex")));
			this.lblstrGear1.Text = resources.GetString("lblstrGear1.Text");
			this.lblstrGear1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear1.TextAlign")));
			this.lblstrGear1.Visible = ((bool)(resources.GetObject("lblstrGear1.Visible")));
			// 
			// lbNumMemoryClock
			// 
			this.lbNumMemoryClock.AccessibleDescription = resources.GetString("lbNumMemoryClock.AccessibleDescription");
			this.lbNumMemoryClock.AccessibleName = resources.GetString("lbNumMemoryClock.AccessibleName");
			this.lbNumMemoryClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNumMemoryClock.Anchor")));
			this.lbNumMemoryClock.AutoSize = ((bool)(resources.GetObject("lbNumMemoryClock.AutoSize")));
			this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbNumMemoryClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNumMemoryClock.Dock")));
			this.lbNumMemoryClock.Enabled = ((bool)(resources.GetObject("lbNumMemoryClock.Enabled")));
			this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbNumMemoryClock.Font = ((System.Drawing.Font)(resources.GetObject("lbNumMemoryClock.Font")));
			this.lbNumMemoryClock.Image = ((System.Drawing.Image)(resources.GetObject("lbNumMemoryClock.Image")));
			this.lbNumMemoryClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumMemoryClock.ImageAlign")));
			this.lbNumMemoryClock.ImageIndex = ((int)(resources.GetObject("lbNumMemoryClock.ImageIndex")));
			this.lbNumMemoryClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumMemoryClock.ImeMode")));
			this.lbNumMemoryClock.Location = ((System.Drawing.Point)(resources.GetObject("lbNumMemoryClock.Location")));
			this.lbNumMemoryClock.Name = "lbNumMemoryClock";
			this.lbNumMemoryClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumMemoryClock.RightToLeft")));
			this.lbNumMemoryClock.Size = ((System.Drawing.Size)(resources.GetObject("lbNumMemoryClock.Size")));
			this.lbNumMemoryClock.TabIndex = ((int)(resources.GetObject("lbNumMemoryClock.TabIndex")));
			this.lbNumMemoryClock.Text = resources.GetString("lbNumMemoryClock.Text");
			this.lbNumMemoryClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumMemoryClock.TextAlign")));
			this.lbNumMemoryClock.Visible = ((bool)(resources.GetObject("lbNumMemoryClock.Visible")));
			// 
			// lbMemoryLevel
			// 
			this.lbMemoryLevel.AccessibleDescription = resources.GetString("lbMemoryLevel.AccessibleDescription");
			this.lbMemoryLevel.AccessibleName = resources.GetString("lbMemoryLevel.AccessibleName");
			this.lbMemoryLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbMemoryLevel.Anchor")));
			this.lbMemoryLevel.AutoSize = ((bool)(resources.GetObject("lbMemoryLevel.AutoSize")));
			this.lbMemoryLevel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbMemoryLevel.Dock")));
			this.lbMemoryLevel.Enabled = ((bool)(resources.GetObject("lbMemoryLevel.Enabled")));
			this.lbMemoryLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.lbMemoryLevel.Font = ((System.Drawing.Font)(resources.GetObject("lbMemoryLevel.Font")));
			this.lbMemoryLevel.Image = ((System.Drawing.Image)(resources.GetObject("lbMemoryLevel.Image")));
			this.lbMemoryLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMemoryLevel.ImageAlign")));
			this.lbMemoryLevel.ImageIndex = ((int)(resources.GetObject("lbMemoryLevel.ImageIndex")));
			this.lbMemoryLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMemoryLevel.ImeMode")));
			this.lbMemoryLevel.Location = ((System.Drawing.Point)(resources.GetObject("lbMemoryLevel.Location")));
			this.lbMemoryLevel.Name = "lbMemoryLevel";
			this.lbMemoryLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMemoryLevel.RightToLeft")));
			this.lbMemoryLevel.Size = ((System.Drawing.Size)(resources.GetObject("lbMemoryLevel.Size")));
			this.lbMemoryLevel.TabIndex = ((int)(resources.GetObject("lbMemoryLevel.TabIndex")));
			this.lbMemoryLevel.Text = resources.GetString("lbMemoryLevel.Text");
			this.lbMemoryLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMemoryLevel.TextAlign")));
			this.lbMemoryLevel.Visible = ((bool)(resources.GetObject("lbMemoryLevel.Visible")));
			// 
			// ilStatus
			// 
			this.ilStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.ilStatus.ImageSize = ((System.Drawing.Size)(resources.GetObject("ilStatus.ImageSize")));
			this.ilStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatus.ImageStream")));
			this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// lblstrGear7
			// 
			this.lblstrGear7.AccessibleDescription = resources.GetString("lblstrGear7.AccessibleDescription");
			this.lblstrGear7.AccessibleName = resources.GetString("lblstrGear7.AccessibleName");
			this.lblstrGear7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear7.Anchor")));
			this.lblstrGear7.AutoSize = ((bool)(resources.GetObject("lblstrGear7.AutoSize")));
			this.lblstrGear7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear7.Dock")));
			this.lblstrGear7.Enabled = ((bool)(resources.GetObject("lblstrGear7.Enabled")));
			this.lblstrGear7.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear7.Font")));
			this.lblstrGear7.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear7.Image")));
			this.lblstrGear7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear7.ImageAlign")));
			this.lblstrGear7.ImageIndex = ((int)(resources.GetObject("lblstrGear7.ImageIndex")));
			this.lblstrGear7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear7.ImeMode")));
			this.lblstrGear7.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear7.Location")));
			this.lblstrGear7.Name = "lblstrGear7";
			this.lblstrGear7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear7.RightToLeft")));
			this.lblstrGear7.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear7.Size")));
			this.lblstrGear7.TabIndex = ((int)(resources.GetObject("lblstrGear7.TabIndex")));
			this.lblstrGear7.Text = resources.GetString("lblstrGear7.Text");
			this.lblstrGear7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear7.TextAlign")));
			this.lblstrGear7.Visible = ((bool)(resources.GetObject("lblstrGear7.Visible")));
			// 
			// lblstrGear8
			// 
			this.lblstrGear8.AccessibleDescription = resources.GetString("lblstrGear8.AccessibleDescription");
			this.lblstrGear8.AccessibleName = resources.GetString("lblstrGear8.AccessibleName");
			this.lblstrGear8.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrGear8.Anchor")));
			this.lblstrGear8.AutoSize = ((bool)(resources.GetObject("lblstrGear8.AutoSize")));
			this.lblstrGear8.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrGear8.Dock")));
			this.lblstrGear8.Enabled = ((bool)(resources.GetObject("lblstrGear8.Enabled")));
			this.lblstrGear8.Font = ((System.Drawing.Font)(resources.GetObject("lblstrGear8.Font")));
			this.lblstrGear8.Image = ((System.Drawing.Image)(resources.GetObject("lblstrGear8.Image")));
			this.lblstrGear8.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear8.ImageAlign")));
			this.lblstrGear8.ImageIndex = ((int)(resources.GetObject("lblstrGear8.ImageIndex")));
			this.lblstrGear8.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrGear8.ImeMode")));
			this.lblstrGear8.Location = ((System.Drawing.Point)(resources.GetObject("lblstrGear8.Location")));
			this.lblstrGear8.Name = "lblstrGear8";
			this.lblstrGear8.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrGear8.RightToLeft")));
			this.lblstrGear8.Size = ((System.Drawing.Size)(resources.GetObject("lblstrGear8.Size")));
			this.lblstrGear8.TabIndex = ((int)(resources.GetObject("lblstrGear8.TabIndex")));
			this.lblstrGear8.Text = resources.GetString("lblstrGear8.Text");
			this.lblstrGear8.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrGear8.TextAlign")));
			this.lblstrGear8.Visible = ((bool)(resources.GetObject("lblstrGear8.Visible")));
			// 
			// OverDrive3Status
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.Controls.Add(this.lblstrGear8);
			this.Controls.Add(this.lblstrGear7);
			this.Controls.Add(this.gbMemoryStatus);
			this.Controls.Add(this.gbProcessStatus);
			this.Controls.Add(this.cbEnable);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.Name = "OverDrive3Status";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.gbProcessStatus.ResumeLayout(false);
			this.gbMemoryStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Reapplies the localized text, fonts, sizes and positions from resources to existing
		/// controls without recreating them.
		/// </summary>
		public void ReInitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OverDrive3Status));
			this.gbProcessStatus.SuspendLayout();
			this.gbMemoryStatus.SuspendLayout();
			this.SuspendLayout();
			// 
			// cbEnable
			// 
			this.cbEnable.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.CheckAlign")));
			this.cbEnable.Font = ((System.Drawing.Font)(resources.GetObject("cbEnable.Font")));
			this.cbEnable.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.ImageAlign")));
			this.cbEnable.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("cbEnable.ImeMode")));
			this.cbEnable.Location = ((System.Drawing.Point)(resources.GetObject("cbEnable.Location")));
			this.cbEnable.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("cbEnable.RightToLeft")));
			this.cbEnable.Size = ((System.Drawing.Size)(resources.GetObject("cbEnable.Size")));
			this.cbEnable.Text = resources.GetString("cbEnable.Text");
			this.cbEnable.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("cbEnable.TextAlign")));
			// 
			// gbProcessStatus
			// 
			this.gbProcessStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gbProcessStatus.Anchor")));
			this.gbProcessStatus.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("gbProcessStatus.Dock")));
			this.gbProcessStatus.Enabled = ((bool)(resources.GetObject("gbProcessStatus.Enabled")));
			this.gbProcessStatus.Font = ((System.Drawing.Font)(resources.GetObject("gbProcessStatus.Font")));
			this.gbProcessStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbProcessStatus.ImeMode")));
			this.gbProcessStatus.Location = ((System.Drawing.Point)(resources.GetObject("gbProcessStatus.Location")));
			this.gbProcessStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbProcessStatus.RightToLeft")));
			this.gbProcessStatus.Size = ((System.Drawing.Size)(resources.GetObject("gbProcessStatus.Size")));
			this.gbProcessStatus.Text = resources.GetString("gbProcessStatus.Text");
			// 
			// lblstrC
			// 
			this.lblstrC.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrC.Anchor")));
			this.lblstrC.AutoSize = ((bool)(resources.GetObject("lblstrC.AutoSize")));
			this.lblstrC.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrC.Dock")));
			this.lblstrC.Font = ((System.Drawing.Font)(resources.GetObject("lblstrC.Font")));
			this.lblstrC.Image = ((System.Drawing.Image)(resources.GetObject("lblstrC.Image")));
			this.lblstrC.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrC.ImageAlign")));
			this.lblstrC.ImageIndex = ((int)(resources.GetObject("lblstrC.ImageIndex")));
			this.lblstrC.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrC.ImeMode")));
			this.lblstrC.Location = ((System.Drawing.Point)(resources.GetObject("lblstrC.Location")));
			this.lblstrC.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrC.RightToLeft")));
			this.lblstrC.Size = ((System.Drawing.Size)(resources.GetObject("lblstrC.Size")));
			this.lblstrC.Text = resources.GetString("lblstrC.Text");
			this.lblstrC.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrC.TextAlign")));
			// 
			// lblstrMHz
			// 
			this.lblstrMHz.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lblstrMHz.Anchor")));
			this.lblstrMHz.AutoSize = ((bool)(resources.GetObject("lblstrMHz.AutoSize")));
			this.lblstrMHz.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lblstrMHz.Dock")));
			this.lblstrMHz.Font = ((System.Drawing.Font)(resources.GetObject("lblstrMHz.Font")));
			this.lblstrMHz.Image = ((System.Drawing.Image)(resources.GetObject("lblstrMHz.Image")));
			this.lblstrMHz.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMHz.ImageAlign")));
			this.lblstrMHz.ImageIndex = ((int)(resources.GetObject("lblstrMHz.ImageIndex")));
			this.lblstrMHz.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lblstrMHz.ImeMode")));
			this.lblstrMHz.Location = ((System.Drawing.Point)(resources.GetObject("lblstrMHz.Location")));
			this.lblstrMHz.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lblstrMHz.RightToLeft")));
			this.lblstrMHz.Size = ((System.Drawing.Size)(resources.GetObject("lblstrMHz.Size")));
			this.lblstrMHz.Text = resources.GetString("lblstrMHz.Text");
			this.lblstrMHz.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lblstrMHz.TextAlign")));
			// 
			// strTTCurrentCoreClock
			// 
			this.strTTCurrentCoreClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("strTTCurrentCoreClock.Anchor")));
			this.strTTCurrentCoreClock.AutoSize = ((bool)(resources.GetObject("strTTCurrentCoreClock.AutoSize")));
			this.strTTCurrentCoreClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("strTTCurrentCoreClock.Dock")));
			this.strTTCurrentCoreClock.Font = ((System.Drawing.Font)(resources.GetObject("strTTCurrentCoreClock.Font")));
			this.strTTCurrentCoreClock.Image = ((System.Drawing.Image)(resources.GetObject("strTTCurrentCoreClock.Image")));
			this.strTTCurrentCoreClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentCoreClock.ImageAlign")));
			this.strTTCurrentCoreClock.ImageIndex = ((int)(resources.GetObject("strTTCurrentCoreClock.ImageIndex")));
			this.strTTCurrentCoreClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("strTTCurrentCoreClock.ImeMode")));
			this.strTTCurrentCoreClock.Location = ((System.Drawing.Point)(resources.GetObject("strTTCurrentCoreClock.Location")));
			this.strTTCurrentCoreClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("strTTCurrentCoreClock.RightToLeft")));
			this.strTTCurrentCoreClock.Size = ((System.Drawing.Size)(resources.GetObject("strTTCurrentCoreClock.Size")));
			this.strTTCurrentCoreClock.Text = resources.GetString("strTTCurrentCoreClock.Text");
			this.strTTCurrentCoreClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("strTTCurrentCoreClock.TextAlign")));
			// 
			// lbNumCoreClock
			// 
			this.lbNumCoreClock.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lbNumCoreClock.Anchor")));
			this.lbNumCoreClock.AutoSize = ((bool)(resources.GetObject("lbNumCoreClock.AutoSize")));
			this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.lbNumCoreClock.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lbNumCoreClock.Dock")));
			this.lbNumCoreClock.Font = ((System.Drawing.Font)(resources.GetObject("lbNumCoreClock.Font")));
			this.lbNumCoreClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumCoreClock.ImageAlign")));
			this.lbNumCoreClock.ImageIndex = ((int)(resources.GetObject("lbNumCoreClock.ImageIndex")));
			this.lbNumCoreClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumCoreClock.ImeMode")));
			this.lbNumCoreClock.Location = ((System.Drawing.Point)(resources.GetObject("lbNumCoreClock.Location")));
			this.lbNumCoreClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumCoreClock.RightToLeft")));
			this.lbNumCoreClock.Size = ((System.Drawing.Size)(resources.GetObject("lbNumCoreClock.Size")));
			this.lbNumCoreClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumCoreClock.TextAlign")));
			// 
			// lbProcessorLevel
			// 
			this.lbProcessorLevel.Font = ((System.Drawing.Font)(resources.GetObject("lbProcessorLevel.Font")));
			this.lbProcessorLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbProcessorLevel.ImageAlign")));
			this.lbProcessorLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbProcessorLevel.ImeMode")));
			this.lbProcessorLevel.Location = ((System.Drawing.Point)(resources.GetObject("lbProcessorLevel.Location")));
			this.lbProcessorLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbProcessorLevel.RightToLeft")));
			this.lbProcessorLevel.Size = ((System.Drawing.Size)(resources.GetObject("lbProcessorLevel.Size")));
			this.lbProcessorLevel.Text = resources.GetString("lbProcessorLevel.Text");
			this.lbProcessorLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbProcessorLevel.TextAlign")));
			// 
			// lbCurrentTemp
			// 
			this.lbCurrentTemp.Font = ((System.Drawing.Font)(resources.GetObject("lbCurrentTemp.Font")));
			this.lbCurrentTemp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCurrentTemp.ImageAlign")));
			this.lbCurrentTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbCurrentTemp.ImeMode")));
			this.lbCurrentTemp.Location = ((System.Drawing.Point)(resources.GetObject("lbCurrentTemp.Location")));
			this.lbCurrentTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbCurrentTemp.RightToLeft")));
			this.lbCurrentTemp.Size = ((System.Drawing.Size)(resources.GetObject("lbCurrentTemp.Size")));
			this.lbCurrentTemp.Text = resources.GetString("lbCurrentTemp.Text");
			this.lbCurrentTemp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbCurrentTemp.TextAlign")));
			// 
			// lbNumTemp
			// 
			this.lbNumTemp.Font = ((System.Drawing.Font)(resources.GetObject("lbNumTemp.Font")));
			this.lbNumTemp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumTemp.ImageAlign")));
			this.lbNumTemp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumTemp.ImeMode")));
			this.lbNumTemp.Location = ((System.Drawing.Point)(resources.GetObject("lbNumTemp.Location")));
			this.lbNumTemp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumTemp.RightToLeft")));
			this.lbNumTemp.Size = ((System.Drawing.Size)(resources.GetObject("lbNumTemp.Size")));
			this.lbNumTemp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumTemp.TextAlign")));
			// 
			// gbMemoryStatus
			// 
			this.gbMemoryStatus.Font = ((System.Drawing.Font)(resources.GetObject("gbMemoryStatus.Font")));
			this.gbMemoryStatus.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gbMemoryStatus.ImeMode")));
			this.gbMemoryStatus.Location = ((System.Drawing.Point)(resources.GetObject("gbMemoryStatus.Location")));
			this.gbMemoryStatus.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("gbMemoryStatus.RightToLeft")));
			this.gbMemoryStatus.Size = ((System.Drawing.Size)(resources.GetObject("gbMemoryStatus.Size")));
			this.gbMemoryStatus.Text = resources.GetString("gbMemoryStatus.Text");
			// 
			// lbNumMemoryClock
			// 
			this.lbNumMemoryClock.Font = ((System.Drawing.Font)(resources.GetObject("lbNumMemoryClock.Font")));
			this.lbNumMemoryClock.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumMemoryClock.ImageAlign")));
			this.lbNumMemoryClock.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbNumMemoryClock.ImeMode")));
			this.lbNumMemoryClock.Location = ((System.Drawing.Point)(resources.GetObject("lbNumMemoryClock.Location")));
			this.lbNumMemoryClock.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbNumMemoryClock.RightToLeft")));
			this.lbNumMemoryClock.Size = ((System.Drawing.Size)(resources.GetObject("lbNumMemoryClock.Size")));
			this.lbNumMemoryClock.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbNumMemoryClock.TextAlign")));
			// 
			// lbMemoryLevel
			// 
			this.lbMemoryLevel.Font = ((System.Drawing.Font)(resources.GetObject("lbMemoryLevel.Font")));
			this.lbMemoryLevel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMemoryLevel.ImageAlign")));
			this.lbMemoryLevel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lbMemoryLevel.ImeMode")));
			this.lbMemoryLevel.Location = ((System.Drawing.Point)(resources.GetObject("lbMemoryLevel.Location")));
			this.lbMemoryLevel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lbMemoryLevel.RightToLeft")));
			this.lbMemoryLevel.Size = ((System.Drawing.Size)(resources.GetObject("lbMemoryLevel.Size")));
			this.lbMemoryLevel.Text = resources.GetString("lbMemoryLevel.Text");
			this.lbMemoryLevel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lbMemoryLevel.TextAlign")));
			// 
			// OverDrive3Status
			// 
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
			this.gbProcessStatus.ResumeLayout(false);
			this.gbMemoryStatus.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Layout stays suspended while the 36 picture boxes are added. ResumeLayout(false) at the
		/// end does not force an immediate layout pass.
		/// </summary>
		public void LoadResources()
		{
			gbProcessStatus.SuspendLayout();
			gbMemoryStatus.SuspendLayout();
			this.SuspendLayout();
		
			// Used here only for the tooltip strings at the end.
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OverDrive3Status));

			// The gear label texts, in order, give the readout for gear N at index N-1.
			alStatus.Clear();
			alStatus.Add( lblstrGear1.Text );
			alStatus.Add( lblstrGear2.Text );
			alStatus.Add( lblstrGear3.Text );
			alStatus.Add( lblstrGear4.Text );
			alStatus.Add( lblstrGear5.Text );
			alStatus.Add( lblstrGear6.Text );
			alStatus.Add( lblstrGear7.Text );
			alStatus.Add( lblstrGear8.Text );
			alStatus.Add( lblstrGear9.Text );
			alStatus.Add( lblstrGear10.Text );
			alStatus.Add( lblstrGear11.Text );
			alStatus.Add( lblstrGear12.Text );

			// Step iIndex of every gauge uses image iIndex of ilStatus, so the image list must
			// hold at least twelve images.
			for ( int iIndex=0; iIndex<12; iIndex++ )
			{
				// All three gauges share the same image for a given step; yellow pixels are made
				// transparent after skinning is applied.
				Image igTemp = ilStatus.Images[iIndex];
				pbProcessorStatus[iIndex] = new PictureBox();
				pbProcessorStatus[iIndex].Location = new Point(104, 64);
				pbProcessorStatus[iIndex].Name = "pbProcessorStatus"+iIndex.ToString();
				pbProcessorStatus[iIndex].Size = new System.Drawing.Size(88, 88);
				pbProcessorStatus[iIndex].TabStop = false;
				gbProcessStatus.Controls.Add(pbProcessorStatus[iIndex]);
				// Skinning is applied before the image is set, so the image assigned afterward
				// stays on top.
				dbRef.PassPictureBoxForSkin( pbProcessorStatus[iIndex] );
				// One image object is assigned to all three boxes for a step. MakeTransparent
				// therefore runs three times on the same bitmap, and the cast needs the image to
				// be a Bitmap.
				pbProcessorStatus[iIndex].Image = igTemp;
				((Bitmap)pbProcessorStatus[iIndex].Image).MakeTransparent( Color.Yellow );
				
				pbCurrentTemp[iIndex] = new PictureBox();
				pbCurrentTemp[iIndex].Location = new Point(8, 64);
				pbCurrentTemp[iIndex].Name = "pbCurrentTemp"+iIndex.ToString();
				pbCurrentTemp[iIndex].Size = new System.Drawing.Size(88, 88);
				pbCurrentTemp[iIndex].TabStop = false;
				gbProcessStatus.Controls.Add(pbCurrentTemp[iIndex]);
				dbRef.PassPictureBoxForSkin( pbCurrentTemp[iIndex] );
				pbCurrentTemp[iIndex].Image = igTemp;
				((Bitmap)pbCurrentTemp[iIndex].Image).MakeTransparent( Color.Yellow );

				{				
					pbMemoryStatus[iIndex] = new PictureBox();
					pbMemoryStatus[iIndex].Location = new Point(48, 64);
					// Unlike the other two arrays, every memory box gets the same name, with no
					// index appended.
					pbMemoryStatus[iIndex].Name = "pbMemoryStatus";
					pbMemoryStatus[iIndex].Size = new System.Drawing.Size(88, 88);
					pbMemoryStatus[iIndex].TabStop = false;
					gbMemoryStatus.Controls.Add(pbMemoryStatus[iIndex]);
					dbRef.PassPictureBoxForSkin( pbMemoryStatus[iIndex] );
					pbMemoryStatus[iIndex].Image = igTemp;
					((Bitmap)pbMemoryStatus[iIndex].Image).MakeTransparent( Color.Yellow );
				}				
			}
			// Every step starts hidden; ArrangeUI then shows exactly one per gauge.
			for ( int iIndex=0; iIndex<12; iIndex++ )
			{
				pbProcessorStatus[iIndex].Visible = false;
				pbCurrentTemp[iIndex].Visible = false;
				pbMemoryStatus[iIndex].Visible = false;
			}

			gbProcessStatus.ResumeLayout( false );
			gbMemoryStatus.ResumeLayout( false );
			this.ResumeLayout( false );

			// Each constructor sets odToolTip before calling LoadResources.
			odToolTip.SetToolTip( this.cbEnable, (string)resources.GetObject("lblstrTTEnableOverDrive.Text") );
			// The numeric readout labels carry the tooltips, not the gauge pictures.
			odToolTip.SetToolTip( this.lbNumTemp, (string)resources.GetObject("lblstrTTCurrentTemp.Text") );
			odToolTip.SetToolTip( this.lbNumCoreClock, (string)resources.GetObject("lblstrTTCurrentCoreClock.Text") );
			odToolTip.SetToolTip( this.lbNumMemoryClock, (string)resources.GetObject("lblstrTTCurrentMemoryClock.Text") );
		}
		#endregion

		#region ------------------------- UI -------------------------

		/// <summary>
		/// Refreshes the checkbox, the gauges and the readouts from the aspect's current state.
		/// Each gauge toggles only when its computed step differs from the stored one, so repeated
		/// calls with unchanged readings change no visibility.
		/// </summary>
		public void ArrangeUI()
		{
			try
			{
				// Provides the unit suffixes appended to the readouts.
				System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OverDrive3Status));

				// If sAspect is not an SOverDrive3, this is null and the next line throws into the
				// catch.
				SOverDrive3	stOverDrive3 = (dbOverDrive3.sAspect as SOverDrive3);
				// After construction, a refresh that flips Checked also runs
				// cbEnable_CheckedChanged. That handler stores the same value back and sets
				// Preview to false.
				cbEnable.Checked = stOverDrive3.OverDrive.Enabled.T;
				// Maps the reading onto gauge steps 0..11 by scaling its offset from MinLimit by
				// 12 over the span plus one, then rounding. Example: MinLimit 0, MaxLimit 119, T
				// 60 gives 60*12/120 + 0.5 = 6.5, step 6. Out-of-range readings are clamped below.
				int iLevel = (int)( (stOverDrive3.OverDrive.Temperature.T - stOverDrive3.OverDrive.Temperature.MinLimit) * 12 / ( stOverDrive3.OverDrive.Temperature.MaxLimit - stOverDrive3.OverDrive.Temperature.MinLimit + 1)+0.5);
				{
					if ( iLevel < 0 )
						iLevel = 0;
					if ( iLevel > 11 )
						iLevel = 11;

					// Only the one picture box for the current step is visible; the previous one
					// is hidden before the new one is shown, so the gauge never shows two steps at
					// once.
					if ( curTemperatureLevel != iLevel )
					{
						// The level starts at -1, so on the first pass there is nothing to hide.
						if ( curTemperatureLevel >= 0 && curTemperatureLevel < 12 )
							pbCurrentTemp[curTemperatureLevel].Visible = false;
						pbCurrentTemp[iLevel].Visible = true;

						curTemperatureLevel = iLevel;
					}
				}
				// The raw temperature is printed unchanged, followed by the resource unit text.
				lbNumTemp.Text = stOverDrive3.OverDrive.Temperature.T.ToString() + (string)resources.GetObject("lblstrC.Text" );

				// Only "Desktop" gets scaled clock gauges; any other type, "Mobile" included,
				// takes the gear branch.
				if ( "Desktop" == stOverDrive3.AsicType.R )
				{
					// Same step formula and clamping as the temperature, applied to the core clock
					// limits.
					iLevel = (int)( (stOverDrive3.OverDrive.CoreClock.T - stOverDrive3.OverDrive.CoreClock.MinLimit) * 12 / ( stOverDrive3.OverDrive.CoreClock.MaxLimit - stOverDrive3.OverDrive.CoreClock.MinLimit + 1 ) +0.5);
					{
						if ( iLevel < 0 )
							iLevel = 0;
						if ( iLevel > 11 )
							iLevel = 11;

						if ( curCoreClockLevel != iLevel )
						{
							if ( curCoreClockLevel >= 0 && curCoreClockLevel < 12 )
								pbProcessorStatus[curCoreClockLevel].Visible = false;
							pbProcessorStatus[iLevel].Visible = true;

							curCoreClockLevel = iLevel;
						}
					}
					// Rounds to the nearest hundred raw units and pads to three digits. Example: T
					// 40049 gives 400, T 40050 gives 401.
					lbNumCoreClock.Text = ((stOverDrive3.OverDrive.CoreClock.T + 50) / 100).ToString("000") + (string)resources.GetObject("lblstrMHz.Text" );

					// Same step formula for the memory clock; its group is visible only when the
					// type is not "Mobile".
					iLevel = (int)( (stOverDrive3.OverDrive.MemoryClock.T - stOverDrive3.OverDrive.MemoryClock.MinLimit) * 12 / ( stOverDrive3.OverDrive.MemoryClock.MaxLimit - stOverDrive3.OverDrive.MemoryClock.MinLimit + 1) + 0.5);
					{
						if ( iLevel < 0 )
							iLevel = 0;
						if ( iLevel > 11 )
							iLevel = 11;

						if ( curMemoryClockLevel != iLevel )
						{
							if ( curMemoryClockLevel >= 0 && curMemoryClockLevel < 12 )
								pbMemoryStatus[curMemoryClockLevel].Visible = false;
							pbMemoryStatus[iLevel].Visible = true;

							curMemoryClockLevel = iLevel;
						}
					}
					// Same rounding as the core clock readout, using the memory clock value.
					lbNumMemoryClock.Text = ((stOverDrive3.OverDrive.MemoryClock.T + 50) / 100).ToString("000") + (string)resources.GetObject("lblstrMHz.Text" );
				}
				else
				{
					// On non-desktop chips the core clock value is a gear number from 1 to 12, not
					// a clock. It picks the picture box and gear label by index minus one, so a
					// value outside 1..12 lands in the catch below.
					iLevel = stOverDrive3.OverDrive.CoreClock.T;
					
					// This branch leaves the memory gauge and its readout untouched.
					if ( curCoreClockLevel != iLevel )
					{
						// This branch keeps the level one-based, unlike the desktop branch, so the
						// bounds here are 1..12.
						if ( curCoreClockLevel > 0 && curCoreClockLevel <= 12 )
							pbProcessorStatus[curCoreClockLevel-1].Visible = false;
						// For a gear outside 1..12, the previous step has already been hidden when
						// this index throws. curCoreClockLevel then keeps its old value.
						pbProcessorStatus[iLevel-1].Visible = true;

						strGear = "strGear" + iLevel.ToString();
						// Example: gear 3 shows alStatus[2], which is the text copied from
						// lblstrGear3.
						lbNumCoreClock.Text = (string)alStatus[iLevel-1];
								
						curCoreClockLevel = iLevel;
					}				
				}

			}
				catch (Exception ex)
			{
				// Any failure while refreshing is passed to the shared exception service instead
				// of escaping to the caller.
				Services.Exception( ex );
			}

		}

		#endregion

		#region ------------------------- events -------------------------

		/// <summary>
		/// Nothing extra is released; the designer container is left to the base class.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			base.Dispose( disposing );
		}

		private void cbEnable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Setting Checked in ArrangeUI during construction raises this event; the flag stops
			// that from writing back to the aspect before setup ends.
			if ( bInitialize == false )
			{
				(((dbOverDrive3.sAspect) as SOverDrive3).OverDrive.Enabled).T = cbEnable.Checked;
				// A user change to the checkbox turns preview off after storing the new enabled
				// state.
				dbOverDrive3.sAspect.iAspect.Preview = false;
			}
		}

		#endregion
	}
}
