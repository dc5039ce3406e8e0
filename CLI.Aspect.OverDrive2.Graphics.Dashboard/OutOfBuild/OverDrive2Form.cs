/*
 * A Windows Forms panel that shows a live overdrive snapshot: an enable checkbox, a temperature
 * gauge with its value, and core and memory clock gauges, each gauge being one of twelve images
 * chosen by a level from 0 to 11. Show subscribes to the node's aspect, and each ValueChanges
 * notification flows through AspectValueChanges and Populate into ArrangeUI, which redraws from
 * the stored snapshot. When the user toggles the checkbox, the snapshot is written back down the
 * pipeline, while the bArrangeUI flag suppresses toggles made by the redraw itself. Hide and
 * Dispose both end in CleanUp, which hides the panel, drops the snapshot and unsubscribes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.Drawing;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Dashboard
{
    internal sealed class OverDrive2Form : UserControl
    {
        /// <summary>
        /// Passed as the object name in every ObjectDisposedException this class throws.
        /// </summary>
        private const string FORM_NAME = "OverDrive2Form";

        /// <summary>
        /// True only while subscribed to ValueChanges; it guards against double connect or
        /// disconnect and makes AspectValueChanges drop notifications after CleanUp.
        /// </summary>
        private bool showing = false;
        /// <summary>
        /// Set once at the start of Dispose; after that every entry point throws
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Null until the first Populate and again after CleanUp; ArrangeUI and
        /// cbEnable_CheckedChanged dereference it, so they depend on Populate having run.
        /// </summary>
        private SOverDrive2 sOverDrive2 = null;                // holds the most recent verson of the OverDrive2 rendered Spect

        /// <summary>
        /// Captured in Show and cleared in CleanUp, so CleanUp can unsubscribe from the same aspect
        /// it subscribed to.
        /// </summary>
        private IDBAspect iDBAspect = null;                    // holds the interface to the DBAspect that is ascosiated with this DBForm Object

        /// <summary>
        /// Created once in the constructor so the same delegate instance is added in
        /// DBAspectConnect and removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyCCAA OverDrive2NotifyAspectValueChanges;

        /// <summary>
        /// Supplies the localized captions and the twelve level images used by LoadResources and
        /// LoadImages.
        /// </summary>
        private readonly StringHolder stringHolder;

        /// <summary>
        /// Raised for the duration of ArrangeUI so the CheckedChanged event caused by setting
        /// cbEnable.Checked is not sent back as a user request.
        /// </summary>
        private bool bArrangeUI = false;

        /// <summary>
        /// Makes the LEO layout change run only once; without it every refresh would move
        /// gbProcessStatus another 100 pixels right and cbEnable another 5 up.
        /// </summary>
        private bool memoryStatusHidden = false;

        private string strGear = "";                            // fall back for strings due to translation or syntax change

        /// <summary>
        /// Last gauge level drawn; -1 matches no level, so the first ArrangeUI always sets each
        /// image. In the non-CONKARNA path curCoreClockLevel holds the raw gear value instead.
        /// </summary>
        private int curTemperatureLevel = -1;
        private int curCoreClockLevel = -1;
        private int curMemoryClockLevel = -1;

        /// <summary>
        /// Filled by LoadResources with twelve gear captions in order, so index gear-1 gives the
        /// caption for that gear.
        /// </summary>
        private List<string> alStatus = new List<string>();     // for dynamic display the caption of every step


        #region CONSTRUCTION
        /// <summary>
        /// InitializeComponent must come before LoadResources, because LoadResources reads the
        /// picture boxes it creates; the panel starts hidden until Show.
        /// </summary>
        internal OverDrive2Form(StringHolder stringHolder_)
        {
            if (null == stringHolder_)
            {
                Services.ReportNullArgumentAndThrowException("stringHolder");
            }
            this.stringHolder = stringHolder_;

            showing = false;
            OverDrive2NotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();

            LoadResources();

            this.Dock = DockStyle.Fill;

            this.Hide();
        }

        /// <summary>
        /// disposed is set first, so a second Dispose does nothing; CleanUp runs only on explicit
        /// disposal, and base.Dispose sits in finally so it runs even if CleanUp throws.
        /// </summary>
        protected override void Dispose(bool isDisposing_)
        {
            if (!disposed)
            {
                disposed = true;

                try
                {
                    if (isDisposing_)
                    {
                        CleanUp();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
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


        #region FORM CONTROL METHODS
        /// <summary>
        /// Rendor the UI from a CCAA
        /// </summary>
        /// <param name="newSAspect_">CCAA to use during the rendor</param>
        private void Populate(SAspect newSAspect_)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            if (null == newSAspect_)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Any aspect that is not an SOverDrive2 is reported as a null object, because the
            // as-cast yields null.
            SOverDrive2 newSOverDrive2 = newSAspect_ as SOverDrive2;
            if (null == newSOverDrive2)
            {
                Services.ReportNullObjectAndThrowException("newSOverDrive2");
            }

            // Snapshots that IsNewerThan rejects against the current one (which may be null) are
            // ignored, and nothing is redrawn.
            if (newSOverDrive2.IsNewerThan(sOverDrive2))
            {
                try
                {
                    // Assigned before ArrangeUI because ArrangeUI reads the field and not the
                    // parameter.
                    sOverDrive2 = newSOverDrive2;   // update the sOverDrive2 used for checking

                    ArrangeUI();
                }
                catch (Exception exception_)
                {
                    Services.ReportExceptionAndThrowException(exception_);
                }
            }
        }

        /// <summary>
        /// Load and associate Icons, ResourceStrings, and Tooltips with UI controls
        /// </summary>
        private void LoadResources()
        {
            ResourceManager resources = new ResourceManager(typeof(OverDrive2Form));
            IDBForm idbForm = DBUI.IDBForm;

            // Cleared first so repeated loading cannot leave more than twelve entries; insertion
            // order defines the gear-to-index mapping.
            alStatus.Clear();
            alStatus.Add(stringHolder.lblstrGear1.Text);
            alStatus.Add(stringHolder.lblstrGear2.Text);
            alStatus.Add(stringHolder.lblstrGear3.Text);
            alStatus.Add(stringHolder.lblstrGear4.Text);
            alStatus.Add(stringHolder.lblstrGear5.Text);
            alStatus.Add(stringHolder.lblstrGear6.Text);
            alStatus.Add(stringHolder.lblstrGear7.Text);
            alStatus.Add(stringHolder.lblstrGear8.Text);
            alStatus.Add(stringHolder.lblstrGear9.Text);
            alStatus.Add(stringHolder.lblstrGear10.Text);
            alStatus.Add(stringHolder.lblstrGear11.Text);
            alStatus.Add(stringHolder.lblstrGear12.Text);
            ((Bitmap)this.pbCurrentTemperature.Image).MakeTransparent(Color.Yellow);
            // Each image's Bitmap gets yellow made transparent before the picture box is
            // reskinned.
            idbForm.ReSkinPictureBox(this.pbCurrentTemperature);
            ((Bitmap)this.pbOverdriveCore.Image).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(this.pbOverdriveCore);
            ((Bitmap)this.pbOverdriveMemory.Image).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(this.pbOverdriveMemory);

            ((Bitmap)(stringHolder.pbOverdrive01.Image)).MakeTransparent(Color.Yellow);
            // The same treatment for the twelve level images; LoadImages hands out these same
            // Image objects, so the transparency carries over to the gauges.
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive01);
            ((Bitmap)(stringHolder.pbOverdrive02.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive02);
            ((Bitmap)(stringHolder.pbOverdrive03.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive03);
            ((Bitmap)(stringHolder.pbOverdrive04.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive04);
            ((Bitmap)(stringHolder.pbOverdrive05.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive05);
            ((Bitmap)(stringHolder.pbOverdrive06.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive06);
            ((Bitmap)(stringHolder.pbOverdrive07.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive07);
            ((Bitmap)(stringHolder.pbOverdrive08.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive08);
            ((Bitmap)(stringHolder.pbOverdrive09.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive09);
            ((Bitmap)(stringHolder.pbOverdrive10.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive10);
            ((Bitmap)(stringHolder.pbOverdrive11.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive11);
            ((Bitmap)(stringHolder.pbOverdrive12.Image)).MakeTransparent(Color.Yellow);
            idbForm.ReSkinPictureBox(stringHolder.pbOverdrive12);            
            
            // Tooltip texts come from the StringHolder, so they follow its localization.
            idbForm.AddToolTip(this.cbEnable, stringHolder.lblstrTTEnableOverDrive.Text); // logic representation moved to resource file
            idbForm.AddToolTip(this.lbNumTemp, stringHolder.lblstrTTCurrentTemp.Text); // logic representation moved to resource file
            idbForm.AddToolTip(this.lbNumCoreClock, stringHolder.lblstrTTCurrentCoreClock.Text); // logic representation moved to resource file
            idbForm.AddToolTip(this.lbNumMemoryClock, stringHolder.lblstrTTCurrentMemoryClock.Text); // logic representation moved to resource file        
        }

        /// <summary>
        /// Populate the UI with the current os state
        /// </summary>
        // NOTE: Key code path!  Must always execute part or all of this function on the GUI thread.
        private void ArrangeUI()
        {
            try
            {
                // Raised before any control is touched so the checkbox update below is not echoed
                // back through cbEnable_CheckedChanged.
                bArrangeUI = true;

                ResourceManager resources = new ResourceManager(typeof(OverDrive2Form));
                IDBForm idbForm = DBUI.IDBForm;

                // For LEO the memory gauge is hidden and the remaining controls are shifted, once
                // per control lifetime thanks to memoryStatusHidden.
                if (((SOverDrive2)(sOverDrive2)).AsicType == VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared.ASICTYPE.ASICTYPE_LEO
                    && !memoryStatusHidden)
                {
                    memoryStatusHidden = true;
                    gbMemoryStatus.Visible = false;
                    gbProcessStatus.Location = new Point(gbProcessStatus.Left + 100, gbProcessStatus.Top);
                    cbEnable.Location = new Point(cbEnable.Left, cbEnable.Top - 5);
                }

                // Setting Checked raises CheckedChanged; the handler ignores it because bArrangeUI
                // is true.
                cbEnable.Checked = ((SOverDrive2)(sOverDrive2)).OverDrive.Enabled.Requested;

                // Temperatures from 20 to 121 are mapped onto twelve steps and then clamped: 20
                // gives 0+0.5, truncated to 0; 121 gives 101*12/101+0.5 = 12.5, truncated to 12
                // and clamped to 11; anything below 20 clamps to 0.
                int iLevel = (int)(((((SOverDrive2)(sOverDrive2)).Temperature - 20) * 12) / (121 - 20) + 0.5);
                if (iLevel < 0) { iLevel = 0; }
                if (iLevel > 11) { iLevel = 11; }
                // The image is replaced only when the level changes, which avoids reassigning it
                // on every notification.
                if (curTemperatureLevel != iLevel)
                {
                    pbCurrentTemperature.Image = LoadImages(iLevel);
                    curTemperatureLevel = iLevel;
                }
                // The text always refreshes, even when the level is unchanged, and shows the raw
                // temperature followed by the localized unit.
                lbNumTemp.Text = ((SOverDrive2)(sOverDrive2)).Temperature.ToString() + stringHolder.lblstrC.Text;

                // CONKARNA scales both clocks between their reported MinLimit and MaxLimit; any
                // other ASIC treats CoreClock as a gear number.
                if (((SOverDrive2)(sOverDrive2)).AsicType == VELVIVEX.CLI.Aspect.OverDrive2.Graphics.Shared.ASICTYPE.ASICTYPE_CONKARNA)
                {
                    // A clock at MinLimit gives level 0, and values at or above MaxLimit clamp to
                    // 11; the +1 in the divisor keeps it nonzero when the limits are equal.
                    iLevel = (int)(((((SOverDrive2)(sOverDrive2)).CoreClock - ((SOverDrive2)(sOverDrive2)).CoreClock_MinLimit) * 12) / (((SOverDrive2)(sOverDrive2)).CoreClock_MaxLimit - ((SOverDrive2)(sOverDrive2)).CoreClock_MinLimit + 1) + 0.5);
                    if (iLevel < 0) { iLevel = 0; }
                    if (iLevel > 11) { iLevel = 11; }
                    if (curCoreClockLevel != iLevel)
                    {
                        pbOverdriveCore.Image = LoadImages(iLevel);
                        curCoreClockLevel = iLevel;
                    }
                    // Adds 50 and divides by 100 before formatting with at least three digits,
                    // e.g. 44950 becomes 45000/100 = 450, shown as "450" plus the MHz label.
                    lbNumCoreClock.Text = (((((SOverDrive2)(sOverDrive2)).CoreClock + 50) / 100).ToString(@"000") + stringHolder.lblstrMHz.Text);

                    // The memory gauge uses the same scaling, clamping and change check as the
                    // core gauge, with the memory limits.
                    iLevel = (int)(((((SOverDrive2)(sOverDrive2)).MemoryClock - ((SOverDrive2)(sOverDrive2)).MemoryClock_MinLimit) * 12) / (((SOverDrive2)(sOverDrive2)).MemoryClock_MaxLimit - ((SOverDrive2)(sOverDrive2)).MemoryClock_MinLimit + 1) + 0.5);
                    if (iLevel < 0) { iLevel = 0; }
                    if (iLevel > 11) { iLevel = 11; }
                    if (curMemoryClockLevel != iLevel)
                    {
                        pbOverdriveMemory.Image = LoadImages(iLevel);
                        curMemoryClockLevel = iLevel;
                    }
                    lbNumMemoryClock.Text = (((((SOverDrive2)(sOverDrive2)).MemoryClock + 50) / 100).ToString(@"000") + stringHolder.lblstrMHz.Text);
                }
                else
                {
                    // Here CoreClock is a gear from 1 upward: gear 3 shows the image for level 2
                    // and alStatus[2], the third caption.
                    iLevel = ((SOverDrive2)(sOverDrive2)).CoreClock;
                    if (curCoreClockLevel != iLevel)
                    {
                        pbOverdriveCore.Image = LoadImages(iLevel - 1);
                        strGear = "strGear" + iLevel.ToString();
                        // The caption is updated only when the gear changes, unlike the CONKARNA
                        // path, which rewrites the text every time.
                        lbNumCoreClock.Text = alStatus[iLevel - 1];
                        curCoreClockLevel = iLevel;
                    }
                }

                // Lowered only after all control updates so that any CheckedChanged raised above
                // sees the flag set.
                bArrangeUI = false;
            }
            catch (Exception exception_)
            {
                Services.ReportExceptionAndThrowException(exception_);
                bArrangeUI = false;
            }
        }

        /// <summary>
        /// Maps level 0 to 11 onto pbOverdrive01 to pbOverdrive12; 0 and any value outside 1 to 11
        /// keep the initial pbOverdrive01 image.
        /// </summary>
        private Image LoadImages(int overdriveLevel_)
        {
            Image img = stringHolder.pbOverdrive01.Image;

            switch (overdriveLevel_)
            {
                case 1:
                    img = stringHolder.pbOverdrive02.Image;
                    break;

                case 2:
                    img = stringHolder.pbOverdrive03.Image;
                    break;

                case 3:
                    img = stringHolder.pbOverdrive04.Image;
                    break;

                case 4:
                    img = stringHolder.pbOverdrive05.Image;
                    break;

                case 5:
                    img = stringHolder.pbOverdrive06.Image;
                    break;

                case 6:
                    img = stringHolder.pbOverdrive07.Image;
                    break;

                case 7:
                    img = stringHolder.pbOverdrive08.Image;
                    break;

                case 8:
                    img = stringHolder.pbOverdrive09.Image;
                    break;

                case 9:
                    img = stringHolder.pbOverdrive10.Image;
                    break;

                case 10:
                    img = stringHolder.pbOverdrive11.Image;
                    break;

                case 11:
                    img = stringHolder.pbOverdrive12.Image;
                    break;
            }

            return img;
        }

        #endregion


        #region EVENT HANDLERS
        /// <summary>
        /// Wired to cbEnable in InitializeComponent; it acts only on user toggles and needs a
        /// snapshot already stored by Populate.
        /// </summary>
        private void cbEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            // verify the event is a result of user action and not a result of UI arrangement
            if (!bArrangeUI)
            {
                ((SOverDrive2)(sOverDrive2)).OverDrive.Enabled.Requested = cbEnable.Checked;
                
                // send the new CCAA down the pipeline
                ((ICCAA)((SOverDrive2)(sOverDrive2)).IAspect).Put((SCCAA)sOverDrive2);
            }
        }
        #endregion


        #region PUBLIC METHODS
        /// <summary>
        /// Rendor a DBForm object
        /// </summary>
        /// <param name="nodeToShow_">the tree node that requested the DBForm Show</param>
        // NOTE: Key code path!  Must always execute part or all of this function on the GUI thread.
        internal void Show(IDBTreeNodeLeaf nodeToShow_)
        {
            // The aspect is taken from the node's root, the panel is made visible, and only then
            // is ValueChanges subscribed; a second Show without Hide makes DBAspectConnect throw.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (null == nodeToShow_)
            {
                Services.ReportNullArgumentAndThrowException("nodeToShow");
            }

            iDBAspect = nodeToShow_.Root.IDBAspect;

            base.Show();

            DBAspectConnect(iDBAspect);
        }

        /// <summary>
        /// Turn off a DBForm object
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide_)
        {
            // The node is only null-checked; CleanUp does all the work.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
            if (null == nodeToHide_)
            {
                Services.ReportNullArgumentAndThrowException("nodeToHide");
            }

            CleanUp();
        }

        /// <summary>
        /// Reset Form back to its default state
        /// </summary>
        internal void SetDefaults()
        {
            // Only checks for disposal; there is no other state to reset.
            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }
        }
        #endregion


        #region HELPER METHODS
        /// <summary>
        /// Subscribes AspectValueChanges to the aspect exactly once; a call while showing is
        /// already true is reported as an error.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect_)
        {
            if (null == myIDBAspect_)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (!showing)
            {
                showing = true;
                myIDBAspect_.ValueChanges += OverDrive2NotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Mirrors DBAspectConnect; CleanUp calls it only while showing is true, so its error path
        /// is reached only by an unmatched call.
        /// </summary>
        private void DBAspectDisconnect(IDBAspect myIDBAspect_)
        {
            if (null == myIDBAspect_)
            {
                Services.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            if (showing)
            {
                showing = false;
                myIDBAspect_.ValueChanges -= OverDrive2NotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// The SCCAA is cast to SAspect, so a non-SAspect payload is reported as a null argument;
        /// notifications arriving while not showing are dropped instead of redrawn.
        /// </summary>
        private void AspectValueChanges(SCCAA newSCCAA_)
        {
            SAspect newSAspect = newSCCAA_ as SAspect;

            if (disposed) { throw new ObjectDisposedException(FORM_NAME); }

            if (null == newSAspect)
            {
                Services.ReportNullArgumentAndThrowException("newSAspect");
            }

            if (showing)
            {
                Populate(newSAspect);
            }
        }

        /// <summary>
        /// Safe to reach twice (Hide then Dispose): the showing check skips the disconnect the
        /// second time.
        /// </summary>
        private void CleanUp()
        {
            this.Hide();

            sOverDrive2 = null;

            // iDBAspect is copied and cleared before disconnecting, so the field is already null
            // even if the disconnect throws.
            IDBAspect idbAspect = iDBAspect;
            iDBAspect = null;

            if (showing)
            {
                DBAspectDisconnect(idbAspect);
            }
        }
        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Child controls created in InitializeComponent; ArrangeUI updates their images, texts and
        /// layout.
        /// </summary>
        private System.Windows.Forms.CheckBox cbEnable;
        private System.Windows.Forms.GroupBox gbProcessStatus;
        private System.Windows.Forms.Label lbCurrentTemp;
        private System.Windows.Forms.Label lbProcessorLevel;
        private System.Windows.Forms.Label lbNumTemp;
        private System.Windows.Forms.Label lbNumCoreClock;
        private System.Windows.Forms.Label lbMemoryLevel;
        private System.Windows.Forms.Label lbNumMemoryClock;
        private System.Windows.Forms.GroupBox gbMemoryStatus;
        private System.Windows.Forms.PictureBox pbOverdriveCore;
        private System.Windows.Forms.PictureBox pbCurrentTemperature;
        private System.Windows.Forms.PictureBox pbOverdriveMemory;
        /// <summary>
        /// Disposed and cleared in Dispose when non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds the controls, applies their localized properties by control name from the
        /// resources, and wires cbEnable's event. The memory picture box and labels are nested in
        /// gbMemoryStatus, which is why hiding that group hides the whole memory gauge; layout is
        /// suspended while they are added.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverDrive2Form));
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
            // OverDrive2Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbMemoryStatus);
            this.Controls.Add(this.gbProcessStatus);
            this.Controls.Add(this.cbEnable);
            this.Name = "OverDrive2Form";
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
