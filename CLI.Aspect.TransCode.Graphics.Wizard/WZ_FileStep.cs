/*
 * Wizard step that shows a shared WZ_File control in the plug-in panel and, when the user moves
 * forward, copies the output file name from that control into the shared TC_Component as the
 * encoding destination. The control is static, so the first ShowStep creates it, every instance
 * reuses it, and only Cleanup disposes it. EnableNextStep sets whether Next is available and
 * refreshes the step.
 */
using System;
using System.Drawing;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;


namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	/// <summary>
	/// Summary description for WZ_FileStep.
	/// </summary>
	internal sealed class WZ_FileStep : Step
	{
		private UC_StringHolder		_StringHolder = null;
		/// <summary>
		/// Static, so one control serves every instance of this step until Cleanup disposes it.
		/// </summary>
		private static WZ_File		_Form = null;
		private TC_Component		_TcCom = null;

		internal WZ_FileStep(TC_Component Tc_Com_, UC_StringHolder stringHolder_) : base("TransCoder")
		{
			_TcCom = Tc_Com_;
			Banner_ = stringHolder_.picBanner.Image;
			_StringHolder = stringHolder_;
		}
		internal void Initialize(IStep backStep_, IStep foreStep_)
		{
			Title_ = _StringHolder.lbl_FileStep_Title.Text;
			Description_ = new string[] {_StringHolder.lbl_FileStep_Description.Text};

			InitializeSteps(backStep_, foreStep_);
		}
		internal void EnableNextStep(bool enabled_)
		{
			NextStepIsAvailable_ = enabled_;
			UpdateStep();
		}

		// Static Methods
		// --------------

		internal static void Cleanup()
		{
			if (_Form != null)
			{
				((IDisposable)_Form).Dispose();
			}
			// Reset so that the next ShowStep builds a fresh control.
			_Form = null;
		}

		// Instance Methods
		// ----------------
		
		public sealed override void ShowStep(ITask iTask_)
		{
			if (_Form == null)
			{
				_Form = new WZ_File();
				_Form.Size = iTask_.IWZAspect.PlugInPanel.ClientSize;
				iTask_.IWZAspect.PlugInPanel.Controls.Add(_Form);
			}
			_Form.Populate(_TcCom, this);
		}
		public sealed override void HideStep(ITask iTask_, bool movingForward_)
		{
			if (movingForward_ == true)		// Forward
			{
				if (_Form != null)
				{
					// Only a forward move records the destination; going back leaves the earlier
					// value in _TcCom.
					_TcCom.EncodingDestination = _Form.GetOutputFileName();
				}
			}
			if (_Form != null)
			{
				_Form.Hide();
			}
		}		
	}
}
