using System;

namespace VELVIVEX.CLI.Foundation {
	/// <summary>
	/// SCCAA: Super Controlled Client Access Area
	/// 
	/// Abstract very base class for simple value features (<see cref="SimpleFeature"/>) and
	/// parent, or belief, features (<see cref="BeliefFeature"/>).
	/// </summary>
	/// <remarks>
	/// This is a Client Access Area container, thus it is primarilly a driver for set and retrieval.
	/// Moreover, set and retrieval may be immediate of deferred to some handler method.
	/// Thus object is little more than name of feature keeper, plus set and retrieval machanism to
	/// go along.
	/// </remarks>
	[Serializable]
	public abstract class SCCAA : NamedO {
		protected readonly Tracking HasChanges;

		protected readonly Tracking HasUpdated;

		private Feature[] features_ = new Feature[0];

		private Secured<VELVIVEX.CLI.Foundation.Usability, Value_Usability> Usability_;

		public bool VisibleToPRIRETIA { get { return Usability_.Value.Value.VisibleToPRIRETIA; } }
		public bool VisibleToAnyone { get { return Usability_.Value.Value.VisibleToAnyone; } }
		public bool UsabilityActive { get { return Usability_.Value.Value.Active; } }

		/// <summary>
		/// When automatic profile steering names a profile, do we apply it?
		/// </summary>
		protected VELVIVEX.CLI.Foundation.ProfileControllingOptions ProfileControlling_;
		public VELVIVEX.CLI.Foundation.ProfileControllingOptions ProfileControlling { get { return ProfileControlling_; } }
		/// <summary>
		/// Whether profiles store and apply this state: true when any profile steers it.
		/// </summary>
		public bool SupportProfile { get { return ProfileControllingOptions.None != ProfileControlling_; } }

		public Feature[] Features {
			get { return features_; }
			protected set {
				// A null assignment is ignored, so Features is never null and the loops below need
				// no null check.
				if (value != null) {
					features_ = value;
				}
			}
		}

		private readonly bool NullDriver_;
		public bool NullDriver { get { return NullDriver_; } }

		public readonly ICCAA ICCAA;

		/// <summary>
		/// SCCAA base constructor.
		/// 
		/// iCCAA, Usability and Features are carried down in relatively independent channels.
		/// They are carried down together, but immediately packed seperately.
		/// 
		/// Need to be eager and accept hasChanges and hasUpdated so that they are available,
		/// well, as soon as possible. They must be handed over prior to control of features
		/// via <see cref="PullFeatures"/>. 
		/// </summary>
		/// <param name="name">Name of feature.</param>
		/// <param name="iCCAA">Interface to Client Access Area.</param>
		/// <param name="hasChanges">Container for tracking has changed tracking; out only</param>
		/// <param name="hasUpdated">Container for has updated tracking; out only.</param>
		protected SCCAA(
			string name,
			ICCAA iCCAA,
			out Tracking hasChanges,
			out Tracking hasUpdated,
			ProfileControllingOptions profileOptions,
			bool nulldriver,
			out Secured<VELVIVEX.CLI.Foundation.Usability, Value_Usability> usability)
			: base(name) {
			if (iCCAA == null) {
				LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iCCAA");
			}
			ICCAA = iCCAA;

			// The out parameter and the field get the same Tracking instance, so the derived class
			// and this base share one tracker.
			HasChanges = hasChanges = new Tracking();
			HasUpdated = hasUpdated = new Tracking();

			ProfileControlling_ = profileOptions;
			Usability_ = usability = new Secured<VELVIVEX.CLI.Foundation.Usability, Value_Usability>(HasUpdated);
			NullDriver_ = nulldriver;
		}

		/// <summary>
		/// SCCAA base constructor for classes that regenetate tree, but keep old trackers.
		/// 
		/// Used in updating legacy tree when adding child.
		/// </summary>
		/// <param name="name">Name of feature.</param>
		/// <param name="iCCAA">Interface to Client Access Area.</param>
		/// <param name="hasChanges">Container for tracking has changed tracking; out only</param>
		/// <param name="hasUpdated">Container for has updated tracking; out only.</param>
		/// <param name="originalSCCAA">Instance we are replacing</param>
		protected SCCAA(
			string name,
			ICCAA iCCAA,
			out Tracking hasChanges,
			out Tracking hasUpdated,
			ProfileControllingOptions profileOptions,
			SCCAA originalSCCAA,
			out Secured<VELVIVEX.CLI.Foundation.Usability, Value_Usability> usability)
			: base(name) {
			if (iCCAA == null) {
				LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iCCAA");
			}
			if (originalSCCAA == null) {
				LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("originalSCCAA");
			}
			ICCAA = iCCAA;

			// The trackers, usability and change count are shared with or copied from the replaced
			// instance, so watchers of the old one keep seeing changes.
			HasChanges = hasChanges = originalSCCAA.HasChanges;
			HasUpdated = hasUpdated = originalSCCAA.HasUpdated;

			Usability_ = usability = originalSCCAA.Usability_;
			ProfileControlling_ = originalSCCAA.ProfileControlling_;
			NullDriver_ = originalSCCAA.NullDriver_;
			ChangeCount_ = originalSCCAA.ChangeCount_;
			// The new feature will naturally flood it's belief tree upon setting.
		}

		/// <summary>
		/// Cloning constructor; used normally by feature factories. Copies and null and current
		/// features; no revert.
		/// 
		/// Usability is copied, not cloned; Features are not taken over.
		/// </summary>
		protected SCCAA(SCCAA old)
			: base(old) {
			if (old == null) {
				LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("old");
			}
			ICCAA = old.ICCAA;

			// A clone starts with no trackers, so code that uses HasChanges or HasUpdated must
			// allow for null here.
			HasChanges = null;
			HasUpdated = null;

			// The usability gets its own Secured built from the old one, not the old instance
			// itself.
			Usability_ = new Secured<VELVIVEX.CLI.Foundation.Usability, Value_Usability>(old.Usability_);
			ProfileControlling_ = old.ProfileControlling_;
			NullDriver_ = old.NullDriver_;
			ChangeCount_ = old.ChangeCount_;
			// Deliberately NOT cloning Features() here.
		}

		private int ChangeCount_ = 0;
		public int ChangeCount { get { return ChangeCount_; } }

		public bool IsNewerThan (SCCAA old) {
			if (old == null) {
				return true;
			}
			if (ChangeCount > old.ChangeCount_) {
				return true;
			}
			// A count more than Int32.MaxValue/2 below old's also counts as newer: with old at
			// 2,000,000,000 and this at 100, the difference exceeds 1,073,741,823, so this returns
			// true.
			if (((old.ChangeCount_ - ChangeCount_) > Int32.MaxValue/2)) {
				// To handle rollover gracefully.
				return true;
			}
			return false;
		}

		public void NoteChange() {
			++ChangeCount_;
		}

		public virtual bool UnApplied() {
			// When usability is inactive, nothing counts as unapplied; with no features the result
			// is also false.
			if (UsabilityActive) {
				foreach (Feature f in Features) {
					if (f != null && f.UnApplied()) {
						return true;
					}
				}
			}
			return false;
		}

		public bool AtDefault() {
			// When usability is inactive, or there are no features, this reports at default; null
			// entries are skipped.
			if (UsabilityActive) {
				foreach (Feature f in Features) {
					if (f != null && !f.AtDefault()) {
						return false;
					}
				}
			}
			return true;
		}
	}
}
