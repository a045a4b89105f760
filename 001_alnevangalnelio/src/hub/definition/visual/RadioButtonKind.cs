/*
 * Four kinds; Default is zero, then No, NotApplicable and Yes.
 */
namespace alnevan.galnelio.hub.definition.visual;

public enum RadioButtonKind
{
    Default,

    No,

    NotApplicable,

    Yes
}
