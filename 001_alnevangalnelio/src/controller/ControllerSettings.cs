/*
 * Bundles what a controller needs to run commands: the service settings, whose Session it exposes,
 * an optional error handler, and a flag that makes ControllerBase skip its error handlers for
 * failed results. Every constructor chains to the three-argument one; when omitted, the handler
 * defaults to null and the flag to false.
 */
using alnevan.galnelio.service;
using alnevan.galnelio.session;

namespace alnevan.galnelio.controller
{
	public class ControllerSettings
	{
		public SessionInstance Session { get { return ServiceSettings.Session; } }
		public ServiceSettings ServiceSettings { get; protected set; }
		public ControllerErrorHandler ErrorHandler { get; protected set; }
		public bool SuppressDefaultErrorHandling { get; protected set; }

		public ControllerSettings(SessionInstance session) : this(new ServiceSettings(session)) { }

		public ControllerSettings(ServiceSettings serviceSettings) : this(serviceSettings, null) { }

		public ControllerSettings(ServiceSettings serviceSettings, ControllerErrorHandler errorHandler) : this(serviceSettings, errorHandler, false) { }

		/// <summary>
		/// Takes all three values from another instance, so that instance must not be null.
		/// </summary>
		public ControllerSettings(ControllerSettings controllerSettings) : this(controllerSettings.ServiceSettings, controllerSettings.ErrorHandler, controllerSettings.SuppressDefaultErrorHandling) { }

		public ControllerSettings(ServiceSettings serviceSettings, ControllerErrorHandler errorHandler, bool suppressDefaultErrorHandling)
		{
			// -----------------------------------------------------------------------------------------------------------------------------------
			ServiceSettings = serviceSettings;
			ErrorHandler = errorHandler;
			SuppressDefaultErrorHandling = suppressDefaultErrorHandling;
		}

		/// <summary>
		/// A one-way switch: nothing in this class sets the flag back to false.
		/// </summary>
		public void ForceSuppressDefaultErrorHandling()
		{
			SuppressDefaultErrorHandling = true;
		}
	}
}
