/*
 * Exposes per-desktop settings (a name, a state and the active desktop number) that live under a
 * numbered registry key in HKEY_CURRENT_USER, and lets clients read and change them. The settings
 * are held in one SMultiDesk object, which keeps requested, current and default values. Check
 * builds the instance, checks its feature count, adds it to the adapter and sends the first
 * notification. Clients then set requested values through DoPut. DoApply writes the values that
 * are not yet applied to the registry and posts a registered window message to the desktop-manager
 * window; DoRefresh then rereads the registry and DoCancel drops any request still left over. The
 * desktop number comes from the static DesktopToShow, set by SetActiveDesktop, and while it is
 * zero no registry key is touched.
 */
using VELVIVEX.AEM.Actions.CCAA.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Shared;
using VELVIVEX.LOG.Foundation;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace VELVIVEX.CLI.Aspect.MultiDesk.HydraVision.Runtime
{
    internal sealed class RT_MultiDesk : RTAspect, IMultiDesk
    {
        /// <summary>
        /// nd is stored as NullDriver and is also passed to SMultiDesk; Check always passes false.
        /// </summary>
        private RT_MultiDesk(HAdapter adapter, bool nd)
          : base(SMultiDesk.AspectName, adapter, MyAspectLock, CLI.Caste.HydraVision.Shared.SHVCaste.CasteName)
        {
            NullDriver = nd;
            lock (LockCCAA)
            {
                // SMultiDesk's constructor supplies every Secured field through out parameters,
                // which is the only place these readonly fields get assigned.
                S = new SMultiDesk(this, out UsabilityAspect, out HasChanges, out HasUpdated,
                                    out Name_Current, out Name_Default, out State_Current, out State_Default, out ActiveDesktop_Current, out ActiveDesktop_Default,
                                    out UsabilityName, out UsabilityState, out UsabilityActiveDesktop, nd);
                Usability un = new Usability(true);
                UsabilityAspect.SetValue(un);
                UsabilityName.SetValue(un);
                UsabilityState.SetValue(un);
                UsabilityActiveDesktop.SetValue(un);

                // The default name is the "none" marker, the same value DoRefresh and DoApply
                // treat as "no name stored".
                Name_Default.SetValue(DesktopNone);
                State_Default.SetValue(0);
            }
            if (S == null)
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SMultiDesk instance");

            // Obtain Application Windows Message
            SMultiDesk.WM_BRALATIA_MULTIVIEW = User32APIs.RegisterWindowMessage(SMultiDesk.APPIANMESSAGESTRING);

        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType ct = CheckType.CheckType_Unknown;

            // Check runs this constructor with nd false, so NullDriver is never set by this path.
            RT_MultiDesk rt = new RT_MultiDesk(adapter, false);

            int n_features = rt.S.Features.Length;
            // nFeatures is 3 (name, state, active desktop); a mismatch throws before the instance
            // is added to the adapter.
            if (nFeatures != n_features)
            {
                LogMessages.ReportErrorAndThrowException("Expecting " + nFeatures + " features, but got " + n_features + " instead");
            }

            adapter.AspectList.Add(rt);
            ct = CheckType.CheckType_Success;
            // The refresh reads the registry only if DesktopToShow is already non-zero; the dirty
            // flags are then forced so that ChangeAndNotify always publishes an initial state.
            rt.DoRefresh();
            rt.HasChanges.Dirty = true;
            rt.HasUpdated.Dirty = true;
            rt.ChangeAndNotify();
            return ct;
        }

        public static void Cleanup()
        {

        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// Resets each request that differs from its current value, so any change not yet applied
        /// is discarded.
        /// </summary>
        protected override void DoCancel()
        {
            if (S.NameFeature.Control.UnApplied())
                S.NameFeature.Control.Requested = S.NameFeature.Control.Current;

            if (S.StateFeature.Control.UnApplied())
                S.StateFeature.Control.Requested = S.StateFeature.Control.Current;

            if (S.ActiveDesktop.Control.UnApplied())
                S.ActiveDesktop.Control.Requested = S.ActiveDesktop.Control.Current;
        }

        protected override void DoFactory()
        {
            // Cancelling first means that afterwards the only pending requests are the resets to
            // defaults, and DoApply runs only if MadeChanges is set.
            DoCancel();
            if (!S.NameFeature.AtDefault())
                S.NameFeature.Control.Requested = S.NameFeature.Control.Default;

            if (!S.StateFeature.AtDefault())
                S.StateFeature.Control.Requested = S.StateFeature.Control.Default;

            if (!S.ActiveDesktop.AtDefault())
                S.ActiveDesktop.Control.Requested = S.ActiveDesktop.Control.Default;

            if (MadeChanges)
                DoApply();
        }

        protected override void DoApply()
        {
            // A DesktopToShow of 0 skips all registry work, and only DoRefresh runs.
            if (DesktopToShow != 0)
            {
                // Indexes above MaxDeskCount are clamped down to it.
                if (DesktopToShow > SMultiDesk.MaxDeskCount)
                    DesktopToShow = SMultiDesk.MaxDeskCount;

                // The number is appended with no separator, e.g. desktop 3 gives
                // "...\MultiDesk\Desktop3".
                string desktoppath = HKCUHydraVisionDesktop + (DesktopToShow).ToString();

                // FindWindow returns IntPtr.Zero when no window of that class exists, and then no
                // messages are posted.
                IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);

                // OpenSubKey returns null if the key is missing; name and state are then not
                // written, but the active desktop below is still applied.
                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(desktoppath, true);
                if (regkey != null)
                {
                    if (S.NameFeature.Control.UnApplied())
                    {
                        // A requested name equal to "none" is not written, yet HasChanges is still
                        // marked and the window is still told.
                        if (DesktopNone != S.NameFeature.Control.Requested)
                            regkey.SetValue(DesktopName, S.NameFeature.Control.Requested);
                        HasChanges.Dirty = true;
                        // If the MultiDesk app exists alert it of change in the desktop name
                        if (IntPtr.Zero != iw)
                            User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)0, (IntPtr)DesktopToShow);
                    }
                    // The lParam of each posted message carries the desktop number whose setting
                    // changed.
                    if (S.StateFeature.Control.UnApplied())
                    {
                        regkey.SetValue(DesktopState, S.StateFeature.Control.Requested);
                        // If the MultiDesk app exists alert it of change in the desktop state
                        if (IntPtr.Zero != iw)
                            User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)0, (IntPtr)DesktopToShow);
                        // Only a requested state of 0 marks HasChanges; other states are written
                        // without setting that flag.
                        if (S.StateFeature.Control.Requested == 0)
                            HasChanges.Dirty = true;
                    }
                    regkey.Close();
                }

                if (S.ActiveDesktop.Control.UnApplied())
                    ActiveDesktop_Current.SetValue(S.ActiveDesktop.Control.Requested);
            }
            // Rereading the registry makes the current values match what was written, and the
            // DoCancel at its end clears leftover requests.
            DoRefresh();
        }

        protected override void DoRefresh()
        {
            if (DesktopToShow != 0)
            {
                if (DesktopToShow > SMultiDesk.MaxDeskCount)
                    DesktopToShow = SMultiDesk.MaxDeskCount;
                string desktoppath = HKCUHydraVisionDesktop + (DesktopToShow).ToString();

                IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);

                RegistryKey regkey = Registry.CurrentUser.OpenSubKey(desktoppath, true);
                if (regkey != null)
                {
                    // A missing Name value comes back as "none". It is then written as "Desktop N"
                    // (desktop 2 gives "Desktop 2"), but Name_Current keeps its old value until
                    // the next refresh.
                    string dname = (string)regkey.GetValue(DesktopName, DesktopNone);
                    if (DesktopNone != dname)
                    {
                        Name_Current.SetValue(dname);
                    }
                    else
                    {
                        regkey.SetValue(DesktopName, "Desktop " + DesktopToShow.ToString());
                    }

                    // A missing State value comes back as -1 and is initialised to 0;
                    // State_Current is left unchanged on this pass.
                    int dstate = (int)regkey.GetValue(DesktopState, -1);
                    if (dstate != -1)
                    {
                        State_Current.SetValue(dstate);
                    }
                    else
                    {
                        regkey.SetValue(DesktopState, 0);
                    }
                    regkey.Close();
                    // The active desktop is recorded only when the registry key exists.
                    ActiveDesktop_Current.SetValue(DesktopToShow);
                }
            }
            DoCancel();
        }

        protected override void PreNotify()
        {
            // The snapshot is taken after NoteChange, so the copy published to clients includes
            // that change.
            S.NoteChange();
            SAspect = DoGet() as CLI.Foundation.SAspect;

        }

        protected override void PostNotify()
        {
        }

        protected override void DoPut(SCCAA clientSAspect)
        {
            // Anything other than an SMultiDesk, including null, throws.
            SMultiDesk sr = clientSAspect as SMultiDesk;
            if (null == sr)
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SMultiDesk");

            // Only requests that differ are assigned, so equal values from the client leave the
            // local ones untouched.
            if (S.NameFeature.Control.Requested != sr.NameFeature.Control.Requested)
                S.NameFeature.Control.Requested = sr.NameFeature.Control.Requested;
            if (S.StateFeature.Control.Requested != sr.StateFeature.Control.Requested)
                S.StateFeature.Control.Requested = sr.StateFeature.Control.Requested;
            if (S.ActiveDesktop.Control.Requested != sr.ActiveDesktop.Control.Requested)
                S.ActiveDesktop.Control.Requested = sr.ActiveDesktop.Control.Requested;
        }

        protected override SCCAA DoGet()
        {
            // Clients get a copy made by the SMultiDesk copy constructor, while DoRealGet hands
            // out the live object.
            return new SMultiDesk(S);
        }

        protected override SCCAA DoRealGet()
        {
            return S;
        }

        public void SetActiveDesktop(int desktop)
        {
            // DesktopToShow is static, so every instance shares it; DoApply and DoRefresh both
            // read it.
            DesktopToShow = desktop;
            Refresh();
        }

        #region private-variables
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private readonly Secured<Usability, Value_Usability> UsabilityName;
        private readonly Secured<string, Value_string> Name_Current;
        private readonly Secured<string, Value_string> Name_Default;

        private readonly Secured<Usability, Value_Usability> UsabilityState;
        private readonly Secured<int, Value_int> State_Current;
        private readonly Secured<int, Value_int> State_Default;

        private readonly Secured<Usability, Value_Usability> UsabilityActiveDesktop;
        private readonly Secured<int, Value_int> ActiveDesktop_Current;
        private readonly Secured<int, Value_int> ActiveDesktop_Default;

        private readonly SMultiDesk S;
        /// <summary>
        /// Must match the length of S.Features, as checked in Check.
        /// </summary>
        private static readonly int nFeatures = 3;

        /// <summary>
        /// Static, so all instances hand the same lock object to the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        #endregion

        #region window-event-handlers
        //  SWITCH TO NEXT DESKTOP
        [HotKeyAction("Activate Next Desktop")]
        public void Action_NextDesktop(object source, EventArgs eventArgs)
        {
            // Each hot-key action looks the window up afresh and does nothing if it is not
            // running; PostMessage queues the message and returns without waiting for it to be
            // handled.
            IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);
            if (IntPtr.Zero != iw)
            {
                User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)10, (IntPtr)0);
            }
        }

        //  SWITCH TO PREVIOUS DESKTOP
        [HotKeyAction("Activate Previous Desktop")]
        public void Action_PreviousDesktop(object source, EventArgs eventArgs)
        {
            IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);
            if (IntPtr.Zero != iw)
            {
                // Same wParam 10 as the other switch actions; only the lParam differs (0, -1 or
                // 1).
                User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)10, (IntPtr)(-1));
            }
        }

        //  SWITCH TO DESKTOP 1
        [HotKeyAction("Activate the first desktop")]
        public void Action_SwitchToDesktop1(object source, EventArgs eventArgs)
        {
            IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);
            if (IntPtr.Zero != iw)
            {
                User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)10, (IntPtr)1);
            }
        }

        //  MOVE ALL APPS TO DESKTOP 1
        [HotKeyAction("Move All applications to the first desktop")]
        public void Action_MoveAllToDesktop1(object source, EventArgs eventArgs)
        {
            // Uses wParam 19 instead of 10, as the inline note records.
            IntPtr iw = User32APIs.FindWindow(SMultiDesk.MDClassName, null);
            if (IntPtr.Zero != iw)
            {
                // MV_DESKTOP_MOVE_DESK 19 1
                User32APIs.PostMessage(iw, SMultiDesk.WM_BRALATIA_MULTIVIEW, (IntPtr)19, (IntPtr)1);
            }
        }
        #endregion

        #region Registry Access To Multidesk
        /// <summary>
        /// The path is relative to HKEY_CURRENT_USER, and the desktop number is appended directly
        /// to its end.
        /// </summary>
        private static readonly string HKCUHydraVisionDesktop = "Software\\PRIRETIA\\HydraVision2k\\MultiDesk\\Desktop";
        /// <summary>
        /// 0 means no desktop has been chosen, and Apply and Refresh then leave the registry alone.
        /// </summary>
        private static int DesktopToShow = 0;
        private static readonly string DesktopName = "Name";
        private static readonly string DesktopState = "State";
        /// <summary>
        /// Marks "no name stored"; it is never written to the registry as a name.
        /// </summary>
        private static readonly string DesktopNone = "none";
        #endregion
    }
}
