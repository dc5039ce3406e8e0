/*
 * A docked WinForms panel that shows overdrive status as twelve-step bar images for temperature,
 * core clock and memory clock, plus a checkbox that requests overdrive on or off. Show(node) takes
 * the aspect from the node's root, makes the panel visible and subscribes AspectValueChanges to
 * its ValueChanges. Each notification goes through Populate, which keeps only a newer SOverDrive2
 * snapshot and then calls ArrangeUI to refresh the controls. Checkbox changes are written back
 * through IAspect.Put unless ArrangeUI itself caused them. Hide and Dispose both go through
 * CleanUp, which hides the panel, drops the snapshot and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Dashboard
{
    /// <summary>
    /// Starts hidden with Dock set to Fill, and does nothing visible until Show(node) connects it
    /// to an aspect.
    /// </summary>
    internal sealed class DB_OverDrive2Form : UserControl
    {
        #region Fields

        /// <summary>
        /// Object name passed to every ObjectDisposedException this class throws.
        /// </summary>
        private const String FORM_NAME = "DB_OverDrive2Form";

        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect; it decides whether notifications
        /// reach Populate and whether CleanUp must unsubscribe.
        /// </summary>
        private Boolean showing;
        /// <summary>
        /// Set once by Dispose; after that every entry point that checks it throws
        /// ObjectDisposedException.
        /// </summary>
        private Boolean disposed;

        /// <summary>
        /// Latest accepted snapshot, null before the first notification and after CleanUp;
        /// ArrangeUI, SetDefaults and the checkbox handler dereference it, so they need a snapshot
        /// to have arrived.
        /// </summary>
        private SOverDrive2 sOverDrive2;

        /// <summary>
        /// Kept from the shown node so that CleanUp unsubscribes from the same aspect it subscribed
        /// to.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// Created once in the constructor, so the same delegate instance is added in
        /// DBAspectConnect and removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyCCAA OverDrive2NotifyAspectValueChanges;

        private String strGear = "";

        private readonly StringHolder stringHolder;
        /// <summary>
        /// True while ArrangeUI writes to controls, so the CheckedChanged it triggers is not echoed
        /// back through Put.
        /// </summary>
        private Boolean bArrangeUI = false;
        /// <summary>
        /// Makes the Strobe layout shift run once; without it every refresh would move the group
        /// another 100 pixels right and the checkbox another 5 up.
        /// </summary>
        private Boolean bStrobeLayoutApplied = false;

        private CheckBox cbEnable;
        private GroupBox gbProcessStatus;
        private Label lbCurrentTemp;
        private Label lbProcessorLevel;
        private Label lbNumTemp;
        private Label lbNumCoreClock;
        private Label lbMemoryLevel;
        private Label lbNumMemoryClock;
        private GroupBox gbMemoryStatus;
        private PictureBox pbOverdriveCore;
        private PictureBox pbCurrentTemperature;
        private PictureBox pbOverdriveMemory;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Last bar index shown, with -1 meaning none yet, so the first refresh always sets an
        /// image; in the non-Barts path curCoreClockLevel holds the 1-based gear instead.
        /// </summary>
        private Int32 curTemperatureLevel = -1;
        private Int32 curCoreClockLevel = -1;
        private Int32 curMemoryClockLevel = -1;

        /// <summary>
        /// Gear labels in order; index n-1 holds the label for gear n.
        /// </summary>
        private List<String> alStatus = new List<String>();
        #endregion

        #region Constructor

        internal DB_OverDrive2Form(StringHolder stringHolder_)
        {
            if (stringHolder_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
            this.stringHolder = stringHolder_;

            this.showing = false;
            this.OverDrive2NotifyAspectValueChanges = this.AspectValueChanges;

            // Must run before LoadResources, which reads the Image of picture boxes created here.
            this.InitializeComponent();
            ResourceManager.ApplyResources(this);
            this.LoadResources();

            this.Dock = DockStyle.Fill;
            // Stays hidden until Show(node) is called.
            base.Hide();
        }
        #endregion

        #region Destructor

        /// <summary>
        /// The disposed flag is set first, so a second Dispose does nothing; base.Dispose sits in
        /// finally so it still runs if CleanUp throws.
        /// </summary>
        protected override void Dispose(Boolean isDisposing_)
        {
            if (!this.disposed)
            {
                this.disposed = true;
                try
                {
                    if (isDisposing_)
                    {
                        // Unsubscribes from the aspect if still connected, so the aspect stops
                        // calling into a disposed control.
                        this.CleanUp();
                        if (this.components != null)
                        {
                            this.components.Dispose();
                            this.components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(isDisposing_);
                }
            }
        }
        #endregion

        #region Logic Implementation

        /// <summary>
        /// Rejects any input that is not an SOverDrive2, then replaces the held snapshot only when
        /// IsNewerThan says the new one is newer than the current one, which is null before the
        /// first arrives; other snapshots leave the UI untouched.
        /// </summary>
        private void Populate(SAspect newSAspect_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SOverDrive2 newSOverDrive2 = newSAspect_ as SOverDrive2;
            if (newSOverDrive2 == null)
            {
                LogMessages.ReportNullObjectAndThrowException("newSOverDrive2");
            }

            if (newSOverDrive2.IsNewerThan(this.sOverDrive2))
            {
                try
                {
                    this.sOverDrive2 = newSOverDrive2;
                    this.ArrangeUI();
                }
                catch (System.Exception e)
                {
                    LogMessages.ReportExceptionAndThrowException(e);
                }
            }
        }

        /// <summary>
        /// Fills alStatus with the twelve gear labels, then makes yellow pixels transparent and
        /// reskins the three panel picture boxes and the twelve bar images in stringHolder; because
        /// LoadImages hands out those same images, every bar shown later already has this
        /// treatment.
        /// </summary>
        private void LoadResources()
        {
            IDBForm iDBForm = DBUI.IDBForm;
            alStatus.Clear();
            alStatus.Add(this.stringHolder.lblstrGear1.Text);
            alStatus.Add(this.stringHolder.lblstrGear2.Text);
            alStatus.Add(this.stringHolder.lblstrGear3.Text);
            alStatus.Add(this.stringHolder.lblstrGear4.Text);
            alStatus.Add(this.stringHolder.lblstrGear5.Text);
            alStatus.Add(this.stringHolder.lblstrGear6.Text);
            alStatus.Add(this.stringHolder.lblstrGear7.Text);
            alStatus.Add(this.stringHolder.lblstrGear8.Text);
            alStatus.Add(this.stringHolder.lblstrGear9.Text);
            alStatus.Add(this.stringHolder.lblstrGear10.Text);
            alStatus.Add(this.stringHolder.lblstrGear11.Text);
            alStatus.Add(this.stringHolder.lblstrGear12.Text);

            ((Bitmap)this.pbCurrentTemperature.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.pbCurrentTemperature);

            ((Bitmap)this.pbOverdriveCore.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.pbOverdriveCore);

            ((Bitmap)this.pbOverdriveMemory.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.pbOverdriveMemory);


            ((Bitmap)this.stringHolder.pbOverdrive01.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive01);

            ((Bitmap)this.stringHolder.pbOverdrive02.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive02);

            ((Bitmap)this.stringHolder.pbOverdrive03.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive03);

            ((Bitmap)this.stringHolder.pbOverdrive04.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive04);

            ((Bitmap)this.stringHolder.pbOverdrive05.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive05);

            ((Bitmap)this.stringHolder.pbOverdrive06.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive06);

            ((Bitmap)this.stringHolder.pbOverdrive07.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive07);

            ((Bitmap)this.stringHolder.pbOverdrive08.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive08);

            ((Bitmap)this.stringHolder.pbOverdrive09.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive09);

            ((Bitmap)this.stringHolder.pbOverdrive10.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive10);

            ((Bitmap)this.stringHolder.pbOverdrive11.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive11);

            ((Bitmap)this.stringHolder.pbOverdrive12.Image).MakeTransparent(Color.Yellow);
            iDBForm.ReSkinPictureBox(this.stringHolder.pbOverdrive12);

            // Tooltips go on the checkbox and the three numeric labels only.
            iDBForm.AddToolTip(cbEnable, stringHolder.lblstrTTEnableOverDrive.Text);
            iDBForm.AddToolTip(lbNumTemp, stringHolder.lblstrTTCurrentTemp.Text);
            iDBForm.AddToolTip(lbNumCoreClock, stringHolder.lblstrTTCurrentCoreClock.Text);
            iDBForm.AddToolTip(lbNumMemoryClock, stringHolder.lblstrTTCurrentMemoryClock.Text);
        }

        /// <summary>
        /// Refreshes every control from sOverDrive2; the whole panel is enabled only while the
        /// snapshot is Active.
        /// </summary>
        private void ArrangeUI()
        {
            try
            {
                this.bArrangeUI = true;

                IDBForm iDBForm = DBUI.IDBForm;

                this.Enabled = this.sOverDrive2.Active;
                //For this ASIC type the memory clock status is hidden
                //and the processor status group is moved to the right.
                if (ASICTYPE.Strobe == this.sOverDrive2.AsicInfo.AsicType.Current && !this.bStrobeLayoutApplied)
                {
                    // The flag is set before the layout changes, so a later refresh never repeats
                    // the shift.
                    this.bStrobeLayoutApplied = true;
                    this.gbMemoryStatus.Visible = false;
                    this.gbProcessStatus.Location = new Point(this.gbProcessStatus.Left + 100, this.gbProcessStatus.Top);
                    this.cbEnable.Location = new Point(this.cbEnable.Left, this.cbEnable.Top - 5);
                }

                // Fires cbEnable_CheckedChanged, which does nothing here because bArrangeUI is
                // true.
                this.cbEnable.Checked = this.sOverDrive2.OverDrive.Control.Requested;


                //Temperature
                int newTL;

                if (this.sOverDrive2.Temperature.Active)
                {
                    this.lbCurrentTemp.Show();
                    this.pbCurrentTemperature.Show();
                    this.lbNumTemp.Show();

                    // Maps temperature onto bar index 0..11 starting at 20: 20 gives 0 + 0.5,
                    // truncated to 0; 121 gives 12 + 0.5, truncated to 12 and clamped to 11 below;
                    // values under 20 end at 0.
                    newTL = (int)(((this.sOverDrive2.Temperature.Control.Current - 20) * 12 / 101) + 0.5);
                    if (newTL < 0)
                    {
                        newTL = 0;
                    }
                    if (newTL > 11)
                    {
                        newTL = 11;
                    }
                    // The image is swapped only when the level changes, so repeated notifications
                    // at the same level do not reassign it.
                    if (this.curTemperatureLevel != newTL)
                    {
                        this.pbCurrentTemperature.Image = LoadImages(newTL);
                        this.curTemperatureLevel = newTL;
                    }

                    // Shows the raw temperature followed by the unit label, whether or not the bar
                    // level changed.
                    this.lbNumTemp.Text = this.sOverDrive2.Temperature.Control.Current.ToString() + this.stringHolder.lblstrC.Text;
                }
                else
                {
                    this.lbCurrentTemp.Hide();
                    this.pbCurrentTemperature.Hide();
                    this.lbNumTemp.Hide();
                }

                //Core Clock
                int newCCL;
                // Barts cards scale both core and memory clocks between their min and max limits;
                // the + 1 in the divisor keeps it nonzero when the two limits are equal, and the
                // result is clamped to 0..11 because rounding at the top of the range can reach
                // 12.
                if (this.sOverDrive2.AsicInfo.AsicType.Current == ASICTYPE.Barts)
                {
                    //Level of the core clock bar within the clock limits
                    newCCL = (int)((this.sOverDrive2.AsicInfo.CoreClock.Current -
                        this.sOverDrive2.AsicInfo.CoreClock_MinLimit.Current) * 12 /
                        (this.sOverDrive2.AsicInfo.CoreClock_MaxLimit.Current -
                        this.sOverDrive2.AsicInfo.CoreClock_MinLimit.Current + 1) + 0.5);

                    if (newCCL < 0)
                    {
                        newCCL = 0;
                    }
                    if (newCCL > 11)
                    {
                        newCCL = 11;
                    }
                    if (this.curCoreClockLevel != newCCL)
                    {
                        this.pbOverdriveCore.Image = LoadImages(newCCL);
                        this.curCoreClockLevel = newCCL;
                    }
                    // Adds 50 and divides by 100 before formatting with at least three digits,
                    // e.g. a current value of 72450 gives 72500 / 100 = 725, shown as "725" plus
                    // the unit label.
                    this.lbNumCoreClock.Text = ((this.sOverDrive2.AsicInfo.CoreClock.Current + 50) / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;

                    //Level of the memory clock bar within the clock limits
                    newCCL = (int)((this.sOverDrive2.AsicInfo.MemoryClock.Current -
                        this.sOverDrive2.AsicInfo.MemoryClock_MinLimit.Current) * 12 /
                        (this.sOverDrive2.AsicInfo.MemoryClock_MaxLimit.Current -
                        this.sOverDrive2.AsicInfo.MemoryClock_MinLimit.Current + 1) + 0.5);
                    // Same clamp as the core bar, so LoadImages always gets an index from 0 to 11.
                    if (newCCL < 0)
                    {
                        newCCL = 0;
                    }
                    if (newCCL > 11)
                    {
                        newCCL = 11;
                    }
                    if (this.curMemoryClockLevel != newCCL)
                    {
                        this.pbOverdriveMemory.Image = LoadImages(newCCL);
                        this.curMemoryClockLevel = newCCL;
                    }
                    // Same rounding and formatting as the core clock label above.
                    this.lbNumMemoryClock.Text = ((this.sOverDrive2.AsicInfo.MemoryClock.Current + 50) / 100).ToString("000") + this.stringHolder.lblstrMHz.Text;
                }
                else
                {

                    //The core clock value is the gear level itself
                    newCCL = this.sOverDrive2.AsicInfo.CoreClock.Current;
                    // Here the core clock value is a gear from 1 to 12: gear 1 selects image index
                    // 0 and alStatus[0], and a value outside 1..12 throws
                    // ArgumentOutOfRangeException from the list indexer. The memory bar and its
                    // label are not touched on this path, and the label is rewritten only when the
                    // gear changes.
                    if (this.curCoreClockLevel != newCCL)
                    {
                        this.pbOverdriveCore.Image = LoadImages(newCCL - 1);
                        this.strGear = "strGear" + newCCL;
                        this.lbNumCoreClock.Text = this.alStatus[newCCL - 1];
                        this.curCoreClockLevel = newCCL;
                    }
                }
                // Cleared on the normal path so that later user clicks on the checkbox reach Put
                // again.
                this.bArrangeUI = false;
            }
            catch (System.Exception e)
            {
                LogMessages.ReportExceptionAndThrowException(e);
                this.bArrangeUI = false;
            }
        }

        /// <summary>
        /// Maps bar index 0..11 to the twelve stringHolder images in order; any other index, such
        /// as -1, keeps the first image assigned before the switch.
        /// </summary>
        private Image LoadImages(int overdriveLevel_)
        {
            Image image = this.stringHolder.pbOverdrive01.Image;
            switch (overdriveLevel_)
            {
                case 0:
                    image = this.stringHolder.pbOverdrive01.Image;
                    break;
                case 1:
                    image = this.stringHolder.pbOverdrive02.Image;
                    break;
                case 2:
                    image = this.stringHolder.pbOverdrive03.Image;
                    break;
                case 3:
                    image = this.stringHolder.pbOverdrive04.Image;
                    break;
                case 4:
                    image = this.stringHolder.pbOverdrive05.Image;
                    break;
                case 5:
                    image = this.stringHolder.pbOverdrive06.Image;
                    break;
                case 6:
                    image = this.stringHolder.pbOverdrive07.Image;
                    break;
                case 7:
                    image = this.stringHolder.pbOverdrive08.Image;
                    break;
                case 8:
                    image = this.stringHolder.pbOverdrive09.Image;
                    break;
                case 9:
                    image = this.stringHolder.pbOverdrive10.Image;
                    break;
                case 10:
                    image = this.stringHolder.pbOverdrive11.Image;
                    break;
                case 11:
                    image = this.stringHolder.pbOverdrive12.Image;
                    break;
            }
            return image;
        }

        #endregion

        #region UI Event Handlers

        /// <summary>
        /// Only changes made by the user are pushed: the requested state is written into the held
        /// snapshot and the whole snapshot is sent with Put.
        /// </summary>
        private void cbEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (!this.bArrangeUI)
            {
                this.sOverDrive2.OverDrive.Control.Requested = this.cbEnable.Checked;
                this.sOverDrive2.IAspect.Put(this.sOverDrive2);
            }
        }
        #endregion

        #region Message Handlers

        /// <summary>
        /// Stores the root aspect, shows the panel and then subscribes; the controls fill in when
        /// the first notification arrives. Calling Show twice without Hide reaches the "connect
        /// more than once" report.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToShow_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            this.iDBAspect = nodeToShow_.Root.IDBAspect;

            base.Show();
            this.DBAspectConnect(this.iDBAspect);
        }

        /// <summary>
        /// The node is only null-checked; all of the teardown work is done by CleanUp.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (nodeToHide_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            this.CleanUp();
        }

        /// <summary>
        /// Resets Requested to its default unless access is Nobody, but calls Put in both cases, so
        /// the current snapshot is sent back even when nothing changed.
        /// </summary>
        internal void SetDefaults()
        {
            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (this.sOverDrive2.OverDrive.Usability.Accessible != Privilege.Nobody)
            {
                this.sOverDrive2.OverDrive.Control.Requested = this.sOverDrive2.OverDrive.Control.Default;
            }
            this.sOverDrive2.IAspect.Put(this.sOverDrive2);
        }
        #endregion

        #region Helper Methods

        /// <summary>
        /// The showing flag allows a single subscription; a second connect without a disconnect
        /// goes to the error report instead of adding a second handler.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (!this.showing)
            {
                this.showing = true;
                myIDBAspect_.ValueChanges += this.OverDrive2NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirror of DBAspectConnect; it removes the delegate instance that was added and clears
        /// showing.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (myIDBAspect_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (this.showing)
            {
                this.showing = false;
                myIDBAspect_.ValueChanges -= this.OverDrive2NotifyAspectValueChanges;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// A value that is not an SAspect becomes null and takes the null-argument path;
        /// notifications that arrive while the panel is not showing are ignored.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA_)
        {
            SAspect newSAspect = newSCCAA_ as SAspect;

            if (this.disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (this.showing)
            {
                this.Populate(newSAspect);
            }
        }

        /// <summary>
        /// Hides the panel and drops the snapshot first, then disconnects only if connected, so a
        /// Dispose after Hide does not hit the "disconnect more than once" report; iDBAspect is
        /// cleared through a local copy that is still used for the unsubscribe.
        /// </summary>
        private void CleanUp()
        {
            base.Hide();

            this.sOverDrive2 = null;

            IDBAspect myIDBAspect = this.iDBAspect;
            this.iDBAspect = null;
            if (this.showing)
            {
                this.DBAspectDisconnect(myIDBAspect);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Builds the controls with layout suspended, applies their resources and hooks
        /// CheckedChanged; that hook is why ArrangeUI needs the bArrangeUI guard.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DB_OverDrive2Form));
            this.cbEnable = new System.Windows.Forms.CheckBox();
            this.gbProcessStatus = new System.Windows.Forms.GroupBox();
            this.pbOverdriveCore = new System.Windows.Forms.PictureBox();
            this.pbCurrentTemperature = new System.Windows.Forms.PictureBox();
            this.lbNumCoreClock = new System.Windows.Forms.Label();
            this.lbProcessorLevel = new System.Windows.Forms.Label();
            this.lbCurrentTemp = new System.Windows.Forms.Label();
            this.lbNumTemp = new System.Windows.Forms.Label();
            this.lbMemoryLevel = new System.Windows.Forms.Label();
            this.lbNumMemoryClock = new System.Windows.Forms.Label();
            this.gbMemoryStatus = new System.Windows.Forms.GroupBox();
            this.pbOverdriveMemory = new System.Windows.Forms.PictureBox();
            this.gbProcessStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdriveCore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTemperature)).BeginInit();
            this.gbMemoryStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdriveMemory)).BeginInit();
            this.SuspendLayout();
            // 
            // cbEnable
            // 
            resources.ApplyResources(this.cbEnable, "cbEnable");
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.CheckedChanged += new System.EventHandler(this.cbEnable_CheckedChanged);
            // 
            // gbProcessStatus
            // 
            this.gbProcessStatus.Controls.Add(this.pbOverdriveCore);
            this.gbProcessStatus.Controls.Add(this.pbCurrentTemperature);
            this.gbProcessStatus.Controls.Add(this.lbNumCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbProcessorLevel);
            this.gbProcessStatus.Controls.Add(this.lbCurrentTemp);
            this.gbProcessStatus.Controls.Add(this.lbNumTemp);
            this.gbProcessStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbProcessStatus, "gbProcessStatus");
            this.gbProcessStatus.Name = "gbProcessStatus";
            this.gbProcessStatus.TabStop = false;
            // 
            // pbOverdriveCore
            // 
            resources.ApplyResources(this.pbOverdriveCore, "pbOverdriveCore");
            this.pbOverdriveCore.Name = "pbOverdriveCore";
            this.pbOverdriveCore.TabStop = false;
            // 
            // pbCurrentTemperature
            // 
            resources.ApplyResources(this.pbCurrentTemperature, "pbCurrentTemperature");
            this.pbCurrentTemperature.Name = "pbCurrentTemperature";
            this.pbCurrentTemperature.TabStop = false;
            // 
            // lbNumCoreClock
            // 
            this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumCoreClock, "lbNumCoreClock");
            this.lbNumCoreClock.Name = "lbNumCoreClock";
            // 
            // lbProcessorLevel
            // 
            this.lbProcessorLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbProcessorLevel, "lbProcessorLevel");
            this.lbProcessorLevel.Name = "lbProcessorLevel";
            // 
            // lbCurrentTemp
            // 
            this.lbCurrentTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentTemp, "lbCurrentTemp");
            this.lbCurrentTemp.Name = "lbCurrentTemp";
            // 
            // lbNumTemp
            // 
            this.lbNumTemp.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbNumTemp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumTemp, "lbNumTemp");
            this.lbNumTemp.Name = "lbNumTemp";
            // 
            // lbMemoryLevel
            // 
            this.lbMemoryLevel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMemoryLevel, "lbMemoryLevel");
            this.lbMemoryLevel.Name = "lbMemoryLevel";
            // 
            // lbNumMemoryClock
            // 
            this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumMemoryClock, "lbNumMemoryClock");
            this.lbNumMemoryClock.Name = "lbNumMemoryClock";
            // 
            // gbMemoryStatus
            // 
            this.gbMemoryStatus.Controls.Add(this.pbOverdriveMemory);
            this.gbMemoryStatus.Controls.Add(this.lbNumMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbMemoryLevel);
            this.gbMemoryStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbMemoryStatus, "gbMemoryStatus");
            this.gbMemoryStatus.Name = "gbMemoryStatus";
            this.gbMemoryStatus.TabStop = false;
            // 
            // pbOverdriveMemory
            // 
            resources.ApplyResources(this.pbOverdriveMemory, "pbOverdriveMemory");
            this.pbOverdriveMemory.Name = "pbOverdriveMemory";
            this.pbOverdriveMemory.TabStop = false;
            // 
            // DB_OverDrive2Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbMemoryStatus);
            this.Controls.Add(this.gbProcessStatus);
            this.Controls.Add(this.cbEnable);
            this.Name = "DB_OverDrive2Form";
            this.gbProcessStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdriveCore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentTemperature)).EndInit();
            this.gbMemoryStatus.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbOverdriveMemory)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
