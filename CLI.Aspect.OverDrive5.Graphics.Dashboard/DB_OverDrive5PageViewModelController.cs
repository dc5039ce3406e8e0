using VELVIVEX.CLI.Component.Dashboard.Shared;

namespace VELVIVEX.CLI.Aspect.OverDrive5.Graphics.Dashboard
{
    /// <summary>
    /// Page controller of the OverDrive 5 page, shared by the aspect controllers of every adapter: the page's form
    /// (DB_OverDrive5Form) in the page host, shown for the adapter of the page it is asked to show.
    /// </summary>
    internal sealed class DB_OverDrive5PageViewModelController : DB_OverDrive5Control
    {
        internal DB_OverDrive5PageViewModelController(string name)
            : base(name, 0)
        {
        }

        protected override void DoShow(IDBTreePage pageToShow)
        {
            myAdapterIndex = pageToShow.IDBAspect.Adapter.SAdapter.Index;
            base.DoShow(pageToShow);
        }
    }
}
