/*
 * Pairs an exception with an error message whose Detail is the exception's Message text.
 */
using System;

namespace alnevan.galnelio.message
{
	public class ExceptionErrorMessage : ErrorMessage
	{
		public Exception Exception { get; protected set; }

		public ExceptionErrorMessage(Exception exception)
			: base(exception.Message)
		{
			Exception = exception;
		}
	}
}
