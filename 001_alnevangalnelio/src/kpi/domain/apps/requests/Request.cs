/*
 * Holds one request as returned by kpiRequestClient: id, name, company and contact with their ids,
 * and status. contactId is text, while companyId is numeric.
 */
namespace alnevan.galnelio.kpi.domain.apps.requests
{
    public class Request
    {
        public long id { get; set; }

        public string? name { get; set; }

        public string? company { get; set; }

        public long companyId { get; set; }

        public string? contact { get; set; }

        public string? contactId { get; set; }

        public string? status { get; set; }

    }
}
