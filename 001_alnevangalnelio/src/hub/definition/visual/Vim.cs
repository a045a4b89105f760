/*
 * Defines a field that stores one static model URI string in its property collection, with a
 * fluent setter that returns the instance.
 */
using System.ComponentModel;
using alnevan.galnelio.resourcebuilder.attribute;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Vim : Field<Vim>
    {
        public override string Type
        {
            // Type reports the literal "VIM", while the constructor passes Names.VIM, whose value
            // is "Vim", to the base.
            get { return "VIM"; }
        }

        [Bindable(true)]
        public string StaticModelUri()
        {
          return Properties.String(Names.StaticModelUri);
        }

        public Vim StaticModelUri(string staticModelUri)
        {
          Properties.String(Names.StaticModelUri, staticModelUri);
          return this;
        }

        public Vim() : base(Names.VIM)
        {
        }

        public Vim(PropertyCollection properties) : base(properties)
        {
        }

        private static class Names
        {
            public const string VIM = "Vim";
            public const string StaticModelUri = "StaticModelUri";
        }
    }
}
