/*
 * Holds one ANGLES value for a rotation setting. Reads return _V directly, while writes go through
 * iAccess to DoSet, which casts the value and stores it.
 */
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    public sealed class SProperty_ANGLES : RProperty
    {
        private readonly AccessCallBack CallDoSet;
        private ANGLES _V;

        public SProperty_ANGLES(IAccess inIAccess)
            : base(inIAccess)
        {
            CallDoSet = DoSet;
        }

        public object DoSet(object Value)
        {
            _V = (ANGLES) Value;
            return Value;
        }

        public ANGLES V
        {
            get { return _V; }
            set
            {
                // Without an access wrapper, the write is dropped silently and V keeps its old
                // value.
                if (null != iAccess)
                {
                    iAccess.Access(CallDoSet, value);
                }
            }
        }
    }
}
