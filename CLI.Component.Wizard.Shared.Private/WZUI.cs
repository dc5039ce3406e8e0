/*
 * Provides the Winforms UI that stores the runtime and the wizard form in static fields, so the
 * wizard adapter, aspect and caste classes reach them without an instance. The most recent
 * constructor call or SetIWZForm call replaces the value for all readers.
 */
using System;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
	public class WZUI : CWinformUI
	{
		private static IComponent Runtime_;
		private static IWZForm IWZForm_;


		public static IComponent Runtime { get { return Runtime_; } }
		public static IWZForm IWZForm { get { return IWZForm_; } }

		public WZUI(IComponent runtime, String inName)
			: base(inName)
		{
			Runtime_ = runtime;
			// the wizard aspects' steps read it as every client UI's runtime (CUI.Runtime)
			_Runtime = runtime;
		}

		public void SetIWZForm(IWZForm iWZForm)
		{
			IWZForm_ = iWZForm;
			// The form is stored statically and in the inherited IForm_ field.
			IForm_ = iWZForm;
		}


		protected override void DoDoDestroy()
		{
			// Only the static form is cleared, and Runtime_ keeps its value.
			IWZForm_ = null;
		}

	}
}
