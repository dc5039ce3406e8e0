/*
 * Holds an A4ServiceFeedback in an immutable property and adds nothing to the Immutable base; each
 * constructor forwards one of three things: a name and update tracker, a cousin with an out value
 * holder, or an existing instance.
 */
using VELVIVEX.CLI.Foundation;
using System;


namespace VELVIVEX.CLI.Aspect.A4.A4.Shared
{
    [Serializable]
    public sealed class A4ServiceFeedbackImmutableProperty : Immutable<A4ServiceFeedback, Value_A4ServiceFeedback>
    {
        internal A4ServiceFeedbackImmutableProperty(Tracking hasUpdated, out Secured<A4ServiceFeedback, Value_A4ServiceFeedback> currentValue, String myName)
            : base(myName, hasUpdated, out currentValue)
        { }


        internal A4ServiceFeedbackImmutableProperty(A4ServiceFeedbackImmutableProperty cousin, out Secured<A4ServiceFeedback, Value_A4ServiceFeedback> currentValue)
            : base(cousin, out currentValue)
        { }


        internal A4ServiceFeedbackImmutableProperty(A4ServiceFeedbackImmutableProperty old)
            : base(old)
        { }
    }
}
