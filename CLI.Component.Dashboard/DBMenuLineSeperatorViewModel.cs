/*
 * A menu entry that is only a separator: it has no DBMenuItem, empty texts, a command whose
 * handler does nothing, and isSeparator set to true.
 */
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.Localization.Foundation.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared.Private;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class DBMenuLineSeperatorViewModel : DBMenuItemViewModel
    {
        public DBMenuLineSeperatorViewModel() : base("DBMenuLineSeperatorViewModel", null, (o) => { })
        {


            this.isSeparator = true;
        }
    }
}
