/*
 * Declares two internal interfaces for a WinForms display-management UI: one turns any object into
 * a drop-down menu, the other is the context the UI uses to query displays and adapters, request
 * changes by adapter index and subscribe to events. The context hands out the menu provider
 * through GetMenuProvider. Most lookups are offered for both DisplayInfo and SGraphicsAdapter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.SYBEFEN.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// Having no access modifier, this interface and the one below are internal to their assembly.
    /// </summary>
    interface IContextMenuProvider
	{
		/// <summary>
		/// The parameter is typed Object, so implementations must check its runtime type
		/// themselves.
		/// </summary>
		System.Windows.Forms.ToolStripDropDown GetContextMenu(Object o);
	}
	interface IDisplayManagerContext
	{
        void                    Replace(DisplayInfo display, SGraphicsAdapter adapter);
        DisplayInfo             GetActiveDisplay(SGraphicsAdapter adapter);
        /// <summary>
        /// This and the next method return List, so callers get collections they can modify.
        /// </summary>
        List<DisplayInfo>       GetCandidatesForClone(DisplayInfo displayInfo);
        List<SGraphicsAdapter>  GetCandidatesForReplacement(DisplayInfo displayInfo);
        SGraphicsAdapter        GetAdapter(DisplayInfo displayInfo);
        /// <summary>
        /// This overload and the next differ only in their first parameter, an adapter or a
        /// display.
        /// </summary>
        List<SGraphicsAdapter>  GetAdaptersForGPU(SGraphicsAdapter adapter, AdapterSelector adapterSelector);
        List<SGraphicsAdapter>  GetAdaptersForGPU(DisplayInfo display, AdapterSelector adapterSelector);
		void                    InvokeActivity( string         activityName );
        bool                    ApplicationModalState   { get; set; }
		IContextMenuProvider    GetMenuProvider();
        void                    AddToolTip(Control control, String text);
		
		event EventHandler      OnGraphicsCasteValueChanges;
        event CLI.Component.Dashboard.Shared.RequestRevertDialog OnAfterComponentUpdated;

        /// <summary>
        /// These ReadOnlyCollection results offer no add or remove methods to callers.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> GetAvailableDisplays();
        void IdentifyDisplay(DisplayInfo displayInfo);
        void DetectDisplays();

        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> GetAdapterDisplays(SGraphicsAdapter sAdapter);
        SGraphicsAdapter GetAdapterForEnabledDisplay(DisplayInfo displayInfo);
        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> GetAllDisplays();
        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> GetEnabledDisplays();
        /// <summary>
        /// This overload takes an int adapter index, the same kind of key the Request methods use.
        /// </summary>
        System.Collections.ObjectModel.ReadOnlyCollection<DisplayInfo> GetEnabledDisplays(int adapterIndex);
        System.Collections.ObjectModel.ReadOnlyCollection<SGraphicsAdapter> GetActiveAdapters();
        System.Collections.ObjectModel.ReadOnlyCollection<SGraphicsAdapter> GetPresentAdapters();

        /// <summary>
        /// Being an out parameter, dmModeInfoOut must be assigned by every implementation before it
        /// returns normally.
        /// </summary>
        bool RequestRecalculateDisplayArrangement(List<DMInfo> dmModeInfoIn, out List<DMInfo> dmModeInfoOut, bool changeRequstedValue);
        void RequestSetPrimaryLater(int adapterIndex);
        void RequestToActivateLater(int adapterIndex);
        void RequestToDeactivateLater(int adapterIndex);
        List<int> GetCousinsList(int adapterIndex);
        void AutoApply();
        bool IsAdapterPrimary(SGraphicsAdapter adapter);

        Mannerism GetManner(SGraphicsAdapter adapter);
        void SwapTwoDesktopsWithSettings(SGraphicsAdapter adapter);
        void SwapTwoDesktopsOrderOnly(SGraphicsAdapter adapter);
        DMInfo GetDMInfo(SGraphicsAdapter adapter);
        void Restore();
        void Keep();
        bool IsRestoreAvailable();
    }
}
