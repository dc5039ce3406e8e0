/*
 * Abstract base for wizard adapters built on ClientAdapter. Its constructors reject null lock
 * arguments. Its explicit HAdapter members forward each call to the matching ClientAdapter member,
 * so the interface is satisfied through the base class.
 */
using System.Collections.Generic;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Component.Client.Shared;

namespace VELVIVEX.CLI.Component.Wizard.Shared
{
	public abstract class WZAdapter : ClientAdapter, IWZAdapter
	{
		#region Constructors

		protected WZAdapter(string name_, HCaste hCaste_, object inLockMeAdapterValueChanges_, object inLockMeAdapterValueUpdated_)
			: base(name_, hCaste_, new object())
		{
			// The two lock arguments are used only in these null checks. The two-argument
			// constructor passes fresh objects, so it always gets past both checks.
			if (inLockMeAdapterValueChanges_ == null)
			{
				Services.ReportNullArgumentAndThrowException("inLockMeAdapterValueChanges");
			}
			if (inLockMeAdapterValueUpdated_ == null)
			{
				Services.ReportNullArgumentAndThrowException("inLockMeAdapterValueUpdated");
			}
		}

		protected WZAdapter(string name_, HCaste hCaste_)
			: this(name_, hCaste_, new object(), new object())
		{
		}

		#endregion Constructors

		// HAdapter

		string[] HAdapter.GetSAspectNames()
		{
			return (base.GetSAspectNames());
		}

		HCaste HAdapter.Caste
		{
			get { return (base.Caste); }
		}

		string HAdapter.FriendlyName
		{
			get { return (base.FriendlyName); }
			set { base.FriendlyName = value; }
		}

		List<HAspect> HAdapter.AspectList
		{
			get { return (base.AspectList); }
		}

		SAdapter HAdapter.SAdapter
		{
			get { return (base.SAdapter); }
			set { base.SAdapter = value; }
		}
	}
}
