/*
 * A dashboard panel of five check boxes, split between a D3D group box and an OGL group box, that
 * shows and edits the settings carried in an SRadeon3DLegacy object. Show(node) takes the aspect
 * from the node's root, makes the control visible and subscribes to that aspect's ValueChanges.
 * Each notification replaces s, refills the boxes while the form is shown, and enables or disables
 * the whole panel from s.Active. Ticking a box writes the matching Requested value into s and
 * hands s to s.iAspect.Put; the populating flag stops refills from being sent back as edits. Hide
 * and Dispose(true) go through Reset, which clears the held aspect and s and unsubscribes if
 * connected, so the form can be shown again.
 */
namespace VELVIVEX.CLI.Aspect.Radeon3DLegacy.Graphics.Dashboard
{
    using System;
    using System.Windows.Forms;

    using LOG.Foundation;

    using Foundation;
    using Foundation.Clients;

    using Component.Dashboard.Shared;

    using Shared;
    
    public class ApiSpecificForm : UserControl
    {
        #region  Member Variables

        //-------------------------------------------------------------------------------
        private const string FORM_NAME = "ApiSpecificForm";

        //-------------------------------------------------------------------------------
        private readonly StringHolder stringHolder;

        /// <summary>
        /// Aspect from the last node shown. Reset clears it before disconnecting, so Reset keeps a
        /// local copy to unsubscribe from.
        /// </summary>
        private IDBAspect iDBAspect;
        /// <summary>
        /// Built once and kept, so the same delegate instance is added in DBAspectConnect and
        /// removed in DBAspectDisconnect.
        /// </summary>
        private NotifyCCAA myNotifyAspectValueChanges;
        private IDBForm iDBForm;

        /// <summary>
        /// True from DBAspectConnect until DBAspectDisconnect. It blocks a second subscription and
        /// decides whether a notification repopulates the boxes.
        /// </summary>
        private bool showing;
        /// <summary>
        /// True while Populate writes to the check boxes, so the CheckedChanged handlers ignore
        /// those changes instead of putting them back through s.iAspect.Put.
        /// </summary>
        private bool populating;
        //-------------------------------------------------------------------------------
        private SRadeon3DLegacy s;
        /// <summary>
        /// Set at the start of Dispose. After that the entry points throw ObjectDisposedException.
        /// </summary>
        private bool disposed;
        #endregion
        
        #region Construction
        /////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Constructs ApiSpecificForm
        /// </summary>
        /////////////////////////////////////////////////////////////////////////////
        internal ApiSpecificForm(StringHolder inStringHolder)
        {
            // The string holder is checked first because the tooltip calls below read its labels.
            if (inStringHolder == null)
            {
                Services.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            
            stringHolder = inStringHolder;
            iDBForm = DBUI.iDBForm;
            
            // Init
            showing = false;
            populating = false;

            myNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
            // Must run before the AddToolTip calls, because it creates the check boxes they
            // reference.
            InitializeComponent();
           
            iDBForm.AddToolTip(checkBoxPC, stringHolder.lblstrTTASDXAlternatePixCenter.Text);
            iDBForm.AddToolTip(checkBoxDXT, stringHolder.lblstrTTASDXTTexFormat.Text);
            iDBForm.AddToolTip(checkBoxZF, stringHolder.lblstrTTASDXZFormat.Text);
            iDBForm.AddToolTip(checkBoxTB, stringHolder.lblstrTTASOGLTripleBuff.Text);
            iDBForm.AddToolTip(checkBoxZB, stringHolder.lblstrTTASOGLZBuffForce24.Text);

            // Fills its parent, which is the draw area it is added to. It stays hidden until
            // Show(node) connects it to an aspect.
            this.Dock = DockStyle.Fill;

            // Hide
            Hide();
            

        }
        //-------------------------------------------------------------------------------
        private void Reset()
        {
            this.Hide();
            //Reset for re-entry.
            IDBAspect myIDBAspect = iDBAspect;

            iDBAspect = null;
            s = null;

            // Unsubscribes only when a Show connected the form. Resetting a form that was never
            // shown just clears the fields.
            if (showing)
            {
                DBAspectDisconnect(myIDBAspect);
            }
        }


        //---------------------------------------------------------------------------
        //---------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops.
            if (!disposed)
            {
                disposed = true;

                try
                {
                    if (disposing)
                    {
                        // Reset removes this control's delegate from the aspect's ValueChanges, so
                        // the aspect stops calling into the disposed form.
                        Reset();
                        if (components != null)
                        {
                            components.Dispose();
                        }

                    }
                }
                finally
                {
                    // Runs base disposal even if Reset throws.
                    base.Dispose(disposing);
                }
            }
        }

