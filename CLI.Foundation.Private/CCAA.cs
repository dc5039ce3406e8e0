/*
 * Abstract named base class that holds a protected SCCAA_ reference, exposed read-only through the
 * SCCAA property, plus a lock object for subclasses; each derived type must implement Destroy.
 */
#region UsingDirectives

using VELVIVEX.LOG.Foundation;

#endregion

namespace VELVIVEX.CLI.Foundation.Private
{
    public abstract class CCAA
        : NamedMBRO
        , HCCAA
    {

        #region NestedClasses

        #endregion

        #region Constructors

        #endregion

        #region Fields

        protected SCCAA SCCAA_;
        protected readonly object LockCCAA;

        #endregion

        #region Properties and Events

        public SCCAA SCCAA
        {
            get { return SCCAA_; }
        }

        #endregion

        #region Methods

        protected CCAA(string name)
            : base(name)
        {
            this.LockCCAA = new object();
        }

        /// <summary>
        /// Instances built with the same lockCCAA share one monitor, while the name-only
        /// constructor gives each instance its own.
        /// </summary>
        protected CCAA(string name, object lockCCAA)
            : base(name)
        {
            this.LockCCAA = lockCCAA;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        public abstract void Destroy();

        #endregion

    }



}
