using System;

namespace VELVIVEX.CLI.Foundation.A4
{
    /// <summary>
    /// What the A4 instrument driver exposes: the switch, the dynamic switch and the preset
    /// (A4NullDriverEngine stands in for it where there is no A4).
    /// </summary>
    public interface IAS4
    {
        Boolean AS4Enabled { get; set; }
        Boolean DynamicHAEnabled { get; set; }
        Int32 AS4Preset { get; set; }
    }

    /// <summary>
    /// A failure of the A4 driver while its state is read or written.
    /// </summary>
    public class A4Exception : Exception
    {
        public A4Exception(string message)
            : base(message)
        {
        }
    }
}
