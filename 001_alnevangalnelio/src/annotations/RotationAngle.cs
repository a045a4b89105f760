/*
 * Rotation angles r0 to r270, with enum values 0 to 3 in order.
 */
namespace alnevan.galnelio.annotations;

public enum RotationAngle
{
    r0,
    r90,
    r180,
    r270
}
