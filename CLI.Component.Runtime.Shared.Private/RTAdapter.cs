/*
 * Runtime adapter whose aspects are looked up by name and whose unapplied state includes its own,
 * its SAdapter's and its aspects'. Refresh runs the subclass's DoRefresh while holding LockCCAA,
 * and only after releasing it calls ChangeAndNotify. The exact lookups (GetRTAspect, GetSAspect)
 * and the substring lookups (FindRTAspects, FindSAspects) all walk AspectList in order and skip
 * entries that are not RTAspect.
 */
using System;
using System.Collections.Generic;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Component.Runtime.Shared.Private
{
    /// <summary>
    /// Runtime adapter: its aspects are found by name, and it counts as unapplied while it, its state or any
    /// of its aspects is.
    /// </summary>
    public abstract class RTAdapter : BaseAdapter, IRTAdapter
    {
        /// <summary>
        /// Called only from Refresh, with LockCCAA already held, so implementations run serialised
        /// with other holders of that lock.
        /// </summary>
        protected abstract void DoRefresh(string[] aspectNames);

        protected RTAdapter(string name, HCaste hCaste, object lockCCAA) : base(name, hCaste, lockCCAA) { }

        /// <summary>
        /// Set by the caste before it destroys the adapter's aspects.
        /// </summary>
        public bool Destroying { get; internal set; }

        public void Refresh(string[] aspectNames)
        {
            // ChangeAndNotify runs after the lock is released, so the handlers it reaches do not
            // run with LockCCAA held here.
            lock (LockCCAA) { DoRefresh(aspectNames); }
            ChangeAndNotify();
        }

        /// <summary>
        /// The aspect of exactly this name, or null.
        /// </summary>
        public RTAspect GetRTAspect(string aspectName)
        {
            foreach (HAspect hAspect in AspectList)
            {
                RTAspect aspect = hAspect as RTAspect;
                // The match is ordinal and case-sensitive, and the first match in AspectList order
                // is returned, so of two aspects with the same name the later one is never found
                // here.
                if (aspect != null && aspect.InstanceName == aspectName)
                {
                    return aspect;
                }
            }
            return null;
        }

        public SAspect GetSAspect(string aspectName)
        {
            RTAspect aspect = GetRTAspect(aspectName);
            // Returns null both when no aspect has that name and when the aspect's own SAspect is
            // null.
            return aspect == null ? null : aspect.SAspect;
        }

        /// <summary>
        /// Every aspect whose name holds aspectName, ignoring case; "*" finds them all.
        /// </summary>
        public SAspect[] FindSAspects(string aspectName)
        {
            return Array.ConvertAll(FindRTAspects(aspectName), aspect => aspect.SAspect);
        }

        public RTAspect[] FindRTAspects(string aspectName)
        {
            List<RTAspect> result = new List<RTAspect>();
            foreach (HAspect hAspect in AspectList)
            {
                RTAspect aspect = hAspect as RTAspect;
                // Example: "power" matches an aspect named "PowerPlay3" through the
                // case-insensitive IndexOf. An empty aspectName matches every aspect as well,
                // since IndexOf of an empty string returns 0.
                if (aspect != null && (aspectName == "*" ||
                    -1 < aspect.InstanceName.IndexOf(aspectName, StringComparison.OrdinalIgnoreCase)))
                {
                    result.Add(aspect);
                }
            }
            return result.ToArray();
        }

        public string[] GetAspectsNames()
        {
            List<string> names = new List<string>();
            foreach (HAspect hAspect in AspectList)
            {
                // Unlike the lookups, this lists every entry in AspectList, including those that
                // are not RTAspect.
                names.Add(hAspect.InstanceName);
            }
            return names.ToArray();
        }

        public Privilege Accessible(string aspectName)
        {
            return Privilege.Everyone;
        }

        public Privilege Accessible(string aspectName, string featureName)
        {
            return Privilege.Everyone;
        }

        public override bool UnApplied()
        {
            // The checks run in order (own state, then SAdapter, then each RTAspect), and the
            // first unapplied one ends the check. A null SAdapter is logged and passed over rather
            // than counted as unapplied.
            if (IamUnApplied()) { return true; }
            if (SAdapter == null) { LogMessages.ReportNullObject("SAdapter:" + InstanceName); }
            else if (SAdapter.UnApplied()) { return true; }
            foreach (HAspect hAspect in AspectList)
            {
                RTAspect aspect = hAspect as RTAspect;
                if (aspect != null && aspect.UnApplied()) { return true; }
            }
            return false;
        }
    }
}
