/*
 * Page controller for the switchable PowerXpress page. It registers for both caste and aspect
 * changes and forwards each kind to the matching Populate method of DB_SwitchPXPageViewModel. The
 * Default command resets the PX scheme and sends it with Put, while AtDefault reports whether the
 * scheme feature is already at its default.
 */
using VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Shared;
using VELVIVEX.CLI.Caste.Graphics.Dashboard;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.PowerXpress.Graphics.Dashboard
{
    internal sealed class DB_SwitchPXPageViewModelController : DBPageViewModelController
    {
        /// <summary>
        /// Typed views of the base class's aspect and caste objects; each is null when the object
        /// is missing or of another type.
        /// </summary>
        private SPowerXpress SPowerXpress{get{return SAspect as SPowerXpress;}}
        private SGraphicsCaste SGraphicsCaste { get { return SCaste as SGraphicsCaste; } }
        internal readonly DB_SwitchPXPageViewModel DB_SwitchPXPageViewModel_;

        internal DB_SwitchPXPageViewModelController(string name) :
            base(new DB_SwitchPXPageViewModel("DB_SwitchPXPageViewModel"), name, null,
            DBPageViewModelController_Notification_Type.DBCaste_Changes | DBPageViewModelController_Notification_Type.DBAspect_Changes)
        {
            // The view model is the one passed to the base constructor; only the Default command
            // is wired here.
            DB_SwitchPXPageViewModel_ = ViewModel as DB_SwitchPXPageViewModel;
            DB_SwitchPXPageViewModel_.Default_Command = new RelayCommand(Default_Command_Execute);
        }

        /// <summary>
        /// Call pageViewModel's Destroy().
        /// Call base.DoDestroy().
        /// </summary>
        protected sealed override void DoDestroy()
        {
            // The view model is destroyed before base cleanup, as the following comment requires.
            DB_SwitchPXPageViewModel_.Destroy();

            // call it after own's DoDestroy()
            base.DoDestroy();
        }
        /// <summary>
        /// Evaluate data to see if it is at defaults.
        /// </summary>
        protected sealed override bool AtDefault()
        {
            // A missing aspect counts as "at default", so the method returns true.
            var areValuesAtDefault = true;

            if (null != SPowerXpress)
            {
                if (!(SPowerXpress.PXSchemeFeature).AtDefault())
                {
                    areValuesAtDefault = false;
                }
            }

            return (areValuesAtDefault);
        }
        /// <summary>
        /// <para>Determines if the default option should be shown in the page's binding.</para>
        /// </summary>
        protected sealed override bool ShowDefault()
        {
            // The Default option is always shown on this page.
            return true;
        }

        public void Default_Command_Execute(object param)
        {
            bool wasDefault_set = false;

            // The reset happens only when the aspect exists, the scheme feature is visible, and it
            // is not already at default, so a click at default sends nothing.
            if ((null != SPowerXpress) && (SPowerXpress.PXSchemeFeature.VisibleToPRIRETIA) && (!SPowerXpress.PXSchemeFeature.AtDefault()))
            {
                SPowerXpress.PXSchemeFeature.PXScheme.Requested = SPowerXpress.PXSchemeFeature.PXScheme.Default;
                wasDefault_set = true;
            }

            if (wasDefault_set == true)
                Put(SPowerXpress);
        }

        protected sealed override void DoAspectValueChanges(SCCAA newSCCAA)
        {
            // Passes the current SPowerXpress property rather than the object received; it can be
            // null if the aspect is of another type.
            DB_SwitchPXPageViewModel_.PopulateAspect(SPowerXpress);
        }
        protected sealed override void DoCasteValueChanges(SCCAA newSCCAA)
        {
            // Caste changes arrive here because the base constructor flag includes
            // DBCaste_Changes.
            DB_SwitchPXPageViewModel_.PopulateCaste(SGraphicsCaste);
        }
    } // class DB_SwitchPXPageViewModelController
} // namespace
