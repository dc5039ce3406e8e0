/*
 * Groups a device's split-display properties into one Feature. The on/off state and the mode can
 * be written, while the mode list, the type and the sibling list can only be read. Each
 * constructor builds the five properties and then fills Writeables and Immutables from them, so
 * the base class sees both groups. The out parameters hand the caller the Secured slot that each
 * property constructor produces, for usability and for each current and default value. A feature
 * is built in one of three ways: from tracking objects, from a cousin feature, or as a copy of an
 * old one.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;


namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
	[Serializable]
    public sealed class SplitDisplayFeature : Feature
	{
        /// <summary>
        /// Name passed to the base Feature only by the constructor that starts from tracking
        /// objects.
        /// </summary>
        public static readonly string MyName = "SplitDisplay";

        public const string ToggleSplitView = "Toggle SplitView";
        public const string EnableSplitView = "Enable SplitView";
        public const string DisableSplitView = "Disable SplitView";
        
        /// <summary>
        /// Writeable on/off state, checked by Value_bool.TryValidate.
        /// </summary>
        public readonly BooleanWriteableProperty SplitDisplayState;
        public readonly SplitDisplayModeProperty SplitDisplayMode;
        public readonly SplitDisplayModeListProperty SplitDisplayModeList;
        /// <summary>
        /// Read-only, so it is built with hasUpdated only and gets no default slot.
        /// </summary>
        public readonly SplitDisplayTypeProperty SplitDisplayType;
        public readonly SplitDisplaySiblingListProperty SplitDisplaySiblingList;

		/// <summary>
		/// Builds fresh properties from the shared tracking objects. Writeable properties get both
		/// hasChanges and hasUpdated and return a current and a default slot. Read-only ones get
		/// only hasUpdated and return just a current slot.
		/// </summary>
		public SplitDisplayFeature(Tracking hasChanges, Tracking hasUpdated,
                              out Secured<Usability, Value_Usability> usability,
                              out Secured<bool, Value_bool> currentSplitDisplayState,
                              out Secured<bool, Value_bool> defaultSplitDisplayState,
                              out Secured<SplitDisplayMode, Value_SplitDisplayMode> currentSplitDisplayMode,
                              out Secured<SplitDisplayMode, Value_SplitDisplayMode> defaultSplitDisplayMode,
                              out Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> currentSplitDisplayModeList,
                              out Secured<SplitDisplayType, Value_SplitDisplayType> currentSplitDisplayType,
                              out Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> currentSplitDisplaySiblingList)
			: base(MyName, hasChanges, hasUpdated, out usability)
		{
			// The properties must exist before the arrays below are built, because each array
			// captures the field references at that moment; building the arrays first would store
			// nulls.
			SplitDisplayState = new BooleanWriteableProperty(hasChanges, hasUpdated, out currentSplitDisplayState, out defaultSplitDisplayState);
            SplitDisplayMode = new SplitDisplayModeProperty(hasChanges, hasUpdated, out currentSplitDisplayMode, out defaultSplitDisplayMode);
            SplitDisplayModeList = new SplitDisplayModeListProperty(hasUpdated, out currentSplitDisplayModeList);
            SplitDisplayType = new SplitDisplayTypeProperty(hasUpdated, out currentSplitDisplayType);
            SplitDisplaySiblingList = new SplitDisplaySiblingListProperty(hasUpdated, out currentSplitDisplaySiblingList);

			// Only the state and the mode are writeable. When a property is added, keep this list
			// and the Immutables list in step with the fields, in all three constructors.
			Writeables = new IWriteable[]
			{
				SplitDisplayState, 
				SplitDisplayMode,
			};

			Immutables = new IImmutable[]
			{
                SplitDisplayModeList,
                SplitDisplayType,
                SplitDisplaySiblingList
			};

			// The fresh and cousin constructors reset ProfileControlling_ to 0; only the copy
			// constructor carries the old value over.
			ProfileControlling_ = 0;
		}

		/// <summary>
		/// Builds each property from the matching property of cousin, through property constructors
		/// that also return new Secured slots, so the caller receives a full set of out values as
		/// with the first constructor.
		/// </summary>
		public SplitDisplayFeature(SplitDisplayFeature cousin,
                              out Secured<Usability, Value_Usability> usability,
                              out Secured<bool, Value_bool> currentSplitDisplayState,
                              out Secured<bool, Value_bool> defaultSplitDisplayState,
                              out Secured<SplitDisplayMode, Value_SplitDisplayMode> currentSplitDisplayMode,
                              out Secured<SplitDisplayMode, Value_SplitDisplayMode> defaultSplitDisplayMode,
                              out Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> currentSplitDisplayModeList,
                              out Secured<SplitDisplayType, Value_SplitDisplayType> currentSplitDisplayType,
                              out Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> currentSplitDisplaySiblingList)
			: base(cousin, out usability)
		{
			SplitDisplayState = new BooleanWriteableProperty(cousin.SplitDisplayState, out currentSplitDisplayState, out defaultSplitDisplayState);
            SplitDisplayMode = new SplitDisplayModeProperty(cousin.SplitDisplayMode, out currentSplitDisplayMode, out defaultSplitDisplayMode);
            SplitDisplayModeList = new SplitDisplayModeListProperty(cousin.SplitDisplayModeList, out currentSplitDisplayModeList);
            SplitDisplayType = new SplitDisplayTypeProperty(cousin.SplitDisplayType, out currentSplitDisplayType);
            SplitDisplaySiblingList = new SplitDisplaySiblingListProperty(cousin.SplitDisplaySiblingList, out currentSplitDisplaySiblingList);
            

			Writeables = new IWriteable[]
			{
				SplitDisplayState, 
				SplitDisplayMode,
			};

			Immutables = new IImmutable[]
			{
				SplitDisplayModeList,
                SplitDisplayType,
                SplitDisplaySiblingList
			};

			// Unlike the copy constructor, this does not take over cousin's ProfileControlling_.
			ProfileControlling_ = 0;
		}

		/// <summary>
		/// Copies each property from old through its copy constructor and returns no Secured slots,
		/// so the caller holds no out handles for the new properties.
		/// </summary>
		public SplitDisplayFeature(SplitDisplayFeature old)
			: base(old)
		{
			SplitDisplayState = new BooleanWriteableProperty(old.SplitDisplayState);
            SplitDisplayMode = new SplitDisplayModeProperty(old.SplitDisplayMode);
            SplitDisplayModeList = new SplitDisplayModeListProperty(old.SplitDisplayModeList); 
            SplitDisplayType = new SplitDisplayTypeProperty(old.SplitDisplayType);
            SplitDisplaySiblingList = new SplitDisplaySiblingListProperty(old.SplitDisplaySiblingList);

			// The arrays are rebuilt rather than copied from old, so they point at this instance's
			// new properties and not at old's.
			Writeables = new IWriteable[]
			{
				SplitDisplayState, 
				SplitDisplayMode,
			};

			Immutables = new IImmutable[]
			{
                SplitDisplayModeList,
                SplitDisplayType,
                SplitDisplaySiblingList
			};

			ProfileControlling_ = old.ProfileControlling_;
		}
	}

	/// <summary>
	/// Writeable bool property. Its three constructors mirror the fresh, cousin and copy routes of
	/// the feature and only forward to Writeable.
	/// </summary>
	[Serializable]
    public sealed class BooleanWriteableProperty : Writeable<bool, Value_bool>
	{
        public static readonly string MyName = "BooleanWriteableProperty";

		internal BooleanWriteableProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

        internal BooleanWriteableProperty(BooleanWriteableProperty cousin,
				out Secured<bool, Value_bool> currentValue, out Secured<bool, Value_bool> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

		internal BooleanWriteableProperty(BooleanWriteableProperty old)
			: base(old)
		{
		}

		protected override bool Validate(bool value)
		{
			return Value_bool.TryValidate(value);
		}		
	}

	/// <summary>
	/// Writeable mode property with the same three construction routes as the bool property.
	/// </summary>
	[Serializable]
    public sealed class SplitDisplayModeProperty : Writeable<SplitDisplayMode, Value_SplitDisplayMode>
	{
        public static readonly string MyName = "SplitDisplayModeProperty";

		internal SplitDisplayModeProperty(Tracking hasChanges, Tracking hasUpdated, out Secured<SplitDisplayMode, Value_SplitDisplayMode> currentValue, out Secured<SplitDisplayMode, Value_SplitDisplayMode> defaultValue)
			: base(MyName, hasChanges, hasUpdated, out currentValue, out defaultValue)
		{
		}

        internal SplitDisplayModeProperty(SplitDisplayModeProperty cousin,
				out Secured<SplitDisplayMode, Value_SplitDisplayMode> currentValue, out Secured<SplitDisplayMode, Value_SplitDisplayMode> defaultValue)
			: base(cousin, out currentValue, out defaultValue)
		{
		}

        internal SplitDisplayModeProperty(SplitDisplayModeProperty old)
			: base(old)
		{
		}

        /// <summary>
        /// Accepts only declared members of SplitDisplayMode; an integer cast to the enum that
        /// matches no member is rejected.
        /// </summary>
        protected override bool Validate(SplitDisplayMode value)
		{
            return Value_SplitDisplayMode.TryValidate(value);
        }
	}

	/// <summary>
	/// Read-only properties take only hasUpdated, return only a current slot and add no Validate
	/// override.
	/// </summary>
	[Serializable]
    public sealed class SplitDisplayModeListProperty : Immutable<SplitDisplayModeListStruct, Value_SplitDisplayModeList>
	{
        public static readonly string MyName = "SplitDisplayModeListProperty";

        internal SplitDisplayModeListProperty(Tracking hasUpdated, out Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}

        internal SplitDisplayModeListProperty(SplitDisplayModeListProperty cousin,
				out Secured<SplitDisplayModeListStruct, Value_SplitDisplayModeList> currentValue)
			: base(cousin, out currentValue)
		{
		}

        internal SplitDisplayModeListProperty(SplitDisplayModeListProperty old)
			: base(old)
		{
		}
	}

	[Serializable]
    public sealed class SplitDisplayTypeProperty : Immutable<SplitDisplayType, Value_SplitDisplayType>
	{
        public static readonly string MyName = "SplitDisplayTypeProperty";

        internal SplitDisplayTypeProperty(Tracking hasUpdated, out Secured<SplitDisplayType, Value_SplitDisplayType> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}

        internal SplitDisplayTypeProperty(SplitDisplayTypeProperty cousin,
				out Secured<SplitDisplayType, Value_SplitDisplayType> currentValue)
			: base(cousin,out currentValue)
		{
		}

        internal SplitDisplayTypeProperty(SplitDisplayTypeProperty old)
			: base(old)
		{
		}
	}

	/// <summary>
	/// Same read-only pattern for the sibling list; each constructor only forwards to Immutable.
	/// </summary>
	[Serializable]
    public sealed class SplitDisplaySiblingListProperty : Immutable<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList>
	{
        public static readonly string MyName = "SplitDisplaySiblingListProperty";

        internal SplitDisplaySiblingListProperty(Tracking hasUpdated, out Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> currentValue)
			: base(MyName, hasUpdated, out currentValue)
		{
		}

        internal SplitDisplaySiblingListProperty(SplitDisplaySiblingListProperty cousin,
				out Secured<SplitDisplaySiblingListStruct, Value_SplitDisplaySiblingList> currentValue)
			: base(cousin, out currentValue)
		{
		}

        internal SplitDisplaySiblingListProperty(SplitDisplaySiblingListProperty old)
			: base(old)
		{
		}
	}
}
