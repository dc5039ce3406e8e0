/*
 * Defines the abstract base for a wizard step, which holds a title, description lines, a banner,
 * and links to the previous and next steps. Subclasses fill the protected fields and implement
 * ShowStep and HideStep, which receive the owning task. InitializeSteps sets the links after
 * construction.
 */
using System;
using System.Drawing;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
    public abstract class Step : NamedO, IStep
    {
        #region Fields

        protected IStep PrevStep_;
        protected IStep NextStep_;

        protected String Title_;

        protected String[] Description_;

        protected Image Banner_;
        /// <summary>
        /// Starts true, so a step reports its next step as available until a subclass sets this to
        /// false.
        /// </summary>
        protected Boolean NextStepIsAvailable_ = true;
        #endregion //Fields


        #region Constructor

        protected Step(String name)
            : base(name)
        {
        }

        /// <summary>
        /// Links are set apart from the constructor, so steps that point at each other can all be
        /// constructed first and then wired. A null link is stored as given.
        /// </summary>
        protected void InitializeSteps(IStep backStep, IStep foreStep)
        {
            PrevStep_ = backStep;
            NextStep_ = foreStep;
        }
        #endregion //Constructor


        #region Interface: IStep

        /// <summary>
        /// Empty hooks, so a subclass overrides only the ones it needs.
        /// </summary>
        public virtual void PrepareStep() { }
        public virtual void UpdateStep() { }


        public abstract void ShowStep(ITask iTask);
        public abstract void HideStep(ITask iTask, Boolean movingForward);


        public String Title { get { return Title_; } }

        public String[] Description { get { return Description_; } }

        public Image Banner { get { return Banner_; } }

        public IStep NextStep { get { return NextStep_; } }

        public IStep PrevStep { get { return PrevStep_; } }
        public Boolean NextStepIsAvailable { get { return NextStepIsAvailable_; } }
        #endregion //Interface: IStep

    }
}
