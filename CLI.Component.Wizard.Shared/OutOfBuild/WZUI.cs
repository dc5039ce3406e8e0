/*
 * Wizard UI object that keeps the runtime component it is given and records the wizard form
 * through SetIWZForm.
 */
using System;

using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public class WZUI : CUI
	{
		/// <summary>
		/// Static, so the form set through any WZUI instance is the one every reader of IWZForm
		/// sees.
		/// </summary>
		private static IWZForm _IWZForm;
		public static IWZForm IWZForm
		{
			get { return (_IWZForm); }
		}

		#region Constructors

		public WZUI(IComponent runtime_, String inName_)
			: base(inName_)
		{
			_Runtime = runtime_;
		}

		#endregion Constructors

		#region CamUI

		/// <summary>
		/// Stores the form both here and in the inherited _IForm, so the two views of it stay the
		/// same.
		/// </summary>
		public void SetIWZForm(IWZForm iWZForm_)
		{
			_IWZForm = iWZForm_;
			_IForm = iWZForm_;
		}

		public override void Destroy()
		{
		}

		#endregion CamUI
	}
}
