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

        private readonly DBValueRelay _ValueChanges = new DBValueRelay(false);
        private readonly DBValueRelay _ValueUpdated = new DBValueRelay(true);

        public event NotifyCCAA ValueChanges
        {
            add { _ValueChanges.Add(value, SAspect); }
            remove { _ValueChanges.Remove(value); }
        }

        public event NotifyCCAA ValueUpdated
        {
            add { _ValueUpdated.Add(value, SAspect); }
            remove { _ValueUpdated.Remove(value); }
        }

        /// <summary>
        /// Whether withAspect stands for the same thing as this aspect; here, when both sit on the same
        /// adapter.
        /// </summary>
        public virtual bool IsCousin(IDBAspect withAspect)
        {
            return null != withAspect && withAspect.Adapter == Adapter;
        }

        /// <summary>
        /// Puts the aspect's pages into the tree; an aspect whose pages stand in the navigation tree
        /// (BuildNavigationTree) puts them there.
        /// </summary>
        public virtual void BuildTreeForAdvancedView(IDBTreeNodeRoot aspectRoot_)
        {
            BuildNavigationTree(aspectRoot_);
        }

        /// <summary>
        /// Puts the aspect's pages into the navigation tree (sub nodes and pages with their controllers).
        /// </summary>
        public virtual void BuildNavigationTree(IDBTreeNodeRoot treeRoot)
        {
        }

        /// <summary>
        /// On the single aspect page: when the shown page's adapter goes, show another adapter's.
        /// </summary>
        public virtual SinglePageAdapterSwitchOptions SinglePageAdapterSwitchPolicy
        {
            get { return SinglePageAdapterSwitchOptions.TRY_CUR_ADAPTER_FIRST; }
        }

        /// <summary>
        /// Exists only so reflection finds a public static Cleanup_DB here; each aspect class
        /// declares its own, and reaching this one logs and throws.
        /// </summary>
        public static void Cleanup_DB()
        {
            Services.LogError(ClientAspect.NeverCallMe);
            throw new System.Reflection.AmbiguousMatchException(ClientAspect.NeverCallMe);
        }
    }
}
