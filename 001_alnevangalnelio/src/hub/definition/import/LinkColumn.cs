/*
 * An ImportColumn variant that adds string settings for a linked entity definition, its pattern
 * and key paths, a linked sheet name, a relation type and a collection-handling mode. Enum
 * settings are stored as their names and parsed back through EnumHelper. FullPath joins the
 * column's attribute name with the key path when one is set.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.import
{
    public class LinkColumn : ImportColumn
    {
        public static class Names
        {
            public const string CollectionHandling = nameof(CollectionHandling);
            public const string Link = nameof(Link);
            public const string LinkedEntityDef = nameof(LinkedEntityDef);
            public const string LinkedEntityDefPattern = nameof(LinkedEntityDefPattern);
            public const string LinkedEntityDefKeyPath = nameof(LinkedEntityDefKeyPath);
            public const string LinkedEntityDefKeyValuePath = nameof(LinkedEntityDefKeyValuePath);
            public const string LinkedEntityDefAttributeName = nameof(LinkedEntityDefAttributeName);
            public const string LinkedSheetName = nameof(LinkedSheetName);
            public const string LinkRelation = nameof(LinkRelation);
        }

        public virtual CollectionHandlingMethod CollectionHandling()
        {
            // The value is stored as the enum name, and EnumHelper.ParseOrDefault turns the stored
            // text back into a CollectionHandlingMethod.
            return utility.EnumHelper<CollectionHandlingMethod>.ParseOrDefault(Properties.String(Names.CollectionHandling));
        }

        /// <summary>
        /// This setter returns the base ImportColumn type, unlike the other setters here, so a
        /// chained call after it reaches only ImportColumn members.
        /// </summary>
        public virtual ImportColumn CollectionHandling(CollectionHandlingMethod value)
        {
            Properties.String(Names.CollectionHandling, value.ToString());
            return this;
        }

        public string LinkedEntityDef()
        {
            return Properties.String(Names.LinkedEntityDef);
        }

        public LinkColumn LinkedEntityDef(string name)
        {
            Properties.String(Names.LinkedEntityDef, name);
            return this;
        }

        public string LinkedEntityDefPattern()
        {
            return Properties.String(Names.LinkedEntityDefPattern);
        }

        public LinkColumn LinkedEntityDefPattern(string name)
        {
            Properties.String(Names.LinkedEntityDefPattern, name);
            return this;
        }

        public string LinkedEntityDefKeyPath()
        {
            // Falls back to the LinkedEntityDefAttributeName key when no key path is stored, so
            // data that has only the attribute-name key still yields a path.
            return Properties.String(Names.LinkedEntityDefKeyPath) ?? Properties.String(Names.LinkedEntityDefAttributeName);
        }

        public LinkColumn LinkedEntityDefKeyPath(string path)
        {
            Properties.String(Names.LinkedEntityDefKeyPath, path);
            return this;
        }

        /// <summary>
        /// Writes under the key-path key, not under LinkedEntityDefAttributeName. As a result, the
        /// attribute-name key is only ever read, by the fallback in LinkedEntityDefKeyPath.
        /// </summary>
        public LinkColumn LinkedEntityDefAttributeName(string name)
        {
            Properties.String(Names.LinkedEntityDefKeyPath, name);
            return this;
        }


        public string LinkedSheetName()
        {
            return Properties.String(Names.LinkedSheetName);
        }

        public LinkColumn LinkedSheetName(string sheetName)
        {
            Properties.String(Names.LinkedSheetName, sheetName);
            return this;
        }
        
        public string LinkedEntityDefKeyValuePath()
        {
            return Properties.String(Names.LinkedEntityDefKeyValuePath);
        }

        public LinkColumn LinkedEntityDefKeyValuePath(string name)
        {
            Properties.String(Names.LinkedEntityDefKeyValuePath, name);
            return this;
        }

        public LinkColumnRelationType LinkRelation()
        {
            // Same pattern as CollectionHandling: the enum name is stored as text and parsed back
            // through EnumHelper.
            return utility.EnumHelper<LinkColumnRelationType>.ParseOrDefault(Properties.String(Names.LinkRelation));
        }

        public LinkColumn LinkRelation(LinkColumnRelationType value)
        {
            Properties.String(Names.LinkRelation, value.ToString());
            return this;
        }

        public override string FullPath()
        {
            // Null and empty key paths both count as unset. For example, attribute "Customer" with
            // key path "Code" gives "Customer.Code", and with no key path it gives "Customer".
            if (!String.IsNullOrEmpty(LinkedEntityDefKeyPath()))
            {
                return AttributeName() + "." + LinkedEntityDefKeyPath();
            }

            return AttributeName();
        }

        /// <summary>
        /// The default constructor names the collection "Link".
        /// </summary>
        public LinkColumn() : base(Names.Link)
        {
        }

        public LinkColumn(PropertyCollection properties) : base(properties)
        {
        }
    }
}
