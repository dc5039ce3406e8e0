/*
 * Defines the feature objects for the OverDrive5 graphics aspect. Each one groups immutable
 * properties (limits) and writeable properties (wanted values) and lists them in the base
 * Feature's Immutables and Writeables arrays. Every class has three constructors. The primary one
 * creates properties tied to the shared hasChanges and hasUpdated trackers and returns their
 * Secured value holders through out parameters, so the caller can fill them later. The cousin one
 * builds properties from another instance and also returns fresh holders. The copy one duplicates
 * an old instance and returns no holders.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Shared
{
	/// <summary>
	/// Holds one wanted value per performance level. Each level has its own min and max, and all
	/// levels share a single step.
	/// </summary>
	[Serializable]
	public sealed class IntegerListStepsFeature : Feature
	{
		public static readonly string PropertyName_Step = "Step";
		public static readonly string PropertyName_Min = "Min";
		public static readonly string PropertyName_Max = "Max";
		public static readonly string PropertyName_Want = "Want";
		public readonly IntegerImmutableProperty Step;
		/// <summary>
		/// Sizes every per-level array, and it is the bound that GetWant, GetMinList and GetMaxList
		/// check against.
		/// </summary>
		public readonly int NumberOfPerformanceLevels;
		private readonly IntegerStepsProperty[] WantList;
		private readonly IntegerImmutableProperty[] Min;
		private readonly IntegerImmutableProperty[] Max;

		/// <summary>
		/// Primary constructor: creates Step first, then the per-level properties, and hands the
		/// caller one Secured holder per level in each out array.
		/// </summary>
		internal IntegerListStepsFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, String udid, int numberOfPerformanceLevels, out Secured<int, Value_int>[] currentValues, out Secured<int, Value_int>[] defaultValues, out Secured<int, Value_int>[] minValues, out Secured<int, Value_int>[] maxValues, out Secured<int, Value_int> stepValue, UnlockedProperty unLocked, string myName, string persistenceName) : base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
			PersistentID = persistenceName;

			NumberOfPerformanceLevels = numberOfPerformanceLevels;
			// The out arrays are allocated empty here and filled slot by slot in the loop below,
			// so each index x matches performance level x.
			currentValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			defaultValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			minValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			maxValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);

			WantList = new IntegerStepsProperty[NumberOfPerformanceLevels];
			Min = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			Max = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			for (int x = 0; x < NumberOfPerformanceLevels; x++)
			{
				Secured<int, Value_int> current;
				Secured<int, Value_int> defaultint;
				// Min and max names carry the udid and level index (udid "A", level 2 gives
				// "Min_A_2"). The want name built below carries only the index ("Want_2").
				IntegerImmutableProperty min = new IntegerImmutableProperty(hasUpdated, out minValues[x], String.Concat(PropertyName_Min, "_", udid, "_", x));
				IntegerImmutableProperty max = new IntegerImmutableProperty(hasUpdated, out maxValues[x], String.Concat(PropertyName_Max, "_", udid, "_", x));
				// Each level's want is bound to that level's own min and max but to the shared
				// this.Step, which is why Step is created before the loop.
				WantList[x] = new IntegerStepsProperty(hasChanges, hasUpdated, out current, out defaultint, min, max, this.Step, unLocked, String.Concat(PropertyName_Want, "_", x));
				currentValues[x] = current;
				defaultValues[x] = defaultint;
				Min[x] = min;
				Max[x] = max;
			}

			// Layout is Step at index 0, then each level's pair: Min[y] at 2y+1 and Max[y] at
			// 2y+2. With 3 levels that gives 7 slots: Step, Min0, Max0, Min1, Max1, Min2, Max2.
			Immutables = new IImmutable[(NumberOfPerformanceLevels * 2) + 1];
			Writeables = new IWriteable[NumberOfPerformanceLevels];
			Immutables[0] = Step;
			for (int y=0; y< NumberOfPerformanceLevels; y++)
			{
				Immutables[(2*y)+1] = Min[y];
				Immutables[(2*y)+2] = Max[y];
			}
			Writeables = new IWriteable[NumberOfPerformanceLevels];
			// Copies the WantList references in level order, so the writeables are the same
			// IntegerStepsProperty objects that GetWant returns.
			WantList.CopyTo(Writeables, 0);
		}

		/// <summary>
		/// Cousin constructor: takes the level count from the cousin and returns new Secured
		/// holders for every step, min, max, current and default value.
		/// </summary>
		internal IntegerListStepsFeature(IntegerListStepsFeature cousin, out Secured<Usability, Value_Usability> usability, int GPU, out Secured<int, Value_int>[] currentValues, out Secured<int, Value_int>[] defaultValues, out Secured<int, Value_int>[] minValues, out Secured<int, Value_int>[] maxValues, out Secured<int, Value_int> stepValue) : base(cousin, out usability)
		{
			NumberOfPerformanceLevels = cousin.NumberOfPerformanceLevels;
			currentValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			defaultValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			minValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			maxValues = new Secured<int, Value_int>[NumberOfPerformanceLevels];
			// initialize the step size.
			Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
			WantList = new IntegerStepsProperty[NumberOfPerformanceLevels];
			Min = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			Max = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			for (int x = 0; x < NumberOfPerformanceLevels; x++)
			{
				// Builds this level's min and max from the cousin's ones at the same index; their
				// holders go straight into the out arrays.
				IntegerImmutableProperty min = new IntegerImmutableProperty(cousin.Min[x], out minValues[x]);
				IntegerImmutableProperty max = new IntegerImmutableProperty(cousin.Max[x], out maxValues[x]);
				Secured<int, Value_int> current;
				Secured<int, Value_int> defaultint;
				// Unlike the primary and copy constructors, this want is built from the cousin's
				// want alone and is not passed this instance's min, max or Step.
				WantList[x] = new IntegerStepsProperty(cousin.WantList[x], out current, out defaultint);
				currentValues[x] = current;
				defaultValues[x] = defaultint;
				Min[x] = min;
				Max[x] = max;
			}

			// Same layout as the primary constructor: Step first, then a min/max pair per level.
			Immutables = new IImmutable[(NumberOfPerformanceLevels * 2) + 1];
			Writeables = new IWriteable[NumberOfPerformanceLevels];
			Immutables[0] = Step;
			for (int y = 0; y < NumberOfPerformanceLevels; y++)
			{
				Immutables[(2 * y) + 1] = Min[y];
				Immutables[(2 * y) + 2] = Max[y];
			}
			WantList.CopyTo(Writeables, 0);
		}

		/// <summary>
		/// Copy constructor: builds a new Step, Min and Max and passes them into each new want, so
		/// the copy's wants refer to the copy's limits rather than old's.
		/// </summary>
		internal IntegerListStepsFeature(IntegerListStepsFeature old) : base(old)
		{
			NumberOfPerformanceLevels = old.NumberOfPerformanceLevels;
			Step = new IntegerImmutableProperty(old.Step);
			WantList = new IntegerStepsProperty[NumberOfPerformanceLevels];
			Immutables = new IImmutable[(NumberOfPerformanceLevels * 2) + 1];
			Min = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			Max = new IntegerImmutableProperty[NumberOfPerformanceLevels];
			for (int x = 0; x < NumberOfPerformanceLevels; x++)
			{
				IntegerImmutableProperty min = new IntegerImmutableProperty(old.Min[x]);
				IntegerImmutableProperty max = new IntegerImmutableProperty(old.Max[x]);
				// Passes this.Step, which was created just above, so the step must exist before
				// the loop runs.
				WantList[x] = new IntegerStepsProperty(old.WantList[x], min, max, this.Step);
				Min[x] = min;
				Max[x] = max;
			}

			Immutables[0] = Step;
			for (int y=0; y< NumberOfPerformanceLevels; y++)
			{
				Immutables[(2*y)+1] = Min[y];
				Immutables[(2*y)+2] = Max[y];
			}
			// Writeables is filled last, after WantList is complete, so every slot holds a built
			// property.
			Writeables = new IWriteable[NumberOfPerformanceLevels];
			WantList.CopyTo(Writeables, 0);
		}

		/// <summary>
		/// Returns the wanted-value property for a level. Valid levels are 0 to
		/// NumberOfPerformanceLevels - 1; with 2 levels, level 2 fails the check and is passed to
		/// LogMessages.ReportNullArgumentAndThrowException under the name "Level".
		/// </summary>
		public IntegerStepsProperty GetWant(int level)
		{
			if (level < 0 || level >= NumberOfPerformanceLevels)
				LogMessages.ReportNullArgumentAndThrowException("Level");
			return WantList[level];
		}

		/// <summary>
		/// Returns the min property for a level, using the same range check as GetWant.
		/// </summary>
		public IntegerImmutableProperty GetMinList(int level)
		{
			if (level < 0 || level >= NumberOfPerformanceLevels)
				LogMessages.ReportNullArgumentAndThrowException("Level");
			return Min[level];
		}

		/// <summary>
		/// Returns the max property for a level, using the same range check as GetWant.
		/// </summary>
		public IntegerImmutableProperty GetMaxList(int level)
		{
			if (level < 0 || level >= NumberOfPerformanceLevels)
				LogMessages.ReportNullArgumentAndThrowException("Level");
			return Max[level];
		}
	}

	/// <summary>
	/// Single-value version of the list feature: one want bound to one min, one max and one step.
	/// </summary>
	[Serializable]
	public sealed class IntegerStepsFeature : Feature
	{
		public static readonly string PropertyName_Mininum = "Mininum";
		public static readonly string PropertyName_Maximum = "Maximum";
		public static readonly string PropertyName_Step = "Step";
		public static readonly string PropertyName_Want = "Want";
		public readonly IntegerImmutableProperty Min;
		public readonly IntegerImmutableProperty Max;
		public readonly IntegerImmutableProperty Step;
		public readonly IntegerStepsProperty Want;

		internal IntegerStepsFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue, out Secured<int, Value_int> stepValue, UnlockedProperty unLocked, string myName, string persistenceName) : base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
			PersistentID = persistenceName;

			Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);
			Min = new IntegerImmutableProperty(hasUpdated, out minValue, PropertyName_Mininum);
			Max = new IntegerImmutableProperty(hasUpdated, out maxValue, PropertyName_Maximum);
			// Want receives the Min, Max and Step created just above, so those three must be
			// constructed first.
			Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, Step, unLocked, PropertyName_Want);

			// Order here is Min, Max, Step, while IntegerListStepsFeature puts Step at index 0.
			Immutables = new IImmutable[3];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Immutables[2] = Step;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}

		/// <summary>
		/// Cousin constructor: builds each property from the cousin's matching one and returns new
		/// holders for all five values.
		/// </summary>
		internal IntegerStepsFeature(IntegerStepsFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue, out Secured<int, Value_int> stepValue) : base(cousin, out usability)
		{
			Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
			Min = new IntegerImmutableProperty(cousin.Min, out minValue);
			Max = new IntegerImmutableProperty(cousin.Max, out maxValue);
			Want = new IntegerStepsProperty(cousin.Want, out currentValue, out defaultValue);

			Immutables = new IImmutable[3];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Immutables[2] = Step;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}

		/// <summary>
		/// Copy constructor: builds new limits first and gives them to the new Want, so it refers
		/// to this instance's Min, Max and Step.
		/// </summary>
		internal IntegerStepsFeature(IntegerStepsFeature old) : base(old)
		{
			Step = new IntegerImmutableProperty(old.Step);
			Min = new IntegerImmutableProperty(old.Min);
			Max = new IntegerImmutableProperty(old.Max);
			Want = new IntegerStepsProperty(old.Want, Min, Max, Step);

			Immutables = new IImmutable[3];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Immutables[2] = Step;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}
	}

	/// <summary>
	/// Integer feature with min and max limits but no step. All three constructors set
	/// ProfileControlling_ to None.
	/// </summary>
	[Serializable]
	public sealed class IntegerWriteableFeature : Feature
	{
		public static readonly string PropertyName_Mininum = "Mininum";
		public static readonly string PropertyName_Maxinum = "Maxinum";
		public static readonly string PropertyName_Want = "Want";
		public readonly IntegerImmutableProperty Min;
		public readonly IntegerImmutableProperty Max;
		public readonly IntegerWriteableProperty Want;

		internal IntegerWriteableFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, string myName, string persistenceName) : base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
			PersistentID = persistenceName;

			Min = new IntegerImmutableProperty(hasUpdated, out currentMinValue, PropertyName_Mininum);
			Max = new IntegerImmutableProperty(hasUpdated, out currentMaxValue, PropertyName_Maxinum);
			// Want is given the Min and Max created just above, so both must exist before it is
			// built.
			Want = new IntegerWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, PropertyName_Want);

			Immutables = new IImmutable[2];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		/// <summary>
		/// Cousin constructor: returns new holders for min, max, current and default values.
		/// </summary>
		internal IntegerWriteableFeature(IntegerWriteableFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentMinValue, out Secured<int, Value_int> currentMaxValue, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue) : base(cousin, out usability)
		{
			Min = new IntegerImmutableProperty(cousin.Min, out currentMinValue);
			Max = new IntegerImmutableProperty(cousin.Max, out currentMaxValue);
			Want = new IntegerWriteableProperty(cousin.Want, out currentValue, out defaultValue);
			Immutables = new IImmutable[2];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		internal IntegerWriteableFeature(IntegerWriteableFeature old) : base(old)
		{
			// Assigns old's Min and Max objects themselves rather than constructing new ones, so
			// the copy and old share those limit properties. Only Want is newly built.
			Min = old.Min;
			Max = old.Max;
			Want = new IntegerWriteableProperty(old.Want);
			Immutables = new IImmutable[2];
			Immutables[0] = Min;
			Immutables[1] = Max;
			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}
	}

	/// <summary>
	/// Holds a single writeable boolean property. Its constructors fill only Writeables, never
	/// Immutables, and set no PersistentID.
	/// </summary>
	[Serializable]
	public sealed class AutoOverclockEnabledFeature : Feature
	{
		/// <summary>
		/// Public and not readonly, unlike the Want fields of the other features.
		/// </summary>
		public AutoOverclockEnabledProperty Want;

		/// <summary>
		/// Primary constructor: returns the current and default boolean holders through out
		/// parameters.
		/// </summary>
		internal AutoOverclockEnabledFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName) : base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
			Want = new AutoOverclockEnabledProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}

		/// <summary>
		/// Cousin constructor: builds Want from the cousin's and returns new holders.
		/// </summary>
		internal AutoOverclockEnabledFeature(AutoOverclockEnabledFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue) : base(cousin, out usability)
		{
			Want = new AutoOverclockEnabledProperty(cousin.Want, out currentValue, out defaultValue);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}

		/// <summary>
		/// Copy constructor: builds a new Want from old's and returns no holders.
		/// </summary>
		internal AutoOverclockEnabledFeature(AutoOverclockEnabledFeature old) : base(old)
		{
			Want = new AutoOverclockEnabledProperty(old.Want);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
		}
	}

	/// <summary>
	/// Holds a single writeable Result property with no limits. All three constructors set
	/// ProfileControlling_ to None.
	/// </summary>
	[Serializable]
	public sealed class ResultFeature : Feature
	{
		public readonly ResultProperty Want;

		/// <summary>
		/// Primary constructor: sets PersistentID and returns the current and default Result
		/// holders through out parameters.
		/// </summary>
		internal ResultFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Result, Value_result> currentValue, out Secured<Result, Value_result> defaultValue, string myName, string persistenceName) : base(myName, SOverDrive5.AspectName, hasChanges, hasUpdated, out usability)
		{
			PersistentID = persistenceName;
			Want = new ResultProperty(hasChanges, hasUpdated, out currentValue, out defaultValue);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		/// <summary>
		/// Cousin constructor: returns new holders built from the cousin's Want.
		/// </summary>
		internal ResultFeature(ResultFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Result, Value_result> currentValue, out Secured<Result, Value_result> defaultValue) : base(cousin, out usability)
		{
			Want = new ResultProperty(cousin.Want, out currentValue, out defaultValue);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		/// <summary>
		/// Copy constructor: builds a new Want from old's and returns no holders.
		/// </summary>
		internal ResultFeature(ResultFeature old) : base(old)
		{
			Want = new ResultProperty(old.Want);

			Writeables = new IWriteable[1];
			Writeables[0] = Want;
			ProfileControlling_ = ProfileControllingOptions.None;
		}
	}
}
