namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
	using System;
	using VELVIVEX.CLI.Foundation;

	[Serializable]
	public struct Value_AudioDeviceInfoList : IValue<AudioDeviceInfoList>, IEquatable<AudioDeviceInfoList>
	{
		#region Fields
		private AudioDeviceInfoList Value_;
		#endregion

		#region IValue<AudioDeviceInfoList> Implementation
		public AudioDeviceInfoList Value
		{
			get { return Value_; }
			// A value that fails validation is dropped without notice. An accepted one is stored
			// as a deep copy, never as the caller's list.
			set { if (TryValidating(value)) Value_ = GetClone(value); }
		}

		public Value_AudioDeviceInfoList(AudioDeviceInfoList value)
		{
			// A struct constructor must assign every field before a property setter can be called.
			Value_ = default(AudioDeviceInfoList);
			Value = value;
		}
		#endregion

		#region PropertyEditControl
		/// <summary>
		/// Converts a instance of this object into a string.
		/// </summary>
		/// <returns>A string that contains the serialization of this object.</returns>
		public override String ToString()
		{
			return Value_.ToString();
		}

		/// <summary>
		/// Converts a string into an instance of this object.
		/// </summary>
		/// <param name="s">A string that contains the serialization of an object of this type.</param>
		/// <param name="result">Out parameter: The object of this type resulting from the conversion of the string.</param>
		/// <returns>Validation.</returns>
		public Boolean TryParsing(String s, out AudioDeviceInfoList result)
		{
			return AudioDeviceInfoList.TryParse(s, out result);
		}

		/// <summary>
		/// Compares two objects.
		/// </summary>
		/// <param name="other">The other object to compare.</param>
		/// <returns>Validation</returns>
		public Boolean Equals(AudioDeviceInfoList other)
		{
			// Compares the lists by content through AudioDeviceInfoList.Equals, not through the ==
			// operator with its initialized-flag rule.
			return Value_.Equals(other);
		}

		/// <summary>
		/// Overridden <c>GetHashCode</c>.
		/// </summary>
		public override Int32 GetHashCode()
		{
			// Goes through AudioDeviceInfoList.GetHashCode, which does not reflect the list
			// contents.
			return Value.GetHashCode();
		}

		/// <summary>
		/// The editable value's validation theory.
		/// </summary>
		public static Boolean TryValidate(AudioDeviceInfoList value)
		{
			// Its up to the driver to validate against any updates to the value
			// removing any assumptions imposed by this data model.

			return true;
		}

		public Boolean TryValidating(AudioDeviceInfoList value)
		{
			return TryValidate(value);
		}

		/// <summary>
		/// The copy constructor makes new copies of each device, so this gives a deep copy.
		/// </summary>
		public AudioDeviceInfoList GetClone(AudioDeviceInfoList value)
		{
			return new AudioDeviceInfoList(value);
		}
		#endregion
	}
}
