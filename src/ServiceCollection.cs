using System.Collections.Generic;

namespace AddIn.Core
{
    /// <summary>
    /// The shell's services, each registered under its type's full name.
    /// </summary>
    public class ServiceCollection
    {
        private readonly Dictionary<string, ServiceBase> _services = new Dictionary<string, ServiceBase>();

        /// <summary>
        /// Registers the service, in place of one of the same type.
        /// </summary>
        public void AddService(ServiceBase service)
        {
            _services[service.GetType().FullName] = service;
        }

        /// <summary>
        /// Null when no service is registered under the name.
        /// </summary>
        public ServiceBase GetService(string name)
        {
            ServiceBase service;
            _services.TryGetValue(name, out service);
            return service;
        }
    }
}
