/*
 * Registers a hotkey aspect on a graphics adapter and turns hotkey action strings into calls on
 * other aspects of the same adapter. Check builds the aspect, clears its change flags and adds it
 * to the adapter's aspect list. OnHotkeysHandling then matches the action text exactly. It either
 * toggles panel settings on each LCD display's device aspect or sets black/white levels on the
 * display colour aspect. Most lifecycle overrides have empty bodies, and DoGet hands out a new
 * SHotkeysHandling built from the current shared aspect.
 */
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Runtime
{
    internal sealed class RT_HotkeysHandling : RTAspect, IHotkeysHandlingAspect , IAspect, ICCAAFP , IMBRO , ICCAA 
    {
        /// <summary>
        /// Static lock shared by every instance of this aspect and passed to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock = new object();
        private readonly Secured<Usability, Value_Usability> UsabilityAspect;
        private RT_HotkeysHandling(HAdapter adapter)
            : base(SHotkeysHandling.AspectName, adapter, MyAspectLock, SGraphicsCaste.CasteName)
        {
            // The SHotkeysHandling constructor assigns UsabilityAspect, HasChanges and HasUpdated
            // through out parameters, so it must run before the next line reads UsabilityAspect.
            this.SAspect = new SHotkeysHandling(this, out this.UsabilityAspect, out this.HasChanges, out this.HasUpdated, ProfileControllingOptions.None, false);
            this.UsabilityAspect.SetValue(new Usability(true));
        }

        /// <summary>
        /// Registers one hotkey aspect on the adapter. It returns CheckType_Unknown when the adapter or
        /// its caste is null, or when the adapter has no aspect list. Any exception is logged and
        /// also leaves CheckType_Unknown.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            CheckType checkType = CheckType.CheckType_Unknown;
            try
            {
                if (adapter == null)
                    return checkType;
                if (adapter.Caste == null)
                    return checkType;
                if (adapter.AspectList != null)
                {
                    RT_HotkeysHandling rtHotkeysHandling = new RT_HotkeysHandling(adapter);
                    // Clears both dirty flags so the new aspect joins the list with no pending
                    // change or update state.
                    rtHotkeysHandling.HasChanges.Dirty = false;
                    rtHotkeysHandling.HasUpdated.Dirty = false;
                    rtHotkeysHandling.PreNotify();
                    adapter.AspectList.Add(rtHotkeysHandling);
                    // Success is reported only after the aspect has been added to the list.
                    checkType = CheckType.CheckType_Success;
                }
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            return checkType;
        }

        public static void Cleanup()
        {
        }

        public override void Destroy()
        {
        }

        /// <summary>
        /// Action strings are compared exactly, so an unmatched string does nothing. Nothing runs
        /// while the adapter is being destroyed.
        /// </summary>
        public void OnHotkeysHandling(string hotkeysAction)
        {
            if (((IRTAdapter) this.Adapter).Destroying)
                return;
            // If the adapter is not an RTAdapter, the cast gives null and the method returns
            // without acting.
            RTAdapter adapter = this.Adapter as RTAdapter;
            SAspect saspect = null;
            if (adapter != null)
            {
                SGraphicsAdapter sgraphicsAdapter;
                switch (hotkeysAction)
                {
                    case "Toggle notebook panel scaling modes":
                        sgraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                        if (sgraphicsAdapter == null)
                            break;
                        ReadOnlyCollection<DisplayInfo> availableDisplays = sgraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                        for (int index1 = 0; index1 < availableDisplays.Count; ++index1)
                        {
                            DisplayInfo displayInfo = availableDisplays[index1];
                            // Only LCD displays whose AdapterIndex is not -1 are toggled; every
                            // matching display gets its own toggle call.
                            if (displayInfo.DisplayType == DisplayType.LCD && displayInfo.AdapterIndex != -1)
                            {
                                int displayIndex = displayInfo.DisplayIndex;
                                // Device aspects are named per display, so display index 2 is
                                // looked up as SDeviceLCD.AspectName followed by ".2". A display
                                // with no such aspect is skipped.
                                saspect = adapter.GetSAspect(SDeviceLCD.AspectName + "." + (object)displayIndex);
                                if (saspect != null)
                                {
                                    IDeviceLCD aspect = saspect.IAspect as IDeviceLCD;
                                    if (aspect != null)
                                        aspect.TogglePanelSettings();
                                }
                            }
                        }
                        break;
                    // Both level actions share one aspect lookup, and the inner switch picks which
                    // level preset to apply.
                    case "PC Standard black/white levels":
                    case "Microsoft MCE black/white levels":
                        saspect = adapter.GetSAspect(SDisplaysColour2.AspectName);
                        if (saspect != null)
                        {
                            IAspect_DisplaysColour2 aspect = saspect.IAspect as IAspect_DisplaysColour2;
                            if (aspect != null)
                            {
                                switch (hotkeysAction)
                                {
                                    case "PC Standard black/white levels":
                                        aspect.SetPC_Standard_black_white();
                                        break;
                                    case "Microsoft MCE black/white levels":
                                        aspect.SetMicrosoft_MCE_black_white();
                                        break;
                                }
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// This override and the Factory, Apply, Refresh, notify and Put overrides below have no
        /// body in this class.
        /// </summary>
        protected override void DoCancel()
        {
        }

        protected override void DoFactory()
        {
        }

        protected override void DoApply()
        {
        }

        protected override void DoRefresh()
        {
        }

        protected override void PreNotify()
        {
        }

        protected override void PostNotify()
        {
        }

        protected override void DoPut(SCCAA newCCAA_)
        {
        }

        protected override SCCAA DoGet()
        {
            // Returns a new SHotkeysHandling built from the current SAspect; if SAspect is not an
            // SHotkeysHandling, the constructor receives null.
            return new SHotkeysHandling(this.SAspect as SHotkeysHandling);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // Always returns null, and the override is sealed.
            return null;
        }
    }
}
