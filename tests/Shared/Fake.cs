using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VELVIVEX.Tests
{
    /// <summary>An object of interface T (castable to the program's other interfaces) whose calls go to the handlers given by name; others return the default.</summary>
    internal sealed class Fake<T> : RealProxy, IRemotingTypeInfo
    {
        private readonly Dictionary<string, Func<object[], object>> handlers = new Dictionary<string, Func<object[], object>>();

        internal Fake() : base(typeof(T)) { }

        internal Fake<T> On(string method, Func<object[], object> handler)
        {
            handlers[method] = handler;
            return this;
        }

        internal T Object { get { return (T)GetTransparentProxy(); } }

        public string TypeName { get { return typeof(T).FullName; } set { } }

        public bool CanCastTo(Type fromType, object o) { return fromType.IsInterface; }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            Func<object[], object> handler;
            object result = handlers.TryGetValue(call.MethodName, out handler) ? handler(call.Args)
                : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            return new ReturnMessage(type == typeof(void) ? null : result, null, 0, call.LogicalCallContext, call);
        }
    }
}
