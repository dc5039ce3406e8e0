/*
 * Wraps a TVInfo as an IValue, with a setter that stores a copy only when both strings are
 * non-null and non-empty. An invalid assignment is dropped without any error and leaves the
 * previous value in place.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
	/*************************************************************************/
	/// <summary>
	/// TV Info value.
	/// </summary>
	[Serializable]
	public struct Value_TVInfo : IValue<TVInfo>
		, IEquatable<TVInfo>
	{/****************************************************************************/
		private TVInfo Value_;
		/****************************************************************************/
		public Value_TVInfo(TVInfo value)
		{
			// Value_ is assigned before the setter runs because a struct constructor must assign
			// every field first. If value fails validation, the instance keeps this default with
			// both strings null; for example, new Value_TVInfo(new TVInfo("a", "")) yields a Value
			// whose two fields are null.
			Value_ = new TVInfo();
			Value = value;
		}///Value_TVInfo(value)
		/****************************************************************************/
		public TVInfo Value
		{
			get { return Value_; }
			set
			{
				if (TryValidating(value))
				{
					Value_ = GetClone(value);
				}///if
			}///set
		}///Value
		/*************************************************************************/
		public override String ToString()
		{ return Value_.ToString(); }
		/*************************************************************************/
		public Boolean Equals(TVInfo other)
		{ return Value_.Equals(other); }
		/*************************************************************************/
		public override Int32 GetHashCode()
		{ return Value.GetHashCode(); }
		/*************************************************************************/
		public Boolean TryParsing(String s, out TVInfo result)
		{ return TVInfo.TryParse(s, out result); }
		/*************************************************************************/
		public static Boolean TryValidate(TVInfo value)
		{
			// Both fields must be non-null and not equal to the empty string; one failing field
			// rejects the whole value.
			if (value.MaxReportedRes == null || value.MaxReportedRes.Equals(String.Empty)
				|| value.MaxReportedRR == null || value.MaxReportedRR.Equals(String.Empty))
			{ return false; }
			return true;
		}///TryValidate(value)
		/***********************************************************************/
		public Boolean TryValidating(TVInfo value)
		{ return TryValidate(value); }
		/*************************************************************************/
		public TVInfo GetClone(TVInfo value)
		{
			return new TVInfo(value);
		}///GetClone
		/*************************************************************************/
	}///struct Value_TVInfo
	/*************************************************************************/
}///namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
