/*
 * A base directive that adds a Path string to the Use value it inherits. The getter is bound to a
 * path editor, and the setter returns this type for chaining.
 */
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.entityflow
{
    public abstract class EntityFlowActionPathedDirective : EntityFlowActionDirective
	{
        private static class Names
        {
            public const string Path = "Path";
        }

        public EntityFlowActionPathedDirective(string name) : base(name) { }
        public EntityFlowActionPathedDirective(PropertyCollection properties) : base(properties) { }

        [PathEditor]
        [Bindable(true)]
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public EntityFlowActionPathedDirective Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }
    }
}
