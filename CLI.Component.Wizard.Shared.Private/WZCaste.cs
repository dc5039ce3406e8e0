/*
 * Defines the abstract caste base for the wizard client, and construction requires a component
 * that implements IWZ. It reports the Winform client type and the form held by WZUI.
 * Destroy_Client walks AspectList and calls each aspect type's static Cleanup_WZ by reflection.
 * The explicit HCaste members forward to ClientCaste.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
	public abstract class WZCaste : ClientCaste,IWZCaste
	{
		protected readonly IWZ IWZ_;
		protected WZCaste(String name, HComponent hComponent, Object inLockMeCasteValueChanges, Object inLockMeCasteValueUpdated)
			: base(name, hComponent, new object())
		{
			// A component that is not IWZ leaves IWZ_ null, which is then reported.
			IWZ_ = hComponent as IWZ;

			if (null == IWZ_) { LogMessages.ReportNullObjectAndThrowException("iWZ"); }
		}

		protected WZCaste(String name, HComponent hComponent)
			: this(name, hComponent, new object(), new object())
		{
			// IWZ_ is assigned again after the chained constructor has set it. A readonly field
			// may still be written inside a constructor.
			IWZ_ = hComponent as IWZ;

			if (null == IWZ_) { LogMessages.ReportNullObjectAndThrowException("iWZ"); }
		}



		protected sealed override Form GetLatestWinform() { return WZUI.IWZForm.Form; }
		protected Window GetLatestWPFWindow() { LogMessages.ReportNullObjectAndThrowException("GetLatestWPFWindow"); return null; }
		protected sealed override ClientType GetClientType() { return ClientType.Winform; }


		#region Interface: HClientCaste

		/// <summary>
		/// Calls each aspect type's public static Cleanup_WZ by reflection, so aspects free
		/// static state without an instance.
		/// </summary>
		public override void Destroy_Client()
		{

			if (null != AspectList)
			{					
				// Count is read once into i. For three aspects, j takes the values 0, 1 and 2.
				for (Int32 i = AspectList.Count, j = 0; j < i; j++)
				{
					XAspect xAspect = AspectList.Get(j);
					// Entries with a null aspect or a null RefType are skipped. Without
					// BindingFlags.FlattenHierarchy, only a Cleanup_WZ declared on RefType itself
					// is found, not one inherited from a base type.
					if ((null != xAspect) && (null != xAspect.RefType))
					{
						// A failing or absent Cleanup_WZ is logged per aspect, and the loop
						// continues with the remaining aspects.
						try
						{
							//clean up memory
							xAspect.RefType.InvokeMember("Cleanup_WZ",
								System.Reflection.BindingFlags.InvokeMethod |
								System.Reflection.BindingFlags.Static |
								System.Reflection.BindingFlags.Public, null, null, null);
						}
						catch (Exception ex)
						{
							// Reached when no matching method exists, or when Cleanup_WZ throws
							// and reflection wraps the error in a TargetInvocationException. Index
							// j is logged with the exception.
							LogMessages.LogError("The Aspect -->" + xAspect.Name + "<-- needs to implement method Cleanup_WZ()");
							LogMessages.Exception(ex, j.ToString());
						}
					}
				}
			}
			else
			{
				// With no aspect list, nothing is cleaned up and only this error is logged.
				LogMessages.LogError("Null aspectList");
			}
		}

		#endregion //Interface: HClientCaste

		#region Interface: HCaste
		/// <summary>
		/// Each member forwards to ClientCaste.
		/// </summary>
		void HCaste.Create(XAspectsBase a) { base.Create(a); }
		HComponent HCaste.Component { get { return base.Component; } }
		Int32 HCaste.GetSAdapterCount() { return base.GetSAdapterCount(); }
		List<HAdapter> HCaste.AdapterList { get { return base.AdapterList; } }
		SCaste HCaste.SCaste { get { return base.SCaste; } set { base.SCaste = value; } }
		#endregion //Interface: HCaste
	}
}
