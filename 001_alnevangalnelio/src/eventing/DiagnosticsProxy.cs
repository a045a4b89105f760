/*
 * Client proxy for the diagnostics hub that raises the Begin and End events whenever the hub calls
 * OnBegin and OnEnd. Its hub name, taken from EventingProxy, is DiagnosticsHub.
 */
using alnevan.galnelio.eventing.model;
using Microsoft.AspNet.SignalR.Client;

using System;

namespace alnevan.galnelio.eventing
{
	public sealed class DiagnosticsProxy : EventingProxy
	{
		#region Events, Delegates and Exceptions

		public event EventHandler<BeginEventInfo> Begin;

		public event EventHandler<EventInfo> End;

		#endregion

		#region From EventingProxy:

		protected override void OnProxyReady()
		{
			// The handlers are registered under the method names OnBegin and OnEnd, so the server
			// must call exactly those names.
			Proxy.On<BeginEventInfo>(nameof(OnBegin), OnBegin);
			Proxy.On<EventInfo>(nameof(OnEnd), OnEnd);

			base.OnProxyReady();
		}

		#endregion

		#region Event Handling

		private void OnBegin(BeginEventInfo beginInfo)
		{
			Begin?.Invoke(this, beginInfo);
		}

		private void OnEnd(EventInfo eventInfo)
		{
			End?.Invoke(this, eventInfo);
		}

		#endregion
	}
}
