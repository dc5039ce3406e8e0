/*
 * Abstract base for wizard steps. It keeps each IStep value in a protected field that a subclass
 * fills, and exposes it read-only. Subclasses link themselves into the chain through
 * InitializeSteps, may override the empty PrepareStep and UpdateStep hooks, and must supply
 * ShowStep and HideStep.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public abstract class Step : VELVIVEX.CLI.Foundation.NamedO, IStep
	{
		#region Public properties

		public string Title { get { return (_Title); } }
		public string[] Description { get { return (_Description); } }
		public Image Banner { get { return (_Banner); } }

		public IStep NextStep { get { return (_NextStep); } }
		public IStep PrevStep { get { return (_PrevStep); } }
		/// <summary>
		/// Returns true unless a subclass clears _NextStepIsAvailable, which starts out true.
		/// </summary>
		public bool NextStepIsAvailable { get { return (_NextStepIsAvailable); } }

		#endregion Public properties

		#region Protected variables

		protected IStep _PrevStep;
		protected IStep _NextStep;

		protected string _Title;
		protected string[] _Description;
		protected Image _Banner;

		#endregion Protected variables

		#region	Protected constructor

		protected Step(string name_)
			: base(name_)
		{
		}

		/// <summary>
		/// Must run before NextStep or PrevStep is read, because both fields stay null until it is
		/// called.
		/// </summary>
		protected void InitializeSteps(IStep backStep_, IStep foreStep_)
		{
			_PrevStep = backStep_;
			_NextStep = foreStep_;
		}

		#endregion Protected constructor

		#region IStep

		//IFace

		public virtual void PrepareStep()
		{
		}

		public virtual void UpdateStep()
		{
		}

		public abstract void ShowStep(ITask iTask_);
		public abstract void HideStep(ITask iTask_, Boolean movingForward_);

		// Protected variables

		protected bool _NextStepIsAvailable = true;

		#endregion
	}
}
