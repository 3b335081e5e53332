/*
 * Keeps at most one service object per type in a dictionary and returns it through
 * IServiceProvider.GetService.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace C1.FenleVel
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class ServiceBag : IServiceProvider
    {
        private Dictionary<Type, object> _services = new Dictionary<Type, object>();

        /// <summary>
        /// Adding a type that is already registered is ignored, so the first registration stays in
        /// place.
        /// </summary>
        public void AddService(Type serviceType, object service)
        {
            if (!_services.ContainsKey(serviceType))
                _services.Add(serviceType, service);
        }

        public void RemoveService(Type serviceType)
        {
            if (_services.ContainsKey(serviceType))
                _services.Remove(serviceType);
        }

        /// <summary>
        /// Returns null for an unregistered type instead of throwing.
        /// </summary>
        public object GetService(Type serviceType)
        {
            if (_services.ContainsKey(serviceType))
                return _services[serviceType];
            return null;
        }
    }
}
