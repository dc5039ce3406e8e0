/*
 * Drives the display-detection page of the dashboard. Start asks the display context to detect
 * displays, then rebuilds a list view model with one item per display found, marking which
 * displays are the default audio or communication device. The context and its runtime connector
 * are created together in the constructor. Every caste update is pushed into the connector through
 * UpdateConnector before adapters or displays are read. ActivityOnResultPage_ is set by Start and
 * cleared by End; while it is set, availability checks re-read the displays and Create registers
 * related leaf nodes.
 */
using System.Collections.Generic;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Shared.DMContext;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation.Private;
using VELVIVEX.Localization.Foundation.Private;

namespace VELVIVEX.CLI.Aspect.DisplaysManager.Graphics.Dashboard
{
    /// <summary>
    /// Represents Detection Dashboard Aspect (Detect Menus).
    /// </summary>
    internal class ActivityDetect : IDisplayManagerActivity
    {
        /// <summary>
        /// Built in the constructor and refilled in place by UpdateViewModel, so a page bound to it
        /// sees new displays after RefreshAspectPage.
        /// </summary>
        private ResultWithDisplaysViewModel ViewModel_;
        private IDisplayManagerCCAAContext IDisplayManagerCCAAContext_;
        private IRuntimeConnector IRuntimeConnector_;
        /// <summary>
        /// True from Start until End; it gates the display refresh in AvailableOrInProgress and the
        /// leaf registration in Create.
        /// </summary>
        private bool ActivityOnResultPage_;
        private IDMGlobalAspectServices DMGlobalAspectServices_;

        public ActivityDetect(SGraphicsCaste sCaste, IDMGlobalAspectServices dMGlobalAspectServices)
        {
            DMGlobalAspectServices_ = dMGlobalAspectServices;

            // The context constructor hands back its runtime connector through the out parameter.
            // It must run before UpdateConnector, which calls Update on that connector.
            var context = new DisplayManagerCCAANContext(out IRuntimeConnector_);
            IDisplayManagerCCAAContext_ = context;

            var iGraphicsCaste = (sCaste as SCaste).ICaste as IGraphicsCaste;
            UpdateConnector(sCaste);

            ViewModel_ = new ResultWithDisplaysViewModel()
            {
                IdentifyCommand = new RelayCommand(Identify_Execute)
            };
        }

        private void Identify_Execute(object d)
        {
            // When the platform type is XGPPlatform.All, the identify window gets the LANLETRA
            // active adapters; otherwise it gets all active adapters. Start and
            // AvailableOrInProgress make the same platform choice for the display list.
            if (XGPPlatform.All == DMGlobalAspectServices_.XGPPlatformType)
            {
                new IdentifyWPFWindow(IDisplayManagerCCAAContext_.GetActiveLANLETRAAdapters());
            }
            else
            {
                new IdentifyWPFWindow(IDisplayManagerCCAAContext_.GetActiveAdapters()); 
            }
        }

        private void UpdateViewModel(IEnumerable<DisplayInfo> displays)
        {
            // The collection is cleared and rebuilt on every call, so displays missing from the
            // new detection drop out of the list.
            ViewModel_.Displays.Clear();

            foreach (var displayInformation in displays)
            {
                var defaultDeviceStateInfo = new DefaultDeviceStateInfo();
                // Default-device flags are only queried for an audio-capable display whose adapter
                // index is not -1 and whose DisplayStatus is true. Any other display, for example
                // one with AdapterIndex -1, keeps a DefaultDeviceStateInfo with both flags at
                // their defaults.
                if (IDisplayManagerCCAAContext_.IsDisplayAudioCapable(displayInformation)
                    && displayInformation.AdapterIndex != -1
                    && displayInformation.DisplayStatus
                    )
                {
                    if (IDisplayManagerCCAAContext_.IsDefaultAudioDevice(displayInformation))
                    {
                        defaultDeviceStateInfo.IsDefaultAudioDevice = true;
                    }

                    if (IDisplayManagerCCAAContext_.IsDefaultCommunicationDevice(displayInformation))
                    {
                        defaultDeviceStateInfo.IsDefaultCommunicationDevice = true;
                    }
                }
                // Each item is created neither enabled nor greyed out.
                var displayItem = new DBDisplayPaletteItemViewModel(displayInformation, IDisplayManagerCCAAContext_)
                {
                    DisplayIsEnabled = false,
                    DisplayGreyOut = false,
                    DefaultDeviceStateInfo = defaultDeviceStateInfo
                };
                ViewModel_.Displays.Add(displayItem);
            }
        }

