using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.LanviNex.Graphics.Shared
{

	/// <summary>Product type which has written.</summary>
	[Serializable]
	public struct Value_ProductType : IValue<CCCProductType>, IEquatable<CCCProductType>
	{
		#region Instance Variables

		/// <summary>Value.</summary>
		private CCCProductType Value_;

		/// <summary>The string representation of this value.</summary>
		/// <returns>The string representation of this value.</returns>
		public override string ToString()
		{
			return Value_.ToString();
		}
		#endregion

		#region Constructors

		/// <summary>Create a value containing the given value.</summary>
		/// <param name="value">The value to be stored in this object.</param>
		public Value_ProductType(CCCProductType value)
		{
			Value_ = default(CCCProductType);
			Value = value;
		}
		#endregion

		#region Properties

		/// <summary>Stored value.</summary>
		/// <value>Stored value.</value>
		public CCCProductType Value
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
		#endregion

		#region Methods

		/// <summary>Try to parse input string to convert into CCCProductType</summary>
		/// <param name="s">Input string.</param>
		/// <param name="result">CCCProductType extracted from the  given string.</param>
		/// <returns>Whether the string can be successfully parse or not.</returns>
		public static bool TryParse(string s, out CCCProductType result)
		{
			bool success = false;
			result = CCCProductType.NotSpecified;
			CCCProductType val = CCCProductType.NotSpecified;

			foreach (CCCProductType type in Enum.GetValues(typeof(CCCProductType)))
			{
				if (s.Equals(type.ToString(), System.StringComparison.InvariantCultureIgnoreCase))
				{
					val = type;
					success = true;
					break;
				}
			}

			result = val;
			return success;
		}

		/// <summary>(Required) Set the Value (if valid) and return whether successfully assigned.</summary>
		/// <param name="s">Input string.</param>
		/// <param name="result">Assigned to the given parameter ‘s’.</param>
		/// <returns>Whether the string can be successfully parse or not.</returns>
		public bool TryParsing(string s, out CCCProductType result)
		{
			return TryParse(s, out result);
		}

		/// <summary>Whether New Value is equal to Current Value.</summary>
		/// <param name="other">New Value.</param>
		/// <returns>Whether New Value is equal to current Value.</returns>
		public bool Equals(CCCProductType other)
		{
			return (Value_ == other);
		}

		/// <summary>Determines whether the specified object is equal to the current object.</summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>True if the specified object is equal to the current object; otherwise false.</returns>
		#if MONODROID
		[Obsolete("Use Equals(Value) to avoid boxing", false)]
		#endif
		public override bool Equals(object obj)
		{
			bool result = false;
			if ((null != obj) && (GetType() == obj.GetType()))
			{
				CCCProductType val = ((Value_ProductType)obj).Value_;
				result = Equals(val);
			}
			return result;
		}

		/// <summary>Serves as a hash function for this type.</summary>
		/// <returns>A hash code for the current field.</returns>
		#if MONODROID
		[Obsolete("Due to boxing, wastes ~8 bytes per each call", false)]
		#endif
		public override int GetHashCode()
		{
			return ((int)Value_);
		}

		///<summary>(Required) Tells whether Property can have the given value.</summary>
		///<param name="value">Value to be checked whether property can hold it.</param>
		///<returns>True or false.</returns>
		public static bool TryValidate(CCCProductType value)
		{
			bool success = false;
			foreach (CCCProductType idx in Enum.GetValues(typeof(CCCProductType)))
			{
				if (idx == value)
				{
					success = true;
					break;
				}
			}
			return success;
		}

		///<summary>(Required) Set the Value (if valid) and return whether successfully assigned.</summary>
		///<param name="value">Value to be checked whether property can hold it.</param>
		///<returns>True or false.</returns>
		public bool TryValidating(CCCProductType value)
		{
			return TryValidate(value);
		}

		///<summary>(Optional) Clone the given value based on its type.  Signed types only need shallow copies.</summary>
		///<param name="value">Value to be cloned.</param>
		///<returns>Cloned Value.</returns>
		public CCCProductType GetClone(CCCProductType value)
		{
			return value;
		}
		#endregion
	}
}
