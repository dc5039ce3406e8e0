/*
 * Runs a dashboard page for choosing the TV-out signal format in one of three ways: from the
 * operating system's regional settings, from a chosen country/region, or as a direct signal
 * format. The constructor reads a country table and the device's supported-format mask from the
 * shared SDeviceTV2 aspect, then fills the country combo box from label texts held by the string
 * holder and drops countries with no supported format. Show subscribes to aspect value changes and
 * calls PopulateUI, which sets the radio buttons and combo boxes from the requested values. Each
 * user action writes requested values back through IAspect.Put, with combo handlers detached
 * whenever the code sets a selection itself.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty2.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using DBUI = VELVIVEX.CLI.Component.Dashboard.Shared.DBUI;

namespace VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard
{
	internal sealed class FormatSelectionForm : System.Windows.Forms.UserControl
	{
		private const string FORM_NAME = "FormatSelectionForm";

		/// <summary>
		/// Values written to Format.TVSettingMode.Requested: REGIONAL when the Regional radio
		/// button is chosen, USER_MODE for the other two choices and when the selection is forced
		/// to the format option.
		/// </summary>
		private const string USER_MODE = "UserMode";
		private const string REGIONAL = "Regional";

		/// <summary>
		/// Arguments for the Windows GetUserGeoID, GetGeoInfo and GetLocaleInfo calls in
		/// GetLCIDPerLocation.
		/// </summary>
		private const int GEOCLASS_NATION = 16;
		private const int GEO_ISO3 = 5;
		private const int LOCALE_SABBREVCTRYNAME = 7;

		/// <summary>
		/// Single-bit flags, one per signal format, combined into masks such as a country's
		/// supported formats or the device's SupportedSignalFormatRange. GetSignalFormatList,
		/// InitializeAvailableSignalFormat and FindFirstSupportedDefaultFormat test them in this
		/// order, so lists are built from the lowest bit up. For example, mask 0x48 holds PAL_B
		/// (0x08) and PAL_G (0x40).
		/// </summary>
		internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M         = 0x00000001;
		internal const int CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN     = 0x00000002;
		internal const int CWDDEDI_VIDEO_FORMAT_NTSC_N         = 0x00000004;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_B          = 0x00000008;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_COMB_N     = 0x00000010;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_D          = 0x00000020;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_G          = 0x00000040;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_H          = 0x00000080;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_I          = 0x00000100;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_K          = 0x00000200;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_K1         = 0x00000400;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_L          = 0x00000800;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_M          = 0x00001000;
		internal const int CWDDEDI_VIDEO_FORMAT_PAL_N          = 0x00002000;
		internal const int CWDDEDI_VIDEO_FORMAT_SECAM_D        = 0x00004000;
		internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K        = 0x00008000;
		internal const int CWDDEDI_VIDEO_FORMAT_SECAM_K1       = 0x00010000;
		internal const int CWDDEDI_VIDEO_FORMAT_SECAM_L        = 0x00020000;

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
		private System.Windows.Forms.PictureBox pictureBoxSDTV;
		private System.Windows.Forms.GroupBox gpBoxDisconnected;
		private System.Windows.Forms.Label labelDisconnectMsg;

		/// <summary>
		/// Country names in the order they were read from the string holder. A name's position here
		/// is the CountryIndex stored in countryInfo, which is not its position in the sorted combo
		/// box.
		/// </summary>
		private ArrayList ArrayOfSTHCountryNames = new ArrayList();
		/// <summary>
		/// Location passed to ReadSettingFromSystem when reading the two TV settings in the
		/// constructor.
		/// </summary>
		private string[] TVLocation = new string[1] { "TV" };
		/// <summary>
		/// One COUNTRYINFO per row of SDeviceTV2.CountryFormatInfo; UpdateCountrySignalFormat
		/// narrows its masks in place to what the device supports.
		/// </summary>
		private ArrayList countryInfo;
		/// <summary>
		/// Format names currently offered in comboBoxFormat, in the same order as its items, so a
		/// combo index is also an index into this list.
		/// </summary>
		private ArrayList stringFormatList;
		private StringHolder stringHolder;
		private SDeviceTV2 sDeviceTV2;
		private IDBAspect iDBAspect;
		/// <summary>
		/// Set after the first PopulateUI so that the Regional branch writes OS-derived country and
		/// signal values only once.
		/// </summary>
		bool bFirstPass = false;
		/// <summary>
		/// Names of every format in the device's SupportedSignalFormatRange, used when the format
		/// radio button is selected.
		/// </summary>
		ArrayList strSignalFormat = null;
		/// <summary>
		/// Device's supported-format mask; 0 means it has not been read yet or the device reported
		/// none.
		/// </summary>
		int iSupportSignalFormat = 0;
		/// <summary>
		/// Created once so the same delegate instance is added and removed by
		/// EnableAspectNotification.
		/// </summary>
		private readonly Foundation.NotifyCCAA tvNotifyAspectValueChanges;
		/// <summary>
		/// True while this page is subscribed to aspect value changes; guards against subscribing
		/// twice and lets AspectValueChanges ignore events while hidden.
		/// </summary>
		bool showing = false;
		bool disposed = false;
		bool bMapTVOutFormatByLocation = false;
		bool bHideRegAndCountryRegSelection = false;
		/// <summary>
		/// When true, regional defaults come from the user's geographic location; when false, from
		/// the current region's display name.
		/// </summary>
		bool bLocation = false;
		private System.ComponentModel.Container components = null;

		internal FormatSelectionForm(DB_DeviceTV2ControlArgs args)
		{
			try
			{
				// Any exception in this try block, including this one, goes to the logging call in
				// the catch below rather than out of the constructor.
				if (null == args || args.AreFieldsNull())
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Null Parameters: ");
					throw new ArgumentNullException("Null Parameters: ");
				}

				// Controls must exist before the fields and fill methods below touch them.
				InitializeComponent();

				stringHolder = args.stringHolder;
				iDBAspect = args.iDBAspect;
				sDeviceTV2 = iDBAspect.SAspect as SDeviceTV2;
				showing = false;
				stringFormatList = new ArrayList();
				strSignalFormat = new ArrayList();
				bFirstPass = false;
				disposed = false;

				// Below XP the location setting is not read and mapping by location stays off.
				if (!args.isOSTypeBelowXP)
				{
					bMapTVOutFormatByLocation = VELVIVEX.LOG.Foundation.Services.TRUE(VELVIVEX.LOG.Foundation.Services.ReadSettingFromSystem(TVLocation, "MapTVOutFormatByLocation"));			
				}
				else
				{
					bMapTVOutFormatByLocation = false;
				}
				
				// The two branches cover every case, so bLocation ends up true only when the OS is
				// XP or later and MapTVOutFormatByLocation is set.
				if (!args.isOSTypeBelowXP && bMapTVOutFormatByLocation == true)
				{
					bLocation = true;
				}
				else if ((!args.isOSTypeBelowXP && bMapTVOutFormatByLocation == false) || (args.isOSTypeBelowXP == true))
				{
					bLocation = false;
				}
                
				bHideRegAndCountryRegSelection = VELVIVEX.LOG.Foundation.Services.TRUE(VELVIVEX.LOG.Foundation.Services.ReadSettingFromSystem(TVLocation, "TVDisableRegionAndCountryRegionSelection"));

				// The order matters: InitializeCountryInfo needs sDeviceTV2, FillCountries must
				// fill ArrayOfSTHCountryNames before UpdateCountryInfo removes unsupported names
				// through it, and InitEvents comes last so that filling the combo boxes does not
				// trigger the handlers that write to the device.
				InitializeAvailableSignalFormat();
				InitializeCountryInfo();
				InitToolTips();
				FillCountries();
				UpdateCountryInfo();
				InitEvents();

				tvNotifyAspectValueChanges = new Foundation.NotifyCCAA(AspectValueChanges);

				(pictureBoxSDTV.Image as Bitmap).MakeTransparent(Color.Yellow);
				DBUI.IDBForm.ReSkinPictureBox(pictureBoxSDTV);
				this.Dock = System.Windows.Forms.DockStyle.Fill;
				// The page starts hidden until Show is called for a tree node.
				Hide();
			}
			catch (Exception exc)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(exc);
			}
		}

		/// <summary>
		/// Takes the aspect from the node's root each time, so the page follows whichever device
		/// node is shown. The aspect subscription is added only on the first call after a Reset. A
		/// device not in the Connected state gets the disconnected overlay and no UI refresh; with
		/// a null aspect neither branch runs.
		/// </summary>
		internal void Show(IDBTreeNodeLeaf nodeToShow)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);
			if (null == nodeToShow)
				VELVIVEX.LOG.Foundation.Services.ReportNullArgumentAndThrowException("nodeToShow");

			iDBAspect = nodeToShow.Root.IDBAspect;
			sDeviceTV2 = iDBAspect.SAspect as SDeviceTV2;
			base.Show();
			if (false == showing)
			{
				showing = true;
				EnableAspectNotification(showing, iDBAspect);
			}

			if (sDeviceTV2 != null && DeviceProperty2State.Connected != sDeviceTV2.DeviceInfo.DisplayState)
			{
				ShowDisconnectedGroupBox(true);
				return;
			}
			else if (sDeviceTV2 != null && DeviceProperty2State.Connected == sDeviceTV2.DeviceInfo.DisplayState)
			{
				ShowDisconnectedGroupBox(false);
				PopulateUI();
			}
		}

		/// <summary>
		/// Hides the page and drops its aspect and subscription through Reset.
		/// </summary>
		internal void Hide(IDBTreeNodeLeaf nodeToHide)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);
			if (null == nodeToHide)
				VELVIVEX.LOG.Foundation.Services.ReportNullArgumentAndThrowException("nodeToHide");

			Reset();
		}

		/// <summary>
		/// Restores the requested country, signal format, setting mode and selection. Country and
		/// signal come from the OS settings, and stay -1 if no country matches.
		/// </summary>
		internal void SetToDefault()
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			try
			{
				SDeviceTV2 mySDeviceTV2 = sDeviceTV2;   // So that we'll can do it in a thread safe manner.

				if (mySDeviceTV2 != null)
				{
					// Notifications are off during the Put so this page's own write does not come
					// back through AspectValueChanges.
					EnableAspectNotification(false, iDBAspect);
					
					int iLCID = -1;
					int iSignal = -1;

					GetCountryAndSignalForMSSettings(ref iLCID, ref iSignal);
					mySDeviceTV2.Format.Country.Requested = iLCID;
					mySDeviceTV2.Format.SignalFormat.Requested = iSignal;
					mySDeviceTV2.Format.TVSettingMode.Requested = mySDeviceTV2.Format.TVSettingMode.Default;
					mySDeviceTV2.Format.Selection.Requested = mySDeviceTV2.Format.Selection.Default;
					mySDeviceTV2.IAspect.Put(mySDeviceTV2);
					
					EnableAspectNotification(true, iDBAspect);
				}
				else
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Unable to set defaults for Adjustments page, SDeviceTV2 is null");
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// The disposed flag is set first, so a second call does nothing and the public methods
		/// start throwing ObjectDisposedException.
		/// </summary>
		protected sealed override void Dispose( bool disposing )
		{
			if (false == disposed)
			{
				disposed = true;
				try
				{
					if (disposing)
					{
						// Reset removes the aspect subscription; otherwise the aspect would keep
						// calling into a disposed control.
						Reset();	// In case it's showing right now.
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

		/// <summary>
		/// Clears the page's hold on the device aspect and unsubscribes if subscribed.
		/// </summary>
		private void Reset()
		{
			Hide();
			sDeviceTV2 = null;
			// The aspect is kept in a local because the field is cleared before the unsubscribe,
			// which needs the old aspect.
			IDBAspect lastIDBAspect = iDBAspect;
			iDBAspect = null;

			if (showing)
			{
				showing = false;
				EnableAspectNotification(showing, lastIDBAspect);
			}
		}

		private void InitToolTips()
		{
			DBUI.IDBForm.AddToolTip(radioButtonRegion, stringHolder.GetRegionalOptionToolTip());
			DBUI.IDBForm.AddToolTip(radioButtonCountryRegion, stringHolder.GetCountryRegionToolTip());
			DBUI.IDBForm.AddToolTip(radioButtonFormat, stringHolder.GetSignalFormatToolTip());
		}

		/// <summary>
		/// Country names come from the label controls inside the string holder's control named
		/// "groupBox1", in that collection's order. The same order goes into
		/// ArrayOfSTHCountryNames, while the combo box is then sorted by text, so combo positions
		/// and country indexes differ and are matched by name.
		/// </summary>
		private void FillCountries()
		{
			try
			{
				comboBoxCountryRegion.BeginUpdate();
				comboBoxCountryRegion.Items.Clear();
				if (ArrayOfSTHCountryNames.Count != 0)
					ArrayOfSTHCountryNames.Clear();

				Control c;
				foreach (Object o in stringHolder.Controls)
				{
					c = (Control) o;
					if (c.Name.Equals("groupBox1"))
					{
						GroupBox gb = (GroupBox) c;
						
						foreach (Control myControl in c.Controls)
						{
							if (myControl.Name.StartsWith("label"))
							{
								comboBoxCountryRegion.Items.Add(myControl.Text);
								ArrayOfSTHCountryNames.Add(myControl.Text);
							}
						}
						comboBoxCountryRegion.Sorted = true;
					}
				}
				comboBoxCountryRegion.EndUpdate();
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Replaces the format combo's items with stringFormatList and selects the first item that
		/// begins with strDefault, searching from the start when given -1 and ignoring case. If
		/// nothing matches, the selection is left as set by the clear.
		/// </summary>
		private void FillSignalFormats(string strDefault)
		{
			try
			{
				comboBoxFormat.BeginUpdate();
				comboBoxFormat.Items.Clear();

				int i;
				for (i = 0; i < stringFormatList.Count; i++)
				{
					comboBoxFormat.Items.Add(stringFormatList[i]);
				}

				int index = comboBoxFormat.FindString(strDefault, -1);
				if (-1 != index)
				{
					comboBoxFormat.SelectedIndex = index;
				}

				comboBoxFormat.EndUpdate();
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Finds the CountryIndex whose LCID equals iCountryLID, then selects that country's name
		/// in the combo box. The selection handler is detached meanwhile so this programmatic
		/// change is not written back to the device. An unknown LCID only logs an error and leaves
		/// the selection as it was.
		/// </summary>
		private void UpdateComboBoxCountryRegion(int iCountryLID)
		{
			COUNTRYINFO country = new COUNTRYINFO();
			int iSelIndex = -1;

			try
			{
				comboBoxCountryRegion.SelectedIndexChanged -= new System.EventHandler(this.comboBoxCountryRegion_SelectedIndexChanged);
				foreach (Object o in countryInfo)
				{
					country = o as COUNTRYINFO;
					if (country.Country_LID == iCountryLID)
					{
						iSelIndex = country.CountryIndex;
						break;
					}
				}

				if (-1 != iSelIndex)
				{
					string myString = (string)ArrayOfSTHCountryNames[iSelIndex];
					comboBoxCountryRegion.SelectedItem = myString;
				}
				else
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Failed to find country according to its CountryLID!!!");
				}
				comboBoxCountryRegion.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountryRegion_SelectedIndexChanged);
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Shows the device's current signal format without writing it back: the handler is
		/// detached, the backing list is rebuilt for the current mode, and the item whose name
		/// matches iSignalFormat is selected. Only single-flag values have a name, so a combined
		/// mask such as 0x48 selects nothing.
		/// </summary>
		private void UpdateComboBoxSignalFormat(int iSignalFormat)
		{
			comboBoxFormat.SelectedIndexChanged -= new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			if (0 == strSignalFormat.Count)
			{
				// strSignalFormat is filled only when empty, since InitializeAvailableSignalFormat
				// appends without clearing.
				InitializeAvailableSignalFormat();
			}

			RefreshStringFormatList();
			string strDefAndCurrSignalFormat = string.Empty;
			GetCurrentSignalFormatString(iSignalFormat, ref strDefAndCurrSignalFormat);
			FillSignalFormats(strDefAndCurrSignalFormat);
			comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
		}

		private void InitEvents()
		{
			comboBoxCountryRegion.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountryRegion_SelectedIndexChanged);
			comboBoxFormat.SelectedIndexChanged += new System.EventHandler(this.comboBoxFormat_SelectedIndexChanged);
			radioButtonCountryRegion.Click += new System.EventHandler(this.radioButton_Clicked);
			radioButtonFormat.Click += new System.EventHandler(this.radioButton_Clicked);
			radioButtonRegion.Click += new System.EventHandler(this.radioButton_Clicked);
		}

		/// <summary>
		/// The country's formats are shown first so the format combo matches the new country, then
		/// the new country's LCID is requested.
		/// </summary>
		private void comboBoxCountryRegion_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			RefreshSelectedCountrySignalFormatList();
			ComboBoxSelectedIndexChanged(ComboBoxType.CountryRegion, comboBoxCountryRegion.SelectedIndex);
		}

		private void comboBoxFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			// The handler passes the format's flag value, not the combo index, on to
			// ComboBoxSelectedIndexChanged.
			int iSelectedFormat = GetSignalFormatValue(comboBoxFormat.SelectedIndex);
			ComboBoxSelectedIndexChanged(ComboBoxType.SignalFormat, iSelectedFormat);
		}

		private void radioButton_Clicked(object sender, System.EventArgs e)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			
			// These numbers are passed to RadioButtonClicked, which acts only when the number
			// equals one of the three RadioButtonType values and stores it as
			// Format.Selection.Requested.
			int iRadioBttnType = 0; 
			switch (((RadioButton) sender).Name)
			{
				case "radioButtonRegion":
					comboBoxCountryRegion.Enabled = false;
					iRadioBttnType = 0;
					break;
				case "radioButtonCountryRegion":
					// The country's formats are restored and its LCID set on the aspect before
					// RadioButtonClicked calls Put, so both go out in the same write.
					RefreshSelectedCountrySignalFormatList();
					int iShownCountryLID = GetCountryLanguageID();
					if (null != sDeviceTV2 && -1 != iShownCountryLID)
					{
						sDeviceTV2.Format.Country.Requested = iShownCountryLID;
					}
					comboBoxCountryRegion.Enabled = true;
					iRadioBttnType = 1;
					break;
				case "radioButtonFormat":
					comboBoxCountryRegion.Enabled = false;
					iRadioBttnType = 2;
					// Selecting the format option offers every supported format while keeping the
					// current one selected.
					RefreshAllSignalFormatsList();
					break;
			}

			RadioButtonClicked(iRadioBttnType);
		}

		private void radioButtonFormat_CheckedChanged(object sender, System.EventArgs e)
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			// Re-enables the country combo whenever the format option is unchecked, whichever
			// option is chosen in its place.
			if(radioButtonFormat.Checked == false)
			{
				comboBoxCountryRegion.Enabled = true;
			}
		}

		#region COMMUNICATION_METHODS
		/// <summary>
		/// Writes the chosen selection and setting mode. For the Regional choice it also recomputes
		/// country and signal format from the OS settings, so all four values go out in one Put.
		/// </summary>
		private void RadioButtonClicked(int iRadioButtonType)
		{
			SDeviceTV2 mySDeviceTV2 = sDeviceTV2;   // So that we'll can do it in a thread safe manner.
			try
			{
				if (mySDeviceTV2 != null)
				{
					if (iRadioButtonType == (int)RadioButtonType.Regional || (int)RadioButtonType.CountryRegion==iRadioButtonType|| (int)RadioButtonType.SignalFormat==iRadioButtonType)
					{
						mySDeviceTV2.Format.Selection.Requested = iRadioButtonType;
						if (!mySDeviceTV2.Format.Selection.Requested.Equals((int)RadioButtonType.Regional))
						{
							mySDeviceTV2.Format.TVSettingMode.Requested = USER_MODE;
						}
						else
						{
							mySDeviceTV2.Format.TVSettingMode.Requested = REGIONAL;

							int iLCID = -1;
							int iSignal = -1;

							GetCountryAndSignalForMSSettings(ref iLCID, ref iSignal);
							mySDeviceTV2.Format.Country.Requested = iLCID;
							mySDeviceTV2.Format.SignalFormat.Requested = iSignal;
						}
						mySDeviceTV2.IAspect.Put(mySDeviceTV2);
					}
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// For CountryRegion the index argument is ignored and the LCID is read from the shown
		/// country; for SignalFormat the argument already holds the format flag from
		/// GetSignalFormatValue.
		/// </summary>
		private void ComboBoxSelectedIndexChanged(ComboBoxType comboBoxType, int index)
		{
			SDeviceTV2 mySDeviceTV2 = sDeviceTV2;   // So that we'll can do it in a thread safe manner.
			try
			{
				if (mySDeviceTV2 != null)
				{
					switch (comboBoxType)
					{
						case ComboBoxType.CountryRegion:
							mySDeviceTV2.Format.Country.Requested = GetCountryLanguageID();
                            break;
						case ComboBoxType.SignalFormat:
							mySDeviceTV2.Format.SignalFormat.Requested = index;
							break;
						default:
							throw new Exception("Unknown ComboBox type!");
					}
					mySDeviceTV2.IAspect.Put(mySDeviceTV2);
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}
		#endregion COMMUNICATION_METHODS


		/// <summary>
		/// Maps the shown country to its LCID through its CountryIndex; returns -1 if no
		/// countryInfo entry has that index.
		/// </summary>
		private int GetCountryLanguageID()
		{
			int iLanguageID = -1;
			COUNTRYINFO country = new COUNTRYINFO();

			try
			{
				int iCountryIndex = GetSelectedCountryIndex();
				foreach (Object o in countryInfo)
				{
					country = o as COUNTRYINFO;
					if (country.CountryIndex == iCountryIndex)
					{
						iLanguageID = country.Country_LID;
						break;
					}
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
			return iLanguageID;
		}

		/// <summary>
		/// The selected text is read before the list is cleared, since the index refers to the old
		/// list; it is then selected again in the full list. With no selection nothing changes and
		/// an error is logged.
		/// </summary>
		private void RefreshAllSignalFormatsList()
		{
			int selectedIndex = comboBoxFormat.SelectedIndex;

			if (-1 != selectedIndex)
			{
				string strCurrSignalFormat = (string)stringFormatList[selectedIndex];
				stringFormatList.Clear();
				for (int i = 0; i < strSignalFormat.Count; i++)
				{
					stringFormatList.Add(strSignalFormat[i]);
				}

				FillSignalFormats(strCurrSignalFormat);
			}
			else
			{
				VELVIVEX.LOG.Foundation.Services.LogError("Failed to get selected index from Format ComboBox!");
			}
		}

		/// <summary>
		/// Replaces the format list with the shown country's formats and selects that country's
		/// default format.
		/// </summary>
		private void RefreshSelectedCountrySignalFormatList()
		{
			bool bFound = false;
			COUNTRYINFO country = new COUNTRYINFO();

			try
			{
				string strDefaultFormat = string.Empty;
				int iCountryIndex = GetSelectedCountryIndex();
				foreach (Object o in countryInfo)
				{
					country = o as COUNTRYINFO;
					if (country.CountryIndex == iCountryIndex)
					{
						bFound = true;
						GetSignalFormatList(country.signalFormat);
						GetDefaultFormatString(country.defaultFormat, ref strDefaultFormat);
						FillSignalFormats(strDefaultFormat);
						break;
					}
				}
				if (false == bFound)
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Failed to locate current COUNTRYINFO object!!!");
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Rebuilds only the backing list: with the format option selected it copies every
		/// supported format, otherwise the shown country's formats. Filling the combo box is left
		/// to the caller.
		/// </summary>
		private void RefreshStringFormatList()
		{
			try
			{		
				if (!radioButtonFormat.Checked)
				{
					bool bFound = false;
					COUNTRYINFO country = new COUNTRYINFO();
					int iCountryIndex = GetSelectedCountryIndex();
					foreach (Object o in countryInfo)
					{
						country = o as COUNTRYINFO;
						if (country.CountryIndex == iCountryIndex)
						{
							bFound = true;
							GetSignalFormatList(country.signalFormat);
							break;
						}
					}
					if (false == bFound)
					{
						VELVIVEX.LOG.Foundation.Services.LogError("Failed to locate current COUNTRYINFO object!!!");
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
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Turns the combo's sorted position into a CountryIndex by looking up the selected name in
		/// ArrayOfSTHCountryNames; a name not found there gives -1.
		/// </summary>
		private int GetSelectedCountryIndex()
		{
			int iCountryIndex = -1;
			string strCntyName = (string) comboBoxCountryRegion.Items[comboBoxCountryRegion.SelectedIndex];
			iCountryIndex = ArrayOfSTHCountryNames.IndexOf(strCntyName);

			return iCountryIndex;
		}

		/// <summary>
		/// Builds the format names for a mask in flag order. For example, 0x48 gives ["B/PAL",
		/// "G/PAL"]; a mask of 0 leaves the list empty.
		/// </summary>
		private void GetSignalFormatList(int availableSignalFormat)
		{
			stringFormatList.Clear();
			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
				stringFormatList.Add("M/NTSC");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
				stringFormatList.Add("M(Japan)/NTSC");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
				stringFormatList.Add("N/NTSC");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
				stringFormatList.Add("B/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
				stringFormatList.Add("COMB N/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
				stringFormatList.Add("D/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
				stringFormatList.Add("G/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
				stringFormatList.Add("H/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
				stringFormatList.Add("I/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
				stringFormatList.Add("K/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
				stringFormatList.Add("K1/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
				stringFormatList.Add("L/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
				stringFormatList.Add("M/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
				stringFormatList.Add("N/PAL");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
				stringFormatList.Add("D/SECAM");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
				stringFormatList.Add("K/SECAM");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
				stringFormatList.Add("K1/SECAM");

			if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
				stringFormatList.Add("L/SECAM");
		}

		/// <summary>
		/// Only a value equal to exactly one flag sets the string; any other value leaves
		/// strDefaultFormat unchanged.
		/// </summary>
		private void GetDefaultFormatString(int defSignalFormat, ref string strDefaultFormat)
		{
			switch (defSignalFormat)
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
		/// Same mapping as GetDefaultFormatString; an unmatched value leaves strCurrSignalFormat
		/// unchanged.
		/// </summary>
		private void GetCurrentSignalFormatString(int currSignalFormat, ref string strCurrSignalFormat)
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
		/// Reads the name at selectedIndex in stringFormatList and returns its flag, or -1 if the
		/// name is not one of the listed formats. This works because comboBoxFormat is not sorted
		/// and keeps the list's order.
		/// </summary>
		private int GetSignalFormatValue(int selectedIndex)
		{
			int iSignalFormat = -1;
			string strFormat = (string)stringFormatList[selectedIndex];
			switch (strFormat)
			{
				case "M/NTSC":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M;
					break;
				case "M(Japan)/NTSC":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
					break;
				case "N/NTSC":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_N;
					break;
				case "B/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_B;
					break;
				case "COMB N/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
					break;
				case "D/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_D;
					break;
				case "G/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_G;
					break;
				case "H/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_H;
					break;
				case "I/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_I;
					break;
				case "K/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K;
					break;
				case "K1/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K1;
					break;
				case "L/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_L;
					break;
				case "M/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_M;
					break;
				case "N/PAL":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_N;
					break;
				case "D/SECAM":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_D;
					break;
				case "K/SECAM":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K;
					break;
				case "K1/SECAM":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
					break;
				case "L/SECAM":
					iSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_L;
					break;
			}
			return iSignalFormat;
		}

		private void InitializeCountryInfo()
		{
			try
			{
				countryInfo = new ArrayList();
				int i;
				int j = 0;
				// CountryFormatInfo is read as rows of four values: country index, LCID,
				// supported-format mask, default format. j is always 0, so each row i reads
				// columns 0 to 3.
				for (i = 0; i < sDeviceTV2.CountryFormatInfo.Length / 4; i++)
				{
					COUNTRYINFO tmpCountry = new COUNTRYINFO();
					tmpCountry.CountryIndex = sDeviceTV2.CountryFormatInfo[i, j];
					tmpCountry.Country_LID = sDeviceTV2.CountryFormatInfo[i, j + 1];
					// An LCID of 0 is replaced by the country index, so such a row is looked up by
					// that number instead.
					if (tmpCountry.Country_LID == 0)
						tmpCountry.Country_LID = tmpCountry.CountryIndex;
					tmpCountry.signalFormat = sDeviceTV2.CountryFormatInfo[i, j + 2];
					tmpCountry.defaultFormat = sDeviceTV2.CountryFormatInfo[i, j + 3];

					j = 0;
					countryInfo.Add(tmpCountry);
					tmpCountry = null;
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Reads the device's supported-format mask and, when it is non-zero, prunes the country
		/// list to match.
		/// </summary>
		private void UpdateCountryInfo()
		{
			try
			{
				SDeviceTV2 mySDeviceTV2 = sDeviceTV2;	// So that we'll can do it in a thread safe manner.
				if (mySDeviceTV2 != null)
				{
					iSupportSignalFormat = mySDeviceTV2.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
					if (0 < iSupportSignalFormat)
					{
						UpdateCountrySignalFormat();
					}
				}
				else
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Failed to get shared DeviceTV aspect!");
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Removes from the combo every country that shares no flag with the device mask and
		/// narrows the others' masks. For example, a country with 0x48 on a device supporting 0x40
		/// keeps 0x40; its default 0x08 is then unsupported and becomes
		/// FindFirstSupportedDefaultFormat(0x40) = 0x40. The previous selection is reselected by
		/// name afterwards, since removing items can move or clear it.
		/// </summary>
		private void UpdateCountrySignalFormat()
		{
            try
			{
				int iSelectedIndex = -1;
				int iOldSelectedIndex = comboBoxCountryRegion.SelectedIndex;
				if (-1 != iOldSelectedIndex)
				{
					iSelectedIndex = GetSelectedCountryIndex();
				}
				foreach (Object o in countryInfo)
				{
					COUNTRYINFO country = o as COUNTRYINFO;
					if (0 == (country.signalFormat & iSupportSignalFormat))
					{
						int iIndex = country.CountryIndex;
						// A negative CountryIndex cannot index ArrayOfSTHCountryNames, so it is
						// only logged.
						if (0 <= iIndex)
						{
							string strIndex = (string)ArrayOfSTHCountryNames[iIndex];
							comboBoxCountryRegion.Items.Remove(strIndex);
						}
						else
						{
							VELVIVEX.LOG.Foundation.Services.LogError("Failed to get correct index for the current COUNTRYINFO object!");
						}
					}
					else
					{
						if ((country.signalFormat & iSupportSignalFormat) != country.signalFormat)
						{
							country.signalFormat = (country.signalFormat & iSupportSignalFormat);
						}
						
						if (0 == (country.defaultFormat & iSupportSignalFormat))
						{
							country.defaultFormat = FindFirstSupportedDefaultFormat(country.signalFormat);
						}
					}
				}

				if (-1 != iOldSelectedIndex && -1 != iSelectedIndex)
				{
					comboBoxCountryRegion.SelectedItem = (string)ArrayOfSTHCountryNames[iSelectedIndex]; 
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Returns the lowest flag set in the mask, checked in the constants' order, or 0 when no
		/// flag is set. For example, 0x48 returns PAL_B (0x08).
		/// </summary>
		private int FindFirstSupportedDefaultFormat(int CurrentCountrySignalFormat)
		{
            int defSignalFormat = 0;

			if (1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M;
			}
			else if (2 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN;
			}
			else if (4 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_NTSC_N;
			}
			else if (8 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_B;
			}
			else if (16 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_COMB_N;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_D;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_G == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_G;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_H == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_H;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_I == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_I;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_K1;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_L;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_M == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_M;
			}
			else if (CWDDEDI_VIDEO_FORMAT_PAL_N == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_PAL_N;
			}
			else if (CWDDEDI_VIDEO_FORMAT_SECAM_D == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_D;
			}
			else if (CWDDEDI_VIDEO_FORMAT_SECAM_K == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K;
			}
			else if (CWDDEDI_VIDEO_FORMAT_SECAM_K1 == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_K1;
			}
			else if (CWDDEDI_VIDEO_FORMAT_SECAM_L == (CurrentCountrySignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L))
			{
				defSignalFormat = CWDDEDI_VIDEO_FORMAT_SECAM_L;
			}

			return defSignalFormat;
		}
		private void InitializeAvailableSignalFormat()
		{
			try
			{
				SDeviceTV2 mySDeviceTV2 = sDeviceTV2;	// So that we'll can do it in a thread safe manner.
				if (mySDeviceTV2 != null)
				{
					// Every call appends to strSignalFormat, so it is called only while the list
					// is empty.
					int availableSignalFormat = mySDeviceTV2.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M) == CWDDEDI_VIDEO_FORMAT_NTSC_M)
						strSignalFormat.Add("M/NTSC");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN) == CWDDEDI_VIDEO_FORMAT_NTSC_M_JPN)
						strSignalFormat.Add("M(Japan)/NTSC");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_NTSC_N) == CWDDEDI_VIDEO_FORMAT_NTSC_N)
						strSignalFormat.Add("N/NTSC");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_B) == CWDDEDI_VIDEO_FORMAT_PAL_B)
						strSignalFormat.Add("B/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_COMB_N) == CWDDEDI_VIDEO_FORMAT_PAL_COMB_N)
						strSignalFormat.Add("COMB N/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_D) == CWDDEDI_VIDEO_FORMAT_PAL_D)
								strSignalFormat.Add("D/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_G) == CWDDEDI_VIDEO_FORMAT_PAL_G)
						strSignalFormat.Add("G/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_H) == CWDDEDI_VIDEO_FORMAT_PAL_H)
						strSignalFormat.Add("H/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_I) == CWDDEDI_VIDEO_FORMAT_PAL_I)
						strSignalFormat.Add("I/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K) == CWDDEDI_VIDEO_FORMAT_PAL_K)
						strSignalFormat.Add("K/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_K1) == CWDDEDI_VIDEO_FORMAT_PAL_K1)
						strSignalFormat.Add("K1/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_L) == CWDDEDI_VIDEO_FORMAT_PAL_L)
						strSignalFormat.Add("L/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_M) == CWDDEDI_VIDEO_FORMAT_PAL_M)
						strSignalFormat.Add("M/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_PAL_N) == CWDDEDI_VIDEO_FORMAT_PAL_N)
						strSignalFormat.Add("N/PAL");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_D) == CWDDEDI_VIDEO_FORMAT_SECAM_D)
						strSignalFormat.Add("D/SECAM");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K) == CWDDEDI_VIDEO_FORMAT_SECAM_K)
						strSignalFormat.Add("K/SECAM");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_K1) == CWDDEDI_VIDEO_FORMAT_SECAM_K1)
						strSignalFormat.Add("K1/SECAM");

					if ((availableSignalFormat & CWDDEDI_VIDEO_FORMAT_SECAM_L) == CWDDEDI_VIDEO_FORMAT_SECAM_L)
						strSignalFormat.Add("L/SECAM");
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}
		
		/// <summary>
		/// Picks the LCID from the OS by location or by language, according to bLocation, then
		/// takes that country's default format. The loop has no break, so if several rows share the
		/// LCID the last one wins. With no match, both ref values keep what the caller passed in.
		/// </summary>
		private void GetCountryAndSignalForMSSettings(ref int iLCID, ref int iSignal)
		{
			bool bFound = false;
			try
			{
				if (bLocation != true)
				{
					GetLCIDPerLanguage(ref iLCID);
				}
				else
				{
					GetLCIDPerLocation(ref iLCID);
				}

				foreach (Object o in countryInfo)
				{
					COUNTRYINFO country = o as COUNTRYINFO;
					if (iLCID == country.Country_LID)
					{
						iSignal = country.defaultFormat;
						bFound = true;
					}
				}
				
				if (false == bFound)
				{
					VELVIVEX.LOG.Foundation.Services.LogError("Failed to find COUNTRYINFO for the country selected with MS!");
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Gets the user's nation ID, asks GetGeoInfo for the buffer size with a null buffer, then
		/// fills a buffer of that size with the three-letter code. Each specific culture's
		/// abbreviated country name is read the same way and compared with it. The first match sets
		/// iLCID; with none, iLCID is left unchanged.
		/// </summary>
		private void GetLCIDPerLocation(ref int iLCID)
		{
			int	iLocaleCountryCode = Kernel32.GetUserGeoID(GEOCLASS_NATION);
			int	maxSize            = -1;
			maxSize = Kernel32.GetGeoInfo(iLocaleCountryCode, GEO_ISO3, null, 0, 0);
			System.Text.StringBuilder strLocaleCountryCode_String = new System.Text.StringBuilder(maxSize);
			Kernel32.GetGeoInfo(iLocaleCountryCode, GEO_ISO3, strLocaleCountryCode_String, maxSize, 0);
			
			foreach (System.Globalization.CultureInfo CultureInfo in System.Globalization.CultureInfo.GetCultures(CultureTypes.SpecificCultures)) 
			{
				maxSize     = Kernel32.GetLocaleInfo(CultureInfo.LCID, LOCALE_SABBREVCTRYNAME, null, 0);
				System.Text.StringBuilder strGeoCountryCode_String = new System.Text.StringBuilder(maxSize);
				int  apiRetVal = Kernel32.GetLocaleInfo(CultureInfo.LCID, LOCALE_SABBREVCTRYNAME, strGeoCountryCode_String, maxSize);
				// The texts the API wrote are compared. LCIDs whose bits under the mask 0xfff0 are
				// all zero are skipped.
				if (0 != apiRetVal && 0 == string.Compare(strGeoCountryCode_String.ToString(), strLocaleCountryCode_String.ToString()) && 0 != (CultureInfo.LCID & 0xfff0))
				{
					iLCID = CultureInfo.LCID;
					break;
				}
			}
			return;
		}
		
		/// <summary>
		/// Finds the first culture whose display name holds the current region's display name after
		/// its first "(". For example, a region named "Canada" matches "French (Canada)": the
		/// bracket is at 7 and the name is found at 8. A bracket at position 0 is not accepted.
		/// </summary>
		private void GetLCIDPerLanguage(ref int iLCID)
		{
			int indexOfLeftBracket = -1;
			int indexOfMSCountryRegion = -1;

			string MSCountryRegion = RegionInfo.CurrentRegion.DisplayName;
			foreach ( System.Globalization.CultureInfo CultureInfo in System.Globalization.CultureInfo.GetCultures(CultureTypes.AllCultures)) 
			{
				string strCountryName = CultureInfo.DisplayName;
				indexOfLeftBracket = strCountryName.IndexOf("(");
				if (indexOfLeftBracket > 0)
				{
					indexOfMSCountryRegion = strCountryName.IndexOf(MSCountryRegion, indexOfLeftBracket);
					if (indexOfMSCountryRegion > 0)
					{
						iLCID=CultureInfo.LCID;
						break;
					}
				}

				// Resetting both after a miss means that, once the loop ends without a match, the
				// check below sees -1 and logs.
				indexOfLeftBracket = indexOfMSCountryRegion = -1;
			}

			if (-1 == indexOfMSCountryRegion || -1 == indexOfLeftBracket)
			{
				VELVIVEX.LOG.Foundation.Services.LogError("Failed to find appropriate country name according to the MS Language- Country/Region settings!!!");
			}
		}

		/// <summary>
		/// Sets the radio buttons from Format.Selection.Requested, or forces the format option when
		/// region choices are hidden. It then shows the requested country and signal format. The
		/// format combo is disabled when only one format is offered.
		/// </summary>
		private void PopulateUI()
		{
			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);

			if (false == bHideRegAndCountryRegSelection)
			{
				switch (sDeviceTV2.Format.Selection.Requested)
				{
					case (int) RadioButtonType.Regional:
						radioButtonRegion.Checked = true;
						comboBoxCountryRegion.Enabled = false;
                        // Only the first population after construction writes OS-derived country
                        // and signal values; later refreshes just show what the aspect holds.
                        if (false == bFirstPass)
						{
							int iLCID = -1;
							int iSignal = -1;
							
							EnableAspectNotification(false, iDBAspect);
							
							GetCountryAndSignalForMSSettings(ref iLCID, ref iSignal);
							sDeviceTV2.Format.Country.Requested = iLCID;
							sDeviceTV2.Format.SignalFormat.Requested = iSignal;
							sDeviceTV2.IAspect.Put(sDeviceTV2);
							
							EnableAspectNotification(true, iDBAspect);
						}
						break;
					case (int)RadioButtonType.CountryRegion:
						radioButtonCountryRegion.Checked = true;
						comboBoxCountryRegion.Enabled = true;
						break;
					case (int)RadioButtonType.SignalFormat:
						radioButtonFormat.Checked = true;
						comboBoxCountryRegion.Enabled = false;
						break;
				}
			}
			else
			{
				// Logical architecture specific: in case RegionAndCountryRegionSelection option is set to true
                // the Regional and CountryRegional settings are grayed out and are not available for selection thus the Format 
                // selection will be shown as selected.
				
				// grey out these two settings
				radioButtonRegion.Enabled = false;
				radioButtonRegion.Checked = false;
				
				radioButtonCountryRegion.Enabled = false;
				radioButtonCountryRegion.Checked = false;

				// unconditionally set Format radioButton to selected from GUI
				radioButtonFormat.Checked = true;
				radioButtonFormat.Enabled=true;
				comboBoxCountryRegion.Enabled = false;
				
				// unconditionally set Format radioButton to selected from DDEDI
				sDeviceTV2.Format.TVSettingMode.Requested = USER_MODE;
				sDeviceTV2.Format.Selection.Requested = (int)RadioButtonType.SignalFormat;
				// Notifications are off during this Put, so the change does not come back through
				// AspectValueChanges and call PopulateUI again.
				EnableAspectNotification(false, iDBAspect);
				sDeviceTV2.IAspect.Put(sDeviceTV2);
				EnableAspectNotification(true, iDBAspect);
			}

			// If the mask was not available at construction, it is read now and the country list
			// pruned before the combos are updated.
			if (0 == iSupportSignalFormat)
			{
				iSupportSignalFormat = sDeviceTV2.Format.TVInfoFormat.Requested.SupportedSignalFormatRange;
				UpdateCountryInfo();
			}

			UpdateComboBoxCountryRegion(sDeviceTV2.Format.Country.Requested);
			UpdateComboBoxSignalFormat(sDeviceTV2.Format.SignalFormat.Requested);
			bFirstPass = true;
			if (1 == stringFormatList.Count)
			{
				comboBoxFormat.Enabled = false;
			}
			else
				comboBoxFormat.Enabled = true;
		}

		/// <summary>
		/// Adds or removes this page's handler on the aspect's ValueChanges event. Removing a
		/// handler that is not attached has no effect, while adding one twice would call it twice,
		/// which is why callers check showing first. A null aspect is reported through
		/// ReportNullArgumentAndThrowException.
		/// </summary>
		private void EnableAspectNotification(bool enable, IDBAspect myIDBAspect)
		{
			if (null == myIDBAspect)
				VELVIVEX.LOG.Foundation.Services.ReportNullArgumentAndThrowException("myIDBAspect");

			if (enable)
				myIDBAspect.ValueChanges += tvNotifyAspectValueChanges;
			else
				myIDBAspect.ValueChanges -= tvNotifyAspectValueChanges;
		}

		/// <summary>
		/// When shown, the disconnected group box is moved to the top-left and brought to the front
		/// so it covers the page.
		/// </summary>
		private void ShowDisconnectedGroupBox(bool bShow)
		{
			try
			{
				if (!bShow)
				{
					gpBoxDisconnected.Visible = false;
				}
				else
				{
					gpBoxDisconnected.Location = new Point(0, 0);
					gpBoxDisconnected.BringToFront();
					gpBoxDisconnected.Visible = true;
				}
			}
			catch (Exception e)
			{
				VELVIVEX.LOG.Foundation.Services.Exception(e);
			}
		}

		/// <summary>
		/// Ignored unless the page is showing. A new SDeviceTV2 is adopted only if IsNewerThan says
		/// it is newer than the held one. It is stored back on iDBAspect and the page is refreshed,
		/// or the disconnected overlay is shown if the device is not connected.
		/// </summary>
		private void AspectValueChanges(Foundation.INamed sender, Foundation.SCCAA newSCCAA)
		{
			Foundation.SAspect newSAspect = newSCCAA as Foundation.SAspect;

			if (disposed)
				throw new ObjectDisposedException(FORM_NAME);
			if (null == newSAspect)
				VELVIVEX.LOG.Foundation.Services.ReportNullArgumentAndThrowException("newSAspect");

			if (showing)
			{
				try
				{
					SDeviceTV2 incommingSDeviceTV2 = newSAspect as SDeviceTV2;
					if (null == incommingSDeviceTV2)
						VELVIVEX.LOG.Foundation.Services.LogError("Invalid SDeviceTV2");
					else if (incommingSDeviceTV2.IsNewerThan(sDeviceTV2))
					{
						sDeviceTV2 = incommingSDeviceTV2;
						iDBAspect.SAspect = sDeviceTV2;
							if (DeviceProperty2State.Connected != sDeviceTV2.DeviceInfo.DisplayState)
							{
								ShowDisconnectedGroupBox(true);
							}
							else if (DeviceProperty2State.Connected == sDeviceTV2.DeviceInfo.DisplayState)
							{
								ShowDisconnectedGroupBox(false);
								PopulateUI();
							}
					}
				}
				catch (Exception e)
				{
					VELVIVEX.LOG.Foundation.Services.Exception(e);
				}
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VELVIVEX.CLI.Aspect.DeviceTV2.Graphics.Dashboard.FormatSelectionForm));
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
			this.pictureBoxSDTV = new System.Windows.Forms.PictureBox();
			this.gpBoxDisconnected = new System.Windows.Forms.GroupBox();
			this.labelDisconnectMsg = new System.Windows.Forms.Label();
			this.groupBoxFormatSelection.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).BeginInit();
			this.gpBoxDisconnected.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxFormatSelection
			// 
			this.groupBoxFormatSelection.Controls.Add(this.comboBoxFormat);
			this.groupBoxFormatSelection.Controls.Add(this.lblFormatSel);
			this.groupBoxFormatSelection.Controls.Add(this.comboBoxCountryRegion);
			this.groupBoxFormatSelection.Controls.Add(this.lblCountryRegionSel);
			this.groupBoxFormatSelection.Controls.Add(this.panel1);
			this.groupBoxFormatSelection.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblFormatSel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblFormatSel, "lblFormatSel");
			this.lblFormatSel.Name = "lblFormatSel";
			// 
			// comboBoxCountryRegion
			// 
			this.comboBoxCountryRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBoxCountryRegion, "comboBoxCountryRegion");
			this.comboBoxCountryRegion.Name = "comboBoxCountryRegion";
			// 
			// lblCountryRegionSel
			// 
			this.lblCountryRegionSel.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			this.lblFormat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblFormat, "lblFormat");
			this.lblFormat.Name = "lblFormat";
			// 
			// lblCountryRegion
			// 
			this.lblCountryRegion.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.lblCountryRegion, "lblCountryRegion");
			this.lblCountryRegion.Name = "lblCountryRegion";
			// 
			// lblRegion
			// 
			this.lblRegion.FlatStyle = System.Windows.Forms.FlatStyle.System;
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
			// pictureBoxSDTV
			// 
			resources.ApplyResources(this.pictureBoxSDTV, "pictureBoxSDTV");
			this.pictureBoxSDTV.Name = "pictureBoxSDTV";
			this.pictureBoxSDTV.TabStop = false;
			// 
			// gpBoxDisconnected
			// 
			this.gpBoxDisconnected.Controls.Add(this.labelDisconnectMsg);
			this.gpBoxDisconnected.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.gpBoxDisconnected, "gpBoxDisconnected");
			this.gpBoxDisconnected.Name = "gpBoxDisconnected";
			this.gpBoxDisconnected.TabStop = false;
			// 
			// labelDisconnectMsg
			// 
			this.labelDisconnectMsg.FlatStyle = System.Windows.Forms.FlatStyle.System;
			resources.ApplyResources(this.labelDisconnectMsg, "labelDisconnectMsg");
			this.labelDisconnectMsg.Name = "labelDisconnectMsg";
			// 
			// FormatSelectionForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gpBoxDisconnected);
			this.Controls.Add(this.pictureBoxSDTV);
			this.Controls.Add(this.groupBoxFormatSelection);
			this.Name = "FormatSelectionForm";
			this.groupBoxFormatSelection.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSDTV)).EndInit();
			this.gpBoxDisconnected.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
