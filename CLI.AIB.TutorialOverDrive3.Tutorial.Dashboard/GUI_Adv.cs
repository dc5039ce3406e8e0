/*
 * A dashboard panel that shows an OverDrive3 aspect's core and memory clocks on two track bars,
 * and applies a percentage boost level chosen with a check box and six radio buttons. Show(node)
 * finds the aspect through the node's root and subscribes to its value changes. Each change stores
 * the latest SOverDrive3 and, while the panel is showing, Populate redraws the limits and the
 * current and requested values. Releasing a moved track bar, by mouse or by arrow key, stores its
 * clamped value as the requested clock and Puts the aspect back. The boost level is read from the
 * registry once, on Load; each later change writes it back and sets both clocks to their minimum
 * limit times the matching ratio, while Hide(node) or disposal unsubscribes through Reset.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Microsoft.Win32;
using Registry = Microsoft.Win32.Registry;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Dashboard.Shared;

using VELVIVEX.CLI.Aspect.OverDrive3.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;



#pragma warning disable 1591

namespace VELVIVEX.CLI.AIB.TutorialOverDrive3.Tutorial.Dashboard {
    /// <summary>
    /// Summary description for GUI_Adv.
    /// </summary>
    internal sealed class GUI_Adv : UserControl {
        #region Member Variables
        /// <summary>
        /// The name of this form.
        /// </summary>
        private const string FORM_NAME = "GUI_Adv";

        /// <summary>
        /// Form's <see cref="StringHolder">string holder</see>.
        /// </summary>
        private readonly StringHolder stringHolder;

        /// <summary>
        /// The <see cref="IDBAspect">interface instance</see> to which this form is connected.
        /// </summary>
        private IDBAspect iDBAspect;

        /// <summary>
        /// Object to notify on changes to the aspect's values.
        /// </summary>
        private readonly NotifyCCAA myNotifyCCAAValueChanges;

        /// <summary>
        /// the <see cref="IDBForm">interface instance</see> to which this form is connected.
        /// </summary>
        private IDBForm iDBForm;

        /// <summary>
        /// A flag indicating whether or not this form is show.
        /// </summary>
        private bool showing;
        #endregion //Member Variables

        /// <summary>
        /// A flag to bes et to true if this control has been disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Designer-built controls; the two track bars hold clock values divided by 100, and the
        /// radio buttons rb102 to rb112 select boost levels 1 to 6 in that order.
        /// </summary>
        private GroupBox gbOptions;
        private PictureBox IDB_DOT2;
        private PictureBox IDB_COMMANDER;
        private PictureBox IDB_GENERAL;
        private PictureBox IDB_COLONEL;
        private PictureBox IDB_CAPTAIN;
        private PictureBox IDB_SERGEANT;
        private PictureBox IDB_PRIVATE;
        private CheckBox cbEnable;
        private RadioButton rb112;
        private RadioButton rb110;
        private RadioButton rb108;
        private RadioButton rb106;
        private RadioButton rb104;
        private RadioButton rb102;
        private ImageList ilUnlock;
        private GroupBox gbProcessStatus;
        private Label lbCurrentCoreClock;
        private Label lbRequestCoreClock;
        private Label lbNumRequestCoreClock;
        private Label lbMaxCoreClock;
        private Label lbMinCoreClock;
        private TrackBar tbCoreClock;
        private Label lblstrMHz;
        private Label lbNumCoreClock;
        private Label lbTTtbCoreClock;
        private ImageList ilStatus;
        private GroupBox gbMemoryStatus;
        private Label lbCurrentMemoryClock;
        private Label lbRequestMemoryClock;
        private Label lbNumRequestMemoryClock;
        private Label lbMaxMemoryClock;
        private Label lbMinMemoryClock;
        private TrackBar tbMemoryClock;
        private Label lbNumMemoryClock;
        private Label lbTTtbMemoryClock;
        /// <summary>
        /// Set when a track bar is scrolled or the boost level changes, and cleared at the end of a
        /// Populate that finishes without an exception.
        /// </summary>
        public bool bCoreClockChanged;
        public bool bMemClockChanged;
        /// <summary>
        /// Settings key most recently opened or created; each use opens it again from rkHKLM and
        /// closes it straight afterwards.
        /// </summary>
        public Microsoft.Win32.RegistryKey rkVELVIVEX;

        /// <summary>
        /// Shared LocalMachine root; RegistryKey.Close on a predefined hive leaves the handle open,
        /// so later OpenSubKey and CreateSubKey calls on it keep working after the Close calls
        /// below.
        /// </summary>
        public Microsoft.Win32.RegistryKey rkHKLM = Microsoft.Win32.Registry.LocalMachine;

        /// <summary>
        /// Boost level: 0 means off, and 1 to 6 map to ratios 1.02 to 1.12 in steps of 0.02; this
        /// is also the number stored as the DOT Level registry value.
        /// </summary>
        public int DOTLevel;

        /// <summary>
        /// Multiplier that matches DOTLevel, for example level 3 gives 1.06 and level 0 gives 1.0.
        /// </summary>
        public double ratioOverDrive = 1.0;

        /// <summary>
        /// True only while GUI_Adv_Load runs, so rbCheckedChanged does not treat radio button
        /// changes made during loading as user choices.
        /// </summary>
        public bool bThroughDOTEnable;

        /// <summary>
        /// False until GUI_Adv_Load finishes; while false, the check box and radio button handlers
        /// restore their state from DOTLevel instead of adjusting clocks or writing the registry.
        /// </summary>
        public bool bInitialized;

        /// <summary>
        /// Stops GUI_Adv_Load from reading the registry more than once.
        /// </summary>
        public bool bLoadOnce;

        /// <summary>
        /// Notification to update value
        /// </summary>
        private bool valueChanged;

        /// <summary>
        /// A flag indicating whether or not the data shown is currently being populated.
        /// </summary>
        private bool populating;

        /// <summary>
        /// The last seen <see cref="SOverDrive3">OverDrive3</see> sub-aspect.
        /// </summary>
        private SOverDrive3 sOverDrive3;

        /// <summary>
        /// The last seen <see cref="SGraphicsCaste">graphics caste</see> sub-aspect.
        /// </summary>
        private SGraphicsCaste sGraphicsCaste;

        /// <summary>
        /// The last seen <see cref="ICaste">interface instance</see> of the last seen caste.
        /// </summary>
        private ICaste iCaste;

        /// <summary>
        /// Initializes a new instance of the <see cref="GUI_Adv">ADVANCED_USER_INTERFACE class</see>.
        /// </summary>
        /// <param name="inStringHolder">the ADVANCED_USER_INTERFACE's <see cref="StringHolder">string holder</see>.</param>
        internal GUI_Adv(StringHolder inStringHolder) {
            // The string holder is required; a null one is logged and rejected before any control
            // is built.
            if(inStringHolder == null) {
                LogMessages.LogError("Null Parameters: ");
                throw(new ArgumentNullException("Null Parameters: "));
            }
            this.stringHolder = inStringHolder;

            // The form interface comes from the dashboard's shared static entry point, not from a
            // parameter.
            this.iDBForm = Component.Dashboard.Shared.DBUI.IDBForm;

            this.showing = false;
            this.populating = false;
            // The same delegate instance is added to ValueChanges on connect and removed on
            // disconnect.
            myNotifyCCAAValueChanges = new NotifyCCAA(AspectValueChanges);

            InitializeComponent();
            this.Dock = DockStyle.Fill;
            // The control stays hidden until Show(node) supplies an aspect.
            this.Hide();
        }

        /// <summary>
        /// Resets data contained within this user interface.
        /// </summary>
        private void Reset() {
            this.Hide();
            // The aspect is copied to a local before the field is cleared, so DBAspectDisconnect
            // can still unsubscribe from it; sOverDrive3 is not cleared, so the last received
            // values stay in place.
            IDBAspect myAspect = this.iDBAspect;
            this.iDBAspect = null;
            this.sGraphicsCaste = null;
            this.iCaste = null;
            // Disconnect only while connected, because DBAspectDisconnect reports an error when
            // the panel is not showing.
            if(showing) {
                DBAspectDisconnect(myAspect);
            }
        }

        /// <summary>
        /// Disposes this instance of the <see cref="GUI_Adv">Advanced User Interface</see>.
        /// </summary>
        /// <param name="disposing">A flag indicating whether or not this control is actively being disposed.</param>
        protected override void Dispose(bool disposing) {
            // The disposed flag turns repeated Dispose calls into no-ops, and base.Dispose runs in
            // finally so the base control is released even if Reset throws.
            if(!this.disposed) {
                this.disposed = true;
                try {
                    if(disposing) {
                        Reset();
                        if(components != null) {
                            components.Dispose();
                            components = null;
                        }
                    }
                } finally {
                    base.Dispose(disposing);
                }
            }
        }

        /// <summary>
        /// Shows this control.
        /// </summary>
        /// <param name="nodeToShow">the <see cref="IDBTreeNode">node</see> that wants to show.</param>
        internal void Show(IDBTreeNodeLeaf nodeToShow) {
            if(this.disposed) {
                throw(new ObjectDisposedException(FORM_NAME));
            }
            if(nodeToShow == null) {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }
            // The aspect comes from the root of the node's tree, not from the leaf itself.
            this.iDBAspect = ((IDBTreeNode)nodeToShow).Root.IDBAspect;
            // The adapter's caste must be an SGraphicsCaste: for any other type the as cast yields
            // null, which the next line dereferences.
            this.sGraphicsCaste = iDBAspect.Adapter.Caste.SCaste as SGraphicsCaste;
            this.iCaste = this.sGraphicsCaste.ICaste;
            this.Show();
            // The panel's values are filled by AspectValueChanges when the aspect reports them,
            // not by this method.
            DBAspectConnect(iDBAspect);
        }

        /// <summary>
        /// Hides the control from the specified node.
        /// </summary>
        /// <param name="nodeToHide">The node that wants to hide this control.</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide) {
            if(this.disposed) {
                throw(new ObjectDisposedException(FORM_NAME));
            }
            if(nodeToHide == null) {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // The node only has to be non-null; it is not used, and Reset does the hiding and
            // unsubscribing.
            this.Reset();
        }

        /// <summary>
        /// Resets the defaults.
        /// </summary>
        internal void SetDefaults() {
            // Clearing the check box can raise cbEnable_CheckedChanged; after loading, if the box
            // was checked, that handler sets both clocks from their minimum limits and writes
            // level 0 before the defaults below are applied.
            this.cbEnable.Checked = false;
            this.rb102.Enabled = false;
            this.rb104.Enabled = false;
            this.rb106.Enabled = false;
            this.rb108.Enabled = false;
            this.rb110.Enabled = false;
            this.rb112.Enabled = false;
            if (this.disposed) {
                throw (new ObjectDisposedException(FORM_NAME));
            }
            // With no aspect value received yet, only the registry is reset.
            if (this.sOverDrive3 != null) {
                // When the core clock's agreement string equals DateTime.MinValue formatted in the
                // current culture, Unlock is called with the current time before a requested value
                // is written; the same check comes before every such write in this control.
                if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                    ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                }
                // Core and memory are each reset to their default and Put separately, so the
                // aspect receives two updates.
                this.sOverDrive3.CoreClock.Control.Requested = this.sOverDrive3.CoreClock.Control.Default;
                this.sOverDrive3.IAspect.Put(this.sOverDrive3);

                if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                    ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                }
                this.sOverDrive3.MemoryClock.Control.Requested = this.sOverDrive3.MemoryClock.Control.Default;
                this.sOverDrive3.IAspect.Put(this.sOverDrive3);
            }
            // Writes level 0 so that the next load starts with the option off. The key is
            // created when missing.
            this.rkVELVIVEX = this.rkHKLM.CreateSubKey(@"Software\PRIRETIA\ACE\Settings");
            this.rkVELVIVEX.SetValue("DOT Level", 0);
            this.rkVELVIVEX.Close();
            this.rkHKLM.Close();
        }

        /// <summary>
        /// Populates this user interface.
        /// </summary>
        private void Populate() {
            try {
                if (this.disposed) {
                    throw (new ObjectDisposedException(FORM_NAME));
                }
                // trackbar_Event ignores calls while this flag is set.
                this.populating = true;
                // With no values yet, or values not visible to anyone, the controls keep their
                // current visibility and only the flags at the end are reset.
                if ((this.sOverDrive3 != null) && (this.sOverDrive3.VisibleToAnyone)) {
                    this.gbProcessStatus.Show();
                    this.gbMemoryStatus.Show();
                    this.gbOptions.Show();
                    this.lbCurrentCoreClock.Show();
                    this.lbCurrentMemoryClock.Show();
                    this.lbRequestCoreClock.Show();
                    this.lbRequestMemoryClock.Show();
                    this.tbCoreClock.Show();
                    this.tbMemoryClock.Show();
                    this.rb102.Show();
                    this.rb104.Show();
                    this.rb106.Show();
                    this.rb108.Show();
                    this.rb110.Show();
                    this.rb112.Show();
                    this.cbEnable.Show();
                    // The level radio buttons can be used only while the boost is on.
                    rb102.Enabled = (DOTLevel == 0 ? false : true);
                    rb104.Enabled = (DOTLevel == 0 ? false : true);
                    rb106.Enabled = (DOTLevel == 0 ? false : true);
                    rb108.Enabled = (DOTLevel == 0 ? false : true);
                    rb110.Enabled = (DOTLevel == 0 ? false : true);
                    rb112.Enabled = (DOTLevel == 0 ? false : true);
                    // Setting these check states raises cbEnable_CheckedChanged and
                    // rbCheckedChanged, which after loading adjust the clocks and can change
                    // DOTLevel; the check box handler, for example, sets it to 1. Each case
                    // therefore assigns DOTLevel and ratioOverDrive again after the controls
                    // change.
                    switch (DOTLevel) {
                        case 1://2%
                            cbEnable.Checked = true;
                            rb102.Checked = true;
                            DOTLevel = 1;
                            ratioOverDrive = 1.02;
                            break;

                        case 2://4%
                            cbEnable.Checked = true;
                            rb104.Checked = true;
                            DOTLevel = 2;
                            ratioOverDrive = 1.04;
                            break;

                        case 3://6%
                            cbEnable.Checked = true;
                            rb106.Checked = true;
                            DOTLevel = 3;
                            ratioOverDrive = 1.06;
                            break;

                        case 4://8%
                            cbEnable.Checked = true;
                            rb108.Checked = true;
                            DOTLevel = 4;
                            ratioOverDrive = 1.08;
                            break;

                        case 5://10%
                            cbEnable.Checked = true;
                            rb110.Checked = true;
                            DOTLevel = 5;
                            ratioOverDrive = 1.10;
                            break;

                        case 6://12%
                            cbEnable.Checked = true;
                            rb112.Checked = true;
                            DOTLevel = 6;
                            ratioOverDrive = 1.12;
                            break;

                        // Any stored level outside 1 to 6 is treated as off and normalized to 0.
                        case 0://off
                        default:
                            cbEnable.Checked = false;
                            rb102.Checked = false;
                            rb104.Checked = false;
                            rb106.Checked = false;
                            rb108.Checked = false;
                            rb110.Checked = false;
                            rb112.Checked = false;
                            DOTLevel = 0;
                            ratioOverDrive = 1.0;
                            break;
                    }
                                      
                    // Clock values are divided by 100, rounding half up, for display: a current
                    // value of 45049 shows as 450 and 45050 as 451, followed by the unit label's
                    // text.
                    this.lbNumCoreClock.Text = (((this.sOverDrive3.CoreClock.Control.Current + 50) / 100).ToString("000") + this.lblstrMHz.Text);
                    // Limits and requested values are refreshed only when neither clock reports
                    // UnApplied(); otherwise each track bar keeps its previous range and position.
                    if (!this.sOverDrive3.CoreClock.Control.UnApplied() && !this.sOverDrive3.MemoryClock.Control.UnApplied()) {
                        if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                            ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                        }
                        this.lbNumRequestCoreClock.Text = (((this.sOverDrive3.CoreClock.Control.Requested + 50) / 100).ToString("000") + this.lblstrMHz.Text);
                        // The range is set before Value because TrackBar.Value throws when it lies
                        // outside Minimum and Maximum; such a throw ends up in the catch below.
                        this.tbCoreClock.Minimum = ((int)(this.sOverDrive3.CoreClock.Control.MinLimit + 50)) / 100;
                        this.tbCoreClock.Maximum = ((int)(this.sOverDrive3.CoreClock.Control.MaxLimit + 50)) / 100;
                        this.lbMinCoreClock.Text = this.tbCoreClock.Minimum.ToString("000");
                        this.lbMaxCoreClock.Text = this.tbCoreClock.Maximum.ToString("000");
                        // Tick spacing uses the control's step in the same scaled units, so a step
                        // of 1000 gives (1000 + 50) / 100 = 10.
                        this.tbCoreClock.TickFrequency = ((int)(this.sOverDrive3.CoreClock.Control.Step + 50)) / 100;
                        if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                            ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                        }
                        this.tbCoreClock.Value = ((this.sOverDrive3.CoreClock.Control.Requested + 50) / 100);
                    }

                    // The memory block repeats the core steps with the memory control, under the
                    // same combined UnApplied condition and the core clock's agreement check.
                    this.lbNumMemoryClock.Text = (((this.sOverDrive3.MemoryClock.Control.Current + 50) / 100).ToString("000") + this.lblstrMHz.Text);
                    if (!this.sOverDrive3.CoreClock.Control.UnApplied() && !this.sOverDrive3.MemoryClock.Control.UnApplied()) {
                        if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                            ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                        }
                        this.lbNumRequestMemoryClock.Text = (((this.sOverDrive3.MemoryClock.Control.Requested + 50) / 100).ToString("000") + this.lblstrMHz.Text);
                        this.tbMemoryClock.Minimum = ((int)(this.sOverDrive3.MemoryClock.Control.MinLimit + 50)) / 100;
                        this.tbMemoryClock.Maximum = ((int)(this.sOverDrive3.MemoryClock.Control.MaxLimit + 50)) / 100;
                        this.lbMinMemoryClock.Text = this.tbMemoryClock.Minimum.ToString("000");
                        this.lbMaxMemoryClock.Text = this.tbMemoryClock.Maximum.ToString("000");
                        this.tbMemoryClock.TickFrequency = ((int)(this.sOverDrive3.MemoryClock.Control.Step + 50)) / 100;
                        if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                            ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                        }
                        this.tbMemoryClock.Value = ((this.sOverDrive3.MemoryClock.Control.Requested + 50) / 100);
                    }
                }
                // Reached only when nothing above threw, so these flags are cleared only after a
                // complete refresh.
                this.populating = false;
                this.valueChanged = false;
                bCoreClockChanged = false;
                bMemClockChanged = false;
            } catch (Exception e) {
                // Exceptions are logged and not rethrown, so a failed refresh can leave the panel
                // partly updated.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Connects this user interface to the specified 
        /// <see cref="IDBAspect">IDBAspect</see>.
        /// </summary>
        /// <param name="myIDBAspect">the connecting 
        /// <see cref="IDBAspect">IDBAspect</see>.</param>
        private void DBAspectConnect(IDBAspect myIDBAspect) {
            // A second connect is refused; showing also records whether the subscription exists.
            if(this.showing == false) {
                this.showing = true;
                myIDBAspect.ValueChanges += myNotifyCCAAValueChanges;
            } else {
                LogMessages.ReportErrorAndThrowException(
                    "Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnects this user interface from the specified 
        /// <see cref="IDBAspect">IDBAspect</see>.
        /// </summary>
        /// <param name="myIDBAspect">the disconnecting 
        /// <see cref="IDBAspect">IDBAspect</see>.</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect) {
            // showing is cleared at the same moment the delegate is removed, so the flag always
            // matches the subscription.
            if(this.showing) {
                this.showing = false;
                myIDBAspect.ValueChanges -= myNotifyCCAAValueChanges;
            } else {
                LogMessages.ReportErrorAndThrowException(
                    "Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Call back for when the OverDrive3 values change.
        /// 
        /// This call ensures that the Adv.UI has the latest data pertaining
        /// to the OverDrive3 values in its local object.  
        /// </summary>
        /// <param name="newSCCAA">The new instance of SOverDrive3.</param>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA) {
            if(this.disposed) {
                throw(new ObjectDisposedException(FORM_NAME));
            }
            if(newSCCAA == null) {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }
            // Only SOverDrive3 values are expected here; the as cast gives null for any other
            // SCCAA type.
            this.sOverDrive3 = newSCCAA as SOverDrive3;
            // Updates that arrive while the panel is hidden are stored but not displayed.
            if (this.showing)
            {
                Populate();
                // The current clocks are written again after Populate, so their labels refresh
                // even when Populate skipped its block because the values were not visible to
                // anyone.
                this.lbNumCoreClock.Text = (((this.sOverDrive3.CoreClock.Control.Current + 50) / 100).ToString("000") + this.lblstrMHz.Text);
                this.lbNumMemoryClock.Text = (((this.sOverDrive3.MemoryClock.Control.Current + 50) / 100).ToString("000") + this.lblstrMHz.Text);
            }
        }

        /// <summary>
        /// Commits the released track bar's position: the scaled value is multiplied by 100 and
        /// clamped to the control's limits before it is stored as Requested and Put. For example, a
        /// position of 451 gives 45100, which a MaxLimit of 45000 clamps to 45000.
        /// </summary>
        private void trackbar_Event(object sender, EventArgs e) {
            if (!this.populating)
            {
                int newValue;
                // The sender's Name picks the clock, so a track bar with any other name commits
                // nothing.
                switch (((TrackBar)sender).Name) {
                    case "tbCoreClock":
                        if (this.sOverDrive3 != null) {
                            newValue = tbCoreClock.Value * 100;
                            if (this.sOverDrive3.CoreClock.Control.MaxLimit < newValue) {
                                newValue = this.sOverDrive3.CoreClock.Control.MaxLimit;
                            } else if (sOverDrive3.CoreClock.Control.MinLimit > newValue) {
                                newValue = sOverDrive3.CoreClock.Control.MinLimit;
                            }
                            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                            }
                            this.sOverDrive3.CoreClock.Control.Requested = newValue;
                            this.sOverDrive3.IAspect.Put(this.sOverDrive3);
                        }
                        break;
                    case "tbMemoryClock":
                        if (this.sOverDrive3 != null) {
                            newValue = tbMemoryClock.Value * 100;
                            if (this.sOverDrive3.MemoryClock.Control.MaxLimit < newValue) {
                                newValue = this.sOverDrive3.MemoryClock.Control.MaxLimit;
                            } else if (this.sOverDrive3.MemoryClock.Control.MinLimit > newValue) {
                                newValue = this.sOverDrive3.MemoryClock.Control.MinLimit;
                            }
                            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement) {
                                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
                            }
                            this.sOverDrive3.MemoryClock.Control.Requested = newValue;
                            this.sOverDrive3.IAspect.Put(this.sOverDrive3);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Scrolling only previews: it writes the raw position to the requested-value label and
        /// marks a pending change, which a key or mouse release then commits.
        /// </summary>
        private void trackbar_Scroll(object sender, EventArgs e)
        {
            this.valueChanged = true;
            switch (((TrackBar)sender).Name) {
                case "tbCoreClock":
                    this.lbNumRequestCoreClock.Text = (tbCoreClock.Value.ToString("000") + this.lblstrMHz.Text);
                    bCoreClockChanged = true;
                break;
                case "tbMemoryClock":
                    bMemClockChanged = true;
                    this.lbNumRequestMemoryClock.Text = (tbMemoryClock.Value.ToString("000") + this.lblstrMHz.Text);
                break;
            }
        }

        private void trackbar_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the four arrow keys commit; a move made with other keys stays pending until a
            // later arrow key release or mouse release.
            if ((e.KeyCode == Keys.Up) ||
                (e.KeyCode == Keys.Right) ||
                (e.KeyCode == Keys.Down) ||
                (e.KeyCode == Keys.Left))
            {
                if (this.valueChanged)
                {
                    trackbar_Event(sender, e);
                    this.valueChanged = false;
                }
            }
        }

        private void trackbar_MouseUp(object sender, MouseEventArgs e)
        {
            // Commits happen only when valueChanged is set, so a click that did not move the thumb
            // sends nothing.
            if (this.valueChanged)
            {
                trackbar_Event(sender, e);
                this.valueChanged = false;
            }
        }


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_Adv));
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.IDB_DOT2 = new System.Windows.Forms.PictureBox();
            this.IDB_COMMANDER = new System.Windows.Forms.PictureBox();
            this.IDB_GENERAL = new System.Windows.Forms.PictureBox();
            this.IDB_COLONEL = new System.Windows.Forms.PictureBox();
            this.IDB_CAPTAIN = new System.Windows.Forms.PictureBox();
            this.IDB_SERGEANT = new System.Windows.Forms.PictureBox();
            this.IDB_PRIVATE = new System.Windows.Forms.PictureBox();
            this.cbEnable = new System.Windows.Forms.CheckBox();
            this.rb112 = new System.Windows.Forms.RadioButton();
            this.rb110 = new System.Windows.Forms.RadioButton();
            this.rb108 = new System.Windows.Forms.RadioButton();
            this.rb106 = new System.Windows.Forms.RadioButton();
            this.rb104 = new System.Windows.Forms.RadioButton();
            this.rb102 = new System.Windows.Forms.RadioButton();
            this.ilUnlock = new System.Windows.Forms.ImageList(this.components);
            this.gbProcessStatus = new System.Windows.Forms.GroupBox();
            this.lbCurrentCoreClock = new System.Windows.Forms.Label();
            this.lbRequestCoreClock = new System.Windows.Forms.Label();
            this.lbNumRequestCoreClock = new System.Windows.Forms.Label();
            this.lbMaxCoreClock = new System.Windows.Forms.Label();
            this.lbMinCoreClock = new System.Windows.Forms.Label();
            this.tbCoreClock = new System.Windows.Forms.TrackBar();
            this.lblstrMHz = new System.Windows.Forms.Label();
            this.lbNumCoreClock = new System.Windows.Forms.Label();
            this.lbTTtbCoreClock = new System.Windows.Forms.Label();
            this.ilStatus = new System.Windows.Forms.ImageList(this.components);
            this.gbMemoryStatus = new System.Windows.Forms.GroupBox();
            this.lbCurrentMemoryClock = new System.Windows.Forms.Label();
            this.lbRequestMemoryClock = new System.Windows.Forms.Label();
            this.lbNumRequestMemoryClock = new System.Windows.Forms.Label();
            this.lbMaxMemoryClock = new System.Windows.Forms.Label();
            this.lbMinMemoryClock = new System.Windows.Forms.Label();
            this.tbMemoryClock = new System.Windows.Forms.TrackBar();
            this.lbNumMemoryClock = new System.Windows.Forms.Label();
            this.lbTTtbMemoryClock = new System.Windows.Forms.Label();
            this.gbOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_DOT2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_COMMANDER)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_GENERAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_COLONEL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_CAPTAIN)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_SERGEANT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_PRIVATE)).BeginInit();
            this.gbProcessStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCoreClock)).BeginInit();
            this.gbMemoryStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMemoryClock)).BeginInit();
            this.SuspendLayout();
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.IDB_DOT2);
            this.gbOptions.Controls.Add(this.IDB_COMMANDER);
            this.gbOptions.Controls.Add(this.IDB_GENERAL);
            this.gbOptions.Controls.Add(this.IDB_COLONEL);
            this.gbOptions.Controls.Add(this.IDB_CAPTAIN);
            this.gbOptions.Controls.Add(this.IDB_SERGEANT);
            this.gbOptions.Controls.Add(this.IDB_PRIVATE);
            this.gbOptions.Controls.Add(this.cbEnable);
            this.gbOptions.Controls.Add(this.rb112);
            this.gbOptions.Controls.Add(this.rb110);
            this.gbOptions.Controls.Add(this.rb108);
            this.gbOptions.Controls.Add(this.rb106);
            this.gbOptions.Controls.Add(this.rb104);
            this.gbOptions.Controls.Add(this.rb102);
            this.gbOptions.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbOptions, "gbOptions");
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.TabStop = false;
            // 
            // IDB_DOT2
            // 
            resources.ApplyResources(this.IDB_DOT2, "IDB_DOT2");
            this.IDB_DOT2.Name = "IDB_DOT2";
            this.IDB_DOT2.TabStop = false;
            // 
            // IDB_COMMANDER
            // 
            resources.ApplyResources(this.IDB_COMMANDER, "IDB_COMMANDER");
            this.IDB_COMMANDER.Name = "IDB_COMMANDER";
            this.IDB_COMMANDER.TabStop = false;
            // 
            // IDB_GENERAL
            // 
            resources.ApplyResources(this.IDB_GENERAL, "IDB_GENERAL");
            this.IDB_GENERAL.Name = "IDB_GENERAL";
            this.IDB_GENERAL.TabStop = false;
            // 
            // IDB_COLONEL
            // 
            resources.ApplyResources(this.IDB_COLONEL, "IDB_COLONEL");
            this.IDB_COLONEL.Name = "IDB_COLONEL";
            this.IDB_COLONEL.TabStop = false;
            // 
            // IDB_CAPTAIN
            // 
            resources.ApplyResources(this.IDB_CAPTAIN, "IDB_CAPTAIN");
            this.IDB_CAPTAIN.Name = "IDB_CAPTAIN";
            this.IDB_CAPTAIN.TabStop = false;
            // 
            // IDB_SERGEANT
            // 
            resources.ApplyResources(this.IDB_SERGEANT, "IDB_SERGEANT");
            this.IDB_SERGEANT.Name = "IDB_SERGEANT";
            this.IDB_SERGEANT.TabStop = false;
            // 
            // IDB_PRIVATE
            // 
            resources.ApplyResources(this.IDB_PRIVATE, "IDB_PRIVATE");
            this.IDB_PRIVATE.Name = "IDB_PRIVATE";
            this.IDB_PRIVATE.TabStop = false;
            // 
            // cbEnable
            // 
            resources.ApplyResources(this.cbEnable, "cbEnable");
            this.cbEnable.Name = "cbEnable";
            this.cbEnable.CheckedChanged += new System.EventHandler(this.cbEnable_CheckedChanged);
            // 
            // rb112
            // 
            resources.ApplyResources(this.rb112, "rb112");
            this.rb112.Name = "rb112";
            this.rb112.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rb110
            // 
            resources.ApplyResources(this.rb110, "rb110");
            this.rb110.Name = "rb110";
            this.rb110.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rb108
            // 
            resources.ApplyResources(this.rb108, "rb108");
            this.rb108.Name = "rb108";
            this.rb108.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rb106
            // 
            resources.ApplyResources(this.rb106, "rb106");
            this.rb106.Name = "rb106";
            this.rb106.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rb104
            // 
            resources.ApplyResources(this.rb104, "rb104");
            this.rb104.Name = "rb104";
            this.rb104.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // rb102
            // 
            resources.ApplyResources(this.rb102, "rb102");
            this.rb102.Name = "rb102";
            this.rb102.CheckedChanged += new System.EventHandler(this.rbCheckedChanged);
            // 
            // ilUnlock
            // 
            this.ilUnlock.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilUnlock.ImageStream")));
            this.ilUnlock.TransparentColor = System.Drawing.Color.Transparent;
            this.ilUnlock.Images.SetKeyName(0, "");
            // 
            // gbProcessStatus
            // 
            this.gbProcessStatus.Controls.Add(this.lbCurrentCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbRequestCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbNumRequestCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbMaxCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbMinCoreClock);
            this.gbProcessStatus.Controls.Add(this.tbCoreClock);
            this.gbProcessStatus.Controls.Add(this.lblstrMHz);
            this.gbProcessStatus.Controls.Add(this.lbNumCoreClock);
            this.gbProcessStatus.Controls.Add(this.lbTTtbCoreClock);
            this.gbProcessStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbProcessStatus, "gbProcessStatus");
            this.gbProcessStatus.Name = "gbProcessStatus";
            this.gbProcessStatus.TabStop = false;
            // 
            // lbCurrentCoreClock
            // 
            this.lbCurrentCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentCoreClock, "lbCurrentCoreClock");
            this.lbCurrentCoreClock.Name = "lbCurrentCoreClock";
            // 
            // lbRequestCoreClock
            // 
            this.lbRequestCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestCoreClock, "lbRequestCoreClock");
            this.lbRequestCoreClock.Name = "lbRequestCoreClock";
            // 
            // lbNumRequestCoreClock
            // 
            this.lbNumRequestCoreClock.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.lbNumRequestCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumRequestCoreClock, "lbNumRequestCoreClock");
            this.lbNumRequestCoreClock.Name = "lbNumRequestCoreClock";
            // 
            // lbMaxCoreClock
            // 
            this.lbMaxCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxCoreClock, "lbMaxCoreClock");
            this.lbMaxCoreClock.Name = "lbMaxCoreClock";
            // 
            // lbMinCoreClock
            // 
            this.lbMinCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinCoreClock, "lbMinCoreClock");
            this.lbMinCoreClock.Name = "lbMinCoreClock";
            // 
            // tbCoreClock
            // 
            resources.ApplyResources(this.tbCoreClock, "tbCoreClock");
            this.tbCoreClock.Maximum = 5000;
            this.tbCoreClock.Name = "tbCoreClock";
            this.tbCoreClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbCoreClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbCoreClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbCoreClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lblstrMHz
            // 
            resources.ApplyResources(this.lblstrMHz, "lblstrMHz");
            this.lblstrMHz.Name = "lblstrMHz";
            // 
            // lbNumCoreClock
            // 
            this.lbNumCoreClock.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbNumCoreClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumCoreClock, "lbNumCoreClock");
            this.lbNumCoreClock.Name = "lbNumCoreClock";
            this.lbNumCoreClock.Click += new System.EventHandler(this.lbNumCoreClock_Click);
            // 
            // lbTTtbCoreClock
            // 
            this.lbTTtbCoreClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbTTtbCoreClock, "lbTTtbCoreClock");
            this.lbTTtbCoreClock.Name = "lbTTtbCoreClock";
            // 
            // ilStatus
            // 
            this.ilStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilStatus.ImageStream")));
            this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatus.Images.SetKeyName(0, "");
            this.ilStatus.Images.SetKeyName(1, "");
            this.ilStatus.Images.SetKeyName(2, "");
            this.ilStatus.Images.SetKeyName(3, "");
            this.ilStatus.Images.SetKeyName(4, "");
            this.ilStatus.Images.SetKeyName(5, "");
            this.ilStatus.Images.SetKeyName(6, "");
            this.ilStatus.Images.SetKeyName(7, "");
            this.ilStatus.Images.SetKeyName(8, "");
            this.ilStatus.Images.SetKeyName(9, "");
            this.ilStatus.Images.SetKeyName(10, "");
            this.ilStatus.Images.SetKeyName(11, "");
            // 
            // gbMemoryStatus
            // 
            this.gbMemoryStatus.Controls.Add(this.lbCurrentMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbRequestMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbNumRequestMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbMaxMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbMinMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.tbMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbNumMemoryClock);
            this.gbMemoryStatus.Controls.Add(this.lbTTtbMemoryClock);
            this.gbMemoryStatus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.gbMemoryStatus, "gbMemoryStatus");
            this.gbMemoryStatus.Name = "gbMemoryStatus";
            this.gbMemoryStatus.TabStop = false;
            // 
            // lbCurrentMemoryClock
            // 
            this.lbCurrentMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbCurrentMemoryClock, "lbCurrentMemoryClock");
            this.lbCurrentMemoryClock.Name = "lbCurrentMemoryClock";
            // 
            // lbRequestMemoryClock
            // 
            this.lbRequestMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbRequestMemoryClock, "lbRequestMemoryClock");
            this.lbRequestMemoryClock.Name = "lbRequestMemoryClock";
            // 
            // lbNumRequestMemoryClock
            // 
            this.lbNumRequestMemoryClock.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbNumRequestMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumRequestMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumRequestMemoryClock, "lbNumRequestMemoryClock");
            this.lbNumRequestMemoryClock.Name = "lbNumRequestMemoryClock";
            // 
            // lbMaxMemoryClock
            // 
            this.lbMaxMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMaxMemoryClock, "lbMaxMemoryClock");
            this.lbMaxMemoryClock.Name = "lbMaxMemoryClock";
            // 
            // lbMinMemoryClock
            // 
            this.lbMinMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbMinMemoryClock, "lbMinMemoryClock");
            this.lbMinMemoryClock.Name = "lbMinMemoryClock";
            // 
            // tbMemoryClock
            // 
            resources.ApplyResources(this.tbMemoryClock, "tbMemoryClock");
            this.tbMemoryClock.Maximum = 5000;
            this.tbMemoryClock.Name = "tbMemoryClock";
            this.tbMemoryClock.TickStyle = System.Windows.Forms.TickStyle.None;
            this.tbMemoryClock.Scroll += new System.EventHandler(this.trackbar_Scroll);
            this.tbMemoryClock.KeyUp += new System.Windows.Forms.KeyEventHandler(this.trackbar_KeyUp);
            this.tbMemoryClock.MouseUp += new System.Windows.Forms.MouseEventHandler(this.trackbar_MouseUp);
            // 
            // lbNumMemoryClock
            // 
            this.lbNumMemoryClock.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.lbNumMemoryClock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbNumMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbNumMemoryClock, "lbNumMemoryClock");
            this.lbNumMemoryClock.Name = "lbNumMemoryClock";
            // 
            // lbTTtbMemoryClock
            // 
            this.lbTTtbMemoryClock.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.lbTTtbMemoryClock, "lbTTtbMemoryClock");
            this.lbTTtbMemoryClock.Name = "lbTTtbMemoryClock";
            // 
            // GUI_Adv
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.gbProcessStatus);
            this.Controls.Add(this.gbMemoryStatus);
            this.Controls.Add(this.gbOptions);
            resources.ApplyResources(this, "$this");
            this.Name = "GUI_Adv";
            this.Load += new System.EventHandler(this.GUI_Adv_Load);
            this.gbOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IDB_DOT2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_COMMANDER)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_GENERAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_COLONEL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_CAPTAIN)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_SERGEANT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IDB_PRIVATE)).EndInit();
            this.gbProcessStatus.ResumeLayout(false);
            this.gbProcessStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbCoreClock)).EndInit();
            this.gbMemoryStatus.ResumeLayout(false);
            this.gbMemoryStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbMemoryClock)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Runs on the first load only: reads the stored boost level and defaults to 0 when the key
        /// or the value is missing.
        /// </summary>
        private void GUI_Adv_Load(object sender, EventArgs e)
        {
            if (!bLoadOnce)
            {
                // These two flags make the radio button and check box handlers restore state
                // rather than act while loading.
                bThroughDOTEnable = true;
                bInitialized = false;
                // OpenSubKey returns null when the key does not exist. Opening it for reading
                // under LocalMachine needs only read access to that hive.
                rkVELVIVEX = rkHKLM.OpenSubKey(@"Software\PRIRETIA\ACE\Settings", false);
                // The (int) cast needs the stored value to be a DWORD; SetValue with an int, as
                // every write in this control uses, stores one.
                DOTLevel = (rkVELVIVEX == null) ? 0 : (int)rkVELVIVEX.GetValue("DOT Level", 0);
                if (rkVELVIVEX != null) rkVELVIVEX.Close();
                rkHKLM.Close();
                this.Show();
                bLoadOnce = true;
                bInitialized = true;
                bThroughDOTEnable = false;
            }
        }

        /// <summary>
        /// Before initialization it restores the radio button and ratio for the stored DOTLevel.
        /// Afterwards, when not loading, it maps the sender's name to a level, sets both clocks
        /// through AdjustClock and stores the level in the registry.
        /// </summary>
        private void rbCheckedChanged(object sender, EventArgs e)
        {
            RadioButton source = (RadioButton)sender;
            if (!bInitialized)
            {
                switch (DOTLevel)
                {
                    case 1://2%
                        rb102.Checked = true;
                        ratioOverDrive = 1.02;
                        break;

                    case 2://4%
                        rb104.Checked = true;
                        ratioOverDrive = 1.04;
                        break;

                    case 3://6%
                        rb106.Checked = true;
                        ratioOverDrive = 1.06;
                        break;

                    case 4://8%
                        rb108.Checked = true;
                        ratioOverDrive = 1.08;
                        break;

                    case 5://10%
                        rb110.Checked = true;
                        ratioOverDrive = 1.10;
                        break;

                    case 6://12%
                        rb112.Checked = true;
                        ratioOverDrive = 1.12;
                        break;

                    case 0://off
                    default:
                        ratioOverDrive = 1.0;
                        break;
                }
                rkVELVIVEX.Close();
                rkHKLM.Close();
            }
            else
            {
                if (bInitialized && !bThroughDOTEnable)
                {
                    // The handler runs for a button losing its check as well as one gaining it and
                    // does not read source.Checked, so a change of selection calls it for both
                    // buttons.
                    switch (source.Name)
                    {
                        case "rb102":
                            ratioOverDrive = 1.02;
                            DOTLevel = 1;
                            break;

                        case "rb104":
                            ratioOverDrive = 1.04;
                            DOTLevel = 2;
                            break;

                        case "rb106":
                            ratioOverDrive = 1.06;
                            DOTLevel = 3;
                            break;

                        case "rb108":
                            ratioOverDrive = 1.08;
                            DOTLevel = 4;
                            break;

                        case "rb110":
                            ratioOverDrive = 1.10;
                            DOTLevel = 5;
                            break;

                        case "rb112":
                            ratioOverDrive = 1.12;
                            DOTLevel = 6;
                            break;

                        default:
                            ratioOverDrive = 1.0;
                            DOTLevel = 0;
                            break;
                    }

                    // Both clock-change flags are raised before AdjustClock rewrites the requested
                    // clocks from the new ratio.
                    bCoreClockChanged = true;
                    bMemClockChanged = true;

                    AdjustClock(ratioOverDrive);
                 
                    // CreateSubKey opens the key or creates it and needs write access to
                    // LocalMachine; a failure throws out of the handler.
                    rkVELVIVEX = rkHKLM.CreateSubKey(@"Software\PRIRETIA\ACE\Settings");
                    rkVELVIVEX.SetValue("DOT Level", DOTLevel);
                    rkVELVIVEX.Close();
                    rkHKLM.Close();
                }
            }
        }

        private void cbEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (!bInitialized)
            {
                // Before loading finishes, the box is kept in line with DOTLevel; setting Checked
                // here re-enters this handler only when the value actually changes.
                cbEnable.Enabled = true;
                cbEnable.Checked = (DOTLevel == 0 ? false : true);
            }
            else
            {
                if (cbEnable.Checked)//Enable
                {
                    rb102.Enabled = true;
                    rb104.Enabled = true;
                    rb106.Enabled = true;
                    rb108.Enabled = true;
                    rb110.Enabled = true;
                    rb112.Enabled = true;
                    // Checking rb102 runs rbCheckedChanged, which already adjusts the clocks for
                    // level 1; the AdjustClock(1.02) call and DOTLevel assignment below do the
                    // same again.
                    rb102.Checked = true;
                    bCoreClockChanged = true;
                    bMemClockChanged = true;
                    AdjustClock(1.02);
                    DOTLevel = 1;
                    rkVELVIVEX = rkHKLM.CreateSubKey(@"Software\PRIRETIA\ACE\Settings");
                    rkVELVIVEX.SetValue("DOT Level", DOTLevel);
                    rkVELVIVEX.Close();
                    rkHKLM.Close();
                }
                else
                {
                    rb102.Enabled = false;
                    rb104.Enabled = false;
                    rb106.Enabled = false;
                    rb108.Enabled = false;
                    rb110.Enabled = false;
                    rb112.Enabled = false;
                    // Unchecking each radio button runs rbCheckedChanged with that button's level;
                    // the AdjustClock(1.0) call and DOTLevel = 0 that follow come last, so they
                    // decide the final clocks and the stored level.
                    rb102.Checked = false;
                    rb104.Checked = false;
                    rb106.Checked = false;
                    rb108.Checked = false;
                    rb110.Checked = false;
                    rb112.Checked = false;
                    bCoreClockChanged = true;
                    bMemClockChanged = true;
                    AdjustClock(1.0);
                    DOTLevel = 0;
                    rkVELVIVEX = rkHKLM.CreateSubKey(@"Software\PRIRETIA\ACE\Settings");
                    rkVELVIVEX.SetValue("DOT Level", DOTLevel);
                    rkVELVIVEX.Close();
                    rkHKLM.Close();
                }
            }
        }

        /// <summary>
        /// Sets each clock's requested value from its minimum limit and the ratio, Puts the aspect,
        /// and moves the matching label and track bar. It reads sOverDrive3 without a null check,
        /// so an aspect value must have arrived first.
        /// </summary>
        private void AdjustClock(double dfRatio)
        {
            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement)
            {
                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
            }
            // The request is MinLimit times the ratio, truncated and capped at MaxLimit: a
            // MinLimit of 40000 with ratio 1.04 gives 41600, shown as 416, while a MaxLimit of
            // 41000 caps it at 41000; ratio 1.0 gives MinLimit itself.
            this.sOverDrive3.CoreClock.Control.Requested = (this.sOverDrive3.CoreClock.Control.MinLimit * dfRatio > this.sOverDrive3.CoreClock.Control.MaxLimit) ? this.sOverDrive3.CoreClock.Control.MaxLimit : (int)(this.sOverDrive3.CoreClock.Control.MinLimit * dfRatio);
            this.sOverDrive3.IAspect.Put(this.sOverDrive3);
            this.lbNumRequestCoreClock.Text = (((this.sOverDrive3.CoreClock.Control.Requested + 50) / 100).ToString("000") + this.lblstrMHz.Text);
            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement)
            {
                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
            }
            // TrackBar.Value throws when the scaled request lies outside the range that Populate
            // last set.
            tbCoreClock.Value = ((this.sOverDrive3.CoreClock.Control.Requested + 50) / 100);

            // The memory control's Client field receives the uncapped product, while Requested
            // below is capped at MaxLimit.
            this.sOverDrive3.MemoryClock.Control.Client = (int)(this.sOverDrive3.MemoryClock.Control.MinLimit * dfRatio);
            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement)
            {
                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
            }
            this.sOverDrive3.MemoryClock.Control.Requested = (this.sOverDrive3.MemoryClock.Control.MinLimit * dfRatio > this.sOverDrive3.MemoryClock.Control.MaxLimit) ? this.sOverDrive3.MemoryClock.Control.MaxLimit : (int)(this.sOverDrive3.MemoryClock.Control.MinLimit * dfRatio);
            this.sOverDrive3.IAspect.Put(this.sOverDrive3);
            this.lbNumRequestMemoryClock.Text = (((this.sOverDrive3.MemoryClock.Control.Requested + 50) / 100).ToString("000") + this.lblstrMHz.Text);
            if (DateTime.MinValue.ToString() == this.sOverDrive3.CoreClock.Control.UserAgreement)
            {
                ((IAspect_OverDrive3)this.sOverDrive3.IAspect).Unlock(DateTime.Now);
            }
            // The memory track bar follows the capped request with the same rounding, so it is
            // subject to the same range limit as the core one.
            tbMemoryClock.Value = ((this.sOverDrive3.MemoryClock.Control.Requested + 50) / 100);
        }

        private void lbNumCoreClock_Click(object sender, EventArgs e)
        {
        }

    }//End of GUI_Adv
}//End of namespace
