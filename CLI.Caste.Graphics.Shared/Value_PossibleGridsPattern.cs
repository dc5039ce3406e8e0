/*
 * Defines the value type for a list of PossibleGridInfo and the sealed immutable property that
 * carries it. The Value_PossibleGridsPatternData struct implements IValue: it creates an empty
 * list when none is set, accepts any non-null list, and stores a clone built with the
 * PossibleGridInfo copy constructor. PossibleGridsPatternData_Property only forwards its three
 * constructors to the Immutable base: a fresh one from a name and Tracking, one from a cousin, and
 * one copying an old instance.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{ 
    /// <summary>
    /// The value type that Immutable uses for the grid pattern list.
    /// </summary>
    [Serializable]
    public struct Value_PossibleGridsPatternData : IValue<List<PossibleGridInfo>>, IEquatable<List<PossibleGridInfo>>
    {
        private List<PossibleGridInfo> Value_;

        /// <summary>
        /// The getter never returns null; it creates and keeps an empty list when none is set. The
        /// setter ignores null and keeps the previous list; any other list is stored as a clone, so
        /// later changes to the caller's list do not reach this value.
        /// </summary>
        public List<PossibleGridInfo> Value
        {
            get
            {
                if (this.Value_ == null)
                {
                    this.Value_ = new List<PossibleGridInfo>();
                }

                return this.Value_;
            }
            set
            {
                if (this.TryValidating(value))
                {
                    this.Value_ = this.GetClone(value);
                }
            }
        }

        /// <summary>
        /// Copies the list itself but not its elements, unlike the setter, which clones each
        /// element through GetClone.
        /// </summary>
        public Value_PossibleGridsPatternData(List<PossibleGridInfo> value)
        {
            this.Value_ = new List<PossibleGridInfo>(value);
        }

        #region "IValue"
        public static bool TryParse(string s, out List<PossibleGridInfo> result)
        {
            result = new List<PossibleGridInfo>();

            return true;
        }
        public bool TryParsing(string s, out List<PossibleGridInfo> result)
        {
            return Value_PossibleGridsPatternData.TryParse(s, out result);
        }
        /// <summary>
        /// Compares element by element in order with PossibleGridInfo.Equals, so [a, b] and [b, a]
        /// differ, and lists of different length return false right away.
        /// </summary>
        public bool Equals(List<PossibleGridInfo> other)
        {
            bool isMatched = (this.Value.Count == other.Count);
            if (isMatched)
            {
                for (int i = 0; i < other.Count; i++)
                {
                    if (false == other[i].Equals(this.Value[i]))
                    {
                        isMatched = false;
                        break;
                    }
                }
            }

            return isMatched;
        }

        /// <summary>
        /// Two boxed values are equal when their Value lists match under Equals(List).
        /// </summary>
        public override bool Equals(Object other)
        {
            bool result = false;

            if (null != other && GetType() == other.GetType())
            {
                Value_PossibleGridsPatternData rhs = (Value_PossibleGridsPatternData)other;

                result = this.Equals(rhs.Value);
            }

            return result;
        }
        public override int GetHashCode()
        {
            return Value.GetHashCode();
        }
        /// <summary>
        /// Only null is rejected, so an empty list is valid.
        /// </summary>
        public static bool TryValidate(List<PossibleGridInfo> value)
        {
            bool result = false;

            if (null != value)
            {
                //   value count can not be less than zero
                result = (0 <= value.Count);
            }

            return result;
        }
        public bool TryValidating(List<PossibleGridInfo> value)
        {
            return Value_PossibleGridsPatternData.TryValidate(value);
        }

        /// <summary>
        /// Builds a new list holding a new PossibleGridInfo for each element, made with its copy
        /// constructor.
        /// </summary>
        public List<PossibleGridInfo> GetClone(List<PossibleGridInfo> value)
        {
            List<PossibleGridInfo> rtn = new List<PossibleGridInfo>();

            foreach (PossibleGridInfo outerPatternInfo in value)
            {
                rtn.Add(new PossibleGridInfo(outerPatternInfo));
            }

            return rtn;
        } 
        #endregion
    }

    /// <summary>
    /// Wraps the grid pattern list as an immutable property and is built with the same three
    /// constructor forms as AllPossibleSLSMaps_Feature.
    /// </summary>
    [Serializable]
    public sealed class PossibleGridsPatternData_Property : Immutable<List<PossibleGridInfo>, Value_PossibleGridsPatternData>
    {
        internal PossibleGridsPatternData_Property(string name, Tracking hasUpdated, out Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> currentValue)
            : base(name, hasUpdated, out currentValue)
        {
        }

        internal PossibleGridsPatternData_Property(PossibleGridsPatternData_Property cousin, out Secured<List<PossibleGridInfo>, Value_PossibleGridsPatternData> currentValue)
            : base(cousin, out currentValue)
        {
        }

        internal PossibleGridsPatternData_Property(PossibleGridsPatternData_Property old)
            : base(old)
        {
        }

        public static readonly string MyName = "PossibleGridsPatternData_Control";
    } 
}
