using System;
using System.Collections.Generic;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Runtime
{
    static class DMHotkeysHandling
    {
        #region application names for CallMOM ask
        private static readonly string Start_Name = "Start";
        private static readonly string EEU_NAME = "Eeu";
        private static readonly string EEU_ACE10_NAME = "ace10";
        #endregion

        /// <summary>
        /// Requests rotation of one adapter's display to the given angle. Returns false when the
        /// adapter is inactive, rotation is hidden, no device is connected, or the mode is not in
        /// the adapter's list.
        /// </summary>
        internal static bool Rotate_Current(Angle angles, IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isSuccesfullyApplied = false;

            try
            {
                if (sGraphicsAdapter.Active)
                {
                    if ((sGraphicsAdapter.UsabilityDisplaysManagerRotation.VisibleToAnyone) &&
                        (!sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected))
                    {
                        // Asking for the orientation already requested counts as success, with no
                        // request and no apply.
                        if (sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested.Orientation != angles)
                        {
                            DMInfo dmInfo = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                                sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                                sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, false);
                            dmInfo.ModeInfo.Orientation = angles;

                            IGraphicsAdapter iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                            bool valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                            if (valid == false)
                            {
                                // The cached mode list may be stale, so it is refreshed once and
                                // the mode checked again before giving up.
                                iGraphicsAdapter.GetModeList();
                                valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                            }
                            if (valid)
                            {
                                List<DMInfo> dmInfoList = new List<DMInfo>();
                                dmInfoList.Add(dmInfo);

                                // Set before the request is sent, so an exception thrown by the
                                // assign or apply call still returns true (the exception is only
                                // logged).
                                isSuccesfullyApplied = true;
                                iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                                iComponent.Apply();
                            }
                        }
                        else
                        {
                            isSuccesfullyApplied = true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isSuccesfullyApplied;
        }

        /// <summary>
        /// Flips an adapter's display between upright and upside down. Returns true only when a
        /// validated request was sent.
        /// </summary>
        internal static bool ToggleRotation0_180(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isRotationToggled = false;

            try
            {
                if (sGraphicsAdapter.Active)
                {
                    if ((sGraphicsAdapter.UsabilityDisplaysManagerRotation.VisibleToAnyone) &&
                        (!sGraphicsAdapter.DisplaysManagerInfo.OnDeviceNotConnected))
                    {
                        // Built from the current mode, not the requested one, so the toggle flips
                        // what is actually on screen and not a pending request.
                        DMInfo dmInfo = new DMInfo(sGraphicsAdapter.Index, sGraphicsAdapter.OSAdapterIndex, sGraphicsAdapter.Present,
                            sGraphicsAdapter.DisplaysManagerInfo.Active.Control.Requested, sGraphicsAdapter.DisplaysManagerInfo.Primary.Control.Requested,
                            sGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current, sGraphicsAdapter.DisplaysManagerInfo.Mapping.Control.Requested, false);

                        // 0 becomes 180, and 90, 180 or 270 all become 0. Any other value passes
                        // through unchanged and is validated as it is.
                        switch (dmInfo.ModeInfo.Orientation)
                        {
                            case Angle.P0:
                                dmInfo.ModeInfo.Orientation = Angle.P180;
                                break;
                            case Angle.P90:
                            case Angle.P180:
                            case Angle.P270:
                                dmInfo.ModeInfo.Orientation = Angle.P0;
                                break;
                        }

                        IGraphicsAdapter iGraphicsAdapter = sGraphicsAdapter.IAdapter as IGraphicsAdapter;
                        bool valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                        if (valid == false)
                        {
                            // The cached mode list may be stale, so it is refreshed once and the
                            // mode checked again before giving up.
                            iGraphicsAdapter.GetModeList();
                            valid = iGraphicsAdapter.ValidateModeInList(dmInfo.ModeInfo);
                        }
                        if (valid)
                        {
                            List<DMInfo> dmInfoList = new List<DMInfo>();
                            dmInfoList.Add(dmInfo);

                            // Set before the request is sent, so an exception thrown by the assign
                            // call still returns true, and Apply is then skipped.
                            isRotationToggled = true;
                            iGraphicsCaste.RequestDisplaysManagerMultipleAssign(dmInfoList);
                        }
                    }
                }

                // Apply runs only after a request was queued, so a failed toggle leaves the
                // component untouched.
                if (isRotationToggled)
                {
                    iComponent.Apply();
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isRotationToggled;
        }

        /// <summary>
        /// Opens the cross display tool through the messaging service. True means the call was made
        /// without throwing, not that the mode changed.
        /// </summary>
        internal static bool ToggleCrossDisplayMode(IGraphicsCaste iGraphicsCaste, SGraphicsAdapter sGraphicsAdapter, IComponent iComponent)
        {
            bool isCrossDisplayModeToggled = false;

            try
            {
                if (sGraphicsAdapter.PRIRETIASpecific && sGraphicsAdapter.Active && sGraphicsAdapter.DisplaysManagerInfo.CrossDisplay.VisibleToAnyone)
                {
                    // The three names are sent in this order as one request.
                    Communications.CallMOM(new string[] { Start_Name, EEU_NAME, EEU_ACE10_NAME });

                    isCrossDisplayModeToggled = true;
                }
            }
            catch (Exception e)
            {
                LogMessages.Exception(e);
            }

            return isCrossDisplayModeToggled;
        }
    }
}
