/*
 * Process-wide registry that maps an interface type to one implementation object, with every read
 * and write done under a single lock. Lookups use the exact generic type argument, so an object
 * registered under one interface is not found under another.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard.Shared.Private
{
    public class ServiceLocator
    {
        /// <summary>
        /// Singleton instance whose construction is thread safe
        /// </summary>
        private static readonly ServiceLocator _instance = new ServiceLocator();

        private readonly Dictionary<Type, Object> _typesRegistry;

        private readonly object _syncRoot;

        /// <summary>
        /// An explicit static constructor keeps the type from being marked beforefieldinit, so the
        /// instance is created on first use of the type.
        /// </summary>
        static ServiceLocator()
        {
        }

        private ServiceLocator()
        {
            this._typesRegistry = new Dictionary<Type, object>();
            this._syncRoot = new object();
        }

        public static ServiceLocator Instance
        {
            get { return _instance; }
        }

        public void RegisterService<TInterface>(TInterface impl)
            where TInterface : class
        {
            lock (this._syncRoot)
            {
                // Dictionary.Add throws ArgumentException if the interface is already registered;
                // a null implementation is accepted.
                this._typesRegistry.Add(typeof(TInterface), impl);
            }
        }

        public TInterface GetService<TInterface>() 
            where TInterface : class
        {
            lock (this._syncRoot)
            {
                // An unregistered interface throws KeyNotFoundException here rather than returning
                // null.
                return (TInterface)(this._typesRegistry[typeof(TInterface)]);
            }
        }

        public TInterface UnregisterService<TInterface>() 
            where TInterface : class
        {
            Type t = typeof(TInterface);

            lock (this._syncRoot)
            {

                // Returns the removed object, or null when nothing is registered, so a second call
                // just returns null.
                if (this._typesRegistry.ContainsKey(t))
                {
                    TInterface ret = (TInterface)this._typesRegistry[t];
                    this._typesRegistry.Remove(t);
                    return ret;
                }
            }

            return null;
        }
    }
}
