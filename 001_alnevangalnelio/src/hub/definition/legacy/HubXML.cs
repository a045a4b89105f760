/*
 * Holds XML name strings built with nameof, so each value equals its identifier; Name, Actor,
 * Commands and Operations recur with identical text in the operation classes.
 */
namespace alnevan.galnelio.hub.definition.legacy;

public static class HubXML
{
    public const string Command = nameof(Command);

    public const string Commands = nameof(Commands);

    public const string Label = nameof(Label);

    public const string Name = nameof(Name);

    public const string Attribute = nameof(Attribute);

    public const string Actor = nameof(Actor);

    public const string Operations = nameof(Operations);

    public const string VisibleWhen = nameof(VisibleWhen);
}
