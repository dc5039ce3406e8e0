using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    /// <summary>
    /// A named controller in a tree of controllers: it joins its parent's list of children when it is
    /// made, and Destroy takes down its children first, then itself, then leaves its parent's list.
    /// </summary>
    public abstract class BaseViewModelController : NamedO
    {
        /// <summary>
        /// The child controllers; lock the list while walking it.
        /// </summary>
        protected readonly List<BaseViewModelController> childMVControllers_ = new List<BaseViewModelController>();
        protected readonly BaseViewModelController Parent_;

        protected BaseViewModelController(string name, BaseViewModelController parent)
            : base(name)
        {
            Parent_ = parent;
            if (null != parent)
            {
                lock (parent.childMVControllers_)
                {
                    parent.childMVControllers_.Add(this);
                }
            }
        }

        public void Destroy()
        {
            BaseViewModelController[] children;
            lock (childMVControllers_)
            {
                children = childMVControllers_.ToArray();
            }
            foreach (BaseViewModelController child in children)
            {
                child.Destroy();
            }
            DoDestroy();
            if (null != Parent_)
            {
                lock (Parent_.childMVControllers_)
                {
                    Parent_.childMVControllers_.Remove(this);
                }
            }
        }

        /// <summary>
        /// What the derived controller releases; by default nothing.
        /// </summary>
        protected virtual void DoDestroy()
        {
        }
    }

    /// <summary>
    /// A controller of one view model, which Create hands to the window; a derived controller may
    /// hand out another model of the same kind.
    /// </summary>
    public abstract class BaseViewModelController<TViewModel> : BaseViewModelController, IViewModelController
        where TViewModel : IViewModel
    {
        private readonly TViewModel ViewModel_;

        protected BaseViewModelController(TViewModel viewModel, string name, BaseViewModelController parent)
            : base(name, parent)
        {
            ViewModel_ = viewModel;
            BaseViewModel model = viewModel as BaseViewModel;
            if (null != model)
            {
                model.ViewModelController = this;
            }
        }

        public TViewModel ViewModel
        {
            get { return ViewModel_; }
        }

        public virtual TViewModel Create()
        {
            return ViewModel_;
        }

        IViewModel IViewModelController.Create()
        {
            return Create();
        }
    }
}
