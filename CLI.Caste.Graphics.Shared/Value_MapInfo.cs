/*
 * Wraps a MapInfo behind the Foundation.IValue contract and stores a copy made by the MapInfo copy
 * constructor, both in the constructor and in the Value setter. Parsing, equality, hashing and
 * text output are all forwarded to MapInfo, so this struct adds only the copying and a validation
 * check on assignment.
 */
using System;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    #region MapInfo

    #region Value_MapInfo

    [Serializable]
    public struct Value_MapInfo : Foundation.IValue<MapInfo>, IEquatable<MapInfo>
    {
        private MapInfo Value_;
        public override string ToString()
        {
            return Value_.ToString();
        }
        public Value_MapInfo(MapInfo value)
        {
            Value_ = new MapInfo(value);
        }

        public MapInfo Value
        {
            get
            {
                return Value_;
            }
            set
            {
                // TryValidate accepts every value, so each assignment replaces the stored copy. A
                // value that failed validation would be ignored without notice, and the previous
                // copy would stay.
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }
        public static bool TryParse(string s, out MapInfo result)
        {
            return MapInfo.TryParse(s, out result);
        }

        public bool TryParsing(string s, out MapInfo result)
        {
            return TryParse(s, out result);
        }

        public bool Equals(MapInfo MapInfo)
        {
            // The one-argument overload always compares with offConnectedChecked set to true.
            return Equals(MapInfo, true);
        }

        public bool Equals(MapInfo MapInfo, bool offConnectedChecked)
        {
            return Value_.Equals(MapInfo, offConnectedChecked);
        }

        public override bool Equals(object obj)
        {
            return Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        public static bool TryValidate(MapInfo value)
        {
            return true;
        }

        public bool TryValidating(MapInfo value)
        {
            return TryValidate(value);
        }

        public MapInfo GetClone(MapInfo value)
        {
            return new MapInfo(value);
        }
    }

    #endregion Value_MapInfo

    #endregion
}
