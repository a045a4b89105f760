/*
 * Holds navigation settings as three values in a property collection: a view entity path, a view
 * entity definition and a UseParentLink flag. Each value has a getter and a setter that returns
 * this for chaining. Keys come from the nested Names class.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entity
{
    public class EntityDefNavigate : Propertied
	{
        protected class Names
        {
            public const string Navigate = "Navigate";
            public const string ViewEntityPath = "ViewEntityPath";
            public const string ViewEntityDef = "ViewEntityDef";
            public const string UseParentLink = "UseParentLink";
        }

        public string ViewEntityPath() => Properties.String(Names.ViewEntityPath);
        public EntityDefNavigate ViewEntityPath(string viewEntityPath)
        {
            Properties.String(Names.ViewEntityPath, viewEntityPath);
            return this;
        }

        public string ViewEntityDef() => Properties.String(Names.ViewEntityDef);
        public EntityDefNavigate ViewEntityDef(string viewEntityDef)
        {
            Properties.String(Names.ViewEntityDef, viewEntityDef);
            return this;
        }

        /// <summary>
        /// Unlike the flag readers in the other entity classes, this one calls Properties.Bool
        /// without a fallback argument.
        /// </summary>
        public bool UseParentLink() => Properties.Bool(Names.UseParentLink);
        public EntityDefNavigate UseParentLink(bool useParentLink)
        {
            Properties.Bool(Names.UseParentLink, useParentLink);
            return this;
        }

        /// <summary>
        /// Builds the object from a name, while the other constructor wraps an existing
        /// PropertyCollection.
        /// </summary>
        public EntityDefNavigate(string name) : base(name)
        {
        }

        public EntityDefNavigate(PropertyCollection properties) : base(properties)
        {
        }
	}
}
