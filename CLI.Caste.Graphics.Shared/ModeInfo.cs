using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// One display mode: resolution, colour depth, refresh rate, orientation, the mode flag the
    /// driver reports with it, and the position of the display on the desktop.
    /// </summary>
    [Serializable]
    public struct ModeInfo
    {
        private static readonly int FeaturesCount = 7;

        private int XRes_;
        private int YRes_;
        private Bpp ColourDepth_;
        private int RefreshRate_;
        private Angle Orientation_;
        private int XPos_;
        private int YPos_;
        private int ModeFlag_;

        public int XRes { get { return this.XRes_; } set { this.XRes_ = value; } }
        public int YRes { get { return this.YRes_; } set { this.YRes_ = value; } }
        public Bpp ColourDepth { get { return this.ColourDepth_; } set { this.ColourDepth_ = value; } }
        public int RefreshRate { get { return this.RefreshRate_; } set { this.RefreshRate_ = value; } }
        public Angle Orientation { get { return this.Orientation_; } set { this.Orientation_ = value; } }
        public int XPos { get { return this.XPos_; } set { this.XPos_ = value; } }
        public int YPos { get { return this.YPos_; } set { this.YPos_ = value; } }
        public int ModeFlag { get { return this.ModeFlag_; } set { this.ModeFlag_ = value; } }

        public ModeInfo(ModeInfo modeInfo)
        {
            this.XRes_ = modeInfo.XRes_;
            this.YRes_ = modeInfo.YRes_;
            this.ColourDepth_ = modeInfo.ColourDepth_;
            this.RefreshRate_ = modeInfo.RefreshRate_;
            this.Orientation_ = modeInfo.Orientation_;
            this.XPos_ = modeInfo.XPos_;
            this.YPos_ = modeInfo.YPos_;
            this.ModeFlag_ = modeInfo.ModeFlag_;
        }

        /// <summary>
        /// The empty mode: no resolution, 8 bpp, landscape, at the origin. A default struct has
        /// colour depth 0, which Value_ModeInfo rejects; this gives a value it accepts.
        /// </summary>
        public void Initialize()
        {
            this.XRes_ = 0;
            this.YRes_ = 0;
            this.ColourDepth_ = Bpp.Low;
            this.RefreshRate_ = 0;
            this.Orientation_ = Angle.Landscape;
            this.XPos_ = 0;
            this.YPos_ = 0;
            this.ModeFlag_ = 0;
        }

        /// <summary>
        /// Copies every field of modeInfo; the position only when positionCopy is true.
        /// </summary>
        public void CopyFrom(ModeInfo modeInfo, bool positionCopy)
        {
            this.XRes_ = modeInfo.XRes_;
            this.YRes_ = modeInfo.YRes_;
            this.ColourDepth_ = modeInfo.ColourDepth_;
            this.RefreshRate_ = modeInfo.RefreshRate_;
            this.Orientation_ = modeInfo.Orientation_;
            this.ModeFlag_ = modeInfo.ModeFlag_;
            if (positionCopy)
            {
                this.XPos_ = modeInfo.XPos_;
                this.YPos_ = modeInfo.YPos_;
            }
        }

        /// <summary>
        /// The same mode; the positions count only when positionCheck is true.
        /// </summary>
        public bool Equals(ModeInfo modeInfo, bool positionCheck)
        {
            bool equal = this.XRes_ == modeInfo.XRes_
                && this.YRes_ == modeInfo.YRes_
                && this.ColourDepth_ == modeInfo.ColourDepth_
                && this.RefreshRate_ == modeInfo.RefreshRate_
                && this.Orientation_ == modeInfo.Orientation_
                && this.ModeFlag_ == modeInfo.ModeFlag_;

            if (equal && positionCheck)
            {
                equal = this.XPos_ == modeInfo.XPos_ && this.YPos_ == modeInfo.YPos_;
            }

            return equal;
        }

        public override bool Equals(object obj)
        {
            return obj is ModeInfo && this.Equals((ModeInfo)obj, true);
        }

        public override int GetHashCode()
        {
            return (this.XRes_ << 16) ^ this.YRes_ ^ (this.RefreshRate_ << 8) ^ (int)this.ColourDepth_ ^ (int)this.Orientation_;
        }

        /// <summary>
        /// "Width:1024;Height:768;BPP:32;RefreshRate:60;Orientation:0;xPos:0;yPos:0;ModeFlag:0;",
        /// the profile form of a mode; TryParse reads it back.
        /// </summary>
        public override string ToString()
        {
            return string.Format("Width:{0};Height:{1};BPP:{2};RefreshRate:{3};Orientation:{4};xPos:{5};yPos:{6};ModeFlag:{7};",
                this.XRes_, this.YRes_, (int)this.ColourDepth_, this.RefreshRate_, (int)this.Orientation_, this.XPos_, this.YPos_, this.ModeFlag_);
        }

        /// <summary>
        /// Reads the sections of ToString by position; the mode flag may be missing (older
        /// profiles), every other section must be there and hold a number.
        /// </summary>
        public static bool TryParse(string s, out ModeInfo result)
        {
            result = new ModeInfo();
            result.Initialize();
            if (s == null)
            {
                return false;
            }

            List<string> sections = ProfileParser.Parse(ProfileParser.SemiColon, s);
            if (sections.Count < FeaturesCount)
            {
                return false;
            }

            int[] values = new int[8];
            for (int i = 0; i < sections.Count && i < values.Length; ++i)
            {
                List<string> pair = ProfileParser.Parse(ProfileParser.Colon, sections[i]);
                if (2 != pair.Count || !int.TryParse(pair[1], out values[i]))
                {
                    return false;
                }
            }

            result.XRes_ = values[0];
            result.YRes_ = values[1];
            result.ColourDepth_ = (Bpp)values[2];
            result.RefreshRate_ = values[3];
            result.Orientation_ = (Angle)values[4];
            result.XPos_ = values[5];
            result.YPos_ = values[6];
            result.ModeFlag_ = values[7];
            return true;
        }
    }
}
