/*
 * Holds the connection state of a wireless display: signal strength, an IP address stored as an
 * Int32 and a WDDeviceStatus. All three fields are value types, so the copy constructor gives a
 * fully independent copy. ToString writes "key =value" lines that TryParse reads back after
 * removing every space. Failures while parsing are logged and reported as false instead of being
 * thrown.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    ///<summary>
    ///  struct to define the connectivity to the device
    /// </summary>
    [Serializable]
    public struct WDStatusStruct : IEquatable<WDStatusStruct>
    {
        private Single WD_SignalStrength_;
        private Int32 WD_IPAddress_;
        private WDDeviceStatus WD_DeviceStatus_;

        public Single WD_SignalStrength
        { get { return WD_SignalStrength_; } 
          set { if (!WD_SignalStrength_.Equals(value)) WD_SignalStrength_= value; } }

        public Int32 WD_IPAddress
        { get { return WD_IPAddress_; } 
          set { if (!WD_IPAddress_.Equals(value)) WD_IPAddress_= value; } }

        public WDDeviceStatus WD_DeviceStatus
        { get { return WD_DeviceStatus_; }
          set { if (!WD_DeviceStatus_.Equals(value)) WD_DeviceStatus_ = value; } }

        /// <summary>
        /// comparison of 2 WDStatusStruct objects
        /// </summary>
        /// <param name="other">the other WDStatusStruct object to compare to this object</param>
        public Boolean Equals(WDStatusStruct other)
        {
            var EqualsBool = false;
            // The strength is compared with ==, so a NaN strength makes Equals false even against
            // an identical copy.
            if ((WD_SignalStrength_ == other.WD_SignalStrength_) &&
                (WD_IPAddress_.Equals(other.WD_IPAddress_)) &&
                (WD_DeviceStatus_.Equals(other.WD_DeviceStatus_)))
                EqualsBool = true;
            return EqualsBool;
        }

        /// <summary>
        /// comparison of 2 WDStatusStruct objects
        /// </summary>
        /// <param name="obj">the other WDStatusStruct object to compare to this object</param>
        public override bool Equals(Object obj)
        {
            // Only a boxed WDStatusStruct can match; null or any other type gives false.
            if (obj == null || obj.GetType() != typeof(WDStatusStruct))
                return false;
            return Equals((WDStatusStruct)obj);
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
            return "WD_SignalStrength =" + WD_SignalStrength_ +
                   "\nWD_IPAddress =" + WD_IPAddress_ +
                   "\nWD_DeviceStatus =" + WD_DeviceStatus_;
        }

        public static Boolean TryParse(String s, out WDStatusStruct result)
        {
            // Starts from all-zero fields, so a missing key leaves 0, 0 and the zero
            // WDDeviceStatus value; a key that appears twice keeps its last value.
            result = new WDStatusStruct();

            string[] assignments;
            string[] parts;
            try
            {
                // Every space is removed, including spaces inside values, before the text is split
                // into lines and each line on '='. A line is used only if it has exactly one '=',
                // and unknown keys are ignored.
                assignments = s.Replace(" ", string.Empty).Split('\n');
                foreach (var assignment in assignments)
                {
                    parts = assignment.Replace(" ", String.Empty).Split('=');
                    if (parts.Length != 2) continue;
                    switch (parts[0])
                    {
                        case "WD_SignalStrength":
                            // The text is parsed as double and then narrowed. A value beyond the
                            // float range, such as 1e300, becomes infinity instead of failing.
                            result.WD_SignalStrength_ = (Single) System.Convert.ToDouble(parts[1]);
                            break;
                        case "WD_IPAddress":
                            // "WD_IPAddress=4000000000" exceeds Int32 and throws
                            // OverflowException, so the method returns false.
                            result.WD_IPAddress_ = System.Convert.ToInt32(parts[1]);
                            break;
                        // Enum.IsDefined matches names case-sensitively, so "busy" falls through
                        // to Convert.ToInt16 and fails with FormatException.
                        case "WD_DeviceStatus": 
                            // Accepts an enum name, or a number which is cast to the enum with no range check.
                            // Outside -32768..32767 it throws OverflowException and the method
                            // returns false.
                            result.WD_DeviceStatus_ = Enum.IsDefined(typeof(WDDeviceStatus), parts[1])
                                ? (WDDeviceStatus) Enum.Parse(typeof(WDDeviceStatus), parts[1])
                                : (WDDeviceStatus) System.Convert.ToInt16(parts[1]);
                            break;
                    }
                }
            }
            catch (NullReferenceException e)
            {
                // A null s reaches here through s.Replace. After any caught failure, result keeps
                // the fields that earlier lines had set.
                LogMessages.Exception(e, "Error in WDStatus - cannot parse null string");
                return false;
            }
            catch (ArgumentException e)
            {
                LogMessages.Exception(e, "Error splitting WDStatus string: "+s);
                return false;
            }
            catch (FormatException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WDStatus string: " + s);
                return false;
            }
            catch (OverflowException e)
            {
                LogMessages.Exception(e, "Error parsing Int in WDStatus string: " + s);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The only explicit constructor; new WDStatusStruct() leaves every field at zero.
        /// </summary>
        public WDStatusStruct(WDStatusStruct info)
        {
            WD_SignalStrength_ = info.WD_SignalStrength_;
            WD_IPAddress_ = info.WD_IPAddress_;
            WD_DeviceStatus_ = info.WD_DeviceStatus_;
        }
    }
}
