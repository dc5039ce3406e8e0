using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// Identifies one display: its index on the adapter, its EDID name and the PCI location of the
    /// adapter that drives it. DisplayIndex -1 marks an empty controller slot.
    /// </summary>
    [Serializable]
    public struct DisplayIDInfo : IEquatable<DisplayIDInfo>
    {
        public int DisplayIndex;
        public string EDID;
        public BDF BDFInfo;

        public DisplayIDInfo(DisplayIDInfo displayIDInfo)
        {
            this.DisplayIndex = displayIDInfo.DisplayIndex;
            this.EDID = displayIDInfo.EDID;
            this.BDFInfo = new BDF(displayIDInfo.BDFInfo);
        }

        public bool Equals(DisplayIDInfo other)
        {
            return this.EqualsNoEDID(other) && string.Equals(this.EDID ?? string.Empty, other.EDID ?? string.Empty);
        }

        /// <summary>
        /// The same display index on the same device, whatever EDID either side holds: the adapters of one GPU (a desktop
        /// each) differ in their function only, and each lists the GPU's displays.
        /// </summary>
        public bool EqualsNoEDID(DisplayIDInfo other)
        {
            return this.DisplayIndex == other.DisplayIndex && this.BDFInfo.BusNo == other.BDFInfo.BusNo && this.BDFInfo.DeviceNo == other.BDFInfo.DeviceNo;
        }

        public override bool Equals(object obj)
        {
            return obj is DisplayIDInfo && this.Equals((DisplayIDInfo)obj);
        }

        public override int GetHashCode()
        {
            return this.DisplayIndex ^ (this.BDFInfo.BusNo << 16) ^ (this.BDFInfo.DeviceNo << 8);
        }

        /// <summary>
        /// "index,EDID,bus,device,function", with no blank, '=' or line break, so it can stand as
        /// a value inside the "Name = value" lines of the DP-MST and wireless display records.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0},{1},{2},{3},{4}", this.DisplayIndex, this.EDID ?? string.Empty, this.BDFInfo.BusNo, this.BDFInfo.DeviceNo, this.BDFInfo.FunctionNo);
        }

        /// <summary>
        /// Reads what ToString writes; a bare number is taken as a display index with no EDID on
        /// bus 0, device 0, function 0.
        /// </summary>
        public static bool TryParse(string s, out DisplayIDInfo result)
        {
            result = new DisplayIDInfo();
            if (s == null)
            {
                return false;
            }

            string[] parts = s.Split(',');
            int index;
            if (1 == parts.Length)
            {
                if (!int.TryParse(parts[0], out index))
                {
                    return false;
                }
                result.DisplayIndex = index;
                return true;
            }

            int bus, device, function;
            if (5 != parts.Length || !int.TryParse(parts[0], out index) || !int.TryParse(parts[2], out bus)
                || !int.TryParse(parts[3], out device) || !int.TryParse(parts[4], out function))
            {
                return false;
            }

            result.DisplayIndex = index;
            result.EDID = (0 == parts[1].Length) ? null : parts[1];
            result.BDFInfo = new BDF(bus, device, function);
            return true;
        }
    }
}
