/*
 * Describes one customized display mode as six mutable integers with value equality. Equals,
 * GetHashCode and the == operators all compare the same six fields. ToString writes them
 * comma-separated in constructor order and TryParse reads that text back, so a mode survives a
 * round trip through both. CloneInfo is the shared copy step used by the copy constructor.
 */
using System;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    /// <summary>
    /// One customized mode: its size, the base mode it is drawn inside, refresh rate and MODEFLAG bits.
    /// A reference type: lists hand out the entries they hold.
    /// </summary>
    [Serializable]
    public sealed class DisplayCustomizedMode
    {
        public int modeWidth;
        public int modeHeight;
        public int baseModeWidth;
        public int baseModeHeight;
        public int refreshRate;
        private int modeFlag;

        public int RefreshRate { get { return refreshRate; } set { refreshRate = value; } }
        public int ModeFlag { get { return modeFlag; } set { modeFlag = value; } }

        public DisplayCustomizedMode() { }

        public DisplayCustomizedMode(int modeWidth_, int modeHeight_, int baseModeWidth_, int baseModeHeight_, int refreshRate_, int modeFlag_)
        {
            modeWidth = modeWidth_;
            modeHeight = modeHeight_;
            baseModeWidth = baseModeWidth_;
            baseModeHeight = baseModeHeight_;
            refreshRate = refreshRate_;
            modeFlag = modeFlag_;
        }

        public DisplayCustomizedMode(DisplayCustomizedMode old_)
        {
            CloneInfo(old_);
        }

        public void CloneInfo(DisplayCustomizedMode other_)
        {
            modeWidth = other_.modeWidth;
            modeHeight = other_.modeHeight;
            baseModeWidth = other_.baseModeWidth;
            baseModeHeight = other_.baseModeHeight;
            refreshRate = other_.refreshRate;
            modeFlag = other_.modeFlag;
        }

        /// <summary>
        /// Two modes are equal only when all six fields match; comparing with null or with another
        /// type gives false.
        /// </summary>
        public override bool Equals(object obj_)
        {
            DisplayCustomizedMode other = obj_ as DisplayCustomizedMode;
            return other != null && modeWidth == other.modeWidth && modeHeight == other.modeHeight
                && baseModeWidth == other.baseModeWidth && baseModeHeight == other.baseModeHeight
                && refreshRate == other.refreshRate && modeFlag == other.modeFlag;
        }

        /// <summary>
        /// Built from the same fields Equals uses, so equal modes hash alike. Because the fields
        /// are public and mutable, changing a mode while it sits in a hashed collection makes it
        /// unfindable there.
        /// </summary>
        public override int GetHashCode()
        {
            return modeWidth ^ (modeHeight << 8) ^ (baseModeWidth << 16) ^ (baseModeHeight << 24) ^ refreshRate ^ modeFlag;
        }

        public static bool operator ==(DisplayCustomizedMode m1_, DisplayCustomizedMode m2_)
        {
            // Null on the left equals only null on the right; otherwise Equals decides, and Equals
            // returns false for a null right side.
            return ReferenceEquals(m1_, null) ? ReferenceEquals(m2_, null) : m1_.Equals(m2_);
        }

        public static bool operator !=(DisplayCustomizedMode m1_, DisplayCustomizedMode m2_)
        {
            return !(m1_ == m2_);
        }

        /// <summary>
        /// "width,height,baseWidth,baseHeight,refreshRate,modeFlag", the form TryParse reads.
        /// </summary>
        public override string ToString()
        {
            return modeWidth + "," + modeHeight + "," + baseModeWidth + "," + baseModeHeight + "," + refreshRate + "," + modeFlag;
        }

        public static bool TryParse(string s, out DisplayCustomizedMode result)
        {
            // On every failure, result is left as this all-zero mode, never null.
            result = new DisplayCustomizedMode();
            string[] v = (s ?? string.Empty).Split(',');
            int[] n = new int[6];
            // Exactly six parts are required. A null string becomes empty, which splits into one
            // part and fails here, and so does "1,2,3".
            if (v.Length != n.Length) return false;
            for (int i = 0; i < n.Length; i++)
            {
                // Spaces around each number are trimmed, so "1280, 720, 1920, 1080, 60, 0" parses.
                if (!int.TryParse(v[i].Trim(), out n[i])) return false;
            }
            result = new DisplayCustomizedMode(n[0], n[1], n[2], n[3], n[4], n[5]);
            return true;
        }
    }
}
