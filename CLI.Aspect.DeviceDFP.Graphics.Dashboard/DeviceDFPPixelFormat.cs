/*
 * A settings page that lists the pixel formats the device aspect supports in a drop-down, writes
 * the user's choice back through IAspect.Put, and refreshes when the aspect reports a newer value.
 * Show(page) rebuilds the format tables, takes the page's aspect and view model, fills the
 * controls, then subscribes to ValueChanges. Hide and Dispose go through Reset, which hides the
 * page, drops the aspect and view model, and unsubscribes. Showing_ records whether the
 * subscription is live. Populating_ stops the combo's change handler from writing back while the
 * UI is being refilled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.ResourceManagement.Foundation.Private;
using System.Drawing;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    public class DeviceDFPPixelFormat : System.Windows.Forms.UserControl, IDBPageForm
    {
        #region Fields

        static readonly private string FORM_NAME = "DeviceDFPPixelFormat";

        /// <summary>
        /// One delegate instance is built here so that the same handler is added in DBAspectConnect
        /// and removed in DBAspectDisconnect.
        /// </summary>
        private readonly NotifyCCAA DfpNotifyAspectValueChanges_;

        private SDeviceDFP    SDeviceDFP_;

        private DB_DeviceDFPControlArgs Args_;

        /// <summary>
        /// Maps each PixelFormat enum name (its ToString) to the display text put into the combo.
        /// </summary>
        private Hashtable AllPossiblePixelFormatTexts_ = new System.Collections.Hashtable();
        /// <summary>
        /// Fixed display order of the formats; PopulateUI walks this list, so the combo order
        /// follows it, not the device's list.
        /// </summary>
        private List<PixelFormat> AllPossiblePixelFormatNames_ = new List<PixelFormat>();

        /// <summary>
        /// True while the handler is subscribed to the aspect's ValueChanges; value-change events
        /// are ignored while it is false.
        /// </summary>
        private Boolean   Showing_;

        /// <summary>
        /// Set once by Dispose; after that the public entry points and handlers throw
        /// ObjectDisposedException.
        /// </summary>
        private Boolean   Disposed_;

        private Boolean   NullDriver_;

        /// <summary>
        /// True while PopulateUI rebuilds the combo, so programmatic selection changes are not
        /// written back to the device.
        /// </summary>
        private Boolean   Populating_;

        private DBPageWinformHostViewModel myViewModel_;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox gbPixelFormat;
        private System.Windows.Forms.Label lblSelect;
        private VELVIVEX.CLI.Foundation.Controls.AutoComboBox cbPixelFormat;

        #endregion

        #region initialisation

        //---------------------------------------------------------------------------------------
        internal DeviceDFPPixelFormat(DB_DeviceDFPControlArgs args, DBPageWinformHostViewModel viewModel)
        {
            // The constructor rejects args whose fields are null, logging before it throws.
            if (args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            myViewModel_ = viewModel;
            //--------------------------
            // Winform Design controler
            //--------------------------
            InitializeComponent();
            ResourceManager.ApplyResources(this);

            this.Showing_ = false;
            this.Disposed_ = false;
            this.Args_ = args;
            this.DfpNotifyAspectValueChanges_ = new NotifyCCAA(AspectValueChanges);
            // The aspect may be absent here; Show fills SDeviceDFP_ from the page later if it is
            // still null.
            if (args.iDBAspect != null)
                this.SDeviceDFP_ = args.iDBAspect.SAspect as SDeviceDFP;
           
            //--------------------------------
            this.Hide();
        }

        #endregion

        #region IDBPageForm Members

        //---------------------------------------------------------------------------------------
        public void Show(IDBTreePage pageToShow)
        {
            if (Disposed_)
                throw new System.ObjectDisposedException(FORM_NAME);

            if (pageToShow == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            // The lookup tables must be built before PopulateUI and the index helpers, which read
            // them.
            CreateStringHolder();
            this.Args_.iDBAspect = pageToShow.IDBAspect;
            myViewModel_ = (DBPageWinformHostViewModel)((pageToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create());
            this.Show();
            // Reset clears SDeviceDFP_, so after a Hide the aspect is taken from the newly shown
            // page.
            if (this.SDeviceDFP_ == null)
                this.SDeviceDFP_ = Args_.iDBAspect.SAspect as SDeviceDFP;
            NullDriver_ = SDeviceDFP_ != null && SDeviceDFP_.NullDriver;
            if (this.SDeviceDFP_ != null)
            {
                PopulateUI(SDeviceDFP_);
            }
            // Subscribing comes last. Calling Show twice without a Hide throws here because
            // Showing_ is already true.
            this.DBAspectConnect(this.Args_.iDBAspect);

        }

        //---------------------------------------------------------------------------------------
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The page to hide is ignored; only the shown page matters.
            this.Show(pageToShow);
        }

        //---------------------------------------------------------------------------------------
        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_)
                throw new System.ObjectDisposedException(FORM_NAME);

            if (pageToHide == null)
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            this.Reset();
        }

        //---------------------------------------------------------------------------------------
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            // The page to show is ignored.
            this.Hide(pageToHide);
        }

        //---------------------------------------------------------------------------------------
        public void SetDefaults()
        {
            if (Disposed_)
                throw new System.ObjectDisposedException(FORM_NAME);

            // Failures, including a missing aspect, are logged rather than thrown.
            try
            {
                // Requested is reset to Default only when someone may access the setting, but the
                // aspect is still Put either way.
                if (this.SDeviceDFP_.PixelFormat.Usability.Accessible != Privilege.Nobody)
                {
                    this.SDeviceDFP_.PixelFormat.Control.Requested = this.SDeviceDFP_.PixelFormat.Control.Default;
                }
                
                SDeviceDFP_.IAspect.Put(this.SDeviceDFP_);
            }
            catch (Exception err)
            {
                String result = "No default values";
                LogMessages.Exception(err, result);
            }
        }

        //---------------------------------------------------------------------------------------
        public bool ShowDefault()
        {
            // The page always offers a default action.
            return true;
        }

        //---------------------------------------------------------------------------------------
        private bool AtDefault()
        {
            // An inaccessible setting counts as already at default. For example, if the format is
            // accessible and not at default, result is false and the view model's Default button
            // is enabled.
            bool result = true;
            if (this.SDeviceDFP_.PixelFormat.Usability.Accessible != Privilege.Nobody)
            {
                result = this.SDeviceDFP_.PixelFormat.AtDefault();
            }

            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !result;
            }

            return result;
        }

        //---------------------------------------------------------------------------------------
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            // Events that arrive while the page is not subscribed are dropped without any check.
            SAspect aspect = newSCCAA as SAspect;
            if (this.Showing_)
            {
                if (Disposed_)
                    throw new System.ObjectDisposedException(FORM_NAME);

                try
                {
                    SDeviceDFP tempSDeviceDFP = aspect as SDeviceDFP;
                    if (tempSDeviceDFP == null)
                    {
                        LogMessages.LogError("Invalid SDeviceDFP_");
                        return;
                    }
                    // Populate the UI only when the ValueChanged Event is the newest
                    if (tempSDeviceDFP.IsNewerThan(SDeviceDFP_))
                    {
                        this.SDeviceDFP_ = tempSDeviceDFP;
                        // This keeps the shared args pointing at the latest aspect value as well.
                        this.Args_.iDBAspect.SAspect = this.SDeviceDFP_;
                        PopulateUI(SDeviceDFP_);
                    }
                }
                catch (Exception e)
                {
                    string result = "Failed to update device DFP Pixel Format page with the new aspect value changes";
                    LogMessages.Exception(e, result);
                }
            }
        }

        #endregion

        #region Widget Handlers

        //-------------------------------------------------------------------------------------------
        private int GetSelectFormatIndex(String formatName)
        {
            // The comparison is by reference: combo items are the same string objects stored in
            // the table, so a match means that text was added. If nothing matches, index 0 is
            // returned. For example, if Requested is a format not in the combo, the first entry is
            // selected.
            int returnIndex = 0;
            for (int i = 0; i < this.cbPixelFormat.Items.Count; ++ i)
            {
                if (this.AllPossiblePixelFormatTexts_[formatName] == this.cbPixelFormat.Items[i])
                {
                    returnIndex = i;
                    break;
                }
            }

            return returnIndex;
        }

        //-------------------------------------------------------------------------------------------
        private PixelFormat GetSelectedPixelFormat(int selectedIndex)
        {
            // Falls back to unconstrained RGB when there is no aspect or no supported format's
            // text is the same object as the selected item.
            PixelFormat returnPixelFormat = PixelFormat.PIXEL_UNCONSTRAINED_RGB;

            if (SDeviceDFP_ != null)
            {
                foreach (PixelFormat format in SDeviceDFP_.PixelFormat.Control.SupportedPixelFormats)
                {
                    if (this.AllPossiblePixelFormatTexts_[format.ToString()] == this.cbPixelFormat.Items[selectedIndex])
                    {
                        returnPixelFormat = format;
                        break;
                    }
                }
            }

            return returnPixelFormat;
        }

        //-------------------------------------------------------------------------------------------
        /// <summary>
        /// Populates the UI widgets with the Controls settings of the DFP Pixel Format.
        /// </summary>
        private void PopulateUI(SDeviceDFP s)
        {

            if (Disposed_)
                throw new System.ObjectDisposedException(FORM_NAME);

            Populating_ = true;
            try
            {
                SDeviceDFP d = s;

                if (d != null)
                {
                    this.gbPixelFormat.Enabled = d.PixelFormat.Active;

                    // Visibility of the group and its children follows the aspect's
                    // VisibleToPRIRETIA flag.
                    bool showAtIRD = d.PixelFormat.VisibleToPRIRETIA;
                    
                    gbPixelFormat.Visible = showAtIRD;
                    this.cbPixelFormat.Visible = showAtIRD;
                    this.lblDescription.Visible = showAtIRD;
                    this.lblSelect.Visible = showAtIRD;
                    
                    // A child's Enabled and Visible also reflect its parent group. The group is
                    // therefore hidden when the format is inactive or hidden.
                    if (!this.cbPixelFormat.Enabled || !this.cbPixelFormat.Visible)
                    {
                        this.gbPixelFormat.Visible = false;
                    }
                    else
                    {
                        this.gbPixelFormat.Visible = true;
                    }



                    // Only formats present in both the display-order list and
                    // SupportedPixelFormats are added. For example, if the supported formats are
                    // {UNCONSTRAINED_RGB, YPBPR422}, the combo shows the YPBPR422 text and then
                    // the UNCONSTRAINED_RGB text.
                    this.cbPixelFormat.BeginUpdate();
                    this.cbPixelFormat.Items.Clear();

                    foreach (PixelFormat format in AllPossiblePixelFormatNames_)
                    {
                        foreach (PixelFormat supportedFormat in s.PixelFormat.Control.SupportedPixelFormats)
                        {
                            if (supportedFormat.Equals(format))
                            {
                                foreach (string nameString in this.AllPossiblePixelFormatTexts_.Keys)
                                {
                                    if (supportedFormat.ToString().Equals(nameString.ToString()))
                                    {
                                        this.cbPixelFormat.Items.Add(this.AllPossiblePixelFormatTexts_[nameString]);
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    this.cbPixelFormat.EndUpdate();
                    // Setting SelectedIndex fires SelectedIndexChanged; Populating_ keeps that
                    // from writing the value back.
                    this.cbPixelFormat.SelectedIndex = this.GetSelectFormatIndex(d.PixelFormat.Control.Requested.ToString());
                }

                // The flag is cleared before AtDefault so the Default button state reflects the
                // freshly shown value.
                Populating_ = false;
                AtDefault();
            }
            catch (Exception e)
            {
                String result = "PopulateUI failed to populate";
                LogMessages.Exception(e, result);
            }
        }
        #endregion

        #region IDBAspect Event Handlers

        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            // Showing_ blocks a double subscription, which would deliver each change twice.
            if (!this.Showing_)
            {
                this.Showing_ = true;
                myIDBAspect.ValueChanges += this.DfpNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (this.Showing_)
            {
                this.Showing_ = false;
                myIDBAspect.ValueChanges -= this.DfpNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        #endregion

        private void Reset()
        {
            this.Hide();
            this.myViewModel_ = null;
            this.SDeviceDFP_ = null;
            IDBAspect myIDBAspect = this.Args_.iDBAspect;
            // Unsubscribes only when subscribed, so Reset can run after a Hide, for instance from
            // Dispose, without throwing.
            if (this.Showing_)
            {
                this.DBAspectDisconnect(myIDBAspect);
            }
        }

        #region IDisposable Members

        protected sealed override void Dispose(Boolean disposing)
        {
            // Disposed_ is set first so repeated Dispose calls do nothing. The finally block lets
            // the base disposal run even if Reset throws.
            if (!Disposed_)
            {
                this.Disposed_ = true;
                try
                {
                    if (disposing)
                    {
                        this.Reset();

                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
        }
        #endregion

        private void cbPixelFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_)
                throw new System.ObjectDisposedException(FORM_NAME);

             // Changes made during population, or with no aspect, are not sent to the device.
             if ((SDeviceDFP_ != null) && (!this.Populating_))
            {
                System.Windows.Forms.ComboBox ctrl = (ComboBox)sender;
                string s = ctrl.Name;
                // The handler is chosen by control name; only cbPixelFormat is wired to it.
                switch (s)
                {
                    case "cbPixelFormat":
                        {
                            this.SDeviceDFP_.PixelFormat.Control.Requested = this.GetSelectedPixelFormat(cbPixelFormat.SelectedIndex);
                            break;
                        }
                    default:
                        {
                            LogMessages.LogError("Not defined combo box object!");
                            break;
                        }
                }
                // The whole aspect is Put after any user change, even for an unrecognised sender.
                SDeviceDFP_.IAspect.Put(this.SDeviceDFP_);
            }
        }

        private void CreateStringHolder()
        {
            // The texts come from the static string holder; if it is null, both tables keep their
            // previous contents.
            StringHolder strings = DB_DeviceDFP.stringHolder;
            if (strings != null)
            {
                DBUI.IDBForm.AddToolTip(this.cbPixelFormat, strings.lblPixelFormatTT.Text);
                // Both collections are cleared first because Show rebuilds them each time, and
                // adding an existing key to the Hashtable would throw.
                this.AllPossiblePixelFormatNames_.Clear();
                this.AllPossiblePixelFormatNames_.Add(PixelFormat.PIXEL_YPBPR422_HDTV_);
                this.AllPossiblePixelFormatNames_.Add(PixelFormat.PIXEL_YPBPR422);
                this.AllPossiblePixelFormatNames_.Add(PixelFormat.PIXEL_CONSTRAINED_RGB);
                this.AllPossiblePixelFormatNames_.Add(PixelFormat.PIXEL_UNCONSTRAINED_RGB);

                this.AllPossiblePixelFormatTexts_.Clear();
                this.AllPossiblePixelFormatTexts_.Add(PixelFormat.PIXEL_YPBPR422_HDTV_.ToString(), strings.lblYCbCr444.Text);
                this.AllPossiblePixelFormatTexts_.Add(PixelFormat.PIXEL_YPBPR422.ToString(), strings.lblYCbCr422.Text);
                this.AllPossiblePixelFormatTexts_.Add(PixelFormat.PIXEL_CONSTRAINED_RGB.ToString(), strings.lblRGB444Limited.Text);
                this.AllPossiblePixelFormatTexts_.Add(PixelFormat.PIXEL_UNCONSTRAINED_RGB.ToString(), strings.lblRGB444Full.Text);
            }
        }

        /// <summary>
        /// The designer-built layout places the combo and both labels inside the group box. The
        /// combo is a drop-down list whose selection changes go to
        /// cbPixelFormat_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPPixelFormat));
            this.lblDescription = new System.Windows.Forms.Label();
            this.gbPixelFormat = new System.Windows.Forms.GroupBox();
            this.cbPixelFormat = new VELVIVEX.CLI.Foundation.Controls.AutoComboBox();
            this.lblSelect = new System.Windows.Forms.Label();
            this.gbPixelFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblDescription
            // 
            this.lblDescription.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblDescription, "lblDescription");
            this.lblDescription.Name = "lblDescription";
            // 
            // gbPixelFormat
            // 
            this.gbPixelFormat.Controls.Add(this.cbPixelFormat);
            this.gbPixelFormat.Controls.Add(this.lblSelect);
            this.gbPixelFormat.Controls.Add(this.lblDescription);
            this.gbPixelFormat.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.gbPixelFormat, "gbPixelFormat");
            this.gbPixelFormat.Name = "gbPixelFormat";
            this.gbPixelFormat.TabStop = false;
            // 
            // cbPixelFormat
            // 
            resources.ApplyResources(this.cbPixelFormat, "cbPixelFormat");
            this.cbPixelFormat.AutoDropdownWidth = true;
            this.cbPixelFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPixelFormat.DropDownWidth = 337;
            this.cbPixelFormat.Name = "cbPixelFormat";
            this.cbPixelFormat.SelectedIndexChanged += new System.EventHandler(this.cbPixelFormat_SelectedIndexChanged);
            // 
            // lblSelect
            // 
            resources.ApplyResources(this.lblSelect, "lblSelect");
            this.lblSelect.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblSelect.Name = "lblSelect";
            // 
            // DeviceDFPPixelFormat
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gbPixelFormat);
            this.Name = "DeviceDFPPixelFormat";
            this.gbPixelFormat.ResumeLayout(false);
            this.gbPixelFormat.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
