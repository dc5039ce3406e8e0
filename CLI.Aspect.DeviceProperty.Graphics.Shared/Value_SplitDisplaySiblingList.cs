/*
 * Same wrapper pattern for SplitDisplaySiblingListStruct. TryValidate accepts everything, so each
 * value set is stored as a copy made by the struct's own constructor. Parsing, equality and
 * hashing defer to the wrapped struct.
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
	public struct Value_SplitDisplaySiblingList : IValue<SplitDisplaySiblingListStruct>, IEquatable<SplitDisplaySiblingListStruct>
	{
		SplitDisplaySiblingListStruct Value_;

		public override String ToString()
		{
			return Value_.ToString();
		}

        public Value_SplitDisplaySiblingList(SplitDisplaySiblingListStruct value)
		{
			// Assigned before Value is used, since a struct constructor must first set every
			// field.
			Value_ = default(SplitDisplaySiblingListStruct);
			Value = value;
		}

		public SplitDisplaySiblingListStruct Value
		{
			get { return Value_; }

			set
			{
				if (TryValidating(value))
				{
					Value_ = GetClone(value);
				}
			}
		}

        public static bool TryParse(String s, out SplitDisplaySiblingListStruct result)
		{
			return SplitDisplaySiblingListStruct.TryParse(s, out result);
		}

        public bool TryParsing(String s, out SplitDisplaySiblingListStruct result)
		{
			return TryParse(s, out result);
		}

		public override bool Equals(object obj)
		{
			return Value_.Equals(obj);
		}

        public bool Equals(SplitDisplaySiblingListStruct obj)
		{
			return Value_.Equals(obj);
		}

		public override int GetHashCode()
		{
			return Value_.GetHashCode();
		}

        public static bool TryValidate(SplitDisplaySiblingListStruct value)
		{
            return true;
		}

        public bool TryValidating(SplitDisplaySiblingListStruct value)
		{
			return TryValidate(value);
		}

        /// <summary>
        /// Whatever copying the SplitDisplaySiblingListStruct constructor does applies to every
        /// stored list.
        /// </summary>
        public SplitDisplaySiblingListStruct GetClone(SplitDisplaySiblingListStruct value)
		{
            return new SplitDisplaySiblingListStruct(value);
		}
	}
}
