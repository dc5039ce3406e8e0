/*
 * Groups the custom-resolution settings of a display into one feature: a custom mode list, a
 * selected index, an action type and a read-only list of SLS map indexes. Each of the three
 * constructors builds a new property object for every member and then lists the writeable and
 * immutable ones for the Feature base. The first constructor wires new properties to the given
 * trackers. The second derives them from a cousin feature, and the third copies an existing one.
 * The first two hand the Secured value handles back to the caller through out parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared
{
    [Serializable]
    public sealed class CustomResolutionsFeature : Feature
    {
        /// <summary>
        /// Name passed to the Feature base to identify this feature.
        /// </summary>
        public static readonly string MyName = "CustomResolutionsFeature";

        public CustomResolutionListProperty CustomModeList;
        public IntegerWriteableProperty SelectedIndex;
        public ActionTypeWriteableProperty ActionType;
        public IntegerListImmutableProperty SLSMapIndexList;

        /// <summary>
        /// Every property gets the same two Tracking objects as the base feature, so the feature
        /// and its properties share one change tracker and one update tracker; each out handle is
        /// filled by the property constructor that owns that value.
        /// </summary>
        public CustomResolutionsFeature(Tracking hasChanges, Tracking hasUpdated,
            out Secured<Usability, Value_Usability> usability,
            out Secured<CustomResolutionList, Value_CustomResolutionList> currentValue,
            out Secured<CustomResolutionList, Value_CustomResolutionList> defaultValue,

            out Secured<Int32, Value_int> selectedCurIndex,
            out Secured<Int32, Value_int> selectedDefIndex,

            out Secured<ACTIONTYPE, Value_ActionType> actionTypeCurrent,
            out Secured<ACTIONTYPE, Value_ActionType> actionTypeDefault,

            out Secured<List<Int32>, Value_intList> slsMapIndexListCurrent)
            : base(MyName, hasChanges, hasUpdated, out usability)
        {
            CustomModeList = new CustomResolutionListProperty(hasChanges, hasUpdated,
                out currentValue, out defaultValue);
            SelectedIndex = new IntegerWriteableProperty(hasChanges, hasUpdated,
                out selectedCurIndex, out selectedDefIndex);
            ActionType = new ActionTypeWriteableProperty(hasChanges, hasUpdated,
                out actionTypeCurrent, out actionTypeDefault);
            // Being immutable, this property takes only the update tracker and exposes a current
            // value with no default.
            SLSMapIndexList = new IntegerListImmutableProperty(hasUpdated,
                out slsMapIndexListCurrent);
            // The member arrays are rebuilt in every constructor so they point at this instance's
            // new property objects, not at those of the feature it was made from.
            Writeables = new IWriteable[] { CustomModeList, ActionType };
            Immutables = new IImmutable[] { SLSMapIndexList };
            // A newly built feature starts with no profile control; the other two constructors
            // carry the source's option over.
            ProfileControlling_ = ProfileControllingOptions.None;
        }

        /// <summary>
        /// Builds each property from the cousin's matching property and returns, through the out
        /// parameters, the Secured handles that the new properties produce.
        /// </summary>
        public CustomResolutionsFeature(CustomResolutionsFeature cousin,
            out Secured<Usability, Value_Usability> usability,
            out Secured<CustomResolutionList, Value_CustomResolutionList> currentValue,
            out Secured<CustomResolutionList, Value_CustomResolutionList> defaultValue,

            out Secured<Int32, Value_int> selectedCurIndex,
            out Secured<Int32, Value_int> selectedDefIndex,

            out Secured<ACTIONTYPE, Value_ActionType> actionTypeCurrent,
            out Secured<ACTIONTYPE, Value_ActionType> actionTypeDefault,

            out Secured<List<Int32>, Value_intList> slsMapIndexListCurrent)
            : base(cousin, out usability)
        {
            CustomModeList = new CustomResolutionListProperty(
                cousin.CustomModeList, out currentValue, out defaultValue);
            SelectedIndex = new IntegerWriteableProperty(
                cousin.SelectedIndex, out selectedCurIndex, out selectedDefIndex);
            ActionType = new ActionTypeWriteableProperty(
                 cousin.ActionType, out actionTypeCurrent, out actionTypeDefault);
            SLSMapIndexList = new IntegerListImmutableProperty(
                cousin.SLSMapIndexList, out slsMapIndexListCurrent);
            Writeables = new IWriteable[] { CustomModeList, ActionType };
            Immutables = new IImmutable[] { SLSMapIndexList };
            ProfileControlling_ = cousin.ProfileControlling_;
        }

        /// <summary>
        /// Plain copy with no out handles; each property is rebuilt from the old feature's matching
        /// property.
        /// </summary>
        public CustomResolutionsFeature(CustomResolutionsFeature old)
            : base(old)
        {
            CustomModeList = new CustomResolutionListProperty(old.CustomModeList);
            SelectedIndex = new IntegerWriteableProperty(old.SelectedIndex);
            ActionType = new ActionTypeWriteableProperty(old.ActionType);
            SLSMapIndexList = new IntegerListImmutableProperty(old.SLSMapIndexList);
            Writeables = new IWriteable[] { CustomModeList, ActionType };
            Immutables = new IImmutable[] { SLSMapIndexList };
            ProfileControlling_ = old.ProfileControlling_;
        }
    }
}
