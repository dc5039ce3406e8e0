/*
 * Declares what a display-management context offers over graphics adapters and displays: preferred
 * display, rotation, disabling, primary selection, cloning, replacement, extending, swapping,
 * detection and lookups, plus two events. Lookups return either List or ReadOnlyCollection values,
 * and the AdapterSelector delegate lets callers filter adapters per GPU.
 */
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Caste.Graphics.Shared.DMContext
{
    public partial interface IDisplayManagerCCAAContext
    {
        /// <summary>
        /// Preferred-display handling comes as a setter, a query and a bool capability check, each
        /// taking a DisplayInfo.
        /// </summary>
        void SetPrefered(DisplayInfo display);
        bool IsPrefered(DisplayInfo display);
        bool CanBePrefered(DisplayInfo display);
        void Rotate(SGraphicsAdapter adapter, Angle angle);
        void DisableSurface(SGraphicsAdapter adapter);
        void DisableDisplay(DisplayInfo displayInfo);
        bool IsDisplayCandidateForDisable(DisplayInfo displayInfo);
        bool IsAdapterPrimary(SGraphicsAdapter adapter);
        bool CanBePrimary(SGraphicsAdapter adapter);
        void SetPrimary(SGraphicsAdapter adapter);
        List<SGraphicsAdapter> GetCloneSurfaceCandidates(DisplayInfo displayInfo);
        List<DisplayInfo> GetCloneDisplayCandidates(DisplayInfo displayInfo);
        bool IsAdapterForCloneAvailable(DisplayInfo displayInfo);
        /// <summary>
        /// Cloning has two forms: one takes the adapter and the display to clone, the other also
        /// takes the display to clone with; IsAdapterForCloneAvailable returns a bool a caller can
        /// use to pick between them.
        /// </summary>
        void AvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToClone);
        void NoAvailableAdapterClone(SGraphicsAdapter adapterToClone, DisplayInfo displayInfoToCloneWith, DisplayInfo displayInfoToClone);
        void Unclone(DisplayInfo displayInfo, SGraphicsAdapter sGraphicsAdapter);
        List<DisplayInfo> GetReplaceCandidates(DisplayInfo displayInfo);
        void Replace(DisplayInfo display, DisplayInfo displayReplaceWith);
        bool IsSLSDesktop(SGraphicsAdapter adapter);
        List<DisplayInfo> GetCandidatesForDisablingWhenExtend(DisplayInfo displayInfo);
        void Extend(DisplayInfo displayInfo);
        /// <summary>
        /// One overload takes only the display to extend, the other a new display and an old one.
        /// </summary>
        void Extend(DisplayInfo newDisplay, DisplayInfo oldDisplay);
        void SwapTwoDesktopsWithSettings(SGraphicsAdapter adapter);
        void SwapTwoDesktopsWithSettings(SGraphicsAdapter adapter1, SGraphicsAdapter adapter2);
        void SwapTwoDesktopsOrderOnly(SGraphicsAdapter adapter);
        bool SwapSupported(SGraphicsAdapter adapter);
        void DetectDisplays();
        SGraphicsAdapter GetAdapter(DisplayInfo displayInfo);
        SGraphicsAdapter GetAdapterForEnabledDisplay(DisplayInfo displayInfo);
        /// <summary>
        /// Both overloads take an AdapterSelector, a delegate returning bool for one
        /// SGraphicsAdapter, so the caller supplies the filter; one starts from an adapter, the
        /// other from a display.
        /// </summary>
        List<SGraphicsAdapter> GetAdaptersForGPU(SGraphicsAdapter adapter, AdapterSelector adapterSelector);
        List<SGraphicsAdapter> GetAdaptersForGPU(DisplayInfo display, AdapterSelector adapterSelector);
        /// <summary>
        /// ReadOnlyCollection results cannot be added to or removed from through the returned
        /// wrapper.
        /// </summary>
        ReadOnlyCollection<SGraphicsAdapter> GetActiveAdapters();
        ReadOnlyCollection<SGraphicsAdapter> GetPresentAdapters();
        DisplayInfo GetActiveDisplay(SGraphicsAdapter adapter);
        ReadOnlyCollection<DisplayInfo> GetAdapterDisplays(SGraphicsAdapter sAdapter);
        ReadOnlyCollection<DisplayInfo> GetAllDisplays();
        ReadOnlyCollection<DisplayInfo> GetEnabledDisplays();
        ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex);
        List<int> GetCousinsList(int adapterIndex);
        Mannerism GetManner(SGraphicsAdapter adapter);
        void AutoApply();
        void AutoApplyNoRevert();
        /// <summary>
        /// Because dmModeInfoOut is an out parameter, every implementation must assign it before
        /// returning, whatever the bool result.
        /// </summary>
        bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequstedValue);

        List<SGraphicsAdapter> GetSwapCandidates(SGraphicsAdapter adapter);
        /// <summary>
        /// OnAfterComponentUpdated uses the RequestRevertDialog delegate type, while value changes
        /// use a plain EventHandler.
        /// </summary>
        event RequestRevertDialog OnAfterComponentUpdated;
        event EventHandler OnGraphicsCasteValueChanges;
    }
}
