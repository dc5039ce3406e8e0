using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private.DBUI;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceDFP.Graphics.Dashboard
{
    /// <summary>
    /// DFPPixelFormatPage form.
    /// </summary>
    public class DeviceDFPPixelFormat : UserControl, IDBPageForm
    {
        /// <summary>
        /// Name reported by every ObjectDisposedException this page throws.
        /// </summary>
        private static readonly string FORM_NAME = "DeviceDFPPixelFormat";
        
        // All Pixel format types 
        private Hashtable AllPossiblePixelFormatTexts_ = new Hashtable();
        //shadow copy of list of pixel format type order
        private List<PixelFormat> AllPossiblePixelFormatNames_ = new List<PixelFormat>();

        /// <summary>
        /// The handler delegate is created once and kept, so the -= in DBAspectDisconnect removes
        /// the same instance that the += in DBAspectConnect added.
        /// </summary>
        private readonly NotifyCCAA DfpNotifyAspectValueChanges_;

        // The data
        private SDeviceDFP SDeviceDFP_;
        // The pixel format control object created in main window. 
        private DB_DeviceDFPControlArgs Args_;
        // indicate if currently showing 
        private bool Showing_;
        // true if this class has been disposed
        private bool Disposed_;
        // Describes whether NullDriver is present.
        private bool NullDriver_;
        // Populating UI status
        private bool Populating_;
        // The view model of the hosting page
        private DBPageWinformHostViewModel myViewModel_;

        private System.ComponentModel.IContainer components = null;
        private Label lblDescription;
        private GroupBox gbPixelFormat;
        private Label lblSelect;
        private ComboBox cbPixelFormat;

        /// <summary>
        /// Creates an instance of the DFPPixelFormatPage object followed by calling its 
        /// DFPOptions's factory method to create the the data value of the 
        /// DFPPixelFormatPage object.
        /// Parameters:
        /// DB_DeviceDFPControlArgs args - needed parameters.
        /// </summary>
        internal DeviceDFPPixelFormat(DB_DeviceDFPControlArgs args, DBPageWinformHostViewModel viewModel)
        {
            // Fails fast with ArgumentNullException before any control is built, so no half-built
            // page exists.
            if (args.AreFieldsNull())
            {
                LogMessages.LogError("Null Parameters: ");
                throw new ArgumentNullException("Null Parameters: ");
            }
            myViewModel_ = viewModel;

            InitializeComponent();
            ResourceManager.ApplyResources(this);

            Showing_ = false;
            Disposed_ = false;
            Args_ = args;
            // Stored here because a readonly field can only be assigned in the constructor.
            DfpNotifyAspectValueChanges_ = AspectValueChanges;
            if (args.iDBAspect != null)
            {
                this.SDeviceDFP_ = ((HAspect)args.iDBAspect).SAspect as SDeviceDFP;
            }

            // The page starts hidden; Show(IDBTreePage) makes it visible and connects it.
            base.Hide();
        }

        /// <summary>
        /// Shows the unique pages controls.
        /// This calls the base object's show call, before calling the local show after 
        /// verifying that the pixel format object is null, is not disposed of (throws 
        /// a Exception if it is), and is not showing.
        /// Parameters:
        /// B_DeviceDFPTreeNode nodeToShow - Node to be shown
        /// B_DeviceDFPTreeNode nodeToHide - Node to be hidden
        /// </summary>
        public void Show(IDBTreePage pageToShow)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            if (pageToShow == null) LogMessages.ReportNullArgumentAndThrowException("pageToShow");

            // Rebuilds the order list and the text table on every show; PopulateUI depends on both
            // being filled first.
            CreateStringHolder();

            Args_.iDBAspect = pageToShow.IDBAspect;
            // Each show takes a fresh view model from the page's controller, because Reset drops
            // the previous one on hide.
            this.myViewModel_ = (DBPageWinformHostViewModel)((pageToShow.IDBAspectViewModelController) as DB_GraphicsAspectVMController).Create();
            
            base.Show();

            // Reset clears SDeviceDFP_ on hide, so a second show reloads it from the aspect.
            if (SDeviceDFP_ == null)
            {
                SDeviceDFP_ = ((HAspect) Args_.iDBAspect).SAspect as SDeviceDFP;
            }

            NullDriver_ = SDeviceDFP_ != null && SDeviceDFP_.NullDriver;

            if (SDeviceDFP_ != null)
                PopulateUI(SDeviceDFP_);

            // Connects last, after the first PopulateUI, so change notifications only arrive for a
            // filled page; a second connect without a hide throws.
            DBAspectConnect(Args_.iDBAspect);
        }

        /// <summary>
        /// Shows the unique pages controls.
        /// This calls the base object's show call, before calling the local show after 
        /// verifying that the pixel format object is null, is not disposed of (throws 
        /// a Exception if it is), and is not showing.
        /// Parameters:
        /// B_DeviceDFPTreeNode nodeToShow - Node to be shown
        /// B_DeviceDFPTreeNode nodeToHide - Node to be hidden
        /// </summary>
        public void Show(IDBTreePage pageToShow, IDBTreePage pageToHide)
        {
            // The page to hide is ignored; only the page to show matters.
            Show(pageToShow);
        }

        /// <summary>
        /// Hides the unique pages controls followed by calling its parent's hide.
        /// Parameters:
        /// B_DeviceDFPTreeNode pageToHide - page to be hidden
        /// </summary>
        public void Hide(IDBTreePage pageToHide)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            if (pageToHide == null) LogMessages.ReportNullArgumentAndThrowException("pageToHide");

            // Hiding hides the control, drops the view model and data, and unsubscribes from
            // change notifications.
            Reset();
        }

        /// <summary>
        /// Hides the unique pages controls followed by calling its parent's hide.
        /// Parameters:
        /// B_DeviceDFPTreeNode pageToHide - page to be hidden
        /// B_DeviceDFPTreeNode pageToShow - page to be sown
        /// </summary>
        public void Hide(IDBTreePage pageToHide, IDBTreePage pageToShow)
        {
            Hide(pageToHide);
        }

        /// <summary>
        /// This routine loads data into the UI SDeviceDFP_.Load() and then calls the 
        /// refresh method to update the user's screen. This routine may be 
        /// called to restore the state of the screen to that of the SDeviceDFP_.
        /// </summary>
        public void SetDefaults()
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            try
            {
                // A Protected pixel format is left as it is, but the aspect is still written back.
                if (SDeviceDFP_.PixelFormat.Usability.Accessible != Privilege.Protected)
                {
                    SDeviceDFP_.PixelFormat.Control.Requested = SDeviceDFP_.PixelFormat.Control.Default;
                }

                // Failures here are logged, not rethrown, so the caller never sees an exception
                // from restoring defaults.
                SDeviceDFP_.IAspect.Put(SDeviceDFP_);
            }
            catch (Exception ex)
            {
                string strEx = "No default values";
                LogMessages.Exception(ex, strEx);
            }
        }

        /// <summary>
        /// This routine determines if the page can/should allow its defaults to be set.
        /// </summary>
        /// <returns>a bool indicating whether the defaults can be shown.</returns>
        public bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Also sets the Default button state: enabled only when the value differs from its
        /// default. A Protected format counts as already at default.
        /// </summary>
        private bool AtDefault()
        {
            bool isDefault = true;

            if (SDeviceDFP_.PixelFormat.Usability.Accessible != Privilege.Protected)
            {
                isDefault = SDeviceDFP_.PixelFormat.AtDefault();
            }

            if (myViewModel_ != null)
            {
                myViewModel_.Default_Button_IsEnabled = !isDefault;
            }

            return isDefault;
        }

        /// <summary>
        /// Callback method.
        /// Compares the lastest SDeviceDFP_ from the DFPModel to the current one 
        /// and refreshes the UI with the latest data if the received SDeviceDFP_ 
        /// is newer.
        /// </summary>
        /// <param name="sender">The sender of the change.</param>
        /// <param name="newSCCAA">The new SDeviceDFP_.</param>
        public void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect receivedSAspect = newSCCAA as SAspect;

            // Notifications that arrive while the page is hidden are dropped.
            if (Showing_)
            {
                if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

                try
                {
                    SDeviceDFP s = receivedSAspect as SDeviceDFP;

                    if (s == null)
                        LogMessages.LogError("Invalid SDeviceDFP_");
                    // compare the timestamps of the Models aspects to the ones the tests are holding onto
                    else if (s.IsNewerThan(SDeviceDFP_))
                    {
                        // Only a newer aspect replaces the local copy; it is also written back
                        // into the shared handle so later reads see it.
                        this.SDeviceDFP_ = s;
                        ((HAspect)Args_.iDBAspect).SAspect = this.SDeviceDFP_;
                        PopulateUI(SDeviceDFP_);
                    }

                }
                catch (Exception e)
                {
                    string strEx = "Failed to update device DFP Pixel Format page with the new aspect value changes";
                    LogMessages.Exception(e, strEx);
                }
            }
        }

        /// <summary>
        /// This routine finds the AllPossiblePixelFormatTexts_ item in 
        /// the Hashtable and returns an integer representing the index the item 
        /// is in.
        /// Parameters:
        /// format name string
        /// Returns:
        /// selected index
        /// </summary>
        private int GetSelectFormatIndex(string formatName)
        {
            // Returns index 0 when the requested format has no entry in the list, so the first
            // item is selected.
            int iRetVal = 0;

            for (int i = 0; i < cbPixelFormat.Items.Count; i++)
            {
                // Compares by reference; this works because the items added to the list are the
                // same string objects held in the text table.
                if (AllPossiblePixelFormatTexts_[formatName] == cbPixelFormat.Items[i])
                {
                    iRetVal = i;
                    break;
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// This routine get the pixel format value reading from Feature.
        /// Parameters: none
        /// Returns:
        /// PixelFormat value
        /// </summary>
        private PixelFormat GetSelectedPixelFormat(int selectedIndex)
        {
            // Falls back to RGB444Full when no data is present or no supported format matches the
            // selected entry.
            PixelFormat iRetVal = PixelFormat.RGB444Full;

            if (SDeviceDFP_ != null)
            {
                foreach (PixelFormat format in SDeviceDFP_.PixelFormat.Control.SupportedPixelFormats)
                {
                    // Throws ArgumentOutOfRangeException when selectedIndex is -1 or past the end
                    // of the list.
                    if (AllPossiblePixelFormatTexts_[format.ToString()] == cbPixelFormat.Items[selectedIndex])
                    {
                        iRetVal = format;
                        break;
                    }
                }
            }

            return iRetVal;
        }

        /// <summary>
        /// This routine loads data into the UI from SDeviceDFP_.
        /// Parameters:
        /// DeviceDFPModelData s - data to be loaded
        /// </summary>
        private void PopulateUI(SDeviceDFP s)
        {
            if (Disposed_)
                throw new ObjectDisposedException(FORM_NAME);

            // Blocks cbPixelFormat_SelectedIndexChanged while the list is refilled, so rebuilding
            // it never writes a request back to the aspect.
            Populating_ = true;
            try
            {
                SDeviceDFP DFPPixelFormat = s;

                if (DFPPixelFormat != null)
                {
                    gbPixelFormat.Enabled = DFPPixelFormat.PixelFormat.Active;

                    bool isVisible = DFPPixelFormat.PixelFormat.VisibleToPRIRETIA;
                    gbPixelFormat.Visible = isVisible;
                    cbPixelFormat.Visible = isVisible;
                    lblDescription.Visible = isVisible;
                    lblSelect.Visible = isVisible;
                    // The group box ends up visible only when the combo box is both enabled and
                    // visible, which overrides the visibility set just above.
                    if (cbPixelFormat.Enabled == false ||
                       cbPixelFormat.Visible == false)
                    {
                        gbPixelFormat.Visible = false;
                    }
                    else
                    {
                        gbPixelFormat.Visible = true;
                    }

                    // BeginUpdate/EndUpdate stop the list redrawing for each item while it is
                    // rebuilt.
                    cbPixelFormat.BeginUpdate();
                    cbPixelFormat.Items.Clear();
                    // create drop down list of available pixel format from supported list and in preferable order
                    foreach (PixelFormat formatname in AllPossiblePixelFormatNames_)
                    {
                        // The outer loop fixes the display order and the inner loop filters it.
                        // For example, if YCbCr420 and RGB444Full are supported, the list shows
                        // RGB444Full before YCbCr420.
                        foreach (PixelFormat supported in s.PixelFormat.Control.SupportedPixelFormats)
                        {
                            if (supported.Equals(formatname))
                            {
                                // find the description
                                foreach (string formatText in AllPossiblePixelFormatTexts_.Keys)
                                {
                                    if (supported.ToString().Equals(formatText))
                                    {
                                        cbPixelFormat.Items.Add(AllPossiblePixelFormatTexts_[formatText]);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    cbPixelFormat.EndUpdate();

                    // Setting SelectedIndex raises SelectedIndexChanged, which is ignored because
                    // Populating_ is still true.
                    cbPixelFormat.SelectedIndex = 
                        GetSelectFormatIndex(DFPPixelFormat.PixelFormat.Control.Requested.ToString());
                }

                                // Make sure the default button's enabled state is correct.
                Populating_ = false;

                // AtDefault runs after Populating_ is cleared. If an exception skips this step,
                // Populating_ stays true and later user selections are not written back.
                AtDefault();
            }
            catch (Exception e)
            {
                string strEx = "PopulateUI failed to populate";
                LogMessages.Exception(e, strEx);
            }
        }

        /// <summary>
        /// Connects the models via an argument. This method attaches the necessary 
        /// callbacks to their parent caste member's aspects event.
        /// </summary>
        private void DBAspectConnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            // Showing_ guards the subscription: a second connect throws instead of adding a
            // duplicate handler.
            if (!Showing_)
            {
                Showing_ = true;
                ((HClientCCAA)myIDBAspect).ValueChanges += DfpNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to connect more than once");
            }
        }

        /// <summary>
        /// Disconnects the models via an argument. This method detaches the callbacks 
        /// from the parent's aspects.
        /// </summary>
        /// <param name="myIDBAspect">The aspect to disconnect from.</param>
        private void DBAspectDisconnect(IDBAspect myIDBAspect)
        {
            if (myIDBAspect == null)
                LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            // Only a connected page may disconnect; a second disconnect throws.
            if (Showing_)
            {
                Showing_ = false;
                ((HClientCCAA)myIDBAspect).ValueChanges -= DfpNotifyAspectValueChanges_;
            }
            else
            {
                LogMessages.ReportErrorAndThrowException("Attempted to disconnect more than once");
            }
        }

        /// <summary>
        /// Disconnects everything.
        /// </summary>
        private void Reset()
        {
            // Runs from Hide and from Dispose. It disconnects only when connected, so Reset may be
            // called twice.
            base.Hide();

            myViewModel_ = null;
            SDeviceDFP_ = null;

            // Reads the aspect from Args_, which is not cleared, so disconnect uses the same
            // aspect that Show connected.
            IDBAspect args = Args_.iDBAspect;
            if (Showing_)
            {
                DBAspectDisconnect(args);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the DFPPixelFormatPage object and optionally 
        /// releases the managed resources.
        /// </summary>
        /// <param name="disposing">
        /// If true the method has been called directly or indirectly by a user's code, managed and 
        /// unmanaged resources will be disposed.
        /// If false the method has been called by the runtime from inside the finalizer and only 
        /// unmanaged resources can be disposed.
        /// </param>
        protected sealed override void Dispose(bool disposing)
        {
            // First, do a check if the object has already been disposed of, because this 
            // method can be called multiple times.
            if (!Disposed_)
            {
                // Set disposed flag
                Disposed_ = true;

                // Execute finalization code.
                try
                {
                    // If disposing equals true, dispose of all managed and unmanaged 
                    // resources.
                    if (disposing)
                    {
                        // Reset runs only when disposing is true; the finalizer path skips the UI
                        // and event work.
                        Reset();
                        if (components != null)
                        {
                            components.Dispose();
                            components = null;
                        }
                    }
                }
                // Release unmanaged resources in your finalization code. This method is shared 
                // by both the Dispose method and the Finalize method through the finalizer.
                finally
                {
                    // If this is an inherited class, make sure our base class is still disposed of.
                    base.Dispose(disposing);
                }
            }
        }

        #region UI Handlers

        /// <summary>
        /// This method sets the PixelFormat control's request variable and writes 
        /// it to the B_DeviceDFPAspect of the SDeviceDFP_.
        /// </summary>
        private void cbPixelFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_) throw new ObjectDisposedException(FORM_NAME);

            if (this.SDeviceDFP_ != null)
            {
                if (!Populating_)
                {
                    // Checks the sender's name so the handler acts only for cbPixelFormat; any
                    // other sender only logs an error.
                    if (((ComboBox)sender).Name == "cbPixelFormat")
                    {
                        SDeviceDFP_.PixelFormat.Control.Requested = GetSelectedPixelFormat(cbPixelFormat.SelectedIndex);
                    }
                    else
                    {
                        LogMessages.LogError("Not defined combo box object!");
                    }

                    // The aspect is written back even when the sender check fails.
                    SDeviceDFP_.IAspect.Put(SDeviceDFP_);
                }                
            }
        }

        #endregion

        #region String Holder

        /// <summary>
        /// Creates a hashtable of string values for cbPixelFormat 
        /// </summary>
        private void CreateStringHolder()
        {
            // When the string holder is null, the order list and text table keep their previous
            // contents and may still be empty.
            StringHolder _tempStringHolder = DB_DeviceDFP.stringHolder;
            if (_tempStringHolder != null)
            {
                #region TOOL TIP

                // When server component has error, feature chosen can be null or not available in combo box.
                IDBForm.AddToolTip(cbPixelFormat, _tempStringHolder.lblPixelFormatTT.Text);
                #endregion
                //Create pixel format types
                // this determines the priority order in the combobox list
                AllPossiblePixelFormatNames_.Clear();
                // The order of these Add calls sets the order of the combo box list. Formats not
                // listed here never appear, even if the display supports them.
                AllPossiblePixelFormatNames_.Add(PixelFormat.YCbCr444);
                AllPossiblePixelFormatNames_.Add(PixelFormat.YCbCr422);
                AllPossiblePixelFormatNames_.Add(PixelFormat.RGB444Limited);
                AllPossiblePixelFormatNames_.Add(PixelFormat.RGB444Full);
                AllPossiblePixelFormatNames_.Add(PixelFormat.YCbCr420);

                // Keys are enum names from ToString, matching how PopulateUI and
                // GetSelectFormatIndex look entries up. Clearing first avoids duplicate-key
                // exceptions on repeated shows.
                AllPossiblePixelFormatTexts_.Clear();
                AllPossiblePixelFormatTexts_.Add(PixelFormat.YCbCr444.ToString(), _tempStringHolder.lblYCbCr444.Text);
                AllPossiblePixelFormatTexts_.Add(PixelFormat.YCbCr422.ToString(), _tempStringHolder.lblYCbCr422.Text);
                AllPossiblePixelFormatTexts_.Add(PixelFormat.RGB444Limited.ToString(), _tempStringHolder.lblRGB444Limited.Text);
                AllPossiblePixelFormatTexts_.Add(PixelFormat.RGB444Full.ToString(), _tempStringHolder.lblRGB444Full.Text);
                AllPossiblePixelFormatTexts_.Add(PixelFormat.YCbCr420.ToString(), _tempStringHolder.lblYCbCr420.Text);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceDFPPixelFormat));
            this.lblDescription = new System.Windows.Forms.Label();
            this.gbPixelFormat = new System.Windows.Forms.GroupBox();
            this.cbPixelFormat = new System.Windows.Forms.ComboBox();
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

        #endregion
    }
}
