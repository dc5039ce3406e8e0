/*
 * Wraps a named, secured value of type Range whose IValue type governs how it is held and printed.
 * The first constructor builds new Secured storage tied to a Tracking object and hands it back
 * through the out parameter, so the subclass can write to the storage it owns. The second takes a
 * cousin's tracker and its Current_ storage and hands that out instead. The third builds new
 * Secured storage from an older instance's Current_ and keeps no tracker.
 */
using System;

using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Foundation
{
    [Serializable]
    public abstract class Immutable<Range, IValue> : NamedO, IImmutable
        where IValue : Foundation.IValue<Range>, new()
    {
        protected readonly Tracking HasUpdated;
        protected internal Secured<Range, IValue> Current_;

        protected Immutable(String name, 
                            Tracking hasUpdated,
                            out Secured<Range, IValue> currentValue) : base(name)
        {
            if (hasUpdated == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("hasUpdated");
            }
            HasUpdated = hasUpdated;
            Current_ = new Secured<Range, IValue>(HasUpdated);
            currentValue = Current_;
        }

        protected Immutable(Immutable<Range, IValue> cousin, out Secured<Range, IValue> current) : base(cousin)
        {
            if (cousin == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("cousin");
            }
            HasUpdated = cousin.HasUpdated;
            Current_ = cousin.Current_;
            current = Current_;
        }

        protected Immutable(Immutable<Range, IValue> old) : base(old)
        {
            if (old == null)
            {
                LogMessages.ReportNullArgumentAndThrowException("old");
            }
            // A copy made this way has no Tracking object, so HasUpdated is null here, unlike in
            // the other two constructors.
            HasUpdated = null;
            Current_ = new Secured<Range, IValue>(old.Current_);
        }

        public Range Current
        {
            // Unwraps twice: first the Secured storage, then the IValue, to reach the Range.
            get { return Current_.Value.Value; }
        }

        public String GetCurrentValue()
        {
            // The text comes from the IValue's ToString, so a wrapper such as Value_int decides
            // the format.
            return (Current_.Value.ToString()); 
        }
    }
}
