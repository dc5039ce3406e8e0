/*
 * Hosts the two VPURecover check boxes and keeps them in step with the aspect's published
 * snapshots. Show takes the aspect from the selected node's root, makes the control visible and
 * subscribes to its value changes. Each change reaches PopulateUI, which keeps only a newer
 * snapshot and refreshes both boxes. A click writes the requested state into the held snapshot and
 * puts the whole snapshot back through its IAspect. Hide and Dispose go through Reset, which drops
 * the snapshot and unsubscribes. The showing flag pairs connect with disconnect, and a second call
 * of either throws.
 */
namespace VELVIVEX.CLI.Aspect.VPURecover.Graphics.Dashboard
{
    using System;

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using VELVIVEX.CLI.Foundation;
    using VELVIVEX.CLI.Aspect.VPURecover.Graphics.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared;
    using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

    using VELVIVEX.LOG.Foundation;
    using VELVIVEX.LOG.Foundation.Private;

    using VELVIVEX.ResourceManagement.Foundation.Private;

    /// <summary>GUI_VPURecover</summary>
    internal sealed class GUI_VPURecover : UserControl
    {
        #region Constants
        /// <summary>FORM_NAME</summary>
        private const string FORM_NAME = "GUI_VPURecover";

        #endregion Constants

        #region Data
        /// <summary>
        /// Set by Show from the node's root and cleared by Reset, which needs it to unsubscribe.
        /// </summary>
        private IDBAspect iDBAspect = null;
        /// <summary>
        /// Created once in the constructor and used for both subscribing and unsubscribing.
        /// </summary>
        private readonly NotifyCCAA VPURecoverNotifyAspectValueChanges = null;
        private readonly StringHolder stringHolder = null;
        /// <summary>
        /// True between DBAspectConnect and DBAspectDisconnect; it decides whether incoming changes
        /// are applied and whether Reset must unsubscribe.
        /// </summary>
        private bool showing = false;
        /// <summary>
        /// Holds the latest snapshot accepted by PopulateUI; it is null after Show until the first
        /// change arrives, and again after Reset.
        /// </summary>
        private SVPURecover sVPURecover = null;
        /// <summary>
        /// Set by Dispose; after that, the entry points that check it throw
        /// ObjectDisposedException.
        /// </summary>
        private bool disposed = false;
        private GroupBox VPURecoverTextGB;
        private GroupBox VPURecoverSettingsGB;
        private Label labelText;
        private IContainer components;
        private CheckBox checkBoxVPUEnableSubmissionBox;
        private CheckBox checkBoxDisableSmartSave;
        private Label lblstrMenuName;
        private ImageList imageList;

        #endregion Data

        #region Constructor
        /// <summary>Constructor</summary>
        /// <param name="stringHolder"></param>
        internal GUI_VPURecover(StringHolder stringHolder)
        {
            if (stringHolder == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }

            showing = false;
            disposed = false;

            this.stringHolder = stringHolder;
            VPURecoverNotifyAspectValueChanges = new NotifyCCAA(this.AspectValueChanges);

            InitializeComponent();
            // Applied after InitializeComponent, because that method creates the controls these
            // resources act on, and before the tool tips are attached.
            VELVIVEX.ResourceManagement.Foundation.Private.ResourceManager.ApplyResources(this);

            LoadVPURecoverResources();

            // Starts hidden; Show makes it visible when its tree node is selected.
            this.Dock = DBUI.IDBForm.AspectUIDockStyle;

            this.Hide();
        }
        #endregion Constructor

        #region Dispose
        /// <summary></summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Repeated Dispose calls do nothing after the first.
            if (!disposed)
            {
                disposed = true;

                try
                {
                    if (disposing)
                    {
                        // Reset runs only on explicit disposal; it hides the control and
                        // unsubscribes if still showing.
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
                    // Placed in finally so the base control is disposed even if Reset throws.
                    base.Dispose(disposing);
                }
            }
        }
        #endregion Dispose

