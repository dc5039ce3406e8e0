namespace VELVIVEX.CLI.Foundation
{
    #region Using Directives
    using System;
    using VELVIVEX.LOG.Foundation;
    #endregion

    /// <summary>
    /// An object known by its instance name.
    /// </summary>
    public interface INamed
    {
        string name { get; }
        string InstanceName { get; }
        /// <summary>
        /// The name that stays the same across versions and languages; stored settings are keyed by it.
        /// </summary>
        string PersistentID { get; }
    }

    /// <summary>
    /// A named object handed by reference.
    /// </summary>
    public abstract class NamedMBRO : MBRO, INamed
    {
        protected readonly string _name;

        protected NamedMBRO(string name_)
        {
            _name = name_;
        }

        public string name
        {
            get { return _name; }
        }

        public string InstanceName
        {
            get { return _name; }
        }

        public string PersistentID
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }

    /// <summary>
    /// A named object handed by value.
    /// </summary>
    [Serializable]
    public abstract class NamedO : INamed
    {
        protected readonly string _name;

        protected NamedO(string name_)
        {
            _name = name_;
        }

        protected NamedO(NamedO old)
        {
            if (old == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }
            _name = old._name;
            PersistentID_ = old.PersistentID_;
        }

        public string name
        {
            get { return _name; }
        }

        public string InstanceName
        {
            get { return _name; }
        }

        /// <summary>
        /// The name less its instance part: "DeviceTV2.1" (aspect DeviceTV2 of display 1) gives
        /// "DeviceTV2"; a name without one is its own core name.
        /// </summary>
        public string CoreName
        {
            get
            {
                int instance = _name.IndexOf('.');
                return instance < 0 ? _name : _name.Substring(0, instance);
            }
        }

        private string PersistentID_;

        public string PersistentID
        {
            get { return PersistentID_ ?? _name; }
            protected set { PersistentID_ = value; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
