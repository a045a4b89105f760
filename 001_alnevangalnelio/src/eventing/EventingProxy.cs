/*
 * Base for typed hub proxies. The hub name is the class name with "Proxy" replaced by "Hub", and
 * SetProxy configures the hub's JSON serializer before calling OnProxyReady so subclasses can
 * register their handlers.
 */
using Microsoft.AspNet.SignalR.Client;

using Newtonsoft.Json;

using alnevan.galnelio.service;

namespace alnevan.galnelio.eventing
{
	public abstract class EventingProxy
	{
		#region Properties

		internal virtual string ProxyName => GetType().Name.Replace("Proxy", "Hub");
		protected IHubProxy Proxy { get; private set; }

		#endregion

		#region From EventProxy:

		protected virtual void OnProxyReady()
		{ }

		#endregion

		#region Initialization

		internal void SetProxy(IHubProxy proxy)
		{
			proxy.JsonSerializer.TypeNameHandling = TypeNameHandling.Auto;
			proxy.JsonSerializer.SerializationBinder = AsyncServiceCall.JsonSettings.SerializationBinder;
			// A null MaxDepth removes Json.NET's limit on nesting depth.
			proxy.JsonSerializer.MaxDepth = null;

			Proxy = proxy;

			OnProxyReady();
		}

		#endregion
	}
}
