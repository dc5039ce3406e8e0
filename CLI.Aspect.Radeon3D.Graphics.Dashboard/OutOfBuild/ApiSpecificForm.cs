/*
 * Shows a WinForms panel of five checkboxes tied to API-specific settings of an SRadeon3D aspect,
 * and a controller that creates that panel on first use inside a host panel. Showing subscribes to
 * the aspect's ValueChanges notification and does a forced Populate from the node's aspect; hiding
 * unsubscribes. Populate swaps in a new SRadeon3D snapshot when it is newer or forced, and
 * ArrangeUI then copies each Requested value into its checkbox with event handling switched off. A
 * user click goes the other way: the checkbox's state becomes a Requested value, Main is reset to
 * UNKNOWN, and the whole aspect is written back through IAspect.Put.
 */
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOCALIZATION.Foundation.Private;
using VELVIVEX.LOG.Foundation;
using System;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Aspect.Radeon3D.Graphics.Dashboard
{
    internal sealed class ApiSpecificForm : UserControl
    {
        #region Constants and Declarations

        /// <summary>
        /// Used as the object name when Populate throws ObjectDisposedException.
        /// </summary>
        private const string FORM_NAME = "More Settings Form";

        /// <summary>
        /// Set by Dispose; Populate checks it and throws, so late notifications cannot touch a
        /// disposed control.
        /// </summary>
        private bool isDisposed = false;

        private IDBAspect iDBAspect = null;
        /// <summary>
        /// Current snapshot: ArrangeUI reads from it, the checkbox handler writes into it, and
        /// Populate replaces it.
        /// </summary>
        private SRadeon3D sRadeon3D = null;
        /// <summary>
        /// Receives the snapshot that Populate is about to replace.
        /// </summary>
        private SRadeon3D sRadeon3DLocal = null;

        /// <summary>
        /// False only while ArrangeUI sets checkboxes, so those programmatic Checked changes are
        /// not written back to the aspect.
        /// </summary>
        private bool isEventHandling = true;// mode for prevent events to be raised in unwanted cases
        /// <summary>
        /// These three flags are read once in the constructor from the first aspect and are not
        /// refreshed by Populate.
        /// </summary>
        private bool isOGLSpecificSupported = true;
        private bool isGISupported = true;
        private bool isPCSupported = true;

        // Register for notification of aspect value changes
        private readonly NotifyCCAA APISpecificNotifyAspectValueChanges = null;
        /// <summary>
        /// True while subscribed to ValueChanges; it keeps the += and -= from each running twice in
        /// a row.
        /// </summary>
        private bool showing = false;

        #endregion Constants and Declarations

#region  Component Designer Declarations

        private GroupBox groupBoxD3D;
        private CheckBox checkBoxDXT;
        private CheckBox checkBoxPC;
        private CheckBox checkBoxTB;
        private CheckBox checkBoxZB;
        private Label lblstrTTASDXAlternatePixCenter;
        private Label lblstrTTASDXTTexFormat;
        private Label lblstrTTASOGLTripleBuff;
        private Label lblstrTTASOGLZBuffForce24;
        private CheckBox checkBoxGI;
        private Label lblstrTTASGeometryInstancing;
        private GroupBox groupBoxOGL;

        /// <summary>
        /// All five checkboxes share checkBoxCheckedChanged, which dispatches on the Name string,
        /// so each Name set here must match a case label in that handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApiSpecificForm));
            this.groupBoxD3D = new GroupBox();
            this.checkBoxGI = new CheckBox();
            this.checkBoxPC = new CheckBox();
            this.checkBoxDXT = new CheckBox();
            this.groupBoxOGL = new GroupBox();
            this.checkBoxZB = new CheckBox();
            this.checkBoxTB = new CheckBox();
            this.lblstrTTASDXAlternatePixCenter = new Label();
            this.lblstrTTASDXTTexFormat = new Label();
            this.lblstrTTASOGLTripleBuff = new Label();
            this.lblstrTTASOGLZBuffForce24 = new Label();
            this.lblstrTTASGeometryInstancing = new Label();
            this.groupBoxD3D.SuspendLayout();
            this.groupBoxOGL.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxD3D
            // 
            this.groupBoxD3D.Controls.Add(this.checkBoxGI);
            this.groupBoxD3D.Controls.Add(this.checkBoxPC);
            this.groupBoxD3D.Controls.Add(this.checkBoxDXT);
            this.groupBoxD3D.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBoxD3D, "groupBoxD3D");
            this.groupBoxD3D.Name = "groupBoxD3D";
            this.groupBoxD3D.TabStop = false;
            // 
            // checkBoxGI
            // 
            resources.ApplyResources(this.checkBoxGI, "checkBoxGI");
            this.checkBoxGI.Name = "checkBoxGI";
            this.checkBoxGI.CheckedChanged += new EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxPC
            // 
            resources.ApplyResources(this.checkBoxPC, "checkBoxPC");
            this.checkBoxPC.Name = "checkBoxPC";
            this.checkBoxPC.CheckedChanged += new EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxDXT
            // 
            resources.ApplyResources(this.checkBoxDXT, "checkBoxDXT");
            this.checkBoxDXT.Name = "checkBoxDXT";
            this.checkBoxDXT.CheckedChanged += new EventHandler(this.checkBoxCheckedChanged);
            // 
            // groupBoxOGL
            // 
            this.groupBoxOGL.Controls.Add(this.checkBoxZB);
            this.groupBoxOGL.Controls.Add(this.checkBoxTB);
            this.groupBoxOGL.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.groupBoxOGL, "groupBoxOGL");
            this.groupBoxOGL.Name = "groupBoxOGL";
            this.groupBoxOGL.TabStop = false;
            // 
            // checkBoxZB
            // 
            resources.ApplyResources(this.checkBoxZB, "checkBoxZB");
            this.checkBoxZB.Name = "checkBoxZB";
            this.checkBoxZB.CheckedChanged += new EventHandler(this.checkBoxCheckedChanged);
            // 
            // checkBoxTB
            // 
            resources.ApplyResources(this.checkBoxTB, "checkBoxTB");
            this.checkBoxTB.Name = "checkBoxTB";
            this.checkBoxTB.CheckedChanged += new EventHandler(this.checkBoxCheckedChanged);
            // 
            // lblstrTTASDXAlternatePixCenter
            // 
            resources.ApplyResources(this.lblstrTTASDXAlternatePixCenter, "lblstrTTASDXAlternatePixCenter");
            this.lblstrTTASDXAlternatePixCenter.Name = "lblstrTTASDXAlternatePixCenter";
            // 
            // lblstrTTASDXTTexFormat
            // 
            resources.ApplyResources(this.lblstrTTASDXTTexFormat, "lblstrTTASDXTTexFormat");
            this.lblstrTTASDXTTexFormat.Name = "lblstrTTASDXTTexFormat";
            // 
            // lblstrTTASOGLTripleBuff
            // 
            resources.ApplyResources(this.lblstrTTASOGLTripleBuff, "lblstrTTASOGLTripleBuff");
            this.lblstrTTASOGLTripleBuff.Name = "lblstrTTASOGLTripleBuff";
            this.lblstrTTASOGLTripleBuff.UseMnemonic = false;
            // 
            // lblstrTTASOGLZBuffForce24
            // 
            resources.ApplyResources(this.lblstrTTASOGLZBuffForce24, "lblstrTTASOGLZBuffForce24");
            this.lblstrTTASOGLZBuffForce24.Name = "lblstrTTASOGLZBuffForce24";
            // 
            // lblstrTTASGeometryInstancing
            // 
            resources.ApplyResources(this.lblstrTTASGeometryInstancing, "lblstrTTASGeometryInstancing");
            this.lblstrTTASGeometryInstancing.Name = "lblstrTTASGeometryInstancing";
            // 
            // ApiSpecificForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.lblstrTTASGeometryInstancing);
            this.Controls.Add(this.lblstrTTASOGLZBuffForce24);
            this.Controls.Add(this.lblstrTTASOGLTripleBuff);
            this.Controls.Add(this.lblstrTTASDXTTexFormat);
            this.Controls.Add(this.lblstrTTASDXAlternatePixCenter);
            this.Controls.Add(this.groupBoxD3D);
            this.Controls.Add(this.groupBoxOGL);
            this.Name = "ApiSpecificForm";
            this.groupBoxD3D.ResumeLayout(false);
            this.groupBoxOGL.ResumeLayout(false);
            this.ResumeLayout(false);
        }

