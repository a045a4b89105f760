/*
 * Directive source whose only feature is the root name EntityEvent; the new modifier on Names
 * hides any inherited Names, and the second constructor wraps loaded properties.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public class EntityEventDirectiveSource : DirectiveSource
    {
        new public static class Names
        {
            public const string EntityEvent = "EntityEvent";
        }

        public EntityEventDirectiveSource() : base( Names.EntityEvent ) { }
        public EntityEventDirectiveSource(PropertyCollection properties) : base( properties ) { }
    }
}
