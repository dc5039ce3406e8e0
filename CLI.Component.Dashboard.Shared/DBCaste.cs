/*
 * Base for dashboard castes. It requires its component handle to implement IDB and keeps
 * ValueChanges and ValueUpdated subscribers in two relays, passing SCaste along with each handler
 * that is added. At shutdown, Destroy_Client walks the aspect list and calls each aspect type's
 * public static Cleanup_DB through reflection. A failure is logged and the loop goes on, so one
 * aspect's error does not stop the remaining aspects from being cleaned up.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBCaste :
        ClientCaste,
        IDBCaste 
    {
        /// <summary>
        /// The component handle typed as IDB; it is never null once construction succeeds.
        /// </summary>
        protected readonly IDB _IDB;

        private readonly DBValueRelay _ValueChanges = new DBValueRelay(false);
        private readonly DBValueRelay _ValueUpdated = new DBValueRelay(true);

        public event NotifyCCAA ValueChanges
        {
            add { _ValueChanges.Add(value, SCaste); }
            remove { _ValueChanges.Remove(value); }
        }

        public event NotifyCCAA ValueUpdated
        {
            add { _ValueUpdated.Add(value, SCaste); }
            remove { _ValueUpdated.Remove(value); }
        }

        public override void Destroy_Client()
        {
            // Calls each aspect type's static Cleanup_DB by name at shutdown.
            if (AspectList != null)
            {
                // Count is read once before the loop, and an empty list invokes nothing.
                int aspectCount = AspectList.Count;
                for (int i = 0; i < aspectCount; i++)
                {
                    XAspect aspect = AspectList.Get(i);
                    // Null entries are skipped without any log.
                    if (aspect != null)
                    {
                        // Lookup is by name on the aspect's type, so a missing or failing method
                        // throws here rather than at compile time.
                        try{ aspect.RefType.InvokeMember(
                            "Cleanup_DB",
                            (System.Reflection.BindingFlags.Static |
                             System.Reflection.BindingFlags.Public |
                             System.Reflection.BindingFlags.InvokeMethod),
                            null, null, null);
                        }
                        catch (Exception e)
                        {
                            Services.LogError("The Aspect -->" + aspect.Name + "<-- needs to implement method Cleanup_DB()");
                            // The loop index is sent with the exception to identify the entry, so
                            // a failure in the third aspect is reported as "2".
                            Services.Exception(e, i.ToString());
                        }
                    }
                }
            }
            else { Services.LogError("Null aspectList"); }
        }

        protected DBCaste(
            String name_,
            HComponent hComponentsI_) :
            base(name_, hComponentsI_, new object())
        {
            // The component handle must implement IDB, or construction fails.
            _IDB = hComponentsI_ as IDB;
            if (_IDB == null)
            { Services.ReportNullObjectAndThrowException("iDB"); }
        }

    }
}
