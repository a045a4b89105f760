/*
 * A ServiceResult whose Payload is fixed to "Hub"; both constructors only pass through to the
 * base.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service.legacy
{
    public class LegacyHubServiceResult : ServiceResult
    {
        public override string Payload => "Hub";

        public LegacyHubServiceResult()
           : base() { }

        public LegacyHubServiceResult(ServiceResult serviceResult)
            : base(serviceResult) { }
    }
}
