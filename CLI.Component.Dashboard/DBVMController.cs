/*
 * Base for dashboard view-model controllers that passes dashboard events down a tree of
 * controllers. Each public entry point first runs its own protected Do hook, which subclasses
 * override. Exceptions from that hook are logged rather than thrown. It then locks the inherited
 * childMVControllers_ list and makes the same call on each child that implements
 * IDBViewModelController, so the event reaches every controller below this one, depth first.
 * ModalState follows the same walk. CanNavigate stops at the first refusal.
 */
using System;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Component.Dashboard.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Dashboard
{
    /// <summary>
    /// All of the 'common-able' functionality for (DBDashboardDialogController, DBCategoryVMController, and DBAspectAreaVMController)
    /// 
    /// <para/> Stands for 'Dashboard View Model Controller'
    /// 
    /// </summary>
    public abstract class DBVMController<TViewModel> : BaseViewModelController<TViewModel>, IDBViewModelController
        where TViewModel : IViewModel
    {

        public DBVMController( TViewModel viewModel, string name, BaseViewModelController parent )
            : base( viewModel, name, parent )
        {
            // no-op
        }

        /// <summary>
        /// Runs this controller's hook, then forwards to the children. A hook that throws is logged
        /// and does not stop the children from being told.
        /// </summary>
        public void ComponentTypeChanged( DBComponentType newComponentType )
        {
            try
            {
                DoComponentTypeChanged( newComponentType );
            }
            catch (Exception exc)
            {
                LogMessages.Exception( exc, "ComponentTypeChanged" );
            }

            // The lock is held for the whole walk, including each child's own call and that
            // child's walk through its descendants.
            lock (childMVControllers_)
            {
                foreach (BaseViewModelController bmvc in childMVControllers_)
                {
                    // Children that do not implement IDBViewModelController are skipped and do not
                    // raise an error.
                    IDBViewModelController childController = bmvc as IDBViewModelController;
                    if (childController != null)
                    {
                        childController.ComponentTypeChanged( newComponentType );
                    }
                }
            }
        }

        protected virtual void DoComponentTypeChanged( DBComponentType newComponentType )
        {
            // default is no-op
        }

        /// <summary>
        /// True means modal, which is shown by the view model being disabled. The getter reads only
        /// this controller and returns false when ViewModel is not a DBViewModel. The setter writes
        /// the inverse to IsEnabled and then pushes the same value to each IDBViewModelController
        /// child. The setter has no exception handling, so a child that throws ends the walk.
        /// </summary>
        public bool ModalState
        {
            get
            {
                bool outBool = false;
                if (ViewModel is DBViewModel dbvm)
                {
                    outBool = !dbvm.IsEnabled;
                }
                return outBool;
            }

            set
            {
                if (ViewModel is DBViewModel dbvm)
                    dbvm.IsEnabled = !value;

                lock (childMVControllers_)
                {
                    foreach (BaseViewModelController bmvc in childMVControllers_)
                    {
                        IDBViewModelController childController = bmvc as IDBViewModelController;
                        if (childController != null)
                        {
                            childController.ModalState = value;
                        }
                    }
                }
            }
        }

        public void TreeChanging()
        {
            try
            {
                DoTreeChanging();
            }
            catch (Exception exc)
            {
                LogMessages.Exception( exc, "TreeChanging" );
            }

            lock (childMVControllers_)
            {
                foreach (BaseViewModelController bmvc in childMVControllers_)
                {
                    IDBViewModelController childController = bmvc as IDBViewModelController;
                    if (childController != null)
                    {
                        childController.TreeChanging();
                    }
                }
            }
        }

        protected virtual void DoTreeChanging()
        {
            // default is no-op
        }

        /// <summary>
        /// Every controller in the subtree receives the same tree instance, and a null tree is
        /// passed on unchanged.
        /// </summary>
        public void SetTree(IDBTreeNodeRoot tree)
        {
            try
            {
                DoSetTree( tree );
            }
            catch (Exception exc)
            {
                LogMessages.Exception( exc, "SetTree" );
            }

            lock (childMVControllers_)
            {
                foreach (BaseViewModelController bmvc in childMVControllers_)
                {
                    IDBViewModelController childController = bmvc as IDBViewModelController;
                    if (childController != null)
                    {
                        childController.SetTree( tree );
                    }
                }
            }
        }

        protected virtual void DoSetTree( IDBTreeNodeRoot tree )
        {
            // default is no-op
        }

        public bool CanNavigate( IDBTreeLocation newLocation, bool mustNavigate )
        {
            // Starting at true means a hook that throws counts as permission to navigate. The
            // exception is logged, and the children still get their say.
            bool canNavigateStatus = true;  // assume success

            try
            {
                canNavigateStatus = DoCanNavigate( newLocation, mustNavigate );
            }
            catch (Exception exc)
            {
                LogMessages.Exception( exc, "CanNavigate" );
            }

            // When this controller refuses, the children are never asked.
            if (canNavigateStatus)
            {
                // if this MV controller says it is okay for us to navigate
                // then delegate out to any child MV controllers that might need to say 'no'
                lock (childMVControllers_)
                {
                    foreach (BaseViewModelController bmvc in childMVControllers_)
                    {
                        IDBViewModelController childController = bmvc as IDBViewModelController;
                        if (childController != null)
                        {
                            // The first child that refuses ends the loop, and its answer already
                            // covers its own descendants. Example: with children A (yes), B (no)
                            // and C, the result is false and C is never called.
                            if (!childController.CanNavigate( newLocation, mustNavigate ))
                            {
                                canNavigateStatus = false;
                                break;
                            }
                        }
                    }
                }
            }

            return canNavigateStatus;
        }

        /// <summary>
        /// Override to veto navigation. Returning false keeps the children from being asked.
        /// </summary>
        protected virtual bool DoCanNavigate( IDBTreeLocation newLocation, bool mustNavigate )
        {
            return true;    // default is no-op, eventually it's called on down to the page level
        }

        /// <summary>
        /// Both the old and the new location are passed unchanged to every controller in the
        /// subtree.
        /// </summary>
        public void LocationChanged( IDBTreeLocation oldLocation, IDBTreeLocation newLocation )
        {
            try
            {
                DoLocationChanged( oldLocation, newLocation );
            }
            catch (Exception exc)
            {
                LogMessages.Exception( exc, "LocationChanged" );
            }

            lock (childMVControllers_)
            {
                foreach (BaseViewModelController bmvc in childMVControllers_)
                {
                    IDBViewModelController childController = bmvc as IDBViewModelController;
                    if (childController != null)
                    {
                        childController.LocationChanged( oldLocation, newLocation );
                    }
                }
            }
        }

        protected virtual void DoLocationChanged( IDBTreeLocation oldLocation, IDBTreeLocation newLocation )
        {
            // default is no-op
        }

    }
}
