using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Aspect.CustomFormats.Graphics.Shared
{
    /// <summary>
    /// The value of the custom formats control: the customized modes of one display, in order.
    /// A default instance holds no list until Initialize.
    /// </summary>
    [Serializable]
    public struct CustomFormats
    {
        private List<DisplayCustomizedMode> modes_;

        /// <summary>
        /// Takes copies of the given modes, so later edits of the caller's list do not reach this value.
        /// </summary>
        public CustomFormats(List<DisplayCustomizedMode> modes)
        {
            modes_ = new List<DisplayCustomizedMode>();
            foreach (DisplayCustomizedMode mode in modes)
            {
                modes_.Add(new DisplayCustomizedMode(mode));
            }
        }

        public CustomFormats(CustomFormats other)
            : this(other.GetModeList())
        {
        }

        public void Initialize()
        {
            modes_ = new List<DisplayCustomizedMode>();
        }

        /// <summary>
        /// Replaces the modes with copies of other's, in the list this value shares with its copies,
        /// so a value read from a control (Client) is changed where the control keeps it.
        /// </summary>
        public void CloneInfo(CustomFormats other)
        {
            List<DisplayCustomizedMode> copies = other.GetModeList();
            if (modes_ == null) modes_ = new List<DisplayCustomizedMode>();
            modes_.Clear();
            modes_.AddRange(copies);
        }

        public int Count
        {
            get { return GetModeList().Count; }
        }

        /// <summary>
        /// A new list of copies of the modes; changes to it reach this value only through the
        /// CustomFormats(List) constructor.
        /// </summary>
        public List<DisplayCustomizedMode> GetModeList()
        {
            List<DisplayCustomizedMode> list = new List<DisplayCustomizedMode>();
            if (modes_ != null)
            {
                foreach (DisplayCustomizedMode mode in modes_)
                {
                    list.Add(new DisplayCustomizedMode(mode));
                }
            }
            return list;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is CustomFormats)) return false;
            List<DisplayCustomizedMode> mine = GetModeList();
            List<DisplayCustomizedMode> other = ((CustomFormats)obj).GetModeList();
            if (mine.Count != other.Count) return false;
            for (int i = 0; i < mine.Count; i++)
            {
                if (mine[i] != other[i]) return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return Count;
        }

        /// <summary>
        /// The modes separated by ';', each as DisplayCustomizedMode.ToString writes it.
        /// </summary>
        public override string ToString()
        {
            return string.Join(";", GetModeList().ConvertAll(m => m.ToString()).ToArray());
        }

        public bool TryParse(string s, out CustomFormats result)
        {
            List<DisplayCustomizedMode> modes = new List<DisplayCustomizedMode>();
            result = new CustomFormats(modes);
            if (s == null) return false;
            foreach (string item in s.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                DisplayCustomizedMode mode;
                if (!DisplayCustomizedMode.TryParse(item, out mode)) return false;
                modes.Add(mode);
            }
            result = new CustomFormats(modes);
            return true;
        }
    }
}