        #endregion
        //-------------------------------------------------------------------------------
        #region Overridden Methods
        //-------------------------------------------------------------------------------
        internal void Show(IDBTreeNodeLeaf nodeToShow)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (nodeToShow == null) Services.ReportNullArgumentAndThrowException("nodeToShow");
            //------
            iDBAspect = nodeToShow.Root.IDBAspect;
            //------
            this.Show();
            // The aspect is stored before connecting so Reset can later find it. Calling Show
            // twice without Hide in between makes DBAspectConnect report an error and throw,
            // because showing is still true.
            DBAspectConnect(iDBAspect);
        }

        //-------------------------------------------------------------------------------
        internal void Hide(IDBTreeNodeLeaf nodeToHide)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (nodeToHide == null) Services.ReportNullArgumentAndThrowException("nodeToHide");
            //------
            Reset();
        }

        /// <summary>
        /// Compares each of the five settings and copies Default into Requested where they differ.
        /// Put is called once, and only if at least one setting changed: if only ZF_D3D differs,
        /// one value is copied and one Put follows. It needs s from an earlier notification.
        /// </summary>
        internal void SetDefaults()
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);

            bool valueChange = false;

            if (s.DXT_D3D.Control.Default != s.DXT_D3D.Control.Requested)
            {
                s.DXT_D3D.Control.Requested = s.DXT_D3D.Control.Default;
                valueChange = true;
            }
            if (s.PC_D3D.Control.Default != s.PC_D3D.Control.Requested)
            {
                s.PC_D3D.Control.Requested = s.PC_D3D.Control.Default;
                valueChange = true;
            }
            if (s.ZF_D3D.Control.Default != s.ZF_D3D.Control.Requested)
            {
                s.ZF_D3D.Control.Requested = s.ZF_D3D.Control.Default;
                valueChange = true;
            }
            if (s.ZB_OGL.Control.Default != s.ZB_OGL.Control.Requested)
            {
                s.ZB_OGL.Control.Requested = s.ZB_OGL.Control.Default;
                valueChange = true;
            }
            if (s.TB_OGL.Control.Default != s.TB_OGL.Control.Requested)
            {
                s.TB_OGL.Control.Requested = s.TB_OGL.Control.Default;
                valueChange = true;
            }

            // One Put covers all changed settings. When nothing differed, no Put is sent.
            if (valueChange) s.iAspect.Put(s);
        }
        //---------------------------------------------------------------------------
        #endregion

        #region DBAspect Communication
        //-------------------------------------------------------------------------------
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (!showing)
            {
                showing = true;
                // Subscribes with the stored delegate. From here on, AspectValueChanges runs for
                // each change.
                myIDBAspect.ValueChanges += myNotifyAspectValueChanges;
            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }
        //-------------------------------------------------------------------------------
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (showing)
            {
                showing = false;
                // Removes the same delegate instance that DBAspectConnect added.
                myIDBAspect.ValueChanges -= myNotifyAspectValueChanges;


            }
            else
            {
                Services.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }
        //-------------------------------------------------------------------------------
        private void AspectValueChanges(SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // Input that is null or not an SAspect is reported as a null argument and throws.
            if (newSAspect == null) Services.ReportNullArgumentAndThrowException("newSAspect");
            //-----------------
            s = newSAspect as SRadeon3DLegacy;
            // While hidden, only s and Enabled are updated. The check boxes are refilled only
            // while shown.
            if (showing)
            {
                Populate();
            }
            // The whole panel follows s.Active whether or not the form is shown.
            this.Enabled = s.Active;
        }
        #endregion

        #region  Methods

        //---------------------------------------------------------------------------
        private void Populate()
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            try 
            {
                // Set before the check box writes and cleared after them, so the CheckedChanged
                // events those writes raise do nothing. Any exception is passed to
                // Services.Exception.
                populating = true;

                OGLSpecific_Populate();
                DXT_Populate();
                PC_Populate();         
                ZF_Populate();         
                TB_Populate();         
                ZB_Populate();         

                populating = false;
            }                           
            catch (Exception ex) {Services.Exception(ex);}
        }

        private void OGLSpecific_Populate()
        {
            // The OGL group box appears only when s reports OpenGL-specific support.
            if (s.isOGLSpecificSupported)
            {
                groupBoxOGL.Visible = true;
            }
            else
            {
                groupBoxOGL.Visible = false;
            }
        }

        private void DXT_Populate()
        {
            // Disable maps to unchecked and Enable to checked. Any other value asserts in debug
            // builds and leaves the box unchanged. The box is then enabled from this setting's own
            // Active.
            switch ((DE2)s.DXT_D3D.Control.Requested)
            {
            case DE2.Disable:
                checkBoxDXT.Checked = false;
                break;
            case DE2.Enable:
                checkBoxDXT.Checked = true;
                break;
            default: // Error
                System.Diagnostics.Debug.Assert(false);
                break;
            }
            checkBoxDXT.Enabled = s.DXT_D3D.Active;
        }

        private void PC_Populate()
        {
            switch ((DE2)s.PC_D3D.Control.Requested)
            {
            case DE2.Disable:
                checkBoxPC.Checked = false;
                break;
            case DE2.Enable:
                checkBoxPC.Checked = true;
                break;
            default: // Error
                System.Diagnostics.Debug.Assert(false);
                break;
            }
            checkBoxPC.Enabled = s.PC_D3D.Active;
        }

        private void ZF_Populate()
        {
            // FORCE16 maps to unchecked and FORCE24 to checked, the reverse of
            // checkBoxZF_CheckedChanged.
            switch ((ZF)s.ZF_D3D.Control.Requested)
            {
            case ZF.FORCE16:
                checkBoxZF.Checked = false;
                break;
            case ZF.FORCE24:
                checkBoxZF.Checked = true;
                break;
            default: // Error
                System.Diagnostics.Debug.Assert(false);
                break;
            }
            checkBoxZF.Enabled = s.ZF_D3D.Active;
        }

        private void TB_Populate()
        {
            // Same Enable/Disable mapping as DXT_Populate, applied to the triple-buffer box.
            switch ((DE2)s.TB_OGL.Control.Requested)
            {
            case DE2.Disable:
                checkBoxTB.Checked = false;
                break;
            case DE2.Enable:
                checkBoxTB.Checked = true;
                break;
            default: // Error
                System.Diagnostics.Debug.Assert(false);
                break;
            }
            checkBoxTB.Enabled = s.TB_OGL.Active;
        }

        private void ZB_Populate()
        {
            // FORCE16 maps to unchecked and FORCE24 to checked, matching
            // checkBoxZB_CheckedChanged.
            switch ((ZB)s.ZB_OGL.Control.Requested)
            {
            case ZB.FORCE16:
                checkBoxZB.Checked = false;
                break;
            case ZB.FORCE24:
                checkBoxZB.Checked = true;
                break;
            default: // Error
                System.Diagnostics.Debug.Assert(false);
                break;
            }
            checkBoxZB.Enabled = s.ZB_OGL.Active;
        }
        #endregion
        
        #region Event Handlers
        ////////////////////////////
        private void checkBoxZF_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // Skipped during Populate, so only user clicks reach s.
            if (!populating)
            {
                if (checkBoxZF.Checked)
                {
                    s.ZF_D3D.Control.Requested = ZF.FORCE24;
                }
                else
                {
                    s.ZF_D3D.Control.Requested = ZF.FORCE16;
                }
                // The whole settings object is put back after each single change.
                s.iAspect.Put(s);
            }
        }

        private void checkBoxPC_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            // Only user clicks are handled: checked writes Enable, unchecked writes Disable, and
            // then s is put.
            if (!populating)
            {
                if (checkBoxPC.Checked)
                {
                    s.PC_D3D.Control.Requested = DE2.Enable;
                }
                else
                {
                    s.PC_D3D.Control.Requested = DE2.Disable;
                }
                s.iAspect.Put(s);
            }
       }
        private void checkBoxDXT_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (!populating)
            {
                // Same pattern as the PC box: the check state is written as Enable or Disable,
                // followed by one Put.
                if (checkBoxDXT.Checked)
                {
                    s.DXT_D3D.Control.Requested = DE2.Enable;
                }
                else
                {
                    s.DXT_D3D.Control.Requested = DE2.Disable;
                }
                s.iAspect.Put(s);
            }
        }

        private void checkBoxZB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (!populating)
            {
                // Checked writes FORCE24 and unchecked writes FORCE16, the reverse of ZB_Populate,
                // followed by one Put.
                if (checkBoxZB.Checked)
                {
                    s.ZB_OGL.Control.Requested = ZB.FORCE24;
                }
                else
                {
                    s.ZB_OGL.Control.Requested = ZB.FORCE16;
                }
                s.iAspect.Put(s);
            }
        }

        private void checkBoxTB_CheckedChanged(object sender, System.EventArgs e)
        {
            if (disposed) throw new ObjectDisposedException(FORM_NAME);
            if (!populating)
            {
                // Checked writes Enable and unchecked writes Disable for the OGL triple-buffer
                // setting, followed by one Put.
                if (checkBoxTB.Checked)
                {
                    s.TB_OGL.Control.Requested = DE2.Enable;
                }
                else
                {
                    s.TB_OGL.Control.Requested = DE2.Disable;
                }
                s.iAspect.Put(s);
            }
        }

        #endregion

        #region Windows Form Designer generated code
        //-------------------------------------------------------------------------------
        private System.Windows.Forms.GroupBox groupBoxD3D;
        private System.Windows.Forms.CheckBox checkBoxDXT;
        private System.Windows.Forms.CheckBox checkBoxPC;
        private System.Windows.Forms.CheckBox checkBoxTB;
        private System.Windows.Forms.CheckBox checkBoxZB;
        private System.Windows.Forms.CheckBox checkBoxZF;
        private System.Windows.Forms.GroupBox groupBoxOGL;

        private System.ComponentModel.Container components;

        /// <summary>
        /// Builds both group boxes and their check boxes, applies text and layout from the form's
        /// resources, and wires each CheckedChanged handler. Layout is suspended while controls are
        /// added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ApiSpecificForm));
            this.groupBoxD3D = new System.Windows.Forms.GroupBox();
            this.checkBoxZF = new System.Windows.Forms.CheckBox();
            this.checkBoxPC = new System.Windows.Forms.CheckBox();
            this.checkBoxDXT = new System.Windows.Forms.CheckBox();
            this.groupBoxOGL = new System.Windows.Forms.GroupBox();
            this.checkBoxZB = new System.Windows.Forms.CheckBox();
            this.checkBoxTB = new System.Windows.Forms.CheckBox();
            this.groupBoxD3D.SuspendLayout();
            this.groupBoxOGL.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxD3D
            // 
            this.groupBoxD3D.Controls.Add(this.checkBoxZF);
            this.groupBoxD3D.Controls.Add(this.checkBoxPC);
            this.groupBoxD3D.Controls.Add(this.checkBoxDXT);
            this.groupBoxD3D.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxD3D, "groupBoxD3D");
            this.groupBoxD3D.Name = "groupBoxD3D";
            this.groupBoxD3D.TabStop = false;
            // 
            // checkBoxZF
            // 
            resources.ApplyResources(this.checkBoxZF, "checkBoxZF");
            this.checkBoxZF.Name = "checkBoxZF";
            this.checkBoxZF.CheckedChanged += new System.EventHandler(this.checkBoxZF_CheckedChanged);
            // 
            // checkBoxPC
            // 
            resources.ApplyResources(this.checkBoxPC, "checkBoxPC");
            this.checkBoxPC.Name = "checkBoxPC";
            this.checkBoxPC.CheckedChanged += new System.EventHandler(this.checkBoxPC_CheckedChanged);
            // 
            // checkBoxDXT
            // 
            resources.ApplyResources(this.checkBoxDXT, "checkBoxDXT");
            this.checkBoxDXT.Name = "checkBoxDXT";
            this.checkBoxDXT.CheckedChanged += new System.EventHandler(this.checkBoxDXT_CheckedChanged);
            // 
            // groupBoxOGL
            // 
            this.groupBoxOGL.Controls.Add(this.checkBoxZB);
            this.groupBoxOGL.Controls.Add(this.checkBoxTB);
            this.groupBoxOGL.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.groupBoxOGL, "groupBoxOGL");
            this.groupBoxOGL.Name = "groupBoxOGL";
            this.groupBoxOGL.TabStop = false;
            // 
            // checkBoxZB
            // 
            resources.ApplyResources(this.checkBoxZB, "checkBoxZB");
            this.checkBoxZB.Name = "checkBoxZB";
            this.checkBoxZB.CheckedChanged += new System.EventHandler(this.checkBoxZB_CheckedChanged);
            // 
            // checkBoxTB
            // 
            resources.ApplyResources(this.checkBoxTB, "checkBoxTB");
            this.checkBoxTB.Name = "checkBoxTB";
            this.checkBoxTB.CheckedChanged += new System.EventHandler(this.checkBoxTB_CheckedChanged);
            // 
            // ApiSpecificForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxD3D);
            this.Controls.Add(this.groupBoxOGL);
            this.Name = "ApiSpecificForm";
            this.groupBoxD3D.ResumeLayout(false);
            this.groupBoxOGL.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        //-------------------------------------------------------------------------------
        #endregion

    }

}
