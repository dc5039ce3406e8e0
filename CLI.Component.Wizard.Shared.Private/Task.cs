/*
 * Defines the abstract base for a wizard task. Subclasses fill the protected fields, and the ITask
 * properties return them read-only. FirstStep is the task's entry into the chain of linked steps.
 */
using System;
using System.Drawing;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
    public abstract class Task : NamedO, ITask
    {
        #region Fields

        /// <summary>
        /// Head of the step chain. Later steps are reached through each step's NextStep.
        /// </summary>
        protected IStep FirstStep_;

        /// <summary>
        /// The aspect that owns this task, exposed as IWZAspect.
        /// </summary>
        protected IWZAspect IWZAspect_;

        protected Image MenuIcon_;

        protected String Title_;

        protected String[] Description_;

        #endregion //Fields

        #region Constructor

        protected Task(String name)
            : base(name)
        {
        }


        #endregion //Constructor

        #region Interface: ITask
        
        public abstract void PrepareTask();
		public abstract void DiscontinueTask();

        public Image MenuIcon { get { return MenuIcon_; } }

        public String Title { get { return Title_; } }
        public String[] Description { get { return Description_; } }

        public IWZAspect IWZAspect { get { return IWZAspect_; } }

        public IStep FirstStep { get { return FirstStep_; } }
        #endregion //Interface: ITask
    }
}
