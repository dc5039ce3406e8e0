/*
 * Typed property wrappers for the wireless display features. Each class binds a value type to its
 * Value_ companion through the generic Writeable or Immutable base. The classes add only
 * constructors and, for writeables, a Validate override. Each class has three constructor forms: a
 * fresh one taking tracking objects, a cousin form built from a sibling instance, and a
 * single-argument form built from an old instance. The first two forms return the Secured current
 * slot (and, for writeables, the default slot) through out parameters. The last form returns
 * nothing.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared {
	using VELVIVEX.CLI.Caste.Graphics.Shared;
	[Serializable]
	public sealed class BDFWriteableProperty : Writeable<BDF, Value_BDF> {
		/// <summary>
		/// Fresh form: the caller's hasChanges and hasUpdated trackers go to the base. The Secured
		/// slots that the base creates come back through the out parameters so the owning feature
		/// can keep them. The base takes the name first, unlike this parameter list.
		/// </summary>
		internal BDFWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<BDF, Value_BDF> currentValue, out Secured<BDF, Value_BDF> defaultValue, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
		internal BDFWriteableProperty(BDFWriteableProperty cousin, out Secured<BDF, Value_BDF> currentValue, out Secured<BDF, Value_BDF> defaultValue)
			: base(cousin, out currentValue, out defaultValue) { }
		internal BDFWriteableProperty(BDFWriteableProperty old) : base(old) { }
		/// <summary>
		/// Validation is delegated to Value_BDF.TryValidate, so this property rejects whatever that
		/// check rejects.
		/// </summary>
		protected override bool Validate(BDF value) {
			return Value_BDF.TryValidate(value);
		}
	}
	[Serializable]
	public sealed class StringWriteableProperty : Writeable<string, Value_string> {
		internal StringWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
		internal StringWriteableProperty(StringWriteableProperty cousin, out Secured<string, Value_string> currentValue, out Secured<string, Value_string> defaultValue)
			: base(cousin, out currentValue, out defaultValue) { }
		internal StringWriteableProperty(StringWriteableProperty old) : base(old) { }

		/// <summary>
		/// Unlike the BDF and bool overrides, this one checks nothing: this override accepts every
		/// string, including empty and null.
		/// </summary>
		protected override bool Validate(string value) {
			return true;
		}
	}
	[Serializable]
	public sealed class IntegerImmutableProperty : Immutable<int, Value_int> {
		internal IntegerImmutableProperty(Tracking hasUpdated, out Secured<int, Value_int> currentValue, string myName)
			: base(myName, hasUpdated, out currentValue) { }
		internal IntegerImmutableProperty(IntegerImmutableProperty cousin, out Secured<int, Value_int> currentValue) : base(cousin, out currentValue) { }
		internal IntegerImmutableProperty(IntegerImmutableProperty old) : base(old) { }
	}
	[Serializable]
	public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool> {
		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue, string myName)
			: base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue) { }
		internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue) { }
		internal BooleanWriteableProperty(BooleanWriteableProperty old) : base(old) { }

		protected override bool Validate(bool value) {
			return Value_bool.TryValidate(value);
		}
	}
	[Serializable]
	public sealed class BooleanImmutableProperty : Immutable<bool, Value_bool> {
		/// <summary>
		/// This is fixed to "BooleanImmutableProperty", so every instance gets the same name. The
		/// other classes instead take myName from their owner.
		/// </summary>
		public static readonly string MyName = nameof(BooleanImmutableProperty);
		internal BooleanImmutableProperty(Tracking hasUpdated, out Secured<bool, Value_bool> currentValue)
			: base(MyName, hasUpdated, out currentValue) { }
		internal BooleanImmutableProperty(BooleanImmutableProperty cousin, out Secured<bool, Value_bool> currentValue) : base(cousin, out currentValue) { }
		internal BooleanImmutableProperty(BooleanImmutableProperty old) : base(old) { }
	}
}
