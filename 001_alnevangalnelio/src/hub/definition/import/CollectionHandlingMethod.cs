/*
 * Two handling methods; JoinWithPipes is zero and so the default value.
 */
namespace alnevan.galnelio.hub.definition.import;

public enum CollectionHandlingMethod
{
    JoinWithPipes,

    SplitRows
}
