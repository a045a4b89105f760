/*
 * Converts an EntityTransform to and from XML. createFromXml reads the transform's settings, an
 * optional Source and Target entity description, a platform script and an AttributeMap list of
 * items, and createXml writes the same structure back under the same names. Both methods first
 * hand the common resource fields to the base loader and then handle the transform-specific parts.
 * Each map item may carry its own platform script, block script, TransformWhen conditions,
 * auto-number settings and one default value of five possible kinds. One static BlockScriptLoader
 * is shared by every instance, while script-settings and condition loaders are created inside each
 * call.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.appresource;
using alnevan.galnelio.blockscript.loader;
using alnevan.galnelio.common;
using alnevan.galnelio.condition.loader;
using alnevan.galnelio.script.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.entity.loader
{
    public class EntityTransformLoader : AppResourceLoaderBase<EntityTransform>
    {
        /// <summary>
        /// Created once in the static constructor and shared by all instances; it reads and writes
        /// each map item's TransformBlockScript in both directions.
        /// </summary>
        private static BlockScriptLoader _blockScriptLoader;

        static EntityTransformLoader()
        {
            _blockScriptLoader = new BlockScriptLoader();
        }

        public EntityTransformLoader() : base("EntityTransform", "EntityTransforms") { }

        override protected void createFromXml( System.Xml.Linq.XElement entityTransformXml, EntityTransform entityTransform)
        {
            // Base fields are filled first, so the reads below only add transform-specific values
            // to what the base loader has already set.
            base.createFromXml(entityTransformXml, entityTransform);

            // The value name OneToManyGroupingAttribute differs from the property name
            // OneToManyGroupingElement; createXml writes under the same value name, so the two
            // methods must be changed together.
            entityTransform.OneToManyGroupingElement = entityTransformXml.GetString("OneToManyGroupingAttribute");
            // A missing SyncRemovedEnities value reads as true, the same default createXml passes
            // when writing it; the spelling of the name must stay identical in both methods for a
            // round trip.
            entityTransform.SyncRemovedEnities = entityTransformXml.GetBool("SyncRemovedEnities", true);
            // Cardinality is parsed from text, with ZeroToMany given as the default; createXml
            // writes it back with ToString, so the enum member names are what ends up stored in
            // the XML.
            entityTransform.Cardinality = EnumHelper<Cardinality>.Parse(entityTransformXml.GetString("Cardinality"), Cardinality.ZeroToMany);

            // Source and Target are optional child elements; when one is absent the property is
            // left as it was, and createXml likewise writes nothing for a null Source or Target.
            var sourceXml = entityTransformXml.Element("Source");
            if (sourceXml != null)
            {
                var source = new EntityTransformEntity
                {
                    EntityDef = sourceXml.GetString("EntityDef"),
                    Origin = sourceXml.GetEnum("Origin", EntityTransformEntityOrigin.Default)
                };
                entityTransform.Source = source;
            }

            var targetXml = entityTransformXml.Element("Target");
            if (targetXml != null)
            {
                // Target reads more than Source: AttributePrefix, DataSource, and
                // LoadEntityDefaults, which is parsed from text with True as the default.
                var target = new EntityTransformEntity
                {
                    EntityDef = targetXml.GetString("EntityDef"),
                    AttributePrefix = targetXml.GetString("AttributePrefix"),
                    DataSource = targetXml.GetString("DataSource"),
                    LoadEntityDefaults = EnumHelper<BooleanType>.Parse(targetXml.GetString("LoadEntityDefaults"),  BooleanType.True),
                    Origin = targetXml.GetEnum("Origin", EntityTransformEntityOrigin.Default),
                };
                entityTransform.Target = target;
            }

            // One ScriptSettingsLoader serves both the transform-level PlatformScript and each
            // item's PlatformScript below.
            var scriptSettingsLoader = new ScriptSettingsLoader();
            entityTransform.PlatformScript = scriptSettingsLoader.CreateFromParentXml(entityTransformXml, "PlatformScript", false);

            // Each Item child of AttributeMap becomes one EntityTransformAttributeMapItem,
            // appended in document order; entityTransform.AttributeMap must already be non-null
            // because items are added to it directly.
            var mapXml = entityTransformXml.Element("AttributeMap");
            if (mapXml != null)
            {
                foreach (var itemXml in mapXml.Elements("Item"))
                {
                    var map = new EntityTransformAttributeMapItem
                    {
                        SourceAttribute = itemXml.GetString("SourceAttribute"),
                        TargetAttribute = itemXml.GetString("TargetAttribute"),
                        Transform = itemXml.GetString("Transform"),
                        AttributeTemplate = itemXml.GetString("AttributeTemplate"),
                        AlwaysDefault = itemXml.GetBool("AlwaysDefault"),
                        Operation = itemXml.GetEnum("Operation", EntityAttributeTransformOperationType.Assign),
                        AppendFormat = itemXml.GetString("AppendFormat"),
                    };
                    // Per-item scripts use the same child names as the transform level but are
                    // looked up inside the Item element.
                    map.PlatformScript = scriptSettingsLoader.CreateFromParentXml(itemXml, "PlatformScript", false);
                    map.TransformBlockScript = _blockScriptLoader.CreateFromParentXml(itemXml, "TransformBlockScript");
                    

                    // TransformWhen is set only when the element exists, so an item without it
                    // keeps its existing value; a new ConditionalLoader is created for each item
                    // that has one.
                    var transformWhenXml = itemXml.Element("TransformWhen");
                    if (transformWhenXml != null)
                    {
                        var conditionLoader = new ConditionalLoader();
                        map.TransformWhen = conditionLoader.CreateListFromXml(transformWhenXml, false);
                    }

                    // AssignIfNew defaults to BooleanType.Default, the same default createXml
                    // passes when writing it back.
                    var autoNumberXml = itemXml.Element("AutoNumberSettings");
                    if (autoNumberXml != null)
                    {
                        BooleanType assignIfNew = autoNumberXml.GetEnum("AssignIfNew", BooleanType.Default);
                        map.AutoNumberSettings = new EntityTransformAttributeMapItemAutoNumberSettings
                        {
                            AssignIfNew = assignIfNew
                        };
                    }

                    // Each DefaultValue element wraps one child whose name selects the kind of
                    // default, and only that first child is looked at. Several DefaultValue
                    // elements can each fill a different property, and a later one of the same
                    // kind replaces an earlier one.
                    var defaultValuesXml = itemXml.Elements("DefaultValue");
                    foreach (var defaultValueXml in defaultValuesXml)
                    {
                        var valueXml = defaultValueXml.Elements().FirstOrDefault();
                        // An empty DefaultValue ends the scan: break leaves the loop, so any
                        // DefaultValue elements after it are not read. An unknown child name, by
                        // contrast, simply falls through to the next DefaultValue.
                        if (valueXml == null) break;

                        // DefaultDate and DefaultDateTime read the same fields, but a missing
                        // OffsetEnum parses to Day for a date and to None for a date-time.
                        if (valueXml.Name.LocalName == "DefaultDate")
                        {
                            map.DefaultDate = new EntityTransformAttributeDefaultDate
                            {
                                SourceType = EnumHelper<EntityTransformAttributeDateSourceType>.Parse(valueXml.GetString("SourceType"), EntityTransformAttributeDateSourceType.Default),
                                Offset = EnumHelper<EntityTransformAttributeDateOffsetEnum>.Parse(valueXml.GetString("OffsetEnum"), EntityTransformAttributeDateOffsetEnum.Day),
                                OffsetValue = valueXml.GetLong("OffsetValue"),
                                OffsetValueAttribute = valueXml.GetString("OffsetValueAttribute")
                            };
                        }
                        else if (valueXml.Name.LocalName == "DefaultDateTime")
                        {
                            map.DefaultDateTime = new EntityTransformAttributeDefaultDateTime
                            {
                                SourceType = EnumHelper<EntityTransformAttributeDateSourceType>.Parse(valueXml.GetString("SourceType"), EntityTransformAttributeDateSourceType.Default),
                                Offset = EnumHelper<EntityTransformAttributeDateOffsetEnum>.Parse(valueXml.GetString("OffsetEnum"), EntityTransformAttributeDateOffsetEnum.None),
                                OffsetValue = valueXml.GetLong("OffsetValue"),
                                OffsetValueAttribute = valueXml.GetString("OffsetValueAttribute")
                            };
                        }
                        else if (valueXml.Name.LocalName == "DefaultText")
                        {
                            // Text and Tokenized are read back as createXml writes them.
                            map.DefaultText = new EntityTransformAttributeDefaultText
                            {
                                Text = valueXml.GetString("Text"),
                                Tokenized = valueXml.GetString("Tokenized")
                            };
                        }
                        else if (valueXml.Name.LocalName == "DefaultNumber")
                        {
                            // Number is read as a decimal; createXml passes decimal.Zero alongside
                            // it when writing.
                            map.DefaultNumber = new EntityTransformAttributeDefaultNumber
                            {
                                Number = valueXml.GetDecimal("Number")
                            };
                        }
                        else if (valueXml.Name.LocalName == "DefaultBoolean")
                        {
                            map.DefaultBoolean = new EntityTransformAttributeDefaultBoolean
                            {
                                Boolean = valueXml.GetBool("Boolean")
                            };
                        }
                    }

                    entityTransform.AttributeMap.Add(map);
                }
            }
        }

        /// <summary>
        /// Mirrors createFromXml: base fields first, then the transform values, Source, Target, the
        /// platform script and the attribute map, each under the names the reader looks for.
        /// </summary>
        protected override void createXml(EntityTransform entityTransform, XElement entityTransformXml)
        {
            base.createXml(entityTransform, entityTransformXml);

            entityTransformXml.SetValue("OneToManyGroupingAttribute", entityTransform.OneToManyGroupingElement);
            entityTransformXml.SetValue("Cardinality", entityTransform.Cardinality.ToString());
            // True is given as the default here, the same value the reader assumes when
            // SyncRemovedEnities is missing.
            entityTransformXml.SetValue("SyncRemovedEnities", entityTransform.SyncRemovedEnities, true);

            if (entityTransform.Source != null)
            {
                var sourceXml = new XElement("Source");
                sourceXml.SetValue("EntityDef", entityTransform.Source.EntityDef);
                sourceXml.SetValue("Origin", entityTransform.Source.Origin, EntityTransformEntityOrigin.Default);
                entityTransformXml.Add(sourceXml);
            }

            if (entityTransform.Target != null)
            {
                var targetXml = new XElement("Target");
                targetXml.SetValue("EntityDef", entityTransform.Target.EntityDef);
                targetXml.SetValue("AttributePrefix", entityTransform.Target.AttributePrefix);
                targetXml.SetValue("DataSource", entityTransform.Target.DataSource);
                // LoadEntityDefaults is written as its enum name so that the reader's BooleanType
                // parse can turn it back into the same member.
                targetXml.SetValue("LoadEntityDefaults", entityTransform.Target.LoadEntityDefaults.ToString());
                targetXml.SetValue("Origin", entityTransform.Target.Origin, EntityTransformEntityOrigin.Default);
                entityTransformXml.Add(targetXml);
            }

            var scriptSettingsLoader = new ScriptSettingsLoader();
            scriptSettingsLoader.CreateInParentXml(entityTransformXml, "PlatformScript", entityTransform.PlatformScript);

            // No AttributeMap element is written for a null or empty list; on reading, a missing
            // AttributeMap simply adds no items.
            if (entityTransform.AttributeMap != null
            && entityTransform.AttributeMap.Count > 0)
            {
                var mapXml = new XElement("AttributeMap");
                foreach (var map in entityTransform.AttributeMap)
                {
                    var itemXml = new XElement("Item");
                    itemXml.SetValue("SourceAttribute", map.SourceAttribute);
                    itemXml.SetValue("TargetAttribute", map.TargetAttribute);
                    itemXml.SetValue("Transform", map.Transform);
                    itemXml.SetValue("AttributeTemplate", map.AttributeTemplate);
                    itemXml.SetValue("AlwaysDefault", map.AlwaysDefault, false);
                    itemXml.SetValue("Operation", map.Operation, EntityAttributeOperationType.Default);
                    itemXml.SetValue("AppendFormat", map.AppendFormat);
                    
                    scriptSettingsLoader.CreateInParentXml(itemXml,"PlatformScript", map.PlatformScript);
                    _blockScriptLoader.CreateInParentXml(itemXml, "TransformBlockScript", map.TransformBlockScript);

                    // An empty TransformWhen list is treated like null and produces no element.
                    if (map.TransformWhen != null
                        && map.TransformWhen.Any())
                    {
                        var conditionLoader = new ConditionalLoader();
                        var transformWhenXml = conditionLoader.CreateXmlFromList(map.TransformWhen, "TransformWhen");
                        itemXml.Add(transformWhenXml);
                    }

                    if (map.AutoNumberSettings != null)
                    {
                        var autoNumberXml = new XElement("AutoNumberSettings");
                        autoNumberXml.SetValue("AssignIfNew", map.AutoNumberSettings.AssignIfNew, BooleanType.Default);
                        itemXml.Add(autoNumberXml);
                    }

                    // At most one DefaultValue element is written per item, chosen in the order
                    // Date, DateTime, Text, Number, Boolean. For example, an item with both
                    // DefaultText and DefaultNumber set writes only DefaultText, and reading that
                    // XML back leaves DefaultNumber null.
                    if (map.DefaultDate != null)
                    {
                        var defaultXml = new XElement("DefaultValue");
                        var defaultDateXml = new XElement("DefaultDate");
                        defaultDateXml.SetValue("SourceType", map.DefaultDate.SourceType.ToString());
                        defaultDateXml.SetValue("OffsetEnum", map.DefaultDate.Offset.ToString());
                        // OffsetValue is turned into text here, and the reader parses it back with
                        // GetLong.
                        defaultDateXml.SetValue("OffsetValue", map.DefaultDate.OffsetValue.ToString());
                        defaultDateXml.SetValue("OffsetValueAttribute", map.DefaultDate.OffsetValueAttribute);
                        defaultXml.Add(defaultDateXml);
                        itemXml.Add(defaultXml);
                    }
                    else if (map.DefaultDateTime != null)
                    {
                        var defaultXml = new XElement("DefaultValue");
                        var defaultDateTimeXml = new XElement("DefaultDateTime");
                        defaultDateTimeXml.SetValue("SourceType", map.DefaultDateTime.SourceType.ToString());
                        defaultDateTimeXml.SetValue("OffsetEnum", map.DefaultDateTime.Offset.ToString());
                        defaultDateTimeXml.SetValue("OffsetValue", map.DefaultDateTime.OffsetValue.ToString());
                        defaultDateTimeXml.SetValue("OffsetValueAttribute", map.DefaultDateTime.OffsetValueAttribute);
                        defaultXml.Add(defaultDateTimeXml);
                        itemXml.Add(defaultXml);
                    }
                    else if (map.DefaultText != null)
                    {
                        var defaultXml = new XElement("DefaultValue");
                        var defaultTextXml = new XElement("DefaultText");
                        defaultTextXml.SetValue("Text", map.DefaultText.Text);
                        defaultTextXml.SetValue("Tokenized", map.DefaultText.Tokenized);
                        defaultXml.Add(defaultTextXml);
                        itemXml.Add(defaultXml);
                    }
                    else if (map.DefaultNumber != null)
                    {
                        var defaultXml = new XElement("DefaultValue");
                        var defaultNumberXml = new XElement("DefaultNumber");
                        defaultNumberXml.SetValue("Number", map.DefaultNumber.Number, decimal.Zero);
                        defaultXml.Add(defaultNumberXml);
                        itemXml.Add(defaultXml);
                    }
                    else if (map.DefaultBoolean != null)
                    {
                        var defaultXml = new XElement("DefaultValue");
                        var defaultBooleanXml = new XElement("DefaultBoolean");
                        defaultBooleanXml.SetValue("Boolean", map.DefaultBoolean.Boolean, false);
                        defaultXml.Add(defaultBooleanXml);
                        itemXml.Add(defaultXml);
                    }

                    mapXml.Add(itemXml);
                }

                entityTransformXml.Add(mapXml);
            }
        }
    }
}
