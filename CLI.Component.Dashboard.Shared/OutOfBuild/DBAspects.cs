/*
 * Base for dashboard aspects that need an adapter of type IDBAdapter; the constructor casts the
 * given adapter once and keeps it. Subclasses fill a host Panel, add their nodes under a tree root
 * for the advanced view, and tear down. The static Cleanup_DB is what DBCastes.Destroy_DB calls by
 * reflection on each aspect's type. The version here only logs and throws, so a call that lands on
 * it ends in the caller's error handling.
 */
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Foundation.Clients;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBAspects
    :
      AspectsC
    , IDBAspect
    {
        //--------------------------------------------------------
        protected readonly IDBAdapter _IDBAdapter;

        //--------------------------------------------------------
        protected DBAspects(string inName_, AdaptersI inAdapter_, string inSCasteName_ ) : base( inName_, inAdapter_, inSCasteName_ )
        {
            // A null adapter or one that is not an IDBAdapter both leave the field null and are
            // reported here.
            _IDBAdapter = inAdapter_ as IDBAdapter;
            if (_IDBAdapter == null)
            {
                Services.ReportNullArgumentAndThrowException("iDBAdapter");
            }
        }

        //--------------------------------------------------------
        public static void Cleanup_DB()
        {
            // Being static, this cannot be overridden; a subclass declares its own public static
            // Cleanup_DB instead.
            Services.LogError("Never call this base class static method.");
            throw new System.Reflection.AmbiguousMatchException("Never call this base class static method.");
        }
        //-----------------------------------------
        //-----------------------------------------
        public abstract void Initialize_DB(Panel plugInPanel_);
        /// <summary>
        /// The aspect adds its own nodes under aspectRoot_ for the advanced view.
        /// </summary>
        public abstract void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_);
        public abstract void Destroy_DB();

        //-----------------------------------------
        public virtual bool AspectIsHideableInCustom
        {
            // Defaults to true; a subclass overrides it to return false.
            get { return true; }
        }
        //--------------------------------------------------------

    }
}
