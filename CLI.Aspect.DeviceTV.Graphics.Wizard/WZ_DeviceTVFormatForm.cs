/*
 * Lets the user choose how a TV output's signal format is picked: from the OS region setting (mode
 * 0), from a chosen country/region (mode 1), or directly from a format list (mode 2). Each choice
 * is written into the shared SDeviceTV aspect through IAspect.Put. Country names come from label
 * texts inside the StringHolder's "groupBox1". For each country, SDeviceTV.CountryFormatInfo
 * supplies an index into that name list, an LCID, a mask of allowed formats and a default format,
 * all filtered against the device's SupportedSignalFormatRange mask. Format strings and
 * CWDDEDI_VIDEO_FORMAT_* bits are translated both ways by parallel tables, so StringFormatList_
 * must stay in the same order as comboBoxFormat's items. The constructor builds every list and
 * wires events last, Populate syncs the controls to the aspect and shows the page, and Destroy
 * hides it and drops the aspect references.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.ResourceManagement.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Wizard
{
    internal sealed class WZ_DeviceTVFormatForm : UserControl
    {		
        #region --- Module declarations ---

        /// <summary>
        /// FORM_NAME is the object name given to ObjectDisposedException by the handlers and
        /// PopulateUI. USER_MODE and REGIONAL are the two values written to
        /// Format.TVSettingMode.Requested; REGIONAL is used only for selection mode 0.
        /// </summary>
        const string FORM_NAME = "FormatSelectionForm";
        const string USER_MODE = "UserMode";
        const string REGIONAL = "Regional";

        // DDX_VIDEO_FORMAT Definition
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M = 0x00000001;
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN = 0x00000002;
        internal const int CWDDEDI_VIDEO_FORMAT_NTSC_N = 0x00000004;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_B = 0x00000008;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N = 0x00000010;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_D = 0x00000020;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_G = 0x00000040;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_H = 0x00000080;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_I = 0x00000100;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K = 0x00000200;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_K1 = 0x00000400;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_L = 0x00000800;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_M = 0x00001000;
        internal const int CWDDEDI_VIDEO_FORMAT_PAL_N = 0x00002000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_D = 0x00004000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K = 0x00008000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K1 = 0x00010000;
        internal const int CWDDEDI_VIDEO_FORMAT_SECAM_L = 0x00020000;
        /// <summary>
        /// The wizard aspect given to the constructor or to Populate; its SAspect is cast to
        /// SDeviceTV to give SDeviceTV_.
        /// </summary>
        private IWZAspect IWZAspect_ = null;
        /// <summary>
        /// Holds one CountryInfo per row of SDeviceTV_.CountryFormatInfo, built by
        /// InitializeCountryInfo. UpdateCountrySignalFormat later narrows the signalFormat and
        /// defaultFormat of these same objects in place.
        /// </summary>
        private ArrayList CountryInfo_ = null;
        /// <summary>
        /// Country names in the order the StringHolder's labels were found, and a
        /// CountryInfo.CountryIndex is a position in this list. comboBoxCountryRegion is sorted, so
        /// combo positions must be mapped through the name text, as GetSelectedCountryIndex does.
        /// </summary>
        private ArrayList ArrayOfSTHCountryNames_ = new ArrayList();
        /// <summary>
        /// Format strings currently offered in comboBoxFormat, in the same order as its items.
        /// GetSignalFormatValue reads this list by combo position, so it must be refilled before or
        /// together with the combo.
        /// </summary>
        private ArrayList StringFormatList_ = null;
        private StringHolder StringHolder_ = null;
        /// <summary>
        /// Shared TV aspect that each selection change writes to. It is null after Destroy, and the
        /// write helpers then skip their work.
        /// </summary>
        private SDeviceTV SDeviceTV_ = null;
        /// <summary>
        /// Settings key path used for both TV settings read in the constructor.
        /// </summary>
        private string[] TVLocation_ = { "TV" };
        /// <summary>
        /// False until PopulateUI has run once. While it is false, region mode (0) pushes the
        /// OS-derived country and format to the aspect.
        /// </summary>
        private bool FirstPass_ = false;
        /// <summary>
        /// All format strings the device supports, in ascending flag order. It is filled from
        /// SupportedSignalFormatRange and copied into StringFormatList_ when the direct format mode
        /// is active.
        /// </summary>
        private ArrayList StrSignalFormat_ = null;
        /// <summary>
        /// Cached device support mask. A value of 0 means it was not read yet or nothing is
        /// supported; UpdateCountryInfo then skips the country filter and PopulateUI reads it
        /// again.
        /// </summary>
        private int ISupportSignalFormat_ = 0;
        private bool Disposed_ = false;

        /// <summary>
        /// Read from settings only when a graphics caste is found and the OS is not below XP;
        /// otherwise false.
        /// </summary>
        private bool  MapTVOutFormatByLocation_;
        /// <summary>
        /// When true, PopulateUI disables the region and country radio buttons and forces mode 2.
        /// </summary>
        private bool  HideRegAndCountryRegSelection_;
        /// <summary>
        /// Chooses how GetCountryAndSignalForMSSettings finds the OS country: true uses the user's
        /// geographic location, false the current region's display name. It becomes true only with
        /// a graphics caste, an OS not below XP and MapTVOutFormatByLocation_ set. When no graphics
        /// caste is found it keeps its initial false.
        /// </summary>
        private bool  Location_ = false;

        private System.ComponentModel.IContainer components = null;
        private PictureBox pictureBoxSDTV;
        private Panel panel1;
        private Label lblFormat;
        private Label lblCountryRegion;
        private Label lblRegion;
        private RadioButton radioButtonFormat;
        private RadioButton radioButtonCountryRegion;
        private RadioButton radioButtonRegion;
        private ComboBox comboBoxFormat;
        private ComboBox comboBoxCountryRegion;
        private Label lblFormatSel;
        private Label lblCountryRegionSel;

        #endregion

        #region --- Public methods ---
        /// <param name="iWZAspect"> IWZAspect</param> 
        /// <param name="stringHolder">stringHolder</param>
        internal WZ_DeviceTVFormatForm(IWZAspect iWZAspect, StringHolder stringHolder)
        {

            // Both arguments are required, and a null one is reported through
            // LogMessages.ReportNullArgumentAndThrowException.
            if (null == iWZAspect)
            {
                LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
            }

            if (null == stringHolder) 
            {
                LogMessages.ReportNullArgumentAndThrowException("stringHolder");
            }
  
            // The controls must exist before resources are applied and before any of the fill
            // methods below touch the combos.
            InitializeComponent();
            ResourceManager.ApplyResources(this);
            
            StringHolder_ = stringHolder;
            IWZAspect_ = iWZAspect;
            // If the aspect is of another type, SDeviceTV_ is null;
            // InitializeAvailableSignalFormat then adds nothing and UpdateCountryInfo logs an
            // error.
            SDeviceTV_ = iWZAspect.SAspect as SDeviceTV;
            StringFormatList_ = new ArrayList();
            StrSignalFormat_ = new ArrayList();
            FirstPass_ = false;
            Disposed_ = false;

            // check for OS before we proceed.
            VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste IGC = null;
            // The graphics caste is reached through the adapter's caste. IGC stays null when
            // ICaste is null or is not an IGraphicsCaste, which also keeps location mapping off.
            SCaste sCaste = iWZAspect.Adapter.Caste.SCaste;
            ICaste iCaste = sCaste.ICaste;
            
            if (null != iCaste)
            {
                IGC = iCaste as VELVIVEX.CLI.Caste.Graphics.Shared.IGraphicsCaste;
            }


            if (null != IGC && !IGC.IsOSTypeBelowXP())
            {
                MapTVOutFormatByLocation_ = Services.TRUE(Settings.ReadSetting(TVLocation_, "MapTVOutFormatByLocation"));
            }
            else
            {
                MapTVOutFormatByLocation_ = false;
            }

            // Read regardless of OS type and used only by PopulateUI.
            HideRegAndCountryRegSelection_ = Services.TRUE(Settings.ReadSetting(TVLocation_, "TVDisableRegionAndCountryRegionSelection"));

            // Example: a graphics caste on XP or later with MapTVOutFormatByLocation set gives
            // Location_ true. The same OS with the setting off, or an OS below XP, gives false.
            if (null != IGC && !IGC.IsOSTypeBelowXP() && MapTVOutFormatByLocation_)
            {
                Location_ = true;
            }
            else if ((null != IGC && !IGC.IsOSTypeBelowXP() && !MapTVOutFormatByLocation_) || (null != IGC && IGC.IsOSTypeBelowXP()))
            {
                Location_ = false;
            }


            // Order matters. StrSignalFormat_ and CountryInfo_ come from the aspect, FillCountries
            // then builds the name list that CountryIndex points into, and only after that can
            // UpdateCountryInfo remove unsupported countries by name.
            InitializeAvailableSignalFormat();
            InitializeCountryInfo();

            FillCountries();

            UpdateCountryInfo();

            // Events are wired after the combos are filled, so the setup above does not run the
            // handlers that write to the aspect.
            InitEvents();

            (pictureBoxSDTV.Image as Bitmap).MakeTransparent(Color.Yellow);
            WZUI.IWZForm.ReSkinPictureBox(pictureBoxSDTV);
        }


        /// <summary>
        /// Populate the WZ_DeviceTVFormatForm using TVAspect Object
        /// </summary>
        /// <param name="iWZAspect"></param>
		internal void Populate (IWZAspect iWZAspect)
		{
            // Can be called again with a different aspect: it replaces both references before
            // syncing the controls. An aspect that is not an SDeviceTV is reported as a null
            // argument.
            if (null == iWZAspect)
			{
				LogMessages.ReportNullArgumentAndThrowException("iWZAspect");
			}

            IWZAspect_ = iWZAspect;
            SDeviceTV_ = IWZAspect_.SAspect as SDeviceTV;
            if (SDeviceTV_ == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("newSAspect");
            }

			// PopulateUI reads the aspect and may write to it, so it runs before the page is
			// brought forward and shown.
			PopulateUI (); 
			this.BringToFront ();
			this.Show ();

		}


        /// <summary>
        /// Hides the page and drops the aspect references without disposing controls or lists. A
        /// later Populate restores the references, while the country and format lists built by the
        /// constructor are kept.
        /// </summary>
        internal void Destroy()
        {
            this.Hide();
            IWZAspect_ = null;
            SDeviceTV_ = null;
        }

        #endregion

        #region --- Private methods ---

        /// <summary>
        /// Disposes the designer container when called from Dispose(); the base Control disposal
        /// handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing_)
        {
            if (disposing_)
            {
                if (null != components)
                    components.Dispose();
            }
            base.Dispose(disposing_);
        }

        /// <summary>
        /// Rebuilds the country combo and ArrayOfSTHCountryNames_ from each child whose name starts
        /// with "label" inside any control named "groupBox1" of the StringHolder, in control order.
        /// The list keeps that order while the combo is sorted, so a name may sit at different
        /// positions in each. For example, labels Spain then Austria give the list [Spain, Austria]
        /// but the combo [Austria, Spain]. Errors are logged, not thrown.
        /// </summary>
        void FillCountries()
        {
            try
            {
                comboBoxCountryRegion.BeginUpdate();
                comboBoxCountryRegion.Items.Clear();
                // Cleared along with the combo so that a second call does not shift the positions
                // that CountryIndex values refer to.
                if (ArrayOfSTHCountryNames_.Count != 0)
                {
                    ArrayOfSTHCountryNames_.Clear();
                }

                foreach (Control control1 in StringHolder_.Controls)
                {
                    if (control1.Name.Equals("groupBox1"))
                    {
                        GroupBox groupBox1 = (GroupBox)control1;  
                        foreach (Control control2 in control1.Controls)
                        {
                            if (control2.Name.StartsWith("label"))
                            {
                                comboBoxCountryRegion.Items.Add(control2.Text);
                                ArrayOfSTHCountryNames_.Add(control2.Text);
                            }
                        }
                        // Setting Sorted after the adds sorts the items already present.
                        comboBoxCountryRegion.Sorted = true;

                    }
                }
                comboBoxCountryRegion.EndUpdate();
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Copies StringFormatList_ into comboBoxFormat in order and selects the first item that
        /// starts with strDefault, since FindString is a case-insensitive prefix match. If nothing
        /// matches, this call selects no item. Setting SelectedIndex can raise comboBoxFormat's
        /// handler whenever that handler is attached.
        /// </summary>
        void FillSignalFormats(string strDefault)       
        {
            try
            {
                comboBoxFormat.BeginUpdate();
                comboBoxFormat.Items.Clear();

                for (int i = 0; i < StringFormatList_.Count; i++)
                {
                    comboBoxFormat.Items.Add((string)(StringFormatList_[i]));
                }
                int iIndex = comboBoxFormat.FindString(strDefault);
                if (-1 != iIndex)
                {
                    comboBoxFormat.SelectedIndex = iIndex;
                }
                comboBoxFormat.EndUpdate();
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Selects in the country combo the name whose CountryInfo has the given LCID, with the
        /// combo's handler detached so this sync does not write the country back. The lookup goes
        /// LCID, then CountryInfo.CountryIndex, then ArrayOfSTHCountryNames_, then SelectedItem.
        /// For example, a row with CountryIndex 4 selects the fifth name in list order. An unknown
        /// LCID is logged and the selection is left as it was.
        /// </summary>
        void UpdateComboBoxCountryRegion(int iCountryLID)
        {
            CountryInfo CI = new CountryInfo();
            int iCountryIndex = -1;
            string strCountryName = string.Empty;

            try
            {
                // Removing a freshly created delegate works because delegates compare equal by
                // target and method.
                comboBoxCountryRegion.SelectedIndexChanged -= new EventHandler(comboBoxCountryRegion_SelectedIndexChanged);
                // Need to find country index according to its identifier.
                // CountryIndex returns the index.
                foreach (object objCI in CountryInfo_)
                {
                    CI = objCI as CountryInfo;

                    if (CI.Country_LID == iCountryLID)
                    {
                        iCountryIndex = CI.CountryIndex;
                        break;
                    }
                }

                if (-1 != iCountryIndex)
                {
                    strCountryName = (string)ArrayOfSTHCountryNames_[iCountryIndex];
                    comboBoxCountryRegion.SelectedItem = strCountryName;
                }
                else
                {
                    LogMessages.LogError("Failed to find country according to its CountryLID!!!");
                }
                comboBoxCountryRegion.SelectedIndexChanged += new EventHandler(comboBoxCountryRegion_SelectedIndexChanged);
            }
            catch (Exception exp1_)
            {
                LogMessages.Exception(exp1_);
            }
        }

        /// <summary>
        /// Rebuilds the format list for the current mode and selects the string for iSignalFormat,
        /// with the format handler detached so nothing is written back. iSignalFormat must be a
        /// single CWDDEDI bit; any other value leaves the lookup string empty.
        /// </summary>
        void UpdateComboBoxSignalFormat(int iSignalFormat)
        {
            comboBoxFormat.SelectedIndexChanged -= new EventHandler(comboBoxFormat_SelectedIndexChanged);
            // StrSignalFormat_ is filled only when empty, so repeated calls do not append
            // duplicates.
            if ( 0 == StrSignalFormat_.Count)
            {
                InitializeAvailableSignalFormat();
            }
            RefreshStringFormatList_();

            string strCurrSignalFormat = string.Empty;
            GetCurrentSignalFormatString(iSignalFormat, ref strCurrSignalFormat);
            FillSignalFormats(strCurrSignalFormat);

            comboBoxFormat.SelectedIndexChanged += new EventHandler(comboBoxFormat_SelectedIndexChanged);
        }

        /// <summary>
        /// All three radio buttons share radioButton_Clicked, which tells them apart by control
        /// Name. The names set in InitializeComponent must therefore stay as they are.
        /// </summary>
        void InitEvents()
        {
            comboBoxCountryRegion.SelectedIndexChanged +=new EventHandler(comboBoxCountryRegion_SelectedIndexChanged); 
            comboBoxFormat.SelectedIndexChanged +=new EventHandler(comboBoxFormat_SelectedIndexChanged);
            radioButtonCountryRegion.Click += new EventHandler(radioButton_Clicked);
            radioButtonFormat.Click += new EventHandler(radioButton_Clicked);
            radioButtonRegion.Click += new EventHandler(radioButton_Clicked);
        }

        /// <summary>
        /// A country change first reloads the format combo with that country's formats and its
        /// default. Selecting that default can raise comboBoxFormat's handler, which writes the
        /// format, and then the country's LCID is written.
        /// </summary>
        void comboBoxCountryRegion_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            RefreshSelectedCountrySignalFormatList();
            ComboBoxSelectedIndexChanged(ComboBoxType.CountryRegion, comboBoxCountryRegion.SelectedIndex);
        }

        /// <summary>
        /// Translates the combo position into a format bit through StringFormatList_ and writes it;
        /// for example, selecting "B/PAL" gives 0x00000008. The combo must have a selection here,
        /// because the list is indexed by SelectedIndex.
        /// </summary>
        void comboBoxFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            int iIndex = GetSignalFormatValue(comboBoxFormat.SelectedIndex);
            ComboBoxSelectedIndexChanged(ComboBoxType.SignalFormat, iIndex);
        }

        /// <summary>
        /// Maps the clicked button to a mode number by Name (0 region, 1 country/region, 2 format)
        /// and enables or disables the country combo, then RadioButtonClicked writes the mode. A
        /// name that is not recognized falls through with mode 0.
        /// </summary>
        void radioButton_Clicked(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            int iRadioButtonType = 0;
            switch (((RadioButton)sender).Name)
            {
                case "radioButtonRegion":
                    comboBoxCountryRegion.Enabled = false;
                    iRadioButtonType = 0;
                    break;
                case "radioButtonCountryRegion":
                    // Country mode reloads the formats for the country shown and writes its LCID
                    // first. That write is skipped when no country maps to an LCID (-1).
                    RefreshSelectedCountrySignalFormatList();
                    int iShownCountryLID = GetCountryLanguageID();
                    if (null != SDeviceTV_ && -1 != iShownCountryLID)
                    {
                        SDeviceTV_.Format.Country.Requested = iShownCountryLID;
                    }
                    comboBoxCountryRegion.Enabled = true;
                    iRadioButtonType = 1;
                    break;
                case "radioButtonFormat":
                    comboBoxCountryRegion.Enabled = false;
                    iRadioButtonType = 2;
                    // Format mode switches the list to every supported format while trying to keep
                    // the current string selected.
                    RefreshAllSignalFormatsList();
                    break;
                default:
                    break;
            }
            RadioButtonClicked(iRadioButtonType);
        }

        void radioButtonFormat_CheckedChanged(object sender, EventArgs e)
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }

            if (!radioButtonFormat.Checked)
            {
                comboBoxCountryRegion.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the selection mode to the aspect. Modes 1 and 2 set USER_MODE; mode 0 sets
        /// REGIONAL and also replaces the country and format with values derived from the OS
        /// setting. IAspect.Put then sends the change. Values outside 0..2 and a null aspect do
        /// nothing, and exceptions are logged.
        /// </summary>
        void RadioButtonClicked(int iRadioButtonType)
        {

            SDeviceTV shared = SDeviceTV_;
            try
            {

                if (null != shared)
                {

                    if ((0 == iRadioButtonType || 1 == iRadioButtonType || 2 == iRadioButtonType))
                    {
                        shared.Format.Selection.Requested = iRadioButtonType;

                        // If you select Region radio button, TVSettingMode will be Regional
                        // otherwise it is USER_MODE
                        if (!shared.Format.Selection.Requested.Equals(0))
                        {
                            shared.Format.TVSettingMode.Requested = USER_MODE;
                        }
                        else
                        {
                            shared.Format.TVSettingMode.Requested = REGIONAL;

                            // If no OS country can be matched, -1 is kept for either value and
                            // that -1 is written to the aspect.
                            int iLCID = -1;
                            int iSignal = -1;
                            // Get TV standard according to the OS's country/region settings
                            GetCountryAndSignalForMSSettings(ref iLCID, ref iSignal);
                            shared.Format.Country.Requested = iLCID;
                            shared.Format.SignalFormat.Requested = iSignal;
                        }
                        shared.IAspect.Put(shared);
                    }
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Writes one combo's value to the aspect and puts it. For CountryRegion the index argument
        /// is ignored and the LCID is recomputed from the combo. For SignalFormat the argument is
        /// the flag value from GetSignalFormatValue, not a position. Exceptions are logged.
        /// </summary>
        void ComboBoxSelectedIndexChanged(ComboBoxType comboBoxType, int index)
        {
            SDeviceTV shared = SDeviceTV_;
            try
            {
                if (null != shared)
                {
                    switch (comboBoxType)
                    {
                        case ComboBoxType.CountryRegion:
                            shared.Format.Country.Requested = GetCountryLanguageID();
                            break;

                        case ComboBoxType.SignalFormat:
                            shared.Format.SignalFormat.Requested = index;
                            break;

                        default:
                            throw new Exception("Unknown ComboBox type!");
                    }
                    shared.IAspect.Put(shared);
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Returns the LCID of the selected country. It returns -1 if no CountryInfo has the
        /// selected name's list position or if the lookup throws, for example when nothing is
        /// selected.
        /// </summary>
        int GetCountryLanguageID()
        {

            int iLanguageID = -1;
            CountryInfo CI = new CountryInfo();

            try
            {
                int iCountryIndex = GetSelectedCountryIndex();
                foreach (object objCI in CountryInfo_)
                {
                    CI = objCI as CountryInfo;

                    if (CI.CountryIndex == iCountryIndex)
                    {
                        iLanguageID = CI.Country_LID;
                        break;
                    }
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
            return iLanguageID;
        }

        /// <summary>
        /// Replaces StringFormatList_ with all supported formats and refills the combo, reselecting
        /// the previous string if it is still offered. For example, with B/PAL selected from a
        /// country list [B/PAL, G/PAL], switching gives the full list and B/PAL stays selected.
        /// Without a current selection nothing changes and an error is logged.
        /// </summary>
        void RefreshAllSignalFormatsList()
        {
            int iSelectedIndex = comboBoxFormat.SelectedIndex;
            if (-1 != iSelectedIndex)
            {
                // Get the current available string of format.
                string strCurrFormat = (string)StringFormatList_[iSelectedIndex];
                StringFormatList_.Clear();

                for (int iCount = 0; iCount < StrSignalFormat_.Count; iCount++ )
                {
                    StringFormatList_.Add(StrSignalFormat_[iCount]);                  
                }
                FillSignalFormats(strCurrFormat);                
            }
            else
            {
                LogMessages.LogError("Failed to get selected index from Format ComboBox!");
            }

        }

        /// <summary>
        /// Loads the selected country's allowed formats into StringFormatList_ and the combo,
        /// preselecting the country's default. If the selected name has no CountryInfo, both lists
        /// stay unchanged and an error is logged.
        /// </summary>
        void RefreshSelectedCountrySignalFormatList()
        {
            bool bFoundCI = false;

            CountryInfo CI = new CountryInfo();
            try
            {
                string strDefaultFormat = string.Empty;

                int iCountryIndex = GetSelectedCountryIndex();
                foreach (object objCI in CountryInfo_)
                {
                    CI = objCI as CountryInfo;

                    if (CI.CountryIndex == iCountryIndex)
                    {
                        bFoundCI = true;
                        GetSignalFormatList(CI.signalFormat);
                        GetDefaultFormatString(CI.defaultFormat, ref strDefaultFormat);
                        FillSignalFormats(strDefaultFormat);
                        break;
                    }
                }

                if (!bFoundCI)
                {
                    LogMessages.LogError("Failed to locate current CountryInfo_ object!!!");
                }
            }
            catch (Exception exp_)
            {
               LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Rebuilds StringFormatList_ only, without touching the combo. It uses the selected
        /// country's formats unless the format radio button is checked, in which case it uses all
        /// supported formats. UpdateComboBoxSignalFormat calls it just before refilling the combo.
        /// </summary>
        void RefreshStringFormatList_()
        {
            try
            {                
                if (!radioButtonFormat.Checked)
                {
                    bool bFoundCI = false;
                    CountryInfo CI = new CountryInfo();                    
                    int iCountryIndex = GetSelectedCountryIndex();

                    foreach (object objCI in CountryInfo_)
                    {
                        CI = objCI as CountryInfo;

                        if (CI.CountryIndex == iCountryIndex)
                        {
                            bFoundCI = true;
                            GetSignalFormatList(CI.signalFormat);
                            break;
                        }
                    }
                    if (!bFoundCI)
                    {
                        LogMessages.LogError("Failed to locate current CountryInfo_ object!!!");
                    }
                }
                else
                {
                    StringFormatList_.Clear();

                    for (int iCount = 0; iCount < StrSignalFormat_.Count; iCount++ )
                    {
                        StringFormatList_.Add(StrSignalFormat_[iCount]);
                    }
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Maps the combo selection to its position in ArrayOfSTHCountryNames_ by text, because the
        /// combo is sorted. For example, with combo [Austria, Spain] and list [Spain, Austria],
        /// selecting Spain (index 1) returns 0. A duplicate name maps to its first position. A
        /// SelectedIndex of -1 makes the Items indexer throw, so callers either check the selection
        /// first or catch and log.
        /// </summary>
        int GetSelectedCountryIndex()
        {
            int iCountryIndex = -1;
            string strSelectedCountry = (string)comboBoxCountryRegion.Items[comboBoxCountryRegion.SelectedIndex];
            iCountryIndex = ArrayOfSTHCountryNames_.IndexOf(strSelectedCountry);
            return iCountryIndex;
        }

        /// <summary>
        /// Clears StringFormatList_ and adds one string per set bit of the mask, in ascending bit
        /// order from NTSC_M to SECAM_L. Bits outside the 18 flags are ignored and 0 gives an empty
        /// list. For example, 0x00000048 (PAL_B and PAL_G) yields [B/PAL, G/PAL]. These strings
        /// must match GetSignalFormatValue's cases exactly.
        /// </summary>
        void GetSignalFormatList(int availableSignalFormat)
        {
            StringFormatList_.Clear();
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
            {
                StringFormatList_.Add("M/NTSC");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
            {
                StringFormatList_.Add("M(Japan)/NTSC");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
            {
                StringFormatList_.Add("N/NTSC");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
            {
                StringFormatList_.Add("B/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
            {
                StringFormatList_.Add("COMB N/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
            {
                StringFormatList_.Add("D/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
            {
                StringFormatList_.Add("G/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
            {
                StringFormatList_.Add("H/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
            {
                StringFormatList_.Add("I/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
            {
                StringFormatList_.Add("K/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
            {
                StringFormatList_.Add("K1/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
            {
                StringFormatList_.Add("L/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
            {
                StringFormatList_.Add("M/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
            {
                StringFormatList_.Add("N/PAL");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
            {
                StringFormatList_.Add("D/SECAM");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
            {
                StringFormatList_.Add("K/SECAM");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
            {
                StringFormatList_.Add("K1/SECAM");
            }
            if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
            {
                StringFormatList_.Add("L/SECAM");
            }
        }

        /// <summary>
        /// Maps a single flag to its display string. A value with several bits or none matches no
        /// case and leaves strDefaultFormat unchanged, which is empty from the caller. The table is
        /// the same as in GetCurrentSignalFormatString.
        /// </summary>
        void GetDefaultFormatString(int defSignalFormat, ref string strDefaultFormat)
        {
            switch(defSignalFormat)
            {
                case CWDDEDI_VIDEO_FORMAT_NTSC_M:
                    strDefaultFormat = "M/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN:
                    strDefaultFormat = "M(Japan)/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_NTSC_N:
                    strDefaultFormat = "N/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_B:
                    strDefaultFormat = "B/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_COMB_N:
                    strDefaultFormat = "COMB N/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_D:
                    strDefaultFormat = "D/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_G:
                    strDefaultFormat = "G/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_H:
                    strDefaultFormat = "H/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_I:
                    strDefaultFormat = "I/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_K:
                    strDefaultFormat = "K/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_K1:
                    strDefaultFormat = "K1/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_L:
                    strDefaultFormat = "L/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_M:
                    strDefaultFormat = "M/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_N:
                    strDefaultFormat = "N/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_D:
                    strDefaultFormat = "D/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_K:
                    strDefaultFormat = "K/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_K1:
                    strDefaultFormat = "K1/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_L:
                    strDefaultFormat = "L/SECAM";
                    break;
            }

        }

        /// <summary>
        /// Uses the same single-flag table as GetDefaultFormatString, here for the aspect's current
        /// format; an unmatched value leaves the string unchanged.
        /// </summary>
        void GetCurrentSignalFormatString(int currSignalFormat, ref string strCurrSignalFormat)
        {
            switch (currSignalFormat)
            {
                case CWDDEDI_VIDEO_FORMAT_NTSC_M:
                    strCurrSignalFormat = "M/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN:
                    strCurrSignalFormat = "M(Japan)/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_NTSC_N:
                    strCurrSignalFormat = "N/NTSC";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_B:
                    strCurrSignalFormat = "B/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_COMB_N:
                    strCurrSignalFormat = "COMB N/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_D:
                    strCurrSignalFormat = "D/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_G:
                    strCurrSignalFormat = "G/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_H:
                    strCurrSignalFormat = "H/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_I:
                    strCurrSignalFormat = "I/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_K:
                    strCurrSignalFormat = "K/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_K1:
                    strCurrSignalFormat = "K1/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_L:
                    strCurrSignalFormat = "L/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_M:
                    strCurrSignalFormat = "M/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_PAL_N:
                    strCurrSignalFormat = "N/PAL";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_D:
                    strCurrSignalFormat = "D/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_K:
                    strCurrSignalFormat = "K/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_K1:
                    strCurrSignalFormat = "K1/SECAM";
                    break;
                case CWDDEDI_VIDEO_FORMAT_SECAM_L:
                    strCurrSignalFormat = "L/SECAM";
                    break;
            }
        }


        /// <summary>
        /// Map the chosen string to appropriate value.
        /// </summary>
        /// <param name="selectedIndex"></param> 
        /// Selected Index of the combo box
        /// <returns></returns>
        /// value of signal format
        int GetSignalFormatValue(int selectedIndex)
        {
            // Reverses the string tables: it reads the string at the combo position and returns
            // its flag, or -1 for a string not in the table. selectedIndex must be valid for
            // StringFormatList_, since the ArrayList indexer throws otherwise.
            int iFormatValue = -1;
            string chosenStr = (string)StringFormatList_[selectedIndex];
            switch (chosenStr)
            {
                case "M/NTSC":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_NTSC_M;
                    break;
                case "M(Japan)/NTSC":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
                    break;
                case "N/NTSC":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_NTSC_N;
                    break;
                case "B/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_B;
                    break;
                case "COMB N/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
                    break;
                case "D/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_D;
                    break;
                case "G/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_G;
                    break;
                case "H/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_H;
                    break;
                case "I/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_I;
                    break;
                case "K/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_K;
                    break;
                case "K1/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_K1;
                    break;
                case "L/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_L;
                    break;
                case "M/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_M;
                    break;
                case "N/PAL":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_PAL_N;
                    break;
                case "D/SECAM":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_SECAM_D;
                    break;
                case "K/SECAM":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_SECAM_K;
                    break;
                case "K1/SECAM":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
                    break;
                case "L/SECAM":
                    iFormatValue = CWDDEDI_VIDEO_FORMAT_SECAM_L;
                    break;
            }
            return iFormatValue;
        }

        /// <summary>
        /// Method to initialize ArrayList CountryInfo_
        /// </summary>
        void InitializeCountryInfo()
        {
            // Builds CountryInfo_ from the aspect's CountryFormatInfo, read as rows of four
            // columns: name-list index, LCID, allowed format mask and default format. Length / 4
            // is the row count, so a 50 by 4 array has Length 200 and gives 50 rows. A failure
            // part way is logged and keeps the rows added so far.
            try
            {
                CountryInfo_ = new System.Collections.ArrayList();
                for (int iCount = 0; iCount < SDeviceTV_.CountryFormatInfo.Length / 4; iCount++)
                {
                    int iFieldIndex = 0;
                    CountryInfo countryInfo_ = new CountryInfo();
                    countryInfo_.CountryIndex = SDeviceTV_.CountryFormatInfo[iCount, iFieldIndex];
                    countryInfo_.Country_LID = SDeviceTV_.CountryFormatInfo[iCount, iFieldIndex + 1];
                    // An LCID of 0 falls back to the name-list index, so the LCID lookups in
                    // UpdateComboBoxCountryRegion and GetCountryLanguageID still find that row by
                    // its index value.
                    if (countryInfo_.Country_LID == 0)
                    {
                        countryInfo_.Country_LID = countryInfo_.CountryIndex;
                    }
                    countryInfo_.signalFormat = SDeviceTV_.CountryFormatInfo[iCount, iFieldIndex + 2];
                    countryInfo_.defaultFormat = SDeviceTV_.CountryFormatInfo[iCount, iFieldIndex + 3];

                    CountryInfo_.Add(countryInfo_);
                    countryInfo_ = null;
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Caches the device's supported format mask and, when it is nonzero, prunes the country
        /// data against it. A null aspect is logged.
        /// </summary>
        void UpdateCountryInfo()
        {

            try
            {
                SDeviceTV shared = SDeviceTV_;
                if (null != shared)
                {
                    ISupportSignalFormat_ = shared.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;

                    if (0 < ISupportSignalFormat_)
                    {                     
                        UpdateCountrySignalFormat();
                    }
                }
                else
                {
                    LogMessages.LogError("Failed to get shared DeviceTV aspect!");
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Filters countries by the supported mask. A country with no supported format is removed
        /// from the combo by name; the rest get their format mask narrowed and, if needed, a new
        /// default. For example, signalFormat 0x9 (NTSC_M and PAL_B) with default 0x1 against
        /// support 0x8 becomes signalFormat 0x8 and default 0x8 through
        /// FindFirstSupportedDefaultFormat. ArrayOfSTHCountryNames_ keeps removed names, so list
        /// positions stay valid.
        /// </summary>
        void UpdateCountrySignalFormat()
        {

            try
            {
                // The current selection is remembered by list position before any items are
                // removed, because removals shift combo positions.
                int iCurrCountryIndex = -1;
                int iCurrSelectedIndex = comboBoxCountryRegion.SelectedIndex;
                if (-1 != iCurrSelectedIndex)
                {
                    iCurrCountryIndex = GetSelectedCountryIndex();
                }

                foreach (object objCI in CountryInfo_)
                {
                    CountryInfo CI = objCI as CountryInfo;                  
                    if (0 == (CI.signalFormat & ISupportSignalFormat_))
                    {

                        int iCountryIndex = CI.CountryIndex;
                        if (iCountryIndex >= 0)
                        {
                            string strCountryName = (string)ArrayOfSTHCountryNames_[iCountryIndex];
                            comboBoxCountryRegion.Items.Remove(strCountryName);
                        }
                        else 
                        {
                            LogMessages.LogError("Failed to get correct index for the current CountryInfo_ object!");
                        }
                    }
                    else
                    {
                        // remove the signal format which is not supported.
                        if ((CI.signalFormat & ISupportSignalFormat_) != CI.signalFormat)
                        {
                            CI.signalFormat = (CI.signalFormat & ISupportSignalFormat_);
                        } 
                        // find a default format for all the country which has default format not supported.
                        if (0 == (CI.defaultFormat & ISupportSignalFormat_))
                        {
                            CI.defaultFormat = FindFirstSupportedDefaultFormat(CI.signalFormat);
                        }
                    }
                }
                // if the selection is different than the selection when we start to update the combo box, restore it.
                if (-1 != iCurrSelectedIndex && -1 != iCurrCountryIndex)
                {
                    comboBoxCountryRegion.SelectedItem = (string)ArrayOfSTHCountryNames_[iCurrCountryIndex];
                }

            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
            }

        /// <summary>
        /// Returns the lowest set flag bit of the mask, checked from NTSC_M (0x1) up to SECAM_L
        /// (0x20000), or 0 if none of the 18 flags is set. For example, 0x00000060 (PAL_D and
        /// PAL_G) returns 0x00000020.
        /// </summary>
        int FindFirstSupportedDefaultFormat(int CurrentCountrySignalFormat)
        {
            int iDefaultSignalFormat = 0;

            if (CWDDEDI_VIDEO_FORMAT_NTSC_M == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M;
            }
            else if (CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
            }
            else if (CWDDEDI_VIDEO_FORMAT_NTSC_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_B == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_B;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_COMB_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_D;
            }
            else if ( CWDDEDI_VIDEO_FORMAT_PAL_G == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_G;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_H == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_H;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_I == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_I;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K1;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_L;

            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_M == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_M;
            }
            else if (CWDDEDI_VIDEO_FORMAT_PAL_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_N;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_D;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
            }
            else if (CWDDEDI_VIDEO_FORMAT_SECAM_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L))
            {
                iDefaultSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_L;
            }
            return iDefaultSignalFormat;
        }


        /// <summary>
        /// Appends to StrSignalFormat_ one string per supported flag, in the same ascending order
        /// as GetSignalFormatList. It does not clear the list first, so it is only called while the
        /// list is empty.
        /// </summary>
        void InitializeAvailableSignalFormat()
        {
            try 
            {
                SDeviceTV shared = SDeviceTV_;
                if (null != shared)
                {
                    int iSupportedSignalFormatRange = shared.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;

                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
                    {
                        StrSignalFormat_.Add("M/NTSC");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
                    {
                        StrSignalFormat_.Add("M(Japan)/NTSC");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
                    {
                        StrSignalFormat_.Add("N/NTSC");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
                    {
                        StrSignalFormat_.Add("B/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
                    {
                        StrSignalFormat_.Add("COMB N/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
                    {
                        StrSignalFormat_.Add("D/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
                    {
                        StrSignalFormat_.Add("G/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
                    {
                        StrSignalFormat_.Add("H/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
                    {
                        StrSignalFormat_.Add("I/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
                    {
                        StrSignalFormat_.Add("K/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
                    {
                        StrSignalFormat_.Add("K1/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
                    {
                        StrSignalFormat_.Add("L/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
                    {
                        StrSignalFormat_.Add("M/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
                    {
                        StrSignalFormat_.Add("N/PAL");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
                    {
                        StrSignalFormat_.Add("D/SECAM");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
                    {
                        StrSignalFormat_.Add("K/SECAM");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
                    {
                        StrSignalFormat_.Add("K1/SECAM");
                    }
                    if ((iSupportedSignalFormatRange & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
                    {
                        StrSignalFormat_.Add("L/SECAM");
                    }

                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }
        }

        /// <summary>
        /// Finds the OS country's LCID by location or by region name, depending on Location_, then
        /// takes the default format of the CountryInfo with that LCID. The loop does not stop at
        /// the first match, so the last matching row's default wins. If nothing matches, iSignal
        /// keeps the caller's value (-1 at both call sites) and an error is logged.
        /// </summary>
        void GetCountryAndSignalForMSSettings(ref int iLCID, ref int iSignal)
        {
            bool bFoundCountry = false;
            try
            {

                if (!Location_)
                {
                    GetLCIDPerLanguage(ref iLCID);

                }
                else
                {
                    GetLCIDPerLocation(ref iLCID);
                }
                foreach (CountryInfo info in CountryInfo_)
                {
                    if (iLCID == info.Country_LID)
                    {
                        iSignal = info.defaultFormat;
                        bFoundCountry = true;
                    }
                }
                if (!bFoundCountry)
                {
                    LogMessages.LogError("Failed to find CountryInfo_ for the country selected with MS!");
                }
            }
            catch (Exception exp_)
            {
                LogMessages.Exception(exp_);
            }

        }
        
        /// <summary>
        /// Gets the user's geographic ID and reads its abbreviation with the two-call pattern: a
        /// first call with a null buffer and size 0 returns the length, and a second fills a buffer
        /// of that size. It then returns the LCID of the first specific culture whose locale name
        /// equals that abbreviation. If no culture matches, iLanguageID is left as passed in.
        /// </summary>
        void GetLCIDPerLocation(ref int iLanguageID)
        {

            int locid = Kernel32.GetUserGeoID(16);
            int len = -1;
            len = Kernel32.GetGeoInfo(locid, 5, null, 0, 0);
            System.Text.StringBuilder countryAbbrev = new System.Text.StringBuilder(len);
            Kernel32.GetGeoInfo(locid, 5, countryAbbrev, len, 0);

            // GetGeoInfo returns country/region abbreviation that MS uses and it differs in some cases from what we get with GetLocaleInfo().
            foreach (System.Globalization.CultureInfo cul in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                // GetLocaleInfo returns SNAME for the given Locale ID. For example, 0x407 returns "de-DE".
                len = Kernel32.GetLocaleInfo(cul.LCID, 0x00000007, null, 0);
                System.Text.StringBuilder locale = new System.Text.StringBuilder(len);
                int ret = Kernel32.GetLocaleInfo(cul.LCID, 7, locale, len);

                // A zero return from GetLocaleInfo means no name was read, so that culture is
                // skipped.
                if (0 != ret)
                {
                    // compare returned name and abbreviation - should be the same for neutral cultures.
                    if (string.Compare(locale.ToString(), countryAbbrev.ToString()) == 0 && ((cul.LCID&0xfff0) != 0))
                    {
                        // The condition above excludes LCIDs where LCID & 0xfff0 is 0. For
                        // example, 0x0407 passes, because 0x0407 & 0xfff0 = 0x0400.
                        iLanguageID = cul.LCID;
                        return;
                    }
                }
            }

            // it should never go here but it could happen that during ANSI-coded string to unicode string conversion 
            // it turns in to a ? sign also this can happen in languages where there is unused character code.

            return;

        }
        
        /// <summary>
        /// Picks the first culture, among all cultures, whose DisplayName has an opening
        /// parenthesis after its first character and contains the current region's DisplayName
        /// after it. For example, region "Germany" matches a culture named "German (Germany)". On a
        /// match the loop breaks and the positions keep their found values, so the error below is
        /// logged only when the loop ends without a match, and then iLanguageID is unchanged.
        /// </summary>
        void GetLCIDPerLanguage(ref int iLanguageID)
        {
            int iFirstPosition = -1;
            int iSecondPosition = -1;

            string strRegionalSetting = System.Globalization.RegionInfo.CurrentRegion.DisplayName;

            foreach (System.Globalization.CultureInfo cul in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.AllCultures))
            {
               string tmpStr = cul.DisplayName;
               iFirstPosition = tmpStr.IndexOf("(");

               if (iFirstPosition > 0)
               {
                   iSecondPosition = tmpStr.IndexOf(strRegionalSetting, iFirstPosition);
                   if (iSecondPosition > 0)
                   {
                       iLanguageID = cul.LCID;
                       break;
                   }
               }
               // Reset on every miss so that a partial hit on the last culture still counts as no
               // match.
               iFirstPosition = iSecondPosition = -1;
            }

            if (-1 == iFirstPosition || -1 == iSecondPosition)
            {
                LogMessages.LogError("Failed to find appropriate country name according to the MS Language- Country/Region settings!!!");
            }

        }

        /// <summary>
        /// Syncs the controls to the aspect. It selects the radio button for
        /// Format.Selection.Requested, or forces mode 2 when region and country selection are
        /// hidden, and makes sure the country data is filtered. It then selects the aspect's
        /// country and format in the combos and disables the format combo when only one format is
        /// offered.
        /// </summary>
        void PopulateUI()
        {
            if (Disposed_)
            {
                throw new ObjectDisposedException(FORM_NAME);
            }


            if (!HideRegAndCountryRegSelection_)
            {
                switch (SDeviceTV_.Format.Selection.Requested)
                {
                    case 0:
                        radioButtonRegion.Checked = true;
                        comboBoxCountryRegion.Enabled = false;

                        // Only on the first populate does region mode overwrite the aspect's
                        // country and format with the OS-derived ones and put them.
                        if (!FirstPass_)
                        {
                            int iLCID = -1;
                            int iSignal = -1;
                            GetCountryAndSignalForMSSettings(ref iLCID, ref iSignal);
                            SDeviceTV_.Format.Country.Requested = iLCID;
                            SDeviceTV_.Format.SignalFormat.Requested = iSignal;
                            SDeviceTV_.IAspect.Put(SDeviceTV_);

                    }
                        break;
                    case 1:
                        radioButtonCountryRegion.Checked = true;
                        comboBoxCountryRegion.Enabled = true;
                        break;
                    case 2:
                        radioButtonFormat.Checked = true;
                        comboBoxCountryRegion.Enabled = false;
                        break;
                    // Other selection values leave the radio buttons as they are.
                    default:
                        break;
                }

            }
            else
            {
                // With selection hidden, format mode is forced in both the controls and the
                // aspect. TVSettingMode and Selection are written together and put, as
                // RadioButtonClicked does for mode 2.
                radioButtonRegion.Enabled = false;
                radioButtonRegion.Checked = false;
                radioButtonCountryRegion.Enabled = false;
                radioButtonCountryRegion.Checked = false;
                radioButtonFormat.Checked = true;
                radioButtonFormat.Enabled = true;
                comboBoxCountryRegion.Enabled = false;

                SDeviceTV_.Format.TVSettingMode.Requested = USER_MODE;
                SDeviceTV_.Format.Selection.Requested = 2;
                SDeviceTV_.IAspect.Put(SDeviceTV_);
            }


            // If the constructor read 0, the mask is read again and the country filter is applied
            // now.
            if (0 == ISupportSignalFormat_)
            {
                ISupportSignalFormat_ = SDeviceTV_.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
                UpdateCountryInfo();
            }

            // The country is synced before the format because RefreshStringFormatList_ reads the
            // selected country. Each helper detaches its own handler, so this sync does not write
            // back to the aspect.
            UpdateComboBoxCountryRegion(SDeviceTV_.Format.Country.Requested);
            UpdateComboBoxSignalFormat(SDeviceTV_.Format.SignalFormat.Requested);

            // Set after the first sync, so later Populate calls in region mode keep the aspect's
            // country and format.
            FirstPass_ = true;
            // Exactly one offered format disables the format combo; zero or several leave it
            // enabled.
            if (1 == StringFormatList_.Count)
            {
                comboBoxFormat.Enabled = false;
            }
            else
            {
                comboBoxFormat.Enabled = true;
            }
        }

        #endregion

        #region --- Component Designer generated code ---

        /// <summary>
        /// Designer layout that creates the controls, applies their localized resources and sets
        /// the Name values that radioButton_Clicked switches on. Both combos use DropDownList, so
        /// only listed items can be selected.
        /// </summary>
        void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WZ_DeviceTVFormatForm));
            this.pictureBoxSDTV = new PictureBox();
            this.panel1 = new Panel();
            this.lblFormat = new Label();
            this.lblCountryRegion = new Label();
            this.lblRegion = new Label();
            this.radioButtonFormat = new RadioButton();
            this.radioButtonCountryRegion = new RadioButton();
            this.radioButtonRegion = new RadioButton();
            this.comboBoxFormat = new ComboBox();
            this.comboBoxCountryRegion = new ComboBox();
            this.lblFormatSel = new Label();
            this.lblCountryRegionSel = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBoxSDTV
            // 
            resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
            this.pictureBoxSDTV.Name = "pictureBoxSDTV";
            this.pictureBoxSDTV.TabStop = false;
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
            this.lblFormat.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblFormat, "lblFormat");
            this.lblFormat.Name = "lblFormat";
            // 
            // lblCountryRegion
            // 
            this.lblCountryRegion.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblCountryRegion, "lblCountryRegion");
            this.lblCountryRegion.Name = "lblCountryRegion";
            // 
            // lblRegion
            // 
            this.lblRegion.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblRegion, "lblRegion");
            this.lblRegion.Name = "lblRegion";
            // 
            // radioButtonFormat
            // 
            resources.ApplyResources(this.radioButtonFormat, "radioButtonFormat");
            this.radioButtonFormat.Name = "radioButtonFormat";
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
            // comboBoxFormat
            // 
            this.comboBoxFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxFormat, "comboBoxFormat");
            this.comboBoxFormat.Name = "comboBoxFormat";
            // 
            // comboBoxCountryRegion
            // 
            resources.ApplyResources(this.comboBoxCountryRegion, "comboBoxCountryRegion");
            this.comboBoxCountryRegion.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCountryRegion.Name = "comboBoxCountryRegion";
            // 
            // lblFormatSel
            // 
            resources.ApplyResources(this.lblFormatSel, "lblFormatSel");
            this.lblFormatSel.FlatStyle = FlatStyle.System;
            this.lblFormatSel.Name = "lblFormatSel";
            // 
            // lblCountryRegionSel
            // 
            this.lblCountryRegionSel.FlatStyle = FlatStyle.System;
            resources.ApplyResources(this.lblCountryRegionSel, "lblCountryRegionSel");
            this.lblCountryRegionSel.Name = "lblCountryRegionSel";
            // 
            // WZ_DeviceTVFormatForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.lblFormatSel);
            this.Controls.Add(this.lblCountryRegionSel);
            this.Controls.Add(this.comboBoxFormat);
            this.Controls.Add(this.comboBoxCountryRegion);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBoxSDTV);
            this.Name = "WZ_DeviceTVFormatForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
