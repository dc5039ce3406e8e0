using System;
using System.Windows.Forms;
using System.Reflection;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;


namespace VELVIVEX.CLI.Component.Dashboard.Shared
{
    public abstract class DBAspect :
        ClientAspect,
        IDBAspect
    {
        protected readonly IDBAdapter _IDBAdapter;

        protected DBAspect(
            String name_,
            HAdapter hAdapter_,
            String sCasteName_)
            : base(name_, hAdapter_, new object(), sCasteName_)
        {
            // Construction fails unless the adapter also implements IDBAdapter.
            _IDBAdapter = hAdapter_ as IDBAdapter;
            if(_IDBAdapter == null)
            { Services.ReportNullArgumentAndThrowException("iDBAdapter"); }
        }
        public virtual Boolean AspectIsHideableInCustom { get { return true; } }

        public abstract void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_);

        /// <summary>
        /// Exists only so reflection finds a public static Cleanup_DB here; each aspect class
        /// declares its own, and reaching this one logs and throws.
        /// </summary>
        public static void Cleanup_DB()
        {
            Services.LogError(BaseAspect.NeverCallMe);
            throw new System.Reflection.AmbiguousMatchException(BaseAspect.NeverCallMe);
        }
    }
}
