/*
 * Wraps hardware-synchronisation settings and capabilities in typed properties and groups them
 * into features. Value_CanParticipate validates and round-trips the CanParticipate enum as text.
 * Each property class pairs a value type with either the Immutable or the Writeable base; the
 * writeable ones override Validate to check candidate values. Each feature builds its properties,
 * and each constructor passes the caller's Secured handles back through out parameters. Every type
 * has three kinds of constructor: a fresh one, a "cousin" one that also returns handles, and a
 * copy from an "old" instance; integer-step constructors must build Min, Max and Step before Want.
 */
using VELVIVEX.CLI.Foundation;
using System;
namespace VELVIVEX.CLI.Aspect.FramelockGenlock.Graphics.Shared
{
	/// <summary>
	/// Describes the capabilities of card/layout pair
	/// Used to build list of non compatible configurations
	/// Types to hold the details
	/// </summary>
	[Serializable]
	public struct Value_CanParticipate : IValue<CanParticipate>, IEquatable<CanParticipate>
	{
		/// <summary>
		/// Backing enum value; only the setter's validation path or the constructor writes it.
		/// </summary>
		private CanParticipate Value_;
		/// <summary>
		/// Value_ is assigned before the Value setter runs because a struct constructor must assign
		/// every field before it can call members on this. If the setter rejects the argument, the
		/// struct keeps No_NotGLCapable.
		/// </summary>
		public Value_CanParticipate(CanParticipate value)
		{
			Value_ = CanParticipate.No_NotGLCapable;
			Value = value;
		}
		public CanParticipate Value
		{
			get { return Value_; }
			// An invalid value, such as an integer cast to CanParticipate outside the five named
			// members, is silently ignored and the previous value stays.
			set {
				// -- enforce Invariant here
				if (TryValidating(value))
				{
					Value_ = GetClone(value);
				}
			}
		}
		/// <summary>
		/// Each named member maps to its own enum name; any other stored value prints as
		/// No_NotGLCapable, so the text always parses back through TryParse.
		/// </summary>
		public override string ToString()
		{
			switch (Value_)
			{
				case CanParticipate.Yes: return CanParticipate.Yes.ToString();
				case CanParticipate.No_NoFreeGLSConnectors: return CanParticipate.No_NoFreeGLSConnectors.ToString();
				case CanParticipate.No_GPUNotConnected: return CanParticipate.No_GPUNotConnected.ToString();
				case CanParticipate.No_NotCompatibleWithTopology: return CanParticipate.No_NotCompatibleWithTopology.ToString();
				default: return CanParticipate.No_NotGLCapable.ToString();
			}
		}
		/// <summary>
		/// Matches s against the five member names with invariant culture and case ignored, so
		/// "yes" and "YES" both give Yes. s must not be null, because s.Equals is called on it
		/// directly.
		/// </summary>
		public static bool TryParse(string s, out CanParticipate result)
		{
			// On failure the out value is No_NotGLCapable, the same default the constructor uses.
			result = CanParticipate.No_NotGLCapable;

			// -- set a good state first
			CanParticipate value = CanParticipate.No_NotGLCapable;

			// -- process all possible values of this enum
			if (s.Equals(CanParticipate.No_NotGLCapable.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				value = CanParticipate.No_NotGLCapable;
			}
			else if (s.Equals(CanParticipate.No_GPUNotConnected.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				value = CanParticipate.No_GPUNotConnected;
			} else if (s.Equals(CanParticipate.No_NoFreeGLSConnectors.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				value = CanParticipate.No_NoFreeGLSConnectors;
			} else if (s.Equals(CanParticipate.No_NotCompatibleWithTopology.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				value = CanParticipate.No_NotCompatibleWithTopology;
			} else if (s.Equals(CanParticipate.Yes.ToString(), StringComparison.InvariantCultureIgnoreCase))
			{
				value = CanParticipate.Yes;
			} else
			{
				// An unrecognised string returns false here and leaves result at No_NotGLCapable.
				return false;
			}

			result = value;
			return true;
		}
		/// <summary>
		/// Instance form required by the interface; it only forwards to the static parser.
		/// </summary>
		public bool TryParsing(string s, out CanParticipate result)
		{
			return TryParse(s, out result);
		}

		/// <summary>
		/// Compares against a bare enum, so a wrapper holding Yes equals CanParticipate.Yes.
		/// </summary>
		public bool Equals(CanParticipate other)
		{
			return Value_.Equals(other);
		}
		/// <summary>
		/// Hashes the wrapped enum value, which matches Equals comparing that same enum.
		/// </summary>
		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}
		/// <summary>
		/// Accepts exactly the five named members, so a value such as (CanParticipate)99 fails.
		/// </summary>
		public static bool TryValidate(CanParticipate value)
		{
			return (CanParticipate.Yes == value 
					|| CanParticipate.No_NotGLCapable == value
					|| CanParticipate.No_GPUNotConnected == value
					|| CanParticipate.No_NoFreeGLSConnectors == value
					|| CanParticipate.No_NotCompatibleWithTopology == value);
		}
		/// <summary>
		/// Instance form of TryValidate, used by the Value setter.
		/// </summary>
		public bool TryValidating(CanParticipate value)
		{
			return TryValidate(value);
		}
		/// <summary>
		/// The enum is a value type, so returning the argument already gives an independent copy.
		/// </summary>
		public CanParticipate GetClone(CanParticipate value)
		{
			return value;	// -- no reference objects
		}
	}
	/// <summary>
	/// Added to extend the list of types.
	/// Should make this more generic.
	/// </summary>
	[Serializable]
	public sealed class IntegerImmutableProperty : Immutable<int, Value_int>
	{
		/// <summary>
		/// Fresh instance: the base receives the name and update tracker and hands the new Secured
		/// handle back to the caller through currentValue.
		/// </summary>
		internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		/// <summary>
		/// Built from an existing property; a new Secured handle for its value comes back through
		/// currentValue.
		/// </summary>
		internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue)
			: base(cousin, out currentValue)
		{
		}
		/// <summary>
		/// Copy constructor that returns no handle to the caller.
		/// </summary>
		internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// Writeable integer whose accepted range comes from three other immutable properties, which
	/// are read each time a value is validated.
	/// </summary>
	[Serializable]
	public sealed class IntegerStepsProperty : Writeable<int, Value_int>
	{
		#region Related Attributes
		/// <summary>
		/// These hold references, not copied numbers, so later updates to the bound properties
		/// change what Validate accepts.
		/// </summary>
		private readonly IntegerImmutableProperty Min;
		private readonly IntegerImmutableProperty Max;
		private readonly IntegerImmutableProperty Step;
		#endregion
		/// <summary>
		/// min, max and step must be non-null, since Validate dereferences all three.
		/// </summary>
		internal IntegerStepsProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// -- reference those three
			Min = min;
			Max = max;
			Step = step;
		}
		/// <summary>
		/// Takes the bounds from the cousin itself, so this instance validates against the cousin's
		/// Min, Max and Step objects.
		/// </summary>
		internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
			// -- reference those three - since we are cousins it is alright
			Min = cousin.Min;
			Max = cousin.Max;
			Step = cousin.Step; 
		}
		/// <summary>
		/// Like the cousin constructor, but validates against the given bounds, which the owning
		/// feature exposes.
		/// </summary>
		internal IntegerStepsProperty(IntegerStepsProperty cousin, out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step)
			: base(cousin, out currentValue, out defaultValue)
		{
			Min = min;
			Max = max;
			Step = step;
		}
		/// <summary>
		/// Validates against the given bounds, which the copied feature exposes, not the old
		/// property's.
		/// </summary>
		internal IntegerStepsProperty(IntegerStepsProperty old, IntegerImmutableProperty min, IntegerImmutableProperty max, IntegerImmutableProperty step) : base(old)
		{
			Min = min;
			Max = max;
			Step = step;
		}
		/// <summary>
		/// A Step of 0 accepts anything, even values outside Min and Max. Otherwise the value must
		/// lie in Min..Max inclusive and Step must be positive; being a multiple of Step is not
		/// checked. With Min 0, Max 100, Step 5: 42 passes, 101 fails. With Step 0, -7 passes. With
		/// Step -1, every value fails.
		/// </summary>
		protected override bool Validate(int value)
		{
			// -- only want to be steps here, not the real values as to get out of your way
			//	  this way once the subsystem starts cleaning the steps at enableing time
			//	  in the driver we check less.
			// -- value 0 means that not all hardware participates - no need to check if valid
			//	  or we could not modify the steps 
			if (0 == Step.Current)
				return true;

			// -- just check that there is no overflow - windows will do the stepping when valid
			return value >= Min.Current
				&& value <= Max.Current
				&& 0 < Step.Current;
		}
	};
	/// <summary>
	/// boolean type writeable property
	/// </summary>
	[Serializable]
	public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
	{
		/// <summary>
		/// Fresh writeable boolean; the current and default Secured handles go back to the caller.
		/// </summary>
		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}
		internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}
		internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old)
		{
		}
		/// <summary>
		/// Delegates to Value_bool's static check, so this property accepts whatever that value
		/// type accepts.
		/// </summary>
		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}
	};
	/// <summary>
	/// Boolean type immutable property
	/// </summary>
	[Serializable]
	public sealed class BooleanImmutableProperty : Immutable<bool, Value_bool>
	{
		internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<bool, Value_bool> currentValue)
			: base(cousin, out currentValue)
		{
		}
		internal BooleanImmutableProperty(BooleanImmutableProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// A string that never changes after initialization, which is done inline.
	/// </summary>
	[Serializable]
	public sealed class StringImmutableProperty : Immutable<string, Value_string>
	{
		internal StringImmutableProperty(Tracking hasUpdated, out Secured<string, Value_string> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		internal StringImmutableProperty(StringImmutableProperty cousin, out Secured<string, Value_string> currentValue)
			: base(cousin, out currentValue)
		{
		}
		internal StringImmutableProperty(StringImmutableProperty old) : base(old)
		{
		}
	}
	/// <summary>
	/// Trigger edge property, used to pass trigger edge selection back and forth between clients and the service
	/// </summary>
	[Serializable]
	public sealed class TriggerEdgeProperty : Writeable<TriggerEdge, Value_TriggerEdge>
	{
		/// <summary>
		/// The name parameter becomes this property's name in the base.
		/// </summary>
		internal TriggerEdgeProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<TriggerEdge, Value_TriggerEdge> currentValue, out Secured<TriggerEdge, Value_TriggerEdge> defaultValue, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}
		internal TriggerEdgeProperty(TriggerEdgeProperty cousin, out Secured<TriggerEdge, Value_TriggerEdge> currentValue, out Secured<TriggerEdge, Value_TriggerEdge> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}
		internal TriggerEdgeProperty(TriggerEdgeProperty old) : base(old)
		{
		}
		/// <summary>
		/// Rejects any TriggerEdge that Value_TriggerEdge.TryValidate refuses.
		/// </summary>
		protected override bool Validate(TriggerEdge value)
		{
			return Value_TriggerEdge.TryValidate(value);
		}
	};
	/// <summary>
	/// scan rate coefficient property
	/// </summary>
	[Serializable]
	public sealed class ScanRateCoefProperty : Writeable<ScanRateCoef, Value_ScanRateCoef>
	{
		internal ScanRateCoefProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<ScanRateCoef, Value_ScanRateCoef> currentValue, out Secured<ScanRateCoef, Value_ScanRateCoef> defaultValue, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}
		internal ScanRateCoefProperty(ScanRateCoefProperty cousin, out Secured<ScanRateCoef, Value_ScanRateCoef> currentValue, out Secured<ScanRateCoef, Value_ScanRateCoef> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}
		internal ScanRateCoefProperty(ScanRateCoefProperty old) : base(old)
		{
		}
		/// <summary>
		/// Rejects any ScanRateCoef that Value_ScanRateCoef.TryValidate refuses.
		/// </summary>
		protected override bool Validate(ScanRateCoef value)
		{
			return Value_ScanRateCoef.TryValidate(value);
		}
	};
	/// <summary>
	/// port type capsule
	/// </summary>
	[Serializable]
	public sealed class PortTypeProperty : Immutable<PortType, Value_PortType>
	{
		/// <summary>
		/// Every instance uses this one fixed name; unlike most types here, the constructors take
		/// no name argument and are public.
		/// </summary>
		public static readonly string MyName = "PortTypeProperty";
		public PortTypeProperty(Tracking hasUpdated, out Secured<PortType, Value_PortType> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}
		public PortTypeProperty(PortTypeProperty cousin, out Secured<PortType, Value_PortType> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public PortTypeProperty(PortTypeProperty old) : base(old)
		{
		}

	};
	/// <summary>
	/// port state capsule
	/// </summary>
	[Serializable]
	public sealed class PortStateProperty : Immutable<PortState, Value_PortState>
	{
		public static readonly string MyName = "PortStateProperty";
		/// <summary>
		/// Same pattern as the port type property: a fixed static name and public constructors.
		/// </summary>
		public PortStateProperty(Tracking hasUpdated, out Secured<PortState, Value_PortState> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}
		public PortStateProperty(PortStateProperty cousin, out Secured<PortState, Value_PortState> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public PortStateProperty(PortStateProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// portcontrol property
	/// </summary>
	[Serializable]
	public sealed class PortControlProperty : Writeable<PortControl, Value_PortControl>
	{
		internal PortControlProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<PortControl, Value_PortControl> currentValue, out Secured<PortControl, Value_PortControl> defaultValue, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}
		internal PortControlProperty(PortControlProperty cousin, out Secured<PortControl, Value_PortControl> currentValue, out Secured<PortControl, Value_PortControl> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}
		internal PortControlProperty(PortControlProperty old) : base(old)
		{
		}
		/// <summary>
		/// Rejects any PortControl that Value_PortControl.TryValidate refuses.
		/// </summary>
		protected override bool Validate(PortControl value)
		{
			return Value_PortControl.TryValidate(value);
		}

	};
	/// <summary>
	/// signal type property
	/// </summary>
	[Serializable]
	public sealed class SignalTypeProperty : Immutable<SignalType, Value_SignalType>
	{
		/// <summary>
		/// Fixed name shared by every signal type property instance.
		/// </summary>
		public static readonly string MyName = "SignalTypeProperty";
		public SignalTypeProperty(Tracking hasUpdated, out Secured<SignalType, Value_SignalType> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}
		public SignalTypeProperty(SignalTypeProperty cousin, out Secured<SignalType, Value_SignalType> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public SignalTypeProperty(SignalTypeProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// signal source property
	/// </summary>
	[Serializable]
	public sealed class SignalSourceProperty : Immutable<SignalSource, Value_SignalSource>
	{
		/// <summary>
		/// Fixed name shared by every signal source property instance.
		/// </summary>
		public static readonly string MyName = "SignalSourceProperty";
		public SignalSourceProperty(Tracking hasUpdated, out Secured<SignalSource, Value_SignalSource> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}
		public SignalSourceProperty(SignalSourceProperty cousin, out Secured<SignalSource, Value_SignalSource> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public SignalSourceProperty(SignalSourceProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// led type property only used for SDI
	/// </summary>
	[Serializable]
	public sealed class LEDTypeProperty : Immutable<LEDType, Value_LEDType>
	{
		/// <summary>
		/// Unlike the port and signal properties, the caller supplies the name here.
		/// </summary>
		public LEDTypeProperty(Tracking hasUpdated, out Secured<LEDType, Value_LEDType> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		public LEDTypeProperty(LEDTypeProperty cousin, out Secured<LEDType, Value_LEDType> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public LEDTypeProperty(LEDTypeProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// led color property
	/// </summary>
	[Serializable]
	public sealed class LEDColorProperty : Immutable<LEDColor, Value_LEDColor>
	{
		public LEDColorProperty(Tracking hasUpdated, out Secured<LEDColor, Value_LEDColor> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		public LEDColorProperty(LEDColorProperty cousin, out Secured<LEDColor, Value_LEDColor> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public LEDColorProperty(LEDColorProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// participant property
	/// </summary>
	[Serializable]
	public sealed class GLParticipantTypeProperty : Writeable<GLParticipantType, Value_GLParticipantType>
	{
		internal GLParticipantTypeProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<GLParticipantType, Value_GLParticipantType> currentValue, out Secured<GLParticipantType, Value_GLParticipantType> defaultValue, string name)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}
		internal GLParticipantTypeProperty(GLParticipantTypeProperty cousin, out Secured<GLParticipantType, Value_GLParticipantType> currentValue, out Secured<GLParticipantType, Value_GLParticipantType> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}
		internal GLParticipantTypeProperty(GLParticipantTypeProperty old) : base(old)
		{
		}
		/// <summary>
		/// Rejects any GLParticipantType that Value_GLParticipantType.TryValidate refuses.
		/// </summary>
		protected override bool Validate(GLParticipantType value)
		{
			return Value_GLParticipantType.TryValidate(value);
		}

	};
	/// <summary>
	/// gl participant caps
	/// </summary>
	[Serializable]
	public sealed class GLParticipantsCapsProperty : Immutable<GLParticipantCaps, Value_GLParticipantCaps>
	{
		/// <summary>
		/// Read-only participant capabilities; the caller supplies the name.
		/// </summary>
		public GLParticipantsCapsProperty(Tracking hasUpdated, out Secured<GLParticipantCaps, Value_GLParticipantCaps> currentValue, string name)
			: base(name, hasUpdated, out currentValue)
		{
		}
		public GLParticipantsCapsProperty(GLParticipantsCapsProperty cousin, out Secured<GLParticipantCaps, Value_GLParticipantCaps> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public GLParticipantsCapsProperty(GLParticipantsCapsProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// Participate property
	/// </summary>
	[Serializable]
	public sealed class CanParticipateProperty : Immutable<CanParticipate, Value_CanParticipate>
	{
		/// <summary>
		/// Holds a Value_CanParticipate, so the setter's validation path and the No_NotGLCapable
		/// default described above apply.
		/// </summary>
		public CanParticipateProperty(Tracking hasUpdated, out Secured<CanParticipate, Value_CanParticipate> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue)
		{
		}
		public CanParticipateProperty(CanParticipateProperty cousin, out Secured<CanParticipate, Value_CanParticipate> currentValue)
			: base(cousin, out currentValue)
		{
		}
		public CanParticipateProperty(CanParticipateProperty old) : base(old)
		{
		}
	};
	/// <summary>
	/// Added to extend the list of types.
	/// Should make this more generic.
	/// </summary>
	[Serializable]
	public sealed class IntegerImmutableFeature : Feature
	{
		/// <summary>
		/// The feature's only property; it lists no writeables.
		/// </summary>
		public readonly IntegerImmutableProperty Value;
		/// <summary>
		/// The base takes no change tracker, only the update tracker. The inner property reuses the
		/// feature's own name.
		/// </summary>
		internal IntegerImmutableFeature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue, string myName, string groupName, string persistenceName)
			: base(myName, groupName, hasUpdated, out usability)
		{
			Value = new IntegerImmutableProperty(hasUpdated, out currentValue, myName);

			// Registers the single property so the base can reach it through the Immutables list.
			Immutables = new IImmutable[]{ Value };

			// Unknown is used in all three constructors, regardless of any source instance.
			ProfileControlling_ = ProfileControllingOptions.Unknown;
		}

		/// <summary>
		/// Both the usability handle and the value handle come back to the caller.
		/// </summary>
		internal IntegerImmutableFeature(IntegerImmutableFeature cousin, out Secured<Usability, Value_Usability> usability, out Secured<int, Value_int> currentValue)
			: base(cousin, out usability)
		{
			Value = new IntegerImmutableProperty(cousin.Value, out currentValue);

			Immutables = new IImmutable[] { Value };

			ProfileControlling_ = ProfileControllingOptions.Unknown;
		}

		/// <summary>
		/// Copy constructor: builds a new property from the old one instead of sharing it.
		/// </summary>
		internal IntegerImmutableFeature(IntegerImmutableFeature old) : base(old)
		{
			Value = new IntegerImmutableProperty(old.Value);

			Immutables = new IImmutable[] { Value };

			ProfileControlling_ = ProfileControllingOptions.Unknown;
		}
	}
	/// <summary>
	/// Integer Steps feature.
	/// </summary>
	[Serializable]
	public sealed class IntegerStepsFeature : Feature
	{
		/// <summary>
		/// Property names used by the fresh constructor. The cousin and copy constructors take
		/// names from their source instead.
		/// </summary>
		public static readonly string PropertyName_Mininum = "Min";
		public static readonly string PropertyName_Maximum = "Max";
		public static readonly string PropertyName_Step = "Step";
		public static readonly string PropertyName_Want = "Want";

		#region properties
		/// <summary>
		/// Min, Max and Step are read-only bounds. Want is the single writeable value, checked
		/// against them.
		/// </summary>
		public readonly IntegerImmutableProperty Min;
		public readonly IntegerImmutableProperty Max;
		public readonly IntegerImmutableProperty Step;
		public readonly IntegerStepsProperty Want;
		#endregion

		/// <summary>
		/// Five Secured handles come back to the caller: usability, current, default, min, max and
		/// step. The caller writes the bounds through these handles, because the properties
		/// themselves are immutable.
		/// </summary>
		internal IntegerStepsFeature(
									Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
									out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
									out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue, out Secured<int, Value_int> stepValue,
									string myName, string groupName, string persistenceName
			)
			: base(myName, groupName, hasChanges, hasUpdated, out usability)
		{
			#region initialize
			// Step, Min and Max are built first, because Want stores these references. If Want
			// were built earlier, it would receive null and its Validate would fail on first use.
			Step = new IntegerImmutableProperty(hasUpdated, out stepValue, PropertyName_Step);
			Min = new IntegerImmutableProperty(hasUpdated, out minValue, PropertyName_Mininum);
			Max = new IntegerImmutableProperty(hasUpdated, out maxValue, PropertyName_Maximum);
			// Want gets this feature's own Min, Max and Step, so changing the bounds through their
			// handles directly affects what Want accepts.
			Want = new IntegerStepsProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, Min, Max, Step, PropertyName_Want);
			#endregion

			#region Properties
			// The bounds are listed as immutables and Want as the only writeable.
			Immutables = new IImmutable[]{ 
				Min, Max, Step
			};
			Writeables = new IWriteable[]{ 
				Want
			};
			#endregion

			// Profile options are fixed for integer-step features, unlike the boolean feature,
			// where a flag selects them.
			ProfileControlling_ = ProfileControllingOptions.isOverrule
								 | ProfileControllingOptions.isStandalone;
		}
		/// <summary>
		/// The cousin's bounds are copied into new properties first, and Want is then bound to
		/// those new instances rather than to the cousin's.
		/// </summary>
		internal IntegerStepsFeature(IntegerStepsFeature cousin, out Secured<Usability, Value_Usability> usability,
									out Secured<int, Value_int> currentValue, out Secured<int, Value_int> defaultValue,
									out Secured<int, Value_int> minValue, out Secured<int, Value_int> maxValue, out Secured<int, Value_int> stepValue
			)
			: base(cousin, out usability)
		{
			#region initialize
			// Same order as the fresh constructor: the bounds must exist before Want is
			// constructed.
			Step = new IntegerImmutableProperty(cousin.Step, out stepValue);
			Min = new IntegerImmutableProperty(cousin.Min, out minValue);
			Max = new IntegerImmutableProperty(cousin.Max, out maxValue);

			// Want is built from cousin.Want but validates against the Min, Max and Step created
			// just above.
			Want = new IntegerStepsProperty(cousin.Want, out currentValue, out defaultValue, Min, Max, Step);
			#endregion

			#region Properties
			Immutables = new IImmutable[]{ 
				Min, Max, Step
			};
			Writeables = new IWriteable[]{ 
				Want
			};
			#endregion

			ProfileControlling_ = ProfileControllingOptions.isOverrule
								 | ProfileControllingOptions.isStandalone;
		}
		/// <summary>
		/// Copy constructor: new bound properties come from the old ones, and Want is rebound to
		/// them, not to the old feature's.
		/// </summary>
		internal IntegerStepsFeature(IntegerStepsFeature old) : base(old)
		{
			// Built before Want for the same reason as in the other constructors.
			Step = new IntegerImmutableProperty(old.Step);
			Min = new IntegerImmutableProperty(old.Min);
			Max = new IntegerImmutableProperty(old.Max);

			// Here too Want validates against the bound instances built above.
			Want = new IntegerStepsProperty(old.Want, Min, Max, Step);

			#region Properties
			Immutables = new IImmutable[]{ 
				Min, Max, Step
			};
			Writeables = new IWriteable[]{ 
				Want
			};
			#endregion

			ProfileControlling_ = ProfileControllingOptions.isOverrule
								 | ProfileControllingOptions.isStandalone;
		}
	};
	/// <summary>
	/// boolean writeable feature
	/// </summary>
	[Serializable]
	public sealed class BooleanWriteableFeature : Feature
	{
		/// <summary>
		/// The single writeable property; the feature registers no immutables.
		/// </summary>
		public readonly BooleanWriteableProperty Want;
		
		/// <summary>
		/// noProfile chooses between Unknown and isOverrule|isStandalone; the property reuses the
		/// feature's name.
		/// </summary>
		internal BooleanWriteableFeature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
										out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue,
										string myName, string groupName, string persistenceName, bool noProfile
			)
			: base(myName, groupName, hasChanges, hasUpdated, out usability)
		{
			Want = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentValue, out defaultValue, myName);

			Writeables = new IWriteable[]{ 
				Want
			};

			// True opts this feature out of profile control by recording Unknown.
			if (noProfile)
			{
				ProfileControlling_ = ProfileControllingOptions.Unknown;
			}
			else
			{
				ProfileControlling_ = ProfileControllingOptions.isOverrule
					| ProfileControllingOptions.isStandalone;
			}
		}

		/// <summary>
		/// The cousin's profile choice is copied, not recomputed, because no noProfile flag is
		/// passed here.
		/// </summary>
		internal BooleanWriteableFeature(BooleanWriteableFeature cousin, out Secured<Usability, Value_Usability> usability,
										out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue
			)
			: base(cousin, out usability)
		{
			Want = new BooleanWriteableProperty(cousin.Want, out currentValue, out defaultValue);

			Writeables = new IWriteable[]{ 
				Want
			};
			ProfileControlling_ = cousin.ProfileControlling_;
		}

		/// <summary>
		/// Copy constructor: copies the old feature's profile options along with a new copy of
		/// Want.
		/// </summary>
		internal BooleanWriteableFeature(BooleanWriteableFeature old)
			: base(old)
		{
			Want = new BooleanWriteableProperty(old.Want);

			Writeables = new IWriteable[]{ 
				Want
			};

			ProfileControlling_ = old.ProfileControlling_;
		}
	};
}
