/*
 * Four time difference units; Default is zero, Seconds is three.
 */
namespace alnevan.galnelio.hub.directive.variable;

public enum TimeDiffUnitType
{
    Default,

    Hours,

    Minutes,

    Seconds
}
