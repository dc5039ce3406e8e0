using System;
using System.Xml;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// An SAdapter contains information used by the CLI to manage the existence and management of adapters in the system.
    /// </summary>
    [Serializable()]
    public class SAdapter
        : SCCAA
    {
        public readonly IAdapter IAdapter = null;

        #region Properities
        public readonly string UDID = "";
        public readonly int Index = -1;
        public int SurfaceIndex
        {
            get
            {
                // These readers need SurfaceIndex_, Active_ and Present_ to be non-null. Both
                // constructors set all three.
                return SurfaceIndex_.Value.Value;
            }
        }
        private Secured<int, Value_int> SurfaceIndex_;

        public bool Active
        {
            get
            {
                return Active_.Value.Value;
            }
        }
        private Secured<bool, Value_bool> Active_;

        public bool Present
        {
            get
            {
                return Present_.Value.Value;
            }
        }
        private Secured<bool, Value_bool> Present_;

        /// <summary>
        /// The adapter's friendly name. Null assignments are ignored.
        /// </summary>
        public string FriendlyName
        {
            get
            {
                return Fname_;
            }
            set
            {
                // Null is ignored, so a null name passed to the constructor leaves FriendlyName
                // null without throwing.
                if (value != null)
                {
                    Fname_ = value;
                }
            }
        }
        private string Fname_;

        /// <summary>
        /// The XML element is not serializable, so it is excluded and reads null after
        /// deserialization.
        /// </summary>
        [NonSerialized()]
        private XmlElement AdapterXmlElement_ = null;

        /// <summary>
        /// Use to hold the xml configuration information for the adapter
        /// </summary>
        public XmlElement AdapterXmlElement
        {
            get
            {
                return AdapterXmlElement_;
            }
            set
            {
                AdapterXmlElement_ = value;
            }
        }
        #endregion

        protected SAdapter(string name, int index, string udid, IAdapter iAdapter,
            out Tracking hasChanges, out Tracking hasUpdated,
            ProfileControllingOptions profileOptions, bool nulldriver,
            out Secured<int, Value_int> surfaceIndex, out Secured<bool, Value_bool> active, out Secured<bool, Value_bool> present, out Secured<Usability, Value_Usability> usability)
            : base(name, iAdapter, out hasChanges, out hasUpdated, profileOptions, nulldriver, out usability)
        {
            if (iAdapter == null)
            {
                // Expected to throw. If it returned, the constructor would continue with a null
                // IAdapter.
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("iAdapter");
            }

            Index = index;
            UDID = udid;

            this.IAdapter = iAdapter;
            FriendlyName = name;
            // Each Secured shares the caller's hasUpdated tracker and is handed out through its
            // out parameter, so the subclass can write values this class only reads.
            SurfaceIndex_ = new Secured<int, Value_int>(hasUpdated);
            surfaceIndex = SurfaceIndex_;
            Active_ = new Secured<bool, Value_bool>(hasUpdated);
            active = Active_;
            // Starts inactive and not present until the owner reports otherwise. SurfaceIndex
            // keeps Value_int's own default.
            Active_.SetValue(false);
            Present_ = new Secured<bool, Value_bool>(hasUpdated);
            present = Present_;
            Present_.SetValue(false);
        }

        protected SAdapter(SAdapter old)
            : base(old)
        {
            // The base(old) call has already run at this point, so this check comes after the base
            // constructor has used old.
            if (old == null)
            {
                LOG.Foundation.LogMessages.ReportNullArgumentAndThrowException("old");
            }

            Index = old.Index;
            UDID = old.UDID;
            IAdapter = old.IAdapter;
            FriendlyName = old.FriendlyName;
            // The copy's Secured values are built without a tracker and hold snapshot values.
            // Later changes to old do not reach them.
            SurfaceIndex_ = new Secured<int, Value_int>();
            SurfaceIndex_.SetValue(old.SurfaceIndex_.Value.Value);
            Active_ = new Secured<bool, Value_bool>();
            Active_.SetValue(old.Active_.Value.Value);
            Present_ = new Secured<bool,Value_bool>();
            Present_.SetValue(old.Present_.Value.Value);
        }

        /// <summary>
        /// <para>This method compares two values on the adapter to see if it has been changed.
        /// <para>This is a support method for the observable notification design.
        /// </summary>
        public bool IsInNewActiveState(SAdapter old)
        {
            // With no previous snapshot, the state counts as new, so the first comparison always
            // reports a change.
            if (old == null) return true;
            // This compares this instance's Active_ with the snapshot's. Swapping which object is
            // "old" gives the same result.
            bool toReturn = Active_.Value.Value != old.Active_.Value.Value;
            return toReturn;
        }

        /// <summary>
        /// <para>This method compares two values on the adapter to see if it has been changed.
        /// <para>This is a support method for the observable notification design.
        /// </summary>
        public bool IsInNewPresentState(SAdapter old)
        {
            if (old == null) return true;
            bool toReturn = Present_.Value.Value != old.Present_.Value.Value;
            return toReturn;
        }
    }
}
