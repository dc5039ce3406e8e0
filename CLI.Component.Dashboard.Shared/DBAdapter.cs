/*
 * Base for dashboard adapters. It requires its caste to implement IDBCaste and keeps ValueChanges
 * subscribers in a relay, passing SAdapter along with each handler that is added.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBAdapter :
        ClientAdapter,
        IDBAdapter
    {
        /// <summary>
        /// The caste passed to the constructor, typed as IDBCaste; it is never null once
        /// construction succeeds.
        /// </summary>
        protected readonly IDBCaste _IDBCaste;

        private readonly DBValueRelay _ValueChanges = new DBValueRelay(false);

        public event NotifyCCAA ValueChanges
        {
            add { _ValueChanges.Add(value, SAdapter); }
            // Removing a handler takes only the handler itself, with no SAdapter.
            remove { _ValueChanges.Remove(value); }
        }

        protected DBAdapter(
            String name_,
            HCaste hCaste_) : base(name_, hCaste_, new object())
        {
            // Construction fails unless the caste also implements IDBCaste.
            _IDBCaste = hCaste_ as IDBCaste;
            if (_IDBCaste == null)
            { Services.ReportNullObjectAndThrowException("iDBCaste"); }
        }
    }
}
