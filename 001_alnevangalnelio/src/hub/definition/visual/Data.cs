/*
 * Defines a visual that holds only a path, stored under "Path". It implements IPathed, so callers
 * can assign that path through SetPath without using the fluent setter.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.definition.visual
{
    [Bindable(true)]
    public class Data : Visual<Data>, IPathed
    {
        public override string Type
        {
            get
            {
                return "Data";
            }
        }

        [Bindable(true)]
        [PathEditor]
        public string Path()
        {
            return Properties.String("Path");
        }

        public Data Path(string path)
        {
            Properties.String("Path", path);
            return this;
        }

        /// <summary>
        /// Returns nothing and delegates to the fluent setter, so both routes write the same "Path"
        /// key.
        /// </summary>
        public void SetPath(string path)
        {
            Path(path);
        }

        public Data() : base("Data") { }
        public Data(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// The body is empty, so calling it with any entity definitions leaves this visual
        /// unchanged.
        /// </summary>
        public void Datatize(EntityDef entityDef, EntityDefAttribute entityDefAttribute, EntityDef entityDefAttributeEntityDef)
        {
        }

        private static class Names
        {
            public const string Data = "Data";
            public const string Path = "Path";
        }
    }
}