#endregion Component Designer Declarations


        #region Init

        // Constructor
        internal ApiSpecificForm(IDBAspect inIDBAspect)
        {
            iDBAspect = inIDBAspect;

            showing = false;

            // Controls must exist before Localize and LoadToolTips can reach them.
            InitializeComponent();

            Localization.Localize(this);

            LoadToolTips();

            // The constructor needs SAspect to be an SRadeon3D; otherwise the field reads that
            // follow fail on a null reference.
            sRadeon3D  = iDBAspect.SAspect as SRadeon3D;
            isOGLSpecificSupported = sRadeon3D.isOGLSpecificSupported;
            isGISupported = sRadeon3D.GI_D3D.VisibleToPRIRETIA;
            isPCSupported = sRadeon3D.PC_D3D.VisibleToPRIRETIA;


            // When PC is not supported, its checkbox is hidden and the D3D group box shrinks by 20
            // pixels so it leaves no empty row.
            if (!isPCSupported)
            {
                checkBoxPC.Visible = false;
                groupBoxD3D.Height -= 20;
            }
            else
            {
                checkBoxPC.Visible = true;
            }

            // A single delegate instance is kept so that the same object can later be removed from
            // ValueChanges.
            APISpecificNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);

        }

        /// <summary>
        /// The notification is unsubscribed only on explicit disposal, but isDisposed is set in
        /// either case.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DBAspectDisconnect();
            }
            isDisposed = true;
            base.Dispose(disposing);
        }


        /// <summary>
        /// Each tooltip reuses the localized text of the matching label's resource key; a failure
        /// is logged and not rethrown, so construction continues.
        /// </summary>
        public void LoadToolTips()
        {
            try
            {
                ILocalizedStrings ils = Localization.GetLocalizedStrings(this);
                IDBForm idbForm = DBUI.IDBForm;

                idbForm.AddToolTip(checkBoxPC, ils.GetLocalizedString("lblstrTTASDXAlternatePixCenter.Text"));
                idbForm.AddToolTip(checkBoxDXT, ils.GetLocalizedString("lblstrTTASDXTTexFormat.Text"));
                idbForm.AddToolTip(checkBoxTB, ils.GetLocalizedString("lblstrTTASOGLTripleBuff.Text"));
                idbForm.AddToolTip(checkBoxZB, ils.GetLocalizedString("lblstrTTASOGLZBuffForce24.Text"));
                idbForm.AddToolTip(checkBoxGI, ils.GetLocalizedString("lblstrTTASGeometryInstancing.Text"));

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
        }


        /// <summary>
        /// Enabled follows Active; for an inactive aspect the method returns before it touches any
        /// checkbox, leaving their earlier states.
        /// </summary>
        public void ArrangeUI()
        {
            Enabled = sRadeon3D.Active;

            if (!sRadeon3D.Active)
            {
                return;
            }
            // Switching handling off here keeps the Checked assignments below from calling the
            // handler and doing a Put.
            isEventHandling = false;
            if(!isOGLSpecificSupported)
            {
                groupBoxOGL.Visible = false;
            }
            else
            {
                groupBoxOGL.Visible = true;
            }
            // A hidden GI checkbox still has its Checked value set below, so its state stays in
            // step with the aspect.
            if(!isGISupported)// if the feature is not enabled,i should not see it at all
            {
                checkBoxGI.Enabled = false;
                checkBoxGI.Visible = false;
            }
            else
            {
                checkBoxGI.Enabled = true;
                checkBoxGI.Visible = true;
            }
            

            try
            {
                // A Requested value other than the two listed cases leaves the checkbox in its
                // previous state.
                switch (sRadeon3D.DXT_D3D.Control.Requested)
                {
                    case DE.DISABLED:
                        checkBoxDXT.Checked = false;
                        break;
                    case DE.ENABLED:
                        checkBoxDXT.Checked = true;
                        break;
                }

                switch (sRadeon3D.PC_D3D.Control.Requested)
                {
                    case DE.DISABLED:
                        checkBoxPC.Checked = false;
                        break;
                    case DE.ENABLED:
                        checkBoxPC.Checked = true;
                        break;
                }


                switch (sRadeon3D.TB_OGL.Control.Requested)
                {
                    case DE.DISABLED:
                        checkBoxTB.Checked = false;
                        break;
                    case DE.ENABLED:
                        checkBoxTB.Checked = true;
                        break;
                }


                // The Z-buffer setting uses ZB values rather than DE: FORCE24BIT maps to checked
                // and OFF to unchecked.
                switch (sRadeon3D.ZB_OGL.Control.Requested)
                {
                    case ZB.OFF:
                        checkBoxZB.Checked = false;
                        break;
                    case ZB.FORCE24BIT:
                        checkBoxZB.Checked = true;
                        break;
                }


                switch (sRadeon3D.GI_D3D.Control.Requested)
                {
                    case DE.DISABLED:
                        checkBoxGI.Checked = false;
                        break;
                    case DE.ENABLED:
                        checkBoxGI.Checked = true;
                        break;
                }

            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            // Reached after the catch as well, so a failure during the sync does not leave event
            // handling switched off.
            isEventHandling = true;
        }

        #endregion Init

        #region Event Handling

        /// <summary>
        /// Maps the sender's checked state to ENABLED/DISABLED (FORCE24BIT/OFF for checkBoxZB); for
        /// example, unticking checkBoxTB sets TB_OGL Requested to DISABLED and then does a Put.
        /// </summary>
        private void checkBoxCheckedChanged(object sender, EventArgs e)
        {
            if (!isEventHandling)
            {
                return;
            }
            try
            {
                switch (((CheckBox)sender).Name)
                {
                    case "checkBoxDXT":
                        if (((CheckBox)sender).Checked)
                        {
                            sRadeon3D.DXT_D3D.Control.Requested = DE.ENABLED;

                        }
                        else
                        {
                            sRadeon3D.DXT_D3D.Control.Requested = DE.DISABLED;
                        }
                        break;
                    case "checkBoxPC":
                        if (((CheckBox)sender).Checked)
                        {
                            sRadeon3D.PC_D3D.Control.Requested = DE.ENABLED;
                        }
                        else
                        {
                            sRadeon3D.PC_D3D.Control.Requested = DE.DISABLED;
                        }
                        break;
                    case "checkBoxTB":
                        if (((CheckBox)sender).Checked)
                        {
                            sRadeon3D.TB_OGL.Control.Requested = DE.ENABLED;
                        }
                        else
                        {
                            sRadeon3D.TB_OGL.Control.Requested = DE.DISABLED;
                        }
                        break;
                    case "checkBoxZB":
                        if (((CheckBox)sender).Checked)
                        {
                            sRadeon3D.ZB_OGL.Control.Requested = ZB.FORCE24BIT;
                        }
                        else
                        {
                            sRadeon3D.ZB_OGL.Control.Requested = ZB.OFF;
                        }
                        break;
                    case "checkBoxGI":
                        if (((CheckBox)sender).Checked)
                        {
                            sRadeon3D.GI_D3D.Control.Requested = DE.ENABLED;
                        }
                        else
                        {
                            sRadeon3D.GI_D3D.Control.Requested = DE.DISABLED;
                        }
                        break;
                }

                // After any user change, Main's Requested is reset to UNKNOWN before the whole
                // aspect is written back; this also happens for a sender name that matches no
                // case.
                sRadeon3D.Main.Control.Requested = COPBQO.UNKNOWN;

                sRadeon3D.IAspect.Put(sRadeon3D);
            }
            catch (Exception caughtE)
            {
                LogMessages.Exception(caughtE);
            }
        }

        #endregion

        #region Implementation

        /// <summary>
        /// The form is shown first, then subscribed, then forced to populate, so the checkboxes
        /// reflect the node's aspect even when that snapshot is not newer.
        /// </summary>
        internal void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            base.Show();
            SAspect newSAspect = nodeToShow.Root.IDBAspect.SAspect;
            DBAspectConnect();
            Populate(newSAspect, true);
        }

        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            base.Show();
            SAspect newSAspect = nodeToShow.Root.IDBAspect.SAspect;
            DBAspectConnect();
            Populate(newSAspect, true);
        }

        /// <summary>
        /// Unsubscribing before hiding stops value-change notifications from repopulating a hidden
        /// form.
        /// </summary>
        internal void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            DBAspectDisconnect();
            base.Hide();
        }

        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            DBAspectDisconnect();
            base.Hide();
        }
        

        /// <summary>
        /// Resets six fields to their defaults, TAA_D3D among them although no checkbox here shows
        /// it, then writes the aspect back. The checkboxes are not rearranged here, so they change
        /// only through a later Populate.
        /// </summary>
        internal void SetDefaults()
        {
            sRadeon3D.DXT_D3D.Control.Requested = sRadeon3D.DXT_D3D.Control.Default;
            sRadeon3D.PC_D3D.Control.Requested = sRadeon3D.PC_D3D.Control.Default;
            sRadeon3D.TB_OGL.Control.Requested = sRadeon3D.TB_OGL.Control.Default;
            sRadeon3D.ZB_OGL.Control.Requested = sRadeon3D.ZB_OGL.Control.Default;
            sRadeon3D.TAA_D3D.Control.Requested = sRadeon3D.TAA_D3D.Control.Default;
            sRadeon3D.GI_D3D.Control.Requested = sRadeon3D.GI_D3D.Control.Default;
            sRadeon3D.IAspect.Put(sRadeon3D);
        }

        private void DBAspectConnect()
        {
            // Guarded by showing so that repeated Show calls add the handler once.
            if (!showing)
            {
                iDBAspect.ValueChanges += APISpecificNotifyAspectValueChanges;
                showing = true;
            }
        }

        private void DBAspectDisconnect()
        {
            // Guarded so that Hide followed by Dispose does not remove the handler twice.
            if (showing)
            {
                iDBAspect.ValueChanges -= APISpecificNotifyAspectValueChanges;
                showing = false;
            }
        }


        /// <summary>
        /// Handles notifications while connected; a payload that is not an SAspect becomes null and
        /// Populate then reports it as a null argument.
        /// </summary>
        private void AspectValueChanges(SCCAA newSCCAA)
        {


            SAspect newSAspect = newSCCAA as SAspect;
            if (showing)
            {
                Populate(newSAspect, false);
            }
        }

        /// <summary>
        /// Checks run in order: disposed throws, null is reported, a wrong type is logged and
        /// ignored, and then a stale snapshot is ignored unless forced. For example, a notification
        /// whose SRadeon3D is not newer than the current one, with isForced false, leaves the UI
        /// unchanged; Show passes true.
        /// </summary>
        private void Populate(SAspect newSAspect, bool isForced)
        {
            if (isDisposed)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }
            if (newSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

            SRadeon3D newSRadeon3D = newSAspect as SRadeon3D;
            if (newSRadeon3D == null)
            {
                LogMessages.LogError("Invalid SRadeon3D Aspect");
                return;
            }

            if (!newSRadeon3D.IsNewerThan(sRadeon3D) && !isForced)
            {
                return;
            }

            // The current snapshot is kept before the swap, and ArrangeUI then reads the new one.
            sRadeon3DLocal = sRadeon3D;
            sRadeon3D = newSRadeon3D;

            ArrangeUI();
        }

        #endregion Implementation
    }

    /// <summary>
    /// Creates ApiSpecificForm on the first Show, adds it to the host panel, and reuses it for
    /// later calls.
    /// </summary>
    internal class DB_APISpecificController : DBControls
    {
        private ApiSpecificForm asForm = null;
        /// <summary>
        /// Host panel that receives the form as a child control.
        /// </summary>
        private readonly Panel drawArea = null;
        private readonly IDBAspect iDBAspect = null;

        // CTOR
        internal DB_APISpecificController(string name, Panel drawArea, IDBAspect iDBAspect) : base(name)
        {
            this.drawArea = drawArea;
            this.iDBAspect = iDBAspect;
        }

        #region Implementation Methods

        public override void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (asForm == null)
            {
                // iDBAspect is handed to the form, which reads its SAspect right away in its
                // constructor.
                asForm = new ApiSpecificForm(iDBAspect);
                drawArea.Controls.Add(asForm);
            }
            asForm.Show(nodeToShow);
        }

        public override void Show(IDBTreeNodeLeaf nodeToShow, IDBTreeNodeLeaf nodeToHide)
        {
            if (asForm == null)
            {
                asForm = new ApiSpecificForm(iDBAspect);
                drawArea.Controls.Add(asForm);
            }
            asForm.Show(nodeToShow, nodeToHide);
        }

        public override void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (asForm != null)
                asForm.Hide(nodeToHide);
        }
        /// <summary>
        /// Unlike the single-node Hide, this overload and SetDefaults use asForm directly, so they
        /// require that Show has already created the form.
        /// </summary>
        public override void Hide(IDBTreeNodeLeaf nodeToHide, IDBTreeNodeLeaf nodeToShow)
        {
            asForm.Hide(nodeToHide, nodeToShow);
        }
        public override void SetDefaults(IDBTreeNodeLeaf nodeToDefault)
        {
            asForm.SetDefaults();
        }

        // Time to cleanup all members
        internal void Destroy_DB()
        {
            // Disposing the form also unsubscribes it from ValueChanges; clearing the field means
            // that a later Show builds a new form.
            if (asForm != null)
            {
                asForm.Dispose();
            }
            asForm = null;
        }

        internal static void Cleanup_DB()
        {
        }

        #endregion // Implementation Methods
    }
}