        /// <summary>
        /// Updates the connector whenever the graphics caste is updated
        /// </summary>
        private void UpdateConnector(SCaste caste)
        {
            // ICaste must be an HCaste, because the cast result is enumerated directly. Each
            // adapter's SAdapter is added through an as-cast, so an adapter of another type adds a
            // null entry.
            var sDisplayCaste = caste.ICaste as IGraphicsCaste;
            List<SGraphicsAdapter> sAdapters = new List<SGraphicsAdapter>();
            foreach (HAdapter hAdapter in (sDisplayCaste as HCaste).AdapterList)
            {
                sAdapters.Add(hAdapter.SAdapter as SGraphicsAdapter);
            }
            IRuntimeConnector_.Update(caste, sAdapters, sDisplayCaste as IGraphicsCaste);
        }

        public bool AllowShowWhenDirty
        {
            get { return false; }
        }

        public bool UseCustomButtons
        {
            get { return false; }
        }

        public bool HasUnappliedChanges
        {
            get { return false; }
        }

        public bool IsOnChangesRevertedView
        {
            get { return false; }
        }

        public bool IsOnErrorView
        {
            get { return false; }
        }

        public bool IsOnResultView
        {
            get { return ActivityOnResultPage_; }
        }

        /// <summary>
        /// Gets a value indicating whether this aspect is available or not
        /// </summary>
        /// <param name="sGraphicsCaste">Graphics Caste object</param>
        /// <returns>true in any case</returns>
        public bool Available(SGraphicsCaste sGraphicsCaste)
        {
            // The connector is refreshed and notified on every check, although this page is always
            // reported available.
            UpdateConnector(sGraphicsCaste);
            IRuntimeConnector_.SendGraphicsCasteValueChanged();
 
            return true;
        }

        /// <summary>
        /// Gets a value indicating whether aspect is available
        /// </summary>
        /// <param name="sGraphicsCaste">Graphics Caste object</param>
        /// <returns>Available state</returns>
        public bool AvailableOrInProgress(SGraphicsCaste sGraphicsCaste)
        {
            var graphicsCaste = (sGraphicsCaste as SCaste).ICaste;
            UpdateConnector(sGraphicsCaste);
            IRuntimeConnector_.SendGraphicsCasteValueChanged();

            // Displays are re-read and the page refreshed only while the result page is showing;
            // otherwise only the connector is updated. True is returned either way.
            if (ActivityOnResultPage_ && ViewModel_ != null)
            {
                IEnumerable<DisplayInfo> displayCollection = null;
                if (XGPPlatform.All == DMGlobalAspectServices_.XGPPlatformType)
                {
                    displayCollection = IDisplayManagerCCAAContext_.GetAllDisplaysAttachedToAMDGPU();
                }
                else
                {
                    displayCollection = IDisplayManagerCCAAContext_.GetAllDisplays();
                }
                UpdateViewModel(displayCollection);
                ViewModel_.RefreshAspectPage();
            }

            return true;
        }

        public void CasteValueChanged(SGraphicsCaste sGraphicsCaste)
        {
            UpdateConnector(sGraphicsCaste);
        }

        public void Start()
        {
            if (IDisplayManagerCCAAContext_ != null)
            {
                // Detection runs before the display list is read, so the list reflects the new
                // detection.
                IDisplayManagerCCAAContext_.DetectDisplays();
                ActivityOnResultPage_ = true;

                IEnumerable<DisplayInfo> displayCollection;
                if (XGPPlatform.All == DMGlobalAspectServices_.XGPPlatformType)
                {
                    displayCollection = IDisplayManagerCCAAContext_.GetAllDisplaysAttachedToAMDGPU();
                }
                else
                {
                    displayCollection = IDisplayManagerCCAAContext_.GetAllDisplays();
                }
                UpdateViewModel(displayCollection);
                ViewModel_.RefreshAspectPage();
            }
        }

        public void End(bool IsDashboardClosing)
        {
            // The dashboard-closing argument is not consulted; leaving the page only clears the
            // result-page flag.
            ActivityOnResultPage_ = false;
        }

        public void Destroy()
        {
            // Only the connector is reset; the view model and context stay referenced.
            IRuntimeConnector_.Reset();
        }

        public DBPageViewModel Create()
        {
            // The Extend, Duplicate and Arrange Desktops leaves are registered only after Start
            // has run. The null check rebuilds the view model with its identify command if it is
            // missing.
            if (ActivityOnResultPage_)
            {
                string[] selectedLeafsPath = new string[] { 
                    GlobalDisplaysManager.LEAF_Extend, 
                    GlobalDisplaysManager.LEAF_Duplicate, 
                                GlobalDisplaysManager.LEAF_ArrangeDesktops
                };
                DMGlobalAspectServices_.AddRelatedLeafNodes(this, selectedLeafsPath);

                if (ViewModel_ == null)
                {
                    ViewModel_ = new ResultWithDisplaysViewModel()
                    {
                        IdentifyCommand = new RelayCommand(Identify_Execute)
                    };
                }
            }
            return ViewModel_;
        }
    }
}
