/*
 * Defines the two features that make up the MultiVPU4 aspect. One carries slave adapter lists, an
 * on/off state, a status code and a local display support value. The other carries a single
 * boolean mode state. Each feature has three constructors matching those of its owning aspect:
 * build on the given trackers and return the value holders through out parameters, build from a
 * cousin feature's properties, or copy an old feature. Every constructor ends by registering its
 * properties with the base Feature as Writeables or Immutables.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.MultiVPU4.Graphics.Shared
{
	#region Info
	[Serializable]
	public sealed class MultiVPU4InfoFeature : VELVIVEX.CLI.Foundation.Feature
	{	// GRAPHICS_MULTIVPU4_XP	
		public static readonly string MyName = "MultiVPU4InfoFeature";
		public readonly SlaveAdapterComboProperty PossibleSlaveListList; // Read only
		public readonly MVPUAdapterWriteableListProperty SelectedSlaveList;
		public readonly BooleanWriteableProperty MVPUState;
		public readonly IntegerImmutableProperty StatusCode;
		public readonly IntegerWriteableProperty CurrentLocalDisplaySupport;
		#region Constructors
		internal MultiVPU4InfoFeature(
			Tracking hasChanges
			, Tracking hasUpdated
			, out Secured<Usability, Value_Usability> usability
			// Read-Write Values
			, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentSelectedSlaveList
			, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultSelectedSlaveList
			, out Secured<bool, Value_bool> currentMVPUState
			, out Secured<bool, Value_bool> defaultMVPUState
			// Read-Only Values
			, out Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentPossibleSalveListList
			, out Secured<int, Value_int> currentStatusCode
			, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport
			, out Secured<int, Value_int> currentLocalDisplaySupport
			, out Secured<int, Value_int> defaultLocalDisplaySupport
			)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Read-only properties take only hasUpdated and return one current holder. Writeable
			// ones also take hasChanges and return both a current and a default holder.
			PossibleSlaveListList = new SlaveAdapterComboProperty(hasUpdated, out currentPossibleSalveListList);
			SelectedSlaveList = new MVPUAdapterWriteableListProperty(hasChanges, hasUpdated, out currentSelectedSlaveList, out defaultSelectedSlaveList);
			MVPUState = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentMVPUState, out defaultMVPUState);
			StatusCode = new IntegerImmutableProperty(hasUpdated, out currentStatusCode);
			CurrentLocalDisplaySupport = new IntegerWriteableProperty(hasChanges, hasUpdated, out currentLocalDisplaySupport, out defaultLocalDisplaySupport);
			// This fresh holder is not attached to any property; the first SQuad constructor sets
			// it to not usable.
			usabilityLocalDisplaySupport = new Secured<Usability, Value_Usability>();
			// Only properties listed in these two arrays are registered with the base Feature. A
			// new property must be added to the matching array as well as created above.
			base.Writeables = new IWriteable[] { SelectedSlaveList, MVPUState, CurrentLocalDisplaySupport };
			base.Immutables = new IImmutable[] { PossibleSlaveListList, StatusCode };
		}
		internal MultiVPU4InfoFeature
		(
			MultiVPU4InfoFeature cousin
			// Violates locator standards which include a more robust protocol for inherited children
			, out Secured<Usability, Value_Usability> usability

			// Read-Write Values
			, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> currentSelectedSlaveList
			, out Secured<MVPUAdapterListStruct, Value_MVPUAdapterListStruct> defaultSelectedSlaveList
			, out Secured<bool, Value_bool> currentMVPUState
			, out Secured<bool, Value_bool> defaultMVPUState
			// Read-Only Values
			, out Secured<SlaveAdapterComboListStruct, Value_SlaveAdapterComboListStruct> currentPossibleSalveListList
			, out Secured<int, Value_int> currentStatusCode
			, out Secured<Usability, Value_Usability> usabilityLocalDisplaySupport
			, out Secured<int, Value_int> currentLocalDisplaySupport
			, out Secured<int, Value_int> defaultLocalDisplaySupport
		) : base(cousin, out usability)
		{
			// Each property is built from the cousin's matching property, and those property
			// constructors fill the out handles.
			PossibleSlaveListList = new SlaveAdapterComboProperty(cousin.PossibleSlaveListList, out currentPossibleSalveListList);
			SelectedSlaveList = new MVPUAdapterWriteableListProperty(cousin.SelectedSlaveList, out currentSelectedSlaveList, out defaultSelectedSlaveList);
			MVPUState = new BooleanWriteableProperty(cousin.MVPUState, out currentMVPUState, out defaultMVPUState);
			StatusCode = new IntegerImmutableProperty(cousin.StatusCode, out currentStatusCode);
			CurrentLocalDisplaySupport = new IntegerWriteableProperty(cousin.CurrentLocalDisplaySupport, out currentLocalDisplaySupport, out defaultLocalDisplaySupport);
			usabilityLocalDisplaySupport = new Secured<Usability, Value_Usability>();
			base.Writeables = new IWriteable[] { SelectedSlaveList, MVPUState, CurrentLocalDisplaySupport };
			base.Immutables = new IImmutable[] { PossibleSlaveListList, StatusCode };
		}
		internal MultiVPU4InfoFeature(
			MultiVPU4InfoFeature old		// Violates locator standards which include a more robust protocol for inherited children
			) : base(old)
		{ // inherit usability from old
			// Copies each property from old. No holders are handed out here.
			PossibleSlaveListList = new SlaveAdapterComboProperty(old.PossibleSlaveListList);
			SelectedSlaveList = new MVPUAdapterWriteableListProperty(old.SelectedSlaveList);
			MVPUState = new BooleanWriteableProperty(old.MVPUState);
			StatusCode = new IntegerImmutableProperty(old.StatusCode);
			CurrentLocalDisplaySupport = new IntegerWriteableProperty(old.CurrentLocalDisplaySupport);
			base.Writeables = new IWriteable[] { SelectedSlaveList, MVPUState, CurrentLocalDisplaySupport };
			base.Immutables = new IImmutable[] { PossibleSlaveListList, StatusCode };

		}
		#endregion		
	}
	#endregion

	#region AppProfile
	[Serializable]
	public sealed class MultiVPU4AppProfileFeature : VELVIVEX.CLI.Foundation.Feature
	{	// GRAPHICS_MULTIVPU4_XP_APPLIST	
		public static readonly string MyName = "MultiVPU4AppProfileFeature";
		public readonly BooleanWriteableProperty CFModeNonAppProfileState;
		#region Constructors
		internal MultiVPU4AppProfileFeature(
			Tracking hasChanges
			, Tracking hasUpdated
			, out Secured<Usability, Value_Usability> usability
			// Read-Write Values
			, out Secured<bool, Value_bool> currentCFModeNonAppProfileState
			, out Secured<bool, Value_bool> defaultCFModeNonAppProfileState
			)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// Takes both trackers because the property is writeable, and returns its current and
			// default holders.
			CFModeNonAppProfileState = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentCFModeNonAppProfileState, out defaultCFModeNonAppProfileState);
			base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
			// This feature has no read-only properties, so an empty array is registered.
			base.Immutables = new IImmutable[] { };
		}
		internal MultiVPU4AppProfileFeature
		(
			MultiVPU4AppProfileFeature cousin
			// Violates locator standards which include a more robust protocol for inherited children
			, out Secured<Usability, Value_Usability> usability

			// Read-Write Values
			, out Secured<bool, Value_bool> currentCFModeNonAppProfileState
			, out Secured<bool, Value_bool> defaultCFModeNonAppProfileState
		) : base(cousin, out usability)
		{
			// Built from the cousin's property, which fills both out handles.
			CFModeNonAppProfileState = new BooleanWriteableProperty(cousin.CFModeNonAppProfileState, out currentCFModeNonAppProfileState, out defaultCFModeNonAppProfileState);
			base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
			base.Immutables = new IImmutable[] { };
		}
		internal MultiVPU4AppProfileFeature(
			MultiVPU4AppProfileFeature old		// Violates locator standards which include a more robust protocol for inherited children
			) : base(old)
		{ // inherit usability from old
			// Copies old's property, and no holders are handed out.
			CFModeNonAppProfileState = new BooleanWriteableProperty(old.CFModeNonAppProfileState);
			base.Writeables = new IWriteable[] { CFModeNonAppProfileState };
			base.Immutables = new IImmutable[] { };

		}
		#endregion
	}
	#endregion
}
