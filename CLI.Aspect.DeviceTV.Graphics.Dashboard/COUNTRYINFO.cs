/*
 * Plain serializable record of four integer fields for one country entry, with no behavior of its
 * own.
 */
namespace VELVIVEX.CLI.Aspect.DeviceTV.Graphics.Dashboard
{
    using System;

    [Serializable]
    internal sealed class COUNTRYINFO
    {
        internal int CountryIndex;
        internal int Country_LID;
        internal int signalFormat;
        internal int defaultFormat;
    }
}
