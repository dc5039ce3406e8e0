/*
 * Wraps a ScreenPosition1 as an IValue so generic value code can parse, validate, clone, compare
 * and print it. Assigning Value validates the position first and then stores a copy. Validation
 * here accepts every position.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
	/*************************************************************************/
	/// <summary>
	/// Screen position value.
	/// </summary>
	[Serializable]
	public struct Value_ScreenPosition1 : IValue<ScreenPosition1>
		, IEquatable<ScreenPosition1>
	{/****************************************************************************/
		private ScreenPosition1 Value_;
		/****************************************************************************/
		public Value_ScreenPosition1(ScreenPosition1 value)
		{
			// A struct constructor must assign every field before it can call a member on this, so
			// Value_ is first set to a default and then replaced through the Value setter.
			Value_ = new ScreenPosition1();
			Value = value;
		}///Value_ScreenPosition1(value)
		/****************************************************************************/
		public ScreenPosition1 Value
		{
			get { return Value_; }
			set
			{
				// TryValidate always returns true, so this branch always runs and every assignment
				// replaces the stored position.
				if (TryValidating(value))
				{
					// GetClone uses the copy constructor; ScreenPosition1 holds only value fields,
					// so the stored copy equals the input field for field.
					Value_ = GetClone(value);
				}///if
			}///set
		}///Value
		/*************************************************************************/
		public override String ToString()
		{ return Value_.ToString(); }
		/*************************************************************************/
		public Boolean Equals(ScreenPosition1 other)
		{ return Value_.Equals(other); }
		/*************************************************************************/
		public override Int32 GetHashCode()
		{ return Value.GetHashCode(); }
		/*************************************************************************/
		public Boolean TryParsing(String s, out ScreenPosition1 result)
		{ return ScreenPosition1.TryParse(s, out result); }
		/*************************************************************************/
		public static Boolean TryValidate(ScreenPosition1 value)
		{ return true; }
		/***********************************************************************/
		public Boolean TryValidating(ScreenPosition1 value)
		{ return TryValidate(value); }
		/*************************************************************************/
		public ScreenPosition1 GetClone(ScreenPosition1 value)
		{
			return new ScreenPosition1(value);
		}///GetClone
		/*************************************************************************/
	}///struct Value_ScreenPosition1
	/*************************************************************************/
}///namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
