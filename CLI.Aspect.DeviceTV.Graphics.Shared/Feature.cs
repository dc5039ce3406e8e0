/*
 * Defines the TV screen settings controls and the features that group them. Each *_Control class
 * is a Writeable over a value type and its Value_ companion, and checks values through that
 * companion's static TryValidate. Every class has three constructors. The first builds from a name
 * and two shared Tracking objects. The second builds from a cousin and, like the first, hands
 * Secured current/default handles back through out parameters. The third copies an old instance
 * and returns no handles. Each feature builds its controls with the same constructor shape it was
 * called with, then lists them in Writeables, so the controls must be assigned before that array
 * is built.
 */
#region Using

using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;

using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Shared
{
	/// <summary>
	/// Marked [Serializable] like every class here, so fields declared in these classes, such as
	/// Adjustable, take part in runtime serialization along with the base state.
	/// </summary>
	[Serializable]
	public sealed class ScreenSize_Control : Writeable<ScreenSize, Value_ScreenSize>
	{
		#region Constructors

		/// <summary>
		/// The base constructor assigns both out handles, so the caller leaves holding the Secured
		/// current and default values for this control. The two Tracking objects are passed through
		/// unchanged, so each control built by one feature shares that feature's trackers.
		/// </summary>
		internal ScreenSize_Control(string name, Tracking hasChanges, Tracking hasUpdated,
															 out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

		/// <summary>
		/// Copies from a cousin but still returns Secured handles through the out parameters, so
		/// the caller can keep access to the new instance's values.
		/// </summary>
		internal ScreenSize_Control(ScreenSize_Control cousin,
															 out Secured<ScreenSize, Value_ScreenSize> currentValue, out Secured<ScreenSize, Value_ScreenSize> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

		/// <summary>
		/// The copy form with no out parameters; the caller gets no Secured handles for the copied
		/// control.
		/// </summary>
		internal ScreenSize_Control(ScreenSize_Control old)
			: base(old)
		{
		}

		#endregion

		#region Validation

		/// <summary>
		/// The check itself lives in Value_ScreenSize.TryValidate; changing the accepted values
		/// means changing that type, not this override.
		/// </summary>
		protected override bool Validate(ScreenSize value)
		{
			return Value_ScreenSize.TryValidate(value);
		}

		#endregion
	}

	[Serializable]
	public sealed class ScreenOverscan_Control : Writeable<ScreenOverscan, Value_ScreenOverscan>
	{
		#region Constructors

		/// <summary>
		/// Same three-constructor shape as ScreenSize_Control, specialised to ScreenOverscan and
		/// Value_ScreenOverscan.
		/// </summary>
		internal ScreenOverscan_Control(string name, Tracking hasChanges, Tracking hasUpdated,
			out Secured<ScreenOverscan, Value_ScreenOverscan> currentValue, out Secured<ScreenOverscan, Value_ScreenOverscan> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

		internal ScreenOverscan_Control(ScreenOverscan_Control cousin,
			out Secured<ScreenOverscan, Value_ScreenOverscan> currentValue, out Secured<ScreenOverscan, Value_ScreenOverscan> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

		internal ScreenOverscan_Control(ScreenOverscan_Control old)
			: base(old)
		{
		}

		#endregion

		#region Validation

		/// <summary>
		/// Delegates to Value_ScreenOverscan.TryValidate and returns its result unchanged.
		/// </summary>
		protected override bool Validate(ScreenOverscan value)
		{
			return Value_ScreenOverscan.TryValidate(value);
		}

		#endregion
	}

	[Serializable]
	public sealed class UnderscanScaling_Control : Writeable<UnderscanScaling, Value_UnderscanScaling>
	{
		#region Constructors

		/// <summary>
		/// Same constructor shape, specialised to UnderscanScaling and Value_UnderscanScaling.
		/// </summary>
		internal UnderscanScaling_Control(string name, Tracking hasChanges, Tracking hasUpdated,
			out Secured<UnderscanScaling, Value_UnderscanScaling> currentValue, out Secured<UnderscanScaling, Value_UnderscanScaling> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

		internal UnderscanScaling_Control(UnderscanScaling_Control cousin,
			out Secured<UnderscanScaling, Value_UnderscanScaling> currentValue, out Secured<UnderscanScaling, Value_UnderscanScaling> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

		internal UnderscanScaling_Control(UnderscanScaling_Control old)
			: base(old)
		{
		}

		#endregion

		#region Validation

		/// <summary>
		/// Delegates to Value_UnderscanScaling.TryValidate and returns its result unchanged.
		/// </summary>
		protected override bool Validate(UnderscanScaling value)
		{
			return Value_UnderscanScaling.TryValidate(value);
		}

		#endregion
	}

	[Serializable]
	public sealed class TVEnableDisable_Control : Writeable<bool, Value_bool>
	{
		#region Member Variable(s)
		/// <summary>
		/// Public, mutable flag held alongside the bool value; nothing in this class reads it.
		/// </summary>
		public bool Adjustable;
		#endregion
		#region Constructors

		internal TVEnableDisable_Control(string name, Tracking hasChanges, Tracking hasUpdated,
															 out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// A newly named control always starts with Adjustable false, whatever the Secured
			// default value is.
			Adjustable = false;
		}

		internal TVEnableDisable_Control(TVEnableDisable_Control cousin,
															 out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
			// Both copy forms carry Adjustable over, so a copied control keeps the flag of its
			// source rather than resetting it to false.
			this.Adjustable = cousin.Adjustable;
		}

		internal TVEnableDisable_Control(TVEnableDisable_Control old)
			: base(old)
		{
			this.Adjustable = old.Adjustable;
		}

		#endregion

		#region Validation

		/// <summary>
		/// Even a bool is routed through Value_bool.TryValidate, keeping every control's validation
		/// in its Value_ type.
		/// </summary>
		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}

		#endregion
	}

	[Serializable]
	public sealed class AutomaticSettings_Control : Writeable<bool, Value_bool>
	{
		#region Member Variable(s)
		/// <summary>
		/// Same pattern as TVEnableDisable_Control: a public flag beside the bool value, false when
		/// newly built and copied by both copy constructors.
		/// </summary>
		public bool Adjustable;
		#endregion
		#region Constructors

		internal AutomaticSettings_Control(string name, Tracking hasChanges, Tracking hasUpdated,
															 out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(name, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
			// Starts false on fresh construction.
			Adjustable = false;
		}

		internal AutomaticSettings_Control(AutomaticSettings_Control cousin,
															 out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
			// Copied from the cousin so both instances report the same flag.
			this.Adjustable = cousin.Adjustable;
		}

		internal AutomaticSettings_Control(AutomaticSettings_Control old)
			: base(old)
		{
			this.Adjustable = old.Adjustable;
		}

		#endregion

		#region Validation

		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}

		#endregion
	}


	[Serializable]
	public sealed class ScreenAdjustment_Feature : Feature
	{
		#region Constructors

		/// <summary>
		/// The out parameters come in pairs (current, default), one pair per control, after
		/// usability from the base. Callers must pass them in exactly this order because each pair
		/// is wired to a specific control below.
		/// </summary>
		public ScreenAdjustment_Feature(Tracking hasChanges, Tracking hasUpdated,
			out Secured<Usability, Value_Usability> usability,
			out Secured<TVInfo, Value_TVInfo> tvInfoCurrent, out Secured<TVInfo, Value_TVInfo> tvInfoDefault,
			out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1Current, out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1Default,
			out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2Current, out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2Default,
			out Secured<ScreenSize, Value_ScreenSize> screenSizeCurrent, out Secured<ScreenSize, Value_ScreenSize> screenSizeDefault,
			out Secured<bool, Value_bool> videoModeCurrent, out Secured<bool, Value_bool> videoModeDefault,
			out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscanCurrent, out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscanDefault)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Control names are MyName with a suffix and no separator, so this one is "Screen
			// AdjustmentTVInfo" and the overscan control is "Screen AdjustmentOverscan".
			this.TVInfoCtrl = new TVInfo_Control(MyName + "TVInfo", hasChanges, hasUpdated,
											out tvInfoCurrent, out tvInfoDefault);

			this.ScreenPosition1Ctrl = new ScreenPosition1_Control(MyName + "ScreenPosition1", hasChanges, hasUpdated,
												out screenPosition1Current, out screenPosition1Default);

			this.ScreenPosition2Ctrl = new ScreenPosition2_Control(MyName + "ScreenPosition2", hasChanges, hasUpdated,
											out screenPosition2Current, out screenPosition2Default);

			this.ScreenSizeCtrl = new ScreenSize_Control(MyName + "ScreenSize", hasChanges, hasUpdated,
												out screenSizeCurrent, out screenSizeDefault);

			// VideoMode is a plain bool control, so it uses the TVEnableDisable_Control type with
			// Adjustable starting false.
			this.VideoMode = new TVEnableDisable_Control(MyName + "VideoMode", hasChanges, hasUpdated,
											 out videoModeCurrent, out videoModeDefault);

			this.Overscan = new ScreenOverscan_Control(MyName + "Overscan", hasChanges, hasUpdated,
											 out screenOverscanCurrent, out screenOverscanDefault);

			// Writeables must run after all six fields are set, since the array stores the
			// references held at that moment. The order is TVInfo, ScreenPosition1,
			// ScreenPosition2, ScreenSize, VideoMode, Overscan. The other two constructors repeat
			// this order, so a control added to one constructor must be added to all three.
			Writeables = new IWriteable[] {	TVInfoCtrl, ScreenPosition1Ctrl, ScreenPosition2Ctrl,
											ScreenSizeCtrl, VideoMode, Overscan };
		}

		/// <summary>
		/// Builds each control from the cousin's matching control, in the same order as the fresh
		/// constructor, and hands back their Secured handles.
		/// </summary>
		public ScreenAdjustment_Feature(ScreenAdjustment_Feature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<TVInfo, Value_TVInfo> tvInfoCurrent, out Secured<TVInfo, Value_TVInfo> tvInfoDefault,
			out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1Current, out Secured<ScreenPosition1, Value_ScreenPosition1> screenPosition1Default,
			out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2Current, out Secured<ScreenPosition2, Value_ScreenPosition2> screenPosition2Default,
			out Secured<ScreenSize, Value_ScreenSize> screenSizeCurrent, out Secured<ScreenSize, Value_ScreenSize> screenSizeDefault,
			out Secured<bool, Value_bool> videoModeCurrent, out Secured<bool, Value_bool> videoModeDefault,
			out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscanCurrent, out Secured<ScreenOverscan, Value_ScreenOverscan> screenOverscanDefault)
			: base(cousin, out usability)
		{
			this.TVInfoCtrl = new TVInfo_Control(cousin.TVInfoCtrl, out tvInfoCurrent, out tvInfoDefault);
			this.ScreenPosition1Ctrl = new ScreenPosition1_Control(cousin.ScreenPosition1Ctrl, out screenPosition1Current, out screenPosition1Default);
			this.ScreenPosition2Ctrl = new ScreenPosition2_Control(cousin.ScreenPosition2Ctrl, out screenPosition2Current, out screenPosition2Default);
			this.ScreenSizeCtrl = new ScreenSize_Control(cousin.ScreenSizeCtrl, out screenSizeCurrent, out screenSizeDefault);
			this.VideoMode = new TVEnableDisable_Control(cousin.VideoMode, out videoModeCurrent, out videoModeDefault);
			this.Overscan = new ScreenOverscan_Control(cousin.Overscan, out screenOverscanCurrent, out screenOverscanDefault);

			Writeables = new IWriteable[] {	TVInfoCtrl, ScreenPosition1Ctrl, ScreenPosition2Ctrl,
											ScreenSizeCtrl, VideoMode, Overscan };
		}

		/// <summary>
		/// Copies each control through its old-instance constructor; no handles are exposed, and
		/// Writeables is rebuilt to point at the new copies, not the old ones.
		/// </summary>
		public ScreenAdjustment_Feature(ScreenAdjustment_Feature old)
			: base(old)
		{
			this.TVInfoCtrl = new TVInfo_Control(old.TVInfoCtrl);
			this.ScreenPosition1Ctrl = new ScreenPosition1_Control(old.ScreenPosition1Ctrl);
			this.ScreenPosition2Ctrl = new ScreenPosition2_Control(old.ScreenPosition2Ctrl);
			this.ScreenSizeCtrl = new ScreenSize_Control(old.ScreenSizeCtrl);
			this.VideoMode = new TVEnableDisable_Control(old.VideoMode);
			this.Overscan = new ScreenOverscan_Control(old.Overscan);

			Writeables = new IWriteable[] {	TVInfoCtrl, ScreenPosition1Ctrl, ScreenPosition2Ctrl,
											ScreenSizeCtrl, VideoMode, Overscan };
		}

		#endregion

		#region Definitions
		/// <summary>
		/// Static readonly, so it is already set when the instance constructors pass it to
		/// base(...) and use it to build control names.
		/// </summary>
		public static readonly string MyName = "Screen Adjustment";
		#endregion

		#region Data Member(s)

		/// <summary>
		/// Readonly fields are assigned only in the constructors, so each feature keeps the same
		/// six control objects that Writeables lists.
		/// </summary>
		public readonly TVInfo_Control TVInfoCtrl;
		public readonly ScreenPosition1_Control ScreenPosition1Ctrl;
		public readonly ScreenPosition2_Control ScreenPosition2Ctrl;
		public readonly ScreenSize_Control ScreenSizeCtrl;
		public readonly TVEnableDisable_Control VideoMode;
		public readonly ScreenOverscan_Control Overscan;
		 
		#endregion
	}

	[Serializable]
	public sealed class UnderscanScalingTV_Feature : Feature
	{
		#region Constructors

		/// <summary>
		/// Holds a single control, named "Underscan Scaling TVUnderscan" from MyName plus the
		/// suffix.
		/// </summary>
		public UnderscanScalingTV_Feature(Tracking hasChanges, Tracking hasUpdated,
			out Secured<Usability, Value_Usability> usability,
			out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingCurrent,
			out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingDefault)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			this.UnderscanScaling = new UnderscanScaling_Control(MyName + "Underscan", hasChanges, hasUpdated,
				out underscanScalingCurrent, out underscanScalingDefault);

			// A one-element Writeables array; it must be built after UnderscanScaling is assigned
			// or it would hold null.
			Writeables = new IWriteable[] { this.UnderscanScaling };
		}

		public UnderscanScalingTV_Feature(UnderscanScalingTV_Feature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingCurrent,
			out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingDefault)
			: base(cousin, out usability)
		{
			// Copies the cousin's control and returns its Secured current and default handles.
			this.UnderscanScaling = new UnderscanScaling_Control(cousin.UnderscanScaling, out underscanScalingCurrent, out underscanScalingDefault);

			Writeables = new IWriteable[] { this.UnderscanScaling };
		}

		public UnderscanScalingTV_Feature(UnderscanScalingTV_Feature old)
			: base(old)
		{
			// Copies the old control and points Writeables at the new copy.
			this.UnderscanScaling = new UnderscanScaling_Control(old.UnderscanScaling);

			Writeables = new IWriteable[] { this.UnderscanScaling };
		}

		#endregion

		#region Definitions
		public static readonly string MyName = "Underscan Scaling TV";
		#endregion

		#region Data Member(s)

		public readonly UnderscanScaling_Control UnderscanScaling;
		 
		#endregion
	}

	[Serializable]
	public sealed class AutomaticSettings_Feature : Feature
	{
		#region Member Variable Control(s)
		/// <summary>
		/// Unlike the readonly control fields of the other features, this is a public, non-readonly
		/// field, so it can be replaced after construction; Writeables would still hold the object
		/// set in the constructor.
		/// </summary>
		public AutomaticSettings_Control Control;
		#endregion

		#region Constructors

		public AutomaticSettings_Feature(Tracking hasChanges, Tracking hasUpdated,
			out Secured<Usability, Value_Usability> usability,
			out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// No suffix is appended, so the control's name equals the feature name, trailing space
			// included: "Automatic Settings ".
			Control = new AutomaticSettings_Control(MyName, hasChanges, hasUpdated,
										 out currentValue, out defaultValue);
			Writeables = new IWriteable[] { Control };
		}

		public AutomaticSettings_Feature(AutomaticSettings_Feature cousin,
			out Secured<Usability, Value_Usability> usability,
			out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out usability)
		{
			// The cousin's Adjustable flag and values carry over through
			// AutomaticSettings_Control's cousin constructor.
			Control = new AutomaticSettings_Control(cousin.Control, out currentValue, out defaultValue);
			Writeables = new IWriteable[] { Control };
		}

		public AutomaticSettings_Feature(AutomaticSettings_Feature old)
			: base(old)
		{
			// Copies the old control, including Adjustable, then rebuilds Writeables around the
			// copy.
			Control = new AutomaticSettings_Control(old.Control);

			Writeables = new IWriteable[] { Control };
		}

		#endregion

		#region Definitions
		/// <summary>
		/// The trailing space is part of the name that both the feature and its control receive.
		/// </summary>
		public static readonly string MyName = "Automatic Settings ";
		#endregion

	}

}
