/*
 * One entry of a delete cascade, holding an entity definition name, an attribute name and an
 * Optional flag as plain values under "EntityDef", "Attribute" and "Optional".
 * DeleteCascadeInfoCollection rebuilds entries from stored properties through the second
 * constructor.
 */
using System;

namespace alnevan.galnelio.hub.delete;

using alnevan.galnelio.property;

    public class DeleteCascadeInfo : Propertied
    {
        public String EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        public DeleteCascadeInfo EntityDef(String attribute)
        {
            Properties.String(Names.EntityDef, attribute);
            return this;
        }

        public String Attribute()
        {
            return Properties.String(Names.Attribute);
        }

        public DeleteCascadeInfo Attribute(String attribute)
        {
            Properties.String(Names.Attribute, attribute);
            return this;
        }

        public Boolean Optional()
        {
            // Optional reads as true unless false has been stored explicitly; the trailing ?? true
            // also turns a null result into true.
            return Properties.BoolOrDefault(Names.Optional, true) ?? true;
        }

        public DeleteCascadeInfo Optional(Boolean optional)
        {
            Properties.Bool(Names.Optional, optional);
            return this;
        }

        public DeleteCascadeInfo()
            : base(Names.DeleteCascadeInfo)
        {}

        public DeleteCascadeInfo(PropertyCollection properties)
            : base(properties)
        {}
        
        private class Names
        {
            public const string DeleteCascadeInfo = "DeleteCascadeInfo";
            public const string EntityDef = "EntityDef";
            public const string Attribute = "Attribute";
            public const string Optional = "Optional";
        }
    }
