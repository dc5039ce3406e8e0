/*
 * Stores an OffOn value whose writes are routed through the inherited Access call with a cached
 * callback, while reads return the field directly.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;

namespace VELVIVEX.CLI.Aspect.SmartGart.Graphics.Shared
{
  public sealed class SProperty_OffOn : RProperty
  {
    private readonly AccessCallBack CallDoSet;
    private OffOn _V;

#region Constructor

    public SProperty_OffOn(IAccess inIAccess) : base(inIAccess)
    {
      // Built once so every set reuses this delegate.
      CallDoSet = DoSet;
    }
#endregion Constructor

#region Hooks into: RProperty

    public object DoSet(object Value)
    {
      // The cast fails if Value is not an OffOn.
      _V = (OffOn)Value;

      return Value;
    }
#endregion Hooks into: RProperty

    public OffOn V
    {
      get { return _V; }
      // The field updates only when Access invokes DoSet.
      set { iAccess.Access(CallDoSet, value); }
    }
  }
}
