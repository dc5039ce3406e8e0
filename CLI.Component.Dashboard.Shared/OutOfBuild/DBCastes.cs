/*
 * Base for dashboard castes that need a component of type IDB; the constructor casts and keeps it.
 * Subclasses supply setup, and Destroy_DB gives shared teardown. Teardown walks aspectList and, by
 * reflection, calls a public static parameterless Cleanup_DB on each aspect's RefType. Each call
 * is wrapped on its own, so a failing or missing Cleanup_DB is logged with the aspect's name and
 * index, and the loop goes on to the next aspect.
 */
using System;
using System.Reflection;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBCastes
        :
            CastesC
          , IDBCaste
    {
        //--------------------------------------------------------
        protected readonly IDB _IDB;

        //--------------------------------------------------------
        protected DBCastes(string inName_, ComponentsI inComponentsI_) : base(inName_, inComponentsI_)
        {
            // A null component or one that is not an IDB both leave _IDB null and are reported.
            _IDB = inComponentsI_ as IDB;
            if (_IDB == null)
            {
                Services.ReportNullObjectAndThrowException("iDB");
            }
        }

        //-----------------------------------------
        public abstract void Initialize_DB();

        //-----------------------------------------
        public virtual void Destroy_DB()
        {
            if (aspectList != null)
            {
                // The count is read once into iEnd before the loop starts.
                for (int i = 0, iEnd = aspectList.Count; i < iEnd; i++)
                {
                    XAspect anAspect =  aspectList.Get(i);
                    // Null entries are skipped without a log line.
                    if (anAspect != null)
                    {
                        try
                        {
                            // The target is null because the method is static, and the null
                            // argument list calls it with no parameters.
                            anAspect.RefType.InvokeMember("Cleanup_DB", BindingFlags.Public | BindingFlags.Static | BindingFlags.InvokeMethod, null, null, null);
                        }
                        catch(Exception e_)
                        {
                            Services.LogError("The Aspect -->" + anAspect.Name + "<-- needs to implement method Cleanup_DB()");
                            // The index goes along as text, so for the third aspect, i is 2 and
                            // "2" is logged.
                            Services.Exception(e_, i.ToString());
                        }
                    }
                }
            }
            else
            {
                Services.LogError("Null aspectList");
            }
        }
        //--------------------------------------------------------

    }
}
