/*
 * Final wizard step. It places a shared WZ_Result control in the plug-in panel and fills it from
 * the TC_Component on every show. The control is static: the first ShowStep creates it, later
 * shows reuse it, and only Cleanup disposes it.
 */
using System;
using System.Drawing;

using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	/// <summary>
	/// Summary description for WZ_ResultStep.
	/// </summary>
	internal sealed class WZ_ResultStep : Step
	{
		private static WZ_Result	_Form = null;
		private UC_StringHolder	_StringHolder = null;
		private TC_Component	_TcCom = null;

		internal WZ_ResultStep(TC_Component tc_Com_, UC_StringHolder stringHolder_) : base("Result")
		{
			_TcCom = tc_Com_;
			Banner_ = stringHolder_.picBanner.Image;
			_StringHolder = stringHolder_;
		}
		internal void Initialize(IStep backStep_, IStep foreStep_)
		{
			Title_ = _StringHolder.lbl_ResultStep_Title.Text;
			Description_ = new string[] {_StringHolder.lbl_ResultStep_Description.Text};

			InitializeSteps(backStep_, foreStep_);
		}

		// Static Methods
		// --------------
		
		internal static void Cleanup()
		{
			if (_Form != null)
			{
				((IDisposable)_Form).Dispose();
			}
			_Form = null;
		}

		// Public Methods
		// --------------

		public sealed override void ShowStep(ITask iTask_)
		{
			if (_Form== null)
			{
				_Form = new WZ_Result();
				_Form.Size = iTask_.IWZAspect.PlugInPanel.ClientSize;
				iTask_.IWZAspect.PlugInPanel.Controls.Add(_Form);
			}
			// Populated on every show, so a repeated run displays the newest result.
			_Form.Populate(_TcCom);
		}
		public sealed override void HideStep(ITask iTask_, bool movingForward_)
		{
			if (_Form != null)
			{
				_Form.Hide();
			}
		}
	}
}
