/*
 * Passes a runtime aspect's value changes and updates on to wizard-side handlers. Each of the two
 * events has its own Relay, which keeps the combined client delegate under a lock and holds at
 * most one subscription on the source ICCAA. Every incoming notification is delivered to each
 * client separately.
 */
using System;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Wizard.Shared.Private
{
	public abstract partial class WZAspect
	{
		/// <summary>
		/// The false flag makes this relay hook ICCAA.ValueChanges; the relay below, made with
		/// true, hooks ICCAA.ValueUpdated.
		/// </summary>
		private readonly Relay ValueChangesRelay_ = new Relay(false);
		private readonly Relay ValueUpdatedRelay_ = new Relay(true);

		/// <summary>
		/// The runtime aspect's changes, told on the wizard form's thread: the first subscriber
		/// subscribes the relay to the runtime aspect (SAspect.ICCAA), the last one unsubscribes it.
		/// </summary>
		public event NotifyCCAA ValueChanges
		{
			add { ValueChangesRelay_.Add(value, SAspect); }
			remove { ValueChangesRelay_.Remove(value); }
		}

		/// <summary>
		/// The runtime aspect's updates (what it reads anew from the device), told as ValueChanges are.
		/// </summary>
		public event NotifyCCAA ValueUpdated
		{
			add { ValueUpdatedRelay_.Add(value, SAspect); }
			remove { ValueUpdatedRelay_.Remove(value); }
		}

		private sealed class Relay : IObserveValueChanges, IObserveValueUpdated
		{
			/// <summary>
			/// Fixed at construction; it chooses which ICCAA event Add subscribes to and Remove
			/// unsubscribes from.
			/// </summary>
			private readonly bool Updated_;
			private readonly object Lock_ = new object();
			private NotifyCCAA Clients_;
			/// <summary>
			/// Kept so that Remove unsubscribes exactly the delegate that Add subscribed.
			/// </summary>
			private NotifyCCAA Remote_;
			private ICCAA Source_;

			internal Relay(bool updated)
			{
				Updated_ = updated;
			}

			internal void Add(NotifyCCAA client, SCCAA source)
			{
				bool first;
				lock (Lock_)
				{
					// Decided inside the lock, so only the add that takes the client list from
					// empty to non-empty subscribes to the source.
					first = null == Clients_;
					Clients_ += client;
				}
				// If SAspect or its ICCAA is null, the client is still recorded but no source is
				// hooked, and a later add does not subscribe either, because first is then false.
				if (first && null != source && null != source.ICCAA)
				{
					// When a wizard form exists, the wrapper is built with it; without IWZForm,
					// the wrapper is built without a form.
					System.Windows.Forms.Form form = null == WZUI.IWZForm ? null : WZUI.IWZForm.Form;
					Source_ = source.ICCAA;
					if (Updated_)
					{
						Remote_ = (null == form ? new VELVIVEX.CLI.Foundation.ValueUpdated(this) : new VELVIVEX.CLI.Foundation.ValueUpdated(this, form)).NotifyValueUpdated;
						Source_.ValueUpdated += Remote_;
					}
					else
					{
						Remote_ = (null == form ? new VELVIVEX.CLI.Foundation.ValueChanges(this) : new VELVIVEX.CLI.Foundation.ValueChanges(this, form)).NotifyValueChanges;
						Source_.ValueChanges += Remote_;
					}
				}
			}

			internal void Remove(NotifyCCAA client)
			{
				bool last;
				lock (Lock_)
				{
					Clients_ -= client;
					// Removing a handler that was never added leaves the list unchanged. Only a
					// list that becomes empty unhooks the source.
					last = null == Clients_;
				}
				if (last && null != Source_)
				{
					if (Updated_)
					{
						Source_.ValueUpdated -= Remote_;
					}
					else
					{
						Source_.ValueChanges -= Remote_;
					}
					Source_ = null;
					Remote_ = null;
				}
			}

			public void NotifyeeValueUpdated(INamed sender, SCCAA newSCCAA)
			{
				// Updates reach the clients by exactly the same path as changes.
				NotifyeeValueChanges(sender, newSCCAA);
			}

			public void NotifyeeValueChanges(INamed sender, SCCAA newSCCAA)
			{
				// Reads a snapshot of the delegate, so handlers added or removed during this
				// fan-out do not affect this round.
				NotifyCCAA clients = Clients_;
				if (null == clients)
				{
					return;
				}
				// Each handler is called separately, so one that throws is logged and the rest
				// still receive the notification.
				foreach (NotifyCCAA one in clients.GetInvocationList())
				{
					try
					{
						one(sender, newSCCAA);
					}
					catch (Exception exp)
					{
						LogMessages.Exception(exp);
					}
				}
			}
		}
	}
}
