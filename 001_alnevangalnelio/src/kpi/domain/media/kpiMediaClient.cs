/*
 * Builds viewer URLs for media items. Each method fills a route template with the values it is
 * given and returns the text from CreateServiceCall(...).CreateUrl(). Embedded views put both the
 * media type and the id into the path, and PDF ids are encoded first. Wistia and Vimeo views take
 * only their provider id.
 */
using System;
using System.Text;

namespace alnevan.galnelio.kpi.domain.media
{
    public class kpiMediaClient : kpiClient
	{
		public kpiMediaClient(kpiClient parent) : base(parent)
		{ }

        public string CreateEmbeddedViewUrl(string type, string mediaId)
        {
            kpiRoute routeHandler = CreateDefaultRoute("v1/domain/{domainKey}/media/video/view/{type}/{mediaId}");

            routeHandler.AddRouteValue("type", type);
            // The match ignores case, so "PDF" and "Pdf" both take this branch. A null type gives
            // null, fails the comparison and falls to the else branch.
            if (type?.ToLower() == "pdf")
            {
                // A null id becomes an empty string before encoding. For example, mediaId "a"
                // gives the byte 0x61 and the route value "YQ==". Other types pass the id through
                // unchanged.
                var bytes = Encoding.UTF8.GetBytes(mediaId??"");
                routeHandler.AddRouteValue("mediaId", Convert.ToBase64String(bytes));
            }
            else
            {
                routeHandler.AddRouteValue("mediaId", mediaId);
            }
            

            return CreateServiceCall(routeHandler).CreateUrl();
        }

        public string CreateWistiaViewUrl(string wistiaId)
        {
            kpiRoute routeHandler = CreateDefaultRoute("v1/domain/{domainKey}/media/wistia/view/{wistiaId}");

            routeHandler.AddRouteValue("wistiaId", wistiaId);
            return CreateServiceCall(routeHandler).CreateUrl();
        }
        public string CreateVimeoViewUrl(string vimeoId)
        {
            kpiRoute routeHandler = CreateDefaultRoute("v1/domain/{domainKey}/media/vimeo/view/{vimeoId}");
            routeHandler.AddRouteValue("vimeoId", vimeoId);

            return CreateServiceCall(routeHandler).CreateUrl();
        }
    }
}
