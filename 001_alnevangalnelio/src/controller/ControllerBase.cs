using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.service.save;
using alnevan.galnelio.service;

namespace alnevan.galnelio.controller
{
	/// <summary>
	/// Base for controllers: stamps each result with the controller state, runs error handling,
	/// then calls the caller's handler.
	/// </summary>
	public abstract class ControllerBase
	{
		protected ILogger _logger;

		public ControllerSettings Settings { get; protected set; }
		public ControllerState State { get; protected set; }
		public alnevan.galnelio.context.ContextParameterCollection ContextParameters { get; protected set; }

		protected ControllerBase(ControllerSettings controllerSettings, ControllerState state) : this(controllerSettings, state, null) { }

		protected ControllerBase(ControllerSettings controllerSettings, ControllerState state, alnevan.galnelio.context.ContextParameterCollection contextParameters)
		{
			// -----------------------------------------------------------------------------------------------------------------------------------
			Settings = controllerSettings;
			State = state;
			ContextParameters = contextParameters;

			// -----------------------------------------------------------------------------------------------------------------------------------
			string className = GetType().Name;
			// The logger is named after the concrete subclass, so entries show which controller
			// wrote them.
			_logger = Logger.Create(className);
		}

		protected void processResult(Result result, ResultHandler resultHandler = null)
		{
			// Set before any handler runs, so error handlers and result handlers both see the
			// caller's state.
			result.ControllerState = State;

			// Error handling runs before the caller's handler, and is skipped entirely when
			// suppression is on; the caller's handler still runs either way.
			if (! result.CompletedWithoutErrors && ! Settings.SuppressDefaultErrorHandling)
			{
				processErrorResult(result);
			}

			if (resultHandler != null)
			{
				resultHandler(result);
			}
		}

		protected void processExecuteResult(ExecuteResult result, ExecuteResultHandler resultHandler)
		{
			result.ControllerState = State;

			if (! result.CompletedWithoutErrors && ! Settings.SuppressDefaultErrorHandling)
			{
				processErrorResult(result);
			}

			if (resultHandler != null)
			{
				resultHandler(result);
			}
		}

		protected void processGetResult(GetResult result, GetResultHandler resultHandler)
		{
			result.ControllerState = State;

			if (! result.CompletedWithoutErrors && ! Settings.SuppressDefaultErrorHandling)
			{
				processErrorResult(result);
			}

			if (resultHandler != null)
			{
				resultHandler(result);
			}
		}

		protected void processCreateResult(SaveResult result, SaveResultHandler resultHandler)
		{
			result.ControllerState = State;

			if (! result.CompletedWithoutErrors && ! Settings.SuppressDefaultErrorHandling)
			{
				processErrorResult(result);
			}

			if (resultHandler != null)
			{
				resultHandler(result);
			}
		}

		protected void processDataResult<T>(DataResult<T> dataResult, DataResultHandler<T> dataResultHandler = null)
		{
			dataResult.ControllerState = State;

			if (! dataResult.CompletedWithoutErrors && ! Settings.SuppressDefaultErrorHandling)
			{ 
				processErrorResult(dataResult);
			}

			if (dataResultHandler != null)
			{
				dataResultHandler(dataResult);
			}
		}

		/// <summary>
		/// The local handler goes first; returning true stops the default handler, so both never
		/// run for one result.
		/// </summary>
		protected void processErrorResult(Result result)
		{
			bool errorHandled = false;

			// if there is a local error handler, invoke it
			if (Settings.ErrorHandler != null)
			{
				errorHandled = Settings.ErrorHandler(result);
			}

			// otherwise, if there is a default error handler, invoke it
			if (! errorHandled && Controller.DefaultErrorHandler != null)
			{
				Controller.DefaultErrorHandler(result);
			}
		}

		/// <summary>
		/// Builds a result from a service exception and sends it only to the error handlers; no
		/// result handler is called.
		/// </summary>
		protected void processServiceException(ServiceException ex)
		{
			bool errorHandled = false;
			// The summary always stays empty here; only the detail is filled.
			string errorSummary = "";
			string errorDetail = "";
			Result result;

			// parse the exception response, if it exists
			if (! string.IsNullOrEmpty(ex.Response))
			{
				// A body that is not a JSON object, such as plain text or an HTML error page, leaves
				// the wrapper null; the exception message, which carries that body, is the detail then.
				Dictionary<string, dynamic> resultWrapper = null;
				try
				{
					resultWrapper = Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(ex.Response);
				}
				catch (Newtonsoft.Json.JsonException)
				{
				}

				if (resultWrapper == null)
				{
					errorDetail = ex.Message;
				}
				else if (resultWrapper.ContainsKey("ExceptionMessage"))
				{
					// "ExceptionMessage" wins over "message" when both are present; if neither
					// exists the detail stays empty.
					errorDetail = resultWrapper["ExceptionMessage"].ToString();
				}
				else if (resultWrapper.ContainsKey("message"))
				{
					errorDetail = resultWrapper["message"].ToString();
				}
			}
			// otherwise, use what's in the exception message
			else
			{
				errorDetail = ex.Message;
			}

			// create a result to send to the client
			result = new Result(errorSummary, errorDetail);

			// if there is a local error handler, invoke it
			if (Settings.ErrorHandler != null)
			{
				errorHandled = Settings.ErrorHandler(result);
			}

			// otherwise, if there is a default error handler, invoke it
			if (! errorHandled && Controller.DefaultErrorHandler != null)
			{
				Controller.DefaultErrorHandler(result);
			}
		}
	}
}
