/*
 * Wraps an ICaste input in the SCCAA base, which fills the hasChanges, hasUpdated and usability
 * out parameters. Unlike SAspect, this class is not abstract and takes usability as its last
 * parameter.
 */
using System;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// <para>This class is used to encapsulate a Caste, which is an "input" component.
    /// </summary>
    [Serializable()]
    public class SCaste : SCCAA
    {
        public readonly ICaste ICaste = null;

        /// <summary>
        /// The base constructor runs before the iCaste check, so the base sees a null iCaste before
        /// it is reported.
        /// </summary>
        protected SCaste(string name, ICaste iCaste, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver, out Secured<Usability, Value_Usability> usability) :
            base(name, iCaste, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usability)
        {
            if (iCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iCaste");
            }

            this.ICaste = iCaste;
        }

        /// <summary>
        /// The base receives originalSCaste in place of nulldriver, and neither argument is checked
        /// until after the base has run.
        /// </summary>
        protected SCaste(string name, ICaste iCaste, out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, SCaste originalSCaste, out Secured<Usability, Value_Usability> usability) :
            base(name, iCaste, out hasChanges, out hasUpdated, profileOptions, originalSCaste, out usability)
        {
            if (iCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("iCaste");
            }
            if (originalSCaste == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("originalSCaste");
            }

            this.ICaste = iCaste;
        }
        /// <summary>
        /// The copy shares old's ICaste reference.
        /// </summary>
        protected SCaste(SCaste old) : base(old)
        {
            if (old == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }

            this.ICaste = old.ICaste;
        }
    }
}
