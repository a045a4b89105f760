/*
 * Upload failure exception carrying only a message, with no inner exception.
 */
using System;

namespace alnevan.galnelio.file
{
	public class FileUploadException : Exception
	{
		public FileUploadException(string message) : base(message)
		{
		}
	}
}
