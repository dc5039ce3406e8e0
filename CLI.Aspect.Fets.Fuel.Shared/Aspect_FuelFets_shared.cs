/*
 * Builds the "FuelFets" aspect: one feature holding the fet count, then one feature per fet with
 * five read-only properties (index, class ID, sub-class ID, name, description) and two writable
 * booleans (AC and DC want). Each type has three constructors. The first creates fresh properties
 * and returns their Secured value holders through out parameters so the creator can fill them in.
 * The "cousin" form builds from another instance and also returns holders. The single-argument
 * form copies an existing instance and returns none. SFuelFets wires all fets to the aspect's
 * shared change and update trackers and returns every holder in dictionaries keyed by serial
 * number.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;


namespace VELVIVEX.CLI.Aspect.Fets.Fuel.Shared
{
	#region General Fuel Property Classes

	#region BooleanWriteableProperty class
	/// <summary>
	/// A boolean property that is registered with both the hasChanges and the hasUpdated trackers,
	/// unlike the immutable properties below, which take only hasUpdated.
	/// </summary>
	[Serializable]
	public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
	{
		#region Non-public API methods
		/// <summary>
		/// The base constructor must assign both out holders before returning, as C# requires for
		/// out parameters; the caller keeps them to set the current and default values later.
		/// </summary>
		internal
		BooleanWriteableProperty
		(
			Tracking hasChanges,
			Tracking hasUpdated,
			out Secured<bool, Value_bool> currentValue,
			out Secured<bool, Value_bool> defaultValue,
			string myName
		)
			:
			base
			(
				myName,
				hasChanges,
				hasUpdated,
				out currentValue,
				out defaultValue
			)
		{
		}

		/// <summary>
		/// Builds from an existing property of the same type and still returns fresh current and
		/// default holders through the out parameters.
		/// </summary>
		internal
		BooleanWriteableProperty
		(
			BooleanWriteableProperty cousin,
			out Secured<bool, Value_bool> currentValue,
			out Secured<bool, Value_bool> defaultValue
		)
			:
			base
			(
				cousin,
				out currentValue,
				out defaultValue
			)
		{
		}

		/// <summary>
		/// Copies an existing property; no holders are handed back, so values are set only through
		/// what the base copy carries over.
		/// </summary>
		internal
		BooleanWriteableProperty
		(
			BooleanWriteableProperty old
		)
			:
			base
			(
				old
			)
		{
		}
		#endregion Non-public API methods

		#region Implementation methods
		/// <summary>
		/// Writes are checked by this override; the result is whatever Value_bool.TryValidate
		/// returns for the value.
		/// </summary>
		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}

		#endregion Implementation methods
	}
	#endregion BooleanWriteableProperty class


	#region IntegerImmutableProperty class
	/// <summary>
	/// A read-only integer property; it takes only the update tracker and returns a single
	/// current-value holder, with no default.
	/// </summary>
	[Serializable]
	public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
	{
		#region Non-public API methods
		internal
		IntegerImmutableProperty
		(
			Tracking hasUpdated,
			out Secured<int, Value_int> currentValue,
			string myName
		)
			:
			base
			(
				myName,
				hasUpdated,
				out currentValue
			)
		{
		}
		/// <summary>
		/// Builds from an existing integer property and hands back a new current-value holder.
		/// </summary>
		internal
		IntegerImmutableProperty
		(
			IntegerImmutableProperty cousin,
			out Secured<int, Value_int> currentValue
		)
			:
			base
			(
				cousin,
				out currentValue
			)
		{
		}

		/// <summary>
		/// Copies an existing integer property without returning a holder.
		/// </summary>
		internal
		IntegerImmutableProperty
		(
			IntegerImmutableProperty old
		)
			:
			base
			(
				old
			)
		{
		}
		#endregion Non-public API methods
	}
	#endregion IntegerImmutableProperty class

	#region StringImmutableProperty class
	/// <summary>
	/// A read-only string property with the same three-constructor pattern as the integer version.
	/// </summary>
	[Serializable]
	public sealed class StringImmutableProperty : Immutable<string, Value_string>
	{
		#region Non-public API methods
		internal
		StringImmutableProperty
		(
			Tracking hasUpdated,
			out Secured<string, Value_string> currentValue,
			string myName
		)
			:
			base
			(
				myName,
				hasUpdated,
				out currentValue
			)
		{
		}
		internal
		StringImmutableProperty
		(
			StringImmutableProperty cousin,
			out Secured<string, Value_string> currentValue
		)
			:
			base
			(
				cousin,
				out currentValue
			)
		{
		}

		internal
		StringImmutableProperty
		(
			StringImmutableProperty old
		)
			:
			base
			(
				old
			)
		{
		}
		#endregion Non-public API methods
	}
	#endregion StringImmutableProperty class

	#region ByteImmutableProperty class
	/// <summary>
	/// A read-only byte property; FetsFeature uses it for the class and sub-class IDs.
	/// </summary>
	[Serializable]
	public sealed class ByteImmutableProperty : Immutable<byte, Value_byte>
	{
		#region Non-public API methods
		internal
		ByteImmutableProperty
		(
			Tracking hasUpdated,
			out Secured<byte, Value_byte> currentValue,
			string myName
		)
			:
			base
			(
				myName,
				hasUpdated,
				out currentValue
			)
		{
		}
		internal
		ByteImmutableProperty
		(
			ByteImmutableProperty cousin,
			out Secured<byte, Value_byte> currentValue
		)
			:
			base
			(
				cousin,
				out currentValue
			)
		{
		}

		internal
		ByteImmutableProperty
		(
			ByteImmutableProperty old
		)
			:
			base
			(
				old
			)
		{
		}
		#endregion Non-public API methods
	}
	#endregion ByteImmutableProperty class

    #endregion General Fuel Property Classes

    #region FetsFeature class
    /// <summary>
    /// Describes one fet: five immutable descriptors and two writable AC/DC flags, all grouped
    /// under the feature's own unique name.
    /// </summary>
    [Serializable]
    public sealed class FetsFeature : Feature
	{
		#region Property names
		/// <summary>
		/// Every fet uses these same property names, so fets are told apart by the feature name
		/// that SFuelFets builds, not by these strings.
		/// </summary>
		public static readonly string PropertyName_Index = "Index";
		public static readonly string PropertyName_ClassID = "ClassID";
		public static readonly string PropertyName_SubClassID = "SubClassID";
		public static readonly string PropertyName_Name = "Name";
		public static readonly string PropertyName_Description = "Description";
		public static readonly string PropertyName_ACWant = "ACWant";
		public static readonly string PropertyName_DCWant = "DCWant";

		#endregion Property names

		#region Public fields

		/// <summary>
		/// These are filled once through holders returned by the constructor and are exposed
		/// read-only.
		/// </summary>
		public readonly IntegerImmutableProperty Index;
		public readonly ByteImmutableProperty    ClassID;
		public readonly ByteImmutableProperty    SubClassID;
		public readonly StringImmutableProperty  Name;
		public readonly StringImmutableProperty  Description;

		/// <summary>
		/// These are the only settable parts of a fet; they share the aspect's hasChanges tracker.
		/// </summary>
		public readonly BooleanWriteableProperty ACWant;
		public readonly BooleanWriteableProperty DCWant;

		#endregion Public fields

		#region Non-public API methods
		/// <summary>
		/// Each out parameter is assigned by the matching property constructor below. The creator
		/// must keep these holders, because the public properties give no direct way to set values.
		/// </summary>
		internal
		FetsFeature
		(
			Tracking hasChanges,
			Tracking hasUpdated,
			out Secured<Usability, Value_Usability> usability,
			out Secured<bool, Value_bool> currentACValue,
			out Secured<bool, Value_bool> defaultACValue,
			out Secured<bool, Value_bool> currentDCValue,
			out Secured<bool, Value_bool> defaultDCValue,
			out Secured<int, Value_int> indexValue,
			out Secured<byte, Value_byte> classIDValue,
			out Secured<byte, Value_byte> subClassIDValue,
			out Secured<string, Value_string> nameValue,
			out Secured<string, Value_string> descriptionValue,
			string myName
		)
			:
			base
			(
				myName,
				hasChanges,
				hasUpdated,
				out usability
			)
		{
			// All five immutable properties receive only hasUpdated, so changes to them feed the
			// update tracker and not the change tracker.
			Index = new
				IntegerImmutableProperty
				(
					hasUpdated,
					out indexValue,
					PropertyName_Index
				);

			ClassID = new
				ByteImmutableProperty
				(
					hasUpdated,
					out classIDValue,
					PropertyName_ClassID
				);

			SubClassID = new
				ByteImmutableProperty
				(
					hasUpdated,
					out subClassIDValue,
					PropertyName_SubClassID
				);

			Name = new
				StringImmutableProperty
				(
					hasUpdated,
					out nameValue,
					PropertyName_Name
				);

			Description = new
				StringImmutableProperty
				(
					hasUpdated,
					out descriptionValue,
					PropertyName_Description
				);

			// The writable flags receive hasChanges as well as hasUpdated, so they feed both
			// trackers.
			ACWant = new
				BooleanWriteableProperty
				(
					hasChanges,
					hasUpdated,
					out currentACValue,
					out defaultACValue,
					PropertyName_ACWant
				);

			DCWant = new
				BooleanWriteableProperty
				(
					hasChanges,
					hasUpdated,
					out currentDCValue,
					out defaultDCValue,
					PropertyName_DCWant
				);

			// These arrays are filled only after every property exists; built earlier, they would
			// hold null entries. They reference the same instances as the public fields.
			Immutables = new IImmutable[]
			{
				Index,
				ClassID,
				SubClassID,
				Name,
				Description,
			};

			// Holds only the two writable flags, in AC-then-DC order.
			Writeables = new IWriteable[]
			{
				ACWant,
				DCWant,
			};
		}

		/// <summary>
		/// Each property is built from the cousin's matching property, and the base gets the cousin
		/// as well; fresh holders for all ten values come back through the out parameters.
		/// </summary>
		internal
		FetsFeature
		(
			FetsFeature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<bool, Value_bool> currentACValue,
			out Secured<bool, Value_bool> defaultACValue,
			out Secured<bool, Value_bool> currentDCValue,
			out Secured<bool, Value_bool> defaultDCValue,
			out Secured<int, Value_int> indexValue,
			out Secured<byte, Value_byte> classIDValue,
			out Secured<byte, Value_byte> subClassIDValue,
			out Secured<string, Value_string> nameValue,
			out Secured<string, Value_string> descriptionValue
		)
			:
			base
			(
				cousin,
				out usability
			)
		{
			Index = new
				IntegerImmutableProperty
				(
					cousin.Index,
					out indexValue
				);

			ClassID = new
				ByteImmutableProperty
				(
					cousin.ClassID,
					out classIDValue
				);

			SubClassID = new
				ByteImmutableProperty
				(
					cousin.SubClassID,
					out subClassIDValue
				);

			Name = new
				StringImmutableProperty
				(
					cousin.Name,
					out nameValue
				);

			Description = new
				StringImmutableProperty
				(
					cousin.Description,
					out descriptionValue
				);

			ACWant = new
				BooleanWriteableProperty
				(
					cousin.ACWant,
					out currentACValue,
					out defaultACValue
				);

			DCWant = new
				BooleanWriteableProperty
				(
					cousin.DCWant,
					out currentDCValue,
					out defaultDCValue
				);

			// The arrays are rebuilt for the new instances, so they never point at the cousin's
			// properties.
			Immutables = new IImmutable[]
			{
				Index,
				ClassID,
				SubClassID,
				Name,
				Description,
			};

			Writeables = new IWriteable[]
			{
				ACWant,
				DCWant,
			};
		}

		/// <summary>
		/// Copies every property from the old feature and then rebuilds both arrays from the
		/// copies.
		/// </summary>
		internal
		FetsFeature
		(
			FetsFeature old
		)
			:
			base
			(
				old
			)
		{
			Index = new
				IntegerImmutableProperty
				(
					old.Index
				);

			ClassID = new
				ByteImmutableProperty
				(
					old.ClassID
				);

			SubClassID = new
				ByteImmutableProperty
				(
					old.SubClassID
				);

			Name = new
				StringImmutableProperty
				(
					old.Name
				);

			Description = new
				StringImmutableProperty
				(
					old.Description
				);

			ACWant = new
				BooleanWriteableProperty
				(
					old.ACWant
				);

			DCWant = new
				BooleanWriteableProperty
				(
					old.DCWant
				);

			Immutables = new IImmutable[]
			{
				Index,
				ClassID,
				SubClassID,
				Name,
				Description,
			};

			Writeables = new IWriteable[]
			{
				ACWant,
				DCWant,
			};
		}
		#endregion Non-public API methods
	}
	#endregion FetsFeature class


	#region IntegerImmutableFeature class
	/// <summary>
	/// A feature that wraps exactly one read-only integer property; SFuelFets uses it for the fet
	/// count.
	/// </summary>
	[Serializable]
	public sealed class IntegerImmutableFeature : Feature
	{
		#region Public fields

		public readonly IntegerImmutableProperty Value;

		#endregion Public fields

		#region Non-public API methods
		/// <summary>
		/// Only hasUpdated goes to the base, so this feature has no change tracking. The inner
		/// property reuses the feature's name.
		/// </summary>
		internal
		IntegerImmutableFeature
		(
			Tracking hasUpdated,
			out Secured<Usability, Value_Usability> usability,
			out Secured<int, Value_int> currentValue,
			string myName
		)
			:
			base
			(
				myName,
				hasUpdated,
				out usability
			)
		{
			Value = new
				IntegerImmutableProperty
				(
					hasUpdated,
					out currentValue,
					myName
				);

			Immutables = new IImmutable[]
			{ Value };

			// All three constructors set this to None after building the property.
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		internal
		IntegerImmutableFeature
		(
			IntegerImmutableFeature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<int, Value_int> currentValue
		)
			:
			base
			(
				cousin,
				out usability
			)
		{
			// The property is built from the cousin's Value; the holder returned here belongs to
			// the new property.
			Value = new
				IntegerImmutableProperty
				(
					cousin.Value,
					out currentValue
				);

			Immutables = new IImmutable[]
			{ Value };

			ProfileControlling_ = ProfileControllingOptions.None;
		}

		internal
		IntegerImmutableFeature
		(
			IntegerImmutableFeature old
		)
			:
			base
			(
				old
			)
		{
			// The copy takes the old feature's property and the same None setting.
			Value = new
				IntegerImmutableProperty
				(
					old.Value
				);

			Immutables = new IImmutable[]
			{ Value };

			ProfileControlling_ = ProfileControllingOptions.None;
		}
		#endregion Non-public API methods
	}
	#endregion IntegerImmutableFeature class


	#region SFuelFets class
	/// <summary>
	/// The aspect itself: a count feature followed by one FetsFeature per fet, all stored in the
	/// base's Features array in serial order.
	/// </summary>
	[Serializable]
	public sealed class SFuelFets : SAspect
	{
		#region Aspect and Feature names
		/// <summary>
		/// The aspect name is passed to the base; the fets feature name is the prefix for each
		/// fet's unique identifier.
		/// </summary>
		public static readonly string AspectName             = "FuelFets";
		public static readonly string FeatureName_NumberOfFets = "NumberOfFets";
		public static readonly string FeatureName_Fets = "Fets";

		#endregion Aspect and Feature names

		#region Public Fields
		public readonly IntegerImmutableFeature NumberOfFets;
        #endregion Public Fields

        #region Local Public Fields
        /// <summary>
        /// Keys are serial numbers 0 to count minus 1. The initializer runs for each instance, so
        /// copies never share this dictionary.
        /// </summary>
        private Dictionary<int, FetsFeature> FetsList = new Dictionary<int, FetsFeature>();
        #endregion Local Public Fields

        #region Local Non-public API methods

        /// <summary>
        /// The base assigns hasChanges and hasUpdated, which are then passed to every fet. The ten
        /// dictionaries return each fet's holders under the same serial key used in FetsList.
        /// </summary>
        public
		SFuelFets
		(
			IAspect iAspect,
			out Secured<Usability, Value_Usability> usabilityAspect,
			out Tracking hasChanges,
			out Tracking hasUpdated,
			ProfileControllingOptions profileControlling,
			bool nulldriver,
			int numberOfFets,
            Hashtable fetIndexHash,
            out Dictionary<int, Secured<Usability, Value_Usability>> FetsUsabilityList,
			out Dictionary<int, Secured<bool, Value_bool>> FetsCurrentACStateList,
			out Dictionary<int, Secured<bool, Value_bool>> FetsDefaultACStateList,
			out Dictionary<int, Secured<bool, Value_bool>> FetsCurrentDCStateList,
			out Dictionary<int, Secured<bool, Value_bool>> FetsDefaultDCStateList,
			out Dictionary<int, Secured<int, Value_int>> FetsIndexList,
			out Dictionary<int, Secured<byte, Value_byte>> FetsClassIDList,
			out Dictionary<int, Secured<byte, Value_byte>> FetsSubClassIDList,
			out Dictionary<int, Secured<string, Value_string>> FetsNameList,
			out Dictionary<int, Secured<string, Value_string>> FetsDescriptionList
		)
			:
			base
			(
				AspectName,
				iAspect,
				out usabilityAspect,
				out hasChanges,
				out hasUpdated,
				profileControlling,
				nulldriver
			)
		{
			List<Feature> features = new List<Feature>();

			// The count feature gets its own tracker rather than the aspect's hasUpdated, so it
			// does not feed the aspect's update tracking.
			Tracking hasUpdatedNumberOfFets = new Tracking();

			Secured<Usability, Value_Usability> usabilityNumberOfFets;
			Secured<int, Value_int> currentValueNumberOfFets;

			NumberOfFets = new
				IntegerImmutableFeature
				(
					hasUpdatedNumberOfFets,
					out usabilityNumberOfFets,
					out currentValueNumberOfFets,
					FeatureName_NumberOfFets
				);
			features.Add(NumberOfFets);
			// The count is stored and marked usable immediately. For example, numberOfFets 3 makes
			// Current 3, and GetFets then accepts serials 0 to 2.
			currentValueNumberOfFets.SetValue(numberOfFets);
			usabilityNumberOfFets.SetValue
			(
				new Usability(true)
			);

			// All out dictionaries are created before the loop, so the caller receives empty
			// dictionaries when numberOfFets is 0 or negative.
			FetsUsabilityList      = new Dictionary<int, Secured<Usability, Value_Usability>>();
			FetsCurrentACStateList = new Dictionary<int, Secured<bool, Value_bool>>();
			FetsDefaultACStateList = new Dictionary<int, Secured<bool, Value_bool>>();
			FetsCurrentDCStateList = new Dictionary<int, Secured<bool, Value_bool>>();
			FetsDefaultDCStateList = new Dictionary<int, Secured<bool, Value_bool>>();
			FetsIndexList          = new Dictionary<int, Secured<int, Value_int>>();
			FetsClassIDList        = new Dictionary<int, Secured<byte, Value_byte>>();
			FetsSubClassIDList     = new Dictionary<int, Secured<byte, Value_byte>>();
			FetsNameList           = new Dictionary<int, Secured<string, Value_string>>();
			FetsDescriptionList    = new Dictionary<int, Secured<string, Value_string>>();

			// With a count of 0 or less the loop is skipped, and Features holds only NumberOfFets.
			for (int i = 0; i < numberOfFets; i++)
			{
				Secured<Usability, Value_Usability> usabilityFet;
				Secured<bool, Value_bool> currentACValueFet;
				Secured<bool, Value_bool> defaultACValueFet;
				Secured<bool, Value_bool> currentDCValueFet;
				Secured<bool, Value_bool> defaultDCValueFet;
				Secured<int, Value_int> indexValueFet;
				Secured<byte, Value_byte> classIDValueFet;
				Secured<byte, Value_byte> subClassIDValueFet;
				Secured<string, Value_string> nameValueFet;
				Secured<string, Value_string> descriptionValueFet;

				// fetIndexHash must hold a non-null entry under the boxed int key i for every
				// serial; a missing key yields null from the Hashtable indexer. If entry 0 is 7,
				// the name becomes "Fets_7".
				String uniqueIdentifier = FeatureName_Fets + "_" + fetIndexHash[i].ToString();
				// Each fet is created with the aspect's own trackers, so a write to any fet's
				// flags reaches the same hasChanges instance.
				FetsList[i] = new FetsFeature
					(
						hasChanges,
						hasUpdated,
						out usabilityFet,
						out currentACValueFet,
						out defaultACValueFet,
						out currentDCValueFet,
						out defaultDCValueFet,
						out indexValueFet,
						out classIDValueFet,
						out subClassIDValueFet,
						out nameValueFet,
						out descriptionValueFet,
						uniqueIdentifier
					);
				// Fets are appended after NumberOfFets, so Features[i + 1] is fet i.
				features.Add(FetsList[i]);

				// All ten holders are stored under the same key i, so index i across the
				// dictionaries refers to one fet.
				FetsUsabilityList[i] = usabilityFet;
				FetsCurrentACStateList[i] = currentACValueFet;
				FetsDefaultACStateList[i] = defaultACValueFet;
				FetsCurrentDCStateList[i] = currentDCValueFet;
				FetsDefaultDCStateList[i] = defaultDCValueFet;
				FetsIndexList[i] = indexValueFet;
				FetsClassIDList[i] = classIDValueFet;
				FetsSubClassIDList[i] = subClassIDValueFet;
				FetsNameList[i] = nameValueFet;
				FetsDescriptionList[i] = descriptionValueFet;
			}
			// Features is set once, after every feature has been added.
			Features = features.ToArray();
		}

		public
		SFuelFets
		(
			SFuelFets old
		)
			:
			base(old)
		{
			List<Feature> features = new List<Feature>();
			// The copy takes its fet count from the old aspect's stored count, not from any
			// parameter.
			int           numFets = old.NumberOfFets.Value.Current;

			// The count feature is copied first so that it sits at position 0 of Features, as in
			// the main constructor.
			NumberOfFets = new IntegerImmutableFeature( old.NumberOfFets );
			features.Add(NumberOfFets);

			for (int i=0; i<numFets; i++)
			{
				// Reading old.FetsList is allowed because private access in C# is per type, not
				// per instance. Each fet is deep-copied through FetsFeature's copy constructor.
				FetsList[i] = new FetsFeature( old.FetsList[i] );
				features.Add(FetsList[i]);
			}
			Features = features.ToArray();
		}

		/// <summary>
		/// Checks the serial against the stored count before the dictionary lookup and passes the
		/// out-of-range message to LogMessages.ReportNullArgumentAndThrowException.
		/// </summary>
		public FetsFeature GetFets(int serialNumber)
		{
			if ( OutOfRange(serialNumber) )
			{
				LogMessages.ReportNullArgumentAndThrowException(OutOfRangeString(serialNumber));
			}
			return FetsList[serialNumber];
		}

		/// <summary>
		/// The valid range is 0 to Current minus 1; with a count of 0, every serial is out of
		/// range.
		/// </summary>
		private bool OutOfRange(int serialNumber)
		{
			return ( ( serialNumber < 0 )
				||   ( serialNumber >= NumberOfFets.Value.Current ) );
		}

		/// <summary>
		/// For a count of 4 and serial 4, this returns "Index 'i' [4] out of range [4]".
		/// </summary>
		private string OutOfRangeString(int serialNumber)
		{
			return "Index 'i' ["
				+ serialNumber
				+ "] out of range ["
				+ NumberOfFets.Value.Current
				+ "]";
		}

        #endregion Local Non-public API methods

    }
	#endregion SFuelFets class
}
