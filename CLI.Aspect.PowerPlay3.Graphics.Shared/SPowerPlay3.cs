/*
 * Builds the PowerPlay3 settings object from seven features: one SPowerPlayEnableFeature, one
 * SPowerPlayFeature, two SPowerPlayBatteryFeature instances and three SPowerPlayOptionsFeature
 * entries kept in Options. All seven are then gathered into Features. There are three ways to
 * build it. The first creates every feature from a name plus the hasChanges and hasUpdated
 * handles. The second seeds each feature from the matching feature of another SPowerPlay3 and
 * still returns out handles. The third copies an existing instance and returns no handles. In the
 * first two, the base constructor runs before any feature and assigns aspectUsability, hasChanges
 * and hasUpdated.
 */
using System;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerPlay3.Graphics.Shared
{
	/// <summary>
	/// Settings model for the PowerPlay3 aspect. Every constructor builds the same seven features
	/// and lists them in Features in the same order, so any code that indexes Features positionally
	/// depends on that order.
	/// </summary>
	[Serializable]
	public sealed class SPowerPlay3 : SAspect
	{
		/// <summary>
		/// The out parameters come in Current/Default pairs, followed by a Usability handle for
		/// each feature. The battery features also return a level and a threshold pair. Each
		/// feature constructor assigns its own outs, so they must all be passed in the order that
		/// feature's constructor expects.
		/// </summary>
		public SPowerPlay3( IAspect iAspect, out Secured<Usability, Value_Usability> aspectUsability, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, bool nulldriver, 
							out Secured<bool, Value_bool>		powerPlayEnabled_Current, 
							out Secured<bool, Value_bool>		powerPlayEnabled_Default, 
							out Secured<Usability, Value_Usability> powerPlayEnabledUsability,
							out Secured<bool, Value_bool>		allowAuotColorDepthReductionEnabled_Current,
							out Secured<bool, Value_bool>		allowAuotColorDepthReductionEnabled_Default,
							out Secured<Usability, Value_Usability>	allowAutoColorDepthReductionUsability,
							out Secured<bool, Value_bool>		allowRefreshRateReductionEnabled_Current,
							out Secured<bool, Value_bool>		allowRefreshRateReductionEnabled_Default,
							out Secured<Usability, Value_Usability>	allowRefreshRateReductionUsability,
							out Secured<bool, Value_bool>		allowVariBrightEnabled_Current,
							out Secured<bool, Value_bool>		allowVariBrightEnabled_Default,
							out Secured<Usability, Value_Usability>	allowVariBrightUsability,
							out Secured<bool, Value_bool>		pluggedInEnabled_Current, 
							out Secured<bool, Value_bool>		pluggedInEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForPluggedIn_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForPluggedIn_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForPluggedIn_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForPluggedIn_Default, 
							out Secured<int, Value_int>			preferredSliderPosForPluggedIn_Current, 
							out Secured<int, Value_int>			preferredSliderPosForPluggedIn_Default, 
							out Secured<int, Value_int>			activeSliderPosForPluggedIn_Current, 
							out Secured<int, Value_int>			activeSliderPosForPluggedIn_Default, 
							out Secured<Usability, Value_Usability> pluggedInUsability, 
							out Secured<bool, Value_bool>		highBatteryEnabled_Current, 
							out Secured<bool, Value_bool>		highBatteryEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForHighBattery_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForHighBattery_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForHighBattery_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForHighBattery_Default, 
							out Secured<int, Value_int>			preferredSliderPosForHighBattery_Current, 
							out Secured<int, Value_int>			preferredSliderPosForHighBattery_Default, 
							out Secured<int, Value_int>			activeSliderPosForHighBattery_Current, 
							out Secured<int, Value_int>			activeSliderPosForHighBattery_Default, 
							out Secured<Usability, Value_Usability> highBatteryUsability, 
							out Secured<int, Value_int>			BatteryLevelHighBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelHighBattery_Default, 
							out Secured<int, Value_int>			BatteryLevelThresholdHighBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelThresholdHighBattery_Default, 
							out Secured<bool, Value_bool>		lowBatteryEnabled_Current, 
							out Secured<bool, Value_bool>		lowBatteryEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForLowBattery_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForLowBattery_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForLowBattery_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForLowBattery_Default, 
							out Secured<int, Value_int>			preferredSliderPosForLowBattery_Current, 
							out Secured<int, Value_int>			preferredSliderPosForLowBattery_Default, 
							out Secured<int, Value_int>			activeSliderPosForLowBattery_Current, 
							out Secured<int, Value_int>			activeSliderPosForLowBattery_Default, 
							out Secured<Usability, Value_Usability> lowBatteryUsability, 
							out Secured<int, Value_int>			BatteryLevelLowBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelLowBattery_Default, 
							out Secured<int, Value_int>			BatteryLevelThresholdLowBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelThresholdLowBattery_Default
							)
			:
			base( AspectName_, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, nulldriver )
		{
			// hasChanges and hasUpdated were assigned by the base constructor through its out
			// parameters, so they can be passed on here.
			PowerPlayEnabled = new SPowerPlayEnableFeature( 
				"PowerPlayEnabled",
				hasChanges,
				hasUpdated,
				out powerPlayEnabled_Current,
				out powerPlayEnabled_Default,
				out powerPlayEnabledUsability
				);

			// PluggedIn is a plain SPowerPlayFeature, so it returns no battery level or threshold
			// handles. In this call the activePowerSource pair is passed before the numOfStates
			// pair, which is the reverse of this constructor's parameter list. Out arguments bind
			// by position in SPowerPlayFeature's own signature. So this call order, not the
			// parameter list above, decides which caller variable receives which handle.
			PluggedIn = new SPowerPlayFeature(
				"PluggedIn",
				hasChanges,
				hasUpdated,

				out pluggedInEnabled_Current,
				out pluggedInEnabled_Default,
				out activePowerSourceForPluggedIn_Current,
				out activePowerSourceForPluggedIn_Default,
				out numOfStatesEnabledForPluggedIn_Current,
				out numOfStatesEnabledForPluggedIn_Default,
				out preferredSliderPosForPluggedIn_Current,
				out preferredSliderPosForPluggedIn_Default,
				out activeSliderPosForPluggedIn_Current,
				out activeSliderPosForPluggedIn_Default,
				out pluggedInUsability
				);
			
			// HighBattery and LowBattery share the SPowerPlayBatteryFeature type and differ only
			// in the name string and the out variables they fill. Beyond the PluggedIn set, this
			// constructor also assigns the BatteryLevel and BatteryLevelThreshold Current/Default
			// pairs. These come after the slider pairs and before the usability handle, which is
			// last here rather than where it sits in this constructor's parameter list.
			HighBattery = new SPowerPlayBatteryFeature(
				"HighBattery",
				hasChanges,
				hasUpdated,
			
				out highBatteryEnabled_Current,
				out highBatteryEnabled_Default,
				out activePowerSourceForHighBattery_Current,
				out activePowerSourceForHighBattery_Default,
				out numOfStatesEnabledForHighBattery_Current,
				out numOfStatesEnabledForHighBattery_Default,
				out preferredSliderPosForHighBattery_Current,
				out preferredSliderPosForHighBattery_Default,
				out activeSliderPosForHighBattery_Current,
				out activeSliderPosForHighBattery_Default,
				out BatteryLevelHighBattery_Current,
				out BatteryLevelHighBattery_Default,
				out BatteryLevelThresholdHighBattery_Current,
				out BatteryLevelThresholdHighBattery_Default,
				out highBatteryUsability
				);

			// LowBattery uses the same argument layout as the HighBattery call. All handles in
			// each group share one Secured type, so swapping a LowBattery out variable with a
			// HighBattery one would still compile and would cross-wire the two profiles.
			LowBattery = new SPowerPlayBatteryFeature(
				"LowBattery",
				hasChanges,
				hasUpdated,

				out lowBatteryEnabled_Current,
				out lowBatteryEnabled_Default,
				out activePowerSourceForLowBattery_Current,
				out activePowerSourceForLowBattery_Default,
				out numOfStatesEnabledForLowBattery_Current,
				out numOfStatesEnabledForLowBattery_Default,
				out preferredSliderPosForLowBattery_Current,
				out preferredSliderPosForLowBattery_Default,
				out activeSliderPosForLowBattery_Current,
				out activeSliderPosForLowBattery_Default,
				out BatteryLevelLowBattery_Current,
				out BatteryLevelLowBattery_Default,
				out BatteryLevelThresholdLowBattery_Current,
				out BatteryLevelThresholdLowBattery_Default,
				out lowBatteryUsability
				);

			// The options features are given the HasChanges and HasUpdated properties rather than
			// the hasChanges and hasUpdated out parameters used above, so they read whatever the
			// base constructor stored.
			Options = new SPowerPlayOptionsFeature[3];

			// Options slots are indexed by the FeatureOptions values 0 to 2, which is why the
			// array has exactly three entries. Adding an enum member means growing the array in
			// all three constructors.
			Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ] = new SPowerPlayOptionsFeature(
				"AuotColorDepthReduction",
				HasChanges,
				HasUpdated,

				out allowAuotColorDepthReductionEnabled_Current,
				out allowAuotColorDepthReductionEnabled_Default,
				out allowAutoColorDepthReductionUsability
				);

			// Each options feature fills only an enabled Current/Default pair and a usability
			// handle. The index expression fixes the slot, so the order of these three statements
			// does not matter for Options. All three slots must still be filled before Features is
			// built below.
			Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ] = new SPowerPlayOptionsFeature(
				"RefreshRateReduction",
				HasChanges,
				HasUpdated,

				out allowRefreshRateReductionEnabled_Current,
				out allowRefreshRateReductionEnabled_Default,
				out allowRefreshRateReductionUsability
				);


			// After this statement every Options entry is non-null. The Features array below reads
			// all three slots and would otherwise store a null reference.
			Options[ (int)FeatureOptions.VARI_BRIGHT ] = new SPowerPlayOptionsFeature(
				"VariBright",
				HasChanges,
				HasUpdated,

				out allowVariBrightEnabled_Current,
				out allowVariBrightEnabled_Default,
				out allowVariBrightUsability
				);

			// The order here is PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, then the
			// three options in FeatureOptions order. The other two constructors build the same
			// list, and it should stay identical across all three.
			Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ], Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ], Options[ (int)FeatureOptions.VARI_BRIGHT ] };
		}

		/// <summary>
		/// This overload builds each feature from the matching feature of cousin and still hands
		/// back fresh out handles. cousin is dereferenced without a check, so a null cousin throws
		/// NullReferenceException here.
		/// </summary>
		public SPowerPlay3( IAspect iAspect, out Secured<Usability, Value_Usability> aspectUsability, out Tracking hasChanges, out Tracking hasUpdated, ProfileControllingOptions profileOptions, 
							out Secured<bool, Value_bool>		powerPlayEnabled_Current, 
							out Secured<bool, Value_bool>		powerPlayEnabled_Default, 
							out Secured<Usability, Value_Usability> powerPlayEnabledUsability,
							out Secured<bool, Value_bool>		allowAuotColorDepthReductionEnabled_Current,
							out Secured<bool, Value_bool>		allowAuotColorDepthReductionEnabled_Default,
							out Secured<Usability, Value_Usability>	allowAutoColorDepthReductionUsability,
							out Secured<bool, Value_bool>		allowRefreshRateReductionEnabled_Current,
							out Secured<bool, Value_bool>		allowRefreshRateReductionEnabled_Default,
							out Secured<Usability, Value_Usability>	allowRefreshRateReductionUsability,
							out Secured<bool, Value_bool>		allowVariBrightEnabled_Current,
							out Secured<bool, Value_bool>		allowVariBrightEnabled_Default,
							out Secured<Usability, Value_Usability>	allowVariBrightUsability,
							out Secured<bool, Value_bool>		pluggedInEnabled_Current, 
							out Secured<bool, Value_bool>		pluggedInEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForPluggedIn_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForPluggedIn_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForPluggedIn_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForPluggedIn_Default, 
							out Secured<int, Value_int>			preferredSliderPosForPluggedIn_Current, 
							out Secured<int, Value_int>			preferredSliderPosForPluggedIn_Default, 
							out Secured<int, Value_int>			activeSliderPosForPluggedIn_Current, 
							out Secured<int, Value_int>			activeSliderPosForPluggedIn_Default, 
							out Secured<Usability, Value_Usability> pluggedInUsability, 
							out Secured<bool, Value_bool>		highBatteryEnabled_Current, 
							out Secured<bool, Value_bool>		highBatteryEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForHighBattery_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForHighBattery_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForHighBattery_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForHighBattery_Default, 
							out Secured<int, Value_int>			preferredSliderPosForHighBattery_Current, 
							out Secured<int, Value_int>			preferredSliderPosForHighBattery_Default, 
							out Secured<int, Value_int>			activeSliderPosForHighBattery_Current, 
							out Secured<int, Value_int>			activeSliderPosForHighBattery_Default, 
							out Secured<Usability, Value_Usability> highBatteryUsability, 
							out Secured<int, Value_int>			BatteryLevelHighBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelHighBattery_Default, 
							out Secured<int, Value_int>			BatteryLevelThresholdHighBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelThresholdHighBattery_Default, 
							out Secured<bool, Value_bool>		lowBatteryEnabled_Current, 
							out Secured<bool, Value_bool>		lowBatteryEnabled_Default, 
							out Secured<int, Value_int>			numOfStatesEnabledForLowBattery_Current, 
							out Secured<int, Value_int>			numOfStatesEnabledForLowBattery_Default, 
							out Secured<bool, Value_bool>		activePowerSourceForLowBattery_Current, 
							out Secured<bool, Value_bool>		activePowerSourceForLowBattery_Default, 
							out Secured<int, Value_int>			preferredSliderPosForLowBattery_Current, 
							out Secured<int, Value_int>			preferredSliderPosForLowBattery_Default, 
							out Secured<int, Value_int>			activeSliderPosForLowBattery_Current, 
							out Secured<int, Value_int>			activeSliderPosForLowBattery_Default, 
							out Secured<Usability, Value_Usability> lowBatteryUsability, 
							out Secured<int, Value_int>			BatteryLevelLowBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelLowBattery_Default, 
							out Secured<int, Value_int>			BatteryLevelThresholdLowBattery_Current, 
							out Secured<int, Value_int>			BatteryLevelThresholdLowBattery_Default,
							SPowerPlay3 cousin
							)
			:
			base( AspectName_, iAspect, out aspectUsability, out hasChanges, out hasUpdated, profileOptions, cousin )
		{
			// This overload has no nulldriver parameter; the base constructor receives cousin in
			// its place. No name or tracking handles are passed to the features either; each
			// feature constructor takes the matching cousin feature instead. The out handles are
			// still assigned by each new feature's constructor, as in the first overload.
			PowerPlayEnabled = new SPowerPlayEnableFeature( 
				cousin.PowerPlayEnabled,
				out powerPlayEnabled_Current,
				out powerPlayEnabled_Default,
				out powerPlayEnabledUsability
				);

			// Every constructor assigns all four main fields, so for a fully constructed cousin
			// this read sees a non-null feature. The out order matches the first overload's
			// PluggedIn call, with activePowerSource before numOfStates.
			PluggedIn = new SPowerPlayFeature(
				cousin.PluggedIn,

				out pluggedInEnabled_Current,
				out pluggedInEnabled_Default,
				out activePowerSourceForPluggedIn_Current,
				out activePowerSourceForPluggedIn_Default,
				out numOfStatesEnabledForPluggedIn_Current,
				out numOfStatesEnabledForPluggedIn_Default,
				out preferredSliderPosForPluggedIn_Current,
				out preferredSliderPosForPluggedIn_Default,
				out activeSliderPosForPluggedIn_Current,
				out activeSliderPosForPluggedIn_Default,
				out pluggedInUsability
				);
			
			// HighBattery is seeded from cousin.HighBattery. As in the first overload, the battery
			// level and threshold outs come before the usability handle.
			HighBattery = new SPowerPlayBatteryFeature(
				cousin.HighBattery,
			
				out highBatteryEnabled_Current,
				out highBatteryEnabled_Default,
				out activePowerSourceForHighBattery_Current,
				out activePowerSourceForHighBattery_Default,
				out numOfStatesEnabledForHighBattery_Current,
				out numOfStatesEnabledForHighBattery_Default,
				out preferredSliderPosForHighBattery_Current,
				out preferredSliderPosForHighBattery_Default,
				out activeSliderPosForHighBattery_Current,
				out activeSliderPosForHighBattery_Default,
				out BatteryLevelHighBattery_Current,
				out BatteryLevelHighBattery_Default,
				out BatteryLevelThresholdHighBattery_Current,
				out BatteryLevelThresholdHighBattery_Default,
				out highBatteryUsability
				);

			// The layout matches the HighBattery call above; only the cousin field and the
			// low-battery out variables differ.
			LowBattery = new SPowerPlayBatteryFeature(
				cousin.LowBattery,

				out lowBatteryEnabled_Current,
				out lowBatteryEnabled_Default,
				out activePowerSourceForLowBattery_Current,
				out activePowerSourceForLowBattery_Default,
				out numOfStatesEnabledForLowBattery_Current,
				out numOfStatesEnabledForLowBattery_Default,
				out preferredSliderPosForLowBattery_Current,
				out preferredSliderPosForLowBattery_Default,
				out activeSliderPosForLowBattery_Current,
				out activeSliderPosForLowBattery_Default,
				out BatteryLevelLowBattery_Current,
				out BatteryLevelLowBattery_Default,
				out BatteryLevelThresholdLowBattery_Current,
				out BatteryLevelThresholdLowBattery_Default,
				out lowBatteryUsability
				);


			// A new array is created rather than reusing cousin.Options, so storing into a slot
			// here leaves cousin's array unchanged.
			Options = new SPowerPlayOptionsFeature[3];

			// cousin.Options is read by FeatureOptions index, so cousin must have been built with
			// all three slots filled.
			Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ] = new SPowerPlayOptionsFeature(
				cousin.Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ],

				out allowAuotColorDepthReductionEnabled_Current,
				out allowAuotColorDepthReductionEnabled_Default,
				out allowAutoColorDepthReductionUsability
				);

			// The source entry and the target entry use the same FeatureOptions index, so each
			// option is seeded from its own counterpart in cousin.
			Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ] = new SPowerPlayOptionsFeature(
				cousin.Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ],

				out allowRefreshRateReductionEnabled_Current,
				out allowRefreshRateReductionEnabled_Default,
				out allowRefreshRateReductionUsability
				);


			// This slot completes the array, so all three entries exist before Features reads
			// them.
			Options[ (int)FeatureOptions.VARI_BRIGHT ] = new SPowerPlayOptionsFeature(
				cousin.Options[ (int)FeatureOptions.VARI_BRIGHT ],

				out allowVariBrightEnabled_Current,
				out allowVariBrightEnabled_Default,
				out allowVariBrightUsability
				);

			// The list is built from this instance's new fields, not copied from cousin.Features.
			// Positions therefore line up with the first overload, but every entry refers to a
			// feature owned by this instance.
			Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ], Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ], Options[ (int)FeatureOptions.VARI_BRIGHT ] };
		}

		/// <summary>
		/// This is the copy constructor. The null check only runs after base(old_) has already been
		/// called with the same argument.
		/// </summary>
		public SPowerPlay3( SPowerPlay3 old_ )
			:
			base( old_ )
		{
			// The cast to object makes this a reference comparison with null, bypassing any ==
			// operator overload on this class or its base. Every statement after this dereferences
			// old_.
			if( (object)old_ == null )
				LogMessages.ReportNullArgumentAndThrowException( "old_" );

			// The copy path calls single-argument clone constructors. No out handles come back,
			// and hasChanges and hasUpdated are not passed, unlike the other two overloads.
			PowerPlayEnabled = new SPowerPlayEnableFeature(
				old_.PowerPlayEnabled
				);
			
			// PluggedIn is cloned with its own SPowerPlayFeature overload, which keeps the field's
			// concrete type.
			PluggedIn = new SPowerPlayFeature(
				old_.PluggedIn
				);

			// Both battery fields use the SPowerPlayBatteryFeature clone overload, each seeded
			// from the field of the same name on old_.
			HighBattery = new SPowerPlayBatteryFeature(
				old_.HighBattery
				);

			LowBattery = new SPowerPlayBatteryFeature(
				old_.LowBattery
				);
			
			// The array gets three slots, the same size as in the other overloads, so every
			// FeatureOptions index used below stays in range.
			Options = new SPowerPlayOptionsFeature[ 3 ];

			// Options entries are rebuilt from the entries of old_ through their clone constructor,
			// like the four main features above, so each instance holds its own options.
			Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ] = new SPowerPlayOptionsFeature( old_.Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ] );

			Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ] = new SPowerPlayOptionsFeature( old_.Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ] );

			// old_.Options needs all three slots filled, because each entry is passed straight to
			// the clone constructor with no check of its own.
			Options[ (int)FeatureOptions.VARI_BRIGHT ] = new SPowerPlayOptionsFeature( old_.Options[ (int)FeatureOptions.VARI_BRIGHT ] );


			// Features is rebuilt from this instance's fields so that it refers to the new copies
			// of the main features.
			Features = new Feature[] { PowerPlayEnabled, PluggedIn, HighBattery, LowBattery, Options[ (int)FeatureOptions.AUTO_COLOR_DEPTH_REDUCTION ], Options[ (int)FeatureOptions.REFRESH_RATE_REDUCTION ], Options[ (int)FeatureOptions.VARI_BRIGHT ] };
		}

		/// <summary>
		/// The hot key labels are kept as constants next to the aspect name.
		/// </summary>
		public const string AspectName = "PowerPlay3";
		/// <summary>
		/// These hot key labels are const fields, so their values are fixed in any referencing code
		/// when that code is built. A changed label reaches callers only after they are rebuilt.
		/// </summary>
		public const string HK_ENABLE_POWERPLAY = "Enable PowerPlay";
		public const string HK_DISABLE_POWERPLAY = "Disable PowerPlay";

		/// <summary>
		/// This static copy of AspectName exists so the constructor initializers can pass it to the
		/// base constructor.
		/// </summary>
		public static readonly String	AspectName_ = AspectName;
		/// <summary>
		/// The feature fields are readonly, so each is set once during construction and cannot be
		/// replaced later. Features holds these same references.
		/// </summary>
		public readonly SPowerPlayEnableFeature PowerPlayEnabled;

		/// <summary>
		/// PluggedIn uses the plain SPowerPlayFeature type, without the battery level and threshold
		/// values the battery features carry.
		/// </summary>
		public readonly SPowerPlayFeature PluggedIn;

		/// <summary>
		/// HighBattery sits at zero-based index 2 of Features in every overload.
		/// </summary>
		public readonly SPowerPlayBatteryFeature HighBattery;

		/// <summary>
		/// LowBattery sits at zero-based index 3 of Features, right after HighBattery and before
		/// the three options.
		/// </summary>
		public readonly SPowerPlayBatteryFeature LowBattery;

		/// <summary>
		/// readonly fixes only the array reference; its entries can still be replaced. A replaced
		/// entry would not appear in Features, which keeps the references it was given at
		/// construction.
		/// </summary>
		public readonly SPowerPlayOptionsFeature[] Options;
	}
}
