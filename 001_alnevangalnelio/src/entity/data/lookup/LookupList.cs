/*
 * Describes a named lookup list and its values, and converts it between shapes: the hub view model
 * built by ToHubViewLookupList, the generic EntityData record built by ToEntityData, and back
 * again via FromEntityData. XML goes through the LookupListLoader named in the Loader attribute.
 * Values and AttributeGroups are created lazily, so reading them never yields null. The copy
 * constructor either carries entity keys over to the list and every value, or gives each a freshly
 * constructed key.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.attributegroup;
using alnevan.galnelio.entity.data.lookup.loader;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.view;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.entity.data.lookup
{
    [Loader(typeof(LookupListLoader))]
    public class LookupList : AppResourceBase
    {
        private AttributeGroupCollection _attributeGroups = null;
        public AttributeGroupCollection AttributeGroups
        {
            get 
            {
                // A null field, including one left by the setter, is replaced with a new empty
                // collection. Its name, LookupList.AttributeGroups, is the element name
                // LookupListLoader reads attribute groups from.
                if (_attributeGroups == null) 
                {
                    _attributeGroups = new AttributeGroupCollection("LookupList.AttributeGroups");
                }

                return _attributeGroups; 
            }
            set { _attributeGroups = value; }
        }

        /// <summary>
        /// <br/>The application name that this LookupList belongs to. 
        /// <br/>An application name is one of the values returned from the ApplicationManager.Applications command.
        /// </summary>
        public string AppName { get; set; }
        public EntityKey Key { get; set; }
        /// <summary>
        /// <br/>Indicates if the lookup list has been disabled in configuration.
        /// </summary>
        public bool ConfigurationDisabled { get; set; }
        /// <summary>
        /// <br/>User supplied description of what this LookupList contains.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Cultured or translated display value for this lookup.
        /// </summary>
        public string Label { get; set; }
        public LookupListValue SelectedValue { get; set; }

        private List<LookupListValue> _values = null;
        /// <summary>
        /// Collection of the values contained in this LookupList.
        /// </summary>
        public List<LookupListValue> Values 
        {
            get 
            {
                // Uses the same lazy pattern, so callers can Add to Values without a null check.
                if (_values == null) 
                {
                    _values = new List<LookupListValue>();
                }

                return _values;
            }  
            set { _values = value; }
        }

        /// <summary>
        /// LookupLists can define their child relationship by ChildLevels. 
        /// If ChildLevels is set to 1, only LookupListValues with Level 1 will have 
        /// their full information and LookupTableValues with Level 2 will only have 
        /// their key field information.
        /// </summary>
        public int ChildLevels { get; set; }

        /// <summary>
        /// LookupLists can have a scope that defines how it can be used to populate values.
        /// </summary>
        public LookupListScope Scope { get; set; }

        /// <summary>
        /// Determines if the lookup is dynamic, meaning it's values will be replaced with
        /// a new lookup when different parameters are used to fetch the lookup values.
        /// </summary>
        public bool? IsDynamic { get; set; }

        public LookupList()
        {
            Key = new EntityKey();
        }

        public LookupList(LookupList lookupList, bool copyKeys): base(lookupList)
        {
            AppName = lookupList.AppName;
            // With copyKeys false, or a null source key, the copy gets a new EntityKey instead of
            // a copy of the source's key.
            Key = copyKeys && lookupList.Key != null ? new EntityKey(lookupList.Key) : new EntityKey();
            this.Description = lookupList.Description;
            this.ConfigurationDisabled = lookupList.ConfigurationDisabled;
            this.Label = lookupList.Label;
            Name = lookupList.Name;
            Scope = lookupList.Scope;
            IsDynamic = lookupList.IsDynamic;
            // Reads the backing field rather than Values, so copying does not create an empty list
            // on the source. Each value is copied with the same copyKeys choice. If the source
            // never had values, the copy's field stays null.
            if (lookupList?._values != null)
            {
                _values = new List<LookupListValue>();
                foreach (LookupListValue value in lookupList._values)
                {
                    _values.Add(new LookupListValue(value, copyKeys));
                }
            }
            this.ChildLevels = lookupList.ChildLevels;

            // Attribute groups are cloned only when the source field exists and has at least one
            // entry. Otherwise the copy's field stays null, and its getter creates an empty
            // collection later.
            if (lookupList._attributeGroups?.Count() > 0)
            {
                _attributeGroups = new AttributeGroupCollection(lookupList.AttributeGroups.Properties.Clone());
            }
        }

        public alnevan.galnelio.hub.view.LookupList ToHubViewLookupList(alnevan.galnelio.culture.ICulturize culturizer, bool includeValues = true)
        {
            // appName comes from Name and scopes every Culturize call below. A blank or whitespace
            // Label shows the untranslated Name instead.
            string appName = ObjectNameHelper.GetAppNameFromRefValue(Name);
            string culturedDisplay = Name;
            if (!string.IsNullOrWhiteSpace(this.Label))
            {
                culturedDisplay = culturizer.Culturize(appName, this.Label);
            }

            alnevan.galnelio.hub.view.LookupList lookupListView = new alnevan.galnelio.hub.view.LookupList().Name(this.Name).Label(culturedDisplay).IsDynamic(IsDynamic).Scope(Scope).ConfigurationDisabled(ConfigurationDisabled);

            if (!includeValues) { return lookupListView; }

            foreach (var value in this.Values)
            {
                culturedDisplay = value.Value;
                // A value with a null or empty Label displays its raw Value. Otherwise its Label
                // is culturized under the same appName.
                if (!String.IsNullOrEmpty(value.Label))
                {
                    culturedDisplay = culturizer.Culturize(appName, value.Label);
                }
                alnevan.galnelio.hub.view.LookupListValue valueView = new alnevan.galnelio.hub.view.LookupListValue()
                    .KeyField(value.KeyField).DisplayOrder((int)value.DisplayOrder).Value(value.Value)
                    .ParentValue(value.ParentValue).Label(culturedDisplay);

                lookupListView.Value(valueView);
            }

            return lookupListView;
        }

        public EntityData ToEntityData(bool includeValues = true, int? maxValues = null)
        {
            // A null Key yields a null DomainKey and an Id and PartitionId of 0. Scope is stored
            // as its enum name, which FromEntityData parses back.
            EntityData lookupList = new EntityData("alnevan_Core.alnevan_LookupList")
                 .DomainKey(Key?.DomainKey).Id(Key?.Id ?? 0).PartitionId(Key?.PartitionId ?? 0)
                .String("Name", Name)
                .String("Label", Label)
                .String("AppName", AppName)
                .String("Description", Description)
                .String("Scope", Scope.ToString())
                .Boolean("ConfigurationDisabled", ConfigurationDisabled)
                .Boolean("IsDynamic", IsDynamic);

            if (includeValues)
            {
                // Values are sorted by ascending DisplayOrder, with ties keeping list order, and
                // capped at maxValues; a null cap includes all of them. For example, orders 3, 1,
                // 2, 5, 4 with maxValues 2 yield the values ordered 1 and 2.
                var valuesToInclude = Values.OrderBy((v) => v.DisplayOrder).Take(maxValues ?? Values.Count);
                foreach (var value in valuesToInclude)
                {
                    // Each value record holds the list record under LookupList while the list
                    // collects it under Values, so the two records refer to each other.
                    EntityData lookupListValue = value.ToEntityData(lookupList);
                    lookupList.Add("Values", lookupListValue);
                }
            }

            return lookupList;
        }

        /// <summary>
        /// Returns null for null input. Only list-level attributes are read, so Values stays empty
        /// and ChildLevels stays 0. Callers that need values can build them with
        /// LookupListValue.FromEntityData.
        /// </summary>
        public static LookupList FromEntityData(EntityData entityData)
        {
            if (entityData == null) { return null; }

            // A missing or blank Scope becomes LookupListScope.Default. Any other text goes to
            // Enum.Parse, which throws ArgumentException when it matches no member.
            var scopeString = entityData.String("Scope");
            var lookupList = new LookupList
            {
                Key = new EntityKey(entityData),
                AppName = entityData.String("AppName"),
                Name = entityData.String("Name"),
                Label = entityData.String("Label"),
                Description = entityData.String("Description"),
                ConfigurationDisabled = entityData.BooleanOrDefault("ConfigurationDisabled", false),
                IsDynamic = entityData.BooleanOrNull("IsDynamic"),
                Scope = string.IsNullOrWhiteSpace(scopeString) ? LookupListScope.Default : (LookupListScope)Enum.Parse(typeof(LookupListScope), scopeString)
            };

            return lookupList;
        }
    }
    
    /// <summary>
    /// Holds the attribute names of the lookup list records; each matches the literal used in
    /// ToEntityData and FromEntityData.
    /// </summary>
    public static class LookupListAttribute 
    {
        public const string AppName = "AppName";
        public const string Name = "Name";
        public const string Label = "Label";
        public const string Description = "Description";
        public const string Scope = "Scope";
        public const string IsDynamic = "IsDynamic";
        public const string ConfigurationDisabled = "ConfigurationDisabled";
        public const string Values = "Values";

        /// <summary>
        /// All holds seven of the eight names; Values, the child collection, is not among them.
        /// </summary>
        public static string[] All = new[] {
            AppName, Name, Label, Description, ConfigurationDisabled, Scope, IsDynamic
        };
    }
}
