/*
 * Process-wide registry that maps an interface type to one implementation object. The static
 * constructor creates the single instance, which is reached through Instance. Every dictionary
 * access happens under one lock, so brokers on different threads can register, look up and
 * unregister services.
 */
using System;
using System.Collections.Generic;

namespace VELVIVEX.CLI.Component.Dashboard
{
    public class ServiceLocator
    {
        #region -- attributes --
        private static readonly ServiceLocator _instance;
        readonly private Dictionary<Type, Object> _typesRegistry;  // Stores object implementations
        readonly private object _syncRoot;
        #endregion  // attributes

        #region -- static constructor --
        static ServiceLocator()
        {
            _instance = new ServiceLocator();
        }
        #endregion  // static constructor

        #region -- private constructor --
        private ServiceLocator()
        {
            _typesRegistry = new Dictionary<Type, Object>();
            _syncRoot = new Object();
        }
        #endregion  // private constructor

        #region -- Static Methods --
        public static ServiceLocator Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion  // Static Methods

        #region -- Methods --
        public void RegisterService<TInterface>(TInterface impl) where TInterface : class
        {
            lock (_syncRoot)
            {
                // Dictionary.Add throws ArgumentException when the type is already registered, so
                // a second registration fails rather than replacing the first.
                _typesRegistry.Add(typeof(TInterface), impl);
            }
        }

        public TInterface GetService<TInterface>() where TInterface : class
        {
            TInterface serviceImpl;

            lock (_syncRoot)
            {
                // Throws KeyNotFoundException if nothing is registered for the type, unlike
                // UnregisterService, which returns null.
                serviceImpl = (TInterface)_typesRegistry[typeof(TInterface)];
            }

            return serviceImpl;
        }

        public TInterface UnregisterService<TInterface>() where TInterface : class
        {
            Type type = typeof(TInterface);

            lock (_syncRoot)
            {
                // Returns the removed implementation, or null when the type was never registered
                // or was already removed.
                if (_typesRegistry.ContainsKey(type))
                {
                    TInterface typeImpl = (TInterface)_typesRegistry[type];
                    _typesRegistry.Remove(type);
                    return typeImpl;
                }
            }

            return null;
        }
        #endregion  // Methods
    }
}
