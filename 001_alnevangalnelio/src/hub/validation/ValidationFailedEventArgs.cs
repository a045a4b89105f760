/*
 * Event arguments that carry one Validation, set at construction and read back through
 * Validation().
 */
using System;
namespace alnevan.galnelio.hub.validation;

public class ValidationFailedEventArgs : EventArgs
{
	private Validation _validation;

	public Validation Validation()
	{
		return _validation;
	}

	public ValidationFailedEventArgs(Validation validation)
	{
		_validation = validation;
	}
}
