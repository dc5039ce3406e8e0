/*
 * Turns one graphics adapter's data into an ordered list of label/value rows. InformationFactory
 * picks an InfoCentreInformation subclass from an InformationType. Initialize then reads version
 * data from the caste and adapter, stores it with the string holder in protected fields and calls
 * the subclass's PrivateInitialize to fill the item list. GetInfoItems hands that list out only
 * after a successful fill. GphHardwareInfo walks a fixed item order, gets each value through a
 * getter that substitutes the "unavailable" text, and filters rows by format, adapter type and
 * three dashboard settings.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Dashboard
{
	/// <summary>
	/// Pairs an adapter with its role; both fields are set only in the constructor and exposed
	/// read-only.
	/// </summary>
	internal struct InfoCentreAdapterItem
	{
		public InfoCentreAdapterItem(SGraphicsAdapter sga, InfoCentreAdapterType adType)
		{
			SGA_ = sga;
			AdapterType_ = adType;
		}
		public SGraphicsAdapter SGA
		{
			get
			{
				return SGA_;
			}
		}
		public InfoCentreAdapterType AdapterType
		{
			get
			{
				return AdapterType_;
			}
		}
		private SGraphicsAdapter SGA_;
		private InfoCentreAdapterType AdapterType_;
	}

	internal abstract class InfoCentreInformation
	{
		const Int32 CDS_GCM_PRIRETIA = 0x1002;
		const Int32 CDS_GCM_CHAINTECH = 0x270F;
		const Int32 CDS_GCM_CPTECH = 0x148C;
		const Int32 CDS_GCM_DFI = 0x15BD;
		const Int32 CDS_GCM_FIRSTINTERCOMP = 0x15D2;
		const Int32 CDS_GCM_GIGABYTE = 0x1458;
		const Int32 CDS_GCM_HERCULES = 0x4843;
		const Int32 CDS_GCM_HIGHTECHINFOSYS = 0x17AF;
		const Int32 CDS_GCM_PALIT = 0x1569;
		const Int32 CDS_GCM_SAPPHIRETECH = 0x174B;

		internal abstract String Title
		{
			get;
		}

		protected StringHolder StringHolder;
		List<OneInfoItem> InfoItems;

		/// <summary>
		/// Set only from PrivateInitialize's result inside Initialize; GetInfoItems refuses to
		/// return items while it is false.
		/// </summary>
		bool Initialized = false;

		/// <summary>
		/// These three fields and StringHolder are assigned in Initialize before PrivateInitialize
		/// runs, so subclasses can read them there.
		/// </summary>
		protected internal SGraphicsAdapter SGraphicsAdapter;

		protected internal GraphicsCasteVersions GraphicsCasteVersions;

		protected internal GraphicsAdapterVersions GraphicsAdapterVersions;
		// methods
		internal InfoCentreInformation()
		{
			try
			{
				Initialized = false;

				InfoItems = new List<OneInfoItem>();
			}
			catch (Exception exc)
			{
				LogMessages.Exception(exc);
			}
		}

		internal void Initialize(SGraphicsCaste sgraphicscaste, SGraphicsAdapter sgraphicsadapter, StringHolder instringholder, InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
		{

			if (sgraphicscaste == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("sgraphicscaste");
			}
			if (sgraphicsadapter == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("sgraphicsadapter");
			}
			if (instringholder == null)
			{
				LogMessages.ReportNullArgumentAndThrowException("instringholder");
			}

			// Clearing here means a second Initialize rebuilds the rows rather than appending
			// duplicates to the earlier ones.
			if (InfoItems == null)
			{
				InfoItems = new List<OneInfoItem>();
			}
			InfoItems.Clear();

			// When ICaste is not an IGraphicsCaste, an empty GraphicsCasteVersions is stored
			// instead, so later reads hit an object rather than null.
			IGraphicsCaste igphcaste = sgraphicscaste.ICaste as IGraphicsCaste;
			if (igphcaste != null)
			{
				GraphicsCasteVersions = igphcaste.GetGraphicsCasteVersions();
			}
			else
			{
				GraphicsCasteVersions = new GraphicsCasteVersions();
			}

			SGraphicsAdapter = sgraphicsadapter;

			// The same fallback applies to the adapter, so the getters read default version fields
			// instead of dereferencing null.
			IGraphicsAdapter igphadapter = sgraphicsadapter.IAdapter as IGraphicsAdapter;
			if (igphadapter != null)
			{
				GraphicsAdapterVersions = igphadapter.GetGraphicsAdapterVersions();
			}
			else
			{
				GraphicsAdapterVersions = new GraphicsAdapterVersions();
			}

			StringHolder = instringholder;

			// StringHolder must already be set here because Title and every label lookup in the
			// subclass read from it.
			Initialized = PrivateInitialize(infoFmtType, adapterType);

			// A failed fill is only logged here; the caller finds out when GetInfoItems throws.
			if (!Initialized)
			{
				LogMessages.LogError("Unable to initialize information!");
			}
		}

		/// <summary>
		/// Returns the list field itself, so a later Initialize clears the list the caller already
		/// holds.
		/// </summary>
		internal List<OneInfoItem> GetInfoItems()
		{
			if (!Initialized)
			{
				throw new Exception("This instance of InfoCentreInformation was not Initialized!");
			}
			return InfoItems;
		}

		protected internal abstract bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType);

		/// <summary>
		/// Both ids are compared with the PRIRETIA id: a match on both gives "built by", a match on
		/// the vendor alone gives "powered by", and any other vendor gives the non-PRIRETIA label.
		/// </summary>
		protected internal String GetManufactureName(Int32 vendorid_, Int32 subsystemvendorid_)
		{
			String manufactureName;

			if (CDS_GCM_PRIRETIA == vendorid_)
			{
				if (CDS_GCM_PRIRETIA == subsystemvendorid_)
				{
					manufactureName = StringHolder.lblstrBuiltByPRIRETIA.Text;
				}
				else
				{
					manufactureName = StringHolder.lblstrPoweredByPRIRETIA.Text;
				}
			}
			else
			{
				manufactureName = StringHolder.lblIDS_GCM_NONATI.Text;
			}

			return manufactureName;
		}

		/// <summary>
		/// Both overloads create the list lazily in case they run before the constructor's list
		/// exists.
		/// </summary>
		protected internal void AddInfoItem(String label_, String val_)
		{
			if (this.InfoItems == null)
			{
				this.InfoItems = new List<OneInfoItem>();
			}

			this.InfoItems.Add(new OneInfoItem(label_, val_));
		}

		protected internal void AddInfoItem(String label_, String val_, ItemType type_)
		{
			if (this.InfoItems == null)
			{
				this.InfoItems = new List<OneInfoItem>();
			}

			this.InfoItems.Add(new OneInfoItem(label_, val_, type_));
		}
		/// <summary>
		/// Whitespace-only text counts as empty too: "  " trims to length 0 and returns true.
		/// </summary>
		protected Boolean IsNullOrEmpty(String str_)
		{
			Boolean isMT = false;

			if (null == str_ || (null != str_ && str_.Trim().Length <= 0))
			{
				isMT = true;
			}

			return isMT;
		}
	}

	/// <summary>
	/// Only static use is intended (the constructor is private). Any InformationType other than the
	/// two handled yields null, so callers must check the result.
	/// </summary>
	sealed class InformationFactory
	{
		private InformationFactory()
		{
		}

		internal static InfoCentreInformation NewInfoCentreInformation(InformationType type_)
		{
			InfoCentreInformation infInfo = null;
			if (InformationType.GraphicsSoftware == type_)
			{
				infInfo = new GphSoftwareInfo();
			}
			else if (InformationType.GraphicsHardware == type_)
			{
				infInfo = new GphHardwareInfo();
			}

			return infInfo;
		}
	}

	class GphHardwareInfo : InfoCentreInformation
	{
		//constants 

		private static readonly String Dashboard_Name = "Dashboard";
		private static readonly String HideCoreClockInfo_Name = "HideCoreClockInfo";
		private static readonly String HideMemoryClockInfo_Name = "HideMemoryClockInfo";
		private static readonly String HideCurrentBusSetting_Name = "HideCurrentBusSetting";
		//globals

		private readonly Boolean HideCoreClock;
		private readonly Boolean HideMemClock;
		private readonly Boolean HideCurBusSetting;

		//functions
		internal GphHardwareInfo()
		{
			// Read once per instance into readonly fields, so a changed setting only takes effect
			// on a new GphHardwareInfo.
			String[] path = new String[] { Dashboard_Name };

			HideCoreClock = Services.TRUE(Settings.ReadSetting(path, HideCoreClockInfo_Name));
			HideMemClock = Services.TRUE(Settings.ReadSetting(path, HideMemoryClockInfo_Name));
			HideCurBusSetting = Services.TRUE(Settings.ReadSetting(path, HideCurrentBusSetting_Name));
		}

		internal override string Title
		{
			// Reads StringHolder, so it needs a prior Initialize; before that the holder is null.
			get { return StringHolder.lblstrInfoCentreGphHardwareTitle.Text; }
		}
		protected internal override bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
		{

			Boolean isValid = false;
			try
			{
				// With no adapter nothing is added and false is returned, which makes Initialize
				// log its error.
				if (this.SGraphicsAdapter != null)
				{
					ItemType itemType_ = ItemType.ItemNormal;

					Boolean useOnlyValue = false;
					// Only ListMultiples puts a headline row before the items. Linked and Disabled
					// adapters also set useOnlyValue, which later drops every row whose value is
					// unavailable. An unknown adapter type returns false before any item is read.
					if (InformationFormatType.ListMultiples == infoFmtType)
					{
						// The headline formats always receive an empty index string.
						string adapaterindexString = string.Empty;
						switch (adapterType)
						{
							case InfoCentreAdapterType.Primary:
								AddInfoItem(
									string.Format(this.StringHolder.lblstrPrimaryAd.Text, adapaterindexString),
									String.Empty, ItemType.ItemHeadline);
								break;

							case InfoCentreAdapterType.Linked:
								AddInfoItem(
									string.Format(this.StringHolder.lblstrLinkedAd.Text, adapaterindexString),
									String.Empty, ItemType.ItemHeadline);
								useOnlyValue = true;
								break;
							case InfoCentreAdapterType.Enabled:
								AddInfoItem(
									string.Format(this.StringHolder.lblstrEnabledAd.Text, adapaterindexString),
									String.Empty, ItemType.ItemHeadline);
								break;
							case InfoCentreAdapterType.Disabled:
								AddInfoItem(
									string.Format(this.StringHolder.lblstrDisabledAd.Text, adapaterindexString),
									String.Empty, ItemType.ItemHeadline);
								useOnlyValue = true;
								break;
							default:
								{
									return false;
								}
						}
					}

					// The order of this array is the order of rows in the output.
					AllItems[] AI = new AllItems[]
					{
						AllItems.GphCardManufacturer,
						AllItems.GphChipset,
						AllItems.DeviceID,
						AllItems.Vendor,
						AllItems.SsId,
						AllItems.SsVendorId,
						AllItems.SupportedBusType,
						AllItems.CrtBusSetting,
						AllItems.BiosVersion,
						AllItems.BiosPartNo, 
						AllItems.BiosDate,
						AllItems.MemorySize,
						AllItems.MemoryType,
						AllItems.CoreClock,
						AllItems.MemoryClock,
						AllItems.TotalMemoryBandwidth,
						AllItems.PrimaryDisplay
					};

					itemType_ = ItemType.ItemNormal;

					String label = String.Empty;
					String val = String.Empty;
					Boolean isEmpty = false;
					foreach (AllItems ai in AI)
					{
						// These six items start a new visual group. The marker stays set until a
						// row is actually added, so a skipped group start passes it on. For
						// example, with HideCoreClock set, CoreClock is dropped and MemoryClock
						// carries itemNewGroup.
						switch (ai)
						{
							case AllItems.SsId:
							case AllItems.SupportedBusType:
							case AllItems.BiosVersion:
							case AllItems.MemorySize:
							case AllItems.CoreClock:
							case AllItems.PrimaryDisplay:
								itemType_ = ItemType.itemNewGroup;
								break;
						}

						// True means the value was unavailable; val then already holds the
						// unavailable text.
						isEmpty = this.GetItemLabelValue(ai, ref label, ref val);

						Boolean skip = true;
						// A row survives only if every clause holds. Trace: a Disabled adapter
						// with an empty BIOS date fails the first clause and is dropped, while a
						// Primary adapter shows it with the unavailable text. TotalMemoryBandwidth
						// is dropped whenever it is empty, for any adapter type, and the three
						// hidden settings drop their rows unconditionally.
						if ((false == isEmpty || false == useOnlyValue) &&
							(AllItems.CoreClock != ai || false == HideCoreClock) &&
							(AllItems.MemoryClock != ai || false == HideMemClock) &&
							(AllItems.TotalMemoryBandwidth != ai || false == isEmpty) &&
							(AllItems.CrtBusSetting != ai || false == HideCurBusSetting))
						{
							// Rows that passed the filter are kept, except PrimaryDisplay, which
							// is shown only in ListOneInstance format.
							skip = AllItems.PrimaryDisplay == ai &&
								InformationFormatType.ListOneInstance != infoFmtType;
						}

						if (!skip)
						{
							this.AddInfoItem(label, val, itemType_);
							itemType_ = ItemType.ItemNormal;
						}
					}

					// Valid even when rows were skipped; only an exception or a missing adapter
					// yields false.
					isValid = true;
				}
			}
			catch (Exception exc)
			{
				// Exceptions from the getters end up here, for example a VendorID that is not
				// valid hex. The method then returns false, but rows added before the failure stay
				// in the list.
				LogMessages.Exception(exc, "StringHolder null? = " + (null == this.StringHolder));
			}

			return isValid;
		}

		/// <summary>
		/// lbl and val are reused across the loop; an item with no case leaves both holding the
		/// previous row's text and reports empty.
		/// </summary>
		private Boolean GetItemLabelValue(AllItems oneItem, ref String lbl, ref String val)
		{
			Boolean isEmpty = true;

			switch (oneItem)
			{
				case AllItems.GphCardManufacturer:
					lbl = StringHolder.lblstrInfoCentreGraphicsCardManufacturer.Text;
					isEmpty = GetGphCardManufacturer(ref val);
					break;
				case AllItems.GphChipset:
					lbl = StringHolder.lblstrInfoCentreASIC.Text;
					isEmpty = GetASIC(ref val);
					break;
				case AllItems.DeviceID:
					lbl = StringHolder.lblstrInfoCentreDeviceID.Text;
					isEmpty = GetDeviceID(ref val);
					break;
				case AllItems.Vendor:
					lbl = StringHolder.lblstrInfoCentreVendorID.Text;
					isEmpty = GetVendorID(ref val);
					break;
				case AllItems.SsId:
					lbl = StringHolder.lblstrInfoCentreSubSystemID.Text;
					isEmpty = GetSSID(ref val);
					break;
				case AllItems.SsVendorId:
					lbl = StringHolder.lblstrInfoCentreSubSystemVendorID.Text;
					isEmpty = GetSSVendorID(ref val);
					break;
				case AllItems.SupportedBusType:
					lbl = StringHolder.lblstrInfoCentreBusType.Text;
					isEmpty = GetSupportedBusType(ref val);
					break;
				case AllItems.CrtBusSetting:
					lbl = StringHolder.lblstrInfoCentreCurrentBusSetting.Text;
					isEmpty = GetCrtBusSetting(ref val);
					break;
				case AllItems.BiosVersion:
					lbl = StringHolder.lblstrInfoCentreBIOSVersion.Text;
					isEmpty = GetBIOSVersion(ref val);
					break;
				case AllItems.BiosPartNo:
					lbl = StringHolder.lblstrInfoCentreBIOSPartNumber.Text;
					isEmpty = GetBIOSPartNumber(ref val);
					break;
				case AllItems.BiosDate:
					lbl = StringHolder.lblstrInfoCentreBIOSDate.Text;
					isEmpty = GetBIOSDate(ref val);
					break;
				case AllItems.MemorySize:
					lbl = StringHolder.lblstrInfoCentreMemorySize.Text;
					isEmpty = GetMemorySize(ref val);
					break;
				case AllItems.MemoryType:
					lbl = StringHolder.lblstrInfoCentreMemoryType.Text;
					isEmpty = GetMemoryType(ref val);
					break;
				case AllItems.CoreClock:
					lbl = StringHolder.lblstrInfoCentreCoreClock.Text;
					isEmpty = GetCoreClock(ref val);
					break;
				case AllItems.MemoryClock:
					lbl = StringHolder.lblstrInfoCentreMemoryClock.Text;
					isEmpty = GetMemoryClock(ref val);
					break;
				case AllItems.TotalMemoryBandwidth:
					lbl = StringHolder.lblstrInfoCentreTotalMemoryBandwidth.Text;
					isEmpty = GetTotalMemoryBandwidth(ref val);
					break;
				case AllItems.PrimaryDisplay:
					lbl = StringHolder.lblstrInfoCentrePrimaryDisplay.Text;
					isEmpty = GetPrimaryDisplay(ref val);
					break;
				default:
					break;
			}

			return isEmpty;
		}

		/// <summary>
		/// Needs a non-empty SubSystemVendorID before anything else. Both ids are parsed as hex,
		/// for example "1A" becomes 26. If VendorID is empty, the unavailable text and true remain.
		/// The final check catches an empty label coming back from GetManufactureName.
		/// </summary>
		private Boolean GetGphCardManufacturer(ref String fieldValue)
		{
			Boolean isUnavailable = true;

			fieldValue = StringHolder.lblunavailableValue.Text;
			if (false == IsNullOrEmpty(GraphicsAdapterVersions.SubSystemVendorID))
			{
				Int32 ssvid = Convert.ToInt32(GraphicsAdapterVersions.SubSystemVendorID, 16);

				if (false == IsNullOrEmpty(GraphicsAdapterVersions.VendorID))//get name of videocard manafacturer
				{
					Int32 vid = Convert.ToInt32(GraphicsAdapterVersions.VendorID, 16);

					fieldValue = GetManufactureName(vid, ssvid);
					isUnavailable = false;
				}

				if (IsNullOrEmpty(fieldValue))
				{
					fieldValue = StringHolder.lblunavailableValue.Text;
					isUnavailable = true;
				}
			}

			return isUnavailable;
		}
		/// <summary>
		/// Like most getters below, this returns true when the value is missing and replaces it
		/// with the unavailable text, which PrivateInitialize then filters or shows.
		/// </summary>
		private Boolean GetASIC(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.AdapterName;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetDeviceID(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.DeviceID;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetVendorID(ref String fieldValue)
		{
			fieldValue = GraphicsAdapterVersions.VendorID;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetSSID(ref String fieldValue)
		{
			fieldValue = GraphicsAdapterVersions.SubSystemID;

			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetSSVendorID(ref String fieldValue)
		{
			fieldValue = GraphicsAdapterVersions.SubSystemVendorID;

			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetSupportedBusType(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.SupportedBusType;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		/// <summary>
		/// Formats CurrentBusSpeed by bus type. For AGP, "8" becomes "AGP 8X" and "0" becomes "AGP
		/// Off". For PCI Express, "16" becomes "PCI Express x16". Known types count as available
		/// even with an empty speed. Any other type discards the speed and reports the supported
		/// bus type and its availability.
		/// </summary>
		private Boolean GetCrtBusSetting(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.CurrentBusSpeed;
			Boolean isUnavailable = true;

			switch (SGraphicsAdapter.CurrentBusType)
			{
				case "AGP":
					if (fieldValue == "0")
					{
						fieldValue = "AGP Off";
					}
					else
					{
						fieldValue = "AGP " + fieldValue + "X";
					}

					isUnavailable = false;
					break;
				case "PCI Express":
					fieldValue = "PCI Express x" + fieldValue;
					isUnavailable = false;
					break;
				case "PCI Express 2.0":
					fieldValue = "PCI Express 2.0 x" + fieldValue;
					isUnavailable = false;
					break;
				default:
					isUnavailable = GetSupportedBusType(ref fieldValue);
					break;
			}

			return isUnavailable;
		}

		private Boolean GetBIOSVersion(ref String fieldValue)
		{
			fieldValue = this.GraphicsAdapterVersions.BIOSVersion;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetBIOSPartNumber(ref String fieldValue)
		{
			fieldValue = this.GraphicsAdapterVersions.BIOSPartNumber;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		private Boolean GetBIOSDate(ref String fieldValue)
		{
			fieldValue = this.GraphicsAdapterVersions.BIOSDate;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}

		/// <summary>
		/// A value of "0" is treated as unavailable just like empty text. Otherwise the MB label is
		/// appended, for example "256" becomes "256 " plus that label. The clock and bandwidth
		/// getters follow the same rule with their own unit labels.
		/// </summary>
		private Boolean GetMemorySize(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.MemorySize;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue) || fieldValue.Equals("0");
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}
			else
			{
				fieldValue = fieldValue + " " + StringHolder.lblstrInfoCentreMB.Text;
			}

			return isUnavailable;
		}

		private Boolean GetMemoryType(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.MemoryType;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue);
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}

			return isUnavailable;
		}
		/// <summary>
		/// The MHz label is appended, so "600" becomes "600 " plus that label; "0" counts as
		/// unavailable.
		/// </summary>
		private Boolean GetCoreClock(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.CoreClock;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue) || fieldValue.Equals("0");
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}
			else
			{
				fieldValue = fieldValue + " " + StringHolder.lblstrInfoCentreMHz.Text;
			}

			return isUnavailable;
		}

		private Boolean GetMemoryClock(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.MemoryClock;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue) || fieldValue.Equals("0");
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}
			else
			{
				fieldValue = fieldValue + " " + StringHolder.lblstrInfoCentreMHz.Text;
			}

			return isUnavailable;
		}

		/// <summary>
		/// PrivateInitialize drops this row whenever this returns true, whatever the adapter type.
		/// </summary>
		private Boolean GetTotalMemoryBandwidth(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.TotalMemoryBandwidth;
			Boolean isUnavailable = IsNullOrEmpty(fieldValue) || fieldValue.Equals("0");
			if (isUnavailable)
			{
				fieldValue = StringHolder.lblunavailableValue.Text;
			}
			else
			{
				fieldValue = fieldValue + " " + StringHolder.lblstrInfoCentreGBytePerS.Text;
			}

			return isUnavailable;
		}

		/// <summary>
		/// Always reports available, so only the format rule in PrivateInitialize can drop this
		/// row. A null anywhere in the DisplaysManagerInfo chain throws into PrivateInitialize's
		/// catch.
		/// </summary>
		private Boolean GetPrimaryDisplay(ref String fieldValue)
		{
			fieldValue = SGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Current ?
								this.StringHolder.lblstrInfoValueYes.Text :
								this.StringHolder.lblstrInfoValueNo.Text;

			return false;
		}
	}
}
