/*
 * Provides the abstract runtime layer for adapters and aspects. BaseRuntime wraps each public
 * operation such as Apply, Refresh or Put: it runs the protected Do hook under LockCCAA and then
 * raises notifications outside the lock. The HasChanges and HasUpdated flags decide what
 * ChangeAndNotify sends. It calls each ValueChanges or ValueUpdated subscriber asynchronously with
 * the current SCCAA, signals the component, and clears both flags. BaseAdapter and BaseAspect bind
 * the runtime to a caste or adapter and keep SCCAA equal to their SAdapter or SAspect. RTAdapter
 * finds its RTAspect children by name and includes their unapplied state in its own.
 */
using System;
using System.Collections.Generic;
using System.Reflection; // AmbiguousMatchException
using System.Windows.Forms;

using VELVIVEX.LOG.Foundation;

using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared {
	#region BaseRuntime
	public abstract class BaseRuntime : CCAA, HCCAA, INamed {
		#region base class abstract members to be defined by derived

		protected abstract void PreNotify();

		protected abstract void PostNotify();

		protected abstract void DoApply();

		protected abstract void DoRefresh();

		protected abstract void DoCancel();

		protected abstract void DoFactory();

		protected abstract SCCAA DoGet();

		protected abstract void DoPut(SCCAA sCCAA_);

		#endregion

		#region ValueChanged delegate chain object
		/// <summary>
		/// Multicast chains of NotifyCCAA subscribers, changed only through the event accessors
		/// below and read as a snapshot under LockCCAA before notifying.
		/// </summary>
		private Delegate _ValueChanges;
		private Delegate _ValueUpdated;
		#endregion

		/// <summary>
		/// Holds the component passed to the constructor only when it implements IRTComponent;
		/// ChangeAndNotify calls ChangeNotice and UpdateNotice on it.
		/// </summary>
		protected readonly IRTComponent IRTComponent;

		protected BaseRuntime(string name_, HComponent hComponent_, object lockCCAA_)
			: base(name_, lockCCAA_) {
			if (hComponent_ == null) { Services.ReportNullArgumentAndThrowException("hComponent_"); }
			if (lockCCAA_ == null) { Services.ReportNullArgumentAndThrowException("lockCCAA_"); }

			// The as-cast yields null rather than throwing when the component does not implement
			// IRTComponent.
			IRTComponent = hComponent_ as IRTComponent; // interface remote access to component
		}

		#region base class helper members for derived
		/// <summary>
		/// Returns the user setting stored under the path NullDriver plus the adapter's caste name,
		/// keyed by aspectName.
		/// </summary>
		protected static bool CheckForNullDriver(HAdapter adapter, string aspectName) {
			bool result = false;
			try {
				if (aspectName == null || aspectName.Length <= 0) { Services.ReportNullArgumentAndThrowException("aspectName"); }
				if (adapter == null) { Services.ReportNullArgumentAndThrowException("adapter"); }
				HCaste caste = adapter.Caste;
				if (caste == null) { Services.ReportNullArgumentAndThrowException("caste"); }
				string casteName = ((INamed)caste).CoreName;

				if (casteName == null || casteName.Length <= 0) { Services.ReportNullArgumentAndThrowException("casteName"); }

				result = Services.TRUE(Services.ReadSettingFromUser(new String[] { 
						"NullDriver", 
						casteName }, aspectName)
						);

			} catch (Exception x) {
				Services.Exception(x);
			}
			return result;
		}

		protected bool NullDriver;


		/// <summary>
		/// Flags for pending work, read and cleared through W by ChangeAndNotify; MadeChanges and
		/// MadeUpdated give read-only views of them.
		/// </summary>
		protected _boolean_ HasChanges;
		protected _boolean_ HasUpdated;
		protected bool MadeChanges {
			get { return HasChanges.W; }
		}
		protected bool MadeUpdated {
			get { return HasUpdated.W; }
		}

		#region called by all IAdapter of IAspect for WAT.foundation common behavior
		protected virtual bool IamUnApplied() { return false; }
		/// <summary>
		/// Sends notifications first, then the component notices, then resets both flags, so each
		/// change is reported once. The flags are read outside LockCCAA because the public
		/// operations call this after releasing the lock.
		/// </summary>
		protected void ChangeAndNotify() {
			NotifyChange();
			if (HasChanges.W) IRTComponent.ChangeNotice();
			if (HasUpdated.W) IRTComponent.UpdateNotice();
			HasUpdated.W = false;
			HasChanges.W = false;
		}
		protected void NotifyChange() {
			// PreNotify runs only when at least one flag is set, but PostNotify runs on every
			// call, including one with nothing to report.
			if (HasChanges.W || HasUpdated.W) PreNotify();
			if (HasChanges.W) NotifyValueChanges();
			if (HasUpdated.W) NotifyValueUpdated();
			PostNotify();
		}
		/// <summary>
		/// Empty hooks that the event accessors call when CombineClient or RemoveClient returns
		/// true.
		/// </summary>
		protected virtual void AddFirstNotifyValueChanges() { }
		protected virtual void RemoveLastNotifyValueChanges() { }
		protected virtual void AddFirstNotifyValueUpdated() { }
		protected virtual void RemoveLastNotifyValueUpdated() { }
		#endregion
		#endregion

		#region Apply

		/// <summary>
		/// Apply, Refresh, Cancel, Factory, Detect, AutoDetect, Revert, Put and Restore follow one
		/// pattern: the hook runs under LockCCAA, then notification runs unlocked so subscriber
		/// callbacks and component notices are not made while the lock is held.
		/// </summary>
		public void Apply() {
			lock (LockCCAA) {
				DoApply();
			}
			ChangeAndNotify();
		}

		#endregion

		#region Refresh

		public void Refresh() {
			lock (LockCCAA) {
				DoRefresh();
			}
			ChangeAndNotify();
		}

		#endregion

		#region Cancel
		public void Cancel() {
			lock (LockCCAA) {
				DoCancel();
			}
			ChangeAndNotify();
		}

		#endregion

		#region Factory
		/// <summary>
		/// Factory(), is assumed to put the cache in the factory default state, and hardware.
		/// </summary>
		public void Factory() {
			lock (LockCCAA) {
				DoFactory();
			}
			ChangeAndNotify();
		}
		#endregion

		#region Detect
		public void Detect() {
			lock (LockCCAA) {
				DoDetect();
			}
			ChangeAndNotify();
		}
		protected virtual void DoDetect() { }
		#endregion

		#region AutoDetect
		public void AutoDetect() {
			lock (LockCCAA) {
				DoAutoDetect();
			}
			ChangeAndNotify();
		}
		protected virtual void DoAutoDetect() { }
		#endregion

		#region Revert
		public void Revert() {
			lock (LockCCAA) {
				DoRevert();
			}
			ChangeAndNotify();
		}
		protected virtual void DoRevert() { }
		#endregion

		#region Get
		/// <summary>
		/// Reads through DoGet under the lock and raises no notification, unlike the mutating
		/// operations.
		/// </summary>
		public SCCAA Get() {
			SCCAA result = null;
			lock (LockCCAA) {
				result = DoGet();
			}
			return result;
		}
		#endregion

		#region Put
		public void Put(SCCAA sCCAA_) {
			lock (LockCCAA) {
				DoPut(sCCAA_);
			}
			ChangeAndNotify();
		}
		#endregion

		/// <summary>
		/// Returns true if the runtime's own hook says so; otherwise it asks SCCAA. When SCCAA is
		/// null, this is reported and the result is false.
		/// </summary>
		public virtual bool UnApplied() {
			if (IamUnApplied()) return true;
			if (SCCAA == null) Services.ReportNullObject("SCCAA:" + CoreName);
			else return SCCAA.UnApplied();
			return false;
		}

		#region Notification       (mostly same in derived)
		#region notify helper for copy on write delegate chain - strong cast means interface must be public
		/// <summary>
		/// Completion callback for BeginInvoke. It recovers the delegate from AsyncState so
		/// EndInvoke can be called on it, and hands any exception from the subscriber to
		/// Services.Exception.
		/// </summary>
		private void myEndInvoke(IAsyncResult target) {
			try {
				if (target == null) { Services.ReportNullArgumentAndThrowException("target"); }
				NotifyCCAA original = target.AsyncState as NotifyCCAA;
				if (original == null) { Services.ReportNullArgumentAndThrowException("original"); }
				original.EndInvoke(target);
			} catch (Exception x) {
				Services.Exception(x);
			}
		}


		/// <summary>
		/// Starts one subscriber asynchronously with the current SCCAA. If BeginInvoke throws, the
		/// subscriber is removed from ValueChanges so later notifications skip it, and both
		/// failures are logged separately.
		/// </summary>
		private void NotifyValueChanges(Delegate client) {
			NotifyCCAA strongCast = client as NotifyCCAA;
			try {
				strongCast.BeginInvoke(SCCAA, new AsyncCallback(myEndInvoke), strongCast);
			} catch (Exception x) {
				try {
					ValueChanges -= strongCast;
				} catch (Exception xx) {
					Services.Exception(xx, "remove");
				}
				Services.Exception(x, "call");
			}
		}

		private void NotifyValueUpdated(Delegate client) {
			NotifyCCAA strongCast = client as NotifyCCAA;
			try {
				strongCast.BeginInvoke(SCCAA, new AsyncCallback(myEndInvoke), strongCast);
			} catch (Exception x) {
				try {
					ValueUpdated -= strongCast;
				} catch (Exception xx) {
					Services.Exception(xx, "remove");
				}
				Services.Exception(x, "call");
			}
		}
		#endregion

		#region notification delegates copy on write chain handlers
		/// <summary>
		/// Only copying the invocation list takes the lock, so subscribers can be added or removed
		/// while the snapshot is being notified without changing this pass.
		/// </summary>
		private void NotifyValueChanges() {
			if (_ValueChanges != null) {
				Delegate[] c_s;
				lock (LockCCAA) {
					c_s = _ValueChanges.GetInvocationList();
				}
				foreach (Delegate client in c_s) { NotifyValueChanges(client); }
			}
		}

		private void NotifyValueUpdated() {
			if (_ValueUpdated != null) {
				Delegate[] c_s;
				lock (LockCCAA) {
					c_s = _ValueUpdated.GetInvocationList();
				}
				foreach (Delegate client in c_s) { NotifyValueUpdated(client); }
			}
		}
		#endregion

		#region notification event accessors

		/// <summary>
		/// A new subscriber is notified at once with the current SCCAA, in addition to any AddFirst
		/// hook, so it starts from the present value without waiting for a change.
		/// </summary>
		public event NotifyCCAA ValueChanges {
			add {
				if (Services.CombineClient(LockCCAA, ref _ValueChanges, value, CoreName, "ValueChanges"))
					AddFirstNotifyValueChanges();
				NotifyValueChanges(value);
			}
			remove {
				if (Services.RemoveClient(LockCCAA, ref _ValueChanges, value, CoreName, "ValueChanges"))
					RemoveLastNotifyValueChanges();
			}
		}

		public event NotifyCCAA ValueUpdated {
			add {
				if (Services.CombineClient(LockCCAA, ref _ValueUpdated, value, CoreName, "ValueUpdated"))
					AddFirstNotifyValueUpdated();
				NotifyValueUpdated(value);
			}
			remove {
				if (Services.RemoveClient(LockCCAA, ref _ValueUpdated, value, CoreName, "ValueUpdated"))
					RemoveLastNotifyValueUpdated();
			}
		}
		#endregion
		#endregion

		#region Restore
		public void Restore() {
			lock (LockCCAA) {
				DoRestore();
			}
			ChangeAndNotify();
		}
		protected virtual void DoRestore() { }
		#endregion

		#region Keep
		/// <summary>
		/// Keep runs DoKeep under the lock but raises no notifications.
		/// </summary>
		public void Keep() {
			lock (LockCCAA) {
				DoKeep();
			}
		}
		protected virtual void DoKeep() { }
		#endregion
		

		/// <summary>
		/// IsRestoreAvailable and IsRebootRequire read their hooks under LockCCAA; both hooks
		/// return false unless overridden.
		/// </summary>
		public bool IsRestoreAvailable() {
			bool result;
			lock (LockCCAA) {
				result = DoIsRestoreAvailable();
			}
			return result;
		}
		protected virtual bool DoIsRestoreAvailable() { return false; }

		public bool IsRebootRequire() {
			bool result;
			lock (LockCCAA) {
				result = DoIsRebootRequire();
			}
			return result;
		}
		protected virtual bool DoIsRebootRequire() { return false; }
	}
	#endregion

	#region BaseAdapter
	public abstract class BaseAdapter: BaseRuntime, HAdapter, HCCAA, INamed {
		private readonly HCaste _Caste;
		private readonly List<HAspect> _AspectList;

		private SAdapter _SAdapter;
		private string _Fname;
		/// <summary>
		/// The Component of hCaste_ is passed to BaseRuntime, which rejects a null component.
		/// </summary>
		protected BaseAdapter(string name_, HCaste hCaste_, object lockCCAA_)
			: base(name_, hCaste_.Component, lockCCAA_) {
			if (hCaste_ == null) {
				Services.LogError("Null Parameters: ");
				throw new System.Exception("Null Parameters: ");
			}
			_Caste = hCaste_;
			_Fname = name_;
			_AspectList = new List<HAspect>();
		}

		public HCaste Caste {
			get { return _Caste; }
		}

		/// <summary>
		/// A null assignment is ignored, so FriendlyName keeps its last non-null value, starting
		/// from the constructor name.
		/// </summary>
		public string FriendlyName {
			get { return _Fname; }
			set {
				if (value != null)
					_Fname = value;
			}
		}

		public List<HAspect> AspectList {
			get { return _AspectList; }
		}
		
		public SAdapter SAdapter {
			get { return _SAdapter; }
			// Assigning here also sets the base SCCAA, so notifications and UnApplied in
			// BaseRuntime use the same state object.
			set { _SCCAA = _SAdapter = value; }
		}
		
		public virtual void Cleanup() { }


		/// <summary>
		/// Returns an array as long as AspectList, with one slot per index; a slot stays null when
		/// the entry is null, is not an HAspect, or has no SAspect.
		/// </summary>
		public string[] GetSAspectNames() {
			int cnt = AspectList.Count;
			String[] result = new String[cnt];
			for (int i = 0; i < cnt; i++) {
				object o = AspectList[i];
				if (o != null) {
					HAspect hA = o as HAspect;
					if (hA != null) {
						SAspect stA = hA.SAspect;
						if (stA != null) {
							result[i] = stA.CoreName;
						}
					}
				}
			}
			return result;
		}
	}
	#endregion

	#region RTAdapter
	public abstract class RTAdapter : BaseAdapter, IAdapter, ICCAAFP, IMBRO, ICCAA {

		protected abstract void DoRefresh(string[] aspectNames);

		#region private helper
		/// <summary>
		/// Checks the index range, null and RTAspect type in turn, reporting each failure through
		/// ReportNullArgumentAndThrowException.
		/// </summary>
		private RTAspect GetRTAspect(int aspectIndex_) {
			int infoCount = AspectList.Count;
			if ((0 > aspectIndex_) || (aspectIndex_ >= infoCount)) { Services.ReportNullArgumentAndThrowException("aspectIndex_"); }
			object o = AspectList[aspectIndex_];
			if (o == null) { Services.ReportNullArgumentAndThrowException("o"); }
			RTAspect aspect = o as RTAspect;
			if (aspect == null) { Services.ReportNullArgumentAndThrowException("aspect"); }
			return aspect;
		}
		#endregion

		protected RTAdapter(string name_, HCaste hCaste_, object lockCCAA_) : base(name_, hCaste_, lockCCAA_) { }

		#region IAdapter CCAAFP extensions
		public void Refresh(string[] aspectNames) {//        HARDWARE --> CACHE (<--> MANAGER sometimes)
			lock (LockCCAA) {
				DoRefresh(aspectNames);
			}
			ChangeAndNotify();
		}

		private static SAspect[] SAspect0 = new SAspect[0];
		private static RTAspect[] RTAspects0 = new RTAspect[0];
		
		/// <summary>
		/// Case-sensitive exact match on CoreName that returns the first match or null. An entry
		/// that fails the lookup is logged and skipped, so one bad entry does not stop the search.
		/// </summary>
		public RTAspect GetRTAspect(string aspectName_) {
			int infoCount = AspectList.Count;
			for (int i = 0; i < infoCount; i++) {
				try {
					RTAspect aspect = GetRTAspect(i);
					if (aspectName_ == aspect.CoreName)
						return aspect;
				} catch (Exception x) {
					Services.Exception(x);
				}
			}
			return null;
		}

		/// <summary>
		/// Case-insensitive substring match, with * matching every aspect. For example, vol matches
		/// an aspect named MasterVolume. A null name makes ToLower throw on each pass; each
		/// exception is logged and the result is empty.
		/// </summary>
		public RTAspect[] FindRTAspects(string aspectName_) {
			List<RTAspect> result = new List<RTAspect>();
			int infoCount = AspectList.Count;
			for (int i = 0; i < infoCount; i++) {
				try {
					RTAspect aspect = GetRTAspect(i);
					string a_x = aspect.CoreName.ToLower();
					string a_y = aspectName_.ToLower();
					if ( (-1 < a_x.IndexOf(a_y)) || (aspectName_ == "*") )
						result.Add(aspect);

				} catch (Exception x) {
					Services.Exception(x);
				}
			}
			RTAspect [] rta = result.ToArray();
			return (rta != null)?rta:RTAspects0;
		}
		/// <summary>
		/// Returns true as soon as the adapter's hook, its SAdapter, or any child aspect reports
		/// unapplied. A null SAdapter is reported, and the aspects are still checked.
		/// </summary>
		public override bool UnApplied() {
			if (IamUnApplied()) return true;
			if (SAdapter == null) Services.ReportNullObject("sAdapter:" + CoreName);
			else if (SAdapter.UnApplied()) return true;
			int infoCount = AspectList.Count;
			for (int i = 0; i < infoCount; i++) {
        // This indexed lookup has no catch here, so a bad AspectList entry passes its exception to
        // the caller.
        if (GetRTAspect(i).UnApplied())	return true;
      }
			return false;
		}
		#endregion

		#region IAspect SAspect extentions to HCCAA
		public SAspect GetSAspect(string aspectName_) {
			try {
				RTAspect aspect = GetRTAspect(aspectName_);
				if (aspect != null) return aspect.SAspect;
			} catch (Exception x) {
				Services.Exception(x);
			}
			return null;
		}

		/// <summary>
		/// Returns the SAspect of every matching RTAspect in FindRTAspects order. On any exception
		/// it returns the shared empty SAspect0 array.
		/// </summary>
		public SAspect[] FindSAspects(string aspectName_) {
			try {
				RTAspect[] aspects = FindRTAspects(aspectName_);
				int infoCount = aspects.Length;
				SAspect[] result = new SAspect[infoCount];
				for (int i = 0; i < infoCount; i++) {
					result[i] = aspects[i].SAspect;
				}
				return result;
			} catch (Exception x) {
				Services.Exception(x);
			} 
			return SAspect0;
		}
		#endregion
	}
	#endregion

	#region BaseAspect
	
	public abstract class BaseAspect : BaseRuntime, HAspect, HCCAA, INamed {
		private readonly HAdapter _Adapter;

		private SAspect _SAspect;

		/// <summary>
		/// Rejects construction when sCasteName_ is given and differs, by ordinal comparison, from
		/// the adapter's caste CoreName; a null sCasteName_ skips that check.
		/// </summary>
		protected BaseAspect(string name_, HAdapter hAdapter_, object lockCCAA_, string sCasteName_) 
			: base(name_, hAdapter_.Caste.Component, lockCCAA_) {
			string paramName;
			if (hAdapter_ == null) {
				paramName = "<inAdapter>";
				Services.LogError("Null Parameters: " + paramName);
				throw new System.ArgumentNullException(paramName);
			}
			_Adapter = hAdapter_;
			string analyzerCasteName = ((INamed)hAdapter_.Caste).CoreName;
			if ((sCasteName_ != null) && (!String.Equals(analyzerCasteName, sCasteName_)) ) {
				string what;
				what = "Attempting to instanciate " + CoreName + " on caste " + analyzerCasteName +
					" but supposed to be " + sCasteName_; 
				Services.LogError(what);
				throw new ApplicationException(what);
			}
		}

		// interface required statics
		protected static readonly string NeverCallMe = "Never call this base class static method.";

		/// <summary>
		/// Both base static members always log NeverCallMe and throw AmbiguousMatchException, so
		/// any call that reaches them fails.
		/// </summary>
		public static void Check(HAdapter d_) { 	//throws AmbiguousMatchException 
			Services.LogError(NeverCallMe);
			throw new AmbiguousMatchException(NeverCallMe); 
		}

		public static void Cleanup() { 	//throws AmbiguousMatchException 
			Services.LogError(NeverCallMe);
			throw new AmbiguousMatchException(NeverCallMe); 
		}
		
		public HAdapter Adapter { get { return _Adapter; } }
		public virtual SAspect SAspect {
			get { return _SAspect; }
			// Keeps the base SCCAA equal to the aspect's SAspect, as SAdapter does for adapters.
			set { _SCCAA = _SAspect = value; }
		}
	}
	
	#endregion

	#region RTAspect
	public abstract class RTAspect : BaseAspect, IAspect, ICCAAFP, IMBRO, ICCAA {
		protected _Usability_ Usability;
		protected RTAspect(string name_, HAdapter hAdapter_, 
			object lockCCAA_, string sCasteName_) : base(name_, hAdapter_, lockCCAA_, sCasteName_) { }
		/// <summary>
		/// Same pattern as the base version, but read through the SAspect property, which a derived
		/// class can override.
		/// </summary>
		public override bool UnApplied() {
			if (IamUnApplied()) return true;
			if (SAspect == null) Services.ReportNullObject("SAspect:" + CoreName);
			else return SAspect.UnApplied();
			return false;
		}
	}
	#endregion
}
