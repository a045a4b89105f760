/*
 * Three rotation choices: counterclockwise, clockwise, or a 180-degree turn.
 */
namespace alnevan.galnelio.annotations;

public enum RotateDirection
{
    CounterClockWise,
    ClockWise,
    Rotate180
}