        #region Resources
        /// <summary>LoadVPURecoverResources</summary>
        private void LoadVPURecoverResources()
        {
            try
            {
                IDBForm myIDBForm = DBUI.IDBForm;

                // Tool tip failures are only logged, so the control still works without tips.
                myIDBForm.AddToolTip(checkBoxDisableSmartSave, stringHolder.lblstrTTDisableSmartSave.Text);
                myIDBForm.AddToolTip(checkBoxVPUEnableSubmissionBox, stringHolder.lblstrTTVPUEnableSubmissionBox.Text);
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion Resources

        #region Communication with DB
        /// <summary>CheckboxClicked</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_Clicked(object sender, System.EventArgs e)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (sVPURecover == null)
            {
                return;
            }

            // Matches the Name strings set in InitializeComponent, so renaming a check box there
            // needs its case label changed too.
            switch (((CheckBox)sender).Name)
            {
                case "checkBoxDisableSmartSave":
                    // DisableSmartSave uses ED and EnableSubmission uses DE; in both, a checked
                    // box maps to Enable.
                    sVPURecover.DisableSmartSave.Control.Requested = (checkBoxDisableSmartSave.Checked) ? ED.Enable : ED.Disable;
                    break;
                case "checkBoxVPUEnableSubmissionBox":
                    sVPURecover.EnableSubmission.Control.Requested = (checkBoxVPUEnableSubmissionBox.Checked) ? DE.Enable : DE.Disable;
                    break;
            }
            // The whole snapshot is written back even when the sender matched neither case. A
            // click before the first snapshot arrives is ignored above.
            sVPURecover.IAspect.Put(sVPURecover);
        }

        /// <summary>PopulateUI</summary>
        /// <param name="newSAspect"></param>
        private void PopulateUI(SAspect newSAspect)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // A non-null value of another type is logged and ignored rather than thrown.
            SVPURecover localsVPURecover = newSAspect as SVPURecover;

            if (localsVPURecover == null)
            {
                LogMessages.LogError("Invalid SVPURecover Aspect");
                return;
            }

            // Snapshots that are not newer are dropped, so a late, older notification cannot
            // overwrite the boxes.
            if (localsVPURecover.IsNewerThan(sVPURecover))
            {
                sVPURecover = localsVPURecover;

                try
                {
                    // Order matters: the smart-save step sets whether the submission box is
                    // enabled, and the submission step may then force it off.
                    SetDisableSmartSaveCheckBox();
                    SetVPUEnableSubmissionCheckBox();
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }
        #endregion Communication with DB

        #region Show/Hide
        /// <summary>Show</summary>
        /// <param name="nodeToShow"></param>
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToShow");
            }

            // Taken from the root of the selected leaf, so every leaf under one root feeds the
            // same aspect.
            iDBAspect = nodeToShow.Root.IDBAspect;

            // Made visible before subscribing; the boxes are filled when the next value change
            // arrives.
            Show();

            DBAspectConnect(iDBAspect);
        }

        /// <summary>Hide</summary>
        /// <param name="nodeToHide"></param>
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (nodeToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("nodeToHide");
            }

            // Reset both hides and unsubscribes; the node argument is only checked for null.
            this.Reset();
        }

        /// <summary>SetDefaults</summary>
        internal void SetDefaults()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            // Expects a snapshot received since Show. Only settings whose accessibility is not
            // Privilege.Nobody go back to their default, and then the whole snapshot is put back.
            if (sVPURecover.DisableSmartSave.Usability.Accessible != Privilege.Nobody)
            {
                sVPURecover.DisableSmartSave.Control.Requested = sVPURecover.DisableSmartSave.Control.Default;
            }

            if (sVPURecover.EnableSubmission.Usability.Accessible != Privilege.Nobody)
            {
                sVPURecover.EnableSubmission.Control.Requested = sVPURecover.EnableSubmission.Control.Default;
            }

