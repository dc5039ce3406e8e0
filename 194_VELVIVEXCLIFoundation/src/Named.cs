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
        }

        public string name
        {
            get { return _name; }
        }

        public override string ToString()
        {
            return _name;
        }
    }
}
