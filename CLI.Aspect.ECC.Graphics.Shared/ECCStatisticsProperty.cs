/*
 * Binds the generic Immutable base to ECCStatistics values checked by Value_ECCStatistics, so a
 * statistics pair can be exposed read-only under the name ECCStatisticsProperty. The three
 * constructors only forward to the base, and two of them return a Secured handle for the current
 * value.
 */
using System;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.ECC.Graphics.Shared
{
    [Serializable]
    public sealed class ECCStatisticsProperty : Immutable< ECCStatistics, Value_ECCStatistics >
    {
        public static readonly string MyName = "ECCStatisticsProperty";

        internal ECCStatisticsProperty( Tracking hasUpdated, out Secured< ECCStatistics, Value_ECCStatistics > currentValue )
          : base( MyName, hasUpdated, out currentValue )
        { }

        internal ECCStatisticsProperty( ECCStatisticsProperty cousin, out Secured< ECCStatistics, Value_ECCStatistics > currentValue )
          : base( cousin, out currentValue )
        { }

        internal ECCStatisticsProperty( ECCStatisticsProperty old )
          : base( old )
        { }
    }
}
