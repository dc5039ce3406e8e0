/*
 * Keeps the grid's settings in step between a client, a per-user registry key and the running grid
 * window. DoPut copies a client's requested values into S. DoApply writes each changed value to
 * the registry, posts each setting change to the grid window, and for the on/off switch asks the
 * desktop manager to reload and then waits; it ends by calling DoRefresh. DoRefresh reads the
 * registry, and whether the grid window exists, back into the current values.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.Grid.HydraVision.Shared;
using VELVIVEX.CLI.Caste.HydraVision.Runtime;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Grid.HydraVision.Runtime
{
    /// <summary>
    /// Runtime side of HydraGrid: the values the grid reads under HKCU Software\PRIRETIA\HydraVision2k\HydraGrid
    /// (Enabled, ShowWhileMoving, ShowIcon, PresetLayout). The grid is on while its window (titled
    /// SHydraGrid.GridTitleGUID) is there: Apply writes the changed values, has the desktop manager load them to
    /// turn the grid on or off and waits for the window, and hands each other change to the grid as its
    /// SHydraGrid.Grid_Commands command.
    /// </summary>
    internal sealed class RT_HydraGrid : RT_HVAspect, IHydraGrid
    {
        /// <summary>
        /// Static, so every instance hands the same object to the base as its aspect lock.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        private static readonly string HKCUHydraGrid = "Software\\PRIRETIA\\HydraVision2k\\HydraGrid";
        private static readonly string DMClassName = "wcBralatiaDesktop";
        private static readonly string APPIANMESSAGESTRING = "WM_BRALATIA_MULTIVIEW";
        /// <summary>
        /// Posted straight to the grid window, while the desktop manager's message is registered by
        /// name when it is used; the third argument carries the new value and the fourth the
        /// Grid_Commands value naming the setting.
        /// </summary>
        private static readonly int XGRID_CHANGE_STATUS = 0x8058;

        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<bool, Value_bool> ShowGrid_Current, ShowGrid_Default, ShowIcon_Current, ShowIcon_Default, EnableGrid_Current, EnableGrid_Default;
        private readonly Secured<int, Value_int> PresetLayout_Current, PresetLayout_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityShowGrid, UsabilityShowIcon, UsabilityEnableGrid, UsabilityPresetLayout;
        private readonly SHydraGrid S;

        /// <summary>
        /// The readonly Secured fields can be filled through out parameters only because this is
        /// the constructor; nd is stored as NullDriver first and also passed to SHydraGrid.
        /// </summary>
        private RT_HydraGrid(HAdapter adapter, bool nd)
            : base(SHydraGrid.AspectName, adapter, MyAspectLock)
        {
            NullDriver = nd;
            lock (LockCCAA)
            {
                S = new SHydraGrid(this, out UsabilityAspect, out HasChanges, out HasUpdated,
                    out ShowGrid_Current, out ShowGrid_Default, out ShowIcon_Current, out ShowIcon_Default,
                    out EnableGrid_Current, out EnableGrid_Default, out PresetLayout_Current, out PresetLayout_Default,
                    out UsabilityShowGrid, out UsabilityShowIcon, out UsabilityEnableGrid, out UsabilityPresetLayout, nd);
                // One Usability built with true is shared by the aspect and all four features, and
                // the three boolean defaults are false.
                Usability usability = new Usability(true);
                UsabilityAspect.SetValue(usability);
                UsabilityShowGrid.SetValue(usability);
                UsabilityShowIcon.SetValue(usability);
                UsabilityEnableGrid.SetValue(usability);
                UsabilityPresetLayout.SetValue(usability);
                ShowGrid_Default.SetValue(false);
                ShowIcon_Default.SetValue(false);
                EnableGrid_Default.SetValue(false);
            }
        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            return Add(adapter, new RT_HydraGrid(adapter, false));
        }

        public void RequestRefresh()
        {
            Refresh();
        }

        protected override void DoApply()
        {
            // All four pending flags are taken once, before anything is written, so the same set
            // of changes decides both the registry writes and the messages below.
            bool showGrid = S.ShowGridFeature.Control.UnApplied(), showIcon = S.ShowIconFeature.Control.UnApplied();
            bool presetLayout = S.PresetLayoutFeature.Control.UnApplied(), enableGrid = S.EnableGridFeature.Control.UnApplied();
            // CreateSubKey opens the key or creates it when absent, so the first apply on a fresh
            // profile still has somewhere to write; ints, including the 1 or 0 used for booleans,
            // are stored as DWORD values.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HKCUHydraGrid))
            {
                if (showGrid) { key.SetValue("ShowWhileMoving", S.ShowGridFeature.Control.Requested ? 1 : 0); }
                if (showIcon) { key.SetValue("ShowIcon", S.ShowIconFeature.Control.Requested ? 1 : 0); }
                if (presetLayout) { key.SetValue("PresetLayout", S.PresetLayoutFeature.Control.Requested); }
                if (enableGrid) { key.SetValue("Enabled", S.EnableGridFeature.Control.Requested ? 1 : 0); }
            }
            // The values are in the registry once the key is closed; then the grid is told.
            IntPtr grid = User32APIs.FindWindow(null, SHydraGrid.GridTitleGUID);
            // Each changed setting is its own message; for example, turning the icon on posts 1
            // with GRIDCMD_SHOWICON. The on/off switch has no grid message and goes through the
            // desktop manager below.
            if (showGrid) { User32APIs.PostMessage(grid, XGRID_CHANGE_STATUS, S.ShowGridFeature.Control.Requested ? 1 : 0, (int)SHydraGrid.Grid_Commands.GRIDCMD_SHOWMOVE); }
            if (showIcon) { User32APIs.PostMessage(grid, XGRID_CHANGE_STATUS, S.ShowIconFeature.Control.Requested ? 1 : 0, (int)SHydraGrid.Grid_Commands.GRIDCMD_SHOWICON); }
            if (presetLayout) { User32APIs.PostMessage(grid, XGRID_CHANGE_STATUS, S.PresetLayoutFeature.Control.Requested, (int)SHydraGrid.Grid_Commands.GRIDCMD_PRESETLAYOUT); }
            if (enableGrid)
            {
                // With no desktop manager window, the Enabled value is only written: no reload is
                // asked for and nothing is waited on.
                IntPtr desktopManager = User32APIs.FindWindow(DMClassName, null);
                if (desktopManager != IntPtr.Zero)
                {
                    // RegisterWindowMessage returns the same number in every process that
                    // registers the same string, which is how the desktop manager recognises this
                    // request.
                    User32APIs.PostMessage(desktopManager, User32APIs.RegisterWindowMessage(APPIANMESSAGESTRING), 0, 0);
                    WaitForWindow(null, SHydraGrid.GridTitleGUID, S.EnableGridFeature.Control.Requested);
                }
            }
            // Runs after the messages and the wait; DoRefresh then rereads every current value
            // whether or not HasChanges was marked.
            if (S.UnApplied())
            {
                HasChanges.Dirty = true;
            }
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            // Each value is compared with 1 and 0 is passed as its default, so any other stored
            // value reads as off; the preset layout's default is LAYOUT_UNKNOWN.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(HKCUHydraGrid))
            {
                ShowGrid_Current.SetValue(Value(key, "ShowWhileMoving", 0) == 1);
                ShowIcon_Current.SetValue(Value(key, "ShowIcon", 0) == 1);
                PresetLayout_Current.SetValue(Value(key, "PresetLayout", (int)PresetLayout_Control.Grid_PresetLayouts.LAYOUT_UNKNOWN));
            }
            // On or off comes from the window's presence, not the Enabled value: Enabled stored as
            // 1 with no grid window running still reads back as false.
            EnableGrid_Current.SetValue(User32APIs.FindWindow(null, SHydraGrid.GridTitleGUID) != IntPtr.Zero);
            DoCancel();
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            // The client must be an SHydraGrid; anything else, null included, is reported as a
            // null argument.
            SHydraGrid client = clientSAspect as SHydraGrid;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SHydraGrid");
            }
            S.ShowGridFeature.Control.Requested = client.ShowGridFeature.Control.Requested;
            S.ShowIconFeature.Control.Requested = client.ShowIconFeature.Control.Requested;
            S.EnableGridFeature.Control.Requested = client.EnableGridFeature.Control.Requested;
            S.PresetLayoutFeature.Control.Requested = client.PresetLayoutFeature.Control.Requested;
        }

        protected override SAspect State
        {
            get { return S; }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Gives out a new SHydraGrid made from S, while State hands the base S itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SHydraGrid(S);
        }
    }
}
