/*
 * Keeps dialog placement, position memory and five modifier-key settings in the HKCUHydraVision
 * key under the current user, and tracks whether the desktop manager window is running. The
 * constructor builds SSettings, which hands its secured current and default slots back through out
 * fields, then marks everything usable and sets the defaults. DoApply writes only the requested
 * values that are not yet applied, posts notices to the desktop manager and grid windows, and
 * passes an EnableDM request to the SDeskMan aspect. It then calls DoRefresh, which reloads every
 * current value from the registry and from the window's presence.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.Settings.HydraVision.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.HydraVision.Runtime;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.Settings.HydraVision.Runtime
{
    /// <summary>
    /// Runtime side of the HydraVision settings: the desktop manager's dialog placement and application position
    /// memory (the values the Desktop Manager aspect keeps under HKCU Software\PRIRETIA\HydraVision2k) and the
    /// modifier keys (SSettings.KeyAccelerators) of attach-to-grid and of the four maximise commands, kept there
    /// too. The desktop manager is on while its window is there: a change of EnableDM is the Desktop Manager
    /// aspect's to apply. A new attach-to-grid key is also handed to the grid window.
    /// </summary>
    internal sealed class RT_Settings : RT_HVAspect, ISettings
    {
        /// <summary>
        /// Static, so every instance hands the same lock object to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        private static readonly string HKCUHydraVision = "Software\\PRIRETIA\\HydraVision2k";
        /// <summary>
        /// Message number posted to the grid window in DoApply, with the new key as wParam and
        /// SSettings.GRIDCMD_ATTACHKEY as lParam.
        /// </summary>
        private static readonly int XGRID_CHANGE_STATUS = 0x8058;

        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<bool, Value_bool> EnableDM_Current, EnableDM_Default, DialogPositionEnabled_Current, DialogPositionEnabled_Default, PreserveAPS_Current, PreserveAPS_Default;
        private readonly Secured<int, Value_int> DialogPositionControl_Current, DialogPositionControl_Default, DialogMonitorNumber_Current, DialogMonitorNumber_Default;
        private readonly Secured<int, Value_int> KeyAttachToGrid_Current, KeyAttachToGrid_Default, KeyMaxToDisplay_Current, KeyMaxToDisplay_Default,
            KeyMaxToCorners_Current, KeyMaxToCorners_Default, KeyMaxToDesktop_Current, KeyMaxToDesktop_Default, KeyMaxToMain_Current, KeyMaxToMain_Default;
        /// <summary>
        /// One usability slot for each of the ten features, filled in order by the SSettings
        /// constructor.
        /// </summary>
        private readonly Secured<Usability, Value_Usability>[] UsabilityFeatures = new Secured<Usability, Value_Usability>[10];
        private readonly SSettings S;

        private RT_Settings(HAdapter adapter, bool nd)
            : base(SSettings.AspectName, adapter, MyAspectLock)
        {
            NullDriver = nd;
            // All out slots, HasChanges and HasUpdated are assigned, and their first values set,
            // inside the one lock.
            lock (LockCCAA)
            {
                S = new SSettings(this, out UsabilityAspect, out HasChanges, out HasUpdated,
                    out EnableDM_Current, out EnableDM_Default, out DialogPositionEnabled_Current, out DialogPositionEnabled_Default,
                    out DialogPositionControl_Current, out DialogPositionControl_Default, out DialogMonitorNumber_Current, out DialogMonitorNumber_Default,
                    out PreserveAPS_Current, out PreserveAPS_Default, out KeyAttachToGrid_Current, out KeyAttachToGrid_Default,
                    out KeyMaxToDisplay_Current, out KeyMaxToDisplay_Default, out KeyMaxToCorners_Current, out KeyMaxToCorners_Default,
                    out KeyMaxToDesktop_Current, out KeyMaxToDesktop_Default, out KeyMaxToMain_Current, out KeyMaxToMain_Default,
                    out UsabilityFeatures[0], out UsabilityFeatures[1], out UsabilityFeatures[2], out UsabilityFeatures[3], out UsabilityFeatures[4],
                    out UsabilityFeatures[5], out UsabilityFeatures[6], out UsabilityFeatures[7], out UsabilityFeatures[8], out UsabilityFeatures[9], nd);
                // One Usability instance is set on the aspect and all ten features, so each starts
                // out usable.
                Usability usability = new Usability(true);
                UsabilityAspect.SetValue(usability);
                Array.ForEach(UsabilityFeatures, u => u.SetValue(usability));
                // RegisterWindowMessage gives the same number for the same string anywhere in the
                // session, so each new instance stores an equal value in the static field.
                SSettings.WM_BRALATIA_MULTIVIEW = User32APIs.RegisterWindowMessage(SSettings.APPIANMESSAGESTRING);
                // As the Desktop Manager aspect has them.
                EnableDM_Default.SetValue(true);
                DialogPositionEnabled_Default.SetValue(true);
                DialogPositionControl_Default.SetValue(0);
                DialogMonitorNumber_Default.SetValue(0);
                PreserveAPS_Default.SetValue(false);
                // All five key defaults get the same value, KEY_NONE.
                foreach (Secured<int, Value_int> key in new[] { KeyAttachToGrid_Default, KeyMaxToDisplay_Default, KeyMaxToCorners_Default, KeyMaxToDesktop_Default, KeyMaxToMain_Default })
                {
                    key.SetValue((int)SSettings.KeyAccelerators.KEY_NONE);
                }
            }
        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            // Adds a new instance with nd false on every call; the filter and the two lists are
            // not read.
            return Add(adapter, new RT_Settings(adapter, false));
        }

        /// <summary>
        /// Notes under HKCU ...\HydraVision2k SLSActive whether an adapter of the Graphics caste shows a single
        /// large surface (Eyefinity), as the desktop manager's pages read it.
        /// </summary>
        public void CheckForSLS()
        {
            bool active = false;
            // With no IRTComponent, or no Graphics caste, graphics is null, the loop never runs
            // and 0 is written.
            SCaste graphics = IRTComponent == null ? null : IRTComponent.GetSCaste(SGraphicsCaste.CasteName);
            for (int i = 0; graphics != null && i < graphics.ICaste.GetNumberOfAdapters(); i++)
            {
                SGraphicsAdapter adapter = graphics.ICaste.GetSAdapter(i) as SGraphicsAdapter;
                // |= makes one active adapter enough. An adapter that is not an SGraphicsAdapter
                // counts as inactive.
                active |= adapter != null && adapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current;
            }
            // CreateSubKey opens the key or creates it, so the write succeeds even on first use.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HKCUHydraVision))
            {
                key.SetValue("SLSActive", active ? 1 : 0);
            }
        }

        protected override void DoApply()
        {
            // Only unapplied requests are written. Booleans are stored as 1 or 0, and PreserveAPS
            // is stored under the name PositionMemory.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HKCUHydraVision))
            {
                if (S.DialogPositionEnabledFeature.Control.UnApplied()) { key.SetValue("DialogPositionEnabled", S.DialogPositionEnabledFeature.Control.Requested ? 1 : 0); }
                if (S.DialogPositionControlFeature.Control.UnApplied()) { key.SetValue("DialogPositionControl", S.DialogPositionControlFeature.Control.Requested); }
                if (S.DialogMonitorNumberFeature.Control.UnApplied()) { key.SetValue("DialogMonitorNumber", S.DialogMonitorNumberFeature.Control.Requested); }
                if (S.PreserveAPSFeature.Control.UnApplied()) { key.SetValue("PositionMemory", S.PreserveAPSFeature.Control.Requested ? 1 : 0); }
                if (S.KeyAttachToGridFeature.Control.UnApplied()) { key.SetValue("KeyAttachToGrid", S.KeyAttachToGridFeature.Control.Requested); }
                if (S.KeyMaxToDisplayFeature.Control.UnApplied()) { key.SetValue("KeyMaxToDisplay", S.KeyMaxToDisplayFeature.Control.Requested); }
                if (S.KeyMaxToCornersFeature.Control.UnApplied()) { key.SetValue("KeyMaxToCorners", S.KeyMaxToCornersFeature.Control.Requested); }
                if (S.KeyMaxToDesktopFeature.Control.UnApplied()) { key.SetValue("KeyMaxToDesktop", S.KeyMaxToDesktopFeature.Control.Requested); }
                if (S.KeyMaxToMainFeature.Control.UnApplied()) { key.SetValue("KeyMaxToMain", S.KeyMaxToMainFeature.Control.Requested); }
            }
            // The desktop manager is found by window class and told through the registered message
            // to read the key again. If it is not running, nothing is posted.
            IntPtr desktopManager = User32APIs.FindWindow(SSettings.DMClassName, null);
            if (desktopManager != IntPtr.Zero)
            {
                User32APIs.PostMessage(desktopManager, SSettings.WM_BRALATIA_MULTIVIEW, 0, 0);
            }
            // Current values are reloaded only by DoRefresh at the end, so this UnApplied test
            // still sees the state from before the registry writes. The grid is told only when its
            // key changed and its window exists.
            IntPtr grid = User32APIs.FindWindow(null, SSettings.GridTitleGUID);
            if (S.KeyAttachToGridFeature.Control.UnApplied() && grid != IntPtr.Zero)
            {
                User32APIs.PostMessage(grid, XGRID_CHANGE_STATUS, S.KeyAttachToGridFeature.Control.Requested, SSettings.GRIDCMD_ATTACHKEY);
            }
            if (S.EnableDMFeature.Control.UnApplied())
            {
                // The SDeskMan aspect is found by instance name on the same adapter, and the
                // request goes through its Get, Put and Apply. If that aspect is missing, or its
                // Get is not an SDeskMan, the EnableDM request is dropped without notice.
                RTAspect deskMan = Adapter.AspectList.Find(a => a.InstanceName == SDeskMan.AspectName) as RTAspect;
                SDeskMan state = deskMan == null ? null : deskMan.Get() as SDeskMan;
                if (state != null)
                {
                    state.EnableDMFeature.Control.Requested = S.EnableDMFeature.Control.Requested;
                    deskMan.Put(state);
                    deskMan.Apply();
                }
            }
            // Tested before DoRefresh reloads the current values, so HasChanges is flagged
            // whenever any request differed from what had been read.
            if (S.UnApplied())
            {
                HasChanges.Dirty = true;
            }
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(HKCUHydraVision))
            {
                // Each default passed to Value agrees with the Default set in the constructor:
                // DialogPositionEnabled 1 against true, PositionMemory 0 against false,
                // DialogPositionControl and DialogMonitorNumber 0.
                DialogPositionEnabled_Current.SetValue(Value(key, "DialogPositionEnabled", 1) == 1);
                DialogPositionControl_Current.SetValue(Value(key, "DialogPositionControl", 0));
                DialogMonitorNumber_Current.SetValue(Value(key, "DialogMonitorNumber", 0));
                PreserveAPS_Current.SetValue(Value(key, "PositionMemory", 0) == 1);
                KeyAttachToGrid_Current.SetValue(Value(key, "KeyAttachToGrid", 0));
                KeyMaxToDisplay_Current.SetValue(Value(key, "KeyMaxToDisplay", 0));
                KeyMaxToCorners_Current.SetValue(Value(key, "KeyMaxToCorners", 0));
                KeyMaxToDesktop_Current.SetValue(Value(key, "KeyMaxToDesktop", 0));
                KeyMaxToMain_Current.SetValue(Value(key, "KeyMaxToMain", 0));
            }
            // EnableDM is never read from the registry; it is true exactly while a window of
            // SSettings.DMClassName exists.
            EnableDM_Current.SetValue(User32APIs.FindWindow(SSettings.DMClassName, null) != IntPtr.Zero);
            DoCancel();
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            SSettings client = clientSAspect as SSettings;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SSettings");
            }
            // Features are matched by index, so client and S must list the same features in the
            // same order. Only Writeables[0] of each feature is copied.
            for (int i = 0; i < S.Features.Length; i++)
            {
                S.Features[i].Writeables[0].SetRequestedValue(client.Features[i].Writeables[0].GetRequestedValue());
            }
        }

        protected override SAspect State
        {
            // Hands out S itself, whereas DoGet hands out a copy.
            get { return S; }
        }

        public static void Cleanup()
        {
        }

        protected override SCCAA DoGet()
        {
            // Built with the SSettings copy constructor, so callers receive a separate object
            // rather than S.
            return new SSettings(S);
        }
    }
}
