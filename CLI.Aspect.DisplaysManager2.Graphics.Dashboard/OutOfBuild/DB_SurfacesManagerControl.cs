/*
 * Creates a DBPageWinformHostViewModel at page-component scope, hands it to the base controller,
 * keeps a typed reference to it, and lets callers destroy it.
 */
namespace VELVIVEX.CLI.Aspect.DisplaysManager2.Graphics.Dashboard
{
    internal abstract class DB_SurfacesManagerControl : VELVIVEX.CLI.Caste.Graphics.Dashboard.DB_GraphicsAspectVMController
    {
        internal Component.Dashboard.Shared.Private.DBPageWinformHostViewModel             DBPageWinformHostViewModel_;

        public DB_SurfacesManagerControl(string name)
            : base(new Component.Dashboard.Shared.Private.DBPageWinformHostViewModel("DBPageWinformHostViewModel"),
                   null, name, null, Caste.Graphics.Dashboard.Shared.PageScopeLevel.PAGE_COMPONENT_SCOPE)
        {
            // Reads the model back through the base ViewModel; the as-cast leaves the field null
            // if it is another type.
            DBPageWinformHostViewModel_ = ViewModel as Component.Dashboard.Shared.Private.DBPageWinformHostViewModel;
        }

        internal void Destroy_Client()
        {
            if (DBPageWinformHostViewModel_ != null)
            {
                DBPageWinformHostViewModel_.Destroy();
                // Clearing the field makes later calls do nothing rather than destroy the model
                // twice.
                DBPageWinformHostViewModel_ = null;
            }
        }
    }

}
