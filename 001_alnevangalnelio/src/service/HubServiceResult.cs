/*
 * Service result whose Payload is always the fixed text "Hub"; it can be built empty or copied
 * from another ServiceResult.
 */
using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
    public class HubServiceResult : ServiceResult
    {
        public override string Payload
        {
            get { return "Hub"; }
        }

        public HubServiceResult()
        {
        }

        public HubServiceResult(ServiceResult serviceResult)
            : base(serviceResult)
        {
        }
    }
}
