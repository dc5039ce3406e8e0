/*
 * Drives the wireless display of one adapter through the display library's ADL_WirelessDisplay
 * calls. Check probes the library's caps to decide whether the aspect exists and how many display
 * slots it has. The constructor builds SWirelessDisplay, which returns Secured handles and
 * per-slot dictionaries keyed by slot index 0 to MaxDisplays - 1. DoRefresh reads the radio,
 * discovery and each slot into those handles, then cancels pending requests. DoPut copies a
 * client's requests and calls DoApply at once. DoApply makes the library calls for any scan,
 * rename, connect or disconnect, keeps their return codes as statuses, and refreshes. On the null
 * driver no library call is made at all.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.ADL;
using VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Runtime.Shared.Private;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.WirelessDisplay.Graphics.Runtime
{
    /// <summary>
    /// Runtime side of the wireless display (SWirelessDisplay) on an adapter whose display library offers one
    /// (ADL_WirelessDisplay_*): the radio, the scan for displays in range, and per display found its model, address,
    /// state and name, connecting to it (pairing by the PIN it shows or its push button) and disconnecting. The page
    /// asks by Put, so a request is carried out when it is put (and again on Apply); the card is read again after.
    /// </summary>
    public sealed class RT_WirelessDisplay : RT_GraphicsAspect
    {
        /// <summary>
        /// Static, so every wireless display aspect passes the same lock object to the base class.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly SWirelessDisplay S;
        /// <summary>
        /// Fixed when the aspect is made. Every per-slot loop runs from 0 to MaxDisplays - 1, and
        /// the dictionaries are indexed with those keys.
        /// </summary>
        private readonly int MaxDisplays;
        private readonly Secured<Usability, Value_Usability> RadioUsability, AdapterUsability, GenericActionUsability;
        private readonly Secured<int, Value_int> RadioState, AdapterState, GenericActionStatus;
        private readonly Secured<GenericAction, Value_GenericAction> GenericAction_Current, GenericAction_Default;
        private readonly Secured<bool, Value_bool> ScanState, ScanAvailable;
        /// <summary>
        /// Per-slot dictionaries keyed by display slot index, all filled by the SWirelessDisplay
        /// constructor.
        /// </summary>
        private readonly Dictionary<int, Secured<Usability, Value_Usability>> InfoUsability, UserActionUsability, RTActionUsability, PairingUsability;
        private readonly Dictionary<int, Secured<BDF, Value_BDF>> Bdf_Current, Bdf_Default;
        private readonly Dictionary<int, Secured<string, Value_string>> Name_Current, Name_Default, Pin_Current, Pin_Default;
        private readonly Dictionary<int, Secured<WDInfoStruct, Value_WDInfo>> Info;
        private readonly Dictionary<int, Secured<WDStatusStruct, Value_WDStatus>> Status;
        private readonly Dictionary<int, Secured<WDUserAction, Value_WDUserAction>> UserAction_Current, UserAction_Default;
        private readonly Dictionary<int, Secured<int, Value_int>> ConnectStatus, DisconnectStatus, RTActionStatus, PairingStatus;
        private readonly Dictionary<int, Secured<WDRTAction, Value_WDRTAction>> RTAction;
        private readonly Dictionary<int, Secured<PairingCapability, Value_PairingCapability>> Pairing;
        private readonly Dictionary<int, Secured<bool, Value_bool>> Pushed_Current, Pushed_Default;

        private RT_WirelessDisplay(HAdapter adapter, IGraphicsCaste iGraphicsCaste, IGraphicsAdapter iGraphicsAdapter, bool nullDriver, int maxDisplays)
            : base(SWirelessDisplay.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName, iGraphicsCaste, iGraphicsAdapter, true, true)
        {
            NullDriver = nullDriver;
            MaxDisplays = maxDisplays;
            // Every Secured handle and per-slot dictionary that this class later writes comes back
            // through these out arguments.
            S = new SWirelessDisplay(this, out Usability, out HasChanges, out HasUpdated, ProfileControllingOptions.None, nullDriver, 1, maxDisplays,
                out RadioUsability, out RadioState, out AdapterUsability, out AdapterState, out GenericActionUsability,
                out GenericAction_Current, out GenericAction_Default, out ScanState, out ScanAvailable, out GenericActionStatus,
                out InfoUsability, out Bdf_Current, out Bdf_Default, out Name_Current, out Name_Default, out Info, out Status,
                out UserActionUsability, out UserAction_Current, out UserAction_Default, out ConnectStatus, out DisconnectStatus,
                out RTActionUsability, out RTAction, out RTActionStatus,
                out PairingUsability, out Pairing, out Pin_Current, out Pin_Default, out Pushed_Current, out Pushed_Default, out PairingStatus);
            // Only the aspect-wide usabilities start as supported. The per-slot ones are set by
            // DoRefresh according to whether a display is present.
            Usability supported = new Usability(true);
            foreach (Secured<Usability, Value_Usability> usability in new[] { Usability, RadioUsability, AdapterUsability, GenericActionUsability })
            {
                usability.SetValue(supported);
            }
            // Undefined for both, so no scan action reads as pending.
            GenericAction_Current.SetValue(GenericAction.Undefined);
            GenericAction_Default.SetValue(GenericAction.Undefined);
        }

        /// <summary>
        /// Made on an adapter whose library reports a wireless display adapter (on the null driver, one without
        /// displays), when the manifest offers the aspect or a filter names it.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType result = CheckType.CheckType_Unknown;
            try
            {
                IGraphicsAdapter iGraphicsAdapter = adapter == null ? null : adapter as IGraphicsAdapter;
                IGraphicsCaste iGraphicsCaste = iGraphicsAdapter == null || adapter.Caste == null ? null : adapter.Caste as IGraphicsCaste;
                // Without a graphics caste or an aspect list, no aspect is made and Unknown is
                // returned.
                if (iGraphicsCaste == null || adapter.AspectList == null)
                {
                    return result;
                }
                bool nullDriver = CheckForNullDriver(adapter, SWirelessDisplay.AspectName);
                int supported = 0, maxDisplays = 0, radio = 0;
                // Outside the null driver, the caps call must succeed and report support. On the
                // null driver maxDisplays stays 0, so the aspect has no display slots.
                if (!nullDriver && (ADL.ADL.ADL_WirelessDisplay_Caps(adapter.SAdapter.Index, ref supported, ref maxDisplays, ref radio) != ADL.ADL.ADL_OK || supported != ADL.ADL.ADL_TRUE))
                {
                    return result;
                }
                // The aspect is made on the null driver, whenever a filter is given, or when the
                // adapter reports the aspect as available.
                if (nullDriver || !string.IsNullOrEmpty(aspectFilter) || iGraphicsAdapter.Available(SWirelessDisplay.AspectName))
                {
                    RT_WirelessDisplay aspect = new RT_WirelessDisplay(adapter, iGraphicsCaste, iGraphicsAdapter, nullDriver, maxDisplays);
                    // Refreshed before being added, so the first snapshot already holds values.
                    aspect.DoRefresh();
                    adapter.AspectList.Add(aspect);
                    // The dirty flags are cleared after the first refresh, so the initial read
                    // does not count as a change or update.
                    aspect.HasChanges.Dirty = false;
                    aspect.HasUpdated.Dirty = false;
                    aspect.DoPreNotify();
                    result = CheckType.CheckType_Success;
                }
            }
            catch (Exception x)
            {
                // Any exception is logged, and result stays Unknown unless it was already set to
                // Success.
                LogMessages.Exception(x);
            }
            return result;
        }

        public static void Cleanup()
        {
        }

        /// <summary>
        /// Reads the radio, the scan and each display found; a request that was carried out reads back as current.
        /// </summary>
        protected override void DoRefresh()
        {
            // On the null driver these stay 0: the radio reads off, no scan runs, no display is
            // found and every slot is absent.
            int supported = 0, maxDisplays = 0, radio = 0, scanning = 0, found = 0;
            if (!NullDriver)
            {
                ADL.ADL.ADL_WirelessDisplay_Caps(Adapter.SAdapter.Index, ref supported, ref maxDisplays, ref radio);
                ADL.ADL.ADL_WirelessDisplay_Discovery_Get(Adapter.SAdapter.Index, ref scanning, ref found);
            }
            RadioState.SetValue(radio == ADL.ADL.ADL_TRUE ? 1 : 0);
            // Always published as 0.
            AdapterState.SetValue(0);
            ScanState.SetValue(scanning == ADL.ADL.ADL_TRUE);
            // A scan is offered only when the radio is on and no scan runs. With radio TRUE and
            // scanning TRUE, the result is false.
            ScanAvailable.SetValue(scanning != ADL.ADL.ADL_TRUE && radio == ADL.ADL.ADL_TRUE);
            for (int i = 0; i < MaxDisplays; i++)
            {
                ADLWirelessDisplayInfo display = new ADLWirelessDisplayInfo();
                // With found 2 and MaxDisplays 4, slots 2 and 3 are absent, and the short-circuit
                // skips the Info_Get call for them.
                bool present = i < found && ADL.ADL.ADL_WirelessDisplay_Info_Get(Adapter.SAdapter.Index, i, ref display) == ADL.ADL.ADL_OK;
                Usability usability = new Usability(present);
                // All four per-slot usabilities follow presence, so DoApply and the page skip
                // absent slots.
                foreach (Dictionary<int, Secured<Usability, Value_Usability>> usabilities in new[] { InfoUsability, UserActionUsability, RTActionUsability, PairingUsability })
                {
                    usabilities[i].SetValue(usability);
                }
                // For an absent slot, display is a default struct. Null strings become empty, and
                // the address is always empty.
                Info[i].SetValue(new WDInfoStruct(new DisplayIDInfo(), display.Model ?? string.Empty, display.Manufacturer ?? string.Empty, display.Id,
                    present ? display.MacAddress : string.Empty, display.Paired == ADL.ADL.ADL_TRUE));
                WDStatusStruct status = new WDStatusStruct();
                status.WD_SignalStrength = display.SignalStrength;
                status.WD_DeviceStatus = !present ? WDDeviceStatus.Undefined
                    : display.Connected == ADL.ADL.ADL_TRUE ? WDDeviceStatus.ConnectedByYourPC : WDDeviceStatus.AvailableForConnection;
                Status[i].SetValue(status);
                Name_Current[i].SetValue(display.Name ?? string.Empty);
                // A display's default name is its model.
                Name_Default[i].SetValue(display.Model ?? string.Empty);
                Pairing[i].SetValue(!present ? PairingCapability.Undefined : display.PinPairing == ADL.ADL.ADL_TRUE ? PairingCapability.PinNumber : PairingCapability.PushButton);
                // PIN and push button are never read back, so they reset to empty and false on
                // every refresh.
                Pin_Current[i].SetValue(string.Empty);
                Pin_Default[i].SetValue(string.Empty);
                Pushed_Current[i].SetValue(false);
                Pushed_Default[i].SetValue(false);
                // Only the default action is reset. UserAction_Current keeps the last action
                // DoApply carried out.
                UserAction_Default[i].SetValue(WDUserAction.Undefined);
            }
            // Requests not yet applied fall back to the values just read.
            DoCancel();
        }

        /// <summary>
        /// Carries out what was asked: a scan started or stopped, and for each display found a new name, a connect
        /// (pairing first with the PIN or the pushed button given; a display that asks for them waits with the
        /// connect pending) or a disconnect. Each result is kept as the action's status.
        /// </summary>
        protected override void DoApply()
        {
            // On the null driver nothing is carried out and nothing is read again.
            if (NullDriver)
            {
                return;
            }
            int adapter = Adapter.SAdapter.Index;
            GenericAction action = S.WDGenericAction.GenericAction.Requested;
            // The call is made only when the request differs from the current scan state.
            // StartScanning while not scanning starts a scan, any other defined action while
            // scanning stops it, and StartScanning during a scan makes no call.
            if (action != GenericAction.Undefined && (action == GenericAction.StartScanning) != ScanState.Value.Value)
            {
                GenericActionStatus.SetValue(ADL.ADL.ADL_WirelessDisplay_Discovery_Set(adapter, action == GenericAction.StartScanning ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE));
                // The action becomes current whatever code Discovery_Set returned; that code is
                // kept in GenericActionStatus.
                GenericAction_Current.SetValue(action);
            }
            for (int i = 0; i < MaxDisplays; i++)
            {
                // Presence comes from the last refresh, so a display found since then is skipped
                // until the next refresh.
                if (!InfoUsability[i].Value.Value.Supported)
                {
                    continue;
                }
                WirelessDisplayInfoFeature info = S.GetWirelessDisplaysInfoFeature(i);
                if (info.WD_FriendlyName.UnApplied())
                {
                    // The name is sent without checking its result; the refresh at the end reads
                    // back the name the library holds.
                    ADL.ADL.ADL_WirelessDisplay_Name_Set(adapter, i, info.WD_FriendlyName.Requested);
                }
                WDUserActionControlFeature user = S.GetWirelessDisplaysUserActionControlFeature(i);
                PairingControlFeature pairing = S.GetWirelessDisplaysPairingControlFeature(i);
                // The connected state is the one read at the last refresh.
                bool connected = Status[i].Value.Value.WD_DeviceStatus == WDDeviceStatus.ConnectedByYourPC;
                // Connect is called only when not connected, and Disconnect only when connected.
                // Otherwise no call is made for this slot.
                if (user.WD_UserAction.Requested == WDUserAction.Connect && !connected)
                {
                    int status = ADL.ADL.ADL_WirelessDisplay_Connect(adapter, i, pairing.WD_PinNumber.Requested, pairing.WD_PushedButton.Requested ? ADL.ADL.ADL_TRUE : ADL.ADL.ADL_FALSE);
                    // A display still waiting for pairing reads as OK in both statuses, leaving
                    // the connect pending rather than failed.
                    bool waiting = status == ADL.ADL.ADL_WD_PAIRING_REQUIRED;
                    ConnectStatus[i].SetValue(waiting ? ADL.ADL.ADL_OK : status);
                    PairingStatus[i].SetValue(waiting ? ADL.ADL.ADL_OK : status);
                    UserAction_Current[i].SetValue(WDUserAction.Connect);
                    // The PIN and push button are cleared after one attempt, so a later apply does
                    // not send them again.
                    pairing.WD_PinNumber.Requested = string.Empty;
                    pairing.WD_PushedButton.Requested = false;
                }
                else if (user.WD_UserAction.Requested == WDUserAction.Disconnect && connected)
                {
                    DisconnectStatus[i].SetValue(ADL.ADL.ADL_WirelessDisplay_Disconnect(adapter, i));
                    UserAction_Current[i].SetValue(WDUserAction.Disconnect);
                }
            }
            // Reads the results back; DoCancel inside DoRefresh then drops any request that is
            // still not applied.
            DoRefresh();
        }

        protected override void DoCancel()
        {
            // Only requests that differ from current are reset.
            if (S.WDGenericAction.GenericAction.UnApplied())
            {
                S.WDGenericAction.GenericAction.Requested = S.WDGenericAction.GenericAction.Current;
            }
            for (int i = 0; i < MaxDisplays; i++)
            {
                WirelessDisplayInfoFeature info = S.GetWirelessDisplaysInfoFeature(i);
                if (info.WD_FriendlyName.UnApplied())
                {
                    info.WD_FriendlyName.Requested = info.WD_FriendlyName.Current;
                }
                WDUserActionControlFeature user = S.GetWirelessDisplaysUserActionControlFeature(i);
                if (user.WD_UserAction.UnApplied())
                {
                    user.WD_UserAction.Requested = user.WD_UserAction.Current;
                }
            }
        }

        protected override void DoFactory()
        {
            // There are no defaults to restore, so a factory reset only drops pending requests.
            DoCancel();
        }

        /// <summary>
        /// Takes the client's requests (scan, and per display name, connect or disconnect, PIN and push button) and
        /// carries them out at once.
        /// </summary>
        protected override void DoPut(SCCAA sCCAA)
        {
            SWirelessDisplay client = sCCAA as SWirelessDisplay;
            if (client == null)
            {
                // A client of another type is reported through LogMessages.
                LogMessages.ReportNullArgumentAndThrowException("SAspect is not SWirelessDisplay");
            }
            S.WDGenericAction.GenericAction.Requested = client.WDGenericAction.GenericAction.Requested;
            // Requests are copied for every slot, absent ones included. DoApply skips slots that
            // are absent.
            for (int i = 0; i < MaxDisplays; i++)
            {
                S.GetWirelessDisplaysInfoFeature(i).WD_FriendlyName.Requested = client.GetWirelessDisplaysInfoFeature(i).WD_FriendlyName.Requested;
                S.GetWirelessDisplaysUserActionControlFeature(i).WD_UserAction.Requested = client.GetWirelessDisplaysUserActionControlFeature(i).WD_UserAction.Requested;
                PairingControlFeature pairing = S.GetWirelessDisplaysPairingControlFeature(i), clientPairing = client.GetWirelessDisplaysPairingControlFeature(i);
                pairing.WD_PinNumber.Requested = clientPairing.WD_PinNumber.Requested;
                pairing.WD_PushedButton.Requested = clientPairing.WD_PushedButton.Requested;
            }
            // Requests are carried out as soon as they are put. Repeating the same connect after
            // the refresh shows the display connected makes no further call.
            DoApply();
        }

        protected override SCCAA DoGet()
        {
            // Returns a copy, so callers never hold S itself.
            return new SWirelessDisplay(S);
        }

        protected override void DoPreNotify()
        {
            // The change is noted before the snapshot is taken, so SAspect carries it.
            S.NoteChange();
            SAspect = new SWirelessDisplay(S);
        }

        protected override void DoDestroy()
        {
        }
    }
}
