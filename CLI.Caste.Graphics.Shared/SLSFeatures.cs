/*
 * Defines three SLS features of an adapter, all built the same way. The main constructor creates
 * each property on the trackers it is given. Writeable properties sit on both hasChanges and
 * hasUpdated and hand out a current and a default value, while immutable properties sit on
 * hasUpdated alone and hand out only a current value. It then sorts the properties into Writeables
 * and Immutables and sets the feature's profile option. Each copy constructor copies every
 * property through its own copy constructor and repeats that sorting and setting, so the two
 * constructors of each class must be kept in step.
 */
using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    /// <summary>
    /// The display group (SLS map) an adapter's desktop belongs to: whether it is on, its index,
    /// grid and modes, and the bezel settings it is shown with.
    /// </summary>
    [Serializable]
    public sealed class SLSMapInfo_Feature : Feature
    {
        /// <summary>
        /// Passed to the base as the feature's name; the string given to each property below
        /// matches its field name.
        /// </summary>
        public static readonly string MyName = "SLSMapInfo";

        /// <summary>
        /// Of the eight properties, only SLSMapActive, SLSMapGrid and BezelEnable are writeable and
        /// take hasChanges; the rest are read-only and report through hasUpdated alone.
        /// </summary>
        public readonly BoolWriteable_Property SLSMapActive;
        public readonly IntegerImmutable_Property SLSMapIndex;
        public readonly SLSMapGridInfoWriteable_Property SLSMapGrid;
        public readonly SLSModeList_Property SLSModeList;
        /// <summary>
        /// Same property type as SLSModeList, but fed through its own out parameter.
        /// </summary>
        public readonly SLSModeList_Property BezelModeList;
        public readonly CompensationTypeImmutable_Property CompensationType;
        public readonly BoolWriteable_Property BezelEnable;
        public readonly XYImmutable_Property SLSDisplayView;

        internal SLSMapInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> slsMapActive_Current, out Secured<bool, Value_bool> slsMapActive_Default,
            out Secured<int, Value_int> slsMapIndex_Current,
            out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Current, out Secured<SLSMapGridInfo, Value_SLSMapGridInfo> slsMapGrid_Default,
            out Secured<List<ModeInfo>, Value_SLSModeList> slsModeList_Current,
            out Secured<List<ModeInfo>, Value_SLSModeList> bezelModeList_Current,
            out Secured<CompensationType, Value_CompensationType> compensationType_Current,
            out Secured<bool, Value_bool> bezelEnable_Current, out Secured<bool, Value_bool> bezelEnable_Default,
            out Secured<XY, Value_XY> slsDisplayView_Current)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.SLSMapActive = new BoolWriteable_Property("SLSMapActive", hasChanges, hasUpdated, out slsMapActive_Current, out slsMapActive_Default);
            // Immutable: it takes only hasUpdated and hands out a current value with no default.
            this.SLSMapIndex = new IntegerImmutable_Property("SLSMapIndex", hasUpdated, out slsMapIndex_Current);
            this.SLSMapGrid = new SLSMapGridInfoWriteable_Property("SLSMapGrid", hasChanges, hasUpdated, out slsMapGrid_Current, out slsMapGrid_Default);
            this.SLSModeList = new SLSModeList_Property("SLSModeList", hasUpdated, out slsModeList_Current);
            this.BezelModeList = new SLSModeList_Property("BezelModeList", hasUpdated, out bezelModeList_Current);
            this.CompensationType = new CompensationTypeImmutable_Property("CompensationType", hasUpdated, out compensationType_Current);
            this.BezelEnable = new BoolWriteable_Property("BezelEnable", hasChanges, hasUpdated, out bezelEnable_Current, out bezelEnable_Default);
            this.SLSDisplayView = new XYImmutable_Property("SLSDisplayView", hasUpdated, out slsDisplayView_Current);

            // Each property goes in exactly one array, matching how it was built: the three built
            // on hasChanges are the Writeables, and the five built on hasUpdated alone are the
            // Immutables.
            this.Writeables = new IWriteable[] { this.SLSMapActive, this.SLSMapGrid, this.BezelEnable };
            this.Immutables = new IImmutable[] { this.SLSMapIndex, this.SLSModeList, this.BezelModeList, this.CompensationType, this.SLSDisplayView };
            // The base constructor receives no profile option here, so each feature sets its own
            // in both constructors.
            this.ProfileControlling_ = ProfileControllingOptions.SLSMapping;
        }

        /// <summary>
        /// Builds a copy for clients, duplicating each property through its own copy constructor
        /// rather than sharing it.
        /// </summary>
        internal SLSMapInfo_Feature(SLSMapInfo_Feature old)
            : base(old)
        {
            this.SLSMapActive = new BoolWriteable_Property(old.SLSMapActive);
            this.SLSMapIndex = new IntegerImmutable_Property(old.SLSMapIndex);
            this.SLSMapGrid = new SLSMapGridInfoWriteable_Property(old.SLSMapGrid);
            this.SLSModeList = new SLSModeList_Property(old.SLSModeList);
            this.BezelModeList = new SLSModeList_Property(old.BezelModeList);
            this.CompensationType = new CompensationTypeImmutable_Property(old.CompensationType);
            this.BezelEnable = new BoolWriteable_Property(old.BezelEnable);
            this.SLSDisplayView = new XYImmutable_Property(old.SLSDisplayView);

            // The arrays are rebuilt from this instance's copies so they do not refer to the
            // source's properties, and they must list the same properties as the main constructor.
            this.Writeables = new IWriteable[] { this.SLSMapActive, this.SLSMapGrid, this.BezelEnable };
            this.Immutables = new IImmutable[] { this.SLSMapIndex, this.SLSModeList, this.BezelModeList, this.CompensationType, this.SLSDisplayView };
            this.ProfileControlling_ = ProfileControllingOptions.SLSMapping;
        }
    }

    /// <summary>
    /// The display group being built on an adapter: its grid and displays, the image mix modes
    /// it can use and the displays that can be added to or taken out of it.
    /// </summary>
    [Serializable]
    public sealed class SLSBuilderInfo_Feature : Feature
    {
        public static readonly string MyName = "SLSBuilderInfo";

        /// <summary>
        /// Only SLSBuilderGrid is writeable, so it alone gets hasChanges and a default value; the
        /// two lists are read-only.
        /// </summary>
        public readonly SLSBuilderMapGridInfoWriteable_Property SLSBuilderGrid;
        public readonly SLSImageMixModeTypeEnumList_Property SupportedSLSImageMixModeTypeList;
        public readonly SLSDisplayAvailableOperationInfoListImmutable_Property SLSMapDisplayAvailableOperationList;

        internal SLSBuilderInfo_Feature(Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Current, out Secured<SLSBuilderMapGridInfo, Value_SLSBuilderMapGridInfo> slsBuilderGrid_Default,
            out Secured<List<SLSImageMixModeTypeEnum>, Value_SLSImageMixModeTypeEnumList> supportedSLSImageMixModeTypeList_Current,
            out Secured<List<SLSDisplayAvailableOperationInfo>, Value_SLSDisplayAvailableOperationInfoList> slsMapDisplayAvailableOperationList_Current)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            this.SLSBuilderGrid = new SLSBuilderMapGridInfoWriteable_Property("SLSBuilderGrid", hasChanges, hasUpdated, out slsBuilderGrid_Current, out slsBuilderGrid_Default);
            // Two read-only lists: the image mix modes the group can use, and for its displays the
            // operations available to them, both reported through hasUpdated.
            this.SupportedSLSImageMixModeTypeList = new SLSImageMixModeTypeEnumList_Property("SupportedSLSImageMixModeTypeList", hasUpdated, out supportedSLSImageMixModeTypeList_Current);
            this.SLSMapDisplayAvailableOperationList = new SLSDisplayAvailableOperationInfoListImmutable_Property("SLSMapDisplayAvailableOperationList", hasUpdated, out slsMapDisplayAvailableOperationList_Current);

            this.Writeables = new IWriteable[] { this.SLSBuilderGrid };
            this.Immutables = new IImmutable[] { this.SupportedSLSImageMixModeTypeList, this.SLSMapDisplayAvailableOperationList };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }

        internal SLSBuilderInfo_Feature(SLSBuilderInfo_Feature old)
            : base(old)
        {
            this.SLSBuilderGrid = new SLSBuilderMapGridInfoWriteable_Property(old.SLSBuilderGrid);
            this.SupportedSLSImageMixModeTypeList = new SLSImageMixModeTypeEnumList_Property(old.SupportedSLSImageMixModeTypeList);
            this.SLSMapDisplayAvailableOperationList = new SLSDisplayAvailableOperationInfoListImmutable_Property(old.SLSMapDisplayAvailableOperationList);

            // Same sorting as in the main constructor, applied to the copied properties.
            this.Writeables = new IWriteable[] { this.SLSBuilderGrid };
            this.Immutables = new IImmutable[] { this.SupportedSLSImageMixModeTypeList, this.SLSMapDisplayAvailableOperationList };
            this.ProfileControlling_ = ProfileControllingOptions.None;
        }
    }

    /// <summary>
    /// What an adapter's driver can do with display groups.
    /// </summary>
    [Serializable]
    public sealed class SLSCapsInfo_Feature : Feature
    {
        public static readonly string MyName = "SLSCapsInfo";

        public readonly BoolImmutable_Property ConvertToSLSSupported;

        /// <summary>
        /// Uses the base overload without hasChanges because this feature has no writeable
        /// property, so it sets only Immutables and never sets Writeables.
        /// </summary>
        internal SLSCapsInfo_Feature(Tracking hasUpdated, out Secured<Usability, Value_Usability> usability,
            out Secured<bool, Value_bool> convertToSLSSupported_Current)
            : base(MyName, hasUpdated, out usability)
        {
            this.ConvertToSLSSupported = new BoolImmutable_Property("ConvertToSLSSupported", hasUpdated, out convertToSLSSupported_Current);
            this.Immutables = new IImmutable[] { this.ConvertToSLSSupported };
            // Minimal, where the other two features use SLSMapping and None; the copy constructor
            // repeats it.
            this.ProfileControlling_ = ProfileControllingOptions.Minimal;
        }

        internal SLSCapsInfo_Feature(SLSCapsInfo_Feature old)
            : base(old)
        {
            // The copy carries over the single property, and as in the main constructor only
            // Immutables is set.
            this.ConvertToSLSSupported = new BoolImmutable_Property(old.ConvertToSLSSupported);
            this.Immutables = new IImmutable[] { this.ConvertToSLSSupported };
            this.ProfileControlling_ = ProfileControllingOptions.Minimal;
        }
    }
}