            sVPURecover.IAspect.Put(sVPURecover);
        }

        /// <summary>Reset</summary>
        private void Reset()
        {
            this.Hide();

            sVPURecover = null;
            // The aspect is copied before the field is cleared so it can still be passed to the
            // disconnect.
            IDBAspect myIDBAspect = iDBAspect;
            iDBAspect = null;

            // Skipped when not showing, for example on Dispose after Hide, so the disconnect is
            // not called a second time.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }
        #endregion Show/Hide

        #region UI
        private void SetDisableSmartSaveCheckBox()
        {
            try
            {
                // Traced: with the aspect active, DisableSmartSave visible and requested Enable,
                // the box is checked and the submission box enabled; with Disable, the box is
                // unchecked and the submission box disabled. When DisableSmartSave is hidden, the
                // submission box is enabled.
                if (sVPURecover.Active)
                {
                    this.cbDisableSmartSave_V = sVPURecover.DisableSmartSave.VisibleToPRIRETIA;
                    if (sVPURecover.DisableSmartSave.VisibleToPRIRETIA)
                    {
                        this.cbDisableSmartSave_E = sVPURecover.DisableSmartSave.Active;

                        switch (sVPURecover.DisableSmartSave.Control.Requested)
                        {
                            case ED.Enable:
                                this.cbDisableSmartSave = true;
                                this.cbVPUEnableSubmissionBox_E = true;
                                break;
                            case ED.Disable:
                                this.cbDisableSmartSave = false;
                                this.cbVPUEnableSubmissionBox_E = false;
                                break;
                        }
                    }
                    else
                    {
                        this.cbVPUEnableSubmissionBox_E = true;
                    }
                }
                else
                {
                    // When the aspect is inactive, only Enabled is cleared; visibility and check
                    // state keep their earlier values.
                    this.cbDisableSmartSave_E = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }

        private void SetVPUEnableSubmissionCheckBox()
        {
            try
            {
                if (sVPURecover.Active)
                {
                    this.cbVPUEnableSubmissionBox_V = sVPURecover.EnableSubmission.VisibleToPRIRETIA;
                    if (this.cbVPUEnableSubmissionBox_V)
                    {
                        switch (sVPURecover.EnableSubmission.Control.Requested)
                        {
                            case DE.Disable:
                                this.cbVPUEnableSubmissionBox = false;
                                break;
                            case DE.Enable:
                                this.cbVPUEnableSubmissionBox = true;
                                break;
                        }
                        // Even when the smart-save step enabled it, an inactive DisableSmartSave
                        // setting disables the submission box.
                        if (!sVPURecover.DisableSmartSave.Active)
                        {
                            this.cbVPUEnableSubmissionBox_E = false;
                        }
                    }
                }
                else
                {
                    // An inactive aspect disables the submission box and leaves its check state as
                    // it was.
                    this.cbVPUEnableSubmissionBox_E = false;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
        }
        #endregion UI

        #region Client Down Calls
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Only the first connect subscribes; a second one with no disconnect between them
            // throws, so each Show needs a Hide before the next Show.
            if (!showing)
            {
                showing = true;
                myIDBAspect.ValueChanges += this.VPURecoverNotifyAspectValueChanges;
                return;
            }

            string message = "Attempted to connect more than once";
            LogMessages.LogError(message);
            throw new ApplicationException(message);
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");
            }

            // Only the first disconnect unsubscribes; a second one throws.
            if (showing)
            {
                showing = false;
                myIDBAspect.ValueChanges -= this.VPURecoverNotifyAspectValueChanges;
                return;
            }

            string message = "Attempted to disconnect more than once";
            LogMessages.LogError(message);
            throw new ApplicationException(message);
        }

        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // A change that is not an SAspect becomes null here and is reported as a null
            // argument.
            SAspect newSAspect = newSCCAA as SAspect;

            if (disposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            // Changes that arrive while not showing are dropped.
            if (showing)
            {
                PopulateUI(newSAspect);
            }
        }
        #endregion Client Down Calls

        #region Trimmings
        /// <summary>
        /// These setters log and absorb control exceptions, so one failing box does not stop the
        /// rest of an update. Only the smart-save Enabled and Visible wrappers are public.
        /// </summary>
        public bool cbDisableSmartSave_E
        {
            get
            {
                return checkBoxDisableSmartSave.Enabled; 
            }
            set 
            {
                try
                {
                    checkBoxDisableSmartSave.Enabled = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        public bool cbDisableSmartSave_V
        {
            get 
            {
                return checkBoxDisableSmartSave.Visible; 
            }
            set 
            {
                try
                {
                    checkBoxDisableSmartSave.Visible = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        private bool cbVPUEnableSubmissionBox_E
        {
            get
            {
                return checkBoxVPUEnableSubmissionBox.Enabled; 
            }
            set
            {
                try
                {
                    checkBoxVPUEnableSubmissionBox.Enabled = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        private bool cbVPUEnableSubmissionBox_V
        {
            get
            {
                return checkBoxVPUEnableSubmissionBox.Visible; 
            }
            set
            {
                try
                {
                    checkBoxVPUEnableSubmissionBox.Visible = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        private bool cbDisableSmartSave
        {
            get { return checkBoxDisableSmartSave.Checked; }
            set
            {
                try
                {
                    checkBoxDisableSmartSave.Checked = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }

        private bool cbVPUEnableSubmissionBox
        {
            get { return checkBoxVPUEnableSubmissionBox.Checked; }
            set
            {
                try
                {
                    checkBoxVPUEnableSubmissionBox.Checked = value;
                }
                catch (Exception ex)
                {
                    LogMessages.Exception(ex);
                }
            }
        }
        #endregion Trimmings

        #region Component Designer generated code
        /// <summary>
        /// Both check boxes are wired to checkBox_Clicked, which tells them apart by the Name set
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GUI_VPURecover));
            this.VPURecoverTextGB = new System.Windows.Forms.GroupBox();
            this.labelText = new System.Windows.Forms.Label();
            this.VPURecoverSettingsGB = new System.Windows.Forms.GroupBox();
            this.checkBoxVPUEnableSubmissionBox = new System.Windows.Forms.CheckBox();
            this.checkBoxDisableSmartSave = new System.Windows.Forms.CheckBox();
            this.lblstrMenuName = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.VPURecoverTextGB.SuspendLayout();
            this.VPURecoverSettingsGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // VPURecoverTextGB
            // 
            this.VPURecoverTextGB.Controls.Add(this.labelText);
            this.VPURecoverTextGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.VPURecoverTextGB, "VPURecoverTextGB");
            this.VPURecoverTextGB.Name = "VPURecoverTextGB";
            this.VPURecoverTextGB.TabStop = false;
            // 
            // labelText
            // 
            this.labelText.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.labelText, "labelText");
            this.labelText.Name = "labelText";
            // 
            // VPURecoverSettingsGB
            // 
            this.VPURecoverSettingsGB.Controls.Add(this.checkBoxVPUEnableSubmissionBox);
            this.VPURecoverSettingsGB.Controls.Add(this.checkBoxDisableSmartSave);
            this.VPURecoverSettingsGB.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.VPURecoverSettingsGB, "VPURecoverSettingsGB");
            this.VPURecoverSettingsGB.Name = "VPURecoverSettingsGB";
            this.VPURecoverSettingsGB.TabStop = false;
            // 
            // checkBoxVPUEnableSubmissionBox
            // 
            resources.ApplyResources(this.checkBoxVPUEnableSubmissionBox, "checkBoxVPUEnableSubmissionBox");
            this.checkBoxVPUEnableSubmissionBox.Name = "checkBoxVPUEnableSubmissionBox";
            this.checkBoxVPUEnableSubmissionBox.Click += new System.EventHandler(this.checkBox_Clicked);
            // 
            // checkBoxDisableSmartSave
            // 
            resources.ApplyResources(this.checkBoxDisableSmartSave, "checkBoxDisableSmartSave");
            this.checkBoxDisableSmartSave.Name = "checkBoxDisableSmartSave";
            this.checkBoxDisableSmartSave.Click += new System.EventHandler(this.checkBox_Clicked);
            // 
            // lblstrMenuName
            // 
            resources.ApplyResources(this.lblstrMenuName, "lblstrMenuName");
            this.lblstrMenuName.Name = "lblstrMenuName";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            // 
            // GUI_VPURecover
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblstrMenuName);
            this.Controls.Add(this.VPURecoverSettingsGB);
            this.Controls.Add(this.VPURecoverTextGB);
            this.Name = FORM_NAME;
            this.VPURecoverTextGB.ResumeLayout(false);
            this.VPURecoverSettingsGB.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion Component Designer generated code
    }
}
