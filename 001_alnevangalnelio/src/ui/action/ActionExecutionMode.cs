/*
 * Action run modes marked as flags; Default is 0 and sets no bits.
 */
using System;

namespace alnevan.galnelio.ui.action
{
    [Flags]
    public enum ActionExecutionMode
    {
        Default = 0,
        Chained = 1,
        Parallel = 2,
        OnDestination
	}
}
