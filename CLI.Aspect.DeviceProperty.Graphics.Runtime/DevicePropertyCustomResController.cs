/*
 * Keeps a display's custom resolutions in step between the driver, the server-side feature values
 * and a client's requests. Parse fills the current list and selection from the driver. Put copies
 * a client's list, selection and action onto the server feature, creating a mode or recomputing
 * its timings on the way. Apply then carries out the requested action through the ADL display
 * calls, and Reset throws the requests away. Verifying, ShownBefore and VerifyingWasKept live
 * across calls: Verify sets them, Parse reads them to mark the pending mode, and APPLY, SAVE or
 * IGNORE only do anything after a successful verify.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

using VELVIVEX.ADL;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Runtime
{
    /// <summary>
    /// The custom resolutions of a display device aspect (flat panel, notebook panel, monitor): reads the ones the
    /// driver keeps for the display, takes a client's list, selection and action, and carries the action out. A new
    /// mode starts from the mode the display shows and is only the client's until it is verified: verifying keeps it
    /// with the driver and shows it, until the user applies it, saves it (back to the mode shown before) or lets it go
    /// (back, and dropped again unless it was kept before). NullDriver leaves the driver alone.
    /// </summary>
    public sealed class DevicePropertyCustomResController
    {
        /// <summary>
        /// Asked by Show to switch modes later, after each mode set that succeeds.
        /// </summary>
        private readonly IGraphicsAdapter IGraphicsAdapter_;
        /// <summary>
        /// The constructor writes only the Default halves and the SLS map list; Parse writes the
        /// current list and selection, and Apply writes the current action and, on delete, the
        /// selection.
        /// </summary>
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Current;
        private readonly Secured<CustomResolutionList, Value_CustomResolutionList> CustomResolutions_Default;
        private readonly Secured<int, Value_int> SelectedIndex_Current;
        private readonly Secured<int, Value_int> SelectedIndex_Default;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Current;
        private readonly Secured<ACTIONTYPE, Value_ActionType> ActionType_Default;
        private readonly Secured<List<int>, Value_intList> SLSMapIndexList_Current;
        /// <summary>
        /// Parse sets its Available flag from the status of the driver's get call; the other
        /// members are written back as they were read.
        /// </summary>
        private readonly Secured<Usability, Value_Usability> CustomResolutions_Usability;
        /// <summary>
        /// When true, Parse and Apply return before any driver call; Put is not gated by it and
        /// still reaches the driver through Shown and Compute.
        /// </summary>
        private readonly bool NullDriver;

        /// <summary>The mode being verified, the mode shown before it, and whether the driver kept it before.</summary>
        private DisplayCustomMode? Verifying;
        /// <summary>
        /// Captured only by the first successful verify, so verifying a second mode before applying
        /// still leads back to the mode shown at the start, not to the first verified one.
        /// </summary>
        private ADLMode ShownBefore;
        /// <summary>
        /// True when the driver already listed a mode of the same width, height and rate before
        /// Verify added it; IGNORE and a refused show then leave the driver's copy in place.
        /// </summary>
        private bool VerifyingWasKept;

        public DevicePropertyCustomResController(IGraphicsAdapter iGraphicsAdapter,
                                                 Secured<CustomResolutionList, Value_CustomResolutionList> customResolutionsCurrent,
                                                 Secured<CustomResolutionList, Value_CustomResolutionList> customResolutionsDefault,
                                                 Secured<int, Value_int> selectedIndexCurrent,
                                                 Secured<int, Value_int> selectedIndexDefault,
                                                 Secured<ACTIONTYPE, Value_ActionType> actionTypeCurrent,
                                                 Secured<ACTIONTYPE, Value_ActionType> actionTypeDefault,
                                                 Secured<List<int>, Value_intList> slsMapIndexListCurrent,
                                                 Secured<Usability, Value_Usability> customResolutionsUsability,
                                                 bool nullDriver)
        {
            IGraphicsAdapter_ = iGraphicsAdapter;
            CustomResolutions_Current = customResolutionsCurrent;
            CustomResolutions_Default = customResolutionsDefault;
            SelectedIndex_Current = selectedIndexCurrent;
            SelectedIndex_Default = selectedIndexDefault;
            ActionType_Current = actionTypeCurrent;
            ActionType_Default = actionTypeDefault;
            SLSMapIndexList_Current = slsMapIndexListCurrent;
            CustomResolutions_Usability = customResolutionsUsability;
            NullDriver = nullDriver;

            // Defaults are an empty list, selection -1 for none and action NONE; the SLS map index
            // list starts empty and is not written again in this class.
            CustomResolutionList none = new CustomResolutionList();
            none.Initialize();
            CustomResolutions_Default.SetValue(none);
            SelectedIndex_Default.SetValue(-1);
            ActionType_Default.SetValue(ACTIONTYPE.NONE);
            SLSMapIndexList_Current.SetValue(new List<int>());
        }

        /// <summary>
        /// Reads the custom resolutions the driver keeps for the display; the one being verified shows as new until it
        /// is applied or saved. The selection stays where it can.
        /// </summary>
        public void Parse(ISCustomResolutions iCustomResolutions)
        {
            DeviceInfo info = iCustomResolutions.GetDeviceInfo;
            // Nothing is read when the driver is skipped, the display is not enabled, or the ADL
            // entry point for reading custom resolutions is not loaded; the current values then
            // keep what they held.
            if (NullDriver || DevicePropertyState.Enabled != info.DisplayState || null == ADL.ADL.ADL_Display_CustomResolutions_Get)
            {
                return;
            }
            try
            {
                ADLCustomResolution[] kept;
                int status = ADL.ADL.ADL_Display_CustomResolutions_Get(info.ActualAdapterIndex, info.DisplayIndex, out kept);
                // Usability is set through SetValue, so it is read, its Available flag changed,
                // and written back whole.
                Usability usability = CustomResolutions_Usability.Value.Value;
                usability.Available = ADL.ADL.ADL_OK == status;
                CustomResolutions_Usability.SetValue(usability);

                CustomResolutionList modes = new CustomResolutionList();
                modes.Initialize();
                foreach (ADLCustomResolution resolution in kept)
                {
                    DisplayCustomMode mode = ToMode(resolution, MODESTATE.SAVED);
                    // Only a verified mode the driver did not keep before shows as NEW; one it
                    // already kept stays SAVED, so a DELETE of it goes to the driver.
                    if (Verifying.HasValue && !VerifyingWasKept && SameMode(mode, Verifying.Value))
                    {
                        mode.ModeState = MODESTATE.NEW;
                    }
                    modes.DisplayCustomModes.Add(mode);
                }
                CustomResolutions_Current.SetValue(modes);

                int selected = SelectedIndex_Current.Value.Value;
                // While a mode is being verified, the selection follows it: FindIndex gives its
                // position, or -1 when the driver no longer lists it.
                if (Verifying.HasValue)
                {
                    selected = modes.DisplayCustomModes.FindIndex(m => SameMode(m, Verifying.Value));
                }
                // A selection past the end falls to the last index, e.g. 5 with three modes gives
                // 2, and with an empty list gives -1; a selection inside the list passes
                // unchanged.
                SelectedIndex_Current.SetValue(selected < modes.DisplayCustomModes.Count ? selected : modes.DisplayCustomModes.Count - 1);
            }
            catch (Exception e)
            {
                // Failures are logged, not raised, and values set before the failure stay set.
                LogMessages.Exception(e);
            }
        }

        /// <summary>
        /// Takes the client's list, selection and action. A new mode is made at once from the mode the display shows,
        /// and a mode whose size, rate or standard was edited gets its timings again, so the client sees them.
        /// </summary>
        public bool Put(ISCustomResolutions iServer, ISCustomResolutions iClient)
        {
            CustomResolutionsFeature server = iServer.GetCustomResolutions;
            CustomResolutionsFeature client = iClient.GetCustomResolutions;
            // Any of the three requests differing from the server's counts as a change; the
            // new-mode and recalculate paths below force it true.
            bool changed = server.CustomModeList.Requested != client.CustomModeList.Requested
                || server.SelectedIndex.Requested != client.SelectedIndex.Requested
                || server.ActionType.Requested != client.ActionType.Requested;

            CustomResolutionList modes = new CustomResolutionList(client.CustomModeList.Requested);
            int selected = client.SelectedIndex.Requested;
            ACTIONTYPE action = client.ActionType.Requested;
            DeviceInfo info = iServer.GetDeviceInfo;

            // NEW builds a progressive CVT mode from the shown mode, e.g. a shown 1920x1080 at
            // 59.94 Hz becomes 1920x1080 at 60 before the driver computes its timings. If the
            // shown mode can't be read, nothing is added and the action stays NEW.
            if (ACTIONTYPE.NEW == action)
            {
                ADLMode shown;
                if (Shown(info, out shown))
                {
                    DisplayCustomMode mode = new DisplayCustomMode();
                    mode.Width = shown.XRes;
                    mode.Height = shown.YRes;
                    mode.RefreshRate = (int)Math.Round(shown.RefreshRate);
                    mode.ScanType = MODESCANTYPE.PROGRESSIVE;
                    mode.TimingStandard = TIMINGSTANDARD.CVT;
                    mode.ModeState = MODESTATE.NEW;
                    Compute(info, ref mode);
                    modes.DisplayCustomModes.Add(mode);
                    // The mode was added at the end of the list, so it becomes the selection.
                    selected = modes.DisplayCustomModes.Count - 1;
                    changed = true;
                }
            }
            else if (-1 != selected && selected < modes.DisplayCustomModes.Count && modes.DisplayCustomModes[selected].Recalculate
                     && (ACTIONTYPE.RECALCULATE == action || ACTIONTYPE.EDIT == action))
            {
                // DisplayCustomMode is a value type, so it is taken out, changed and written back
                // to the list.
                DisplayCustomMode mode = modes.DisplayCustomModes[selected];
                mode.Recalculate = false;
                Compute(info, ref mode);
                modes.DisplayCustomModes[selected] = mode;
                // Turned into EDIT so that Apply leaves the edited mode as the client's current
                // action.
                action = ACTIONTYPE.EDIT;
                changed = true;
            }

            // The server's requests take the client's values, as amended above, whether or not
            // anything changed.
            server.CustomModeList.Requested = modes;
            server.SelectedIndex.Requested = selected;
            server.ActionType.Requested = action;
            return changed;
        }

        /// <summary>Drops what a client asked for and has not been applied.</summary>
        public bool Reset(ISCustomResolutions iCustomResolutions)
        {
            CustomResolutionsFeature feature = iCustomResolutions.GetCustomResolutions;
            // A differing selection counts as a reset as well as whatever UnApplied reports.
            bool reset = feature.UnApplied() || feature.SelectedIndex.Requested != feature.SelectedIndex.Current;
            feature.CustomModeList.Requested = feature.CustomModeList.Current;
            feature.SelectedIndex.Requested = feature.SelectedIndex.Current;
            feature.ActionType.Requested = feature.ActionType.Current;
            return reset;
        }

        /// <summary>Carries the requested action out with the driver; true when the display's custom resolutions changed.</summary>
        public bool Apply(ISCustomResolutions iCustomResolutions)
        {
            CustomResolutionsFeature feature = iCustomResolutions.GetCustomResolutions;
            DeviceInfo info = iCustomResolutions.GetDeviceInfo;
            ACTIONTYPE action = feature.ActionType.Requested;
            // Same gate as Parse without the entry-point check; it returns false without logging.
            if (NullDriver || DevicePropertyState.Enabled != info.DisplayState)
            {
                return false;
            }

            List<DisplayCustomMode> modes = feature.CustomModeList.Requested.DisplayCustomModes;
            int selected = feature.SelectedIndex.Requested;
            // Guards the DELETE and VERIFY cases against -1 and an index past the end.
            bool hasSelection = -1 != selected && selected < modes.Count;
            bool applied = false;
            try
            {
                switch (action)
                {
                    case ACTIONTYPE.VERIFY:
                        applied = hasSelection && Verify(info, modes[selected]);
                        break;

                    case ACTIONTYPE.APPLY:
                        // The driver already holds and shows the verified mode, so APPLY only ends
                        // the pending state; without one it reports false.
                        applied = Verifying.HasValue;
                        Verifying = null;
                        break;

                    case ACTIONTYPE.SAVE:
                    case ACTIONTYPE.IGNORE:
                        // SAVE and IGNORE both show the earlier mode again; only IGNORE asks
                        // Restore to drop a mode the driver did not keep before.
                        applied = Verifying.HasValue && Restore(info, ACTIONTYPE.IGNORE == action);
                        break;

                    case ACTIONTYPE.DELETE:
                        if (hasSelection)
                        {
                            // A mode not SAVED was never stored with the driver, so it counts as
                            // deleted without a driver call; the selection is cleared whatever the
                            // result.
                            applied = MODESTATE.SAVED != modes[selected].ModeState
                                || ADL.ADL.ADL_OK == ADL.ADL.ADL_Display_CustomResolution_Delete(info.ActualAdapterIndex, info.DisplayIndex, ToADL(modes[selected]));
                            SelectedIndex_Current.SetValue(-1);
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }
            // Any action but NONE that did not succeed is logged; NEW, EDIT and RECALCULATE have
            // no case above, so they always are.
            if (!applied && ACTIONTYPE.NONE != action)
            {
                LogMessages.LogError("Custom resolution " + action + " not carried out on display " + info.DisplayIndex);
            }

            // A new or edited mode stays the client's; the others are done with.
            ActionType_Current.SetValue(ACTIONTYPE.VERIFY == action && applied ? ACTIONTYPE.VERIFY
                : ACTIONTYPE.NEW == action || ACTIONTYPE.EDIT == action ? action : ACTIONTYPE.NONE);
            // The current action was set just above: a successful VERIFY stays VERIFY, a failed
            // one becomes NONE, and NEW or EDIT persist either way.
            return applied;
        }

        /// <summary>Whether a verified custom resolution waits for the user to keep it or let it go.</summary>
        public bool IsRestoreAvailable()
        {
            // True from a successful Verify until APPLY, SAVE or IGNORE ends it.
            return Verifying.HasValue;
        }

        /// <summary>
        /// Computes the mode's timings with the driver, adds it and shows it, recording the pending
        /// state only after all three succeed. Any failure returns false before that state is
        /// touched, so an earlier verify stays pending.
        /// </summary>
        private bool Verify(DeviceInfo info, DisplayCustomMode mode)
        {
            // The computed timings go only to the driver; Verifying keeps the client's mode, and
            // SameMode compares width, height and rate only, so the two still match.
            ADLCustomResolution resolution = ToADL(mode);
            ADLMode shown;
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_CustomResolution_Compute(info.ActualAdapterIndex, info.DisplayIndex, ref resolution)
                || !Shown(info, out shown))
            {
                return false;
            }
            ADLCustomResolution[] kept;
            ADL.ADL.ADL_Display_CustomResolutions_Get(info.ActualAdapterIndex, info.DisplayIndex, out kept);
            // Checked before Add, because afterwards the driver would always list the mode; the
            // match is on width, height and rate only.
            bool wasKept = Array.Exists(kept, k => k.iWidth == resolution.iWidth && k.iHeight == resolution.iHeight && k.iRefreshRate == resolution.iRefreshRate);
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_CustomResolution_Add(info.ActualAdapterIndex, info.DisplayIndex, resolution))
            {
                return false;
            }
            // Every other field of the shown mode is kept; only size and rate change.
            ADLMode showing = shown;
            showing.XRes = resolution.iWidth;
            showing.YRes = resolution.iHeight;
            showing.RefreshRate = resolution.iRefreshRate;
            if (!Show(info, showing))
            {
                // A mode added just now is removed again when the display refuses it, so the
                // driver's list is as before.
                if (!wasKept)
                {
                    ADL.ADL.ADL_Display_CustomResolution_Delete(info.ActualAdapterIndex, info.DisplayIndex, resolution);
                }
                return false;
            }
            if (!Verifying.HasValue)
            {
                ShownBefore = shown;
            }
            Verifying = mode;
            VerifyingWasKept = wasKept;
            return true;
        }

        /// <summary>Shows the mode shown before the verified one again; the verified one is dropped if asked and new.</summary>
        private bool Restore(DeviceInfo info, bool drop)
        {
            // Pending state is cleared before the driver calls, so even a failed restore ends the
            // verification and IsRestoreAvailable turns false.
            DisplayCustomMode mode = Verifying.Value;
            Verifying = null;
            bool restored = Show(info, ShownBefore);
            if (drop && !VerifyingWasKept)
            {
                // Both steps must succeed for true; a failed show does not stop the drop from
                // running.
                restored &= ADL.ADL.ADL_OK == ADL.ADL.ADL_Display_CustomResolution_Delete(info.ActualAdapterIndex, info.DisplayIndex, ToADL(mode));
            }
            return restored;
        }

        /// <summary>
        /// Replaces the mode's timings with those the driver computes for its size, rate, scan and
        /// standard, keeping its mode state. When the driver rejects the mode the error is logged,
        /// yet the mode is still rebuilt from what the call left in the structure.
        /// </summary>
        private void Compute(DeviceInfo info, ref DisplayCustomMode mode)
        {
            ADLCustomResolution resolution = ToADL(mode);
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_CustomResolution_Compute(info.ActualAdapterIndex, info.DisplayIndex, ref resolution))
            {
                LogMessages.LogError("The display " + info.DisplayIndex + " does not take " + mode.Width + "x" + mode.Height + "@" + mode.RefreshRate);
            }
            mode = ToMode(resolution, mode.ModeState);
        }

        /// <summary>The mode the display shows.</summary>
        private bool Shown(DeviceInfo info, out ADLMode shown)
        {
            // The first mode the driver reports for the display is taken as the shown one; the
            // driver's buffer is handed to ADL_Main_Memory_Free in finally on every path.
            shown = new ADLMode();
            IntPtr buffer = IntPtr.Zero;
            int count = 0;
            try
            {
                // False when the entry point is missing, the call fails, or no mode comes back.
                if (null == ADL.ADL.ADL_Display_Modes_Get
                    || ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_Modes_Get(info.ActualAdapterIndex, info.DisplayIndex, ref count, out buffer) || count < 1)
                {
                    return false;
                }
                shown = (ADLMode)Marshal.PtrToStructure(buffer, typeof(ADLMode));
                return true;
            }
            finally
            {
                ADL.ADL.ADL_Main_Memory_Free(buffer);
            }
        }

        /// <summary>Shows the mode on the display, and has the adapter read its modes again after the apply.</summary>
        private bool Show(DeviceInfo info, ADLMode mode)
        {
            // One mode is set for the display; a failed set skips the adapter request, so a later
            // mode switch is only asked for after a set that succeeded.
            if (ADL.ADL.ADL_OK != ADL.ADL.ADL_Display_Modes_Set(info.ActualAdapterIndex, info.DisplayIndex, 1, new[] { mode }))
            {
                return false;
            }
            IGraphicsAdapter_.RequestModeSwitchLater();
            return true;
        }

        /// <summary>
        /// Equality used to find the verified mode in the driver's list; timings, scan type and
        /// standard are ignored, so modes differing only there count as the same.
        /// </summary>
        private static bool SameMode(DisplayCustomMode a, DisplayCustomMode b)
        {
            return a.Width == b.Width && a.Height == b.Height && a.RefreshRate == b.RefreshRate;
        }

        /// <summary>
        /// Interlaced becomes 1 and progressive 0, enums go over as their integer values, and
        /// members not named here, such as the limits, stay at their defaults.
        /// </summary>
        private static ADLCustomResolution ToADL(DisplayCustomMode mode)
        {
            return new ADLCustomResolution
            {
                iWidth = mode.Width, iHeight = mode.Height, iRefreshRate = mode.RefreshRate, iInterlaced = MODESCANTYPE.INTERLACED == mode.ScanType ? 1 : 0,
                iTimingStandard = (int)mode.TimingStandard,
                iHTotal = mode.HTotal, iHFrontPorch = mode.HFrontPorch, iHSyncWidth = mode.HSyncWidth, iHPolarity = (int)mode.HPolarity,
                iVTotal = mode.VTotal, iVFrontPorch = mode.VFrontPorch, iVSyncWidth = mode.VSyncWidth, iVPolarity = (int)mode.VPolarity,
                iPixelClock = mode.PixelClock,
            };
        }

        /// <summary>
        /// Reverses ToADL and also takes the driver's limits; the active width and height reuse
        /// iWidth and iHeight, timing values are cast to short, and the two zero arguments fill
        /// values ToADL never sends.
        /// </summary>
        private static DisplayCustomMode ToMode(ADLCustomResolution resolution, MODESTATE state)
        {
            return new DisplayCustomMode(resolution.iWidth, resolution.iHeight, resolution.iMinResolution, resolution.iMaxResolution,
                0 != resolution.iInterlaced ? MODESCANTYPE.INTERLACED : MODESCANTYPE.PROGRESSIVE,
                resolution.iRefreshRate, resolution.iMinRefreshRate, resolution.iMaxRefreshRate, (TIMINGSTANDARD)resolution.iTimingStandard, 0,
                (short)resolution.iHTotal, (short)resolution.iWidth, (short)resolution.iHFrontPorch, (short)resolution.iHSyncWidth, (POLARITY)resolution.iHPolarity,
                (short)resolution.iVTotal, (short)resolution.iHeight, (short)resolution.iVFrontPorch, (short)resolution.iVSyncWidth, (POLARITY)resolution.iVPolarity,
                resolution.iPixelClock, 0, resolution.iMaxPixelClock, state);
        }
    }
}
