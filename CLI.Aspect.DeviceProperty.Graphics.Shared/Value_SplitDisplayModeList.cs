/*
 * Wraps a SplitDisplayModeListStruct as a value for the property framework. Every value is
 * accepted, and GetClone produces each stored value through the struct's copy constructor.
 * Parsing, equality and hashing are passed straight to the wrapped struct.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public struct Value_SplitDisplayModeList : IValue<SplitDisplayModeListStruct>, IEquatable<SplitDisplayModeListStruct>
    {
        SplitDisplayModeListStruct Value_;

        public override String ToString()
        {
            return Value_.ToString();
        }

        public Value_SplitDisplayModeList(SplitDisplayModeListStruct value)
        {
            // default is assigned first because a struct constructor must set every field before
            // the Value property is used.
            Value_ = default(SplitDisplayModeListStruct);
            Value = value;
        }

        public SplitDisplayModeListStruct Value
        {
            get
            {
                return Value_;
            }

            set
            {
                if (TryValidating(value))
                {
                    Value_ = GetClone(value);
                }
            }
        }

        public static bool TryParse(String s, out SplitDisplayModeListStruct result)
        {
            return SplitDisplayModeListStruct.TryParse(s, out result);
        }

        public bool TryParsing(String s, out SplitDisplayModeListStruct result)
        {
            return TryParse(s, out result);
        }

        public override bool Equals(object obj)
        {
            return Value_.Equals(obj);
        }

        public bool Equals(SplitDisplayModeListStruct obj)
        {
            return Value_.Equals(obj);
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        /// <summary>
        /// Every list is accepted, so the setter stores each value it is given.
        /// </summary>
        public static bool TryValidate(SplitDisplayModeListStruct value)
        {
            return true;
        }

        public bool TryValidating(SplitDisplayModeListStruct value)
        {
            return TryValidate(value);
        }

        /// <summary>
        /// The stored value comes from the struct's copy constructor rather than the caller's
        /// instance.
        /// </summary>
        public SplitDisplayModeListStruct GetClone(SplitDisplayModeListStruct value)
        {
            return new SplitDisplayModeListStruct(value);
        }
    }
}
