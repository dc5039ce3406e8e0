/*
 * Defines the abstract adapter base for the wizard client, which is Winforms only.
 * GetLatestWinform returns the form held statically by WZUI, and GetClientType reports Winform.
 * The explicit HAdapter members forward to ClientAdapter, and Supports stays abstract for each
 * concrete adapter.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using VELVIVEX.CLI.Component.Client.Shared;
using VELVIVEX.CLI.Component.Client.Shared.Private;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
	public abstract class WZAdapter : ClientAdapter, IWZAdapter
	{
		/// <summary>
		/// If either lock argument is null, it is reported through LogMessages. The base class is
		/// handed a fresh object as its lock.
		/// </summary>
		protected WZAdapter(String name, HCaste hCaste, Object inLockMeAdapterValueChanges, Object inLockMeAdapterValueUpdated)
			: base(name, hCaste, new object())
		{

			if (null == inLockMeAdapterValueChanges) { LogMessages.ReportNullArgumentAndThrowException("inLockMeAdapterValueChanges"); }
			if (null == inLockMeAdapterValueUpdated) { LogMessages.ReportNullArgumentAndThrowException("inLockMeAdapterValueUpdated"); }
		}

		/// <summary>
		/// Supplies fresh lock objects, so the null checks in the main constructor pass.
		/// </summary>
		protected WZAdapter(String name, HCaste hCaste)
			: this(name, hCaste, new object(), new object())
		{
		}

		/// <summary>
		/// Sealed, so every wizard adapter reads its form from the static WZUI.IWZForm. If
		/// WZUI.SetIWZForm has not stored a form, reading .Form throws NullReferenceException.
		/// </summary>
		protected sealed override Form GetLatestWinform() { return WZUI.IWZForm.Form; }
		/// <summary>
		/// The wizard has no WPF window, and calling this reports the call through LogMessages.
		/// </summary>
		protected Window GetLatestWPFWindow() { LogMessages.ReportNullObjectAndThrowException("GetLatestWPFWindow"); return null; }
		protected sealed override ClientType GetClientType() { return ClientType.Winform; }

		#region Interface: HAdapter


		/// <summary>
		/// These explicit members forward to ClientAdapter, so callers using HAdapter see the base
		/// class values.
		/// </summary>
		String[] HAdapter.GetSAspectNames() { return base.GetSAspectNames(); }

		#endregion //Interface: HAdapter


		#region Interface: HAdapter

		HCaste HAdapter.Caste { get { return base.Caste; } }
		String HAdapter.FriendlyName { get { return base.FriendlyName; } set { base.FriendlyName = value; } }
		List<HAspect> HAdapter.AspectList { get { return base.AspectList; } }
		SAdapter HAdapter.SAdapter { get { return base.SAdapter; } set { base.SAdapter = value; } }
		#endregion //Interface: HAdapter

		#region Interface: IWZAdapter

		public abstract override Boolean Supports(String aspectName);

		#endregion //Interface: IWZAdapter
	}
}
