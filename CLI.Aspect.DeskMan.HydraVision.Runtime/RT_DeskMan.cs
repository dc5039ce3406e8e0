/*
 * Keeps a desktop manager's settings in step between the runtime feature model and the per-user
 * registry, and starts or stops the manager process to match an enable request. The constructor
 * builds the shared SDeskMan state, which hands back Secured handles for each feature's current
 * and default value, and finds the engine executable under the machine key. Clients change
 * Requested values on a DoGet copy and return it through DoPut. DoApply writes unapplied requests,
 * posts a reload message, launches or closes the manager, then calls DoRefresh. DoRefresh reads
 * the real state back and ends with DoCancel, dropping any request the real state does not
 * reflect.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.HydraVision.Shared;
using VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Shared;

// ReSharper disable once CheckNamespace
namespace VELVIVEX.CLI.Aspect.DeskMan.HydraVision.Runtime
{
    /// <summary>
    /// Runtime aspect for the desktop manager: every feature value lives in the SDeskMan instance
    /// S, and the Secured fields below are handles into that instance, so setting one of them
    /// changes what S reports.
    /// </summary>
    internal sealed class RT_DeskMan : RTAspect, IDeskMan
    {
        #region Private

        #region RT interface variables
        /// <summary>
        /// Expected length of S.Features; Check throws when SDeskMan exposes a different count, so
        /// adding a feature means changing this number too.
        /// </summary>
        private static readonly int                     nFeatures                       = 8;
        /// <summary>
        /// Each feature has a Usability handle, a Current handle filled from the registry or window
        /// state by DoRefresh, and a Default handle set once in the constructor and used by
        /// DoFactory.
        /// </summary>
        private readonly        Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly        Secured<Usability, Value_Usability> UsabilityEnableDM;
        private readonly        Secured<bool, Value_bool> EnableDM_Current;
        private readonly        Secured<bool, Value_bool> EnableDM_Default;
        private readonly        Secured<Usability, Value_Usability> UsabilitySingleWindowMode;
        private readonly        Secured<bool, Value_bool> SingleWindowMode_Current;
        private readonly        Secured<bool, Value_bool> SingleWindowMode_Default;
        private readonly        Secured<Usability, Value_Usability> UsabilityMaximizeButtonControl;
        private readonly        Secured<int, Value_int> MaximizeButtonControl_Current;
        private readonly        Secured<int, Value_int> MaximizeButtonControl_Default;
        private readonly        Secured<Usability, Value_Usability> UsabilityChildMaxEnabled;
        private readonly        Secured<bool, Value_bool>   ChildMaxEnabled_Current;
        private readonly        Secured<bool, Value_bool>   ChildMaxEnabled_Default;
        private readonly        Secured<Usability, Value_Usability> UsabilityDialogPositionEnabled;
        private readonly        Secured<bool, Value_bool> DialogPositionEnabled_Current;
        private readonly        Secured<bool, Value_bool> DialogPositionEnabled_Default;
        private readonly        Secured<Usability, Value_Usability>             UsabilityDialogPositionControl;
        private readonly        Secured<int, Value_int>      DialogPositionControl_Current;
        private readonly        Secured<int, Value_int>      DialogPositionControl_Default;
        private readonly        Secured<Usability, Value_Usability>                       UsabilityDialogMonitorNumber;
        private readonly        Secured<int, Value_int>                 DialogMonitorNumber_Current;
        private readonly        Secured<int, Value_int>                 DialogMonitorNumber_Default;
        private readonly        Secured<Usability, Value_Usability> UsabilityPreserveAPS;
        private readonly        Secured<bool, Value_bool>   PreserveAPS_Current;
        private readonly        Secured<bool, Value_bool>   PreserveAPS_Default;
        /// <summary>
        /// Live aspect state; DoRealGet returns it directly, while DoGet and PreNotify hand out
        /// copies.
        /// </summary>
        private readonly        SDeskMan                S;
        #endregion

        #region Global references
        /// <summary>
        /// Static, so every instance passes the same lock object to the base class.
        /// </summary>
        private static readonly object      MyAspectLock                        = new object();
        #endregion

        #region Local references
        /// <summary>
        /// Per-user registry key, opened under HKEY_CURRENT_USER, that holds the manager's
        /// settings; DoApply writes it and DoRefresh reads it.
        /// </summary>
        private static readonly string      HKCUHydraVision                     = "Software\\PRIRETIA\\HydraVision2k\\";
        /// <summary>
        /// Registry value names, one per registry-backed feature; the enable feature has none
        /// because its state is whether the manager's window exists.
        /// </summary>
        private static readonly string      SingleWindowMode                    = "SingleWindowMode";
        private static readonly string      MaximizeButtonControl               = "MaximizeButtonControl";
        private static readonly string      ChildMaxEnabled                     = "ChildMaxEnabled";
        private static readonly string      DialogPositionEnabled               = "DialogPositionEnabled";
        private static readonly string      DialogPositionControl               = "DialogPositionControl";
        private static readonly string      DialogMonitorNumber                 = "DialogMonitorNumber";
        /// <summary>
        /// The PreserveAPS feature is stored under this value name, not under a name of its own.
        /// </summary>
        private static readonly string      PositionMemory                      = "PositionMemory";
        #endregion

        #region INI references
        /// <summary>
        /// Read once in the constructor; when true it forces the DialogPositionControl default to 1
        /// both in the Default handle and when DoRefresh seeds a missing registry value.
        /// </summary>
        private readonly        bool        EnableShowAtCursor;
        /// <summary>
        /// Set in the constructor from the settings read; it picks the enable default, the
        /// first-launch flag and the fallback DialogPositionControl value.
        /// </summary>
        private                 bool        DoNotEnableDMbyDefault;
        private readonly        string      AspectName;         
        private readonly        string      InstanceName_;
        private readonly        string      DialogControl;        
        private readonly        string      ShowAtCursor;
        private readonly        string      DM_AspectName;         
        private readonly        string      DM_InstanceName_;
        private readonly        string      DM_Enable;
        private readonly        string      DM_OnByDefault;         
        private readonly        string      DM_False;
        #endregion

        #region Predefined variables
        /// <summary>
        /// Seconds DoApply waits for the manager window to appear after launch or vanish after
        /// close; 15 × 10,000,000 ticks gives a limit of 150,000,000 ticks.
        /// </summary>
        private static readonly int         LoadUnloadTimeOut                   = 15;
        #endregion

        #region Constructor
        private RT_DeskMan(HAdapter adapter, bool nd)
            : base(SDeskMan.AspectName, adapter, MyAspectLock, SHVCaste.CasteName)
        {
            // Assigned before the lock and before SDeskMan is built, and the same flag is also
            // passed into SDeskMan.
            NullDriver = nd; // a prerequisite for everything else

            lock (LockCCAA)
            {
                // SDeskMan fills every out parameter with a handle into its own state, which is
                // why the readonly Secured fields can be assigned here and stay tied to S.
                S = new SDeskMan(this, out UsabilityAspect, out HasChanges, out HasUpdated,

                    out EnableDM_Current,           out EnableDM_Default,
                    out SingleWindowMode_Current,   out SingleWindowMode_Default,
                    out MaximizeButtonControl_Current,out MaximizeButtonControl_Default,
                    out ChildMaxEnabled_Current,    out ChildMaxEnabled_Default,
                    out DialogPositionEnabled_Current,out DialogPositionEnabled_Default,     
                    out DialogPositionControl_Current, out DialogPositionControl_Default,
                    out DialogMonitorNumber_Current, out DialogMonitorNumber_Default,
                    out PreserveAPS_Current,        out PreserveAPS_Default,

                    out UsabilityEnableDM,
                    out UsabilitySingleWindowMode,
                    out UsabilityMaximizeButtonControl,
                    out UsabilityChildMaxEnabled,
                    out UsabilityDialogPositionEnabled,
                    out UsabilityDialogPositionControl,
                    out UsabilityDialogMonitorNumber,
                    out UsabilityPreserveAPS,
                    nd);
                
                // One Usability instance is shared by the aspect and all eight features, so every
                // feature starts as usable.
                var U = new Usability(true); // feature is enabled and can be exercised
                
                UsabilityAspect.SetValue(U);
                UsabilityEnableDM.SetValue(U);
                UsabilitySingleWindowMode.SetValue(U);
                UsabilityMaximizeButtonControl.SetValue(U);
                UsabilityChildMaxEnabled.SetValue(U);
                UsabilityDialogPositionEnabled.SetValue(U);
                UsabilityDialogPositionControl.SetValue(U);
                UsabilityDialogMonitorNumber.SetValue(U);
                UsabilityPreserveAPS.SetValue(U);

                // The enable setting is found by aspect, instance and key names, and
                // DM_OnByDefault is the value name passed to ReadSetting.
                string[]    SSName      = {DM_AspectName, DM_InstanceName_, DM_Enable};
                string      strSSEnable = LOG.Foundation.Private.Settings.ReadSetting(SSName, DM_OnByDefault);

                // True only for a non-empty setting equal to DM_False ignoring case; a missing or
                // empty setting, or any other text, leaves the manager enabled by default.
                DoNotEnableDMbyDefault  = !String.IsNullOrEmpty(strSSEnable) && strSSEnable.Equals(DM_False, StringComparison.InvariantCultureIgnoreCase);

                // The enable default and the static first-launch flag always agree: off by default
                // means no forced launch in DoApply.
                if (DoNotEnableDMbyDefault)
                {
                    EnableDM_Default.SetValue(false);
                    LaunchForTheFirstTime   = false;    // This flag is reserved for AES cases
                }
                else
                {
                    EnableDM_Default.SetValue(true);
                    LaunchForTheFirstTime   = true;     // This flag is reserved for AES cases
                }

                // Fixed defaults that do not depend on settings; DoFactory restores these when a
                // feature is not at default.
                SingleWindowMode_Default.SetValue(false);
                MaximizeButtonControl_Default.SetValue(0);
                ChildMaxEnabled_Default.SetValue(false);
                DialogPositionEnabled_Default.SetValue(true);

                string[]    SShowAtCursor   = {AspectName, InstanceName_, DialogControl};
                // Convert.ToBoolean accepts "True" or "False" in any case; other text makes it
                // throw FormatException.
                EnableShowAtCursor          = Convert.ToBoolean(LOG.Foundation.Private.Settings.ReadSetting(SShowAtCursor, ShowAtCursor));

                // Change the default of DialogPositionControl according to SHOW_DIALOG_AT_CURSOR, but do not
                // change anything else. This patch is reserved for the AES purpose.
                if (EnableShowAtCursor)
                    DialogPositionControl_Default.SetValue(1); // Show in the center of the display at which cursor is currently
                else
                {
                    // Example: show-at-cursor off and manager off by default gives default 3;
                    // show-at-cursor off and manager on gives 0; show-at-cursor on always gives 1.
                    if (DoNotEnableDMbyDefault)
                        DialogPositionControl_Default.SetValue(3); // Remember the last position
                    else
                        DialogPositionControl_Default.SetValue(0); // Always show in the center of the primary display
                }

                DialogMonitorNumber_Default.SetValue(0);
                PreserveAPS_Default.SetValue(false);
                // RegisterWindowMessage returns the same message number to every process that
                // registers the same string, which lets DoApply and DoRefresh post a reload
                // request the running manager recognises.
                SDeskMan.WM_BRALATIA_MULTIVIEW = User32APIs.RegisterWindowMessage(SDeskMan.APPIANMESSAGESTRING);
                
                // Locate the Desktop Manager's engine
                try
                {
                    // IntPtr.Size is 8 in a 64-bit process, so the machine key is read under
                    // Wow6432Node there and directly under software in a 32-bit process.
                    string SubKey = (8 == IntPtr.Size ? "software\\Wow6432Node" : "software") + HVInstallPath;
                    // Opened read-only; a missing key returns null and leaves DMEngine at its
                    // static fallback path.
                    var hk = Registry.LocalMachine.OpenSubKey(SubKey,false);

                    if (hk != null)
                    {
                        // InstallDir must end with a path separator, because the executable name
                        // is appended without one.
                        var engine = (string)hk.GetValue("InstallDir", null);

                        if (engine != null)
                            DMEngine = engine + "HydraDM.exe";

                        hk.Close();
                    }
                }
                catch (Exception E)
                {
                    // Any registry failure is logged and rethrown, so construction fails rather
                    // than continuing with an unknown engine path.
                    LogMessages.ReportExceptionAndThrowException(E, "Failed to set the Desktop Manager's engine path!");
                }
                
            }
            // Construction succeeds only once S exists; otherwise an error is logged and thrown.
            if (S != null) return;
            LogMessages.ReportErrorAndThrowException("Constructor failed to create an SDeskMan instance");
        }
        #endregion

        #region Check
        // Statics
        public static CheckType Check(HAdapter adapter, string aspectFilter, System.Collections.Generic.List<HAspect> hAspectCreateList, System.Collections.Generic.List<HAspect> hAspectDestroyList)
        {
            // rc is only ever returned as success; every failure path leaves by exception instead.
            CheckType rc = CheckType.CheckType_Unknown;

            // Built as a real aspect (no null driver), and the constructor itself may throw before
            // any check runs.
            var RT = new RT_DeskMan(adapter, false);
            
            // Validates the SDeskMan layout against nFeatures before the aspect is registered.
            int featureCount = RT.S.Features.Length;

            if (nFeatures != featureCount)
                LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + featureCount + " instead");
            
            // Perform a normal AspectList.Add, and let the inner workings of RT.DoRefresh()/RT.PreNotify()/RT.PostNotify() get called
            adapter.AspectList.Add(RT);
            // Success is recorded once the aspect is in the list; the refresh and notify steps
            // that follow throw on failure instead of changing rc.
            rc = CheckType.CheckType_Success;

            // Do a reload-like procedure to both detect and synchronize the RT abstraction with real world conditions

            RT.DoRefresh();

            // Both flags are forced dirty so ChangeAndNotify publishes the freshly read state even
            // if the refresh changed nothing.
            RT.HasChanges.Dirty = true;
            RT.HasUpdated.Dirty = true;

            RT.ChangeAndNotify();

            return rc;
        }
        #endregion

        #region Action_EnablePreserveAPS
        /// <summary>
        /// Hotkey handler that toggles the PreserveAPS request against its current value and
        /// applies it at once.
        /// </summary>
        [HotKeyAction("Enable/Disable Preserve APS")]
        public void Action_EnablePreserveAPS(object source, EventArgs eventArgs)
        {
            // Get hands out a copy, so the edit only reaches S through Put, and Apply then runs
            // the apply path.
            var S = Get() as SDeskMan;
            // Toggling from Current rather than Requested means repeated presses before an apply
            // settle on the opposite of the live value, not on alternating requests.
            S.PreserveAPSFeature.Control.Requested = !S.PreserveAPSFeature.Control.Current;
            Put(S);
            IRTComponent.Apply();
        }
        #endregion // Action_EnablePreserveAPS

        public static void Cleanup()
        {
        }

        public override void Destroy()
        {
        }

        // Methods
        #region DoCancel
        protected override           void DoCancel()
        {
            // For each of the eight features, a request that has not been applied is reset to the
            // current value, which discards pending edits without touching the registry or the
            // manager process.
            if (S.EnableDMFeature.Control.UnApplied())
                S.EnableDMFeature.Control.Requested = S.EnableDMFeature.Control.Current;

            if (S.SingleWindowModeFeature.Control.UnApplied())
                S.SingleWindowModeFeature.Control.Requested = S.SingleWindowModeFeature.Control.Current;
            
            if (S.MaximizeButtonControlFeature.Control.UnApplied())
                S.MaximizeButtonControlFeature.Control.Requested = S.MaximizeButtonControlFeature.Control.Current;
            
            if (S.ChildMaxEnabledFeature.Control.UnApplied())
                S.ChildMaxEnabledFeature.Control.Requested = S.ChildMaxEnabledFeature.Control.Current;
            
            if (S.DialogPositionEnabledFeature.Control.UnApplied())
                S.DialogPositionEnabledFeature.Control.Requested = S.DialogPositionEnabledFeature.Control.Current;
            
            if (S.DialogPositionControlFeature.Control.UnApplied())
                S.DialogPositionControlFeature.Control.Requested  = S.DialogPositionControlFeature.Control.Current;
            
            if (S.DialogMonitorNumberFeature.Control.UnApplied())
                S.DialogMonitorNumberFeature.Control.Requested  = S.DialogMonitorNumberFeature.Control.Current;

            if (S.PreserveAPSFeature.Control.UnApplied())
                S.PreserveAPSFeature.Control.Requested = S.PreserveAPSFeature.Control.Current;
        }
        #endregion 
        #region DoFactory
        /// <summary>
        /// Restores factory defaults: pending edits are first discarded, then any feature not at
        /// its default gets its default as the request.
        /// </summary>
        protected override           void DoFactory()
        {
            DoCancel();

            if (!S.EnableDMFeature.AtDefault())
                S.EnableDMFeature.Control.Requested = S.EnableDMFeature.Control.Default;
            if (!S.SingleWindowModeFeature.AtDefault())
                S.SingleWindowModeFeature.Control.Requested = S.SingleWindowModeFeature.Control.Default;
            if (!S.MaximizeButtonControlFeature.AtDefault())
                S.MaximizeButtonControlFeature.Control.Requested = S.MaximizeButtonControlFeature.Control.Default;
            if (!S.ChildMaxEnabledFeature.AtDefault())
                S.ChildMaxEnabledFeature.Control.Requested = S.ChildMaxEnabledFeature.Control.Default;
            if (!S.DialogPositionEnabledFeature.AtDefault())
                S.DialogPositionEnabledFeature.Control.Requested = S.DialogPositionEnabledFeature.Control.Default;
            if (!S.DialogPositionControlFeature.AtDefault())
                S.DialogPositionControlFeature.Control.Requested = S.DialogPositionControlFeature.Control.Default;
            if (!S.DialogMonitorNumberFeature.AtDefault())
                S.DialogMonitorNumberFeature.Control.Requested = S.DialogMonitorNumberFeature.Control.Default;
            if (!S.PreserveAPSFeature.AtDefault())
                S.PreserveAPSFeature.Control.Requested = S.PreserveAPSFeature.Control.Default;
            // DoApply only runs when some request was actually made, so a factory reset on an
            // all-default state writes nothing and starts or stops nothing.
            if (MadeChanges)
                DoApply();
        }
        #endregion 
        #region DoApply
        /// <summary>
        /// Writes pending requests to the per-user key, asks a running manager to reload, then
        /// starts or closes the manager to match the enable request, and finally reads everything
        /// back.
        /// </summary>
        protected override           void DoApply()
        {
            // Get the window handle of the Desktop Manager, if it is running.
            IntPtr hWnd = User32APIs.FindWindow(SDeskMan.DMClassName, null);

            // Open an HKCU Hydravision key
            RegistryKey HVKey = Registry.CurrentUser.OpenSubKey(HKCUHydraVision, true);

            // Change the registry values which have been changed.
            if (HVKey != null)
            {
                // Only unapplied features are written; booleans are stored as 1 or 0, and integer
                // features as their requested value.
                if (S.SingleWindowModeFeature.Control.UnApplied())
                    HVKey.SetValue(SingleWindowMode,
                        (S.SingleWindowModeFeature.Control.Requested ? 1 : 0));

                if (S.MaximizeButtonControlFeature.Control.UnApplied())
                    HVKey.SetValue(MaximizeButtonControl, S.MaximizeButtonControlFeature.Control.Requested);

                if (S.ChildMaxEnabledFeature.Control.UnApplied())
                    HVKey.SetValue(ChildMaxEnabled,
                        (S.ChildMaxEnabledFeature.Control.Requested ? 1 : 0));

                if (S.DialogPositionEnabledFeature.Control.UnApplied())
                    HVKey.SetValue(DialogPositionEnabled,
                        (S.DialogPositionEnabledFeature.Control.Requested ? 1 : 0));

                if (S.DialogPositionControlFeature.Control.UnApplied())
                    HVKey.SetValue(DialogPositionControl, S.DialogPositionControlFeature.Control.Requested);

                if (S.DialogMonitorNumberFeature.Control.UnApplied())
                    HVKey.SetValue(DialogMonitorNumber, S.DialogMonitorNumberFeature.Control.Requested);

                if (S.PreserveAPSFeature.Control.UnApplied())
                    HVKey.SetValue(PositionMemory,
                        (S.PreserveAPSFeature.Control.Requested ? 1 : 0));

                // Close the registry key.
                HVKey.Close();

                // Reload the registry values by sending a message to the Desktop Manager. 
                if (IntPtr.Zero != hWnd)
                    // If the Desktop Manager is found, post a message to make it load the new settings.
                    User32APIs.PostMessage(hWnd, SDeskMan.WM_BRALATIA_MULTIVIEW, 0, 0);
            }

            // Change the window state of the Desktop Manager. 
            if (S.EnableDMFeature.Control.UnApplied() || LaunchForTheFirstTime) // The first flag applies to RESET, the second to AESes
            {
                // Placeholder only; it is set to the real start time before each wait loop reads
                // it.
                var StartTime = new DateTime();

                // The manager's window doubles as its on/off state: it is started when no window is
                // found and it is requested (or launched for the first time), and closed when a
                // window is found and it is not requested.
                if (IntPtr.Zero == hWnd)
                {
                    // If the window cannot be found, the Desktop manager should be launched.
                    if (File.Exists(DMEngine) && (S.EnableDMFeature.Control.Requested || LaunchForTheFirstTime))
                    {
                        // Launched through the shell with no arguments, and the process object is
                        // not kept, so later state checks go by the window class alone.
                        var DMProcess = new Process();
                        DMProcess.StartInfo.FileName = DMEngine;
                        DMProcess.StartInfo.Arguments = "";
                        DMProcess.StartInfo.UseShellExecute = true;
                        DMProcess.Start();

                        // Polls every 100 ms for the manager window; it stops when the window
                        // appears or 15 seconds have passed, and a timeout is not reported.
                        StartTime = DateTime.Now;

                        while (IntPtr.Zero == User32APIs.FindWindow(SDeskMan.DMClassName, null))
                        {
                            DateTime endTime = DateTime.Now;
                            // 10,000,000 ticks make one second, so with a 15-second limit the loop
                            // runs roughly 150 times at most.
                            if (endTime.Ticks - StartTime.Ticks >= (10000000 * LoadUnloadTimeOut))
                                break;

                            // Sleep for a while to yield to other threads.
                            Thread.Sleep(100);
                        }

                        // Cleared after a real launch attempt (or when the manager is turned off),
                        // so if the engine file is missing the first-launch request stays pending.
                        LaunchForTheFirstTime    = false; // reset, so it can only happen once.
                    }
                }
                else if (!S.EnableDMFeature.Control.Requested)
                {
                    // Shutdown the DM
                    LaunchForTheFirstTime    = false; // turned off, so it is not launched again
                    // Asks the manager to close instead of killing the process, then waits for its
                    // window to go away.
                    User32APIs.PostMessage(hWnd, 0x0010, 0, 0); // WM_CLOSE
                    StartTime = DateTime.Now;

                    // Same 15-second polling limit as the launch wait; if the window is still
                    // there afterwards, the refresh below reports the manager as still enabled.
                    while (IntPtr.Zero != User32APIs.FindWindow(SDeskMan.DMClassName, null))
                    {
                        DateTime endTime = DateTime.Now;
                        if (endTime.Ticks - StartTime.Ticks >= (10000000 * LoadUnloadTimeOut))
                            break;
                        Thread.Sleep(100);
                    }
                }

                // Notify the change
                HasChanges.Dirty = true;
            }

            // Reads the real state back and ends with DoCancel, so any request the manager or
            // registry did not take, such as a launch that timed out, reverts to the current
            // value.
            DoRefresh();
        }
        #endregion
        #region DoRefresh
        /// <summary>
        /// Reads the per-user key into the Current values and the manager window into the enable
        /// state; missing values are written back with their default settings.
        /// </summary>
        protected override void DoRefresh()
        {
            // Open an HKCU HydravVision key
            RegistryKey HVKey = Registry.CurrentUser.OpenSubKey(HKCUHydraVision, true);

            // The key is created when absent, so a first run writes the default values below.
            if (HVKey == null)
                HVKey = Registry.CurrentUser.CreateSubKey(HKCUHydraVision);

            // GetValue uses -1 to mean the value is missing; the int cast needs each value to be
            // stored as a DWORD.
            if (HVKey != null)
            {
                // Get HKCU registry values as ISettings values

                int value = (int) HVKey.GetValue(SingleWindowMode, -1);
                // 0 and 1 set the current value; -1 only writes the default 0 back and leaves
                // Current as it was until a later refresh reads it; any other number is ignored.
                switch (value)
                {
                    case 0:
                        SingleWindowMode_Current.SetValue(false);
                        break;
                    case 1:
                        SingleWindowMode_Current.SetValue(true);
                        break;
                    case -1:
                        HVKey.SetValue(SingleWindowMode, 0);
                        break;
                }

                // Maximize button control is stored as an int, but only 0 and 1 are taken into
                // Current; other numbers leave it unchanged.
                value = (int) HVKey.GetValue(MaximizeButtonControl, -1);
                switch (value)
                {
                    case 0:
                        MaximizeButtonControl_Current.SetValue(0);
                        break;
                    case 1:
                        MaximizeButtonControl_Current.SetValue(1);
                        break;
                    case -1:
                        HVKey.SetValue(MaximizeButtonControl, 0);
                        break;
                }

                value = (int) HVKey.GetValue(ChildMaxEnabled, -1);
                switch (value)
                {
                    case 0:
                        ChildMaxEnabled_Current.SetValue(false);
                        break;
                    case 1:
                        ChildMaxEnabled_Current.SetValue(true);
                        break;
                    case -1:
                        HVKey.SetValue(ChildMaxEnabled, 0);
                        break;
                }

                // Unlike the other flags, a missing dialog-position-enabled value is seeded with
                // 1, matching its default of true.
                value = (int) HVKey.GetValue(DialogPositionEnabled, -1);
                switch (value)
                {
                    case 0:
                        DialogPositionEnabled_Current.SetValue(false);
                        break;
                    case 1:
                        DialogPositionEnabled_Current.SetValue(true);
                        break;
                    case -1:
                        HVKey.SetValue(DialogPositionEnabled, 1);
                        break;
                }

                value = (int) HVKey.GetValue(DialogPositionControl, -1);
                // Seeds the same value the constructor chose as default: 3 or 0 from the enable
                // setting, then overwritten with 1 when show-at-cursor is on. Example: manager off
                // by default and show-at-cursor on writes 3, then 1.
                if (-1 == value)
                {
                    if (DoNotEnableDMbyDefault)
                        HVKey.SetValue(DialogPositionControl, 3); // Remember the last position
                    else 
                        HVKey.SetValue(DialogPositionControl, 0); // Always show at the center of the primary display

                    if (EnableShowAtCursor)
                        HVKey.SetValue(DialogPositionControl, 1); // Show at the center of the display at which the cursor is currently
                }
                else
                    DialogPositionControl_Current.SetValue(value);

                // Monitor number: missing seeds 0, any other stored number becomes the current
                // value unchanged.
                value = (int) HVKey.GetValue(DialogMonitorNumber, -1);
                if (-1 == value)
                    HVKey.SetValue(DialogMonitorNumber, 0);
                else
                    DialogMonitorNumber_Current.SetValue(value);

                // Backs the PreserveAPS feature with the same 0, 1 and missing handling as the
                // other boolean values.
                value = (int) HVKey.GetValue(PositionMemory, -1);
                switch (value)
                {
                    case 0:
                        PreserveAPS_Current.SetValue(false);
                        break;
                    case 1:
                        PreserveAPS_Current.SetValue(true);
                        break;
                    case -1:
                        HVKey.SetValue(PositionMemory, 0);
                        break;
                }

                // Close the regisry key.
                HVKey.Close();
            }

            // The manager counts as enabled exactly when a window of its class exists, whatever
            // the registry says.
            var iHandle = User32APIs.FindWindow(SDeskMan.DMClassName, null);

            EnableDM_Current.SetValue(iHandle != IntPtr.Zero);

            // If the Desktop Manager is loaded, reload the registry values by sending a message to the Desktop Manager. 
            if (IntPtr.Zero != iHandle)
                // If the Desktop Manager is found, post a message to make it load the new settings.
                User32APIs.PostMessage(iHandle, SDeskMan.WM_BRALATIA_MULTIVIEW, 0, 0);

            // Pending requests that the real state does not reflect are dropped, so after a
            // refresh Requested matches Current for every unapplied feature.
            DoCancel();
        }
        #endregion
        #region PreNotify
        /// <summary>
        /// Runs before notification: S records the change and the published SAspect becomes a fresh
        /// copy, so listeners do not hold the live state.
        /// </summary>
        protected override void PreNotify()
        {
            S.NoteChange();
            SAspect = DoGet() as SAspect;
        }
        #endregion
        #region PostNotify
        protected override void PostNotify()
        {
        }
        #endregion
        #region DoPut
        /// <summary>
        /// Accepts a client's edited copy and takes over only its Requested values; Current and
        /// Default in the copy are ignored.
        /// </summary>
        protected override           void DoPut(SCCAA clientSAspect)
        {
            var aspect = clientSAspect as SDeskMan;
            // A missing object or one of another aspect type is logged and thrown.
            if (aspect == null)
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SDeskMan");
            // Each Requested value is assigned only when it differs from the live one.
            if (S.EnableDMFeature.Control.Requested != aspect.EnableDMFeature.Control.Requested)
                S.EnableDMFeature.Control.Requested = aspect.EnableDMFeature.Control.Requested;
            if (S.SingleWindowModeFeature.Control.Requested != aspect.SingleWindowModeFeature.Control.Requested)
                S.SingleWindowModeFeature.Control.Requested = aspect.SingleWindowModeFeature.Control.Requested;
            if (S.MaximizeButtonControlFeature.Control.Requested != aspect.MaximizeButtonControlFeature.Control.Requested)
                S.MaximizeButtonControlFeature.Control.Requested = aspect.MaximizeButtonControlFeature.Control.Requested;
            if (S.ChildMaxEnabledFeature.Control.Requested != aspect.ChildMaxEnabledFeature.Control.Requested)
                S.ChildMaxEnabledFeature.Control.Requested = aspect.ChildMaxEnabledFeature.Control.Requested;
            if (S.DialogPositionEnabledFeature.Control.Requested != aspect.DialogPositionEnabledFeature.Control.Requested)
                S.DialogPositionEnabledFeature.Control.Requested = aspect.DialogPositionEnabledFeature.Control.Requested;
            if (S.DialogPositionControlFeature.Control.Requested != aspect.DialogPositionControlFeature.Control.Requested)
                S.DialogPositionControlFeature.Control.Requested  = aspect.DialogPositionControlFeature.Control.Requested;
            if (S.DialogMonitorNumberFeature.Control.Requested != aspect.DialogMonitorNumberFeature.Control.Requested)
                S.DialogMonitorNumberFeature.Control.Requested  = aspect.DialogMonitorNumberFeature.Control.Requested;
            if (S.PreserveAPSFeature.Control.Requested != aspect.PreserveAPSFeature.Control.Requested)
                S.PreserveAPSFeature.Control.Requested = aspect.PreserveAPSFeature.Control.Requested;
        }
        #endregion 
        #region DoGet
        /// <summary>
        /// Returns a copy built from S, so callers can edit it freely until they hand it to Put.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SDeskMan(S);
        }
        #endregion
        #region DoRealGet
        /// <summary>
        /// Returns the live instance itself; changes made through it affect the runtime state
        /// without going through DoPut.
        /// </summary>
        protected override SCCAA DoRealGet()
        {
            return S;
        }
        #endregion
        /// <summary>
        /// Static and so shared by all instances: set by the constructor from the enable default
        /// and cleared by DoApply once a launch is attempted or the manager is closed.
        /// </summary>
        private static bool LaunchForTheFirstTime = false;

        #region Help variables
        /// <summary>
        /// Appended to the software or Wow6432Node prefix under the machine key to find the install
        /// folder.
        /// </summary>
        private static readonly string      HVInstallPath = "\\PRIRETIA Technologies\\Install\\HydraVision\\";
        /// <summary>
        /// Fallback engine path, replaced in the constructor when the install key has an InstallDir
        /// value; DoApply checks that the file exists before launching.
        /// </summary>
        private static string               DMEngine = @"C:\Program Files\PRIRETIA Technologies\HydraVision\HydraDM.exe";
        #endregion Help variables
        #endregion
    }
}
