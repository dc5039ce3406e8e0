/*
 * Runs a WinForms page for choosing how the TV output's broadcast signal format is picked: from
 * the system's regional settings, from a chosen country/region, or directly from a list of
 * formats. The constructor builds a master format list from the device's supported-format bit
 * mask, turns the device's country table into COUNTRYINFO records, and fills the country combo box
 * from labels held by a shared string holder control. Show rebinds the page to a tree node's
 * aspect, prunes countries the device cannot drive, subscribes to aspect change notifications
 * once, and repaints the controls from the aspect's requested values. User actions write requested
 * values into the SDeviceTV aspect and push it with IAspect.Put, while notifications carrying a
 * newer aspect repaint the page. Combo box handlers are detached around programmatic updates so
 * that repainting does not write back, and Hide and Dispose both go through Reset, which drops the
 * bound aspect and unsubscribes.
 */
using System;
using System.Collections;
using System.Windows.Forms;
 using VELVIVEX.LOG.Foundation;
 using VELVIVEX.LOG.Foundation.Private;
 using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using Draw = System.Drawing;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{

    /// <summary>
    /// Page hosted through IDBPageForm: the host drives it with Show, Hide and SetDefaults, and
    /// everything the user picks is stored as requested values on the SDeviceTV aspect rather than
    /// in the controls.
    /// </summary>
    internal sealed class FormatSelectionForm : UserControl, IDBPageForm
    {
        /// <summary>
        /// Used both as the control's Name and as the object name in every ObjectDisposedException
        /// this page throws after disposal.
        /// </summary>
        private const string FORM_NAME = "FormatSelectionForm";
        /// <summary>
        /// Written to TVSettingMode.Requested whenever the selection is 1 (country/region) or 2
        /// (explicit format), and also when the regional and country/region choices are hidden.
        /// </summary>
        private const string USER_MODE = "UserMode";
        /// <summary>
        /// Written to TVSettingMode.Requested only when the selection is 0, the mode where country
        /// and format come from the system settings.
        /// </summary>
        private const string REGIONAL = "Regional";
        /// <summary>
        /// Country display names in the order they were read from the string holder, never sorted;
        /// COUNTRYINFO.CountryIndex is a position in this list, while positions in the sorted combo
        /// box differ and are mapped back by name.
        /// </summary>
        private ArrayList ArrayOfSTHCountryNames = new ArrayList();
        /// <summary>
        /// Settings path handed to Settings.ReadSetting for the two TV flags read in the
        /// constructor.
        /// </summary>
        private string[] TVLocation = new string[] { "TV" };

        //Signal format list, used by TV tool API
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M                  =   0x0001;
        /// <summary>
        /// Each flag is a distinct bit, from 0x0001 up to 0x00020000, eighteen in all, so a
        /// device's or a country's set of formats is an OR of them; for example 0x0048 is PAL_B
        /// together with PAL_G. SignalFormat.Requested and COUNTRYINFO.defaultFormat hold a single
        /// flag.
        /// </summary>
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN              =   0x0002;
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_N                  =   0x0004;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_B                   =   0x0008;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N              =   0x0010;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_D                   =   0x0020;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_G                   =   0x0040;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_H                   =   0x0080;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_I                   =   0x0100;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K                   =   0x0200;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K1                  =   0x0400;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_L                   =   0x0800;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_M                   =   0x1000;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_N                   =   0x2000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_D                 =   0x4000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K                 =   0x8000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K1                =   0x00010000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_L                 =   0x00020000;

        /// <summary>
        /// One COUNTRYINFO per row of sDeviceTV.CountryFormatInfo, built in the constructor;
        /// UpdateCountrySignalFormat narrows the masks of these same objects in place.
        /// </summary>
        private ArrayList countryInfo;
        /// <summary>
        /// The items of comboBoxFormat are filled from this list in the same order, so a combo
        /// index is also an index here, which GetSignalFormatValue and RefreshAllSignalFormatsList
        /// depend on.
        /// </summary>
        private ArrayList stringFormatList;         //It holds the current signal formats available

        /// <summary>
        /// The aspect snapshot the page reads and writes; replaced when Show rebinds or a newer
        /// snapshot arrives in AspectValueChanges, and set to null by Reset.
        /// </summary>
        private SDeviceTV sDeviceTV = null;
        private IDBAspect iDBAspect = null;

        /// <summary>
        /// False until PopulateUI has run once; it gates the one-time write of system-derived
        /// country and format in regional mode.
        /// </summary>
        private bool bFirstPass = false;

        /// <summary>
        /// InitializeAvailableSignalFormat only appends to this list, and
        /// UpdateComboBoxSignalFormat reruns it only when the list is empty, so entries are not
        /// added twice.
        /// </summary>
        private ArrayList strSignalFormat;  //Initial signal format string list, when the page form is called, it will be updated in InitializeAvailableSignalFormat() method.

        /// <summary>
        /// Supported-format mask cached by UpdateCountryInfo; while it is 0 no pruning has
        /// happened, and PopulateUI rereads it and prunes then.
        /// </summary>
        private int iSupportSignalFormat = 0;

        /// <summary>
        /// One delegate instance kept for the page's lifetime, so the += and -= in
        /// EnableAspectNotification add and remove the same handler.
        /// </summary>
        private readonly NotifyCCAA tvNotifyAspectValueChanges;

        //Flag of whether the page form is being shown or not
        private bool showing = false;

        /// <summary>
        /// Set first thing in Dispose; afterwards Show, Hide, SetDefaults, PopulateUI and every
        /// event handler throw ObjectDisposedException.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Read from the TVLocation settings in the constructor; its only effect is to set
        /// bLocation.
        /// </summary>
        private bool bMapTVOutFormatByLocation = false;
        //Flags to deal with issues that come with Regional Settings
        private bool bHideRegAndCountryRegSelection = false;
        /// <summary>
        /// Picks how the system country is resolved in GetCountryAndSignalForMSSettings: true uses
        /// GetLCIDPerLocation, false uses GetLCIDPerLanguage.
        /// </summary>
        private bool bLocation = true;


        /// <summary>
        /// Copied from sDeviceTV.NullDriver on each Show; when true the page populates even if the
        /// display is not in the Enabled state.
        /// </summary>
        private bool nullDriver = false;

        /// <summary>
        /// View model whose Default_Button_IsEnabled is set by AtDefault; created afresh from the
        /// node's controller in each Show and cleared by Reset.
        /// </summary>
        private DBPageWinformHostViewModel myViewModel_ = null;

        private System.Windows.Forms.GroupBox groupBoxFormatSelection;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioButtonRegion;
        private System.Windows.Forms.RadioButton radioButtonCountryRegion;
        private System.Windows.Forms.RadioButton radioButtonFormat;
        private System.Windows.Forms.Label lblRegion;
        private System.Windows.Forms.Label lblCountryRegion;
        private System.Windows.Forms.Label lblFormat;
        private System.Windows.Forms.Label lblCountryRegionSel;
        private System.Windows.Forms.ComboBox comboBoxCountryRegion;
        private System.Windows.Forms.Label lblFormatSel;
        private System.Windows.Forms.ComboBox comboBoxFormat;
        /// <summary>
        /// Container disposed and cleared in Dispose.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.GroupBox groupBoxAttributes;
        private System.Windows.Forms.Label lblSignalFormatValue;
        private System.Windows.Forms.Label lblMaxRefRateVal;
        private System.Windows.Forms.Label lblMaxResVal;
        private System.Windows.Forms.Label lblMaxRefRate;
        private System.Windows.Forms.Label lblMaxRes;
        private System.Windows.Forms.Label lblSignalFormat;
        private System.Windows.Forms.PictureBox pictureBoxSDTV;
        private System.Windows.Forms.Label lblstrHz;

        /// <summary>
        /// Builds the controls and fills the format and country data once from the aspect in args;
        /// the page starts hidden, and notifications are only subscribed later by Show.
        /// </summary>
        internal FormatSelectionForm(DB_DeviceTVControlArgs args, DBPageWinformHostViewModel _viewModel)
        {
            try
            {
                // AreFieldsNull lets the args object report its own missing fields.
                if (args == null || args.AreFieldsNull())
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Null Parameters: ");
                    // This throw lies inside the try below, so the catch at the end logs it and
                    // the constructor returns with nothing past this point done.
                    throw new System.ArgumentNullException("Null Parameters: ");
                }

                InitializeComponent();
                ResourceManager.ApplyResources(this);

                myViewModel_ = _viewModel;

                iDBAspect = args.iDBAspect;
                // The as-cast yields null when the aspect's shared object is not an SDeviceTV.
                sDeviceTV = iDBAspect.SAspect as SDeviceTV;
                showing = false;

                //Initialize with empty list, and then the lists will be filled in InitializeAvailableSignalFormat()
                stringFormatList = new ArrayList();
                strSignalFormat = new ArrayList();

                // Both flags come from the same TVLocation settings path; Services.TRUE turns the
                // stored setting into a bool.
                bMapTVOutFormatByLocation = Services.TRUE(VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(TVLocation, "MapTVOutFormatByLocation"));
                bHideRegAndCountryRegSelection = Services.TRUE(VELVIVEX.LOG.Foundation.Private.Settings.ReadSetting(TVLocation, "TVDisableRegionAndCountryRegionSelection"));

                // bLocation simply mirrors the location-mapping flag.
                if (bMapTVOutFormatByLocation)
                    bLocation = true;
                else
                    bLocation = false;

                /******************************************************************************
                * Step 1.: Initialize	1). All of available signal format in class member strSignalFormat
                * 					    2). Countries and their corresponding signal formats in countryInfo
                * *****************************************************************************/
                InitializeAvailableSignalFormat();
                // Both this and the call above read sDeviceTV, and UpdateTVAttributes dereferences
                // it directly, so an aspect of the wrong type ends in the catch below.
                InitializeCountryInfo();
                UpdateTVAttributes();

                // Builds ArrayOfSTHCountryNames, which every later lookup by CountryIndex indexes
                // into, so it must run before the page is first shown.
                FillCountries();

                // Handlers are attached only after both combos have been filled, so the fill steps
                // above run without writing to the aspect.
                InitEvents();

                /******************************************************************************
                 * Step 3.: Initialize the notification interface when the form is shown.
                 * 			Any value changed notification will be handled by the method
                 * 			AspectValueChanges(SCCAA newSCCAA).
                 *****************************************************************************/
                tvNotifyAspectValueChanges = new NotifyCCAA(AspectValueChanges);
                ((System.Drawing.Bitmap)pictureBoxSDTV.Image).MakeTransparent(System.Drawing.Color.Yellow);
                // The page stays hidden until the host calls Show.
                this.Hide();

            }
            catch (System.Exception e)
            {
                // Failures are logged and not rethrown, so the host still gets a page object.
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Show this page of the form
        /// </summary>
        /// <param name="nodeToShow"></param>
        public void Show(IDBTreePage nodeToShow)
        {
            // Rebinds the page to the node's aspect and view model, prunes countries against the
            // device's supported formats, shows the control, subscribes to notifications once, and
            // repaints; a disposed page throws instead.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);
            if (nodeToShow == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            // The page follows whichever node is shown, so the aspect passed to the constructor is
            // replaced here.
            iDBAspect = nodeToShow.IDBAspect;
            sDeviceTV = iDBAspect.SAspect as SDeviceTV;
            // The node's controller must be a DB_GraphicsAspectVMController whose Create returns a
            // DBPageWinformHostViewModel.
            myViewModel_ = (DBPageWinformHostViewModel)(nodeToShow.IDBAspectViewModelController as DB_GraphicsAspectVMController).Create();
            
            //show tooltips
            InitToolTips();

            //updating as new information from CM
            UpdateCountryInfo();

            base.Show();

            // The showing flag keeps repeated Show calls from subscribing the same handler more
            // than once; Reset clears it.
            if (!showing)
            {
                showing = true;
                //Setup UI Component Event Handers (No-Member Events) last
                EnableAspectNotification(showing, iDBAspect);
            }
            // When sDeviceTV is null, nullDriver keeps the value from the previous Show.
            if(sDeviceTV !=null)
                nullDriver = sDeviceTV.NullDriver;
            //Cold boot  bug fix for 21988 and 25195:TV page issues after ACE window is maximized
            if (!nullDriver)
            {
                // With a real driver the controls are repainted only when the display is Enabled;
                // otherwise they keep whatever they last showed.
                if (sDeviceTV != null && DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled == sDeviceTV.DeviceInfo.DisplayState)
                {
                    PopulateUI();
                }
            }else
            {
                // With a null driver PopulateUI runs regardless of display state.
                PopulateUI();
            }
        }

        /// <summary>
        /// nodeToHide plays no part; this overload only forwards to Show.
        /// </summary>
        public void Show(IDBTreePage nodeToShow, IDBTreePage nodeToHide)
        {
            if (nodeToShow == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToShow");

            Show(nodeToShow);
        }

        /// <summary>
        /// Hide this page of the form
        /// </summary>
        /// <param name="nodeToHide"></param>
        public void Hide(IDBTreePage nodeToHide)
        {
            // Hiding drops the aspect and unsubscribes through Reset, so the next Show must supply
            // a node again.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);
            if (nodeToHide == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            Reset();
        }

        /// <summary>
        /// nodeToShow plays no part; this overload only forwards to Hide.
        /// </summary>
        public void Hide(IDBTreePage nodeToHide, IDBTreePage nodeToShow)
        {
            if (nodeToHide == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("nodeToHide");

            Hide(nodeToHide);
        }
        /// <summary>
        /// Reports whether country, signal format, selection and setting mode all sit at their
        /// defaults; with no aspect, or a Format that is not accessible to anyone, it counts as at
        /// default. As a side effect it enables the view model's Default button exactly when
        /// something differs.
        /// </summary>
        private bool AtDefault()
        {
            bool atDefault = true;

            if (sDeviceTV != null)
            {
                if (sDeviceTV.Format.Usability.Accessible != Privilege.Nobody)
                {
                    // All four fields must be at default; one differing field makes the whole page
                    // non-default.
                    atDefault = sDeviceTV.Format.Country.AtDefault() &&
                                sDeviceTV.Format.SignalFormat.AtDefault() &&
                                sDeviceTV.Format.Selection.AtDefault() &&
                                sDeviceTV.Format.TVSettingMode.AtDefault();
                }
            }
            //change for bug 71676: add Default_Button_IsEnabled to  enable Default button	            
            if (myViewModel_ != null)
                myViewModel_.Default_Button_IsEnabled = (!atDefault);
            // PopulateUI calls this last, so the Default button follows every repaint.
            return atDefault;
        }

        /// <summary>
        /// Will set the TV configuration by response interesting in the DB
        /// </summary>
        public void  SetDefaults()
        {
            // Restores defaults: country and format come from the system settings, selection and
            // setting mode from their own defaults, and the result is pushed with notifications
            // detached. Failures are logged, not rethrown.
            try
            {
                if (disposed)
                    throw new ObjectDisposedException(FORM_NAME);

                // Works on a local reference so that a replacement of sDeviceTV by a notification
                // cannot switch objects halfway through.
                SDeviceTV s = sDeviceTV;
                if (s != null)
                {
                    //There are no value changed effects of the form here
                    EnableAspectNotification(false, iDBAspect);

                    // These -1 values stay in place if the system country cannot be matched to a
                    // COUNTRYINFO, and are then written as they are.
                    int iDefaultCountry = -1;
                    int iDefaultSignal = -1;
                    //MSSettings method
                    GetCountryAndSignalForMSSettings(ref iDefaultCountry, ref iDefaultSignal);
                    // When Format is not accessible to anyone the fields are left alone, but the
                    // aspect is still pushed by the Put below.
                    if (s.Format.Usability.Accessible != Privilege.Nobody)
                    {
                        s.Format.Country.Requested = iDefaultCountry;
                        s.Format.SignalFormat.Requested = iDefaultSignal;
                        s.Format.Selection.Requested = s.Format.Selection.Default;
                        s.Format.TVSettingMode.Requested = s.Format.TVSettingMode.Default;
                    }

                    // Put runs while notifications are detached, so any change event it raises
                    // does not reach AspectValueChanges and does not repaint the page.
                    s.IAspect.Put(s);

                    //Enable aspect notification
                    EnableAspectNotification(true, iDBAspect);
                }
                else
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Unable to set defaults for Adjustments page, SDeviceTV is null");
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns true unconditionally.
        /// </summary>
        public bool ShowDefault()
        {
			return true;
        }

        /// <summary>
        /// Disposes once; a second call does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a repeated Dispose a no-op.
            if (!disposed)
            {
                // Set before teardown, so an event handler or notification that fires during
                // disposal throws ObjectDisposedException instead of touching half-disposed state.
                disposed = true;

                try
                {
                    if (disposing)
                    {
                        // Reset unsubscribes from the aspect before the components go away.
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
                    // In finally so the base control is disposed even if Reset or the container
                    // throws.
                    base.Dispose(disposing);
                }
            }
        }




        /// <summary>
        /// This function hides the form and its child controls
        /// </summary>
        private void Reset()
        {
            // Hides the control and drops the view model and aspect; called by Hide and Dispose.
            this.Hide();
            this.myViewModel_ = null;
            this.sDeviceTV = null;

            //Note the order is important here, both to avoid null dereferencing
            //and to properly signal the client about the event
            IDBAspect tempDBAspect = iDBAspect;
            // The aspect is copied and the field cleared before unsubscribing, so the unsubscribe
            // still has an aspect to work on and nothing can read the old one through the field
            // afterwards.
            iDBAspect = null;

            // Unsubscribes only when Show subscribed, so a page that was never shown does not
            // reach EnableAspectNotification, which throws on a null aspect.
            if (showing)
            {
                showing = false;
                //Disable child control events
                EnableAspectNotification(showing, tempDBAspect);
            }
        }

        /// <summary>
        /// TooTips to display when the mouse is on one of the components of this page
        /// this method should be called before this.Show(...) because of it displays
        /// one thing at a time .. and this is a time consuming procees
        /// </summary>
        private void InitToolTips()
        {
            // Tooltip texts come from the shared string holder; when it is null no tooltips are
            // added.
            StringHolder stringHolder = DB_DeviceTV.stringHolder;
            if (stringHolder != null)
            {
                DBUI.IDBForm.AddToolTip(this.radioButtonRegion, 
                    stringHolder.GetRegionalOptionToolTip());
                DBUI.IDBForm.AddToolTip(this.radioButtonCountryRegion, 
                    stringHolder.GetCountryRegionToolTip());
                DBUI.IDBForm.AddToolTip(this.radioButtonFormat, 
                    stringHolder.GetSignalFormatToolTip());
            }
        }

        /// <summary>
        /// Rebuilds the country combo and ArrayOfSTHCountryNames from controls named starting with
        /// "label" inside the string holder's "groupBox1" control. Both lists receive the names in
        /// the same order, and only the combo is sorted afterwards, which is why CountryIndex keeps
        /// pointing into the unsorted list.
        /// </summary>
        private void FillCountries()
        {//fill combined box by hardcode country name but this list would order by alphabetic orders
            try
            {
                // BeginUpdate and EndUpdate keep the combo from repainting for every added item.
                this.comboBoxCountryRegion.BeginUpdate();
                this.comboBoxCountryRegion.Items.Clear();

                // Clearing first keeps a second call from doubling the names and shifting every
                // CountryIndex.
                if(ArrayOfSTHCountryNames.Count !=0){
                    ArrayOfSTHCountryNames.Clear();
                }
                StringHolder stringHolder = DB_DeviceTV.stringHolder;
                if (stringHolder != null)
                {
                    foreach (Control control in stringHolder.Controls)
                    {
                        // Only the child named exactly "groupBox1" is read; other children of the
                        // string holder are ignored.
                        if(control.Name.Equals("groupBox1"))
                        {
                            GroupBox countryCollection = (GroupBox) control;
                            foreach(Control cntl in control.Controls){
                                // Any child whose name starts with "label" counts as a country,
                                // and its Text becomes the display name.
                                if (cntl.Name.StartsWith("label"))
                                {
                                    this.comboBoxCountryRegion.Items.Add(cntl.Text);
                                    ArrayOfSTHCountryNames.Add(cntl.Text);
                                }

                            }
                            // Sorting applies to the combo only; for example, names read as Canada
                            // then Austria show in the combo as Austria, Canada, while
                            // ArrayOfSTHCountryNames keeps Canada at 0 and Austria at 1.
                            this.comboBoxCountryRegion.Sorted = true;
                        }
                    }

                }


                // A failure after BeginUpdate skips this EndUpdate and goes straight to the catch
                // below.
                this.comboBoxCountryRegion.EndUpdate();
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }

        }

        /// <summary>
        /// Refills the format combo from stringFormatList and selects the item matching strDefault.
        /// </summary>
        private void FillSignalFormats(string strDefault)
        {
            try
            {
                comboBoxFormat.BeginUpdate();
                comboBoxFormat.Items.Clear();

                // Items go in the same order as stringFormatList, keeping combo indexes and list
                // indexes the same.
                for (int i = 0; i < stringFormatList.Count; i++)
                {
                    comboBoxFormat.Items.Add(stringFormatList[i]);
                }

                //Set default selection
                int index = comboBoxFormat.FindString(strDefault);
                // When strDefault is not in the list the combo is left with no selection after the
                // clear.
                if (-1 != index)
                {
                    comboBoxFormat.SelectedIndex = index;
                }

                comboBoxFormat.EndUpdate();
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Selects the combo entry for a country identifier: the identifier is found in
        /// countryInfo, its CountryIndex gives the name in ArrayOfSTHCountryNames, and the name
        /// selects the combo item, since combo positions are sorted and do not match CountryIndex.
        /// </summary>
        private void UpdateComboBoxCountryRegion(int iCountryLID)
        {

            COUNTRYINFO cultureInfo = new COUNTRYINFO();
            int iIndex = -1;

            try
            {
                //Disable value changed event
                comboBoxCountryRegion.SelectedIndexChanged -= comboBoxCountryRegion_SelectedIndexChanged;
                // The first COUNTRYINFO whose Country_LID matches wins; rows stored with a zero
                // identifier carry their CountryIndex in its place, so such a value also matches
                // here.
                foreach (COUNTRYINFO iterator in countryInfo)
                {
                    cultureInfo = iterator;

                    if (cultureInfo.Country_LID == iCountryLID)
                    {
                        iIndex = cultureInfo.CountryIndex;
                        break;
                    }
                }

                if (-1 != iIndex)
                {
                    string strCountryLanguageRegion = (string)ArrayOfSTHCountryNames[iIndex];
                    // Selecting by item rather than by index is what makes the sorted combo and
                    // the unsorted name list line up.
                    comboBoxCountryRegion.SelectedItem = strCountryLanguageRegion;
                }
                else
                {
                    // An unmatched identifier leaves the previous combo selection as it was.
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to find country according to its CountryLID!!!");
                }
                //Enable value changed event
                comboBoxCountryRegion.SelectedIndexChanged += comboBoxCountryRegion_SelectedIndexChanged;
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Rebuilds the format list for the current mode and selects the entry for iSignalFormat,
        /// with the format handler detached so this repaint does not write SignalFormat back to the
        /// aspect.
        /// </summary>
        private void UpdateComboBoxSignalFormat(int iSignalFormat)
        {
            comboBoxFormat.SelectedIndexChanged -= comboBoxFormat_SelectedIndexChanged;

            // An empty master list means nothing was supported when the page was built, so it is
            // read again from the aspect.
            if (strSignalFormat.Count == 0)
            {
                InitializeAvailableSignalFormat();
            }
            //Refresh the strFormatList with current values
            RefreshStringFormatList();

            // Stays at its initial value when iSignalFormat is not one of the eighteen single
            // flags.
            string strSignal = string.Empty;

            GetCurrentSignalFormatString(iSignalFormat, ref strSignal);

            FillSignalFormats(strSignal);

            // Reattached only after the selection is in place, so user changes are written again
            // from here on.
            comboBoxFormat.SelectedIndexChanged += comboBoxFormat_SelectedIndexChanged;
        }

        /// <summary>
        /// Wires user-driven events; the format radio button's CheckedChanged is wired separately
        /// in InitializeComponent.
        /// </summary>
        private void InitEvents()
        {
            //This function is used to set the event handlers and delegates for the controls
            this.comboBoxCountryRegion.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountryRegion_SelectedIndexChanged);
            this.comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
            this.radioButtonCountryRegion.Click += new System.EventHandler(this.radioButton_Clicked);
            this.radioButtonFormat.Click += new System.EventHandler(this.radioButton_Clicked);
            this.radioButtonRegion.Click += new System.EventHandler(this.radioButton_Clicked);
        }

        /// <summary>
        /// Event process when item of combox "Country/Region" changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxCountryRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Narrows the format list to the newly selected country and then writes that country's
            // identifier; setting the format combo's selection during the refill can raise
            // comboBoxFormat_SelectedIndexChanged, which writes and pushes the country's default
            // format first.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

			RefreshSelectedCountrySignalFormatList();
			ComboBoxSelectedIndexChanged(ComboBoxType.CountryRegion, comboBoxCountryRegion.SelectedIndex);
        }

        /// <summary>
        /// Event process when item of combobox "Format" changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Turns the selected item back into its flag and writes it as the requested signal
            // format.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

			int signalFormat = GetSignalFormatValue(comboBoxFormat.SelectedIndex);
			ComboBoxSelectedIndexChanged(ComboBoxType.SignalFormat, signalFormat);
        }
        /// <summary>
        /// Event process when one of the three radio button be checked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButton_Clicked(object sender, EventArgs e)
        {
            // Enables or disables the country combo, rebuilds the format list for the chosen mode,
            // then records the mode through RadioButtonClicked.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            // A sender name that matches no case below leaves this at 0, so it is handled like the
            // Region button.
            int iRadioButtonType = 0;

            switch (((RadioButton)sender).Name)
            {
                // Region mode: the country comes from the system, so the combo is locked.
                case "radioButtonRegion":
                    {// Clear selection
                        comboBoxCountryRegion.Enabled = false;
                        iRadioButtonType = 0;
                    }
                    break;
                case "radioButtonCountryRegion":
                    {
                        // The format list is narrowed to the selected country before the combo is
                        // enabled.
                        RefreshSelectedCountrySignalFormatList();

                        comboBoxCountryRegion.Enabled = true;
                        iRadioButtonType = 1;
                    }
                    break;
                case "radioButtonFormat":
                    {
                        comboBoxCountryRegion.Enabled = false;

                        iRadioButtonType = 2;
                        // Shows every format the device supports while trying to keep the format
                        // that was selected.
                        RefreshAllSignalFormatsList();
                    }
                    break;
            }

            // Runs after the controls are updated, so the aspect write reflects the mode just
            // chosen.
            RadioButtonClicked(iRadioButtonType);
        }

        /// <summary>
        /// Whenever the explicit-format button loses its check, the country combo is enabled again;
        /// the click handlers then set its final state for the button clicked.
        /// </summary>
        private void radioButtonFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            if (radioButtonFormat.Checked == false)
            {
                comboBoxCountryRegion.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the selection mode 0, 1 or 2 to the aspect and pushes it; any other value is
        /// ignored.
        /// </summary>
        private void RadioButtonClicked(int iRadioButtonType)
        {
            SDeviceTV localSDeviceTV = sDeviceTV;
            try
            {
                if (localSDeviceTV != null)
                {
                    // Only the three known modes reach the aspect.
                    if ((iRadioButtonType == 0) || (iRadioButtonType == 1) || (iRadioButtonType == 2))
                    {
                        localSDeviceTV.Format.Selection.Requested = iRadioButtonType;
                        // Modes 1 and 2 are both user modes; only 0 is regional.
                        if (!localSDeviceTV.Format.Selection.Requested.Equals(0))
                        {//User Mode
                            localSDeviceTV.Format.TVSettingMode.Requested = USER_MODE;
                        }
                        else
                        {//Region
                            localSDeviceTV.Format.TVSettingMode.Requested = REGIONAL;

                            //MS Settings
                            int iCountryLID = -1;
                            int iSignalFormat = -1;
                            // Regional mode also writes the country and its default format as
                            // resolved from the system settings; if that lookup fails both are
                            // written as -1.
                            GetCountryAndSignalForMSSettings(ref iCountryLID, ref iSignalFormat);

                            localSDeviceTV.Format.Country.Requested = iCountryLID;
                            localSDeviceTV.Format.SignalFormat.Requested = iSignalFormat;
                        }

                        // Pushes with notifications attached, so the resulting change can come
                        // back through AspectValueChanges and repaint the page.
                        localSDeviceTV.IAspect.Put(localSDeviceTV);
                    }//if ((iRadioButtonType == 0) || (iRadioButtonType == 1) || (iRadioButtonType == 2))
                }//if(localSDeviceTV != null )
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Writes one combo's choice to the aspect and pushes it; for SignalFormat the index
        /// argument already holds the format flag, not a combo position.
        /// </summary>
        private void ComboBoxSelectedIndexChanged(ComboBoxType comboBoxType, int index)
        {
            SDeviceTV localSDeviceTV = sDeviceTV;
            try
            {
                if (localSDeviceTV != null)
                {
                    switch (comboBoxType)
                    {
                        case ComboBoxType.CountryRegion:
                            {
                                // The index argument is not used for countries; the identifier is
                                // looked up again from the current combo selection and is -1 when
                                // nothing matches.
                                localSDeviceTV.Format.Country.Requested = GetCountryLanguageID();
                            }
                            break;
                        case ComboBoxType.SignalFormat:
                            {
                                localSDeviceTV.Format.SignalFormat.Requested = index;
                            }
                            break;
                        default:
                            {
                                // Caught by the catch below and logged, so nothing is pushed for
                                // an unknown type.
                                throw new System.Exception("Unknown ComboBox type!");
                            }
                    }
                    localSDeviceTV.IAspect.Put(localSDeviceTV);
                }//if(localSDeviceTV != null )
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns the Country_LID of the country selected in the combo, or -1 when there is no
        /// selection or no matching COUNTRYINFO.
        /// </summary>
        private int GetCountryLanguageID()
        {
            int iLCID = -1;

            COUNTRYINFO cultureInfo = new COUNTRYINFO();

            try
            {
                // With no combo selection this throws, and the catch below turns it into a -1
                // result.
                int iSelectedCountryIndex = GetSelectedCountryIndex();

                foreach (COUNTRYINFO iterator in countryInfo)
                {
                    cultureInfo = iterator;

                    if (cultureInfo.CountryIndex == iSelectedCountryIndex)
                    {
                        iLCID = cultureInfo.Country_LID;
                        break;
                    }
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }

            return iLCID;
        }

        /// <summary>
        /// Replaces the format list with every supported format and reselects the format that was
        /// selected before; with no selection it logs an error and leaves the list as it was.
        /// </summary>
        private void RefreshAllSignalFormatsList()
        {
            int iSelectedIndex = comboBoxFormat.SelectedIndex;
            if (-1 != iSelectedIndex)
            {
                // The string is read before the list is cleared, since the combo index is only
                // valid against the current list.
                string strTempSignalFormat = (string)stringFormatList[iSelectedIndex];

                // Copies strSignalFormat entry by entry, so later edits to stringFormatList never
                // touch the master list.
                stringFormatList.Clear();
                for (int i = 0; i < strSignalFormat.Count; i++)
                {
                    stringFormatList.Add(strSignalFormat[i]);
                }

                // If the master list lacks the previous format, the combo ends with no selection.
                FillSignalFormats(strTempSignalFormat);
            }
            else
            {
                LogMessages.LogError("Failed to get selected index from Format ComboBox!");
            }
        }

        /// <summary>
        /// Restricts the format list to the selected country's formats and selects that country's
        /// default format in the combo.
        /// </summary>
        private void RefreshSelectedCountrySignalFormatList()
        {
            bool bFound = false;
            COUNTRYINFO cultureInfo = new COUNTRYINFO();

            try
            {
                string strDefaultFormat = string.Empty;

                int iSelectedCountryIndex = GetSelectedCountryIndex();
                foreach (COUNTRYINFO iterator in countryInfo)
                {
                    cultureInfo = iterator;

                    if (cultureInfo.CountryIndex == iSelectedCountryIndex)
                    {
                        bFound = true;

                        // Uses the country's mask after pruning, so only formats the device
                        // supports appear.
                        GetSignalFormatList(cultureInfo.signalFormat);
                        // If the default flag matches no case, strDefaultFormat stays empty.
                        GetDefaultFormatString(cultureInfo.defaultFormat, ref strDefaultFormat);

                        FillSignalFormats(strDefaultFormat);
                        break;
                    }
                }

                if (!bFound)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to locate current COUNTRYINFO object!!!");
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }

        }

        /// <summary>
        /// Rebuilds only stringFormatList for the current mode; filling the combo is left to the
        /// caller, UpdateComboBoxSignalFormat.
        /// </summary>
        private void RefreshStringFormatList()
        {
            try
            {
                // Region and country/region modes both list the selected country's formats; only
                // the explicit-format mode lists all supported formats.
                if (!radioButtonFormat.Checked)
                {
                    bool bFound = false;
                    COUNTRYINFO cultureInfo = new COUNTRYINFO();
                    int iSelectedCountryIndex = GetSelectedCountryIndex();

                    foreach (COUNTRYINFO iterator in countryInfo)
                    {
                        cultureInfo = iterator;

                        if (cultureInfo.CountryIndex == iSelectedCountryIndex)
                        {
                            bFound = true;
                            GetSignalFormatList(cultureInfo.signalFormat);

                            break;
                        }
                    }

                    if (!bFound)
                    {
                        VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to locate current COUNTRYINFO object!!!");
                    }

                }
                else
                {
                    stringFormatList.Clear();
                    for (int i = 0; i < strSignalFormat.Count; i++)
                    {
                        stringFormatList.Add(strSignalFormat[i]);
                    }
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns the index of the selected country within our array of countries
        /// </summary>
        /// <returns></returns>
        private int GetSelectedCountryIndex()
        {
            // Maps the sorted combo selection back to its position in ArrayOfSTHCountryNames by
            // name; with the Austria/Canada example, selecting combo index 0 (Austria) returns 1.
            int iCountryIndex = -1;

            // SelectedIndex is -1 when nothing is selected, and indexing Items with -1 throws;
            // every caller either checks first or sits inside a try.
            string strName = (string)comboBoxCountryRegion.Items[comboBoxCountryRegion.SelectedIndex];

            // -1 when the name is not in the list.
            iCountryIndex = ArrayOfSTHCountryNames.IndexOf(strName);
            return iCountryIndex;
        }

        /// <summary>
        /// Rebuilds stringFormatList from a format mask, one name per set bit in fixed flag order;
        /// for example 0x0041 gives M/NTSC then G/PAL. A mask of 0 leaves the list empty.
        /// </summary>
        private void GetSignalFormatList(int availableSignalFormat)
        {
            stringFormatList.Clear();

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
            {
                stringFormatList.Add("M/NTSC");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
            {
                stringFormatList.Add("M(Japan)/NTSC");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
            {
                stringFormatList.Add("N/NTSC");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
            {
                stringFormatList.Add("B/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
            {
                stringFormatList.Add("COMB N/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
            {
                stringFormatList.Add("D/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
            {
                stringFormatList.Add("G/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
            {
                stringFormatList.Add("H/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
            {
                stringFormatList.Add("I/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
            {
                stringFormatList.Add("K/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
            {
                stringFormatList.Add("K1/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
            {
                stringFormatList.Add("L/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
            {
                stringFormatList.Add("M/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
            {
                stringFormatList.Add("N/PAL");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
            {
                stringFormatList.Add("D/SECAM");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
            {
                stringFormatList.Add("K/SECAM");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
            {
                stringFormatList.Add("K1/SECAM");
            }

            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
            {
                stringFormatList.Add("L/SECAM");
            }
        }

        /// <summary>
        /// Names a single default flag; anything that is not exactly one of the eighteen flags,
        /// such as 0x0048, leaves strDefaultFormat unchanged.
        /// </summary>
        private void GetDefaultFormatString(int defSignalFormat, ref string strDefaultFormat)
        {
            switch (defSignalFormat)
            {
                case CWDDEDI_VIDEO_FORMAT_NTSC_M:
                    {
                        strDefaultFormat = "M/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN:
                    {
                        strDefaultFormat = "M(Japan)/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_N:
                    {
                        strDefaultFormat = "N/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_B:
                    {
                        strDefaultFormat = "B/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_COMB_N:
                    {
                        strDefaultFormat = "COMB N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_D:
                    {
                        strDefaultFormat = "D/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_G:
                    {
                        strDefaultFormat = "G/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_H:
                    {
                        strDefaultFormat = "H/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_I:
                    {
                        strDefaultFormat = "I/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K:
                    {
                        strDefaultFormat = "K/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K1:
                    {
                        strDefaultFormat = "K1/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_L:
                    {
                        strDefaultFormat = "L/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_M:
                    {
                        strDefaultFormat = "M/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_N:
                    {
                        strDefaultFormat = "N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_D:
                    {
                        strDefaultFormat = "D/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K:
                    {
                        strDefaultFormat = "K/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K1:
                    {
                        strDefaultFormat = "K1/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_L:
                    {
                        strDefaultFormat = "L/SECAM";
                        break;
                    }
            }
        }

        /// <summary>
        /// Same mapping as GetDefaultFormatString, used for the aspect's current signal format;
        /// combined or unknown values leave the string unchanged.
        /// </summary>
        private void GetCurrentSignalFormatString(int currSignalFormat, ref string strCurrSignalFormat)
        {
            switch (currSignalFormat)
            {
                case CWDDEDI_VIDEO_FORMAT_NTSC_M:
                    {
                        strCurrSignalFormat = "M/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN:
                    {
                        strCurrSignalFormat = "M(Japan)/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_N:
                    {
                        strCurrSignalFormat = "N/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_B:
                    {
                        strCurrSignalFormat = "B/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_COMB_N:
                    {
                        strCurrSignalFormat = "COMB N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_D:
                    {
                        strCurrSignalFormat = "D/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_G:
                    {
                        strCurrSignalFormat = "G/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_H:
                    {
                        strCurrSignalFormat = "H/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_I:
                    {
                        strCurrSignalFormat = "I/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K:
                    {
                        strCurrSignalFormat = "K/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K1:
                    {
                        strCurrSignalFormat = "K1/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_L:
                    {
                        strCurrSignalFormat = "L/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_M:
                    {
                        strCurrSignalFormat = "M/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_N:
                    {
                        strCurrSignalFormat = "N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_D:
                    {
                        strCurrSignalFormat = "D/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K:
                    {
                        strCurrSignalFormat = "K/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K1:
                    {
                        strCurrSignalFormat = "K1/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_L:
                    {
                        strCurrSignalFormat = "L/SECAM";
                        break;
                    }
            }
        }

        /// <summary>
        /// Reverse of the name mapping: returns the flag for the list entry at selectedIndex, or -1
        /// for a name outside the eighteen.
        /// </summary>
        private int GetSignalFormatValue(int selectedIndex)
        {
            int signalFormat = -1;
            // Reads from stringFormatList rather than the combo, relying on both holding the same
            // items in the same order.
            string strSelectedSignalFormat = (string)stringFormatList[selectedIndex];
            switch (strSelectedSignalFormat)
            {
                case "M/NTSC":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M;
                        break;
                    }

                case "M(Japan)/NTSC":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
                        break;
                    }
                case "N/NTSC":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_N;
                        break;
                    }
                case "B/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_B;
                        break;
                    }
                case "COMB N/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
                        break;
                    }
                case "D/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_D;
                        break;
                    }
                case "G/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_G;
                        break;
                    }

                case "H/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_H;
                        break;
                    }
                case "I/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_I;
                        break;
                    }

                case "K/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K;
                        break;
                    }
                case "K1/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K1;
                        break;
                    }
                case "L/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_L;
                        break;
                    }
                case "M/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_M;
                        break;
                    }

                case "N/PAL":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_PAL_N;
                        break;
                    }
                case "D/SECAM":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_D;
                        break;
                    }
                case "K/SECAM":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K;
                        break;
                    }
                case "K1/SECAM":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
                        break;
                    }

                case "L/SECAM":
                    {
                        signalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_L;
                        break;
                    }
            }
            return signalFormat;
        }

        /// <summary>
        /// Reads sDeviceTV.CountryFormatInfo, a rectangular table with four columns per row, into
        /// one COUNTRYINFO per row.
        /// </summary>
        private void InitializeCountryInfo()
        {
            try
            {
                countryInfo = new ArrayList();

                // With four columns, Length divided by 4 is the row count; a 10 by 4 table has
                // Length 40 and gives 10 rows.
                int rows = sDeviceTV.CountryFormatInfo.Length / 4;

                int i;
                int j = 0;
                for (i = 0; i < rows; i++)
                {
                    COUNTRYINFO info = new COUNTRYINFO();

                    // Column order is CountryIndex, Country_LID, supported format mask, default
                    // format flag.
                    info.CountryIndex = sDeviceTV.CountryFormatInfo[i, j];

                    j++;
                    info.Country_LID = sDeviceTV.CountryFormatInfo[i, j];
                    // A zero identifier is replaced by the row's CountryIndex, so every row has a
                    // non-zero identifier unless its index is also 0.
                    if (info.Country_LID == 0)
                    {
                        info.Country_LID = info.CountryIndex;
                    }

                    j++;
                    info.signalFormat = sDeviceTV.CountryFormatInfo[i, j];

                    j++;
                    info.defaultFormat = sDeviceTV.CountryFormatInfo[i, j];

                    // The column counter restarts for the next row.
                    j = 0;

                    countryInfo.Add(info);
                    // Assigning null compiles only for a reference type, so COUNTRYINFO is a class
                    // and the list holds the same objects that later code changes in place.
                    info = null;
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Reads the device's supported-format mask into iSupportSignalFormat and, when it is
        /// non-zero, prunes the country data against it.
        /// </summary>
        private void UpdateCountryInfo()
        {
            try
            {
                SDeviceTV localSDeviceTV = sDeviceTV;

                if (localSDeviceTV != null)
                {
                    iSupportSignalFormat = localSDeviceTV.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;

                    // A zero mask skips pruning; PopulateUI retries later while the cached value
                    // is still 0.
                    if (iSupportSignalFormat > 0)
                    {
                        UpdateCountrySignalFormat();
                    }
                }
                else
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to get shared DeviceTV aspect!");
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Removes from the combo every country sharing no format with the device, narrows the
        /// other countries' masks to the supported formats, replaces defaults the device cannot
        /// drive, then reselects the previously selected country.
        /// </summary>
        private void UpdateCountrySignalFormat()
        {
            try
            {
                int iCurrentIndex = -1;
                // The selection is saved by name index first, since removing items can shift or
                // clear it.
                int iCombSelectedIndex = comboBoxCountryRegion.SelectedIndex;

                if (-1 != iCombSelectedIndex)
                {
                    iCurrentIndex = GetSelectedCountryIndex();
                }

                foreach (COUNTRYINFO iterator in countryInfo)
                {
                    COUNTRYINFO tempCountryInfo = iterator;
                    // No common format at all, so the country is removed from the combo; its
                    // COUNTRYINFO stays in countryInfo.
                    if ((tempCountryInfo.signalFormat & iSupportSignalFormat) == 0)
                    {
                        int iIndex = tempCountryInfo.CountryIndex;
                        if (iIndex >= 0)
                        {
                            string strCountryLanguageRegion = (string)ArrayOfSTHCountryNames[iIndex];
                            // Removal is by name; removing a name that is already gone does
                            // nothing, so repeated Show calls do not fail here.
                            comboBoxCountryRegion.Items.Remove(strCountryLanguageRegion);
                        }
                        else
                        {
                            VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to get correct index for the current COUNTRYINFO object!");
                        }

                    }
                    else
                    {
                        // Narrowing example: a country mask of 0x0009 (NTSC_M and PAL_B) with a
                        // supported mask of 0x0008 becomes 0x0008; because COUNTRYINFO is a class,
                        // this change sticks in countryInfo.
                        if ((tempCountryInfo.signalFormat & iSupportSignalFormat) != tempCountryInfo.signalFormat)
                        {
                            tempCountryInfo.signalFormat = (tempCountryInfo.signalFormat & iSupportSignalFormat);
                        }

                        // The default is replaced only when it shares no bit with the supported
                        // mask; in the example above the default 0x0001 becomes
                        // FindFirstSupportedDefaultFormat(0x0008), which is PAL_B.
                        if ((tempCountryInfo.defaultFormat & iSupportSignalFormat) == 0)
                        {
                            tempCountryInfo.defaultFormat = FindFirstSupportedDefaultFormat(tempCountryInfo.signalFormat);
                        }

                    }
                }

                //Restore previous selection
                if ((-1 != iCombSelectedIndex) && (-1 != iCurrentIndex))
                {
                    // Reselects by name, so the selection survives even though sorted positions
                    // moved; if that country was just removed, the selection may no longer point
                    // at it.
                    comboBoxCountryRegion.SelectedItem = (string)ArrayOfSTHCountryNames[iCurrentIndex];
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Returns the lowest flag set in the mask, checked in ascending bit order; for 0x0048 this
        /// is PAL_B (0x0008), and for a mask with none of the eighteen bits it returns 0.
        /// </summary>
        private int FindFirstSupportedDefaultFormat(int CurrentCountrySignalFormat)
        {
            int index = 0;

            if (CWDDEDI_VIDEO_FORMAT_NTSC_M == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M))
            {
                index = CWDDEDI_VIDEO_FORMAT_NTSC_M;
            }
            else if (CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN))
            {
                index = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
            }
            else if (CWDDEDI_VIDEO_FORMAT_NTSC_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N))
            {
                index = CWDDEDI_VIDEO_FORMAT_NTSC_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_B == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_B;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_COMB_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_D;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_G == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_G;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_H == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_H;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_I == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_I;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_K;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_K1;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_L;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_M == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_M;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N))
            {
                index = CWDDEDI_VIDEO_FORMAT_PAL_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D))
            {
                index = CWDDEDI_VIDEO_FORMAT_SECAM_D;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K))
            {
                index = CWDDEDI_VIDEO_FORMAT_SECAM_K;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1))
            {
                index = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L))
            {
                index = CWDDEDI_VIDEO_FORMAT_SECAM_L;
            }

            return index;
        }

        /// <summary>
        /// Initialize all of available signal format
        /// </summary>
        private void InitializeAvailableSignalFormat()
        {
            // Appends one name per format flag set in the device's supported-format mask, in fixed
            // flag order; the list is not cleared here, so callers run it only on an empty list.
            try
            {
                SDeviceTV localSDeviceTV = sDeviceTV;
                if (localSDeviceTV != null)
                {
                    int iSignalFormat = localSDeviceTV.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
                    {
                        strSignalFormat.Add("M/NTSC");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
                    {
                        strSignalFormat.Add("M(Japan)/NTSC");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
                    {
                        strSignalFormat.Add("N/NTSC");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
                    {
                        strSignalFormat.Add("B/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
                    {
                        strSignalFormat.Add("COMB N/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
                    {
                        strSignalFormat.Add("D/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
                    {
                        strSignalFormat.Add("G/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
                    {
                        strSignalFormat.Add("H/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
                    {
                        strSignalFormat.Add("I/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
                    {
                        strSignalFormat.Add("K/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
                    {
                        strSignalFormat.Add("K1/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
                    {
                        strSignalFormat.Add("L/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
                    {
                        strSignalFormat.Add("M/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
                    {
                        strSignalFormat.Add("N/PAL");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
                    {
                        strSignalFormat.Add("D/SECAM");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
                    {
                        strSignalFormat.Add("K/SECAM");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
                    {
                        strSignalFormat.Add("K1/SECAM");
                    }

                    if ((iSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
                    {
                        strSignalFormat.Add("L/SECAM");
                    }
                }

            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Resolves the system country to an identifier through location or language, depending on
        /// bLocation, and sets iSignal to that country's default format. Both ref values keep what
        /// the caller passed in when nothing matches, so the callers' -1 sentinels survive.
        /// </summary>
        private void GetCountryAndSignalForMSSettings(ref int iLCID, ref int iSignal)
        {
            bool bFound = false;
            try
            {
                if (!bLocation)
                {
                    GetLCIDPerLanguage(ref iLCID);
                }
                else
                {
                    GetLCIDPerLocation(ref iLCID);
                }


                // The loop does not stop at a match, so if several rows share the identifier the
                // last one's default format wins.
                foreach (COUNTRYINFO iterator in countryInfo)
                {
                    COUNTRYINFO cultureInfo = iterator;

                    if (iLCID == cultureInfo.Country_LID)
                    {
                        iSignal = cultureInfo.defaultFormat;
                        bFound = true;
                    }
                }

                if (!bFound)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to find COUNTRYINFO for the country selected with MS!");
                }
            }
            catch (System.Exception e)
            {
                VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
            }
        }


        /// <summary>
        /// Finds the first specific culture whose locale information string equals the geo
        /// information string for the user's geo ID and whose LCID has a non-zero value under the
        /// 0xfff0 mask; iLCID is left unchanged when none qualifies.
        /// </summary>
        private void GetLCIDPerLocation(ref int iLCID)
        {
            int iGeoID = Kernel32.GetUserGeoID(16);
            int iCch = -1;

            // Called first with a null buffer and size 0, so the return value is the length to
            // allocate for the second call.
            iCch = Kernel32.GetGeoInfo(iGeoID, 5, null, 0, 0);
            System.Text.StringBuilder strCountryLocation = new System.Text.StringBuilder(iCch);

            Kernel32.GetGeoInfo(iGeoID, 5, strCountryLocation, iCch, 0);

            foreach (System.Globalization.CultureInfo culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                // Same two-call pattern per culture; a zero length means that culture has no value
                // and is skipped.
                iCch = Kernel32.GetLocaleInfo(culture.LCID, 7, null, 0);

                if (iCch != 0)
                {
                    System.Text.StringBuilder strTempCountryLocation = new System.Text.StringBuilder(iCch);

                    int iRet = Kernel32.GetLocaleInfo(culture.LCID, 7, strTempCountryLocation, iCch);

                    if (iRet != 0)
                    {
                        // string.Compare returns 0 only for equal strings, so only exact matches
                        // count, and the first culture in enumeration order wins.
                        if ((0 == string.Compare(strTempCountryLocation.ToString(), strCountryLocation.ToString())) && ((culture.LCID & 0xfff0) != 0))
                        {
                            iLCID = culture.LCID;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Takes the display name of the current region and returns the LCID of the first culture
        /// whose display name has a "(" after its first character followed later by that region
        /// name. For example, with region name Canada, "French (Canada)" has "(" at 7 and Canada at
        /// 8, so its LCID is chosen.
        /// </summary>
        private void GetLCIDPerLanguage(ref int iLCID)
        {  
            int iLeftBracketPosition = -1;
            int iRightBracketPosition = -1;
            // The comparison is against display names, so it depends on the display language in
            // use.
            string strRegionalSetting = System.Globalization.RegionInfo.CurrentRegion.DisplayName;

            //Search for the country name in the culture info with no repetition
            foreach (System.Globalization.CultureInfo culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
            {
                string strTemp = culture.DisplayName;

                iLeftBracketPosition = strTemp.IndexOf("(");
                if (iLeftBracketPosition > 0)
                {
                    // The search starts at the bracket, so the region name must appear inside or
                    // after the parenthesized part, not before it.
                    iRightBracketPosition = strTemp.IndexOf(strRegionalSetting, iLeftBracketPosition);

                    if (iRightBracketPosition > 0)
                    {
                        iLCID = culture.LCID;
                        break;
                    }
                }
                // Positions are reset after every culture that did not match, so after a full loop
                // without a match both are -1 and the error below is logged.
                iLeftBracketPosition = iRightBracketPosition = -1;
            }

            // A match ends the loop with both positions positive, so this logs only when no
            // culture matched and iLCID is left unchanged.
            if ((-1 == iLeftBracketPosition) || (-1 == iRightBracketPosition))
            {
                VELVIVEX.LOG.Foundation.LogMessages.LogError("Failed to find appropriate country name according to the MS Language- Country/Region settings!!!");
            }
        }

        /// <summary>
        /// Repaints the page from the aspect: attributes, radio buttons and combo states for the
        /// stored selection, then the country and format combos, and finally the Default button
        /// state. Regional mode also writes system-derived country and format the first time.
        /// </summary>
        private void PopulateUI()
        {
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);

            // Update any other values as necessary
            UpdateTVAttributes();

            // When the regional and country/region choices are hidden, the else branch forces the
            // explicit-format mode instead.
            if (!bHideRegAndCountryRegSelection)
            {
                // Selection values 0, 1 and 2 match the radio buttons in the order Region,
                // Country/Region, Format; any other value leaves the radio buttons as they were.
                switch (sDeviceTV.Format.Selection.Requested)
                {
                    case 0:
                        {
                            radioButtonRegion.Checked = true;
                            comboBoxCountryRegion.Enabled = false;

                            // Only on the first repaint is the country and format taken from the
                            // system settings in regional mode.
                            if (!bFirstPass)
                            {
                                int iDefaultCountry = -1;
                                int iDefaultSignal = -1;
                                //Disable listener
                                EnableAspectNotification(false, iDBAspect);

                                GetCountryAndSignalForMSSettings(ref iDefaultCountry, ref iDefaultSignal);
                                sDeviceTV.Format.Country.Requested = iDefaultCountry;
                                sDeviceTV.Format.SignalFormat.Requested = iDefaultSignal;

                                // Pushed with the listener detached, so any change event this
                                // raises does not bring this page back into PopulateUI.
                                sDeviceTV.IAspect.Put(sDeviceTV);
                                //Enable listener
                                EnableAspectNotification(true, iDBAspect);
                            }
                        }
                        break;
                    // In country/region mode the user picks the country, so the combo is enabled.
                    case 1:
                        {
                            radioButtonCountryRegion.Checked = true;
                            comboBoxCountryRegion.Enabled = true;
                        }
                        break;
                    case 2:
                        {
                            radioButtonFormat.Checked = true;
                            comboBoxCountryRegion.Enabled = false;
                        }
                        break;
                    default:
                        break;
                }
            }
            else//In case that one doesn't want to show the regiona and country-region radio button selection
            {
                // Both regional choices are disabled and unchecked, leaving the explicit-format
                // mode as the only one.
                radioButtonRegion.Enabled = false;
                radioButtonRegion.Checked = false;

                radioButtonCountryRegion.Enabled = false;
                radioButtonCountryRegion.Checked = false;

                radioButtonFormat.Checked = true;   //Only User Mode is available
                radioButtonFormat.Enabled = true;

                comboBoxCountryRegion.Enabled = false;
                sDeviceTV.Format.TVSettingMode.Requested = USER_MODE;
                sDeviceTV.Format.Selection.Requested = 2;
                // This push happens with notifications attached, on every repaint while the
                // choices are hidden.
                sDeviceTV.IAspect.Put(sDeviceTV);
            }

            // The supported mask can still be 0 when the first data was read without a working
            // driver, so it is read again and the countries pruned on this repaint.
            if (0 == iSupportSignalFormat)		//Because of null dashboard, only first step initialization has been done,
            {							//and this initialization must be done again the first time of clicking the page
                iSupportSignalFormat = sDeviceTV.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
                UpdateCountryInfo();
            }

            //Update the country/Language Region and Signal detect form combobox.
            UpdateComboBoxCountryRegion(sDeviceTV.Format.Country.Requested);
            // The country combo is updated first, because in the two country-based modes the
            // format list is built from the selected country.
            UpdateComboBoxSignalFormat(sDeviceTV.Format.SignalFormat.Requested);

            // Set after the combos are filled, so the one-time regional write above cannot happen
            // again.
            bFirstPass = true;

            // With exactly one available format there is nothing to pick, so the format combo is
            // locked.
            if (1 == stringFormatList.Count)
            {
                comboBoxFormat.Enabled = false;
            }
            else
            {
                comboBoxFormat.Enabled = true;
            }
            // Runs last so the Default button reflects the values just written.
            AtDefault();
        }

        /// <summary>
        /// Shows the requested signal format, the maximum refresh rate and the maximum resolution
        /// in the attributes group.
        /// </summary>
        private void UpdateTVAttributes()
        {
            SDeviceTV localSDeviceTV = sDeviceTV;
            // A value that is not one of the eighteen single flags leaves the label's previous
            // text.
            switch (localSDeviceTV.Format.SignalFormat.Requested)
            {
                case CWDDEDI_VIDEO_FORMAT_NTSC_M:
                    {
                        lblSignalFormatValue.Text = "M/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN:
                    {
                        lblSignalFormatValue.Text = "M(Japan)/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_NTSC_N:
                    {
                        lblSignalFormatValue.Text = "N/NTSC";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_B:
                    {
                        lblSignalFormatValue.Text = "B/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_COMB_N:
                    {
                        lblSignalFormatValue.Text = "COMB N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_D:
                    {
                        lblSignalFormatValue.Text = "D/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_G:
                    {
                        lblSignalFormatValue.Text = "G/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_H:
                    {
                        lblSignalFormatValue.Text = "H/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_I:
                    {
                        lblSignalFormatValue.Text = "I/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K:
                    {
                        lblSignalFormatValue.Text = "K/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_K1:
                    {
                        lblSignalFormatValue.Text = "K1/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_L:
                    {
                        lblSignalFormatValue.Text = "L/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_M:
                    {
                        lblSignalFormatValue.Text = "M/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_PAL_N:
                    {
                        lblSignalFormatValue.Text = "N/PAL";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_D:
                    {
                        lblSignalFormatValue.Text = "D/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K:
                    {
                        lblSignalFormatValue.Text = "K/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_K1:
                    {
                        lblSignalFormatValue.Text = "K1/SECAM";
                        break;
                    }
                case CWDDEDI_VIDEO_FORMAT_SECAM_L:
                    {
                        lblSignalFormatValue.Text = "L/SECAM";
                        break;
                    }
            }
            // The rate is joined with the unit label's text, so a MaxReportedRR of 60 with
            // lblstrHz showing Hz reads "60 Hz".
            lblMaxRefRateVal.Text = localSDeviceTV.ScreenAdjustment.TVInfoCtrl.Requested.MaxReportedRR + " " + lblstrHz.Text;
            lblMaxResVal.Text = localSDeviceTV.ScreenAdjustment.TVInfoCtrl.Requested.MaxReportedRes;

            if (DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled == localSDeviceTV.DeviceInfo.DisplayState)
            {
                groupBoxAttributes.Enabled = true;
            }
            else
            {
                groupBoxAttributes.Enabled = true;
            }
        }

        /// <summary>
        /// Helper function to enable or disable the AspectValueChanges Method from
        /// notification from IDBAspect
        /// </summary>
        /// <param name="enable"> If true, will enable AspectValueChanges Method from
        /// notification from IDBAspect, else no will be able notifications will be received
        /// </param>
        private void EnableAspectNotification(bool enable, IDBAspect myIDBAspect)
        {
            // Throws through ReportNullArgumentAndThrowException when there is no aspect, so
            // callers that can run after Reset, such as Reset itself, check first.
            if (myIDBAspect == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("myIDBAspect");

            if (enable)
                myIDBAspect.ValueChanges += tvNotifyAspectValueChanges;
            else
                myIDBAspect.ValueChanges -= tvNotifyAspectValueChanges;
        }

        /// <summary>
        /// Notification handler: while the page is shown, a strictly newer SDeviceTV replaces the
        /// current one, is stored back on the IDBAspect, and repaints the page when the display is
        /// Enabled. Older or equal snapshots are ignored.
        /// </summary>
        private void AspectValueChanges(INamed sender, SCCAA newSCCAA)
        {
            SAspect newSAspect = newSCCAA as SAspect;

            // Notifications that arrive after disposal throw instead of touching disposed
            // controls.
            if (disposed)
                throw new ObjectDisposedException(FORM_NAME);
            if (newSAspect == null)
                VELVIVEX.LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("newSAspect");

            // While hidden the page ignores notifications; the next Show rebinds to the node's
            // aspect anyway.
            if (showing)
            {
                try
                {
                    SDeviceTV newSDeviceTV = newSAspect as SDeviceTV;

                    if (newSDeviceTV == null)
                        VELVIVEX.LOG.Foundation.LogMessages.LogError("Invalid SDeviceTV");

                    else if (newSDeviceTV.IsNewerThan(sDeviceTV) == true)
                    {
                        // The newer snapshot becomes the page's working copy and is written back
                        // to the IDBAspect, so both point to the same object.
                        sDeviceTV = newSDeviceTV;
                        iDBAspect.SAspect = sDeviceTV;

                        // With a non-Enabled display the snapshot is kept, but the controls are
                        // not repainted until a later notification or Show.
                        if (DeviceProperty.Graphics.Shared.DevicePropertyState.Enabled == sDeviceTV.DeviceInfo.DisplayState)
                        {
                            PopulateUI();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    VELVIVEX.LOG.Foundation.LogMessages.Exception(e);
                }
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormatSelectionForm));
            this.groupBoxFormatSelection = new System.Windows.Forms.GroupBox();
            this.comboBoxFormat = new System.Windows.Forms.ComboBox();
            this.lblFormatSel = new System.Windows.Forms.Label();
            this.comboBoxCountryRegion = new System.Windows.Forms.ComboBox();
            this.lblCountryRegionSel = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblFormat = new System.Windows.Forms.Label();
            this.lblCountryRegion = new System.Windows.Forms.Label();
            this.lblRegion = new System.Windows.Forms.Label();
            this.radioButtonFormat = new System.Windows.Forms.RadioButton();
            this.radioButtonCountryRegion = new System.Windows.Forms.RadioButton();
            this.radioButtonRegion = new System.Windows.Forms.RadioButton();
            this.groupBoxAttributes = new System.Windows.Forms.GroupBox();
            this.lblstrHz = new System.Windows.Forms.Label();
            this.lblSignalFormatValue = new System.Windows.Forms.Label();
            this.lblMaxRefRateVal = new System.Windows.Forms.Label();
            this.lblMaxResVal = new System.Windows.Forms.Label();
            this.lblMaxRefRate = new System.Windows.Forms.Label();
            this.lblMaxRes = new System.Windows.Forms.Label();
            this.lblSignalFormat = new System.Windows.Forms.Label();
            this.pictureBoxSDTV = new System.Windows.Forms.PictureBox();
            this.groupBoxFormatSelection.SuspendLayout();
            this.panel1.SuspendLayout();
            this.groupBoxAttributes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxFormatSelection
            // 
            this.groupBoxFormatSelection.Controls.Add(this.comboBoxFormat);
            this.groupBoxFormatSelection.Controls.Add(this.lblFormatSel);
            this.groupBoxFormatSelection.Controls.Add(this.comboBoxCountryRegion);
            this.groupBoxFormatSelection.Controls.Add(this.lblCountryRegionSel);
            this.groupBoxFormatSelection.Controls.Add(this.panel1);
            this.groupBoxFormatSelection.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxFormatSelection, "groupBoxFormatSelection");
            this.groupBoxFormatSelection.Name = "groupBoxFormatSelection";
            this.groupBoxFormatSelection.TabStop = false;
            // 
            // comboBoxFormat
            // 
            this.comboBoxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.Name = "comboBoxFormat";
            // 
            // lblFormatSel
            // 
            resources.ApplyResources(this.lblFormatSel, "lblFormatSel");
            this.lblFormatSel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.lblFormatSel.Name = "lblFormatSel";
            // 
            // comboBoxCountryRegion
            // 
            resources.ApplyResources(this.comboBoxCountryRegion, "comboBoxCountryRegion");
            this.comboBoxCountryRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCountryRegion.Name = "comboBoxCountryRegion";
            // 
            // lblCountryRegionSel
            // 
            this.lblCountryRegionSel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCountryRegionSel, "lblCountryRegionSel");
            this.lblCountryRegionSel.Name = "lblCountryRegionSel";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblFormat);
            this.panel1.Controls.Add(this.lblCountryRegion);
            this.panel1.Controls.Add(this.lblRegion);
            this.panel1.Controls.Add(this.radioButtonFormat);
            this.panel1.Controls.Add(this.radioButtonCountryRegion);
            this.panel1.Controls.Add(this.radioButtonRegion);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // lblFormat
            // 
            this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // lblCountryRegion
            // 
            this.lblCountryRegion.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblCountryRegion, "lblCountryRegion");
            this.lblCountryRegion.Name = "lblCountryRegion";
            // 
            // lblRegion
            // 
            this.lblRegion.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblRegion, "lblRegion");
            this.lblRegion.Name = "lblRegion";
            // 
            // radioButtonFormat
            // 
            resources.ApplyResources(this.radioButtonFormat, "radioButtonFormat");
            this.radioButtonFormat.Name = "radioButtonFormat";
            this.radioButtonFormat.CheckedChanged += new System.EventHandler(this.radioButtonFormat_CheckedChanged);
            // 
            // radioButtonCountryRegion
            // 
            resources.ApplyResources(this.radioButtonCountryRegion, "radioButtonCountryRegion");
            this.radioButtonCountryRegion.Name = "radioButtonCountryRegion";
            // 
            // radioButtonRegion
            // 
            resources.ApplyResources(this.radioButtonRegion, "radioButtonRegion");
            this.radioButtonRegion.Name = "radioButtonRegion";
            // 
            // groupBoxAttributes
            // 
            this.groupBoxAttributes.Controls.Add(this.lblstrHz);
            this.groupBoxAttributes.Controls.Add(this.lblSignalFormatValue);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRefRateVal);
            this.groupBoxAttributes.Controls.Add(this.lblMaxResVal);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRefRate);
            this.groupBoxAttributes.Controls.Add(this.lblMaxRes);
            this.groupBoxAttributes.Controls.Add(this.lblSignalFormat);
            this.groupBoxAttributes.Controls.Add(this.pictureBoxSDTV);
            this.groupBoxAttributes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.groupBoxAttributes, "groupBoxAttributes");
            this.groupBoxAttributes.Name = "groupBoxAttributes";
            this.groupBoxAttributes.TabStop = false;
            // 
            // lblstrHz
            // 
            resources.ApplyResources(this.lblstrHz, "lblstrHz");
            this.lblstrHz.Name = "lblstrHz";
            // 
            // lblSignalFormatValue
            // 
            this.lblSignalFormatValue.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSignalFormatValue, "lblSignalFormatValue");
            this.lblSignalFormatValue.Name = "lblSignalFormatValue";
            // 
            // lblMaxRefRateVal
            // 
            this.lblMaxRefRateVal.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblMaxRefRateVal, "lblMaxRefRateVal");
            this.lblMaxRefRateVal.Name = "lblMaxRefRateVal";
            // 
            // lblMaxResVal
            // 
            this.lblMaxResVal.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblMaxResVal, "lblMaxResVal");
            this.lblMaxResVal.Name = "lblMaxResVal";
            // 
            // lblMaxRefRate
            // 
            this.lblMaxRefRate.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblMaxRefRate, "lblMaxRefRate");
            this.lblMaxRefRate.Name = "lblMaxRefRate";
            // 
            // lblMaxRes
            // 
            this.lblMaxRes.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblMaxRes, "lblMaxRes");
            this.lblMaxRes.Name = "lblMaxRes";
            // 
            // lblSignalFormat
            // 
            this.lblSignalFormat.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            resources.ApplyResources(this.lblSignalFormat, "lblSignalFormat");
            this.lblSignalFormat.Name = "lblSignalFormat";
            // 
            // pictureBoxSDTV
            // 
            resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
            this.pictureBoxSDTV.Name = "pictureBoxSDTV";
            this.pictureBoxSDTV.TabStop = false;
            // 
            // FormatSelectionForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.groupBoxAttributes);
            this.Controls.Add(this.groupBoxFormatSelection);
            this.Name = FORM_NAME;
            this.groupBoxFormatSelection.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.groupBoxAttributes.ResumeLayout(false);
            this.groupBoxAttributes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
