/*
 * A docked panel that shows and edits three settings held in an SDemoAspect snapshot (the chosen
 * screen saver, the wait time and the password flag) and runs the chosen screen saver as a preview
 * process drawn into a picture box. Show takes the IDBAspect from the tree node's root, makes the
 * panel visible and connects it. Aspect change notifications then reach Populate through
 * AspectValueChanges, but only while the showing flag is set. Populate accepts a snapshot only
 * when it is newer than the one held, and copies its requested values into the controls. Each
 * control event writes its value back into the held snapshot and puts it through its IAspect. Hide
 * and Dispose both go through Reset, which stops the preview, clears the snapshot and the aspect,
 * and disconnects while showing.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation.Clients;

using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Dashboard
{
    using LOG = VELVIVEX.LOG.Foundation.Services;

    /// <summary>Summary description for DBDemoAspectForm.
    /// This form is used to manage the different Screen Savers on the system.
    /// </summary>
    internal sealed partial class DB_DemoAspectForm : UserControl
    {
        #region Fields
        /// <summary>
        /// Used as the object name in every ObjectDisposedException thrown here, and as the
        /// control's Name.
        /// </summary>
        private const string FORM_NAME = "DB_DemoAspectForm";

        /// <summary>
        /// Supplies the tooltip texts; the constructor rejects null, so this is never null.
        /// </summary>
        private readonly StringHolder stringHolder;

        // Handles notification from CCAA
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA DemoNotifyAspectValueChanges;
        /// <summary>
        /// Both delegates are built once in the constructor. This one wraps AdapterValueUpdated,
        /// which does nothing beyond the disposal check.
        /// </summary>
        private readonly VELVIVEX.CLI.Foundation.NotifyCCAA DemoNotifyAdapterValueUpdated;

        // Current values
        private IDBAspect iDBAspect = null;
        /// <summary>
        /// Gates Populate on notifications, the disconnect in Reset, and SetDefaults. It starts
        /// false, and no code in this file sets it to true.
        /// </summary>
        private Boolean showing;
        /// <summary>
        /// The last snapshot Populate accepted. It is null before the first accepted notification
        /// and after Reset. The control handlers and SetDefaults dereference it without a null
        /// check.
        /// </summary>
        private SDemoAspect sDemoAspect = null;
        // Background screen saver
        private Process demoSaver = null;

        /// <summary>
        /// Set once by Dispose. After that, every entry point throws ObjectDisposedException.
        /// </summary>
        private bool disposed;
        #endregion Fields

        #region user controls
        private GroupBox gpbxScreenSaver;
        private ComboBox cbScreenSaverList;
        private CheckBox ckbPasswordProtected;
        private GroupBox grpbxPreview;
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.Container components = null;
        private PictureBox PreviewPictureBox;
        private GroupBox gpScreenSaver;
        private GroupBox gpPreview;
        private Label labWait;
        private Label labMin;
        private TextBox txtbxTime;
        /// <summary>
        /// Its Value runs opposite to the wait time: the shown wait is 100 minus Value.
        /// </summary>
        private VScrollBar vScrollBarTime;
        #endregion user controls

        #region Constructors
        /// <summary>
        /// The order matters. The notification delegates are created first, InitializeComponent
        /// then builds the controls that the tooltips attach to, and the panel ends up hidden until
        /// Show is called.
        /// </summary>
        internal DB_DemoAspectForm(StringHolder inStringHolder)
        {
            if (inStringHolder == null)
            {
                // Reports the null argument and throws, so the assignment below never sees null.
                LOG.ReportNullArgumentAndThrowException("inStringHolder");
            }

            stringHolder = inStringHolder;
            showing = false;

            // Notification
            DemoNotifyAspectValueChanges = new VELVIVEX.CLI.Foundation.NotifyCCAA(AspectValueChanges);
            DemoNotifyAdapterValueUpdated = new VELVIVEX.CLI.Foundation.NotifyCCAA(AdapterValueUpdated);

            // Must run before the tooltips are added, because the controls do not exist until it
            // creates them.
            InitializeComponent();

            IDBForm theIDBForm = DBUI.IDBForm;

            // Add tooltips to all the UI elements
            theIDBForm.AddToolTip(cbScreenSaverList, stringHolder.lblstrDemoAspectScreenSaverToolTip.Text);
            theIDBForm.AddToolTip(vScrollBarTime, stringHolder.lblstrDemoAspectWaitTimeToolTip.Text);
            theIDBForm.AddToolTip(ckbPasswordProtected, stringHolder.lblstrDemoAspectPasswordToolTip.Text);

            base.Dock = DockStyle.Fill;
            // Do not show this, just let the builder of the wrapper top droid to show when apppropriate
            base.Hide();
        }
        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Pushes an aspect snapshot into the controls. A non-SDemoAspect argument is reported and
        /// thrown as a null object.
        /// </summary>
        private void Populate(SAspect newSAspect)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LOG.ReportNullArgumentAndThrowException("newSAspect");
            }

            SDemoAspect newSDemoAspect = newSAspect as SDemoAspect;
            if (newSDemoAspect == null)
            {
                LOG.ReportNullObjectAndThrowException("newSDemoAspect");
            }

            // A snapshot that is not newer than the held one is ignored, so a late notification
            // cannot roll the controls back. The first call compares against a null sDemoAspect.
            if (newSDemoAspect.IsNewerThan(sDemoAspect))
            {
                sDemoAspect = newSDemoAspect;

                try
                {
                    // Does nothing while iDBAspect is null.
                    SetWaitTimeUIValue(sDemoAspect.waitTimeFeature.Control.Requested);

                    cbScreenSaverList.Visible = sDemoAspect.screenSaverFeature.VisibleToAnyone;
                    if (cbScreenSaverList.Visible)
                    {
                        cbScreenSaverList.BeginUpdate();

                        cbScreenSaverList.Items.Clear();
                        ScreenSaverInfo[] temp = sDemoAspect.screenSaverList;
                        foreach (ScreenSaverInfo _ssinfo in temp)
                        {
                            cbScreenSaverList.Items.Add(_ssinfo.Description);
                        }
                        cbScreenSaverList.Enabled = sDemoAspect.screenSaverFeature.Active;

                        // If the index changes, this raises SelectedIndexChanged, which puts the
                        // snapshot back and starts or stops the preview. An index outside the item
                        // list throws, and the catch below reports it and rethrows.
                        cbScreenSaverList.SelectedIndex = sDemoAspect.screenSaverFeature.Control.Requested;
                    }

                    ckbPasswordProtected.Visible = sDemoAspect.passwordFeature.VisibleToAnyone;
                    if (ckbPasswordProtected.Visible)
                    {
                        ckbPasswordProtected.Enabled = sDemoAspect.passwordFeature.Active;
                        // If the state changes, this raises CheckedChanged, which puts the
                        // snapshot.
                        ckbPasswordProtected.Checked = sDemoAspect.passwordFeature.Control.Requested;
                    }
                }
                catch (Exception e)
                {
                    // Logs and rethrows. The finally block still closes the combo box update and
                    // restores focus.
                    LOG.ReportExceptionAndThrowException(e);
                }
                finally
                {
                    // Runs even when the list was hidden and BeginUpdate was never called.
                    cbScreenSaverList.EndUpdate();
                    this.Focus();
                }
            }
        }
        #endregion Private Methods

        #region Button Actions

        /// <summary>Event raised when the list of screensavers is changed.</summary>
        /// <param name="sender">The caller.</param>
        /// <param name="e">Event arguments.</param>
        private void cbScreenSaverList_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Index 0 counts as no screen saver. For example, index 0 greys out the password, wait
            // time and label controls and stops the preview, while index 2 enables them and starts
            // a preview. An index of -1 (no selection) also enables them.
            Boolean bEnable = (cbScreenSaverList.SelectedIndex != 0);

            ckbPasswordProtected.Enabled =
                txtbxTime.Enabled =
                vScrollBarTime.Enabled =
                labWait.Enabled =
                labMin.Enabled = bEnable;

            // The requested value is stored before Put, so the put snapshot carries the new
            // choice.
            sDemoAspect.screenSaverFeature.Control.Requested = cbScreenSaverList.SelectedIndex;
            sDemoAspect.IAspect.Put(sDemoAspect);

            if (bEnable == true)
            {
                StartPreview();
            }
            else
            {
                StopPreview();
            }
        }

        /// <summary>Event raised when the waiting time value is changed.</summary>
        /// <param name="sender">The caller.</param>
        /// <param name="e">Event arguments.</param>
        private void vScrollBarTime_ValueChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // The value is inverted so that moving the bar up raises the wait. For example, Value
            // 95 gives a wait of 5, and Value 0 gives 100.
            Int32 iValue = 100 - vScrollBarTime.Value;

            sDemoAspect.waitTimeFeature.Control.Requested = iValue;
            txtbxTime.Text = iValue.ToString();
            sDemoAspect.IAspect.Put(sDemoAspect);
        }

        /// <summary>Visual interface for the password checkbox.</summary>
        /// <param name="sender">The caller.</param>
        /// <param name="e">Event arguments.</param>
        private void ckbPasswordProtected_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Update parameter value
            sDemoAspect.passwordFeature.Control.Requested = ckbPasswordProtected.Checked;
            // Every change of the checkbox, including changes made by Populate or SetDefaults,
            // puts the snapshot.
            sDemoAspect.IAspect.Put(sDemoAspect);
        }
        #endregion Button Actions

        #region Screensaver Runtime
        /// <summary>Updates the thumb picture.</summary>
        private void StartPreview()
        {
            try
            {
                int index = cbScreenSaverList.SelectedIndex;
                IntPtr preview = PreviewPictureBox.Handle;
                ScreenSaverInfo[] list = sDemoAspect.screenSaverList;
                // Returns quietly when nothing is selected (-1) or the index is past the
                // snapshot's list.
                if ((index < 0) || (index >= list.Length)) return;
                ScreenSaverInfo info = list[index];

                // Entries with an empty path or "(None)" start nothing, and an already running
                // preview is left alone.
                if (info.FilePath != "" && info.FilePath != "(None)")
                {
                    // Only one preview process is kept in demoSaver, so the previous one is
                    // stopped before a new one starts.
                    StopPreview();

                    ProcessStartInfo startInfo = new ProcessStartInfo();
                    startInfo.FileName = info.FilePath;
                    if (preview != IntPtr.Zero)
                    {
                        // Uses the screen saver command line convention: /p with a window handle
                        // draws the preview into that window, and /s below runs it full screen.
                        startInfo.Arguments = "/p " + preview;
                    }
                    else
                    {
                        startInfo.Arguments = "/s";
                    }
                    startInfo.UseShellExecute = false;
                    // The process is kept in demoSaver so that StopPreview can end it later.
                    demoSaver = Process.Start(startInfo);
                }
            }
            catch (System.Exception e)
            {
                // Start failures are reported and rethrown to the caller, which may be an event
                // handler.
                LOG.ReportExceptionAndThrowException(e);
            }
        }

        /// <summary>Stops the preview screensaver.</summary>
        private void StopPreview()
        {
            try
            {
                if (demoSaver != null)
                {
                    // Refresh discards cached process information before HasExited is checked.
                    demoSaver.Refresh();
                    if (!demoSaver.HasExited) demoSaver.Kill();
                }
            }
            catch (System.Exception e)
            {
                // Failures here are only logged, so stopping never throws.
                LOG.Exception(e);
            }
            finally
            {
                // Releases the process handle and clears the field in every case, so a repeat call
                // does nothing.
                if (demoSaver != null) demoSaver.Close();
                demoSaver = null;
            }
        }
        #endregion Screensaver Runtime

        /// <summary>Update the waiting time value on the UI spin button.</summary>
        /// <param name="waitTime">The waiting value to set.</param>
        private void SetWaitTimeUIValue(int waitTime)
        {
            if (iDBAspect != null)
            {

                txtbxTime.Text = waitTime.ToString();
                vScrollBarTime.Value = 100 - waitTime;
            }
        }

        #region Notification handling

        // Notification
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // The cast happens before the disposal check, but it has no side effects.
            SAspect newSAspect = newSCCAA as SAspect;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LOG.ReportNullArgumentAndThrowException("newSAspect");
            }

            // While not showing, notifications are checked and then dropped.
            if (showing == true)
            {
                Populate(newSAspect);
            }
        }

        private void AdapterValueUpdated(INamed sender, SCCAA newSCCAA)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
        }

        /// <summary>
        /// Shared teardown for Hide and Dispose. It stops the preview, hides the panel and forgets
        /// the snapshot and the aspect.
        /// </summary>
        private void Reset()
        {
            StopPreview();

            // Just in case form was not refreshed when page is shown
            this.Hide();

            // Clear up for next time
            sDemoAspect = null;

            // The field is cleared before disconnecting, so SetWaitTimeUIValue is a no-op from
            // here on, yet the disconnect still receives the previous aspect.
            IDBAspect tempIDBAspect = iDBAspect;
            iDBAspect = null;
            if (showing == true)
            {
                DBAspectDisconnect(tempIDBAspect);
            }
        }
        #endregion Notification handing

        #region Class ACE_ClientFormDisposeContract Method
        /// <summary>
        /// disposed is set before Reset, so any notification or handler reaching this control
        /// during or after teardown throws ObjectDisposedException. A second call does nothing.
        /// </summary>
        protected sealed override void Dispose(Boolean disposing)
        {
            if (disposed == false)
            {
                disposed = true;
                try
                {
                    if (disposing == true)
                    {
                        // Reset runs only for an explicit dispose, not for a finalizer call.
                        Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    // Pass onto base class service
                    base.Dispose(disposing);
                }
            }
        }
        #endregion Class ACE_ClientFormDisposeContract Method

        #region Interface starting and ending

        /// <summary>Shows this form when a leaf node is selected on the UI tree.</summary>
        /// <param name="nodeToShow">The tree leaf node that form the UI tree.</param>
        /// <remarks>This method shows this form when a leaf node is selected on the UI tree.</remarks>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LOG.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // The aspect is stored before connecting, so that SetWaitTimeUIValue updates the
            // controls for snapshots that arrive after the connect.
            iDBAspect = nodeToShow.Root.IDBAspect;
            base.Show();
            DBAspectConnect(iDBAspect);
        }

        /// <summary>Hides this form when a leaf node is selected on the UI tree.</summary>
        /// <remarks>This method hides this form when a leaf node is selected on the UI tree.</remarks>
        /// <param name="nodeToHide">The tree leaf node that form the UI tree.</param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LOG.ReportNullArgumentAndThrowException("nodeToHide");
            }
            // The node is used only for the null check. All teardown is done by Reset.
            Reset();
        }

        /// <summary>Verifies which aspect/caste has a TopDroid and set it for focus.</summary>
        /// <remarks>This method verifies which aspect/caste has a TopDroid and set it for focus.</remarks>
        internal void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Does nothing unless showing, and then requires that a snapshot has already been
            // populated.
            if (showing == true)
            {
                StopPreview();

                // The defaults are written into the snapshot first, so that the events raised by
                // the control changes below put the default values.
                sDemoAspect.screenSaverFeature.Control.Requested = sDemoAspect.screenSaverFeature.Control.Default;
                sDemoAspect.waitTimeFeature.Control.Requested = sDemoAspect.waitTimeFeature.Control.Default;
                sDemoAspect.passwordFeature.Control.Requested = sDemoAspect.passwordFeature.Control.Default;

                // Setting the selection raises SelectedIndexChanged when the index changes, which
                // puts the aspect and enables or greys out the other controls.
                cbScreenSaverList.SelectedIndex = sDemoAspect.screenSaverFeature.Control.Default;
                // Setting the scroll bar raises ValueChanged when the value changes, which writes
                // the wait back and puts the snapshot.
                SetWaitTimeUIValue(sDemoAspect.waitTimeFeature.Control.Default);
                ckbPasswordProtected.Checked = sDemoAspect.passwordFeature.Control.Default;

                // Restarts the preview for the default entry, even if SelectedIndexChanged already
                // started one.
                StartPreview();

                // The final Put covers the case where no control value changed, so that no handler
                // put the defaults.
                sDemoAspect.IAspect.Put(sDemoAspect);
            }
        }
        #endregion Interface starting and ending

        #region Windows Form Designer generated code
        /// <summary>Required method for Designer support - do not modify the contents of this method with the code editor.</summary>
        private void InitializeComponent()
        {

            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(DB_DemoAspectForm));

            //define the controls
            this.gpbxScreenSaver = new System.Windows.Forms.GroupBox();
            this.gpScreenSaver = new System.Windows.Forms.GroupBox();
            this.vScrollBarTime = new System.Windows.Forms.VScrollBar();
            this.txtbxTime = new System.Windows.Forms.TextBox();
            this.labMin = new System.Windows.Forms.Label();
            this.labWait = new System.Windows.Forms.Label();
            this.cbScreenSaverList = new System.Windows.Forms.ComboBox();
            this.ckbPasswordProtected = new System.Windows.Forms.CheckBox();
            this.grpbxPreview = new System.Windows.Forms.GroupBox();
            this.PreviewPictureBox = new System.Windows.Forms.PictureBox();
            this.gpPreview = new System.Windows.Forms.GroupBox();

            this.gpScreenSaver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPictureBox)).BeginInit();
            this.gpPreview.SuspendLayout();
            this.SuspendLayout();

            //
            // gpbxScreenSaver
            // 
            componentResourceManager.ApplyResources(this.gpbxScreenSaver, "gpbxScreenSaver");
            this.gpbxScreenSaver.Name = "gpbxScreenSaver";
            this.gpbxScreenSaver.TabStop = false;
            // 
            // gpScreenSaver
            // 
            this.gpScreenSaver.Controls.Add(this.vScrollBarTime);
            this.gpScreenSaver.Controls.Add(this.txtbxTime);
            this.gpScreenSaver.Controls.Add(this.labMin);
            this.gpScreenSaver.Controls.Add(this.labWait);
            this.gpScreenSaver.Controls.Add(this.cbScreenSaverList);
            this.gpScreenSaver.Controls.Add(this.ckbPasswordProtected);
            this.gpScreenSaver.FlatStyle = System.Windows.Forms.FlatStyle.System;
            componentResourceManager.ApplyResources(this.gpScreenSaver, "gpScreenSaver");
            this.gpScreenSaver.Name = "gpScreenSaver";
            this.gpScreenSaver.TabStop = false;
            // 
            // vScrollBarTime
            // 
            componentResourceManager.ApplyResources(this.vScrollBarTime, "vScrollBarTime");
            this.vScrollBarTime.Maximum = 108;
            this.vScrollBarTime.Name = "vScrollBarTime";
            this.vScrollBarTime.ValueChanged += new System.EventHandler(this.vScrollBarTime_ValueChanged);
            // 
            // txtbxTime
            // 
            componentResourceManager.ApplyResources(this.txtbxTime, "txtbxTime");
            this.txtbxTime.Name = "txtbxTime";
            this.txtbxTime.ReadOnly = true;
            // 
            // labMin
            // 
            this.labMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            componentResourceManager.ApplyResources(this.labMin, "labMin");
            this.labMin.Name = "labMin";
            // 
            // labWait
            // 
            this.labWait.FlatStyle = System.Windows.Forms.FlatStyle.System;
            componentResourceManager.ApplyResources(this.labWait, "labWait");
            this.labWait.Name = "labWait";
            // 
            // cbScreenSaverList
            // 
            this.cbScreenSaverList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            componentResourceManager.ApplyResources(this.cbScreenSaverList, "cbScreenSaverList");
            this.cbScreenSaverList.Name = "cbScreenSaverList";
            this.cbScreenSaverList.SelectedIndexChanged += new System.EventHandler(this.cbScreenSaverList_SelectedIndexChanged);
            // 
            // ckbPasswordProtected
            // 
            componentResourceManager.ApplyResources(this.ckbPasswordProtected, "ckbPasswordProtected");
            this.ckbPasswordProtected.Name = "ckbPasswordProtected";
            this.ckbPasswordProtected.CheckedChanged += new System.EventHandler(this.ckbPasswordProtected_CheckedChanged);
            // 
            // grpbxPreview
            // 
            componentResourceManager.ApplyResources(this.grpbxPreview, "grpbxPreview");
            this.grpbxPreview.Name = "grpbxPreview";
            this.grpbxPreview.TabStop = false;
            // 
            // PreviewPictureBox
            // 
            this.PreviewPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            componentResourceManager.ApplyResources(this.PreviewPictureBox, "PreviewPictureBox");
            this.PreviewPictureBox.Name = "PreviewPictureBox";
            this.PreviewPictureBox.TabStop = false;
            // 
            // gpPreview
            // 
            this.gpPreview.Controls.Add(this.PreviewPictureBox);
            this.gpPreview.FlatStyle = System.Windows.Forms.FlatStyle.System;
            componentResourceManager.ApplyResources(this.gpPreview, "gpPreview");
            this.gpPreview.Name = "gpPreview";
            this.gpPreview.TabStop = false;
            //define the form attributes
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            //set the parent
            this.Controls.Add(this.gpPreview);
            this.Controls.Add(this.gpScreenSaver);
            this.Name = FORM_NAME;

            this.gpScreenSaver.ResumeLayout(false);
            this.gpScreenSaver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PreviewPictureBox)).EndInit();
            this.gpPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
