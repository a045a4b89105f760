/*
 * Inflow commands: run, or fetch one or all definitions.
 */
using System;

namespace alnevan.galnelio.inflow
{
    [Serializable]
    public enum InflowCommand
    {
        Run,
        GetDef,
        GetDefs
    }
}
