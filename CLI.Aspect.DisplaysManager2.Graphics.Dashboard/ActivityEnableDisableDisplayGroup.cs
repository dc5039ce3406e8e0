/*
 * Enables or disables the SLS display group of the adapter behind the surface selected on the
 * canvas, after the user confirms in a warning dialog. Start checks the requested action against
 * the current SLSMapActive state, subscribes to graphics caste value-change events, sets the
 * requested state, puts the adapter and applies without revert. The first value-change event
 * naming the same OS adapter index refreshes the stored adapter. If the group is then active and
 * the current mode is in neither the bezel nor the SLS mode list, it requests the highest matching
 * group mode and applies it, then unsubscribes. SGraphicsAdapter_ is the state shared between
 * Start, the event handler and the mode helpers.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.LOG.Foundation.Private;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Client;

using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard.Shared;

using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;



namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal class ActivityEnableDisableDisplayGroup : Activity
    {       
        /// <summary>
        /// Holds the warning dialog only while it is shown; ShowSLSEnableDisableDlg disposes it and
        /// sets it back to null.
        /// </summary>
        private SLSEnableDisableWarningDlg SLSEnableDisableWarningDlg_ = null;
        /// <summary>
        /// Set in Start from the selected surface, then replaced by fresh adapter objects in the
        /// event handler and in GetHighestMode.
        /// </summary>
        private SGraphicsAdapter SGraphicsAdapter_ = null;
        /// <summary>
        /// Compared against ENABLE_DISPLAY_GROUP_SURFACE_NAME and
        /// DISABLE_DISPLAY_GROUP_SURFACE_NAME; any other name still shows the dialog but changes
        /// nothing, because autoApplyRequired stays false.
        /// </summary>
        private string ActivityName_ = string.Empty;

        #region CONSTRUCTORS

        public ActivityEnableDisableDisplayGroup(IDisplayManagerCCAAContext dmContext, IDisplayManagerUIContext dmUIContext,
            ContentPanel contentPanel, PaletteInstructionArea paletteInstructionArea, CanvasInstructionArea canvasInstructionArea,
            DisplaysPalette displaysPalette, StringHolder1 stringHolder, string activityName)
            : base(dmContext, dmUIContext, contentPanel, paletteInstructionArea, canvasInstructionArea, displaysPalette, stringHolder)
        {
            ActivityName_ = activityName;
        }

        #endregion

        #region OVERRIDES

        /// <summary>
        /// Start
        /// </summary>
        public override void Start()
        {
            try
            {
                Surface surface = (ContentPanel_.Canvas as SurfacesArranger).SelectedSurface;        

                SGraphicsAdapter_ = surface.Adapter;

                // An enable request while the group is already active, or a disable request while
                // it is already inactive, is reported here; the catch below logs any exception,
                // and the finally block still signals completion.
                if (ActivityName_.Equals(ENABLE_DISPLAY_GROUP_SURFACE_NAME) && SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current)
                {                   
                    LogMessages.ReportErrorAndThrowException("Display Group is already active!");
                }
                else if (ActivityName_.Equals(DISABLE_DISPLAY_GROUP_SURFACE_NAME) && !SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current)
                {
                    LogMessages.ReportErrorAndThrowException("Display Group is not active already!");
                }

                // Subscribe to events when activity starts because first time it will be getting events
                // at this point also.
                SubscribeForEvents();

                // The event subscription above is made before the dialog, so it is in place
                // whatever the user answers.
                DialogResult msgDlgResult = ShowSLSEnableDisableDlg();

                // Only an explicit Yes changes the SLS map; any other dialog result ends the
                // activity with no change.
                if (msgDlgResult == DialogResult.Yes)
                {
                    bool autoApplyRequired = false;

                    if(ActivityName_.Equals(ENABLE_DISPLAY_GROUP_SURFACE_NAME))
                    {
                        // enable slsMap
                        SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = true;
                        autoApplyRequired = true;
                    }
                    else if(ActivityName_.Equals(DISABLE_DISPLAY_GROUP_SURFACE_NAME))
                    {
                        // disable slsMap
                        SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Requested = false;
                        autoApplyRequired = true;
                    }

                    // Put writes the changed Requested value back to the adapter before
                    // AutoApplyNoRevert applies the configuration, so the apply runs after the new
                    // request is stored.
                    if (autoApplyRequired)
                    {
                        SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                        DmCCAAContext_.AutoApplyNoRevert();
                    }                   
                }                  
            }
            catch (Exception ex)
            {
                LogMessages.Exception(ex);
            }
            finally
            {
                // In the finally block, SendOnFinished runs after success, a declined dialog or an
                // exception.
                SendOnFinished();
            }
        }

        /// <summary>
        /// Abort
        /// </summary>
        public override void Abort()
        {
        }

        /// <summary>
        /// GetMenu
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override ToolStripDropDown GetMenu(object o)
        {
            return null;
        }
        #endregion        

        #region UI

        /// <summary>
        /// Starts from No, so a dialog that fails to show before returning a result leaves No as
        /// the answer; the using block disposes the dialog before the field is cleared.
        /// </summary>
        private DialogResult ShowSLSEnableDisableDlg()
        {
            DialogResult msgDlgResult = DialogResult.No;

            using (SLSEnableDisableWarningDlg_ = new SLSEnableDisableWarningDlg())
            {
                msgDlgResult = SLSEnableDisableWarningDlg_.ShowDialog();
            }

            SLSEnableDisableWarningDlg_ = null;

            return msgDlgResult;
        }
        #endregion
      
        /// <summary>
        /// A mode counts as present when XRes, YRes and Orientation match any entry in the current
        /// bezel mode list; colour depth and refresh rate are ignored. IsSLSModeListContainsMode
        /// below applies the same test to the SLS mode list.
        /// </summary>
        private bool IsBezelModeListContainsMode(ModeInfo mode)
        {
            bool retVal = false;
            
            int modeCount = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current.Count;

            for (int x = 0; x < modeCount;x ++ )
            {
                ModeInfo modeFromList = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.BezelModeList.Current[x];
                if (mode.XRes == modeFromList.XRes && mode.YRes == modeFromList.YRes
                    && mode.Orientation == modeFromList.Orientation)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        private bool IsSLSModeListContainsMode(ModeInfo mode)
        {
            bool retVal = false;

            int modeCount = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current.Count;

            for (int x = 0; x < modeCount; x++)
            {
                ModeInfo modeFromList = SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current[x];
                if (mode.XRes == modeFromList.XRes && mode.YRes == modeFromList.YRes
                    && mode.Orientation == modeFromList.Orientation)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Among SLS modes with the same colour depth, refresh rate, mode flag and orientation as
        /// mode, it keeps the one that grows resolution. For example, with current 1920x1080 and
        /// candidates 3840x1080 and 5760x1080, both pass in turn and 5760x1080 wins. A 2560x1000
        /// candidate is rejected because its YRes shrinks.
        /// </summary>
        private void GetHighestMode(ModeInfo mode, ref ModeInfo highestMode)
        {
            // Re-reads the adapter through IAdapter.Get, replacing the shared field, so the SLS
            // mode list is read from fresh adapter data.
            SGraphicsAdapter_ = SGraphicsAdapter_.IAdapter.Get() as SGraphicsAdapter;
            List<ModeInfo> modesList = new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.SLSMapInfo.SLSModeList.Current);

            int minXRes = mode.XRes;
            int minYRes = mode.YRes;

            ModeInfo modeFromList = new ModeInfo();
            ModeInfo bestMode = new ModeInfo();
            bool bestFound = false;

            // Looking for the highest mode present on the group
            for (int i = 0; i < modesList.Count; i++)
            {                
                modeFromList = modesList[i];

                if (mode.ColourDepth == modeFromList.ColourDepth &&
                    mode.RefreshRate == modeFromList.RefreshRate &&
                    mode.ModeFlag == modeFromList.ModeFlag &&
                    mode.Orientation == modeFromList.Orientation)
                {
                    // A candidate is accepted when one dimension is strictly larger and the other
                    // is not smaller. For example, after 1920x1080, both 1920x1200 and 2560x1080
                    // qualify, but 2560x1000 does not.
                    if ((modeFromList.XRes > minXRes && modeFromList.YRes >= minYRes) || (modeFromList.XRes >= minXRes && modeFromList.YRes > minYRes))
                    {
                        minXRes = modeFromList.XRes;
                        minYRes = modeFromList.YRes;
                        bestMode = modeFromList;
                        bestFound = true;
                    }
                }
            }
            // With no qualifying candidate, the result is the last list entry examined, or a
            // default ModeInfo if the SLS mode list is empty.
            highestMode = bestFound ? bestMode : modeFromList;

            // If the highestMode didn't match any Combined Mode available on the Display Manager Side, 
            // we can pick any from GetModeList() by setting same Orientation, XRes and YRes
            bool found = false;
            // The first mode from GetModeList with the same orientation and resolution replaces
            // highestMode entirely, including its refresh rate and colour depth.
            foreach (ModeInfo mode_ in new List<ModeInfo>(SGraphicsAdapter_.DisplaysManagerInfo.GetModeList()))
            {
                if (highestMode.Orientation == mode_.Orientation && highestMode.XRes == mode_.XRes && highestMode.YRes == mode_.YRes)
                {
                    highestMode = mode_;
                    found = true;
                    break;
                }
            }
            // If the highestMode didn't found a matching from GetModeList(), override the RefreshRate and BPP
            // to valid values in case it doesn't exists on the CCC side in order to avoid exceptions
            if (!found)
            {
                // Without a match, the mode keeps its resolution and orientation but gets a 60 Hz
                // refresh rate and 32 bpp depth.
                highestMode.RefreshRate = 60;
                highestMode.ColourDepth = Bpp.B32;
            }
        }

        private void SubscribeForEvents()
        {
            DmCCAAContext_.OnGraphicsCasteValueChanges += new EventHandler(DmContext__OnGraphicsCasteValueChanges);
        }

        private void UnsubscribeFromEvents()
        {
            // Removing through a new delegate instance works because delegates compare equal when
            // target and method match.
            DmCCAAContext_.OnGraphicsCasteValueChanges -= new EventHandler(DmContext__OnGraphicsCasteValueChanges);
        }

        private void DmContext__OnGraphicsCasteValueChanges(Object sender, EventArgs e)
        {
            // Only the adapter with the stored OS adapter index is handled; once it is found, the
            // handler unsubscribes whether or not a mode change was needed. If no present adapter
            // matches, the subscription stays in place.
            List<SGraphicsAdapter> graphicsAdapterList = new List<SGraphicsAdapter>(DmCCAAContext_.GetPresentAdapters());
            foreach (SGraphicsAdapter SGraphicsAdapter in graphicsAdapterList)
            {
                if (SGraphicsAdapter.OSAdapterIndex == SGraphicsAdapter_.OSAdapterIndex)
                {
                    SGraphicsAdapter_ = SGraphicsAdapter;

                    if (SGraphicsAdapter.DisplaysManagerInfo.SLSMapInfo.SLSMapActive.Current)
                    {
                        ModeInfo currentMode = new ModeInfo(SGraphicsAdapter.DisplaysManagerInfo.Mode.Control.Current);

                        // if current combined mode is not mode of display(s) in group.. Graphics Caste have to 
                        // set our mode... in normal scenario(we get sync when we are not changing the mode)
                        // we won't found the current combined mode in the meta-corresponding list

                        if (!IsBezelModeListContainsMode(currentMode) && !IsSLSModeListContainsMode(currentMode))
                        {
                            // Get the highest combined mode from combined mode list
                            ModeInfo highestMode = new ModeInfo();
                            GetHighestMode(currentMode, ref highestMode);
                            // The chosen mode is requested, written back with Put, and applied
                            // with the normal AutoApply, which can revert.
                            SGraphicsAdapter_.DisplaysManagerInfo.Mode.Control.Requested = highestMode;
                            SGraphicsAdapter_.IAdapter.Put(SGraphicsAdapter_);
                            DmCCAAContext_.AutoApply();
                        }
                    }
                    UnsubscribeFromEvents();
                    break;
                }
            }
        }
    } // end class
} // end namespace
