/*
 * Output formats for a field; Default is zero, the unset value.
 */
using System;

namespace alnevan.galnelio.configuration
{
	public enum FieldOutputType
	{
		Default,
		Currency,
		Date,
        DateTime,
		Time
	}
}
