/*
 * Value wrapper around MultiVPU2Info used by the property framework. It stores a copy of the info,
 * validates and parses through static helpers that the instance methods forward to, and delegates
 * text, equality and hashing to the wrapped info.
 */
using System;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU2.Graphics.Shared
{
    [Serializable]
    public struct Value_MultiVPU2Info : IValue<MultiVPU2Info>, IEquatable<MultiVPU2Info>
    {
        private MultiVPU2Info Value_;

        public MultiVPU2Info Value
        {
            get { return Value_; }
            // Stores only values that pass validation; TryValidate accepts all of them, so every
            // assignment is kept.
            set
            {
                if (this.TryValidating(value))
                {
                    Value_ = this.GetClone(value);
                }
            }
        }

        public bool TryValidating(MultiVPU2Info value)
        {
            return TryValidate(value);
        }

        public static bool TryValidate(MultiVPU2Info value)
        {
            return true;
        }

        public bool TryParsing(string s, out MultiVPU2Info result)
        {
            return TryParse(s, out result);
        }

        public static bool TryParse(string s, out MultiVPU2Info result)
        {
            return MultiVPU2Info.TryParse(s, out result);
        }

        public override string ToString()
        {
            return Value_.ToString();
        }

        /// <summary>
        /// Compares the wrapped info with obj, so only a MultiVPU2Info argument can give true;
        /// another Value_MultiVPU2Info is a different type and compares false.
        /// </summary>
        public override bool Equals(System.Object obj)
        {
            return Value_.Equals(obj);
        }

        public bool Equals(MultiVPU2Info value)
        {
            return this.Equals(value, false);
        }

        public bool Equals(MultiVPU2Info value, bool checkSlavesOnlyMultiVPU2Enable)
        {
            return Value_.Equals(value, checkSlavesOnlyMultiVPU2Enable);
        }

        public override int GetHashCode()
        {
            return Value_.GetHashCode();
        }

        public MultiVPU2Info GetClone(MultiVPU2Info value)
        {
            return new MultiVPU2Info(value);
        }
    }
}
