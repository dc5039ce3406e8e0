/*
 * Creates a hotkeys-handling aspect for a graphics adapter and turns hotkey action strings into
 * calls on other aspects of the same adapter. Check is the entry point: it builds the aspect only
 * when the adapter, its caste and its aspect list are present, then resets its dirty flags, runs
 * PreNotify and appends it to the list. OnHotkeysHandling then routes each action either to the
 * LCD aspect of each qualifying display or to the colour aspect. The state transition overrides do
 * nothing, so the aspect keeps no settings of its own beyond its usability.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.DeviceLCD.Graphics.Shared;
using VELVIVEX.CLI.Aspect.DisplaysColour2.Graphics.Shared;
using VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared;
using VELVIVEX.CLI.Component.Runtime.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Error;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.HotkeysHandling.Graphics.Runtime
{
    internal sealed class RT_HotkeysHandling : RTAspect, IHotkeysHandlingAspect
    {
        /// <summary>
        /// One lock object shared by every instance and handed to the base constructor.
        /// </summary>
        private static readonly object MyAspectLock = new object();

        private readonly Secured<Usability, Value_Usability> UsabilityAspect;

        private RT_HotkeysHandling(HAdapter adapter)
            : base
                (SHotkeysHandling.AspectName, adapter, RT_HotkeysHandling.MyAspectLock, SGraphicsCaste.CasteName)
        {
            // The usability field and both dirty-flag holders are passed by ref so the shared
            // aspect's constructor can set them up before the usability value is written on the
            // next line.
            SAspect = new SHotkeysHandling(this, ref UsabilityAspect, ref HasChanges, ref HasUpdated);
            UsabilityAspect.SetValue(new Usability(true));
        }

        public static CheckType Check(HAdapter adapter, string aspectFilter, List<HAspect> hAspectCreateList,
                                      List<HAspect> hAspectDestroyList)
        {
            // Stays None when the adapter, its caste or its aspect list is missing, or when an
            // exception is caught and logged before the aspect is added.
            var result = CheckType.None;

            try
            {
                if (null == adapter)
                    return result;

                #region check generic qualifications for this aspect

                if (null == adapter.Caste)
                    return result;

                #endregion

                #region check specific qualifications for this aspect

                if (null != adapter.AspectList)
                {
                    var aspect = new RT_HotkeysHandling(adapter);
                    // Clears both flags so the new aspect starts out neither changed nor updated
                    // before it joins the adapter's list.
                    aspect.HasChanges.Dirty = false;
                    aspect.HasUpdated.Dirty = false;
                    aspect.PreNotify();
                    adapter.AspectList.Add(aspect);
                    result = CheckType.AspectCreateList;
                }

                #endregion
            }
            catch (Exception x)
            {
                LogMessages.Exception(x);
            }

            return result;
        }

        public static void Cleanup()
        {
        }

        public override void Destroy()
        {
        }

        public void OnHotkeysHandling(string hotkeysAction)
        {
            // Actions that arrive while the adapter is being destroyed are dropped.
            if (!((IRTAdapter)Adapter).Destroying)
            {
                var adapter = Adapter as RTAdapter;
                SAspect sAspect = null;

                if (null != adapter)
                    switch (hotkeysAction)
                    {
                        case SHotkeysHandlingAction.TOGGLE_NOTEBOOK_PANEL_SCALING_MODES:

                            {
                                var sGraphicsAdapter = adapter.SAdapter as SGraphicsAdapter;
                                if (null == sGraphicsAdapter)
                                    break;
                                var sDisplayInfos = sGraphicsAdapter.DisplaysManagerInfo.GetAvailableDisplays();
                                for (var i1 = 0; i1 < sDisplayInfos.Count; i1++)
                                {
                                    var displayInfo = sDisplayInfos[i1];
                                    var displayType = displayInfo.DisplayType;
                                    var adapterIndex = displayInfo.AdapterIndex;
                                    var displayIndex = displayInfo.DisplayIndex;
                                    // Only LCD displays with an adapter index other than -1 are
                                    // handled; for display index 2 the lookup key is the LCD
                                    // aspect name followed by ".2".
                                    if (displayType != DisplayType.LCD || -1 == adapterIndex) continue;
                                    sAspect = adapter.GetSAspect(String.Format("{0}.{1}", SDeviceLCD.AspectName, displayIndex));
                                    // Displays with no matching LCD aspect, or whose aspect does
                                    // not implement IDeviceLCD, are skipped without error.
                                    if (null != sAspect)
                                    {
                                        var ispecific = sAspect.IAspect as IDeviceLCD;
                                        if (null != ispecific)
                                            ispecific.TogglePanelSettings();
                                    }
                                }
                                break;
                            }

                        case SHotkeysHandlingAction.PC_STANDARD_BLACK_WHITE_LEVELS:

                            // Both black/white-level actions look up the single colour aspect by
                            // name and do nothing when it or its interface is absent.
                            sAspect = adapter.GetSAspect(SDisplaysColour2.AspectName);
                            if (null != sAspect)
                            {
                                var iAspect = sAspect.IAspect as IAspect_DisplaysColour2;
                                if (null != iAspect)
                                    iAspect.SetPC_Standard_black_white();
                            }
                            break;

                        case SHotkeysHandlingAction.MICROSOFT_MCE_BLACK_WHITE_LEVELS:

                            sAspect = adapter.GetSAspect(SDisplaysColour2.AspectName);
                            if (null != sAspect)
                            {
                                var iAspect = sAspect.IAspect as IAspect_DisplaysColour2;
                                if (null != iAspect)
                                    iAspect.SetMicrosoft_MCE_black_white();
                            }
                            break;

                        // Any other action string is ignored.
                        default:
                            break;
                    }
            }
        }

        #region state transition methods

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
            // Builds a new shared object from the current SAspect rather than returning the
            // existing instance.
            return new SHotkeysHandling(SAspect as SHotkeysHandling);
        }

        protected sealed override SCCAA DoRealGet()
        {
            // Always returns null for this aspect.
            return null;
        }

        #endregion
    }
}
