/*
 * Holds one boolean for an SPropertySetting_ACTIVEINFO control. Reads return _V directly, while
 * writes go through iAccess, which calls DoSet to store the value. DoSet returns the value it
 * stored and throws on a non-boolean argument.
 */
using System;
using System.Windows.Forms;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.DEM.Graphics.DisplaysManager.Shared;
using VELVIVEX.LOG.Foundation;

namespace VELVIVEX.CLI.Caste.Graphics.Shared
{
    public sealed class SProperty_ACTIVEINFO : RProperty
    {
        private readonly AccessCallBack CallDoSet;
        private Boolean _V;

        public SProperty_ACTIVEINFO(IAccess inIAccess)
            : base(inIAccess)
        {
            CallDoSet = DoSet;
        }

        public Object DoSet(Object Value)
        {
            _V = (Boolean)Value;
            return Value;
        }

        public Boolean V
        {
            get { return _V; }
            set { iAccess.Access(CallDoSet, value); }
        }
    }
}
