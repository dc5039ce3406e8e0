/*
 * Wraps an IAspect worker in the SCCAA base, which fills the hasChanges, hasUpdated and usability
 * out parameters for the caller. The three constructors build an instance fresh, from an original
 * SAspect, or as a copy of an existing one.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// <para>This class is used to encapsulate an Aspect, which is a worker component.
    /// </summary>
    [Serializable()]
    public abstract class SAspect :
        SCCAA
    {
        public readonly IAspect IAspect = null;

        /// <summary>
        /// Read-only and holds no state of its own; it mirrors the base's UsabilityActive value.
        /// </summary>
        public bool Active
        {
            get { return UsabilityActive; }
        }

        /// <summary>
        /// The base constructor runs before the null check below, so the base receives iAspect even
        /// when it is null.
        /// </summary>
        protected SAspect(string name, IAspect iAspect, out Secured<Usability, Value_Usability> usability,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver) :
            base(name, iAspect, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usability)
        {
            if (iAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iAspect");
            }

            this.IAspect = iAspect;
        }

        /// <summary>
        /// The base receives originalSAspect in place of nulldriver, and both arguments are checked
        /// only after the base has run.
        /// </summary>
        protected SAspect(string name, IAspect iAspect, out Secured<Usability, Value_Usability> usability,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, SAspect originalSAspect) :
            base(name, iAspect, out hasChanges, out hasUpdated, profileOptions, originalSAspect, out usability)
        {
            if (iAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iAspect");
            }
            if (originalSAspect == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("originalSAspect");
            }

            this.IAspect = iAspect;
        }

        /// <summary>
        /// The copy holds the same IAspect reference as old rather than a copy of that object.
        /// </summary>
        protected SAspect(SAspect old) : base(old)
        {
            if (old == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }

            this.IAspect = old.IAspect;
        }
    }
}
