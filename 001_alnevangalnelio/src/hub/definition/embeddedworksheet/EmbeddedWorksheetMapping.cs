/*
 * Describes how a worksheet range is mapped. Range, Index and Indices are string entries, Options
 * and Match are nested objects cached in fields, and ItemsCondition and MapUntil are
 * single-condition slots, each held in its own ConditionCollection. Setters keep the cached
 * objects and the property store in step. onPropertiesSet rebuilds all four cached fields from
 * nested collections when their keys are present.
 */
using alnevan.galnelio.hub.condition;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace alnevan.galnelio.hub.definition.embeddedworksheet
{
    public class EmbeddedWorksheetMapping : property.Propertied
    {
        /// <summary>
        /// The name given to a mapping built with the parameterless constructor.
        /// </summary>
        private static class Names
        {
            public const string Worksheet = "Worksheet";
        }

        private EmbeddedWorksheetMappingOptions _options;
        private EmbeddedWorksheetMappingMatch _match;
        private ConditionCollection _itemsCondition;
        private ConditionCollection _mapUntilCondition;

        public EmbeddedWorksheetMapping() : base(Names.Worksheet) { }

        public EmbeddedWorksheetMapping(property.PropertyCollection properties) : base(properties) { }

        [Bindable(true)]
        public string Range()
        {
            return Properties.String(nameof(Range));
        }

        public EmbeddedWorksheetMapping Range(string rangeName)
        {
            Properties.String(nameof(Range), rangeName);
            return this;
        }

        [Bindable(true)]
        public string Index()
        {
            return Properties.String(nameof(Index));
        }

        public EmbeddedWorksheetMapping Index(string index)
        {
            Properties.String(nameof(Index), index);
            return this;
        }

        [Bindable(true)]
        public IEnumerable<string> Indices()
        {
            return Properties.Strings(nameof(Indices), false);
        }

        /// <summary>
        /// Writes the same Indices key as the sequence overload below. This one stores one string
        /// unchanged, and the getter reads the key back through Strings with the false flag.
        /// </summary>
        public EmbeddedWorksheetMapping Indices(string indices)
        {
            Properties.String(nameof(Indices), indices);
            return this;
        }

        public EmbeddedWorksheetMapping Indices(IEnumerable<string> indices)
        {
            Properties.Strings(nameof(Indices), indices, false);
            return this;
        }

        public EmbeddedWorksheetMappingOptions Options()
        {
            return _options;
        }

        /// <summary>
        /// The field is set before the property store, so a null argument clears the cached options
        /// and passes null for the Options key.
        /// </summary>
        public EmbeddedWorksheetMapping Options(EmbeddedWorksheetMappingOptions options)
        {
            _options = options;
            Properties.Properties(nameof(Options), options?.Properties);
            return this;
        }

        public EmbeddedWorksheetMappingMatch Match()
        {
            return _match;
        }

        public EmbeddedWorksheetMapping Match(EmbeddedWorksheetMappingMatch match)
        {
            _match = match;
            Properties.Properties(nameof(Match), match?.Properties);
            return this;
        }

        [Bindable(true)]
        public Condition ItemsCondition()
        {
            // The collection serves as a one-element slot. The getter returns its first condition,
            // or null when the collection was never created or has been emptied.
            return _itemsCondition?.FirstOrDefault();
        }

        /// <summary>
        /// Clears any existing condition first, so each call replaces the condition rather than
        /// adding another one. A null argument leaves an empty collection if one existed, and the
        /// collection is created under the ItemsCondition key only when a non-null condition
        /// arrives.
        /// </summary>
        public EmbeddedWorksheetMapping ItemsCondition(Condition itemsCondition)
        {
            _itemsCondition?.Clear();

            if (itemsCondition != null)
            {
                if (_itemsCondition == null)
                {
                    _itemsCondition = new ConditionCollection(Properties.New(nameof(ItemsCondition)));
                }

                _itemsCondition.Add(itemsCondition);
            }

            return this;
        }

        [Bindable(true)]
        public Condition MapUntil()
        {
            return _mapUntilCondition?.FirstOrDefault();
        }

        /// <summary>
        /// Follows the same replace-one rule as ItemsCondition, under the MapUntil key: the old
        /// condition is cleared, and the collection is created only for a non-null condition.
        /// </summary>
        public EmbeddedWorksheetMapping MapUntil(Condition condition)
        {
            _mapUntilCondition?.Clear();

            if (condition != null)
            {
                if (_mapUntilCondition == null)
                {
                    _mapUntilCondition = new ConditionCollection(Properties.New(nameof(MapUntil)));
                }

                _mapUntilCondition.Add(condition);
            }

            return this;
        }

        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            // Each of the four keys is read independently, and an absent key leaves its field as
            // it was.
            property.PropertyCollection optionsProperties = Properties.Properties(nameof(Options));
            if (optionsProperties != null)
            {
                _options = new EmbeddedWorksheetMappingOptions(optionsProperties);
            }

            property.PropertyCollection matchProperties = Properties.Properties(nameof(Match));
            if (matchProperties != null)
            {
                _match = new EmbeddedWorksheetMappingMatch(matchProperties);
            }

            property.PropertyCollection mapUntilProperties = Properties.Properties(nameof(MapUntil));
            if (mapUntilProperties != null)
            {
                _mapUntilCondition = new ConditionCollection(mapUntilProperties);
            }

            property.PropertyCollection itemsCondition = Properties.Properties(nameof(ItemsCondition));
            if (itemsCondition != null)
            {
                _itemsCondition = new ConditionCollection(itemsCondition);
            }
        }
    }
}
