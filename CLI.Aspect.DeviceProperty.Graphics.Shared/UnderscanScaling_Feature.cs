using System;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	/// <summary>
	/// Marked [Serializable], so every field of this class, including the control it holds, is
	/// serialized along with it.
	/// </summary>
	[Serializable]
	public sealed class UnderscanScaling_Feature : Feature
	{

		/// <summary>
		/// The name
		/// </summary>
		public static readonly string MyName = "Underscan Scaling";

		/// <summary>
		/// The underscan scaling control
		/// </summary>
		public readonly UnderscanScaling_Control UnderscanScaling;

		/// <summary> A sub object that can indicate Available, GpuLocked, Locked
		/// Available (allow the user to change another)
		/// GpuLocked (Feature is not available and the GPU has it locked in
		/// Locked (this feature is locked - don't change it and don't allow the GPU to change)
		/// </summary>
		public UnderscanScaling_Feature
			(Tracking hasChanges
			, Tracking hasUpdated
			, out Secured<Usability, Value_Usability> usability
			, out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingCurrent
			, out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingDefault
			)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The control's name is MyName with "Underscan" appended directly, with no separator.
			// It hands back the current and default secured values through the out parameters.
			UnderscanScaling = new UnderscanScaling_Control(MyName + "Underscan", hasChanges, hasUpdated, out underscanScalingCurrent, out underscanScalingDefault);

			// Writeables holds only the one control, so the base class sees nothing else to write
			// for this feature.
			this.Writeables = new IWriteable[] { UnderscanScaling };

			// A freshly built feature starts with None; the copying constructors below carry
			// the source instance's value across instead.
			ProfileControlling_ = ProfileControllingOptions.None;
		}

		/// <summary>
		/// Instantiates a new clone instance of the Underscan_Monitor Library based
		/// on the specified cousin instance.
		/// </summary>
		/// <param name="cousin">The cousin instance.</param>
		/// <param name="usability">The usability.</param>
		/// <param name="underscanScalingCurrent">The underscan scaling current.</param>
		/// <param name="underscanScalingDefault">The underscan scaling default.</param>
		public UnderscanScaling_Feature
			(UnderscanScaling_Feature cousin
			, out Secured<Usability, Value_Usability> usability
			, out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingCurrent
			, out Secured<UnderscanScaling, Value_UnderscanScaling> underscanScalingDefault
			)
			: base(cousin, out usability)
		{
			// The control is rebuilt from the cousin's control, so this instance hands out its own
			// current and default secured values rather than sharing the cousin's.
			UnderscanScaling = new UnderscanScaling_Control(cousin.UnderscanScaling, out underscanScalingCurrent, out underscanScalingDefault);

			// Writeables is rebuilt to point at the new control, not at the cousin's, so writes go
			// to this instance.
			this.Writeables = new IWriteable[] { UnderscanScaling };

			// The profile-controlling choice is copied from the cousin rather than reset to
			// Neither.
			ProfileControlling_ = cousin.ProfileControlling_;
		}

		/// <summary>
		/// Instantiates a new clone instance of the Underscan_Monitor Library based
		/// on the specified old instance.
		/// </summary>
		/// <param name="old">The old instance.</param>
		public UnderscanScaling_Feature
			(UnderscanScaling_Feature old)
			: base(old)
		{
			// Copying from an old instance has no out parameters, so this copy exposes no secured
			// handles to its caller.
			UnderscanScaling = new UnderscanScaling_Control(old.UnderscanScaling);

			// As in the other constructors, Writeables must be set after the control exists and
			// must point at this instance's control.
			this.Writeables = new IWriteable[] { UnderscanScaling };

			// Keeps the old instance's profile-controlling choice.
			ProfileControlling_ = old.ProfileControlling_;
		}
	}
}
