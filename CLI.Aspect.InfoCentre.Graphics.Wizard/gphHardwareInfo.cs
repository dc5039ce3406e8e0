/*
 * Builds the graphics hardware page, one line per adapter property: manufacturer, chipset, IDs,
 * bus, BIOS, memory, clocks and primary display. PrivateInitialize may add a headline for the
 * adapter's state, then walks a fixed list of items and asks GetItemLabelValue for each label and
 * value. Every Get* helper writes the value through its ref parameter and returns true when the
 * value is unavailable, writing the unavailable label instead. That flag, the adapter state and
 * three Dashboard settings read in the constructor decide which lines are left out. A new-group
 * marker carries forward until a line is actually added.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.InfoCentre.Graphics.Wizard
{
    /// <summary>
    /// Members are in display order; PrivateInitialize builds its array from them in the same
    /// order, and GetItemLabelValue has one case per member.
    /// </summary>
    enum AllItems
    {
        GphCardManufacturer = 0,
        GphChipset,
        DeviceID,
        Vendor,
        SsId,
        SsVendorId,
        SupportedBusType,
        CrtBusSetting,
        BiosVersion,
        BiosPartNo,
        BiosDate,
        MemorySize,
        MemoryType,
        CoreClock,
        MemoryClock,
        TotalMemoryBandwidth,
        PrimaryDisplay,
    }
    internal class GphHardwareInfo : InfoCentreInformation
    {
        /// <summary>
        /// Read once in the constructor, so a change to these settings affects only instances
        /// created afterwards.
        /// </summary>
        private readonly bool HideCoreClock;
        private readonly bool HideMemClock;
        private readonly bool HideCurBusSetting;

        private static readonly string Dashboard_Name = "Dashboard";
        private static readonly string HideCoreClockInfo_Name = "HideCoreClockInfo";
        private static readonly string HideMemoryClockInfo_Name = "HideMemoryClockInfo";
        private static readonly string HideCurrentBusSetting_Name = "HideCurrentBusSetting";

        internal GphHardwareInfo()
        {
            string[] path = { Dashboard_Name };
            // All three settings sit under the single path segment Dashboard, and Services.TRUE
            // turns each stored value into the flag.
            HideCoreClock = Services.TRUE(Settings.ReadSetting(path, HideCoreClockInfo_Name));
            HideMemClock = Services.TRUE(Settings.ReadSetting(path, HideMemoryClockInfo_Name));
            HideCurBusSetting = Services.TRUE(Settings.ReadSetting(path, HideCurrentBusSetting_Name));
        }

        /// <summary>
        /// Requires Initialize first, because stringHolder is assigned there.
        /// </summary>
        internal override string Title
        {
            get
            {
                return stringHolder.lblstrInfoCentreGphHardwareTitle.Text;
            }
        }

        /// <summary>
        /// Returns true once every item has been processed. Returns false when the adapter is
        /// missing, when the adapter type is NotPresent in list-multiples mode, or when a step
        /// throws; a caught exception is logged with whether stringHolder was null.
        /// </summary>
        protected internal override bool PrivateInitialize(InformationFormatType infoFmtType, InfoCentreAdapterType adapterType)
        {
            bool retVal = false;// because cannot initialize 
            ItemType itemType;
            bool hideLabelAndValue;
            AllItems[] allItems;
            string fieldLabel;
            string fieldValue;
            bool skipThis;

            try
            {
                // Without an adapter, nothing is added and the method returns false.
                if (null != SGraphicsAdapter)
                {
                    itemType = ItemType.ItemNormal;
                    hideLabelAndValue = false;

                    // Only the list-multiples format gets a headline; string.Format fills any {0}
                    // in the state label with an empty string.
                    if (InformationFormatType.ListMultiples == infoFmtType)
                    {
                        string strHeadline = string.Empty;
                        
                        switch (adapterType)
                        {
                            case InfoCentreAdapterType.Primary:
                                AddInfoItem(string.Format(stringHolder.lblstrPrimaryAd.Text, string.Empty), string.Empty, ItemType.ItemHeadline);
                                break;

                            case InfoCentreAdapterType.Linked:
                                AddInfoItem(string.Format(stringHolder.lblstrLinkedAd.Text, string.Empty), string.Empty, ItemType.ItemHeadline);
                                // Linked and Disabled adapters set hideLabelAndValue, which drops
                                // every line whose value is unavailable instead of showing the
                                // unavailable label.
                                hideLabelAndValue = true;
                                break;

                            case InfoCentreAdapterType.Enabled:
                                AddInfoItem(string.Format(stringHolder.lblstrEnabledAd.Text, string.Empty), string.Empty, ItemType.ItemHeadline);
                                break;

                            case InfoCentreAdapterType.Disabled:
                                AddInfoItem(string.Format(stringHolder.lblstrDisabledAd.Text, string.Empty), string.Empty, ItemType.ItemHeadline);
                                hideLabelAndValue = true;
                                break;

                            default:
                                // Returning here adds no headline and no items, so Initialize logs
                                // the failure and GetInfoItems throws.
                                return false;
                        }
                    }

                    allItems = new AllItems[] {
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
                                    AllItems.PrimaryDisplay,
                                    };

                    itemType = ItemType.ItemNormal;
                    fieldLabel = string.Empty;
                    fieldValue = string.Empty;
                    skipThis = false;

                    for (int i = 0; i < allItems.Length; ++i)
                    {
                        // These items start a new group. itemType is reset only after a line is
                        // added, so if a group's first item is skipped, the marker moves to the
                        // next line that is shown. For example, a Disabled adapter with no
                        // subsystem ID puts the group mark on the subsystem vendor ID line.
                        if (AllItems.SsId == allItems[i]
                            || AllItems.SupportedBusType == allItems[i]
                            || AllItems.BiosVersion == allItems[i]
                            || AllItems.MemorySize == allItems[i]
                            || AllItems.CoreClock == allItems[i]
                            || AllItems.PrimaryDisplay == allItems[i])
                        {
                            itemType = ItemType.itemNewGroup;
                        }

                        // At this point skipThis holds only the helper's unavailable flag; the
                        // next statement replaces it with the full skip rule.
                        skipThis = GetItemLabelValue(allItems[i], ref fieldLabel, ref fieldValue);
                        // A line is dropped when it is unavailable on a Linked or Disabled
                        // adapter, or when a Dashboard setting hides the core clock, memory clock
                        // or current bus setting. It is also dropped when the total memory
                        // bandwidth is unavailable in any mode, and primary display is dropped in
                        // list-multiples mode. Example: an Enabled adapter with bandwidth "0"
                        // loses only the bandwidth line, and its other missing values show the
                        // unavailable label.
                        skipThis = ((skipThis && hideLabelAndValue)
                                    || ((AllItems.CoreClock == allItems[i] && HideCoreClock))
                                    || ((AllItems.MemoryClock == allItems[i] && HideMemClock))
                                    || ((AllItems.TotalMemoryBandwidth == allItems[i] && skipThis))
                                    || ((AllItems.CrtBusSetting == allItems[i] && HideCurBusSetting))
                                    || ((AllItems.PrimaryDisplay == allItems[i] && (InformationFormatType.ListOneInstance != infoFmtType))));
                        if (false == skipThis)
                        {
                            AddInfoItem(fieldLabel, fieldValue, itemType);
                            itemType = ItemType.ItemNormal;
                        }
                    }
                    // Success does not depend on how many lines were shown; a Linked adapter with
                    // no available values still returns true with only its headline.
                    retVal = true;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex,
                    "stringHolder null? = " + (null == stringHolder));
            }
            return retVal;
        }

        /// <summary>
        /// Sets lbl from the string holder and lets the matching helper set val, returning that
        /// helper's unavailable flag. A value outside the enum returns true and leaves lbl and val
        /// unchanged.
        /// </summary>
        private bool GetItemLabelValue(AllItems oneItem, ref string lbl, ref string val)
        {
            bool rtnVal = true;

            switch (oneItem)
            {
                case AllItems.GphCardManufacturer:
                    lbl = stringHolder.lblstrInfoCentreGraphicsCardManufacturer.Text;
                    rtnVal = GetGphCardManufacturer(ref val);
                    break;

                case AllItems.GphChipset:
                    lbl = stringHolder.lblstrInfoCentreASIC.Text;
                    rtnVal = GetASIC(ref val);
                    break;

                case AllItems.DeviceID:
                    lbl = stringHolder.lblstrInfoCentreDeviceID.Text;
                    rtnVal = GetDeviceID(ref val);
                    break;

                case AllItems.Vendor:
                    lbl = stringHolder.lblstrInfoCentreVendorID.Text;
                    rtnVal = GetVendorID(ref val);
                    break;

                case AllItems.SsId:
                    lbl = stringHolder.lblstrInfoCentreSubSystemID.Text;
                    rtnVal = GetSSID(ref val);
                    break;

                case AllItems.SsVendorId:
                    lbl = stringHolder.lblstrInfoCentreSubSystemVendorID.Text;
                    rtnVal = GetSSVendorID(ref val);
                    break;

                case AllItems.SupportedBusType:
                    lbl = stringHolder.lblstrInfoCentreBusType.Text;
                    rtnVal = GetSupportedBusType(ref val);
                    break;

                case AllItems.CrtBusSetting:
                    lbl = stringHolder.lblstrInfoCentreCurrentBusSetting.Text;
                    rtnVal = GetCrtBusSetting(ref val);
                    break;

                case AllItems.BiosVersion:
                    lbl = stringHolder.lblstrInfoCentreBIOSVersion.Text;
                    rtnVal = GetBIOSVersion(ref val);
                    break;

                case AllItems.BiosPartNo:
                    lbl = stringHolder.lblstrInfoCentreBIOSPartNumber.Text;
                    rtnVal = GetBIOSPartNumber(ref val);
                    break;

                case AllItems.BiosDate:
                    lbl = stringHolder.lblstrInfoCentreBIOSDate.Text;
                    rtnVal = GetBIOSDate(ref val);
                    break;

                case AllItems.MemorySize:
                    lbl = stringHolder.lblstrInfoCentreMemorySize.Text;
                    rtnVal = GetMemorySize(ref val);
                    break;

                case AllItems.MemoryType:
                    lbl = stringHolder.lblstrInfoCentreMemoryType.Text;
                    rtnVal = GetMemoryType(ref val);
                    break;

                case AllItems.CoreClock:
                    lbl = stringHolder.lblstrInfoCentreCoreClock.Text;
                    rtnVal = GetCoreClock(ref val);
                    break;

                case AllItems.MemoryClock:
                    lbl = stringHolder.lblstrInfoCentreMemoryClock.Text;
                    rtnVal = GetMemoryClock(ref val);
                    break;

                case AllItems.TotalMemoryBandwidth:
                    lbl = stringHolder.lblstrInfoCentreTotalMemoryBandwidth.Text;
                    rtnVal = GetTotalMemoryBandwidth(ref val);
                    break;

                case AllItems.PrimaryDisplay:
                    lbl = stringHolder.lblstrInfoCentrePrimaryDisplay.Text;
                    rtnVal = GetPrimaryDisplay(ref val);
                    break;
            }
            return rtnVal;
        }

        /// <summary>
        /// Starts as unavailable, and only a parsed vendor ID clears the flag, so a subsystem
        /// vendor ID without a vendor ID still reports unavailable. Both IDs are parsed as
        /// hexadecimal, e.g. "1A" becomes 26. Text that is not hex makes Convert.ToInt32 throw,
        /// which PrivateInitialize catches and turns into a failed initialization.
        /// </summary>
        private bool GetGphCardManufacturer(ref string fieldValue)
        {
            bool rtnVal = true;//because wa can not get the field values

            fieldValue = stringHolder.lblunavailableValue.Text;
            if (false == (IsNullOrEmpty(GraphicsAdapterVersions.SubSystemVendorID)))
            {
                int subSystemVendorID = Convert.ToInt32(GraphicsAdapterVersions.SubSystemVendorID, 16);

                if (false == IsNullOrEmpty(GraphicsAdapterVersions.VendorID))
                {
                    int vendorID = Convert.ToInt32(GraphicsAdapterVersions.VendorID, 16);
                    fieldValue = GetManufactureName(vendorID, subSystemVendorID);
                    rtnVal = false;
                }
                // Falls back to the unavailable label when the manufacturer label taken from the
                // string holder is empty.
                if (IsNullOrEmpty(fieldValue))
                {
                    fieldValue = stringHolder.lblunavailableValue.Text;
                    rtnVal = true;
                }
            }

            return rtnVal;
        }

        /// <summary>
        /// Same pattern as the ID, BIOS and memory-type helpers: copy the raw property, flag null
        /// or whitespace as unavailable, and replace it with the unavailable label.
        /// </summary>
        private bool GetASIC(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.AdapterName;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetDeviceID(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.DeviceID;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetVendorID(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.VendorID;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetSSID(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.SubSystemID;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetSSVendorID(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.SubSystemVendorID;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetSupportedBusType(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.SupportedBusType;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        /// <summary>
        /// Known bus types always report available, even when the speed is empty. AGP "0" becomes
        /// "AGP Off" and AGP "8" becomes "AGP 8X"; PCI Express "16" becomes "PCI Express x16". Any
        /// other type, including null, discards the speed and shows the supported bus type with
        /// that helper's availability flag.
        /// </summary>
        private bool GetCrtBusSetting(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.CurrentBusSpeed;
            bool rtnVal = true;
            switch (SGraphicsAdapter.CurrentBusType)
            {
                case "AGP":
                    if ("0" == fieldValue)
                    {
                        fieldValue = "AGP Off";
                    }
                    else
                    {
                        fieldValue = "AGP " + fieldValue + "X";
                    }
                    rtnVal = false;
                    break;

                case "PCI Express":
                    fieldValue = "PCI Express x" + fieldValue;
                    rtnVal = false;
                    break;

                case "PCI Express 2.0":
                    fieldValue = "PCI Express 2.0 x" + fieldValue;
                    rtnVal = false;
                    break;
                default:
                    // Overwrites the speed string that was already placed in fieldValue.
                    rtnVal = GetSupportedBusType(ref fieldValue);
                    break;
            }
            return rtnVal;
        }

        private bool GetBIOSVersion(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.BIOSVersion;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetBIOSPartNumber(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.BIOSPartNumber;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        private bool GetBIOSDate(ref string fieldValue)
        {
            fieldValue = GraphicsAdapterVersions.BIOSDate;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        /// <summary>
        /// A literal "0" counts as unavailable, like an empty value. Otherwise a space and the MB
        /// label are appended, so "256" becomes "256" followed by that label.
        /// </summary>
        private bool GetMemorySize(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.MemorySize;
            bool rtnVal = ((IsNullOrEmpty(fieldValue)) || ("0" == fieldValue));
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            else
            {
                fieldValue = fieldValue + " " + stringHolder.lblstrInfoCentreMB.Text;
            }
            return rtnVal;
        }

        private bool GetMemoryType(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.MemoryType;
            bool rtnVal = IsNullOrEmpty(fieldValue);
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            return rtnVal;
        }

        /// <summary>
        /// Same rule as memory size, with the MHz label; CoreClock can also be hidden by its
        /// Dashboard setting whatever its value.
        /// </summary>
        private bool GetCoreClock(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.CoreClock;
            bool rtnVal = ((IsNullOrEmpty(fieldValue)) || ("0" == fieldValue));
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            else
            {
                fieldValue = fieldValue + " " + stringHolder.lblstrInfoCentreMHz.Text;
            }
            return rtnVal;
        }

        private bool GetMemoryClock(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.MemoryClock;
            bool rtnVal = ((IsNullOrEmpty(fieldValue)) || ("0" == fieldValue));
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            else
            {
                fieldValue = fieldValue + " " + stringHolder.lblstrInfoCentreMHz.Text;
            }
            return rtnVal;
        }

        /// <summary>
        /// An unavailable result here always removes the line, whatever the adapter state, because
        /// of the skip rule in PrivateInitialize.
        /// </summary>
        private bool GetTotalMemoryBandwidth(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.TotalMemoryBandwidth;
            bool rtnVal = ((IsNullOrEmpty(fieldValue)) || ("0" == fieldValue));
            if (rtnVal)
            {
                fieldValue = stringHolder.lblunavailableValue.Text;
            }
            else
            {
                fieldValue = fieldValue + " " + stringHolder.lblstrInfoCentreGBytePerS.Text;
            }
            return rtnVal;
        }

        /// <summary>
        /// Always reports available, so this line is never dropped for missing data. It shows the
        /// Yes or No label from the primary display's current control flag and appears only in
        /// list-one-instance mode.
        /// </summary>
        private bool GetPrimaryDisplay(ref string fieldValue)
        {
            fieldValue = SGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Current ? stringHolder.lblstrInfoValueYes.Text : stringHolder.lblstrInfoValueNo.Text;
            return false;
        }
    }
}
