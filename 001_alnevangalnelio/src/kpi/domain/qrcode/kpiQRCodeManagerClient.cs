/*
 * Client for QR code operations under the project route: assigning codes, resolving a link,
 * generating codes and printing them to PDF. Each call carries its data differently. Assign posts
 * a kpiQRCodeInfo body with checkExisting in the path. Process puts the link in the path and posts
 * no body. GenerateCodes and PrintQRCodeToPDF send the entities string as the body, with the other
 * arguments as path segments. All but PrintQRCodeToPDF return the service call's task without
 * awaiting it.
 */
using System.Threading.Tasks;
using Task = System.Threading.Tasks.Task;
using System.IO;
using System;

namespace alnevan.galnelio.kpi.domain.qrcode
{
	public class kpiQRCodeManagerClient : kpiClient
	{
		public kpiQRCodeManagerClient(kpiDomainClient kpiDomainClient) : base(kpiDomainClient)
		{ }

		/// <summary>
		/// Assigns links to both Source and Property name combinations and saves to DB
		/// </summary>
		/// <param name="qrInfo"></param>
		/// <returns>bool</returns>
		public Task<bool> Assign(kpiQRCodeInfo qrInfo,bool checkExisting)
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/assign/{checkExisting}");
			// The bool is added as a path value, so the service reads it from the URL rather than
			// from the posted info.
			routeHandler.AddRouteValue("checkExisting", checkExisting);
			return CreateServiceCall(routeHandler).Post<bool, kpiQRCodeInfo>(qrInfo);
		}

		/// <summary>
		/// Gets code value and returns content
		/// </summary>
		/// <param name="link"></param>
		/// <returns>kpiQRCodeInfo</returns>
		
		public Task<kpiQRCodeInfo> Process(string link)
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/process/{link=link}");
			routeHandler.AddRouteValue("link", link);
			return CreateServiceCall(routeHandler).Post<kpiQRCodeInfo>();
		}

		/// <summary>
		/// Generates actual qr codes
		/// </summary>
		/// <param name="entities"></param>
		/// <param name="environment"></param>
		/// <param name="entityDef"></param>
		/// <returns></returns>

		public Task<string> GenerateCodes(string entities, string environment, string entityDef)
		{
			kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/gencode/{environment}/{entityDef}");
			routeHandler.AddRouteValue("environment", environment);
			routeHandler.AddRouteValue("entityDef", entityDef);
			// entities is the request body, while environment and entityDef fill the two path
			// segments.
			return CreateServiceCall(routeHandler).Post<string, string>(entities);
		}

        public async Task<Stream> PrintQRCodeToPDF(string entities, string environment, QRCodePrintLayout printlayout)
        {
            kpiRoute routeHandler = CreateDefaultRoute("v1/domains/{domainKey}/projects/{projectId}/QRCodeManager/printqrcodetopdf/{environment}/{printlayout}");
            routeHandler.AddRouteValue("environment", environment);
            // The layout is converted with ToString before it goes into the path.
            routeHandler.AddRouteValue("printlayout", printlayout.ToString());
            // Passes 240 as the second argument, as the project info calls do, and returns the
            // stream that GetStreamPost produces for the posted entities.
            return await CreateServiceCall(routeHandler,4 * 60).GetStreamPost(entities);
        }
    }
}
