/*
 * Keeps three screen saver settings for a Graphics adapter in an SDemoAspect: the saver choice,
 * the wait time in minutes and the password flag. It syncs them with the current user's registry
 * values. Check builds the aspect, reads the registry through DoRefresh, clears both change flags
 * and publishes a snapshot through DoPreNotify. Clients send requests through DoPut. DoApply
 * writes only the changed values and rereads them, DoCancel returns pending requests to the
 * current values, and DoFactory requests the defaults of no saver, ten minutes and no password.
 * The saver is held as an index into the list FindScreenSavers builds once at construction, where
 * 0 means none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using VELVIVEX.CLI.Aspect.DemoAspect.Demo.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DemoAspect.Demo.Runtime
{
    /// <summary>
    /// Runtime side of the Demo aspect: the user's screen saver settings as Windows keeps them under HKCU
    /// Control Panel\Desktop (SCRNSAVE.EXE, ScreenSaveActive, ScreenSaveTimeOut in seconds, ScreenSaverIsSecure),
    /// and the screen savers (*.scr) of the system folder to choose from. Apply writes the requested values
    /// there and reads them back.
    /// </summary>
    public sealed class RT_DemoAspect : RT_GraphicsAspect
    {
        private const string DesktopKey = @"Control Panel\Desktop";
        private const string ScreenSaverValue = "SCRNSAVE.EXE";
        private const string NoScreenSaver = "(None)";
        /// <summary>
        /// Used as the default, and also when the stored timeout is missing or not a number.
        /// </summary>
        private const int WaitTimeDefaultMinutes = 10;

        private static readonly object MyAspectLock = new object();

        private readonly Secured<int, Value_int> ScreenSaver_Current;
        private readonly Secured<int, Value_int> ScreenSaver_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityScreenSaver;
        private readonly Secured<int, Value_int> WaitTime_Current;
        private readonly Secured<int, Value_int> WaitTime_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityWaitTime;
        private readonly Secured<bool, Value_bool> Password_Current;
        private readonly Secured<bool, Value_bool> Password_Default;
        private readonly Secured<Usability, Value_Usability> UsabilityPassword;

        private readonly SDemoAspect S;

        private RT_DemoAspect(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter)
            : base(SDemoAspect.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            lock (LockCCAA)
            {
                // Its settings are kept in the logon and named profiles, as the runtime aspects' usually are.
                ProfileControlling_ = ProfileControllingOptions.Default;
                S = new SDemoAspect(this, FindScreenSavers(), out Usability, out HasChanges, out HasUpdated, ProfileControlling_, NullDriver,
                    out ScreenSaver_Current, out ScreenSaver_Default, out UsabilityScreenSaver,
                    out WaitTime_Current, out WaitTime_Default, out UsabilityWaitTime,
                    out Password_Current, out Password_Default, out UsabilityPassword);
                Usability usability = new Usability(true);
                Usability.SetValue(usability);
                UsabilityScreenSaver.SetValue(usability);
                UsabilityWaitTime.SetValue(usability);
                UsabilityPassword.SetValue(usability);
                // Default choice 0 is the "(None)" entry, so a factory reset removes the screen
                // saver.
                ScreenSaver_Default.SetValue(0);
                WaitTime_Default.SetValue(WaitTimeDefaultMinutes);
                Password_Default.SetValue(false);
            }
        }

        /// <summary>
        /// One Demo aspect on every adapter of the Graphics caste.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
            if (iGraphicsAdapter == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("adapter as IGraphicsAdapter");
            }
            IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
            if (iGraphicsCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("caste as IGraphicsCaste");
            }
            RT_DemoAspect aspect = new RT_DemoAspect(adapter, iGraphicsCaste, iGraphicsAdapter);
            // The order matters. The aspect is read from the registry first, then both change
            // flags are cleared so that first read is not reported as a change, and only then is
            // the snapshot published.
            adapter.AspectList.Add(aspect);
            aspect.DoRefresh();
            aspect.HasChanges.Dirty = false;
            aspect.HasUpdated.Dirty = false;
            aspect.DoPreNotify();
            return CheckType.CheckType_Success;
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// "(None)" first, then the *.scr programs of the system folder; Mono names no system folder, so there
        /// the program's own folder, where the stand-in screen saver is, is searched.
        /// </summary>
        private static ScreenSaverInfo[] FindScreenSavers()
        {
            List<ScreenSaverInfo> list = new List<ScreenSaverInfo> { new ScreenSaverInfo(NoScreenSaver, NoScreenSaver) };
            string folder = string.IsNullOrEmpty(Environment.SystemDirectory) ? AppDomain.CurrentDomain.BaseDirectory : Environment.SystemDirectory;
            string[] files = Directory.GetFiles(folder, "*.scr");
            // Sorted without regard to case, so the list order, and with it every stored index,
            // stays the same between runs while the folder's files do.
            Array.Sort(files, StringComparer.OrdinalIgnoreCase);
            foreach (string file in files)
            {
                // The name shown is the file name without .scr; the full path is what gets matched
                // and written.
                list.Add(new ScreenSaverInfo(Path.GetFileNameWithoutExtension(file), file));
            }
            return list.ToArray();
        }

        #region Overridables

        protected override void DoRefresh()
        {
            using (RegistryKey desktop = Registry.CurrentUser.OpenSubKey(DesktopKey))
            {
                string path = desktop == null ? null : desktop.GetValue(ScreenSaverValue) as string;
                int index = 0;
                // Starts at 1, so the "(None)" entry never matches a path. If the stored path is
                // missing or not in the list, index stays 0; if the path matches more than once,
                // the last match wins.
                for (int i = 1; path != null && i < S.screenSaverList.Length; i++)
                {
                    if (string.Equals(S.screenSaverList[i].FilePath, path, StringComparison.OrdinalIgnoreCase)) { index = i; }
                }
                int seconds;
                string timeOut = desktop == null ? null : desktop.GetValue("ScreenSaveTimeOut") as string;
                ScreenSaver_Current.SetValue(index);
                // Stored seconds become whole minutes by integer division: 900 gives 15, 90 gives
                // 1 and 59 gives 0.
                WaitTime_Current.SetValue(int.TryParse(timeOut, out seconds) ? seconds / 60 : WaitTimeDefaultMinutes);
                // Only the exact string "1" counts as on; a missing key or value gives false.
                Password_Current.SetValue("1" == (desktop == null ? null : desktop.GetValue("ScreenSaverIsSecure") as string));
            }
            DoCancel();
        }

        /// <summary>
        /// Writes only the values that were changed, then reads them back.
        /// </summary>
        protected override void DoApply()
        {
            // CreateSubKey opens the key for writing and creates it if missing, unlike the
            // read-only OpenSubKey used by DoRefresh.
            using (RegistryKey desktop = Registry.CurrentUser.CreateSubKey(DesktopKey))
            {
                if (S.screenSaverFeature.Control.UnApplied())
                {
                    int index = S.screenSaverFeature.Control.Requested;
                    // Index 0, or one outside the list, removes the saver path (with no error if
                    // it is already absent) and turns the saver off. Any other index writes the
                    // full path and turns the saver on.
                    if (0 < index && index < S.screenSaverList.Length)
                    {
                        desktop.SetValue(ScreenSaverValue, S.screenSaverList[index].FilePath);
                        desktop.SetValue("ScreenSaveActive", "1");
                    }
                    else
                    {
                        desktop.DeleteValue(ScreenSaverValue, false);
                        desktop.SetValue("ScreenSaveActive", "0");
                    }
                }
                if (S.waitTimeFeature.Control.UnApplied())
                {
                    // Minutes are stored as seconds in invariant digits, so 15 becomes "900";
                    // DoRefresh divides them back.
                    desktop.SetValue("ScreenSaveTimeOut", (S.waitTimeFeature.Control.Requested * 60).ToString(CultureInfo.InvariantCulture));
                }
                if (S.passwordFeature.Control.UnApplied())
                {
                    desktop.SetValue("ScreenSaverIsSecure", S.passwordFeature.Control.Requested ? "1" : "0");
                }
            }
            DoRefresh();
        }

        protected override void DoCancel()
        {
            if (S.screenSaverFeature.Control.UnApplied()) { S.screenSaverFeature.Control.Requested = S.screenSaverFeature.Control.Current; }
            if (S.waitTimeFeature.Control.UnApplied()) { S.waitTimeFeature.Control.Requested = S.waitTimeFeature.Control.Current; }
            if (S.passwordFeature.Control.UnApplied()) { S.passwordFeature.Control.Requested = S.passwordFeature.Control.Current; }
        }

        protected override void DoFactory()
        {
            // Clears pending requests first, so only the defaults end up requested. The apply then
            // happens only if MadeChanges is true.
            DoCancel();
            S.screenSaverFeature.Control.Requested = S.screenSaverFeature.Control.Default;
            S.waitTimeFeature.Control.Requested = S.waitTimeFeature.Control.Default;
            S.passwordFeature.Control.Requested = S.passwordFeature.Control.Default;
            if (MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Takes the client's requested values.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            SDemoAspect sClient = sCCAA as SDemoAspect;
            if (sClient == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("sCCAA as SDemoAspect");
            }
            // Only the three requests are taken from the client; the current and default values
            // stay the runtime's own.
            S.screenSaverFeature.Control.Requested = sClient.screenSaverFeature.Control.Requested;
            S.waitTimeFeature.Control.Requested = sClient.waitTimeFeature.Control.Requested;
            S.passwordFeature.Control.Requested = sClient.passwordFeature.Control.Requested;
        }

        protected override SCCAA DoGet()
        {
            // Builds the same kind of object as the snapshot in DoPreNotify, so every Get returns
            // a fresh object.
            return new SDemoAspect(S);
        }

        protected override void DoPreNotify()
        {
            // The published SAspect is a new SDemoAspect built from S after NoteChange, so clients
            // hold a different object from S.
            S.NoteChange();
            SAspect = DoGet() as SDemoAspect;
        }

        protected override void DoDestroy()
        {
        }

        #endregion
    }
}
