/*
 * Connects UnderscanScaling to the property framework. Value_UnderscanScaling accepts every value
 * and stores a field-by-field copy. UnderscanScaling_Control is a writeable property of that type
 * whose name comes from the caller. Parsing goes through UnderscanScaling.TryParse, and equality
 * goes through UnderscanScaling.Equals(object).
 */
using System;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
    public struct Value_UnderscanScaling : IValue<UnderscanScaling>, IEquatable<UnderscanScaling>
    {
        UnderscanScaling Value_;

        public Value_UnderscanScaling(UnderscanScaling value)
        {
			Value_ = default(UnderscanScaling);
			Value = value;
		}

        public UnderscanScaling Value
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

		public override String ToString()
		{
			return Value_.ToString();
		}
		
        /// <summary>
        /// Boxes other and compares all five fields through UnderscanScaling.Equals(object).
        /// </summary>
        public bool Equals(UnderscanScaling other)
        {
            return Value_.Equals(other);
        }

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

        public bool TryParsing(String s, out UnderscanScaling result)
		{
            return UnderscanScaling.TryParse(s, out result);
		}

        /// <summary>
        /// No range check is made, so a current value above the maximum, for example, is stored as
        /// given.
        /// </summary>
        public static bool TryValidate(UnderscanScaling value)
		{
			return true;
		}

        public bool TryValidating(UnderscanScaling value)
		{
			return TryValidate(value);
		}

        public UnderscanScaling GetClone(UnderscanScaling value)
		{
            return new UnderscanScaling(value);
		}
	}


	[Serializable]
    public sealed class UnderscanScaling_Control : Writeable<UnderscanScaling, Value_UnderscanScaling>
	{

		/// <summary>
		/// Unlike the split-display properties, the name is not fixed by the class and is passed in
		/// by whoever builds the control.
		/// </summary>
		internal UnderscanScaling_Control(string name, Tracking hasChanges, Tracking hasUpdated,
                                          out Secured<UnderscanScaling, Value_UnderscanScaling> currentValue,
                                          out Secured<UnderscanScaling, Value_UnderscanScaling> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

        internal UnderscanScaling_Control(UnderscanScaling_Control cousin, 
				out Secured<UnderscanScaling, Value_UnderscanScaling> currentValue, out Secured<UnderscanScaling, Value_UnderscanScaling> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

        internal UnderscanScaling_Control(UnderscanScaling_Control old)
			: base(old)
		{
		}

        /// <summary>
        /// Always true, since Value_UnderscanScaling.TryValidate makes no check.
        /// </summary>
        protected override bool Validate(UnderscanScaling value)
		{
            return Value_UnderscanScaling.TryValidate(value);
        }
		
	}

}
