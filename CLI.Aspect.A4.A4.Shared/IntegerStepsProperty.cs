/*
 * A writeable int that accepts a value only inside the Min and Max properties it is given, and
 * Step decides whether that check applies at all. Its constructors differ in whether those three
 * come from a cousin or are passed in.
 */
using System;

using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
	///<summary> Represents a Writeable property of System.Int32. </summary>
	//==========================================================================
	[Serializable] public sealed class IntegerStepsProperty : Writeable<int, Value_int>
	{
		/// <summary>
		/// These are references to properties built by the owning feature, and Validate reads their
		/// Current values at call time.
		/// </summary>
		readonly IntegerImmutableProperty Min;
		readonly IntegerImmutableProperty Max;
		readonly IntegerImmutableProperty Step;


		#region Construction

		internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated,
			out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
			IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { Min = min; Max = max; Step = step; }


		internal IntegerStepsProperty(IntegerStepsProperty cousin,
			out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(cousin, out currentValue, out defaultValue) { Min = cousin.Min; Max = cousin.Max; Step = cousin.Step; }


		internal IntegerStepsProperty(IntegerStepsProperty cousin,
			out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
			IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
			: base(cousin, out currentValue, out defaultValue) { Min = min; Max = max; Step = step; }


		internal IntegerStepsProperty(IntegerStepsProperty old,
			IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
			: base(old) { Min = min; Max = max; Step = step; }
		#endregion /////////////////////Construction

		#region Validation

		protected override bool Validate(int value)
		{
			// A Step of 0 accepts any value, even one outside Min and Max. Otherwise the value
			// must lie in [Min, Max] and Step must be positive. With Min 0, Max 10 and Step 2, the
			// value 5 passes and 11 fails; with a Step of -1, every value fails.
			if (Step.Current == 0) return true;
			return value >= Min.Current && value <= Max.Current && 0 < Step.Current;
		}
		#endregion /////////////////Validation
	}
}
