/*
 * Owns one SignalR hub connection that sends a SessionToken header, creates hub proxies on it and
 * keeps it connected. Start subscribes to the connection's Closed event and then triggers the
 * first connect by hand. Each close starts a loop that calls Start again every five seconds until
 * it succeeds or Stop cancels it. Stop unsubscribes first so that its own shutdown does not start
 * a reconnect.
 */
using Microsoft.AspNet.SignalR.Client;

using System;
using System.Threading;
using System.Threading.Tasks;

namespace alnevan.galnelio.eventing
{
	public sealed class EventingManager
	{
		#region Fields

		private HubConnection _connection;

		private CancellationTokenSource _tokenSource;
		private bool _isConnecting;

		#endregion

		#region Properties

		public bool IsConnecting => _connection.State == ConnectionState.Connecting || _connection.State == ConnectionState.Reconnecting;
		public bool IsConnected => _connection.State == ConnectionState.Connected;
		public bool IsDisconnected => _connection.State == ConnectionState.Disconnected;

		#endregion

		#region Construction

		public EventingManager(string url, string token)
		{
			_connection = new HubConnection(url);
			_connection.Headers.Add("SessionToken", token);
		}

		#endregion

		#region Control

		public void Start()
		{
			_connection.Closed += OnConnectionClosed;
			OnConnectionClosed();
		}

		public void Stop()
		{
			_connection.Closed -= OnConnectionClosed;
			_tokenSource?.Cancel();
			_connection.Stop();
		}

		/// <summary>
		/// The SignalR client only allows creating hub proxies while the connection is
		/// disconnected, so call this before Start.
		/// </summary>
		public T GetProxy<T>() where T : EventingProxy, new()
		{
			var proxy = new T();

			proxy.SetProxy(_connection.CreateHubProxy(proxy.ProxyName));

			return proxy;
		}

		#endregion

		#region Connecting

		private void OnConnectionClosed()
		{
			// Stops a Closed event raised during a retry from starting a second loop next to the
			// running one.
			if (_isConnecting)
			{
				return;
			}

			// Not awaited: the caller returns at once while the connect loop runs in the
			// background.
			OnConnectionClosedAsync();
		}

		private async Task OnConnectionClosedAsync()
		{
			try
			{
				_tokenSource = new CancellationTokenSource();
				await ConnectWithRetry(_tokenSource.Token);
			}
			catch
			{
				// Consume all exceptions
				// This is OK because there may be nothing we can do
			}
			finally
			{
				_tokenSource = null;
			}
		}

		private async Task ConnectWithRetry(CancellationToken token)
		{
			try
			{
				while (!(token.IsCancellationRequested))
				{
					_isConnecting = true;
					try
					{
						// Returns on the first successful start; a failure is swallowed and
						// retried after five seconds.
						await _connection.Start();
						return;
					}
					catch (Exception)
					{
						// Consume all exceptions from inner connection
						// Connection retains the "Disconnected" state and this procedure will retry
						await Task.Delay(5000);
					}
				}

			}
			finally
			{
				_isConnecting = false;
			}
		}

		#endregion
	}
}
