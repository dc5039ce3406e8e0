/*
 * Fills the applications page from SPowerXpress_Dynamic whenever the aspect changes.
 * DoAspectValueChanges walks the imported list and then the browsed list, turns each application
 * into an AppDataItem, and hands the new list to the view model. AppDataItem gets the aspect
 * through a static field, which is set before any item is built. Default copies the imported
 * list's default into its requested value and puts the aspect, and AtDefault checks only that
 * list.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    /// <summary>
    /// Links the applications page with SPowerXpress_Dynamic while the page shows: the imported applications and the
    /// browsed one, each an AppDataItem that puts its toggled GPU to the aspect; Default restores the default list.
    /// </summary>
    internal sealed class DB_PXAppProfilesPageViewModelController : DBPageViewModelController
    {
        internal readonly DB_PXAppProfilesPageViewModel DB_PXAppProfilesPageViewModel_;

        private SPowerXpress_Dynamic SPX_Dynamic
        {
            get { return SAspect as SPowerXpress_Dynamic; }
        }

        internal DB_PXAppProfilesPageViewModelController(string name)
            : base(new DB_PXAppProfilesPageViewModel("DB_PXAppProfilesPageViewModel"), name, null, DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            DB_PXAppProfilesPageViewModel_ = ViewModel as DB_PXAppProfilesPageViewModel;
            DB_PXAppProfilesPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
        }

        protected sealed override void DoDestroy()
        {
            DB_PXAppProfilesPageViewModel_.Destroy();
            base.DoDestroy();
        }

        protected sealed override bool AtDefault()
        {
            // Only the imported list decides whether the page counts as at default; the browsed
            // list is not checked.
            return SPX_Dynamic == null || SPX_Dynamic.PXApplicationListFeature.Control.AtDefault();
        }

        protected sealed override bool ShowDefault()
        {
            return true;
        }

        public void Default_Command_Execute(object param)
        {
            if (SPX_Dynamic != null)
            {
                // Only the imported list is reset; the browsed list keeps its requested value.
                SPX_Dynamic.PXApplicationListFeature.Control.Requested = SPX_Dynamic.PXApplicationListFeature.Control.Default;
                Put(SPX_Dynamic);
            }
        }

        /// <summary>
        /// An application whose program can't be read (no icon) is left out of the page.
        /// </summary>
        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            List<AppDataItem> items = new List<AppDataItem>();
            // The static field is shared by every AppDataItem, so it is set before building. With
            // no state it becomes null and the page gets an empty list.
            AppDataItem.SPX_Dynamic = SPX_Dynamic;
            if (SPX_Dynamic != null)
            {
                List<PXApplication> imported = SPX_Dynamic.PXApplicationListFeature.Control.Requested.PXApplicationsList;
                List<PXApplication> browsed = SPX_Dynamic.PXBrowsedApplicationListFeature.Control.Requested.PXApplicationsList;
                // One index runs over both lists. For example, 3 imported and 2 browsed
                // applications give i from 0 to 4, and i 3 and 4 become browsed items 0 and 1, so
                // each item keeps its position within its own list.
                for (int i = 0; i < imported.Count + browsed.Count; i++)
                {
                    PXApplication application = i < imported.Count ? imported[i] : browsed[i - imported.Count];
                    // A failing item is logged with its application name and skipped, so the rest
                    // of the list still shows.
                    try
                    {
                        items.Add(new AppDataItem(i < imported.Count ? i : i - imported.Count, i < imported.Count ? APPTYPE.IMPORTED : APPTYPE.BROWSED,
                            application.ApplicationName, application.ApplicationPath, application.GPUConfig, application.Version));
                    }
                    catch (Exception exception)
                    {
                        LogMessages.Exception(exception, application.ApplicationName);
                    }
                }
            }
            // The list is replaced as a whole rather than updated item by item.
            DB_PXAppProfilesPageViewModel_.Applications = items;
        }
    }
}
