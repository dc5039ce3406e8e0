/*
 * Wizard aspect that offers the transcoding task in the wizard menu. Check adds an aspect to the
 * adapter's list only when the graphics adapter reports TransCode as Enabled and a TC_Component
 * passes its COM check. Initialize_Client builds the static string holder once, sets the menu text
 * and exposes one WZ_TransCodeControl task. DoNotExposeMe empties that task list. Cleanup_WZ
 * disposes the shared strings and the steps' shared controls.
 */
using System.Drawing;
using System.Windows.Forms;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Caste.Graphics.Shared;
using VELVIVEX.CLI.Aspect.TransCode.Graphics.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared;
using VELVIVEX.CLI.Component.Wizard.Shared.Private;
using WZUI = VELVIVEX.CLI.Component.Wizard.Shared.Private.WZUI;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Aspect.TransCode.Graphics.Wizard
{
	/// <summary>
	/// Wizard aspect exposing the transcoding task.
	/// </summary>
	public sealed class WZ_TransCode : WZAspect
	{
		// Constants
		// ---------
		
		private const string myName = "TransCode";

		// Instance Fields
		// ---------------
		
		private bool				_Destroyed = false;
		/// <summary>
		/// Shared by all instances and disposed in Cleanup_WZ.
		/// </summary>
		private static UC_StringHolder	_StringHolder = null;
		private WZ_TransCodeControl	_TaskControl = null;
		private int					_DestroyIndex = -1;

		// Constructors
		// ------------

		private void Initialize_Client(int destroyIndex_)
		{
			_DestroyIndex = destroyIndex_;
            base.Initialize_Client();
		}
		public WZ_TransCode( HAdapter adapter_ ) : base("Wizard TransCoder", adapter_, SGraphicsCaste.CasteName)
		{
		}
		public static void Cleanup()
		{
		}

		// IComponent Overrides
		// --------------------

		public sealed override void Initialize_Client(Panel plugInPanel_)
		{
			if (plugInPanel_ == null)
				LogMessages.ReportNullArgumentAndThrowException("plugInPanel");

			PlugInPanel_ = plugInPanel_;
		
			_DestroyIndex = -1;
			
			Initialize_Client();
		}
		/// <summary>
		/// Makes the aspect's task (the converter's steps) and offers it in the wizard's list.
		/// </summary>
		public sealed override void Initialize_Client()
		{
			if (_StringHolder == null)
			{
				_StringHolder = new UC_StringHolder();
			}
			MenuText_ = _StringHolder.lblTranscoderTitle.Text;
			// Each call builds a new task control, and with it new steps and a new TC_Component,
			// while the string holder is reused.
			_TaskControl = new WZ_TransCodeControl(this, _StringHolder);
			DoExposeMe();
		}
		internal void DoNotExposeMe()
		{
			EasyTasks_ = WZAspect.zeroTasks;
		}
		internal void DoExposeMe()
		{
			this.EasyTasks_ = new Task [] {_TaskControl};
		}

		public sealed override void Destroy()
		{
		}
		public static void Check(HAdapter adapter_)
		{
			if (adapter_ == null)
				LogMessages.ReportNullArgumentAndThrowException("adapter");

			// For an adapter that is not a graphics adapter, the as-cast gives null and nothing is
			// added.
			IGraphicsAdapter iADapter = adapter_.SAdapter.IAdapter as IGraphicsAdapter;
			if (iADapter != null)
			{
				if (iADapter.Accessible(myName) == Privilege.Enabled)
				{
					TC_Component	tcCom = new TC_Component();
					// A separate TC_Component is built only for this check.
					if (tcCom.CheckTrancodeComObject())
					{
						adapter_.AspectList.Add(new WZ_TransCode( adapter_ ));
					}
				}
			}
		}

		public static void Cleanup_WZ()
		{			
			if (_StringHolder != null)
			{
				_StringHolder.Dispose();
			}
			_StringHolder = null;

			WZ_TransCodeControl.Cleanup_Client();
		}

	}
}
