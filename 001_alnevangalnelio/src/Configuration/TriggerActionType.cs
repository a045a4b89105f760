/*
 * Combinable action bits; for example, Save | Copy is 1 + 8 = 9.
 */
using System;

namespace alnevan.galnelio.configuration
{
	[Flags]
	public enum TriggerActionType
	{
		Default = 0,
		Save = (1 << 0),
		Import = (1 << 1),
		Process = (1 << 2),
		Copy = (1 << 3),
		Inflow = (1 << 4),
	}
}
