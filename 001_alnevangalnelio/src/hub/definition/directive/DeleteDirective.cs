/*
 * Holds a delete directive's entities expression and nullable remove-all-links flag, both stored
 * directly in the directive's properties with setters that chain.
 */
using System.ComponentModel;

using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;

namespace alnevan.galnelio.hub.definition.directive
{
    [Bindable(true)]
    public class DeleteDirective : Directive
    {
        private static class Names
        {
            public const string Delete = "Delete";
            public const string Entities = "Entities";
            public const string RemoveAllLinks = "RemoveAllLinks";
        }

        public DeleteDirective()
            : base(Names.Delete)
        {
        }

        public DeleteDirective(PropertyCollection properties)
            : base(properties)
        {
        }

        [Bindable(true)]
        public bool? RemoveAllLinks()
        {
            // Unlike Disabled, no default is passed and the result stays bool?, and the setter can
            // also store null.
            return Properties.BoolOrDefault(Names.RemoveAllLinks);
        }

        public DeleteDirective RemoveAllLinks(bool? removeAllLinks)
        {
            Properties.Bool(Names.RemoveAllLinks, removeAllLinks);

            return this;
        }

        [Bindable(true), ExpressionEditor]
        public string Entities()
        {
            // The expression text is stored and returned unchanged; this class does not evaluate
            // it.
            return Properties.String(Names.Entities);
        }

        public DeleteDirective Entities(string entities)
        {
            Properties.String(Names.Entities, entities);
            return this;
        }
    }
}
