/*
 * Abstract adapter runtime bound to one caste. It keeps the caste, a changeable friendly name, the
 * list of aspects it holds, and the SAdapter state object, which it also stores in the SCCAA_
 * field inherited from BaseRuntime. Derived classes decide through Supports which aspect names
 * they accept.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;
using VELVIVEX.NEWAEM.Foundation;


namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    public abstract class BaseAdapter : BaseRuntime, HAdapter
    {
        private readonly HCaste Caste_ = null;
        private readonly List<HAspect> AspectList_;
        private SAdapter SAdapter_ = null;
        private string Fname_ = null;

        public abstract bool Supports(string aspectName);

        protected BaseAdapter(string name, HCaste hCaste, object lockCCAA) : base(name, hCaste.Component, lockCCAA)
        {
            // A null caste is logged and rejected with a plain Exception.
            if (hCaste == null)
            {
                LogMessages.LogError("Null Parameters: ");
                throw new Exception("Null Parameters: ");
            }

            Caste_ = hCaste;
            // The friendly name starts out equal to the runtime name.
            Fname_ = name;
            AspectList_ = new List<HAspect>();
        }

        public HCaste Caste
        {
            get { return Caste_; }
        }

        public string FriendlyName
        {
            get
            {
                return Fname_;
            }
            set
            {
                // A null assignment is ignored and the current name is kept.
                if (value != null) Fname_ = value;
            }
        }

        public List<HAspect> AspectList
        {
            get { return AspectList_; }
        }

        public SAdapter SAdapter
        {
            get
            {
                return SAdapter_;
            }
            set
            {
                SAdapter_ = value;
                // Mirror the value into the inherited SCCAA_ so that BaseRuntime works on the same
                // state object this property returns.
                SCCAA_ = value;
            }
        }

        public virtual void Cleanup()
        {
        }

        /// <summary>
        /// Builds an array parallel to AspectList where slot i holds the InstanceName of aspect i's
        /// SAspect, and the slot stays null when the aspect or its SAspect is null; e.g. three
        /// aspects where the second has no SAspect give [a, null, c].
        /// </summary>
        public string[] GetSAspectNames()
        {
            int count = AspectList.Count;
            string[] names = new string[count];

            for (int i = 0; i < count; ++i)
            {
                object hAspect = AspectList[i];

                if (hAspect != null)
                {
                    HAspect hAspect_ = hAspect as HAspect;

                    if (hAspect_ != null && hAspect_.SAspect != null)
                    {
                        names[i] = hAspect_.SAspect.InstanceName;
                    }
                }
            }

            return names;
        }
    }
}
