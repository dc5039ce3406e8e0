using System;
using System.Xml;
using System.Xml.XPath;

using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;


namespace VELVIVEX.CLI.Foundation
{
  [Serializable]
  public abstract class Writeable<Range, IValue>
    : Immutable<Range, IValue>, IWriteable
    where IValue: IValue<Range>, new()
  {
    protected readonly Tracking HasChanges;
    Secured<Range, IValue> Default_;
    Secured<Range, IValue> Requested_;
    Secured<Range, IValue> Client_;

    #region Constructor-Related

    /// <summary>
    /// The main constructor.
    /// </summary>
    /// <param name="name">inherited from INamed.</param>
    /// <param name="hasChanges">Track changes to detect updates, non-null gets assigned to member variable.</param>
    /// <param name="hasUpdated">Track updates for control, non-null gets assigned to member variable.</param>
    /// <param name="currentValue">exported to child constructor.</param>
    /// <param name="defaultValue">exported to child constructor.</param>
    protected Writeable(string name, Tracking hasChanges, Tracking hasUpdated, out Secured<Range, IValue> currentValue, out Secured<Range, IValue> defaultValue)
      : base(name, hasUpdated, out currentValue)
    {
      if (hasChanges == null)
        LogMessages.ReportNullArgumentAndThrowException(nameof(hasChanges));

      HasChanges = hasChanges;

      // Default is tracked by HasUpdated, and Requested and Client by HasChanges.
      this.Default_ = new Secured<Range, IValue>(HasUpdated);
      this.Requested_ = new Secured<Range, IValue>(HasChanges);
      this.Client_ = new Secured<Range, IValue>(HasChanges);

      // The derived class receives this same Default_ instance, not a copy.
      defaultValue = this.Default_;
    }
    /// <summary>
    /// The copy constructor, used when one immutable is created from another.
    /// </summary>
    /// <param name="currentValue">exported to child constructor.</param>
    /// <param name="defaultValue">exported to child constructor.</param>
    protected Writeable(Writeable<Range, IValue> cousin, out Secured<Range, IValue> currentValue, out Secured<Range, IValue> defaultValue)
      : base(cousin, out currentValue)
    {
      if (cousin == null)
        LogMessages.ReportNullArgumentAndThrowException(nameof(cousin));

      // The data file parsers etc. track changes so avoid getting negative tracks elsewhere.
      HasChanges = cousin.HasChanges;

      // These are the same Secured instances as the source's, so a value set through either object
      // is seen by both.
      this.Default_ = cousin.Default_;
      this.Requested_ = cousin.Requested_;
      this.Client_ = cousin.Client_;

      defaultValue = this.Default_;
    }

    /// <summary>
    /// Replicate the old object
    /// Set the "current" values from the old
    /// Never enable changes.
    /// </summary>
    protected Writeable(Writeable<Range, IValue> old)
      : base(old)
    {
      if (old == null)
        LogMessages.ReportNullArgumentAndThrowException(nameof(old));

      // No change tracking here. The Secured copies also hold no Tracking, so nothing done on this
      // replica marks dirty.
      HasChanges = null;

      this.Default_ = new Secured<Range, IValue>(old.Default_);
      this.Requested_ = new Secured<Range, IValue>(old.Requested_);
      this.Client_ = new Secured<Range, IValue>(old.Client_);
    }
    #endregion

    #region Xml-Related
    public XmlElement PropertyXmlElement
    {
      // Xml is attached only to the current value; writes to Requested or Client never reach the
      // profile through this property.
      set { Current_.XmlFragment = value; }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Backs the Immutable.Default property.
    /// </summary>
    public Range Default => Default_.Value.Value;

    public Range Requested
    {
      get { return Requested_.Value.Value; }
      set
      {
        // A rejected value still marks HasChanges dirty. An accepted one marks it dirty only when
        // it differs from the held value.
        if (this.Validate(value))
          Requested_.SetValue(value);
        else
          if (HasChanges != null)
          HasChanges.Dirty = true;  // since this property was still written to.
      }
    }

    public Range Client
    {
      get { return Client_.Value.Value; }
      set
      {
        // A rejected value still marks HasChanges dirty. An accepted one marks it dirty only when
        // it differs from the held value.
        if (this.Validate(value))
          Client_.SetValue(value);
        else
          if (HasChanges != null)
          HasChanges.Dirty = true;  // since this property was still written to.
      }
    }

    /// <summary>
    /// How are changes made here signaled to the P4 file.
    /// </summary>
    public virtual ProfileControllingOptions ProfileControlling
      => ProfileControllingOptions.UserLogon | ProfileControllingOptions.Named;

    #endregion


    protected abstract bool Validate(Range value);

    /// <summary>
    /// Report if there are changes pending that have not been applied.
    /// </summary>
    public virtual bool UnApplied()
      => !Current_.Value.Equals(Requested);

    /// <summary>
    /// Reporrt if the currert value is the same as default (not pending)
    /// </summary>
    public virtual bool AtDefault()
      => Default_.Value.Equals(Requested);

  #region IWriteable Members

    public string GetDefaultValue()
      => Default_.Value.ToString();

    public string GetRequestedValue()
      => Requested_.Value.ToString();


    public void SetRequestedValue(string s)
    {
      Range unboxedValue;
      // don't change the original that came from the IClient.  Create a new instance
      if (Requested_.Value.TryParsing(s, out unboxedValue))
      {
        if (this.Validate(unboxedValue))
          Requested_.SetValue(unboxedValue);
        else
          if (HasChanges != null)
          HasChanges.Dirty = true;  // since this property was still written to.
      }
    }

    #endregion
  }
}
