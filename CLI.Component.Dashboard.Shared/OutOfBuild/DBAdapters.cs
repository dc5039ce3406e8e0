/*
 * Base for dashboard adapters that need a caste of type IDBCaste; the constructor casts the given
 * caste once and keeps it, and subclasses supply the setup and teardown steps.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBAdapters
        :
            AdaptersC
          , IDBAdapter
    {
        //--------------------------------------------------------
        protected readonly IDBCaste _IDBCaste;

        //--------------------------------------------------------
        protected DBAdapters(string inName_, CastesI inCaste_) : base(inName_, inCaste_)
        {
            // The "as" cast yields null both for a null caste and for one that does not implement
            // IDBCaste, so both cases are reported below.
            _IDBCaste = inCaste_ as IDBCaste;
            if (_IDBCaste == null)
            {
                Services.ReportNullObjectAndThrowException("iDBCaste");
            }
        }

        /// <summary>
        /// Abstract, so each concrete adapter defines its own setup and teardown; nothing here
        /// calls them.
        /// </summary>
        public abstract void Initialize_DB();
        public abstract void Destroy_DB();
    }
}
