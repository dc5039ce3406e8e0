/*
 * Keeps the multi-desktop settings in step between a client, a per-user registry key and the
 * desktop manager. DoPut copies a client's five requested values into S. DoApply writes each
 * changed value, posts the registered reload message to the viewport or to the desktop manager,
 * waits, and then rereads. DoRefresh takes four values from the registry and the on/off state from
 * whether a window of class MDClassName exists. The constructor stores the reload message number
 * in a static field of SMDProp.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.MDProp.HydraVision.Shared;
using VELVIVEX.CLI.Caste.HydraVision.Runtime;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.MDProp.HydraVision.Runtime
{
    /// <summary>
    /// Runtime side of the MultiDesk properties: the values HydraVision's MultiDesk reads under HKCU
    /// Software\PRIRETIA\HydraVision2k\MultiDesk (Enabled, DeskCount, MouseWheel, PreserveDisplaySettings, ShowIcon).
    /// Multiple desktops are on while the desktop manager shows its MultiDesk viewport window: Apply writes the
    /// changed values, has the desktop manager (or the viewport) load them again, and waits for the viewport to
    /// come or go.
    /// </summary>
    internal sealed class RT_MDProp : RT_HVAspect, IMDProp
    {
        private static readonly object MyAspectLock = new object();
        private static readonly string HKCUMultiDesk = "Software\\PRIRETIA\\HydraVision2k\\MultiDesk";
        private static readonly string DMClassName = "wcBralatiaDesktop";
        /// <summary>
        /// Serves both as the default and as the fallback passed in when DeskCount is read.
        /// </summary>
        private static readonly int DefaultDeskCount = 9;

        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<bool, Value_bool> EnableMD_Current, EnableMD_Default;
        private readonly Secured<int, Value_int> DeskCount_Current, DeskCount_Default;
        private readonly Secured<bool, Value_bool> Mousewheel_Current, Mousewheel_Default;
        private readonly Secured<bool, Value_bool> PreserveSettings_Current, PreserveSettings_Default;
        private readonly Secured<bool, Value_bool> ShowIcon_Current, ShowIcon_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityEnableMD, UsabilityDeskCount, UsabilityMousewheel, UsabilityPreserveSettings, UsabilityShowIcon;
        private readonly SMDProp S;

        private RT_MDProp(HAdapter adapter, bool nd)
            : base(SMDProp.AspectName, adapter, MyAspectLock)
        {
            NullDriver = nd;
            lock (LockCCAA)
            {
                S = new SMDProp(this, out UsabilityAspect, out HasChanges, out HasUpdated,
                    out EnableMD_Current, out EnableMD_Default, out DeskCount_Current, out DeskCount_Default,
                    out Mousewheel_Current, out Mousewheel_Default, out PreserveSettings_Current, out PreserveSettings_Default,
                    out ShowIcon_Current, out ShowIcon_Default,
                    out UsabilityEnableMD, out UsabilityDeskCount, out UsabilityMousewheel, out UsabilityPreserveSettings, out UsabilityShowIcon, nd);
                Usability usability = new Usability(true);
                UsabilityAspect.SetValue(usability);
                UsabilityEnableMD.SetValue(usability);
                UsabilityDeskCount.SetValue(usability);
                UsabilityMousewheel.SetValue(usability);
                UsabilityPreserveSettings.SetValue(usability);
                UsabilityShowIcon.SetValue(usability);
                EnableMD_Default.SetValue(false);
                DeskCount_Default.SetValue(DefaultDeskCount);
                Mousewheel_Default.SetValue(false);
                PreserveSettings_Default.SetValue(false);
                ShowIcon_Default.SetValue(false);
                // RegisterWindowMessage returns the same number for the same string within a
                // session, so each new instance overwrites the static field with the same value.
                SMDProp.WM_BRALATIA_MULTIVIEW = User32APIs.RegisterWindowMessage(SMDProp.APPIANMESSAGESTRING);
            }
        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            return Add(adapter, new RT_MDProp(adapter, false));
        }

        public void RequestRefresh()
        {
            Refresh();
        }

        protected override void DoApply()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(HKCUMultiDesk))
            {
                // Unlike the grid, each pending flag is read as its value is written; booleans are
                // stored as DWORD 1 or 0, and DeskCount as its int.
                if (S.DeskCountFeature.Control.UnApplied()) { key.SetValue("DeskCount", S.DeskCountFeature.Control.Requested); }
                if (S.MousewheelFeature.Control.UnApplied()) { key.SetValue("MouseWheel", S.MousewheelFeature.Control.Requested ? 1 : 0); }
                if (S.PreserveSettingsFeature.Control.UnApplied()) { key.SetValue("PreserveDisplaySettings", S.PreserveSettingsFeature.Control.Requested ? 1 : 0); }
                if (S.ShowIconFeature.Control.UnApplied()) { key.SetValue("ShowIcon", S.ShowIconFeature.Control.Requested ? 1 : 0); }
                if (S.EnableMDFeature.Control.UnApplied()) { key.SetValue("Enabled", S.EnableMDFeature.Control.Requested ? 1 : 0); }
            }
            // The post and the wait happen only when something is still pending; when nothing has
            // changed, DoApply only rereads.
            if (S.UnApplied())
            {
                // The viewport loads its values again; turning it on or off is the desktop manager's.
                IntPtr viewPort = User32APIs.FindWindow(SMDProp.MDClassName, null);
                // The target is the desktop manager when Enabled is pending or no viewport exists,
                // and otherwise the viewport itself. For example, a desk-count change with the
                // viewport open goes to the viewport, while switching on from off goes to the
                // desktop manager.
                IntPtr window = S.EnableMDFeature.Control.UnApplied() || viewPort == IntPtr.Zero ? User32APIs.FindWindow(DMClassName, null) : viewPort;
                if (window != IntPtr.Zero)
                {
                    User32APIs.PostMessage(window, SMDProp.WM_BRALATIA_MULTIVIEW, 0, 0);
                    // Waits on the viewport class with the requested on/off state, even when only
                    // another value changed.
                    WaitForWindow(SMDProp.MDClassName, null, S.EnableMDFeature.Control.Requested);
                }
                // Set whenever changes were pending, even if no window was found and nothing was
                // posted.
                HasChanges.Dirty = true;
            }
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(HKCUMultiDesk))
            {
                // DeskCount is taken as stored, with no range check; each of the three booleans is
                // on only when its stored value is exactly 1.
                DeskCount_Current.SetValue(Value(key, "DeskCount", DefaultDeskCount));
                Mousewheel_Current.SetValue(Value(key, "MouseWheel", 0) == 1);
                PreserveSettings_Current.SetValue(Value(key, "PreserveDisplaySettings", 0) == 1);
                ShowIcon_Current.SetValue(Value(key, "ShowIcon", 0) == 1);
            }
            // As with the grid, "enabled" means the viewport window exists, whatever the Enabled
            // registry value says.
            EnableMD_Current.SetValue(User32APIs.FindWindow(SMDProp.MDClassName, null) != IntPtr.Zero);
            DoCancel();
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            // The client must be an SMDProp; anything else, null included, is reported as a null
            // argument.
            SMDProp client = clientSAspect as SMDProp;
            if (client == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SMDProp");
            }
            S.EnableMDFeature.Control.Requested = client.EnableMDFeature.Control.Requested;
            S.DeskCountFeature.Control.Requested = client.DeskCountFeature.Control.Requested;
            S.MousewheelFeature.Control.Requested = client.MousewheelFeature.Control.Requested;
            S.PreserveSettingsFeature.Control.Requested = client.PreserveSettingsFeature.Control.Requested;
            S.ShowIconFeature.Control.Requested = client.ShowIconFeature.Control.Requested;
        }

        protected override SAspect State
        {
            get { return S; }
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Gives out a new SMDProp made from S, while State hands the base S itself.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SMDProp(S);
        }
    }
}
