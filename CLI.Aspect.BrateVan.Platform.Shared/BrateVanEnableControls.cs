/*
 * Defines boolean settings and the features that group them: each *_Control class and
 * BooleanWriteableProperty is a Writeable over Boolean with Value_bool, and each *_Feature class
 * builds its controls and lists them in Writeables. Every class has three constructor paths: a
 * fresh one taking two Tracking objects, a cousin one built from a sibling instance, and one built
 * from an old instance. Only the fresh and cousin paths hand the Secured usability, current and
 * default handles back to the caller through out parameters. Names come from static readonly
 * fields set in static constructors, which run before any instance constructor reads them.
 */
using VELVIVEX.CLI.Foundation;
using System;

namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared
{
	/// <summary>
	/// A general boolean writeable whose name is supplied by the caller instead of a static field;
	/// BrateVanEnableCOD_Feature uses it for its IsEnabled property.
	/// </summary>
	[Serializable]
	public sealed class BooleanWriteableProperty
		:
		Writeable<Boolean, Value_bool>
	{
		#region Construction

		/// <summary>
		/// The name comes last in this signature but is passed first to the base; the Tracking
		/// objects and out handles pass straight through, so whoever creates this receives the
		/// current and default handles.
		/// </summary>
		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue, String myName)
			:
			base(myName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// EMPTY
		}

		/// <summary>
		/// Builds from an existing instance of the same type and returns new current and default
		/// handles; what is taken over from the cousin is left entirely to the base constructor.
		/// </summary>
		internal BooleanWriteableProperty(BooleanWriteableProperty cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			// EMPTY
		}

		/// <summary>
		/// This path hands out no Secured handles, so the caller gets no direct access to the new
		/// instance's current or default value.
		/// </summary>
		internal BooleanWriteableProperty(BooleanWriteableProperty old)
			:
			base(old)
		{
			// EMPTY
		}
		#endregion Construction

		#region Overrides
		/// <summary>
		/// Every boolean in this file checks values the same way: the incoming value goes to
		/// Value_bool.TryValidate and its result is returned unchanged.
		/// </summary>
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides
	}

	[Serializable]
	public sealed class BrateVanEnableAOD_Control
		:
		Writeable<Boolean, Value_bool>
	{
		/// <summary>
		/// Assigned by the static constructor, which runs before the first instance is built, so
		/// the base call below never reads it as null.
		/// </summary>
		public static readonly string MyName;

		#region Construction

		/// <summary>
		/// Unlike the COD and config controls, this fresh path forces both the current and the
		/// default value to true.
		/// </summary>
		internal BrateVanEnableAOD_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// The base call has already assigned both out handles, which C# requires before they
			// can be used; setting them here overrides whatever starting value the base gave them.
			currentValue.SetValue(true);
			defaultValue.SetValue(true);
		}

		/// <summary>
		/// The cousin path does not force true, so the values here are whatever the base
		/// constructor derives from the cousin.
		/// </summary>
		internal BrateVanEnableAOD_Control(BrateVanEnableAOD_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			// EMPTY
		}

		/// <summary>
		/// No values are forced on this path either; what the new control holds is decided by
		/// base(old).
		/// </summary>
		internal BrateVanEnableAOD_Control(BrateVanEnableAOD_Control old)
			:
			base(old)
		{
			// EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		static BrateVanEnableAOD_Control()
		{
			MyName = "BrateVanEnableAOD_Control";
		}
	}

	[Serializable]
	public sealed class BrateVanEnableAOD_Feature
		:
		Feature
	{
		public static readonly string MyName;
		/// <summary>
		/// Assigned in every constructor before Writeables, and readonly, so it always refers to
		/// the control listed in Writeables.
		/// </summary>
		public readonly BrateVanEnableAOD_Control Control;

		#region Construction

		/// <summary>
		/// The same Tracking pair goes to the base Feature and to the control, so both report
		/// through the same tracking objects; usability comes from the base and the two value
		/// handles come from the control.
		/// </summary>
		internal BrateVanEnableAOD_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new BrateVanEnableAOD_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

			// Writeables is filled only after Control exists; assigning it first would put null
			// into the array.
			Writeables = new IWriteable[] { Control };
		}

		/// <summary>
		/// Each layer builds from its counterpart: the base from the cousin feature and the control
		/// from cousin.Control, so the cousin must have a constructed Control.
		/// </summary>
		internal BrateVanEnableAOD_Feature(BrateVanEnableAOD_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out usability)
		{
			Control = new BrateVanEnableAOD_Control(cousin.Control, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanEnableAOD_Feature(BrateVanEnableAOD_Feature old)
			:
			base(old)
		{
			// Builds the control from old.Control, matching the base being built from old.
			Control = new BrateVanEnableAOD_Control(old.Control);

			Writeables = new IWriteable[] { Control };
		}
		#endregion Construction

		static BrateVanEnableAOD_Feature()
		{
			// The feature name has no _Control suffix, so it differs from its control's name.
			MyName = "BrateVanEnableAOD";
		}
	}

	[Serializable]
	public sealed class BrateVanEnableCOD_Control
		:
		Writeable<Boolean, Value_bool>
	{
		public static readonly string MyName;

		#region Construction

		/// <summary>
		/// No SetValue calls here, so unlike the AOD and GOD controls the starting values are left
		/// as the base constructor makes them.
		/// </summary>
		internal BrateVanEnableCOD_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			//EMPTY
		}

		internal BrateVanEnableCOD_Control(BrateVanEnableCOD_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			// EMPTY
		}

		internal BrateVanEnableCOD_Control(BrateVanEnableCOD_Control old)
			:
			base(old)
		{
			// EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		static BrateVanEnableCOD_Control()
		{
			MyName = "BrateVanEnableCOD_Control";
		}
	}

	[Serializable]
	public sealed class BrateVanEnableCOD_Feature
		:
		Feature
	{
		public static readonly string MyName;
		/// <summary>
		/// Name handed to the IsEnabled property; set by the static constructor before any instance
		/// constructor reads it.
		/// </summary>
		public static readonly string PropertyName_IsEnabled;
		public readonly BrateVanEnableCOD_Control Control;
		/// <summary>
		/// The only second writeable in this file: this feature carries both Control and IsEnabled.
		/// </summary>
		public readonly BooleanWriteableProperty IsEnabled;

		#region Construction

		/// <summary>
		/// Returns five handles: usability from the base, Control_C and Control_D as the current
		/// and default of Control, and Enabled_C and Enabled_D as the current and default of
		/// IsEnabled, following the parameter positions they are passed to.
		/// </summary>
		internal BrateVanEnableCOD_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> Control_C, out Secured<Boolean, Value_bool> Control_D, out Secured<Boolean, Value_bool> Enabled_C, out Secured<Boolean, Value_bool> Enabled_D)
			:
			base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new BrateVanEnableCOD_Control(hasChanges, hasUpdated, out Control_C, out Control_D);
			// PropertyName_IsEnabled is already "IsEnabled" here, because the static constructor
			// ran before this instance constructor.
			IsEnabled = new BooleanWriteableProperty(hasChanges, hasUpdated, out Enabled_C, out Enabled_D, PropertyName_IsEnabled);

			// Control comes first and IsEnabled second, the same order in all three constructors.
			Writeables = new IWriteable[] { Control, IsEnabled };
		}

		internal BrateVanEnableCOD_Feature(BrateVanEnableCOD_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> Control_C, out Secured<Boolean, Value_bool> Control_D, out Secured<Boolean, Value_bool> Enabled_C, out Secured<Boolean, Value_bool> Enabled_D)
			:
			base(cousin, out usability)
		{
			Control = new BrateVanEnableCOD_Control(cousin.Control, out Control_C, out Control_D);
			// Built from cousin.IsEnabled, so the cousin's IsEnabled must exist just as its
			// Control must.
			IsEnabled = new BooleanWriteableProperty(cousin.IsEnabled, out Enabled_C, out Enabled_D);

			Writeables = new IWriteable[] { Control, IsEnabled };
		}

		internal BrateVanEnableCOD_Feature(BrateVanEnableCOD_Feature old)
			:
			base(old)
		{
			Control = new BrateVanEnableCOD_Control(old.Control);
			IsEnabled = new BooleanWriteableProperty(old.IsEnabled);

			Writeables = new IWriteable[] { Control, IsEnabled };
		}
		#endregion Construction

		static BrateVanEnableCOD_Feature()
		{
			MyName					= "BrateVanEnableCOD";
			PropertyName_IsEnabled	= "IsEnabled";
		}
	}

	[Serializable]
	public sealed class BrateVanEnableGOD_Control
		:
		Writeable<Boolean, Value_bool>
	{
		public static readonly string MyName;

		#region Construction

		/// <summary>
		/// Like the AOD control, this fresh path forces current and default to true once the base
		/// has assigned the handles.
		/// </summary>
		internal BrateVanEnableGOD_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			currentValue.SetValue(true);
			defaultValue.SetValue(true);
		}

		/// <summary>
		/// The cousin path leaves the values to the base, as with the AOD control.
		/// </summary>
		internal BrateVanEnableGOD_Control(BrateVanEnableGOD_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			// EMPTY
		}

		internal BrateVanEnableGOD_Control(BrateVanEnableGOD_Control old)
			:
			base(old)
		{
			// EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		static BrateVanEnableGOD_Control()
		{
			MyName = "BrateVanEnableGOD_Control";
		}
	}

	[Serializable]
	public sealed class BrateVanEnableGOD_Feature
		:
		Feature
	{
		public static readonly string MyName;
		public readonly BrateVanEnableGOD_Control Control;

		#region Construction

		internal BrateVanEnableGOD_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control = new BrateVanEnableGOD_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanEnableGOD_Feature(BrateVanEnableGOD_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out usability)
		{
			Control = new BrateVanEnableGOD_Control(cousin.Control, out currentValue, out defaultValue);

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanEnableGOD_Feature(BrateVanEnableGOD_Feature old)
			:
			base(old)
		{
			Control = new BrateVanEnableGOD_Control(old.Control);

			Writeables = new IWriteable[] { Control };
		}
		#endregion Construction

		static BrateVanEnableGOD_Feature()
		{
			MyName = "BrateVanEnableGOD";
		}
	}

	[Serializable]
	public sealed class BrateVanConfigCOD_Control
		:
		Writeable<Boolean, Value_bool>
	{
		public static readonly string MyName;

		#region Construction

		/// <summary>
		/// No starting value is forced here, as with the COD control.
		/// </summary>
		internal BrateVanConfigCOD_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			//EMPTY
		}

		internal BrateVanConfigCOD_Control(BrateVanConfigCOD_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			//EMPTY
		}

		internal BrateVanConfigCOD_Control(BrateVanConfigCOD_Control old)
			:
			base(old)
		{
			//EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		static BrateVanConfigCOD_Control()
		{
			MyName = "BrateVanConfigCOD_Control";
		}
	}

	[Serializable]
	public sealed class BrateVanConfigCOD_Feature
		:
		Feature
	{
		public static readonly string MyName;
		public readonly BrateVanConfigCOD_Control Control;

		#region Construction

		internal BrateVanConfigCOD_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control							= new BrateVanConfigCOD_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			// Set after the base call in each of the three constructors, so it overrides anything
			// base(cousin) or base(old) assigned; the two config features are the only classes
			// here that set it.
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanConfigCOD_Feature(BrateVanConfigCOD_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out usability)
		{
			Control							= new BrateVanConfigCOD_Control(cousin.Control, out currentValue, out defaultValue);
			// The cousin path sets NotControlled again instead of taking the cousin's setting.
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanConfigCOD_Feature(BrateVanConfigCOD_Feature old)
			:
			base(old)
		{
			Control							= new BrateVanConfigCOD_Control(old.Control);
			// The old path likewise ends with NotControlled, whatever old held.
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}
		#endregion Construction

		static BrateVanConfigCOD_Feature()
		{
			MyName					= "BrateVanConfigCOD";
		}
	}

	[Serializable]
	public sealed class BrateVanConfigGOD_Control
		:
		Writeable<Boolean, Value_bool>
	{
		public static readonly string MyName;

		#region Construction

		internal BrateVanConfigGOD_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			//EMPTY
		}

		internal BrateVanConfigGOD_Control(BrateVanConfigGOD_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			//EMPTY
		}

		internal BrateVanConfigGOD_Control(BrateVanConfigGOD_Control old)
			:
			base(old)
		{
			//EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		static BrateVanConfigGOD_Control()
		{
			MyName = "BrateVanConfigGOD_Control";
		}
	}

	[Serializable]
	public sealed class BrateVanConfigGOD_Feature
		:
		Feature
	{
		public static readonly string MyName;
		public readonly BrateVanConfigGOD_Control Control;

		#region Construction

		internal BrateVanConfigGOD_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out usability)
		{
			Control							= new BrateVanConfigGOD_Control(hasChanges, hasUpdated, out currentValue, out defaultValue);
			// Same rule as the COD config feature: NotControlled is set after the base in every
			// constructor.
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanConfigGOD_Feature(BrateVanConfigGOD_Feature cousin, out Secured<Usability, Value_Usability> usability, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out usability)
		{
			Control							= new BrateVanConfigGOD_Control(cousin.Control, out currentValue, out defaultValue);
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}

		internal BrateVanConfigGOD_Feature(BrateVanConfigGOD_Feature old)
			:
			base(old)
		{
			Control							= new BrateVanConfigGOD_Control(old.Control);
			ProfileControlling_				= ProfileControllingOptions.NotControlled;

			Writeables = new IWriteable[] { Control };
		}
		#endregion Construction

		static BrateVanConfigGOD_Feature()
		{
			MyName					= "BrateVanConfigGOD";
		}
	}

	/// <summary>
	/// Unlike the other controls, only the default is forced to true, and on both the fresh and the
	/// cousin path; the current value is never set here.
	/// </summary>
	[Serializable]
	public sealed class RestoreFactory_Control
		:
		Writeable<Boolean, Value_bool>
	{
		public static readonly string MyName;

		#region Construction

		internal RestoreFactory_Control(Tracking hasChanges, Tracking hasUpdated, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// The base has already assigned defaultValue; this overrides only the default, leaving
			// the current value as the base made it.
			defaultValue.SetValue(true);
		}

		internal RestoreFactory_Control(RestoreFactory_Control cousin, out Secured<Boolean, Value_bool> currentValue, out Secured<Boolean, Value_bool> defaultValue)
			:
			base(cousin, out currentValue, out defaultValue)
		{
			// Applied again on the cousin path, so a cousin-built control has a true default
			// whatever the cousin's default was.
			defaultValue.SetValue(true);
		}

		/// <summary>
		/// The old path forces nothing, so the default here is whatever base(old) gives.
		/// </summary>
		internal RestoreFactory_Control(RestoreFactory_Control old)
			:
			base(old)
		{
			// EMPTY
		}
		#endregion Construction

		#region Overrides
		protected override Boolean Validate(Boolean value)
		{
			return Value_bool.TryValidate(value);
		}
		#endregion Overrides

		/// <summary>
		/// Sets the name before the first instance constructor passes MyName to the base.
		/// </summary>
		static RestoreFactory_Control()
		{
			MyName = "RestoreFactory_Control";
		}
	}
}
