/*
 * Whether a working-set hub step persists or runs its step inflow.
 */
using System;

namespace alnevan.galnelio.inflow
{
    [Serializable]
    public enum WorkingSetEntryHubStepInflowBehavior
    {
        Persist,
        ExecuteStepInflow
    }
}
