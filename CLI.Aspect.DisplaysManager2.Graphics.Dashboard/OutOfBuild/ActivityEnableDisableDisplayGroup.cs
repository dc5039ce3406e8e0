/*
 * Shows a warning dialog and then turns the Mosaic display group (the SLS map) of the selected
 * surface's adapter on or off, depending on the activity name given at construction. Start refuses
 * a request that matches the current state by throwing, which its catch logs, and it calls
 * SendOnFinished in a finally block. Before the dialog it subscribes to DmCCAAContext_'s
 * value-change event. The first event that finds the same adapter refreshes SGraphicsAdapter_, and
 * if the group is active and the current mode is in neither the bezel nor the SLS mode list, it
 * requests the highest matching SLS mode and applies it. That handler then unsubscribes itself.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    /// <summary>
    /// This activity deals with enabling and disabling a display group for Mosaic.
    /// </summary>
    internal class ActivityEnableDisableDisplayGroup : Activity
    {
        /// <summary>
        /// Must equal ENABLE_DISPLAY_GROUP_SURFACE_NAME or DISABLE_DISPLAY_GROUP_SURFACE_NAME to
        /// change anything; any other name still shows the dialog but submits nothing.
        /// </summary>
        private string ActivityName_ = string.Empty;
        /// <summary>
        /// Holds the dialog only while it is shown and is set back to null afterwards.
        /// </summary>
        private SLSEnableDisableWarningDlg SLSEnableDisableWarningDlg_;
        /// <summary>
        /// Shared by Start, the event handler and the mode helpers; the handler and GetHighestMode
        /// replace it with fresh adapter objects, so the helpers always read the latest one
        /// assigned.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_;

        /// <summary>
        /// Sets the instance members values.
        /// </summary>
        /// <param name="dmContext"> An instance of DisplayManager </param>
        /// <param name="dmUIContext"> An interface to IDisplayManagerUIContext </param>
        /// <param name="contentPanel"> The presentation panel to handle events from it  </param>
        /// <param name="paletteInstructionArea"> An instance of PaletteInstructionArea </param>
        /// <param name="canvasInstructionArea"> An instance of CanvasInstructionArea </param>
        /// <param name="displaysPalette"> An instance of DisplaysPalette instructionArea </param>
        /// <param name="stringHolder"> An instance of StringHolder </param>
        public ActivityEnableDisableDisplayGroup(DMContext.IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext, ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea, DisplaysPalette displaysPalette, StringHolder1 stringHolder, string activityName)
            :
            base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            ActivityName_ = activityName;
        }

        public override void Start()
        {    
            try
            {
                try
                {
                    SurfacesArranger SurfaceArranger_ = (ContentPanel_.Canvas as SurfacesArranger);
                    Surface selectedSurface = SurfaceArranger_.SelectedSurface;
                    SGraphicsAdapter_ = selectedSurface.Adapter;
                    // Enabling an already active group or disabling an inactive one throws here;
                    // the outer catch logs it, and no dialog or subscription follows.
                    if ((ActivityName_.Equals(Activity.ENABLE_DISPLAY_GROUP_SURFACE_NAME)) 
                        && (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current == true))
                    {
                        LogMessages.ReportErrorAndThrowException("Display Group is already active!");
                    }

                    if ((ActivityName_.Equals(Activity.DISABLE_DISPLAY_GROUP_SURFACE_NAME))
                        && (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current == false))
                    {
                        LogMessages.ReportErrorAndThrowException("Display Group is not active already!");
                    }
                    
                    // Subscribing happens before the dialog and is removed only by the handler
                    // when it sees this adapter, so the subscription stays in place even if the
                    // user answers No.
                    SubscribeForEvents();
                    
                    DialogResult result = ShowSLSEnableDisableDlg();
                    if (DialogResult.Yes == result)
                    {
                        bool submitAllowed = false;
                        if (ActivityName_.Equals(Activity.ENABLE_DISPLAY_GROUP_SURFACE_NAME))
                        {
                            // Requests to change the mosaic mode to enabled.
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                            submitAllowed = true;
                        }
                        else if (ActivityName_.Equals(Activity.DISABLE_DISPLAY_GROUP_SURFACE_NAME))
                        {
                            // Requests to change the mosaic mode to disabled.
                            SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = false;
                            submitAllowed = true;
                        }
                        if (submitAllowed)
                        {
                            // Put writes the requested SLSMapActive value back through the adapter
                            // interface, and AutoApplyNoRevert then applies it; the resulting
                            // value change is what triggers the subscribed handler.
                            SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                            DmCCAAContext_.AutoApplyNoRevert();
                        }
                    }
                }
                catch (System.Exception e)
                {
                    LogMessages.Exception(e);
                }
            }
            finally
            {
                SendOnFinished();
            }
        }

        public override void Abort()
        {
        }

        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }

        /// <summary>
        /// Returns No unless the dialog returns something else, and disposes the dialog through
        /// using before clearing the field.
        /// </summary>
        private DialogResult ShowSLSEnableDisableDlg()
        {
            DialogResult result = DialogResult.No;

            using (SLSEnableDisableWarningDlg_ = new SLSEnableDisableWarningDlg())
            {
                result = SLSEnableDisableWarningDlg_.ShowDialog();
            }
            SLSEnableDisableWarningDlg_ = null;
            return result;
        }
        /// <summary>
        /// Matches on XRes, YRes and Orientation only, so colour depth and refresh rate do not
        /// affect the result; the SLS list check below works the same way.
        /// </summary>
        private bool IsBezelModeListContainsMode(ModeInfo mode)
        {
            bool found = false;
            int count = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;
            for (int i = 0; i < count; i++)
            {
                ModeInfo m = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current[i];
                if ((m.XRes == mode.XRes)
                    && (m.YRes == mode.YRes)
                    && (m.Orientation == mode.Orientation))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        private bool IsSLSModeListContainsMode(ModeInfo mode)
        {
            bool found = false;
            int count = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current.Count;
            for (int i = 0; i < count; i++)
            {
                ModeInfo m = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current[i];
                if ((m.XRes == mode.XRes)
                    && (m.YRes == mode.YRes)
                    && (m.Orientation == mode.Orientation))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        /// <summary>
        /// First re-reads the adapter and copies its SLS mode list, then keeps only modes with the
        /// same colour depth, refresh rate, mode flag and orientation as mode. A candidate wins if
        /// it is larger on one axis and not smaller on the other than the best so far, starting
        /// from mode's own resolution. For example, from 1920x1080, 5760x1080 wins, and a later
        /// 3840x1080 does not.
        /// </summary>
        private void GetHighestMode(ModeInfo mode, ref ModeInfo highestMode)
        {
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            List<ModeInfo> slsModeList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current);
            int highestX = mode.XRes;
            int highestY = mode.YRes;
            ModeInfo m = new ModeInfo();
            ModeInfo highest = new ModeInfo();
            bool higherFound = false;
            int i = 0;
            for (i = 0; i < slsModeList.Count; i++)
            {
                m = slsModeList[i];
                if ((mode.ColourDepth == m.ColourDepth)
                    && (mode.RefreshRate == m.RefreshRate)
                    && (mode.ModeFlag == m.ModeFlag)
                    && (mode.Orientation == m.Orientation))
                {
                    if (((m.XRes > highestX) && (m.YRes >= highestY))
                        ||
                        ((m.XRes >= highestX) && (m.YRes > highestY)))
                    {
                        highestX = m.XRes;
                        highestY = m.YRes;
                        highest = m;
                        higherFound = true;
                    }
                }
            }

            // With no larger mode, the result is m, which is the last SLS entry examined, or a new
            // ModeInfo when the list is empty.
            highestMode = higherFound ? highest : m;
            bool found = false;
            // Swaps in the adapter's regular mode entry with the same orientation and resolution,
            // so refresh rate and colour depth come from that entry.
            List<ModeInfo> modeList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.GetModeList());
            foreach (ModeInfo modeinfo in modeList)
            {
                if ((highestMode.Orientation == modeinfo.Orientation)
                    && (highestMode.XRes == modeinfo.XRes)
                    && (highestMode.YRes == modeinfo.YRes))
                {
                    highestMode = modeinfo;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // When no regular entry matches, the mode falls back to 60 and Bpp.bpp32.
                highestMode.RefreshRate = 60;
                highestMode.ColourDepth = Bpp.bpp32;
            }
        }

        private void SubscribeForEvents()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges += new System.EventHandler(DmContext__OnGraphicsCasteValueChanges);
        }

        private void UnsubscribeFromEvents()
        {
            // Removal works with a new delegate because delegates built from the same instance
            // method on the same object compare equal.
            DmCCAAContext_.OnGraphicsCasteValueChanges -= new System.EventHandler(DmContext__OnGraphicsCasteValueChanges);
        }

        private void DmContext__OnGraphicsCasteValueChanges(object sender, System.EventArgs e)
        {
            {
                // The adapter is found again by OSAdapterIndex because the present adapters are
                // new objects after a change.
                System.Collections.ObjectModel.ReadOnlyCollection<SGraphicsAdapter> SGraphicsAdapters_ = DmCCAAContext_.GetPresentAdapters();
                foreach (SGraphicsAdapter sg in SGraphicsAdapters_)
                {
                    if (sg.OSAdapterIndex == SGraphicsAdapter_.OSAdapterIndex)
                    {
                        SGraphicsAdapter_ = sg;
                        if (SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current)
                        {
                            ModeInfo mode = new ModeInfo(SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Current);
                            // Only a current mode found in neither the bezel nor the SLS list is
                            // replaced; in that case the highest SLS mode is requested, written
                            // back with Put and applied.
                            if (!IsBezelModeListContainsMode(mode) && !IsSLSModeListContainsMode(mode))
                            {
                                ModeInfo highestMode = new ModeInfo();
                                GetHighestMode(mode, ref highestMode);
                                SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = highestMode;
                                SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                                DmCCAAContext_.AutoApply();
                            }
                        }
                        // Unsubscribes only when the matching adapter is found, so the handler
                        // runs once per activity; if no adapter matches, it stays subscribed.
                        UnsubscribeFromEvents();
                        break;
                    }
                }
            }
        }
    }
}
