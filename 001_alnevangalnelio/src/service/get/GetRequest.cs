/*
 * Holds one get call's identifier, context parameters, data source criteria and data source, and
 * turns itself into XML text by passing itself to a GetRequestLoader built with the caller's
 * session.
 */
using System;
using alnevan.galnelio.context;
using alnevan.galnelio.data;
using alnevan.galnelio.service.get.loader;
using alnevan.galnelio.session;

namespace alnevan.galnelio.service.get
{
    public class GetRequest : IRequest
    {
        public string Id { get; set; }
        public ContextParameterCollection ContextParameters { get; set; }
        public DataSourceCriteria Criteria { get; set; }
        public DataSource DataSource { get; set; }

        public GetRequest() : base()
        {
            // A new request gets a fresh GUID as its Id, and reading from XML replaces it with the
            // stored value.
            Id = System.Guid.NewGuid().ToString();
        }

        public String ToXml(SessionInstance session)
        {
            return new GetRequestLoader(session).CreateXml(this).ToString();
        }


    }
}
