/*
 * Wraps six graphics settings (monitor info, monitor attributes, screen position, screen size,
 * sync and troubleshoot), each in a sealed RProperty subclass that keeps one private instance of
 * its value. Callers read and write through V, which hands a stored callback to the base's
 * iAccess.Access instead of touching the field directly. The DoGet callback returns a newly
 * constructed object built from the held value, and DoSet loads the incoming value into the held
 * instance.
 */
using VELVIVEX.LOG.Foundation;
using VELVIVEX.CLI.Foundation;
using VELVIVEX.CLI.Aspect.DeviceProperty.Graphics.Shared;

namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
{
public sealed class SProperty_MonitorInfo : RProperty 
{
    /// <summary>
    /// Both delegates are built once in the constructor and reused, so each V access passes Access
    /// the same instances instead of allocating new ones.
    /// </summary>
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    /// <summary>
    /// Created in the constructor and only updated in place by DoSet; nothing in this class
    /// reassigns it.
    /// </summary>
    MonitorInfo _V;

public SProperty_MonitorInfo(IAccess inIAccess) : base (inIAccess) 
{
    _V = new MonitorInfo();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);
}
    
/// <summary>
/// The argument is ignored, since the getter passes null. A new MonitorInfo is constructed from _V,
/// so callers never get a reference to the held field itself.
/// </summary>
public object DoGet(object Value) 
{
    return new MonitorInfo(_V);
}
    
public object DoSet(object Value) 
{
    // A value that is not a MonitorInfo throws InvalidCastException here, before _V is touched.
    // The argument, not _V, is returned.
    _V.Set((MonitorInfo)Value); 
    return Value;
}
    
public MonitorInfo V 
{
    get {return (iAccess.Access(CallDoGet, null) as MonitorInfo);}
    set {iAccess.Access(CallDoSet, value);}
}
}


public sealed class SProperty_MonitorAttr : RProperty 
{
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    MonitorAttr _V;

public SProperty_MonitorAttr(IAccess inIAccess) : base (inIAccess) 
{
    _V = new MonitorAttr();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);
}
    
public object DoGet(object Value) 
{
    return new MonitorAttr(_V);
}
    
public object DoSet(object Value) 
{
    // Unlike the sibling classes, this one loads the incoming value with CloneInfo rather than
    // Set.
    _V.CloneInfo((MonitorAttr)Value); 
    return Value;
}

public MonitorAttr V 
{
    // This is a direct cast, not as, so a non-null result of another type throws
    // InvalidCastException where the other getters would yield null.
    get {return ((MonitorAttr)iAccess.Access(CallDoGet, null));}
    set {iAccess.Access(CallDoSet, value);}
}
}


public sealed class SProperty_ScreenPosition : RProperty 
{
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    ScreenPosition _V;

public SProperty_ScreenPosition(IAccess inIAccess) : base (inIAccess) 
{
    _V = new ScreenPosition();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);
}
    
public object DoGet(object Value) 
{
    return new ScreenPosition(_V);
}
    
public object DoSet(object Value) 
{
    _V.Set((ScreenPosition)Value); 
    return Value;
}
    
public ScreenPosition V 
{
    get {return (iAccess.Access(CallDoGet, null) as ScreenPosition);}
    set {iAccess.Access(CallDoSet, value);}
}
}


public sealed class SProperty_ScreenSize : RProperty 
{
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    ScreenSize _V;

public SProperty_ScreenSize(IAccess inIAccess) : base(inIAccess) 
{
    _V = new ScreenSize();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);
}
    
public object DoGet(object Value) 
{
    return new ScreenSize(_V);
}
    
public object DoSet(object Value) 
{
    _V.Set((ScreenSize)Value); 
    return Value;
}
    
public ScreenSize V 
{
    get {return (iAccess.Access(CallDoGet, null) as ScreenSize);}
    set {iAccess.Access(CallDoSet, value);}
}
}


public sealed class SProperty_Sync : RProperty 
{
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    Sync _V;

public SProperty_Sync(IAccess inIAccess) : base (inIAccess) 
{
    _V = new Sync();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);
}
    
public object DoGet(object Value) 
{
    return (new Sync(_V));
}
    
public object DoSet(object Value) 
{
    _V.Set((Sync)Value); 
    return Value;
}
    
public Sync V 
{
    get {return (iAccess.Access(CallDoGet, null) as Sync);}
    set {iAccess.Access(CallDoSet, value);}
}
}


public sealed class SProperty_TroubleShoot : RProperty 
{
    readonly AccessCallBack CallDoGet;
    readonly AccessCallBack CallDoSet;
    TroubleShoot _V;

public SProperty_TroubleShoot(IAccess inIAccess) : base (inIAccess) 
{
    _V = new TroubleShoot();
    CallDoGet = new AccessCallBack(DoGet);
    CallDoSet = new AccessCallBack(DoSet);

}
    
public object DoGet(object Value) 
{
    return new TroubleShoot(_V);
}
    
public object DoSet(object Value) 
{
    _V.Set((TroubleShoot)Value); 
    return Value;
}
    
public TroubleShoot V 
{
    get {return (iAccess.Access(CallDoGet, null) as TroubleShoot);}
    // The setter discards whatever Access returns, so a set gives the caller no result.
    set {iAccess.Access(CallDoSet, value);}
}
}

} // namespace VELVIVEX.CLI.Aspect.DeviceCRT.Graphics.Shared
