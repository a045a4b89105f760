/*
 * Describes a lift for a query: an entity definition, a source path, a target path and a mode.
 * Each value is read and written directly in the property collection, so nothing is cached.
 * Bindable marks the getters for data binding, and the entity def and path getters also carry
 * editor attributes.
 */
using alnevan.galnelio.hub.definition.visual;
using alnevan.galnelio.property;
using alnevan.galnelio.resourcebuilder.attribute;
using System.ComponentModel;

namespace alnevan.galnelio.hub.query
{
    [Bindable(true)]
    public class QueryLift : Propertied
    {
        private static class Names
        {
            public const string Lift = "Lift";
            public const string EntityDef = "EntityDef";
            public const string ToPath = "ToPath";
            public const string FromPath = "FromPath";
            public const string LiftMode = "LiftMode";
        }

        [Bindable(true)]
        [EntityDefEditor(true, true)]
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public QueryLift EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string ToPath()
        {
            return Properties.String(Names.ToPath);
        }

        public QueryLift ToPath(string toPath)
        {
            Properties.String(Names.ToPath, toPath);
            return this;
        }

        [Bindable(true)]
        [PathEditor]
        public string FromPath()
        {
            return Properties.String(Names.FromPath);
        }

        public QueryLift FromPath(string fromPath)
        {
            Properties.String(Names.FromPath, fromPath);
            return this;
        }

        [Bindable(true)]
        public QueryLiftMode LiftMode()
        {
            // An unset mode reads as QueryLiftMode.Default.
            return Properties.EnumOrDefault(Names.LiftMode, QueryLiftMode.Default);
        }

        public QueryLift LiftMode(QueryLiftMode liftMode)
        {
            Properties.Enum(Names.LiftMode, liftMode);
            return this;
        }

        /// <summary>
        /// The parameterless form roots the collection as Lift, the same key QueryEvent uses when
        /// it stores a lift as a child.
        /// </summary>
        public QueryLift() : base(QueryLift.Names.Lift)
        {
        }

        public QueryLift(PropertyCollection properties) : base(properties)
        {
        }
    }
}
