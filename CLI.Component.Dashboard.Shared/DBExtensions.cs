/*
 * Abstract named base for dashboard extensions that only passes its name to NamedO and adds no
 * members.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBExtensions :
        NamedO,
        IDBExtension
    {
        public DBExtensions(
            String name_) : base(name_) { }
    }
}
