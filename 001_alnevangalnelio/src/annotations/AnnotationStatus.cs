/*
 * Annotation states with explicit values: Open 0, Closed 1, NA 2.
 */
namespace alnevan.galnelio.annotations;

public enum AnnotationStatus
{
    Open = 0,
    Closed = 1,
    NA = 2
}
