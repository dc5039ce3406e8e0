/*
 * Abstract base for wizard castes built on ClientCaste. Construction requires the component to be
 * an IWZ, and the explicit HCaste members forward to ClientCaste. Destroy_Client walks the aspect
 * list and uses reflection to call each aspect type's public static Cleanup_WZ. It logs any aspect
 * whose call fails and carries on with the next.
 */
using System;
using System.Collections.Generic;

using System.Reflection;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public abstract class WZCaste : ClientCaste, IWZCaste
	{
		#region Referencing local variables

		protected readonly IWZ _IWZ;

		#endregion

		#region Override

		public override void Destroy_Client()
		{
			if (AspectList != null)
			{
				// Count is read once before the loop, so the walk covers only the entries present
				// at that moment.
				for (Int32 loop = 0, loopCount = AspectList.Count; loop < loopCount; loop++)
				{
					XAspect xAspect = AspectList.Get(loop);

					if (xAspect != null)
					{
						try
						{
							// Without FlattenHierarchy, this static lookup matches only a
							// Cleanup_WZ declared on the aspect's own type, not one inherited from
							// WZAspect. If no method matches, or the method itself throws, control
							// goes to the catch.
							xAspect.RefType.InvokeMember("Cleanup_WZ",
								BindingFlags.Static | BindingFlags.Public | BindingFlags.InvokeMethod, null, null, null);
						}
						catch (Exception exception)
						{
							Services.LogError("The Aspect -->" + ((XCommon)xAspect).Name + "<-- needs to implement method Cleanup_WZ()");
							// The loop index is passed as context so the failing entry can be
							// found in the log.
							Services.Exception(exception, loop.ToString());
						}
					}
				}
			}
			else
			{
				Services.LogError("Null aspectList");
			}
		}

		#endregion

		#region Constructors

		protected WZCaste(string name_, HComponent hComponent_, object inLockMeCasteValueChanges_, object inLockMeCasteValueUpdated_)
			: base(name_, hComponent_, new object())
		{
			_IWZ = (hComponent_ as IWZ);
			if (_IWZ == null)
			{
				Services.ReportNullObjectAndThrowException("iWZ");
			}
		}

		protected WZCaste(string name_, HComponent hComponent_)
			: this(name_, hComponent_, new object(), new object())
		{
			_IWZ = (hComponent_ as IWZ);
			if (_IWZ == null)
			{
				Services.ReportNullObjectAndThrowException("iWZ");
			}
		}

		#endregion Constructors

		#region HCaste

		void HCaste.Create(XAspects xAspects_)
		{
			base.Create(xAspects_);
		}

		int HCaste.GetSAdapterCount()
		{
			return (base.GetSAdapterCount());
		}

		HComponent HCaste.Component
		{
			get { return (base.Component); }
		}

		List<HAdapter> HCaste.AdapterList
		{
			get { return (base.AdapterList); }
		}

		SCaste HCaste.SCaste
		{
			get { return (base.SCaste); }
			set { base.SCaste = value; }
		}

		#endregion HCaste
	}
}
