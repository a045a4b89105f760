using alnevan.galnelio.common;
using alnevan.galnelio.controller;

namespace alnevan.galnelio.error
{
	/// <summary>
	/// Controller for Platform Error Library
	/// </summary>
	internal class ErrorController
	{
	}
}
