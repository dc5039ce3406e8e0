using System;

namespace VELVIVEX.CLI.Foundation
{
    /// <summary>
    /// A change flag that the parts of one CCAA state share: Dirty once a value changed, W once it is to be written on.
    /// </summary>
    [Serializable]
    public sealed class Tracking
    {
        public bool Dirty;
        public bool W;
    }
}
