/*
 * Two serializable value types describe where an adapter sits on the PCI bus. BDF holds the bus,
 * device and function numbers, and BDFAdapter pairs one with an adapter index. Each compares field
 * by field, hashes by shifting its fields into separate bit ranges, and writes a spaced text form
 * that its TryParse reads back. BDFAdapter parses its BDF part by handing it on to BDF.TryParse.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The PCI location of an adapter: bus, device and function number. -1 marks a number that
    /// is not known; a default BDF is bus 0, device 0, function 0.
    /// </summary>
    [Serializable]
    public struct BDF : IEquatable<BDF>
    {
        public int BusNo;
        public int DeviceNo;
        public int FunctionNo;

        public BDF(int busNo, int deviceNo, int functionNo)
        {
            this.BusNo = busNo;
            this.DeviceNo = deviceNo;
            this.FunctionNo = functionNo;
        }

        public BDF(BDF bdf)
        {
            this.BusNo = bdf.BusNo;
            this.DeviceNo = bdf.DeviceNo;
            this.FunctionNo = bdf.FunctionNo;
        }

        public bool Equals(BDF other)
        {
            return this.BusNo == other.BusNo && this.DeviceNo == other.DeviceNo && this.FunctionNo == other.FunctionNo;
        }

        public override bool Equals(object obj)
        {
            return obj is BDF && this.Equals((BDF)obj);
        }

        public override int GetHashCode()
        {
            // Bus goes from bit 16 up, device from bit 8, and function at the bottom: BDF(1, 2, 3)
            // hashes to 65536 ^ 512 ^ 3 = 66051. Values above 255 overlap the next field, which
            // only adds collisions.
            return (this.BusNo << 16) ^ (this.DeviceNo << 8) ^ this.FunctionNo;
        }

        /// <summary>
        /// "B 1 D 0 F 0", the form MapInfo writes for a display's adapter; TryParse reads it back.
        /// </summary>
        public override string ToString()
        {
            return string.Format("B {0} D {1} F {2}", this.BusNo, this.DeviceNo, this.FunctionNo);
        }

        public static bool TryParse(string s, out BDF result)
        {
            result = new BDF();
            if (s == null)
            {
                return false;
            }

            string[] tokens = s.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // Tokens must be exactly B, n, D, n, F, n, with case-sensitive letters. Repeated
            // spaces are dropped, so "B  1 D 0  F 0" still parses.
            if (6 != tokens.Length || "B" != tokens[0] || "D" != tokens[2] || "F" != tokens[4])
            {
                return false;
            }

            int bus, device, function;
            // int.TryParse accepts a minus sign, so the unknown marker -1 reads back; any failure
            // leaves result as bus 0, device 0, function 0.
            if (!int.TryParse(tokens[1], out bus) || !int.TryParse(tokens[3], out device) || !int.TryParse(tokens[5], out function))
            {
                return false;
            }

            result = new BDF(bus, device, function);
            return true;
        }
    }

    /// <summary>
    /// An adapter index together with the PCI location of that adapter.
    /// </summary>
    [Serializable]
    public struct BDFAdapter : IEquatable<BDFAdapter>
    {
        public int Index;
        public BDF BDF;

        public BDFAdapter(int index, BDF bdf)
        {
            this.Index = index;
            this.BDF = bdf;
        }

        public bool Equals(BDFAdapter other)
        {
            return this.Index == other.Index && this.BDF.Equals(other.BDF);
        }

        public override bool Equals(object obj)
        {
            return obj is BDFAdapter && this.Equals((BDFAdapter)obj);
        }

        public override int GetHashCode()
        {
            // Index 1 with BDF(1, 0, 0) hashes to 16777216 ^ 65536 = 16842752.
            return (this.Index << 24) ^ this.BDF.GetHashCode();
        }

        /// <summary>
        /// "Index 0 B 1 D 0 F 0"; TryParse reads it back.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Index {0} {1}", this.Index, this.BDF);
        }

        public static bool TryParse(string s, out BDFAdapter result)
        {
            result = new BDFAdapter();
            if (s == null)
            {
                return false;
            }

            // At most three tokens: the third keeps the rest of the text, e.g. "B 1 D 0 F 0", for
            // BDF.TryParse to split again.
            string[] tokens = s.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            int index;
            BDF bdf;
            if (3 != tokens.Length || "Index" != tokens[0] || !int.TryParse(tokens[1], out index) || !BDF.TryParse(tokens[2], out bdf))
            {
                return false;
            }

            result = new BDFAdapter(index, bdf);
            return true;
        }
    }
}
