/*
 * Reuse bit flags: Default 0, then 1, 2, 4 and 8; for example Conditional | ParameterMatch is 12.
 */
using System;

namespace alnevan.galnelio.ui
{
    [Flags]
    public enum ReuseMode
    {
		Default = 0,
        Always = 1,
        Never = 2,
		Conditional = 4,
		ParameterMatch = 8
	}
}
