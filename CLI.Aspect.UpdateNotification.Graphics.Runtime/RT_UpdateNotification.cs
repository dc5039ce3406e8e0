/*
 * Runs the update-notification aspect for graphics adapters. It stores the automatic-check choice,
 * the last check date and the reminder state in settings under the Graphics/UpdateNotification
 * prefix. Check builds one aspect per available adapter, either new or sharing the
 * SUpdateNotification state of a cousin on another active adapter. DoRefresh decides from the
 * stored date and periods whether a check is due, and if so starts a one-shot timer. When the
 * timer fires, or when the client requests a check through DoPut and DoApply, PerformUpdateCheck
 * shows the dialog on its own STA thread and records the user's choice back into settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Timers;
using System.Windows;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client.Controls;
using VELVIVEX.CLI.Foundation.Private;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;

using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.Localization.Foundation.Private;

using VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.UpdateNotification.Graphics.Runtime
{
    internal sealed class RT_UpdateNotification : RT_GraphicsAspect
    {
        /// <summary>
        /// Number of features SUpdateNotification must expose; Check throws (and then logs) when
        /// create.S.Features.Length differs.
        /// </summary>
        private static readonly int nFeatures = 4;

        #region Lock
        private static readonly Object MyAspectLock = new Object();
        #endregion

        #region Settings Prefix
        /// <summary>
        /// Settings path shared by the automatic-update, date, delay, period and reminder keys
        /// below.
        /// </summary>
        private static readonly String[] UpdateNotification_Prefix = { "Graphics", "UpdateNotification" };
        #endregion
        #region Settings Key

        private static readonly String CurrentVersion_Key = "CurrentVersion";
        private static readonly String LastUpdateCheckDate_Key = "LastUpdateCheckDate";
        private static readonly String UpdateCheckDelay_Key = "UpdateCheckDelay";
        private static readonly String UpdateTimePeriod_Key = "UpdateTimePeriod";

        private static readonly String ReminderSet_Key = "ReminderSet";
        private static readonly String ReminderTimePeriod_Key = "ReminderTimePeriod";

        private static readonly String AutomaticUpdate_DEF_Key = "AutomaticUpdate_DEF";
        private static readonly String AutomaticUpdate_Key = "AutomaticUpdate";

        /// <summary>
        /// The Catalyst and CAP prefixes extend UpdateNotification_Prefix by one level, so each
        /// package keeps its own CurrentVersion and TestVersion values.
        /// </summary>
        private static readonly String Package_Catalyst_Final_Key = "Catalyst";
        private static readonly String[] Package_Catalyst_Final_Key_Prefix = { "Graphics", "UpdateNotification", Package_Catalyst_Final_Key };

        private static readonly String Package_Catalyst_Beta_Key = "CatalystBeta";
        private static readonly String[] Package_Catalyst_Beta_Key_Prefix = { "Graphics", "UpdateNotification", Package_Catalyst_Beta_Key };

        private static readonly String Package_CAP_Key = "CAP";
        private static readonly String[] Package_CAP_Key_Prefix = { "Graphics", "UpdateNotification", Package_CAP_Key };

        /// <summary>
        /// Milliseconds before the timer fires, used when UpdateCheckDelay is missing or not an
        /// integer: 10000 gives a 10 second wait.
        /// </summary>
        private static readonly int UpdateCheckDelay_Default = 10000;
        /// <summary>
        /// Days between regular checks and days between reminder checks, used when the stored
        /// setting does not parse as an integer.
        /// </summary>
        private static readonly int UpdateTimePeriod_Default = 14;
        private static readonly int ReminderTimePeriod_Default = 2;
        #endregion


        #region Feature
        /// <summary>
        /// Each Secured field is an out parameter of the SUpdateNotification constructor, so these
        /// are filled by S and hold its values.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;

        private readonly Secured<Usability, Value_Usability> UsabilityAutoUpdateNotification;
        private readonly Secured<bool, Value_bool> AutoUpdateNotification_Current;
        private readonly Secured<bool, Value_bool> AutoUpdateNotification_Default;

        private readonly Secured<Usability, Value_Usability> UsabilityTriggerUpdateCheck;
        private readonly Secured<bool, Value_bool> TriggerUpdateCheck_Current;
        private readonly Secured<bool, Value_bool> TriggerUpdateCheck_Default;

        private readonly Secured<string, Value_string> CatalystWebLink_Current;
        private readonly Secured<string, Value_string> LastUpdateCheckDate_Current;

        private readonly SUpdateNotification S;
        /// <summary>
        /// One-shot timer that delays a due check; it is null until DoRefresh first schedules one.
        /// </summary>
        private System.Timers.Timer UpdateCheckTimer;
        /// <summary>
        /// Static, so it is shared by every instance in the process. It is set by
        /// PerformUpdateCheck and blocks further scheduled checks until it is cleared by a
        /// constructor or by enabling automatic checks in DoApply.
        /// </summary>
        private static bool UpdateCheckCompleted;

        private string CurrentVersion_Catalyst;
        private string CurrentVersion_CAP;

        #endregion


        #region Constructor
        /// <summary>
        /// The cousinAspect output tells Check which path was taken. When it is false, usability is
        /// computed here and Check must run DoRefresh. When it is true, the state comes from the
        /// cousin's S and Check only calls PreNotify.
        /// </summary>
        private RT_UpdateNotification(HAdapter adapter, IGraphicsAdapter iGraphicsAdapter, IGraphicsCaste iGraphicsCaste, Boolean nullDriver, out Boolean cousinAspect)
            : base(SUpdateNotification.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, false)
        {
            NullDriver = nullDriver;
            // MSG: By default profiles are not applicable
            ProfileControlling_ = ProfileControllingOptions.NotApplicable;
            // Resets the shared flag for all instances, so creating any aspect allows the next due
            // check to run again.
            UpdateCheckCompleted = false;
            
            // The cousin lookup and the creation of S happen under LockCCAA, so two adapters
            // cannot both miss each other and each build separate state.
            lock (LockCCAA)
            {
                // MSG: what if the computed CousinAspect is for the same instance? - trivial case: it can not happen
                RT_UpdateNotification rtCousin = GetCousinAspect() as RT_UpdateNotification;
                cousinAspect = !(rtCousin is null);

                if (cousinAspect == false)
                {
                    // MSG: No cousin aspect found for a Feature with attribute {Coupling=Cousin} -- a totally new one has to be created
                    this.S = new SUpdateNotification(this, out this.UsabilityAspect, out this.HasChanges, out this.HasUpdated,
                        ProfileControlling_, nullDriver,
                        out this.AutoUpdateNotification_Current, out this.AutoUpdateNotification_Default,
                        out this.TriggerUpdateCheck_Current, out this.TriggerUpdateCheck_Default,
                        out this.CatalystWebLink_Current, out this.LastUpdateCheckDate_Current,
                        out this.UsabilityAutoUpdateNotification, out this.UsabilityTriggerUpdateCheck);

                    // The same Usability object has its Supported and Accessible flags overwritten
                    // before each SetValue: first for the aspect as a whole, then for each of the
                    // two features by instance name.
                    Usability usability = new Usability(true);
                    usability.Supported = IGraphicsAdapter.Supported(SUpdateNotification.AspectName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SUpdateNotification.AspectName);
                    this.UsabilityAspect.SetValue(usability);


                    usability.Supported = IGraphicsAdapter.Supported(this.S.AutoUpdateNotification.InstanceName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SUpdateNotification.AspectName, this.S.AutoUpdateNotification.InstanceName);
                    this.UsabilityAutoUpdateNotification.SetValue(usability);

                    usability.Supported = IGraphicsAdapter.Supported(this.S.TriggerUpdateCheck.InstanceName);
                    usability.Accessible = IGraphicsAdapter.Accessible(SUpdateNotification.AspectName, this.S.TriggerUpdateCheck.InstanceName);
                    this.UsabilityTriggerUpdateCheck.SetValue(usability);

                }
                else
                {
                    // MSG: At least one cousin aspect found for a Feature with attribute {Coupling=Cousin} -- invoking the special constructor...
                    this.S = new SUpdateNotification(this, out this.UsabilityAspect, out this.HasChanges, out this.HasUpdated,
                        ProfileControlling_, out this.AutoUpdateNotification_Current, out this.AutoUpdateNotification_Default,
                        out this.TriggerUpdateCheck_Current, out this.TriggerUpdateCheck_Default,
                        out this.CatalystWebLink_Current, out this.LastUpdateCheckDate_Current,
                        out this.UsabilityAutoUpdateNotification, out this.UsabilityTriggerUpdateCheck,
                        rtCousin.S);
                }
            }

            // Neither branch above leaves S null on a normal return, so this check only guards
            // against a constructor that returns without assigning it.
            if (this.S is null)
            {
                LogMessages.ReportErrorAndThrowException("Constructor failed to create an SUpdateNotification instance");
            }

            // A false AutomaticUpdate_DEF setting turns the default off. That default only matters
            // while AutomaticUpdate itself is unset (see DoRefresh).
            if (Services.FALSE(Settings.ReadSetting(UpdateNotification_Prefix, AutomaticUpdate_DEF_Key)))
                this.AutoUpdateNotification_Default.SetValue(false);

            // Version fallback order: the driver store's release string, then the TestVersion
            // setting, then the localized not-available text. The result is always written back to
            // settings.
            if (!GetCatalystDriverVersion(out this.CurrentVersion_Catalyst))
            {
                // MSG: Failed to get actual driver version...
                String actualVersion = Settings.ReadSetting(Package_Catalyst_Final_Key_Prefix, "TestVersion");
                if (String.IsNullOrEmpty(actualVersion))
                {
                    this.CurrentVersion_Catalyst = Localization.Foundation.Private.UpdateNotification.NotAvailableText;
                }
                else
                {
                    this.CurrentVersion_Catalyst = actualVersion;
                }
            }
            // MSG: Force update of catalyst version for both release tracks...
            Settings.WriteSetting(Package_Catalyst_Final_Key_Prefix, CurrentVersion_Key, this.CurrentVersion_Catalyst);
            // The same Catalyst version goes to both the final and beta tracks, so both report the
            // installed driver.
            Settings.WriteSetting(Package_Catalyst_Beta_Key_Prefix, CurrentVersion_Key, this.CurrentVersion_Catalyst);



            // Same fallback order as Catalyst. When GetCAPVersion returns false, the TestVersion
            // setting or the not-available text is used.
            if (!GetCAPVersion(out this.CurrentVersion_CAP))
            {
                // MSG: Failed to get actual driver version...
                String actualVersion = Settings.ReadSetting(Package_CAP_Key_Prefix, "TestVersion");
                if (String.IsNullOrEmpty(actualVersion))
                {
                    this.CurrentVersion_CAP = Localization.Foundation.Private.UpdateNotification.NotAvailableText;
                }
                else
                {
                    this.CurrentVersion_CAP = actualVersion;
                }
            }
            Settings.WriteSetting(Package_CAP_Key_Prefix, CurrentVersion_Key, this.CurrentVersion_CAP);
        }
        #endregion

        #region Check
        /// <summary>
        /// Creates the aspect for one adapter if the aspect is available. Each failure is logged
        /// and ends the method early, and any exception thrown inside, such as a constructor error
        /// or a feature-count mismatch, is caught and logged rather than passed on. The
        /// aspectFilter and the create/destroy lists are not used here.
        /// </summary>
        public static CheckType Check(HAdapter adapter, String aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType result = 0;
            try
            {
                if (adapter == null)
                {
                    // MSG: Argument Null
                    LogMessages.LogError("adapter equals to null.");
                    return result;
                }

                IGraphicsAdapter iGraphicsAdapter = adapter as IGraphicsAdapter;
                if (iGraphicsAdapter == null)
                {
                    // MSG: Argument Type
                    LogMessages.LogError("adapter typecast as GraphicsAdapter equals to null.");
                    return result;
                }

                if (adapter.Caste == null)
                {
                    // MSG: Argument Null
                    LogMessages.LogError("adapter.caste equals to null.");
                    return result;
                }

                IGraphicsCaste iGraphicsCaste = adapter.Caste as IGraphicsCaste;
                if (iGraphicsCaste == null)
                {
                    // MSG: Argument Type
                    LogMessages.LogError("adapter.caste typecast to IGraphicsCaste equals to null.");
                    return result;
                }

                // A null driver counts as available without asking the adapter, so the aspect is
                // still created in that case.
                Boolean nullDriver = BaseRuntime.CheckForNullDriver(adapter, SUpdateNotification.AspectName);


                Boolean available = false;
                if (nullDriver == true)
                {
                    available = true;
                }
                else if (iGraphicsAdapter.Available(SUpdateNotification.AspectName))
                {
                    available = true;
                }

                

                if (available)
                {
                    // MSG: Ensured existing/registered aspect within the ADAPTER
                    if (adapter.AspectList != null)
                    {
                        Boolean cousinAspect;
                        // The aspect is built before the AspectList check can fail only when the
                        // list is null, since creation happens inside that test.
                        RT_UpdateNotification create = new RT_UpdateNotification(adapter, iGraphicsAdapter, iGraphicsCaste, nullDriver, out cousinAspect);

                        Int32 fSCount = create.S.Features.Length;
                        if (RT_UpdateNotification.nFeatures != fSCount)
                        {
                            // MSG: Feature count mismatch between the constructor and constructor argument "expectedCount"
                            LogMessages.ReportErrorAndThrowException("Expecting " + RT_UpdateNotification.nFeatures + " features, but got " + fSCount + " instead");
                        }

                        // The aspect is added to the list before the feature setup and notify
                        // calls below run.
                        adapter.AspectList.Add(create);

                        if (!cousinAspect)
                        {
                            // MSG: In case of a cousin aspect, these actions are not required as DoRefresh is called during cousin found
                            create.DoRefresh();
                            create.HasChanges.Dirty = true;
                            create.HasUpdated.Dirty = true;
                            create.ChangeAndNotify();
                        }
                        else
                        {
                            create.PreNotify();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            return result;
        }
        #endregion
        #region Cleanup
        public static void Cleanup()
        {
        }
        #endregion



        /// <summary>
        /// When cousinable, scans the caste's adapters for the first active one with a different
        /// index that already holds an aspect of this name, and returns that aspect. It returns
        /// null if no adapter matches. Otherwise it defers to the base lookup.
        /// </summary>
        protected override RT_GraphicsAspect FindCousinAspect(string name, HAdapter hAdapter, IGraphicsAdapter iGraphicsAdapter, Boolean cousinable)
        {
            RT_GraphicsAspect mirrorAspect = null;

            if (cousinable)
            {
                // Find a graphic adapter within the same caste
                var adapterList = hAdapter.Caste.AdapterList;
                for (int i = 0; i < adapterList.Count; i++)
                {
                    var rtAdapter = adapterList[i] as RTAdapter;

                    // Skipping this adapter's own index keeps an aspect from being found as its
                    // own cousin.
                    if (rtAdapter.SAdapter.Active && rtAdapter.SAdapter.Index != this.Adapter.SAdapter.Index)
                    {
                        RT_GraphicsAspect iterateAspect = rtAdapter.GetRTAspect(name) as RT_GraphicsAspect;

                        if (iterateAspect != null)
                        {
                            mirrorAspect = iterateAspect;
                            break;
                        }
                    }
                }
            }
            else
            {
                mirrorAspect = base.FindCousinAspect(name, hAdapter, iGraphicsAdapter, cousinable);
            }

            return mirrorAspect;
        }

        // MSG: Runtime Component overrides...
        protected override void DoDestroy()
        {
            if (this.UpdateCheckTimer != null)
            {
                if (this.UpdateCheckTimer.Enabled)
                {
                    this.UpdateCheckTimer.Stop();
                    this.UpdateCheckTimer = null;
                }
            }
        }

        /// <summary>
        /// Puts the requested AutoUpdateNotification value back to the current one, discarding a
        /// pending client change. DoRefresh calls this at its end.
        /// </summary>
        protected override void DoCancel()
        {
            if (this.S.AutoUpdateNotification.Control.UnApplied())
            {
                this.S.AutoUpdateNotification.Control.Requested = this.S.AutoUpdateNotification.Control.Current;
            }
        }

        /// <summary>
        /// Cancels pending changes, requests the default, and applies only when that left something
        /// changed.
        /// </summary>
        protected override void DoFactory()
        {
            DoCancel();

            if (!this.S.AutoUpdateNotification.AtDefault())
            {
                this.S.AutoUpdateNotification.Control.Requested = this.S.AutoUpdateNotification.Control.Default;
            }
        
            if (this.MadeChanges)
            {
                DoApply();
            }
        }

        /// <summary>
        /// Stores the new choice as the literal strings "True" or "False". Turning automatic checks
        /// on clears the shared completed flag, so the DoRefresh at the end can schedule a check in
        /// this same call.
        /// </summary>
        protected override void DoApply()
        {
            if (this.S.AutoUpdateNotification.Control.UnApplied())
            {
                this.AutoUpdateNotification_Current.SetValue(this.S.AutoUpdateNotification.Control.Requested);
                Settings.WriteSetting(UpdateNotification_Prefix, AutomaticUpdate_Key, this.AutoUpdateNotification_Current.Value.Value ? Boolean.TrueString : Boolean.FalseString);

                if (this.AutoUpdateNotification_Current.Value.Value)
                {
                    UpdateCheckCompleted = false;
                }
            }
            // Check now: the user asked for a check, which shows its dialog whatever it finds.
            if (this.S.TriggerUpdateCheck.Control.Requested)
            {
                // The request is cleared before the check starts, so a later apply does not run it
                // again.
                this.S.TriggerUpdateCheck.Control.Requested = false;
                this.PerformUpdateCheck(true);
            }
            DoRefresh();
        }

        /// <summary>
        /// Loads the automatic-update choice and the last check date, then starts or stops the
        /// delayed check. The reminder period is tried first. If the reminder is not set or not
        /// due, the regular period is tried, but only while automatic checks are on. Nothing is
        /// scheduled once a check has completed in this process.
        /// </summary>
        protected override void DoRefresh()
        {
            String autoUpdate = Settings.ReadSetting(UpdateNotification_Prefix, AutomaticUpdate_Key);
            if (String.IsNullOrEmpty(autoUpdate))
            {
                this.AutoUpdateNotification_Current.SetValue(this.AutoUpdateNotification_Default.Value.Value);
            }
            else
            {
                // Any non-empty AutomaticUpdate value is passed through Services.TRUE. An empty or
                // missing value falls back to the default feature instead.
                this.AutoUpdateNotification_Current.SetValue(Services.TRUE(Settings.ReadSetting(UpdateNotification_Prefix, AutomaticUpdate_Key)));
            }

            String lastUpdateCheckDate = Settings.ReadSetting(UpdateNotification_Prefix, LastUpdateCheckDate_Key);
            // With no stored date, today is saved. The first run therefore counts the period from
            // now and does not check at once.
            if (String.IsNullOrEmpty(lastUpdateCheckDate))
            {
                // MSG: no date assume today and write todays date
                DateTime defaultDateTime = DateTime.Now;
                lastUpdateCheckDate = defaultDateTime.ToLongDateString();
                Settings.WriteSetting(UpdateNotification_Prefix, LastUpdateCheckDate_Key, lastUpdateCheckDate);
            }
            this.LastUpdateCheckDate_Current.SetValue(lastUpdateCheckDate);


            if (!UpdateCheckCompleted)
            {
                Boolean checkForUpdates = false;

                Boolean displayReminder = Services.TRUE(Settings.ReadSetting(UpdateNotification_Prefix, ReminderSet_Key));
                // ReminderSet is written "True" when the user picks Ignore in the dialog. Example:
                // last check stored as a date, which parses to midnight of that day, plus the
                // default 2 days; the check becomes due once that moment has passed.
                if (displayReminder == true)
                {
                    // MSG: Timer has been triggered before or after subsequent browsing, check if it's done
                    DateTime lastUpdateCheck;
                    // A date that does not parse in the current culture leaves checkForUpdates
                    // false for this branch.
                    if (DateTime.TryParse(Settings.ReadSetting(UpdateNotification_Prefix, LastUpdateCheckDate_Key), out lastUpdateCheck))
                    {
                        Int32 reminderPeriod;
                        if (!Int32.TryParse(Settings.ReadSetting(UpdateNotification_Prefix, ReminderTimePeriod_Key), out reminderPeriod))
                        {
                            reminderPeriod = ReminderTimePeriod_Default;
                        }

                        DateTime reminderDateTime = lastUpdateCheck.AddDays(reminderPeriod);
                        checkForUpdates = reminderDateTime.CompareTo(DateTime.Now) < 0;
                    }
                }
                
                if (!checkForUpdates)
                {
                    // MSG: Not due by the reminder - regular check every 14 days
                    if (this.AutoUpdateNotification_Current.Value.Value == true)
                    {
                        DateTime lastUpdateCheck;
                        if (DateTime.TryParse(Settings.ReadSetting(UpdateNotification_Prefix, LastUpdateCheckDate_Key), out lastUpdateCheck))
                        {
                            Int32 updatePeriod;
                            if (!Int32.TryParse(Settings.ReadSetting(UpdateNotification_Prefix, UpdateTimePeriod_Key), out updatePeriod))
                            {
                                updatePeriod = UpdateTimePeriod_Default;
                            }

                            DateTime updateDateTime = lastUpdateCheck.AddDays(updatePeriod);
                            checkForUpdates = updateDateTime.CompareTo(DateTime.Now) < 0;
                        }
                    }
                }

                if (checkForUpdates)
                {
                    // MSG: Trigger a regular update check
                    if (UpdateCheckTimer == null || !UpdateCheckTimer.Enabled)
                    {
                        Int32 updateCheckDelay;
                        if (!Int32.TryParse(Settings.ReadSetting(UpdateNotification_Prefix, UpdateCheckDelay_Key), out updateCheckDelay))
                        {
                            updateCheckDelay = UpdateCheckDelay_Default;
                        }

                        UpdateCheckTimer = new System.Timers.Timer(updateCheckDelay);
                        UpdateCheckTimer.Elapsed += UpdateCheckTimer_Elapsed;
                        // With AutoReset false the timer raises Elapsed once after
                        // updateCheckDelay milliseconds.
                        UpdateCheckTimer.AutoReset = false;
                        UpdateCheckTimer.Start();
                    }
                }
                else
                {
                    // MSG: Stop any check currently running...
                    if (UpdateCheckTimer != null && UpdateCheckTimer.Enabled)
                    {
                        UpdateCheckTimer.Stop();
                        UpdateCheckTimer = null;
                    }
                }
            }

            // Ends by discarding any unapplied client request, so a refresh always leaves
            // Requested equal to Current.
            DoCancel();
        }



        /// <summary>
        /// Runs on a timer thread. The check runs only if no check has completed since the timer
        /// was scheduled and automatic checks are still on at the moment it fires.
        /// </summary>
        private void UpdateCheckTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (!UpdateCheckCompleted)
              {
              if (this.AutoUpdateNotification_Current.Value.Value)
                {
                this.PerformUpdateCheck(false);
                }
              }

            UpdateCheckTimer.Stop();
        }

        // SnapShoot
        protected override void DoPreNotify()
        {
            this.S.NoteChange();
            this.SAspect = DoGet() as SAspect;
        }

        /// <summary>
        /// The requested AutoUpdateNotification value and a requested check are taken from the client
        /// state. They take effect on the next DoApply.
        /// </summary>
        protected override void DoPut(SCCAA clientSAspect)
        {
            SUpdateNotification IUpdateNotification = clientSAspect as SUpdateNotification;
            if (IUpdateNotification is null)
            {
                LogMessages.ReportNullArgumentAndThrowException("clientSAspect as SUpdateNotification");
            }

            // MSG: Independent sets...
            if (this.S.AutoUpdateNotification.Control.Requested != IUpdateNotification.AutoUpdateNotification.Control.Requested)
            {
                this.S.AutoUpdateNotification.Control.Requested = IUpdateNotification.AutoUpdateNotification.Control.Requested;
            }
            this.S.TriggerUpdateCheck.Control.Requested = IUpdateNotification.TriggerUpdateCheck.Control.Requested;
        }

        /// <summary>
        /// Returns a new SUpdateNotification built from S, so callers get a snapshot. DoRealGet
        /// returns the live S shared with any cousin.
        /// </summary>
        protected override SCCAA DoGet()
        {
            return new SUpdateNotification(this.S);
        }

        protected sealed override SCCAA DoRealGet()
        {
            return S;
        }


        #region Helpers

        /// <summary>
        /// Marks the check completed and saves today's date before the dialog opens, so a refresh
        /// that runs while the dialog is up neither schedules another check nor sees an old date.
        /// With forceUI the dialog is always shown; otherwise it appears only when CheckforUpdates
        /// finds an update.
        /// </summary>
        private void PerformUpdateCheck(Boolean forceUI)
        {
            UpdateCheckCompleted = true;

            // MSG: Update last check time...
            Settings.WriteSetting(UpdateNotification_Prefix, LastUpdateCheckDate_Key, DateTime.Now.ToLongDateString());


            ThreadStart start = new ThreadStart(() =>
            {
                var frame = new UpdateNotificationDlg();
                String deviceID = String.Empty;
                String revisionID = String.Empty;
                // Takes the device and revision IDs of the first PRIRETIASpecific graphics adapter
                // whose primary display flag is set. If none matches, both IDs stay empty strings.
                foreach (SAdapter item in IGraphicsCaste.GetSAdapters())
                {
                    if (item is SGraphicsAdapter sga && sga.PRIRETIASpecific && sga.DisplaysManagerInfo.Primary.Control.Current == true)
                    {
                        deviceID = sga.DeviceID;
                        revisionID = sga.RevisionID;
                        break;
                    }
                }

                frame.AdapterDEVID = deviceID;
                frame.AdapterREVID = revisionID;

                if (forceUI)
                {
                    frame.ShowDialog();
                }
                else
                {
                    frame.CheckforUpdates(true);
                    if (frame.UpdateIsAvailable)
                    {
                        frame.ShowDialog();
                    }
                }


                // The user's action sets the reminder state read by DoRefresh. Ignore sets
                // ReminderSet, so the next check follows the reminder period. Close and
                // ResetReminder clear it, which returns to the regular period. Download opens the
                // dialog's link, and other actions change nothing.
                switch (frame.Action)
                {
                    default:
                        break;

                    case UpdateAction.ResetReminder:
                        Settings.WriteSetting(UpdateNotification_Prefix, ReminderSet_Key, String.Empty);
                        break;

                    case UpdateAction.Download:
                        Utilities.Browse(frame.DownloadLink);
                        break;
                    case UpdateAction.Ignore:
                        Settings.WriteSetting(UpdateNotification_Prefix, ReminderSet_Key, bool.TrueString);
                        break;
                    case UpdateAction.Close:
                        Settings.WriteSetting(UpdateNotification_Prefix, ReminderSet_Key, String.Empty);
                        break;

                    case UpdateAction.UserLink:
                        break;
                }
            });
            Thread UIThread = new Thread(start);
            // The dialog is a WPF window opened with ShowDialog, which needs a single-threaded
            // apartment. As a background thread it does not keep the process alive on shutdown.
            UIThread.SetApartmentState(ApartmentState.STA);
            UIThread.IsBackground = true;
            // Sets the dialog thread's UI culture to the component language code, so localized
            // resources load in that language.
            UIThread.CurrentUICulture = new CultureInfo(this.IRTComponent.Language.Code, false);
            UIThread.Start();
        }

        /// <summary>
        /// Reports success only when the driver store returns a non-empty DriverRelease for this
        /// adapter's index.
        /// </summary>
        private Boolean GetCatalystDriverVersion(out String version)
        {            
            // Get all the information from the driver store.
            version = (IGraphicsAdapter.GetGraphicsAdapterVersions(this.Adapter.SAdapter.Index, true)).DriverRelease;
            return !String.IsNullOrEmpty(version);
        }

        /// <summary>
        /// The constructor treats a false result as no version found and falls back to the
        /// TestVersion setting.
        /// </summary>
        private Boolean GetCAPVersion(out String version)
        {           
            Boolean result = false;
            version = String.Empty;
            String strRelease = String.Empty;
            if (!String.IsNullOrEmpty(version))
            {
                Settings.WriteSetting(Package_CAP_Key_Prefix, CurrentVersion_Key, strRelease);
                result = true;
            }
            return result;
        }

        #endregion
    }
}
