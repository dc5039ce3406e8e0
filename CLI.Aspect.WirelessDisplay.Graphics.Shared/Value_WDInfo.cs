/*
 * Wraps a WDInfoStruct for the property classes. TryValidate accepts every value, so the
 * constructor and the Value setter always store a copy made by WDInfoStruct's copy constructor.
 * Parsing is delegated to WDInfoStruct.TryParse, and text output to its ToString.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared
{
    [Serializable]
    public struct Value_WDInfo : IValue<WDInfoStruct>, IEquatable<WDInfoStruct>
    {
        private WDInfoStruct Value_;

        public WDInfoStruct Value
        {
            get { return Value_; }
            set
            {
                if (TryValidating(value))
                Value_ = GetClone(value);
            }
        }

        public Value_WDInfo(WDInfoStruct value)
        {
            // Assigns the field first so that the struct may call its own Value setter.
            Value_ = new WDInfoStruct();
            Value = value;
        }

        public override String ToString() { return Value_.ToString(); }

        public Boolean TryParsing(String s, out WDInfoStruct result) { return WDInfoStruct.TryParse(s, out result); }

        public Boolean Equals(WDInfoStruct other) { return (Value_.Equals(other)); }

        /// <summary>
        /// mandatory override of GetHashCode
        /// </summary>
        public override int GetHashCode()
        { return Value.GetHashCode(); }

        public static Boolean TryValidate(WDInfoStruct value) { return true; }
        public Boolean TryValidating(WDInfoStruct value) { return (TryValidate(value)); }

        /// <summary>
        /// The copy constructor marks the copy as initialized, so null strings in the source stay
        /// null in the stored value rather than turning into String.Empty on the first read.
        /// </summary>
        public WDInfoStruct GetClone(WDInfoStruct WDInfo) { return new WDInfoStruct(WDInfo); }
    }
}
