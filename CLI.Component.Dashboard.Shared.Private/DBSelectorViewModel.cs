/*
 * Named selector view model that adds nothing to its base class and overrides Destroy with an
 * empty body.
 */
namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class DBSelectorViewModel : VELVIVEX.CLI.Component.Client.Shared.Private.BaseViewModel, IDBSelectorViewModel
    {
        public DBSelectorViewModel(string name) :
            base(name)
        {
         
        }

        public override void Destroy()
        {
        }
    }
}
