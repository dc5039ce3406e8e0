/*
 * Supplies the EULA text as a WPF flow document and drives the BrateVan dashboard page.
 * EulaFlowDocument fills itself from a culture-specific RTF resource and falls back to a default
 * one. DB_BrateVanViewModelController keeps one static page controller, created on the first
 * DoShow and reused by later shows, hides and Create calls until Cleanup destroys it. That page
 * controller tracks the shown location, reports whether the three BrateVan enable settings are at
 * default, and resets them when the Default command runs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

using System.Windows;
using System.Windows.Documents;
using System.Windows.Resources;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;

using VELVIVEX.CLI.Aspect.BrateVan.Platform.Shared;

using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;


namespace VELVIVEX.CLI.Aspect.BrateVan.Platform.Dashboard
{
    public class EulaFlowDocument : FlowDocument
    {
        public EulaFlowDocument()
        {
            LoadEula();
        }

        /// <summary>
        /// Builds the resource path from the current UI culture name; for example, en-US gives
        /// eula_en-US.rtf in the Eulas folder of the CLI.Aspect.User.Fuel.Dashboard assembly.
        /// </summary>
        private void LoadEula()
        {
            StreamResourceInfo sr = null;

            CultureInfo ci = Thread.CurrentThread.CurrentUICulture;
            string path = string.Format("pack://application:,,,/CLI.Aspect.User.Fuel.Dashboard;component/Eulas/eula_{0}.rtf", ci.Name);
            Uri uri = new Uri(path, UriKind.RelativeOrAbsolute);

            // Any exception from the culture-specific lookup is treated like a missing resource,
            // so the fallback below still runs.
            try
            {
                sr = Application.GetResourceStream(uri);
            }
            catch(Exception)
            {
                // Do nothing - we'll fallback on eula.rtf
            }

            if (sr == null)
            {
                path = "pack://application:,,,/CLI.Aspect.User.Fuel.Dashboard;component/Eulas/eula.rtf";
                uri = new Uri(path, UriKind.RelativeOrAbsolute);
                // The fallback lookup is outside the try, so an exception here reaches the caller,
                // which is the constructor.
                sr = Application.GetResourceStream(uri);
            }

            // The RTF replaces the whole document range. If neither resource is found, the error
            // is logged and the document stays empty.
            if (sr != null)
            {
                TextRange range = new TextRange(ContentStart, ContentEnd);
                range.Load(sr.Stream, DataFormats.Rtf);
            }
            else
            {
                LogMessages.LogError("Can't find default EULA");
            }
        }
    }


    internal sealed class DB_BrateVanPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// The same object as the base ViewModel, cast once in the constructor.
        /// </summary>
        internal readonly DB_BrateVanPageViewModel DB_BrateVanPageViewModel;

        private IDBTreeLocation CurrentLocation_;
        public IDBAspect IDBAspect_;

        /// <summary>
        /// Null when there is no SAspect or it is not an SBrateVan. AtDefault and
        /// Default_Command_Execute check for this.
        /// </summary>
        private SBrateVan SBrateVan
        {
            get
            {
                if (SAspect != null)
                {
                    return SAspect as SBrateVan;
                }

                return null;
            }
        }

        /// <summary>
        /// The view model is built in the base call with the same location, and the Default command
        /// is then wired to Default_Command_Execute.
        /// </summary>
        internal DB_BrateVanPageViewModelController(string name, IDBTreeLocation currentLocation, IDBAspect iDBAspect)
            : base(new DB_BrateVanPageViewModel("DB_BrateVanPageViewModel", currentLocation),
            name, 
            null, 
            DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_BrateVanPageViewModel = ViewModel as DB_BrateVanPageViewModel;

            CurrentLocation_ = currentLocation;
            IDBAspect_ = iDBAspect;

            DB_BrateVanPageViewModel.Default_Command = new RelayCommand(Default_Command_Execute);
        }

        protected sealed override void DoDestroy()
        {
            DB_BrateVanPageViewModel.Destroy();
            base.DoDestroy();
        }

        /// <summary>
        /// True when there is no SBrateVan, or when AOD, COD and GOD are all at default; checking
        /// stops at the first setting that is not.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            bool result = true;

            if (SBrateVan != null)
            {
                if (!SBrateVan.BrateVanEnableAOD.AtDefault())
                {
                    result = false;
                }
                else if (!SBrateVan.BrateVanEnableCOD.AtDefault())
                {
                    result = false;
                }
                else if (!SBrateVan.BrateVanEnableGOD.AtDefault())
                {
                    result = false;
                }
            }

            return result;
        }

        protected sealed override bool ShowDefault()
        {
            return true;
        }

        /// <summary>
        /// Resets each enable setting that is VisibleToPRIRETIA and not at default by copying its
        /// Control.Default into Control.Requested. It sends a single Put only if at least one
        /// setting changed. For example, if AOD is at default, COD has changed and GOD is hidden,
        /// only COD is reset and one Put is sent.
        /// </summary>
        public void Default_Command_Execute(object param)
        {
            bool put = false;

            if (SBrateVan != null)
            {
                if (SBrateVan.BrateVanEnableAOD.VisibleToPRIRETIA && !SBrateVan.BrateVanEnableAOD.AtDefault())
                {
                    SBrateVan.BrateVanEnableAOD.Control.Requested = SBrateVan.BrateVanEnableAOD.Control.Default;
                    put = true;
                }

                if (SBrateVan.BrateVanEnableCOD.VisibleToPRIRETIA && !SBrateVan.BrateVanEnableCOD.AtDefault())
                {
                    SBrateVan.BrateVanEnableCOD.Control.Requested = SBrateVan.BrateVanEnableCOD.Control.Default;
                    put = true;
                }

                if (SBrateVan.BrateVanEnableGOD.VisibleToPRIRETIA && !SBrateVan.BrateVanEnableGOD.AtDefault())
                {
                    SBrateVan.BrateVanEnableGOD.Control.Requested = SBrateVan.BrateVanEnableGOD.Control.Default;
                    put = true;
                }
            }

            if (put)
            {
                Put(SBrateVan);
            }
        }

        /// <summary>
        /// Refills the view model from the current SBrateVan; newSCCAA is not read.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            DB_BrateVanPageViewModel.PopulateAspect(SBrateVan);
        }

        /// <summary>
        /// Skips the update when the same location is passed, so sub-links are refreshed only when
        /// the location really changes.
        /// </summary>
        public void SetCurrentLocation(IDBTreeLocation currentLocation)
        {
            if (currentLocation != CurrentLocation_)
            {
                CurrentLocation_ = currentLocation;

                DB_BrateVanPageViewModel.AOD_Location = CurrentLocation_;
                DB_BrateVanPageViewModel.RefreshSubLinks();
            }
        }
    }

    public partial class DB_BrateVanViewModelController : DBAspectViewModelController
    {
        private static readonly string DB_BrateVan_Page_Dictionary = "pack://application:,,,/CLI.Aspect.BrateVan.Platform.Dashboard;component/Dictionaries/DB_BrateVanPageDictionary.xaml";
        private static readonly string DB_BrateVan_Selector_Dictionary = "pack://application:,,,/CLI.Caste.Platform.Dashboard;component/Dictionaries/DB_PlatformSelectorDictionary.xaml";

        private IDBAspect IDBAspect_;
        
        /// <summary>
        /// Static, so one page controller serves every instance. It is built with the InstanceName
        /// and aspect of whichever instance runs DoShow first.
        /// </summary>
        private static DB_BrateVanPageViewModelController DB_BrateVanPageViewModelController = null;

        /// <summary>
        /// The page controller is made on the first show; it builds the aspect's pages again once the licence is
        /// accepted.
        /// </summary>
        public DB_BrateVanViewModelController(string name, IDBAspect iDBAspect)
            : base(null, name, null)
        {
            IDBAspect_ = iDBAspect;
        }

        protected override void DoDestroy()
        {

        }

        /// <summary>
        /// Destroys and drops the shared page controller, so the next DoShow creates a new one.
        /// </summary>
        internal static void Cleanup()
        {
            if (DB_BrateVanPageViewModelController != null)
            {
                DB_BrateVanPageViewModelController.Destroy();
                DB_BrateVanPageViewModelController = null;
            }
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            if (pageToShow == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToShow");
            }

            // The page itself serves as the tree location.
            IDBTreeLocation currentLocation = pageToShow;

            if (DB_BrateVanPageViewModelController == null)
            {
                DB_BrateVanPageViewModelController = new DB_BrateVanPageViewModelController(InstanceName, currentLocation, IDBAspect_);
            }

            // Runs on every show, including the first, where the location equals the one given to
            // the constructor and the update is skipped.
            DB_BrateVanPageViewModelController.SetCurrentLocation(currentLocation);
            DB_BrateVanPageViewModelController.Show(pageToShow);
        }

        protected override void DoHide(IDBTreePage pageToHide)
        {
            if (pageToHide == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("pageToHide");
            }

            // Hiding before any show does nothing.
            if (DB_BrateVanPageViewModelController != null)
            {
                DB_BrateVanPageViewModelController.Hide(pageToHide);
            }
        }

        //----------------------------------------------------------------
        // S P E C I A L I Z E D   O V E R R I D E R S
        //----------------------------------------------------------------

        public override DBPageViewModel Create()
        {
            // Needs DoShow to have run first, since the shared page controller is null until then.
            return DB_BrateVanPageViewModelController.Create();
        }
    }
}
