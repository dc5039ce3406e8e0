/*
 * Abstract aspect runtime tied to one adapter. Construction checks that the adapter's caste
 * matches an expected caste name, and setting SAspect keeps the inherited SCCAA_ field in step
 * with it. It also declares static Check and Cleanup signatures that fail when reached on this
 * base class.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using System.Reflection;


namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    public abstract class BaseAspect : BaseRuntime, HAspect
    {
        protected static readonly string NeverCallMe = "Never call this base class static method.";

        private HAdapter Adapter_ = null;
        private SAspect SAspect_ = null;

        protected BaseAspect(string name, HAdapter hAdapter, object lockCCAA, string sCasteName) : base(name, hAdapter.Caste.Component, lockCCAA)
        {
            if (hAdapter == null)
            {
                string param = "<inAdapter>";
                LogMessages.LogError("Null Parameters: " + param);
                throw new ArgumentNullException(param);
            }

            Adapter_ = hAdapter;
            string sCasteName0 = Adapter_.Caste.InstanceName;

            // A null expected caste name skips the check; otherwise the names must match exactly
            // (ordinal, case-sensitive), e.g. adapter caste "A" with sCasteName "B" logs and
            // throws ApplicationException.
            if (sCasteName != null)
            {
                if (string.Equals(sCasteName0, sCasteName) == false)
                {
                    string msg = "Attempting to instanciate "+InstanceName+" on caste "+sCasteName0+" but supposed to be "+sCasteName;
                    LogMessages.LogError(msg);
                    throw new ApplicationException(msg);
                }
            }
        }

        /// <summary>
        /// Static, so it cannot be overridden; reaching this base version always logs NeverCallMe
        /// and throws AmbiguousMatchException.
        /// </summary>
        public static CheckType Check(HAdapter adapter, string aspectFilter,
            List<HAspect> hAspectCreateList, List<HAspect> hAspectDestroyList)
        {
            LogMessages.LogError(NeverCallMe);
            throw new AmbiguousMatchException(NeverCallMe);
        }

        /// <summary>
        /// Same behaviour as Check: logs NeverCallMe and throws.
        /// </summary>
        public static void Cleanup()
        {
            LogMessages.LogError(NeverCallMe);
            throw new AmbiguousMatchException(NeverCallMe);
        }

        public HAdapter Adapter
        {
            get { return Adapter_; }
        }

        public virtual SAspect SAspect
        {
            get
            {
                return SAspect_;
            }
            set
            {
                SAspect_ = value;
                // Keeps the inherited SCCAA_ pointing at the newly set SAspect, the same pairing
                // the adapter uses.
                SCCAA_ = value;
            }
        }
    }
}
