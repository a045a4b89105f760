/*
 * Holds the ServiceOptions for a ThreadContext scope; ServiceHelper reads the current scope's
 * options when deciding whether to pack.
 */
using alnevan.galnelio.threading;

namespace alnevan.galnelio.service
{
    public class ServiceOptionsScope : ThreadContext<ServiceOptionsScope>
    {
        private ServiceOptions _serviceOptions;

        public ServiceOptions ServiceOptions { get { return _serviceOptions; } }

        public ServiceOptionsScope(ServiceOptions serviceOptions)
            : base(true)
        {
            _serviceOptions = serviceOptions;
        }
    }
}
