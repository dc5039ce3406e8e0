/*
 * Serves as the base for an aspect's features. Each feature holds change and update trackers, a
 * usability value kept in a Secured wrapper, and arrays of writeable and immutable properties that
 * subclasses fill. Every constructor also hands the usability wrapper back through its out
 * parameter. UnApplied and AtDefault look at the writeables only while the feature is active.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A feature of an aspect's state: its writeable and immutable properties, and whether it can be used.
    /// </summary>
    [Serializable]
    public abstract class Feature : NamedO
    {
        protected readonly Tracking HasChanges;
        protected readonly Tracking HasUpdated;
        private readonly Secured<Usability, Value_Usability> Usability_;

        /// <summary>
        /// Both arrays start empty, so UnApplied and AtDefault loop over nothing until a subclass
        /// assigns them.
        /// </summary>
        public IWriteable[] Writeables = new IWriteable[0];
        protected IImmutable[] Immutables = new IImmutable[0];
        protected ProfileControllingOptions ProfileControlling_;

        /// <summary>
        /// These four properties read the current usability through the Secured wrapper on each
        /// call.
        /// </summary>
        public bool Active { get { return Usability_.Value.Value.Active; } }
        public bool VisibleToPRIRETIA { get { return Usability_.Value.Value.VisibleToPRIRETIA; } }
        public bool VisibleToAnyone { get { return Usability_.Value.Value.VisibleToAnyone; } }
        public Usability Usability { get { return Usability_.Value.Value; } }

        public ProfileControllingOptions ProfileControlling
        {
            get { return ProfileControlling_; }
            protected set { ProfileControlling_ = value; }
        }

        /// <summary>
        /// The wrapper is built over the update tracker. The same instance is stored in Usability_
        /// and returned through the out parameter.
        /// </summary>
        protected Feature(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability)
            : base(name)
        {
            HasChanges = hasChanges;
            HasUpdated = hasUpdated;
            Usability_ = usability = new Secured<Usability, Value_Usability>(hasUpdated);
        }

        protected Feature(string name, string groupName, Tracking hasChanges, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability)
            : this(name, hasChanges, hasUpdated, out usability)
        {
            GroupName = groupName;
        }

        public readonly string GroupName;

        /// <summary>
        /// A feature of immutable properties only: nothing in it can be changed by a client.
        /// </summary>
        protected Feature(string name, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability)
            : this(name, (Tracking)null, hasUpdated, out usability)
        {
        }

        /// <summary>
        /// Passes a null change tracker, like the group-less immutable-only constructor above it.
        /// </summary>
        protected Feature(string name, string groupName, Tracking hasUpdated, out Secured<Usability, Value_Usability> usability)
            : this(name, groupName, null, hasUpdated, out usability)
        {
        }

        /// <summary>
        /// The clone shares the cousin's trackers and usability.
        /// </summary>
        protected Feature(Feature cousin, out Secured<Usability, Value_Usability> usability)
            : base(cousin)
        {
            HasChanges = cousin.HasChanges;
            HasUpdated = cousin.HasUpdated;
            Usability_ = usability = cousin.Usability_;
            GroupName = cousin.GroupName;
        }

        /// <summary>
        /// Unlike the cousin constructor, this one gives the copy its own Secured wrapper, built
        /// from the old one.
        /// </summary>
        protected Feature(Feature old)
            : base(old)
        {
            Usability_ = new Secured<Usability, Value_Usability>(old.Usability_);
            GroupName = old.GroupName;
        }

        /// <summary>
        /// Gives false for an inactive feature even if its writeables hold unapplied values.
        /// Otherwise it stops at the first non-null writeable that reports UnApplied.
        /// </summary>
        public bool UnApplied()
        {
            if (Active)
            {
                foreach (IWriteable w in Writeables)
                {
                    if (w != null && w.UnApplied())
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// An inactive feature, or one with an empty Writeables array, counts as at default. With
        /// three writeables where only the second is off default, it returns false at the second.
        /// </summary>
        public bool AtDefault()
        {
            if (Active)
            {
                foreach (IWriteable w in Writeables)
                {
                    if (w != null && !w.AtDefault())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
