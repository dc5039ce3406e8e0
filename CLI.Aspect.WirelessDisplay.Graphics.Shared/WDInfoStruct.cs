/*
 * Holds the identity data of one wireless display: display ID info, model, manufacturer, numeric
 * ID, MAC address and whether it was paired before. The three string fields are filled in lazily:
 * in an instance created without a constructor, they become String.Empty the first time any string
 * property is read or written. ToString writes one "key = value" line per field, and TryParse
 * reads that same format back. Equals compares the raw fields, so whether the lazy step has run
 * affects the result.
 */
using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct WDInfoStruct : IEquatable<WDInfoStruct>
    {
        private DisplayIDInfo WD_DisplayIDInfo_;
        private string WD_Model_;
        private string WD_Manufacturer_;
        private Int32 WD_ID_;
        private string WD_MACAddress_;
        private bool WD_PreviouslyPaired_;
        /// <summary>
        /// Neither Equals nor ToString looks at this flag.
        /// </summary>
        private Boolean Initialized_;

        /// <summary>
        /// Reading or writing WD_DisplayIDInfo, WD_ID or WD_PreviouslyPaired does not start the
        /// lazy string initialization; only the three string properties do.
        /// </summary>
        public DisplayIDInfo WD_DisplayIDInfo
        { get { return WD_DisplayIDInfo_; } 
          set { if (!WD_DisplayIDInfo_.Equals(value)) WD_DisplayIDInfo_ = value; } }

        public String WD_Model
        { get { InitializeIfNeeded(); return WD_Model_; } 
          set { InitializeIfNeeded(); if (!String.Equals(WD_Model_, value)) WD_Model_ = value; } }

        public String WD_Manufacturer
        { get { InitializeIfNeeded(); return WD_Manufacturer_; } 
          set { InitializeIfNeeded(); if (!String.Equals(WD_Manufacturer_, value)) WD_Manufacturer_ = value; } }

        public Int32 WD_ID
        { get { return WD_ID_; } 
          set { if (!WD_ID_.Equals(value)) WD_ID_ = value; } }

        public String WD_MACAddress
        { get { InitializeIfNeeded(); return WD_MACAddress_; } 
          set { InitializeIfNeeded(); if (!String.Equals(WD_MACAddress_, value)) WD_MACAddress_ = value; } }

        public bool WD_PreviouslyPaired
        { get { return WD_PreviouslyPaired_; } 
          set { if (!WD_PreviouslyPaired_.Equals(value)) WD_PreviouslyPaired_ = value; } }

        /// <summary>
        /// Only the two constructors set Initialized_. For an instance made with new WDInfoStruct()
        /// or default, the first read or write of a string property sets all three strings to String.Empty.
        /// </summary>
        private void InitializeIfNeeded()
        {
            if (Initialized_) return;
            Initialize();
            Initialized_ = true;
        }

        private void Initialize()
        {
            WD_Model_ = String.Empty;
            WD_Manufacturer_ = String.Empty;
            WD_MACAddress_ = String.Empty;
        }

        /// <summary>
        /// comparison of 2 WDInfoStruct objects
        /// </summary>
        /// <param name="other">the other WDInfo object to compare to</param>
        public Boolean Equals(WDInfoStruct other)
        {
            // Reads backing fields rather than properties, so no lazy initialization happens here.
            // A default instance with null strings therefore differs from one whose strings are
            // String.Empty, such as the result of TryParse(""), even though their string
            // properties read the same.
            var EqualsBool = false;
            if ((WD_DisplayIDInfo.Equals(other.WD_DisplayIDInfo)) &&
                (String.Equals(WD_Model_, other.WD_Model_)) &&
                (String.Equals(WD_Manufacturer_, other.WD_Manufacturer_)) &&
                (WD_ID_ == other.WD_ID_) &&
                (String.Equals(WD_MACAddress_, other.WD_MACAddress_)) &&
                (WD_PreviouslyPaired_ == other.WD_PreviouslyPaired_))
                EqualsBool = true;
            return EqualsBool;
        }

        /// <summary>
        /// comparison of 2 WDInfoStruct objects
        /// </summary>
        /// <param name="obj">the other WDInfo object to compare to this object</param>
        public override bool Equals(Object obj)
        {
            // Only a boxed WDInfoStruct can match; null or any other type gives false.
            if (obj == null || obj.GetType() != typeof(WDInfoStruct))
                return false;
            return Equals((WDInfoStruct)obj);
        }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override String ToString()
        {
            // Uses the same keys that TryParse looks for. The output reads back as long as no
            // value contains '=' or a newline.
            return "WDDisplayIDInfo = " + WD_DisplayIDInfo_ +
                   "\nWDModel = " + WD_Model_ +
                   "\nWDManufacturer = " + WD_Manufacturer_ +
                   "\nWDID = " + WD_ID_ +
                   "\nWDMACAddress = " + WD_MACAddress_ +
                   "\nWDPreviouslyPaired = " + WD_PreviouslyPaired_;
        }

        public static Boolean TryParse(String s, out WDInfoStruct result)
        {
            // result starts with empty strings. Keys missing from s leave String.Empty, 0, false
            // and a default DisplayIDInfo, and a key that appears twice keeps its last value.
            result = new WDInfoStruct();
            result.InitializeIfNeeded();
            string[] assignments;
            string[] parts;
            try
            {
                // Spaces around keys and values are trimmed; spaces inside values are kept, so
                // "WDModel = Big Screen" is read as "Big Screen".
                assignments = s.Split('\n');
                // Lines are applied in order. If a line throws, the method returns false, but
                // result keeps the fields that earlier lines already set.
                foreach (var assignment in assignments)
                {
                    parts = assignment.Split('=');
                    // A line with no '=' or with more than one, such as a model name that contains
                    // '=', is skipped without failing; unknown keys are also ignored.
                    if (parts.Length != 2) continue;
                    parts[0] = parts[0].Trim(' ');
                    parts[1] = parts[1].Trim(' ');
                    switch (parts[0])
                    {
                        case "WDDisplayIDInfo":
                            DisplayIDInfo.TryParse(parts[1].Replace(" ", String.Empty), out result.WD_DisplayIDInfo_);
                            break;
                        case "WDModel":
                            result.WD_Model_ = parts[1];
                            break;
                        case "WDManufacturer":
                            result.WD_Manufacturer_ = parts[1];
                            break;
                        case "WDID":
                            // WD_ID_ is Int32, but the text is read as Int16: "WDID = 40000"
                            // throws OverflowException and the method returns false.
                            result.WD_ID_ = System.Convert.ToInt16(parts[1]);
                            break;
                        case "WDMACAddress":
                            result.WD_MACAddress_ = parts[1];
                            break;
                        case "WDPreviouslyPaired":
                            // Convert.ToBoolean accepts True or False in any case, which matches
                            // what bool.ToString writes. "1" or "yes" throws FormatException, so
                            // the method returns false.
                            result.WD_PreviouslyPaired_ = System.Convert.ToBoolean(parts[1]);
                            break;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                // A null s reaches this handler through s.Split.
                LogMessages.Exception(e, "Error in WDInfo - cannot parse null string");
                return false;
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting WDInfo string: "+s);
                return false;
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WDInfo string: " + s);
                return false;
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WDInfo string: " + s);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The strings are stored as given. Because Initialized_ is set, a null passed here stays
        /// null and is not replaced by String.Empty when read.
        /// </summary>
        public WDInfoStruct(
            DisplayIDInfo displayIDInfo, 
            string wdModel, 
            string wdManufacturer, 
            Int32 wdID, 
            string wdMACAddress,
            bool previouslyPaired)
        {
            // Builds a new DisplayIDInfo from the argument, whereas the copy constructor below
            // assigns the source's value directly.
            WD_DisplayIDInfo_ = new DisplayIDInfo(displayIDInfo);
            WD_Model_ = wdModel;
            WD_Manufacturer_ = wdManufacturer;
            WD_ID_ = wdID;
            WD_MACAddress_ = wdMACAddress;
            WD_PreviouslyPaired_ = previouslyPaired;
            Initialized_ = true;
        }

        /// <summary>
        /// Marks the copy as initialized whatever the state of the source, so null strings copied
        /// from a default instance stay null.
        /// </summary>
        public WDInfoStruct(WDInfoStruct info)
        {
            WD_DisplayIDInfo_ = info.WD_DisplayIDInfo_;
            WD_Model_ = info.WD_Model_;
            WD_Manufacturer_ = info.WD_Manufacturer_;
            WD_ID_ = info.WD_ID_;
            WD_MACAddress_ = info.WD_MACAddress_;
            WD_PreviouslyPaired_ = info.WD_PreviouslyPaired_;
            Initialized_ = true;
        }

    }
}
